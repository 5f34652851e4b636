/*
 * Moves setting values between TaskMgr and text files in SetDataDir. LoadProc must run first to
 * fill the combo with file names. fileload or filesave then shows the modeless dialog with one of
 * the two stacked buttons. Loading parses each line at its last comma into DataRead and switches
 * RDFStat only after every line has parsed. Saving writes whatever SourceData returns. A close
 * from the button or the title bar hides the form unless EndFlag was set, so the same instance and
 * its file list are reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Settings file load and save under TaskMgr.SetDataDir. A file holds one item per line,
    /// "key,value", the key as Common.GetDicKey makes it. Saving writes the setting values that
    /// RDFStat selects; loading fills DataRead and switches RDFStat to _ReadFile. Closing only
    /// hides the dialog until EndFlag is set.
    /// </summary>
    public class formSubDisp_LoadSave : Form
    {
        private TaskMgr _task;
        /// <summary>
        /// While this is false, FormClosing cancels every close and hides the form instead.
        /// </summary>
        private bool _bEndFlag = false;

        private Label lbl1fileName;
        private ComboBox cmbFileName;
        private Label lbl95unit;
        private Button btnLoad;
        private Button btnSave;
        private Button btnEnd;

        public bool EndFlag { set { _bEndFlag = value; } }

        public formSubDisp_LoadSave(TaskMgr task, bool b95unit)
        {
            _task = task;
            InitializeComponent();
            // The label is shown only when the caller passes b95unit.
            lbl95unit.Visible = b95unit;
        }

        private void InitializeComponent()
        {
            this.lbl1fileName = new System.Windows.Forms.Label();
            this.cmbFileName = new System.Windows.Forms.ComboBox();
            this.lbl95unit = new System.Windows.Forms.Label();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbl1fileName
            //
            this.lbl1fileName.AutoSize = true;
            this.lbl1fileName.Location = new System.Drawing.Point(12, 15);
            this.lbl1fileName.Name = "lbl1fileName";
            this.lbl1fileName.Text = Resources.SubDisp_LoadSave_004_lbl1fileName;
            //
            // cmbFileName: the files of SetDataDir; a new name may be typed for saving
            //
            this.cmbFileName.Location = new System.Drawing.Point(110, 12);
            this.cmbFileName.Name = "cmbFileName";
            this.cmbFileName.Size = new System.Drawing.Size(270, 21);
            //
            // lbl95unit
            //
            this.lbl95unit.AutoSize = true;
            this.lbl95unit.Location = new System.Drawing.Point(12, 44);
            this.lbl95unit.Name = "lbl95unit";
            this.lbl95unit.Text = Resources.SubDisp_LoadSave_005_lbl95unit;
            //
            // btnLoad
            //
            this.btnLoad.Location = new System.Drawing.Point(200, 70);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(88, 30);
            this.btnLoad.Text = Resources.SubDisp_LoadSave_002_btnLoad;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            //
            // btnSave (same place as btnLoad; only one of them is shown)
            //
            this.btnSave.Location = new System.Drawing.Point(200, 70);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 30);
            this.btnSave.Text = Resources.SubDisp_LoadSave_003_btnSave;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnEnd
            //
            this.btnEnd.Location = new System.Drawing.Point(292, 70);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(88, 30);
            this.btnEnd.Text = Resources.SubDisp_LoadSave_001_btnEnd;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            //
            // formSubDisp_LoadSave
            //
            this.ClientSize = new System.Drawing.Size(392, 112);
            this.Controls.Add(this.lbl1fileName);
            this.Controls.Add(this.cmbFileName);
            this.Controls.Add(this.lbl95unit);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnEnd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSubDisp_LoadSave";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources.SubDisp_LoadSave_000_formSubDisp_LoadSave;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSubDisp_LoadSave_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>初期処理: lists the files of SetDataDir.</summary>
        public void LoadProc()
        {
            // CreateDirectory does nothing when the folder exists. Calling it first keeps GetFiles
            // from failing on a missing folder.
            Directory.CreateDirectory(_task.SetDataDir);
            cmbFileName.Items.Clear();
            foreach (string f in Directory.GetFiles(_task.SetDataDir))
            {
                // Only bare names are listed, because load and save join them with SetDataDir
                // again.
                cmbFileName.Items.Add(Path.GetFileName(f));
            }
        }

        /// <summary>読込み: shows the dialog with its load button.</summary>
        public void fileload()
        {
            // btnLoad and btnSave share one position, so each mode makes exactly one of them
            // visible.
            btnLoad.Visible = true;
            btnSave.Visible = false;
            // Show returns at once, and the file work runs later in the click handlers.
            Show();
        }

        /// <summary>保存: shows the dialog with its save button.</summary>
        public void filesave()
        {
            btnLoad.Visible = false;
            btnSave.Visible = true;
            Show();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo text is used as typed. An empty name or a missing file throws and ends
                // in the catch.
                foreach (string line in File.ReadAllLines(Path.Combine(_task.SetDataDir, cmbFileName.Text)))
                {
                    // The split is at the last comma, so "12,3,-5" gives key "12,3" and value -5.
                    // A line with no comma gives -1, and Substring then throws.
                    int n = line.LastIndexOf(',');
                    // Lines before a failing line stay in DataRead, while RDFStat keeps its old
                    // value. A value outside the short range throws OverflowException.
                    _task.DataRead[line.Substring(0, n)] = short.Parse(line.Substring(n + 1));
                }
                _task.RDFStat = ERDFs._ReadFile;
                _task.SubDispUpdateReq = true;
                Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Dictionary<string, short> data = formSettingDisp.SourceData(_task);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, short> kv in data)
            {
                lines.Add(kv.Key + "," + kv.Value);
            }
            try
            {
                // WriteAllLines creates the file or replaces an existing one. On failure the
                // dialog stays open with a fixed message.
                File.WriteAllLines(Path.Combine(_task.SetDataDir, cmbFileName.Text), lines);
                Hide();
            }
            catch (Exception)
            {
                /// ファイルの保存に失敗しました。
                MessageBox.Show(Resources.msg055, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close goes through FormClosing, so the form only hides until EndFlag is set.
            Close();
        }

        private void formSubDisp_LoadSave_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bEndFlag) return;
            // Cancelling the close keeps the form and its controls alive for the next fileload or
            // filesave.
            e.Cancel = true;
            this.Hide();
        }
    }
}
