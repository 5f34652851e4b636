/*
 * Shows and operates one controller channel: a graph of per-step values, the PV, SV and time
 * readouts, status lamps, two MV bars and six settings tabs, all filled from the task's DataRD
 * dictionary. The host first calls InitializeProc to hand over the TaskMgr. It then calls LoadProc
 * to draw the graph and record the base layout, and after that calls RefreshScreen over and over.
 * RefreshScreen moves OnlineStat through its two transitional states, and in the settled states it
 * runs MoziShow to decide what exists, then StatusShow to fill values, colours and the selected
 * tab. Resize events rescale every recorded control from the saved base layout and repaint the
 * graph. Button handlers pass commands to the task, the tab buttons only store displayFlag, and
 * the online/offline button either probes the port or starts the switch to offline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using GarlaVo;


namespace DRANEVO
{
    #region tabSingleChannel

    /// <summary>
    /// 1チャンネル画面
    /// </summary>
    public class tabSingleChannel : System.Windows.Forms.UserControl
    {
       
        #region 変数宣言
        /// <summary>
        /// Stays null in the shown InitializeComponent, so the component-disposal branch in Dispose
        /// does not run.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// RefreshScreen shows this red banner while online when the PV code has no data or the
        /// port is closed, and hides it when offline or when data returns. Its Visible value is
        /// also the marker that makes the disable and re-enable steps run once per transition.
        /// </summary>
        internal System.Windows.Forms.Label lblErrDisp;
        /// <summary>
        /// Shows code 87, one of the two graph limits, formatted by MakeText on every StatusShow.
        /// </summary>
        internal System.Windows.Forms.Label lblGrpMax;
        /// <summary>
        /// Holds the running step as text, or an empty string while stopped. The PID and WAIT tabs
        /// read the step back from this text, so its content must stay numeric while running.
        /// </summary>
        internal System.Windows.Forms.Label lblSTEP;
        internal System.Windows.Forms.Label OC_lblSTEPName;
        /// <summary>
        /// Holds the displayed pattern number; every tab parses it and subtracts 1 to get the data
        /// column. While stopped StatusShow never leaves it below 1, and clicking it hands the
        /// pattern choice to the task.
        /// </summary>
        internal System.Windows.Forms.Label lblPTN;
        internal System.Windows.Forms.Label OC_lblPTNName;
        /// <summary>
        /// Caption beside lblPatternLinkV; its text comes from the language resources in
        /// InitLang_tabSingleChannel.
        /// </summary>
        internal System.Windows.Forms.Label lblPatternLinkN;
        /// <summary>
        /// Filled by StatusShow with the task's link text for the current pattern column.
        /// </summary>
        private System.Windows.Forms.Label lblPatternLinkV;
        /// <summary>
        /// Shows code 88, the other graph limit, next to lblGrpMax.
        /// </summary>
        internal System.Windows.Forms.Label lblGrpMin;
        private System.Windows.Forms.GroupBox groupBox9;
        /// <summary>
        /// Graph control that GraphParameterSet scales and paints; LoadProc sets its drawing
        /// options and EndProc disposes it.
        /// </summary>
        private uctPTNGuide _ucGraph;
        /// <summary>
        /// The six tab buttons share displaybtn_Click, which turns the clicked button into
        /// displayFlag through its position in lstDisplayButtons.
        /// </summary>
        private System.Windows.Forms.Button btnPID;
        private System.Windows.Forms.Button btnEVT;
        private System.Windows.Forms.Button btnOUT;
        private System.Windows.Forms.Button btnWAIT;
        private System.Windows.Forms.Button btnTS;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Blinks yellow while the HOLD state bit is on; StatusShow starts and stops the blink.
        /// </summary>
        private BlinkButton btnHOLD;
        internal System.Windows.Forms.Label lblWAIT;
        internal System.Windows.Forms.Label lblLP;
        internal System.Windows.Forms.Label lblEVT3;
        internal System.Windows.Forms.Label lblMV2L;
        /// <summary>
        /// RUN turns light green while running; its click goes straight to the task's RUN handler.
        /// </summary>
        internal System.Windows.Forms.Button btnRUN;
        internal System.Windows.Forms.Button btnADV;
        internal System.Windows.Forms.Button btnSTOP;
        /// <summary>
        /// Blinks yellow while auto-tune is running and is shown only during a run.
        /// </summary>
        internal BlinkButton btnAT;
        internal System.Windows.Forms.Label lblMV1L;
        internal System.Windows.Forms.Label lblEVT2;
        internal System.Windows.Forms.Label lblEVT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnTIME;
        private System.Windows.Forms.GroupBox grbMV1;
        internal System.Windows.Forms.Label label4;
        /// <summary>
        /// MoziShow and StatusShow both set its range to 0..1000 or 0..1100, and StatusShow clamps
        /// the value into that range before assigning it.
        /// </summary>
        internal System.Windows.Forms.ProgressBar prgMV1;
        internal System.Windows.Forms.Label lblMV1V;
        internal System.Windows.Forms.Label OC_lblMV1T;
        internal System.Windows.Forms.Label lblPrgBar1_50;
        internal System.Windows.Forms.Label lblPrgBar1_0;
        internal System.Windows.Forms.Label lblPrgBar1_100;
        private System.Windows.Forms.GroupBox grbMV2;
        internal System.Windows.Forms.Label label3;
        /// <summary>
        /// Same handling as prgMV1, driven by code 127 and A2Flag bits 32 and 64; its group is
        /// hidden unless A1Flag bit 128 is on.
        /// </summary>
        internal System.Windows.Forms.ProgressBar prgMV2;
        internal System.Windows.Forms.Label lblMV2V;
        internal System.Windows.Forms.Label OC_lblMV2T;
        internal System.Windows.Forms.Label lblPrgBar2_50;
        internal System.Windows.Forms.Label lblPrgBar2_100;
        internal System.Windows.Forms.Label lblPrgBar2_0;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblSVTani;
        private System.Windows.Forms.Label lblTimeTani;
        private System.Windows.Forms.Label lblPVTani;
        internal System.Windows.Forms.Label lblSVName;
        internal System.Windows.Forms.Label lblPVName;
        internal System.Windows.Forms.Label lblTime;
        internal System.Windows.Forms.Label lblTime_Main;
        /// <summary>
        /// Shows code 129's neighbour code 128 while running, and blinks P.END when stopped at the
        /// end of a program.
        /// </summary>
        internal BlinkLabel lblSV;
        /// <summary>
        /// Shows code 125, or a fixed input-error text, and stays blank when not fully online.
        /// </summary>
        internal System.Windows.Forms.Label lblPV;
        /// <summary>
        /// Test-signal panel, shown on tab 5 only when at least one enabled event has type 15.
        /// </summary>
        internal System.Windows.Forms.GroupBox grbTS;
        internal System.Windows.Forms.Label Label85;
        internal System.Windows.Forms.Label Label84;
        internal System.Windows.Forms.Label lblTS3ON;
        internal System.Windows.Forms.Label lblTS2ON;
        internal System.Windows.Forms.Label lblTS1ON;
        internal System.Windows.Forms.Label lblTS3OFF;
        internal System.Windows.Forms.Label lblTS2OFF;
        internal System.Windows.Forms.Label lblTS1OFF;
        internal System.Windows.Forms.Label lblTS3Name;
        internal System.Windows.Forms.Label lblTS2Name;
        internal System.Windows.Forms.Label lblTS1Name;
        /// <summary>
        /// Event panel for tab 2; its rows are shown or hidden per event type in StatusShow.
        /// </summary>
        private System.Windows.Forms.GroupBox grbEVT;
        internal System.Windows.Forms.Label lblAlmA3HY;
        internal System.Windows.Forms.Label lblAlmA3;
        internal System.Windows.Forms.Label lblAlmA2HY;
        internal System.Windows.Forms.Label lblAlmA2;
        internal System.Windows.Forms.Label lblAlmA1HY;
        internal System.Windows.Forms.Label lblAlmA1;
        internal System.Windows.Forms.Label lblAlmNo;
        internal System.Windows.Forms.Label lblAlmA3HYN;
        internal System.Windows.Forms.Label lblAlmA3Name;
        internal System.Windows.Forms.Label lblAlmA2HYN;
        internal System.Windows.Forms.Label lblAlmA2Name;
        internal System.Windows.Forms.Label lblAlmA1HYN;
        internal System.Windows.Forms.Label lblAlmA1Name;
        internal System.Windows.Forms.Label lblAlmNoName;
        /// <summary>
        /// PID panel for tab 1, filled from codes 63 to 67 at the column given by the step's PID
        /// number.
        /// </summary>
        private System.Windows.Forms.GroupBox grbPID;
        internal System.Windows.Forms.Label lblPidPb;
        internal System.Windows.Forms.Label lblPidARW;
        internal System.Windows.Forms.Label lblPidD;
        internal System.Windows.Forms.Label lblPidI;
        internal System.Windows.Forms.Label lblPidP;
        internal System.Windows.Forms.Label lblPidNo;
        internal System.Windows.Forms.Label lblPidPbName;
        internal System.Windows.Forms.Label lblPidARWName;
        internal System.Windows.Forms.Label lblPidDName;
        internal System.Windows.Forms.Label lblPidIName;
        internal System.Windows.Forms.Label lblPidPName;
        internal System.Windows.Forms.Label lblPidNoName;
        /// <summary>
        /// WAIT panel for tab 4.
        /// </summary>
        private System.Windows.Forms.GroupBox grbWAIT;
        internal System.Windows.Forms.Label lblWaitWAIT;
        internal System.Windows.Forms.Label lblWaitWAITName;
        /// <summary>
        /// Output-limit panel for tab 3; the OLHB and OLLB rows appear only with A1Flag bit 128.
        /// </summary>
        private System.Windows.Forms.GroupBox grbOUT;
        internal System.Windows.Forms.Label lblOutOLLB;
        internal System.Windows.Forms.Label lblOutOLHB;
        internal System.Windows.Forms.Label lblOutOLLBName;
        internal System.Windows.Forms.Label lblOutOLHBName;
        internal System.Windows.Forms.Label lblOutORAT;
        internal System.Windows.Forms.Label lblOutOLL;
        internal System.Windows.Forms.Label lblOutOLH;
        internal System.Windows.Forms.Label lblOutORATName;
        internal System.Windows.Forms.Label lblOutOLLName;
        internal System.Windows.Forms.Label lblOutOLHName;
        /// <summary>
        /// TIME panel for tab 0, the only panel shown while stopped and online.
        /// </summary>
        internal System.Windows.Forms.GroupBox grbTime;
        internal System.Windows.Forms.Label label29;
        internal System.Windows.Forms.Label label30;
        /// <summary>
        /// The ten step-time labels take codes 2, 5, 8 and so on up to 29 in the pattern column.
        /// </summary>
        internal System.Windows.Forms.Label lblTimeST10;
        internal System.Windows.Forms.Label lblTimeST9;
        internal System.Windows.Forms.Label lblTimeST8;
        internal System.Windows.Forms.Label lblTimeST7;
        internal System.Windows.Forms.Label lblTimeST6;
        internal System.Windows.Forms.Label lblTimeST5;
        internal System.Windows.Forms.Label lblTimeST4;
        internal System.Windows.Forms.Label lblTimeST3;
        internal System.Windows.Forms.Label lblTimeST2;
        internal System.Windows.Forms.Label lblTimeST1;
        internal System.Windows.Forms.Label label32;
        internal System.Windows.Forms.Label label33;
        internal System.Windows.Forms.Label label34;
        internal System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.Label label38;
        internal System.Windows.Forms.Label label39;
        /// <summary>
        /// Takes the PV unit text, so the graph is labelled in the same unit as the readout.
        /// </summary>
        private Label lblChartUnit;
        /// <summary>
        /// HB lamp; MoziShow decides whether it exists and StatusShow colours it red from Mon1 bit
        /// 512.
        /// </summary>
        internal System.Windows.Forms.Label lblHB;
        internal System.Windows.Forms.Label lblTSPTNNo;
        internal System.Windows.Forms.Label lblTSPTNNoName;
        internal System.Windows.Forms.Label lblWaitNo;
        internal System.Windows.Forms.Label lblWaitNoName;
        internal System.Windows.Forms.Label lblAlmA1H;
        internal System.Windows.Forms.Label lblAlmA1HName;
        internal System.Windows.Forms.Label lblAlmA2H;
        internal System.Windows.Forms.Label lblAlmA2HName;
        internal System.Windows.Forms.Label lblAlmA3H;
        internal System.Windows.Forms.Label lblAlmA3HName;
        internal System.Windows.Forms.Label lblWaitEffect;
        internal System.Windows.Forms.Label lblWaitEffectName;
        /// <summary>
        /// Turns sky blue while fully online; its click probes the connection when offline and
        /// starts the switch to offline when online.
        /// </summary>
        private Button btnOnlineOffline;
        /// <summary>
        /// Holds the graph and its labels. RefreshScreen disables it while communication is lost
        /// and while going offline.
        /// </summary>
        public System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// Holds the lamps, buttons, MV bars, readouts and all six tabs; it is enabled and disabled
        /// together with groupBox8.
        /// </summary>
        public System.Windows.Forms.GroupBox groupBox7;

        /// <summary>
        /// Set once by InitializeProc. Every data read, unit text and command goes through it, and
        /// the Resize handler treats null here as not yet attached.
        /// </summary>
        private TaskMgr _task;
        /// <summary>
        /// Base position, size and font of each control, one list per nesting depth, recorded by
        /// SaveSizes and read by ResizeControls.
        /// </summary>
        private List<ControlPositionType> _uctF0;
        /// <summary>
        /// Second-depth entries: the children of each top-level container that is not a
        /// UserControl.
        /// </summary>
        private List<ControlPositionType> _uctF1;
        /// <summary>
        /// Third-depth entries: the children of each second-depth container that is not a
        /// UserControl.
        /// </summary>
        private List<ControlPositionType> _uctF2;
        /// <summary>
        /// Size of this control when the base was taken; ResizeControls divides by these values.
        /// </summary>
        private float _uctWidth;
        private float _uctHeight;
        /// <summary>
        /// Index of the selected settings tab, 0 to 5, in lstDisplayButtons order.
        /// </summary>
        private int displayFlag;
        /// <summary>
        /// Created in InitializeProc and shown with this control as owner when the connection probe
        /// times out.
        /// </summary>
        public formSubDisp_TRS _trsDlg;

        
        #endregion

        #region コンストラクター

        /// <summary>
        /// ユーザーコントロールのコンストラクタです。
        /// </summary>
        public tabSingleChannel()
        {
            // Must come first: every control touched below is created by this call.
            this.InitializeComponent();

            //----------------------------
            //表示言語切り替え対応のため
            InitLang_tabSingleChannel();
            //----------------------------

            //カスタマイズ
            this.lblSV.Interval = 800;
            
            // lblSV's blink-on colours are white text on white, so during a blink the text
            // vanishes and then returns in green.
            this.lblSV.BackColor = System.Drawing.Color.White;
            // Green on white matches the designer values, so the label looks the same before any
            // blink starts.
            this.lblSV.ForeColor = System.Drawing.Color.Green;
            this.lblSV.BlinkOffBackColor = System.Drawing.Color.White;
            this.lblSV.BlinkOnBackColor = System.Drawing.Color.White;
            this.lblSV.BlinkOffForeColor = System.Drawing.Color.Green;
            this.lblSV.BlinkOnForeColor = System.Drawing.Color.White;

            // AT and HOLD flash between transparent and yellow at the same 800 ms interval as
            // lblSV.
            this.btnAT.Interval = 800;
            // Transparent is also the blink-off colour, so AT looks plain when not blinking.
            this.btnAT.BackColor = System.Drawing.Color.Transparent;
            this.btnAT.BlinkOffBackColor = System.Drawing.Color.Transparent;
            this.btnAT.BlinkOnBackColor = System.Drawing.Color.Yellow;

            // HOLD uses the same 800 ms interval as AT, which lets the two blinks be restarted
            // together in StatusShow.
            this.btnHOLD.Interval = 800;
            this.btnHOLD.BackColor = System.Drawing.Color.Transparent;
            this.btnHOLD.BlinkOffBackColor = System.Drawing.Color.Transparent;
            this.btnHOLD.BlinkOnBackColor = System.Drawing.Color.Yellow;

            // StatusShow never recolours STOP or ADV, so they stay transparent; only RUN gets a
            // run colour.
            this.btnSTOP.BackColor = System.Drawing.Color.Transparent;
            this.btnADV.BackColor = System.Drawing.Color.Transparent;
            this.btnHOLD.BackColor = System.Drawing.Color.Transparent;


            // The order of this list defines displayFlag. The cases 0 to 5 in StatusShow assume
            // TIME, PID, EVT, OUT, WAIT and TS in exactly this order.
            lstDisplayButtons = new List<Button>();
            lstDisplayButtons.Clear();

            // このリストに同じ順序で格納する
            lstDisplayButtons.Add(this.btnTIME);    //0
            lstDisplayButtons.Add(this.btnPID);     //1
            lstDisplayButtons.Add(this.btnEVT);     //2
            lstDisplayButtons.Add(this.btnOUT);     //3
            lstDisplayButtons.Add(this.btnWAIT);    //4
            lstDisplayButtons.Add(this.btnTS);      //5


            // 0 selects the TIME tab, which is also the tab RefreshScreen returns to when going
            // offline.
            displayFlag = 0;


            // Hooked after the list and displayFlag exist; the handler returns early until
            // InitializeProc supplies the task.
            this.Resize += new EventHandler(tabSingleChannel_Resize);

        }

        /// <summary>
        /// Rescales the layout, then recomputes the pattern and step and repaints the graph at the
        /// new size.
        /// </summary>
        private void tabSingleChannel_Resize(object sender, EventArgs e)
        {
            // Resize can fire during construction and docking, before InitializeProc has supplied
            // the task; nothing can be read until then.
            if (_task == null)
            {
                return;
            }

            // ResizeControls scales from the base sizes that SaveSizes records in LoadProc, so
            // LoadProc is expected to have run before a resize gets here.
            ResizeControls();

            string key;
            short nRD;
            int nPtn, nStep;
            // The selected device number is passed through to GraphParameterSet.
            int sEqNo = _task.OCK.MainSelectEqNo;

            // Mon3 bit 4 is the run state that every method in this file tests.
            if (_task.Mon3_StateFlag.BitONCheck(4))
            {
                key = Common.GetDicKey(130, 0);
                nRD = _task.DataRD[key];
                // Key 130 packs the running pattern in bits 0 to 3 and the step in bits 4 to 7.
                // After masking, the low four bits of the step part are zero, so rotating right by
                // four gives the step. A raw 0x35 gives pattern 5 and step 3, and bits above 7 are
                // dropped.
                nPtn = nRD & 0x0f;
                nStep = nRD & 0xf0;
                nStep = (int)_task.RollRight(nStep, 4);
            }
            else
            {
                // While stopped there is no current step, so key 119 gives the pattern and step 0
                // is used. This path takes key 119 as read, without the link handling and the
                // 0-to-1 correction that StatusShow applies; StatusShow redraws the graph with its
                // own choice on the next refresh.
                key = Common.GetDicKey(119, 0);
                // Key 119 is read in column 0 and used as a 1-based pattern number by
                // GraphParameterSet.
                nPtn = _task.DataRD[key];
                nStep = 0;
            }

            // The graph is repainted straight after the controls have been moved, so it matches
            // the new size.
            GraphParameterSet(nPtn, nStep, sEqNo);
        }


        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Child controls, including the graph, are disposed through base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabSingleChannel));
            this.lblErrDisp = new System.Windows.Forms.Label();
            this.lblGrpMax = new System.Windows.Forms.Label();
            this.lblSTEP = new System.Windows.Forms.Label();
            this.OC_lblSTEPName = new System.Windows.Forms.Label();
            this.lblPTN = new System.Windows.Forms.Label();
            this.OC_lblPTNName = new System.Windows.Forms.Label();
            this.lblPatternLinkN = new System.Windows.Forms.Label();
            this.lblPatternLinkV = new System.Windows.Forms.Label();
            this.lblGrpMin = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lblChartUnit = new System.Windows.Forms.Label();
            this._ucGraph = new DRANEVO.uctPTNGuide();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnOnlineOffline = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPID = new System.Windows.Forms.Button();
            this.btnEVT = new System.Windows.Forms.Button();
            this.btnOUT = new System.Windows.Forms.Button();
            this.btnWAIT = new System.Windows.Forms.Button();
            this.btnTS = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblHB = new System.Windows.Forms.Label();
            this.btnHOLD = new DRANEVO.BlinkButton();
            this.lblWAIT = new System.Windows.Forms.Label();
            this.lblLP = new System.Windows.Forms.Label();
            this.lblEVT3 = new System.Windows.Forms.Label();
            this.lblMV2L = new System.Windows.Forms.Label();
            this.btnRUN = new System.Windows.Forms.Button();
            this.btnSTOP = new System.Windows.Forms.Button();
            this.btnAT = new DRANEVO.BlinkButton();
            this.lblMV1L = new System.Windows.Forms.Label();
            this.lblEVT2 = new System.Windows.Forms.Label();
            this.lblEVT1 = new System.Windows.Forms.Label();
            this.btnADV = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.grbMV1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.prgMV1 = new System.Windows.Forms.ProgressBar();
            this.lblMV1V = new System.Windows.Forms.Label();
            this.OC_lblMV1T = new System.Windows.Forms.Label();
            this.lblPrgBar1_50 = new System.Windows.Forms.Label();
            this.lblPrgBar1_0 = new System.Windows.Forms.Label();
            this.lblPrgBar1_100 = new System.Windows.Forms.Label();
            this.grbMV2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.prgMV2 = new System.Windows.Forms.ProgressBar();
            this.lblMV2V = new System.Windows.Forms.Label();
            this.OC_lblMV2T = new System.Windows.Forms.Label();
            this.lblPrgBar2_50 = new System.Windows.Forms.Label();
            this.lblPrgBar2_100 = new System.Windows.Forms.Label();
            this.lblPrgBar2_0 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSVTani = new System.Windows.Forms.Label();
            this.lblTimeTani = new System.Windows.Forms.Label();
            this.lblPVTani = new System.Windows.Forms.Label();
            this.lblSVName = new System.Windows.Forms.Label();
            this.lblPVName = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTime_Main = new System.Windows.Forms.Label();
            this.lblSV = new DRANEVO.BlinkLabel();
            this.lblPV = new System.Windows.Forms.Label();
            this.btnTIME = new System.Windows.Forms.Button();
            this.grbTS = new System.Windows.Forms.GroupBox();
            this.lblTSPTNNo = new System.Windows.Forms.Label();
            this.lblTSPTNNoName = new System.Windows.Forms.Label();
            this.Label85 = new System.Windows.Forms.Label();
            this.Label84 = new System.Windows.Forms.Label();
            this.lblTS3ON = new System.Windows.Forms.Label();
            this.lblTS2ON = new System.Windows.Forms.Label();
            this.lblTS1ON = new System.Windows.Forms.Label();
            this.lblTS3OFF = new System.Windows.Forms.Label();
            this.lblTS2OFF = new System.Windows.Forms.Label();
            this.lblTS1OFF = new System.Windows.Forms.Label();
            this.lblTS3Name = new System.Windows.Forms.Label();
            this.lblTS2Name = new System.Windows.Forms.Label();
            this.lblTS1Name = new System.Windows.Forms.Label();
            this.grbEVT = new System.Windows.Forms.GroupBox();
            this.lblAlmA3H = new System.Windows.Forms.Label();
            this.lblAlmA3HName = new System.Windows.Forms.Label();
            this.lblAlmA2H = new System.Windows.Forms.Label();
            this.lblAlmA2HName = new System.Windows.Forms.Label();
            this.lblAlmA1H = new System.Windows.Forms.Label();
            this.lblAlmA1HName = new System.Windows.Forms.Label();
            this.lblAlmA3HY = new System.Windows.Forms.Label();
            this.lblAlmA3 = new System.Windows.Forms.Label();
            this.lblAlmA2HY = new System.Windows.Forms.Label();
            this.lblAlmA2 = new System.Windows.Forms.Label();
            this.lblAlmA1HY = new System.Windows.Forms.Label();
            this.lblAlmA1 = new System.Windows.Forms.Label();
            this.lblAlmNo = new System.Windows.Forms.Label();
            this.lblAlmA3HYN = new System.Windows.Forms.Label();
            this.lblAlmA3Name = new System.Windows.Forms.Label();
            this.lblAlmA2HYN = new System.Windows.Forms.Label();
            this.lblAlmA2Name = new System.Windows.Forms.Label();
            this.lblAlmA1HYN = new System.Windows.Forms.Label();
            this.lblAlmA1Name = new System.Windows.Forms.Label();
            this.lblAlmNoName = new System.Windows.Forms.Label();
            this.grbPID = new System.Windows.Forms.GroupBox();
            this.lblPidPb = new System.Windows.Forms.Label();
            this.lblPidARW = new System.Windows.Forms.Label();
            this.lblPidD = new System.Windows.Forms.Label();
            this.lblPidI = new System.Windows.Forms.Label();
            this.lblPidP = new System.Windows.Forms.Label();
            this.lblPidNo = new System.Windows.Forms.Label();
            this.lblPidPbName = new System.Windows.Forms.Label();
            this.lblPidARWName = new System.Windows.Forms.Label();
            this.lblPidDName = new System.Windows.Forms.Label();
            this.lblPidIName = new System.Windows.Forms.Label();
            this.lblPidPName = new System.Windows.Forms.Label();
            this.lblPidNoName = new System.Windows.Forms.Label();
            this.grbWAIT = new System.Windows.Forms.GroupBox();
            this.lblWaitEffect = new System.Windows.Forms.Label();
            this.lblWaitEffectName = new System.Windows.Forms.Label();
            this.lblWaitNo = new System.Windows.Forms.Label();
            this.lblWaitNoName = new System.Windows.Forms.Label();
            this.lblWaitWAIT = new System.Windows.Forms.Label();
            this.lblWaitWAITName = new System.Windows.Forms.Label();
            this.grbOUT = new System.Windows.Forms.GroupBox();
            this.lblOutOLLB = new System.Windows.Forms.Label();
            this.lblOutOLHB = new System.Windows.Forms.Label();
            this.lblOutOLLBName = new System.Windows.Forms.Label();
            this.lblOutOLHBName = new System.Windows.Forms.Label();
            this.lblOutORAT = new System.Windows.Forms.Label();
            this.lblOutOLL = new System.Windows.Forms.Label();
            this.lblOutOLH = new System.Windows.Forms.Label();
            this.lblOutORATName = new System.Windows.Forms.Label();
            this.lblOutOLLName = new System.Windows.Forms.Label();
            this.lblOutOLHName = new System.Windows.Forms.Label();
            this.grbTime = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblTimeST10 = new System.Windows.Forms.Label();
            this.lblTimeST9 = new System.Windows.Forms.Label();
            this.lblTimeST8 = new System.Windows.Forms.Label();
            this.lblTimeST7 = new System.Windows.Forms.Label();
            this.lblTimeST6 = new System.Windows.Forms.Label();
            this.lblTimeST5 = new System.Windows.Forms.Label();
            this.lblTimeST4 = new System.Windows.Forms.Label();
            this.lblTimeST3 = new System.Windows.Forms.Label();
            this.lblTimeST2 = new System.Windows.Forms.Label();
            this.lblTimeST1 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.grbMV1.SuspendLayout();
            this.grbMV2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grbTS.SuspendLayout();
            this.grbEVT.SuspendLayout();
            this.grbPID.SuspendLayout();
            this.grbWAIT.SuspendLayout();
            this.grbOUT.SuspendLayout();
            this.grbTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblErrDisp
            // 
            this.lblErrDisp.BackColor = System.Drawing.Color.Red;
            this.lblErrDisp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblErrDisp, "lblErrDisp");
            this.lblErrDisp.ForeColor = System.Drawing.Color.White;
            this.lblErrDisp.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblErrDisp.Name = "lblErrDisp";
            // 
            // lblGrpMax
            // 
            resources.ApplyResources(this.lblGrpMax, "lblGrpMax");
            this.lblGrpMax.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblGrpMax.Name = "lblGrpMax";
            // 
            // lblSTEP
            // 
            this.lblSTEP.BackColor = System.Drawing.Color.White;
            this.lblSTEP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSTEP, "lblSTEP");
            this.lblSTEP.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblSTEP.Name = "lblSTEP";
            // 
            // OC_lblSTEPName
            // 
            resources.ApplyResources(this.OC_lblSTEPName, "OC_lblSTEPName");
            this.OC_lblSTEPName.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.OC_lblSTEPName.Name = "OC_lblSTEPName";
            // 
            // lblPTN
            // 
            this.lblPTN.BackColor = System.Drawing.Color.White;
            this.lblPTN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblPTN, "lblPTN");
            this.lblPTN.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPTN.Name = "lblPTN";
            this.lblPTN.Click += new System.EventHandler(this.lblPTN_Click);
            // 
            // OC_lblPTNName
            // 
            resources.ApplyResources(this.OC_lblPTNName, "OC_lblPTNName");
            this.OC_lblPTNName.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.OC_lblPTNName.Name = "OC_lblPTNName";
            // 
            // lblPatternLinkN
            // 
            resources.ApplyResources(this.lblPatternLinkN, "lblPatternLinkN");
            this.lblPatternLinkN.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPatternLinkN.Name = "lblPatternLinkN";
            // 
            // lblPatternLinkV
            // 
            this.lblPatternLinkV.BackColor = System.Drawing.Color.White;
            this.lblPatternLinkV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblPatternLinkV, "lblPatternLinkV");
            this.lblPatternLinkV.Name = "lblPatternLinkV";
            // 
            // lblGrpMin
            // 
            resources.ApplyResources(this.lblGrpMin, "lblGrpMin");
            this.lblGrpMin.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblGrpMin.Name = "lblGrpMin";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox8.Controls.Add(this.lblChartUnit);
            this.groupBox8.Controls.Add(this.lblGrpMax);
            this.groupBox8.Controls.Add(this.lblErrDisp);
            this.groupBox8.Controls.Add(this.lblGrpMin);
            this.groupBox8.Controls.Add(this._ucGraph);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // lblChartUnit
            // 
            resources.ApplyResources(this.lblChartUnit, "lblChartUnit");
            this.lblChartUnit.Name = "lblChartUnit";
            this.lblChartUnit.UseCompatibleTextRendering = true;
            // 
            // _ucGraph
            // 
            this._ucGraph.DnScale = 0F;
            resources.ApplyResources(this._ucGraph, "_ucGraph");
            this._ucGraph.Name = "_ucGraph";
            this._ucGraph.pColor = System.Drawing.Color.Empty;
            this._ucGraph.UpScale = 0F;

            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupBox9.Controls.Add(this.btnOnlineOffline);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.lblPatternLinkV);
            this.groupBox9.Controls.Add(this.lblPatternLinkN);
            this.groupBox9.Controls.Add(this.lblSTEP);
            this.groupBox9.Controls.Add(this.OC_lblSTEPName);
            this.groupBox9.Controls.Add(this.lblPTN);
            this.groupBox9.Controls.Add(this.OC_lblPTNName);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // btnOnlineOffline
            // 
            resources.ApplyResources(this.btnOnlineOffline, "btnOnlineOffline");
            this.btnOnlineOffline.Name = "btnOnlineOffline";
            this.btnOnlineOffline.UseVisualStyleBackColor = true;
            this.btnOnlineOffline.Click += new System.EventHandler(this.btnOnlineOffline_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnPID
            // 
            resources.ApplyResources(this.btnPID, "btnPID");
            this.btnPID.Name = "btnPID";
            this.btnPID.UseVisualStyleBackColor = true;
            this.btnPID.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // btnEVT
            // 
            resources.ApplyResources(this.btnEVT, "btnEVT");
            this.btnEVT.Name = "btnEVT";
            this.btnEVT.UseVisualStyleBackColor = true;
            this.btnEVT.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // btnOUT
            // 
            resources.ApplyResources(this.btnOUT, "btnOUT");
            this.btnOUT.Name = "btnOUT";
            this.btnOUT.UseVisualStyleBackColor = true;
            this.btnOUT.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // btnWAIT
            // 
            resources.ApplyResources(this.btnWAIT, "btnWAIT");
            this.btnWAIT.Name = "btnWAIT";
            this.btnWAIT.UseVisualStyleBackColor = true;
            this.btnWAIT.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // btnTS
            // 
            resources.ApplyResources(this.btnTS, "btnTS");
            this.btnTS.Name = "btnTS";
            this.btnTS.UseVisualStyleBackColor = true;
            this.btnTS.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblHB);
            this.groupBox2.Controls.Add(this.btnHOLD);
            this.groupBox2.Controls.Add(this.lblWAIT);
            this.groupBox2.Controls.Add(this.lblLP);
            this.groupBox2.Controls.Add(this.lblEVT3);
            this.groupBox2.Controls.Add(this.lblMV2L);
            this.groupBox2.Controls.Add(this.btnRUN);
            this.groupBox2.Controls.Add(this.btnSTOP);
            this.groupBox2.Controls.Add(this.btnAT);
            this.groupBox2.Controls.Add(this.lblMV1L);
            this.groupBox2.Controls.Add(this.lblEVT2);
            this.groupBox2.Controls.Add(this.lblEVT1);
            this.groupBox2.Controls.Add(this.btnADV);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblHB
            // 
            this.lblHB.BackColor = System.Drawing.Color.White;
            this.lblHB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblHB, "lblHB");
            this.lblHB.Name = "lblHB";
            // 
            // btnHOLD
            // 
            this.btnHOLD.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHOLD, "btnHOLD");
            this.btnHOLD.Name = "btnHOLD";
            this.btnHOLD.UseVisualStyleBackColor = false;
            this.btnHOLD.Click += new System.EventHandler(this.btnHOLD_Click);
            // 
            // lblWAIT
            // 
            this.lblWAIT.BackColor = System.Drawing.Color.White;
            this.lblWAIT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblWAIT, "lblWAIT");
            this.lblWAIT.Name = "lblWAIT";
            // 
            // lblLP
            // 
            this.lblLP.BackColor = System.Drawing.Color.White;
            this.lblLP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblLP, "lblLP");
            this.lblLP.Name = "lblLP";
            // 
            // lblEVT3
            // 
            this.lblEVT3.BackColor = System.Drawing.Color.White;
            this.lblEVT3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblEVT3, "lblEVT3");
            this.lblEVT3.Name = "lblEVT3";
            // 
            // lblMV2L
            // 
            this.lblMV2L.BackColor = System.Drawing.Color.White;
            this.lblMV2L.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblMV2L, "lblMV2L");
            this.lblMV2L.Name = "lblMV2L";
            // 
            // btnRUN
            // 
            this.btnRUN.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnRUN, "btnRUN");
            this.btnRUN.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.btnRUN.Name = "btnRUN";
            this.btnRUN.Tag = "1";
            this.btnRUN.UseVisualStyleBackColor = false;
            this.btnRUN.Click += new System.EventHandler(this.btnRUN_Click_1);
            // 
            // btnSTOP
            // 
            this.btnSTOP.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSTOP, "btnSTOP");
            this.btnSTOP.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.btnSTOP.Name = "btnSTOP";
            this.btnSTOP.Tag = "2";
            this.btnSTOP.UseVisualStyleBackColor = false;
            this.btnSTOP.Click += new System.EventHandler(this.btnSTOP_Click_1);
            // 
            // btnAT
            // 
            this.btnAT.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnAT, "btnAT");
            this.btnAT.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.btnAT.Name = "btnAT";
            this.btnAT.Tag = "0";
            this.btnAT.UseVisualStyleBackColor = false;
            this.btnAT.Click += new System.EventHandler(this.btnAT_Click_1);
            // 
            // lblMV1L
            // 
            this.lblMV1L.BackColor = System.Drawing.Color.White;
            this.lblMV1L.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblMV1L, "lblMV1L");
            this.lblMV1L.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblMV1L.Name = "lblMV1L";
            // 
            // lblEVT2
            // 
            this.lblEVT2.BackColor = System.Drawing.Color.White;
            this.lblEVT2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblEVT2, "lblEVT2");
            this.lblEVT2.Name = "lblEVT2";
            // 
            // lblEVT1
            // 
            this.lblEVT1.BackColor = System.Drawing.Color.White;
            this.lblEVT1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblEVT1, "lblEVT1");
            this.lblEVT1.Name = "lblEVT1";
            // 
            // btnADV
            // 
            this.btnADV.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnADV, "btnADV");
            this.btnADV.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.btnADV.Name = "btnADV";
            this.btnADV.Tag = "3";
            this.btnADV.UseVisualStyleBackColor = false;
            this.btnADV.Click += new System.EventHandler(this.btnADV_Click_1);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupBox7.Controls.Add(this.grbMV1);
            this.groupBox7.Controls.Add(this.grbMV2);
            this.groupBox7.Controls.Add(this.groupBox1);
            this.groupBox7.Controls.Add(this.btnTIME);
            this.groupBox7.Controls.Add(this.groupBox2);
            this.groupBox7.Controls.Add(this.btnTS);
            this.groupBox7.Controls.Add(this.btnWAIT);
            this.groupBox7.Controls.Add(this.btnOUT);
            this.groupBox7.Controls.Add(this.btnEVT);
            this.groupBox7.Controls.Add(this.btnPID);
            this.groupBox7.Controls.Add(this.grbTS);
            this.groupBox7.Controls.Add(this.grbEVT);
            this.groupBox7.Controls.Add(this.grbPID);
            this.groupBox7.Controls.Add(this.grbWAIT);
            this.groupBox7.Controls.Add(this.grbOUT);
            this.groupBox7.Controls.Add(this.grbTime);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // grbMV1
            // 
            this.grbMV1.Controls.Add(this.label4);
            this.grbMV1.Controls.Add(this.prgMV1);
            this.grbMV1.Controls.Add(this.lblMV1V);
            this.grbMV1.Controls.Add(this.OC_lblMV1T);
            this.grbMV1.Controls.Add(this.lblPrgBar1_50);
            this.grbMV1.Controls.Add(this.lblPrgBar1_0);
            this.grbMV1.Controls.Add(this.lblPrgBar1_100);
            resources.ApplyResources(this.grbMV1, "grbMV1");
            this.grbMV1.Name = "grbMV1";
            this.grbMV1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // prgMV1
            // 
            resources.ApplyResources(this.prgMV1, "prgMV1");
            this.prgMV1.Name = "prgMV1";
            // 
            // lblMV1V
            // 
            this.lblMV1V.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMV1V, "lblMV1V");
            this.lblMV1V.Name = "lblMV1V";
            // 
            // OC_lblMV1T
            // 
            resources.ApplyResources(this.OC_lblMV1T, "OC_lblMV1T");
            this.OC_lblMV1T.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.OC_lblMV1T.Name = "OC_lblMV1T";
            // 
            // lblPrgBar1_50
            // 
            resources.ApplyResources(this.lblPrgBar1_50, "lblPrgBar1_50");
            this.lblPrgBar1_50.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPrgBar1_50.Name = "lblPrgBar1_50";
            // 
            // lblPrgBar1_0
            // 
            resources.ApplyResources(this.lblPrgBar1_0, "lblPrgBar1_0");
            this.lblPrgBar1_0.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPrgBar1_0.Name = "lblPrgBar1_0";
            // 
            // lblPrgBar1_100
            // 
            resources.ApplyResources(this.lblPrgBar1_100, "lblPrgBar1_100");
            this.lblPrgBar1_100.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPrgBar1_100.Name = "lblPrgBar1_100";
            // 
            // grbMV2
            // 
            this.grbMV2.Controls.Add(this.label3);
            this.grbMV2.Controls.Add(this.prgMV2);
            this.grbMV2.Controls.Add(this.lblMV2V);
            this.grbMV2.Controls.Add(this.OC_lblMV2T);
            this.grbMV2.Controls.Add(this.lblPrgBar2_50);
            this.grbMV2.Controls.Add(this.lblPrgBar2_100);
            this.grbMV2.Controls.Add(this.lblPrgBar2_0);
            resources.ApplyResources(this.grbMV2, "grbMV2");
            this.grbMV2.Name = "grbMV2";
            this.grbMV2.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.label3.Name = "label3";
            // 
            // prgMV2
            // 
            resources.ApplyResources(this.prgMV2, "prgMV2");
            this.prgMV2.Name = "prgMV2";
            // 
            // lblMV2V
            // 
            this.lblMV2V.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMV2V, "lblMV2V");
            this.lblMV2V.Name = "lblMV2V";
            // 
            // OC_lblMV2T
            // 
            resources.ApplyResources(this.OC_lblMV2T, "OC_lblMV2T");
            this.OC_lblMV2T.Name = "OC_lblMV2T";
            // 
            // lblPrgBar2_50
            // 
            resources.ApplyResources(this.lblPrgBar2_50, "lblPrgBar2_50");
            this.lblPrgBar2_50.Name = "lblPrgBar2_50";
            // 
            // lblPrgBar2_100
            // 
            resources.ApplyResources(this.lblPrgBar2_100, "lblPrgBar2_100");
            this.lblPrgBar2_100.Name = "lblPrgBar2_100";
            // 
            // lblPrgBar2_0
            // 
            resources.ApplyResources(this.lblPrgBar2_0, "lblPrgBar2_0");
            this.lblPrgBar2_0.Name = "lblPrgBar2_0";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSVTani);
            this.groupBox1.Controls.Add(this.lblTimeTani);
            this.groupBox1.Controls.Add(this.lblPVTani);
            this.groupBox1.Controls.Add(this.lblSVName);
            this.groupBox1.Controls.Add(this.lblPVName);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.lblTime_Main);
            this.groupBox1.Controls.Add(this.lblSV);
            this.groupBox1.Controls.Add(this.lblPV);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblSVTani
            // 
            resources.ApplyResources(this.lblSVTani, "lblSVTani");
            this.lblSVTani.Name = "lblSVTani";
            this.lblSVTani.UseCompatibleTextRendering = true;
            // 
            // lblTimeTani
            // 
            resources.ApplyResources(this.lblTimeTani, "lblTimeTani");
            this.lblTimeTani.Name = "lblTimeTani";
            this.lblTimeTani.UseCompatibleTextRendering = true;
            // 
            // lblPVTani
            // 
            resources.ApplyResources(this.lblPVTani, "lblPVTani");
            this.lblPVTani.Name = "lblPVTani";
            this.lblPVTani.UseCompatibleTextRendering = true;
            // 
            // lblSVName
            // 
            resources.ApplyResources(this.lblSVName, "lblSVName");
            this.lblSVName.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblSVName.Name = "lblSVName";
            // 
            // lblPVName
            // 
            resources.ApplyResources(this.lblPVName, "lblPVName");
            this.lblPVName.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPVName.Name = "lblPVName";
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.White;
            this.lblTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblTime.Name = "lblTime";
            // 
            // lblTime_Main
            // 
            resources.ApplyResources(this.lblTime_Main, "lblTime_Main");
            this.lblTime_Main.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblTime_Main.Name = "lblTime_Main";
            // 
            // lblSV
            // 
            this.lblSV.BackColor = System.Drawing.Color.White;
            this.lblSV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSV, "lblSV");
            this.lblSV.ForeColor = System.Drawing.Color.Green;
            this.lblSV.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblSV.Name = "lblSV";
            // 
            // lblPV
            // 
            this.lblPV.BackColor = System.Drawing.Color.White;
            this.lblPV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblPV, "lblPV");
            this.lblPV.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblPV.ImageKey = global::DRANEVO.Properties.Resources.msg065;
            this.lblPV.Name = "lblPV";
            // 
            // btnTIME
            // 
            resources.ApplyResources(this.btnTIME, "btnTIME");
            this.btnTIME.Name = "btnTIME";
            this.btnTIME.UseVisualStyleBackColor = true;
            this.btnTIME.Click += new System.EventHandler(this.displaybtn_Click);
            // 
            // grbTS
            // 
            this.grbTS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grbTS.Controls.Add(this.lblTSPTNNo);
            this.grbTS.Controls.Add(this.lblTSPTNNoName);
            this.grbTS.Controls.Add(this.Label85);
            this.grbTS.Controls.Add(this.Label84);
            this.grbTS.Controls.Add(this.lblTS3ON);
            this.grbTS.Controls.Add(this.lblTS2ON);
            this.grbTS.Controls.Add(this.lblTS1ON);
            this.grbTS.Controls.Add(this.lblTS3OFF);
            this.grbTS.Controls.Add(this.lblTS2OFF);
            this.grbTS.Controls.Add(this.lblTS1OFF);
            this.grbTS.Controls.Add(this.lblTS3Name);
            this.grbTS.Controls.Add(this.lblTS2Name);
            this.grbTS.Controls.Add(this.lblTS1Name);
            resources.ApplyResources(this.grbTS, "grbTS");
            this.grbTS.Name = "grbTS";
            this.grbTS.TabStop = false;
            // 
            // lblTSPTNNo
            // 
            this.lblTSPTNNo.BackColor = System.Drawing.Color.White;
            this.lblTSPTNNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTSPTNNo, "lblTSPTNNo");
            this.lblTSPTNNo.Name = "lblTSPTNNo";
            // 
            // lblTSPTNNoName
            // 
            resources.ApplyResources(this.lblTSPTNNoName, "lblTSPTNNoName");
            this.lblTSPTNNoName.Name = "lblTSPTNNoName";
            // 
            // Label85
            // 
            resources.ApplyResources(this.Label85, "Label85");
            this.Label85.Name = "Label85";
            // 
            // Label84
            // 
            resources.ApplyResources(this.Label84, "Label84");
            this.Label84.Name = "Label84";
            // 
            // lblTS3ON
            // 
            this.lblTS3ON.BackColor = System.Drawing.Color.White;
            this.lblTS3ON.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS3ON, "lblTS3ON");
            this.lblTS3ON.Name = "lblTS3ON";
            // 
            // lblTS2ON
            // 
            this.lblTS2ON.BackColor = System.Drawing.Color.White;
            this.lblTS2ON.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS2ON, "lblTS2ON");
            this.lblTS2ON.Name = "lblTS2ON";
            // 
            // lblTS1ON
            // 
            this.lblTS1ON.BackColor = System.Drawing.Color.White;
            this.lblTS1ON.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS1ON, "lblTS1ON");
            this.lblTS1ON.Name = "lblTS1ON";
            // 
            // lblTS3OFF
            // 
            this.lblTS3OFF.BackColor = System.Drawing.Color.White;
            this.lblTS3OFF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS3OFF, "lblTS3OFF");
            this.lblTS3OFF.Name = "lblTS3OFF";
            // 
            // lblTS2OFF
            // 
            this.lblTS2OFF.BackColor = System.Drawing.Color.White;
            this.lblTS2OFF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS2OFF, "lblTS2OFF");
            this.lblTS2OFF.Name = "lblTS2OFF";
            // 
            // lblTS1OFF
            // 
            this.lblTS1OFF.BackColor = System.Drawing.Color.White;
            this.lblTS1OFF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTS1OFF, "lblTS1OFF");
            this.lblTS1OFF.Name = "lblTS1OFF";
            // 
            // lblTS3Name
            // 
            this.lblTS3Name.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTS3Name, "lblTS3Name");
            this.lblTS3Name.Name = "lblTS3Name";
            // 
            // lblTS2Name
            // 
            this.lblTS2Name.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTS2Name, "lblTS2Name");
            this.lblTS2Name.Name = "lblTS2Name";
            // 
            // lblTS1Name
            // 
            this.lblTS1Name.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTS1Name, "lblTS1Name");
            this.lblTS1Name.Name = "lblTS1Name";
            // 
            // grbEVT
            // 
            this.grbEVT.Controls.Add(this.lblAlmA3H);
            this.grbEVT.Controls.Add(this.lblAlmA3HName);
            this.grbEVT.Controls.Add(this.lblAlmA2H);
            this.grbEVT.Controls.Add(this.lblAlmA2HName);
            this.grbEVT.Controls.Add(this.lblAlmA1H);
            this.grbEVT.Controls.Add(this.lblAlmA1HName);
            this.grbEVT.Controls.Add(this.lblAlmA3HY);
            this.grbEVT.Controls.Add(this.lblAlmA3);
            this.grbEVT.Controls.Add(this.lblAlmA2HY);
            this.grbEVT.Controls.Add(this.lblAlmA2);
            this.grbEVT.Controls.Add(this.lblAlmA1HY);
            this.grbEVT.Controls.Add(this.lblAlmA1);
            this.grbEVT.Controls.Add(this.lblAlmNo);
            this.grbEVT.Controls.Add(this.lblAlmA3HYN);
            this.grbEVT.Controls.Add(this.lblAlmA3Name);
            this.grbEVT.Controls.Add(this.lblAlmA2HYN);
            this.grbEVT.Controls.Add(this.lblAlmA2Name);
            this.grbEVT.Controls.Add(this.lblAlmA1HYN);
            this.grbEVT.Controls.Add(this.lblAlmA1Name);
            this.grbEVT.Controls.Add(this.lblAlmNoName);
            resources.ApplyResources(this.grbEVT, "grbEVT");
            this.grbEVT.Name = "grbEVT";
            this.grbEVT.TabStop = false;
            // 
            // lblAlmA3H
            // 
            this.lblAlmA3H.BackColor = System.Drawing.Color.White;
            this.lblAlmA3H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA3H, "lblAlmA3H");
            this.lblAlmA3H.Name = "lblAlmA3H";
            // 
            // lblAlmA3HName
            // 
            resources.ApplyResources(this.lblAlmA3HName, "lblAlmA3HName");
            this.lblAlmA3HName.Name = "lblAlmA3HName";
            // 
            // lblAlmA2H
            // 
            this.lblAlmA2H.BackColor = System.Drawing.Color.White;
            this.lblAlmA2H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA2H, "lblAlmA2H");
            this.lblAlmA2H.Name = "lblAlmA2H";
            // 
            // lblAlmA2HName
            // 
            resources.ApplyResources(this.lblAlmA2HName, "lblAlmA2HName");
            this.lblAlmA2HName.Name = "lblAlmA2HName";
            // 
            // lblAlmA1H
            // 
            this.lblAlmA1H.BackColor = System.Drawing.Color.White;
            this.lblAlmA1H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA1H, "lblAlmA1H");
            this.lblAlmA1H.Name = "lblAlmA1H";
            // 
            // lblAlmA1HName
            // 
            resources.ApplyResources(this.lblAlmA1HName, "lblAlmA1HName");
            this.lblAlmA1HName.Name = "lblAlmA1HName";
            // 
            // lblAlmA3HY
            // 
            this.lblAlmA3HY.BackColor = System.Drawing.Color.White;
            this.lblAlmA3HY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA3HY, "lblAlmA3HY");
            this.lblAlmA3HY.Name = "lblAlmA3HY";
            // 
            // lblAlmA3
            // 
            this.lblAlmA3.BackColor = System.Drawing.Color.White;
            this.lblAlmA3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA3, "lblAlmA3");
            this.lblAlmA3.Name = "lblAlmA3";
            // 
            // lblAlmA2HY
            // 
            this.lblAlmA2HY.BackColor = System.Drawing.Color.White;
            this.lblAlmA2HY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA2HY, "lblAlmA2HY");
            this.lblAlmA2HY.Name = "lblAlmA2HY";
            // 
            // lblAlmA2
            // 
            this.lblAlmA2.BackColor = System.Drawing.Color.White;
            this.lblAlmA2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA2, "lblAlmA2");
            this.lblAlmA2.Name = "lblAlmA2";
            // 
            // lblAlmA1HY
            // 
            this.lblAlmA1HY.BackColor = System.Drawing.Color.White;
            this.lblAlmA1HY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA1HY, "lblAlmA1HY");
            this.lblAlmA1HY.Name = "lblAlmA1HY";
            // 
            // lblAlmA1
            // 
            this.lblAlmA1.BackColor = System.Drawing.Color.White;
            this.lblAlmA1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmA1, "lblAlmA1");
            this.lblAlmA1.Name = "lblAlmA1";
            // 
            // lblAlmNo
            // 
            this.lblAlmNo.BackColor = System.Drawing.Color.White;
            this.lblAlmNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblAlmNo, "lblAlmNo");
            this.lblAlmNo.Name = "lblAlmNo";
            // 
            // lblAlmA3HYN
            // 
            resources.ApplyResources(this.lblAlmA3HYN, "lblAlmA3HYN");
            this.lblAlmA3HYN.Name = "lblAlmA3HYN";
            // 
            // lblAlmA3Name
            // 
            resources.ApplyResources(this.lblAlmA3Name, "lblAlmA3Name");
            this.lblAlmA3Name.Name = "lblAlmA3Name";
            // 
            // lblAlmA2HYN
            // 
            resources.ApplyResources(this.lblAlmA2HYN, "lblAlmA2HYN");
            this.lblAlmA2HYN.Name = "lblAlmA2HYN";
            // 
            // lblAlmA2Name
            // 
            resources.ApplyResources(this.lblAlmA2Name, "lblAlmA2Name");
            this.lblAlmA2Name.Name = "lblAlmA2Name";
            // 
            // lblAlmA1HYN
            // 
            resources.ApplyResources(this.lblAlmA1HYN, "lblAlmA1HYN");
            this.lblAlmA1HYN.Name = "lblAlmA1HYN";
            // 
            // lblAlmA1Name
            // 
            resources.ApplyResources(this.lblAlmA1Name, "lblAlmA1Name");
            this.lblAlmA1Name.Name = "lblAlmA1Name";
            // 
            // lblAlmNoName
            // 
            resources.ApplyResources(this.lblAlmNoName, "lblAlmNoName");
            this.lblAlmNoName.Name = "lblAlmNoName";
            // 
            // grbPID
            // 
            this.grbPID.Controls.Add(this.lblPidPb);
            this.grbPID.Controls.Add(this.lblPidARW);
            this.grbPID.Controls.Add(this.lblPidD);
            this.grbPID.Controls.Add(this.lblPidI);
            this.grbPID.Controls.Add(this.lblPidP);
            this.grbPID.Controls.Add(this.lblPidNo);
            this.grbPID.Controls.Add(this.lblPidPbName);
            this.grbPID.Controls.Add(this.lblPidARWName);
            this.grbPID.Controls.Add(this.lblPidDName);
            this.grbPID.Controls.Add(this.lblPidIName);
            this.grbPID.Controls.Add(this.lblPidPName);
            this.grbPID.Controls.Add(this.lblPidNoName);
            resources.ApplyResources(this.grbPID, "grbPID");
            this.grbPID.Name = "grbPID";
            this.grbPID.TabStop = false;
            // 
            // lblPidPb
            // 
            this.lblPidPb.BackColor = System.Drawing.Color.White;
            this.lblPidPb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidPb, "lblPidPb");
            this.lblPidPb.Name = "lblPidPb";
            // 
            // lblPidARW
            // 
            this.lblPidARW.BackColor = System.Drawing.Color.White;
            this.lblPidARW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidARW, "lblPidARW");
            this.lblPidARW.Name = "lblPidARW";
            // 
            // lblPidD
            // 
            this.lblPidD.BackColor = System.Drawing.Color.White;
            this.lblPidD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidD, "lblPidD");
            this.lblPidD.Name = "lblPidD";
            // 
            // lblPidI
            // 
            this.lblPidI.BackColor = System.Drawing.Color.White;
            this.lblPidI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidI, "lblPidI");
            this.lblPidI.Name = "lblPidI";
            // 
            // lblPidP
            // 
            this.lblPidP.BackColor = System.Drawing.Color.White;
            this.lblPidP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidP, "lblPidP");
            this.lblPidP.Name = "lblPidP";
            // 
            // lblPidNo
            // 
            this.lblPidNo.BackColor = System.Drawing.Color.White;
            this.lblPidNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPidNo, "lblPidNo");
            this.lblPidNo.Name = "lblPidNo";
            // 
            // lblPidPbName
            // 
            resources.ApplyResources(this.lblPidPbName, "lblPidPbName");
            this.lblPidPbName.Name = "lblPidPbName";
            // 
            // lblPidARWName
            // 
            resources.ApplyResources(this.lblPidARWName, "lblPidARWName");
            this.lblPidARWName.Name = "lblPidARWName";
            // 
            // lblPidDName
            // 
            resources.ApplyResources(this.lblPidDName, "lblPidDName");
            this.lblPidDName.Name = "lblPidDName";
            // 
            // lblPidIName
            // 
            resources.ApplyResources(this.lblPidIName, "lblPidIName");
            this.lblPidIName.Name = "lblPidIName";
            // 
            // lblPidPName
            // 
            resources.ApplyResources(this.lblPidPName, "lblPidPName");
            this.lblPidPName.Name = "lblPidPName";
            // 
            // lblPidNoName
            // 
            resources.ApplyResources(this.lblPidNoName, "lblPidNoName");
            this.lblPidNoName.Name = "lblPidNoName";
            // 
            // grbWAIT
            // 
            this.grbWAIT.Controls.Add(this.lblWaitEffect);
            this.grbWAIT.Controls.Add(this.lblWaitEffectName);
            this.grbWAIT.Controls.Add(this.lblWaitNo);
            this.grbWAIT.Controls.Add(this.lblWaitNoName);
            this.grbWAIT.Controls.Add(this.lblWaitWAIT);
            this.grbWAIT.Controls.Add(this.lblWaitWAITName);
            resources.ApplyResources(this.grbWAIT, "grbWAIT");
            this.grbWAIT.Name = "grbWAIT";
            this.grbWAIT.TabStop = false;
            // 
            // lblWaitEffect
            // 
            this.lblWaitEffect.BackColor = System.Drawing.Color.White;
            this.lblWaitEffect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblWaitEffect, "lblWaitEffect");
            this.lblWaitEffect.Name = "lblWaitEffect";
            // 
            // lblWaitEffectName
            // 
            resources.ApplyResources(this.lblWaitEffectName, "lblWaitEffectName");
            this.lblWaitEffectName.Name = "lblWaitEffectName";
            // 
            // lblWaitNo
            // 
            this.lblWaitNo.BackColor = System.Drawing.Color.White;
            this.lblWaitNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblWaitNo, "lblWaitNo");
            this.lblWaitNo.Name = "lblWaitNo";
            // 
            // lblWaitNoName
            // 
            resources.ApplyResources(this.lblWaitNoName, "lblWaitNoName");
            this.lblWaitNoName.Name = "lblWaitNoName";
            // 
            // lblWaitWAIT
            // 
            this.lblWaitWAIT.BackColor = System.Drawing.Color.White;
            this.lblWaitWAIT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblWaitWAIT, "lblWaitWAIT");
            this.lblWaitWAIT.Name = "lblWaitWAIT";
            // 
            // lblWaitWAITName
            // 
            resources.ApplyResources(this.lblWaitWAITName, "lblWaitWAITName");
            this.lblWaitWAITName.Name = "lblWaitWAITName";
            // 
            // grbOUT
            // 
            this.grbOUT.Controls.Add(this.lblOutOLLB);
            this.grbOUT.Controls.Add(this.lblOutOLHB);
            this.grbOUT.Controls.Add(this.lblOutOLLBName);
            this.grbOUT.Controls.Add(this.lblOutOLHBName);
            this.grbOUT.Controls.Add(this.lblOutORAT);
            this.grbOUT.Controls.Add(this.lblOutOLL);
            this.grbOUT.Controls.Add(this.lblOutOLH);
            this.grbOUT.Controls.Add(this.lblOutORATName);
            this.grbOUT.Controls.Add(this.lblOutOLLName);
            this.grbOUT.Controls.Add(this.lblOutOLHName);
            resources.ApplyResources(this.grbOUT, "grbOUT");
            this.grbOUT.Name = "grbOUT";
            this.grbOUT.TabStop = false;
            // 
            // lblOutOLLB
            // 
            this.lblOutOLLB.BackColor = System.Drawing.Color.White;
            this.lblOutOLLB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutOLLB, "lblOutOLLB");
            this.lblOutOLLB.Name = "lblOutOLLB";
            // 
            // lblOutOLHB
            // 
            this.lblOutOLHB.BackColor = System.Drawing.Color.White;
            this.lblOutOLHB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutOLHB, "lblOutOLHB");
            this.lblOutOLHB.Name = "lblOutOLHB";
            // 
            // lblOutOLLBName
            // 
            resources.ApplyResources(this.lblOutOLLBName, "lblOutOLLBName");
            this.lblOutOLLBName.Name = "lblOutOLLBName";
            // 
            // lblOutOLHBName
            // 
            resources.ApplyResources(this.lblOutOLHBName, "lblOutOLHBName");
            this.lblOutOLHBName.Name = "lblOutOLHBName";
            // 
            // lblOutORAT
            // 
            this.lblOutORAT.BackColor = System.Drawing.Color.White;
            this.lblOutORAT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutORAT, "lblOutORAT");
            this.lblOutORAT.Name = "lblOutORAT";
            // 
            // lblOutOLL
            // 
            this.lblOutOLL.BackColor = System.Drawing.Color.White;
            this.lblOutOLL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutOLL, "lblOutOLL");
            this.lblOutOLL.Name = "lblOutOLL";
            // 
            // lblOutOLH
            // 
            this.lblOutOLH.BackColor = System.Drawing.Color.White;
            this.lblOutOLH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblOutOLH, "lblOutOLH");
            this.lblOutOLH.Name = "lblOutOLH";
            // 
            // lblOutORATName
            // 
            resources.ApplyResources(this.lblOutORATName, "lblOutORATName");
            this.lblOutORATName.Name = "lblOutORATName";
            // 
            // lblOutOLLName
            // 
            resources.ApplyResources(this.lblOutOLLName, "lblOutOLLName");
            this.lblOutOLLName.Name = "lblOutOLLName";
            // 
            // lblOutOLHName
            // 
            resources.ApplyResources(this.lblOutOLHName, "lblOutOLHName");
            this.lblOutOLHName.Name = "lblOutOLHName";
            // 
            // grbTime
            // 
            this.grbTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grbTime.Controls.Add(this.label29);
            this.grbTime.Controls.Add(this.label30);
            this.grbTime.Controls.Add(this.lblTimeST10);
            this.grbTime.Controls.Add(this.lblTimeST9);
            this.grbTime.Controls.Add(this.lblTimeST8);
            this.grbTime.Controls.Add(this.lblTimeST7);
            this.grbTime.Controls.Add(this.lblTimeST6);
            this.grbTime.Controls.Add(this.lblTimeST5);
            this.grbTime.Controls.Add(this.lblTimeST4);
            this.grbTime.Controls.Add(this.lblTimeST3);
            this.grbTime.Controls.Add(this.lblTimeST2);
            this.grbTime.Controls.Add(this.lblTimeST1);
            this.grbTime.Controls.Add(this.label32);
            this.grbTime.Controls.Add(this.label33);
            this.grbTime.Controls.Add(this.label34);
            this.grbTime.Controls.Add(this.label35);
            this.grbTime.Controls.Add(this.label36);
            this.grbTime.Controls.Add(this.label37);
            this.grbTime.Controls.Add(this.label38);
            this.grbTime.Controls.Add(this.label39);
            resources.ApplyResources(this.grbTime, "grbTime");
            this.grbTime.Name = "grbTime";
            this.grbTime.TabStop = false;
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // lblTimeST10
            // 
            this.lblTimeST10.BackColor = System.Drawing.Color.White;
            this.lblTimeST10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST10, "lblTimeST10");
            this.lblTimeST10.Name = "lblTimeST10";
            // 
            // lblTimeST9
            // 
            this.lblTimeST9.BackColor = System.Drawing.Color.White;
            this.lblTimeST9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST9, "lblTimeST9");
            this.lblTimeST9.Name = "lblTimeST9";
            // 
            // lblTimeST8
            // 
            this.lblTimeST8.BackColor = System.Drawing.Color.White;
            this.lblTimeST8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST8, "lblTimeST8");
            this.lblTimeST8.Name = "lblTimeST8";
            // 
            // lblTimeST7
            // 
            this.lblTimeST7.BackColor = System.Drawing.Color.White;
            this.lblTimeST7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST7, "lblTimeST7");
            this.lblTimeST7.Name = "lblTimeST7";
            // 
            // lblTimeST6
            // 
            this.lblTimeST6.BackColor = System.Drawing.Color.White;
            this.lblTimeST6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST6, "lblTimeST6");
            this.lblTimeST6.Name = "lblTimeST6";
            // 
            // lblTimeST5
            // 
            this.lblTimeST5.BackColor = System.Drawing.Color.White;
            this.lblTimeST5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST5, "lblTimeST5");
            this.lblTimeST5.Name = "lblTimeST5";
            // 
            // lblTimeST4
            // 
            this.lblTimeST4.BackColor = System.Drawing.Color.White;
            this.lblTimeST4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST4, "lblTimeST4");
            this.lblTimeST4.Name = "lblTimeST4";
            // 
            // lblTimeST3
            // 
            this.lblTimeST3.BackColor = System.Drawing.Color.White;
            this.lblTimeST3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST3, "lblTimeST3");
            this.lblTimeST3.Name = "lblTimeST3";
            // 
            // lblTimeST2
            // 
            this.lblTimeST2.BackColor = System.Drawing.Color.White;
            this.lblTimeST2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST2, "lblTimeST2");
            this.lblTimeST2.Name = "lblTimeST2";
            // 
            // lblTimeST1
            // 
            this.lblTimeST1.BackColor = System.Drawing.Color.White;
            this.lblTimeST1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTimeST1, "lblTimeST1");
            this.lblTimeST1.Name = "lblTimeST1";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // tabSingleChannel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Name = "tabSingleChannel";
            resources.ApplyResources(this, "$this");
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.grbMV1.ResumeLayout(false);
            this.grbMV1.PerformLayout();
            this.grbMV2.ResumeLayout(false);
            this.grbMV2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbTS.ResumeLayout(false);
            this.grbTS.PerformLayout();
            this.grbEVT.ResumeLayout(false);
            this.grbEVT.PerformLayout();
            this.grbPID.ResumeLayout(false);
            this.grbPID.PerformLayout();
            this.grbWAIT.ResumeLayout(false);
            this.grbWAIT.PerformLayout();
            this.grbOUT.ResumeLayout(false);
            this.grbOUT.PerformLayout();
            this.grbTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        #region 表示言語対応
        /// <summary>
        /// Replaces the designer texts from the resx with the language-dependent strings. It must
        /// run after InitializeComponent, because the labels exist only from then on.
        /// </summary>
        private void InitLang_tabSingleChannel()
        {

            //-------------------
            //表示言語切り替え対応
            //-------------------
            lblTime_Main.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_001_lblTime_Main;
            // Each text comes from the generated resources, which resolve against the current UI
            // culture when this runs during construction.
            OC_lblPTNName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_002_OC_lblPTNName;
            OC_lblSTEPName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_003_OC_lblSTEPName;
            lblErrDisp.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_004_lblErrDisp;
            lblPatternLinkN.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_005_lblPatternLinkN;
            lblPatternLinkV.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_006_lblPatternLinkV;
            // The button caption uses a resource entry whose name is not specific to this screen.
            btnOnlineOffline.Text = global::DRANEVO.Properties.Resources.Main_033_onlineoffline;
        }


        #endregion

        #region 各種イベント処理

        //画面貼り付けイベント
        public void InitializeProc(
           TaskMgr task
            )
        {
            // Must be the first call after construction: LoadProc, RefreshScreen and every handler
            // dereference _task without a null check, and only the Resize handler checks for null.
            _task = task;
            // _trsDlg needs the task, so it is created here; btnOnlineOffline_Click uses it, so
            // InitializeProc must run before that button is clicked.
            _trsDlg = new formSubDisp_TRS(_task);

        }
        /// <summary>
        /// Disposes the graph when the screen is torn down; nothing in this file should draw the
        /// graph after this call.
        /// </summary>
        public void EndProc()
        {
            //グラフコントロールのリソース開放
            if (_ucGraph != null) _ucGraph.Dispose();
        }

        /// <summary>
        /// 画面の初期表示処理
        /// </summary>
        public void LoadProc()
        {
            // 後の処理を切る
            this.SuspendLayout();

            #region グラフコントロール初期化
            // These graph settings are applied at load time; the font follows this control's font
            // family at a fixed 9 points.
            _ucGraph.Name = "uct";
            _ucGraph.TabIndex = 0;
            _ucGraph.Font = new System.Drawing.Font(this.Font.Name, 9.0F);
            _ucGraph.BackColor = System.Drawing.Color.Transparent;
            // pWidth and pSmooth set the graph's line width and anti-aliased drawing before the
            // first PaintImage.
            _ucGraph.pWidth = 2;
            _ucGraph.pSmooth = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            #endregion


            string key;
            short nRD;
            int nPtn, nStep;
            // Chooses the pattern and step the same way as the Resize handler, before the first
            // graph draw.
            int sEqNo = _task.OCK.MainSelectEqNo;

            // SetPatternNo starts from the selected pattern in key 119, even when a run is in
            // progress.
            _task.SetPatternNo = _task.DataRD[Common.GetDicKey(119, 0)];

            if (_task.Mon3_StateFlag.BitONCheck(4))
            {
                key = Common.GetDicKey(130, 0);
                nRD = _task.DataRD[key];
                // Same packing as in the Resize handler: 0x35 gives pattern 5 and step 3.
                nPtn = nRD & 0x0f;
                nStep = nRD & 0xf0;
                nStep = (int)_task.RollRight(nStep, 4);
            }
            else
            {
                key = Common.GetDicKey(119, 0);
                nPtn = _task.DataRD[key];
                nStep = 0;
            }

            // The graph is drawn before the sizes are saved, so the base layout is recorded with
            // the graph already in place.
            GraphParameterSet(nPtn, nStep, sEqNo);

            // The base layout is taken here, once, after InitializeComponent has applied the
            // designer sizes. Every later resize scales from it, so taking it again after a resize
            // would make the scaled layout the new base.
            SaveSizes();


            // ここで画面の表示を全て切り替えてから再描画する
            this.ResumeLayout();



            // Refresh repaints at once after ResumeLayout; the labels are still unfilled until the
            // first RefreshScreen.
            this.Refresh();
        }

        /// <summary>
        /// グラフにパネル値を設定
        /// </summary>
        /// <param name="nPtn"></param>
        /// <param name="nStep"></param>
        /// <param name="nEqNo"></param>
        private void GraphParameterSet(int nPtn, int nStep, int nEqNo)
        {
            // Slot 0 and slots 1 to 10 are always overwritten below, so their literal values never
            // reach PaintImage. Slots 11 to 16 stay 0.
            float[] pStart = { 0, 100f, 300f, 300f, 200f, 200f, -100f, -100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            // Both limit keys are read in column 0, so the scale does not change with the pattern.
            string keyGUp = Common.GetDicKey(87, 0);
            string keyGDn = Common.GetDicKey(88, 0);

            // Keys 87 and 88 give the two graph limits, and the larger one always becomes UpScale,
            // so UpScale is never below DnScale. With 50 and 400, UpScale is 400 and DnScale is
            // 50. Equal limits take the else branch and both scales get the same value.
            float rStart0 = _task.DataRD[keyGUp];
            // DataRD values also fit a short (they are stored into nRD elsewhere), so the float
            // holds them exactly.
            float rMax = _task.DataRD[keyGDn];
            if (rStart0 > rMax)
            {
                _ucGraph.UpScale = rStart0;
                _ucGraph.DnScale = rMax;
            }
            else
            {
                _ucGraph.UpScale = rMax;
                _ucGraph.DnScale = rStart0;
            }

            string key;

            // Key 112 in column 0 supplies the value before step 1, shared by all patterns.
            key = Common.GetDicKey(112, 0);

            // Slot 0 comes from key 112 in column 0, so it is the same for every pattern.
            pStart[0] = _task.DataRD[key];
            // Each step owns three consecutive codes per pattern, and the first of each triple
            // feeds the graph. Step 1 reads code 1, step 2 code 4, and step 10 code 28 (1 + 9 *
            // 3). The column is nPtn - 1, so nPtn is 1-based and pattern 1 reads column 0.
            for (int i = 1; i <= 10; i++)
            {
                ushort index = (ushort)(1 + (i - 1) * 3);
                key = Common.GetDicKey(index, nPtn - 1);
                // For pattern 2 and step 4 this reads code 10 in column 1.
                pStart[i] = _task.DataRD[key];
            }

            // Called after both scales are set and the values are filled, and before PaintImage.
            _ucGraph.ZikuReCal();

            // firstSTEP and lastSTEP never hold together, because lastSTEP is set only when not
            // running and the end bit (32) is on.
            bool firstSTEP = false;
            if (_task.Mon3_StateFlag.BitONCheck(4)) // RUN状態の場合
            {
                // The two flags are passed to PaintImage next to the step index; their drawing
                // effect lives in the graph control.
                firstSTEP = true;
            }
            bool lastSTEP = false;
            if (!firstSTEP && _task.Mon3_StateFlag.BitONCheck(32))  // ENDP状態
            {
                lastSTEP = true;
            }

            // While running, steps 1 to 10 are passed as 0 to 9. A running step of 0 and every
            // stopped call (where nStep is 0) pass nStep unchanged.
            if ((_task.Mon3_StateFlag.BitONCheck(4)) && (nStep > 0)) //STEP=0はRUN状態、且つSTEP1~10はRUN状態
            {
                // For a running step 3, PaintImage receives index 2.
                _ucGraph.PaintImage(pStart, nStep - 1, firstSTEP, lastSTEP);
            }
            else
            {
                // While stopped, nStep is 0 from every caller, so index 0 is passed.
                _ucGraph.PaintImage(pStart, nStep, firstSTEP, lastSTEP);
            }

        }

        /// <summary>
        /// 各コントロールのサイズを保存
        /// </summary>
        /// <remarks>
        /// 各コントロールのサイズを保存します
        /// </remarks>
        private void SaveSizes()
        {
            // These are the divisors for every later scale factor.
            _uctWidth = this.Width;
            // Read from the current size, so LoadProc must run after the control has its designed
            // size.
            _uctHeight = this.Height;
            #region リソース取得
            // There is one list per nesting depth. Only three depths are recorded, and the
            // children of UserControls such as _ucGraph are not recorded.
            _uctF0 = new List<ControlPositionType>();
            // New lists are created on each call, so calling SaveSizes again throws away the old
            // base.
            _uctF1 = new List<ControlPositionType>();
            _uctF2 = new List<ControlPositionType>();

            //1層目
            foreach (System.Windows.Forms.Control cc0 in this.Controls)
            {

                // Each entry supplies Left, Top, Width, Height and the font name, size and style
                // that ResizeControls scales; entries are found again with SearchCtrlIndex, not by
                // position.
                _uctF0.Add(Common.CreateControlPos(cc0));

                if ((cc0 is System.Windows.Forms.UserControl) == false)
                {
                    if (cc0.HasChildren == true)
                    {
                        //2層目
                        foreach (System.Windows.Forms.Control cc1 in cc0.Controls)
                        {

                            // This depth holds the children of groupBox9, groupBox7 and groupBox8:
                            // their buttons and labels, the inner group boxes and the graph
                            // control.
                            _uctF1.Add(Common.CreateControlPos(cc1));

                            if ((cc1 is System.Windows.Forms.UserControl) == false)
                            {
                                if (cc1.HasChildren == true)
                                {

                                    //3層目
                                    foreach (System.Windows.Forms.Control cc2 in cc1.Controls)
                                    {
                                        // This depth holds the labels, buttons and progress bars
                                        // inside groupBox2, groupBox1, the MV groups and the six
                                        // tab panels. The designer layout has nothing deeper.
                                        _uctF2.Add(Common.CreateControlPos(cc2));
                                    }
                                }

                            }
                        }
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <remarks>
        /// 各コントロールのサイズを変更します
        /// </remarks>
        private void ResizeControls()
        {
            // x_p and y_p are the current size divided by the saved base size.
            float x_p = 0;
            float y_p = 0;

            int i = 0;
            int j = 0;
            int k = 0;

            //移動と文字サイズ変更を行う

            x_p = this.Width / _uctWidth;
            // Width and height scale separately. For a base of 800x600 now at 1000x600, x_p is
            // 1.25 and y_p is 1.0.
            y_p = this.Height / _uctHeight;

            //========================================
            //移動と文字サイズ変更を行う当て一層目
            //==========================================
            this.SuspendLayout();

            // Walks the same three depths as SaveSizes. Any control found in the saved lists is
            // moved and refitted from its saved base.
            foreach (System.Windows.Forms.Control ctl0 in this.Controls)
            {

                // Controls that SaveSizes did not record get a negative index and are left as they
                // are.
                i = Common.SearchCtrlIndex(ctl0, _uctF0);
                if (i < 0)
                {
                    continue;//コントロールが見つからない場合　開発者の作業ミス
                }
                else
                {
                    // Positions come from the saved base, not the current values, so repeated
                    // resizes do not add up rounding. The cast truncates: 0.9 times 105 gives 94.
                    ctl0.Left = (int)(x_p * _uctF0[i].Left);
                    ctl0.Top = (int)(y_p * _uctF0[i].Top);

                    // Width scales only with x_p and height only with y_p, so a wide window
                    // stretches controls without making them taller.
                    int width = (int)(x_p * _uctF0[i].Width);
                    int height = (int)(y_p * _uctF0[i].Height);
                    ctl0.Size = new System.Drawing.Size(width, height);

                    // Font rules at the top level: the size scales by the smaller factor and is
                    // truncated. lblPV and lblSV are held at 25, a font that started below 16
                    // never goes above 16, and nothing goes below 9. For example, base 12 at
                    // factor 2.0 gives 24, held to 16; base 8 at factor 1.0 gives 8, raised to 9.
                    int nSize = 10;
                    nSize = (int)(_uctF0[i].FontSize * Math.Min(x_p, y_p));

                    if (nSize > 25)//大きさの限界設定
                    {
                        if (ctl0.Name == "lblPV" || ctl0.Name == "lblSV")
                        {
                            nSize = 25;
                        }

                    }
                    if (_uctF0[i].FontSize < 16 && nSize > 16)
                    {
                        nSize = 16;
                    }
                    if (nSize < 9)//小ささの限界設定
                    {
                        nSize = 9;
                    }

                    // The new font keeps the saved family and style; only the size changes.
                    Font SetFont = new Font(_uctF0[i].FontName, (float)nSize, _uctF0[i].FontStyle);

                    ctl0.Font = SetFont;//フォントサイズを設定する


                    #region ラベルのみ　右揃えの処理

                    // The right-edge rule applies only to borderless labels; boxed value labels
                    // keep their scaled Left.
                    if (ctl0 is System.Windows.Forms.Label)
                    {
                        Label l0 = ctl0 as System.Windows.Forms.Label;

                        if (l0.BorderStyle == System.Windows.Forms.BorderStyle.None)
                        {
                            if (l0.TextAlign == ContentAlignment.BottomRight || l0.TextAlign == ContentAlignment.MiddleRight || l0.TextAlign == ContentAlignment.TopRight)
                            {
                                // A borderless right-aligned label can change width with its new
                                // font, so it is placed from the scaled right edge to keep that
                                // edge fixed. A saved Left of 100 and Width of 50 with x_p 1.2 put
                                // the edge at 180, and a label now 40 wide gets Left 140.
                                int new_left;
                                new_left = (int)(x_p * (_uctF0[i].Left + _uctF0[i].Width));
                                new_left -= l0.Width;
                                l0.Left = new_left;
                            }
                        }

                    }

                    #endregion
                }


                //2層目
                #region ある2層目のコントロールなら　子コントロールの処理
                if (ctl0.HasChildren == true)
                {
                    // Children are visited even when the parent itself was not found in the
                    // first-depth list.
                    foreach (System.Windows.Forms.Control ctl1 in ctl0.Controls)
                    {

                        // Controls missing from the second-level list are left as they are.
                        j = Common.SearchCtrlIndex(ctl1, _uctF1);
                        if (j < 0)
                        {
                            continue;//コントロールが見つからない場合　開発者の作業ミス
                        }
                        else
                        {
                            //文字、枠サイズ変更
                            ctl1.Left = (int)(x_p * _uctF1[j].Left);
                            // Same scaling as the top depth, from the second-depth entry.
                            ctl1.Top = (int)(y_p * _uctF1[j].Top);
                            int width = (int)(x_p * _uctF1[j].Width);
                            int height = (int)(y_p * _uctF1[j].Height);
                            ctl1.Size = new System.Drawing.Size(width, height);

                            // The rules are the same one level down, except that the 16 limit
                            // covers fonts that started below 17. A 16-point font therefore cannot
                            // grow here, while at the top level it can.
                            int nSize2 = 10;
                            // Same smaller-factor rule as the top depth: base 9 at factors 1.2 and
                            // 0.8 gives 7.2, truncated to 7 and then raised to 9.
                            nSize2 = (int)(_uctF1[j].FontSize * Math.Min(x_p, y_p));
                            if (nSize2 > 25)//大きさの限界設定
                            {
                                if (ctl1.Name == "lblPV" || ctl1.Name == "lblSV")
                                {
                                    nSize2 = 25;
                                }
                            }
                            if (_uctF1[j].FontSize < 17 && nSize2 > 16)
                            {
                                nSize2 = 16;
                            }
                            if (nSize2 < 9)//小ささの限界設定
                            {
                                nSize2 = 9;
                            }

                            // Family and style again come from the saved entry.
                            Font SetFont2 = new Font(_uctF1[j].FontName, (float)(nSize2), _uctF1[j].FontStyle);

                            ctl1.Font = SetFont2;
                            #region ラベルのみ　右揃えの処理

                            if (ctl1 is System.Windows.Forms.Label)//ラベルのみ処理
                            {

                                Label l1 = ctl1 as System.Windows.Forms.Label;
                                // Boxed labels such as the value fields keep their scaled Left and
                                // are not realigned.
                                if (l1.BorderStyle == System.Windows.Forms.BorderStyle.None)
                                {
                                    if (l1.TextAlign == ContentAlignment.BottomRight || l1.TextAlign == ContentAlignment.MiddleRight || l1.TextAlign == ContentAlignment.TopRight)
                                    {
                                        // The scaled right edge is kept fixed, as at the top
                                        // level.
                                        int new_left2;
                                        new_left2 = (int)(x_p * (_uctF1[j].Left + _uctF1[j].Width));
                                        new_left2 -= l1.Width;
                                        l1.Left = new_left2;
                                    }
                                }
                            }

                            #endregion
                        }

                        //3層目
                        #region ある3層目のコントロールなら　子コントロールの処理
                        if (ctl1.HasChildren == true)
                        {
                            // The third depth holds the readouts and lamps, so lblPV and lblSV are
                            // handled here.
                            foreach (System.Windows.Forms.Control ctl2 in ctl1.Controls)
                            {
                                // Controls missing from the third-level list are left as they are.
                                k = Common.SearchCtrlIndex(ctl2, _uctF2);
                                if (k < 0)
                                {
                                    continue;//コントロールが見つからない場合　開発者の作業ミス
                                }
                                else
                                {
                                    ctl2.Left = (int)(x_p * _uctF2[k].Left);
                                    ctl2.Top = (int)(y_p * _uctF2[k].Top);

                                    // Width and height again scale separately from the saved base.
                                    int width = (int)(x_p * _uctF2[k].Width);
                                    int height = (int)(y_p * _uctF2[k].Height);
                                    ctl2.Size = new System.Drawing.Size(width, height);

                                    // lblPV and lblSV sit at this third level, inside groupBox1
                                    // within groupBox7, so this is where their 25-point hold
                                    // applies. Base 20 at factor 1.5 gives 30, which is held to 25
                                    // for them, while any other 20-point label reaches 30.
                                    int nSize3 = 10;
                                    nSize3 = (int)(_uctF2[k].FontSize * Math.Min(x_p, y_p));
                                    if (nSize3 > 25)//大きさの限界設定
                                    {
                                        if (ctl2.Name == "lblPV" || ctl2.Name == "lblSV")
                                        {
                                            nSize3 = 25;
                                        }
                                    }
                                    if (_uctF2[k].FontSize < 17 && nSize3 > 16)
                                    {
                                        nSize3 = 16;
                                    }
                                    if (nSize3 < 9)//小ささの限界設定
                                    {
                                        nSize3 = 9;
                                    }

                                    // The saved family and style are kept at this depth too.
                                    Font SetFont3 = new Font(_uctF2[k].FontName, (float)(nSize3), _uctF2[k].FontStyle);

                                    ctl2.Font = SetFont3;
                                    #region ラベルのみ　右揃えの処理

                                    if (ctl2 is System.Windows.Forms.Label)
                                    {
                                        Label l2 = ctl2 as System.Windows.Forms.Label;
                                        // Same right-edge rule for borderless right-aligned labels
                                        // at the third depth.
                                        if (l2.BorderStyle == System.Windows.Forms.BorderStyle.None)
                                        {
                                            if (l2.TextAlign == ContentAlignment.BottomRight || l2.TextAlign == ContentAlignment.MiddleRight || l2.TextAlign == ContentAlignment.TopRight)
                                            {
                                                // The scaled right edge is kept fixed, as at the top
                                                // level.
                                                int new_left3;
                                                new_left3 = (int)(x_p * (_uctF2[k].Left + _uctF2[k].Width));
                                                new_left3 -= l2.Width;
                                                l2.Left = new_left3;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion
                    }

                }
                #endregion
            }
            // One layout pass runs after every control has been placed.
            this.ResumeLayout();
        }

        /// <summary>
        /// データ更新→画面表示
        /// </summary>
        public void RefreshScreen()
        {

            // ConnectNo is read here, while the display methods use MainSelectEqNo.
            int sEqNo = _task.OCK.ConnectNo;


            // Key 125 is the code whose emptiness marks lost communication; the going-offline
            // branch reuses the variable.
            string key = Common.GetDicKey(125, 0);

            #region オフライン固定処理準備
            // The two transitional states are finished here: each is turned into _Online or
            // _Offline in one call. The screen is drawn normally from the following call onward.
            switch (_task.OnlineStat)
            {
                // Offline: the screen is redrawn on every call from whatever DataRD holds.
                case OnlineStatus._Offline:
                    #region オフライン設定
                    // Offline mode keeps drawing from DataRD as it stands, with the error banner
                    // hidden.
                    if (_task._graphSystemInfor.Online) _task._graphSystemInfor.Online = false;
                    // MoziShow runs first so the controls StatusShow colours already have their
                    // final visibility.
                    MoziShow();//RGBランプ
                    StatusShow();
                    if (lblErrDisp.Visible == true)
                    {
                        lblErrDisp.Visible = false;
                    }

                    #endregion
                    // The error banner cannot appear while offline, because only the online branch
                    // shows it.
                    break;


                // Online: either communication is lost and the banner logic runs, or it is fine
                // and the screen is redrawn.
                case OnlineStatus._Online:
                    #region オンライン設定
                    // Key 125 is the code the PV display reads. No value there, or a closed port,
                    // is treated as lost communication.
                    if (_task.DataEmpty[key] || !(_task.ComPortOpen))
                    {
                        //再送信中でなければ
                        if (lblErrDisp.Visible == false)
                        {
                            // Showing the banner arms the once-only logic: the recovery branch
                            // below re-enables the groups only while the banner is still visible.
                            lblErrDisp.Visible = true;

                            // Both group boxes and the pattern label are disabled so no setting
                            // can be changed while data is missing.
                            groupBox7.Enabled = false;
                            groupBox8.Enabled = false;
                            // lblPTN sits in groupBox9, which stays enabled, so it is disabled on
                            // its own.
                            lblPTN.Enabled = false;

                            //通信停止かつ再送していないならばキャッシュを表示しない

                            if (_task.ReadStat == false)
                            {
                                // This runs once per error because it sits inside the
                                // first-appearance check. While ReadStat is true, the cached
                                // values stay and nothing is redrawn.
                                _task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                                // After this draw the banner is already visible, so later
                                // refreshes with communication still lost do nothing and the
                                // screen keeps this picture.
                                MoziShow();//RGBランプ
                                StatusShow();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Communication is back. The banner is cleared and the groups re-enabled
                        // once, on the refresh where the banner was still showing; later refreshes
                        // only redraw.
                        if (lblErrDisp.Visible == true)
                        {
                            // Recovery undoes exactly the three changes made when the error
                            // appeared.
                            lblErrDisp.Visible = false;

                            groupBox7.Enabled = true;
                            groupBox8.Enabled = true;
                            lblPTN.Enabled = true;
                        }
                        // Every refresh with good data redraws the whole screen.
                        MoziShow();//RGBランプ
                        StatusShow();
                        return;
                    }

                    #endregion
                    // Reached only when communication is lost; nothing is redrawn in that case.
                    break;

                // Offline to online: reading is started and the state settles in a single call.
                case OnlineStatus._OfflineToOnlineDuring:
                    // Reading starts before the state becomes _Online, and this call returns
                    // without drawing. The first online redraw happens on the next refresh.
                    _task.ThreadRegularReadingStart();
                    // Setting _Online here makes the next call take the online branch.
                    _task.OnlineStat = OnlineStatus._Online;

                    // The graph system info flag follows OnlineStat in every branch that changes
                    // it.
                    if (!_task._graphSystemInfor.Online) _task._graphSystemInfor.Online = true;


                    // The groups are re-enabled here because the going-offline branch left them
                    // disabled.
                    groupBox7.Enabled = true;
                    groupBox8.Enabled = true;
                    lblPTN.Enabled = true;
                    // Returns without drawing, so the first online picture waits for the next
                    // call.
                    return;


                // Online to offline: reading stops and the state settles to _Offline in a single
                // call.
                case OnlineStatus._OnlinetoOfflineDuring:
                    // Both state words are zeroed after reading ends. This makes RUN, AT, HOLD,
                    // WAIT, the end bit and every Mon1 lamp read as off on the offline screen, and
                    // the tab returns to TIME.
                    _task.ThreadRegularReadingEnd();
                    // Setting _Offline here makes the next call take the offline branch and draw
                    // the offline screen.
                    _task.OnlineStat = OnlineStatus._Offline;

                    if (_task._graphSystemInfor.Online) _task._graphSystemInfor.Online = false;

                    key = Common.GetDicKey(135, 0);

                    // Mon1 holds the lamp bits; zeroing it turns every lamp white on the next
                    // draw.
                    _task.Mon1_StateFlag.IntData = 0;

                    key = Common.GetDicKey(136, 0);

                    _task.Mon3_StateFlag.IntData = 0;
                    // Resetting displayFlag makes TIME the selected tab when a run is next seen.
                    displayFlag = 0;
                    groupBox7.Enabled = false;
                    groupBox8.Enabled = false;
                    // lblPTN is enabled here, but StatusShow disables it again on every refresh
                    // while OnlineStat is _Offline.
                    lblPTN.Enabled = true;
                    // No redraw is done here; the next call draws with the zeroed state words.
                    break;
            }
            #endregion


        }

        /// <summary>
        /// ランプ・画面表示切り替え
        /// </summary>
        /// <remarks>
        /// ランプ・画面表示を切り替えます
        /// </remarks>
        private void MoziShow()
        {
            // Decides which lamps, bars and buttons exist, from A1Flag, A2Flag and the run state.
            // Both callers run it before StatusShow, which then colours and fills them.
            int sEqNo = _task.OCK.MainSelectEqNo;

            // The device number is read but only the task's flags and DataRD decide what appears.
            string key;

            #region 転送・リニアライズ用



            // EVT1 is always shown, because it has no enable bit in A1Flag.
            lblEVT1.Visible = true;

            bool bTr;
            // The EVT2 and EVT3 lamps appear only when A1Flag enables the event (bits 2 and 4) and
            // its type code (95 or 100) is nonzero. EVT1 is always shown.
            if (_task.A1Flag.BitOFFCheck(2))
            {
                bTr = false;
            }
            else
            {
                key = Common.GetDicKey(95, 0);
                short nRD = _task.DataRD[key];
                if (nRD == (short)0)
                {
                    bTr = false;
                }
                else
                {
                    bTr = true;
                }
            }
            // bTr is set in both branches, so its value for EVT2 never leaks into EVT3.
            lblEVT2.Visible = bTr;

            if (_task.A1Flag.BitOFFCheck(4))
            {
                bTr = false;
            }
            else
            {
                key = Common.GetDicKey(100, 0);
                short nRD = _task.DataRD[key];
                if (nRD == (short)0)
                {
                    bTr = false;
                }
                else
                {
                    bTr = true;
                }
            }
            // EVT3 follows the same rule as EVT2, with bit 4 and code 100.
            lblEVT3.Visible = bTr;

            #endregion



            // The LP lamp is always shown; StatusShow colours it from Mon1 bit 64.
            lblLP.Visible = true;



            #region HBランプ表示

            // The HB lamp is hidden when A1Flag bit 16 is off or A2Flag bit 16 is on. StatusShow
            // applies the same test to its colour.
            if ((_task.A1Flag.BitOFFCheck(16)) || (_task.A2Flag.BitONCheck(16)))//比較CT
            {
                // StatusShow keeps a hidden HB lamp white, so it shows no stale red when it
                // reappears.
                lblHB.Visible = false;
            }
            else
            {
                // When the lamp exists, its colour comes from Mon1 bit 512 in StatusShow.
                lblHB.Visible = true;//HB

            }
            #endregion
            #region MV1レンジ表示
            // The bars count in tenths of a percent from 0. The -5% to 105% range is 110.0 points
            // wide, hence Maximum 1100. StatusShow adds 50 to the raw value, so -5.0% sits at 0
            // and 105.0% at 1100.
            if ((_task.A2Flag.BitOFFCheck(8)) && (_task.A2Flag.BitONCheck(16)))
            {
                // -5%～105%
                lblPrgBar1_0.Text = "-5.0";
                // The scale texts are fixed literals and change only with the range choice.
                lblPrgBar1_100.Text = "105.0";
                prgMV1.Minimum = 0;	//20100302 追加 VC 対応
                // StatusShow sets the same range again before it assigns Value, so the order of
                // the two methods does not matter for the bar.
                prgMV1.Maximum = 1100;
            }
            else
            {
                // 0%～100%
                lblPrgBar1_0.Text = "0.0";
                lblPrgBar1_100.Text = "100.0";
                prgMV1.Minimum = 0;	//20100302 追加 VC 対応
                prgMV1.Maximum = 1000;
            }
            #endregion

            // The packed value from key 130 is unpacked exactly as in the Resize handler.
            int sEndPT, sSTEP;  //ゾーン番号
            // _bEndPT is updated only while running. When stopped, the pattern is read but not
            // stored.
            if (_task.Mon3_StateFlag.BitONCheck(4)) // RUN状態の場合
            {
                key = Common.GetDicKey(130, 0);
                short nRD = _task.DataRD[key];
                // Same packing as in the Resize handler: 0x35 gives pattern 5 and step 3.
                sEndPT = nRD & 0x0f;
                sSTEP = nRD & 0xf0;
                sSTEP = (int)_task.RollRight(sSTEP, 4);

                // StatusShow's running branch writes the same value to _bEndPT again.
                _task._bEndPT = sEndPT;
            }
            else
            {
                // While stopped the pattern is still unpacked from key 130, but it is not stored.
                key = Common.GetDicKey(130, 0);
                short nRD = _task.DataRD[key];
                sEndPT = nRD & 0x0f;
                sSTEP = 0;
            }

            #region MV2L
            // A1Flag bit 128 also shows the PB row on the PID tab and the OLHB and OLLB rows on
            // the OUT tab.
            if (_task.A1Flag.BitONCheck(128))
            {
                // The MV2 group and its lamp appear and disappear together.
                grbMV2.Visible = true;
                lblMV2L.Visible = true;

                // MV2 uses A2Flag bits 32 and 64 the same way MV1 uses bits 8 and 16: the extended
                // range needs the first bit off and the second on.
                if ((_task.A2Flag.BitOFFCheck(32)) && (_task.A2Flag.BitONCheck(64)))
                {
                    // -5%～105%
                    lblPrgBar2_0.Text = "-5.0";
                    lblPrgBar2_100.Text = "105.0";
                    prgMV2.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV2.Maximum = 1100;
                }
                else
                {
                    // 0%～100%
                    lblPrgBar2_0.Text = "0.0";
                    lblPrgBar2_100.Text = "100.0";
                    prgMV2.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV2.Maximum = 1000;
                }
            }
            else
            {
                // With MV2 hidden, StatusShow still sets its range and value, but nothing is seen.
                lblMV2L.Visible = false;
                grbMV2.Visible = false;
            }



            #endregion

            #region ボタン表示

            //ボタン
            if (_task.Mon3_StateFlag.BitONCheck(4)) // RUN状態の場合
            {
                // ADV, AT and HOLD are shown only while running.
                btnADV.Visible = true;
                btnAT.Visible = true;
                btnHOLD.Visible = true;
            }
            else
            {
                // While stopped the three buttons are hidden, but their Enabled values below are
                // still set.
                btnADV.Visible = false;
                btnAT.Visible = false;
                btnHOLD.Visible = false;
            }

            #endregion
            #region ボタンの画面転送は最初の一回、以降は基本的にはグレー化しない

            // RUN, STOP, AT and HOLD are re-enabled on every refresh, so nothing in this file
            // keeps them disabled from one refresh to the next.
            btnRUN.Enabled = true;    // RUNボタン	
            btnSTOP.Enabled = true;   // STOPボタン
            btnAT.Enabled = true;     // ATボタン
            btnHOLD.Enabled = true;   // HOLDボタン

            // Mon3 bit 2 is the auto-tune bit in StatusShow, so ADV is disabled while auto-tune
            // runs.
            if (_task.Mon3_StateFlag.BitONCheck(2)) // ADVボタン
            {
                btnADV.Enabled = false;
            }
            else
            {
                // ADV is re-enabled on every refresh where auto-tune is off, including while
                // stopped, when the button is hidden anyway.
                btnADV.Enabled = true; //STOP状態で　点灯されていると点灯解除にできない「可読性２６バグ」
            }

            #endregion
        }

        /// <summary>
        /// 状態表示
        /// </summary>
        /// <remarks>
        /// 状態を表示します
        /// </remarks>
        private void StatusShow()
        {

            // The selected device number is passed to GraphParameterSet and GetPTNLinkString.
            int nEqNo = _task.OCK.MainSelectEqNo;

            try
            {
                // debugNo records the last section reached, and the catch prints it right after
                // the exception text.
                debugNo = 1;
                string key;
                ushort index;
                short nRD;

                Color cColor;


                // bRun and bAT come from Mon3 bits 4 and 2 and steer the rest of this method;
                // GraphParameterSet reads bit 4 again on its own.
                bool bRun;
                if (_task.Mon3_StateFlag.BitONCheck(4))// RUN状態の場合
                {
                    bRun = true;
                }
                else
                {
                    bRun = false;
                }


                bool bAT;
                if (_task.Mon3_StateFlag.BitONCheck(2))// AT実行中
                {
                    bAT = true;
                }
                else
                {
                    bAT = false;
                }






                debugNo = 2;
                //PVの単位をレンジより作る
                index = 125;
                key = Common.GetDicKey(index, 0);
                // MakeUnit derives the unit text from code 125; the SV readout and the chart reuse
                // this text.
                lblPVTani.Text = _task.MakeUnit(index);

                // Mon1 bits 256 and 128 are input errors that replace the PV number with a fixed
                // text.
                if (_task.OnlineStat == OnlineStatus._Online)//オンライン
                {
                    //RGB入力異常
                    if (_task.Mon1_StateFlag.BitONCheck(256)) // RGB_D
                    {
                        // RGB_D is tested first, so it takes precedence when both input errors are
                        // set. When not online, the PV is blanked rather than shown from cache.
                        lblPV.Text = "----D";
                    }
                    else if (_task.Mon1_StateFlag.BitONCheck(128)) // RGB_U
                    {
                        lblPV.Text = "----U";
                    }
                    else
                    {
                        // MakeText(code, column, 0) is the formatter used for every value on this
                        // screen; its first two arguments are the same code and column that
                        // GetDicKey takes.
                        lblPV.Text = _task.MakeText(index, 0, 0);
                    }
                }
                else
                {
                    // Outside the settled online state, including both transitional states, the PV
                    // is blank.
                    lblPV.Text = "";
                }

                debugNo = 3;
                //SVの単位はPVの単位と同じ
                lblSVTani.Text = lblPVTani.Text;//temp

                if (bRun)
                {
                    // Blink is switched off on every running refresh, so a P.END blink left over
                    // from the stopped state ends when a run starts.
                    lblSV.Text = _task.MakeText(128, 0, 0);
                    // The blink-off colour is set to green before the blink is stopped, so the
                    // text settles in green.
                    lblSV.BlinkOffForeColor = System.Drawing.Color.Green;
                    lblSV.Blink(false);
                }
                else
                {
                    //STOP状態で、温度制御終了のブリンク表示を行う
                    if (bRun == false && _task.Mon3_StateFlag.BitONCheck(32) && _task.Mon3_StateFlag.BitOFFCheck(16))//P.END==1
                    {
                        // P.END blinks only when stopped with the end bit (32) on and WAIT (bit
                        // 16) off. With the constructor colours, the text alternates between green
                        // and white on a white ground, so it flashes.
                        lblSV.BlinkOffForeColor = System.Drawing.Color.Green;
                        // P.END is a literal, not a resource string, so it does not change with
                        // the display language.
                        lblSV.Text = "P.END";//リソース
                        lblSV.Blink(true);
                    }
                    else
                    {
                        // Stopped without the end condition, the SV is blank and not blinking.
                        lblSV.Text = "";
                        lblSV.Blink(false);
                    }

                }


                debugNo = 4;
                //TIMEの単位をレンジより作る
                //時の場合
                switch (_task.DataRD[Common.GetDicKey(110, 0)])
                {
                    // Key 110 selects hours (0) or minutes (1). Any other value leaves the unit
                    // text from the previous refresh.
                    case 0: // 時
                        // tani013 and tani014 are the hour and minute unit resources; the TIME and
                        // TS captions reuse this choice.
                        lblTimeTani.Text = global::DRANEVO.Properties.Resources.tani013;
                        break;
                    case 1: // 分
                        lblTimeTani.Text = global::DRANEVO.Properties.Resources.tani014;
                        break;
                }

                if (bRun)
                {
                    // Code 129 gives the time readout, which is blank while stopped.
                    lblTime.Text = _task.MakeText(129, (int)0, 0);
                }
                else
                {
                    lblTime.Text = "";
                }

                //オンライン時の枠の色
                debugNo = 5;
                if (_task.OnlineStat == OnlineStatus._Online)//オンライン
                {
                    // Sky blue marks online on the online/offline button; it is transparent in
                    // every other state.
                    cColor = System.Drawing.Color.SkyBlue;
                }
                else
                {
                    cColor = System.Drawing.Color.Transparent;
                }

                // The colour is repainted on every refresh, so it follows OnlineStat changes.
                btnOnlineOffline.BackColor = cColor;

                //運転の枠の色
                if (bRun)
                {
                    cColor = System.Drawing.Color.LightGreen;
                }
                else
                {
                    cColor = System.Drawing.Color.Transparent;
                }

                // RUN is light green while running and transparent otherwise.
                btnRUN.BackColor = cColor;

                //ゾーン切り替え
                if (bRun == true || _task.OnlineStat == OnlineStatus._Offline)
                {
                    // The pattern can be changed only while stopped with OnlineStat other than
                    // _Offline, so the transitional states also leave it enabled.
                    lblPTN.Enabled = false;//ゾーン切り替え不可
                }
                else
                {
                    // Stopped and online (or in a transitional state), the pattern label can be
                    // clicked to choose a pattern.
                    lblPTN.Enabled = true;//ゾーン切り替え可
                }

                //ATの動作中は必ずATを点滅する
                if (bAT)
                {
                    // _bATFlag1 and _bHOLDFlag make Blink(true) run once per start instead of on
                    // every refresh. When one button starts while the other is already blinking,
                    // the other is switched off and on at the same moment. Both then begin their
                    // 800 ms cycle from the constructor together.
                    if (!(_task._bATFlag1))
                    {
                        btnAT.Blink(true);

                        if (_task.Mon3_StateFlag.BitONCheck(8))
                        {
                            btnHOLD.Blink(false);
                            btnHOLD.Blink(true);
                        }
                        _task._bATFlag1 = true;
                    }

                }
                else
                {
                    // ここで消灯させる
                    btnAT.Blink(false);
                    // Clearing _bATFlag1 when auto-tune is off lets the next start blink again.
                    _task._bATFlag1 = false;
                }

                if (_task.Mon3_StateFlag.BitONCheck(8))
                {
                    if (!(_task._bHOLDFlag))
                    {
                        // HOLD uses the same once-per-start rule, with _bHOLDFlag as its marker.
                        btnHOLD.Blink(true);

                        if (bAT)
                        {
                            btnAT.Blink(false);
                            btnAT.Blink(true);
                        }
                        _task._bHOLDFlag = true;
                    }
                }
                else
                {
                    // ここで消灯させる
                    btnHOLD.Blink(false);
                    // Clearing _bHOLDFlag when HOLD is off lets the next HOLD blink again.
                    _task._bHOLDFlag = false;
                }

                //パターンNo
                debugNo = 6;
                // nPtn and nStep chosen here feed the labels, the graph and the link text below.
                int nPtn, nStep;
                // RUN状態の場合
                if (bRun)
                {
                    key = Common.GetDicKey(130, 0);
                    nRD = _task.DataRD[key];
                    // Same packing as in the Resize handler: 0x35 gives pattern 5 and step 3.
                    nPtn = nRD & 0x0f;
                    nStep = nRD & 0xf0;
                    nStep = (int)_task.RollRight(nStep, 4);
                    // While running, the labels show the packed pattern and step as read,
                    // including 0; no 0-to-1 correction is applied.
                    lblPTN.Text = nPtn.ToString();
                    lblSTEP.Text = nStep.ToString();
                    // _bEndPT gets the same value MoziShow stored earlier in this refresh.
                    _task._bEndPT = nPtn;
                }
                else
                {
                    //PCBよりリンク機能がある
                    if (_task.A1Flag.BitONCheck(1))
                    {
                        //A1_LDPCHG_EN=1（リンク機能を使用する）&& P_LZLNK_DI!=0（リンク機能が作動）
                        if ((_task.DataRD[Common.GetDicKey(105, 0)] == 1)
                            || (_task.DataRD[Common.GetDicKey(106, 0)] == 1))
                        {
                            //リンク中
                            key = Common.GetDicKey(132, 0);
                            // With the link active, a linked pattern above 1 from key 132 is used.
                            // Otherwise, while _PTNChangeDIFlag is set, the selected pattern from
                            // key 119 is shown. Without the flag, a key 132 value of 0 or 1 both
                            // end as pattern 1.
                            if (_task.DataRD[key] > 1)
                            {
                                // Clearing the flag here means that once the link drops back to 0
                                // or 1, pattern 1 is shown instead of key 119; this file never
                                // sets the flag back to true.
                                nPtn = _task.DataRD[key];
                                _task._PTNChangeDIFlag = false;

                            }
                            else
                            {
                                //リンク機能だが、未リンクの場合
                                //今選択されているパタンを表示する
                                if (_task._PTNChangeDIFlag == true)
                                {
                                    // While the flag is set, the selected pattern from key 119
                                    // wins over an unlinked key 132 value.
                                    key = Common.GetDicKey(119, 0);
                                    nPtn = _task.DataRD[key];
                                }
                                else
                                {
                                    if (_task.DataRD[key] == 0)
                                    {
                                        // A key 132 value of 0 is shown as pattern 1.
                                        nPtn = 1;
                                        _task._PTNChangeDIFlag = false;
                                    }
                                    else
                                    {
                                        // Reached only when key 132 holds 1, so the result is
                                        // pattern 1 as well.
                                        key = Common.GetDicKey(132, 0);
                                        nPtn = _task.DataRD[key];
                                    }

                                }
                            }

                        }
                        else
                        {
                            //リンク不可能
                            key = Common.GetDicKey(119, 0);
                            // Link capable but not active: the selected pattern from key 119 is
                            // shown and the flag is cleared.
                            nPtn = _task.DataRD[key];
                            _task._PTNChangeDIFlag = false;
                        }
                    }
                    else
                    {
                        //リンク機能についている機種ではない
                        key = Common.GetDicKey(119, 0);
                        // Without A1Flag bit 1 there is no link handling at all; key 119 always
                        // decides.
                        nPtn = _task.DataRD[key];
                        _task._PTNChangeDIFlag = false;
                    }


                    // Step 0 while stopped reaches GraphParameterSet unchanged, which passes it as
                    // index 0.
                    nStep = 0;

                    // Pattern 0 is shown as 1, so the nPtn - 1 columns used below and the
                    // int.Parse(lblPTN.Text) - 1 columns in the tabs start at 0.
                    if (nPtn == 0)
                    {
                        // Only 0 is corrected; other values from key 119 or key 132 are shown as
                        // read.
                        nPtn = 1;
                    }

                    // lblSTEP is left empty while stopped. The PID and WAIT tabs parse it with
                    // int.Parse, and they are reached only in the running branch below, where
                    // lblSTEP holds a number.
                    lblPTN.Text = nPtn.ToString();
                    //STEPはRUN中以外は表示しない
                    lblSTEP.Text = "";

                }

                //グループの最大最小
                debugNo = 7;
                // These are the same two limits that GraphParameterSet orders into UpScale and
                // DnScale.
                lblGrpMax.Text = _task.MakeText(87, 0, 0);
                // Both limits are formatted in column 0, as in GraphParameterSet.
                lblGrpMin.Text = _task.MakeText(88, 0, 0);

                //グラフ単位の表示
                lblChartUnit.Text = lblPVTani.Text;

                // The graph is redrawn on every refresh with the pattern and step chosen above, so
                // it follows link and run changes.
                debugNo = 8;
                //グラフのパネル値設定
                GraphParameterSet(nPtn, nStep, nEqNo);

                #region 警報ランプ表示
                //警報ランプ
                debugNo = 9;
                //EVT1
                if (_task.Mon1_StateFlag.BitONCheck(4))// EV1N==1
                {
                    // Mon1 bits 4, 8 and 16 light EVT1 to EVT3 red. A lamp hidden by MoziShow is
                    // still coloured, so it is correct when it reappears.
                    cColor = System.Drawing.Color.Red;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }
                // White is the off colour for every lamp on this screen.
                lblEVT1.BackColor = cColor;

                //EVT2
                if (_task.Mon1_StateFlag.BitONCheck(8))
                {
                    cColor = System.Drawing.Color.Red;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }
                lblEVT2.BackColor = cColor;

                //EVT3
                if (_task.Mon1_StateFlag.BitONCheck(16))
                {
                    cColor = System.Drawing.Color.Red;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }
                lblEVT3.BackColor = cColor;

                //入力異常
                debugNo = 10;
                // Mon1 bit 64 lights the LP lamp red.
                if (_task.Mon1_StateFlag.BitONCheck(64)) //LP
                {
                    cColor = System.Drawing.Color.Red;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }
                lblLP.BackColor = cColor;





                //通信WAIT
                debugNo = 11;
                // Mon3 bit 16 lights the WAIT lamp light green; the same bit stops the P.END blink
                // above.
                if (_task.Mon3_StateFlag.BitONCheck(16)) //WAIT
                {
                    cColor = System.Drawing.Color.LightGreen;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }
                lblWAIT.BackColor = cColor;


                //状態HBランプ
                debugNo = 12;
                // This is the same HB test as in MoziShow; while the lamp is hidden, it is also
                // kept white.
                if ((_task.A1Flag.BitOFFCheck(16)) || (_task.A2Flag.BitONCheck(16)))//比較CT
                {
                    lblHB.BackColor = System.Drawing.Color.White;//点灯
                }
                else
                {
                    // The lamp turns red only when it exists and Mon1 bit 512 is on.
                    if (_task.Mon1_StateFlag.BitONCheck(512)) //HB_STS
                    {
                        lblHB.BackColor = System.Drawing.Color.Red;//点灯
                    }
                    else
                    {
                        lblHB.BackColor = System.Drawing.Color.White;//消灯
                    }
                }

                //MV1L
                debugNo = 13;
                // Mon1 bits 1 and 2 light the MV1 and MV2 lamps light green.
                if (_task.Mon1_StateFlag.BitONCheck(1))
                {
                    cColor = System.Drawing.Color.LightGreen;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }

                lblMV1L.BackColor = cColor;

                //MV2L
                if (_task.Mon1_StateFlag.BitONCheck(2))
                {
                    cColor = System.Drawing.Color.LightGreen;//点灯
                }
                else
                {
                    cColor = System.Drawing.Color.White;//消灯
                }

                // The MV2 lamp is coloured even while MoziShow keeps it hidden.
                lblMV2L.BackColor = cColor;
                #endregion

                #region プログレスバー表示
                //プログレスバー表示
                //レンジ表示
                debugNo = 15;
                key = Common.GetDicKey(126, 0);
                // nRD is the raw value in tenths of a percent. In the extended range, +50 shifts
                // it onto the bar, so 100.0% (raw 1000) becomes 1050 of 1100.
                nRD = _task.DataRD[key];
                //MV1
                if ((_task.A2Flag.BitOFFCheck(8)) && (_task.A2Flag.BitONCheck(16)))
                {
                    // -5%～105%
                    nRD += 50;
                    // Minimum and Maximum are set before Value, so the clamp below always compares
                    // against the current range.
                    prgMV1.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV1.Maximum = 1100;
                }
                else
                {
                    // 0%～100%
                    prgMV1.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV1.Maximum = 1000;
                }

                if (bRun == true)
                {
                    // While running, the MV1 text is code 126 formatted by MakeText, separate from
                    // the bar value.
                    lblMV1V.Text = _task.MakeText(126, 0, 0);
                    // An empty value parks the bar at its minimum. Otherwise the value is clamped
                    // into Minimum..Maximum, because ProgressBar.Value throws
                    // ArgumentOutOfRangeException outside that range.
                    if (_task.DataEmpty[key] == true)
                    {
                        // An empty reading parks the bar at its minimum.
                        prgMV1.Value = prgMV1.Minimum;
                    }
                    else if (nRD > prgMV1.Maximum) //超えていたら
                    {
                        prgMV1.Value = prgMV1.Maximum;
                    }
                    else
                    {
                        prgMV1.Value = System.Math.Max(prgMV1.Minimum, nRD);
                    }
                }
                else
                {
                    lblMV1V.Text = "";
                    prgMV1.Value = prgMV1.Minimum;
                }

                //MV2
                key = Common.GetDicKey(127, 0);
                // Code 127 drives MV2 with the same empty, over-range and under-range handling as
                // MV1.
                nRD = _task.DataRD[key];

                if ((_task.A2Flag.BitOFFCheck(32)) && (_task.A2Flag.BitONCheck(64)))
                {
                    // -5%～105%
                    nRD += 50;
                    prgMV2.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV2.Maximum = 1100;
                }
                else
                {
                    // 0%～100%
                    prgMV2.Minimum = 0;	//20100302 追加 VC 対応
                    prgMV2.Maximum = 1000;
                }

                if (bRun == true)
                {
                    lblMV2V.Text = _task.MakeText(127, 0, 0);
                    if (_task.DataEmpty[key] == true)
                    {
                        // MV1's Minimum is used here; both bars are set to 0, so it is the same
                        // value.
                        prgMV2.Value = prgMV1.Minimum;
                    }
                    else if (nRD > prgMV2.Maximum) //超えていたら
                    {
                        prgMV2.Value = prgMV2.Maximum;
                    }
                    else
                    {
                        prgMV2.Value = System.Math.Max(prgMV1.Minimum, nRD);
                    }
                }
                else
                {
                    lblMV2V.Text = "";
                    // Stopped, the MV2 bar is parked at 0 and its text is cleared, as for MV1.
                    prgMV2.Value = prgMV1.Minimum;

                }
                #endregion

                //リンクビット
                debugNo = 16;
                // The link text is looked up by the 0-based pattern column.
                lblPatternLinkV.Text = _task.GetPTNLinkString(nEqNo, nPtn - 1);




                // 画面上部のフォーカスボタンの処理

                debugNo = 17;
                //初期化
                string strNameT = null, strUnitT = null; ;



                // Tabs exist only while running. While stopped and online, only TIME is shown; in
                // any other state, no tab is shown.
                if (bRun)
                {
                    #region btnPIDを表示する
                    // PID, EVT and OUT are always offered while running; TS depends on event types
                    // and WAIT is always offered.
                    btnPID.Visible = true;
                    btnEVT.Visible = true;
                    btnOUT.Visible = true;
                    // テスト信号発生器選択により
                    // テスト信号発生器設定ボタン
                    if (_task.DataRD[Common.GetDicKey(90, 0)] == 15)
                    {
                        // Event type 15 marks a test-signal output, and the TS tab appears if any
                        // enabled event has it. EVT1 needs no A1Flag bit, EVT2 needs bit 2, and
                        // EVT3 needs bit 4.
                        btnTS.Visible = true;
                    }
                    else if (_task.DataRD[Common.GetDicKey(95, 0)] == 15 && _task.A1Flag.BitONCheck(2))
                    {
                        // EVT2 counts for TS only with A1Flag bit 2, the same enable bit MoziShow
                        // uses for its lamp.
                        btnTS.Visible = true;
                    }
                    else if (_task.DataRD[Common.GetDicKey(100, 0)] == 15 && _task.A1Flag.BitONCheck(4))
                    {
                        btnTS.Visible = true;
                    }
                    else
                    {
                        btnTS.Visible = false;
                    }

                    // The switch below shows the panel for displayFlag and marks its button sky
                    // blue.
                    btnWAIT.Visible = true;
                    // 選択状況によって　フレームの表示を切り替えてフォーカス表示する
                    switch (displayFlag)
                    {
                        // displayFlag is the index in lstDisplayButtons: 0 TIME, 1 PID, 2 EVT, 3
                        // OUT, 4 WAIT, 5 TS. A sender missing from the list gives -1, which falls
                        // to default and changes nothing.
                        case 0:	//0:
                            #region TIMEボタン

                            // The TIME case is the only one that sets grbTime explicitly.
                            grbTime.Visible = true;
                            grbPID.Visible = false;
                            grbEVT.Visible = false;
                            grbOUT.Visible = false;
                            grbWAIT.Visible = false;
                            grbTS.Visible = false;

                            // The selected button is sky blue and the others are transparent.
                            btnTIME.BackColor = System.Drawing.Color.SkyBlue;
                            btnPID.BackColor = System.Drawing.Color.Transparent;
                            btnEVT.BackColor = System.Drawing.Color.Transparent;
                            btnOUT.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.Transparent;
                            btnTS.BackColor = System.Drawing.Color.Transparent;

                            // btnTIME is hidden only by the stopped and offline branches, so this
                            // block runs on the first running refresh after either of them.
                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                // This turns all six buttons on again, TS included, regardless of
                                // the event-type check above.
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }

                            //タイトル表示

                            strNameT = "TIME";
                            //時の場合
                            switch (_task.DataRD[Common.GetDicKey(110, 0)])
                            {
                                // Same hour or minute choice as the unit label, used here for the
                                // panel caption.
                                case 0: // 時
                                    strUnitT = global::DRANEVO.Properties.Resources.tani013;
                                    break;
                                case 1: // 分
                                    strUnitT = global::DRANEVO.Properties.Resources.tani014;
                                    break;
                            }

                            // With a key 110 value other than 0 or 1, the caption is plain TIME.
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }

                            // The caption is assigned only when it changed, so the group is not
                            // given the same text on every refresh.
                            if (grbTime.Text != strNameT)
                            {
                                // For hours the caption becomes TIME followed by the hour unit in
                                // brackets.
                                grbTime.Text = strNameT;
                            }

                            //データ表示
                            lblTimeST1.Text = _task.MakeText(2, int.Parse(lblPTN.Text) - 1, 0);
                            // Step times use the second code of each triple (3n - 1): 2, 5, and so
                            // on up to 29, all in the current pattern's column.
                            lblTimeST2.Text = _task.MakeText(5, int.Parse(lblPTN.Text) - 1, 0);
                            // Every step time is taken from the pattern shown in lblPTN.
                            lblTimeST3.Text = _task.MakeText(8, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST4.Text = _task.MakeText(11, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST5.Text = _task.MakeText(14, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST6.Text = _task.MakeText(17, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST7.Text = _task.MakeText(20, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST8.Text = _task.MakeText(23, int.Parse(lblPTN.Text) - 1, 0);
                            lblTimeST9.Text = _task.MakeText(26, int.Parse(lblPTN.Text) - 1, 0);
                            // Step 10 reads code 29, the last step-time code.
                            lblTimeST10.Text = _task.MakeText(29, int.Parse(lblPTN.Text) - 1, 0);

                            #endregion
                            break;


                        case 1:	//1:
                            #region PIDボタン

                            //PIDボタン
                            grbPID.Visible = true;
                            // The PID case hides the other four panels listed here.
                            grbEVT.Visible = false;
                            grbOUT.Visible = false;
                            grbWAIT.Visible = false;
                            grbTS.Visible = false;

                            // Only PID is marked sky blue in this case.
                            btnTIME.BackColor = System.Drawing.Color.Transparent;
                            btnPID.BackColor = System.Drawing.Color.SkyBlue;
                            btnEVT.BackColor = System.Drawing.Color.Transparent;
                            btnOUT.BackColor = System.Drawing.Color.Transparent;
                            btnTS.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.Transparent;

                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }

                            // Row names are rebuilt on every refresh from MakeUnit, while the
                            // group captions are assigned only on change.
                            lblPidNoName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_007_OC_lblPidNoName;
                            strNameT = "P";
                            // Each row name is followed by its unit in brackets when MakeUnit
                            // returns one.
                            strUnitT = _task.MakeUnit(63);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            // Codes 64, 65 and 66 below give the I, D and ARW names the same way.
                            lblPidPName.Text = strNameT;

                            strNameT = "I";
                            strUnitT = _task.MakeUnit(64);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblPidIName.Text = strNameT;

                            strNameT = "D";
                            strUnitT = _task.MakeUnit(65);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblPidDName.Text = strNameT;

                            strNameT = "ARW";
                            strUnitT = _task.MakeUnit(66);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblPidARWName.Text = strNameT;

                            strNameT = "PB";
                            strUnitT = _task.MakeUnit(67);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblPidPbName.Text = strNameT;

                            // The PID number is the third code of the step's triple (3n). Step 1
                            // reads code 3 and step 10 reads code 30. A running step of 0 gives
                            // code 0.
                            lblPidNo.Text = _task.MakeText((ushort)(3 + (int.Parse(lblSTEP.Text) - 1) * 3), int.Parse(lblPTN.Text) - 1, 0);

                            //連続しているデータのために
                            int sNo = int.Parse(lblPidNo.Text) - 1;

                            // PID numbers are 1-based. Codes 63 to 67 are read at column number -
                            // 1, so PID 2 reads column 1.
                            lblPidP.Text = _task.MakeText(63, sNo, 0);

                            // Codes 63 to 66 are always shown; code 67 only with A1Flag bit 128.
                            lblPidI.Text = _task.MakeText(64, sNo, 0);

                            lblPidD.Text = _task.MakeText(65, sNo, 0);

                            lblPidARW.Text = _task.MakeText(66, sNo, 0);

                            //２自由度 比例帯２(ｺｰﾄﾞ値67)

                            if (_task.A1Flag.BitONCheck(128))
                            {
                                // The PB value and its name appear together with MV2, which uses
                                // the same bit.
                                lblPidPb.Visible = true;
                                lblPidPbName.Visible = true;

                                lblPidPb.Text = _task.MakeText(67, sNo, 0);
                            }
                            else
                            {
                                // Hidden PB rows keep their last text.
                                lblPidPb.Visible = false;
                                lblPidPbName.Visible = false;

                            }
                            #endregion
                            // The EVT case follows; each case ends with break, so only one panel
                            // is filled per refresh.
                            break;


                        case 2:	//2:
                            #region 警報ボタン

                            //警報
                            grbPID.Visible = false;
                            // The EVT case hides the PID, OUT, WAIT and TS panels.
                            grbEVT.Visible = true;
                            grbOUT.Visible = false;
                            grbWAIT.Visible = false;
                            grbTS.Visible = false;

                            btnTIME.BackColor = System.Drawing.Color.Transparent;
                            btnPID.BackColor = System.Drawing.Color.Transparent;
                            btnEVT.BackColor = System.Drawing.Color.SkyBlue;
                            btnOUT.BackColor = System.Drawing.Color.Transparent;
                            btnTS.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.Transparent;

                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }

                            //EVT
                            lblAlmNoName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_008_OC_lblAlmNoName;

                            strNameT = "EVT";
                            strUnitT = _task.MakeUnit(33);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            if (grbEVT.Text != strNameT)
                            {
                                grbEVT.Text = strNameT;
                            }

                            // The number shown is the pattern taken from lblPTN.
                            lblAlmNo.Text = lblPTN.Text;

                            //１番の警報設定

                            int no = int.Parse(lblPTN.Text) - 1;


                            // For each event, types 0 and 13 to 19 (and also 20 for EVT2) hide the
                            // value rows. Types 4, 6 and 12 add the second value (codes 34, 38 and
                            // 42). Values are read in the pattern column; hysteresis (codes 92, 97
                            // and 102) is read in column 0.
                            bool bPrint = false;
                            // Code 90 is EVT1's type; EVT1 needs no A1Flag check.
                            if (_task.DataRD[Common.GetDicKey(90, 0)] == 0 || _task.DataRD[Common.GetDicKey(90, 0)] == 13 ||
                                _task.DataRD[Common.GetDicKey(90, 0)] == 14 || _task.DataRD[Common.GetDicKey(90, 0)] == 15 ||
                                _task.DataRD[Common.GetDicKey(90, 0)] == 16 || _task.DataRD[Common.GetDicKey(90, 0)] == 17 ||
                                _task.DataRD[Common.GetDicKey(90, 0)] == 18 || _task.DataRD[Common.GetDicKey(90, 0)] == 19)
                            {
                                //待機動作 EVT1
                                lblAlmA1HName.Visible = false;
                                lblAlmA1H.Visible = false;
                            }
                            else
                            {
                                bPrint = true;

                                // Code 33 is read in the pattern column; for pattern 3 that is
                                // column 2.
                                lblAlmA1.Text = _task.MakeText(33, no, 0);

                                // Hysteresis is read in column 0, so it is the same for every
                                // pattern.
                                lblAlmA1HY.Text = _task.MakeText(92, 0, 0);//ヒステレシス幅

                                //上限値(4)、下限(6)、偏差高(12) 
                                if (_task.DataRD[Common.GetDicKey(90, 0)] == 4 || _task.DataRD[Common.GetDicKey(90, 0)] == 6
                                    || _task.DataRD[Common.GetDicKey(90, 0)] == 12)
                                {
                                    // Types 4, 6 and 12 show a second value from code 34.
                                    lblAlmA1H.Text = _task.MakeText(34, no, 0);

                                    lblAlmA1HName.Visible = true;
                                    lblAlmA1H.Visible = true;
                                }
                                else
                                {
                                    lblAlmA1HName.Visible = false;
                                    lblAlmA1H.Visible = false;
                                }
                            }

                            // The value and hysteresis rows and their names share bPrint; the
                            // second-value row is set in the branches above.
                            lblAlmA1.Visible = bPrint;
                            lblAlmA1HY.Visible = bPrint;
                            lblAlmA1Name.Visible = bPrint;
                            lblAlmA1HYN.Visible = bPrint;


                            //２番の警報設定
                            bPrint = false;
                            // With EVT2 disabled in A1Flag bit 2, bPrint stays false and every
                            // EVT2 row is hidden.
                            if (_task.A1Flag.BitOFFCheck(2))
                            {
                                // With EVT2 disabled, the second-value row is hidden here and the
                                // other rows through bPrint.
                                lblAlmA2HName.Visible = false;
                                lblAlmA2H.Visible = false;
                            }
                            else if ((_task.DataRD[Common.GetDicKey(95, 0)] == 0 || _task.DataRD[Common.GetDicKey(95, 0)] == 13 ||
                                _task.DataRD[Common.GetDicKey(95, 0)] == 14 || _task.DataRD[Common.GetDicKey(95, 0)] == 15 ||
                                _task.DataRD[Common.GetDicKey(95, 0)] == 16 || _task.DataRD[Common.GetDicKey(95, 0)] == 17 ||
                                _task.DataRD[Common.GetDicKey(95, 0)] == 18 || _task.DataRD[Common.GetDicKey(95, 0)] == 19 ||
                                _task.DataRD[Common.GetDicKey(95, 0)] == 20))
                            {
                                //待機動作 EVT2
                                lblAlmA2HName.Visible = false;
                                lblAlmA2H.Visible = false;
                            }
                            else
                            {
                                // EVT2 uses codes 37 and 38 for its values and 97 for hysteresis.
                                bPrint = true;

                                //type2
                                lblAlmA2.Text = _task.MakeText(37, no, 0);

                                // Hysteresis for EVT2 is also read in column 0.
                                lblAlmA2HY.Text = _task.MakeText(97, 0, 0);


                                if (_task.DataRD[Common.GetDicKey(95, 0)] == 4 || _task.DataRD[Common.GetDicKey(95, 0)] == 6
                                    || _task.DataRD[Common.GetDicKey(95, 0)] == 12)
                                {
                                    lblAlmA2H.Text = _task.MakeText(38, no, 0);

                                    lblAlmA2HName.Visible = true;
                                    lblAlmA2H.Visible = true;
                                }
                                else
                                {
                                    lblAlmA2HName.Visible = false;
                                    lblAlmA2H.Visible = false;
                                }
                            }

                            // All four EVT2 rows follow bPrint together.
                            lblAlmA2.Visible = bPrint;
                            lblAlmA2HY.Visible = bPrint;
                            lblAlmA2Name.Visible = bPrint;
                            lblAlmA2HYN.Visible = bPrint;


                            //３番の警報設定
                            bPrint = false;

                            // With EVT3 disabled in A1Flag bit 4, bPrint stays false and every
                            // EVT3 row is hidden.
                            if (_task.A1Flag.BitOFFCheck(4))
                            {
                                // EVT3 disabled: every row is hidden, as for EVT2.
                                lblAlmA3HName.Visible = false;
                                lblAlmA3H.Visible = false;

                            }
                            else if (_task.DataRD[Common.GetDicKey(100, 0)] == 0 || _task.DataRD[Common.GetDicKey(100, 0)] == 13 ||
                                _task.DataRD[Common.GetDicKey(100, 0)] == 14 || _task.DataRD[Common.GetDicKey(100, 0)] == 15 ||
                                _task.DataRD[Common.GetDicKey(100, 0)] == 16 || _task.DataRD[Common.GetDicKey(100, 0)] == 17 ||
                                _task.DataRD[Common.GetDicKey(100, 0)] == 18 || _task.DataRD[Common.GetDicKey(100, 0)] == 19)
                            {
                                //待機動作 EVT3
                                lblAlmA3HName.Visible = false;
                                lblAlmA3H.Visible = false;
                            }
                            else
                            {
                                // EVT3 uses codes 41 and 42 for its values and 102 for hysteresis.
                                bPrint = true;

                                //type3
                                lblAlmA3.Text = _task.MakeText(41, no, 0);

                                lblAlmA3HY.Text = _task.MakeText(102, 0, 0);

                                if (_task.DataRD[Common.GetDicKey(100, 0)] == 4 || _task.DataRD[Common.GetDicKey(100, 0)] == 6
                                    || _task.DataRD[Common.GetDicKey(100, 0)] == 12)
                                {
                                    lblAlmA3H.Text = _task.MakeText(42, no, 0);

                                    lblAlmA3HName.Visible = true;
                                    lblAlmA3H.Visible = true;
                                }
                                else
                                {
                                    lblAlmA3HName.Visible = false;
                                    lblAlmA3H.Visible = false;
                                }

                            }

                            // All four EVT3 rows follow bPrint together.
                            lblAlmA3.Visible = bPrint;
                            lblAlmA3HY.Visible = bPrint;
                            lblAlmA3Name.Visible = bPrint;
                            lblAlmA3HYN.Visible = bPrint;

                            #endregion
                            // The OUT case follows.
                            break;


                        case 3: //3:
                            #region OUTボタン
                            // The OUT case hides the PID, EVT, WAIT and TS panels.
                            grbPID.Visible = false;
                            grbEVT.Visible = false;
                            grbOUT.Visible = true;
                            grbWAIT.Visible = false;
                            grbTS.Visible = false;

                            btnTIME.BackColor = System.Drawing.Color.Transparent;
                            btnPID.BackColor = System.Drawing.Color.Transparent;
                            btnEVT.BackColor = System.Drawing.Color.Transparent;
                            btnOUT.BackColor = System.Drawing.Color.SkyBlue;
                            btnTS.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.Transparent;

                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }
                            //------------------
                            //タイトル表示

                            strNameT = "OLH";
                            // Codes 49, 50, 51, 55 and 56 give both the unit for the name and the
                            // value for the row.
                            strUnitT = _task.MakeUnit(49);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblOutOLHName.Text = strNameT;

                            strNameT = "OLL";
                            strUnitT = _task.MakeUnit(50);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblOutOLLName.Text = strNameT;


                            strNameT = "ORAT";
                            strUnitT = _task.MakeUnit(51);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblOutORATName.Text = strNameT;


                            strNameT = "OLHB";
                            strUnitT = _task.MakeUnit(55);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblOutOLHBName.Text = strNameT;

                            strNameT = "OLLB";
                            strUnitT = _task.MakeUnit(56);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblOutOLLBName.Text = strNameT;



                            //データ表示

                            lblOutOLH.Text = _task.MakeText(49, 0, 0);
                            // OLH, OLL and ORAT are read in column 0, so they do not change with
                            // the pattern.
                            lblOutOLL.Text = _task.MakeText(50, 0, 0);
                            lblOutORAT.Text = _task.MakeText(51, 0, 0);

                            if (_task.A1Flag.BitONCheck(128)) // 2DOF または オート/マニュアル トラッキング
                            {
                                // bPrint is set again in this case before use; the EVT case's
                                // value does not matter.
                                bPrint = true;
                                lblOutOLHB.Text = _task.MakeText(55, 0, 0);
                                lblOutOLLB.Text = _task.MakeText(56, 0, 0);
                            }
                            else
                            {
                                bPrint = false;
                            }

                            // The OLHB and OLLB values and names appear and disappear together.
                            lblOutOLHB.Visible = bPrint;
                            lblOutOLLB.Visible = bPrint;

                            lblOutOLHBName.Visible = bPrint;
                            lblOutOLLBName.Visible = bPrint;

                            #endregion
                            break;

                        case 4: //4:
                            #region WAITボタン
                            // The WAIT case hides the PID, EVT, OUT and TS panels.
                            grbPID.Visible = false;
                            grbEVT.Visible = false;
                            grbOUT.Visible = false;
                            grbWAIT.Visible = true;
                            grbTS.Visible = false;

                            btnTIME.BackColor = System.Drawing.Color.Transparent;
                            btnPID.BackColor = System.Drawing.Color.Transparent;
                            btnEVT.BackColor = System.Drawing.Color.Transparent;
                            btnOUT.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.SkyBlue;
                            btnTS.BackColor = System.Drawing.Color.Transparent;

                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }

                            strNameT = "WAIT";
                            // The WAIT name carries the unit of code 68.
                            strUnitT = _task.MakeUnit(68);
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            lblWaitWAITName.Text = strNameT;

                            //有効データの表示
                            lblWaitEffectName.Text = global::DRANEVO.Properties.Resources.SubDisp_Set_New_212_AT_Wait;
                            // This caption reuses the same resource as the EVT and TS number
                            // captions.
                            lblWaitNoName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_008_OC_lblAlmNoName;
                            // The number shown is the current pattern.
                            lblWaitNo.Text = lblPTN.Text;

                            //mv1
                            if (int.Parse(lblSTEP.Text) > 0)
                            {
                                // Step n's wait setting is code 68 + n in the pattern column, and
                                // 0 means the step does not wait. A running step of 0 skips this
                                // block and keeps the effect text and row visibility from the
                                // previous refresh.
                                if (_task.DataRD[Common.GetDicKey((ushort)(69 + (int.Parse(lblSTEP.Text) - 1)), int.Parse(lblPTN.Text) - 1)] == 0)
                                {
                                    // Step 2 of pattern 1 checks code 70 in column 0; 0 hides the
                                    // WAIT value row.
                                    lblWaitEffect.Text = global::DRANEVO.Properties.Resources.SubDisp_Set_New_213_AT_WaitItems;
                                    lblWaitWAIT.Visible = false;
                                    lblWaitWAITName.Visible = false;
                                }
                                else
                                {
                                    // A nonzero setting shows the WAIT value row.
                                    lblWaitEffect.Text = global::DRANEVO.Properties.Resources.SubDisp_Set_New_214_AT_WaitItems1;
                                    lblWaitWAIT.Visible = true;
                                    lblWaitWAITName.Visible = true;
                                }

                            }



                            // The WAIT value comes from code 68 in the pattern column and does not
                            // depend on the step.
                            lblWaitWAIT.Text = _task.MakeText(68, int.Parse(lblPTN.Text) - 1, 0);


                            //データ表示
                            lblWaitWAIT.Text = _task.MakeText(68, int.Parse(lblPTN.Text) - 1, 0);

                            #endregion
                            break;

                        case 5://5
                            #region TSボタン
                            // The TS case hides the PID, EVT, OUT and WAIT panels.
                            grbPID.Visible = false;
                            grbEVT.Visible = false;
                            grbOUT.Visible = false;
                            grbWAIT.Visible = false;
                            // テスト信号発生器選択により
                            // テスト信号発生器設定ボタン
                            if (_task.DataRD[Common.GetDicKey(90, 0)] == 15)
                            {
                                // The panel uses the same type-15 test that decides whether the TS
                                // button is shown.
                                grbTS.Visible = true;
                            }
                            else if (_task.DataRD[Common.GetDicKey(95, 0)] == 15 && _task.A1Flag.BitONCheck(2))
                            {
                                grbTS.Visible = true;
                            }
                            else if (_task.DataRD[Common.GetDicKey(100, 0)] == 15 && _task.A1Flag.BitONCheck(4))
                            {
                                grbTS.Visible = true;
                            }
                            else
                            {
                                // If no enabled event has type 15, the TS panel stays hidden even
                                // though TS is selected.
                                grbTS.Visible = false;
                            }

                            //20060910 　v1.60
                            btnTIME.BackColor = System.Drawing.Color.Transparent;
                            // Only TS is marked sky blue in this case.
                            btnPID.BackColor = System.Drawing.Color.Transparent;
                            btnEVT.BackColor = System.Drawing.Color.Transparent;
                            btnOUT.BackColor = System.Drawing.Color.Transparent;
                            btnWAIT.BackColor = System.Drawing.Color.Transparent;
                            btnTS.BackColor = System.Drawing.Color.SkyBlue;

                            if (btnTIME.Visible == false)
                            {
                                //20060910 　v1.60
                                btnTIME.Visible = true;
                                btnPID.Visible = true;
                                btnEVT.Visible = true;
                                btnOUT.Visible = true;
                                btnTS.Visible = true;
                                btnWAIT.Visible = true;
                            }


                            //データ表示
                            lblTSPTNNo.Text = lblPTN.Text;

                            // The TS number caption uses the same resource as EVT and WAIT.
                            lblTSPTNNoName.Text = global::DRANEVO.Properties.Resources.tabSingleChannel_008_OC_lblAlmNoName;

                            strNameT = "TS";
                            // The caption borrows the time unit already chosen from key 110 for
                            // lblTimeTani.
                            strUnitT = this.lblTimeTani.Text;
                            if (!String.IsNullOrEmpty(strUnitT))
                            {
                                strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                            }
                            // As with TIME and EVT, the caption is assigned only when it changed.
                            if (grbTS.Text != strNameT)
                            {
                                grbTS.Text = strNameT;
                            }

                            //mv1 
                            if (_task.DataRD[Common.GetDicKey(90, 0)] == 15)// テスト信号発生器
                            {
                                // The EVT1 row needs only type 15 in code 90.
                                lblTS1OFF.Visible = true;
                                lblTS1ON.Visible = true;
                                lblTS1Name.Visible = true;

                            }
                            else
                            {
                                lblTS1OFF.Visible = false;
                                lblTS1ON.Visible = false;
                                lblTS1Name.Visible = false;
                            }

                            // Each test-signal row uses two codes in the pattern column: 35 and 36
                            // for EVT1, 39 and 40 for EVT2, and 43 and 44 for EVT3. The texts are
                            // filled even when the row is hidden.
                            lblTS1OFF.Text = _task.MakeText(35, int.Parse(lblPTN.Text) - 1, 0);
                            // The ON value uses the second code of the pair.
                            lblTS1ON.Text = _task.MakeText(36, int.Parse(lblPTN.Text) - 1, 0);




                            // The EVT2 row needs type 15 in code 95 and A1Flag bit 2.
                            if (_task.DataRD[Common.GetDicKey(95, 0)] == 15 && _task.A1Flag.BitONCheck(2))// テスト信号発生器
                            {

                                lblTS2OFF.Visible = true;
                                lblTS2ON.Visible = true;
                                lblTS2Name.Visible = true;
                            }
                            else
                            {
                                lblTS2OFF.Visible = false;
                                lblTS2ON.Visible = false;
                                lblTS2Name.Visible = false;
                            }

                            // EVT2's OFF and ON values come from codes 39 and 40.
                            lblTS2OFF.Text = _task.MakeText(39, int.Parse(lblPTN.Text) - 1, 0);
                            lblTS2ON.Text = _task.MakeText(40, int.Parse(lblPTN.Text) - 1, 0);





                            if (_task.DataRD[Common.GetDicKey(100, 0)] == 15 && _task.A1Flag.BitONCheck(4))// テスト信号発生器
                            {

                                lblTS3OFF.Visible = true;
                                lblTS3ON.Visible = true;
                                lblTS3Name.Visible = true;
                            }
                            else
                            {
                                lblTS3OFF.Visible = false;
                                lblTS3ON.Visible = false;
                                lblTS3Name.Visible = false;
                            }

                            // EVT3's OFF and ON values come from codes 43 and 44.
                            lblTS3OFF.Text = _task.MakeText(43, int.Parse(lblPTN.Text) - 1, 0);
                            lblTS3ON.Text = _task.MakeText(44, int.Parse(lblPTN.Text) - 1, 0);





                            #endregion
                            break;
                        // An index of -1 from an unknown sender lands here and changes no panel.
                        default:
                            break;
                    }
                    #endregion
                }
                else
                {
                    #region STOP中の表示として
                    // TIME is forced here regardless of displayFlag, which keeps its value for the
                    // next run.
                    if (_task.OnlineStat == OnlineStatus._Online)//オンライン
                    {
                        // Stopped and online, the screen is forced to the TIME tab.
                        btnTIME.BackColor = System.Drawing.Color.SkyBlue;
                        btnPID.BackColor = System.Drawing.Color.Transparent;
                        btnEVT.BackColor = System.Drawing.Color.Transparent;
                        btnOUT.BackColor = System.Drawing.Color.Transparent;
                        btnWAIT.BackColor = System.Drawing.Color.Transparent;
                        btnTS.BackColor = System.Drawing.Color.Transparent;

                        grbTime.Visible = true;
                        grbPID.Visible = false;
                        grbEVT.Visible = false;
                        grbOUT.Visible = false;
                        grbWAIT.Visible = false;
                        grbTS.Visible = false;

                        // Only TIME is visible, so no other tab can be clicked until a run starts.
                        btnTIME.Visible = true;
                        btnPID.Visible = false;
                        btnEVT.Visible = false;
                        btnOUT.Visible = false;
                        btnTS.Visible = false;
                        btnWAIT.Visible = false;

                        //タイトル表示
                        strNameT = "TIME";
                        //時の場合
                        switch (_task.DataRD[Common.GetDicKey(110, 0)])
                        {
                            case 0: // 時
                                strUnitT = global::DRANEVO.Properties.Resources.tani013;
                                break;
                            case 1: // 分
                                strUnitT = global::DRANEVO.Properties.Resources.tani014;
                                break;
                        }
                        if (!String.IsNullOrEmpty(strUnitT))
                        {
                            strNameT = String.Format("{0} [{1}]", strNameT, strUnitT);
                        }
                        if (grbTime.Text != strNameT)
                        {
                            grbTime.Text = strNameT;
                        }

                        //データ表示
                        lblTimeST1.Text = _task.MakeText(2, int.Parse(lblPTN.Text) - 1, 0);
                        // The step times use the same codes as the running TIME tab, in the
                        // pattern column from lblPTN.
                        lblTimeST2.Text = _task.MakeText(5, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST3.Text = _task.MakeText(8, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST4.Text = _task.MakeText(11, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST5.Text = _task.MakeText(14, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST6.Text = _task.MakeText(17, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST7.Text = _task.MakeText(20, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST8.Text = _task.MakeText(23, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST9.Text = _task.MakeText(26, int.Parse(lblPTN.Text) - 1, 0);
                        lblTimeST10.Text = _task.MakeText(29, int.Parse(lblPTN.Text) - 1, 0);
                    }
                    else
                    {
                        // Offline or in a transitional state, all tab buttons and panels are
                        // hidden.
                        btnTIME.BackColor = System.Drawing.Color.Transparent;
                        // No button is marked while offline or changing state.
                        btnPID.BackColor = System.Drawing.Color.Transparent;
                        btnEVT.BackColor = System.Drawing.Color.Transparent;
                        btnOUT.BackColor = System.Drawing.Color.Transparent;
                        btnWAIT.BackColor = System.Drawing.Color.Transparent;
                        btnTS.BackColor = System.Drawing.Color.Transparent;

                        // Every panel, TIME included, is hidden.
                        grbTime.Visible = false;
                        grbPID.Visible = false;
                        grbEVT.Visible = false;
                        grbOUT.Visible = false;
                        grbWAIT.Visible = false;
                        grbTS.Visible = false;

                        // All six tab buttons are hidden, so they cannot be clicked in this state.
                        btnTIME.Visible = false;
                        btnPID.Visible = false;
                        btnEVT.Visible = false;
                        btnOUT.Visible = false;
                        btnTS.Visible = false;
                        btnWAIT.Visible = false;

                    }

                    #endregion
                }
                // Reaching 18 means every section finished.
                debugNo = 18;

            }
            catch (Exception err)
            {
                // Any failure ends the refresh at that point and leaves the later sections as they
                // were. The message text is followed directly by debugNo, so a failed parse in the
                // tabs ends in "17".
                string debug1 = err.Message;
                // The caption is this method's name from reflection followed by the class name.
                MessageBox.Show(debug1 + debugNo, System.Reflection.MethodBase.GetCurrentMethod().Name + " [tabSingleChannel]");
            }
        }


        #region イベント記述・コントロールイベント
        /// <summary>
        /// RUNボタンイベント
        /// </summary>
        /// <remarks>
        /// RUNボタンイベントを定義します
        /// </remarks>
        private void btnRUN_Click_1(object sender, EventArgs e)
        {
            // Commands go straight to the task; the screen shows the result only after a later
            // RefreshScreen reads the new state.
            _task.RUNButtonProcCore();
        }

        /// <summary>
        /// STOPボタンイベント
        /// </summary>
        private void btnSTOP_Click_1(object sender, EventArgs e)
        {
            // STOP passes no device number, like RUN.
            _task.STOPButtonProc();
        }

        /// <summary>
        /// ATボタンイベント
        /// </summary>
        private void btnAT_Click_1(object sender, EventArgs e)
        {
            // AT, HOLD and ADV pass the selected device number.
            _task.ATButtonProc(_task.OCK.MainSelectEqNo);
        }

        /// <summary>
        /// HOLDボタンイベント
        /// </summary>
        private void btnHOLD_Click(object sender, EventArgs e)
        {
            // HOLD passes the same device number as AT.
            _task.HOLDButtonProc(_task.OCK.MainSelectEqNo);
        }

        /// <summary>
        /// ADVボタンイベント
        /// </summary>
        private void btnADV_Click_1(object sender, EventArgs e)
        {
            // ADV is hidden while stopped and disabled during auto-tune, so it can be clicked only
            // while running without auto-tune.
            _task.ADVButtonProc(_task.OCK.MainSelectEqNo);
        }


        /// <summary>
        /// ゾーン切り替えラベルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblPTN_Click(object sender, EventArgs e)
        {
            // Passes the device number and this control to the task's pattern handler.
            _task.PTNLableProc(_task.OCK.MainSelectEqNo, this);
        }

        /// <summary>
        /// 切り替えキー押しイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void displaybtn_Click(object sender, EventArgs e)
        {
            // Only Button senders are handled; any other sender is ignored.
            Button btn = sender as Button;
            if (btn == null) return;

            int index = lstDisplayButtons.IndexOf(btn);

            // Only the selection is stored here; the panel changes on the next StatusShow.
            displayFlag = index;
        }

        /// <summary>
        /// Filled in the constructor and only read afterwards.
        /// </summary>
        private List<Button> lstDisplayButtons;

        #endregion
        private void numMV_Click(object sender, EventArgs e)
        {
        }

        private void numMV_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btnAUTO_Click(object sender, EventArgs e)
        {

        }

        #region コンポーネント

        /// <summary>
        /// Last section reached by StatusShow, shown together with an exception message.
        /// </summary>
        private int debugNo;

        #endregion

        /// <summary>
        /// オンライン/オフライン切り替えボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnlineOffline_Click(object sender, EventArgs e)
        {
            // The probe below uses the configured port; the device number is read but not passed
            // on.
            int nEqNo = _task.OCK.ConnectNo;

            // When offline, the connection is only probed; OnlineStat is not changed in this
            // handler. Only _CommunicationTimeout opens _trsDlg, and results other than the three
            // listed do nothing.
            if(_task.OnlineStat == OnlineStatus._Offline)
            {
                // If the port check fails, the same message as _CommunicationError is shown.
                if(_task.ComHandleChk(_task.OCK.Com.Port))
                {
                    // ConnectChk returns a short that is cast to ERSP to choose the message.
                    short ret = _task.Sendcomm.ConnectChk();
                    switch((ERSP)ret)
                    {
                        // A communication error and a parity error each show their own message
                        // box.
                        case ERSP._CommunicationError:
                            // msg000 is the caption shared by every message box in this handler.
                            MessageBox.Show(Properties.Resources.msg043,Properties.Resources.msg000,MessageBoxButtons.OK);
                            break;
                        case ERSP._CommunicationParityError:
                            MessageBox.Show(Properties.Resources.msg160,Properties.Resources.msg000,MessageBoxButtons.OK);
                            break;
                        // Only a timeout opens _trsDlg, with this control as its owner.
                        case ERSP._CommunicationTimeout:
                            #region オンライン設定
                            // The visibility check keeps an already open dialog from being shown a
                            // second time.
                            if(!_trsDlg.Visible)
                            {
                                // Show returns at once, so the dialog stays open while this screen
                                // keeps running.
                                _trsDlg.Show(this);
                            }
                            #endregion
                            break;
                    }
                }
                else
                {
                    // A failed port check shows the communication-error message.
                    MessageBox.Show(Properties.Resources.msg043,Properties.Resources.msg000,MessageBoxButtons.OK);
                }

                // Offline clicks end here. During either transitional state neither branch runs,
                // so a click does nothing.
                return;
            }

            // When online, the state is set to the transitional value first, and the next
            // RefreshScreen stops reading and completes the switch. Screen setting values are then
            // restored from the source named by RDFStat, and RDFStat becomes _ScreenSettingValue,
            // so the copy is skipped while it keeps that value.
            if(_task.OnlineStat == OnlineStatus._Online)
            {
                //書込データと書込対象項目
                _task.OnlineStat = OnlineStatus._OnlinetoOfflineDuring;
                //クリック前の条件が通信中or再送中　書込項目を復帰させる
                if(_task.RDFStat != ERDFs._ScreenSettingValue)
                {


                    // key is rebuilt for every copied code.
                    string key = "";
                    // The same _AllRD item list that RefreshScreen uses when communication is
                    // lost.
                    List<ComRWInf> command = _task.GetItemList(EListType._AllRD,0);
                    for(int i = 0;i < command.Count;i++)
                    {
                        //フレームタイプ 開始アドレス
                        var comm = command[i].nCom;
                        //1000番台
                        var dig = command[i].hundredsDigit;
                        // DataNo sets how many consecutive codes each item copies.
                        int size = command[i].DataNo;
                        // DataNo 0 still copies one value, because j runs once. DataNo 3 copies
                        // comm, comm + 1 and comm + 2. The second part of the key comes from
                        // hundredsDigit.
                        if(size == 0)
                        {
                            for(ushort j = 0;j <= size;j++)
                            {
                                // One source applies per RDFStat value. A value outside these four
                                // copies nothing but still ends as _ScreenSettingValue.
                                key = Common.GetDicKey((ushort)(comm + j),dig);
                                
                                //コピーデータ処理中
                                if(_task.RDFStat == ERDFs._CopyData)
                                {
                                    // Each copy goes into DataScreenSetting under the same key as
                                    // in the source dictionary.
                                    _task.DataScreenSetting[key] = _task.DataCopy[key];
                                }
                                //ファイル1データ処理中
                                if(_task.RDFStat == ERDFs._ReadFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRead[key];
                                }
                                //オフライン時
                                if(_task.RDFStat == ERDFs._OFF)
                                {
                                    // _OFF takes the values from DataDefaut.
                                    _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                }
                                //PCB1ファイル使用中
                                if(_task.RDFStat == ERDFs._PCB1File)
                                {
                                    // _PCB1File takes the values from DataRD.
                                    _task.DataScreenSetting[key] = _task.DataRD[key];
                                }
                            }
                        }
                        else
                        {
                            // DataNo above 0 copies exactly DataNo codes; only DataNo 0 is
                            // special-cased to copy one.
                            for(ushort j = 0;j < size;j++)
                            {
                                key = Common.GetDicKey((ushort)(comm + j),dig);
                                //コピーデータ処理中
                                if(_task.RDFStat == ERDFs._CopyData)
                                {
                                    _task.DataScreenSetting[key] = _task.DataCopy[key];
                                }
                                //ファイル1データ処理中
                                if(_task.RDFStat == ERDFs._ReadFile)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRead[key];
                                }
                                //オフライン時
                                if(_task.RDFStat == ERDFs._OFF)
                                {
                                    _task.DataScreenSetting[key] = _task.DataDefaut[key];
                                }
                                //PCB1ファイル使用中
                                if(_task.RDFStat == ERDFs._PCB1File)
                                {
                                    _task.DataScreenSetting[key] = _task.DataRD[key];
                                }
                            }
                        }
                    }//for
                    // After the copy, RDFStat is _ScreenSettingValue, so pressing the button again
                    // during the same online session skips the copy.
                    _task.RDFStat = ERDFs._ScreenSettingValue;
                }
            }
        }
        #endregion
    }
    #endregion
}
