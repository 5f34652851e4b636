/*
 * Copies the stored values of one pattern's block onto another pattern in the screen data. Both
 * drop-down lists hold the same ten pattern names, so a selected index is the pattern number. The
 * OK handler takes both indices and prepares DataScreenSetting if needed. It then writes each
 * source key's value under the matching target key and raises SubDispUpdateReq. Cancel needs no
 * handler, because it is the form's CancelButton.
 */
using System;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Pattern copy on the screen: the step items of one pattern (the pattern block, items 1-32)
    /// are copied to another pattern in the screen data, as an offline edit does. This program
    /// has one channel, so there is no channel-to-channel copy.
    /// </summary>
    public class formSubDisp_File : Form
    {
        private TaskMgr _task;

        private GroupBox grbPattern;
        private Label Label2;
        private Label Label3;
        private ComboBox P_cmbPtSource;
        private ComboBox P_cmbPtCopy;
        private Button btnOKPt;
        private Button btnCancelPt;

        public formSubDisp_File(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] patterns = new string[] {
                Resources.SubDisp_File_019_P_cmbPtCopy_Items, Resources.SubDisp_File_020_P_cmbPtCopy_Items1,
                Resources.SubDisp_File_021_P_cmbPtCopy_Items2, Resources.SubDisp_File_022_P_cmbPtCopy_Items3,
                Resources.SubDisp_File_023_P_cmbPtCopy_Items4, Resources.SubDisp_File_024_P_cmbPtCopy_Items5,
                Resources.SubDisp_File_025_P_cmbPtCopy_Items6, Resources.SubDisp_File_026_P_cmbPtCopy_Items7,
                Resources.SubDisp_File_027_P_cmbPtCopy_Items8, Resources.SubDisp_File_028_P_cmbPtCopy_Items9};
            this.grbPattern = new System.Windows.Forms.GroupBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.P_cmbPtSource = new System.Windows.Forms.ComboBox();
            this.P_cmbPtCopy = new System.Windows.Forms.ComboBox();
            this.btnOKPt = new System.Windows.Forms.Button();
            this.btnCancelPt = new System.Windows.Forms.Button();
            this.grbPattern.SuspendLayout();
            this.SuspendLayout();
            //
            // grbPattern
            //
            this.grbPattern.Controls.Add(this.Label2);
            this.grbPattern.Controls.Add(this.P_cmbPtSource);
            this.grbPattern.Controls.Add(this.Label3);
            this.grbPattern.Controls.Add(this.P_cmbPtCopy);
            this.grbPattern.Controls.Add(this.btnOKPt);
            this.grbPattern.Controls.Add(this.btnCancelPt);
            this.grbPattern.Location = new System.Drawing.Point(12, 12);
            this.grbPattern.Name = "grbPattern";
            this.grbPattern.Size = new System.Drawing.Size(300, 130);
            this.grbPattern.Text = Resources.SubDisp_File_008_grbPattern;
            //
            // Label2 / P_cmbPtSource: the pattern copied from
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 27);
            this.Label2.Name = "Label2";
            this.Label2.Text = Resources.SubDisp_File_011_Label2;
            this.P_cmbPtSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.P_cmbPtSource.Items.AddRange(patterns);
            this.P_cmbPtSource.Location = new System.Drawing.Point(150, 24);
            this.P_cmbPtSource.Name = "P_cmbPtSource";
            this.P_cmbPtSource.Size = new System.Drawing.Size(138, 21);
            this.P_cmbPtSource.SelectedIndex = 0;
            //
            // Label3 / P_cmbPtCopy: the pattern copied to
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(12, 57);
            this.Label3.Name = "Label3";
            this.Label3.Text = Resources.SubDisp_File_012_Label3;
            this.P_cmbPtCopy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.P_cmbPtCopy.Items.AddRange(patterns);
            this.P_cmbPtCopy.Location = new System.Drawing.Point(150, 54);
            this.P_cmbPtCopy.Name = "P_cmbPtCopy";
            this.P_cmbPtCopy.Size = new System.Drawing.Size(138, 21);
            this.P_cmbPtCopy.SelectedIndex = 0;
            //
            // btnOKPt
            //
            this.btnOKPt.Location = new System.Drawing.Point(106, 88);
            this.btnOKPt.Name = "btnOKPt";
            this.btnOKPt.Size = new System.Drawing.Size(88, 30);
            this.btnOKPt.Text = Resources.SubDisp_File_005_btnOKPt;
            this.btnOKPt.Click += new System.EventHandler(this.btnOKPt_Click);
            //
            // btnCancelPt
            //
            this.btnCancelPt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelPt.Location = new System.Drawing.Point(200, 88);
            this.btnCancelPt.Name = "btnCancelPt";
            this.btnCancelPt.Size = new System.Drawing.Size(88, 30);
            this.btnCancelPt.Text = Resources.SubDisp_File_002_btnCancelPt;
            //
            // formSubDisp_File
            //
            this.CancelButton = this.btnCancelPt;
            this.ClientSize = new System.Drawing.Size(324, 154);
            this.Controls.Add(this.grbPattern);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSubDisp_File";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.SubDisp_File_000_formSubDisp_File;
            this.grbPattern.ResumeLayout(false);
            this.grbPattern.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The screen data is first filled from the set RDFStat selects, as an offline edit does;
        /// then the pattern block of the source pattern is copied over the target pattern.
        /// </summary>
        private void btnOKPt_Click(object sender, EventArgs e)
        {
            int from = P_cmbPtSource.SelectedIndex;
            int to = P_cmbPtCopy.SelectedIndex;
            // The screen data is filled from SourceData only once. While RDFStat stays
            // _ScreenSettingValue, edits already made on the screen are kept rather than
            // overwritten.
            if (_task.RDFStat != ERDFs._ScreenSettingValue)
            {
                _task.DictionaryCopy(formSettingDisp.SourceData(_task), _task.DataScreenSetting, _task.GetItemList(EListType._AllRD));
                _task.RDFStat = ERDFs._ScreenSettingValue;
            }
            foreach (ComRWInf item in _task.GetItemList(EListType._PTBLK))
            {
                // The target key uses the same nCom with the target index. When source and target
                // are the same pattern, each value is written back over itself.
                if (item.hundredsDigit != from) continue;
                // DataNo 0 is one item, DataNo n the n items from nCom.
                for (int j = 0; j < Math.Max(1, (int)item.DataNo); j++)
                {
                    ushort nCom = (ushort)(item.nCom + j);
                    _task.DataScreenSetting[Common.GetDicKey(nCom, to)] = _task.DataScreenSetting[Common.GetDicKey(nCom, from)];
                }
            }
            _task.SubDispUpdateReq = true;
            // Setting DialogResult closes a dialog shown with ShowDialog and hands OK back to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
