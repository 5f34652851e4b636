/*
 * Exchanges data with a connected board through the shared TaskMgr. ReadDT and WriteDT pick
 * protocol codes from _task.OCK.Protocol and all go through SendDT, which holds one lock, reopens
 * the port when ComPortOpen is false, clears the buffers and calls PCB1Com.RWcomm. OneItemRead and
 * OneItemWrite build an item code from Com_Kmk and call these through _task.Sendcomm. They
 * classify the reply with ComErrMk and store parsed fields in _task.DataRD under keys from
 * Common.GetDicKey. Clearing ComPortOpen in CommErrorShow is what makes the next SendDT reopen the
 * port. OptionChk and ConnectChk build on the item reads and return 0, 1 or 2.
 */
using System;
using System.Windows.Forms;
using System.Media;
using Microsoft.VisualBasic;

namespace DRANEVO
{
    public class ComCheck
    {
        /// <summary>
        /// Shared state: the port object, status flags and the data dictionaries that the reads
        /// fill.
        /// </summary>
        TaskMgr _task;
        /// <summary>
        /// Per-instance lock so that only one SendDT exchange on this object uses PCB1Com at a
        /// time.
        /// </summary>
        object _lock;

        public ComCheck(TaskMgr task)
        {
            this._task     = task;
            _lock          = new object();
        }

        /// <summary>
        /// 通信エラーチェック
        /// 通信ライン異常のときメッセージ表示し
        /// 復活するまで画面で待っている
        /// </summary>
        /// <returns>true:エラー有 false:エラー無し</returns>
        public bool CommErrorShow()
        {
            // The result depends on the error number currently held by the Microsoft.VisualBasic
            // Err object; no exception is passed in.
            bool ans = false;

            if ((Information.Err().Number == 8018) ||
                (Information.Err().Number == 8021) ||
                (Information.Err().Number == 5))
            {
                SystemSounds.Beep.Play();

                //ComPortOpen == trueならComPortOpen=falseにする
                if (_task.ComPortOpen)
                {
                    _task.ComPortOpen = false;
                    string sMsg1 = String.Format("{0}\n{1}",
                                           Properties.Resources.msg005,
                                           Properties.Resources.msg007);
                    string sMsg2 = Properties.Resources.msg000;
                    MessageBox.Show(sMsg1,
                                    sMsg2,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }
                ans = true;
            }
            #region 通信ライン復帰確認処理
            else if (Information.Err().Number == 0)
            {
                // With no recorded error, the port is probed only if it is believed open. Either a
                // false result from PortOpen or an exception marks it closed and shows the same
                // message. When the port is already marked closed, the method returns false
                // without probing.
                if (_task.ComPortOpen)
                {
                    try
                    {
                        bool rc = _task.PCB1Com.PortOpen();
                        if (!rc)
                        {
                            _task.ComPortOpen = false;
                            string sMsg1 = String.Format("{0}\n{1}",
                                       Properties.Resources.msg005,
                                       Properties.Resources.msg007);
                            string sMsg2 = Properties.Resources.msg000;
                            MessageBox.Show(sMsg1,
                                            sMsg2,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);

                            ans = true;
                        }
                    }
                    catch
                    {
                        _task.ComPortOpen = false;
                        string sMsg1 = String.Format("{0}\n{1}",
                                           Properties.Resources.msg005,
                                           Properties.Resources.msg007);
                        string sMsg2 = Properties.Resources.msg000;
                        MessageBox.Show(sMsg1,
                                        sMsg2,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                        ans = true;
                    }
                }
            }
            #endregion

            return ans;
        }

        /// <summary>
        /// Single-item read using ReadCode and the protocol's default Datanum, with no byte count.
        /// </summary>
        public string ReadDT(string szAddr, string szItem, short sRetry = 2)
        {
            return SendDT(szAddr, 
                _task.OCK.Protocol.SubCode, 
                _task.OCK.Protocol.ReadCode, 
                szItem, 
                string.Empty, 
                sRetry, 
                _task.OCK.Protocol.Datanum, 
                "");
        }

        /// <summary>
        /// Block read using BlkReadCode; szDataNo is the caller's hex count string, for example
        /// "0003".
        /// </summary>
        public string ReadDT(string szAddr, string szItem, string szDataNo, short sRetry = 2)
        {
            return SendDT(szAddr, 
                _task.OCK.Protocol.SubCode, 
                _task.OCK.Protocol.BlkReadCode, 
                szItem, 
                string.Empty, 
                sRetry, 
                szDataNo,
                "");
        }

        /// <summary>
        /// Single-item write with the protocol's default Datanum.
        /// </summary>
        public string WriteDT(string szAddr, string szItem, string szData, short sRetry = 2)
        {
            return SendDT(szAddr, 
                _task.OCK.Protocol.SubCode, 
                _task.OCK.Protocol.WriteCode, 
                szItem, 
                szData, 
                sRetry, 
                _task.OCK.Protocol.Datanum, 
                "");
        }

        /// <summary>
        /// Block write; both the data count and the byte count come from the caller, and the
        /// default retry is 3 rather than 2.
        /// </summary>
        public string WriteDT(string szAddr, string szItem, string szData, string szDataNo, string szByteNo, short sRetry = 3)
        {
            return SendDT(szAddr, 
                _task.OCK.Protocol.SubCode, 
                _task.OCK.Protocol.BlkWriteCode,
                szItem,
                szData,
                sRetry,
                szDataNo,
                szByteNo);
        }

        /// <summary>
        /// Returns an empty string when the task is not live, when reopening the port fails, or
        /// when RWcomm throws. Callers hand that empty string to ComErrMk like any other reply.
        /// </summary>
        private string SendDT(string szAddr, string szSub, string szCmd, string szItem,
                              string szData = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
        {
            lock (_lock)
            {
                if (!_task.Live)
                {
                    return string.Empty;
                }

                string sRecv = string.Empty;
                if (!_task.ComPortOpen)
                {
                    // Closed first so that the reopen always starts from a closed port, whatever
                    // state the previous failure left it in.
                    _task.PCB1Com.PortClose();

                    #region 正規の方法
                    bool bPortDataOk = _task.PCB1Com.PortOpen();

                    if (bPortDataOk)
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        return string.Empty; 
                    }
                    #endregion
                }

                // Both buffers are cleared so that the reply parsed later by GetNData cannot mix
                // with leftovers from an earlier exchange.
                _task.PCB1Com.RecvBufClear();
                _task.PCB1Com.SendBufClear();
                _task.PCB1Com.EventsCheck = false;
                try
                {
                    sRecv = _task.PCB1Com.RWcomm(szAddr, szSub, szCmd, szItem, szData, sRtry, szDtnum, szBnum);
                    
                }
                catch (Exception ex)
                {
                    string sErrMsg = ex.Message;
                    // Failures are reported through CommErrorShow, which may mark the port closed
                    // so that the next call reopens it.
                    CommErrorShow();
                    return string.Empty;
                }

                return sRecv;
            }
        }
        /// <summary>
        /// CPUボード上の設定の１アイテムを読込む
        /// </summary>
        /// <param name="sznCom">アイテムコード</param>
        /// <param name="szhundredsDigit">アイテムコードの百番台を超えた場合に必要な桁上げ数
        ///  例）E900～アイテムの場合は、160を示す。アイテムコードは900。</param>
        /// <param name="szDataNo">データ数</param>
        /// <returns>実行結果</returns>
        public Ecst OneItemRead(ushort sznCom, int szhundredsDigit, int szDataNo)
        {
            // The equipment address comes from the current connection number and is uppercased
            // before sending.
            string szAddr = _task.GetEqAddr(_task.OCK.ConnectNo);
            szAddr = szAddr.ToUpper();

            string sRecv = string.Empty;
            string szItem = string.Empty;

            //番号データ作成
            if (sznCom == 0)
            {
                szItem = _task.Com_Kmk[sznCom];
            }
            else if (sznCom <= 44)
            {
                //番号データはアイテム番号の３桁目まで送るので,
                //番号データ作成時にszhundredsDigitも考慮
                string sD = _task.Com_Kmk[sznCom].Substring(2, 2);
                string sA = _task.Com_Kmk[sznCom].Substring(0, 1);
                // The rebuilt code is: first character + hex(szhundredsDigit+1) + characters 3–4.
                // Because sD is a string, x2 has no effect and those two characters are copied as
                // they are. For an entry such as "E012" with digit 10, the result is "E" + "b" +
                // "12", which uppercases to "EB12". x1 is only a minimum width, so a sum of 16 or
                // more gives two hex digits.
                szItem = sA + string.Format("{0:x1}", szhundredsDigit + 1) + string.Format("{0:x2}", sD);
                szItem = szItem.ToUpper();
            }
            else if (sznCom > 44 && sznCom < 63)
            {
                szItem = _task.Com_Kmk[sznCom];
            }
            else if (sznCom >= 63 && sznCom <= 78)
            {
                //番号データはアイテム番号の３桁目まで送るので,
                //番号データ作成時にszhundredsDigitも考慮
                string sD = _task.Com_Kmk[sznCom].Substring(2, 2);
                string sA = _task.Com_Kmk[sznCom].Substring(0, 1);
                szItem = sA + string.Format("{0:x1}", szhundredsDigit + 1) + string.Format("{0:x2}", sD);
                szItem = szItem.ToUpper();
            }
            else
            {
                szItem = _task.Com_Kmk[sznCom];
            }

            string szDataNo2 = "";
            // A count of 0 is sent as "0001", the same as a count of 1. Other counts become four
            // uppercase hex digits, for example 12 gives "000C".
            if (szDataNo == 0)
            {
                szDataNo2 = string.Format("{0:x4}", szDataNo + 1);
                szDataNo2 = szDataNo2.ToUpper();
            }
            else
            {
                szDataNo2 = string.Format("{0:x4}", szDataNo);
                szDataNo2 = szDataNo2.ToUpper();
            }

            try
            {
                sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)3);
            }
            catch(Exception ex)
            {
                string sErrMsg = ex.Message;
                CommErrorShow();
            }
            // An empty sRecv left by a thrown exception is still classified here.
            Ecst enRes = _task.ComErrMk(sRecv);
            
            if (enRes == Ecst._OK)
            {
                // For count 0 the loop runs once (i = 0 only), like count 1. Field i+1 of the last
                // reply is stored under the key for item sznCom+i; for example, 0x40 with count 3
                // fills the keys for 0x40, 0x41 and 0x42.
                if (szDataNo == 0)
                {
                    //アイテムコード→Dictionary変換
                    for (ushort i = 0; i <= szDataNo; i++)
                    {
                        short  sDt = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, i + 1));
                        ushort usCm = (ushort)(sznCom + i);
                        string stDic = Common.GetDicKey(usCm, szhundredsDigit);
                        _task.DataRD[stDic] = sDt;
                    }
                }
                else
                {
                    //アイテムコード→Dictionary変換
                    for (ushort i = 0; i < szDataNo; i++)
                    {
                        short sDt = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, i + 1));
                        ushort usCm = (ushort)(sznCom + i);
                        string stDic = Common.GetDicKey(usCm, szhundredsDigit);
                        _task.DataRD[stDic] = sDt;
                    }
                }

                //モニタ条件設定状態を格納
                if (sznCom == 0x8C)
                {
                    // Item 0x8C is also mirrored into A1Flag, always read back through the key for
                    // hundreds digit 0.
                    _task.A1Flag.IntData = _task.DataRD[Common.GetDicKey(0x8C, 0)];
                }
            }
            else if (enRes >= Ecst._NG)
            {
                _task.ComunicationError = true;
                _task.ReadError = true;
            }
            return enRes;
        }

        /// <summary>
        /// CPUボード上の設定の１アイテムを書込む
        /// </summary>
        /// <param name="sznCom">アイテムコード</param>
        /// <param name="szhundredsDigit">アイテムコードの百番台を超えた場合に必要な桁上げ数
        ///  例）E900～アイテムの場合は、160を示す。アイテムコードは900。</param>
        /// <param name="szDataNo">データ数</param>
        /// <param name="szData">送信データ</param>
        /// <param name="bReadChk">書込み後、読込んでチェックするかどうか</param>
        /// <returns>実行結果</returns>
        public Ecst OneItemWrite(ushort sznCom, ushort szhundredsDigit, int szDataNo, string szData, bool bReadChk = true)
        {
            // A skipped write reports _OK, so callers see success although nothing was sent.
            if (!CheckWriteEnable(sznCom, szData))
            {
                return Ecst._OK;
            }
            //タイムアウト時間の変更
            if (sznCom == 0x56)
            {
                // Certain items get a longer timeout. The finally block below restores the normal
                // value whether or not WriteDT throws, so the read-backs run with the normal
                // timeout.
                _task.PCB1Com.TimeOut = 2000 + _task.DeviceTimeout;
            }
            if (sznCom == 0x78)
            {
                _task.PCB1Com.TimeOut = 500 + _task.DeviceTimeout;
            }
            if (sznCom == 0x57 || sznCom == 0x58 || sznCom == 0x5A || sznCom == 0x5F || sznCom == 0x64 || sznCom == 0x6B)
            {
                _task.PCB1Com.TimeOut = 500 + _task.DeviceTimeout;
            }

            string szAddr = _task.GetEqAddr(_task.OCK.ConnectNo);
            szAddr = szAddr.ToUpper();

            string sRecv = string.Empty;
            string szItem = string.Empty;

            //番号データ作成
            string stDic = Common.GetDicKey(sznCom, szhundredsDigit);
            if (sznCom == 0)
            {
                szItem = _task.Com_Kmk[sznCom];
            }
            else if (sznCom <= 44)
            {
                //番号データはアイテム番号の３桁目まで送るので,
                //番号データ作成時にszhundredsDigitも考慮
                string sD = _task.Com_Kmk[sznCom].Substring(2, 2);
                string sA = _task.Com_Kmk[sznCom].Substring(0, 1);
                szItem = sA + string.Format("{0:x1}", szhundredsDigit + 1) + string.Format("{0:x2}", sD);
                szItem = szItem.ToUpper();
            }
            else if (sznCom > 44 && sznCom < 63)
            {
                szItem = _task.Com_Kmk[sznCom];
            }
            else if (sznCom >= 63 && sznCom <= 78)
            {
                //番号データはアイテム番号の３桁目まで送るので,
                //番号データ作成時にszhundredsDigitも考慮
                string sD = _task.Com_Kmk[sznCom].Substring(2, 2);
                string sA = _task.Com_Kmk[sznCom].Substring(0, 1);
                szItem = sA + string.Format("{0:x1}", szhundredsDigit + 1) + string.Format("{0:x2}", sD);
                szItem = szItem.ToUpper();
            }
            else
            {
                szItem = _task.Com_Kmk[sznCom];
            }


            string szDataNo2, szByteNo2;
            // Count 0 sends data count "0001" and byte count "02"; these need no uppercasing
            // because they contain no letters. Count n sends n as four hex digits and 2n as at
            // least two, for example 3 gives "0003" and "06".
            if (szDataNo == 0)
            {
                szDataNo2 = string.Format("{0:x4}", szDataNo + 1);
                szByteNo2 = string.Format("{0:x2}", 2 * (szDataNo + 1));
            }
            else
            {
                szDataNo2 = string.Format("{0:x4}", szDataNo);
                szDataNo2 = szDataNo2.ToUpper();
                szByteNo2 = string.Format("{0:x2}", 2 * szDataNo);
                szByteNo2 = szByteNo2.ToUpper();
            }

            try
            {
                // szData itself is replaced by its uppercase form, so the later comparison against
                // "0000" sees the uppercased value.
                szData = szData.ToUpper();
                sRecv = _task.Sendcomm.WriteDT(szAddr, szItem, szData, szDataNo2, szByteNo2, (short)3);
            }
            catch(Exception ex)
            {
                string sErrMsg = ex.Message;
                CommErrorShow();
            }
            finally
            {
                //タイムアウト時間をもどす
                _task.PCB1Com.TimeOut = _task.OCK.Com.TimeOut + _task.DeviceTimeout;
            }

            Ecst enRes = _task.ComErrMk(sRecv);
            if (enRes == Ecst._OK)
            {
				// With a read-back, the item is reread with the same count and stored as in
				// OneItemRead, so DataRD holds what the board reports rather than what was sent.
				if (bReadChk)
				{
					// Read Back
					try
					{
						sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
					}
					catch (Exception ex)
					{
						string sErrMsg = ex.Message;
						CommErrorShow();
					}

					//通信エラー受信確認
					Ecst enWright = _task.ComErrMk(sRecv);

					if (enWright == Ecst._OK)
					{

						if (szDataNo == 0)
						{
							for (ushort i = 0; i <= szDataNo; i++)
							{
								short sDt = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, i + 1));
								ushort usCm = (ushort)(sznCom + i);
								stDic = Common.GetDicKey(usCm, szhundredsDigit);
								_task.DataRD[stDic] = sDt;
							}
						}
						else
						{
							for (ushort i = 0; i < szDataNo; i++)
							{
								short sDt = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, i + 1));
								ushort usCm = (ushort)(sznCom + i);
								stDic = Common.GetDicKey(usCm, szhundredsDigit);
								_task.DataRD[stDic] = sDt;
							}
						}

						// After writing 0x77 while A1Flag bit 0x01 is set, _PTNChangeDIFlag is
						// raised if stored item 0x69 or item 0x6A equals 1.
						if (sznCom == 0x77 && _task.A1Flag.BitONCheck(0x01))
						{
							if (_task.DataRD[Common.GetDicKey(0x69, 0)] == 1 || _task.DataRD[Common.GetDicKey(0x6A, 0)] == 1)
							{
								// モニタ条件が設定されたことをスタータブロックに伝える
								_task._PTNChangeDIFlag = true;
							}
						}
						// After writing 0x2D, item 0x88 is reread and copied into Mon3_StateFlag.
						// CheckWriteEnable consults that flag for later 0x2D and 0x77 writes.
						if (sznCom == 0x2D)
						{
							//モニタ用ビット
							szItem = _task.Com_Kmk[0x88];
							try
							{
								sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
							}
							catch
							{
							}

							//通信エラー受信確認
							enWright = _task.ComErrMk(sRecv);
							if (enWright == Ecst._OK)
							{
								short sDt1 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
								ushort usCm1 = 0x88;
								stDic = Common.GetDicKey(usCm1, szhundredsDigit);
								_task.DataRD[stDic] = sDt1;
								//ビット状態もおなじくセットする
								_task.Mon3_StateFlag.IntData = _task.DataRD[stDic];
							}
						}

						//ディレクトリ番号ptn0～4をまとめて読み込み
						if (_task.GetEListType(sznCom) != EListType._OneKmk)
						{
							// Items whose list type is not _OneKmk trigger a threaded reread of
							// list 0 of that type.
							_task.ThreadReadStart(_task.GetItemList(_task.GetEListType(sznCom), 0), true);
						}
					}
					else if (enWright >= Ecst._NG)
					{
						_task.ReadError = true;
					}
				}
				else
				{
					#region Key-LockとBitStatusの設定
					Ecst enKey;
					// Without a read-back, only these key items refresh status. 0x78 with "0000"
					// rereads 0x88; 0x78 with other data rereads 0x82 and then 0x88. 0x79 rereads
					// 0x88, 0x7A rereads 0x82, and all other items reread nothing.
					switch (sznCom)
					{
						case 0x78://キーロック設定
							if (szData == "0000")
							{
								szItem = _task.Com_Kmk[0x88];
								try
								{
									sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
								}
								catch
								{
								}

								//通信エラー受信確認
								enKey = _task.ComErrMk(sRecv);
								if (enKey == Ecst._OK)
								{
									short sDt1 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
									ushort usCm1 = 0x88;
									stDic = Common.GetDicKey(usCm1, szhundredsDigit);
									_task.DataRD[stDic] = sDt1;
									//ビット状態もおなじくセットする
									_task.Mon3_StateFlag.IntData = _task.DataRD[stDic];
								}
							}
							else
							{
								//支持機器状態
								szItem = _task.Com_Kmk[0x82];
								try
								{
									sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
								}
								catch
								{
								}
								//通信エラー受信確認
								enKey = _task.ComErrMk(sRecv);
								if (enKey == Ecst._OK)
								{
									short sDt1 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
									ushort usCm1 = 0x82;
									stDic = Common.GetDicKey(usCm1, szhundredsDigit);
									_task.DataRD[stDic] = sDt1;

									//ビット状態だけでmonitor状態わかる
									szItem = _task.Com_Kmk[0x88];
									try
									{
										sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
									}
									catch
									{
									}

									//通信エラー受信確認
									enKey = _task.ComErrMk(sRecv);
									if (enKey == Ecst._OK)
									{
										short sDt2 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
										ushort usCm2 = 0x88;
										stDic = Common.GetDicKey(usCm2, szhundredsDigit);
										_task.DataRD[stDic] = sDt2;
										//ビット状態もおなじくセットする
										_task.Mon3_StateFlag.IntData = _task.DataRD[stDic];
									}
								}
							}
							break;
						case 0x79://ストアキー動作
							szItem = _task.Com_Kmk[0x88];
							try
							{
								sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
							}
							catch
							{
							}
							//通信エラー受信確認
							enKey = _task.ComErrMk(sRecv);
							if (enKey == Ecst._OK)
							{
								short sDt1 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
								ushort usCm1 = 0x88;
								stDic = Common.GetDicKey(usCm1, szhundredsDigit);
								_task.DataRD[stDic] = sDt1;
								//ビット状態もおなじくセットする
								_task.Mon3_StateFlag.IntData = _task.DataRD[stDic];
							}
							break;
						case 0x7A:
							//支持機器状態
							szItem = _task.Com_Kmk[0x82];
							try
							{
								sRecv = _task.Sendcomm.ReadDT(szAddr, szItem, szDataNo2, (short)2);
							}
							catch
							{
							}
							//通信エラー受信確認
							enKey = _task.ComErrMk(sRecv);
							if (enKey == Ecst._OK)
							{
								short sDt1 = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));
								ushort usCm1 = 0x82;
								stDic = Common.GetDicKey(usCm1, szhundredsDigit);
								_task.DataRD[stDic] = sDt1;
							}
							break;
					}
					#endregion
				}
            }
            //キーロック解除動作はエラーO.K.を許可
            if (sznCom == 0x7A)
            {
                // For 0x7A the displays are re-enabled whatever the result, and no error flag is
                // set. Read-back failures never change enRes, so the return value reflects only
                // the write itself.
                _task.MainDispEnable = true;
                _task.SubDispEnable = true;
            }
            else if (enRes >= Ecst._NG && enRes != Ecst._KeyStat)
            {
                _task.ComunicationError = true;
                _task.WriteError = true;
            }


            return enRes;
        }

        /// <summary>
        /// Writeコマンドの無駄なシーケンスを排除
        /// </summary>
        /// <param name="sznCom"></param>
        /// <param name="szData"></param>
        /// <returns></returns>
        private bool CheckWriteEnable(ushort sznCom, string szData)
        {
            // Returns false to suppress a write. For 0x2D the write is suppressed when bit 0x04 is
            // off, or when the requested state ("0001" means on) already matches bit 0x02. For
            // example, with bits 0x04 and 0x02 set, "0001" is skipped and "0000" is sent. 0x77 is
            // suppressed whenever bit 0x04 is set. Every other item is written.
            switch (sznCom)
            {
                case 0x2D:
                    //モニタ用ビットがない場合、または状態が変わらない場合は書き込まない
                    if (_task.Mon3_StateFlag.BitONCheck(0x04))
                    {
                        bool bUCM1 = (szData == "0001");  // SlaveはオフにすることないのでOK（Moni<-Sla）
                        if (bUCM1 == _task.Mon3_StateFlag.BitONCheck(0x02))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;

                case 0x77:
                    if (_task.Mon3_StateFlag.BitONCheck(0x04))
                    {
                        return false; //既にモニタできてるのに送信は意味がない
                    }
                    break;
            }
            return true;
        }


        /// <summary>
        /// オプション認識チェック
        /// </summary>
        /// <returns></returns>
        internal short OptionChk(int nEqNo = 999)
        {
            //DataRD[0c8c]にオプションビットが入る
            short sEx = 0;
            //接続機器よりオプション情報の取得(通信)
            short stOpb1 = 0;
            short stOpb2 = 0;

            try
            {
                // Both option words are first read into DataRD. Any communication error, including
                // one left over from an earlier call, sends this method to the result 0.
                _task.Sendcomm.OneItemRead(0x8C, 0, 0);

                //支持機器状態
                _task.Sendcomm.OneItemRead(0x8D, 0, 0);

                if (!_task.ComunicationError)
                {
                    // The expected pair comes from whichever source RDFStat selects. If none of
                    // the five cases matches, the expected pair stays 0, 0. With _PCB1File, DataRD
                    // is compared with itself, so the result is 2.
                    if (_task.RDFStat == ERDFs._CopyData)
                    {
                        //ユーザーコピー設定PCB
                        stOpb1 = _task.DataCopy[Common.GetDicKey(0x8C, 0)];
                        stOpb2 = _task.DataCopy[Common.GetDicKey(0x8D, 0)];
                    }
                    if (_task.RDFStat == ERDFs._ReadFile)
                    {
                        //ファイルから展開
                        stOpb1 = _task.DataRead[Common.GetDicKey(0x8C, 0)];
                        stOpb2 = _task.DataRead[Common.GetDicKey(0x8D, 0)];
                    }
                    if (_task.RDFStat == ERDFs._Defaut)
                    {
                        //PCB工場出荷状態
                        stOpb1 = _task.DataDefaut[Common.GetDicKey(0x8C, 0)];
                        stOpb2 = _task.DataDefaut[Common.GetDicKey(0x8D, 0)];
                    }
                    if (_task.RDFStat == ERDFs._PCB1File) 
                    {
                        //現在のPCB設定値
                        stOpb1 = _task.DataRD[Common.GetDicKey(0x8C, 0)];
                        stOpb2 = _task.DataRD[Common.GetDicKey(0x8D, 0)];
                    }
					if (_task.RDFStat == ERDFs._ScreenSettingValue)
					{
						//画面設定値
						stOpb1 = _task.DataScreenSetting[Common.GetDicKey(0x8C, 0)];
						stOpb2 = _task.DataScreenSetting[Common.GetDicKey(0x8D, 0)];
					}

					//完全一致チェック
					if (stOpb1 == _task.DataRD[Common.GetDicKey(0x8C, 0)] && stOpb2 == _task.DataRD[Common.GetDicKey(0x8D, 0)])
                    {
                        // Returns 2 when both words match the board, 1 when either differs, and 0
                        // on a communication error, which is then cleared so that later calls
                        // start clean.
                        sEx = 2;
                    }
                    else
                    {
                        sEx = 1;
                    }
                }
                else
                {
                    sEx = 0;
                    _task.ComunicationError = false;
                }
            }
            catch (Exception ex)
            {
                string sErrMsg = ex.Message;
                MessageBox.Show(sErrMsg, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return sEx;
        }
        /// <summary>
        /// 接続チェック
        /// </summary>
        /// <returns></returns>
        internal short ConnectChk()
        {
            short sEx = 0;
            try
            {
                ushort Com = 0x00;
                string sItem = _task.Com_Kmk[Com];

                // Marking the port closed forces SendDT to close and reopen it before this read.
                _task.ComPortOpen = false;

                string szAddr = _task.GetEqAddr(_task.OCK.ConnectNo);
                szAddr = szAddr.ToUpper();
                string stDic = Common.GetDicKey(Com, 0);

                string sRecv;
                try
                {
                    // Uses the single-item overload, so the read goes out with ReadCode and the
                    // default Datanum, retried 3 times.
                    sRecv = _task.Sendcomm.ReadDT(szAddr, sItem, 3);
                }
                catch (Exception ex)
                {
                    string sErrMsg = ex.Message;
                    CommErrorShow();
                    return sEx;
                }
                Ecst enComN = _task.ComErrMk(sRecv);
                if(enComN == Ecst._OK)
                {
                    _task.DataRD[stDic] = (short)API.ConvHexToInt(_task.PCB1Com.GetNData(null, 1));

                    // The identity item read from the board is compared with the expected value in
                    // Com_Skc. A match returns 2 and marks the data present and connected. A
                    // mismatch returns 1 and leaves DataConnect unchanged. A failed reply marks
                    // the data empty and not connected and returns 0.
                    if (_task.DataRD[stDic] == _task.Com_Skc[Com])
                    {
                        sEx = 2;
                        _task.DataEmpty[stDic] = false;
                        _task.DataConnect = true;
                    }
                    else
                    {
                        sEx = 1;
                    }
                }
                else
                {
                    _task.DataEmpty[stDic] = true;
                    _task.DataConnect = false;
                }
            }
            catch (Exception ex)
            {
                string sErrMsg = ex.Message;
                MessageBox.Show(sErrMsg, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return sEx;
        }
    }
}
