/*
 * Runs a 100-day trading game on one form. Each click on one of the sixteen place buttons rebuilds
 * the market grid with one product fixed to that place and five random ones. From the second move
 * on it may fire random and special events, then it advances the day and adds a tenth to the loan.
 * Cash lives in the MDec field money and is copied into txtCash after each change, while loan,
 * health and repute exist only as text-box text that is parsed on every use. Dialogs get and
 * return values through the static BlackMarket.Transfer.tempInt and tempStr. GameOver sells off
 * the room, settles the debts, picks an ending, records the hero list and calls NewGame.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace welmeZo
{
    public partial class Form1 : Form
    {
        #region Fields

        /// <summary>
        /// Cash as an MDec, starting at 2000 to match the designer's txtCash text. Every cash
        /// change goes through this field first, and txtCash.Text is then rewritten from
        /// money.ToString(), so the box is only a display.
        /// </summary>
        private BlackMarket.MDec money = new BlackMarket.MDec("2000");
        /// <summary>
        /// Backing store for day. Its starting value of 0 matters: the first Place_Changed from
        /// Form1_Load sees day 0, skips all events and moves the game to day 1.
        /// </summary>
        private Int32 _day = 0;

        #endregion

        #region Constructor

        public Form1()
        {
            // Builds the controls and wires their events; nothing game-related happens until
            // Form1_Load.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current game day, range 0 to 100 in normal play; CheckDay ends the game at 100 or more.
        /// </summary>
        private Int32 day
        {
            get
            {
                return _day;
            }
            // All day changes in this class (moves, events, rest, time reversal, loading a save)
            // go through this setter so lblStatus stays in step.
            set
            {
                // Skips the label update when the value is unchanged; assigning the same day again
                // has no visible effect.
                if (_day != value)
                {
                    _day = value;
                    lblStatus.Text = _day.ToString() + "/100";
                }
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Both panels sit at (0,0), so visibility alone decides whether the name entry screen or
        /// the game screen is shown.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            pnlGame.Visible = false;
            pnlInit.Visible = true;
            rtbInit.Text = BlackMarket.initMsg;

            // Starts the first day at btn11 as if it had been clicked. That button is disabled,
            // the market is filled, events are skipped because day is 0, and day becomes 1.
            // UpdateLoan then also runs, so the starting loan of 5000 already reads 5500 when play
            // begins.
            Place_Changed(btn11, new EventArgs());
        }

        /// <summary>
        /// Keeps the start button in step with the name box; GameOver later reads txtUserName
        /// directly for the ending text and the hero list.
        /// </summary>
        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // Needs a non-blank name and a raw length above one. "a" leaves the button disabled; "
            // a" has length 2 and trims to "a", so it enables it.
            if (txtUserName.Text.Trim() != "" &&
                  txtUserName.Text.Length > 1)
                btnStartGame.Enabled = true;
            else
                btnStartGame.Enabled = false;
        }

        /// <summary>
        /// Only swaps the panels; the name stays in txtUserName and is not copied anywhere.
        /// </summary>
        private void btnStartGame_Click(object sender, EventArgs e)
        {
            pnlInit.Visible = false;
            pnlGame.Visible = true;
        }

        /// <summary>
        /// Buys the selected market product. It proposes a quantity, lets frmBuy confirm it, checks
        /// cash, room and quantity in that order, then deducts the cost and adds the goods through
        /// BuyProduct.
        /// </summary>
        private void btnBuy_Click(object sender, EventArgs e)
        {
            // The grid uses full-row selection with MultiSelect off, so any selected cell
            // identifies exactly one product row.
            if (dgvMarket.SelectedCells.Count < 1)
            {
                ShowInfo("请先在市场选中一种货物.");
                return;
            }

            Int32 curIndex = dgvMarket.SelectedCells[0].RowIndex;
            // The code handles -1 from TryParseInt as a separate case below, where it falls back
            // to the free room alone.
            int cash = money.TryParseInt();
            // Price cells are string columns, either from InitProduct's DataTable or from
            // FireEvent's rewrites, so the value is parsed back to an int here.
            int price = Convert.ToInt32(dgvMarket.Rows[curIndex].Cells[1].Value);

            // Default quantity: as many as cash can pay for, capped by free room. Example: cash
            // 2000, price 300, RoomLen 100, BuyLen 10 gives Math.Min(90, 6) = 6. A price of 0,
            // which repeated price-drop events can produce, leaves only the room cap.
            if (price > 0 && cash != -1)
                BlackMarket.Transfer.tempInt = Math.Min(BlackMarket.RoomLen - BlackMarket.BuyLen, cash / price);
            else
                BlackMarket.Transfer.tempInt = BlackMarket.RoomLen - BlackMarket.BuyLen;

            // Sets the tag to "main" before showing the dialog; the purchase below goes ahead only
            // if frmBuy has replaced it with "buy".
            BlackMarket.Transfer.tempStr = "main";

            frmBuy frm = new frmBuy();
            frm.ShowDialog();

            // Total cost as an MDec, so large counts times large prices stay within MDec
            // arithmetic. It is worked out from whatever tempInt frmBuy left, before the tag is
            // checked.
            BlackMarket.MDec moneyNeeded = new BlackMarket.MDec();
            moneyNeeded.Create(BlackMarket.Transfer.tempInt);
            moneyNeeded.Multi(price);

            if (BlackMarket.Transfer.tempStr == "buy")
            {
                // Cash check first: a confirmed count whose cost exceeds money is refused with no
                // change.
                if (money.Compare(moneyNeeded) == BlackMarket.MDec.enmMDecCompareResult.Less)
                {
                    ShowInfo("你又没钱, 谁会卖给你?");
                    return;
                }

                // Room check: the existing BuyLen plus the new count must not pass RoomLen.
                if (BlackMarket.BuyLen + BlackMarket.Transfer.tempInt > BlackMarket.RoomLen)
                {
                    ShowInfo("你的屋里已经放不下了.");
                    return;
                }

                if (BlackMarket.Transfer.tempInt <= 0)
                {
                    ShowInfo("走开走开, 没钱买就别在这儿凑热闹.");
                    return;
                }
                // Cash is deducted before BuyProduct runs, so BuyProduct only updates the room
                // grid and BuyLen.
                money.Subtract(moneyNeeded);
                txtCash.Text = money.ToString();
                // Product name from market column 0, trimmed so it matches the room rows, which
                // are also stored trimmed.
                BuyProduct(dgvMarket.Rows[curIndex].Cells[0].Value.ToString().Trim(),
                            price, BlackMarket.Transfer.tempInt);
            }
        }

        /// <summary>
        /// Sells from the room at the current market's price. If the product is not listed at this
        /// place, the sale is refused; otherwise frmSell confirms a count from 1 to the owned
        /// amount and SellProduct does the rest.
        /// </summary>
        private void btnSell_Click(object sender, EventArgs e)
        {
            if (dgvRoom.SelectedCells.Count < 1)
            {
                ShowInfo("请先选中一种货物.");
                return;
            }

            Int32 curIndex = dgvRoom.SelectedCells[0].RowIndex;
            // Room column 0 holds the product name and column 2 the count; column 1 is the average
            // buy price and plays no part in selling.
            string proName = dgvRoom.Rows[curIndex].Cells[0].Value.ToString().Trim();
            int sellPrice = 0;
            bool found = false;
            // Linear search of the six market rows by trimmed name; the first match gives the sell
            // price.
            for (int i = 0; i < dgvMarket.Rows.Count; i++)
            {
                if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() == proName)
                {
                    found = true;
                    sellPrice = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                    break;
                }
            }

            if (!found)
            {
                ShowInfo("这个地方没人做这种东西的买卖, 你改天再来看吧.");
                return;
            }

            // Owned count, used both as the dialog's default and as the upper bound when checking
            // its answer.
            Int32 currentCount = Convert.ToInt32(dgvRoom.Rows[curIndex].Cells[2].Value);
            BlackMarket.Transfer.tempStr = "main";
            BlackMarket.Transfer.tempInt = currentCount;

            frmSell frm = new frmSell();
            frm.ShowDialog();

            // Any tag other than "sell" means the dialog was left without confirming, so nothing
            // changes.
            if (BlackMarket.Transfer.tempStr != "sell")
                return;

            // Only 1 to currentCount is accepted. Exactly currentCount removes the whole row in
            // SellProduct; anything less only lowers the count cell.
            if (BlackMarket.Transfer.tempInt <= currentCount && BlackMarket.Transfer.tempInt > 0)
                SellProduct(proName, sellPrice, BlackMarket.Transfer.tempInt, currentCount, curIndex);
            else if (BlackMarket.Transfer.tempInt > currentCount)
                ShowInfo("跟我开玩笑吗,你哪有这么多东西可卖!");
            else if (BlackMarket.Transfer.tempInt <= 0)
                ShowInfo("认真点, 你到底要不要卖东西?");
        }

        /// <summary>
        /// Buys health at 5000 per point, up to 100. The dialog's number is clamped to the missing
        /// health before cash is checked.
        /// </summary>
        private void btnHospital_Click(object sender, EventArgs e)
        {
            // Missing health points; health 85 gives 15. Health above 100 is not reached through
            // this handler, since buying is clamped here.
            int maxBuy = 100 - Convert.ToInt32(txtHealthy.Text);
            if (maxBuy == 0)
            {
                ShowInfo("你又没病, 来医院干什么? 出去出去.");
                return;
            }

            BlackMarket.Transfer.tempStr = "main";
            BlackMarket.Transfer.tempInt = maxBuy;

            frmHospital frm = new frmHospital();
            frm.ShowDialog();

            // Tag "hospital" means the player confirmed; any other value leaves health and cash
            // unchanged.
            if (BlackMarket.Transfer.tempStr != "hospital")
                return;

            if (BlackMarket.Transfer.tempInt == 0)
            {
                ShowInfo("医院大门朝钱开,有病没钱别进来, 没听说过吗? 下次没钱滚远点!");
                return;
            }

            if (BlackMarket.Transfer.tempInt < 0)
            {
                ShowInfo("我说什么来着,严肃! 严肃! ");
                return;
            }

            // Clamp instead of reject. Example: health 85, request 20, so 15 points are bought for
            // 75000.
            if (BlackMarket.Transfer.tempInt > maxBuy)
                BlackMarket.Transfer.tempInt = maxBuy;

            // Cash must cover 5000 per point; Compare is given an int product here, so very large
            // requests rely on the clamp above to keep the product small.
            if (money.Compare(5000 * BlackMarket.Transfer.tempInt) == BlackMarket.MDec.enmMDecCompareResult.Less)
            {
                ShowInfo("医院大门朝钱开,有病没钱别进来, 没听说过吗? 下次没钱滚远点!");
                return;
            }

            // Health is read again from the text box and written back as text, which is the only
            // place health is kept.
            int healthy = Convert.ToInt32(txtHealthy.Text);
            healthy += BlackMarket.Transfer.tempInt;
            txtHealthy.Text = healthy.ToString();
            money.Subtract(5000 * BlackMarket.Transfer.tempInt);
            txtCash.Text = money.ToString();
        }

        /// <summary>
        /// Bank: with a positive loan it takes repayments from cash; with a loan of zero or less it
        /// lends up to 10000 at once. frmBank receives the current cash value and returns the
        /// amount in tempInt with tag "bank".
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            // The loan is re-parsed from txtLoan on every visit, since the text box is its only
            // store.
            BlackMarket.MDec Loan = new BlackMarket.MDec(txtLoan.Text);
            int cash = money.TryParseInt();

            // Default amount: the smaller of cash and loan when cash is positive, for example cash
            // 2000 and loan 5500 give 2000; otherwise the whole loan.
            if (cash > 0)
                BlackMarket.Transfer.tempInt = Math.Min(cash, Loan.TryParseInt());
            else
                BlackMarket.Transfer.tempInt = Loan.TryParseInt();
            BlackMarket.Transfer.tempStr = "main";
            frmBank frm = new frmBank(cash);

            frm.ShowDialog();

            if (BlackMarket.Transfer.tempStr != "bank")
                return;

            // Negative amounts are refused in both repayment and borrowing.
            if (BlackMarket.Transfer.tempInt < 0)
            {
                ShowInfo("耍什么花样, 想找死么?");
                return;
            }

            // Greater than zero means there is debt, so the amount entered is treated as a
            // repayment.
            if (Loan.Compare(0) == BlackMarket.MDec.enmMDecCompareResult.Greater)
            {
                // A repayment larger than cash is refused, but the check is skipped when cash came
                // back as -1 from TryParseInt.
                if (BlackMarket.Transfer.tempInt > cash && cash != -1)
                {
                    ShowInfo("你小子什么时候还我们钱? 先把旧债还清了再贷款吧.");
                    return;
                }

                // The loan is set to 0 when the amount is larger than the debt; otherwise the
                // amount is subtracted. Cash then drops by the whole entered amount in either
                // case.
                if (Loan.Compare(BlackMarket.Transfer.tempInt) == BlackMarket.MDec.enmMDecCompareResult.Less)
                    Loan.Create(0);
                else
                    Loan.Subtract(BlackMarket.Transfer.tempInt);
                money.Subtract(BlackMarket.Transfer.tempInt);
                txtCash.Text = money.ToString();
                txtLoan.Text = Loan.ToString();
            }
            else
            {
                // Borrowing path, only reached with no outstanding loan; the amount is added to
                // both cash and loan.
                Int32 inc = BlackMarket.Transfer.tempInt;

                // 10000 per visit is the only limit; after one loan the debt is positive, so the
                // next visit goes down the repayment path.
                if (inc > 10000)
                {
                    ShowInfo("我们这里最多只能给你1万元的贷款,你连抵押都没有, 还想贷那么多钱,做梦吧.");
                    return;
                }

                money.Plus(inc);
                Loan.Plus(inc);
                txtLoan.Text = Loan.ToString();
                txtCash.Text = money.ToString();
            }
        }

        /// <summary>
        /// Buys ten more room slots. The price rises by 50000 with each earlier purchase, because
        /// it is based on how far RoomLen is above 90.
        /// </summary>
        private void btnAgency_Click(object sender, EventArgs e)
        {
            BlackMarket.MDec needed = new BlackMarket.MDec();
            // Integer step count: RoomLen 100 gives (100-90)/10 = 1, so 50000; RoomLen 110 gives
            // 2, so 100000.
            needed.Create((BlackMarket.RoomLen - 90) / 10);
            needed.Multi(50000);

            // Passes the price to frmAgency for display; the check below still uses the MDec
            // value, not this int.
            BlackMarket.Transfer.tempInt = needed.TryParseInt();
            BlackMarket.Transfer.tempStr = "main";

            frmAgency frm = new frmAgency();

            frm.ShowDialog();

            // Tag "agency" confirms; any other tag leaves room and cash unchanged.
            if (BlackMarket.Transfer.tempStr == "agency")
            {
                if (money.Compare(needed) == BlackMarket.MDec.enmMDecCompareResult.Less)
                {
                    ShowInfo("没钱就装傻,你脸皮可真够,滚远点!");
                    return;
                }

                // Capacity grows before the deduction; both happen only after the cash check has
                // passed.
                RoomLen_Change(BlackMarket.RoomLen + 10);
                money.Subtract(needed);
                txtCash.Text = money.ToString();
            }
        }

        private void mnuFile_Exit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The place button currently occupied. It stays disabled so the player cannot pick the
        /// same place twice in a row, and it is re-enabled on the next move.
        /// </summary>
        private Button prevButton;
        /// <summary>
        /// Handles a move to a place and advances one day. The order matters: the market is rebuilt
        /// before events so price events act on the new rows, and events run before the day
        /// increment so event day jumps are seen by CheckDay.
        /// </summary>
        private void Place_Changed(object sender, EventArgs e)
        {
            // Null only before the first move; after that the previous place becomes selectable
            // again.
            if (prevButton != null)
                prevButton.Enabled = true;

            // Only the sixteen place buttons, Form1_Load and NewGame call this, so the cast always
            // has a Button.
            Button btn = (Button)sender;

            btn.Enabled = false;

            prevButton = btn;

            // Rebuilds dgvMarket for the new place, replacing any prices that earlier events had
            // changed.
            InitProduct(btn);

            // Day 0 only occurs on the first move of a game, from Form1_Load or NewGame, so the
            // opening day never has events.
            if (day != 0)
            {
                // A return value of 1 means GameOver has already run NewGame, which itself called
                // Place_Changed for the new game. Stopping here prevents a second day increment
                // and a second round of interest on the fresh game.
                if (InitEvent() == 1)
                    return;
                if (InitSpecialEvent() == 1)
                    return;
            }
            // One day per move; event jumps such as +50 are added on top of this.
            day++;

            // The warnings fire only when day lands exactly on 90 or 99. Those branches skip
            // CheckDay, which cannot fire below 100 anyway. A jump over 90 from an event skips
            // that warning.
            if (day == 90)
            {
                ShowInfo("再有10天你就要回家了.");
            }
            else if (day == 99)
            {
                ShowInfo("明天就要回家了,快把东西全部卖掉.");
            }
            else if (CheckDay() == 1)
                return;
            // Interest is charged once per move, after the day checks; if CheckDay ended the game,
            // the return above skips it.
            UpdateLoan();
        }

        /// <summary>
        /// Fills the market grid: the product index fixed for the given button comes first,
        /// followed by five other distinct random indices into BlackMarket.Products.
        /// </summary>
        protected void InitProduct(Button btn)
        {
            // Untyped DataColumns hold strings, so prices sit in the grid as text and are parsed
            // with Convert.ToInt32 wherever they are used.
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("物品");
            dt.Columns.Add(dc);
            dc = new DataColumn("价格");
            dt.Columns.Add(dc);

            // Needs at least six products; with fewer, the do loop below can never find five
            // distinct indices that also differ from the fixed one.
            IList<BlackMarket.enm_Products> products = BlackMarket.Products;
            BlackMarket.enm_Products prod;
            String price;
            DataRow dr;

            // list[0] holds the place's fixed product index. btn must be one of the sixteen place
            // buttons, since the sampling below reads list[0].
            List<Int32> list = new List<int>();
            if (btn == btn11)
            {
                list.Add(10);
            }
            else if (btn == btn12)
            {
                list.Add(3);
            }
            else if (btn == btn13)
            {
                list.Add(4);
            }
            else if (btn == btn14)
            {
                list.Add(5);
            }
            else if (btn == btn21)
            {
                list.Add(2);
            }
            else if (btn == btn22)
            {
                list.Add(13);
            }
            else if (btn == btn23)
            {
                list.Add(14);
            }
            else if (btn == btn24)
            {
                list.Add(7);
            }
            else if (btn == btn31)
            {
                list.Add(11);
            }
            else if (btn == btn32)
            {
                list.Add(15);
            }
            else if (btn == btn33)
            {
                list.Add(6);
            }
            else if (btn == btn34)
            {
                list.Add(1);
            }
            else if (btn == btn41)
            {
                list.Add(8);
            }
            else if (btn == btn42)
            {
                list.Add(12);
            }
            else if (btn == btn43)
            {
                list.Add(0);
            }
            else if (btn == btn44)
            {
                list.Add(9);
            }
            // 一般变量定义
            int[] index = new int[5];

            // Fills index[0..4] by rejection sampling: draw a random index and redraw while it
            // equals the fixed index or an earlier pick.
            for (int i = 0; i < 5; i++)
            {
                // 过滤重复列数
                Random random = new Random();
                Boolean flag = false;
                Int32 res;

                do
                {
                    flag = false;
                    // 生成一个0 ~ COUNT 中一个随机数作为索引
                    res = random.Next(0, products.Count);

                    // Rejects the fixed product so it appears only once, as the first row.
                    if (res == list[0])
                    {
                        // 重复了
                        flag = true;
                    }
                    else
                    {
                        // Compares only with the picks already made (j < i), so each of the five
                        // is distinct from the others.
                        for (Int32 j = 0; j < i; j++)
                        {
                            if (index[j] == res)
                            {
                                // 重复了
                                flag = true;
                            }
                        }
                    }

                } while (flag);

                index[i] = res;
            }

            // The market therefore always has six rows: the fixed product first, then the five
            // random ones in draw order.
            list.AddRange(index);

            for (Int32 i = 0; i < list.Count; i++)
            {
                prod = products[list[i]];
                // Each product's price comes from BlackMarket.GetPrice, so every visit, including
                // one back to a recent place, shows new prices.
                price = BlackMarket.GetPrice(prod);

                dr = dt.NewRow();
                dr.BeginEdit();
                // Column 0 holds the display name from enm_Products_To_String. Selling, events,
                // saving and GameOver all match on this text, so the conversion must be reversible
                // through enm_Products_From_String.
                dr[0] = BlackMarket.enm_Products_To_String(prod);
                dr[1] = price;
                dr.EndEdit();
                dt.Rows.Add(dr);
            }

            // Replacing DataSource discards the old rows and any selection, so a buy started after
            // a move always uses the new prices.
            dgvMarket.DataSource = dt;
        }

        /// <summary>
        /// Random market events. With a 3 in 4 chance it draws 0 to 2 events, which may repeat.
        /// Only events whose bound product is in today's market fire. It returns 1 as soon as a
        /// fired event ends the game.
        /// </summary>
        protected Int32 InitEvent()
        {
            Random random = new Random();

            // Next(0, 4) is 0 one time in four, and that case skips events entirely.
            if (random.Next(0, 4) != 0)
            {
                // Next(0, 3) gives 0, 1 or 2, so even on an event day nothing may happen.
                Int32 count = random.Next(0, 3);

                IList<BlackMarket.enm_Events> events = BlackMarket.RandomEvent.Events;
                List<BlackMarket.enm_Events> evtList = new List<BlackMarket.enm_Events>();
                for (Int32 i = 0; i < count; i++)
                {
                    int idx = random.Next(0, events.Count);
                    // Reseeds from the current generator, so the next draw does not come from a
                    // Random created with the same time-based seed.
                    random = new Random(random.Next());
                    evtList.Add(events[idx]);
                }

                // Snapshot of today's market names, taken before any event runs; price events
                // later change only the price column.
                List<String> list = new List<string>();
                for (Int32 i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    list.Add(dgvMarket.Rows[i].Cells[0].Value.ToString().Trim());
                }

                for (Int32 i = 0; i < evtList.Count; i++)
                {
                    BlackMarket.RandomEvent evt = new BlackMarket.RandomEvent(evtList[i]);
                    // Skips an event whose product is not on sale here, so a price event never
                    // touches a missing row.
                    if (!BlackMarket.isProduct_InList(evt.BindProduct, list))
                        continue;
                    // 1 means GameOver and NewGame have already run; the remaining events are
                    // dropped so they do not act on the new game.
                    if (FireEvent(evtList[i]) == 1)
                        return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Penalty rolls for a risky position. It does nothing while the loan is at most 100000,
        /// health is at least 90 and repute is above 80. Otherwise it makes three independent
        /// 1-in-6 rolls for debt collectors, collapse from poor health and assault over bad repute,
        /// applies the matching tier of each, and ends with the health and repute checks.
        /// </summary>
        protected Int32 InitSpecialEvent()
        {
            Int32 healthy, hel, rep;
            // Loan, health and repute are read once here, and every branch below works from these
            // starting values.
            BlackMarket.MDec loan = new BlackMarket.MDec(txtLoan.Text);
            hel = Convert.ToInt32(txtHealthy.Text);
            rep = Convert.ToInt32(txtRepute.Text);

            // All three conditions must hold to skip the rolls; for example a loan of 100001 alone
            // is enough to make them.
            if ((loan.Compare(100000) == BlackMarket.MDec.enmMDecCompareResult.Less ||
                 loan.Compare(100000) == BlackMarket.MDec.enmMDecCompareResult.Equal) &&
                 hel >= 90 && rep > 80)
            {
                return 0;
            }

            Boolean banker = false, _out = false, repute = false;
            Int32 index = -1;
            Random rd = new Random();
            // Next(0, 6) == 1 is a 1-in-6 chance; the generator is reseeded between rolls, as in
            // InitEvent.
            index = rd.Next(0, 6);

            if (index == 1)
                banker = true;

            rd = new Random(rd.Next());
            index = rd.Next(0, 6);

            if (index == 1)
                _out = true;

            rd = new Random(rd.Next());
            index = rd.Next(0, 6);

            if (index == 1)
                repute = true;

            // Collectors act only above 100000 of debt. Tiers are checked from the largest down,
            // so only one applies: a loan of 2,000,000 falls in the second tier, giving 20 days
            // added and health minus 50.
            if (loan > 100000 && banker)
            {
                // The biggest tier can push health from 90 or below to zero or less; CheckHealthy
                // at the end then ends the game.
                if (loan > 10000000)
                {
                    ShowInfo("由于你欠钱过多,债主找了一百多人打了你一顿, 你被送进医院五十天, 健康减少了90.");
                    day += 50;
                    healthy = hel - 90;
                    txtHealthy.Text = healthy.ToString();
                }
                else if (loan > 1000000)
                {
                    ShowInfo("由于你欠钱太多,债主找了五十多人打了你一顿,你被送进医院二十天,健康减少50");
                    day += 20;
                    healthy = hel - 50;
                    txtHealthy.Text = healthy.ToString();
                }
                else if (loan > 500000)
                {
                    ShowInfo("由于你欠钱太多,债主找了三十多人打了你一顿,你被送进医院五天,健康减少30");
                    day += 5;
                    healthy = hel - 30;
                    txtHealthy.Text = healthy.ToString();
                }
                else if (loan > 100000)
                {
                    ShowInfo("由于你欠钱太多,债主找了二十多人打了你一顿,你被送进医院两天,健康减少20");
                    day += 2;
                    healthy = hel - 20;
                    txtHealthy.Text = healthy.ToString();
                }
            }

            // Collapse from poor health: health 71 to 89 adds 1 day, 100000 of loan and 10 health;
            // 51 to 70 adds 5 days, 1,000,000 and 30; 50 or below adds 20 days, 5,000,000 and 50.
            if (hel < 90 && _out)
            {
                // The upper bound repeats the outer hel < 90, so these three ranges cover every
                // health value below 90.
                if (hel > 70 && hel < 90)
                {
                    ShowInfo("由于你忽视健康,你在回家的路上晕倒了,有人把你送进了医院住院一天, 银行为你垫付了10万元医疗费.");
                    day += 1;
                    txtLoan.Text = (loan + 100000).ToString();
                    healthy = hel + 10;
                    txtHealthy.Text = healthy.ToString();
                }
                else if (hel <= 70 && hel > 50)
                {
                    ShowInfo("由于你忽视健康,你在回家的路上晕倒了,有人把你送进了医院住院五天, 银行为你垫付了100万元医疗费.");
                    day += 5;
                    txtLoan.Text = (loan + 1000000).ToString();
                    healthy = hel + 30;
                    txtHealthy.Text = healthy.ToString();
                }
                else if (hel <= 50)
                {
                    ShowInfo("由于你忽视健康,你在回家的路上晕倒了,有人把你送进了医院住院20天, 银行为你垫付了500万元医疗费.");
                    day += 20;
                    txtLoan.Text = (loan + 5000000).ToString();
                    healthy = hel + 50;
                    txtHealthy.Text = healthy.ToString();
                }
            }

            // Bad-repute tiers: 70 to 80 adds 1,000,000 of loan, 50 to 69 adds 5,000,000 and below
            // 50 adds 8,000,000. No days or health change.
            if (rep <= 80 && repute)
            {
                if (rep <= 80 && rep >= 70)
                {
                    ShowInfo("由于你名声太差, 你在回家的路上被人打晕, 银行为你垫付了100万元医疗费.");
                    txtLoan.Text = (loan + 1000000).ToString();
                }
                else if (rep < 70 && rep >= 50)
                {
                    ShowInfo("由于你名声太差, 你在回家的路上被人打晕, 银行为你垫付了500万元医疗费.");
                    txtLoan.Text = (loan + 5000000).ToString();
                }
                else if (rep < 50)
                {
                    ShowInfo("由于你名声太差, 你在回家的路上被人打晕, 银行为你垫付了800万元医疗费.");
                    txtLoan.Text = (loan + 8000000).ToString();
                }
            }

            // Repute is not lowered here, but the check still stops a game that reached repute 0
            // elsewhere. Day jumps are left to CheckDay in Place_Changed after the day increment.
            if (CheckHealthy() == 1)
                return 1;
            if (CheckRepute() == 1)
                return 1;
            return 0;
        }

        /// <summary>
        /// Applies one event. Personal events change health, repute, cash, loan or day, and several
        /// of them are skipped when repute reads exactly "100". Price events multiply or divide the
        /// price cell of every market row with the bound product, using integer arithmetic. It
        /// returns 1 after GameOver if health, repute or day has run out.
        /// </summary>
        private Int32 FireEvent(BlackMarket.enm_Events evt)
        {
            // Working value reused for health or repute, depending on the branch.
            Int32 stat = 100;

            if (evt == BlackMarket.enm_Events.beatedByCityGuard)
            {
                // The comparison is against the exact text "100", so any repute below full, even
                // 99, gets the penalty.
                if (txtRepute.Text.Trim() != "100")
                {
                    ShowInfo("你被城管追打,打掉一颗门牙,健康值减少了5.");
                    stat = Convert.ToInt32(txtHealthy.Text);
                    stat = stat - 5;
                    txtHealthy.Text = stat.ToString();
                }
                else
                {
                    ShowInfo("你遇到城管,但是因为你人缘好,他们没有为难你.");
                }
            }
            else if (evt == BlackMarket.enm_Events.airPollute)
            {
                // Unconditional health loss of 5, with no repute protection.
                ShowInfo("郑州空气污染严重,你的健康下降了5");
                stat = Convert.ToInt32(txtHealthy.Text);
                stat = stat - 5;
                txtHealthy.Text = stat.ToString();
            }
            else if (evt == BlackMarket.enm_Events.largessProduct)
            {
                // The gift is drawn from all products, not just today's market, so it can be a
                // product that cannot be sold here.
                Random rd = new Random();
                Int32 Ret = rd.Next(0, BlackMarket.Products.Count);
                String proTo = BlackMarket.enm_Products_To_String(BlackMarket.Products[Ret]);

                // Full repute is required for the gift; otherwise only the message is shown.
                if (txtRepute.Text.Trim() == "100")
                {
                    ShowInfo("偶然碰到老乡,一起喝酒非常高兴,老乡送了你5个" + proTo + "!,这次发了!");
                    // All five units must fit; there is no partial gift.
                    if (BlackMarket.BuyLen + 5 > BlackMarket.RoomLen)
                        ShowInfo("可惜你的房间已经满了,这可怎么办呢.");
                    else
                        BuyProduct(proTo, 0, 5);
                }
                else
                {
                    ShowInfo("偶然碰到老乡,一起喝酒非常高兴,老乡送了一起喝酒的另一个人5个" + proTo + "!,你偷偷想,你要是名声再好一点,兴许他就送你了.");
                }
            }
            else if (evt == BlackMarket.enm_Events.loanInc)
            {
                // Adds 100000 to the loan only when health is below 90; at 90 or more this event
                // does nothing.
                stat = Convert.ToInt32(txtHealthy.Text);
                if (stat < 90)
                {
                    ShowInfo("你被人发现晕倒在路边,你的债主把你送到了医院,并替你垫付了10万元的医疗费.");
                    BlackMarket.MDec loan = new BlackMarket.MDec(txtLoan.Text);
                    loan.Plus(100000);
                    txtLoan.Text = loan.ToString();
                }
            }
            else if (evt == BlackMarket.enm_Events.pickupMoney)
            {
                // Parsed as an int, so "100" with surrounding spaces also counts, unlike the text
                // checks used by the other branches.
                Int32 rep = Convert.ToInt32(txtRepute.Text);
                if (rep == 100)
                {
                    ShowInfo("你走路时不慎摔倒,意外地捡到了一万元钱!");
                    money.Plus(10000);
                    txtCash.Text = money.ToString();
                }
                else
                {
                    ShowInfo("你走路时不慎摔倒,意外地发现了一万元钱,但是警察刚好路过,你只得上交,你什么也没得到.");
                }
            }
            else if (evt == BlackMarket.enm_Events.smashed_Flowerpot)
            {
                // Repute 100 avoids the whole outcome. Otherwise the player loses 1 day, gains
                // 20000 of loan and loses 10 health.
                if (txtRepute.Text.Trim() != "100")
                {
                    ShowInfo("你正在乘凉,突然楼上有人扔下一盆花,你被砸晕了送进医院.你住院一天,高利贷替你垫付了20000元医药费.");
                    day += 1;
                    BlackMarket.MDec inc = new BlackMarket.MDec(txtLoan.Text);
                    inc.Plus(20000);
                    txtLoan.Text = inc.ToString();
                    stat = Convert.ToInt32(txtHealthy.Text);
                    stat -= 10;
                    txtHealthy.Text = stat.ToString();
                }
                else
                {
                    ShowInfo("你正在乘凉,突然楼上有人扔下一盆花,但是你曾经帮助过的人拼死救了你.");
                }
            }
            else if (evt == BlackMarket.enm_Events.rumored)
            {
                ShowInfo("有谣言说你就是倒卖地沟油的幕后黑手! 你的名声下降了5.");
                stat = Convert.ToInt32(txtRepute.Text);
                stat -= 5;
                txtRepute.Text = stat.ToString();
            }
            else if (evt == BlackMarket.enm_Events.robed)
            {
                if (txtRepute.Text.Trim() != "100")
                {
                    ShowInfo("你正在一马路上逛商场,突然一伙人冲上来把你抢劫了! 你的金钱减少了10%");
                    // Loses a tenth of cash as computed by MDec division; with 2000 cash the loss
                    // is 200.
                    money.Subtract(money / 10);
                    txtCash.Text = money.ToString();
                }
                else
                {
                    ShowInfo("你正在一马路上逛商场,突然一伙人冲上来,但是你人品好,他们放过了你.");
                }
            }
            else if (evt == BlackMarket.enm_Events.helpCarline)
            {
                // Repute rises by 10, capped at 100; 95 becomes 100.
                ShowInfo("你走到二七纪念塔的时候帮助一位老太婆马路,人们都称赞你的善行.你的名声上升了5.");
                stat = Convert.ToInt32(txtRepute.Text);
                stat += 10;
                if (stat > 100)
                    stat = 100;
                txtRepute.Text = stat.ToString();
            }
            else if (evt == BlackMarket.enm_Events.false_Charge)
            {
                if (txtRepute.Text.Trim() != "100")
                {
                    ShowInfo("你正在跟客户谈生意时,突然一群警察涌入把你带走,你在监狱里被关了10天,为了打通关系,你损失了50% 的金钱.");
                    day += 10;
                    // Halves cash and adds 10 days; CheckDay at the end ends the game if this
                    // reaches 100.
                    money.Divide(2);
                    txtCash.Text = money.ToString();
                }
                else
                {
                    ShowInfo("你正在跟客户谈生意时,突然一群警察涌入把你带走,但是你在警局里碰到了熟人,于是你安然无恙地出来了.");
                }
            }
            else if (evt == BlackMarket.enm_Events.cheated)
            {
                // Same tenth-of-cash loss as a robbery, with the same repute-100 exemption.
                if (txtRepute.Text.Trim() != "100")
                {
                    ShowInfo("你在火车站吃饭的时候被人骗了10%的金钱");
                    money.Subtract(money / 10);
                    txtCash.Text = money.ToString();
                }
                else
                {
                    ShowInfo("你在火车站吃饭的时候被人骗了钱,但是刚好你的朋友路过,你们又把钱要回来了.");
                }
            }
            else if (evt == BlackMarket.enm_Events.carRise)
            {
                // From here on, price events scale the price cell of each matching market row and
                // write it back as a string. The new price lasts only until the next move rebuilds
                // the market.
                ShowInfo("河南商报报道,汽车是国民经济的支柱,汽车价格上涨.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.car))
                    {
                        // Cells hold strings, so the value is parsed, scaled and written back as
                        // text.
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 2;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.VcdUp)
            {
                // A hundredfold rise; a price of 50 becomes 5000.
                ShowInfo("舒淇在电视上发表讲话,看黄片有利于身体健康,盗版光盘极为抢手!");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.Vcd))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 100;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.VCDdown)
            {
                // Integer division rounds down, and repeated drops can reach 0; a price of 7
                // becomes 0. btnBuy then treats the price as zero and caps the default quantity
                // only by free room.
                ShowInfo("大量的四川妇女涌入郑州,并且都做起倒卖光盘的生意,盗版光盘生意惨淡.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.Vcd))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.toyUp)
            {
                // Twentyfold rise for the bound product.
                ShowInfo("孙燕姿说\"我每天睡觉都抱着玩具.\",进口玩具价格飚升");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.toy))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 20;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.toyDown)
            {
                ShowInfo("刘德华说他不喜欢玩具,进口玩具没人买.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.toy))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.gunUp)
            {
                ShowInfo("传说仿真枪可以保家卫国,仿真手枪价格狂升.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.gun))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.gunDown)
            {
                ShowInfo("公安局下达红头文件,要严肃处理携带仿真手机的人,仿真枪无人敢买.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.gun))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.girlUp)
            {
                // Tenfold rise for the bound product.
                ShowInfo("郑州晚报报道,大量单身汉成为严重的社会问题,未成年少女秘密走俏.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.girl))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.girlDown)
            {
                ShowInfo("传说一位丢失了女儿的父亲杀了几十个倒卖未成年少女的黑商,近期无人敢倒卖未成年少女.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.girl))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        // Divided by 20 rather than 10; a price of 390 becomes 19.
                        price /= 20;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cosmeticUP)
            {
                ShowInfo("徐静蕾在博客里写道\"我之所以美丽动人,因为我使用伪劣化妆品!\".");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cosmetic))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cosmeticDown)
            {
                ShowInfo("大河报报道,广东有人因为使用伪劣化妆品毁容,伪劣化妆品价格狂跌.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cosmetic))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cigaretteUP)
            {
                ShowInfo("周润发在新片中嘴里一直叼一根进口香烟!");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cigarette))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cigaretteDown)
            {
                ShowInfo("福建烟草充斥着郑州市场.进口香烟价格下跌.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cigarette))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cellphoneUp)
            {
                ShowInfo("近日河南省最大的一家水货手机生产商被查封,水货手机价格上涨.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cellPhone))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.cellphoneDown)
            {
                ShowInfo("大量的广东水货手机涌入郑州市场,水货手机价格下跌");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.cellPhone))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.bookUp)
            {
                // A rise and its matching drop are not inverses once rounding occurs: 12 divided
                // by 5 gives 2, and times 5 gives 10, not 12.
                ShowInfo("人们秘密传言,李银河论文集功效胜过伟哥.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.book))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 5;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.bookDown)
            {
                ShowInfo("网友议论纷纷,自从上了网易再也不用上黄网了.李银河论文集无人问津.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.book))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        // Divides by 5 to match bookUp's factor.
                        price /= 5;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.beerUp)
            {
                ShowInfo("算命先生说,喝假酒可以消灾解难.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.beer))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.beerDown)
            {
                ShowInfo("五粮液集团搞促销活动,假酒无人问津.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.beer))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.glassesDown)
            {
                ShowInfo("传闻博士伦隐形眼镜有利于身体健康,仿制眼镜降格下跌.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.glasses))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.glassesUp)
            {
                ShowInfo("周星驰戴着仿制眼镜出现在大街上, 仿制眼镜价格狂升.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.glasses))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 50;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.houseUp)
            {
                ShowInfo("由于最近许多股民赚到了钱,并且都去买房子, 闹鬼二手房价格攀升.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.house))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 2;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.motorDown)
            {
                ShowInfo("郑州市交警最近大力度查处无牌无照摩托车, 无牌摩托车价格下跌");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.motorBike))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 5;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.motorUp)
            {
                ShowInfo("有人看到张柏芝骑着一辆无牌摩托车出现在郑州大街上! 无牌摩托车价格飚升.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.motorBike))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 5;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.TVDown)
            {
                ShowInfo("创维电视再次爆炸,人们对创维电视都失去了信心.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.Tv))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.TvUp)
            {
                ShowInfo("付笛声在电视里说'炸炸更健康', 擅长爆炸的创维电视一时畅销.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.Tv))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 5;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.foodUp)
            {
                // Same hundredfold factor as VcdUp.
                ShowInfo("发改委有官员称,由于部分生猪不务正业,所有食品价格上涨, 劣质小食品开始畅销.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.food))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 100;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.foodDown)
            {
                ShowInfo("郑州晚报报道,宋祖德因吃劣质小食品脑萎缩, 劣质小食品无人愿买.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.food))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        // A price below 100 becomes 0 here.
                        price /= 100;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.jujubeDown)
            {
                ShowInfo("新疆枣大量涌入郑州市场, 孟庄本地枣价格下跌");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.jujube))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price /= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }
            else if (evt == BlackMarket.enm_Events.jujubeUp)
            {
                ShowInfo("大河报报道, 吃孟庄大枣有利于身体健康, 孟庄大枣供不应求.");
                for (int i = 0; i < dgvMarket.Rows.Count; i++)
                {
                    if (dgvMarket.Rows[i].Cells[0].Value.ToString().Trim() ==
                          BlackMarket.enm_Products_To_String(BlackMarket.enm_Products.jujube))
                    {
                        Int32 price = Convert.ToInt32(dgvMarket.Rows[i].Cells[1].Value);
                        price *= 10;
                        dgvMarket.Rows[i].Cells[1].Value = price.ToString();
                    }
                }
            }

            // Health first, then repute, then day. The first check that fires runs GameOver and
            // returns 1 so InitEvent stops firing events.
            if (CheckHealthy() == 1)
                return 1;
            if (CheckRepute() == 1)
                return 1;
            // Needed here because several events add days; a jump to 100 or more ends the game at
            // once.
            if (CheckDay() == 1)
                return 1;
            return 0;
        }

        /// <summary>
        /// Blocking message box: each event and error message must be dismissed before the code
        /// continues.
        /// </summary>
        protected void ShowInfo(String info)
        {
            MessageBox.Show(info, "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns 1 after running GameOver when health is 0 or below. GameOver has already started
        /// a new game by then, so callers must stop using the old state.
        /// </summary>
        private Int32 CheckHealthy()
        {
            Int32 healthy = Convert.ToInt32(txtHealthy.Text);

            if (healthy <= 0)
            {
                GameOver();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as CheckHealthy, for repute 0 or below.
        /// </summary>
        private Int32 CheckRepute()
        {
            Int32 repute = Convert.ToInt32(txtRepute.Text);

            if (repute <= 0)
            {
                GameOver();
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// Ends the game once day reaches 100; 99 is the last playable day.
        /// </summary>
        private Int32 CheckDay()
        {
            if (day >= 100)
            {
                GameOver();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Grows the loan by a tenth of itself each move, so it compounds: 5000 becomes 5500, then
        /// 6050.
        /// </summary>
        protected void UpdateLoan()
        {
            BlackMarket.MDec loan = new BlackMarket.MDec(txtLoan.Text);

            // An MDec division and addition, so the loan keeps growing past Int32 range without
            // the int parsing used for health and repute.
            loan.Plus(loan / 10);

            txtLoan.Text = loan.ToString();
        }

        /// <summary>
        /// Adds cnt units of a product to the room grid. An existing row of the same name gets a
        /// count-weighted average price and is updated in place; otherwise the grid is rebuilt from
        /// a copy with a new last row. Callers must already have checked capacity and handled cash.
        /// </summary>
        protected void BuyProduct(String pro, Int32 price, Int32 cnt)
        {
            // BuyLen grows before the grid changes, including for price-0 gifts and for loading a
            // save.
            BuyLen_Change(BlackMarket.BuyLen + cnt);

            DataTable dt;

            dt = new DataTable();
            DataColumn dc = new DataColumn("物品名");
            dt.Columns.Add(dc);
            dc = new DataColumn("买进价格");
            dt.Columns.Add(dc);
            dc = new DataColumn("数量");
            dt.Columns.Add(dc);

            DataRow dr;
            // The copy into dt is built while scanning, and it is used only when no row matches.
            if (dgvRoom.Rows.Count > 0)
            {
                Int32 i;
                for (i = 0; i < dgvRoom.Rows.Count; i++)
                {
                    if (dgvRoom.Rows[i].Cells[0].Value.ToString().Trim() == pro)
                    {
                        // Old total value is average price times count, computed with MDec so it
                        // does not overflow.
                        BlackMarket.MDec mdec = new BlackMarket.MDec(dgvRoom.Rows[i].Cells[1].Value.ToString());

                        mdec.Multi(Convert.ToInt32(dgvRoom.Rows[i].Cells[2].Value));

                        BlackMarket.MDec temp = new BlackMarket.MDec(price);
                        temp.Multi(cnt);

                        mdec.Plus(temp);

                        Int32 iCount = Convert.ToInt32(dgvRoom.Rows[i].Cells[2].Value) + cnt;
                        // Weighted average: 10 units at 300 plus 5 at 360 gives (3000 + 1800) / 15
                        // = 320. A price-0 gift of 5 onto 10 at 300 gives 3000 / 15 = 200.
                        BlackMarket.MDec avgPrice = mdec / iCount;

                        dgvRoom.Rows[i].Cells[1].Value = avgPrice.ToString();
                        dgvRoom.Rows[i].Cells[2].Value = iCount;

                        // An early return keeps the existing DataSource; the partial copy in dt is
                        // discarded.
                        return;
                    }
                    // Non-matching rows are copied as trimmed strings, so the rebuilt table holds
                    // only text.
                    dr = dt.NewRow();
                    dr.BeginEdit();
                    dr[0] = dgvRoom.Rows[i].Cells[0].Value.ToString().Trim();
                    dr[1] = dgvRoom.Rows[i].Cells[1].Value.ToString().Trim();
                    dr[2] = dgvRoom.Rows[i].Cells[2].Value.ToString().Trim();
                    dr.EndEdit();
                    dt.Rows.Add(dr);
                }
            }
            // A new product always becomes the last row.
            dr = dt.NewRow();
            dr.BeginEdit();
            dr[0] = pro;
            dr[1] = price;
            dr[2] = cnt;
            dr.EndEdit();
            dt.Rows.Add(dr);

            // A new DataSource drops the grid's selection, so the next sell or throw needs a fresh
            // selection.
            dgvRoom.DataSource = dt;
        }

        /// <summary>
        /// The only setter for BuyLen in this class. It also refreshes the room caption as
        /// used/capacity, for example 16/100.
        /// </summary>
        protected void BuyLen_Change(Int32 new_len)
        {
            BlackMarket.BuyLen = new_len;
            grpRoom.Text = "您的房间(" +
                  new_len +
                  "/" +
                  BlackMarket.RoomLen +
                  ")";
        }

        /// <summary>
        /// Removes sellCnt units from room row rowIndex and adds price times sellCnt to cash.
        /// btnThrow calls it with price 0, so thrown goods only free room. Selling or throwing girl
        /// items costs repute either way.
        /// </summary>
        protected void SellProduct(String proName, Int32 price, Int32 sellCnt, Int32 currentCnt, Int32 rowIndex)
        {
            // Selling the whole stock rebuilds the table without that row; any smaller count just
            // lowers the count cell below.
            if (sellCnt == currentCnt)
            {
                DataTable dt;

                dt = new DataTable();
                DataColumn dc = new DataColumn("物品名");
                dt.Columns.Add(dc);
                dc = new DataColumn("买进价格");
                dt.Columns.Add(dc);
                dc = new DataColumn("数量");
                dt.Columns.Add(dc);

                DataRow dr;
                for (int i = 0; i < dgvRoom.Rows.Count; i++)
                {
                    // Skips the sold row by index, so rowIndex must still refer to the row the
                    // caller read.
                    if (i == rowIndex)
                        continue;
                    dr = dt.NewRow();
                    dr.BeginEdit();
                    dr[0] = dgvRoom.Rows[i].Cells[0].Value.ToString().Trim();
                    dr[1] = dgvRoom.Rows[i].Cells[1].Value.ToString().Trim();
                    dr[2] = dgvRoom.Rows[i].Cells[2].Value.ToString().Trim();
                    dr.EndEdit();
                    dt.Rows.Add(dr);
                }

                dgvRoom.DataSource = dt;
            }
            else
                dgvRoom.Rows[rowIndex].Cells[2].Value = (currentCnt - sellCnt).ToString();

            // Frees the sold slots; the caption updates along with BuyLen.
            BuyLen_Change(BlackMarket.BuyLen - sellCnt);

            // Proceeds use MDec multiplication, so large counts at high prices do not overflow.
            BlackMarket.MDec temp = new BlackMarket.MDec(price);

            temp.Multi(sellCnt);
            money.Plus(temp);
            txtCash.Text = money.ToString();
            // The name is turned back into an enum value, so this check depends on
            // enm_Products_From_String recognising the stored display text.
            if (BlackMarket.enm_Products_From_String(proName) == BlackMarket.enm_Products.girl)
            {
                // Repute falls by 7 per unit, capped at current repute so it never drops below 0.
                // Selling 5 costs 35; at repute 20 it costs 20, reaching 0, and CheckRepute then
                // ends the game.
                Int32 tmp = 7 * sellCnt;

                tmp = Math.Min(tmp, Convert.ToInt32(txtRepute.Text));

                ShowInfo("因为你拐卖人口危害社会,你的名声下降了" + tmp.ToString());
                Int32 rep = Convert.ToInt32(txtRepute.Text);
                rep -= tmp;
                txtRepute.Text = rep.ToString();
                // The return value is not needed here, because nothing in this method runs after
                // the check.
                CheckRepute();
            }

        }

        /// <summary>
        /// The only setter for RoomLen in this class; it refreshes the same caption as
        /// BuyLen_Change.
        /// </summary>
        protected void RoomLen_Change(Int32 new_len)
        {
            BlackMarket.RoomLen = new_len;
            grpRoom.Text = "您的房间(" +
                  BlackMarket.BuyLen +
                  "/" +
                  BlackMarket.RoomLen +
                  ")";
        }

        /// <summary>
        /// Shows the ending text in frmGameOver, which reads it from tempStr.
        /// </summary>
        protected void ShowInfoG(String info)
        {
            // Saves the caller's tag and puts it back afterwards, so the dialog's use of tempStr
            // does not change any tag the caller relies on.
            String rec = BlackMarket.Transfer.tempStr;
            BlackMarket.Transfer.tempStr = info;

            frmGameOver frm = new frmGameOver();
            frm.ShowDialog();

            BlackMarket.Transfer.tempStr = rec;
        }

        /// <summary>
        /// Resets every game value to its starting state and makes the first move at btn11.
        /// </summary>
        protected void NewGame()
        {
            // Setting day to 0 before Place_Changed makes the opening move skip events and land on
            // day 1, just as at program start.
            day = 0;
            // Clearing the room's DataSource empties it. BuyLen_Change(0) below keeps the count in
            // step with the empty grid.
            dgvRoom.DataSource = null;
            txtCash.Text = "2000";
            txtHealthy.Text = "100";
            txtRepute.Text = "100";
            txtLoan.Text = "5000";
            // Capacity back to 100, so the agency's next price is 50000 again.
            RoomLen_Change(100);
            BuyLen_Change(0);
            money.Create(2000);
            // Resets the count of days already reversed, so btnAuthor's pricing starts again at
            // the lowest tier.
            BlackMarket.Transfer.MoosdauTimeBack = 0;
            // Like Form1_Load, this makes the first move, disables btn11 and applies one round of
            // interest, so the loan reads 5500.
            Place_Changed(btn11, new EventArgs());
        }

        /// <summary>
        /// Ends a run. It sells every room row at a fresh BlackMarket.GetPrice value, pays off the
        /// loan and a further fixed 1,000,000, and picks an ending from health, repute and the
        /// money left. It then records the hero list, shows it and starts a new game.
        /// </summary>
        protected void GameOver()
        {
            for (int i = 0; i < dgvRoom.Rows.Count; i++)
            {
                // The sale price comes from GetPrice for the product, not from the market grid, so
                // price events at the current place do not affect it.
                BlackMarket.MDec BuyOut = new BlackMarket.MDec(
                  BlackMarket.GetPrice(BlackMarket.enm_Products_From_String(dgvRoom.Rows[i].Cells[0].Value.ToString().Trim())));
                Int32 Buy = Convert.ToInt32(dgvRoom.Rows[i].Cells[2].Value);
                // Proceeds are added to cash, but the room grid and BuyLen are left as they are;
                // NewGame clears them afterwards.
                money.Plus(BuyOut * Buy);
                ShowInfo(
                  "系统自动把你的 [" +
                  dgvRoom.Rows[i].Cells[0].Value.ToString().Trim() +
                  "] 以 [" +
                  BuyOut.ToString() +
                  "] 的价格卖掉了, 一共卖了 [" +
                  (BuyOut * Buy).ToString() +
                  "] 元钱.");
            }

            BlackMarket.MDec Loan_M = new BlackMarket.MDec(txtLoan.Text);
            // The player name is read from the text box. The hero list and every ending string use
            // it.
            String TempName = txtUserName.Text;
            Int32 Rep = Convert.ToInt32(txtRepute.Text);
            Int32 Health = Convert.ToInt32(txtHealthy.Text);

            // Three MDec thresholds parsed from grouped digit strings. The ending brackets compare
            // the money left against them in increasing order.
            BlackMarket.MDec Want100W = new BlackMarket.MDec("1,0000,0000");
            BlackMarket.MDec Want10Y = new BlackMarket.MDec("1000,0000,0000");
            BlackMarket.MDec Want1000Y = new BlackMarket.MDec("10000,0000,0000");
            // Pays off the loan if cash exceeds it; otherwise cash is set to 0. Example: 3,000,000
            // cash and a 500,000 loan leave 2,500,000.
            if (money.Compare(Loan_M) == BlackMarket.MDec.enmMDecCompareResult.Greater)
            {
                money.Subtract(Loan_M);
            }
            else
                money.Create(0);
            // A second fixed deduction of 1,000,000. Continuing the example leaves 1,500,000; with
            // 1,200,000 left after the loan, only money above the deduction counts, and anything
            // not above it becomes 0.
            if (money.Compare(1000000) == BlackMarket.MDec.enmMDecCompareResult.Greater)
            {
                money.Subtract(1000000);
            }
            else
                money.Create(0);
            // Ending order: health 0 or below first, then repute 0 or below, then money exactly 0
            // for failing to clear the debts, then brackets by money, each with tiers by repute
            // and health.
            String retInfo = "";
            if (Health <= 0)
            {
                retInfo =
                  TempName +
                  "由于不注意身体,终于倒在了郑州街头,三天后,清洁工发现了你的尸体,由于你在郑州没有亲人朋友, 所以你的尸体被扔进了臭河沟, 可怜的你就这样草草收场了.";
            }
            else
                if (Rep <= 0)
                {
                    // The repute ending repeats the name three times; only health 0 or below takes
                    // priority over it.
                    retInfo =
                      TempName +
                      "丧尽天良,不知祸害了多少幸福的家庭,愤怒的人群冲进了" +
                      TempName +
                      "的出租屋,将" +
                      TempName +
                      "碎尸万段.你就这样结束了在郑州的求生生涯.";
                }
                else
                    if (money.Compare(0) == BlackMarket.MDec.enmMDecCompareResult.Equal)
                    {
                        // Money is exactly 0 here whenever either deduction above did not fit,
                        // whatever the repute or health.
                        retInfo =
                          TempName +
                          "在郑州虽然很努力地赚钱,但是仍不足以偿还100万元的债务和高利贷, 面对如山一样的债务, 你选择了跳楼.";
                    }
                    else
                        if ((money.Compare(Want100W) == BlackMarket.MDec.enmMDecCompareResult.Less) ||
                              (money.Compare(Want100W) == BlackMarket.MDec.enmMDecCompareResult.Equal))
                        {
                            // Lowest money bracket, up to and including Want100W. Repute tiers are
                            // 90 and above, 70 to 89, 50 to 69 and below 50, each split by health
                            // at 90, 70 and 50.
                            if (Rep >= 90)
                            {
                                if (Health >= 90)
                                    retInfo =
                                      TempName +
                                      "在郑州赚够了还债的钱, 便骄傲自满,虽然你从此过上了小康的生活, 但是" +
                                      TempName +
                                      "永远也别想当一个富豪了.";
                                else
                                    if (Health >= 70)
                                        retInfo =
                                          TempName +
                                          "勤恳地赚钱,终于还上了债务,但是在郑州的100天里,你不注意自己的身体,回乡没多久,就患了多种疾病,你后来再也不能做生意赚钱 ,而你所攒下的钱 ,也很快因治病花完了," +
                                          TempName +
                                          "又过了穷困的生活.";
                                    else
                                        if (Health >= 50)
                                            retInfo =
                                              TempName +
                                              "为了赚钱,起早贪黑,身体不舒服也不去医院,终于,在你刚刚还清债务那天被送进了手术室,手术用光了你的积蓄 ,最终你不仅身无分文,连健康也损失了.";
                                        else
                                            retInfo =
                                              TempName +
                                              "用自己的生命换来了钱,可是你还没来得及还钱 ,就吐血身亡了,你的钱被流氓哄抢,你在郑州的一切心血都白费了.";
                            }
                            else
                                if (Rep >= 70)
                                {
                                    if (Health >= 90)
                                        retInfo =
                                          TempName +
                                          "在郑州赚够了还债的钱, 但是为了赚这些钱,你也做了不少见不得人的事, 从此你便经常做恶梦,钱也无法让你过上快乐的生活.";
                                    else
                                        if (Health >= 70)
                                            retInfo =
                                              TempName +
                                              "在郑州成功地赚了不少钱,但是你不得不以自己的健康为代价, 同时你也做了很多见不得人的事,你的后半生一点也不快乐.";
                                        else
                                            if (Health >= 50)
                                                retInfo =
                                                  TempName +
                                                  "为了赚钱,起早贪黑,身体不舒服也不去医院,这种铁腕作风也体现在你对待别人上面,你最终倒在路边时,居然没有人去救你.";
                                            else
                                                retInfo =
                                                  TempName +
                                                  "完全不把自己当人看,你赚到钱的时候,也是你永远倒下去的时候, 因为你生前为了赚钱得罪了许多人,所以你死以后没有什么朋友为你送葬.";
                                }
                                else
                                {
                                    // Repute tier from 50 up to 69; repute below 50 falls to the
                                    // else branch.
                                    if (Rep >= 50)
                                    {
                                        if (Health >= 90)
                                            retInfo =
                                              TempName +
                                              "用尽了各种下流的手段终于还清了自己的债务,但是你不择手段的方式为自己招来了无数的仇敌,郑州已经没有你的容身之地,你后来四处躲避仇敌,过着担惊受怕的日子,你常常想,如果人生可以重来一次,也许你不会走这条路.";
                                        else
                                            if (Health >= 70)
                                                retInfo =
                                                  TempName +
                                                  "用连盗贼都不耻的手段为自己赢得了财富,同时你也透支了自己的健康,你四面树敌,即使生病也不敢去郑州医治,你就这样在老家终老.";
                                            else
                                                if (Health >= 50)
                                                    retInfo =
                                                      TempName +
                                                      "为了赚钱无所不用其极,几乎所有卑鄙无耻的事情你都做过,当摧毁别人幸福的时候,你也摧毁了自己的健康,你认为没有时间去医院,直到你倒在去黑市的路上.由于你的无耻行径,没有人为你的死悲伤.";
                                                else
                                                    retInfo =
                                                      TempName +
                                                      "做过许多卑鄙无耻的事情,你的仇敌决定暗杀你,但是当他们到达你的住所时,发现你早死累死在办公桌前.";
                                    }
                                    else
                                    {
                                        if (Health >= 90)
                                            retInfo =
                                              TempName +
                                              "在郑州所犯下的罪恶,罄竹难书,流恶难尽,当这个十恶不赦的恶魔自以为还清债务,得意洋洋的时候,愤怒的群众一拥而上,打死了这个恶棍,并且暴尸三天." +
                                              TempName +
                                              "临死的时候心想,如果有来生, 一定会好好做人...";
                                        else
                                            if (Health >= 70)
                                                retInfo =
                                                  TempName +
                                                  "在郑州期间,不仅不顾别人的死 活,连自己的死活也置之度外,就在你还清 欠款时,你晕倒在了银行门口.可是路过的人都知道你的恶名,所以也没人救你,你就死在了那里,临死的时候你还惦记着还钱.";
                                            else
                                                if (Health >= 50)
                                                    retInfo =
                                                      TempName +
                                                      "不计一切手段的挣钱作风害人害已,在回乡的火车上你心脏病发作,恨你入骨的群众把你从车窗扔了出去,你就这样葬身野外.";
                                                else
                                                    retInfo =
                                                      TempName +
                                                      "还完债务之后,发现自己除了钱已经一无所有了,你丧心病狂地坑害了无数少女,全郑州的人都恨不得把你千刀万剐,而你自己的身体状况也已经到了强弩之末,就在你伤心之际,你永远倒了下去,郑州人民为了庆祝你的死亡,整整欢庆了三天.";
                                    }
                                }
                        }
                        else
                            if ((money.Compare(Want10Y) == BlackMarket.MDec.enmMDecCompareResult.Less) ||
                                  (money.Compare(Want10Y) == BlackMarket.MDec.enmMDecCompareResult.Equal))
                            {
                                // Second bracket, up to and including Want10Y. Its tiers differ
                                // from the first bracket's: health bounds of 95 and 50 at high
                                // repute, and a single split at 80 below repute 50.
                                if (Rep >= 90)
                                {
                                    // Needs health of at least 95, not 90, for the first ending in
                                    // this bracket.
                                    if (Health >= 95)
                                    {
                                        retInfo =
                                          TempName +
                                          "不仅出色地完成了还债任务,而且堆积了巨额的财富,你的天才让所有认识你的人都叹为观止,你成了郑州有名的富商, 但是由于你的发家之道靠的是黑市, 十年以后, 有人揭" +
                                          TempName +
                                          "的老底, 于是" +
                                          TempName +
                                          "的最后二十年只能在监狱里度过,荣华富贵成了一场梦";
                                    }
                                    else
                                        if (Health >= 50)
                                        {
                                            retInfo =
                                              TempName +
                                              "在100天内挣到了巨额的财富,但是当你昏倒在汽车里时,你才领悟到,没有健康,再多的钱也于 事无补,你后来虽然逃过一死,但是却瘫痪在床,十年之后,痛苦不已的" +
                                              TempName +
                                              "触电自杀了.";
                                        }
                                        else
                                            retInfo =
                                              TempName +
                                              "以惊人的毅力,在极端恶劣的条件下完成了资本积累,你成了郑州的热门人物,但是就在电视台采访你时,你的意志也不能挽救你极端糟糕的健康情况,在万人瞩目之下,你吐血身亡了.电视台由此教育观众,挣钱固然重要,但是健康绝对不容忽视.否则," +
                                              TempName +
                                              "就是前车之鉴";
                                }
                                else
                                    if (Rep >= 50)
                                    {
                                        if (Health >= 90)
                                        {
                                            retInfo =
                                              TempName +
                                              "像神一样在短短三个月里挣来了巨额财富,但是你做事心狠手辣的做风让警方早就注意上了你, 正当你得意洋洋准备回乡时,一副锃亮的手铐把你送进了牢房.你的富豪梦就此破灭了.";
                                        }
                                        else
                                            if (Health >= 70)
                                            {
                                                retInfo =
                                                  TempName +
                                                  "曾经在一段时间内成为郑州的风云人物 ,因为你白手起家,快速地成就了千万身家.但是凡是认识你的人都知道你是个无恶不做的恶魔,你新买的别墅连一天也没住就搬进了牢房,据说,你这辈子也别想再出来了.";
                                            }
                                            else
                                                if (Health >= 50)
                                                {
                                                    retInfo =
                                                      TempName +
                                                      "在赚到巨额财富的 同时,也失去了重要的健康和名声,你体力不支,又处处受排挤,很快你 的公司就倒闭了,你在郑州再也生存不下去,狼狈地逃回了老家,你曾经的辉煌只能在梦里重见.";
                                                }
                                                else
                                                    retInfo =
                                                      TempName +
                                                      "做过许多卑鄙无耻的事情,你的仇敌决定暗杀你,但是当他们到达你的住所时,发现你早死累死在办公桌前.";
                                    }
                                    else
                                    {
                                        // Only two endings here, split at health 80.
                                        if (Health >= 80)
                                            retInfo =
                                              TempName +
                                              "在郑州出名靠的不是你的巨额财富,而是你的卑鄙无耻,警方掌握着你大量的犯罪证据,决定在你还钱的时候将你就地枪决,而黑社会成员也决定干掉这个不知廉耻的家伙,所以," +
                                              TempName +
                                              "死了以后,法医从你的脑袋里面发现了两颗子弹,一颗来自警方,一颗来自黑社会.";

                                        else
                                            retInfo =
                                              TempName +
                                              "在郑州被称为禽兽,因为你完全不懂得一个人应有的品德,你无恶不做的暴行令人发指,但是你毕竟拥有大量的财富,群众敢怒不敢言,不过很快,由于你一直不重视自已的健康, 你在坐飞机旅行的途中心脏病发,飞机上的所有人一起把你扔了下来.没有人知道你落在了哪里.";
                                    }
                            }
                            else
                                if ((money.Compare(Want1000Y) == BlackMarket.MDec.enmMDecCompareResult.Less) ||
                                      (money.Compare(Want1000Y) == BlackMarket.MDec.enmMDecCompareResult.Equal))
                                {
                                    // Third bracket, up to and including Want1000Y. It has a
                                    // single ending whatever the repute or health; money above
                                    // that falls to the final else.
                                    retInfo =
                                      TempName +
                                      "在短短100天内,完成了其你富豪要几代人才能完成的超巨额资本累积,你的创业神话永远被后人传颂,你不仅在郑州成了首屈一指的富翁,而且在全国也威名远扬.同时,由于你的精明,你在社会各界都形成了强大的人际关系网, 所以尽管你的发家史用的是不光彩的手段,但是没有人敢去过问这些," +
                                      TempName +
                                      "后来组建了巨大的财团,并且在世界各地拥有数十家上市公司,从此," +
                                      TempName +
                                      "成了财富,成功,传奇的代名词.后来,你的家族整整辉煌了三百年";
                                }
                                else
                                    retInfo =
                                      "再也无法用任何语言来形容[[" +
                                      TempName +
                                      "]] 的神奇,因为任何形容词对你这样的人物来说都是多余的,你的大名在这个星球上无人不知,无人不晓,所有人都只能怀着敬畏的心情仰视你,因为你已经用的实力证明你是这个星球上当世最伟大的天才,也许只有牛顿,爱因斯坦才能跟你相提并论,你被后世奉为商业之神,研究你的书籍多达几千种.";
            // Shows the ending in its own dialog before the hero list is updated.
            ShowInfoG(retInfo);
            // Left in tempStr on purpose; the frmHeroList shown below is the next reader of this
            // shared slot.
            BlackMarket.Transfer.tempStr = retInfo;
            // Passes the name and the settled money to BlackMarket.CheckHeroList; a true result
            // adds an extra message before the list is shown.
            if (BlackMarket.CheckHeroList(txtUserName.Text, money))
            {
                ShowInfo("郑州市长: 富豪,我有个聪明伶俐的女儿,我想把她嫁给你行吗...");
            }

            frmHeroList ff = new frmHeroList();
            ff.ShowDialog();

            // Always starts a fresh game, so any call to GameOver, including from the New Game
            // menu, ends the current run.
            NewGame();
        }
        #endregion

        /// <summary>
        /// Shows the stored hero list without ending the game.
        /// </summary>
        private void mnuFile_List_Click(object sender, EventArgs e)
        {
            frmHeroList frm = new frmHeroList();
            frm.ShowDialog();
        }

        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the game only under the same rule that enables the button.
            if (e.KeyChar == '\r' && btnStartGame.Enabled)
                btnStartGame_Click(btnStartGame, new EventArgs());
        }

        /// <summary>
        /// Donation: repute costs 100000 per point. frmCharity returns the points in tempInt with
        /// tag "charity", and repute is capped at 100.
        /// </summary>
        private void btnCharity_Click(object sender, EventArgs e)
        {
            // tempInt starts at 0, so a dialog that confirms without setting a value buys nothing.
            BlackMarket.Transfer.tempInt = 0;
            BlackMarket.Transfer.tempStr = "main";

            frmCharity frm = new frmCharity();
            frm.ShowDialog();

            if (BlackMarket.Transfer.tempStr == "charity")
            {
                if (BlackMarket.Transfer.tempInt > 0)
                {
                    // Cash must cover the full requested amount, not just the points below the
                    // cap.
                    if (money.Compare(BlackMarket.Transfer.tempInt * 100000) == BlackMarket.MDec.enmMDecCompareResult.Less)
                    {
                        ShowInfo("没钱充什么大瓣蒜,真是!");
                        return;
                    }

                    int rep = Convert.ToInt32(txtRepute.Text);
                    rep += BlackMarket.Transfer.tempInt;
                    // Example: repute 95 with 10 points requested ends at 100 and still charges
                    // 1,000,000 for all 10 points.
                    if (rep > 100)
                        rep = 100;
                    txtRepute.Text = rep.ToString();
                    money.Subtract(BlackMarket.Transfer.tempInt * 100000);
                    txtCash.Text = money.ToString();
                }
            }
        }

        /// <summary>
        /// Skips days through frmRest, which returns the number of days in tempInt with tag "rest".
        /// </summary>
        private void mnuOpt_Rest_Click(object sender, EventArgs e)
        {
            BlackMarket.Transfer.tempStr = "main";
            frmRest frm = new frmRest();
            frm.ShowDialog();

            if (BlackMarket.Transfer.tempStr == "rest")
            {
                if (BlackMarket.Transfer.tempInt > 0)
                {
                    // Unlike Place_Changed, resting adds days without events or interest; the loan
                    // stays unchanged.
                    day += BlackMarket.Transfer.tempInt;
                    // A rest that reaches day 100 ends the game here.
                    CheckDay();
                }
                else
                {
                    ShowInfo("不想休息就别闹么,真是.");
                }
            }
        }

        /// <summary>
        /// A new game means ending this one: GameOver scores and records the current run, then
        /// calls NewGame.
        /// </summary>
        private void mnuFile_New_Click(object sender, EventArgs e)
        {
            GameOver();
        }

        /// <summary>
        /// Discards goods from the selected room row through the sell dialog and SellProduct with
        /// price 0. The slots are freed, no cash is received, and the repute penalty for girl items
        /// still applies.
        /// </summary>
        private void btnThrow_Click(object sender, EventArgs e)
        {
            if (dgvRoom.SelectedCells.Count < 1)
            {
                ShowInfo("请先选中一种货物.");
                return;
            }

            // The default button is No, so pressing Enter does not throw anything away.
            if (MessageBox.Show("你真的决定扔掉这些东西吗?", "确认",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                  DialogResult.Yes)
            {
                Int32 curIndex = dgvRoom.SelectedCells[0].RowIndex;
                string proName = dgvRoom.Rows[curIndex].Cells[0].Value.ToString().Trim();
                Int32 currentCount = Convert.ToInt32(dgvRoom.Rows[curIndex].Cells[2].Value);
                // Zero price is what makes SellProduct a discard: price times count adds nothing
                // to cash.
                int sellPrice = 0;

                BlackMarket.Transfer.tempStr = "main";
                BlackMarket.Transfer.tempInt = currentCount;

                // Reuses the sell dialog, so the confirmation tag is "sell" here too.
                frmSell frm = new frmSell();
                frm.ShowDialog();

                if (BlackMarket.Transfer.tempStr != "sell")
                    return;

                // Same 1 to currentCount rule as selling; the whole count removes the row.
                if (BlackMarket.Transfer.tempInt <= currentCount && BlackMarket.Transfer.tempInt > 0)
                    SellProduct(proName, sellPrice, BlackMarket.Transfer.tempInt, currentCount, curIndex);
                else if (BlackMarket.Transfer.tempInt > currentCount)
                    ShowInfo("跟我开玩笑吗,你哪有这么多东西可扔!");
                else if (BlackMarket.Transfer.tempInt <= 0)
                    ShowInfo("认真点, 你到底要不要扔东西?");
            }
        }

        private void mnuHelp_About_Click(object sender, EventArgs e)
        {
            ShowInfo("本程序由阿风制作,谢谢试玩.");
        }

        /// <summary>
        /// Handles the hidden secret menu item, which is reached through the Ctrl+Alt+1 shortcut
        /// set in the designer. Answering Yes raises cash to exactly 100,000,000 if it is below
        /// that; otherwise cash is unchanged.
        /// </summary>
        private void mnuSecret_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("你认为阿风是英雄吗?", "", MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            Int32 val = 100000000;

            if (money.Compare(val) == BlackMarket.MDec.enmMDecCompareResult.Less)
            {
                // Create sets cash to the value instead of adding it, so 2000 cash becomes
                // 100,000,000, not 100,002,000.
                money.Create(val);
                ShowInfo("阿风听了你的奉承不禁飘飘然起来," +
                  " 于是送了你一个亿.慢慢享受吧~~");
            }
            else
                ShowInfo("别贪心不足了,你的钱已经两辈子都花不完了.");
            txtCash.Text = money.ToString();
        }

        /// <summary>
        /// Turns back the day counter for a fee that rises with the total number of days already
        /// reversed. It asks for 0 to 99 days through QuestionPage with tag "TimeBack", checks that
        /// at least day 1 remains, prices each day and asks for confirmation.
        /// </summary>
        private void btnAuthor_Click(object sender, EventArgs e)
        {
            String question = "什么? 你嫌时间太短? 我可以帮你使时间倒流, \n" +
                        "不过每倒回一天, 我要收很多钱哦,\n你要倒回几天?";
            // tempStr is reset to "main" so that leaving the dialog without confirming can be
            // detected by the check below.
            BlackMarket.Transfer.tempInt = 0;
            BlackMarket.Transfer.tempStr = "main";

            // The arguments are the tag to return on confirm, the prompt, and the 0 to 99 range
            // for the answer.
            BlackMarket.QuestionPage qp = new BlackMarket.QuestionPage("TimeBack", question, 0, 99);

            qp.ShowDialog();

            if (BlackMarket.Transfer.tempStr == "main")
            {
                ShowInfo("没钱就别来打扰我清静!");
                return;
            }

            if (BlackMarket.Transfer.tempStr == "TimeBack")
            {
                Int32 tmp = BlackMarket.Transfer.tempInt;
                // A confirmed 0 is treated like a cancel.
                if (tmp == 0)
                {
                    ShowInfo("没钱就别来打扰我清静!");
                    return;
                }

                // Day must stay at least 1. On day 10, up to 9 days can be reversed.
                if (day - tmp < 1)
                {
                    ShowInfo("回倒的天数必须小于当前天数啦, 笨蛋.");
                    return;
                }

                BlackMarket.MDec cost = new BlackMarket.MDec();

                // Each reversed day is priced by its position in the running total:
                // (MoosdauTimeBack + i) / 50 + 1 units of 500000. Example: with 48 already used
                // and 3 requested, the days are 49, 50 and 51, costing 1, 2 and 2 units, 2,500,000
                // in all.
                for (Int32 i = 1; i <= tmp; i++)
                {
                    Int32 backDay = BlackMarket.Transfer.MoosdauTimeBack + i;
                    BlackMarket.MDec temp = new BlackMarket.MDec(backDay / 50 + 1);

                    temp.Multi(500000);

                    cost.Plus(temp);
                }

                if (money.Compare(cost) == BlackMarket.MDec.enmMDecCompareResult.Less)
                {
                    ShowInfo("想倒回这么多天, 需要" + cost.ToString() + "钱, 你攒够钱再来找我吧.");
                    return;
                }
                // The default button is Yes; answering No leaves cash and day unchanged.
                if (MessageBox.Show("时间倒流这么多天, 一共需要 " + cost.ToString() + " 钱, 你确定吗? ",
                      "确认金额", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                ShowInfo("俗话说得好, 有钱能使磨推鬼, 既然你有钱, 那就好办事, 俺呢咪嘛哞轰! 时间倒流~~");
                // Only the day is reversed. Loan interest, health, repute, cash and room contents
                // keep their current values.
                day -= tmp;
                money.Subtract(cost);
                txtCash.Text = money.ToString();

                // Grows the running total that sets future prices; saves keep it and NewGame
                // resets it.
                BlackMarket.Transfer.MoosdauTimeBack += tmp;
            }
        }

        /// <summary>
        /// Opens the compiled help file from the program's start folder with hh.exe, or shows a
        /// message if the file is missing.
        /// </summary>
        private void mnuHelp_Help_Click(object sender, EventArgs e)
        {
            String fileName = System.IO.Path.Combine(Application.StartupPath, "WELMEZO.CHM");
            if (!System.IO.File.Exists(fileName))
            {
                ShowInfo("帮助文件丢失! 请重新向作者索要完整版本.");
            }
            else
            {
                System.Diagnostics.ProcessStartInfo pro = new System.Diagnostics.ProcessStartInfo("hh.exe",
                        fileName);

                System.Diagnostics.Process.Start(pro);
            }
        }

        private void mnuSave1_Click(object sender, EventArgs e)
        {
            int pos;
            // All three save items share this handler; the sender decides slot 1, 2 or 3, and any
            // other sender returns without saving.
            ToolStripMenuItem pTmp = (ToolStripMenuItem)sender;
            if (pTmp == mnuSave1)
                pos = 1;
            else if (pTmp == mnuSave2)
                pos = 2;
            else if (pTmp == mnuSave3)
                pos = 3;
            else
                return;

            // One row of eight unnamed string columns: cash, day, loan, health, repute, RoomLen,
            // MoosdauTimeBack and the room contents. mnuRead1_Click reads them back by the same
            // indices.
            DataTable dt = new DataTable();
            DataColumn dc;
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dt.Columns.Add(dc);

            // Room rows packed as name|avgPrice|count, each followed by a semicolon, for example
            // "X|300|10;Y|50|2;". BuyLen is not saved, because loading rebuilds it from these
            // counts.
            String room = "";
            for (int i = 0; i < dgvRoom.Rows.Count; i++)
                room += dgvRoom.Rows[i].Cells[0].Value.ToString().Trim() + "|" +
                        dgvRoom.Rows[i].Cells[1].Value.ToString().Trim() + "|" +
                        dgvRoom.Rows[i].Cells[2].Value.ToString().Trim() + ";";

            DataRow dr = dt.NewRow();
            dr.BeginEdit();
            dr[0] = money.ToString();
            dr[1] = day.ToString();
            dr[2] = txtLoan.Text;
            dr[3] = txtHealthy.Text;
            dr[4] = txtRepute.Text;
            dr[5] = BlackMarket.RoomLen.ToString();
            dr[6] = BlackMarket.Transfer.MoosdauTimeBack.ToString();
            // The market grid, the current place and prevButton are not stored; after loading, the
            // current market stays as it was.
            dr[7] = room;
            dr.EndEdit();
            dt.Rows.Add(dr);

            String info;
            // BlackMarket.DB.SetRecord returns false with a reason in info; on success nothing is
            // shown.
            if (!BlackMarket.DB.SetRecord(dt, pos, out info))
                ShowInfo("储存记录失败.错误原因为:" + info);
        }

        /// <summary>
        /// Loads slot 1, 2 or 3 from BlackMarket.DB and restores the stored values, then rebuilds
        /// the room by calling BuyProduct for each packed entry. A missing table, no rows or an
        /// empty cash field counts as an empty slot.
        /// </summary>
        private void mnuRead1_Click(object sender, EventArgs e)
        {
            int pos;
            ToolStripMenuItem pTmp = (ToolStripMenuItem)sender;
            string info;
            if (pTmp == mnuRead1)
                pos = 1;
            else if (pTmp == mnuRead2)
                pos = 2;
            else if (pTmp == mnuRead3)
                pos = 3;
            else
                return;

            DataTable dt = BlackMarket.DB.GetRecord(pos, out info);

            // The empty first field doubles as the empty-slot marker, so a save always has a cash
            // value written there.
            if (dt == null || dt.Rows.Count < 1 ||
                  dt.Rows[0][0].ToString().Trim() == "")
            {
                ShowInfo("该位置不存在记录. ");
            }
            else
            {
                // Cash is restored from its saved text form directly into the MDec field.
                money.Create(dt.Rows[0][0].ToString().Trim());

                // Setting day through the property updates the status label without running any
                // events.
                day = Convert.ToInt32(dt.Rows[0][1]);
                txtLoan.Text = dt.Rows[0][2].ToString().Trim();
                txtHealthy.Text = dt.Rows[0][3].ToString().Trim();
                txtRepute.Text = dt.Rows[0][4].ToString().Trim();
                // Capacity is restored before the room is rebuilt, so the caption shows the saved
                // capacity.
                RoomLen_Change(Convert.ToInt32(dt.Rows[0][5]));
                BlackMarket.Transfer.MoosdauTimeBack = Convert.ToInt32(dt.Rows[0][6]);
                // The room and BuyLen are cleared first, because BuyProduct adds to whatever is
                // there.
                dgvRoom.DataSource = null;
                BuyLen_Change(0);
                // RemoveEmptyEntries drops the empty piece after the final semicolon; an empty
                // room string adds nothing.
                foreach (String goods in dt.Rows[0][7].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    String[] part = goods.Split('|');
                    // Each entry goes through BuyProduct as name, price and count, so BuyLen grows
                    // back to the saved total. The price passes through TryParseInt and is used as
                    // the row's buy price.
                    BuyProduct(part[0], new BlackMarket.MDec(part[1]).TryParseInt(), Convert.ToInt32(part[2]));
                }
                // txtCash is written once at the end; BuyProduct does not touch cash, so the
                // restored value stays in place.
                txtCash.Text = money.ToString();
            }
        }
    }
}
