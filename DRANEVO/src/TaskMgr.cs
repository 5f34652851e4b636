/*
 * Holds the shared state for the connected device and drives its reads, writes, alarms and display
 * formatting. CreateDictionary loads the item table from DadrPCB1.dat and seeds every value
 * dictionary. GetItemList builds request lists that a ThreadRead worker fetches, and ComErrMk
 * sorts each reply by the protocol set in PCB1Com. Status words read into Mon1_StateFlag and
 * Mon3_StateFlag drive alarm logging, follow-up reads after auto-tune or key operations, and the
 * RUN, STOP, HOLD, ADV and AT writes. ParaCheck turns the sensor code into OCK.UDS, which
 * GetDigit, MakeRange, MakeUnit and MakeText use to scale raw integers, so it must run after item
 * 86 is read and before those helpers are used.
 */
using Microsoft.VisualBasic;
using ShinkoComm_V203;
using GarlaVo;
using DRANEVO.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;


namespace DRANEVO
{   
    /// <summary>
    /// ComCheck, ThreadRead and ThreadRegularReading each receive this instance in their
    /// constructors, so its public fields act as the common state for the communication classes and
    /// the screens that hold a reference to it.
    /// </summary>
    public class TaskMgr
    {
        /// <summary>
        /// Used as the print dialog's ToPage. With MinimumPage and MaximumPage also fixed at 1, the
        /// dialog can only describe a single page.
        /// </summary>
        private const int MAX_PAGE_COUNT = 1;
        #region グローバル変数
        
        public double _dProgressValue;
        /// <summary>通信プロパティ</summary>
        public STDComm PCB1Com = null;
        /// <summary>強制終了フラグ</summary>
        private bool _bForceEnd = false;
        /// <summary>定周期通信用クラス</summary>
        private ThreadRegularReading _threadRegularReading = null;
        /// <summary>3pid通信用クラス</summary>
        private ThreadRead _threadRead = null;
        /// <summary>データ読み出しスレッド中断</summary>
        private bool _bReadAbort = false;
        public GraphSystemInfor _graphSystemInfor;

        /// <summary>
        /// ComPortHandle is set true by LoadComSet after the port settings are applied, and set
        /// false by ComHandleChk when the configured port name is not among the machine's serial
        /// ports.
        /// </summary>
        public bool ComPortOpen, Live, ComPortHandle;
        /// <summary>システムXML</summary>
        public SystemXML _systemXML = null;
        /// <summary>アラーム</summary>
        private AlarmHistory _alarmHistory = null;
        public string MonitorVer;
        public string EqNames;
        public bool SubDispUpdateReqCheck;
        /// <summary>
        /// Raised again whenever a read thread completes or is ended, so the sub display knows
        /// fresh data may be present.
        /// </summary>
        public bool SubDispUpdateReq = true;
        /// <summary>
        /// Keyed by the Com_Kmk text from the item file. KeyOperationCheck looks it up with an
        /// upper-case, four-hex-digit string, so file keys must use that exact form to be found.
        /// </summary>
        public Dictionary<string, ItemCommonInfo> ItemCommon = null;
        /// <summary>
        /// Filled from item 135 by UpdateStateFlagKey. AlarmCheck copies it and KeyOperationCheck
        /// tests bit 0x8000 of it.
        /// </summary>
        public StateMgr Mon1_StateFlag = new StateMgr();
        /// <summary>
        /// Filled from item 136 by UpdateStateFlag. The button handlers, ATEndCheck and
        /// ATProhibition test its bits 0x02, 0x04, 0x08 and 0x20.
        /// </summary>
        public StateMgr Mon3_StateFlag = new StateMgr();
        /// <summary>
        /// A1Flag and A2Flag hold the values of items 140 and 141. CreateDictionary sets them at
        /// start-up, and DictionaryCopy refreshes them whenever either item passes through a copy.
        /// MakeRange, PTNLableProc and KeyOperationCheck test their bits.
        /// </summary>
        public StateMgr A1Flag = new StateMgr();
        public StateMgr A2Flag = new StateMgr();
        /// <summary>
        /// Cleared together with SubDispEnable by ThreadReadStart. Both are set back to true only
        /// when the read completes or ThreadReadEnd stops it.
        /// </summary>
        public bool MainDispEnable = true;
        public bool SubDispEnable = true;
        public bool ATFlag;
        public short SetPatternNo;
        public string SourceEqName;
        #endregion
        public SystemXML SystemXML
        {
            get
            {
                return _systemXML;
            }
        }

        //For Print
        private Image _printScreen;
        /// <summary>
        /// Page and copy counters used by doc_PrintPage to decide HasMorePages. Printset sets the
        /// starting page from the dialog's range and resets the copy count before printing.
        /// </summary>
        private int _pageNumber;
        private int _copyNumber;

        #region ログ関係

        private string _szLoggingDir = string.Empty;
        /// <summary>ログフォルダ</summary>
        public string LoggingDir
        {
            get { return _szLoggingDir; }
            set { _szLoggingDir = value; }
        }
        /// <summary>セットデータフォルダ</summary>
        private string _szSetDataDir = string.Empty;
        /// <summary>セットデータフォルダ</summary>
        public string SetDataDir
        {
            get { return _szSetDataDir; }
            set { _szSetDataDir = value; }
        }
        /// <summary>csvdataフォルダ</summary>
        private string _szcsvdataDir = string.Empty;
        /// <summary>csvdataフォルダ</summary>
        public string csvdataDir
        {
            get { return _szcsvdataDir; }
            set { _szcsvdataDir = value; }
        }

        private string _szChartDataDir = string.Empty;
        /// <summary>チャートデータフォルダ</summary>
        public string ChartDataDir
        {
            get { return _szChartDataDir; }
            set { _szChartDataDir = value; }
        }
        #endregion ログ関係
        #region 外部リード
        /// <summary>DI状態クリアデバイス番号</summary>
        private int _nKeyOpeClearEqNo = -1;
        /// <summary>DI状態クリアフラグ</summary>
        private bool _bKeyOperationFlag = false;
        /// <summary>
        /// Set by KeyOperationCheck when the key code reads 8000, A1Flag bit 1 is on, and item 105
        /// or 106 equals 1. Nothing in this class clears it, so the code that consumes it is
        /// responsible for resetting it.
        /// </summary>
        public bool _PTNChangeDIFlag;
        #endregion
        #region 10台対応
        /// <summary>
        /// Remembers that Mon3 bit 2 was seen on in an earlier call. ATEndCheck can then request
        /// the PID re-read once, on the call that first finds the bit off.
        /// </summary>
        private bool _bATFlag = false;
        public bool _bATFlag1 = false;
        public bool _bHOLDFlag = false;
        public int _bEndPT;
        #endregion
        #region 機器切替のポップアップは通信エラーとは分けて表示させる

        /// <summary>非応答エラー回数</summary>
        private int _nNonResCounter = 0;
        #endregion

        /// <summary>
        /// Reset to false at the start of every ThreadReadStart, so it only reflects errors from
        /// the most recent read.
        /// </summary>
        public bool ComunicationError = false;
        /// <summary>
        /// ReadCancel clears it before starting a read. If it is set by the time the read ends,
        /// ReadCancel treats the read as failed and drops the session to offline.
        /// </summary>
        public bool UploadComunicationError = false;
        public bool DownloadloadComunicationError = false;
        public short Chart_Range_No = 0;
        public bool Download_WriteError = false, ReadError = false, WriteError = false;
        public short CommProtocol = 0;
        public bool NotEV3Flg;
        public bool _bCloseOpeningFlag;

        #region 構造体、列挙体、クラス…
        /// <summary>
        /// Command codes and count fields sent with each request. Protocol_Update fills them for
        /// the current protocol or the USB path.
        /// </summary>
        public struct ProtocolParameter
        {
            public string SubCode, ReadCode, WriteCode, BlkReadCode, BlkWriteCode;
            public string Datanum;
            public string Bytenum;
        }

        /// <summary>
        /// Groups the serial settings, the protocol codes and the input-range data. The class keeps
        /// one instance of it in the OCK field.
        /// </summary>
        public struct OCKTYPE
        {
            public COMSET Com;
            public ProtocolParameter Protocol;
            public EPID[] PID;
            /// <summary>
            /// Input-range data derived from the sensor code by ParaCheck. GetDataOffline,
            /// GetDigit, MakeUnit, MakeRange and GetEVTRange read it.
            /// </summary>
            public PARASET UDS;
            public int ConnectCnt, ConnectNo;
            public int MainSelectEqNo, SubSelectEqNo;
        }

        [Serializable]
        public struct COMSET
        {
            /// <summary>
            /// The values 0, 2 and 3 are the ones GetItemList, CreateDictionary, Protocol_Update
            /// and GetEqAddr branch on. Protocol_Update treats any other value like the USB path.
            /// </summary>
            public short Protocol;
            public string Port;
            public string Speed;
            public string Databit;
            public StopBits Stopbit;
            public Parity Parity;
            public short TimeOut;
            public short Sendwait;
        }

        /// <summary>
        /// All rates and display limits are raw integers at the sensor's own decimal scale. For
        /// example, one decimal place stores 137.0 as 1370.
        /// </summary>
        public struct PARASET
        {
            //	入力範囲設定値計算用
            public float DnRate;
            public float UpRate;
            public float DnShow;
            public float UpShow;
            public float InSpan;
            /// <summary>
            /// The decimal places for the sensor as set by ParaCheck. GetDigit returns this value
            /// for several range kinds, and GetEVTRange always uses it.
            /// </summary>
            public short Digit;
            /// <summary>
            /// The input code read from item 86. It selects the row of inpSens and the branches in
            /// MakeUnit, GetDigit, MakeRange and GetEVTRange. Codes above 29 are handled as DC
            /// inputs in most of those places.
            /// </summary>
            public short Sensor;
            /// <summary>
            /// True only for sensor codes 30 to 35. For those codes, ParaCheck takes the decimal
            /// places from item 89.
            /// </summary>
            public bool IsDCInput;

        }
        #endregion


        public short DeviceTimeout = 10;
        public string[] Msg_txt = new string[4];
        /// <summary>
        /// The latest device values, keyed by Common.GetDicKey(item, hundreds index). Indexing a
        /// key that CreateDictionary did not seed throws KeyNotFoundException, so every item read
        /// here must appear in the online read list.
        /// </summary>
        public Dictionary<string, short> DataRD = new Dictionary<string, short>();
        public Dictionary<string, short> DataSetDisplay = new Dictionary<string, short>();
        public Dictionary<string, short> DataDefaut = new Dictionary<string, short>();
        /// <summary>
        /// The working copy used by the setting screens. GetDataOffline writes defaults and clamped
        /// values into it when no device is connected.
        /// </summary>
        public Dictionary<string, short> DataScreenSetting = new Dictionary<string, short>();
        /// <summary>
        /// MakeText_Report formats from this dictionary instead of DataRD. It is seeded with the
        /// same keys and defaults as DataRD.
        /// </summary>
        public Dictionary<string, short> DataTemporary = new Dictionary<string, short>();
        public Dictionary<string, short> DataTemporary1 = new Dictionary<string, short>();
        /// <summary>
        /// A true entry makes MakeText and MakeText_Report return a single space for that item
        /// instead of a number.
        /// </summary>
        public Dictionary<string, bool> DataEmpty = new Dictionary<string, bool>();
        public Dictionary<string, short> DataCopy = new Dictionary<string, short>();
        public Dictionary<string, short> DataRead = new Dictionary<string, short>();

        /// <summary>
        /// ComErrMk resets this to 0 whenever a reply reports an external read in progress
        /// (_KeyStat).
        /// </summary>
        public int setChange;
        /// <summary>
        /// Each set bit marks an alarm that has already been logged and not yet recovered. Bit 1 is
        /// used by ComErrMk for no response. Bits 4, 8, 16, 128 and 256 are used by AlarmCheck.
        /// </summary>
        private StateMgr _alarmState = new StateMgr();
        private StateMgr _alarm1State = new StateMgr();

        #region TRS/TRSAL/TRSALのHEIGHTを取得

        /// <summary>TRS/TRSAL/TRSの半分の高さSubDispで使用</summary>
        public int formSubDisp_TRS_HalfHeight = 54;

        #endregion
        #region formReadDispの半分の幅を算出

        /// <summary>formReadDispの半分の幅を算出</summary>
        public int formReadDisp_HalfWidth = 251;

        #endregion


        /// <summary>
        /// Sensor range table, four entries per input code: lower rate, upper rate, lower display
        /// and upper display. ParaCheck indexes it as code*4, so each row must stay exactly four
        /// values long and in code order.
        /// </summary>
        internal short[] inpSens = { -200, 1370, -250, 1420, -2000, 4000, -2500, 4500, -200, 1000, -250, 1050, 0, 1760, -50, 1810, 0, 1760, -50, 1810, 0, 1820, -50, 1870, -200, 800, -250, 850, -2000, 4000, -2500, 4500, -200, 1300, -250, 1350, 0, 1390, -50, 1440, 
            0, 2315, -50, 2365, -2000, 8500, -2105, 9000, -2000, 5000, -2070, 5500, -200, 850, -210, 900, -200, 500, -207, 550, -328, 2498, -428, 2598, -3280, 7520, -4280, 8520, -328, 1832, -428, 1932, 
            32, 3200, -68, 3300, 32, 3200, -68, 3300, 32, 3308, -68, 3408, -328, 1472, -428, 1572, -3280, 7520, -4280, 8520, -328, 2372, -428, 2472, 32, 2534, -68, 2634, 32, 4199, -68, 4299, -3280, 15620, -3469, 16620, -3280, 9320, -3406, 10320, 
            -328, 1562, -346, 1662, -328,932, -340, 1032, -2000, 10000, -2120, 11200, -2000, 10000, -2120, 11200, -2000, 10000, -2120, 11200, -2000, 10000, -2120, 11200, -2000, 10000, -2120, 11200, -2000, 10000, -2120, 11200 };

        /// <summary>
        /// Per-item tables indexed by item number 0 to 142. CreateDictionary fills row n of the
        /// item file into index n, so the order of lines in the file defines the item numbers.
        /// </summary>
        public string[] Com_Mno = new string[143];
        public string[] Com_Kmk = new string[143];
        /// <summary>
        /// A packed attribute word. Bits 0 to 2 hold the decimal code read by GetDigit. Bits 3 to 7
        /// hold the range kind read by MakeRange. Bits 8 to 12 are tested for zero by MakeText, and
        /// bit 0x2000 selects the hh:mm time display.
        /// </summary>
        public int[] Com_Sbt = new int[143];
        /// <summary>
        /// A packed unit word that MakeUnit splits into a unit family and a unit sub-code.
        /// </summary>
        public int[] Com_Tbt = new int[143];
        /// <summary>
        /// Com_Min and Com_Max hold the fixed setting limits from the item file. MakeRange uses
        /// them for range kind 0, and PTNLableProc uses them for item 119.
        /// </summary>
        public Int16[] Com_Min = new Int16[143];
        public Int16[] Com_Max = new Int16[143];
        /// <summary>
        /// The default value of each item. It seeds every value dictionary in CreateDictionary and
        /// supplies the offline defaults in GetDataOffline.
        /// </summary>
        public Int16[] Com_Skc = new Int16[143];
        public Int16[] Com_Wrn = new Int16[143];
        /// <summary>
        /// CreateDictionary sets all 143 entries to true while it builds ItemCommon.
        /// </summary>
        public bool[] Com_Visible = new bool[143];
        internal List<short> RunItemArr = new List<short>();
        /// <summary>
        /// Created in the constructor with this instance. All single-item reads and writes in this
        /// class go through it.
        /// </summary>
        internal ComCheck Sendcomm;
        /// <summary>
        /// Because OCK and its members are structs held directly in this field, assignments such as
        /// OCK.UDS.Sensor = x change this instance's data in place. A local copy of OCK would not
        /// pass changes back.
        /// </summary>
        internal OCKTYPE OCK;
        /// <summary>
        /// ReadCancel resets ReadStat, RDFStat and OnlineStat together when a read is aborted or
        /// reports an upload error.
        /// </summary>
        internal bool ReadStat;
        internal ERDFs RDFStat;
        internal OnlineStatus OnlineStat;
        internal bool DataConnect;
        #region Constructor
        /// <summary>
        /// PCB1Com is not created here and stays null until it is assigned from outside. ComErrMk,
        /// LoadComSet and KeyOperationCheck dereference it, so they must not run before that
        /// assignment.
        /// </summary>
        public TaskMgr()
        {
            _systemXML = new SystemXML();
            _alarmHistory = new AlarmHistory();
            Sendcomm = new ComCheck(this);
        }
        #endregion Constructor

        /// <summary>強制終了ソフトウェア</summary>
        public bool ForceEnd
        {
            get { return _bForceEnd; }
            set { _bForceEnd = value; }
        }
        #region 読み込みスレッド状態取得
        /// <summary>読み込みスレッド状態取得</summary>
        public EThreadState ThreadReadState
        {
            // A live _threadRead takes priority over the abort flag, so the state reads Processing
            // until the completion handler or ThreadReadEnd clears the reference. _bReadAbort is
            // only checked after that.
            get
            {
                if (_threadRead != null)
                {
                    return EThreadState.Processing;
                }
                else if (_bReadAbort)
                {
                    return EThreadState.Abort;
                }
                else
                {
                    return EThreadState.End;
                }
            }
        }
        #endregion
        /// <summary>アラーム</summary>
        public AlarmHistory AlarmHistory
        {
            get
            {
                return _alarmHistory;
            }
        }

        /// <summary>
        /// Compares five bits of the status word with _alarmState and adds at most one history
        /// record per bit per call. It only sees new data after Mon1_StateFlag has been refreshed,
        /// for example by UpdateStateFlagKey.
        /// </summary>
        public void AlarmCheck()
        {
            // This works on a copy of Mon1_StateFlag, so a state update that lands partway through
            // the checks cannot mix old and new bits.
            StateMgr statManager = new StateMgr();
            StateMgr statManager2 = new StateMgr();
            statManager.IntData = this.Mon1_StateFlag.IntData;


            // Each bit of the state word is tracked in _alarmState so that an alarm is logged only
            // on its transition. A rising edge records the occurrence, a falling edge records the
            // recovery, and a steady state adds nothing.
            if (statManager.BitONCheck(4))  //被測定入力上限エラー
            {
                // This is the first call that sees the bit on. The mirror bit is set before the
                // record is added, so the next call with the bit still on adds nothing.
                if (_alarmState.BitOFFCheck(4))
                {
                    _alarmState.BitON(4);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    // The cause text is followed by msg064 on a rising edge and msg065 on a
                    // falling edge. The three range alarms (bits 4, 8 and 16) share these two
                    // suffix resources.
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg129, Resources.msg064);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            else
            {
                // The bit is now off but is still marked as logged. Clearing the mark before
                // adding the recovery record keeps later calls from logging the recovery again.
                if (_alarmState.BitONCheck(4))
                {
                    _alarmState.BitOFF(4);

                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg129, Resources.msg065);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            // Same edge handling as bit 4, with msg130 as the cause text.
            if (statManager.BitONCheck(8))  //被測定入力下限エラー
            {
                if (_alarmState.BitOFFCheck(8))
                {
                    _alarmState.BitON(8);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg130, Resources.msg064);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            else
            {
                if (_alarmState.BitONCheck(8))
                {
                    _alarmState.BitOFF(8);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg130, Resources.msg065);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            // Same edge handling for bit 16, with msg1291 as the cause text.
            if (statManager.BitONCheck(16))  //スケール外  <上限>
            {
                if (_alarmState.BitOFFCheck(16))
                {
                    _alarmState.BitON(16);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg1291, Resources.msg064);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            else
            {
                if (_alarmState.BitONCheck(16))
                {
                    _alarmState.BitOFF(16);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = string.Format("{0} {1}", Resources.msg1291, Resources.msg065);
                    AlarmHistory.Add(alarmRecord);
                }
            }
            // Bits 128 and 256 use a separate whole message for onset (msg137 and msg139) and for
            // recovery (msg138 and msg140), rather than the shared suffix.
            if (statManager.BitONCheck(128))   //PID素子故障か未接続
            {
                if (_alarmState.BitOFFCheck(128))
                {
                    _alarmState.BitON(128);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = Resources.msg137;
                    AlarmHistory.Add(alarmRecord);
                }
            }
            else
            {
                if (_alarmState.BitONCheck(128))
                {
                    _alarmState.BitOFF(128);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = Resources.msg138;
                    AlarmHistory.Add(alarmRecord);
                }
            }
            // Auto-tune error edge. Onset logs msg139, and recovery logs msg140.
            if (statManager.BitONCheck(256))   //オートチューニングエラー
            {
                if (_alarmState.BitOFFCheck(256))
                {
                    _alarmState.BitON(256);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = Resources.msg139;
                    AlarmHistory.Add(alarmRecord);
                }
            }
            else
            {
                if (_alarmState.BitONCheck(256))
                {
                    _alarmState.BitOFF(256);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = Resources.msg140;
                    AlarmHistory.Add(alarmRecord);
                }
            }
        }


        #region オートチューニング終了を検出, 再度、オートチューニングを要求できないように制御
        public void ATEndCheck()
        {
            // This reads the live Mon3_StateFlag object rather than a copy, so a refresh that
            // happens between calls is seen on the next call.
            StateMgr statManager = Mon3_StateFlag;

            // Bit 2 of Mon3 is the auto-tune flag. When it drops, the PID block is re-read once so
            // the newly tuned values appear. _bATFlag makes sure this runs only on the falling
            // edge.
            if (statManager.BitONCheck(2))  //外部リード自動調整中
            {
                _bATFlag = true;
            }
            else
            {
                //一度通信が終わってから
                if (_bATFlag)
                {
                    _bATFlag = false;
                    // GetItemList(_PIDBLK) lists items 63 to 67 at every hundreds index.
                    // ThreadReadStart aborts any read already running before it starts this one.
                    ThreadReadStart(GetItemList(EListType._PIDBLK));
                }
            }
        }
        #endregion
        #region キーオペレーション
        /// <summary>
        /// Expected to run after Mon1_StateFlag is refreshed. A single call can issue one
        /// synchronous read of item 142 through Sendcomm and then start a background read chosen
        /// from the returned code.
        /// </summary>
        public void KeyOperationCheck()
        {
            string szdsEqAddr;
            string nHexItemKmk;
            string Hex_iBitCntCnt;
            #region 外部リードAD接点状態通信
            {
                StateMgr statManager = Mon1_StateFlag;

                // Bit 0x8000 of Mon1 signals a key operation. _bKeyOperationFlag stops the same
                // signal from starting a read on every poll. The next poll with the bit still set
                // clears the flag, which re-arms it.
                if (statManager.BitONCheck(32768))  //外部ループ信号 AD接点 進行形
                {
                    // The block runs when no key signal is being handled, or when the previous
                    // key-triggered read has ended and reset _nKeyOpeClearEqNo to -1.
                    if (!_bKeyOperationFlag || _nKeyOpeClearEqNo < 0)
                    {
                        #region キーオペレーション判定
                        // GetEqAddr formats the device number for the active protocol: one
                        // character for protocol 0, and two hex digits otherwise. ToUpper only
                        // changes the hex letters of the Modbus form.
                        szdsEqAddr = GetEqAddr(OCK.ConnectNo);
                        szdsEqAddr = szdsEqAddr.ToUpper();
                        // The item code sent is item 142's key text from the item table. The count
                        // argument is 1 formatted with x4, which gives "0001".
                        nHexItemKmk = Com_Kmk[142];
                        string szRecv = string.Empty;
                        Hex_iBitCntCnt = String.Format("{0:x4}", 1);

                        try
                        {
                            // If ReadDT throws, the error dialog is shown and szRecv stays empty.
                            // ComErrMk then classifies the empty reply as no response, so the code
                            // below is skipped.
                            szRecv = Sendcomm.ReadDT(szdsEqAddr, nHexItemKmk, Hex_iBitCntCnt, 1);
                        }
                        catch (Exception ex)
                        {
                            String list = ex.Message;
                            //通信不良で使用できません。終了します
                            Sendcomm.CommErrorShow();
                        }
                        // ComErrMk also updates the no-response alarm and may show the
                        // external-read message, so it runs even when this reply is discarded.
                        Ecst nStat = ComErrMk(szRecv);
                        if (nStat == Ecst._OK)
                        {

                            // The value read from item 142 is formatted as four hex digits. Its
                            // second digit chooses the path: 0 looks the code up in ItemCommon,
                            // and anything else is decoded as a block number by GetBlockInf. A
                            // code missing from ItemCommon throws KeyNotFoundException.
                            short sKeyOpeCode = (short)API.ConvHexToInt(PCB1Com.GetNData(null, 1));
                            // The value is stored in DataRD under item 142 and then read straight
                            // back. The code below uses the dictionary value, so any other reader
                            // of DataRD sees the same key code.
                            DataRD[Common.GetDicKey(Convert.ToUInt16(142), Convert.ToInt32(0))] = sKeyOpeCode;
                            short sKeyOpeCode_1 = this.DataRD[Common.GetDicKey(Convert.ToUInt16(142), Convert.ToInt32(0))];
                            // Formatting a short with x4 gives four digits even when the top bit
                            // is set. For example, -32768 becomes "8000". Upper-casing it matches
                            // the form of the ItemCommon keys.
                            string ReadFlag = string.Format("{0:x4}", sKeyOpeCode_1);
                            ReadFlag = ReadFlag.ToUpper();

                            //DI状態のイベント

                            if (ReadFlag == "8000")
                            {
                                // For code 8000, _PTNChangeDIFlag is set only when A1Flag bit 1 is
                                // on and item 105 or 106 equals 1. The read below still runs,
                                // because the second digit of 8000 is 0.
                                if ((this.A1Flag.BitONCheck(1)))
                                {
                                    if (this.DataRD[Common.GetDicKey(Convert.ToUInt16(105), Convert.ToInt32(0))] == 1 || this.DataRD[Common.GetDicKey(Convert.ToUInt16(106), Convert.ToInt32(0))] == 1)
                                    {
                                        _PTNChangeDIFlag = true;
                                    }
                                }
                            }

                            // For example, 3205 has second digit 2 and goes to GetBlockInf. A code
                            // such as 8000 or 0100 has second digit 0 and is looked up in
                            // ItemCommon by its full text.
                            if (Convert.ToInt32(ReadFlag.Substring(1, 1), 16) == 0)
                            {
                                UInt16 nCom = ItemCommon[ReadFlag].nCom;
                                EListType szRecvListType = GetEListType(nCom);

                                // GetEListType maps the item number to a screen list that reads
                                // related items together. Any item it does not map reads just that
                                // one item at hundreds index 0.
                                ThreadReadStart(GetItemList(szRecvListType, nCom));
                            }
                            else
                            {
                                ThreadReadStart(GetBlockInf(ReadFlag));
                            }

                            _bKeyOperationFlag = true;
                            // _nKeyOpeClearEqNo is reset to -1 when the read thread ends or
                            // completes. That lets the next key signal start a read even if
                            // _bKeyOperationFlag is still set.
                            _nKeyOpeClearEqNo = 1;
                        }
                        #endregion
                    }
                    else
                    {
                        // The bit is still on and the signal has already been handled. Clearing
                        // the flag lets the following poll with the bit on start another read.
                        _bKeyOperationFlag = false;
                    }
                }
            }
            #endregion
        }
        #endregion
        #region ブロック番号から情報取得
        /// <summary>
        /// Decodes a four-character block code. The first digit is the group, the second digit
        /// (hex) is the hundreds index plus 1, and the last two hex digits are the offset within
        /// the group. For example, "3205" gives item 5 + 33 = 38 with hundreds index 1. An unknown
        /// group adds an item with all fields zero.
        /// </summary>
        public List<ComRWInf> GetBlockInf(string szitem)
        {
            // int.Parse takes only a decimal digit here, so a hex letter in the first position
            // throws FormatException.
            int Kmk = int.Parse(szitem.Substring(0, 1));
            // The second character is parsed as hex. KeyOperationCheck only passes codes whose
            // second digit is nonzero, so nKmk3 - 1 stays between 0 and 14.
            UInt16 nKmk3 = UInt16.Parse(szitem.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
            // The last two characters are parsed as hex. For example, "05" gives 5 and "1A" gives
            // 26, and that number is added to the group's base item number.
            UInt16 nKmk1 = UInt16.Parse(szitem.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            List<ComRWInf> lstItems = new List<ComRWInf>();
            ComRWInf tempitem;
            tempitem = new ComRWInf();
            switch (Kmk)
            {
                case 2:
                    // Group 2 starts at item 1, so offset 0 maps to item 1 and offset 0x1F maps to
                    // item 32.
                    tempitem.nCom = (UInt16)(nKmk1 + 1);
                    tempitem.hundredsDigit = (UInt16)(nKmk3 - 1);
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    break;
                case 3:
                    //ALM1
                    tempitem.nCom = (UInt16)(nKmk1 + 33);
                    tempitem.hundredsDigit = (UInt16)(nKmk3 - 1);
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    break;
                // Group 4 adds 63 - 18 = 45, so offset 0 maps to item 45. For example, "4103"
                // gives item 48 at hundreds index 0.
                case 4:
                    //ALM2
                    tempitem.nCom = (UInt16)(nKmk1 + 63 - 18);
                    tempitem.hundredsDigit = (UInt16)(nKmk3 - 1);
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    break;
                case 5:
                    //ALM3
                    tempitem.nCom = (UInt16)(nKmk1 + 68);
                    // Group 5 starts at item 68 and uses a timeout value of 700 instead of the 250
                    // used by the other groups.
                    tempitem.hundredsDigit = (UInt16)(nKmk3 - 1);
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 700;
                    break;
                default:
                    break;
            }
            // The list always holds exactly one entry, so ThreadReadStart fetches a single item or
            // the zeroed item for an unknown group.
            lstItems.Add(tempitem);
            return lstItems;
        }
        #endregion
        #region エラー検出
        /// <summary>通信エラー判定</summary>
        public Ecst ComErrMk(string szRecv)
        {
            // A protocol value other than 0, 2 or 3 skips the reply parsing and keeps _OK. The
            // alarm and key-status steps below still run on that result.
            Ecst nRet = Ecst._OK;
            // The known NAK codes are packed two characters each. Both Modbus branches turn a
            // match position into an error number with (position + 2) / 2.
            string szNpList31 = "0102031112";
            string szNac = null;
            string szNpr = null;

            #region 受信アスキーデータの解析
            nRet = Ecst._OK;
            // This branches on PCB1Com.SelectProtocol, not on OCK.Com.Protocol. LoadComSet sets
            // the former from its argument, so both need the same value for replies to be read the
            // way the requests were built.
            switch (PCB1Com.SelectProtocol)
            {
                case 0:
                    #region
                    // The first character decides the result. Empty or ESC means no response, ACK
                    // (0x06) means OK, and NAK (0x15) means an error whose digit is at index 2. A
                    // NAK shorter than three characters would throw on Substring.
                    szNac = API.Left(szRecv, 1);
                    if (szNac == "" || szNac == API.ConvByteToString((byte)0x1b))
                    {
                        //非応答
                        nRet = Ecst._NonRespon;
                    }
                    else if (szNac == API.ConvByteToString(0x06))
                    {
                        //ＯＫ
                        nRet = Ecst._OK;
                    }
                    else if (szNac == API.ConvByteToString(0x15))
                    {
                        //異常
                        szNpr = szRecv.Substring(2, 1);
                        // The NAK error digit is parsed as a decimal number. Codes 1 to 5 map to
                        // named states, and any other digit maps to _NG. A non-digit character
                        // makes Convert.ToInt16 throw FormatException.
                        short nErr = System.Convert.ToInt16(szNpr);
                        switch (nErr)
                        {
                            case 1:
                                //コマンド不良
                                nRet = Ecst._NonCmd;
                                break;
                            case 2:
                                //アイテム不良
                                nRet = Ecst._NonItem;
                                break;
                            case 3:
                                //アイテム番号範囲外
                                nRet = Ecst._OutRange;
                                break;
                            case 4:
                                //自動調整中
                                nRet = Ecst._ATStat;
                                break;
                            case 5:
                                //外部リード指示中
                                nRet = Ecst._KeyStat;
                                break;
                            default:
                                //上記以外のエラー
                                nRet = Ecst._NG;
                                break;
                        }
                    }
                    else
                    {
                        //その他（パリティ、ﾌﾚｰﾐﾝｸﾞ、睡眠エラー等＝本来到達しない）
                        nRet = Ecst._NG;
                    }
                    #endregion
                    break;

                case 2:
                    #region
                    // A null or empty reply counts as no response. It goes through the
                    // non-response counter below, as on the protocol 0 path.
                    if (szRecv == null || szRecv == "")
                    {
                        nRet = Ecst._NonRespon;
                    }
                    else if (szRecv.Length < 5)
                    {
                        nRet = Ecst._NG;
                    }
                    else
                    {
                        // The RTU reply here is handled as text. Characters 3 to 5 hold the
                        // function code, and 5 to 7 hold the error code. A reply shorter than 5
                        // characters is treated as _NG before any substring is taken.
                        szNac = szRecv.Substring(3, 2);
                        switch (szNac)
                        {
                            case "":
                            case " ":
                                nRet = Ecst._NonRespon;
                                break;
                            // The read (03), single write (06) and multi-write (10) function codes
                            // all count as success. The data itself is not checked here.
                            case "03":
                            case "06":
                            case "10":
                                nRet = Ecst._OK;
                                break;
                            case "83":
                            case "86":
                                szNpr = szRecv.Substring(5, 2);
                                // The NAK code is looked up in "0102031112" in two-character
                                // steps. "01" maps to 1, "02" to 2, "03" to 3, "11" to 4 and "12"
                                // to 5. IndexOf returns -1 when the code is missing, which gives 0
                                // and falls to _NG. An odd-position match also divides down to a
                                // valid number.
                                int nErr = (szNpList31.IndexOf(szNpr) + 2) / 2;
                                // For example, an error code of "11" is found at position 6 in the
                                // list, so (6 + 2) / 2 = 4, which maps to _ATStat. The code "12"
                                // is found at 8 and maps to 5, which is _KeyStat.
                                switch (nErr)
                                {
                                    case 1:
                                        //コマンド不良
                                        nRet = Ecst._NonCmd;
                                        break;
                                    case 2:
                                        //アイテム不良
                                        nRet = Ecst._NonItem;
                                        break;
                                    case 3:
                                        //アイテム番号範囲外
                                        nRet = Ecst._OutRange;
                                        break;
                                    case 4:
                                        //自動調整中
                                        nRet = Ecst._ATStat;
                                        break;
                                    case 5:
                                        //外部リード指示中
                                        nRet = Ecst._KeyStat;
                                        break;
                                    default:
                                        //上記以外のエラー
                                        nRet = Ecst._NG;
                                        break;
                                }
                                break;

                            default:
                                nRet = Ecst._NG;
                                break;
                        }
                    }

                    #endregion
                    break;

                case 3:
                    #region
                    if (szRecv == null || szRecv == "")
                    {
                        nRet = Ecst._NonRespon;
                    }
                    else if (szRecv.Length < 5)
                    {
                        nRet = Ecst._NG;
                    }
                    else
                    {
                        //Modbus TCP
                        string szHex = "";
                        // Each received character is converted to two hex digits, so szHex[2..4]
                        // is the second byte, the function code. An exception function code (0x83,
                        // 0x86 or 0x90) is followed by the error code at [4..6].
                        foreach (char item in szRecv.ToCharArray().ToList())
                        {
                            // For example, a reply whose first characters are 0x01, 0x83 and 0x02
                            // gives szHex "018302…". szNac is then "83" and szNpr is "02", which
                            // is found at position 2 and maps to _NonItem.
                            int tempMarkCode = Convert.ToInt32(item);
                            szHex += String.Format("{0:X2}", tempMarkCode);
                        }
                        szNac = szHex.Substring(2, 2);
                        switch (szNac)
                        {
                            case "":
                            case " ":
                                nRet = Ecst._NonRespon;
                                break;
                            case "03":
                                nRet = Ecst._OK;
                                break;
                            case "06":
                            case "10":
                                nRet = Ecst._OK;
                                break;
                            case "83":
                            case "86":
                            // The TCP branch also accepts exception code 90 alongside 83 and 86.
                            // The RTU branch treats 90 as _NG.
                            case "90":
                                szNpr = szHex.Substring(4, 2);
                                int nErr = (szNpList31.IndexOf(szNpr) + 2) / 2;
                                switch (nErr)
                                {
                                    case 1:
                                        //コマンド不良
                                        nRet = Ecst._NonCmd;
                                        break;
                                    case 2:
                                        //アイテム不良
                                        nRet = Ecst._NonItem;
                                        break;
                                    case 3:
                                        //アイテム番号範囲外
                                        nRet = Ecst._OutRange;
                                        break;
                                    case 4:
                                        //自動調整中
                                        nRet = Ecst._ATStat;
                                        break;
                                    case 5:
                                        //外部リード指示中
                                        nRet = Ecst._KeyStat;
                                        break;
                                    default:
                                        //上記以外のエラー
                                        nRet = Ecst._NG;
                                        break;
                                }
                                break;

                            default:
                                nRet = Ecst._NG;
                                break;
                        }
                    }
                    #endregion
                    break;
            }
            #endregion

            #region アラーム
            // Only a no-response result counts as a miss. Any other result, including NAK errors,
            // ends the outage.
            if (nRet == Ecst._NonRespon)
            {
                // The counter grows with each consecutive no-response reply. A no-response alarm
                // is logged only while the counter is at 5 or below, and the _alarmState bit
                // limits it to one record per outage.
                ++_nNonResCounter;
                // アラーム発生の場合 アラーム１、２
                if (_nNonResCounter <= 5)
                {
                    if (_alarmState.BitOFFCheck(1))
                    {
                        _alarmState.BitON(1);
                        AlarmRecord alarmRecord = new AlarmRecord();
                        alarmRecord.Date = DateTime.Now;
                        alarmRecord.Content = Resources.msg134;
                        AlarmHistory.Add(alarmRecord);
                    }
                }
            }
            else
            {
                // The count starts again from zero. The recovery record is written on the first
                // reply after an outage that is not a no-response, even if that reply is an error
                // such as _NG.
                _nNonResCounter = 0;
                // 復旧の場合 アラーム１、２
                if (_alarmState.BitONCheck(1))
                {
                    _alarmState.BitOFF(1);
                    AlarmRecord alarmRecord = new AlarmRecord();
                    alarmRecord.Date = DateTime.Now;
                    alarmRecord.Content = Resources.msg135;
                    AlarmHistory.Add(alarmRecord);
                }
            }
            #endregion

            #region 外部リード信号の指示中

            // When the device reports that an external read is in progress, setChange is cleared
            // and the user is told. This happens on every such reply, not only the first.
            if (nRet == Ecst._KeyStat)
            {
                setChange = 0;
                SystemSounds.Beep.Play();
                // MessageBox.Show blocks the calling thread until the user closes the box, so the
                // return to the caller waits for that click.
                MessageBox.Show(Resources.msg039, Resources.msg000, MessageBoxButtons.OK);
            }
            #endregion
            return nRet;
        }
        #endregion
        #region アクセスアイテムリストを作る
        /// <summary>
        /// Only seven item numbers are mapped to a list type. For example, 87 gives _UpSclRD and
        /// 107 gives _TransRD. Every other number, including 0, gives _OneKmk.
        /// </summary>
        public EListType GetEListType(ushort sznCom)
        {
            EListType nRet = EListType._AllRD;
            #region switch (nCom)
            ushort nCom = sznCom;
            switch (nCom)
            {
                case 86:
                    nRet = EListType._InputRD;
                    break;
                case 87:
                    nRet = EListType._UpSclRD;
                    break;
                case 88:
                    nRet = EListType._DnSclRD;
                    break;
                case 90:
                    nRet = EListType._Alm1RD;
                    break;
                case 95:
                    nRet = EListType._Alm2RD;
                    break;
                case 100:
                    nRet = EListType._Alm3RD;
                    break;
                case 107:
                    nRet = EListType._TransRD;
                    break;
                default:
                    nRet = EListType._OneKmk;
                    break;
            }
            #endregion
            return nRet;
        }

        /// <summary>
        /// Builds the list of items the read thread fetches. Protocol 0 reads one item per request.
        /// Protocols 2 and 3 use block reads, where DataNo is the count of consecutive items
        /// starting at nCom. For example, nCom 1 with DataNo 32 reads items 1 to 32.
        /// </summary>
        public List<ComRWInf> GetItemList(EListType type, UInt16 sznCom = 0)
        {
            List<ComRWInf> lstItems = new List<ComRWInf>();
            lstItems.Clear();

            // ComRWInf is a value type, since its fields are assigned without new. tempitem is
            // reused, and each Add stores a copy of its current fields, so later assignments do
            // not change entries already added.
            ComRWInf tempitem;
            switch (type)
            {
                case EListType._AllRD:
                case EListType._OnlineRD:
                    #region プロトコルで分岐
                    // Protocol 0 lists every item separately. This gives 1 + 320 + 120 + 18 + 50 +
                    // 110 + 7 + 33 + 1 + 17 = 677 requests.
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            #region Read専用
                            // A large timeout is set for the first request. Protocol values other
                            // than 0, 2 and 3 add only the items outside this switch.
                            tempitem.nCom = 0;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);
                            // Items 1 to 32 are listed at each hundreds index 0 to 9, which is 320
                            // entries.
                            for (UInt16 i = 0; i <= 31; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 1);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }

                            // Items 33 to 44 at each hundreds index, which is 120 entries.
                            for (UInt16 i = 0; i <= 11; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 33);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }


                            // Items 45 to 62 are listed at hundreds index 0 only.
                            for (UInt16 i = 0; i <= 17; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 45);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 250;
                                lstItems.Add(tempitem);
                            }

                            // Items 63 to 67 at all ten hundreds indexes. This is the same set
                            // that _PIDBLK reads.
                            for (UInt16 i = 0; i <= 4; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 63);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }
                            // Items 68 to 78 at all ten hundreds indexes.
                            for (UInt16 i = 0; i <= 10; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 68);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }
                            // Items 79 to 85 at hundreds index 0.
                            for (UInt16 i = 0; i <= 6; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 79);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 250;
                                lstItems.Add(tempitem);
                            }
                            // Items 86 to 118 at hundreds index 0. This range holds the sensor
                            // code (86) and the scaling items 87 and 88 that ParaCheck and
                            // MakeRange read.
                            for (UInt16 i = 0; i <= 32; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 86);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 250;
                                lstItems.Add(tempitem);
                            }
                            // Item 119 is listed alone with the longer timeout. Items 120 to 124
                            // are in neither protocol's online list, so CreateDictionary seeds no
                            // keys for them.
                            tempitem.nCom = 119;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);
                            // Items 125 to 141. This includes the status items 135 and 136 and the
                            // alarm-flag items 140 and 141 that CreateDictionary reads right after
                            // seeding.
                            for (UInt16 i = 0; i <= 16; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 125);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 250;
                                lstItems.Add(tempitem);
                            }
                            #endregion
                            break;

                        case 2:
                        case 3:
                            #region Read専用
                            // The block form covers the same items as protocol 0 in far fewer
                            // requests: 1 + 10 + 10 + 1 + 10 + 10 + 1 + 1 + 1 + 1 + 1 = 57
                            // entries.
                            tempitem.nCom = 0;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            //09 OUT1 比例周期(T) ～ 44  LBA遅延動作時間
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                // nCom 1 with DataNo 32 spans items 1 to 32 at each hundreds
                                // index, which matches protocol 0's per-item loop.
                                tempitem.nCom = 1;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 32;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }

                            //63 EV1 イベント設定値  ～ 70  EV8 イベント設定値
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                // nCom 33 with 12 items covers items 33 to 44.
                                tempitem.nCom = 33;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 12;
                                tempitem.TimeOut = 400;
                                lstItems.Add(tempitem);
                            }

                            //95 EV1 主モード ～ 112 Down アナログ 副伝送上限保証
                            tempitem.nCom = 45;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 18;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            //CT1,HBA1
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                // nCom 63 with 5 items covers items 63 to 67 at each hundreds
                                // index.
                                tempitem.nCom = 63;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 5;
                                tempitem.TimeOut = 2000;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                // nCom 68 with 11 items covers items 68 to 78 at each hundreds
                                // index.
                                tempitem.nCom = 68;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 11;
                                tempitem.TimeOut = 2000;
                                lstItems.Add(tempitem);
                            }

                            //外部リード信号
                            tempitem.nCom = 79;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 7;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            //測定値デジタルフィルタ ～ 使用PID
                            tempitem.nCom = 86;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 19;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            //現在選択の設定データ番号(Eカント)
                            tempitem.nCom = 105;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 14;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            //KOP ～ ST5取得
                            tempitem.nCom = 119;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 1;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            // nCom 125 with 17 items covers items 125 to 141, so items 120 to 124
                            // are skipped here as well.
                            tempitem.nCom = 125;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 17;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);
                            #endregion
                            break;
                    }
                    #endregion
                    break;

                // Write-all order: the input type (86) is always sent first, because later ranges
                // are validated against it. Per the region note, stopping partway leaves an error
                // state.
                case EListType._WRITEALL:
                    #region 初期読み込み及びパラメータ属性書込時に使用のため、途中で抜けるとエラーが発生
                    tempitem.nCom = 86;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 500;
                    lstItems.Add(tempitem);

                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            // Protocol 0 sends items 87 and 88 as two requests. The block
                            // protocols send them as one request of two items starting at 87.
                            tempitem.nCom = 87;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 88;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;

                        case 2:
                        case 3:
                            tempitem.nCom = 87;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 2;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;
                    }
                    #endregion

                    // Item 89 is the value ParaCheck uses as the decimal places for DC inputs. It
                    // follows the scaling pair in the write order.
                    tempitem.nCom = 89;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    lstItems.Add(tempitem);

                    // Items 90, 95 and 100 are the event types that GetEVTRange reads. Item 107
                    // selects how items 108 and 109 are limited, so it goes before them.
                    tempitem.nCom = 90;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    lstItems.Add(tempitem);

                    tempitem.nCom = 95;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    lstItems.Add(tempitem);

                    tempitem.nCom = 100;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    lstItems.Add(tempitem);

                    tempitem.nCom = 107;
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    lstItems.Add(tempitem);

                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            // Items 108 and 109 are sent separately on protocol 0, or as one
                            // two-item block otherwise.
                            tempitem.nCom = 108;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 109;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;

                        case 2:
                        case 3:
                            tempitem.nCom = 108;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 2;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;
                    }
                    #endregion

                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            // Items 105 and 106 are handled the same way as 108 and 109:
                            // separately on protocol 0 or as one two-item block.
                            tempitem.nCom = 105;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 106;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 0;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;

                        case 2:
                        case 3:
                            tempitem.nCom = 105;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 2;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);
                            break;
                    }
                    #endregion

                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            // Protocol 0 write order: 91 to 94, 96 to 99, 101 to 104 and 110 to
                            // 119, then the setting blocks 1 to 32 and 33 to 44 at every hundreds
                            // index, then the remaining groups. All of these use a timeout value
                            // of 300.
                            for (UInt16 i = 0; i <= 3; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 91);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 i = 0; i <= 3; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 96);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 i = 0; i <= 3; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 101);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 i = 0; i <= 9; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 110);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 i = 0; i <= 31; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 1);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 300;
                                    lstItems.Add(tempitem);
                                }
                            }

                            for (UInt16 i = 0; i <= 11; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 33);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 300;
                                    lstItems.Add(tempitem);
                                }
                            }

                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = (UInt16)(j + 110);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            // Items 46 to 62 are included here. Item 45, which ATButtonProc writes
                            // to start or stop auto-tune, is not in the write-all list for either
                            // protocol family.
                            for (UInt16 i = 0; i <= 16; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 46);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }

                            // Items 63 to 67, 68 to 78 and then 79 to 85 follow, each at the same
                            // hundreds indexes as in the online read.
                            for (UInt16 i = 0; i <= 4; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 63);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 300;
                                    lstItems.Add(tempitem);
                                }
                            }
                            for (UInt16 i = 0; i <= 10; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 68);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 300;
                                    lstItems.Add(tempitem);
                                }
                            }
                            for (UInt16 i = 0; i <= 6; i++)
                            {
                                tempitem.nCom = (UInt16)(i + 79);
                                tempitem.hundredsDigit = 0;
                                tempitem.DataNo = 0;
                                tempitem.TimeOut = 300;
                                lstItems.Add(tempitem);
                            }
                            break;

                        case 2:
                        case 3:
                            #region Read専用
                            // Each block request here matches one protocol-0 loop. For example, 91
                            // with four items is 91 to 94, and 110 with ten items is 110 to 119.
                            tempitem.nCom = 91;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 4;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 96;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 4;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 101;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 4;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            tempitem.nCom = 110;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 10;
                            tempitem.TimeOut = 250;
                            lstItems.Add(tempitem);

                            //09 OUT1 比例周期(T) ～ 44  LBA遅延動作時間
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 1;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 32;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }

                            //63 EV1 イベント設定値  ～ 70  EV8 イベント設定値
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 33;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 12;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }

                            //95 EV1 主モード ～ 112 Down アナログ 副伝送上限保証
                            tempitem.nCom = 46;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 17;
                            tempitem.TimeOut = 2000;
                            lstItems.Add(tempitem);

                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 63;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 5;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }

                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 68;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 11;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }

                            tempitem.nCom = 79;
                            tempitem.hundredsDigit = 0;
                            tempitem.DataNo = 7;
                            tempitem.TimeOut = 1000;
                            lstItems.Add(tempitem);
                            #endregion
                            break;
                    }
                    #endregion
                    #endregion
                    break;

                case EListType._INTRD:
                    #region 主ボタンでＰＩＤナンバー変更で使用
                    // Used after a PID number change. These items are always read one at a time.
                    // The parameter block that follows depends on the protocol.
                    ushort[] szINTRDList = new ushort[] { 90, 95, 100, 119, 86, 89, 110, 140, 141 };

                    //一旦最初に１配列の長さ分アイテムを作る、共通アイテム
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    // hundredsDigit, DataNo and TimeOut are set once before the loop. Only nCom
                    // changes for each copy added, which gives nine single-item requests.
                    for (int i = 0; i < szINTRDList.Length; i++)
                    {
                        tempitem.nCom = szINTRDList[i];
                        lstItems.Add(tempitem);
                    }

                    //ここから外部リードＡＤ入力信号１ ～ Read Only Unital用
                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            #region Read専用
                            // Protocol 0 follows with items 1 to 32 at all ten hundreds indexes,
                            // which is 320 requests.
                            for (UInt16 i = 0; i <= 31; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 1);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }
                            #endregion
                            break;
                        case 2:
                        case 3:
                            #region Read専用
                            //09 OUT1 比例周期(T) ～ 44  LBA遅延動作時間
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                // The block protocols read the same items as ten 32-item requests.
                                tempitem.nCom = 1;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 32;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }
                            #endregion
                            break;
                    }
                    #endregion
                    #endregion
                    break;
                case EListType._InputRD:
                    #region スケーリングで使用 ～ ,入力信号種別(KRT) ,測定入力異常動作設定(IFK)

                    //一旦最初に８配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szInputRDList = new ushort[] {86, 87, 88, 61,62, 81, 82, 85, 108 , 109 , 112,115};
                    // Twelve items are read one by one even on the block protocols. They are 86 to
                    // 88, 61, 62, 81, 82, 85, 108, 109, 112 and 115.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szInputRDList.Length; i++)
                    {
                        tempitem.nCom = szInputRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._UpSclRD:
                    #region 78 アナログレベイリング 上限値　で使用
                    //一旦最初に２配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szUpSclRDList = new ushort[] { 87, 108, 109, 112 };
                    // The upper scaling item 87 is read with the items that depend on it: 108, 109
                    // and 112.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szUpSclRDList.Length; i++)
                    {
                        tempitem.nCom = szUpSclRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._DnSclRD:
                    #region 89 アナログレベイリング 下限値　で使用
                    //一旦最初に２配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szDnSclRDList = new ushort[] { 88, 108, 109, 112 };
                    // The lower scaling item 88 is read with the same dependent items as the upper
                    // list.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szDnSclRDList.Length; i++)
                    {
                        tempitem.nCom = szDnSclRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._Alm1RD:
                    #region ALM設定画面で使用 ～ ,ALM1 動作設定(K1Pa)
                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm1RDList = new ushort[] { 90, 91, 92, 93, 94 };
                    // Items 90 to 94: the ALM1 event type and its four related settings.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm1RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm1RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._Alm2RD:
                    #region ALM設定画面で使用 ～ ,ALM2 動作設定(K2Pa)
                    //一旦最初に６配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm2RDList = new ushort[] { 95, 96, 97, 98, 99, 140 };
                    // Items 95 to 99, plus item 140. DictionaryCopy also copies item 140 into
                    // A1Flag when it passes through.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm2RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm2RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._Alm3RD:
                    #region ALM設定画面で使用 ～ ,ALM3 動作設定(K3Pa)
                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm3RDList = new ushort[] { 100, 101, 102, 103, 104 };
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm3RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm3RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._TransRD:
                    #region アナログ種別拡張画面で使用 ～ ,アナログ種別 (oPdSW)
                    //一旦最初に３配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szTransRDList = new ushort[] { 107, 108, 109 };
                    // Item 107 is read with 108 and 109, whose limits depend on its value.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szTransRDList.Length; i++)
                    {
                        tempitem.nCom = szTransRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._PTBLK:
                    #region preOSet画面で使用 注！STOP中以外は書き換えられない

                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            #region Read専用
                            //送るアイテム数が多く非常に長い時間がかかるので、１つのアイテムを送るたびに他の処理を挟む。
                            for (UInt16 i = 0; i <= 31; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 1);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }
                            #endregion
                            break;

                        case 2:
                        case 3:
                            #region Read専用
                            // The block protocols use ten 32-item requests, one for each hundreds
                            // index.
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 1;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 32;
                                tempitem.TimeOut = 1000;
                                lstItems.Add(tempitem);
                            }
                            #endregion
                            break;
                    }
                    #endregion
                    #endregion
                    break;
                case EListType._PIDBLK:
                    #region PIDBLKで使用,ALM1
                    #region プロトコルで分岐
                    switch (OCK.Com.Protocol)
                    {
                        case 0:
                            #region Read専用
                            // Items 63 to 67 at every hundreds index, which is 50 requests. This
                            // is the list ATEndCheck requests after auto-tune ends.
                            for (UInt16 i = 0; i <= 4; i++)
                            {
                                for (UInt16 j = 0; j <= 9; j++)
                                {
                                    tempitem.nCom = (UInt16)(i + 63);
                                    tempitem.hundredsDigit = j;
                                    tempitem.DataNo = 0;
                                    tempitem.TimeOut = 250;
                                    lstItems.Add(tempitem);
                                }
                            }
                            #endregion
                            break;

                        case 2:
                        case 3:
                            #region Read専用
                            // The block form uses five items per request and a timeout value of
                            // 400.
                            for (UInt16 j = 0; j <= 9; j++)
                            {
                                tempitem.nCom = 63;
                                tempitem.hundredsDigit = j;
                                tempitem.DataNo = 5;
                                tempitem.TimeOut = 400;
                                lstItems.Add(tempitem);
                            }
                            #endregion
                            break;
                    }
                    #endregion
                    #endregion
                    break;
                case EListType._OneKmk:
                    #region それぞれの画面で必要としているアイテムを読む場合に使用
                    // Reads only sznCom at hundreds index 0. If the argument is left at its
                    // default of 0, this reads item 0.
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    tempitem.nCom = sznCom;
                    lstItems.Add(tempitem);
                    #endregion
                    break;
            }
            // A list type with no case here returns an empty list. So does _AllRD or _OnlineRD
            // when the protocol is not 0, 2 or 3.
            return lstItems;
        }

        /// <summary>
        /// Offline counterpart of the screen reads. It fills DataScreenSetting with defaults from
        /// Com_Skc and the sensor range, then clamps related values. The item list it builds is not
        /// returned.
        /// </summary>
        public void GetDataOffline(EListType type, UInt16 sznCom = 0)
        {
            List<ComRWInf> lstItems = new List<ComRWInf>();
            lstItems.Clear();

            ComRWInf tempitem;
            switch (type)
            {
                case EListType._InputRD:

                    #region スケーリングで使用 ～ ,入力信号種別(KRT) ,測定入力異常動作設定(IFK)
                    // The rates are floats in OCK.UDS and are cast to short. They only hold sensor
                    // values after ParaCheck has run.
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))] = (short)OCK.UDS.UpRate;
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))] = (short)OCK.UDS.DnRate;

                    // Items 82, 81, 61, 62, 85 and 112 are reset to their file defaults from
                    // Com_Skc whenever the input screen loads offline.
                    Int16 szTemp = Com_Skc[82];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(82), Convert.ToInt32(0))] = szTemp;

                    Int16 szTemp1 = Com_Skc[81];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(81), Convert.ToInt32(0))] = szTemp1;

                    Int16 szTemp2 = Com_Skc[61];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(61), Convert.ToInt32(0))] = szTemp2;

                    Int16 szTemp3 = Com_Skc[62];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(62), Convert.ToInt32(0))] = szTemp3;

                    Int16 szTemp4 = Com_Skc[85];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(85), Convert.ToInt32(0))] = szTemp4;

                    Int16 szTemp5 = Com_Skc[112];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(112), Convert.ToInt32(0))] = szTemp5;

                    // Item 107 set to 2 keeps its own limits for 108 and 109. Any other value ties
                    // them to the sensor's rate range.
                    if (DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] != 2)
                    {
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(108), Convert.ToInt32(0))] = (short)OCK.UDS.UpRate;
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(109), Convert.ToInt32(0))] = (short)OCK.UDS.DnRate;
                    }

                    if (OCK.UDS.Sensor <= 14)
                    {
                        // The default for item 115 is 20 units for sensors 0 to 14 and 40
                        // otherwise, scaled by the item's digits. For example, with one decimal,
                        // 20 is stored as 200.
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(115), Convert.ToInt32(0))] = (short)(20 * Math.Pow(10.0, GetDigit(115)));
                    }
                    else
                    {
                        // For example, sensor code 20 with one decimal place for item 115 stores
                        // 40 × 10 = 400. The cast to short drops any fractional part of the
                        // double.
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(115), Convert.ToInt32(0))] = (short)(40 * Math.Pow(10.0, GetDigit(115)));
                    }



                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szInputRDList = new ushort[] { 86, 87, 88, 82, 81, 61, 62, 85, 108, 109, 112, 115 };

                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szInputRDList.Length; i++)
                    {
                        tempitem.nCom = szInputRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._UpSclRD:

                    #region 78アナログレベイリング 上限値　で使用
                    // Item 112 is clamped to be no higher than item 87. The lower-limit path below
                    // clamps 112 to be no lower than item 88.
                    if (DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(112), Convert.ToInt32(0))] > DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))])
                    {
                        // For example, if item 112 is 1500 and item 87 is 1370, item 112 is
                        // lowered to 1370. Values at or below 87 are left as they are.
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(112), Convert.ToInt32(0))] = DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))];
                    }
                    //一旦最初に２配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szUpSclRDList = new ushort[] { 87, 112 };

                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szUpSclRDList.Length; i++)
                    {
                        tempitem.nCom = szUpSclRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion


                    break;

                case EListType._DnSclRD:

                    #region 79 アナログレベイリング 下限値　で使用
                    // For example, if item 112 is -300 and item 88 is -200, item 112 is raised to
                    // -200.
                    if (DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(112), Convert.ToInt32(0))] < DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))])
                    {
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(112), Convert.ToInt32(0))] = DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))];
                    }
                    //一旦最初に２配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szDnSclRDList = new ushort[] { 88, 112 };

                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szDnSclRDList.Length; i++)
                    {
                        tempitem.nCom = szDnSclRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion

                    break;
                case EListType._Alm1RD:
                    #region ALM設定画面で使用 ～ ,ALM1 動作設定(K1Pa)
                    //93 ALM動作用熱電対断線処理 

                    Int16 szTemp6 = Com_Skc[91];
                    // Only items 91 to 94 are reset to defaults. Item 90, the event type, keeps
                    // its current screen value.
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(91), Convert.ToInt32(0))] = szTemp6;

                    Int16 szTemp7 = Com_Skc[92];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(92), Convert.ToInt32(0))] = szTemp7;

                    Int16 szTemp8 = Com_Skc[93];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(93), Convert.ToInt32(0))] = szTemp8;

                    Int16 szTemp9 = Com_Skc[94];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(94), Convert.ToInt32(0))] = szTemp9;

                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm1RDList = new ushort[] { 90, 91, 92, 93, 94 };
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm1RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm1RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._Alm2RD:
                    #region ALM設定画面で使用 ～ ,ALM2 動作設定(K2Pa)

                    Int16 szTemp10 = Com_Skc[96];
                    // Items 96 to 99 are reset to defaults, and item 95 keeps its value. Item 140
                    // is not touched offline.
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(96), Convert.ToInt32(0))] = szTemp10;

                    Int16 szTemp11 = Com_Skc[97];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(97), Convert.ToInt32(0))] = szTemp11;

                    Int16 szTemp12 = Com_Skc[98];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(98), Convert.ToInt32(0))] = szTemp12;

                    Int16 szTemp13 = Com_Skc[99];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(99), Convert.ToInt32(0))] = szTemp13;

                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm2RDList = new ushort[] { 95, 96, 97, 98, 99 };
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm2RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm2RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._Alm3RD:
                    #region ALM設定画面で使用 ～ ,ALM3 動作設定(K3Pa)

                    Int16 szTemp14 = Com_Skc[101];
                    // Items 101 to 104 are reset to defaults, and item 100 keeps its value.
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(101), Convert.ToInt32(0))] = szTemp14;

                    Int16 szTemp15 = Com_Skc[102];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(102), Convert.ToInt32(0))] = szTemp15;

                    Int16 szTemp16 = Com_Skc[103];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(103), Convert.ToInt32(0))] = szTemp16;

                    Int16 szTemp17 = Com_Skc[104];
                    DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(104), Convert.ToInt32(0))] = szTemp17;

                    //一旦最初に５配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szAlm3RDList = new ushort[] { 100, 101, 102, 103, 104 };
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szAlm3RDList.Length; i++)
                    {
                        tempitem.nCom = szAlm3RDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
                case EListType._TransRD:
                    #region アナログ種別拡張画面で使用 ～ ,アナログ種別 (oPdSW)
                    //上3桁に温調計が対応する範囲 アナログ出力範囲下限 SCL,アナログ出力範囲上限 SCH
                    if (DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] != 2)
                    {
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(108), Convert.ToInt32(0))] = (short)OCK.UDS.UpRate;
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(109), Convert.ToInt32(0))] = (short)OCK.UDS.DnRate;
                    }
                    else
                    {//この場合デフォルトの1000が安全
                        // Here the pair is reset to the fixed values 1000 and 0. The _InputRD path
                        // instead leaves 108 and 109 unchanged when item 107 is 2.
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(108), Convert.ToInt32(0))] = (short)1000;
                        DataScreenSetting[Common.GetDicKey(Convert.ToUInt16(109), Convert.ToInt32(0))] = (short)0;
                    }

                    //一旦最初に３配列の長さ分アイテムを作る、共通アイテム
                    ushort[] szTransRDList = new ushort[] { 107, 108, 109 };
                    tempitem.hundredsDigit = 0;
                    tempitem.DataNo = 0;
                    tempitem.TimeOut = 250;
                    for (int i = 0; i < szTransRDList.Length; i++)
                    {
                        tempitem.nCom = szTransRDList[i];
                        lstItems.Add(tempitem);
                    }
                    #endregion
                    break;
            }
        }

        #endregion

        #region DictionaryCopy
        /// <summary>
        /// Copies each listed item from the source dictionary to the target. DataNo 0 means a
        /// single item. A DataNo of n copies items nCom to nCom+n-1 at the same hundreds index.
        /// Every key must exist in the source or the copy throws. A1Flag and A2Flag are refreshed
        /// when item 140 or 141 passes through.
        /// </summary>
        public void DictionaryCopy(Dictionary<string, short> DictionarySource, Dictionary<string, short> DictionaryTarget, List<ComRWInf> lstItems)
        {
            //一旦最初に共通アイテムとして格納

            string szdic = "";
            int ndataNO = 0;

            foreach (ComRWInf tempitem in lstItems)
            {
                UInt16 nCom = tempitem.nCom;
                UInt16 nG3 = tempitem.hundredsDigit;
                ndataNO = tempitem.DataNo;
                // For example, an entry with nCom 1, hundreds index 3 and DataNo 32 copies the
                // keys for items 1 to 32 at index 3.
                if (ndataNO == 0)
                {
                    //引き渡された値をそのまま使用出来る場合
                    szdic = Common.GetDicKey(nCom, nG3);
                    // Indexing the target adds a missing key instead of throwing. So only the
                    // source has to hold every key in the list.
                    DictionaryTarget[szdic] = DictionarySource[szdic];

                    //アラーム１又は２の動作設定項目であれば
                    if (nCom == 140)
                    {
                        //動作設定１を焼き写し取った上で
                        A1Flag.IntData = DictionaryTarget[Common.GetDicKey(140, 0)];
                    }
                    else if (nCom == 141)
                    {
                        // The flags are read back from the target after the copy, so they reflect
                        // the value just written.
                        A2Flag.IntData = DictionaryTarget[Common.GetDicKey(141, 0)];
                    }
                }
                else
                {
                    //Loopになっており「とびとび」のアイテムがある場合
                    for (UInt16 jj = 0; jj < ndataNO; jj++)
                    {
                        // Every key in a run uses the entry's own hundreds index. The flag checks
                        // only react when the run reaches 140 or 141.
                        szdic = Common.GetDicKey((UInt16)(nCom + jj), nG3);
                        DictionaryTarget[szdic] = DictionarySource[szdic];

                        //アラーム１又は２の動作設定項目であれば
                        if (nCom + jj == 140)
                        {
                            //動作設定１を焼き写し取った上で
                            A1Flag.IntData = DictionaryTarget[Common.GetDicKey(140, 0)];
                        }
                        else if (nCom + jj == 141)
                        {
                            A2Flag.IntData = DictionaryTarget[Common.GetDicKey(141, 0)];
                        }
                    }
                }
            }
        }
        #endregion

        #region 定周期通信
        /// <summary>定周期通信開始</summary>
        public void ThreadRegularReadingStart()
        {
            // This only replaces the reference. If a worker may already be running, call
            // ThreadRegularReadingEnd first so the earlier worker is stopped.
            _threadRegularReading = new ThreadRegularReading(this);
            _threadRegularReading.ProcStart();
        }
        /// <summary>定周期通信終了</summary>
        public void ThreadRegularReadingEnd()
        {
            if (_threadRegularReading != null)
            {
                // The reference is kept after ProcEnd, so a second call to this method calls
                // ProcEnd again on the same worker.
                _threadRegularReading.ProcEnd();
            }
        }
        #endregion
        #region 通信開始終了
        /// <summary>通信開始</summary>
        public void ThreadReadStart(List<ComRWInf> lstReadItems, bool bReadDisp = true)
        {
            // Any running read is aborted first, so only one read thread exists at a time. Both
            // displays stay disabled until completion or abort re-enables them.
            ThreadReadEnd();
            MainDispEnable = false;
            SubDispEnable = false;

            _threadRead = new ThreadRead(this);
            // The abort flag is cleared for the new read. It only becomes true again when the
            // completion handler copies the worker's Abort value.
            _bReadAbort = false;
            _threadRead.LoadingDisp = bReadDisp;	// パネルロードありのフォームは渡す
            _threadRead.SetParameter(lstReadItems);
            // The handler is attached before ReadStart so a read that completes immediately still
            // raises the event.
            _threadRead.OnComplete += _threadRead_OnComplete;
            
            ComunicationError = false;
            _threadRead.ReadStart();
        }
        /// <summary>通信終了</summary>
        public void ThreadReadEnd()
        {
            if (_threadRead != null)
            {
                // The handler is detached before the reference is cleared. This stops
                // _threadRead_OnComplete, which dereferences _threadRead, from running through
                // this worker's event afterwards.
                _threadRead.OnComplete -= _threadRead_OnComplete;
                _threadRead.ReadAbort();
                // _bReadAbort is not set here, and ThreadReadStart cleared it. So after a manual
                // end, ThreadReadState reports End rather than Abort.
                _threadRead = null;
                SubDispUpdateReq = true;
                MainDispEnable = true;
                SubDispEnable = true;
                // Resetting to -1 lets KeyOperationCheck start the next key-triggered read even
                // while _bKeyOperationFlag is still true.
                if (_nKeyOpeClearEqNo >= 0)
                {
                    _nKeyOpeClearEqNo = -1;
                }
            }
        }
        /// <summary>通信スレッド終了イベント</summary>
        private void _threadRead_OnComplete(object sender, EventArgs e)
        {
            // The Abort flag is saved before the thread reference is cleared, so that
            // ThreadReadState can report Abort once _threadRead is null.
            _bReadAbort = _threadRead.Abort;
            _threadRead.OnComplete -= _threadRead_OnComplete;
            // After this, ThreadReadState stops reporting Processing, and the display flags below
            // are released for the screens.
            _threadRead = null;
            SubDispUpdateReq = true;
            MainDispEnable = true;
            SubDispEnable = true;
            if (_nKeyOpeClearEqNo >= 0)
            {
                _nKeyOpeClearEqNo = -1;
            }
        }
        #endregion
        #region ビットシフト演算用
        public long BinToDec(String Value)
        {
            // Parses a base-2 string. A 64-digit string that starts with 1 comes back negative.
            return Convert.ToInt64(Value, 2);
        }

        public String DecToBin(long Value)
        {
            // A negative value gives its 64-digit two's-complement form.
            return Convert.ToString(Value, 2);
        }
        /// <summary>
        /// This shifts left by dropping the top n+1 binary digits and appending n zeros. For
        /// example, 0b10110 with n=1 gives "110" + "0", which is 12. If the value has no more than
        /// n+1 bits, the result is 0.
        /// </summary>
        public long RollLeft(long Value, byte n)
        {
            string tmp = null;
            long ret = 0;

            tmp = DecToBin(Value);
            // For example, with n = 1, a five-digit string passes the check and keeps its last
            // three digits before two zeros are appended.
            if (n + 1 < tmp.Length)
            {
                tmp = API.Mid(tmp, n + 1) + new string('0', (int)n);
                ret = BinToDec(tmp);
            }
            return ret;
        }
        /// <summary>
        /// This shifts right by cutting n binary digits from the end. For example, 0b10110 with n=3
        /// gives "10", which is 2. A value with n bits or fewer gives 0. Negative values produce a
        /// 64-bit two's-complement string.
        /// </summary>
        public long RollRight(long Value, byte n)
        {
            string tmp = null;
            long ret = 0;

            tmp = DecToBin(Value);
            if (n < tmp.Length)
            {
                // For example, 0x78 & 0x58 = 0x58 is "1011000". Cutting 3 digits leaves "1011",
                // which is 11.
                tmp = tmp.Substring(0, tmp.Length - n);
                ret = BinToDec(tmp);
            }
            return ret;
        }
        #endregion ビットシフト演算用
        #region 送信中止を求められたらここで受信まで行う
        /// <summary>
        /// nEqNo is not used. The item list defaults to the full online read.
        /// </summary>
        public void ReadCancel(int nEqNo, EListType itemlist = EListType._OnlineRD)
        {
            UploadComunicationError = false;

            ThreadReadStart(GetItemList(itemlist));

            // The caller blocks here but keeps the UI pumping with DoEvents until the read ends.
            // An abort or an upload error resets the session to offline with no file.
            while (ThreadReadState == EThreadState.Processing)
            {
                // Polls every 100 ms. DoEvents lets queued window messages run while the caller
                // waits, so other UI handlers can run in the middle of this method.
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
            // 中止の場合
            if (ThreadReadState == EThreadState.Abort || UploadComunicationError)
            {
                // The flag is cleared again, so the next ReadCancel starts clean.
                UploadComunicationError = false;
                // ReadStatをFalseに戻す
                ReadStat = false;
                RDFStat = ERDFs._NoneFile;
                OnlineStat = OnlineStatus._Offline;
            }
        }
        #endregion
        #region 単位を返す
        public String MakeUnit(UInt16 nCom)
        {
            String retUnit = String.Empty;
            string Unit_mA = Resources.tani008;
            string Unit_V = Resources.tani009;
            string Unit_deg = Resources.tani000;
            string Unit_s = Resources.tani003;
            string Unit_ms = Resources.tani004;
            string Unit_m = Resources.tani002;

            string Unit_DegKEY = Resources.tani011;
            string Unit_pcnt = Resources.tani005;

            string Unit_sec = Resources.tani014;

            // Com_Tbt packs two fields. Bits 0 to 2 select the unit family (masked with 0x7). Bits
            // 3 to 6, masked with 0x78 and shifted right by 3, give the unit sub-code. For
            // example, 0x0B gives family 3 and sub-code 1, which is the degree unit.
            long szdecttempRll = RollRight(Com_Tbt[nCom] & 0x78, 3);
            // For example, Com_Tbt 0x19 gives family 1 and sub-code 3, because 0x19 & 0x7 = 1 and
            // 0x19 & 0x78 = 0x18, which shifted right by 3 is 3.
            int szdectemptrW = (Com_Tbt[nCom] & 0x7);    //7(00000111)で切り出していく

            // Families 4 to 7 have no case and return an empty string.
            switch (szdectemptrW)
            {
                case 0:
                    retUnit = string.Empty;
                    break;

                case 1:
                    #region 単位ビットで常にｍＡと読んでいたがとある条件で異なる可能性
                    // Items 108 and 109 show the degree unit instead of mA or V when item 107 is
                    // 2. This check runs before the sensor switch so that the sensor-based unit
                    // does not override it.
                    if (nCom == 108 || nCom == 109)
                    {
                        if (DataRD[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] == 2)
                        {
                            retUnit = Unit_deg;
                            break;
                        }
                    }
                    // Sensor codes 0 to 14 read as mA and 15 to 29 as V. Codes 30 to 35 show
                    // degrees only when the sub-code is 1. Any other code leaves the result empty.
                    switch (OCK.UDS.Sensor)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            retUnit = Unit_mA;
                            break;
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                            retUnit = Unit_V;
                            break;
                        case 30:
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                            if (szdecttempRll == 1)
                            {
                                retUnit = Unit_deg;
                            }
                            else
                            {
                                retUnit = "";
                            }
                            break;
                    }
                    #endregion
                    break;

                case 2:
                    // Family 2 takes its unit from item 110: 0 means seconds and 1 means the m
                    // unit. Any other value returns an empty string.
                    switch (DataRD[Common.GetDicKey(Convert.ToUInt16(110), Convert.ToInt32(0))])
                    {
                        // Item 110 must be in DataRD, which the online lists ensure. Its value,
                        // not the item's own bits, chooses between seconds and the m unit.
                        case 0:
                            retUnit = Unit_s;
                            break;

                        case 1:
                            retUnit = Unit_m;
                            break;
                    }
                    break;

                case 3:
                    // Sub-codes 2 and 8, and any above 10, have no case and leave the result
                    // empty. Sub-codes 1 and 6 both give the degree unit.
                    switch (szdecttempRll)
                    {
                        case 0:
                            {
                                retUnit = string.Empty;
                            }
                            break;

                        case 1:
                            {
                                retUnit = Unit_deg;
                            }
                            break;

                        case 3:
                            {
                                retUnit = Unit_m;
                            }
                            break;

                        case 4:
                            {
                                retUnit = Unit_s;
                            }
                            break;

                        case 5:
                            {
                                retUnit = Unit_ms;
                            }
                            break;

                        case 6:
                            {
                                retUnit = Unit_deg;
                            }
                            break;

                        case 7:
                            {
                                retUnit = Unit_pcnt;
                            }
                            break;

                        case 9:
                            {
                                retUnit = Unit_DegKEY;
                            }
                            break;

                        case 10:
                            {
                                retUnit = Unit_sec;
                            }
                            break;
                    }
                    break;
            }
            return retUnit;
        }
        #endregion
        #region ボタン押下処理
        public void ATButtonProc(int nEqNo)
        {
            // Item 136 is read again first, so the AT decision uses the current state rather than
            // the last poll.
            UpdateStateFlag(nEqNo);
            // Bit 4 of Mon3 must be on (not STOP) to start auto-tune. Writing item 45 toggles it:
            // 0 ends a tune in progress, and 1 starts one.
            if (!Mon3_StateFlag.BitOFFCheck(Convert.ToUInt16(0x0004)))
            {
                string Hex_Tmp = string.Empty;
                if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0002)))
                {
                    Hex_Tmp = "0000";
                }
                else
                {
                    Hex_Tmp = "0001";
                }
                Sendcomm.OneItemWrite(45, 0, 0, Hex_Tmp, true);
            }
        }

        /// <summary>
        /// Unlike ATButtonProc and PTNLableProc, the RUN, STOP, HOLD and ADV handlers do not
        /// refresh Mon3_StateFlag. They act on the value from the last refresh.
        /// </summary>
        public void RUNButtonProcCore()
        {
            #region STOPにして、暴走したパラメータを修正する必要がある場合があり
            // RUN is ignored while bit 4 is set. It writes item 120 = 1 only when the run bit 0x20
            // is off, so pressing it twice does not re-send.
            if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0004)))
            {
                return;
            }
            if (Mon3_StateFlag.BitOFFCheck(Convert.ToUInt16(0x0020)))
            {
                Sendcomm.OneItemWrite(120, 0, 0, "0001", false);
            }
            #endregion
        }

        public void STOPButtonProc()
        {
            #region RUNとHOLDの両方をいっぺんにはオン出来ない
            // The STOP write goes out when the device is running (bit 0x20) or when bit 4 is on.
            if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0020)))
            {
                Sendcomm.OneItemWrite(120, 0, 0, "0000", false);
            }
            #endregion
            #region STOPにして、暴走したパラメータを修正する必要がある場合がある
            else if (!Mon3_StateFlag.BitOFFCheck(Convert.ToUInt16(0x0004)))
            {
                // Both branches send the same item 120 = 0 write. If neither bit condition holds,
                // nothing is sent.
                Sendcomm.OneItemWrite(120, 0, 0, "0000", false);
            }
            #endregion
        }

        public void HOLDButtonProc(int nEqNo)
        {
            if (!Mon3_StateFlag.BitOFFCheck(Convert.ToUInt16(0x0004)))
            {
                // When holding (bit 8), writing item 120 = 1 resumes the run. Otherwise, item 121
                // = 1 requests hold. Both are allowed only while bit 4 is on.
                if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0008)))
                {
                    Sendcomm.OneItemWrite(120, 0, 0, "0001", false);
                }
                else
                {
                    Sendcomm.OneItemWrite(121, 0, 0, "0001", false);
                }
            }
        }

        public void ADVButtonProc(int nEqNo)
        {
            if (!Mon3_StateFlag.BitOFFCheck(Convert.ToUInt16(0x0004)))
            {
                // Writes item 122 = 1 only while bit 4 of Mon3 is on. nEqNo is not used.
                Sendcomm.OneItemWrite(122, 0, 0, "0001", false);
            }
        }

        public void PTNLableProc(int nEqNo, Control owner)
        {
            string Hex_Tmp = string.Empty;
            string WriteTo_Addr = string.Empty;

            // The state is refreshed first, and then bit 4 blocks the dialog, as in
            // RUNButtonProcCore.
            UpdateStateFlag(nEqNo);
            if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0004)))
            {
                return;
            }
            // The pattern dialog is blocked when bit 1 of A1Flag is on, item 105 or 106 equals 1,
            // and item 132 is greater than 1. It is also blocked while bit 4 is set.
            if (this.A1Flag.BitONCheck(Convert.ToUInt16(0x0001)))
            {
                if (this.DataRD[Common.GetDicKey(Convert.ToUInt16(105), Convert.ToInt32(0))] == 1 || this.DataRD[Common.GetDicKey(Convert.ToUInt16(106), Convert.ToInt32(0))] == 1)
                {
                    if (this.DataRD[Common.GetDicKey(Convert.ToUInt16(132), Convert.ToInt32(0))] > 1)
                    {
                        return;
                    }
                }
            }
            // Item 119 at hundreds index 0 is the value being edited. Its limits come from the
            // item file's Com_Min and Com_Max.
            UInt16 nCom = 119;
            string strComKmk = Common.GetDicKey(Convert.ToUInt16(119), Convert.ToInt32(0));

            RANGE valueRange = new RANGE();
            valueRange.Lower = Com_Min[nCom];
            valueRange.Upper = Com_Max[nCom];

            // The dialog receives this instance, the item coordinates and the current DataRD
            // value. ShowDialog blocks until the user closes it.
            formSettingDisp frmVD = new formSettingDisp(this);
            frmVD.DispMode = formSettingDisp.EDispMode.VALUE;
            frmVD.EqNo = nEqNo;
            frmVD.nCom = nCom;
            frmVD.hundredsDigit = 0;
            frmVD.tensDigit = 0;
            frmVD.CurrentValue = DataRD[strComKmk];
            frmVD.ShowDialog(owner);
        }
        #endregion
        #region 動作状態取得
        public void UpdateStateFlag(int nEqNo)
        {
            // The value is taken from DataRD after OneItemRead returns, so that call has to store
            // the item 136 result there. nEqNo is not used.
            Sendcomm.OneItemRead(Convert.ToUInt16(136), 0, 0);
            string szDicsKmk136 = Common.GetDicKey(Convert.ToUInt16(136), Convert.ToInt32(0));
            Mon3_StateFlag.IntData = DataRD[szDicsKmk136];
        }
        #endregion
        #region DI状態取得
        public void UpdateStateFlagKey(int nEqNo)
        {
            // Same pattern as UpdateStateFlag, for item 135 into Mon1_StateFlag. nEqNo is not
            // used.
            Sendcomm.OneItemRead(Convert.ToUInt16(135), 0, 0);
            string szDicsKmk135 = Common.GetDicKey(135, 0);
            Mon1_StateFlag.IntData = DataRD[szDicsKmk135];
        }
        #endregion
        #region 通信周りの共通アイテムテーブルを作成
        /// <summary>
        /// Loads item metadata from DadrPCB1.dat beside the program, one CSV row per item: name,
        /// key, Sbt hex, Tbt hex, min, max, default and warning. More than 143 rows overflow the
        /// arrays. With fewer, the ItemCommon loop reads null keys and throws.
        /// </summary>
        public void CreateDictionary()
        {
            string[] parameters = null;
            // STRING_DELIMITERS(ダブルコーテーション)に囲まれている部分は改行コードを含めて１つのフィールドとして解析し配列に格納
            int Lnocount = 0;

            //communicationドラプラ用
            string szDadr = Path.Combine(Application.StartupPath, "DadrPCB1.dat");
            // The file is looked up beside the executable through Application.StartupPath, so the
            // working directory does not matter.
            if (System.IO.File.Exists(szDadr))
            {
                Lnocount = 0;
                // TextFieldParser splits each line on commas. Quoted fields may contain commas or
                // line breaks and are still returned as one field.
                Microsoft.VisualBasic.FileIO.TextFieldParser dr = new Microsoft.VisualBasic.FileIO.TextFieldParser(szDadr);
                dr.Delimiters = new string[] { ","};
                while (!dr.EndOfData)
                {
                    parameters = dr.ReadFields();
                    // Row n fills index n of every Com_ array. A row with fewer than eight fields
                    // throws IndexOutOfRangeException.
                    Com_Mno[Lnocount] = parameters[0];
                    Com_Kmk[Lnocount] = parameters[1];
                    // Columns 3 and 4 are hex text, converted to the packed attribute words that
                    // GetDigit, MakeRange and MakeUnit decode.
                    Com_Sbt[Lnocount] = API.ConvHexToInt(parameters[2]);
                    Com_Tbt[Lnocount] = API.ConvHexToInt(parameters[3]);
                    // Int16.Parse throws on text that is not a number or lies outside -32768 to
                    // 32767, so the limits and defaults must fit in a short.
                    Com_Min[Lnocount] = Int16.Parse(parameters[4]);
                    Com_Max[Lnocount] = Int16.Parse(parameters[5]);
                    Com_Skc[Lnocount] = Int16.Parse(parameters[6]);
                    Com_Wrn[Lnocount] = Int16.Parse(parameters[7]);
                    ++Lnocount;
                }
                dr.Dispose();
            }
            else
            {
                MessageBox.Show(Resources.msg014, Resources.msg000);
                // Application.Exit does not stop this method, so execution continues into the
                // table build with arrays that were never filled.
                Application.Exit();
            }

            // The value dictionaries below are filled with Add. Calling this method a second time
            // on the same instance therefore throws ArgumentException at the first repeated key.
            ItemCommon = new Dictionary<string, ItemCommonInfo>();
            ItemCommon.Clear();
            // Com_Kmk values are used as keys, so a duplicate key in the file throws
            // ArgumentException.
            for (ushort i = 0; i < 143; i++)
            {
                // ItemCommonInfo stores the row index i, which KeyOperationCheck reads back as
                // nCom to choose a read list.
                ItemCommon.Add(Com_Kmk[i], new ItemCommonInfo(i, Com_Sbt[i], Com_Tbt[i], Com_Min[i], Com_Max[i], Com_Skc[i]));
                Com_Visible[i] = true;
            }

            //ドラコン用の初期設定
            //本来であれば「created」イベントか「Load」イベントで追加したいが、既にこのdicが使用されていたり、
            //単に追加するだけではなくReadの処理がやや複雑で今回はこっちに追随させた
            List<ComRWInf> lstItems = GetItemList(EListType._OnlineRD);
            foreach (ComRWInf tempitem in lstItems)
            {
                // This uses OCK.Com.Protocol at the time of the call, so the protocol must be set
                // first. Both list shapes cover the same items, so the seeded key set is the same
                // either way.
                if (OCK.Com.Protocol == 0)
                {
                    // For protocol 0 this loop runs for j from 0 to DataNo inclusive. Block
                    // entries (DataNo > 0) take the exclusive branch below, so no key is added
                    // twice. A repeated key in the list would throw on Add.
                    for (int j = 0; j <= tempitem.DataNo; j++)
                    {
                        UInt16 nCom = (UInt16)(tempitem.nCom + j);
                        string strComKmk = Common.GetDicKey(nCom, tempitem.hundredsDigit);

                        // Every data dictionary is seeded with the same keys and default values
                        // from Com_Skc. Later code indexes these dictionaries directly, so any key
                        // not seeded here throws on lookup.
                        DataRD.Add(strComKmk, Com_Skc[nCom]);
                        DataDefaut.Add(strComKmk, Com_Skc[nCom]);
                        DataTemporary.Add(strComKmk, Com_Skc[nCom]);
                        DataTemporary1.Add(strComKmk, Com_Skc[nCom]);
                        DataCopy.Add(strComKmk, Com_Skc[nCom]);
                        DataScreenSetting.Add(strComKmk, Com_Skc[nCom]);
                        DataSetDisplay.Add(strComKmk, Com_Skc[nCom]);
                        DataRead.Add(strComKmk, Com_Skc[nCom]);
                        DataEmpty.Add(strComKmk, false);
                    }
                }
                else
                {
                    // A single entry adds just nCom. A block entry adds DataNo consecutive items
                    // starting at nCom.
                    if (tempitem.DataNo == 0)
                    {
                        for (int j = 0; j <= tempitem.DataNo; j++)
                        {
                            UInt16 nCom = (UInt16)(tempitem.nCom + j);
                            string strComKmk = Common.GetDicKey(nCom, tempitem.hundredsDigit);

                            DataRD.Add(strComKmk, Com_Skc[nCom]);
                            DataDefaut.Add(strComKmk, Com_Skc[nCom]);
                            DataTemporary.Add(strComKmk, Com_Skc[nCom]);
                            DataTemporary1.Add(strComKmk, Com_Skc[nCom]);
                            DataCopy.Add(strComKmk, Com_Skc[nCom]);
                            DataScreenSetting.Add(strComKmk, Com_Skc[nCom]);
                            DataSetDisplay.Add(strComKmk, Com_Skc[nCom]);
                            DataRead.Add(strComKmk, Com_Skc[nCom]);
                            DataEmpty.Add(strComKmk, false);
                        }
                    }
                    else
                    {
                        // For example, nCom 125 with DataNo 17 adds the keys for items 125 to 141
                        // at hundreds index 0.
                        for (int j = 0; j < tempitem.DataNo; j++)
                        {
                            UInt16 nCom = (UInt16)(tempitem.nCom + j);
                            string strComKmk = Common.GetDicKey(nCom, tempitem.hundredsDigit);

                            DataRD.Add(strComKmk, Com_Skc[nCom]);
                            DataDefaut.Add(strComKmk, Com_Skc[nCom]);
                            DataTemporary.Add(strComKmk, Com_Skc[nCom]);
                            DataTemporary1.Add(strComKmk, Com_Skc[nCom]);
                            DataCopy.Add(strComKmk, Com_Skc[nCom]);
                            DataScreenSetting.Add(strComKmk, Com_Skc[nCom]);
                            DataSetDisplay.Add(strComKmk, Com_Skc[nCom]);
                            DataRead.Add(strComKmk, Com_Skc[nCom]);
                            DataEmpty.Add(strComKmk, false);
                        }
                    }
                }
            }

            #region アラーム１・２・３の動作設定(スレッド動作スイッチ設定) A1Flag・A2Flag
            // The alarm operation flags are taken from items 140 (0x8C) and 141 (0x8D). Both keys
            // must be in the online read list.
            A1Flag.IntData = DataRD[Common.GetDicKey(Convert.ToUInt16(0x008C), Convert.ToInt32(0))];
            A2Flag.IntData = DataRD[Common.GetDicKey(Convert.ToUInt16(0x008D), Convert.ToInt32(0))];
            #endregion
        }
        #endregion
        #region PCBポート切断の配置の可否はここで分析
        /// <summary>通信ポートのハンドル接続を行う場合true、出来ない場合false</summary>
        /// <param name="szSetPort">通信設定ファイルで読み得たPort番号</param>
        /// <returns></returns>
        public bool ComHandleChk(string szSetPort)
        {
            // Returns true only if the configured port exists on this machine. ComPortHandle is
            // cleared when it does not, and left unchanged when it does.
            string[] nSPortSet = SerialPort.GetPortNames();
            // The comparison is exact and case-sensitive, so "com3" does not match "COM3".
            foreach (string sComPortName in nSPortSet)
            {
                if (szSetPort == sComPortName)
                {
                    return true;
                }
            }

            ComPortHandle = false;

            return false;
        }
        #endregion
        #region コム設定を読み込む処理
        public void LoadComSet(short protocol, string Port, string Speed, Parity Parity, string Databit, StopBits Stopbit, short Timeout, short Sendwait)
        {
            try
            {
                // Only values that differ are assigned, probably so the serial port is not
                // reconfigured needlessly. A port change closes the old port before the name
                // changes. The port is closed either way on exit.
                if (PCB1Com.SelectProtocol != protocol)
                {
                    PCB1Com.SelectProtocol = protocol;
                }
                if (PCB1Com.Parity != Parity)
                {
                    PCB1Com.Parity = Parity;
                }
                if (PCB1Com.BaudRate != Speed)
                {
                    PCB1Com.BaudRate = Speed;
                }
                if (PCB1Com.DataBit != Databit)
                {
                    PCB1Com.DataBit = Databit;
                }
                if (PCB1Com.StopBit != Stopbit)
                {
                    PCB1Com.StopBit = Stopbit;
                }
                // The timeout and send wait are assigned every time, without the change check used
                // for the other settings.
                PCB1Com.TimeOut = Timeout;
                PCB1Com.Sendwait = Sendwait;

                if (PCB1Com.Port != Port)
                {
                    PCB1Com.PortClose();
                    PCB1Com.Port = Port;
                }
                PCB1Com.PortClose();
                ComPortHandle = true;
            }
            catch (Exception e)
            {
                string Etmp = e.Message;
                // Only VB error number 8012 is handled, by reopening and closing the port. Any
                // other exception is swallowed without setting ComPortHandle.
                if (Information.Err().Number == 8012)
                {
                    // ComPortHandle is false while the open/close retry runs. It becomes true only
                    // if both calls return without throwing. An exception here leaves the catch
                    // block and reaches the caller.
                    ComPortHandle = false;
                    PCB1Com.PortOpen();
                    PCB1Com.PortClose();
                    ComPortHandle = true;
                }
            }
        }
        #endregion
        #region 通信プロトコルに合わせたパラメータ初期設定
        public void Protocol_Update(bool USBFlg = false)
        {
            if (USBFlg)
            {// USBプロトコル
                // The USB path and the default protocol use separate block codes (0x24 and 0x54).
                // RKC uses the same code for single and block access, and sends a one-item count
                // of "0001" with a byte count of "02".
                OCK.Protocol.SubCode = API.ConvByteToString((Byte)0x20);
                OCK.Protocol.ReadCode = API.ConvByteToString((Byte)0x20);
                OCK.Protocol.WriteCode = API.ConvByteToString((Byte)0x50);
                OCK.Protocol.BlkReadCode = API.ConvByteToString((Byte)0x24);
                OCK.Protocol.BlkWriteCode = API.ConvByteToString((Byte)0x54);
                OCK.Protocol.Datanum = "";
                OCK.Protocol.Bytenum = "";
            }
            else
            {
                switch (OCK.Com.Protocol)
                {
                    case 0:// RKC通信(RKC通信（Ｓ２３）)
                        OCK.Protocol.SubCode = API.ConvByteToString((Byte)0x20);
                        OCK.Protocol.ReadCode = API.ConvByteToString((Byte)0x20);
                        OCK.Protocol.WriteCode = API.ConvByteToString((Byte)0x50);
                        OCK.Protocol.BlkReadCode = API.ConvByteToString((Byte)0x20);
                        OCK.Protocol.BlkWriteCode = API.ConvByteToString((Byte)0x50);
                        OCK.Protocol.Datanum = "0001";
                        OCK.Protocol.Bytenum = "02";
                        break;

                    case 2:		// Modbus RTU
                        // For Modbus, 03 reads registers, 06 writes one register and 10 writes
                        // multiple. TCP has no sub-code.
                        OCK.Protocol.SubCode = "00";
                        OCK.Protocol.ReadCode = "03";
                        OCK.Protocol.WriteCode = "06";
                        OCK.Protocol.BlkReadCode = "03";
                        OCK.Protocol.BlkWriteCode = "10";
                        OCK.Protocol.Datanum = "0001";
                        OCK.Protocol.Bytenum = "";
                        break;

                    case 3:		// Modbus TCP/IP
                        OCK.Protocol.SubCode = "";
                        OCK.Protocol.ReadCode = "03";
                        OCK.Protocol.WriteCode = "06";
                        OCK.Protocol.BlkReadCode = "03";
                        OCK.Protocol.BlkWriteCode = "10";
                        OCK.Protocol.Datanum = "0001";
                        OCK.Protocol.Bytenum = "02";
                        break;

                    // Any protocol value other than 0, 2 or 3 gets the same codes as the USB path.
                    default:
                        OCK.Protocol.SubCode = API.ConvByteToString((Byte)0x20);
                        OCK.Protocol.ReadCode = API.ConvByteToString((Byte)0x20);
                        OCK.Protocol.WriteCode = API.ConvByteToString((Byte)0x50);
                        OCK.Protocol.BlkReadCode = API.ConvByteToString((Byte)0x24);
                        OCK.Protocol.BlkWriteCode = API.ConvByteToString((Byte)0x54);
                        OCK.Protocol.Datanum = "";
                        OCK.Protocol.Bytenum = "";
                        break;
                }
            }
        }
        #endregion
        #region 設定入力範囲チェック
        /// <summary>範囲情報取得</summary>
        public void ParaCheck()
        {
            bool nIDCF;
            string strItemKey;
            short nICL = 0;
            short nICHT = 0;

            string temp;

            try
            {
                nIDCF = false;
                strItemKey = string.Empty;
                nICL = 0;
                // DataRD must already hold item 86. Each call rewrites every field of OCK.UDS from
                // the sensor code.
                strItemKey = Common.GetDicKey(Convert.ToUInt16(86), Convert.ToInt32(0));
                nICHT = DataRD[strItemKey];
                OCK.UDS.Sensor = nICHT;
                // Decimal places follow the sensor code. Codes 1, 7, 11, 12, 16, 22, 26 and 27 get
                // one decimal. Codes 30 to 35 are the DC inputs, which take their decimals from
                // item 89 and set IsDCInput. Every other code gets no decimals.
                switch (nICHT)
                {
                    case 1:
                    case 7:
                        nICL = 1;
                        nIDCF = false;
                        break;
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                        // For DC codes, the decimal count is the raw value of item 89, so item 89
                        // must hold a small count that MakeDigit can format.
                        strItemKey = Common.GetDicKey(Convert.ToUInt16(89), Convert.ToInt32(0));
                        nICL = DataRD[strItemKey];
                        nIDCF = true;
                        break;
                    case 11:
                    case 12:
                    case 16:
                    case 22:
                    case 26:
                    case 27:
                        nICL = 1;
                        nIDCF = false;
                        break;
                    default:
                        nICL = 0;
                        nIDCF = false;
                        break;
                }

                #region ここで画面全体に大きく影響する「最大と最小」を取得、各画面下限は必ずしもこれに従わないはずだが、ひとまず実装
                OCK.UDS.Digit = nICL;
                // The table is read in groups of four per sensor code: [code*4] is the lower rate,
                // +1 the upper rate, +2 the lower display limit and +3 the upper display limit.
                // For example, code 0 gives DnRate -200, UpRate 1370, DnShow -250, UpShow 1420, so
                // InSpan is 1570. A code at or beyond the table's length/4 throws
                // IndexOutOfRangeException, and the catch below turns that into a message box.
                OCK.UDS.DnRate = inpSens[nICHT * 4];
                OCK.UDS.UpRate = inpSens[nICHT * 4 + 1];
                OCK.UDS.DnShow = inpSens[nICHT * 4 + 2];
                OCK.UDS.UpShow = inpSens[nICHT * 4 + 3];
                // InSpan is always UpRate minus DnRate. MakeRange and GetEVTRange derive their
                // deviation limits from it, so it has to be recomputed whenever the rates change.
                OCK.UDS.InSpan = OCK.UDS.UpRate - OCK.UDS.DnRate;
                OCK.UDS.IsDCInput = nIDCF;
                #endregion
            }
            catch (Exception e)
            {
                temp = e.Message;
                // The exception message is shown with the method name as the caption. OCK.UDS
                // keeps the fields assigned before the failure, such as Sensor and Digit.
                MessageBox.Show(temp, MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region Report Makeの作成
        /// <summary>
        /// Same formatting as MakeText, but it reads DataTemporary instead of DataRD. sztensDigit
        /// is not used.
        /// </summary>
        public string MakeText_Report(UInt16 nCom, Int32 szhundredsDigit, Int32 sztensDigit)
        {
            string retstring = null;
            Int16 nDigit = 0;
            UInt16 nG3 = (UInt16)szhundredsDigit;

            string strDicKey = Common.GetDicKey(Convert.ToUInt16(nCom), Convert.ToInt32(nG3));

            // The value is read before the blank check, so the key must exist in DataTemporary
            // even for items marked blank.
            short nValue = DataTemporary[strDicKey];

            //ブランクフラグが立っているならブランクにする
            if (DataEmpty[strDicKey])
            {
                return " ";
            }

            //小数点位置を取得
            long byte_Value = RollRight(Com_Sbt[nCom] & 0x1F00, 8);     //16進の小数部分：0001 1111

            // The time format is considered only when bits 8 to 12 of Com_Sbt are all zero.
            // Otherwise bit 0x2000 is ignored and the value is printed as a number.
            switch (byte_Value)
            {
                case 0:
                    // Bit 0x2000 marks a time value stored in minutes and shown as hh:mm. For
                    // example, 125 becomes "02:05". Negative values show as "----".
                    if ((Com_Sbt[nCom] & 0x2000) == 0x2000)
                    {
                        if ((nValue) < 0)
                        {
                            retstring = "----";
                        }
                        else
                        {
                            retstring = string.Format("{0:00}:{1:00}", nValue / 60, nValue % 60);
                        }
                        return retstring;
                    }
                    break;
                default:
                    break;
            }
            //小数点位置取得
            nDigit = GetDigit(nCom);
            // For example, a value of 1234 with GetDigit returning 1 prints as "123.4".
            retstring = MakeDigit(nValue, nDigit);
            return retstring;
        }
        #endregion
        #region 文字列作成
        /// <summary>
        /// Turns the DataRD value at the given hundreds index into display text. sztensDigit is not
        /// used.
        /// </summary>
        public string MakeText(UInt16 nCom, Int32 szhundredsDigit, Int32 sztensDigit)
        {
            string retstring = null;
            Int16 nDigit = 0;
            UInt16 nG3 = (UInt16)szhundredsDigit;

            string strDicKey = Common.GetDicKey(Convert.ToUInt16(nCom), Convert.ToInt32(nG3));

            short nValue = DataRD[strDicKey];

            //ブランクフラグが立っているならブランクにする
            if (DataEmpty[strDicKey])
            {
                return " ";
            }

            //小数点位置を取得
            long byte_Value = RollRight(Com_Sbt[nCom] & 0x1F00, 8);     //16進の小数部分：0001 1111

            switch (byte_Value)
            {
                case 0:
                    if ((Com_Sbt[nCom] & 0x2000) == 0x2000)
                    {
                        if ((nValue) < 0)
                        {
                            retstring = "----";
                        }
                        else
                        {
                            retstring = string.Format("{0:00}:{1:00}", nValue / 60, nValue % 60);
                        }
                        return retstring;
                    }
                    break;
                default:
                    break;
            }
            //小数点位置取得
            nDigit = GetDigit(nCom);
            retstring = MakeDigit(nValue, nDigit);
            return retstring;
        }
        #endregion
        #region ref sValueの値を、引数で参照した小数点位置ごとの文字列表示に変換
        /// <summary>小数点位置に応じた文字列を返す関数</summary>
        public string MakeDigit(short sValue, short sDigit)
        {
            string retString = string.Empty;
            // The raw integer is scaled down by 10^digits. For example, 1234 with 2 digits becomes
            // 12.34 and prints as "12.34". Digits outside 0 to 4 return an empty string.
            double wTemp = sValue / Math.Pow(10.0, sDigit);
            // Negative values keep their sign. For example, -55 with one decimal place prints as
            // "-5.5".
            switch (sDigit)
            {
                case 0:
                    retString = string.Format("{0:F0}", wTemp);
                    break;
                case 1:
                    retString = string.Format("{0:F1}", wTemp);
                    break;
                case 2:
                    retString = string.Format("{0:F2}", wTemp);
                    break;
                case 3:
                    retString = string.Format("{0:F3}", wTemp);
                    break;
                case 4:
                    retString = string.Format("{0:F4}", wTemp);
                    break;
                default:
                    break;
            }
            return retString;

        }
        #endregion
        #region 小数点位置
        public short GetDigit(int nCom)
        {
            short nRet = 0;
            // The low three bits of Com_Sbt are the decimal code. The shift by 0 is only the mask.
            // Codes 0 to 3 are the literal digit count, and code 4 means the count depends on the
            // range kind and the sensor.
            long nSyosuu = RollRight(Com_Sbt[nCom] & 0x0007, 0);
            long nFF;
            // Decimal codes 5 to 7 have no case and give 0 decimal places.
            switch (nSyosuu)    //小数点位置(1010 1000 000 0111)の下位３桁部分
            {
                case 0:
                    // Time items and plain integers both give 0 decimals. The time bit only
                    // matters to the hh:mm path in MakeText.
                    if ((Com_Sbt[nCom] & 0x2000) == 0x2000)
                    {
                        //時間単位
                        nRet = 0;
                    }
                    else
                    {
                        //整数
                        nRet = 0;
                    }
                    break;
                case 1:
                    nRet = 1;
                    break;
                case 2:
                    nRet = 2;
                    break;
                case 3:
                    nRet = 3;
                    break;
                case 4:
                    // Bits 3 to 7 (mask 0xF8, shifted right by 3) are the range kind. MakeRange
                    // decodes the same field, so both methods must agree on these numbers.
                    nFF = RollRight(Com_Sbt[nCom] & 0x00f8, 3);	//(1111 1000)
                    switch (nFF)    //IDCの小数点入力種別なのかそうでないか見ている
                    {
                        // Kind 5 gives one decimal for the same sensor codes that ParaCheck gives
                        // one decimal, and also for the DC codes 30 to 35, fixed at one.
                        case 5:
                            switch (this.OCK.UDS.Sensor)
                            {
                                case 1:
                                case 7:
                                case 11:
                                case 12:
                                case 16:
                                case 22:
                                case 26:
                                case 27:
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 35:
                                    nRet = 1;
                                    break;
                                default:
                                    nRet = 0;
                                    break;
                            }
                            break;
                        // For kinds 19, 28 and 29, DC inputs use the item-89 digits stored by
                        // ParaCheck, and every other sensor gets one decimal.
                        case 19:
                        case 28:
                        case 29:
                            switch (OCK.UDS.Sensor)
                            {
                                //30～35に合致 入力形式が03(DC)電流　04(DC)電圧
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 35:
                                    nRet = OCK.UDS.Digit;
                                    break;
                                default:
                                    nRet = 1;
                                    break;
                            }
                            break;
                        // For kinds 7 and 22, the one-decimal sensor codes get one decimal, DC
                        // codes get the item-89 digits, and every other code gets none.
                        case 7:
                        case 22:
                            switch (OCK.UDS.Sensor)
                            {
                                case 1:
                                case 7:
                                case 11:
                                case 12:
                                case 16:
                                case 22:
                                case 26:
                                case 27:
                                    nRet = 1;
                                    break;
                                case 30:
                                case 31:
                                case 32:
                                case 33:
                                case 34:
                                case 35:
                                    nRet = OCK.UDS.Digit;
                                    break;
                                default:
                                    nRet = 0;
                                    break;
                            }
                            break;
                        case 17:
                        case 18:
                            // Range kinds 17 and 18 are fixed to one decimal when item 107 is 2.
                            // Otherwise they follow the sensor's digit count.
                            if (DataRD[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] == 2)
                            {
                                nRet = 1;
                            }
                            else
                            {
                                nRet = OCK.UDS.Digit;
                            }
                            break;
                        // Every other range kind takes the sensor's digit count from OCK.UDS.
                        default:
                            nRet = OCK.UDS.Digit;
                            break;
                    }
                    break;
            }
            return nRet;
        }
        #endregion
        #region 設定範囲を作る
        /// <summary>
        /// The range's Digit always comes from GetDigit(nCom), so the bounds here are raw integers
        /// at that item's scale.
        /// </summary>
        public RANGE MakeRange(int nEqNo, UInt16 nCom, int hundredsDigit, int tensDigit)
        {
            // hundredsDigit and tensDigit are not used. nEqNo is only passed on to GetEVTRange, so
            // the range is the same at every hundreds index.
            RANGE result = new RANGE();

            float szUp = 0;
            float szDn = 0;
            // The range kind uses bits 3 to 7 of Com_Sbt, the same field GetDigit reads for its
            // case 4. Any kind not handled below leaves the range at 0 to 0.
            long nRangeKmk = RollRight(Com_Sbt[nCom] & 0x00f8, 3);     //1111 1000
            switch (nRangeKmk)
            {

                // Kind 0 uses the fixed limits from the item file.
                case 0:
                    // 設定範囲上限
                    szUp = Com_Max[nCom];
                    // 設定範囲下限
                    szDn = Com_Min[nCom];
                    break;
                case 2:
                    // 設定範囲上限
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        // For DC inputs (codes above 29), items 87 and 88 may be stored in either
                        // order. The larger of the two becomes the upper limit so the range is
                        // never inverted.
                        if (((this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))]) > (this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))])))
                        {
                            szUp = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))]);
                            szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))]);
                        }
                        else
                        {
                            szUp = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))]);
                            szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))]);
                        }
                    }
                    else
                    {
                        // For sensor codes 29 and below, item 87 is the upper limit and item 88
                        // the lower limit, with no reordering.
                        szUp = this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))];
                        // 設定範囲下限
                        szDn = this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))];
                    }
                    break;
                case 3:
                    // For kind 3, DC inputs use the fixed range -2000 to 10000. Other sensors
                    // allow from item 88 up to the sensor's upper rate.
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = 10000;
                        szDn = -2000;
                    }
                    else
                    {
                        // 設定範囲上限
                        szUp = this.OCK.UDS.UpRate;
                        // 設定範囲下限
                        szDn = this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))];
                    }
                    break;
                case 4:
                    // Kind 4 is the mirror of kind 3: from the sensor's lower rate up to item 87,
                    // or the fixed -2000 to 10000 for DC inputs.
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = 10000;
                        szDn = -2000;
                    }
                    else
                    {
                        // 設定範囲上限
                        szUp = this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))];
                        // 設定範囲下限
                        szDn = this.OCK.UDS.DnRate;
                    }
                    break;
                case 5:
                    // Kind 5 is a width that starts at 0. For example, sensor code 0 gives 0 to
                    // 1570, and DC inputs give 0 to 10000.
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = (10000);
                    }
                    else
                    {
                        // 設定範囲上限
                        szUp = ((this.OCK.UDS.InSpan));
                    }
                    // 設定範囲下限
                    szDn = (0);
                    break;
                case 7:
                    switch (this.OCK.UDS.Sensor)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            // The upper limit depends on the digit count. For example, with no
                            // decimals the limit is 50, and with one decimal it is 500, which is
                            // the same 50.0 after scaling. Sensor codes 30 and above leave szUp at
                            // 0.
                            if (GetDigit(nCom) == 0)
                            {
                                szUp = (50);
                            }
                            else
                            {
                                szUp = (500);
                            }
                            break;
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                            if (GetDigit(nCom) == 0)
                            {
                                szUp = (100);
                            }
                            else
                            {
                                szUp = (1000);
                            }
                            break;
                        default:
                            //何もしない
                            break;
                    }
                    // なにもなし(スケーリング）
                    szDn = (0);
                    break;
                case 8:
                    // The upper limit for kind 8 is the current value of item 49. This makes it
                    // depend on item 49 being read before the range is built.
                    szUp = this.DataRD[Common.GetDicKey(Convert.ToUInt16(49), Convert.ToInt32(0))];
                    // Bit 0x10 of A2Flag widens the lower limit to -5. Case 9 uses the same bit to
                    // widen the upper limit to 105.
                    if (this.A2Flag.BitONCheck(Convert.ToUInt16(0x0010)))
                    {
                        szDn = (-5);
                    }
                    else
                    {
                        szDn = (0);
                    }
                    break;
                case 9:
                    if (this.A2Flag.BitONCheck(Convert.ToUInt16(0x0010)))
                    {
                        // 進行形
                        szUp = (100 + 5);
                    }
                    else
                    {
                        szUp = (100);
                    }
                    szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(50), Convert.ToInt32(0))]);
                    break;
                case 10:
                    // Kinds 10 and 11 repeat kinds 8 and 9 using items 55 and 56 and bit 0x40 of
                    // A2Flag.
                    szUp = this.DataRD[Common.GetDicKey(Convert.ToUInt16(55), Convert.ToInt32(0))];
                    if (this.A2Flag.BitONCheck(Convert.ToUInt16(0x0040)))
                    {
                        szDn = (-5);
                    }
                    else
                    {
                        szDn = (0);
                    }
                    break;
                case 11:
                    if (this.A2Flag.BitONCheck(Convert.ToUInt16(0x0040)))
                    {
                        // 進行形
                        szUp = (100 + 5);
                    }
                    else
                    {
                        szUp = (100);
                    }
                    szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(56), Convert.ToInt32(0))]);
                    break;
                case 12:
                    // The event range depends on the event type stored in item 90, 95 or 100, and
                    // uses the sensor's digits rather than the item's own.
                    return GetEVTRange(nEqNo, this.DataRD[Common.GetDicKey(Convert.ToUInt16(90), Convert.ToInt32(0))]);

                case 13:
                    return GetEVTRange(nEqNo, this.DataRD[Common.GetDicKey(Convert.ToUInt16(95), Convert.ToInt32(0))]);

                case 14:
                    return GetEVTRange(nEqNo, this.DataRD[Common.GetDicKey(Convert.ToUInt16(100), Convert.ToInt32(0))]);

                case 15:
                    // For kind 15, bit 0x20 of A1Flag switches the upper limit between 1000 and
                    // 200. The lower limit stays at 0.
                    if (this.A1Flag.BitONCheck(Convert.ToUInt16(0x0020)))
                    {
                        szUp = (1000);
                    }
                    else
                    {
                        szUp = (200);
                    }
                    szDn = (0);
                    break;
                case 16:
                    // The limit is 20% of the span. For example, an InSpan of 1570 gives an upper
                    // limit of 314.
                    szUp = ((this.OCK.UDS.InSpan) * 20 / 100);
                    szDn = (0);
                    break;
                case 17:
                    // For kind 17, the lower limit follows item 109. The upper limit is 1050 when
                    // item 107 is 2, and otherwise the sensor's upper rate, or 10000 for DC
                    // inputs.
                    if (this.DataRD[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] == 2)
                    {
                        szUp = (1050);
                        szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(109), Convert.ToInt32(0))]);
                    }
                    else
                    {
                        if (this.OCK.UDS.Sensor > 29)
                        {
                            szUp = (10000);
                            szDn = (-2000);
                        }
                        else
                        {
                            szUp = ((this.OCK.UDS.UpRate));
                            szDn = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(109), Convert.ToInt32(0))]);
                        }
                    }
                    break;
                case 18:
                    // Kind 18 mirrors kind 17. The upper limit follows item 108, and the lower
                    // limit is -50 when item 107 is 2.
                    if (this.DataRD[Common.GetDicKey(Convert.ToUInt16(107), Convert.ToInt32(0))] == 2)
                    {
                        szUp = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(108), Convert.ToInt32(0))]);
                        szDn = (-50);
                    }
                    else
                    {
                        if (this.OCK.UDS.Sensor > 29)
                        {
                            szUp = (10000);
                            szDn = (-2000);
                        }
                        else
                        {
                            szUp = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(108), Convert.ToInt32(0))]);
                            // 設定範囲下限
                            szDn = (this.OCK.UDS.DnRate);
                        }
                    }
                    break;
                // Kind 19 is a fixed ±10000 whatever the sensor.
                case 19:
                    szUp = (10000);
                    szDn = (-10000);
                    break;
                case 20:
                    szUp = ((this.OCK.UDS.InSpan) * 20 / 100);
                    // The range is symmetric at ±20% of the span. For example, an InSpan of 1570
                    // gives -314 to 314.
                    szDn = ((this.OCK.UDS.InSpan) * 20 / 100) * -1;
                    break;
                case 22:
                    // The one-decimal and DC codes get 1500 and all other codes get 150. At one
                    // decimal place, 1500 reads as 150.0 after scaling.
                    switch (this.OCK.UDS.Sensor)
                    {
                        case 1:
                        case 7:
                        case 11:
                        case 12:
                        case 16:
                        case 22:
                        case 26:
                        case 27:
                        case 30:
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                        case 35:
                            // 設定範囲上限
                            szUp = (1500);
                            // 設定範囲下限
                            szDn = (0);
                            break;
                        default:
                            // 設定範囲上限
                            szUp = (150);
                            // 設定範囲下限
                            szDn = (0);
                            break;
                    }
                    break;
                // Kind 28 is a fixed ±2000.
                case 28:
                    // 設定範囲上限
                    szUp = 2000;
                    // 設定範囲下限
                    szDn = -2000;
                    break;
                // Kind 29 runs from 1 up to 10000, so zero is outside the range.
                case 29:
                    // 設定範囲上限
                    szUp = 10000;
                    // 設定範囲下限
                    szDn = 1;
                    break;
                default:
                    break;
            }
            result.Upper = szUp;
            result.Lower = szDn;
            result.Digit = GetDigit(nCom);
            return result;
        }
        #endregion
        #region イベント設定値の設定範囲
        /// <summary>
        /// Builds the limits for an event setting from the event type. nEqNo is not used. Event
        /// types outside 1 to 12 leave the range at 0 to 0.
        /// </summary>
        private RANGE GetEVTRange(int nEqNo, short sEVTType)
        {
            RANGE result = new RANGE();

            float szUp = 0;
            float szDn = 0;

            float wTemp1;
            float wTemp2;

            // This threshold is 30 < Sensor, while the switch below tests Sensor > 29. So for code
            // 30, wTemp1 and wTemp2 come from the ordered branch, but the switch still takes the
            // DC path.
            if (30 < this.OCK.UDS.Sensor)
            {
                // Math.Max and Math.Min give the larger and smaller scaling values, whichever of
                // items 87 and 88 is bigger.
                wTemp1 = Math.Max(this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))], this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))]);
                wTemp2 = Math.Min(this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))], this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))]);
            }
            else
            {
                //もし52 上限スケーリング値 <53 下限スケーリング値 だったら
                if ((this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))]) < this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))])
                {
                    //文字を入れ替えて算出
                    wTemp1 = this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))];
                    wTemp2 = this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))];
                }
                else
                {
                    wTemp1 = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(87), Convert.ToInt32(0))]);
                    wTemp2 = (this.DataRD[Common.GetDicKey(Convert.ToUInt16(88), Convert.ToInt32(0))]);
                }
            }

            // The DC branches below use wTemp1 and wTemp2. The other branches use the sensor rates
            // or the span from ParaCheck.
            switch (sEVTType)
            {
                case 1://定点形偏差上限値
                case 2://定点形偏差下限値
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        // DC example: items 87 = 1000 and 88 = 0 give a range of -1000 to 1000.
                        szUp = wTemp1 - wTemp2;
                        szDn = -(wTemp1 - wTemp2);
                    }
                    else
                    {
                        // Other sensors use the whole span. For example, sensor code 0 gives -1570
                        // to 1570.
                        szUp = (this.OCK.UDS.InSpan);
                        szDn = -(this.OCK.UDS.InSpan);
                    }
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                    // Types 3 to 6 are one-sided, from 0 up to the scaling width for DC inputs or
                    // up to the span otherwise.
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = wTemp1 - wTemp2;
                        szDn = 0;
                    }
                    else
                    {
                        szUp = (this.OCK.UDS.InSpan);
                        szDn = 0;
                    }
                    break;
                // Types 7 and 8 are bounded by the two scaling values for DC inputs, or by the
                // sensor's lower and upper rates otherwise.
                case 7:
                case 8:
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = wTemp1;
                        szDn = wTemp2;
                    }
                    else
                    {
                        szUp = ((this.OCK.UDS.UpRate));
                        szDn = ((this.OCK.UDS.DnRate));
                    }
                    break;
                // Types 9 and 10 use the same symmetric limits as types 1 and 2.
                case 9:
                case 10:
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = wTemp1 - wTemp2;
                        szDn = -(wTemp1 - wTemp2);
                    }
                    else
                    {
                        szUp = (this.OCK.UDS.InSpan);
                        szDn = -(this.OCK.UDS.InSpan);
                    }
                    break;
                // Types 11 and 12 use the same one-sided limits as types 3 to 6.
                case 11:
                case 12:
                    if (this.OCK.UDS.Sensor > 29)
                    {
                        szUp = (wTemp1 - wTemp2);
                        szDn = (0);
                    }
                    else
                    {
                        szUp = (this.OCK.UDS.InSpan);
                        szDn = (0);
                    }
                    break;
            }
            result.Upper = szUp;
            result.Lower = szDn;
            // The event range uses the sensor's digit count, not the item's own decimal code.
            result.Digit = this.OCK.UDS.Digit;
            return result;
        }
        #endregion
        #region 使用PID 0:独立　1:リンク
        /// <summary>
        /// Item 32 at the given pattern index is 0 for independent and any other value for linked.
        /// </summary>
        public string GetPTNLinkString(int nEqNo, int Ptn)
        {
            // Ptn is used as the hundreds index. Item 32 is seeded at indexes 0 to 9 only, so any
            // other value throws KeyNotFoundException.
            string szItemKey = Common.GetDicKey(Convert.ToUInt16(32), Convert.ToInt32(Ptn));
            int nItemValue = DataRD[szItemKey];

            string retString = string.Empty;
            if (nItemValue == 0)
            {
                //独立
                retString = Resources.msg126;
            }
            else
            {
                retString = string.Format("{0}", Resources.msg127);
            }
            return retString;

        }
        #endregion
        #region 印刷
        public void Printset(object sender)
        {
            try
            {
                #region 判断
                // Returns silently when the sender is not a Form.
                Form owner = (sender as Form);
                if (owner == null)
                {
                    return;
                }
                #endregion

                #region 画面キャプチャ
                // ダイアログを自ウインドウ配下にさせない為にTopMost設定
                bool topMostFlag = owner.TopMost;
                // TopMost is held on only while Alt+PrintScreen copies the window, so the active
                // window captured is this form. The Sleep calls give the repaint and the clipboard
                // time to finish. If no image is found, nothing is printed.
                owner.TopMost = true;

                owner.Refresh();
                System.Threading.Thread.Sleep(40);

                // 確実にウィンドウを取得
                SendKeys.SendWait("%{PRTSC}");

                // The form's previous TopMost value is restored as soon as the key press has been
                // sent.
                owner.TopMost = topMostFlag;

                // クリップボードへの書込み完了まで待つ
                System.Threading.Thread.Sleep(100);

                // クリップボードから画像を読み込む
                _printScreen = null;
                // The captured image is shared with doc_PrintPage through _printScreen, so it must
                // stay set until printing from the preview ends.
                if (Clipboard.ContainsImage())
                {
                    _printScreen = Clipboard.GetData(DataFormats.Bitmap) as Image;
                }
                if (_printScreen == null)
                {
                    return;
                }
                #endregion

                #region プリントドキュメント設定
                using (PrintDocument doc = new PrintDocument())
                {
                    // Landscape and the margins are set on the document's defaults before the
                    // dialog opens, so the dialog and the preview start from them.
                    doc.DefaultPageSettings.Landscape = true;	// PG横向き

                    //***用紙サイズの設定***
                    foreach (PaperSize paperSize in doc.PrinterSettings.PaperSizes)
                    {
                        if (paperSize.Kind == PaperKind.A4)
                        {
                            doc.PrinterSettings.DefaultPageSettings.PaperSize = paperSize;
                            break;
                        }
                    }

                    //***印刷の余白を変更***
                    doc.DefaultPageSettings.Margins.Top = 20;
                    // 上の余白
                    doc.DefaultPageSettings.Margins.Bottom = 20;
                    // 下の余白
                    doc.DefaultPageSettings.Margins.Left = 30;
                    // 左の余白
                    doc.DefaultPageSettings.Margins.Right = 20;
                    // 右の余白
                    #endregion

                    #region プリンタダイアログを開く
                    using (PrintDialog printDialog = new PrintDialog())
                    {
                        printDialog.Document = doc;
                        // With current page, page range and selection disabled, All Pages is
                        // normally the only range the user can pick.
                        printDialog.AllowCurrentPage = false;
                        printDialog.AllowSomePages = false;
                        printDialog.AllowSelection = false;
                        // The page range is limited to 1. Landscape A4 is selected when the
                        // printer offers it. Otherwise the default paper stays.
                        printDialog.PrinterSettings.MinimumPage = 1;
                        printDialog.PrinterSettings.MaximumPage = 1;
                        printDialog.PrinterSettings.FromPage = 1;
                        printDialog.PrinterSettings.ToPage = MAX_PAGE_COUNT;

                        printDialog.UseEXDialog = true;
                        if (printDialog.ShowDialog(owner) != DialogResult.OK)
                        {
                            return;
                        }
                        // Each range sets the starting page that doc_PrintPage counts up from
                        // toward ToPage.
                        switch (printDialog.PrinterSettings.PrintRange)
                        {
                            case PrintRange.AllPages:
                                _pageNumber = 1;
                                doc.PrinterSettings.FromPage = 1;
                                doc.PrinterSettings.ToPage = 1;
                                break;
                            case PrintRange.CurrentPage:
                                _pageNumber = 1;
                                doc.PrinterSettings.FromPage = 1;
                                doc.PrinterSettings.ToPage = 1;
                                break;
                            case PrintRange.Selection:
                                _pageNumber = 2;
                                doc.PrinterSettings.FromPage = 2;
                                doc.PrinterSettings.ToPage = 3;
                                break;
                            case PrintRange.SomePages:
                                // SomePages keeps the FromPage and ToPage the user entered, and
                                // starts counting at FromPage.
                                _pageNumber = printDialog.PrinterSettings.FromPage;
                                break;
                        }
                    }
                    #endregion

                    #region プリント実行
                    // The handler is detached after the preview closes, so reusing the document
                    // does not draw the page twice.
                    // The first page printed is copy 1.
                    _copyNumber = 1;
                    // BeginPrint fires each time the document starts, so both the preview render
                    // and a print started from the preview begin at copy 1.
                    doc.BeginPrint += (s2, ev) => { _copyNumber = 1; };
                    doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
                    using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog())
                    {
                        printPreviewDialog.Document = doc;
                        printPreviewDialog.StartPosition = FormStartPosition.CenterScreen;
                        printPreviewDialog.Size = new Size(40, 60);
                        printPreviewDialog.ShowIcon = false;
                        // Printing itself starts from the preview window's print button. Closing
                        // the preview without printing sends nothing to the printer.
                        printPreviewDialog.ShowDialog(owner);
                    }
                    doc.PrintPage -= new PrintPageEventHandler(doc_PrintPage);
                    #endregion
                }
            }
            catch (Exception e)
            {
                string szErrTemp = e.Message;
                MessageBox.Show(szErrTemp, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Draws the captured image into a fixed 1024×768 area at offset (80,30), whatever its size
        /// or the paper size. Aspect ratio is not preserved.
        /// </summary>
        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // 印刷領域
            Rectangle source = new Rectangle(0, 0, _printScreen.Width, _printScreen.Height);	//縮小なしの場合
            Rectangle dest = new Rectangle(80, 30, 1024, 768);

            // 描画品質補間モード高品質にする
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

            e.Graphics.DrawImage(_printScreen, dest, source, GraphicsUnit.Pixel);

            //印刷イベントはこの後一回呼ばれるかどうかで最終である。CopyのARC顔Collateの設定を行って抜ける
            if (e.PageSettings.PrinterSettings.Collate)
            {
                // With Collate, every page of one copy prints before the next copy begins. The
                // page counts up to ToPage, then goes back to FromPage while the copy number
                // rises.
                if (_pageNumber < e.PageSettings.PrinterSettings.ToPage)
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                    return;
                }
                if (_copyNumber < e.PageSettings.PrinterSettings.Copies)
                {
                    e.HasMorePages = true;
                    _pageNumber = e.PageSettings.PrinterSettings.FromPage;
                    _copyNumber++;
                    return;
                }
                e.HasMorePages = false;
            }
            else
            {
                // Without Collate, each page is repeated Copies times before the next page. For
                // example, Copies 2 and one page gives two calls, and the second ends with
                // HasMorePages set to false.
                if (_copyNumber < e.PageSettings.PrinterSettings.Copies)
                {
                    e.HasMorePages = true;
                    _copyNumber++;
                    return;
                }
                if (_pageNumber < e.PageSettings.PrinterSettings.ToPage)
                {
                    e.HasMorePages = true;
                    _copyNumber = 1;
                    _pageNumber++;
                    return;
                }
                e.HasMorePages = false;
            }
        }
        #endregion
        #region 主ボタンP制御禁止ポップアップ表示
        public bool ATProhibition(int nEqNo, bool bDownloadMsg = true)
        {
            // Item 136 is read again first, so a tune started since the last poll is still caught.
            UpdateStateFlag(nEqNo);
            // Bit 2 of Mon3 means auto-tune is running, and PID settings are refused during it.
            // bDownloadMsg chooses between the download message and the general message.
            if (Mon3_StateFlag.BitONCheck(Convert.ToUInt16(0x0002)))
            {//AT中はPID設定禁止
                if (bDownloadMsg == true)
                {
                    MessageBox.Show(Resources.msg037, Resources.msg000, MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(Resources.msg136, Resources.msg000, MessageBoxButtons.OK);
                }
                SystemSounds.Beep.Play();
                // A true result tells the caller that the operation was refused and that the
                // message has already been shown.
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region プロセス終了時に実施する命令
        /// <summary>
        /// プロセス終了時に実施する命令
        /// </summary>
        public void Monitor_end()
        {
            try
            {
                #region システムXML
                // Settings are saved before communication stops. Periodic reading ends before the
                // read thread and the port, so neither thread touches a closed or null PCB1Com.
                this.SystemXML.Write();
                #endregion
                #region 通信
                ThreadRegularReadingEnd();//定周期通信終了
                ThreadReadEnd();//読み込みスレッド

                // The port is closed and the reference set to null. After this, ComErrMk,
                // LoadComSet and KeyOperationCheck have no link to use.
                if (PCB1Com != null)
                {
                    PCB1Com.PortClose();
                    PCB1Com = null;
                }

                #endregion
            }
            catch (Exception e)
            {
                string szErrTemp = e.Message;
                MessageBox.Show(szErrTemp, MethodInfo.GetCurrentMethod().Name);
            }
        }
        public string GetEqAddr(int nNo)
        {
            if ((OCK.Com.Protocol == 0))
            {
                // RKC addresses are one character, 0x20 plus the device number. For example,
                // device 1 is 0x21. Modbus addresses are two lowercase hex digits, so device 10 is
                // "0a".
                return API.ConvByteToString((Byte)(0x20 + nNo));
            }

            else
            {
                // The x2 format pads the number to two lowercase hex digits. Device numbers above
                // 255 give more than two digits.
                return string.Format("{0:x2}", nNo);
            }
        }
        #endregion
    }
}
