/*
 * Drives the game window from a test: it finds controls by name, presses buttons and menu items,
 * and sends key commands through reflection. The game's dialogs and message boxes are modal, so a
 * click can block inside a nested message loop. A 20 ms WinForms timer keeps firing there, and
 * Answer handles each newly visible form: it either records a message box's text or runs the next
 * answer queued by Reply or Then. Answers must therefore be queued before the action that opens
 * the dialog, in the order the dialogs appear. Play supplies the thread, a fresh hero list file
 * and reset BlackMarket statics for each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using welmeZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives Form1 as a player would: finds controls by name, clicks them, and answers the modal
/// dialogs and message boxes from a timer while they are open.
/// </summary>
sealed class GameUi : IDisposable
{
    public readonly Form1 Form = new Form1();
    /// <summary>
    /// Holds the text of every message box seen, plus an "unexpected dialog" line for any other
    /// form that appeared with no answer queued.
    /// </summary>
    public readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Given to each message box as its result; a test can change it before an action to take the
    /// other branch.
    /// </summary>
    public DialogResult MessageAnswer = DialogResult.Yes;
    readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
    /// <summary>
    /// Holds forms already handled; without it each 20 ms tick would act again on a dialog that is
    /// still closing.
    /// </summary>
    readonly HashSet<Form> _seen = new HashSet<Form>();
    readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 20 };
    /// <summary>
    /// Set while Answer runs, so a tick raised from a nested message loop opened by an answer
    /// returns at once instead of re-entering.
    /// </summary>
    bool _busy;

    /// <summary>Runs a test on a thread of its own, the way the game's UI thread runs.</summary>
    public static void Play(Action<GameUi> test, string name = "阿风")
    {
        Exception error = null;
        // WinForms needs a single-threaded apartment, so the test body runs on its own STA thread
        // and any exception is carried back to the caller.
        Thread t = new Thread(() =>
        {
            try
            {
                // Each test gets a fresh copy of the hero list file and reset statics, since both
                // outlive a single test; parallel runs are disabled for the same reason.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hl"), BlackMarket.HeroList_FileName, true);
                BlackMarket.RoomLen = 100;
                BlackMarket.BuyLen = 0;
                BlackMarket.Transfer.MoosdauTimeBack = 0;
                using (GameUi ui = new GameUi(name))
                    test(ui);
            }
            catch (Exception e) { error = e; }
            finally { File.Delete(BlackMarket.HeroList_FileName); }
        });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        // The failure is rethrown on the calling thread so xUnit sees it, with the original kept
        // as the inner exception.
        if (error != null)
            throw new Exception(error.Message, error);
    }

    GameUi(string name)
    {
        // The timer starts before the form is shown, so dialogs opened during start-up are
        // answered too.
        _timer.Tick += Answer;
        _timer.Start();
        Form.Show();
        Application.DoEvents();
        // A null name leaves the game unstarted, for tests that call BlackMarket directly.
        if (name != null)
        {
            Control<TextBox>("txtUserName").Text = name;
            Click("btnStartGame");
        }
    }

    public T Control<T>(string name) where T : Control
    {
        // Searches child controls at any depth; Single throws when the name matches none or
        // several, so a renamed control fails loudly.
        return (T)Form.Controls.Find(name, true).Single();
    }

    public string Text(string name)
    {
        return Form.Controls.Find(name, true).Single().Text;
    }

    public void Click(string name)
    {
        Control<Button>(name).PerformClick();
    }

    public void Menu(string name)
    {
        Find(Form.MainMenuStrip.Items, name).PerformClick();
    }

    static ToolStripItem Find(ToolStripItemCollection items, string name)
    {
        // Searches depth-first through nested drop-down menus and returns the first item whose
        // Name matches.
        foreach (ToolStripItem item in items)
        {
            ToolStripItem found = item.Name == name ? item
                : item is ToolStripMenuItem ? Find(((ToolStripMenuItem)item).DropDownItems, name) : null;
            if (found != null)
                return found;
        }
        return null;
    }

    public void Key(Keys keys)
    {
        // Builds a key-down message (0x100 is WM_KEYDOWN) carrying only the key code, while the
        // full value with Control and Alt goes as the keyData argument to the form's protected
        // ProcessCmdKey.
        Message msg = Message.Create(Form.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
        typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { msg, keys });
    }

    /// <summary>The next dialog the game opens gets this number and 确定.</summary>
    public void Reply(int number)
    {
        _answers.Enqueue(f =>
        {
            NumericUpDown nm = f.Controls.OfType<NumericUpDown>().Single();
            // A hidden number box is left alone and the dialog is just confirmed.
            if (nm.Visible)
                nm.Value = number;
            Ok(f);
        });
    }

    /// <summary>The next dialog the game opens is looked at, then closed.</summary>
    public void Then(Action<Form> look)
    {
        _answers.Enqueue(f => { look(f); f.Close(); });
    }

    public static void Ok(Form f)
    {
        // First throws if the dialog has no button labelled 确定.
        f.Controls.OfType<Button>().First(b => b.Text == "确定").PerformClick();
    }

    public void AssertAllAnswered()
    {
        Assert.Empty(_answers);
    }

    public int Day
    {
        // Takes the text before the first '/' in the status label, so "5/..." gives 5.
        get { return Convert.ToInt32(Text("lblStatus").Split('/')[0]); }
    }

    public long Cash
    {
        // Commas are removed before parsing, so a grouped "1,0005" reads as 10005.
        get { return Convert.ToInt64(Text("txtCash").Replace(",", "")); }
    }

    public long Loan
    {
        get { return Convert.ToInt64(Text("txtLoan").Replace(",", "")); }
    }

    public DataGridView Market
    {
        get { return Control<DataGridView>("dgvMarket"); }
    }

    public DataGridView Room
    {
        get { return Control<DataGridView>("dgvRoom"); }
    }

    public int Price(int row)
    {
        return Convert.ToInt32(Market.Rows[row].Cells[1].Value);
    }

    /// <summary>
    /// Goes to a place until a day passes with no event, so the day's rules alone show;
    /// returns the day and loan before that quiet day.
    /// </summary>
    public (int Day, long Loan) TravelQuietly(params string[] places)
    {
        // Cycles through the given places and skips disabled buttons. A trip counts as quiet when
        // no message box text was recorded during the click, and the values read just before that
        // trip are returned.
        for (int i = 0; ; i++)
        {
            Button place = Control<Button>(places[i % places.Length]);
            if (!place.Enabled)
                continue;
            int before = Messages.Count;
            (int Day, long Loan) state = (Day, Loan);
            place.PerformClick();
            if (Messages.Count == before)
                return state;
        }
    }

    public void Buy(int row, int count)
    {
        // Selecting the row first makes the buy button act on it; the count is queued before the
        // click because the count dialog opens modally inside it.
        Market.CurrentCell = Market.Rows[row].Cells[0];
        Reply(count);
        Click("btnBuy");
    }

    public void Secret()
    {
        Key(Keys.Control | Keys.Alt | Keys.D1);
    }

    void Answer(object sender, EventArgs e)
    {
        if (_busy)
            return;
        _busy = true;
        try
        {
            // The open forms are copied to a list, since answering one may close it and change
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || !f.Visible || !_seen.Add(f))
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // The box's text is read from its private field by reflection; setting
                    // DialogResult closes the modal box with MessageAnswer.
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.DialogResult = MessageAnswer;
                }
                else if (_answers.Count > 0)
                    _answers.Dequeue()(f);
                else
                {
                    Messages.Add("unexpected dialog: " + f.Text);
                    f.Close();
                }
            }
        }
        finally { _busy = false; }
    }

    public void Dispose()
    {
        // The timer stops before the form is disposed, so no later tick touches disposed forms.
        _timer.Stop();
        Form.Dispose();
    }
}
