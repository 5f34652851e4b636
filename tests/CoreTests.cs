/*
 * Checks TaskMgr parts that need no device: the item dictionaries built from the item table, how
 * ComErrMk turns reply strings into Ecst codes, the program-block item list, BlinkLabel's colour
 * toggling, and the event range of a reverse-scaled DC input. Task gives each test a new TaskMgr
 * with an STDComm that none of these tests opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRANEVO;
using ShinkoComm_V203;
using Xunit;

public class CoreTests
{
    static TaskMgr Task()
    {
        var task = new TaskMgr();
        task.PCB1Com = new STDComm();
        return task;
    }

    [Fact]
    public void ItemDictionariesComeFromTheItemTable()
    {
        var task = Task();
        task.CreateDictionary();

        // Items 0 and 3 must hold the Com_Skc value at their item index, in both the default set
        // and the read set; key 3,9 also checks a data number other than 0.
        Assert.Equal(task.Com_Skc[0], task.DataDefaut[Common.GetDicKey(0, 0)]);
        Assert.Equal(task.Com_Skc[3], task.DataRD[Common.GetDicKey(3, 9)]);
        // Key 0077 is 119 in hex, so the entry looked up by that key carries nCom 119.
        Assert.Equal(119, task.ItemCommon["0077"].nCom);
    }

    [Fact]
    public void ComErrMkJudgesTheReply()
    {
        var task = Task();
        // This is the NAK reply shape: the NAK character, an address character, then the error
        // digit at index 2, where ComErrMk reads it.
        string NAK(char digit) => "\x15!" + digit;

        Assert.Equal(Ecst._OK, task.ComErrMk("\x06!"));
        Assert.Equal(Ecst._NonCmd, task.ComErrMk(NAK('1')));
        Assert.Equal(Ecst._NonItem, task.ComErrMk(NAK('2')));
        Assert.Equal(Ecst._OutRange, task.ComErrMk(NAK('3')));
        Assert.Equal(Ecst._ATStat, task.ComErrMk(NAK('4')));
        Assert.Equal(Ecst._NG, task.ComErrMk(NAK('9')));

        // _KeyStat tells the user: the box is closed from its own message loop.
        var closer = new Timer { Interval = 200, Enabled = true };
        closer.Tick += (s, e) => Application.OpenForms[Application.OpenForms.Count - 1].Close(); // the newest form is the box
        // ComErrMk waits in the modal box until the timer closes it, so this assertion completes
        // only after the close.
        Assert.Equal(Ecst._KeyStat, task.ComErrMk(NAK('5')));
        closer.Dispose();
        // An empty string, which RWcomm returns when no reply came, counts as _NonRespon.
        Assert.Equal(Ecst._NonRespon, task.ComErrMk(""));
    }

    [Fact]
    public void GetItemListReadsTheProgramBlockOfEveryPattern()
    {
        var items = Task().GetItemList(EListType._PTBLK);

        // 32 × 10 gives 320 entries. The last one, at index 319, carries nCom 32 and hundreds
        // digit 9.
        Assert.Equal(32 * 10, items.Count);
        Assert.All(items, i => Assert.Equal(0, i.DataNo));
        Assert.Equal(32, items[319].nCom);
        Assert.Equal(9, items[319].hundredsDigit);
    }

    [Fact]
    public void BlinkLabelSwitchesColours()
    {
        var label = new BlinkLabel { Interval = 50, BlinkOnBackColor = Color.Yellow, BlinkOffBackColor = Color.White };
        label.Blink(true);
        Assert.Equal(Color.Yellow, label.BackColor);

        var until = DateTime.Now.AddSeconds(5);
        // The blink timer fires only through the message loop, so DoEvents pumps it. The
        // five-second cap makes a label that never switches fail instead of hang.
        while (label.BackColor == Color.Yellow && DateTime.Now < until)
        {
            Application.DoEvents();
        }
        Assert.Equal(Color.White, label.BackColor);
        label.Blink(false);
    }

    // A DC input whose scale high is stored below its scale low still gets an upright event range.
    [Fact]
    public void EventRangeOfAReverseScaledDcInputStaysUpright()
    {
        var task = Task();
        task.CreateDictionary();
        task.DataRD[Common.GetDicKey(86, 0)] = 31;   // input type: DC
        task.DataRD[Common.GetDicKey(87, 0)] = -100; // scale high
        task.DataRD[Common.GetDicKey(88, 0)] = 100;  // scale low
        task.DataRD[Common.GetDicKey(90, 0)] = 1;    // EV1 type: deviation high
        task.ParaCheck();
        RANGE range = task.MakeRange(0, 33, 0, 0);   // EV1 value
        // A scale of -100 to 100 spans 200, so the expected range is +200 to -200, with Upper
        // above Lower even though the high end is stored lower.
        Assert.Equal(new[] { 200f, -200f }, new[] { range.Upper, range.Lower });
    }
}
