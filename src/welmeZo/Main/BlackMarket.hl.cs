/*
 * Maintains the high-score list, an Access file named hl in the executable's folder, opened
 * through the Jet OLE DB provider. CheckHeroList reads the list in place order and puts the player
 * at the first row whose cash the player's money equals or beats. It shifts the lower entries down
 * one row, so the list keeps its length and the last entry drops off. It then rewrites the table
 * by deleting every row and inserting them again, and copies back a backup taken beforehand if any
 * statement fails.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
partial class BlackMarket
{
    public static string HeroList_FileName
    {
        get { return Path.Combine(Application.StartupPath, "hl"); }
    }
    public static string hlConnStr
    {
        get { return "provider=microsoft.jet.oledb.4.0;data source='" + HeroList_FileName + "'"; }
    }
    /// <summary>
    /// Needs the judge text in Transfer.tempStr when called; on a placing it sets tempStr to
    /// "invertcolor" and tempInt to the 1-based place. Returns true only when the player placed and
    /// the whole table was rewritten.
    /// </summary>
    public static bool CheckHeroList(string userName,MDec money)
    {
        if (!DataAccess.TextFileTool.CheckFile(HeroList_FileName))
        {
            MessageBox.Show("数据文件丢失!请向作者索要完整版本.","文件丢失:",MessageBoxButtons.OK,MessageBoxIcon.Error);
            return false;
        }

        string sSql = "select place,name,cash,judge from hl order by  place";
        string strErr;
        DataTable dt;
        if (!DataAccess.Database.Access.ExecSql(hlConnStr, sSql, out dt, out strErr))
        {
            MessageBox.Show("数据文件无效!请向作者索要完整版本.", "文件错误:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        // Stays false for an empty table or for money below every entry, and in that case the file
        // is left untouched.
        bool bIsTop = false;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Cash is stored as MDec text, so rows are compared as MDec values rather than as
            // strings; a tie puts the player above the existing entry.
            MDec d = new BlackMarket.MDec(dt.Rows[i][2].ToString().Trim());
            if (money.Compare(d)==MDec.enmMDecCompareResult.Greater ||
                money.Compare(d)==MDec.enmMDecCompareResult.Equal)
            {
                bIsTop = true;
                // Copies each row from the one above it, working from the bottom up so no entry is
                // overwritten before it has moved, and renumbers place as row index plus one.
                for (int j = dt.Rows.Count - 1; j > i; j--)
                {
                    dt.Rows[j].BeginEdit();
                    dt.Rows[j][0] = (j + 1).ToString();
                    dt.Rows[j][1] = dt.Rows[j - 1][1];
                    dt.Rows[j][2] = dt.Rows[j - 1][2];
                    dt.Rows[j][3] = dt.Rows[j - 1][3];
                    dt.Rows[j].EndEdit();
                }
                dt.Rows[i].BeginEdit();
                dt.Rows[i][0] = (i + 1).ToString();
                dt.Rows[i][1] = userName;
                dt.Rows[i][2] = money.ToString();
                // Reads the judge text before tempStr is overwritten two lines below.
                dt.Rows[i][3] = Transfer.tempStr;
                dt.Rows[i].EndEdit();
                Transfer.tempStr = "invertcolor";
                Transfer.tempInt = i + 1;
                break;
            }
        }
        if (bIsTop == false)
        {
            return false;
        }
        else
        {
            bool bIsTrue = true;
            // The backup is taken before the delete, and both failure paths copy it back over the
            // file.
            System.IO.File.Copy(HeroList_FileName, HeroList_FileName + ".bak", true);
            sSql = "delete from hl";
            if (!DataAccess.Database.Access.ExecSql(hlConnStr, sSql, out strErr))
            {
                bIsTrue = false;
                System.IO.File.Copy(HeroList_FileName + ".bak", HeroList_FileName, true);
                MessageBox.Show("操作数据库过程中发生错误,程序已经尝试用备份的数据文件恢复,如果数据文件仍有问题,请到本程序的目录下将hl 删除,并将hl.bak 命名为hl,对此造成的不便,我表示歉意.", "error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // place goes in unquoted as a number, while the text columns are trimmed and have
                // single quotes doubled so they stay inside their literals.
                sSql = "insert into hl(place,name,cash,judge) values(" +
                    dt.Rows[i][0].ToString().Trim() + ",'" +
                    dt.Rows[i][1].ToString().Trim().Replace("'", "''") + "','" +
                    dt.Rows[i][2].ToString().Trim().Replace("'", "''") + "','" +
                    dt.Rows[i][3].ToString().Trim().Replace("'", "''") + "')";
                if (!DataAccess.Database.Access.ExecSql(hlConnStr, sSql, out strErr))
                {
                    bIsTrue = false;
                    System.IO.File.Copy(HeroList_FileName + ".bak", HeroList_FileName, true);
                    MessageBox.Show("操作数据库过程中发生错误,程序已经尝试用备份的数据文件恢复,如果数据文件仍有问题,请到本程序的目录下将hl 删除,并将hl.bak 命名为hl,对此造成的不便,我表示歉意.", "error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (!bIsTrue)
            {
                MessageBox.Show("由于发生了错误,高手榜未更新.");
                return false;
            }
        }
        return true;
    }
}
