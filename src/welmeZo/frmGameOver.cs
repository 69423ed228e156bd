/*
 * Builds a small dialog entirely in code. It shows the ending text in a read-only, word-wrapped,
 * scrolling box and has one OK button that closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welmeZo
{
    /// <summary>
    /// 游戏结束: 显示 Transfer.tempStr 里的结局
    /// </summary>
    class frmGameOver : Form
    {
        public frmGameOver()
        {
            TextBox txtInfo = new TextBox();
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.WordWrap = true;
            txtInfo.ScrollBars = ScrollBars.Vertical;
            txtInfo.Location = new Point(15, 15);
            txtInfo.Size = new Size(410, 170);
            txtInfo.Font = new Font("宋体", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // The text is read once, at construction, so Transfer.tempStr must hold the ending
            // before the form is created; later changes to it are not shown.
            txtInfo.Text = BlackMarket.Transfer.tempStr;

            Button btnOK = new Button();
            btnOK.Size = new Size(75, 25);
            btnOK.Location = new Point(350, 195);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(btnOK_Click);

            this.Controls.Add(txtInfo);
            this.Controls.Add(btnOK);
            // With focus starting on the button, and the button also set as the accept button,
            // pressing Enter closes the dialog at once.
            this.AcceptButton = btnOK;
            this.ActiveControl = btnOK;
            this.Text = "游戏结束";
            this.ClientSize = new Size(440, 235);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
