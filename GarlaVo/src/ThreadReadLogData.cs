/*
 * Polls a Graph's flags on a background thread once a second and calls readlogdata when a reload
 * is requested. The constructor only creates the thread; ProcStart starts it and raises
 * flgFileReload so the first pass loads straight away. A pass reloads only while chart_dis is true
 * and flgFileLoading is false. When chart_dis is false, the pass sets run_restartflg instead.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace GarlaVo
{
    internal class ThreadReadLogData
    {

        //Graph図形の編集を行うので参照渡し
        private Graph _myGraph;


        //スレッドを使ってリードするためにスレッドを持つ
        public Thread _threadReadLog;
        private bool readlog_bAbort;


        //コードの変更を削減するためグラフ側から呼び出す引数を無くした。
        public ThreadReadLogData(Graph _myGraph)
        {
            this._myGraph = _myGraph;
            readlog_bAbort = false;
            _threadReadLog = new Thread(new ThreadStart(ThreadReadLogMethod));
            // A background thread does not keep the process running when the application exits.
            _threadReadLog.IsBackground = true;

        }
        public void ProcStart()
        {

            _threadReadLog.Start();
            _myGraph.flgFileReload = true;
        }

        public void ProcEnd()
        {
            _threadReadLog.Abort();
            _threadReadLog = null;
        }


        private void ThreadReadLogMethod()
        {
            while (!readlog_bAbort)
            {
                if (_myGraph.chart_dis)
                {
                    //Mainからのリクエストがあった
                    if (_myGraph.flgFileReload)
                    {
                        //ファイルは閉じている状態
                        if (!_myGraph.flgFileLoading)
                        {
                            // Clearing the request before reading lets a request made during
                            // readlogdata trigger one more pass.
                            _myGraph.flgFileReload = false;
                            _myGraph.readlogdata();

                        }
                        else
                        {
                            Console.WriteLine("flgFileLoading 2重");
                        }

                    }
                }
                else
                {
                    _myGraph.run_restartflg = true;
                }
                Thread.Sleep(1000);

            }


        }



    }
}
