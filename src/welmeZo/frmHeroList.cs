/*
 * Shows the hero list. On load it queries the table named by BlackMarket.DB.Hl through the Access
 * path of DataAccess with BlackMarket.hlConnStr, ordered by place, and binds the result to a
 * read-only grid with Chinese headers. If the query fails, the grid stays empty and the error
 * appears in a red label. When Transfer.tempStr is "invertcolor", the row whose place equals
 * Transfer.tempInt is drawn with its colours swapped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace welmeZo
{
    /// <summary>
    /// 英雄榜: 按名次显示表 hl; Transfer.tempStr 为 "invertcolor" 时, 名次为 Transfer.tempInt 的一行反色显示
    /// </summary>
    class frmHeroList : Form
    {
        private DataGridView dgvList = new DataGridView();
        private Label lblError = new Label();

        public frmHeroList()
        {
            dgvList.Location = new Point(10, 10);
            dgvList.Size = new Size(680, 270);
            dgvList.ReadOnly = true;
            dgvList.AllowUserToAddRows = false;
            dgvList.RowHeadersVisible = false;
            dgvList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            lblError.Location = new Point(10, 290);
            lblError.AutoSize = true;
            lblError.ForeColor = Color.Red;

            this.Controls.Add(dgvList);
            this.Controls.Add(lblError);
            this.Text = "英雄榜";
            this.ClientSize = new Size(700, 320);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The query runs when the form first loads rather than in the constructor; base.OnLoad is
        /// called first so Load handlers still fire.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each column name is bracketed, and the order of the four columns fixes the indexes 0
            // to 3 used for the headers and widths below.
            string sSql = "SELECT [" + BlackMarket.DB.Hl.Place +
                "],[" + BlackMarket.DB.Hl.Name +
                "],[" + BlackMarket.DB.Hl.Cash +
                "],[" + BlackMarket.DB.Hl.Judge +
                "] FROM " + BlackMarket.DB.Hl.TableName +
                " ORDER BY [" + BlackMarket.DB.Hl.Place + "]";
            DataTable dt;
            string sErr;
            if (!DataAccess.Database.Access.ExecSql(BlackMarket.hlConnStr, sSql, out dt, out sErr))
            {
                lblError.Text = sErr;
                return;
            }
            dgvList.DataSource = dt;
            dgvList.Columns[0].HeaderText = "名次";
            dgvList.Columns[1].HeaderText = "大名";
            dgvList.Columns[2].HeaderText = "现金";
            dgvList.Columns[3].HeaderText = "评价";
            // Only place and cash get weights; in Fill mode the other two keep the default weight
            // of 100, so place is the narrowest column.
            dgvList.Columns[0].FillWeight = 15;
            dgvList.Columns[2].FillWeight = 30;
            if (BlackMarket.Transfer.tempStr != "invertcolor")
                return;
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                // The place cell and tempInt are compared as text, so a place of 3 matches a
                // tempInt of 3.
                if (row.Cells[0].Value.ToString() == BlackMarket.Transfer.tempInt.ToString())
                {
                    // Swapping the grid's default fore and back colours draws the marked row in
                    // inverse.
                    row.DefaultCellStyle.BackColor = dgvList.DefaultCellStyle.ForeColor;
                    row.DefaultCellStyle.ForeColor = dgvList.DefaultCellStyle.BackColor;
                }
            }
        }
    }
}
