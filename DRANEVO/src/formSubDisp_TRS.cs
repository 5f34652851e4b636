/*
 * Runs a device transfer on the UI thread and then moves the session toward online. upload and
 * download start background work, through ThreadReadStart or a ThreadWrite. Each then polls every
 * 100 ms and pumps messages with Application.DoEvents, so btnSTOP can set _bStop meanwhile.
 * BeginTransfer clears _bStop and disables the other buttons; SetButtons(true) enables them again.
 * A successful transfer, or Connect alone, ends in GoOnline. GoOnline sets OnlineStat to
 * _OfflineToOnlineDuring and hides the form. The read path leaves RDFStat at _PCB1File on success.
 * The write path saves DataRD in DataTemporary before changing it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// Transfer dialog shown before going online: receive (device → PC), send (PC → device) or
    /// connect without a transfer. Closing only hides it until EndFlag is set.
    /// </summary>
    public class formSubDisp_TRS : Form
    {
        private TaskMgr _task;
        private bool _bEndFlag = false;
        /// <summary>中止 was pressed during a transfer.</summary>
        private bool _bStop;

        private Label Label1;
        private Button btnReci;
        private Button btnSend;
        private Button btnConnect;
        private Button btnSTOP;
        private Button btnEND;

        public bool EndFlag { set { _bEndFlag = value; } }

        public formSubDisp_TRS(TaskMgr task)
        {
            _task = task;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.btnReci = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnSTOP = new System.Windows.Forms.Button();
            this.btnEND = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // Label1
            //
            this.Label1.Location = new System.Drawing.Point(12, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(476, 20);
            this.Label1.Text = Resources.SubDisp_TRS_005_Label1;
            //
            // btnReci
            //
            this.btnReci.Location = new System.Drawing.Point(12, 34);
            this.btnReci.Name = "btnReci";
            this.btnReci.Size = new System.Drawing.Size(88, 30);
            this.btnReci.Text = Resources.SubDisp_TRS_002_btnReci;
            this.btnReci.Click += new System.EventHandler(this.btnReci_Click);
            //
            // btnSend
            //
            this.btnSend.Location = new System.Drawing.Point(106, 34);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(88, 30);
            this.btnSend.Text = Resources.SubDisp_TRS_003_btnSend;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            //
            // btnConnect
            //
            this.btnConnect.Location = new System.Drawing.Point(200, 34);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(88, 30);
            this.btnConnect.Text = Resources.SubDisp_TRS_006_btnConnect;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            //
            // btnSTOP
            //
            this.btnSTOP.Location = new System.Drawing.Point(306, 34);
            this.btnSTOP.Name = "btnSTOP";
            this.btnSTOP.Size = new System.Drawing.Size(88, 30);
            this.btnSTOP.Text = Resources.SubDisp_TRS_004_btnSTOP;
            this.btnSTOP.Click += new System.EventHandler(this.btnSTOP_Click);
            //
            // btnEND
            //
            this.btnEND.Location = new System.Drawing.Point(400, 34);
            this.btnEND.Name = "btnEND";
            this.btnEND.Size = new System.Drawing.Size(88, 30);
            this.btnEND.Text = Resources.SubDisp_TRS_001_btnEND;
            this.btnEND.Click += new System.EventHandler(this.btnEND_Click);
            //
            // formSubDisp_TRS: centred, twice TaskMgr.formSubDisp_TRS_HalfHeight high, so the
            // progress window of a transfer appears just below it
            //
            this.ClientSize = new System.Drawing.Size(500, 76);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnReci);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnSTOP);
            this.Controls.Add(this.btnEND);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formSubDisp_TRS";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources.SubDisp_TRS_000_formSubDisp_TRS;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSubDisp_TRS_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 受信: reads every setting of the device into DataRD and goes online on it. A stop, an
        /// abort or a read error sets the session back offline with no file (as TaskMgr.ReadCancel).
        /// </summary>
        public void upload(bool bReadDisp)
        {
            BeginTransfer();
            // Cleared before the read, so a flag left from an earlier transfer cannot fail this
            // one.
            _task.UploadComunicationError = false;
            _task.ThreadReadStart(_task.GetItemList(EListType._OnlineRD), bReadDisp);
            while (_task.ThreadReadState == EThreadState.Processing)
            {
                // ThreadReadEnd is called again on each pass until the read state leaves
                // Processing.
                if (_bStop) _task.ThreadReadEnd();
                Thread.Sleep(100);
                Application.DoEvents();
            }
            SetButtons(true);
            // A transfer fails in three cases: a stop, an Abort state, or the error flag raised
            // during the read.
            if (_bStop || _task.ThreadReadState == EThreadState.Abort || _task.UploadComunicationError)
            {
                _task.UploadComunicationError = false;
                _task.ReadStat = false;
                _task.RDFStat = ERDFs._NoneFile;
                _task.OnlineStat = OnlineStatus._Offline;
                return;
            }
            _task.ReadStat = true;
            _task.RDFStat = ERDFs._PCB1File;
            _task.SubDispUpdateReq = true;
            GoOnline();
        }

        /// <summary>
        /// 送信: writes the setting values that RDFStat selects to the device. DataTemporary keeps
        /// DataRD, which ThreadWrite puts back when the write fails. Online follows a clean write.
        /// </summary>
        public void download()
        {
            BeginTransfer();
            List<ComRWInf> items = _task.GetItemList(EListType._AllRD);
            _task.DictionaryCopy(_task.DataRD, _task.DataTemporary, items);
            // With _PCB1File, DataRD itself is sent unchanged. Any other state first copies the
            // selected setting values over it.
            if (_task.RDFStat != ERDFs._PCB1File)
            {
                _task.DictionaryCopy(formSettingDisp.SourceData(_task), _task.DataRD, items);
            }

            // Both locals are captured by the handler. done is set on the write thread and polled
            // here.
            bool done = false, ok = false;
            ThreadWrite write = new ThreadWrite(_task);
            write.LoadingDisp = true;
            write.SetParameter(_task.GetItemList(EListType._WRITEALL));
            // Raised on the write thread before it clears the error flags.
            write.OnComplete += (s, e) => { ok = !_task.ComunicationError && !_task.Download_WriteError; done = true; };
            // Cleared before the start, so ok reflects only this write.
            _task.ComunicationError = false;
            write.WriteStart();
            while (!done)
            {
                // WriteAbort is repeated on each pass until OnComplete sets done.
                if (_bStop) write.WriteAbort();
                Thread.Sleep(100);
                Application.DoEvents();
            }
            SetButtons(true);
            // After a failure or a stop, the dialog stays shown with its buttons enabled, so the
            // user can retry.
            if (ok && !_bStop) GoOnline();
        }

        private void BeginTransfer()
        {
            // A caller outside the dialog can start a transfer while it is hidden; the dialog is
            // shown first.
            if (!Visible) Show();
            _bStop = false;
            SetButtons(false);
        }

        private void SetButtons(bool enabled)
        {
            // btnSTOP is left out, so it is the only button usable during a transfer. The same
            // exclusion blocks re-entry from DoEvents.
            btnReci.Enabled = btnSend.Enabled = btnConnect.Enabled = btnEND.Enabled = enabled;
        }

        /// <summary>The next RefreshScreen of the monitor tab starts the regular reading.</summary>
        private void GoOnline()
        {
            _task.OnlineStat = OnlineStatus._OfflineToOnlineDuring;
            Hide();
        }

        private void btnReci_Click(object sender, EventArgs e)
        {
            upload(true);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            download();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            GoOnline();
        }

        private void btnSTOP_Click(object sender, EventArgs e)
        {
            _bStop = true;
        }

        private void btnEND_Click(object sender, EventArgs e)
        {
            // Close is routed through FormClosing, which hides the form until EndFlag is set.
            Close();
        }

        private void formSubDisp_TRS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bEndFlag) return;
            e.Cancel = true;
            this.Hide();
        }
    }
}
