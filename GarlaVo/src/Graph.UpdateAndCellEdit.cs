/*
 * Refreshes the channel table and rebuilds the chart's axis labels on each timer tick, and handles
 * editing of the axis limit cells. timer1_Tick writes one grid row per entry of
 * GraphChanelInforList from live channel values and the maxMinData arrays. Then, unless
 * flgTimerUpdateRunning is set, it rebuilds the left, right and X axis label sets whose update
 * flags are raised and starts any requested repaint. A click on limit column 5 or 6 opens a Tenkey
 * dialog. Its result comes back through Tenkey_OnvalueChanged, which writes LowAxis or HighAxis
 * and raises the change and save flags. When DerectInput is set, the limit cells are typed into
 * directly and their keys are filtered instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarlaVo {
	/// <summary>
	/// グラフコントロール
	/// </summary>
	public partial class Graph : UserControl {
		#region イベント
		/// <summary>
		/// タイマー周期処理
		/// </summary>
		void timer1_Tick(object sender, EventArgs e) {
			// An exception anywhere in the tick is caught and written to the console, so one
			// failing row or label ends only this tick; later ticks run again.
			try {
				// チャンネル表示更新
				for (int r = 0; r < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; r++) {
					ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
					GraphChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[r];
					DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[chanelInfor.DeviceSelected];
					ChanelInfor chanel = deviceInfor.ChanelInforList[chanelInfor.ChanelSelected];
					// Every cell string starts empty, so a row with DisplayEnable off shows blank
					// value, minimum, maximum and average cells.
					string strVal = "";
					string strMinVal = "";
					string strMaxVal = "";
					string strVavVal = "";
					string strUnit = "";
					string strLowAxis = "";
					string strHighAxis = "";

					if (chanelInfor.DisplayEnable) { //表示を行う
						// In this mode the sampled value is shown, but it is blanked when the
						// system is offline, when the device is online but this channel is not, or
						// when NowIsInChartTime returns false.
						if (this.ValueUpdateCycle) { //表示サイクルごとに表示データを更新
							if (!MyGraphSystemInfor.Online || ((deviceInfor.GetOnline() && !chanel.GetOnline()) || !chartInfor.NowIsInChartTime())) { //オフライン

								strVal = "";
							} else {
								strVal = chanel.GetValueSampling();

							}
						}
						// maxMinData arrays are indexed [device, channel]; valueAxist marks which
						// pairs hold data, and each statistic array is null-checked on its own
						// before use.
						if (maxMinData.valueAxist != null) { //データが格納されている
							if (maxMinData.valueAxist[chanelInfor.DeviceSelected, chanelInfor.ChanelSelected]) {
								if (maxMinData.minValue != null && maxMinData.valueAxist != null) {
									strMinVal = chanel.MakeText(maxMinData.minValue[chanelInfor.DeviceSelected, chanelInfor.ChanelSelected]);
								}
								if (maxMinData.maxValue != null) {
									strMaxVal = chanel.MakeText(maxMinData.maxValue[chanelInfor.DeviceSelected, chanelInfor.ChanelSelected]);
								}
								if (maxMinData.averagevalue != null) {
									strVavVal = chanel.MakeText(maxMinData.averagevalue[chanelInfor.DeviceSelected, chanelInfor.ChanelSelected]);
								}
							}
						}
					} else {
						// Rows whose display is disabled also have their CURSORS cell cleared.
						DataGridView1[DGV_INDEX.CURSORS, r].Value = "";
					}
					// This check sits outside the DisplayEnable branch, so when ValueUpdateCycle
					// is false a row's value is filled from the buffer whenever system, device and
					// channel are all online.
					if (!this.ValueUpdateCycle) { //オンライン中はバッファのデータを使用する
						if (MyGraphSystemInfor.Online && deviceInfor.GetOnline() && chanel.GetOnline()) {
							strVal = chanel.GetValueToString();
						}
					}

					// Unit and axis limit text are written for every row, whatever its display
					// state.
					strUnit = chanel.Unit;
					strLowAxis = chanel.MakeText(chanelInfor.LowAxis);     //下限表示
					strHighAxis = chanel.MakeText(chanelInfor.HighAxis);      //上限表示

					DataGridView1[DGV_INDEX.VALUE, r].Value = strVal;
					DataGridView1[DGV_INDEX.MIN_VALUE, r].Value = strMinVal;
					DataGridView1[DGV_INDEX.MAX_VALUE, r].Value = strMaxVal;
					DataGridView1[DGV_INDEX.AVERAGE_VALUE, r].Value = strVavVal;
					DataGridView1[DGV_INDEX.LOW_LIMIT, r].Value = strLowAxis;
					DataGridView1[DGV_INDEX.HIGH_LIMIT, r].Value = strHighAxis;
					DataGridView1[DGV_INDEX.UNIT, r].Value = strUnit;


				}
				// The grid values above refresh on every tick; label rebuilding and repainting
				// below run only while flgTimerUpdateRunning is false.
				if (!this.flgTimerUpdateRunning) {

					int selectedIndex = 0;
					selectedIndex = MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex;
					// The selected index is clamped to the last row; with an empty list it becomes
					// -1, which skips the left axis rebuild.
					if (selectedIndex >= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count) {
						selectedIndex = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count - 1;
					}
					// 左軸グリッド表示更新
					if (flgLeftAxisLabelUpdate && selectedIndex >= 0) {
						// The flag is cleared first, so the labels are rebuilt once per request
						// rather than on every tick.
						flgLeftAxisLabelUpdate = false;
						//左軸単位更新
						GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[selectedIndex];
						ChanelInfor graphChanel = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelInforList[graphChanelInfor.ChanelSelected];
						labelLeftAxisUnit.Text = graphChanel.Unit;
						labelLeftAxisUnit.Size = TextRenderer.MeasureText(labelLeftAxisUnit.Text, labelLeftAxisUnit.Font);
						// The unit label is placed so its right edge sits 5 px left of the picture
						// box.
						labelLeftAxisUnit.Left = pictureBox1.Left - (labelLeftAxisUnit.Width + 5);
						ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor; //日時
						string str = "";    //表示文字列
											// 左軸グリッドラベルを削除
						if (labelLeftAxisGrids != null) {
							if (labelLeftAxisGrids.Count > 0) {
								do {
									Label label = labelLeftAxisGrids[0];
									labelLeftAxisGrids.RemoveAt(0);
									pictureBox1.Parent.Controls.Remove(label);
									label.Dispose();
								} while (labelLeftAxisGrids.Count > 0);
							}
						} else {
							labelLeftAxisGrids = new List<System.Windows.Forms.Label>();
						}
						// Step d = (HighAxis − LowAxis) / YAxisGrids; e.g. LowAxis 0, HighAxis 100
						// and 4 grids give d = 25 and labels 0, 25, 50, 75, 100, with the two ends
						// formatted straight from the stored limits.
						double d = Convert.ToDouble(graphChanelInfor.HighAxis) - Convert.ToDouble(graphChanelInfor.LowAxis);
						d /= chartInfor.YAxisGrids;
						for (int n = 0; n <= chartInfor.YAxisGrids; n++) {
							//上下限はそのまま使用する。

							Label labelGrid = new System.Windows.Forms.Label();
							labelGrid.AutoSize = false;
							labelGrid.Font = labelLeftAxisUnit.Font;
							labelGrid.TextAlign = ContentAlignment.MiddleRight;
							if (n == 0) { //ローレベル
								str = graphChanel.MakeText(graphChanelInfor.LowAxis);
							} else if (n == chartInfor.YAxisGrids) { //ハイレベル
								str = graphChanel.MakeText(graphChanelInfor.HighAxis);
							} else {
								str = graphChanel.MakeText(Convert.ToDouble(graphChanelInfor.LowAxis) + (n * d));
							}
							labelGrid.Text = str;

							Size size = TextRenderer.MeasureText(labelGrid.Text, labelGrid.Font);
							// Label n is centred on the grid line n/YAxisGrids up from the bottom
							// edge; e.g. height 200, 4 grids, n = 1 gives Top + 200 − 50 − half
							// the text height (integer division).
							labelGrid.Top = pictureBox1.Top + pictureBox1.Height - (n * pictureBox1.Height / chartInfor.YAxisGrids) - (size.Height / 2);

							labelGrid.Size = size;
							labelGrid.Left = pictureBox1.Left - (labelGrid.Width + 5);
							pictureBox1.Parent.Controls.Add(labelGrid);
							labelLeftAxisGrids.Add(labelGrid);
						}

						// w1 is the wider of the bottom and top labels and w3 the room between the
						// group box's left edge and the picture box; e.g. w1 60 and w3 50 shrinks
						// every label by 10 px and leaves a 1 px gap.
						int w1 = TextRenderer.MeasureText(labelLeftAxisGrids[0].Text, labelLeftAxisGrids[0].Font).Width;
						int w2 = TextRenderer.MeasureText(labelLeftAxisGrids[chartInfor.YAxisGrids].Text, labelLeftAxisGrids[chartInfor.YAxisGrids].Font).Width;
						if (w1 < w2) { w1 = w2; }
						int w3 = pictureBox1.Left - this.groupBoxMainGraph.Left - 2;
						if (w1 > w3) { //描画域がグラフ外にはみ出す場合
							foreach (System.Windows.Forms.Label label in labelLeftAxisGrids) {
								label.Width += w3 - w1;
								label.Left = pictureBox1.Left - (label.Width + 1); //隙間を1pixにする
							}
						}
						//グリッドが重なる場合に間引く
						int h1 = (labelLeftAxisGrids[0].Height + 1) * chartInfor.YAxisGrids;
						double r1 = h1;
						r1 /= pictureBox1.Height;
						if (r1 > 1) {
							int t = 0;
							while (r1 > 1) {
								t++;
								r1 -= 1;
							}
							for (int s = 0; s < chartInfor.YAxisGrids; s++) {
								if (s % (t + 1) > 0) {
									labelLeftAxisGrids[s].Visible = false;
								} else {
									labelLeftAxisGrids[s].Visible = true;
								}
							}
						}
					}
					// rightAxisAutoDisplay is clamped to the last row; a negative value, including
					// an empty list, takes the else branch, which clears the right axis.
					if (rightAxisAutoDisplay >= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count) { rightAxisAutoDisplay = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count - 1; }
					// 右軸グリッド表示更新
					if (rightAxisAutoDisplay >= 0) {
						if (flgRightAxisLabelUpdate) {
							flgRightAxisLabelUpdate = false;
							GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[rightAxisAutoDisplay];
							ChanelInfor graphChanel = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelInforList[graphChanelInfor.ChanelSelected];
							labelRightAxisUnit.Text = graphChanel.Unit;
							labelRightAxisUnit.Size = TextRenderer.MeasureText(labelRightAxisUnit.Text, labelRightAxisUnit.Font);

							ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor; //日時
							string str = "";    //表示文字列

							// 右軸グリッドラベルを削除
							if (labelRightAxisGrids != null) {
								if (labelRightAxisGrids.Count > 0) {
									do {
										Label label = labelRightAxisGrids[0];
										labelRightAxisGrids.RemoveAt(0);
										pictureBox1.Parent.Controls.Remove(label);
										label.Dispose();
									} while (labelRightAxisGrids.Count > 0);
								}
							} else {
								labelRightAxisGrids = new List<Label>();


							}
							double d = Convert.ToDouble(graphChanelInfor.HighAxis) - Convert.ToDouble(graphChanelInfor.LowAxis);
							d /= chartInfor.YAxisGrids;
							for (int n = 0; n <= chartInfor.YAxisGrids; n++) {
								//上下限はそのまま使用する。

								Label labelGrid = new System.Windows.Forms.Label();
								labelGrid.AutoSize = false;
								labelGrid.Font = labelRightAxisUnit.Font;
								labelGrid.TextAlign = ContentAlignment.MiddleRight;
								if (n == 0) { //ローレベル
									str = graphChanel.MakeText(graphChanelInfor.LowAxis);
								} else if (n == chartInfor.YAxisGrids) { //ハイレベル
									str = graphChanel.MakeText(graphChanelInfor.HighAxis);
								} else {
									str = graphChanel.MakeText(Convert.ToDouble(graphChanelInfor.LowAxis) + (n * d));
								}
								labelGrid.Text = str;


								Size size = TextRenderer.MeasureText(labelGrid.Text, labelGrid.Font);

								labelGrid.Size = size;
								// w is the wider of the rendered text for the longer (by
								// characters) of the high and low strings and for the high string.
								// If it exceeds the space to the group box's right edge less 10
								// px, the label is narrowed by the excess.
								string str1 = graphChanel.MakeText(graphChanelInfor.HighAxis);
								string str2 = graphChanel.MakeText(graphChanelInfor.LowAxis);
								if (str1.Length < str2.Length) { str1 = str2; }
								int w = Math.Max(TextRenderer.MeasureText(str1, labelGrid.Font).Width, TextRenderer.MeasureText(graphChanel.MakeText(graphChanelInfor.HighAxis), labelGrid.Font).Width);
								int w1 = (this.groupBoxMainGraph.Left + this.groupBoxMainGraph.Width) - (pictureBox1.Left + pictureBox1.Width) - 10;
								if (w > w1) {
									labelGrid.Width -= w - w1;
									w = w1;
								}
								// Left is chosen so that every label's right edge lands at the
								// picture's right edge + 5 + w, which right-aligns the column.
								labelGrid.Left = (pictureBox1.Left + pictureBox1.Width + 5) + w - labelGrid.Width;
								labelGrid.Top = (pictureBox1.Top + pictureBox1.Height) - (n * pictureBox1.Height / chartInfor.YAxisGrids) - (size.Height / 2);
								pictureBox1.Parent.Controls.Add(labelGrid);
								labelRightAxisGrids.Add(labelGrid);

							}
							int h1 = (labelRightAxisGrids[0].Height + 1) * chartInfor.YAxisGrids;
							double r1 = h1;
							r1 /= pictureBox1.Height;
							if (r1 > 1) {
								int t = 0;
								while (r1 > 1) {
									t++;
									r1 -= 1;
								}
								for (int s = 0; s < chartInfor.YAxisGrids; s++) {
									if (s % (t + 1) > 0) {
										labelRightAxisGrids[s].Visible = false;
									} else {
										labelRightAxisGrids[s].Visible = true;
									}
								}
							}
							//単位表示の右端位置をそろえる
							labelRightAxisUnit.Left = labelRightAxisGrids[0].Left + (labelRightAxisGrids[0].Width - labelRightAxisUnit.Width);

						}
					} else {
						flgRightAxisLabelUpdate=false;
						labelRightAxisUnit.Text = "";
						if (labelRightAxisGrids != null && labelRightAxisGrids.Count > 0) {
							do {
								Label label = labelRightAxisGrids[0];
								labelRightAxisGrids.RemoveAt(0);
								pictureBox1.Parent.Controls.Remove(label);
								label.Dispose();
							} while (labelRightAxisGrids.Count > 0);
						}
					}
					// X軸グリッド表示更新
					if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex >= 0) {
						if (flgXAxisLabelUpdate) {
							flgXAxisLabelUpdate = false;
							ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor; //日時
							double doubleAdd = 0; //表示時刻追加
							// The chart span in ticks; after division by XAxisGrids below, it
							// becomes the time step between labels.
							long lngStart = chartInfor.GetStartDate().Ticks;
							long lngEnd = chartInfor.GetEndDate().Ticks;
							doubleAdd = lngEnd - lngStart;
							// This unit text is a default; the label loop below overwrites it
							// according to the chart mode.
							if (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE) {
								labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelDay;
								labelHoursModeOfDay.Text = "";
							} else if (chartInfor.ChartMode == ChartInfor.CHART_MODE.HOURS_MODE) {
								labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelHours;
								labelHoursModeOfDay.Text = "";
							} else {
								labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelHours;
								labelHoursModeOfDay.Text = "";
							}

							// X軸グリッドラベルを削除
							if (labelXAxisGrids != null) {
								if (labelXAxisGrids.Count > 0) {
									do {
										Label label = labelXAxisGrids[0];
										labelXAxisGrids.RemoveAt(0);
										pictureBox1.Parent.Controls.Remove(label);
										label.Dispose();
									} while (labelXAxisGrids.Count > 0);
								}
							} else {
								labelXAxisGrids = new List<CustomUI.RotationLabel>();
							}
							//表示文字数の最も多いもののサイズを求めて最大幅とする


							doubleAdd /= chartInfor.XAxisGrids;
							// meiliStr keeps the longest label text by character count; it drives
							// both horizontal centring and thinning.
							string meiliStr = "";
							for (int r = 0; r <= chartInfor.XAxisGrids; r++) {
								GarlaVo.CustomUI.RotationLabel xAxis = new CustomUI.RotationLabel();
								xAxis.Font = labelXAxisUnit.Font;
								xAxis.AutoSize = false;
								xAxis.Font = labelXAxisUnit.Font;
								xAxis.Top = labelXAxisUnit.Top;
								xAxis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
								DateTime tm;
								if (r == 0) {//先頭
									// The first label also puts the start date into
									// labelHoursModeOfDay.
									tm = new DateTime(lngStart);
									labelHoursModeOfDay.Text = tm.ToShortDateString();
								} else if (r == chartInfor.XAxisGrids) {//終端
									tm = new DateTime(lngEnd);

								} else {
									// Interior labels fall at start + r × step, truncated to whole
									// ticks by the cast.
									tm = new DateTime(lngStart + ((long)(r * doubleAdd)));

								}
								if (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE) { //週間
									// 864000000000 ticks is one day (10,000,000 ticks per second ×
									// 86,400 s). When the span has exactly one day per grid, e.g.
									// 7 days over 7 grids, only the day of month is shown;
									// otherwise the time is shown with the day on a second line.
									long day = (lngEnd - lngStart) / ((long)864000000000);
									if (day == chartInfor.XAxisGrids) {
										xAxis.Text = tm.Day.ToString();
										if (meiliStr.Length < xAxis.Text.Length) { meiliStr = xAxis.Text; }
										labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelDay;

									} else {
										xAxis.Text = this.MakeShortTimeAsString(tm);
										if (meiliStr.Length < xAxis.Text.Length) { meiliStr = xAxis.Text; }
										xAxis.Text = xAxis.Text + "\n" + tm.Day.ToString();
										labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelXLabelFormat + "\n" + GarlaVo.Properties.Resources.uiTxtLabelDay;
									}
								} else if (chartInfor.ChartMode == ChartInfor.CHART_MODE.HOURS_MODE) { //２４ｈ
									xAxis.Text = this.MakeShortTimeAsString(tm);
									if (meiliStr.Length < xAxis.Text.Length) { meiliStr = xAxis.Text; }
									labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelXLabelFormat;
								} else { //ユーザー指定より判定	
									xAxis.Text = this.MakeShortTimeAsString(tm);
									if (meiliStr.Length < xAxis.Text.Length) { meiliStr = xAxis.Text; }
									labelXAxisUnit.Text = GarlaVo.Properties.Resources.uiTxtLabelXLabelFormat;
								}
								Size size = TextRenderer.MeasureText(xAxis.Text, xAxis.Font);
								size.Width += 1; //間隔を1pixで
								xAxis.Size = size;
								// Each label starts at grid line r less half the width of the
								// longest text; e.g. width 600, 6 grids, r = 2 gives picture left
								// + 200 − half that width.
								xAxis.Left = (pictureBox1.Left + pictureBox1.Width * r / chartInfor.XAxisGrids) - (TextRenderer.MeasureText(meiliStr, xAxis.Font).Width / 2);
								pictureBox1.Parent.Controls.Add(xAxis);
								labelXAxisGrids.Add(xAxis);
							}
							// The date text is placed just below the first X label.
							labelHoursModeOfDay.Left = labelXAxisGrids[0].Left;
							labelHoursModeOfDay.Top = labelXAxisGrids[0].Top + labelXAxisGrids[0].Height;
							//間引き
							int w0 = TextRenderer.MeasureText(meiliStr, labelXAxisGrids[0].Font).Width;
							w0 = (w0 + 1) * chartInfor.XAxisGrids;
							double r1 = w0;
							r1 /= pictureBox1.Width;
							if (r1 > 1) {
								int t = 0;
								while (r1 > 1) {
									t++;
									r1 -= 1;
								}
								for (int s = 0; s < labelXAxisGrids.Count; s++) {
									if (s % (t + 1) > 0) {
										labelXAxisGrids[s].Visible = false;
									} else {
										labelXAxisGrids[s].Visible = true;
									}
								}
							}
							//X軸ラベルを前面に表示する
							foreach (System.Windows.Forms.Label label in labelXAxisGrids) {
								// Labels are brought to the front so they are not covered by other
								// controls in the same parent.
								label.BringToFront();
							}
							labelXAxisUnit.BringToFront();
						}
					} else {
						labelXAxisUnit.Text = "";
						labelHoursModeOfDay.Text = "";
						if (labelXAxisGrids != null && labelXAxisGrids.Count > 0) {
							do {
								Label label = labelXAxisGrids[0];
								labelXAxisGrids.RemoveAt(0);
								pictureBox1.Parent.Controls.Remove(label);
								label.Dispose();
							} while (labelXAxisGrids.Count > 0);
						}
					}
					//再描画
					if (flgChartReLoad && !flgPaintimageRunning) {
						if (chart_dis) {
							flgChartReLoad = false; //開始アドレスからまとめて読込の契機とする。
							paintimage();
						}

						//マウスカーソル位置に値を表示
						picture_MouseMove(cursorX, cursorY);
					}

					//オンライン中に画像描画
					if (flgOnlinePaintChart && !ChartOnlinePainting) {
						paintimage_online();
						// The flag is cleared after paintimage_online returns, so a request is
						// handled once per tick at most.
						flgOnlinePaintChart = false;
					}
				}

			} catch (Exception ex) {
				Console.WriteLine("timer1_Tick: " + ex.ToString());
			}
		}
		/// <summary>
		/// データグリッド編集終了
		/// </summary>
		private void DataGridView1_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
			// A mouse-up on a column 0 cell commits its edit at once instead of waiting for the
			// cell to lose focus.
			if (e.ColumnIndex == 0 && e.RowIndex > -1) {
				this.DataGridView1.EndEdit();
			}
		}

		/// <summary>
		/// セルコンテンツクリックイベント
		/// </summary>
		private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			DataGridView dataGridView = (DataGridView)sender;
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0) {
				int rowIndex = e.RowIndex;
				int chanelCount = this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count;
			}
		}
		/// <summary>
		/// グリッドクリックイベント
		/// </summary>
		private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
			DataGridView dataGridView = (DataGridView)sender;
			//左限、右限表示
			if (e.ColumnIndex == 5 || e.ColumnIndex == 6) { //左限表示
				if (!DerectInput && e.RowIndex >= 0 && !dataGridView.Rows[e.RowIndex].IsNewRow) {
					GarlaVo.TenKey.TenKeyDataInfor dataInfor = new GarlaVo.TenKey.TenKeyDataInfor();

					GraphChanelInfor graphChanelInfor = this.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex]; //表示チャンネル			
					ChanelInfor chanelInfor = this.MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelInforList[graphChanelInfor.ChanelSelected];
					dataInfor.DecimalPoint = chanelInfor.DecimalPoint;
					dataInfor.Unit = chanelInfor.Unit;
					double l, h;
					// The outer bounds l and h come from the custom limits, the channel's limits,
					// or the graph channel's axis limits, depending on GraphLimitMode.
					switch (this.GraphLimitMode) {
						case LimitMode.Custom:
							l = this.LowCustomLimit;
							h = this.HighCustomLimit;
							break;
						case LimitMode.FollowChanel:
							l = chanelInfor.LowLimit;
							h = chanelInfor.HighLimit;
							break;
						default:
							l = graphChanelInfor.LowAxisLimit;
							h = graphChanelInfor.HighAxisLimit;
							break;

					}
					// The low column is bounded by l and by HighAxis shifted by MakeValue(−1); the
					// high column mirrors this with LowAxis shifted by MakeValue(1) and with h.
					if (e.ColumnIndex == 5) {
						dataInfor.CurrentValue = graphChanelInfor.LowAxis;
						dataInfor.LowLimit = l;
						dataInfor.HighLimit = graphChanelInfor.HighAxis + chanelInfor.MakeValue(-1);
					} else {
						dataInfor.CurrentValue = graphChanelInfor.HighAxis;
						dataInfor.LowLimit = graphChanelInfor.LowAxis + chanelInfor.MakeValue(1);
						dataInfor.HighLimit = h;
					}
					// Row and column travel through the dialog in Tag1 and Tag2 so the result
					// handler knows which limit to write.
					dataInfor.Tag1 = e.RowIndex;
					dataInfor.Tag2 = e.ColumnIndex;

					GarlaVo.Tenkey ts = new GarlaVo.Tenkey(this, dataInfor);
					if (this.Icon != null) { ts.Icon = this.Icon; }
					ts.BackColor = this.BackColor;
					ts.SettingChanged += new GarlaVo.Tenkey.SettingEventHandler(this.Tenkey_OnvalueChanged);
					// The dialog is modal, and its SettingChanged event calls
					// Tenkey_OnvalueChanged before ShowDialog returns.
					ts.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Tenkey制御イベント
		/// </summary>
		void Tenkey_OnvalueChanged(object sender, GarlaVo.TenKey.SettingChangeEventArgs e) {
			//Tagを見て確定値を上下限値に入力する。
			if (e.ResultOk) {
				// Tag2 5 writes LowAxis and 6 writes HighAxis; both flags are raised on any
				// confirmed result, so other code sees the data as changed and due for saving.
				GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.dataInfor.Tag1];
				if (e.dataInfor.Tag2 == 5) {
					graphChanelInfor.LowAxis = e.dataInfor.NewValue;
				} else if (e.dataInfor.Tag2 == 6) {
					graphChanelInfor.HighAxis = e.dataInfor.NewValue;
				}
				this.flgGraphDataChanged = true;
				this.flgXMLFileSave = true;
			}
		}

		/// <summary>
		///数値入力
		/// </summary>
		private void DataGridView1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e) {
			if (e.Control is System.Windows.Forms.DataGridViewTextBoxEditingControl) {
				DataGridView dataGridView = (DataGridView)sender;
				DataGridViewTextBoxEditingControl tB = (DataGridViewTextBoxEditingControl)e.Control;
				// The handler is removed first because the grid can reuse the editing control
				// across cells. Without this, handlers would pile up, and columns other than 5 and
				// 6 would keep filtering keys.
				tB.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
				if (dataGridView.CurrentCell.OwningColumn.Index == 5 || dataGridView.CurrentCell.OwningColumn.Index == 6) {//上下限
					if (this.DerectInput) { //直接入力
						tB.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
					}
				}
			}
		}

		/// <summary>
		/// 数値のみ入力
		/// </summary>
		/// <param name="sender"></param>
		private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			// '.', '-', Enter and Backspace pass through. Any other character passes only if
			// int.TryParse accepts it as a single character, that is, a digit; the rest is dropped
			// by setting Handled.
			if (e.KeyChar != '.' &&
				e.KeyChar != '\r' &&
				e.KeyChar != '\b' && e.KeyChar != '-') { //数値と'.'，'-'，enter，Backspace以外の場合
				int n;
				if (!int.TryParse(e.KeyChar.ToString(), out n)) {
					e.Handled = true; //文字をキャンセル
				}
			}
		}

		/// <summary>
		/// コンボボックスはセルに移動すると自動で入力モードになる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e) {
			DataGridView dataGridView = (DataGridView)sender;
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3) {
				if (dataGridView.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) {
					// Sending F4 to the focused control opens a combo box's drop-down as soon as
					// column 2 or 3 is entered.
					System.Windows.Forms.SendKeys.Send("{F4}");
				}
			}
		}
		#endregion イベント
	}
}
