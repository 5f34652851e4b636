/*
 * Shows the option bits of items 140 and 141 as 24 check boxes and writes the items back. Load
 * reads both words from the data set the screens show and sets box i from bit i, with boxes 16-23
 * taken from bits 0-7 of item 141. OK rebuilds the words from the boxes.
 */
using System;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Model options: the option bits of item 140 (A1Flag, 16 bits) and item 141 (A2Flag, low 8
    /// bits) as check boxes. OK writes the changed words like formSettingDisp does.
    /// </summary>
    public class formOptionSet : Form
    {
        private const ushort ItemA1 = 140;
        private const ushort ItemA2 = 141;
        private const int BitsA1 = 16;
        private const int BitsA2 = 8;

        private TaskMgr _task;
        /// <summary>
        /// The loaded words, kept so that OK writes only the words the user changed.
        /// </summary>
        private short _a1;
        private short _a2;

        private GroupBox grbA1;
        private GroupBox grbA2;
        private CheckBox[] chkOption;
        private Button btnOK;
        private Button btnCancel;

        public formOptionSet(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] texts = {
                Resources.OptionSet_04, Resources.OptionSet_05, Resources.OptionSet_06, Resources.OptionSet_07,
                Resources.OptionSet_08, Resources.OptionSet_09, Resources.OptionSet_10, Resources.OptionSet_11,
                Resources.OptionSet_12, Resources.OptionSet_13, Resources.OptionSet_14, Resources.OptionSet_15,
                Resources.OptionSet_16, Resources.OptionSet_17, Resources.OptionSet_18, Resources.OptionSet_19,
                Resources.OptionSet_20, Resources.OptionSet_21, Resources.OptionSet_22, Resources.OptionSet_23,
                Resources.OptionSet_24, Resources.OptionSet_25, Resources.OptionSet_26, Resources.OptionSet_27 };
            this.grbA1 = new System.Windows.Forms.GroupBox();
            this.grbA2 = new System.Windows.Forms.GroupBox();
            this.chkOption = new System.Windows.Forms.CheckBox[BitsA1 + BitsA2];
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkOption: item 140 bits 0-15 in two columns, item 141 bits 0-7 in one
            // 
            for (int i = 0; i < chkOption.Length; i++)
            {
                this.chkOption[i] = new System.Windows.Forms.CheckBox();
                int n = (i < BitsA1) ? i : i - BitsA1;
                this.chkOption[i].Location = new System.Drawing.Point(12 + (n / 8) * 230, 22 + (n % 8) * 26);
                this.chkOption[i].Name = "chkOption" + (i + 1);
                this.chkOption[i].Size = new System.Drawing.Size(220, 22);
                this.chkOption[i].TabIndex = i;
                this.chkOption[i].Text = texts[i];
                ((i < BitsA1) ? this.grbA1 : this.grbA2).Controls.Add(this.chkOption[i]);
            }
            // 
            // grbA1
            // 
            this.grbA1.Location = new System.Drawing.Point(12, 12);
            this.grbA1.Name = "grbA1";
            this.grbA1.Size = new System.Drawing.Size(474, 232);
            this.grbA1.Text = Resources.OptionSet_02;
            // 
            // grbA2
            // 
            this.grbA2.Location = new System.Drawing.Point(496, 12);
            this.grbA2.Name = "grbA2";
            this.grbA2.Size = new System.Drawing.Size(244, 232);
            this.grbA2.Text = Resources.OptionSet_03;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(550, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 30;
            this.btnOK.Text = Resources.SettingDisp_003_cmdOk;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(650, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = Resources.SettingDisp_004_cmdCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // formOptionSet
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(752, 296);
            this.Controls.Add(this.grbA1);
            this.Controls.Add(this.grbA2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formOptionSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.OptionSet_01;
            this.Load += new System.EventHandler(this.formOptionSet_Load);
            this.ResumeLayout(false);
        }

        private void formOptionSet_Load(object sender, EventArgs e)
        {
            var data = formSettingDisp.SourceData(_task);
            _a1 = data[Common.GetDicKey(ItemA1, 0)];
            _a2 = data[Common.GetDicKey(ItemA2, 0)];
            for (int i = 0; i < chkOption.Length; i++)
            {
                chkOption[i].Checked = (i < BitsA1) ? ((_a1 >> i) & 1) != 0 : ((_a2 >> (i - BitsA1)) & 1) != 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int a1 = 0;
            // Bits 8-15 of item 141 have no box, so they are kept from the loaded word; e.g. _a2
            // 0x0A03 with only box 17 checked gives 0x0A02.
            int a2 = _a2 & ~0xFF;
            for (int i = 0; i < chkOption.Length; i++)
            {
                if (!chkOption[i].Checked) continue;
                if (i < BitsA1) a1 |= 1 << i;
                else a2 |= 1 << (i - BitsA1);
            }
            // The short cast makes bit 15 compare correctly: a1 0x8000 becomes -32768, which
            // equals a negative _a1.
            if ((short)a1 != _a1) formSettingDisp.WriteValue(_task, ItemA1, 0, (short)a1);
            if ((short)a2 != _a2) formSettingDisp.WriteValue(_task, ItemA2, 0, (short)a2);
            this.DialogResult = DialogResult.OK;
        }
    }
}
