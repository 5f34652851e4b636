/*
 * Main window. The constructor copies the communication settings from SystemXML into TaskMgr's
 * OCK, passes them to LoadComSet, and prepares the item tables and folders. Load then initialises
 * the monitor tab and the chart, creating three chart channels on first run, and starts a 500 ms
 * timer that refreshes the tab and feeds the chart. Closing stops the timer and the chart first,
 * then the settings window, the TaskMgr monitor and the tab.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using GarlaVo;
using ShinkoComm_V203;

namespace DRANEVO
{
    /// <summary>
    /// Main window: creates the TaskMgr and its communication, hosts the monitor tab and the
    /// trend chart, and opens the settings screen.
    /// </summary>
    public class formMain : Form
    {
        /// <summary>Items pushed to the chart's channels 0, 1, 2: PV, SV, MV1.</summary>
        private static readonly ushort[] ChartItems = { 125, 128, 126 };

        private TaskMgr _task;
        private formSubDisp_Set_New _setDisp;

        public formMain()
        {
            InitializeComponent();

            _task = new TaskMgr();
            SystemXML.SystemParamater para = _task.SystemXML.Paramater;
            // CommDatabitParity holds data bits and parity separated by a space; "8 Even" gives
            // Databit "8" and Parity.Even, parsed ignoring case. Without a second part,
            // databitParity[1] throws IndexOutOfRangeException.
            string[] databitParity = para.CommDatabitParity.Split(' ');
            // A protocol text that is not a number leaves Protocol at 0, since TryParse sets its
            // out value to 0 on failure.
            short.TryParse(para.CommProtocol, out _task.OCK.Com.Protocol);
            _task.OCK.Com.Port = para.CommPort;
            _task.OCK.Com.Speed = para.CommSpeed;
            _task.OCK.Com.Databit = databitParity[0];
            _task.OCK.Com.Parity = (Parity)Enum.Parse(typeof(Parity), databitParity[1], true);
            // Only "2" gives two stop bits; any other text gives one.
            _task.OCK.Com.Stopbit = para.CommStopbit == "2" ? StopBits.Two : StopBits.One;
            _task.OCK.Com.TimeOut = 500;
            _task.OCK.Com.Sendwait = 0;
            // The connected, main-selected and sub-selected device numbers all start as the
            // configured one.
            _task.OCK.ConnectNo = para.CommNo;
            _task.OCK.MainSelectEqNo = para.CommNo;
            _task.OCK.SubSelectEqNo = para.CommNo;
            _task.PCB1Com = new STDComm();
            // LoadComSet receives the OCK values just set, so the assignments above must come
            // first.
            _task.LoadComSet(_task.OCK.Com.Protocol, _task.OCK.Com.Port, _task.OCK.Com.Speed, _task.OCK.Com.Parity,
                _task.OCK.Com.Databit, _task.OCK.Com.Stopbit, _task.OCK.Com.TimeOut, _task.OCK.Com.Sendwait);
            _task.Protocol_Update();
            _task.CreateDictionary();
            _task.ParaCheck();
            _task.OnlineStat = OnlineStatus._Offline;
            _task.RDFStat = ERDFs._NoneFile;
            _task.Live = true;
            _task.LoggingDir = Path.Combine(Application.StartupPath, Graph.CONST_COMMON.loggingfolder);
            _task.SetDataDir = Path.Combine(Application.StartupPath, "SetData");
            _task.csvdataDir = Path.Combine(Application.StartupPath, "csvdata");
            _task.ChartDataDir = Path.Combine(Application.StartupPath, "ChartData");
            // CreateDirectory does nothing for a folder that already exists; LoggingDir and
            // SetDataDir are not created here.
            Directory.CreateDirectory(_task.csvdataDir);
            Directory.CreateDirectory(_task.ChartDataDir);
            _task.MonitorVer = Application.ProductVersion;
        }

        /// <summary>
        /// The monitor tab takes its base layout in LoadProc, so it runs once the window has its
        /// size.
        /// </summary>
        private void formMain_Load(object sender, EventArgs e)
        {
            tabOne.InitializeProc(_task);
            tabOne.LoadProc();

            _task._graphSystemInfor = graph.MyGraphSystemInfor;
            graph.MyGraphSystemInfor.XMLRead();
            GraphSystemInfor.SystemParameter chartPara = graph.MyGraphSystemInfor.MySystemParamater;
            // With no chart settings file, one device named by Com_Mno[0] is built with one
            // channel per ChartItems entry, and graph channel i selects channel i.
            if (!graph.MyGraphSystemInfor.SystemFileExists)
            {
                System.Collections.Generic.List<ChanelInfor> chanels = new System.Collections.Generic.List<ChanelInfor>();
                for (int i = 0; i < ChartItems.Length; i++)
                {
                    // Channel names and units come from the item code; channel 1, for example, is
                    // item 128 (SV).
                    chanels.Add(new ChanelInfor(_task.Com_Mno[ChartItems[i]], _task.MakeUnit(ChartItems[i])));
                    chartPara.AddGraphChanel(new GraphChanelInfor { ChanelSelected = i });
                }
                chartPara.AddDevice(_task.Com_Mno[0], chanels);
                chartPara.DeviceConnect = 1;
                chartPara.ChanelNoMax = ChartItems.Length;
            }
            graph.MyGraphSystemInfor.SetOnlineAllDevice(true, true);
            graph.DisplayChannelList = true;
            graph.InitializeUI();
            graph.StartChart(true);
            // The refresh timer starts only after the chart is started, so the first tick already
            // has a running chart to feed.
            tmRefresh.Start();
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            tabOne.RefreshScreen();
            for (int i = 0; i < ChartItems.Length; i++)
            {
                // The decimal point and the value are pushed on every tick, so a changed item
                // scale reaches the chart within one interval; channel i always shows
                // ChartItems[i].
                graph.SetDecimalPoint(0, i, (byte)_task.GetDigit(ChartItems[i]));
                graph.SetValue(0, i, _task.MakeText(ChartItems[i], 0, 0));
            }
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {
            // The settings window is created once and reused, with LoadProc reloading it on each
            // open.
            if (_setDisp == null)
            {
                _setDisp = new formSubDisp_Set_New(_task);
            }
            _setDisp.LoadProc();
            _setDisp.Show(this);
        }

        private void PrinterPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _task.Printset(this);
        }

        private void EndEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first, so no tick feeds the chart or the tab after they are stopped
            // or ended below.
            tmRefresh.Stop();
            graph.StartChart(false);
            if (_setDisp != null)
            {
                // EndFlag is set before Close, so it is already true while the settings window
                // closes.
                _setDisp.EndFlag = true;
                _setDisp.Close();
            }
            _task.Monitor_end();
            tabOne.EndProc();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnu_File;
        private ToolStripMenuItem PrinterPToolStripMenuItem;
        private ToolStripMenuItem EndEToolStripMenuItem;
        private ToolStripMenuItem mnu_Set;
        private ToolStripMenuItem mnuSetting;
        private TabControl tabControl1;
        private TabPage tabPageOne;
        private TabPage tabPageChart;
        private tabSingleChannel tabOne;
        private Graph graph;
        private Timer tmRefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.mnu_File = new ToolStripMenuItem();
            this.PrinterPToolStripMenuItem = new ToolStripMenuItem();
            this.EndEToolStripMenuItem = new ToolStripMenuItem();
            this.mnu_Set = new ToolStripMenuItem();
            this.mnuSetting = new ToolStripMenuItem();
            this.tabControl1 = new TabControl();
            this.tabPageOne = new TabPage();
            this.tabPageChart = new TabPage();
            this.tabOne = new tabSingleChannel();
            this.graph = new Graph();
            this.tmRefresh = new Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.mnu_File, this.mnu_Set });
            this.menuStrip1.Name = "menuStrip1";
            this.mnu_File.DropDownItems.AddRange(new ToolStripItem[] { this.PrinterPToolStripMenuItem, this.EndEToolStripMenuItem });
            this.mnu_File.Text = global::DRANEVO.Properties.Resources.Main_001_mnu_File;
            this.PrinterPToolStripMenuItem.Text = global::DRANEVO.Properties.Resources.Main_002_PrinterPToolStripMenuItem;
            this.PrinterPToolStripMenuItem.Click += new EventHandler(this.PrinterPToolStripMenuItem_Click);
            this.EndEToolStripMenuItem.Text = global::DRANEVO.Properties.Resources.Main_003_EndEToolStripMenuItem;
            this.EndEToolStripMenuItem.Click += new EventHandler(this.EndEToolStripMenuItem_Click);
            this.mnu_Set.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSetting });
            this.mnu_Set.Text = global::DRANEVO.Properties.Resources.Main_004_mnu_Set;
            this.mnuSetting.Text = global::DRANEVO.Properties.Resources.Main_006_mnuSetting;
            this.mnuSetting.Click += new EventHandler(this.mnuSetting_Click);
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPageOne);
            this.tabControl1.Controls.Add(this.tabPageChart);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabPageOne.Controls.Add(this.tabOne);
            this.tabPageOne.Name = "tabPageOne";
            this.tabPageOne.Text = global::DRANEVO.Properties.Resources.Main_020_tabOne;
            this.tabPageChart.Controls.Add(this.graph);
            this.tabPageChart.Name = "tabPageChart";
            this.tabPageChart.Text = global::DRANEVO.Properties.Resources.Main_021_tabChart;
            this.tabOne.Dock = DockStyle.Fill;
            this.tabOne.Name = "tabOne";
            this.graph.Dock = DockStyle.Fill;
            this.graph.Name = "graph";
            //
            // tmRefresh
            //
            this.tmRefresh.Interval = 500;
            this.tmRefresh.Tick += new EventHandler(this.tmRefresh_Tick);
            //
            // formMain
            //
            this.ClientSize = new System.Drawing.Size(1024, 740);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "formMain";
            this.Text = global::DRANEVO.Properties.Resources.Main_000_formMain;
            this.Load += new EventHandler(this.formMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.formMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
