/*
 * Plays whole sessions through the menus to check save slots, loading, the end of a game and the
 * hero list file behind it. After saving, a test changes every value it later asserts, so a load
 * that skipped any field would show up. Other tests call BlackMarket.CheckHeroList directly with
 * no game started, then read the ranking back through DataAccess to see who moved.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SaveLoadTests
{
    [Fact]
    public void SavedSlotLoadsBackTheWholeState()
    {
        GameUi.Play(ui =>
        {
            // Answers are queued in the order the dialogs open: 5 for the rest dialog, a plain
            // confirm after the agency, and 1 for the author.
            ui.Secret();
            ui.Reply(5);
            ui.Menu("mnuOpt_Rest");
            ui.Then(GameUi.Ok);
            ui.Click("btnAgency");
            ui.Reply(1);
            ui.Click("btnAuthor");
            ui.Control<TextBox>("txtHealthy").Text = "80";
            ui.Control<TextBox>("txtRepute").Text = "70";
            ui.Buy(0, 3);
            // The saved goods row is kept as strings (name, price and the bought count 3) to
            // compare after loading.
            object[] goods = { ui.Room.Rows[0].Cells[0].Value, ui.Room.Rows[0].Cells[1].Value.ToString(), "3" };
            string cash = ui.Text("txtCash"), loan = ui.Text("txtLoan");
            ui.Menu("mnuSave2");

            // Everything below changes what slot 2 holds, and MoosdauTimeBack is zeroed by hand,
            // so each later assertion proves the load restored it.
            ui.Reply(3);
            ui.Menu("mnuOpt_Rest");
            ui.Reply(1000);
            ui.Click("btnBank");
            ui.Then(GameUi.Ok);
            ui.Click("btnAgency");
            ui.Buy(1, 4);
            ui.Control<TextBox>("txtHealthy").Text = "100";
            ui.Control<TextBox>("txtRepute").Text = "100";
            BlackMarket.Transfer.MoosdauTimeBack = 0;

            ui.Menu("mnuRead2");
            Assert.Equal(cash, ui.Text("txtCash"));
            Assert.Equal(5, ui.Day);
            Assert.Equal(loan, ui.Text("txtLoan"));
            Assert.Equal("80", ui.Text("txtHealthy"));
            Assert.Equal("70", ui.Text("txtRepute"));
            // Room size and MoosdauTimeBack must also come back from the slot, not the 100 and 0
            // set by Play.
            Assert.Equal(110, BlackMarket.RoomLen);
            Assert.Equal(1, BlackMarket.Transfer.MoosdauTimeBack);
            Assert.Equal(goods, ui.Room.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()));
            // The room title shows goods held over room size, here 3 of 110.
            Assert.Equal("您的房间(3/110)", ui.Text("grpRoom"));
            // Every queued answer was used, so no dialog was skipped or missing.
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void LoadingAnEmptySlotSaysThereIsNoRecord()
    {
        GameUi.Play(ui =>
        {
            ui.Menu("mnuRead3");
            Assert.Equal("该位置不存在记录. ", ui.Messages.Single());
            // Cash stays at the starting 2000 when the slot is empty.
            Assert.Equal(2000, ui.Cash);
        });
    }

    [Fact]
    public void AnEndedGameShowsItsEndingEntersTheHeroListAndStartsAgain()
    {
        GameUi.Play(ui =>
        {
            string ending = null;
            DataGridViewRow[] rows = null;
            ui.Secret();
            // The 99-day rest ends the game; the first dialog after it holds the ending text and
            // the second holds the hero list grid.
            ui.Reply(99);
            ui.Then(f => ending = f.Controls.OfType<TextBox>().Single().Text);
            ui.Then(f => rows = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().ToArray());
            ui.Menu("mnuOpt_Rest");
            Assert.StartsWith("阿风", ending);
            Assert.Equal(10, rows.Length);
            Assert.Equal("阿风", rows[0].Cells[1].Value);
            Assert.Equal("9899,4500", rows[0].Cells[2].Value);
            Assert.Equal(ending, rows[0].Cells[3].Value);
            // The player's new entry is the only highlighted row.
            Assert.NotEqual(Color.Empty, rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Empty, rows[1].DefaultCellStyle.BackColor);
            Assert.Contains("郑州市长: 富豪,我有个聪明伶俐的女儿,我想把她嫁给你行吗...", ui.Messages);
            // Day 1 and cash 2000 show that a new game has started.
            Assert.Equal(1, ui.Day);
            Assert.Equal(2000, ui.Cash);

            // New game from the menu shows two dialogs. The first is just closed; in the second,
            // the fresh game's entry with cash "0" sits below the earlier one and is the one
            // highlighted.
            ui.Then(f => { });
            ui.Then(f => rows = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().ToArray());
            ui.Menu("mnuFile_New");
            Assert.Equal("阿风", rows[0].Cells[1].Value);
            Assert.Equal("阿风", rows[1].Cells[1].Value);
            Assert.Equal("0", rows[1].Cells[2].Value);
            Assert.NotEqual(Color.Empty, rows[1].DefaultCellStyle.BackColor);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void HeroListMenuShowsTheList()
    {
        GameUi.Play(ui =>
        {
            DataGridView grid = null;
            // The list form is opened with tempStr "main"; the seeded file holds ten places, the
            // tenth with cash "0".
            BlackMarket.Transfer.tempStr = "main";
            ui.Then(f => grid = f.Controls.OfType<DataGridView>().Single());
            ui.Menu("mnuFile_List");
            Assert.Equal(10, grid.Rows.Count);
            Assert.Equal("10", grid.Rows[9].Cells[0].Value.ToString());
            Assert.Equal("0", grid.Rows[9].Cells[2].Value);
            Assert.Empty(ui.Messages);

            string shown = null;
            // Without the file, the list form shows the database error text in its single label
            // instead of a message box.
            File.Delete(BlackMarket.HeroList_FileName);
            ui.Then(f => shown = f.Controls.OfType<Label>().Single().Text);
            ui.Menu("mnuFile_List");
            Assert.Equal("Unable to open the database file", shown);
        });
    }

    [Fact]
    public void ARicherPlayerTakesHisPlaceAndTheLastDropsOff()
    {
        GameUi.Play(ui =>
        {
            string err;
            // Seeds places 1 to 10 with names p1 to p10 and cash from 10000 down to 1000 in steps
            // of 1000.
            for (int place = 1; place <= 10; place++)
                Assert.True(DataAccess.Database.Access.ExecSql(BlackMarket.hlConnStr,
                    "UPDATE hl SET Name='p" + place + "', Cash='" + (11 - place) * 1000 + "' WHERE Place=" + place, out err), err);

            BlackMarket.Transfer.tempStr = "judge";
            // 999 is below the lowest cash of 1000, so it does not enter. 5500 lies between p5's
            // 6000 and p6's 5000, so it takes place 6; tempStr switches from "judge" to
            // "invertcolor" and tempInt holds the place.
            Assert.False(BlackMarket.CheckHeroList("poor", new BlackMarket.MDec(999)));
            Assert.True(BlackMarket.CheckHeroList("new", new BlackMarket.MDec(5500)));
            Assert.Equal("invertcolor", BlackMarket.Transfer.tempStr);
            Assert.Equal(6, BlackMarket.Transfer.tempInt);

            DataTable dt;
            // Everyone from p6 down moves one place lower and p10 drops off; the new row stores
            // cash as the text "5500" and takes its Judge from tempStr as it was at the time of
            // the call.
            Assert.True(DataAccess.Database.Access.ExecSql(BlackMarket.hlConnStr, "SELECT Place, Name, Cash, Judge FROM hl ORDER BY Place", out dt, out err), err);
            Assert.Equal(new[] { "p1", "p2", "p3", "p4", "p5", "new", "p6", "p7", "p8", "p9" },
                dt.Rows.Cast<DataRow>().Select(r => r[1].ToString()));
            Assert.Equal("5500", dt.Rows[5][2]);
            Assert.Equal("judge", dt.Rows[5][3]);
            // Place reads back as a long.
            Assert.Equal(10L, dt.Rows[9][0]);
        }, null);
    }

    [Fact]
    public void AMissingDataFileIsReported()
    {
        GameUi.Play(ui =>
        {
            File.Delete(BlackMarket.HeroList_FileName);
            // With the data file gone, CheckHeroList returns false and shows exactly one message
            // box.
            Assert.False(BlackMarket.CheckHeroList("x", new BlackMarket.MDec(1)));
            Assert.Equal("数据文件丢失!请向作者索要完整版本.", ui.Messages.Single());
        }, null);
    }
}
