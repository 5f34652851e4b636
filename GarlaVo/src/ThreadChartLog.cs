/*
 * Runs a background logging loop for a Graph. At each sample interval taken from the chart
 * settings, it writes log data and appends one row of current channel values to the graph's online
 * buffers. The loop aligns itself to whole seconds and re-aligns whenever the system goes offline,
 * the sample time changes or a pass overruns. All shared state lives in public fields and flags on
 * the Graph; ProcStart must be called before ProcEnd.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace GarlaVo
{
    class ThreadChartLog
    {
        Graph _myGraph;

        public System.Threading.Thread _threadchart;

        GraphSystemInfor _myGraphSystemInfor;
        public GraphSystemInfor.SystemParameter _mySystemParameter;

        public ChartInfor chartInfor;

        bool chart_bAbort;

        public ThreadChartLog() { }

        // Constructor accepting the Graph whose log data the thread writes
        public ThreadChartLog(Graph _myGraph)
        {
            this._myGraph = _myGraph;
            _myGraphSystemInfor = _myGraph.MyGraphSystemInfor;
            _mySystemParameter = _myGraph.MyGraphSystemInfor.MySystemParamater;

            chartInfor = _myGraphSystemInfor.MySystemParamater.MyChartInfor;

            chart_bAbort = false;
            // The thread is created but not started here; as a background thread it does not keep
            // the process alive.
            _threadchart = new Thread(new ThreadStart(ThreadChartLogMethod));
            _threadchart.IsBackground = true;
        }

        public void ProcStart()
        {
            _myGraph.run_restartflg = true;
            _threadchart.Start();
        }

        public void ProcEnd()
        {
            _threadchart.Abort();
            _threadchart = null;
        }

        //--------------------------------------------------------------------
        //
        //  wait until the next second
        //--------------------------------------------------------------------
        private void WaitTimeSub()
        {
            int iTime;
            int MsgTime;

            // Polls every millisecond until DateTime.Now.Second changes, so the caller resumes
            // just after a whole-second boundary.
            iTime = System.DateTime.Now.Second;
            MsgTime = iTime;
            do
            {
                iTime = System.DateTime.Now.Second;
                Thread.Sleep(1);
            } while (MsgTime == iTime);

        }

        private void ThreadChartLogMethod()
        {
            System.DateTime time1 = new System.DateTime();
            System.DateTime logTimer = new System.DateTime();

            // Acts as a flag: a non-zero value keeps the current schedule, while 0 makes the pass
            // sample and then resync to the next second.
            int downsampleWaitTime = 0;

            int sampletime = chartInfor.GetSampleTime();
            int waitcnt = sampletime;

            WaitTimeSub();
            logTimer = System.DateTime.Now;
            while (!chart_bAbort)
            {
                time1 = System.DateTime.Now;

                // logTimer is the next due time; once Now reaches it, this pass samples. With a 5
                // s sample time, a sample at t moves logTimer to t + 5 s, and the 250 ms passes in
                // between do nothing.
                long tt = time1.Ticks - logTimer.Ticks;
                if (tt >= 0)
                {
                    downsampleWaitTime = 0;
                }

                if (downsampleWaitTime <= 0)
                {
                    waitcnt = chartInfor.GetSampleTime();
                    downsampleWaitTime = waitcnt * 4;
                    logTimer = logTimer.AddSeconds(waitcnt);

                    // An offline pass only flags the graph for restart and reset, then forces a
                    // resync, so nothing is written until Online is true again.
                    if (_myGraphSystemInfor.Online)
                    {
                        if (!_myGraph.ChartOnlineWriting)
                        {
                            _myGraph.WriteLogData(time1);
                        }

                        if (!_myGraph.flgFileLoading)
                        {
                            MakeOnlineValue(time1);
                        }
                    }
                    else
                    {
                        _myGraph.run_restartflg = true;
                        _myGraph.onlineResetFlg = true;
                        downsampleWaitTime = 0;
                    }

                    // A changed sample time forces a resync so the new interval starts on a second
                    // boundary.
                    if (sampletime != chartInfor.GetSampleTime())
                    {
                        sampletime = chartInfor.GetSampleTime();
                        downsampleWaitTime = 0;
                    }
                }

                Thread.Sleep(250);

                // 10,000,000 ticks make one second, so this fires when the pass took at least one
                // sample interval; a sample time of 0 makes it fire every pass, giving one sample
                // per second.
                if (System.DateTime.Now.Ticks >= time1.Ticks + ((System.Int64)10000000 * chartInfor.GetSampleTime()))
                {
                    downsampleWaitTime = 0;
                }

                // Resync waits for the next whole second and makes it the due time, so the
                // following pass samples immediately.
                if (downsampleWaitTime == 0)
                {
                    WaitTimeSub();
                    logTimer = System.DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Appends a row only while chart_dis is set and nowDate is not past the chart's end date.
        /// MakingOnlineValue is true for the whole call and is cleared in finally, even after a
        /// caught exception.
        /// </summary>
        private void MakeOnlineValue(System.DateTime nowDate)
        {
            _myGraph.MakingOnlineValue = true;

            try
            {
            if (_myGraph.chart_dis)
            {
                // 10000 * 86400000 is the number of ticks in one day, passed as the third argument
                // of DateTimeCompare.
                if (_myGraph.DateTimeCompare(nowDate, chartInfor.GetEndDate(), 10000 * (System.Int64)86400000) <= 0)
                {
                    int iLine2 = (int)_myGraph.DateTimeCompare(nowDate, _myGraph.readLogStartDate, 10000 * (System.Int64)86400000);      // ChartTimeResolution
                    // Rows outside the first dimension of log_iLine are skipped, but
                    // flgOnlinePaintChart is still set below.
                    if (iLine2 >= 0 && iLine2 < _myGraph.log_iLine.GetLength(0) )
                    {
                        // A pending reset uses up one slot, holding an empty time cell and
                        // DateTime.MinValue, ahead of the real row.
                        if (_myGraph.onlineResetFlg)
                        {
                            _myGraph.onlineResetFlg = false;
                            _myGraph.logdatabf[iLine2, 0, _myGraph.log_iLine[iLine2]] = "";     // ラインを消してTrend を再設定
                            _myGraph.LogiLineTime[iLine2, _myGraph.log_iLine[iLine2]] = DateTime.MinValue;
                            _myGraph.log_iLine[iLine2]++;
                        }

                        for (int modeCnt = 0; modeCnt < _mySystemParameter.DeviceConnect; modeCnt++)
                        {
                            for (int chCnt = 0; chCnt < _mySystemParameter.DeviceInforList[modeCnt].ChanelInforList.Count; chCnt++)
                            {
                                // Column 0 holds the time, so each device gets ChanelNoMax columns
                                // starting at 1. With ChanelNoMax 16, device 1 channel 2 goes to
                                // column 1*16 + 2 + 1 = 19.
                                int chNo = modeCnt * _mySystemParameter.ChanelNoMax + chCnt + 1;

                                string s = _mySystemParameter.DeviceInforList[modeCnt].ChanelInforList[chCnt].GetValueToString();
                                _myGraph.logdatabf[iLine2, chNo, _myGraph.log_iLine[iLine2]] = s;
                            }
                        }
                        // 時刻の書き込みは最後
                        _myGraph.logdatabf[iLine2, 0, _myGraph.log_iLine[iLine2]] = string.Format(nowDate.ToLongTimeString(), new object[0]);

                        _myGraph.LogiLineTime[iLine2, _myGraph.log_iLine[iLine2]] = nowDate;

                        _myGraph.log_iLine[iLine2]++;
                    }
                    _myGraph.flgOnlinePaintChart = true;
                }
            }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console, and the calling loop keeps running.
                Console.WriteLine("MakeOnlineValue: " + ex.Message.ToString());
            }
            finally
            {
                _myGraph.MakingOnlineValue = false;
            }
        }
    }

}
