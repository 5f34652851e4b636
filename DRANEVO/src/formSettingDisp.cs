/*
 * Edits one setting value in a modal dialog whose public fields the caller fills. Load fetches the
 * item's range and decimal digits from the task and shows either a number box or hour and minute
 * boxes. OK parses and range-checks the entry before writing it. The static SourceData and
 * WriteValue pick the data set the screens show and store one item; the option and wait dialogs
 * call them too.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarlaVo.TenKey;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Entry of one setting value within its range (TaskMgr.MakeRange) and decimal digits. OK writes
    /// the device when the shown data is the device's (_PCB1File), else the screen data set; Cancel
    /// writes nothing and the caller restores its snapshot.
    /// </summary>
    public class formSettingDisp : Form
    {
        /// <summary>
        /// TIME shows the value as hours and minutes and stores total minutes; VALUE shows a scaled
        /// decimal.
        /// </summary>
        public enum EDispMode
        {
            TIME = 0,
            VALUE,
        }

        private TaskMgr _task;
        /// <summary>
        /// Set in Load and read by Format and TryGetValue, so both depend on Load having run first.
        /// </summary>
        private RANGE _range;

        public EDispMode DispMode;
        public int EqNo;
        public ushort nCom;
        public ushort hundredsDigit;
        public ushort tensDigit;
        public short CurrentValue;

        private Label Label1;
        private Label LabelValue;
        private Label Label3;
        private Label LabelRange;
        private TextBox TextSetDisp;
        private TextBox txtHour;
        private Label lblNiten;
        private TextBox txtMin;
        private Button cmdOk;
        private Button cmdCancel;

        public formSettingDisp(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.LabelValue = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.LabelRange = new System.Windows.Forms.Label();
            this.TextSetDisp = new System.Windows.Forms.TextBox();
            this.txtHour = new System.Windows.Forms.TextBox();
            this.lblNiten = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 15);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(110, 20);
            this.Label1.Text = Resources.SettingDisp_001_Label1;
            // 
            // LabelValue
            // 
            this.LabelValue.Location = new System.Drawing.Point(128, 15);
            this.LabelValue.Name = "LabelValue";
            this.LabelValue.Size = new System.Drawing.Size(200, 20);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(12, 45);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(110, 20);
            this.Label3.Text = Resources.SettingDisp_002_Label3;
            // 
            // LabelRange
            // 
            this.LabelRange.Location = new System.Drawing.Point(128, 45);
            this.LabelRange.Name = "LabelRange";
            this.LabelRange.Size = new System.Drawing.Size(200, 20);
            // 
            // TextSetDisp
            // 
            this.TextSetDisp.Location = new System.Drawing.Point(128, 78);
            this.TextSetDisp.MaxLength = 8;
            this.TextSetDisp.Name = "TextSetDisp";
            this.TextSetDisp.Size = new System.Drawing.Size(120, 22);
            this.TextSetDisp.TabIndex = 0;
            this.TextSetDisp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHour
            // 
            this.txtHour.Location = new System.Drawing.Point(128, 78);
            this.txtHour.MaxLength = 3;
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(50, 22);
            this.txtHour.TabIndex = 1;
            this.txtHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNiten
            // 
            this.lblNiten.Location = new System.Drawing.Point(180, 80);
            this.lblNiten.Name = "lblNiten";
            this.lblNiten.Size = new System.Drawing.Size(12, 20);
            this.lblNiten.Text = ":";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(194, 78);
            this.txtMin.MaxLength = 2;
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(40, 22);
            this.txtMin.TabIndex = 2;
            this.txtMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(128, 115);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(90, 28);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = Resources.SettingDisp_003_cmdOk;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(228, 115);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = Resources.SettingDisp_004_cmdCancel;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // formSettingDisp
            // 
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(340, 158);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.LabelValue);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.LabelRange);
            this.Controls.Add(this.TextSetDisp);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.lblNiten);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSettingDisp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.SettingDisp_000_formSettingDisp;
            this.Load += new System.EventHandler(this.formSettingDisp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void formSettingDisp_Load(object sender, EventArgs e)
        {
            _range = _task.MakeRange(EqNo, nCom, hundredsDigit, tensDigit);
            bool time = (DispMode == EDispMode.TIME);
            TextSetDisp.Visible = !time;
            txtHour.Visible = time;
            lblNiten.Visible = time;
            txtMin.Visible = time;

            // Time values carry no unit; VALUE appends the item's unit to both the current value
            // and the range.
            string unit = time ? "" : " " + _task.MakeUnit(nCom);
            LabelValue.Text = Format(CurrentValue) + unit;
            LabelRange.Text = Format((short)_range.Lower) + " - " + Format((short)_range.Upper) + unit;
            if (time)
            {
                txtHour.Text = (CurrentValue / 60).ToString();
                txtMin.Text = (CurrentValue % 60).ToString();
                txtHour.Select();
            }
            else
            {
                TextSetDisp.Text = _task.MakeDigit(CurrentValue, _range.Digit);
                TextSetDisp.Select();
                TextSetDisp.SelectAll();
            }
        }

        private string Format(short value)
        {
            // Time shows as two-digit hours and minutes; e.g. 135 gives 02:15, and 6000 gives
            // 100:00.
            if (DispMode == EDispMode.TIME)
                return string.Format("{0:00}:{1:00}", value / 60, value % 60);
            return _task.MakeDigit(value, _range.Digit);
        }

        /// <summary>The entered value at the item's scale, or false when it is not within range.</summary>
        private bool TryGetValue(out short value)
        {
            value = 0;
            if (DispMode == EDispMode.TIME)
            {
                int h, m;
                // Minutes must be 0-59, while hours have no limit here; the range check below
                // bounds the total.
                if (!int.TryParse(txtHour.Text, out h) || !int.TryParse(txtMin.Text, out m) || h < 0 || m < 0 || m > 59)
                    return false;
                // e.g. 2 and 15 give 135, which must lie within Lower to Upper.
                int total = h * 60 + m;
                if (total < _range.Lower || total > _range.Upper)
                    return false;
                value = (short)total;
                return true;
            }
            // The limits go to the ten-key check at display scale; with Digit 1 and Upper 1000,
            // the high limit is 100.0.
            double scale = Math.Pow(10.0, _range.Digit);
            TenKeyDataInfor info = new TenKeyDataInfor();
            info.LowLimit = _range.Lower / scale;
            info.HighLimit = _range.Upper / scale;
            info.DecimalPoint = (byte)_range.Digit;
            double d;
            // Both the plain parse and the ten-key range check must pass; the check is given the
            // untrimmed text.
            if (!double.TryParse(TextSetDisp.Text.Trim(), out d) || !info.CheckRange(TextSetDisp.Text))
                return false;
            // Rounding takes the entry back to item scale; e.g. 12.3 with Digit 1 becomes 123.
            value = (short)Math.Round(d * scale);
            return true;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            short value;
            // On failure DialogResult stays unset, so the dialog stays open with the entry as
            // typed for correction.
            if (!TryGetValue(out value))
            {
                MessageBox.Show("The value is out of the setting range.", Resources.msg000);
                return;
            }
            WriteValue(_task, nCom, hundredsDigit, value);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The data set the screens show for the current RDFStat (DataRD for the device).
        /// </summary>
        internal static Dictionary<string, short> SourceData(TaskMgr task)
        {
            // Any state other than the four named ones falls back to the default data set.
            switch (task.RDFStat)
            {
                case ERDFs._PCB1File: return task.DataRD;
                case ERDFs._ReadFile: return task.DataRead;
                case ERDFs._CopyData: return task.DataCopy;
                case ERDFs._ScreenSettingValue: return task.DataScreenSetting;
                default: return task.DataDefaut;
            }
        }

        /// <summary>
        /// Writes one item: to the device (with read-back into DataRD) when the shown data is the
        /// device's; otherwise into DataScreenSetting and DataRD, first copying the shown set into
        /// DataScreenSetting and switching RDFStat to it, as the settings screen's combo boxes do.
        /// </summary>
        internal static void WriteValue(TaskMgr task, ushort nCom, ushort hundredsDigit, short value)
        {
            // For device data the value is sent as hex text, padded to four digits by prefixing
            // zeros and keeping the last four; e.g. "64" becomes "0064".
            if (task.RDFStat == ERDFs._PCB1File)
            {
                task.Sendcomm.OneItemWrite(nCom, hundredsDigit, 0, API.Right("0000" + API.ConvShortToHex(value), 4), true);
                return;
            }
            if (task.RDFStat != ERDFs._ScreenSettingValue)
            {
                // The copy happens only on the switch; once RDFStat is the screen state, later
                // writes skip it and edit the same copy.
                task.DictionaryCopy(SourceData(task), task.DataScreenSetting, task.GetItemList(EListType._AllRD, 0));
                task.RDFStat = ERDFs._ScreenSettingValue;
            }
            string key = Common.GetDicKey(nCom, hundredsDigit);
            task.DataScreenSetting[key] = value;
            // DataRD gets the same value, so both sets agree for this key.
            task.DataRD[key] = value;
        }
    }
}
