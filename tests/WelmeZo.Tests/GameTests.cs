/*
 * UI tests of the game's main form, each run through GameUi.Play. They set control text, give the
 * next question dialog its answer with Reply or handle a dialog directly with Then, click buttons
 * or menu items, and then read back cash, loan, day, room contents and the messages shown. Secret
 * raises cash to 100,000,000 so that expensive actions can be tested.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartShowsTheIntroAndATwoLetterNameStartsTheGame()
    {
        GameUi.Play(ui =>
        {
            Assert.Equal(BlackMarket.initMsg, ui.Text("rtbInit"));
            Assert.True(ui.Control<Panel>("pnlInit").Visible);
            Button start = ui.Control<Button>("btnStartGame");
            TextBox name = ui.Control<TextBox>("txtUserName");
            // The start button stays disabled for a one-letter name and becomes enabled at two
            // letters.
            name.Text = "a";
            Assert.False(start.Enabled);
            name.Text = "ab";
            Assert.True(start.Enabled);
            // OnKeyPress is protected, so reflection calls it on the name box to feed it an Enter
            // key; this alone starts the game.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(name, new object[] { new KeyPressEventArgs('\r') });
            Assert.True(ui.Control<Panel>("pnlGame").Visible);
            Assert.False(ui.Control<Panel>("pnlInit").Visible);
            // A new game starts on day 1 with six goods in the market, the first of them 盗版光盘.
            Assert.Equal(1, ui.Day);
            Assert.Equal(6, ui.Market.Rows.Count);
            Assert.Equal("盗版光盘", ui.Market.Rows[0].Cells[0].Value);
        }, null);
    }

    [Fact]
    public void TravelPassesADayGrowsTheLoanAndOpensANewMarket()
    {
        GameUi.Play(ui =>
        {
            (int day, long loan) = ui.TravelQuietly("btn33", "btn11");
            // The returned day and loan are from before the trip. Travel adds one day and grows
            // the loan by a tenth using integer division, so a loan of 5500 becomes 6050.
            Assert.Equal(day + 1, ui.Day);
            Assert.Equal(loan + loan / 10, ui.Loan);
            Assert.Equal(6, ui.Market.Rows.Count);
            // A disabled btn33 marks that the trip ended there, where the market's first good is
            // 未成年少女; otherwise it is 盗版光盘.
            string place = ui.Control<Button>("btn33").Enabled ? "盗版光盘" : "未成年少女";
            Assert.Equal(place, ui.Market.Rows[0].Cells[0].Value);
        });
    }

    [Fact]
    public void BuyingTakesCashAndRoomAndBuyingNothingIsRefused()
    {
        GameUi.Play(ui =>
        {
            int price = ui.Price(0);
            ui.Buy(0, 5);
            // Cash starts at 2000, so buying 5 at price p leaves 2000 − 5p, and the room label
            // counts 5 of 100 places.
            Assert.Equal(2000 - 5 * price, ui.Cash);
            Assert.Equal("您的房间(5/100)", ui.Text("grpRoom"));
            Assert.Equal("5", ui.Room.Rows[0].Cells[2].Value.ToString());

            // Buying 0 is refused with a message and leaves cash unchanged.
            ui.Buy(0, 0);
            Assert.Equal("走开走开, 没钱买就别在这儿凑热闹.", ui.Messages.Last());
            Assert.Equal(2000 - 5 * price, ui.Cash);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void SellingBringsCashAndSellingGirlsCostsRepute()
    {
        GameUi.Play(ui =>
        {
            ui.Buy(0, 5);
            ui.Room.CurrentCell = ui.Room.Rows[0].Cells[0];
            // The sell dialog is answered with all 5. Selling on the same market brings cash back
            // to exactly 2000, and the emptied row leaves the room list.
            ui.Reply(5);
            ui.Click("btnSell");
            Assert.Equal(2000, ui.Cash);
            Assert.Equal("您的房间(0/100)", ui.Text("grpRoom"));
            Assert.Equal(0, ui.Room.Rows.Count);

            // Secret's cash pays for the girls, and travelling until btn33 is disabled reaches the
            // market that sells them.
            ui.Secret();
            while (ui.Control<Button>("btn33").Enabled)
                ui.TravelQuietly("btn33", "btn11");
            Assert.Equal("未成年少女", ui.Market.Rows[0].Cells[0].Value);
            int repute = int.Parse(ui.Text("txtRepute"));
            ui.Buy(0, 2);
            ui.Room.CurrentCell = ui.Room.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "未成年少女").Cells[0];
            ui.Reply(2);
            ui.Click("btnSell");
            // Selling 2 of them costs 14 points of repute, as both the message and the repute box
            // show.
            Assert.Equal("因为你拐卖人口危害社会,你的名声下降了14", ui.Messages.Last());
            Assert.Equal((repute - 14).ToString(), ui.Text("txtRepute"));
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void ThrowingAwayEmptiesTheRoomForNothing()
    {
        GameUi.Play(ui =>
        {
            ui.Buy(0, 5);
            long cash = ui.Cash;
            ui.Room.CurrentCell = ui.Room.Rows[0].Cells[0];
            // Throwing away 3 of 5 leaves 2 in the room and brings in no cash; the game asks for
            // confirmation first.
            ui.Reply(3);
            ui.Click("btnThrow");
            Assert.Equal("你真的决定扔掉这些东西吗?", ui.Messages.Last());
            Assert.Equal(cash, ui.Cash);
            Assert.Equal("2", ui.Room.Rows[0].Cells[2].Value.ToString());
            Assert.Equal("您的房间(2/100)", ui.Text("grpRoom"));
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void HospitalSellsHealthAtFiveThousandAPoint()
    {
        GameUi.Play(ui =>
        {
            ui.Click("btnHospital");
            // With full health the hospital turns the player away.
            Assert.Equal("你又没病, 来医院干什么? 出去出去.", ui.Messages.Last());

            ui.Control<TextBox>("txtHealthy").Text = "90";
            ui.Reply(1);
            // At health 90 and 2000 cash, one point at 5000 is unaffordable, so health stays at
            // 90.
            ui.Click("btnHospital");
            Assert.Equal("医院大门朝钱开,有病没钱别进来, 没听说过吗? 下次没钱滚远点!", ui.Messages.Last());
            Assert.Equal("90", ui.Text("txtHealthy"));

            ui.Secret();
            ui.Reply(4);
            ui.Click("btnHospital");
            Assert.Equal("94", ui.Text("txtHealthy"));
            // Four points take health from 90 to 94 and cost 4 × 5000 = 20000.
            Assert.Equal(100000000 - 4 * 5000, ui.Cash);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void BankTakesRepaymentsAndLendsUpToTenThousand()
    {
        GameUi.Play(ui =>
        {
            long loan = ui.Loan;
            // Repaying 2000 spends all 2000 of the starting cash.
            ui.Reply(2000);
            ui.Click("btnBank");
            Assert.Equal(0, ui.Cash);
            Assert.Equal(loan - 2000, ui.Loan);

            ui.Secret();
            // Then handles the bank dialog directly. It checks that the suggested amount is the
            // remaining debt, then pays the whole loan.
            ui.Then(f =>
            {
                NumericUpDown amount = f.Controls.OfType<NumericUpDown>().Single();
                Assert.Equal(loan - 2000, (int)amount.Value);
                amount.Value = loan;
                GameUi.Ok(f);
            });
            ui.Click("btnBank");
            Assert.Equal(0, ui.Loan);
            Assert.Equal(100000000 - loan, ui.Cash);

            // With no debt the bank lends: 10001 is refused because the limit is 10000, and
            // exactly 10000 is granted and added to cash.
            ui.Reply(10001);
            ui.Click("btnBank");
            Assert.Equal("我们这里最多只能给你1万元的贷款,你连抵押都没有, 还想贷那么多钱,做梦吧.", ui.Messages.Last());
            Assert.Equal(0, ui.Loan);

            long cash = ui.Cash;
            ui.Reply(10000);
            ui.Click("btnBank");
            Assert.Equal(10000, ui.Loan);
            Assert.Equal(cash + 10000, ui.Cash);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void AgencyRentsTenMorePlaces()
    {
        GameUi.Play(ui =>
        {
            ui.Secret();
            ui.Then(GameUi.Ok);
            // GameUi.Ok accepts the agency's yes/no question. Ten more places cost 50000 and raise
            // the room from 100 to 110.
            ui.Click("btnAgency");
            Assert.Equal("您的房间(0/110)", ui.Text("grpRoom"));
            Assert.Equal(100000000 - 50000, ui.Cash);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void CharitySellsReputeAtOneHundredThousandAPoint()
    {
        GameUi.Play(ui =>
        {
            // One point costs 100000, more than the 2000 starting cash, so it is refused.
            ui.Reply(1);
            ui.Click("btnCharity");
            Assert.Equal("没钱充什么大瓣蒜,真是!", ui.Messages.Last());

            ui.Secret();
            ui.Control<TextBox>("txtRepute").Text = "50";
            ui.Reply(10);
            ui.Click("btnCharity");
            Assert.Equal("60", ui.Text("txtRepute"));
            Assert.Equal(100000000 - 10 * 100000, ui.Cash);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void AuthorTurnsTimeBackForMoney()
    {
        GameUi.Play(ui =>
        {
            ui.Secret();
            // Two trips give two days to turn back. Each day back costs 500000 and is counted in
            // Transfer.MoosdauTimeBack.
            ui.TravelQuietly("btn12", "btn11");
            ui.TravelQuietly("btn12", "btn11");
            int day = ui.Day;
            long cash = ui.Cash;
            ui.Reply(2);
            ui.Click("btnAuthor");
            Assert.Equal(day - 2, ui.Day);
            Assert.Equal(cash - 2 * 500000, ui.Cash);
            Assert.Equal(2, BlackMarket.Transfer.MoosdauTimeBack);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void RestLetsDaysPass()
    {
        GameUi.Play(ui =>
        {
            // Resting 5 days from day 1 lands on day 6.
            ui.Reply(5);
            ui.Menu("mnuOpt_Rest");
            Assert.Equal(6, ui.Day);
            ui.AssertAllAnswered();
        });
    }

    [Fact]
    public void AboutNamesTheAuthor()
    {
        GameUi.Play(ui =>
        {
            ui.Menu("mnuHelp_About");
            Assert.Equal("本程序由阿风制作,谢谢试玩.", ui.Messages.Single());
        });
    }

    [Fact]
    public void SecretShortcutGivesAHundredMillion()
    {
        GameUi.Play(ui =>
        {
            ui.Secret();
            Assert.Equal("你认为阿风是英雄吗?", ui.Messages[0]);
            // Cash is shown grouped in fours, so 100,000,000 appears as 1,0000,0000.
            Assert.Equal("1,0000,0000", ui.Text("txtCash"));
        });
    }

    [Fact]
    public void ExitClosesTheGame()
    {
        GameUi.Play(ui =>
        {
            ui.Menu("mnuFile_Exit");
            // DoEvents lets the close take effect before visibility is checked.
            Application.DoEvents();
            Assert.False(ui.Form.Visible);
        });
    }
}
