using System;
using System.Threading;
using System.Windows.Forms;

namespace DRANEVO
{
    /// <summary>
    /// Periodic monitor poll while online: reads the monitor values (PV, MV1, MV2, SV, time,
    /// pattern and step, …) and the state words 135/136, marks them empty when the device does
    /// not answer, then runs the alarm, auto-tune end and key operation checks. The period is
    /// SystemXML's ValueRead (ms).
    /// </summary>
    class ThreadRegularReading
    {
        /// <summary>First and last monitor value read before the state words.</summary>
        private const ushort MON_FIRST = 125, MON_LAST = 134;

        TaskMgr _task;
        Thread _thread;
        ManualResetEvent _stop = new ManualResetEvent(false);

        public ThreadRegularReading(TaskMgr task)
        {
            _task = task;
            _thread = new Thread(ThreadMethod);
            _thread.IsBackground = true;
        }

        /// <summary>定周期通信開始</summary>
        public void ProcStart()
        {
            _thread.Start();
        }

        /// <summary>定周期通信終了: waits for the poll in progress.</summary>
        public void ProcEnd()
        {
            _stop.Set();
            _thread.Join();
        }

        private void ThreadMethod()
        {
            try
            {
                do
                {
                    // An item list read (upload, key operation) has the line meanwhile.
                    if (_task.ThreadReadState != EThreadState.Processing)
                    {
                        ReadMonitor();
                    }
                }
                while (!_stop.WaitOne(_task.SystemXML.Paramater.ValueRead));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        private void ReadMonitor()
        {
            int nEqNo = _task.OCK.ConnectNo;
            bool bOK = true;
            for (ushort nCom = MON_FIRST; nCom <= MON_LAST && bOK; nCom++)
            {
                bOK = _task.Sendcomm.OneItemRead(nCom, 0, 0) == Ecst._OK;
            }
            if (bOK)
            {
                _task.UpdateStateFlagKey(nEqNo);
                _task.UpdateStateFlag(nEqNo);
            }
            for (ushort nCom = MON_FIRST; nCom <= 136; nCom++)
            {
                _task.DataEmpty[Common.GetDicKey(nCom, 0)] = !bOK;
            }
            if (bOK)
            {
                _task.AlarmCheck();
                _task.ATEndCheck();
                _task.KeyOperationCheck();
            }
        }
    }
}
