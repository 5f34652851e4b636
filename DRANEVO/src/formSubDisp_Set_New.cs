/*
 * Declares the controls and per-instance state of a Windows Forms form, and releases its component
 * container when the form is disposed. The fields cover a menu strip, a tab control with three tab
 * pages, two data grids, splitters, buttons, group boxes and many label and combo box pairs. There
 * are also lists of controls, images and string names, six lists of ControlPositionType, two size
 * floats, three dialog references, two public flags and an error number. Apart from the constant
 * gridviewcount and EqNames, no field has an initializer, so the rest start as null, 0 or 0f.
 * Dispose is the only method; it frees the container first and then defers to the base Form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarlaVo;

namespace DRANEVO
{
    public partial class formSubDisp_Set_New : Form
    {
        /// <summary>
        /// This part of the form holds the control and state fields and the disposal step. The
        /// pattern, settings and PID block tabs are built from the controls declared below.
        /// </summary>
        private const int gridviewcount = 7;  //PTNテーブルの項目数、変更不要
        /// <summary>
        /// This field has no initializer, so it is null until some code assigns it. Dispose relies
        /// on this by testing for null before releasing it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Fields marked internal can be read and replaced by any class in the same assembly, while
        /// private ones are reachable only from inside this class. Narrowing the access level of an
        /// internal control can therefore break code elsewhere in the assembly that uses it.
        /// </summary>
        internal MenuStrip MenuStrip1;
        internal ToolStripMenuItem FileFToolStripMenuItem;
        internal ToolStripMenuItem PrintPToolStripMenuItem;
        internal ToolStripMenuItem EndOfTheSettingScreenEToolStripMenuItem;
        internal ToolStripMenuItem UserUToolStripMenuItem;
        internal TabControl tabPattern;
        private TabPage tabPage1;
        private Label lblChartUnit;
        private DataGridView gridViewPT1;
        internal Label PT_lblgrpMax;
        internal Label PT_lblgrpMin;
        internal Label PT_lblRepeat;
        internal Label PT_WaitEffectName;
        internal Label PT_PIDBlkName;
        internal Label PT_TimeName;
        internal Label PT_TempName;
        internal Label PT_lblRepeatName;
        internal Label Label3;
        internal Label PT_lblPatternName;
        internal ComboBox PT_cmbPTL;
        internal ComboBox PT_cmbPTN;
        private TabPage tabPage2;
        private Button btnOtherDisplay;
        private Button btnTransDisplay;
        private Button btnOUTDisplay;
        private Button btnInputDisplay;
        private Button btnAlarmDisplay;
        private Splitter splitter1;
        internal GroupBox grbOtherSet;
        internal GroupBox grbOther1;
        internal ComboBox AT_cmbUnlockItem;
        internal Label AT_cmbUnlockItemName;
        internal Label AT_PatternEndTime;
        internal Label AT_TempStart;
        internal ComboBox AT_cmbSeigyo;
        internal ComboBox AT_cmbTTani;
        internal ComboBox AT_cmbLOCK;
        internal ComboBox AT_cmbPowerOff;
        internal Label AT_PatternEndTimeName;
        internal Label AT_cmbPowerOffName;
        internal Label AT_cmbTTaniName;
        internal Label AT_cmbSeigyoName;
        internal Label AT_TempStartName;
        internal Label AT_cmbLOCKName;
        internal GroupBox grbAlarmSet;
        private GroupBox grbLoopAlarm;
        internal Label AT_LoopSpanName;
        internal Label AT_LoopTimeName;
        internal Label AT_LoopSpan;
        internal Label AT_LoopTime;
        private GroupBox grbHeater;
        internal Label AT_Hb1Name;
        internal Label AT_Hb1;
        internal Label AT_Hb2Name;
        internal Label AT_Hb2;
        private GroupBox grbEVT3;
        internal Label AT_HYSA3Name;
        internal Label AT_DelayA3Name;
        internal ComboBox AT_cmbA3;
        internal Label AT_DelayA3;
        internal Label AT_HYSA3;
        internal Label AT_cmbA3Name;
        internal Label AT_cmbReiziA3Name;
        internal ComboBox AT_cmbReiziA3;
        private GroupBox grbEVT2;
        internal Label AT_HYSA2Name;
        internal Label AT_DelayA2Name;
        internal Label AT_cmbA2Name;
        internal ComboBox AT_cmbA2;
        internal Label AT_DelayA2;
        internal Label AT_HYSA2;
        internal Label AT_cmbReiziA2Name;
        internal ComboBox AT_cmbReiziA2;
        private GroupBox grbEVT1;
        internal Label AT_HYSA1;
        internal Label AT_cmbA1Name;
        internal Label AT_HYSA1Name;
        internal Label AT_DelayA1Name;
        internal ComboBox AT_cmbA1;
        internal Label AT_DelayA1;
        internal Label AT_cmbReiziA1Name;
        internal ComboBox AT_cmbReiziA1;
        internal GroupBox grbTransSet;
        internal GroupBox grbTrans;
        internal ComboBox AT_cmbTransfer;
        internal Label AT_TransL;
        internal Label AT_TransH;
        internal Label AT_TransLName;
        internal Label AT_TransHName;
        internal Label AT_cmbTransferName;
        internal GroupBox grbOutSet;
        internal GroupBox grbOUT;
        internal ComboBox AT_cmbDirect;
        internal Label AT_cmbDirectName;
        internal Label AT_Overlap;
        internal Label AT_O2HYS;
        internal Label AT_O2CYS;
        internal Label AT_O1HYS;
        internal Label AT_O1CYS;
        internal ComboBox AT_cmbO2Select;
        internal Label AT_cmbO2SelectName;
        internal Label AT_OverlapName;
        internal Label AT_O2HYSName;
        internal Label AT_O2CYSName;
        internal Label AT_O1HYSName;
        internal Label AT_O1CYSName;
        internal GroupBox grbInputSet;
        internal GroupBox grbInput;
        internal Label AT_PVf;
        internal Label AT_SoCoef;
        internal Label AT_SCLL;
        internal Label AT_SCLH;
        internal ComboBox AT_cmbInput;
        internal ComboBox AT_DP;
        internal Label AT_SoCoefName;
        internal Label AT_PVfName;
        internal Label AT_DPName;
        internal Label AT_SCLLName;
        internal Label AT_cmbInputName;
        internal Label AT_SCLHName;
        private Splitter splitter2;
        private TabPage tabPage3;
        private Button btnPIDBlockDisplay;
        private Splitter splitter3;
        internal GroupBox grbPIDBlockSet;
        internal GroupBox grbPIDBlock;
        private DataGridView gridViewPIDBlock;
        internal Label BL_PIDPbName;
        internal Label BL_PIDARWName;
        internal Label BL_PIDDName;
        internal Label BL_PIDIName;
        internal Label Label180;
        internal Label Label179;
        internal Label Label178;
        internal Label Label177;
        internal Label Label174;
        internal Label Label176;
        internal Label Label175;
        internal Label Label173;
        internal Label Label172;
        internal Label Label171;
        internal Label BL_PIDPName;
        private Splitter splitter4;
        /// <summary>
        /// The type name is qualified because System.Threading is also imported. That namespace has
        /// its own Timer, so the bare name would be ambiguous and would not compile.
        /// </summary>
        private System.Windows.Forms.Timer tmRefresh;
        private uctPTNGuide _uctGraph;
        internal ComboBox AT_0SetA3;
        internal Label AT_0SetA3Name;
        internal ComboBox AT_0SetA2;
        internal Label AT_0SetA2Name;
        internal ComboBox AT_0SetA1;
        internal Label AT_0SetA1Name;
        internal Label AT_So;
        internal Label AT_SoName;
        internal ComboBox AT_cmbErrorDis;
        internal Label AT_cmbErrorDisName;
        internal Label AT_DisTime;
        internal Label AT_DisTimeName;
        internal ComboBox AT_cmbAbnormal;
        internal Label AT_cmbAbnormalName;
        internal Label AT_Out2Low;
        internal Label AT_Out2LowName;
        internal Label AT_Out2High;
        internal Label AT_Out2HighName;
        internal Label AT_Out1Low;
        internal Label AT_Out1LowName;
        internal Label AT_Out1High;
        internal Label AT_Out1HighName;
        internal Label AT_Out1RateOfChange;
        internal Label AT_Out1RateOfChangeName;
        private GroupBox PT_grbWait;
        internal Label PT_Wait;
        internal Label PT_WaitName;
        internal ComboBox AT_cmbDI1Item;
        internal Label AT_cmbDI1ItemName;
        internal ComboBox AT_cmbDI2Item;
        internal Label AT_cmbDI2ItemName;
        internal Label AT_lblATb;
        internal Label AT_lblATbName;
        internal Label lblReadStatus;
        internal Label AT_SVTCbias;
        internal Label AT_SVTCbiasName;
        private GroupBox PT_grbEVT3;
        internal Label PT_EV3High;
        internal Label PT_EV3;
        internal Label PT_TS3onName;
        internal Label PT_TS3offName;
        internal Label PT_TS3on;
        internal Label PT_TS3off;
        internal Label PT_EV3HighName;
        internal Label PT_EV3Name;
        private GroupBox PT_grbEVT2;
        internal Label PT_EV2High;
        internal Label PT_EV2;
        internal Label PT_TS2onName;
        internal Label PT_TS2offName;
        internal Label PT_TS2on;
        internal Label PT_TS2off;
        internal Label PT_EV2HighName;
        internal Label PT_EV2Name;
        private GroupBox PT_grbEVT1;
        internal Label PT_EV1High;
        internal Label PT_EV1;
        internal Label PT_TS1onName;
        internal Label PT_TS1offName;
        internal Label PT_TS1on;
        internal Label PT_TS1off;
        internal Label PT_EV1HighName;
        internal Label PT_EV1Name;
        internal Label lblErrDisp;
        private ToolStripMenuItem allDataAToolStripMenuItem;
        private ToolStripMenuItem uploadUToolStripMenuItem;
        private ToolStripMenuItem downloadDToolStripMenuItem;
        private ToolStripMenuItem fileLoadLToolStripMenuItem;
        private ToolStripMenuItem fileSaveSToolStripMenuItem;
        private ToolStripMenuItem modelChangeOToolStripMenuItem;
        private ToolStripMenuItem exportXToolStripMenuItem;
        private ToolStripMenuItem settingValueCopyOnTheScreenCToolStripMenuItem;
        internal Label AT_ResponseDelayTimeName;
        internal Label AT_ResponseDelayTime;
        private Label blocklabel;
        private TaskMgr _task;
        /// <summary>
        /// Like the other List fields below it, this one has no initializer and stays null until
        /// assigned. Calling Add, reading Count or running a foreach on it before then throws a
        /// NullReferenceException instead of seeing an empty list.
        /// </summary>
        private List<DataGridView> lstDataGridViews;
        private ComboBox ComboBoxReserve;
        private List<ComboBox> lstComboBoxs;
        private Label LableReserve;
        private List<Label> lstLables;
        private List<Label> lstLablesName;
        private List<string> lstStringName;
        private List<Button> lstDisplay1Buttons;
        /// <summary>
        /// Each Button list is declared next to two Image lists, but the declarations keep no link
        /// between their lengths. Any code that matches buttons to images by index has to keep all
        /// three lists in step itself.
        /// </summary>
        private List<Image> lstDisplay1MoveImage;
        private List<Image> lstDisplay1LeaveImage;
        private List<Button> lstDisplay2Buttons;
        private List<Image> lstDisplay2MoveImage;
        private List<Image> lstDisplay2LeaveImage;
        private Label _lblWait;
        private Panel _pnlIdle;
        /// <summary>
        /// These are six separate lists of the same element type, numbered F0 to F5. Because they
        /// are separate fields rather than one collection, each must be assigned and read by its
        /// own name.
        /// </summary>
        private List<ControlPositionType> _frmF0;
        private List<ControlPositionType> _frmF1;
        private List<ControlPositionType> _frmF2;
        private List<ControlPositionType> _frmF3;
        private List<ControlPositionType> _frmF4;
        private List<ControlPositionType> _frmF5;
        /// <summary>
        /// Float fields start at 0f. If either is used as a divisor before it is set, float
        /// division gives Infinity or NaN instead of throwing, so such a mistake shows up as wrong
        /// values rather than as an exception.
        /// </summary>
        private float _frmWidth;
        private float _frmHeight;
        /// <summary>
        /// EqNames starts as an empty string rather than null, so code that reads it before it is
        /// assigned needs no null check.
        /// </summary>
        public string EqNames = "";
        /// <summary>
        /// Both fields have the type formSubDisp_LoadSave, so they can hold two independent
        /// instances at once. Each stays null until a form object is created and stored in it.
        /// </summary>
        private formSubDisp_LoadSave _loadsaveDlg;
        private formSubDisp_LoadSave _loadsave95Dlg;
        private formSubDisp_TRS _trsDlg;
        /// <summary>
        /// These are public fields, not properties, so any code holding a reference to the form can
        /// write them directly, and no validation or change notification runs. Both start at 0.
        /// </summary>
        public int DisplayFlag1;
        public int DisplayFlag2;
        /// <summary>
        /// This private int starts at 0, and only code inside this class can change it.
        /// </summary>
        private int errorNo;

        /// <summary>
        /// Standard Windows Forms disposal. disposing is true only when called through Dispose(),
        /// and false when called from the finalizer. Managed members such as the component
        /// container may only be touched in the first case, because during finalization they may
        /// already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when no component was ever added to the container, so this
            // check prevents a NullReferenceException. Anything registered in the container, such
            // as a timer if it was added there, is released together with it.
            if (disposing && (components != null))
            {
                // The call goes through the IContainer interface, so the release rules are those
                // of whatever container object was assigned. The standard Container disposes each
                // component that was added to it.
                components.Dispose();
            }
            // base.Dispose must run on both paths and after the container is released. It frees
            // the window handle and disposes every child control in the Controls collection, so
            // the menus, grids, labels, buttons and combo boxes need no separate disposal here.
            base.Dispose(disposing);
        }

    }
}
