/*
 * Loads per-day CSV log files into shared buffers and paints them as a line chart on pictureBox1,
 * with a grid, an incremental online overlay, a mouse crosshair and a timer handler that turns
 * change flags into reload and relabel requests. readlogdata fills logdatabf (text per day, column
 * and row), log_iLine (row count per day) and LogiLineTime (parsed timestamp per row). paintimage
 * reads these buffers to compute per-channel min, max and average, then redraws every trace and
 * records in OldRowOfOnline the last row drawn. paintimage_online continues from those recorded
 * rows. bmap1 holds the base chart, bmap2 a clone carrying the cursor lines, and picBox_Image and
 * picBox_Refresh route picture-box access to the UI thread.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Microsoft.VisualBasic.FileIO;
using System.Linq;

namespace GarlaVo {
    public partial class Graph : UserControl
    {
        /// <summary>
        /// readLogdata
        /// </summary>
        internal void readlogdata()
        {
            // The start time in ticks is kept so the finally block can print the elapsed time;
            // dividing ticks by 10000 gives milliseconds.
            System.DateTime starttime = DateTime.Now;
            long totalTics = starttime.Ticks;
            Console.WriteLine("Start readlogdata");
            Console.WriteLine(DateTime.Now.Ticks / 10000);
            // flgFileLoading stays true for the whole load and is cleared in finally even if an
            // exception escapes, and flgChartReLoad is then raised so a redraw can follow the new
            // data.
            flgFileLoading = true;
            try
            {
                ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                // The three entries are the path levels: [0] the Logging folder under the
                // application start path, [1] its year subfolder, [2] the month subfolder below
                // that.
                string[] filename = new string[3];
                DateTime loaddate = new DateTime();
                loaddate = chartinfor.GetStartDate();
                DateTime loadstartdate = chartinfor.GetStartDate();
                // readLogStartDate records which start day the buffers hold; timerUpdateStick
                // compares the chart start against it to choose between a file reload and a plain
                // redraw, and paintimage_online uses it to find the current day index.
                readLogStartDate = new DateTime(loaddate.Ticks);
                // Nichikan is the number of days to load and bounds every day loop here and in
                // paintimage, so the day dimension of log_iLine, logdatabf and LogiLineTime must
                // have at least this many entries.
                Nichikan = chartinfor.GetChartTimeAsDays();
                string fileformat = loaddate.Year.ToString() + "_" + loaddate.Month.ToString() + "_" + loaddate.Day.ToString() + ".csv";//只今選択してる拡張子
                filename[0] = Path.Combine(Application.StartupPath, "Logging");
                // Each pass handles one day, reading Logging\year\month\year_month_day.csv; month
                // and day are not zero-padded, so the third month, fifth day gives a name ending
                // in "_3_5.csv".
                for (int targetdaycnt = 0; targetdaycnt < Nichikan; targetdaycnt++)
                {
                    Console.WriteLine("readlogdata START OF DAY " + targetdaycnt.ToString() + " ");
                    loaddate = loadstartdate.AddDays(targetdaycnt);
                    string year, month, day;
                    year = loaddate.Year.ToString();
                    month = loaddate.Month.ToString();
                    day = loaddate.Day.ToString();

                    filename[1] = Path.Combine(filename[0], year);
                    filename[2] = Path.Combine(filename[1], month);
                    fileformat = year + "_" + month + "_" + day + ".csv";
                    string targetFileName;
                    targetFileName = fileformat;
                    // If either the year or the month folder is missing, the day is emptied: only
                    // the time column is set to null, but the row count drops to 0, so no later
                    // loop reads the stale channel columns.
                    if (!Directory.Exists(filename[1]) || !Directory.Exists(filename[2]))  //フォルダの存在チェックの変更
                    {
                        for (int i = 0; i < log_iLine[targetdaycnt]; i++)//全部のデータクリア
                        {
                            logdatabf[targetdaycnt, 0, i] = null;
                        }
                        log_iLine[targetdaycnt] = 0;
                    }
                    else
                    {
                        // The same folder check passed, so only the day file itself can still be
                        // missing; that case is handled in the else branch below like a missing
                        // folder.
                        string filetarget = Path.Combine(filename[2], targetFileName);
                        if (File.Exists(filetarget))
                        {
                            //１行に要素数として表示可能な最大値を検索する
                            int maxcol = 0;
                            // TextFieldParser splits each line on commas and also honours quoted
                            // fields, so a quoted value containing a comma stays one field.
                            TextFieldParser tfpforMaxcol = new TextFieldParser(filetarget);
                            tfpforMaxcol.Delimiters = new string[] { "," };
                            // The day's row count restarts at 0 so the new file overwrites earlier
                            // rows from index 0 upward.
                            log_iLine[targetdaycnt] = 0;
                            // linecnt counts every physical line read, header lines included, and
                            // decides which lines are kept as data.
                            int linecnt = 0;
                            while (tfpforMaxcol.EndOfData != true)//１行を読み終わるまで
                            {
                                string[] row = tfpforMaxcol.ReadFields();//１行読み込む
                                int colcnt = row.Count();
                                // Column 0 holds the time, so it is left out of the channel count
                                // for this row.
                                if (colcnt > 0) colcnt--;//列の先頭は日時データのため
                                if (maxcol < colcnt) maxcol = colcnt;
                                if (linecnt > 1)
                                {  //ヘッダーは残す
                                    // Column 0 of the buffer always keeps the raw time text of the
                                    // row; an empty time text leads to the MinValue branch below.
                                    logdatabf[targetdaycnt, 0, log_iLine[targetdaycnt]] = row[0];
                                    if (logdatabf[targetdaycnt, 0, log_iLine[targetdaycnt]] != "")
                                    {
                                        string timestr = row[0];
                                        DateTime timeT;
                                        // Only the hour, minute and second of the parsed text are
                                        // used; the date comes from loaddate, so a row reading
                                        // 12:30:05 in day index 2 becomes the start date plus two
                                        // days at 12:30:05. Unparsable or empty times store
                                        // DateTime.MinValue, which every drawing loop treats as a
                                        // gap.
                                        if (DateTime.TryParse(timestr,out timeT))
                                        {
                                            LogiLineTime[targetdaycnt, log_iLine[targetdaycnt]] = new DateTime(loaddate.Year,
                                                loaddate.Month, loaddate.Day, timeT.Hour, timeT.Minute, timeT.Second);
                                        }
                                        else
                                        {
                                            LogiLineTime[targetdaycnt, log_iLine[targetdaycnt]] = DateTime.MinValue;
                                        }
                                    }
                                    else
                                    {
                                        LogiLineTime[targetdaycnt, log_iLine[targetdaycnt]] = DateTime.MinValue;
                                    }

                                    // The column layout is one time column plus DeviceConnect ×
                                    // ChanelNoMax channel columns; device d, channel c lives in
                                    // column d*ChanelNoMax + c + 1, e.g. with ChanelNoMax 8,
                                    // device 1 channel 2 is column 11.
                                    int nfields = MyGraphSystemInfor.MySystemParamater.DeviceConnect * MyGraphSystemInfor.MySystemParamater.ChanelNoMax;  //列モード
                                    nfields++;//日付欄がある分
                                    int lfields = nfields;
                                    // A row shorter than the expected layout is clamped here, and
                                    // the columns it lacks are filled with "" below so IsNumeric
                                    // rejects them and no segment is drawn through them.
                                    if (row.GetLength(0) < lfields)
                                        lfields = row.GetLength(0);
                                    for (int i = 1; i < lfields; i++)
                                    {
                                        logdatabf[targetdaycnt, i, log_iLine[targetdaycnt]] = row[i];
                                    }
                                    for (int i = lfields; i < nfields; i++)
                                    {
                                        logdatabf[targetdaycnt, i, log_iLine[targetdaycnt]] = "";   //範囲外のチャネルには何も書き込まない
                                    }
                                    // The row index advances only for kept data lines, so
                                    // log_iLine[day] ends as the number of stored data rows.
                                    log_iLine[targetdaycnt]++;
                                }
                                linecnt++;
                            }
                            tfpforMaxcol.Dispose();
                        }
                        else
                        {
                            // A missing day file inside an existing month folder is treated like a
                            // missing folder: the time column is nulled and the day's count reset
                            // to 0.
                            if (log_iLine != null)
                            {
                                for (int i = 0; i < log_iLine[targetdaycnt]; i++)//全部のデータクリア
                                {
                                    logdatabf[targetdaycnt, 0, i] = null;
                                }
                                log_iLine[targetdaycnt] = 0;
                            }
                        }
                    }
                    Console.WriteLine("readlogdata END OF DAY " + targetdaycnt.ToString() + " ");
                    // Each day ends with a 100 ms pause, so loading N days adds at least N × 100
                    // ms to the load time.
                    System.Threading.Thread.Sleep(100);
                }
            }
            finally
            {
                flgFileLoading = false;
                flgChartReLoad = true;
                // totalTics becomes the elapsed ticks since the start, printed in milliseconds by
                // dividing by 10000.
                totalTics = DateTime.Now.Ticks - totalTics;
                Console.WriteLine("End readlogdata");
                Console.WriteLine(DateTime.Now.Ticks / 10000);
                Console.WriteLine(totalTics / 10000 + "ms");
            }
        }

        /// <summary>
        /// ログデータの読込
        /// </summary>
        private void ThreadChartLogStart()
        {
            // A new ThreadChartLog bound to this control replaces any earlier reference in
            // _threadChartLog and is started at once.
            _threadChartLog = new ThreadChartLog(this);
            _threadChartLog.ProcStart();
        }

        private void ThreadChartLogEnd()
        {
            // The null-conditional call makes this a no-op if ThreadChartLogStart has never run.
            _threadChartLog?.ProcEnd();
        }

        /// <summary>
        /// ログファイルの読み込み
        /// </summary>
        private void ThreadReadLogDataStart()
        {
            // A new ThreadReadLogData bound to this control is stored in _threadReadLog and
            // started; ThreadReadLogDataEnd stops it through the same field.
            _threadReadLog = new ThreadReadLogData(this);
            _threadReadLog.ProcStart();
        }

        private void ThreadReadLogDataEnd()
        {
            // The null-conditional call makes this a no-op if ThreadReadLogDataStart has never
            // run.
            _threadReadLog?.ProcEnd();
        }


        /// <summary>
        /// Delegate type used by picBox_Image to re-run itself on the UI thread through Invoke.
        /// </summary>
        public delegate Image AddImgCallBack();
        /// <summary>
        /// スレッドから呼び出されるpictureBox1アクセサ
        /// </summary>
        /// <returns></returns>
        Image picBox_Image() {
            // Off the UI thread, Invoke runs this method again on the UI thread and blocks until
            // it returns; the value it yields is not used, and the image is then read by the line
            // at the end of the method.
            if (pictureBox1.InvokeRequired)
            {
                AddImgCallBack set = picBox_Image;
                pictureBox1.Invoke(set);
            }
            else
            {
                return pictureBox1.Image;
            }
            return pictureBox1.Image;
        }

        public delegate void PicRefressCallBack();
        /// <summary>
        /// スレッドから呼び出されるpictureBox1.Refresh()
        /// </summary>
        void picBox_Refresh()
        {
            // Off the UI thread the method re-enters itself through Invoke, so Refresh always runs
            // on the UI thread and the caller waits for it.
            if (pictureBox1.InvokeRequired)
            {
                PicRefressCallBack set = picBox_Refresh;
                pictureBox1.Invoke(set);
            }
            else
            {
                pictureBox1.Refresh();
            }
        }

        /// <summary>ペイントイメージ処理
        /// </summary>
        void paintimage()
        { //文字列を数値に変換
            // Start time in ticks, used by the finally block to print the repaint duration in
            // milliseconds.
            System.DateTime starttime = DateTime.Now;
            long totalTics = starttime.Ticks;
            Console.WriteLine("Start paintimage");
            Console.WriteLine(DateTime.Now.Ticks / 10000);

            // A fresh blank bitmap the size of the picture box becomes the new base image;
            // Zikupaint below paints the background and grid onto it.
            bmap1 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            DateTime startdate = chartinfor.GetStartDate();
            DateTime enddate = chartinfor.GetEndDate();
            Graphics graph = null;
            Pen pen = null;
            // OldRowOfOnline is recreated on every full repaint with room for 31 days and
            // GraphChanelMax graph channels; it is indexed by day and by position in
            // GraphChanelInforList, so Nichikan must not exceed 31 and that list must not exceed
            // GraphChanelMax entries.
            OldRowOfOnline = new int[31, chartinfor.GraphChanelMax]; //OldRowOfOnline[targetday, j]
            try
            {
                flgPaintimageRunning = true;
                int Device_Connect = MyGraphSystemInfor.MySystemParamater.DeviceConnect;
                int Chane_No_Max = MyGraphSystemInfor.MySystemParamater.ChanelNoMax;
                // The statistics object is rebuilt on every repaint and sized from the current
                // device and channel counts, so it always matches the present configuration.
                maxMinData = new MaxMinDataType(); //方が違う時は耐えるようにクラスの初期化を入れる2014.01.20
                maxMinData.minValue = new double[Device_Connect, Chane_No_Max];
                maxMinData.maxValue = new double[Device_Connect, Chane_No_Max];
                maxMinData.averagevalue = new double[Device_Connect, Chane_No_Max];
                maxMinData.averageCount = new int[Device_Connect, Chane_No_Max];
                maxMinData.averageSum = new double[Device_Connect, Chane_No_Max];

                maxMinData.valueAxist = new bool[Device_Connect, Chane_No_Max];
                for (int i = 0; i < maxMinData.minValue.GetLength(0); i++)//i行目を調査
                {
                    for (int j = 0; j < maxMinData.minValue.GetLength(1); j++)//yj列目を調査
                    {
                        // Min starts at double.MaxValue and max at double.MinValue so the first
                        // numeric value replaces both; if no value is found, valueAxist stays
                        // false and the sentinels remain.
                        maxMinData.minValue[i, j] = double.MaxValue;
                        maxMinData.maxValue[i, j] = double.MinValue;
                        maxMinData.averageCount[i, j] = 0;
                        maxMinData.averageSum[i, j] = 0;
                        maxMinData.averagevalue[i, j] = 0;
                        maxMinData.valueAxist[i, j] = false;
                    }
                }
                for (int i = 0; i < (MyGraphSystemInfor.MySystemParamater.DeviceConnect); i++)
                {
                    if (MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].Visible)
                    {
                        for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList.Count; j++)
                        {
                            ChanelInfor chaneinfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList[j];
                            if (chaneinfor.Visible)
                            {
                                // gr_col maps device i, channel j to its buffer column with the
                                // same layout readlogdata writes.
                                int gr_col = i * MyGraphSystemInfor.MySystemParamater.ChanelNoMax + j + 1;
                                for (int k = 0; k < Nichikan; k++)
                                {
                                    for (int m = 0; m < log_iLine[k]; m++)//列の範囲で調査
                                    {
                                        // Only rows timed within the chart window, ends included,
                                        // are counted; rows stamped DateTime.MinValue fall before
                                        // any real start and are skipped.
                                        if (LogiLineTime[k, m].Ticks >= startdate.Ticks && LogiLineTime[k, m].Ticks <= enddate.Ticks)//指定された日付（時間）のデータ
                                        {
                                            if (IsNumeric(logdatabf[k, gr_col, m]))
                                            {
                                                double index = Convert.ToDouble(logdatabf[k, gr_col, m]);
                                                maxMinData.averageSum[i, j] += index;
                                                maxMinData.averageCount[i, j]++;
                                                if (maxMinData.minValue[i, j] > index)
                                                {
                                                    maxMinData.minValue[i, j] = index;
                                                }
                                                if (maxMinData.maxValue[i, j] < index)
                                                {
                                                    maxMinData.maxValue[i, j] = index;
                                                }
                                                // The average is recomputed after each value from
                                                // the running sum and count; values 2, 4 and 9 give
                                                // sums 2, 6, 15 over counts 1, 2, 3, ending at 5.
                                                maxMinData.averagevalue[i, j] = maxMinData.averageSum[i, j] / maxMinData.averageCount[i, j];
                                                maxMinData.valueAxist[i, j] = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The new bitmap is put in the picture box first because Zikupaint draws onto
                // whatever picBox_Image returns and assigns bmap1 back into the box.
                pictureBox1.Image = bmap1;
                Zikupaint();
                // The trace Graphics draws on the image now held by the picture box, the one
                // Zikupaint just cleared and gridded.
                graph = Graphics.FromImage(picBox_Image());
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                pen = new Pen(Color.Black, 2);
                // Days are drawn in order, and for each day every graph channel first gets the
                // segment joining it to the previous day, then its segments within the day.
                for (int targetday = 0; targetday < Nichikan; targetday++)
                {
                    Console.WriteLine("paintimage DAY " + targetday.ToString());
                    for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
                    {
                        GraphChanelInfor graphchanelinfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[i];


                        // Graph channels that are disabled or point at a device or channel outside
                        // the configured counts are skipped, which keeps the column index and list
                        // lookups in range.
                        if (graphchanelinfor.DisplayEnable &&
                            graphchanelinfor.DeviceSelected >= 0 && graphchanelinfor.ChanelSelected >= 0 &&
                            graphchanelinfor.DeviceSelected < MyGraphSystemInfor.MySystemParamater.DeviceConnect &&
                            graphchanelinfor.ChanelSelected < MyGraphSystemInfor.MySystemParamater.ChanelNoMax)
                        {
                            ChanelInfor chanelinfor;
                            chanelinfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphchanelinfor.DeviceSelected].ChanelInforList[graphchanelinfor.ChanelSelected];
                            int col = graphchanelinfor.DeviceSelected * MyGraphSystemInfor.MySystemParamater.ChanelNoMax + graphchanelinfor.ChanelSelected + 1;
                            // Each channel is drawn with its own colour and the chart's pen width.
                            pen = new Pen(graphchanelinfor.GetRBGColor(), chartinfor.PenWidth);
                            //前日との差
                            if (targetday != 0 && log_iLine[targetday - 1] > 1 && log_iLine[targetday] > 0)
                            {
                                // The cross-day segment needs the previous day's last row and this
                                // day's first row inside the window, numeric values in both and
                                // valid timestamps; the previous day needs at least two rows
                                // because its last interval is measured below.
                                if (LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Ticks >= startdate.Ticks && LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Ticks <= enddate.Ticks &&
                                       LogiLineTime[targetday, 0].Ticks >= startdate.Ticks && LogiLineTime[targetday, 0].Ticks <= enddate.Ticks &&
                                       IsNumeric(logdatabf[targetday - 1, col, log_iLine[targetday - 1] - 1]) && IsNumeric(logdatabf[targetday - 1, col, log_iLine[targetday - 1] - 2]) && IsNumeric(logdatabf[targetday, col, 0]) &&
                                    !LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 2].Equals(DateTime.MinValue) && !LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Equals(DateTime.MinValue) && !LogiLineTime[targetday, 0].Equals(DateTime.MinValue))
                                {
                                    // Ticks per second is 10,000,000, so this turns the sample
                                    // time into ticks.
                                    long samplingTime = 10000000 * chartinfor.GetSampleTime();
                                    long sampleRange = samplingTime * 15 / 10;
                                    //一定時間止まったログをつなげないための処理

                                    //　つなげる条件は、一つ前の日付と、日付が変わった直後の差が時間と１ｓ

                                    long timeinterval0;  //一つ前の時間
                                    long timeinterval2;  //一つ前の時間

                                    // timeinterval0 is the gap between the previous day's last two
                                    // rows and timeinterval2 the gap across the day change; they
                                    // are joined only if timeinterval2 ≤ timeinterval0 + 1 s, e.g.
                                    // with 10 s sampling a 10 s gap is joined but a 35 s gap
                                    // (logging stopped) is not.
                                    timeinterval0 = LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Ticks - LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 2].Ticks;
                                    timeinterval2 = LogiLineTime[targetday, 0].Ticks - LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Ticks;

                                    //　ここの条件に、タイムインターバル２　<= タイムインターバル０　＋　１Sの条件を加える

                                    if (timeinterval2 <= timeinterval0 + 10000000)
                                    {
                                        {

                                            // Both times are taken as tick offsets from the chart
                                            // start and turned into pixel x by GetPenXAxisPoint;
                                            // GetPenYValue turns each value into pixel y.
                                            long beforedistance = LogiLineTime[targetday - 1, log_iLine[targetday - 1] - 1].Ticks - startdate.Ticks;
                                            long nextdistance = LogiLineTime[targetday, 0].Ticks - startdate.Ticks;
                                            int bx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, beforedistance));
                                            int nx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, nextdistance));
                                            int by = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[targetday - 1, col, log_iLine[targetday - 1] - 1]), pictureBox1.Height));
                                            int ny = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[targetday, col, 0]), pictureBox1.Height));
                                            // A segment is drawn only if it does not run
                                            // right-to-left and its end lies at x ≥ 0; a start
                                            // left of the window is clamped to x = 0, so the line
                                            // enters from the left edge.
                                            if (nx >= bx && nx >= 0)
                                            {
                                                if (bx < 0)//前の時刻が範囲以下の位置にあるかのチェック
                                                {
                                                    bx = 0;
                                                }
                                                graph.DrawLine(pen, new Point(bx, by), new Point(nx, ny));
                                            }
                                        }
                                    }
                                }
                            }
                            // Within a day each row m is joined to row m-1; only row m's time must
                            // be inside the window, so a row m-1 before the window yields a
                            // negative bx that is clamped to 0 below.
                            for (int m = 1; m < log_iLine[targetday]; m++)//列の範囲で調査
                            {
                                if (LogiLineTime[targetday, m].Ticks >= startdate.Ticks && LogiLineTime[targetday, m].Ticks <= enddate.Ticks && IsNumeric(logdatabf[targetday, col, m]) && IsNumeric(logdatabf[targetday, col, m - 1]) && !LogiLineTime[targetday, m - 1].Equals(DateTime.MinValue) && !LogiLineTime[targetday, m].Equals(DateTime.MinValue))//指定された日付（時間）のデータ
                                {
                                    long beforedistance = LogiLineTime[targetday, m - 1].Ticks - startdate.Ticks;
                                    long nextdistance = LogiLineTime[targetday, m].Ticks - startdate.Ticks;
                                    int bx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, beforedistance));
                                    int nx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, nextdistance));
                                    int by = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[targetday, col, m - 1]), pictureBox1.Height));
                                    int ny = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[targetday, col, m]), pictureBox1.Height));
                                    if (nx >= bx && nx >= 0)//更新した時刻が範囲外でないかのチェック
                                    {
                                        if (bx < 0)//前の時刻が範囲以下の位置にあるかのチェック
                                        {
                                            bx = 0;
                                        }
                                        graph.DrawLine(pen, new Point(bx, by), new Point(nx, ny));
                                    }
                                }
                            }

                            // The last row index drawn for this day and graph channel is saved;
                            // paintimage_online starts its incremental drawing from this row.
                            if (log_iLine[targetday] > 0)//指定された日付（時間）の最新のインデックス
                            {
                                OldRowOfOnline[targetday, i] = log_iLine[targetday] - 1;
                            }
                        }
                    }
                }
                // The finished chart is shown through the UI-thread-safe refresh.
                picBox_Refresh();
            }
            catch (Exception er)
            {
                // Any exception during the repaint is printed and swallowed; the finally block
                // still releases the Graphics and resyncs bmap1.
                Console.WriteLine("paintimage: " + er.Message.ToString());
            }
            finally
            {
                if (graph != null)
                    graph.Dispose();
                // bmap1 is set back to the image the picture box holds, so later online and cursor
                // drawing start from the chart just painted.
                bmap1 = (Bitmap)pictureBox1.Image;

                Console.WriteLine("End paintimage");
                Console.WriteLine(DateTime.Now.Ticks / 10000);
                totalTics = DateTime.Now.Ticks - totalTics;
                Console.WriteLine(totalTics / 10000 + "ms");
                // A full garbage collection is forced after each repaint before the running flag
                // is cleared.
                GC.Collect();
                flgPaintimageRunning = false;
            }
        }

        //ロギングスレッドから入ってくるオンラインログの描画
        private void paintimage_online()
        {
            // ChartOnlinePainting stays true while new online segments are drawn.
            ChartOnlinePainting = true;
            ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            Graphics graph = null;
            // The base bitmap is put back into the picture box, removing any cursor overlay in
            // bmap2, before new segments are drawn onto it.
            pictureBox1.Image = bmap1;
            Pen pen = null;
            graph = Graphics.FromImage(picBox_Image());
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            try
            {
                // Nothing is drawn unless the current time falls inside the chart period;
                // otherwise only the refresh runs.
                if (chartinfor.NowIsInChartTime())
                {
                    DateTime time = DateTime.Now;

                    //指定したシリアル値がグラフ表示期間内の場合
                    //データn行目からn + 1行めを直線で結ぶ  →表示範囲外 → 何もしない
                    //n行目が表示範囲外  かつ  n + 1行目が表示範囲内 → n行目からグラフ表示範囲の最小値にかけて直線を引く
                    //n行目が表示範囲内 → n行目からn + 1行目にかけて直線を引く
                    int torow = (int)DateTimeCompare(DateTime.Now, readLogStartDate, 864000000000);

                    // torow, computed above by DateTimeCompare with one day's worth of ticks
                    // (864,000,000,000) between now and readLogStartDate, is used as the day index
                    // into the buffers and OldRowOfOnline.
                    for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
                    {
                        GraphChanelInfor graphchanelinfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[i];
                        if (graphchanelinfor.DisplayEnable &&
                            graphchanelinfor.DeviceSelected >= 0 && graphchanelinfor.ChanelSelected >= 0 &&
                            graphchanelinfor.DeviceSelected < MyGraphSystemInfor.MySystemParamater.DeviceConnect &&
                            graphchanelinfor.ChanelSelected < MyGraphSystemInfor.MySystemParamater.ChanelNoMax)
                        {
                            // The loop runs once per row added since the last draw; with
                            // OldRowOfOnline 5 and log_iLine 8 it runs three times, drawing 5→6
                            // and 6→7, and the third pass draws nothing because no row follows row
                            // 7 yet.
                            for (int conti = 0; conti < (log_iLine[torow] - OldRowOfOnline[torow, i]); conti++)
                            {
                                int col = graphchanelinfor.DeviceSelected * MyGraphSystemInfor.MySystemParamater.ChanelNoMax + graphchanelinfor.ChanelSelected + 1;
                                pen = new Pen(graphchanelinfor.GetRBGColor(), chartinfor.PenWidth);
                                int n;
                                // While this day's pointer is still at row 0 and a previous day
                                // exists, the previous day's last row is first joined to row 0
                                // using the same gap rule as paintimage.
                                if (OldRowOfOnline[torow, i] == 0 && torow > 0)
                                {
                                    n = OldRowOfOnline[torow, i];
                                    if (n == 0 && log_iLine[torow - 1] > 1 && IsNumeric(logdatabf[torow, col, n]) &&
                                        IsNumeric(logdatabf[torow - 1, col, log_iLine[torow - 1] - 2])
                                        && IsNumeric(logdatabf[torow - 1, col, log_iLine[torow - 1] - 1]) && !LogiLineTime[torow, n].Equals(DateTime.MinValue) &&
                                        !LogiLineTime[torow - 1, log_iLine[torow - 1] - 2].Equals(DateTime.MinValue) &&
                                        !LogiLineTime[torow - 1, log_iLine[torow - 1] - 1].Equals(DateTime.MinValue))
                                    {
                                        //一定時間止まったログをつなげないための処理
                                        //　つなげる条件は、一つ前の日付と、日付が変わった直後の差が時間と１ｓ

                                        long timeinterval0;  //一つ前の時間
                                        long timeinterval2;  //一つ前の時間

                                        timeinterval0 = LogiLineTime[torow - 1, log_iLine[torow - 1] - 1].Ticks - LogiLineTime[torow - 1, log_iLine[torow - 1] - 2].Ticks;
                                        timeinterval2 = LogiLineTime[torow, n].Ticks - LogiLineTime[torow - 1, log_iLine[torow - 1] - 1].Ticks;

                                        //　ここの条件に、タイムインターバル２　<= タイムインターバル０　＋　１Sの条件を加える

                                        if (timeinterval2 <= timeinterval0 + 10000000)
                                        {
                                            ChanelInfor chanelinfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphchanelinfor.DeviceSelected].ChanelInforList[graphchanelinfor.ChanelSelected];
                                            // Both x positions are tick offsets from the chart
                                            // start; the clamping below matches paintimage so
                                            // online and full redraws give the same lines.
                                            long beforedistance = LogiLineTime[torow - 1, log_iLine[torow - 1] - 1].Ticks - (chartinfor.GetStartDate()).Ticks;
                                            long nextdistance = LogiLineTime[torow, n].Ticks - chartinfor.GetStartDate().Ticks;
                                            int bx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, beforedistance));
                                            int nx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, nextdistance));
                                            int by = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[torow - 1, col, log_iLine[torow - 1] - 1]), pictureBox1.Height));
                                            int ny = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[torow, col, n]), pictureBox1.Height));
                                            if (nx >= bx && nx >= 0)
                                            {
                                                if (bx < 0)//前の時刻が範囲以下の位置にあるかのチェック
                                                {
                                                    bx = 0;
                                                }
                                                graph.DrawLine(pen, new Point(bx, by), new Point(nx, ny));
                                            }
                                        }

                                    }
                                }
                                // The pointer row n is joined to row n+1 only when row n+1 exists,
                                // i.e. n is below the last row index.
                                if (OldRowOfOnline[torow, i] >= 0 && OldRowOfOnline[torow, i] < log_iLine[torow] - 1)
                                {
                                    n = OldRowOfOnline[torow, i];
                                    if (IsNumeric(logdatabf[torow, col, n]) && IsNumeric(logdatabf[torow, col, n + 1]) &&
                                        !LogiLineTime[torow, n].Equals(DateTime.MinValue) && !LogiLineTime[torow, n + 1].Equals(DateTime.MinValue))
                                    {
                                        ChanelInfor chanelinfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphchanelinfor.DeviceSelected].ChanelInforList[graphchanelinfor.ChanelSelected];
                                        long beforedistance = LogiLineTime[torow, n].Ticks - chartinfor.GetStartDate().Ticks;
                                        long nextdistance = LogiLineTime[torow, n + 1].Ticks - chartinfor.GetStartDate().Ticks;
                                        int bx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, beforedistance));
                                        int nx = Convert.ToInt32(chartinfor.GetPenXAxisPoint(pictureBox1.Width, nextdistance));
                                        int by = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[torow, col, n]), pictureBox1.Height));
                                        int ny = Convert.ToInt32(graphchanelinfor.GetPenYValue(Convert.ToDouble(logdatabf[torow, col, n + 1]), pictureBox1.Height));
                                        if (nx >= bx && nx >= 0)//更新した時刻が範囲外でないかのチェック
                                        {
                                            if (bx < 0)//前の時刻が範囲以下の位置にあるかのチェック
                                            {
                                                bx = 0;
                                            }
                                            graph.DrawLine(pen, new Point(bx, by), new Point(nx, ny));
                                        }
                                    }
                                }
                                // The pointer advances only while a following row exists, so it
                                // stops at the last row and the next call resumes there once more
                                // rows arrive.
                                if (OldRowOfOnline[torow, i] < log_iLine[torow] - 1)
                                    OldRowOfOnline[torow, i]++;
                            }
                        }
                    }
                }
                picBox_Refresh();
            }
            finally
            {
                // bmap1 is updated to the image with the new segments, so later cursor clones
                // include them.
                bmap1 = (Bitmap)pictureBox1.Image;
                graph.Dispose();
                ChartOnlinePainting = false;
            }
            // The crosshair is drawn again on top if cursor display is on; paintimage_cursor draws
            // only when cursor_val is MouseMove.
            if (cursor_dis) paintimage_cursor();
            ChartOnlinePainting = false;
            return;
        }

        public void Zikupaint()
        {
            // Clears the picture box image to the background colour and draws the grid, erasing
            // any trace on that image, so paintimage draws the traces after calling it.
            ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            pictureBox1.Image = bmap1;
            Graphics graph = null;
            graph = Graphics.FromImage(picBox_Image());
            graph.SmoothingMode = Graph_chart.chartPen.SmoothingMode;
            float py = 0;
            float px = 0;
            try
            {
                Pen pen1 = new Pen(Color.FromArgb(chartinfor.XAxisGridColor));
                graph.Clear(Color.FromArgb(chartinfor.BackColor));
                // Horizontal grid lines are drawn at Height × i / YAxisGrids for i from 0 to
                // YAxisGrids, edges included; a height of 400 with 4 grids gives lines at y 0,
                // 100, 200, 300 and 400.
                if (chartinfor.YAxisDisplay)
                {
                    //目盛（横の線）
                    for (int i = 0; i <= chartinfor.YAxisGrids; i++)
                    {
                        px = ((pictureBox1.Height * i) / chartinfor.YAxisGrids);
                        py = px;
                        graph.DrawLine(pen1, 0, py, pictureBox1.Width, py);
                    }
                }
                if (chartinfor.XAxisDisplay)
                {
                    for (int i = 0; i <= chartinfor.XAxisGrids; i++)
                    {
                        // Vertical grid lines follow the same rule across the width; despite its
                        // name, px here is the x position of each line.
                        px = ((pictureBox1.Width * i) / chartinfor.XAxisGrids);
                        py = px;
                        graph.DrawLine(pen1, py, 0, py, pictureBox1.Height);
                    }
                }
                picBox_Refresh();
            }
            finally
            {
                graph.Dispose();
            }
        }



        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Passes the mouse position in picture-box pixels to the shared cursor handler.
            picture_MouseMove(e.X, e.Y);
        }
        private void picture_MouseMove(int X, int Y)
        {
            ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // A move at the same point after the crosshair was drawn (mode Val_2) only switches to
            // Val_3, so repeated events at one spot do not redraw.
            if (cursorX == X && cursorY == Y && cursor_val == CursorDispMode.Val_2)
            {
                cursor_val = CursorDispMode.Val_3;
            }
            else
            {
                if (cursor_dis)
                {
                    cursorX = X;
                    cursorY = Y;
                    cursor_val = CursorDispMode.MouseMove;
                    lblcurziku.Width = 70;
                    lblcurziku.Height = 45;
                    lblcurziku.BackColor = Color.FromArgb(chartinfor.BackColor);
                    lblcurziku.Text = "";
                    //2014/08/12    当日分だけ（m）ではなく、期間全体（k）の放散で日付・時刻を表示                  　
                    DateTime time;
                    // The time under the cursor is the start plus the chart span scaled by X /
                    // width; a 24-hour span 960 pixels wide puts X = 240 at six hours after the
                    // start.
                    long distance = chartinfor.GetChartTime();
                    distance = (cursorX * distance) / pictureBox1.Width;
                    time = new DateTime(distance + chartinfor.GetStartDate().Ticks);
                    lblcurziku.Text = MakeLongTimeAsString(time) + "\n" + MakeShortDateAsString(time);
                    lblcurziku.Visible = true;
                    GraphChanelInfor graphchanelinfor;
                    ChanelInfor chaneinfor;
                    // temp_Y is the cursor's fraction of the height from the top, and each
                    // channel's value is HighAxis minus that fraction of the axis range; High 100,
                    // Low 0 and a quarter of the way down give 75.
                    double temp_Y = cursorY;
                    temp_Y = (double)temp_Y / pictureBox1.Height;

                    for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
                    {
                        graphchanelinfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[i];
                        if (graphchanelinfor != null && graphchanelinfor.DisplayEnable &&
                            graphchanelinfor.DeviceSelected >= 0 && graphchanelinfor.ChanelSelected >= 0 &&
                            graphchanelinfor.DeviceSelected < MyGraphSystemInfor.MySystemParamater.DeviceConnect &&
                            graphchanelinfor.ChanelSelected < MyGraphSystemInfor.MySystemParamater.ChanelNoMax)
                        {
                            chaneinfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphchanelinfor.DeviceSelected].ChanelInforList[graphchanelinfor.ChanelSelected];
                            // Grid row i must correspond to graph channel i in
                            // GraphChanelInforList, as the same index is used for both.
                            if (i < DataGridView1.RowCount && !DataGridView1.Rows[i].IsNewRow)
                            {
                                DataGridView1[DGV_INDEX.CURSORS, i].Value = chaneinfor.MakeText(graphchanelinfor.HighAxis - temp_Y * (graphchanelinfor.HighAxis - graphchanelinfor.LowAxis));
                            }
                        }
                    }
                    //2014/08/26出力するデータ数が増えたので、レイアウトを右下から左上に変更
                    string st;
                    // If the selected graph channel is enabled and has a grid row, its cursor
                    // value and unit are put on a line above the time and date.
                    if (chartinfor.GraphChanelSelectedIndex >= 0 && chartinfor.GraphChanelSelectedIndex < DataGridView1.RowCount &&
                        MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[chartinfor.GraphChanelSelectedIndex].DisplayEnable)
                    {
                        st = DataGridView1[DGV_INDEX.CURSORS, chartinfor.GraphChanelSelectedIndex].Value.ToString();
                        st = st + " " + DataGridView1[DGV_INDEX.UNIT, chartinfor.GraphChanelSelectedIndex].Value.ToString();
                        lblcurziku.Text = st + "\n" + lblcurziku.Text;
                    }

                    // The label sits 5 pixels right of the cursor, or left of it when it would
                    // overflow the right edge; near the top it goes 20 pixels below the cursor,
                    // otherwise above it.
                    if (cursorX > (pictureBox1.Width - (lblcurziku.Width + 5)))
                    {
                        lblcurziku.Left = pictureBox1.Left + cursorX - (lblcurziku.Width + 5);
                    }
                    else
                    {
                        lblcurziku.Left = pictureBox1.Left + cursorX + 5;
                    }
                    if (cursorY < (lblcurziku.Height + 5))
                    {
                        lblcurziku.Top = pictureBox1.Top + cursorY + 20;
                    }
                    else
                    {
                        lblcurziku.Top = pictureBox1.Top + cursorY - (lblcurziku.Height + 5);
                    }
                    paintimage_cursor();
                }
            }
        }

        public void paintimage_cursor()
        {
            ChartInfor chartinfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // Draws only when the chart is shown and the mouse moved; switching to Val_2 makes
            // later calls skip until the next move.
            if (chart_dis && cursor_val == CursorDispMode.MouseMove)
            {
                cursor_val = CursorDispMode.Val_2;
                // The crosshair is drawn on a clone of bmap1 so the base chart is never marked;
                // the previous overlay is disposed unless it is the base bitmap itself.
                Image oldbmap2 = bmap2;
                bmap2 = (Bitmap)bmap1.Clone();
                pictureBox1.Image = bmap2;
                if (oldbmap2 != null && oldbmap2 != bmap1) oldbmap2.Dispose();
                Graphics graph = Graphics.FromImage(picBox_Image());
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                float p = 0;
                Pen pen1 = new Pen(Color.Black, 1);
                pen1.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                // The dash pattern repeats as dash 16, gap 4, dash 2, gap 6, in multiples of the
                // pen width.
                pen1.DashPattern = new float[] { 16.0F, 4.0F, 2.0F, 6.0F };
                try
                {
                    p = cursorX;
                    graph.DrawLine(pen1, p, 0, p, pictureBox1.Height);

                    // This line spans x from 0 to the control's height at the cursor's y; the line
                    // after it spans the full width at the same y.
                    graph.DrawLine(pen1, 0, cursorY, pictureBox1.Height, cursorY);
                    p = cursorY;
                    graph.DrawLine(pen1, 0, p, pictureBox1.Width, p);
                    picBox_Refresh();
                }
                finally
                {
                    // bmap2 keeps the image with the crosshair, which the next cursor draw
                    // replaces and disposes.
                    bmap2 = (Bitmap)pictureBox1.Image;
                    graph.Dispose();
                }
            }
        }

        /// <summary>
        /// 別スレッドのためイベント発生後に毎回のスレッド生成を避ける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerUpdateStick(object sender, ElapsedEventArgs e)
        {
            // flgTimerUpdateRunning is true while the handler runs and is cleared in finally even
            // if an exception escapes.
            try
            {
                {
                    flgTimerUpdateRunning = true;
                    #region グラフ更新
                    if (flgXMLFileSave)
                    {

                        flgXMLFileSave = false;
                    }
                    // A graph channel change only asks for both Y-axis labels to be redrawn.
                    if (flgGraphChanelChanged)
                    {
                        flgGraphChanelChanged = false;
                        flgLeftAxisLabelUpdate = true;
                        flgRightAxisLabelUpdate = true;
                    }
                    // A chart setting change asks for all axis labels and a chart redraw from the
                    // loaded data.
                    if (flgChartSettingChanged)
                    {
                        flgChartSettingChanged = false;
                        flgLeftAxisLabelUpdate = true;
                        flgRightAxisLabelUpdate = true;
                        flgXAxisLabelUpdate = true;
                        flgChartReLoad = true;
                    }
                    // A time setting change needs a file reload if the start day differs from the
                    // loaded start day or more days are wanted than are loaded; otherwise a redraw
                    // of the buffers is enough.
                    if (flgChartTimeSettingChanged)
                    {
                        flgChartTimeSettingChanged = false;
                        flgXAxisLabelUpdate = true;
                        int Timetemp = MyGraphSystemInfor.MySystemParamater.MyChartInfor.GetChartTimeAsDays();
                        DateTime loaddate = MyGraphSystemInfor.MySystemParamater.MyChartInfor.GetStartDate();
                        if (DateTimeCompare(loaddate, readLogStartDate, 864000000000) != 0 || Timetemp > Nichikan)  //表示している期間ではなくて読み込んでいる日付を参照するように変更
                        {
                            flgFileReload = true;
                        }
                        else
                        {
                            flgChartReLoad = true;
                        }
                    }
                    if (flgGraphDataChanged)
                    {
                        flgGraphDataChanged = false;
                        flgChartReLoad = true;
                        flgLeftAxisLabelUpdate = true;
                        flgRightAxisLabelUpdate = true;
                    }
                    // A pending file reload cancels the chart redraw request, since readlogdata
                    // raises flgChartReLoad itself when it finishes.
                    if (flgFileReload)
                    {
                        flgChartReLoad = false;
                    }


                    // In chart mode 0, once the current time passes 11/12 of the auto window
                    // ResetAutoTime is called; for a 12-hour window that is 11 hours after its
                    // start.
                    if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.ChartMode == 0)
                    {
                        {
                            long timedis = autoEndTime - autoStartTime;

                            long Second_tick = autoStartTime + timedis * 11 / 12;
                            Second_tick = Second_tick - System.DateTime.Now.Ticks;
                            if (Second_tick <= 0)
                            {
                                ResetAutoTime();
                            }
                        }
                    }
                    #endregion
                    #region 右側オートスクロール表示切り替え
                    // The countdown resets to 1000 / timer interval when it falls below -1; at a
                    // 100 ms interval it resets to 10 and counts down to -2, so the right axis
                    // changes every 12 ticks, about 1.2 s.
                    rightAxisAutoDisplayCnt--;
                    if (rightAxisAutoDisplayCnt < -1)
                    {
                        rightAxisAutoDisplayCnt = 1000 / Convert.ToInt32(timerUpdate.Interval);
                        if (MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count > 0)
                        {
                            int check = 0;
                            // The do-while steps to the next enabled graph channel, wrapping to 0
                            // at the end; once check exceeds the list count without finding one,
                            // the right axis is set to -1.
                            do
                            {
                                check++;
                                rightAxisAutoDisplay++;
                                if (rightAxisAutoDisplay >= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                                {
                                    rightAxisAutoDisplay = 0;
                                }
                                if (check > MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                                {
                                    rightAxisAutoDisplay = -1;
                                    break;
                                }
                            } while (!MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[rightAxisAutoDisplay].DisplayEnable);
                            flgRightAxisLabelUpdate = true;
                        }
                        else
                        {
                            rightAxisAutoDisplay = -1;
                            flgRightAxisLabelUpdate = true;
                        }
                    }
                    #endregion
                }
            }
            finally
            {
                flgTimerUpdateRunning = false;
            }
        }


        /// <summary>
        /// The short and long time formats come from the resource strings timeShortFormat and
        /// timeLongFormat.
        /// </summary>
        private string MakeShortTimeAsString(DateTime date)
        {
            return date.ToString(Properties.Resources.timeShortFormat);
        }

        private string MakeLongTimeAsString(DateTime date)
        {
            return date.ToString(Properties.Resources.timeLongFormat);
        }

        private string MakeShortDateAsString(DateTime date)
        {
            // The short date uses the current culture's short date pattern.
            return date.ToShortDateString();
        }

    }
}
