/*
 * Lets the user switch one step's wait on or off with two radio buttons. The caller fills the
 * public fields before showing the dialog. Load shows the step number and the current choice, and
 * OK writes 1 or 0 through the settings dialog's shared writer.
 */
using System;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Choice of one step's wait (items 69-78): 0 no effect, 1 wait effective. OK writes it like
    /// formSettingDisp; Cancel writes nothing.
    /// </summary>
    public class formSelectWait : Form
    {
        private TaskMgr _task;

        public int EqNo;
        public ushort nCom;
        public ushort StepNo;
        public ushort hundredsDigit;
        public ushort tensDigit;
        public short CurrentValue;

        private Label lblStepNo;
        private Label lblStepNoValue;
        private GroupBox grbwaitfunc;
        private RadioButton RdbWaitNoneEffect;
        private RadioButton RdbWaitEffect;
        private Button cmdOk;
        private Button cmdCancel;

        public formSelectWait(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblStepNo = new System.Windows.Forms.Label();
            this.lblStepNoValue = new System.Windows.Forms.Label();
            this.grbwaitfunc = new System.Windows.Forms.GroupBox();
            this.RdbWaitNoneEffect = new System.Windows.Forms.RadioButton();
            this.RdbWaitEffect = new System.Windows.Forms.RadioButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grbwaitfunc.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStepNo
            // 
            this.lblStepNo.Location = new System.Drawing.Point(12, 15);
            this.lblStepNo.Name = "lblStepNo";
            this.lblStepNo.Size = new System.Drawing.Size(100, 20);
            this.lblStepNo.Text = Resources.formSelectWait_02_lblStepNo;
            // 
            // lblStepNoValue
            // 
            this.lblStepNoValue.Location = new System.Drawing.Point(118, 15);
            this.lblStepNoValue.Name = "lblStepNoValue";
            this.lblStepNoValue.Size = new System.Drawing.Size(60, 20);
            // 
            // grbwaitfunc
            // 
            this.grbwaitfunc.Controls.Add(this.RdbWaitNoneEffect);
            this.grbwaitfunc.Controls.Add(this.RdbWaitEffect);
            this.grbwaitfunc.Location = new System.Drawing.Point(12, 42);
            this.grbwaitfunc.Name = "grbwaitfunc";
            this.grbwaitfunc.Size = new System.Drawing.Size(256, 80);
            this.grbwaitfunc.Text = Resources.formSelectWait_01_grbwaitfunc;
            // 
            // RdbWaitNoneEffect
            // 
            this.RdbWaitNoneEffect.Location = new System.Drawing.Point(14, 22);
            this.RdbWaitNoneEffect.Name = "RdbWaitNoneEffect";
            this.RdbWaitNoneEffect.Size = new System.Drawing.Size(230, 22);
            this.RdbWaitNoneEffect.TabIndex = 0;
            this.RdbWaitNoneEffect.Text = Resources.formSelectWait_03_RdbWaitNoneEffect;
            // 
            // RdbWaitEffect
            // 
            this.RdbWaitEffect.Location = new System.Drawing.Point(14, 48);
            this.RdbWaitEffect.Name = "RdbWaitEffect";
            this.RdbWaitEffect.Size = new System.Drawing.Size(230, 22);
            this.RdbWaitEffect.TabIndex = 1;
            this.RdbWaitEffect.Text = Resources.formSelectWait_04_RdbWaitEffect;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(78, 134);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(90, 28);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = Resources.SettingDisp_003_cmdOk;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(178, 134);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = Resources.SettingDisp_004_cmdCancel;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // formSelectWait
            // 
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(280, 176);
            this.Controls.Add(this.lblStepNo);
            this.Controls.Add(this.lblStepNoValue);
            this.Controls.Add(this.grbwaitfunc);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSelectWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.formSelectWait_00_formText;
            this.Load += new System.EventHandler(this.formSelectWait_Load);
            this.grbwaitfunc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void formSelectWait_Load(object sender, EventArgs e)
        {
            // StepNo is the 0-based grid column; the screen numbers steps from 1.
            lblStepNoValue.Text = (StepNo + 1).ToString();
            // Any nonzero value counts as effective; e.g. CurrentValue 2 checks the wait-effective
            // button.
            RdbWaitEffect.Checked = (CurrentValue != 0);
            RdbWaitNoneEffect.Checked = (CurrentValue == 0);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The item is addressed by nCom and hundredsDigit, the same pair WriteValue uses as
            // the data key. OK writes even when the choice is unchanged.
            formSettingDisp.WriteValue(_task, nCom, hundredsDigit, (short)(RdbWaitEffect.Checked ? 1 : 0));
            this.DialogResult = DialogResult.OK;
        }
    }
}
