/*
 * Writes a list of items to a device on a dedicated background thread, packing each item's values
 * from _task.DataRD into hex text and sending them through _task.Sendcomm.OneItemWrite. The caller
 * constructs it with a TaskMgr, calls SetParameter, optionally sets LoadingDisp, and then calls
 * WriteStart once; WriteAbort stops it between items. Progress and errors flow back through the
 * shared TaskMgr flags, ProgressValue and a progress form. OnComplete is raised when the run ends,
 * after which SendComplete either rolls DataRD back from DataTemporary or marks the data as read.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRANEVO;
using DRANEVO.Properties;

namespace DRANEVO
{
    class ThreadWrite
    {
        // イベントハンドラ
        public event EventHandler OnComplete;

        // スレッド
        Thread _thread;
        // 中止フラグ
        Boolean _bAbort;

        // タスクマネージャー
        TaskMgr _task;

        /// <summary>
        /// Reports whether the run was stopped, either by WriteAbort or by the progress form's
        /// cancel flag.
        /// </summary>
        public Boolean Abort
        {
            get { return _bAbort; }
        }

        /// <summary>
        /// Must be set before WriteStart, because it decides whether the progress form is shown and
        /// closed.
        /// </summary>
        public Boolean LoadingDisp
        {
            set { _bLoadingDisp = value; }
        }

        public double ProgressValue
        {
            get { return _dProgressValue; }
        }

        // コンストラクタ
        public ThreadWrite(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            // The thread runs ThreadMethod, and a Thread cannot be restarted, so each instance can
            // call WriteStart only once. Because it is a background thread, it does not keep the
            // process alive.
            _thread = new Thread(ThreadMethod);
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Highest;
        }

        public void SetParameter(List<ComRWInf> lstItems)
        {
            _lstWritenComs = lstItems;
        }

        // 書込み開始
        public void WriteStart()
        {
            _thread.Start();
        }

        // 書込み中止
        public void WriteAbort()
        {
            // The loop checks this flag only at the start of each item, so Join also waits for the
            // item in progress, the messages and SendComplete to finish.
            _bAbort = true;
            _thread.Join();
        }

        private List<ComRWInf> _lstWritenComs;

        private Boolean _bLoadingDisp;


        // 進捗状況
        private double _dProgressValue;

        //
        // スレッドメソッド
        //
        private void ThreadMethod()
        {
            var pName = "";
            var DataText = "";
            Int32 dataLength;
            UInt16 nCom, hundredsDigit;
            short writeData;
            // The list is read once here, so SetParameter must have been called before WriteStart.
            var _lstItems = _lstWritenComs;
            try
            {
                var frmWait = new formReadDisp(_task);

                // 処理中
                frmWait.Message = Resources.msg018;

                if (_bLoadingDisp)
                {
                    //画面の中央へ表示 / 加熱停止・自動昇降温終了メッセージ位置調整
                    frmWait.StartPosition = FormStartPosition.Manual;
                    // Left centres a form whose width is twice formReadDisp_HalfWidth; for
                    // example, on a 1920-pixel-wide screen with a half width of 200, Left is 760.
                    // Top is the screen's vertical centre plus formSubDisp_TRS_HalfHeight.
                    frmWait.Left = (Screen.PrimaryScreen.Bounds.Width / 2) - (_task.formReadDisp_HalfWidth);
                    frmWait.Top = (Screen.PrimaryScreen.Bounds.Height / 2) + (_task.formSubDisp_TRS_HalfHeight);

                    frmWait.ShowScreen();
                }

                for (int j = 0; j < _lstItems.Count; j++)
                {
                    // A cancel on the progress form is turned into the same abort that WriteAbort
                    // causes.
                    if (frmWait.CancelFlag)
                    {
                        _bAbort = true;
                    }

                    if (_bAbort)
                    {
                        break;
                    }

                    Int32 cnt = j;

                    nCom = _lstItems[cnt].nCom;
                    hundredsDigit = _lstItems[cnt].hundredsDigit;
                    dataLength = _lstItems[cnt].DataNo;

                    // Each item's own timeout is extended by the device timeout before its write.
                    _task.PCB1Com.TimeOut = _lstItems[cnt].TimeOut + _task.DeviceTimeout;

                    DataText = "";
                    // A DataNo of 0 still packs one value, because the loop runs only for no = 0.
                    // Otherwise DataNo consecutive addresses are packed; for example, nCom 10 with
                    // DataNo 3 looks up keys built from 10, 11 and 12 with hundredsDigit.
                    if (dataLength == 0)
                    {
                        for (UInt16 no = 0; no <= dataLength; no++)
                        {
                            pName = Common.GetDicKey((ushort)(nCom + no), hundredsDigit);
                            writeData = _task.DataRD[pName];
                            DataText = DataText + API.Right("0000" + API.ConvShortToHex(writeData), 4);
                        }
                    }
                    else
                    {
                        for (UInt16 no = 0; no < dataLength; no++)
                        {
                            pName = Common.GetDicKey((ushort)(nCom + no), hundredsDigit);
                            writeData = _task.DataRD[pName];
                            DataText = DataText + API.Right("0000" + API.ConvShortToHex(writeData), 4);
                        }
                    }
                    Ecst rtn = _task.Sendcomm.OneItemWrite(nCom, hundredsDigit, dataLength, DataText, false);
                    // Only the first failing write sets the error flag; later items are still
                    // written, and the flag stays set until the end of ThreadMethod.
                    if (_task.Download_WriteError == false)
                    {
                        if (rtn != Ecst._eNoErr)
                        {
                            _task.Download_WriteError = true;
                        }
                    }


                    Thread.Sleep(50);
                   
                    Application.DoEvents();

                    // Progress is the share of items done; with 4 items, finishing the second (cnt
                    // 1) gives 50.
                    _dProgressValue = ((double)(cnt + 1) / (double)_lstItems.Count) * 100;
                    frmWait.ProgressValue = (_dProgressValue);
                    frmWait.lblpercent.Text = (int)_dProgressValue + "% " + Resources.msg0181 + "...";

                }

                if (_bLoadingDisp)
                {
                    frmWait.CloseScreen();
                }
                //通信エラー
                if (_task.ComunicationError)
                {
                    // A communication error is copied to DownloadloadComunicationError, and the
                    // message shown depends on whether a write also failed.
                    _task.DownloadloadComunicationError = true;
                    if (_task.Download_WriteError)
                    {
                        var strMsg = string.Format(Resources.msg150);
                        MessageBox.Show(strMsg, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        var strMsg = string.Format(Resources.msg144);
                        MessageBox.Show(strMsg, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    //送信エラー
                    if (_task.Download_WriteError)
                    {
                        string strMsg = string.Format(Resources.msg150);
                        MessageBox.Show(strMsg, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);                        
                    }
                }

            }
            catch (Exception ex)
            {
                string Message = ex.Message;
                // Any exception counts as a write error, so SendComplete takes the rollback path.
                _task.Download_WriteError = true;
                MessageBox.Show(Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // 書込み完了を上位に通知
            SendComplete();

            // Both flags are cleared only after SendComplete, which reads them to choose between
            // rollback and success.
            if (_task.ComunicationError)
            {
                _task.ComunicationError = false;
            }

            if (_task.Download_WriteError)
            {
                _task.Download_WriteError = false;
            }
        }

        // 書込み完了を上位に通知
        private void SendComplete()
        {
            // 完了イベント呼び出し

            if (OnComplete != null)
            {
                // Handlers run before the data handling below, while the error flags are still set
                // and DataRD is not yet restored. Nothing below runs when no handler is attached.
                EventArgs e = new EventArgs();
                OnComplete(this, e);

                var rtn = "";
                int DataText;
                UInt16 nCom, hundredsDigit;

                // The restore covers every item of the _AllRD list, not only the items that were
                // written.
                List<ComRWInf> lstItems = _task.GetItemList(EListType._AllRD, 0);

                // On error, each address of every item is copied back from DataTemporary into
                // DataRD, using the same DataNo rule as ThreadMethod.
                if (_task.RDFStat == ERDFs._CopyData) 
                {
                    if (_task.ComunicationError || _task.Download_WriteError)
                    {
                        for (int j = 0; j < lstItems.Count; j++)
                        {
                            nCom = lstItems[j].nCom;
                            hundredsDigit = lstItems[j].hundredsDigit;
                            DataText = lstItems[j].DataNo;

                            if (DataText == 0)
                            {
                                for (UInt16 no = 0; no <= DataText; no++)
                                {
                                    rtn = Common.GetDicKey(((UInt16)(nCom + no)), hundredsDigit);
                                    _task.DataRD[rtn] = _task.DataTemporary[rtn];
                               }
                            }
                            else
                            {
                                for (UInt16 no = 0; no < DataText; no++)
                                {
                                    rtn = Common.GetDicKey(((UInt16)(nCom + no)), hundredsDigit);
                                    _task.DataRD[rtn] = _task.DataTemporary[rtn];
                                }
                            }
                        }
                    }
                    else
                    {
                        // On success, switching RDFStat to _PCB1File also makes the _ReadFile
                        // check below false, so at most one of the two blocks runs per call.
                        _task.ReadStat = true;

                        _task.RDFStat = ERDFs._PCB1File;
                        _task.SubDispUpdateReq = true;
                    }
                }

                // The same handling applies to data loaded from a file.
                if (_task.RDFStat == ERDFs._ReadFile)
                {
                    if (_task.ComunicationError || _task.Download_WriteError)
                    {
                        for (int j = 0; j < lstItems.Count; j++)
                        {
                            nCom = lstItems[j].nCom;
                            hundredsDigit = lstItems[j].hundredsDigit;
                            DataText = lstItems[j].DataNo;

                            if (DataText == 0)
                            {
                                for (UInt16 no = 0; no <= DataText; no++)
                                {
                                    rtn = Common.GetDicKey(((UInt16)(nCom + no)), hundredsDigit);
                                    _task.DataRD[rtn] = _task.DataTemporary[rtn];
                                }
                            }
                            else
                            {
                                for (UInt16 no = 0; no < DataText; no++)
                                {
                                    rtn = Common.GetDicKey(((UInt16)(nCom + no)), hundredsDigit);
                                    _task.DataRD[rtn] = _task.DataTemporary[rtn];
                                }
                            }
                        }
                    }
                    else
                    {
                        _task.ReadStat = true;

                        _task.RDFStat = ERDFs._PCB1File;
                        _task.SubDispUpdateReq = true;
                    }
                }

                

            }
        }

    }
}
