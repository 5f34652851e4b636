/*
 * Stores chart display settings and turns them into a time window and pixel positions. ChartMode
 * is used as an index into the StartTimes and EndTimes tick arrays. GetStartDate and GetEndDate
 * read the selected slot differently for each mode. GetChartTime, the pen methods and the day
 * counts are all derived from those two dates. Sampling is kept as a count plus a minute or second
 * unit, which GetSampleTime converts to seconds. Colours are held as ARGB integers and times as
 * ticks.
 */
using System;
using System.Drawing;

namespace GarlaVo
{
    /// <summary>
    /// グラフの表示情報を保持するクラス
    /// 使ってない項目が多い
    /// </summary>
    [Serializable]
        public class ChartInfor
        {

            /// <summary>
            /// The numeric values match the integer codes used by GetSampleMode and SetSampleMode.
            /// </summary>
            public enum sampleMode
            {
                Minute = 0,
                Second = 1
            }
            /// <summary>
            /// Mode numbers double as indexes into StartTimes and EndTimes, which the constructor
            /// sizes to three slots, matching MAX_MODE_NUMBER.
            /// </summary>
            public static class CHART_MODE
            {

                public const int AUTO_MODE = 0;
                public const int HOURS_MODE = 1;
                public const int DAY_MODE = 2;
                public const int MAX_MODE_NUMBER = 3;

            }
            public ChartInfor()
            {
                DateTime dtNow = DateTime.Now;
                // Midnight of today, used as the base for the default windows and SelectedDay.
                DateTime date = new DateTime(dtNow.Year, DateTime.Now.Month, DateTime.Now.Day);
                SampleMode = sampleMode.Minute;
                SampleTimeMin = 1;
                SampleTimeMax = 60;

                SampleTime = SampleTimeMin;

                BackColor = Color.White.ToArgb();
                XAxisGridColor = Pens.Silver.Color.ToArgb();
                YAxisGridColor = XAxisGridColor;
                ChartMode = CHART_MODE.AUTO_MODE;

                // The AUTO_MODE slot stays 0 in both arrays; only the hours and day slots get
                // defaults below.
                StartTimes = new long[3] { 0, 0, 0 };
                EndTimes = new long[3] { 0, 0, 0 };
                SelectedDay = date.Ticks;

                //選択日付と時刻の初期値をセットする。
                StartTimes[CHART_MODE.HOURS_MODE] = date.Ticks;
                // The hours slot defaults to midnight to midnight. GetStartDate and GetEndDate
                // later use only its time of day, combined with SelectedDay.
                EndTimes[CHART_MODE.HOURS_MODE] = date.Ticks + TimeSpan.TicksPerDay;

                StartTimes[CHART_MODE.DAY_MODE] = date.Ticks;
                // The day slot spans seven days from today's midnight; GetEndDate adds one more
                // day to the stored end.
                EndTimes[CHART_MODE.DAY_MODE] = date.Ticks + TimeSpan.TicksPerDay * 7;

                AutoModeAsPeriod = TimeSpan.TicksPerHour;
                CursorsVisible = true;
                XAxisMaxGrids = 48;
                YAxisMaxGrids = 22;
                PenWidth = 1;
                XAxisDisplay = true;
                YAxisDisplay = true;
                // ChartMode was just set to AUTO_MODE, so this sets 12 grids here.
                if( ChartMode == CHART_MODE.DAY_MODE )
                {
                    XAxisGrids = 7;
                }
                else
                {
                    XAxisGrids = 12;
                }
                YAxisGrids = 10;
                GraphChanelMax = 95;
            }

            //サンプリング表示の時間
            public sampleMode SampleMode { get; set; }

            public int SampleTimeMin { get; set; }
            public int SampleTimeMax { get; set; }

            public int SampleTime { get; set; }

            //グラフの表示色 背景色はコードの変更量を減らすためChartBackColorに変えない
            public int BackColor { get; set; } //Color値を格納

            //X軸の補助線（グリッド）の色
            public int XAxisGridColor { get; set; }//Color値を格納

            //Y軸の補助線（グリッド）の色
            public int YAxisGridColor { get; set; }//Color値を格納

            //表示するグラフの種類、時間レンジ、７日レンジ・・・
            public int ChartMode { get; set; }

            //開始時刻の保持、ユーザ設定値
            public long[] StartTimes { get; set; }
            //終了時刻の保持
            public long[] EndTimes { get; set; }

            /// <summary>
            /// Defaults to one hour, in ticks.
            /// </summary>
            public long AutoModeAsPeriod { get; set; }
            /// <summary>
            /// Ticks of a date whose year, month and day fix the calendar day of the hours-mode
            /// window.
            /// </summary>
            public long SelectedDay { get; set; }
            public int PenWidth { get; set; }

            //X軸Y軸の分割数
            public int XAxisGrids { get; set; }
            public int YAxisGrids { get; set; }

            //目盛りおよび数値表示を行うか
            public bool XAxisDisplay { get; set; }
            public bool YAxisDisplay { get; set; }

            //カーソル表示を行うか
            public bool CursorsVisible { get; set; }

            public int GraphChanelSelectedIndex { get; set; }

            public byte XAxisMaxGrids { get; set; }
            public byte YAxisMaxGrids { get; set; }

            public int GraphChanelMax { get; set; }



            //ペンの本数を取得
            public long GetPenCount()
            {
                long pencount;
                // Counts whole sample slots in the window. A 24-hour window with 1-minute sampling
                // gives 86400 / 60 = 1440. Integer division drops any partial last slot, and a
                // zero-length window gives 0.
                pencount = GetChartTime() / (TimeSpan.TicksPerSecond * GetSampleTime());

                return pencount;
            }
            //ペン本数に対応するペンの幅を返す
            public double GetPenLength(int chartLength)
            {
                // Gives the pixel width of one sample. With chartLength 1440 and the 24-hour,
                // 1-minute window, each sample gets 1 pixel.
                double penLength = TimeSpan.TicksPerSecond * GetSampleTime();
                penLength *= chartLength;
                penLength /= GetChartTime();
                return penLength;
            }
            //ペンのX軸上の位置を返す
            public double GetPenXAxisPoint(int chartLength, long time)
            {
                // Scales a tick count by chartLength over the window length; a time equal to half
                // the window maps to chartLength / 2.
                double penXAxisPoint = time;
                penXAxisPoint *= chartLength;
                penXAxisPoint /= GetChartTime();
                return penXAxisPoint;
            }
            //開始時刻から終了時刻までの間隔をTimeSpan.Ticksの数で取得
            public long GetChartTime()
            {
                DateTime dtEnd = GetEndDate();
                DateTime dtStart = GetStartDate();

                return (dtEnd.Ticks - dtStart.Ticks);
            }

            //開始時刻から終了時刻までの間隔を日数で取得 1も加算
            public int GetChartTimeAsDays()
            {
                long cdif;

                // Counts midnights crossed between start and end. Modes other than DAY_MODE (the
                // literal 2) add 1. Hours 17:00 to 16:59 the next day gives 1 + 1 = 2. The default
                // day window ends 8 days after its start, which gives 8.
                cdif = DateTimeCompare(GetEndDate(), GetStartDate(), TimeSpan.TicksPerDay);
                if (ChartMode != 2)
                {
                    cdif += 1;
                }
                return (int)(cdif);
            }
            /*開始時刻を含む１日扱いにする
             * 開始時刻が17:00で終了時刻16:59で
             */
            public int GetChartTimeToNowAsDays()
            {
                DateTime now = DateTime.Now;
                int cdif;

                // Counts days from the start day to today, inclusive, so a start today gives 1. A
                // start tomorrow gives 0, and a start two days ahead gives -1, which is raised to
                // 0.
                cdif = (int)DateTimeCompare(now, GetStartDate(), TimeSpan.TicksPerDay) + 1;

                if (cdif < 0) cdif = 0;

                return cdif;
            }

            //表示開始時刻と表示終了時刻により グラフ表示期間中かを判定する
            //表示モード(チャートモード)には関係ない
            public bool NowIsInChartTime()
            {
                DateTime now = DateTime.Now;

                // Both ends are inclusive; the overload below checks a caller-supplied time
                // instead of the clock.
                if (DateTime.Compare(now, GetStartDate()) >= 0 && DateTime.Compare(now, GetEndDate()) <= 0)
                {
                    return true;
                }
                return false;
            }
            public bool NowIsInChartTime(DateTime nowDate)
            {

                if (DateTime.Compare(nowDate, GetStartDate()) >= 0 && DateTime.Compare(nowDate, GetEndDate()) <= 0)
                {
                    return true;
                }
                return false;
            }
            //Main画面での表示に使用
            public DateTime GetStartDate()
            {
                DateTime DateStart;

                // Hours mode takes the calendar day from SelectedDay and only hour, minute and
                // second from StartTimes, so the window follows the selected day. Other modes use
                // the stored ticks as they are.
                if (ChartMode == CHART_MODE.HOURS_MODE)
                {
                    DateTime selectDate = new DateTime(SelectedDay);
                    DateTime startTime = new DateTime(StartTimes[ChartMode]);
                    DateStart = new DateTime(selectDate.Year, selectDate.Month, selectDate.Day, startTime.Hour, startTime.Minute, startTime.Second);

                }
                else
                {
                    DateStart = new DateTime(StartTimes[ChartMode]);
                }
                return DateStart;

            }
            //Main画面での表示に使用
            public DateTime GetEndDate()
            {

                if (ChartMode == CHART_MODE.HOURS_MODE)
                {
                    DateTime selectDate = new DateTime(SelectedDay);
                    DateTime endTime = new DateTime(EndTimes[ChartMode]);
                    DateTime DateEnd = new DateTime(selectDate.Year, selectDate.Month, selectDate.Day, endTime.Hour, endTime.Minute, endTime.Second);
                    // An end at or before the start means the window crosses midnight, so the end
                    // moves one day on. Start 17:00 and end 16:59 gives 16:59 the next day, and
                    // equal times give a full 24 hours.
                    if (DateTime.Compare(GetStartDate(), DateEnd) >= 0)
                    {
                        DateEnd = DateEnd.AddDays(1.0f);
                    }

                    return DateEnd;

                }
                else if (ChartMode == CHART_MODE.DAY_MODE)
                {
                    // Day mode counts the stored end date as a whole day, so the window closes one
                    // day after it.
                    DateTime DateEnd = new DateTime(EndTimes[ChartMode] + TimeSpan.TicksPerDay);
                    return DateEnd;

                }
                // Auto mode uses the stored end ticks unchanged.
                return new DateTime(EndTimes[ChartMode]);

            }
            public int GetSampleTime()
            {
                int time;
                // Returns seconds: SampleTime 5 gives 300 in Minute mode and 5 in Second mode.
                // Results below 1 are raised to 1, so the pen methods never divide by zero.
                if (SampleMode == sampleMode.Second)
                    time = SampleTime;
                else
                    time = SampleTime * 60;
                if (time < 1) time = 1;

                return time;

            }

            private long DateTimeCompare(DateTime t1, DateTime t2, long offset)
            {
                long t1ticks = t1.Ticks;
                long t2ticks = t2.Ticks;
                // Truncates both times to a multiple of offset (midnight when offset is one day)
                // before subtracting. The result therefore counts boundaries crossed, not elapsed
                // time: 23:59 to 00:01 the next day gives 1.
                t1ticks -= t1ticks % offset;
                t2ticks -= t2ticks % offset;

                return (t1ticks - t2ticks) / offset;
            }
            public int GetSampleMode()
            {
                if (SampleMode == sampleMode.Second)
                    return 1;
                else
                    return 0;
            }
            public void SetSampleMode(int val)
            {
                // Any value other than 1 selects Minute.
                if (val == 1)
                {
                    SampleMode = sampleMode.Second;
                }
                else
                {
                    SampleMode = sampleMode.Minute;
                }
            }



        }
}
