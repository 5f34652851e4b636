using System;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Progress window of the read and write threads: a message, a progress bar with its percent
    /// label and a cancel button that raises CancelFlag. It is created, shown and updated on the
    /// worker thread, which pumps it with Application.DoEvents.
    /// </summary>
    public class formReadDisp : Form
    {
        private bool _bCancel;

        private Label Label1;
        private Label lblMsg;
        private ProgressBar prgProgress;
        public Label lblpercent;
        private Button btnCancel;

        public formReadDisp(TaskMgr task)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.lblpercent = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(470, 20);
            this.Label1.Text = Resources.ReadDisp_001_Label1;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(12, 36);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(470, 20);
            this.lblMsg.Text = Resources.ReadDisp_002_lblMsg;
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new System.Drawing.Point(12, 62);
            this.prgProgress.Maximum = 100;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(470, 22);
            // 
            // lblpercent
            // 
            this.lblpercent.Location = new System.Drawing.Point(12, 92);
            this.lblpercent.Name = "lblpercent";
            this.lblpercent.Size = new System.Drawing.Size(350, 20);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(392, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = Resources.SettingDisp_004_cmdCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // formReadDisp
            // 
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.lblpercent);
            this.Controls.Add(this.btnCancel);
            this.Name = "formReadDisp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources.ReadDisp_000_formReadDisp;
            this.TopMost = true;
            // Set after Text: with no control box, Mono sizes the client area from the caption then.
            this.ClientSize = new System.Drawing.Size(494, 130);
            this.ResumeLayout(false);
        }

        public string Message
        {
            set { lblMsg.Text = value; }
        }

        /// <summary>Set once the cancel button was pressed; the worker stops before its next item.</summary>
        public bool CancelFlag
        {
            get { return _bCancel; }
        }

        /// <summary>Progress in percent, 0 to 100.</summary>
        public double ProgressValue
        {
            set { prgProgress.Value = (int)value; }
        }

        public void ShowScreen()
        {
            Show();
            Refresh();
        }

        public void CloseScreen()
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bCancel = true;
            btnCancel.Enabled = false;
        }
    }
}
