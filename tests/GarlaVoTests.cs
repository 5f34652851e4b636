/*
 * These tests drive a Graph chart control and its Tenkey entry pad. Most tests build the control
 * through Host, which puts one device with two channels on a shown Form. The tests then set
 * values, click controls, or call nonpublic members through reflection. Chart output appears later
 * on a timer, so Pump polls the message loop until the expected state shows up. Several tests read
 * or write real files under Application.StartupPath, in the Logging folder and
 * GraphSystemInfor.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarlaVo;
using GarlaVo.TenKey;
using Xunit;

public class GarlaVoTests
{
    // A Graph on a shown Form with one device of two channels and a table row for each, set up as a host does.
    static Graph Host(Form f, Action<Graph> before = null)
    {
        var g = new Graph { Dock = DockStyle.Fill };
        f.Controls.Add(g);
        var p = g.MyGraphSystemInfor.MySystemParamater;
        // Each ChanelInfor is a source channel of the device. DeviceConnect is 1, so this single
        // device counts as connected. The VerifyParameter test shows that channels pointing past
        // the connected count are dropped.
        p.AddDevice("Dev1", new List<ChanelInfor> { new ChanelInfor("PV", "C"), new ChanelInfor("SV", "C") });
        p.DeviceConnect = 1;
        p.ChanelNoMax = 2;
        p.MyChartInfor.SampleMode = ChartInfor.sampleMode.Second;
        // Each graph channel gets ChanelSelected 0 or 1 and an axis from 0 to 100. They become
        // rows 0 and 1 of DataGridView1, which Cell reads.
        for (int i = 0; i < 2; i++)
        {
            var gc = new GraphChanelInfor { ChanelSelected = i };
            gc.LowAxis = 0;
            gc.HighAxis = 100;
            p.AddGraphChanel(gc);
        }
        g.MyGraphSystemInfor.Online = true;
        g.MyGraphSystemInfor.SetOnlineAllDevice(true, true);
        // The before hook runs after the parameters are set but before Show and InitializeUI.
        // Changes such as DisableHoursMode or XMLRead are therefore in place when the UI is built.
        before?.Invoke(g);
        f.Show();
        g.InitializeUI();
        return g;
    }

    static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

    static bool Pump(Func<bool> done)
    {
        // Every 20 ms the loop calls DoEvents, so timer ticks and invoked updates can run. It
        // gives up after ten seconds.
        for (var end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(20))
            Application.DoEvents();
        // done is checked one last time, so a state reached on the final pass still counts.
        return done();
    }

    /// <summary>
    /// The as cast yields null for a non-string value, so the comparison fails instead of throwing.
    /// </summary>
    static string Cell(Graph g, int col, int row) => Find<DataGridView>(g, "DataGridView1")[col, row].Value as string;

    [Fact]
    public void LiveChartShowsSetValuesInTheValueColumn()
    {
        using (var f = new Form())
        {
            var g = Host(f);
            g.StartChart(true);
            g.SetValue(0, 0, 12.0);
            g.SetValue(0, 1, 34.0);
            // SetValue on channels 0 and 1 of device 0 should show in the VALUE column as 12 and
            // 34, with no decimals.
            try { Assert.True(Pump(() => Cell(g, Graph.DGV_INDEX.VALUE, 0) == "12" && Cell(g, Graph.DGV_INDEX.VALUE, 1) == "34")); }
            finally { g.StartChart(false); }
            // After StartChart(false), the private timerUpdate must be disabled. Reflection reads
            // it as a System.Timers.Timer.
            Assert.False(((System.Timers.Timer)typeof(Graph).GetField("timerUpdate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g)).Enabled);
        }
    }

    [Fact]
    public void ThreadChartLogWritesTheDaysCsv()
    {
        using (var f = new Form())
        {
            var g = Host(f);
            g.StartChart(true);
            g.SetValue(0, 0, 56.0);
            g.SetValue(0, 1, 78.0);
            var now = DateTime.Now;
            // The path has no zero padding. For 3 February 2020 it is Logging/2020/2/2020_2_3.csv.
            var file = Path.Combine(Application.StartupPath, "Logging", now.Year.ToString(), now.Month.ToString(), $"{now.Year}_{now.Month}_{now.Day}.csv");
            // FileShare.ReadWrite lets the test read while the chart may still hold the file open.
            // A logged row ends with ",56,78," and a newline.
            try { Assert.True(Pump(() => File.Exists(file) && new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)).ReadToEnd().Contains(",56,78,\n"))); }
            finally { g.StartChart(false); }
        }
    }

    [Fact]
    public void DateModeReadsTheLoggedCsvBack()
    {
        var dir = Path.Combine(Application.StartupPath, "Logging", "2020", "2");
        Directory.CreateDirectory(dir);
        // The file has two header rows, device names and then channel names, followed by three
        // timed rows. The PV column holds 20, 40 and 60, giving min 20, max 60 and average 40. The
        // SV column holds 5, 7 and 9, giving max 9.
        File.WriteAllLines(Path.Combine(dir, "2020_2_3.csv"), new[] { "\"Date\",Dev1,Dev1,", "\"Time\",PV,SV,", "10:00:00,20,5,", "10:01:00,40,7,", "10:02:00,60,9," });
        using (var f = new Form())
        {
            var g = Host(f, h =>
            {
                var c = h.MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                c.ChartMode = ChartInfor.CHART_MODE.DAY_MODE;
                // Slot 2 of StartTimes and EndTimes gets the same date at both ends, the day of
                // the file written above.
                c.StartTimes[2] = c.EndTimes[2] = new DateTime(2020, 2, 3).Ticks;
            });
            g.StartChart(true);
            try
            {
                Assert.True(Pump(() => Cell(g, Graph.DGV_INDEX.MIN_VALUE, 0) == "20" && Cell(g, Graph.DGV_INDEX.MAX_VALUE, 0) == "60"
                    && Cell(g, Graph.DGV_INDEX.AVERAGE_VALUE, 0) == "40" && Cell(g, Graph.DGV_INDEX.MAX_VALUE, 1) == "9"));
            }
            finally { g.StartChart(false); }
        }
    }

    [Fact]
    public void TenkeyGivesTheKeyedValueThroughSettingChanged()
    {
        double got = double.NaN;
        using (var k = new Tenkey(new Graph(), new TenKeyDataInfor { LowLimit = -100, HighLimit = 100, CurrentValue = 5 }))
        {
            k.SettingChanged += (s, e) => got = e.ResultOk ? e.dataInfor.NewValue : double.NaN;
            k.Show();
            // cmdCe clears the starting 5, then 4 and 2 key in 42, and cmdOk confirms. If ResultOk
            // were false, got would stay NaN.
            foreach (var name in new[] { "cmdCe", "cmd4", "cmd2", "cmdOk" })
                Find<Button>(k, name).PerformClick();
        }
        Assert.Equal(42, got);
    }

    [Fact]
    public void ChartModeComboWithHoursDisabledPicksDateMode()
    {
        using (var f = new Form())
        {
            var g = Host(f, h => h.DisableHoursMode = true);
            // With hours mode disabled, index 1 of comboBoxChartMode must select DAY_MODE.
            Find<ComboBox>(g, "comboBoxChartMode").SelectedIndex = 1;
            Assert.Equal(ChartInfor.CHART_MODE.DAY_MODE, g.MyGraphSystemInfor.MySystemParamater.MyChartInfor.ChartMode);
        }
    }

    [Fact]
    public void ChartSettingsKeepPenWidthAndClampedXGridsInTheirFile()
    {
        var file = Path.Combine(Application.StartupPath, "GraphSystemInfor.xml");
        try
        {
            using (var f = new Form())
            {
                var g = Host(f);
                Find<ComboBox>(g, "comboBoxPenWidth").SelectedItem = 4;
                var x = Find<ComboBox>(g, "comboBoxXaxisGrids");
                x.Text = "99"; // typed, as the panel's TextUpdate sees it
                // Assigning Text does not raise TextUpdate, so OnTextUpdate is called directly.
                // The typed 99 is out of range and should be stored clamped.
                typeof(ComboBox).GetMethod("OnTextUpdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(x, new object[] { EventArgs.Empty });
                f.Close(); // the host's closing writes the file
            }
            using (var f = new Form())
            {
                // XMLRead runs in the before hook, so the file saved by the first form is loaded
                // before the UI reads its settings.
                var g = Host(f, h => h.MyGraphSystemInfor.XMLRead());
                Assert.Equal(4, Find<ComboBox>(g, "comboBoxPenWidth").SelectedItem);
                // 48 is what the typed 99 was clamped to.
                Assert.Equal(48, Find<ComboBox>(g, "comboBoxXaxisGrids").SelectedItem);
            }
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void SetDecimalPointRescalesBothAxisEnds()
    {
        var g = new Graph();
        var p = g.MyGraphSystemInfor.MySystemParamater;
        p.AddDevice("Dev1", new List<ChanelInfor> { new ChanelInfor("PV", "C") });
        var gc = new GraphChanelInfor();
        gc.LowAxis = 2;
        gc.HighAxis = 10;
        p.AddGraphChanel(gc);
        // Across these two calls the axis ends 2 and 10 are expected to become 20 and 100.
        g.SetDecimalPoint(0, 0, 1);
        g.SetDecimalPoint(0, 0, 0, true);
        Assert.Equal(new[] { 20.0, 100.0 }, new[] { gc.LowAxis, gc.HighAxis });
    }

    [Fact]
    public void VerifyParameterDropsEveryChannelPastTheConnectedDevices()
    {
        var p = new GraphSystemInfor().MySystemParamater;
        p.AddDevice("Dev1", new List<ChanelInfor> { new ChanelInfor("PV", "C") });
        p.DeviceConnect = 1;
        // One channel is on device 0 and two are on device 1, but only one device is connected.
        foreach (int device in new[] { 0, 1, 1 })
            p.AddGraphChanel(new GraphChanelInfor { DeviceSelected = device });
        // VerifyParameter returns false here. Only the device-0 channel remains in
        // GraphChanelInforList.
        Assert.False(p.VerifyParameter(true));
        Assert.Equal(new[] { 0 }, p.GraphChanelInforList.ConvertAll(c => c.DeviceSelected));
    }

    // Mono raises no UserDeletingRow for the Delete key, so the test calls the grid's handler.
    [Fact]
    public void DeletingARowAboveTheSelectedChannelKeepsThatChannelSelected()
    {
        using (var f = new Form())
        {
            var g = Host(f);
            var chartInfor = g.MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            var dgv = Find<DataGridView>(g, "DataGridView1");
            chartInfor.GraphChanelSelectedIndex = 1;
            // Row 0 is deleted while channel 1 is selected. The selected index must move down to 0
            // so it still refers to the same channel.
            typeof(Graph).GetMethod("DataGridView1_UserDeletingRow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g, new object[] { dgv, new DataGridViewRowCancelEventArgs(dgv.Rows[0]) });
            Assert.Equal(0, chartInfor.GraphChanelSelectedIndex);
        }
    }
}
