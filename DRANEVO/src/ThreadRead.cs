/*
 * Runs one item-list read on a background thread: SetParameter supplies the list, ReadStart starts
 * the thread, and ThreadMethod reads each item through TaskMgr's Sendcomm while updating a
 * progress form. The loop ends when the list ends, when the form's cancel flag or ReadAbort sets
 * the abort flag, or when an item fails. OnComplete is raised on the worker thread at the end in
 * each of these cases, and also after an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DRANEVO.Properties;

namespace DRANEVO
{
    /// <summary>
    /// The reading twin of ThreadWrite: reads a list of items into DataRD on its own thread, shows
    /// progress, and raises OnComplete at the end. A failed item or an exception sets
    /// UploadComunicationError and ends the read.
    /// </summary>
    class ThreadRead
    {
        // イベントハンドラ
        public event EventHandler OnComplete;

        // スレッド
        Thread _thread;
        // 中止フラグ
        Boolean _bAbort;

        // タスクマネージャー
        TaskMgr _task;

        private List<ComRWInf> _lstReadComs;

        private Boolean _bLoadingDisp;

        public Boolean Abort
        {
            get { return _bAbort; }
        }

        public Boolean LoadingDisp
        {
            set { _bLoadingDisp = value; }
        }

        // コンストラクタ
        public ThreadRead(TaskMgr task)
        {
            _task = task;
            _bAbort = false;
            _thread = new Thread(ThreadMethod);
            // A background thread does not keep the process alive, so an unfinished read ends with
            // the program.
            _thread.IsBackground = true;
        }

        public void SetParameter(List<ComRWInf> lstItems)
        {
            _lstReadComs = lstItems;
        }

        // 読込み開始
        public void ReadStart()
        {
            // A Thread can be started only once; a second ReadStart throws ThreadStateException,
            // so each read needs a new ThreadRead.
            _thread.Start();
        }

        // 読込み中止: waits until the current item is done.
        public void ReadAbort()
        {
            _bAbort = true;
            // Join blocks the caller until ThreadMethod has returned, OnComplete included; it
            // throws ThreadStateException if ReadStart was never called.
            _thread.Join();
        }

        //
        // スレッドメソッド
        //
        private void ThreadMethod()
        {
            var _lstItems = _lstReadComs;
            try
            {
                var frmWait = new formReadDisp(_task);

                // 処理中
                frmWait.Message = Resources.msg018;

                if (_bLoadingDisp)
                {
                    frmWait.StartPosition = FormStartPosition.Manual;
                    frmWait.Left = (Screen.PrimaryScreen.Bounds.Width / 2) - (_task.formReadDisp_HalfWidth);
                    frmWait.Top = (Screen.PrimaryScreen.Bounds.Height / 2) + (_task.formSubDisp_TRS_HalfHeight);

                    frmWait.ShowScreen();
                }

                for (int j = 0; j < _lstItems.Count; j++)
                {
                    // The cancel flag is checked even when the form was never shown.
                    if (frmWait.CancelFlag)
                    {
                        _bAbort = true;
                    }

                    if (_bAbort)
                    {
                        break;
                    }

                    ComRWInf item = _lstItems[j];
                    // Each item's timeout is its own reply time plus the device margin, e.g. 300 +
                    // 200 gives 500 ms.
                    _task.PCB1Com.TimeOut = item.TimeOut + _task.DeviceTimeout;

                    // Every Ecst error is at or above _NG, so any error result flags the upload
                    // error and stops the read.
                    if (_task.Sendcomm.OneItemRead(item.nCom, item.hundredsDigit, item.DataNo) >= Ecst._NG)
                    {
                        _task.UploadComunicationError = true;
                        break;
                    }

                    Application.DoEvents();

                    // Percent of items done: with 4 items, after the second item (j = 1) it is 2 /
                    // 4 × 100 = 50.
                    double dProgressValue = ((double)(j + 1) / (double)_lstItems.Count) * 100;
                    frmWait.ProgressValue = dProgressValue;
                    frmWait.lblpercent.Text = (int)dProgressValue + "% " + Resources.msg0181 + "...";
                }

                if (_bLoadingDisp)
                {
                    frmWait.CloseScreen();
                }
            }
            catch (Exception ex)
            {
                _task.UploadComunicationError = true;
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // 読込み完了を上位に通知
            if (OnComplete != null)
            {
                OnComplete(this, new EventArgs());
            }
        }
    }
}
