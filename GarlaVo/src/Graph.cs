/*
 * Implements a chart user control that shows logged values of several devices' channels, with a
 * settings grid holding one row per graph channel. The host creates it, calls InitializeUI to
 * build the settings panels, grid and picture from MyGraphSystemInfor, then calls StartChart(true)
 * to size the per-day log buffers and start the logging thread, the log-reading thread and two
 * timers, and StartChart(false) to stop them. The public setters find a channel through
 * IsAxistChanel, which returns null for an unknown device or channel, so each setter then reports
 * false. Many changes only raise flags such as flgLeftAxisLabelUpdate or flgGraphDataChanged
 * instead of redrawing directly.
 */
using GarlaVo.CustomUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace GarlaVo
{
    [ToolboxBitmap(typeof(Graph), "GarlaVo.bmp")]
    public partial class Graph : UserControl
    {
               #region member objs
        private int rightAxisAutoDisplayCnt = 5;
        private int rightAxisAutoDisplay;
        List<Label> labelLeftAxisGrids = null!;
        List<Label> labelRightAxisGrids = null!;
        List<RotationLabel> labelXAxisGrids = null!;
        /// <summary>
        /// Name objects of the visible devices, kept in the same order as the device combo items
        /// built by InitializeDgv. A position in this list is therefore also a position in each
        /// cell's Items, and ChangeDeviceName depends on that match.
        /// </summary>
        List<DeviceInfor.DeviceNameInfor> deviceDispList = new List<DeviceInfor.DeviceNameInfor>();
        /// <summary>
        /// Names of the visible channels of device 0 only, refilled by InitializeDgv as the items
        /// of the channel combo column.
        /// </summary>
        List<string> chanelDispList = new List<string>();

        /// <summary>
        /// False while InitializeUI runs and set true in its finally block, so it becomes true even
        /// when building the UI throws.
        /// </summary>
        bool flgIniChart = false;
        /// <summary>
        /// True between StartChart(true) and StartChart(false).
        /// </summary>
        bool flgChartRunning = false;
        bool flgChartTimeSettingChanged;
        bool flgChartSettingChanged;
        bool flgGraphChanelChanged;
        bool flgGraphDataChanged;
        public bool flgChartReLoad = false;
        public bool flgFileReload = false;
        public bool flgFileLoading = false;
        /// <summary>
        /// Raised by ChangeDeviceName when a visible device gets a new name.
        /// </summary>
        private bool flgXMLFileSave = false;
        /// <summary>
        /// RefreshChart raises all three label flags; decimal-point and unit changes raise the left
        /// and right ones.
        /// </summary>
        bool flgLeftAxisLabelUpdate;
        bool flgRightAxisLabelUpdate;
        bool flgXAxisLabelUpdate;
        bool flgTimerUpdateRunning;
        bool flgPaintimageRunning;
        bool flgAutoModeTimeReset;
        public bool flgOnlinePaintChart;
        public bool flgLogDataReadStart;
        public bool flgLogThreadReset;


        /// <summary>
        /// Created and given its Elapsed handler in the constructor, but enabled only by
        /// StartChart(true). As a System.Timers.Timer with AutoReset it fires repeatedly on a
        /// thread-pool thread, not on the UI thread.
        /// </summary>
        System.Timers.Timer timerUpdate = null!;

        long autoStartTime = 0;
        long autoEndTime = 0;
        private Bitmap bmap1 = null!;
        private Bitmap bmap2 = null!;
        public bool chart_dis = false;
        public bool cursor_dis;
        int cursorX;
        int cursorY;
        CursorDispMode cursor_val = new CursorDispMode();

        public GrapParaType Graph_chart = new GrapParaType();
        public string LogSaveFilePath = string.Empty;

        private string _LoggingDir = string.Empty;
        private bool _bLogContinousFileFlag = false;
        private bool _bLogErrorFlag = false;
        public bool run_restartflg = false;
        public bool onlineResetFlg = false;
        long Logging_Count = 0;
        private ThreadChartLog _threadChartLog = null!;
        private ThreadReadLogData _threadReadLog = null!;
        
        /// <summary>
        /// 読込時の線番号、時、分
        /// [0] 起動前のデータの時刻
        /// [1] 更新日のデータ(32768明日データ)の時刻
        /// </summary>
        public int[] log_iLine=null!;

        /// <summary>
        /// 記録データ
        /// データの時刻が起動日(3)ものは失う
        /// logdatabf[3,chanelcnt, ix]
        /// </summary>
        public string[,,] logdatabf=null!;
        /// <summary>
        /// データの時刻
        /// </summary>
        public DateTime[,] LogiLineTime=null!;

        private int Nichikan = 31;
        public DateTime readLogStartDate;
        public bool ChartOnlinePainting;
        public bool ChartOnlineWriting;
        public bool MakingOnlineValue;

        public MaxMinDataType maxMinData;

        //ユーザ表示優先線番号の再描画用　20190529　Add
        public int[,] OldRowOfOnline;
        #endregion

        #region properities
        public GraphSystemInfor MyGraphSystemInfor { get; set; }
        public Color ButtonDefaultColor { get; set; }
        public Color ButtonActiveColor { get; set; }
        public bool HeaderDeviceNameFix { get; set; }
        public bool DerectInput { get; set; }
        public bool DebugMode { get; set; }
        public LimitMode GraphLimitMode { get; set; }
        public double LowCustomLimit { get; set; }
        public double HighCustomLimit { get; set; }
        /// <summary>
        /// Interval of timer1UpdateUI in milliseconds. Values below 100 are raised to 100, so
        /// setting 50 stores 100.
        /// </summary>
        public int TimerUIInterval
        {
            get
            {
                return this.timer1UpdateUI.Interval;
            }
            set
            {
                if (value < 100)
                {
                    value = 100;
                }
                this.timer1UpdateUI.Interval = value;
            }
        }

        /// <summary>
        /// Interval of timerUpdate in milliseconds. The getter returns 0.0 when the timer is null,
        /// although the constructor always creates it; the setter raises values below 100 to 100.
        /// </summary>
        public double TimerThreadInterval
        {
            get
            {
                if (this.timerUpdate!=null)
                {
                    return this.timerUpdate.Interval;
                }
                return 0.0;
            }

            set
            {
                if (value < 100)
                {
                    value = 100;
                }
                this.timerUpdate.Interval = value;
            }
        }


        public bool ValueUpdateCycle { get; set; }
        public Icon@Icon { get; set; }
        private int _uctWidth;
        private int _uctHeight;
        public int DgvWitdhDispMode { get; set; }
        public int[] DgvColomnsWidth { get; set; }
        /// <summary>
        /// Indexed by grid column and sized to 13 by the constructor. A true entry hides that
        /// column in InitializeDgv, and column 11 is shown only if the chart's cursors are visible
        /// as well.
        /// </summary>
        public bool[] DgvColomnsDisable { get; set; }
        /// <summary>
        /// Header texts for the device and channel combo columns; while still null, InitializeDgv
        /// fills them from the resource strings.
        /// </summary>
        private string DgvHeaderTextDeviceList { get; set; }
        private string DgvHeaderTextChanelList { get; set; }

        

        private List<ControlPositionType> _uctF0 = new List<ControlPositionType>();
        private List<ControlPositionType> _uctF1 = new List<ControlPositionType>();
        private List<ControlPositionType> _uctF2 = new List<ControlPositionType>();
        private List<ControlPositionType> _uctF3 = new List<ControlPositionType>();
        private List<ControlPositionType> _uctF4 = new List<ControlPositionType>();

        public int[] DgvColomnsNewWidth;
        bool _AllowUserAddGrapChanel = true;
        /// <summary>
        /// Read by InitializeDgv to allow adding and deleting grid rows, so a new value applies
        /// only when the grid is built again.
        /// </summary>
        public bool AllowUserAddGrapChanel
        {
            get
            {
                return _AllowUserAddGrapChanel;
            }
            set
            {
                _AllowUserAddGrapChanel=value;
            }
        }
        public bool DisableAutoMode { get; set; }
        public bool DisableHoursMode { get; set; }
        public bool DisableDateMode { get; set; }
        /// <summary>
        /// When one of these is false, InitializeDgv hides the device combo, channel combo or
        /// channel text column (2, 3 or 4), whatever DgvColomnsDisable says.
        /// </summary>
        public bool DisplayDeviceList { get; set; }
        public bool DisplayChannelList { get; set; }
        public bool DisplayChannelTextbox { get; set; }
        #endregion

        #region public methods

        /// <summary>
        /// Builds the designer controls first so that ReLocation can move them. It then sets custom
        /// limits of -100000 to 100000 and creates the background timer at 200 ms without starting
        /// it. Panels and grid are not built here; InitializeUI builds them later from
        /// MyGraphSystemInfor.
        /// </summary>
        public Graph()
        {
            InitializeComponent();
            this.ReLocation();

            this.SaveSizes();
            // 13 entries, one for each grid column that InitializeDgv creates.
            this.DgvColomnsDisable = new bool[13];
            this.DgvColomnsWidth = new int[13];

            this.GraphLimitMode = LimitMode.Custom;
            this.LowCustomLimit = -100000;
            this.HighCustomLimit = 100000;
            this.timerUpdate = new System.Timers.Timer();
            this.timerUpdate.Elapsed += new ElapsedEventHandler(this.timerUpdateStick);
            this.timerUpdate.Interval = 200;
            this.timerUpdate.AutoReset = true;
            this.MyGraphSystemInfor = new GraphSystemInfor();
            this.Resize += new System.EventHandler(Graph_Resize);//ユーザーコントロールのサイズ変更によるリサイズ処理関数にイベントを登録します。
        }

        /// <summary>
        /// Builds every panel and the grid through CreatNewGraph. A failed parameter check is only
        /// written to the console, and any exception is caught and written there too, so the
        /// control can be left partly built while flgIniChart still ends up true.
        /// </summary>
        public void InitializeUI()
        {
            try
            {
                this.flgIniChart = false;
                if (!this.MyGraphSystemInfor.MySystemParamater.VerifyParameter(true))
                {
                    Console.WriteLine("VerifyParameter Is FALSE");
                }
                this.CreatNewGraph();
            }

            catch (Exception exception)
            {
                Console.WriteLine("InitializeUI: " + exception.Message.ToString());
            }

            finally
            {
                this.flgIniChart = true;
            }
        }

        /// <summary>
        /// With runFlg true it sizes the log buffers and starts threads and timers; with false it
        /// stops them. Calling it with true while already running restarts nothing and only
        /// recreates log_iLine.
        /// </summary>
        public void StartChart(bool runFlg)
        {
            if (runFlg)
            {
                // 31 log pages, or only pages 0 and 1 when date mode is disabled.
                int logpage = 31;
                if (this.DisableDateMode) { logpage = 2; } //日指定モードなしの時は　0,1に限定する
                // Recreated on every start, so earlier entries are dropped.
                this.log_iLine = new int[logpage];
                int interval = MyGraphSystemInfor.MySystemParamater.MyChartInfor.SampleTimeMin;
                if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.SampleMode == ChartInfor.sampleMode.Minute)
                {
                    interval *= 60;
                }
                // Samples per day, with the interval in seconds. For example, SampleTimeMin 5 in
                // minute mode gives 300 s and 86400 / 300 = 288 samples, and SampleTimeMin 3
                // otherwise gives 28800. Integer division drops any remainder, and an interval of
                // zero throws DivideByZeroException.
                var ic = (86400 / interval);

                // Allocated only while null, so a later start with another sample time or page
                // count keeps the sizes from the first start; logdatabf below works the same way.
                if (LogiLineTime == null)
                {
                    this.LogiLineTime = new DateTime[logpage, ic];//線番号  時間（0：00:をRECトリガー値本日）　30日（31日）　[2] Chart起動日　[3]　次の日（更新日）
                }

                if (logdatabf == null)
                {
                    // One slot per device and channel, plus one extra. For example, 2 devices with
                    // 8 channels each give a middle dimension of 17.
                    var ch = (this.MyGraphSystemInfor.MySystemParamater.DeviceConnect * this.MyGraphSystemInfor.MySystemParamater.ChanelNoMax);
                    this.logdatabf = new string[logpage, ch + 1, ic];
                }

                // The running flag is set and both threads are started before either timer is
                // enabled.
                flgChartRunning = true;
                StartLogging(true);//スレッド開始
                StartReadLogData(true);//ログ読込みスレッド開始
                timerUpdate.Enabled = true;
                this.timer1UpdateUI.Start();
            }

            else
            {
                // Timers are stopped before the threads, the reverse of the start order.
                timer1UpdateUI.Stop();
                this.timer1UpdateUI.Stop();
                timerUpdate.Enabled = false;
                flgChartRunning = false;
                StartLogging(false);//スレッドストップ
                StartReadLogData(false);//ログ読込みスレッドストップ
            }
        }
                
        /// <summary>
        /// Only raises the three label flags and flgChartReLoad; the actual update happens wherever
        /// those flags are checked.
        /// </summary>
        public void RefreshChart()
        {//画面表示の都度行うのは処理が重くなるため実行しない
            flgLeftAxisLabelUpdate = true;
            flgRightAxisLabelUpdate = true;
            flgXAxisLabelUpdate = true;
            flgChartReLoad = true;
        }
                
        /// <summary>
        /// Renames device index in DeviceInforList. If the device is among the visible ones, it
        /// also renames its combo entry, refreshes every grid cell showing it and marks the
        /// settings for saving. An out-of-range index or an unchanged name does nothing. A hidden
        /// device is renamed in the list only, with no grid change and no save flag.
        /// </summary>
        public void ChangeDeviceName(int index,string name)
        {
            //device name in comboxBox and grid view
            if ((index >= 0) && (index < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count)
                && (MyGraphSystemInfor.MySystemParamater.DeviceInforList[index].DeviceName != name))
            {
                MyGraphSystemInfor.MySystemParamater.DeviceInforList[index].DeviceName = name;
                // Position of the device's name object in the display list, or -1 when the device
                // is not visible.
                int dispIndex = this.deviceDispList.IndexOf(MyGraphSystemInfor.MySystemParamater.DeviceInforList[index].MyDeviceNameInfor);
                if (dispIndex >= 0)
                {
                    if (dispIndex < deviceDispList.Count)
                    {
                        this.deviceDispList[dispIndex].Name = name;
                    }
                    for (int r = 0; r < this.DataGridView1.RowCount; r++)
                    {
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.DataGridView1[DGV_INDEX.DEVICE_LIST, r];
                        if ((cell.Items != null) && (dispIndex < cell.Items.Count)
                            && (cell.Value != null) && (dispIndex == cell.Items.IndexOf(cell.Value)))
                        {
                            // Clearing the value first makes the second assignment a real change,
                            // so the cell shows the new Name.
                            cell.Value = null;
                            cell.Value = this.deviceDispList[dispIndex];
                        }
                    }
                    this.DataGridView1.RefreshEdit();
                    this.flgXMLFileSave = true;
                }
            }
        }

        /// <summary>
        /// Stores a value for one channel; returns false when IsAxistChanel finds no such device or
        /// channel.
        /// </summary>
        public bool SetValue(int DeviceNo, int ChanelNo, double Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                ch.Value(Value);
                return true;
            }
            return false;
        }

        public bool SetValue(int DeviceNo, int ChanelNo, int Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                double val = Value;
                // The raw integer is divided by ten to the channel's decimal places; 1234 with
                // DecimalPoint 2 gives 1234 / 10^2 = 12.34.
                val = val / Math.Pow(10.0, ch.DecimalPoint);//Scale factor
                ch.Value(val);
                return true;
            }
            return false;
        }

        public bool SetValue(int DeviceNo, int ChanelNo, string Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                // The text goes unchanged to ChanelInfor's string overload of Value.
                ch.Value(Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the same decimal places on every channel of one device without rescaling any graph
        /// axis. Both label flags are raised even when nothing changed.
        /// </summary>
        public bool SetDecimalPoint(int DeviceNo, byte Value)
        {
            if ((DeviceNo < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count) && (DeviceNo >= 0))
            {
                foreach (ChanelInfor chanel in MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo].ChanelInforList)
                {
                    chanel.DecimalPoint = (byte)Value;
                }
                this.flgRightAxisLabelUpdate = true;
                this.flgLeftAxisLabelUpdate = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes one channel; the label flags are raised only when the value really changes.
        /// </summary>
        public bool SetDecimalPoint(int DeviceNo, int ChanelNo, byte Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                if (ch.DecimalPoint != (byte)Value)
                {
                    ch.DecimalPoint = (byte)Value;
                    this.flgRightAxisLabelUpdate = true;
                    this.flgLeftAxisLabelUpdate = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// With flg true and a real change, it also rescales the axes of every graph channel
        /// showing this device and channel, so the axis numbers follow the new scaling. The label
        /// flags are raised in any case.
        /// </summary>
        public bool SetDecimalPoint(int DeviceNo, int ChanelNo, byte Value, bool flg)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                byte oldPt = ch.DecimalPoint;
                ch.DecimalPoint = (byte)Value;
                if (flg & (oldPt != ch.DecimalPoint))
                {
                    foreach (GraphChanelInfor info2 in MyGraphSystemInfor.MySystemParamater.GraphChanelInforList)
                    {
                        if ((info2.DeviceSelected == DeviceNo) && (info2.ChanelSelected == ChanelNo))
                        {
                            // The exponent is old minus new decimal places. For example, going
                            // from 1 to 3 places multiplies both axis ends by 10^-2 = 0.01. LowAxis
                            // is set again after HighAxis, as its setter refuses a value at or
                            // above the old HighAxis.
                            double low = info2.LowAxis * Math.Pow(10.0, (double)(oldPt - ch.DecimalPoint));
                            info2.LowAxis = low;
                            info2.HighAxis *= Math.Pow(10.0, (double)(oldPt - ch.DecimalPoint));
                            info2.LowAxis = low;
                        }
                    }
                }
                this.flgRightAxisLabelUpdate = true;
                this.flgLeftAxisLabelUpdate = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Device-wide form of the rescaling overload. Each channel is rescaled with its own old
        /// decimal places, so channels that differed get different factors: one going from 0 to 2
        /// places is multiplied by 10^-2, while one already at 2 places is left as it is.
        /// </summary>
        public bool SetDecimalPoint(int DeviceNo, byte Value, bool flg)
        {
            if ((DeviceNo < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count) && (DeviceNo >= 0))
            {
                foreach (ChanelInfor chanel in MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo].ChanelInforList)
                {
                    byte oldPt = chanel.DecimalPoint;
                    chanel.DecimalPoint = (byte)Value;
                    if (flg & (oldPt != chanel.DecimalPoint))
                    {
                        foreach (GraphChanelInfor info2 in MyGraphSystemInfor.MySystemParamater.GraphChanelInforList)
                        {
                            // Matches on the channel's ChanelNo property, not on its position in
                            // ChanelInforList.
                            if ((info2.DeviceSelected == DeviceNo) && (info2.ChanelSelected == chanel.ChanelNo))
                            {
                                double low = info2.LowAxis * Math.Pow(10.0, (double)(oldPt - chanel.DecimalPoint));
                                info2.LowAxis = low;
                                info2.HighAxis *= Math.Pow(10.0, (double)(oldPt - chanel.DecimalPoint));
                                info2.LowAxis = low;
                            }
                        }
                    }
                }
                this.flgRightAxisLabelUpdate = true;
                this.flgLeftAxisLabelUpdate = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes a channel's unit text; the label flags are raised only on a real change.
        /// </summary>
        public bool SetUnit(int DeviceNo, int ChanelNo, string Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                if (ch.Unit != Value)
                {
                    ch.Unit = Value;
                    this.flgRightAxisLabelUpdate = true;
                    this.flgLeftAxisLabelUpdate = true;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets only the channel's low limit. Graph axes keep their range until ResetGraphScale
        /// copies the limits onto them.
        /// </summary>
        public bool SetScalLow(int DeviceNo, int ChanelNo, double Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                ch.LowLimit = Value;
                return true;
            }
            return false;
        }
        public bool SetScalLow(int DeviceNo, int ChanelNo, int Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                double val = Value;
                // Scaled like SetValue(int): -500 with 1 decimal place gives -50.0.
                val = val / Math.Pow(10.0, ch.DecimalPoint);
                ch.LowLimit = val;
                return true;
            }
            return false;
        }
        public bool SetScalLow(int DeviceNo, int ChanelNo, string Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                // The text goes to ChanelInfor.SetLowLimit unchanged.
                ch.SetLowLimit(Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// High-limit counterpart of SetScalLow; graph axes are left unchanged here as well.
        /// </summary>
        public bool SetScalHigh(int DeviceNo, int ChanelNo, double Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                ch.HighLimit = Value;
                return true;
            }
            return false;
        }

        public bool SetScalHigh(int DeviceNo, int ChanelNo, int Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                double val = Value;
                // For example, 2500 with 2 decimal places gives 25.00.
                val = val / Math.Pow(10.0, ch.DecimalPoint);
                ch.HighLimit = val;
                return true;
            }
            return false;
        }

        public bool SetScalHigh(int DeviceNo, int ChanelNo, string Value)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            if (ch != null)
            {
                // The text goes to ChanelInfor.SetHighLimit unchanged.
                ch.SetHighLimit(Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a channel's low and high limits onto graph axes. With flgs negative, every graph
        /// channel showing this device and channel is reset. Otherwise flgs is an index into
        /// GraphChanelInforList, and that entry is reset only if it shows this channel. An unknown
        /// channel or an index past the list does nothing, and flgGraphDataChanged is raised only
        /// when some axis was written.
        /// </summary>
        public void ResetGraphScale(int DeviceNo, int ChanelNo, int flgs)
        {
            ChanelInfor ch = this.IsAxistChanel(DeviceNo, ChanelNo);
            bool updateFlg = false;
            if (ch != null)
            {
                if (flgs < 0)
                {
                    foreach (GraphChanelInfor gInfo in this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList)
                    {
                        if ((gInfo.DeviceSelected == DeviceNo) && (gInfo.ChanelSelected == ChanelNo))
                        {
                            // LowAxis is written again after HighAxis for the same setter limit as
                            // in SetDecimalPoint.
                            gInfo.LowAxis = ch.LowLimit;
                            gInfo.HighAxis = ch.HighLimit;
                            gInfo.LowAxis = ch.LowLimit;
                            updateFlg = true;
                        }
                    }
                }
                else
                {
                    if (flgs < this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                    {
                        GraphChanelInfor gInfo = this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[flgs];
                        if ((gInfo.DeviceSelected == DeviceNo) && (gInfo.ChanelSelected == ChanelNo))
                        {
                            gInfo.LowAxis = ch.LowLimit;
                            gInfo.HighAxis = ch.HighLimit;
                            gInfo.LowAxis = ch.LowLimit;
                            updateFlg=true;
                        }
                    }
                }
                if (updateFlg)
                {
                    this.flgGraphDataChanged = true;
                }
            }
        }
        #endregion

        #region Chart init
        /// <summary>
        /// Returns the ChanelInfor at these positions, or null for any negative or out-of-range
        /// number; each setter above turns that null into false.
        /// </summary>
        private ChanelInfor IsAxistChanel(int DeviceNo, int ChanelNo)
        {
            if ((DeviceNo >= 0) && (ChanelNo >= 0) && (DeviceNo < this.MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count))
            {
                DeviceInfor deviceInfor = this.MyGraphSystemInfor.MySystemParamater.DeviceInforList[DeviceNo];
                if (ChanelNo < deviceInfor.ChanelInforList.Count)
                {
                    return deviceInfor.ChanelInforList[ChanelNo];
                }
            }
            return null!;
        }

        /// <summary>
        /// Lines up the chart-settings and cursor group boxes with the left edge of the
        /// time-setting box.
        /// </summary>
        private void ReLocation()
        {
            this.groupBoxChartSettings.Left = this.groupBoxChartTimeSetting.Left;
            this.groupBoxCursors.Left = this.groupBoxChartTimeSetting.Left;
        }

        /// <summary>
        /// Called from InitializeUI, so an exception in any step is caught there and the steps
        /// after it are skipped.
        /// </summary>
        private void CreatNewGraph()
        {
            this.InitializeUIasChartTimeSettings();
            this.InitializeUIasChartSettings();
            this.InitializeUIasCursorsSettings();
            this.InitializeButtonColor();
            this.InitializeDgv();

            this.InitializePicture();
        }
        #endregion

        private void Graph_Load(object sender, EventArgs e)
        {
            // The chart settings are written when the window holding the chart closes.
            this.ParentForm.FormClosing += new FormClosingEventHandler(this.ParentForm_FormClosing);
            // The three hour pickers show only the two-digit 24-hour hour.
            this.DateTimePickerAutoModeOfHours.Format = DateTimePickerFormat.Custom;
            this.DateTimePickerAutoModeOfHours.CustomFormat = "HH";
            this.DateTimePickerHoursModeOfEnd.Format = DateTimePickerFormat.Custom;
            this.DateTimePickerHoursModeOfEnd.CustomFormat = "HH";
            this.DateTimePickerHoursModeOfStart.Format = DateTimePickerFormat.Custom;
            this.DateTimePickerHoursModeOfStart.CustomFormat = "HH";
        }

        /// <summary>
        /// Writes the settings whatever the close reason and leaves e.Cancel untouched, so closing
        /// goes ahead.
        /// </summary>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MyGraphSystemInfor.XMLWrite();
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It adds 13 columns in a fixed order whose positions must
        /// match DgvColomnsDisable and the DGV_INDEX constants, then one empty row per graph
        /// channel for UpdateDataToDgv to fill. dgvColIndex starts at -1 and rises after each Add,
        /// so it always names the column just added.
        /// </summary>
        private void InitializeDgv()
        {
            ChartInfor chartInfor = this.MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            this.DataGridView1.Rows.Clear();
            this.DataGridView1.Columns.Clear();
            int dgvColIndex = -1;//columns number
            
            // dgvColIndex:[0] Display
            this.DataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvDispplay;

            // dgvColIndex:[1] Color
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvColor;

            // dgvColIndex:[2] Device List
            DataGridViewComboBoxColumn dgvCom = new DataGridViewComboBoxColumn();
            dgvCom.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.deviceDispList.Clear();
            // Walks the first DeviceConnect entries of DeviceInforList, which must hold at least
            // that many, and keeps only the visible ones.
            for (int d = 0; d < MyGraphSystemInfor.MySystemParamater.DeviceConnect; d++)
            {
                if (MyGraphSystemInfor.MySystemParamater.DeviceInforList[d].Visible)
                {
                    deviceDispList.Add(MyGraphSystemInfor.MySystemParamater.DeviceInforList[d].MyDeviceNameInfor);
                }
            }
            foreach (DeviceInfor.DeviceNameInfor dne in this.deviceDispList)
            {
                dgvCom.Items.Add(dne);
            }
            // Cells show an entry's Name and store its Self member as the value, which is why
            // ChangeDeviceName looks cell values up in the display list.
            dgvCom.DisplayMember = "Name";
            dgvCom.ValueMember = "Self";
            this.DataGridView1.Columns.Add(dgvCom);
            dgvColIndex++;
            if (this.DgvHeaderTextDeviceList == null)
            {
                DgvHeaderTextDeviceList = GarlaVo.Properties.Resources.uiTxtDgvDevice;
            }

            this.DataGridView1.Columns[dgvColIndex].HeaderText = this.DgvHeaderTextDeviceList;

            // dgvColIndex:[3] Chanel List: Select form list
            DataGridViewComboBoxColumn dgvCom2 = new DataGridViewComboBoxColumn();
            dgvCom2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.chanelDispList.Clear();
            // Channel names come from device 0 only; with no devices the combo stays empty.
            if (MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count > 0)
            {
                for (int d = 0; d < MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList.Count; d++)
                {
                    if (MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[d].Visible)
                    {
                        this.chanelDispList.Add(MyGraphSystemInfor.MySystemParamater.DeviceInforList[0].ChanelInforList[d].ChanelName);
                    }
                }
                foreach (string chnl in this.chanelDispList)
                {
                    dgvCom2.Items.Add(chnl);
                }
            }

            this.DataGridView1.Columns.Add(dgvCom2);//[3]列Add
            dgvColIndex++;
            if (this.DgvHeaderTextChanelList == null)
            {
                DgvHeaderTextChanelList = GarlaVo.Properties.Resources.uiTxtDgvChanel;
            }

            this.DataGridView1.Columns[dgvColIndex].HeaderText = this.DgvHeaderTextChanelList;

            // dgvColIndex:[4] Chanel name:Title/// Chanel Textbox
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvChanel;
            this.DataGridView1.Columns[dgvColIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The channel text and the two limit columns start out editable only when DerectInput
            // is set.
            this.DataGridView1.Columns[dgvColIndex].ReadOnly = (!this.DerectInput);


            // dgvColIndex:[5] Low Limit 低リミット
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvLowLimit;
            this.DataGridView1.Columns[dgvColIndex].ReadOnly = (!this.DerectInput);

            // dgvColIndex:[6] High Limit 高リミット
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvHighLimit;
            this.DataGridView1.Columns[dgvColIndex].ReadOnly = (!this.DerectInput);

            // dgvColIndex:[7] Value データー値
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvValue;

            // dgvColIndex:[8] Mim Value 最小値
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvMinValue;

            // dgvColIndex:[9] Max Value 最大値
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());   
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvMaxValue;

            // dgvColIndex:[10] Average Value　平均値
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvAverageValue;

            // dgvColIndex:[11] Cursors カーソル値
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvCursors;
            
            // dgvColIndex:[12] Unit 単位
            this.DataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dgvColIndex++;
            this.DataGridView1.Columns[dgvColIndex].HeaderText = GarlaVo.Properties.Resources.uiTxtDgvUnit;
            this.DataGridView1.Columns[dgvColIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //columns setting
            for (int t = 0; t < this.DataGridView1.Columns.Count; t++)
            {
                if (t == 11)//[11] 
                {
                    this.DataGridView1.Columns[t].Visible = (chartInfor.CursorsVisible & (!this.DgvColomnsDisable[t]));
                }
                else
                {
                    switch (t)
                    {
                        case 2:
                            if (!DisplayDeviceList)
                            {
                                this.DataGridView1.Columns[t].Visible = false;
                            }
                            else
                            {
                                this.DataGridView1.Columns[t].Visible = (!this.DgvColomnsDisable[t]);
                            }
                            break;
                        case 3:
                            if (!DisplayChannelList)
                            {
                                this.DataGridView1.Columns[t].Visible = false;
                            }
                            else
                            {
                                this.DataGridView1.Columns[t].Visible = (!this.DgvColomnsDisable[t]);
                            }
                            break;
                        case 4:
                            if (!DisplayChannelTextbox)
                            {
                                this.DataGridView1.Columns[t].Visible = false;
                            }
                            else
                            {
                                this.DataGridView1.Columns[t].Visible = (!this.DgvColomnsDisable[t]);
                            }
                            break;
                        default:
                            this.DataGridView1.Columns[t].Visible = (!this.DgvColomnsDisable[t]);
                            break;
                    }
                }
            }
            this.ResizeGgvColumns();

            //rows 
            this.DataGridView1.Rows.Clear();
            // Contents come from UpdateDataToDgv at the end of this method.
            for (int i = 0; i < this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
            {
                DataGridView1.Rows.Add();
            }

            this.DataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            foreach (DataGridViewColumn col in this.DataGridView1.Columns)
            {
                // With sorting off, rows keep the order in which they were added, one per
                // GraphChanelInforList entry.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Computed and display-only columns are made read-only regardless of DerectInput.
            this.DataGridView1.Columns[DGV_INDEX.COLOR].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.VALUE].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.MIN_VALUE].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.MAX_VALUE].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.AVERAGE_VALUE].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.CURSORS].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.UNIT].ReadOnly = true;
            this.DataGridView1.Columns[DGV_INDEX.CHANEL_TEXTBOX].ReadOnly = true;

            // Restores the saved selected graph channel; an index outside the rows is reset to -1.
            if ((chartInfor.GraphChanelSelectedIndex >= 0) && (chartInfor.GraphChanelSelectedIndex < this.DataGridView1.Rows.Count))
            {
                this.DataGridView1.CurrentCell = this.DataGridView1[DGV_INDEX.DISPLAY, chartInfor.GraphChanelSelectedIndex];
            }
            else
            {
                chartInfor.GraphChanelSelectedIndex = -1;
            }

            this.DataGridView1.AllowUserToAddRows = _AllowUserAddGrapChanel;
            // Adding stops once the rows reach GraphChanelMax even if AllowUserAddGrapChanel is
            // true, while deleting still follows that property.
            if (this.DataGridView1.RowCount >= chartInfor.GraphChanelMax)
            {
                this.DataGridView1.AllowUserToAddRows = false;
            }
            this.DataGridView1.AllowUserToDeleteRows = _AllowUserAddGrapChanel;

            // Fills the rows, then subscribes to grid resizing and sizes the columns again now
            // that rows exist.
            this.UpdateDataToDgv();
            this.DataGridView1.Resize += new EventHandler(this.DataGridView1_Resize);
            this.ResizeGgvColumns();
        }

    }
}
