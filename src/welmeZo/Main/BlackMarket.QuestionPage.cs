/*
 * Builds a small dialog with a message, a number picker limited to min..max, and OK and Cancel
 * buttons, and passes the answer back through the static BlackMarket.Transfer fields. OK stores
 * the form's title in Transfer.tempStr and, when the picker is shown, its value in
 * Transfer.tempInt. Cancel closes without writing anything, so whatever Transfer held before stays
 * there.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
partial class BlackMarket
{
    public class QuestionPage:Form
    {
        protected Label lblInfo = new Label();
        protected NumericUpDown nm1=new NumericUpDown();
        protected Button btnOK = new Button();
        protected Button btnCancel = new Button();
        public QuestionPage(string name, string message, int min, int max)
        {
            this.Controls.Add(lblInfo);
            this.Controls.Add(nm1);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);

            lblInfo.Location = new Point(15, 15);
            lblInfo.AutoSize=true;
            lblInfo.Text = message;
            lblInfo.ForeColor = Color.CadetBlue;
            lblInfo.Font = new Font("宋体", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            // Value is set before Minimum and Maximum, and a Minimum above 0 then raises Value to
            // it.
            nm1.Value = 0;
            nm1.Location = new Point(200, 100);
            nm1.Size = new Size(120,20);
            nm1.Minimum =min;
            nm1.Maximum = max;

            btnOK.Size = new Size(75,25);
            btnOK.Location = new Point(200, 140);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Size = new Size(75, 25);
            btnCancel.Location = new Point(285, 140);
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);

            this.Text = name;
            this.Size = new Size(450, 230);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // With no control box the title bar has no close button, so the two buttons close the
            // form.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // When min equals max there is nothing to choose, so the picker is hidden and OK
            // records only the title.
            if (min == max)
                nm1.Visible = false;
        }

        private void btnCancel_Click(object sender,EventArgs e)
        {
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            BlackMarket.Transfer.tempStr = this.Text;
            if (nm1.Visible) BlackMarket.Transfer.tempInt = (int)nm1.Value;
            this.Close();
        }
    }
}
