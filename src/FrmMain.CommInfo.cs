/*
 * Sends serial commands to a controller over the shared Common.g_Comm link and turns the replies
 * into values for the main form. Each method that sends a command locks Common.g_Comm, opens the
 * port if it is closed, and sets a reply timeout. It then sends an ASCII command ending in CR LF
 * through StartSend and slices fixed character positions out of the reply, mostly as hexadecimal
 * fields. In the methods that report errors, ErrNo -3 and -4 pass the reply text to
 * DispErrContents or DispUnknownErrContents, any other failure shows DispCommErrMsg and closes the
 * port, and success usually ends with ClearErrContents. GetDeviceInfo must run GetWithPgInfo and
 * GetWithWideSliderInfo before its own loop, because the device name it builds reads the nWithPG
 * and nWideSlider values they store. WaitStarting polls GetStartingState while pumping the message
 * loop.
 */
namespace XA_PA4
{
    /// <summary>
    /// FrmMain のフォーム クラスを定義します。 
    /// </summary>
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region タイマイベント

        /// <summary>
        /// Each timer tick calls UpdateFileSaveMenu; the handler keeps no state of its own.
        /// </summary>
        private void TimerMenu_Tick(object sender, System.EventArgs e)
        {
            UpdateFileSaveMenu();
        }
        #endregion

        #region 全機種共通アクセス処理

        /// <summary>
        /// 接続確認
        /// </summary>
        /// <returns>接続中：True／未接続：False</returns>
        public bool IsConnect()
        {
            // Probes the link by sending the version command and reports only whether a reply came
            // back. The reply text is ignored and no error is displayed, so this is a quiet check.
            // Holding the lock on Common.g_Comm stops another thread's command from mixing into
            // this exchange.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                // A closed port is opened first; if opening fails, the method returns false
                // without sending anything.
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;

                // The timeout is cut to 50 only for this probe, so an absent controller is noticed
                // quickly, and it is set back below.
                Common.g_Comm.Timeout = 50;
                if (Common.g_Comm.StartSend("0RV\r\n", 11, out strRetAll))
                {
                    bAns = true;
                }
                else
                {
                    // Closing the port after a failed probe makes the next call go through
                    // PortOpen again instead of reusing a link that did not answer.
                    Common.g_Comm.PortClose();

                }

                // On both paths the timeout is set to D_COMM_TIME_OUT_SHORT, not to whatever it
                // held before the call, so a caller that relied on another timeout has to set it
                // again.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                return bAns;
            }
        }

        /// <summary>
        /// バージョン取得(全機種共通)
        /// </summary>
        /// <param name="p_strVersion">バージョン情報（out）</param>
        /// <returns>取得に成功したか(True:成功/False:失敗)</returns>
        public bool GetVersionInfo(out string p_strVersion)
        {
            // Reads the controller version with the same command IsConnect uses and formats it as
            // major.minor. The reply is accepted only when its model key is A1M, A2M, A3M or A4M.
            lock (Common.g_Comm)
            {
                bool bAns = false;
                // The out value starts empty, so every early return still leaves a defined string.
                p_strVersion = "";

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;
                string strVer;
                string strCmdKey;
                string strMsg;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RV\r\n", 11, out strRetAll) == false)
                {
                    // Error -3 passes the reply to DispErrContents and shows the command-error
                    // status text, and -4 goes to DispUnknownErrContents. Any other failure shows
                    // the communication error and closes the port. Only that last case closes the
                    // port, so after -3 or -4 the link stays open for the next call.
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRetAll);
                        lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRetAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    strVer = "";
                    strCmdKey = "";

                    // Characters 6 to 8 of the reply hold the model key. The reply must be at
                    // least 9 characters long, or Substring throws ArgumentOutOfRangeException,
                    // which is not caught here.
                    strCmdKey = strRetAll.Substring(6, 3);

                    //バージョン取得
                    strVer = strVer + strRetAll.Substring(3, 1) + ".";
                    strVer = strVer + strRetAll.Substring(4, 2);
                    // The version is character 3, a dot, then characters 4 to 5; for example "1",
                    // "2", "3" at positions 3 to 5 give "1.23". It is stored before the key check,
                    // so a rejected controller still hands back its version text along with false.
                    p_strVersion = strVer;
                    if (strCmdKey.CompareTo("A1M") == 0 || strCmdKey.CompareTo("A2M") == 0 ||
                        strCmdKey.CompareTo("A3M") == 0 || strCmdKey.CompareTo("A4M") == 0)
                    {

                        bAns = true;

                    }
                    else
                    {
                        // An unexpected key shows a message box built from two resource strings,
                        // and the method returns false. The modal box waits for the user while the
                        // lock on Common.g_Comm is still held.
                        strMsg = "";
                        strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_WRONG_CTRL) + "\r\n";
                        strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_CHECK_CTRLKEY);
                        System.Windows.Forms.MessageBox.Show(strMsg, System.Windows.Forms.Application.ProductName);

                        bAns = false;
                    }

                }

                // Error contents are cleared only after a fully accepted reply, so a rejected key
                // leaves any earlier error on screen.
                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// バージョン取得(全機種共通)
        /// </summary>
        /// ２軸連結機能
        /// RaのRVをよびだコマンドＡ３Ｍ，Ａ４Ｍの時の処理
        /// ＡＸＩＳ　Ｎｏ．を送る
        /// <returns>取得に成功したか(True:成功/False:失敗)</returns>
        public bool GetVersionInfoGetAxisNo(out string p_strVersionAxisNo)
        {
            // Uses the same exchange, key check and error handling as GetVersionInfo; the only
            // difference is that the out value carries the model key appended to the version text.
            lock (Common.g_Comm)
            {
                bool bAns = false;
                p_strVersionAxisNo = "";

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;
                string strVer;
                string strCmdKey;
                string strMsg;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RV\r\n", 11, out strRetAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRetAll);
                        lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRetAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    strVer = "";
                    strCmdKey = "";

                    strCmdKey = strRetAll.Substring(6, 3);

                    //バージョン取得
                    strVer = strVer + strRetAll.Substring(3, 1) + ".";
                    strVer = strVer + strRetAll.Substring(4, 2);
                    // For example version "1.23" with key "A3M" gives "1.23A3M", so the last three
                    // characters carry the key. As in GetVersionInfo, the value is set even when
                    // the key is rejected.
                    p_strVersionAxisNo = strVer + strCmdKey;
                    if (strCmdKey.CompareTo("A1M") == 0 || strCmdKey.CompareTo("A2M") == 0 ||
                        strCmdKey.CompareTo("A3M") == 0 || strCmdKey.CompareTo("A4M") == 0)
                    {

                        bAns = true;

                    }
                    else
                    {
                        strMsg = "";
                        strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_WRONG_CTRL) + "\r\n";
                        strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_CHECK_CTRLKEY);
                        System.Windows.Forms.MessageBox.Show(strMsg, System.Windows.Forms.Application.ProductName);

                        bAns = false;
                    }

                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }
        #endregion
        #region ＲＡ4専用アクセス処理

        /// <summary>
        /// 各軸ごとのバージョン情報を取得する
        /// </summary>
        /// <param name="p_nAxisNum">コントローラで使用可能な軸数</param>
        /// <param name="p_arrAxisVersion">バージョン情報（out）</param>
        /// <returns>取得に成功したか(True:成功/False:失敗)</returns>
        public bool GetAxisVersionInfo(int p_nAxisNum, System.Collections.ArrayList p_arrAxisVersion)
        {
            // Queries each axis in turn with "0RV" followed by the one-based axis number,
            // appending one version string per axis to the caller's list in axis order. The list
            // is not cleared here, so entries from earlier calls, or from axes read before a
            // failure, remain in it.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;
                string strVer;
                string strCmdKey;
                string strMsg;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                // With p_nAxisNum of zero or less the loop never runs, bAns stays false, and the
                // method returns false without sending anything.
                for (int i = 0; i < p_nAxisNum; i++)
                {
                    strRetAll = "";
                    // Index i is sent as i + 1, so the commands run "0RV1", "0RV2" and so on. Any
                    // failure breaks out of the loop and leaves later axes unqueried.
                    if (Common.g_Comm.StartSend("0RV" + (i + 1).ToString() + "\r\n", 12, out strRetAll) == false)
                    {
                        bAns = false;
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRetAll);
                            lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                            break;
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRetAll);
                            break;
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                            break;
                        }
                    }
                    else
                    {
                        strVer = "";
                        strCmdKey = "";

                        // Each field sits one character further right than in the plain version
                        // reply: the key is at 7 to 9 and the version digits at 4 and 5 to 6. The
                        // reply must therefore be at least 10 characters.
                        strCmdKey = strRetAll.Substring(7, 3);

                        //バージョン取得
                        strVer = strVer + strRetAll.Substring(4, 1) + ".";
                        // For example "2", "0", "5" at positions 4 to 6 give "2.05".
                        strVer = strVer + strRetAll.Substring(5, 2);
                        // Each axis must answer with the key A4R; any other key shows the
                        // wrong-controller warning and stops the loop.
                        if (strCmdKey.CompareTo("A4R") == 0)
                        {
                            bAns = true;

                            p_arrAxisVersion.Add(strVer);
                        }
                        else
                        {
                            // 異常終了
                            strMsg = "";
                            strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_WRONG_CTRL) + "\r\n";
                            strMsg = strMsg + Common.GetResourceStr((int)Common.D_RESID.MSG_WARN_CHECK_CTRLKEY);
                            System.Windows.Forms.MessageBox.Show(strMsg, System.Windows.Forms.Application.ProductName);

                            bAns = false;
                            break;
                        }
                    }
                }

                // bAns reflects the last axis processed, and every failure path sets it false
                // before breaking, so true means every requested axis answered with A4R.
                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// 使用可能軸数取得
        /// </summary>
        /// <param name="p_nAxisNum">軸数（out）</param>
        /// <returns>取得に成功したか(True:成功/False:失敗)</returns>
        public bool GetCtrlEnableAxisNum(out int p_nAxisNum)
        {
            // Reads the usable axis count from the plain version reply, as a single hexadecimal
            // digit at position 7.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                // The default of 1 is what the caller receives when the port cannot be opened or
                // the exchange fails.
                p_nAxisNum = 1;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RV\r\n", 11, out strRetAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRetAll);
                        lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRetAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    //軸数取得
                    int.TryParse(strRetAll.Substring(7, 1),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out p_nAxisNum);

                    // TryParse reads the character at position 7 as hexadecimal, so "4" gives 4
                    // and "A" gives 10. If that character is not a hex digit, TryParse sets the
                    // count to 0 and the method still reports success.
                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /**----------------------【arr４－０２】リセットコマンド処理 ここから----------------------**/
        /// <summary>
        /// エラーリセット
        /// </summary>
        /// <returns>取得に成功したか(True:成功/False:失敗)</returns>
        public bool ErrorReset()
        {
            // Sends the reset command "0AR" and treats any exchange that StartSend accepts as
            // success; the reply text is not inspected.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                string strAll;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0AR\r\n", 5, out strAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strAll);
                        lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }

        }
        /**----------------------【arr４－０２】リセットコマンド処理 ここまで----------------------**/

        /// <summary>
        /// 動作待ち処理
        /// </summary>
        /// <param name="p_nTimeOut">タイムアウトまでの時間[ms]</param>
        /// <returns>処理に成功したか(True：成功／False：失敗)</returns>
        public bool WaitStarting(int p_nTimeOut)
        {
            // Polls GetStartingState until the controller reports ready, the elapsed time passes
            // p_nTimeOut milliseconds, or a poll fails. No lock is taken here; each poll takes and
            // releases the lock on Common.g_Comm itself, so other commands can run between polls.
            bool bAns = false;
            bool bIsReady = false;

            System.Diagnostics.Stopwatch thisSW = new System.Diagnostics.Stopwatch();

            thisSW.Reset();
            thisSW.Start();
            do
            {
                // A failed poll ends the wait with false. GetStartingState has already displayed
                // the error, so nothing more is shown here.
                if (GetStartingState(out bIsReady) == false)
                {
                    break;
                }

                // 動作完了
                if (bIsReady == true)
                {
                    bAns = true;
                }

                // タイムアウトチェック(まだ動作が完了していない場合）
                if (bIsReady == false)
                {
                    // The timeout is checked only while not ready and only after a poll, so the
                    // last poll may end past the limit. With p_nTimeOut of 0, the first not-ready
                    // answer ends the wait with the timeout warning and false.
                    if (p_nTimeOut < thisSW.Elapsed.TotalMilliseconds)
                    {
                        Common.DispMessage((int)Common.D_RESID.MSG_WARN_TIMEOUT);
                        break;
                    }
                }

                // DoEvents keeps the window responsive between polls, which also lets other UI
                // handlers, including ones that send commands, run inside this loop. There is no
                // sleep, so the polling rate depends on how long each exchange takes.
                System.Windows.Forms.Application.DoEvents();
            } while (bIsReady == false);

            return bAns;
        }

        /// <summary>
        /// 起動中か取得
        /// </summary>
        /// <param name="p_bIsReady">起動完了：True／起動中：False（out）</param>
        /// <returns>True:成功/False:失敗</returns>
        public bool GetStartingState(out bool p_bIsReady)
        {
            // Sends "0RW" and reads readiness from the reply; the controller counts as ready only
            // when character 3 is "1".
            lock (Common.g_Comm)
            {
                bool bAns = false;
                // p_bIsReady defaults to false, so a failed exchange reads as not ready.
                p_bIsReady = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 送受信文字列
                string strData;
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RW\r\n", 6, out strData) == false)
                {
                    // Here a -3 error only shows the error contents; the status label is left as
                    // it is.
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // Any character other than "1" at position 3, including "0", means still
                    // starting. The reply must be at least 4 characters long.
                    p_bIsReady = (strData.Substring(3, 1) == "1");
                    bAns = true;
                }

                if (bAns == true)
                {
                    //起動結果取得成功したらエラー内容をクリアする
                    ClearErrContents();
                }

                return bAns;
            }

        }



        /// <summary>
        /// 動き中取得
        /// </summary>
        /// <param name="p_nAxisNum">軸No</param>
        /// <param name="p_bMove">動作中：True／停止中：False（out）</param>
        /// <returns>True:成功/False:失敗</returns>
        public bool IsAxisMove(int p_nAxisNum, out bool p_bMove)
        {
            // Sends "0RA" and decides from character 3 of the reply whether the given axis has
            // stopped.
            lock (Common.g_Comm)
            {
                bool bAns = false;
                // p_bMove starts true, so a failed exchange reports the axis as moving.
                p_bMove = true;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 送受信文字列
                string strData;
                string strMove;

                // This method uses D_COMM_TIME_OUT and first sleeps D_COMM_DELAY milliseconds,
                // blocking the calling thread while it holds the lock.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                if (Common.g_Comm.StartSend("0RA\r\n", 6, out strData) == false)
                {

                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                        lblStatus.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_STS_CMD_ERR);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    strMove = strData.Substring(3, 1);
                    // The axis counts as stopped when character 3 equals p_nAxisNum in decimal, or
                    // is "F". For example with p_nAxisNum 2, a reply character "2" or "F" gives
                    // false, while "1" leaves it true. A p_nAxisNum of 10 or more has two digits
                    // and cannot match one character, so only "F" can then report stopped.
                    if (strMove == p_nAxisNum.ToString() || strMove == "F")
                    {
                        p_bMove = false;
                    }

                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// 有効な軸番号取得
        /// </summary>
        /// <param name="p_nAxisNum">有効な軸の数（out）</param>
        /// <returns>True：成功／False：失敗</returns>
        public bool GetEnableAxisNum(out int p_nAxisNum)
        {
            // Reads block 0 with "0RD0" and counts the set bits in the hexadecimal byte at
            // positions 6 to 7, checking bits 0 to D_MAX_AXIS_NUM - 1.
            lock (Common.g_Comm)
            {
                bool bAns = false;
                // The count starts at 0 and grows by one per set bit, so a failed exchange returns
                // 0.
                p_nAxisNum = 0;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;
                string strAxisEnableValue;
                int nAxisEnableValue;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RD0\r\n", 38, out strRetAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRetAll);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRetAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    //コントローラからの応答データより，有効軸の数を取得する．
                    strAxisEnableValue = strRetAll.Substring(6, 2);
                    nAxisEnableValue = 0;
                    int.TryParse(strAxisEnableValue, System.Globalization.NumberStyles.HexNumber, null, out nAxisEnableValue);
                    // The result is the number of set bits, not the highest one. "05" is binary
                    // 101 and gives 2 when D_MAX_AXIS_NUM is at least 3; "0F" gives 4 when it is
                    // at least 4. Bits at or above D_MAX_AXIS_NUM are ignored, and a non-hex pair
                    // makes TryParse yield 0, so the count is 0 while the method still returns
                    // true.
                    for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                    {
                        if ((nAxisEnableValue & (1 << i)) > 0)
                        {
                            p_nAxisNum++;
                        }
                    }

                    bAns = true;
                }
                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// 有効な軸番号設定
        /// </summary>
        /// <param name="p_nAxisNum">有効な軸数</param>
        /// <returns>成功：True／失敗：False</returns>
        public bool WriteEnableAxisNum(int p_nAxisNum)
        {
            // Performs a read-modify-write of block 0. It reads the block with "0RD0", replaces
            // only the two-character enable mask at positions 15 to 16, and writes the result back
            // with "0WD0". The read must succeed first, because the rest of the written frame is
            // copied from it.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通

                string strAll;

                string strAllHead;
                int nAxisEnableValue;
                int i;

                string strRet;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend("0RD0\r\n", 38, out strAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strAll);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // Positions 3 to 14, twelve characters, become the head of the written data.
                    // Positions 15 and 16 are the mask being replaced, and positions 17 to 34 are
                    // copied after it, so the read reply must be at least 35 characters.
                    strAllHead = strAll.Substring(3, 12);
                    //コントローラからの応答データより，既存の情報を差し替えて，データを生成，送信する．
                    nAxisEnableValue = 0;
                    // The mask has the low p_nAxisNum bits set: 1 gives 01, 2 gives 03, 3 gives 07
                    // and 4 gives 0F. Zero or a negative count gives 00. GetEnableAxisNum reads
                    // such a contiguous mask back as the same count.
                    for (i = 0; i < p_nAxisNum; i++)
                    {
                        nAxisEnableValue |= (1 << i);
                    }
                    strRet = "";

                    // X2 writes the mask as uppercase hexadecimal padded to at least two digits,
                    // the width the read reply used at that position.
                    string strWriteData = "0WD0" +
                                           strAllHead +
                                           nAxisEnableValue.ToString("X2") +
                                           strAll.Substring(17, 18) +
                                           "\r\n";


                    Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                    // The write reply is not parsed; StartSend returning true is taken as success.
                    if (Common.g_Comm.StartSend(strWriteData, 6, out strRet) == false)
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRet);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRet);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                    }
                    else
                    {
                        bAns = true;
                    }
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// デバイス情報取得
        /// </summary>
        /// <returns>True：成功／False：失敗</returns>
        public bool GetDeviceInfo(System.Collections.ArrayList p_arrDevice, int p_nAxisNum)
        {
            // Rebuilds the caller's device list and fills one Common.DeviceData per requested axis
            // in three passes: nWithPG from GetWithPgInfo, the wide-slider flag from
            // GetWithWideSliderInfo, then the actuator record read here. Those two calls lock
            // Common.g_Comm again, which works because a Monitor lock can be re-entered by the
            // same thread.
            lock (Common.g_Comm)
            {

                bool bAns = false;

                // The list gets D_MAX_AXIS_NUM fresh entries indexed by axis, even when fewer axes
                // are read or a later step fails. Entries beyond p_nAxisNum keep their constructed
                // values.
                p_arrDevice.Clear();
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    p_arrDevice.Add(new Common.DeviceData(i));
                }

                // n3-5a取得
                if (GetWithPgInfo(p_arrDevice, p_nAxisNum) == false)
                {
                    // GetWithPgInfo returns false when p_nAxisNum is zero or less, because its
                    // loop never sets success. This method then returns false without reading any
                    // actuator data.
                    return bAns;
                }

                // n3-69取得

                if (GetWithWideSliderInfo(p_arrDevice, p_nAxisNum) == false)
                {
                    // The wide-slider pass runs before the actuator loop, so that loop can only
                    // add to the flag: a size letter of M or N also sets it.
                    return bAns;
                }


                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                int i2;
                string strCmd;
                string strRetAll;
                string strVer;
                Common.DeviceData typDevice;
                string strSize;
                string strSpeed;
                int nStroke;

                bAns = false;
                // Actuator reads use D_COMM_TIME_OUT, not the short timeout used by the two helper
                // passes.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                for (i2 = 0; i2 < p_nAxisNum; i2++)
                {
                    strCmd = "0RD";
                    // The per-axis command is "0RD" plus 4, 7, A or D for the first to fourth
                    // axis, the same actuator blocks ReadParamater reads at its steps 3, 6, 9 and
                    // 12. An index that matches none of the four cases sends "0RD" with no block
                    // digit.
                    switch ((Common.AxisNo)i2)
                    {
                        case Common.AxisNo.Axis1:
                            strCmd = strCmd + "4";
                            break;

                        case Common.AxisNo.Axis2:
                            strCmd = strCmd + "7";
                            break;

                        case Common.AxisNo.Axis3:
                            strCmd = strCmd + "A";
                            break;

                        case Common.AxisNo.Axis4:
                            strCmd = strCmd + "D";
                            break;
                    }
                    strCmd = strCmd + "\r\n";

                    // 生成したコマンドを送信する。
                    strRetAll = "";
                    if (Common.g_Comm.StartSend(strCmd, 38, out strRetAll) == false)
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRetAll);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRetAll);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        // A failed axis stops the loop with false, but axes parsed before it keep
                        // their updated fields in the list.
                        bAns = false;
                        break;
                    }

                    // コントローラからの応答データより，			
                    strVer = strRetAll;
                    typDevice = (Common.DeviceData)p_arrDevice[i2];

                    // Kind, lead, pulses per revolution and maximum pulse come from hexadecimal
                    // fields at 4-5, 6-7, 8-11 and 12-17; the maximum pulse is read as Int64.
                    // Convert.ToInt32 and ToInt64 throw FormatException on non-hex characters, and
                    // nothing here catches it.
                    typDevice.nKind = System.Convert.ToInt32(strVer.Substring(4, 2), 16);
                    typDevice.nDevLead = System.Convert.ToInt32(strVer.Substring(6, 2), 16);
                    typDevice.nDevPPR = System.Convert.ToInt32(strVer.Substring(8, 4), 16);
                    typDevice.nDevMaxPulse = System.Convert.ToInt64(strVer.Substring(12, 6), 16);
                    // Positions 22 to 23 are a hexadecimal character code turned into one letter,
                    // for example "45" gives "E" and "4D" gives "M". The letter selects both the
                    // size text and the speed variant.
                    strVer = ((char)System.Convert.ToInt32(strVer.Substring(22, 2), 16)).ToString();

                    // Positions 20 to 21 hold the size as a hexadecimal number written out in
                    // decimal, so "2A" becomes "42".
                    strSize = System.Convert.ToInt32(strRetAll.Substring(20, 2), 16).ToString();
                    // Letter E replaces the size with "E35", and M or N force " 42" and set the
                    // wide-slider flag. Any other letter just puts a space before the number, so "
                    // 42" and "E35" line up before SizeStrToSizeIdx maps the text to an index.
                    if (strVer == "E")
                    {
                        strSize = "E35";
                    }
                    else if (strVer == "M")
                    {
                        strSize = " 42";
                        typDevice.nWideSlider = 1;
                    }
                    else if (strVer == "N")
                    {
                        strSize = " 42";
                        typDevice.nWideSlider = 1;
                    }
                    else
                    {
                        strSize = " " + strSize;
                    }
                    typDevice.nDevSize = this.SizeStrToSizeIdx(strSize);

                    strSpeed = "";
                    // The speed index depends on the size index and the letter, and
                    // ReverseSpeedValue also returns the speed text used in the name. The stroke
                    // index depends on both, so size, speed and stroke must be set in this order
                    // before SetMaxStrokeCt receives the record.
                    typDevice.nDevSpeed = ReverseSpeedValue(typDevice.nDevSize, strVer, out strSpeed);
                    // The stroke is read from positions 24 to 27 as hexadecimal; for example
                    // "0032" is 50.
                    nStroke = System.Convert.ToInt32(strRetAll.Substring(24, 4), 16);
                    typDevice.nDevStroke = StrokeStrToStrokeIdx(typDevice.nDevSize, typDevice.nDevSpeed, nStroke);
                    SetMaxStrokeCt(typDevice);

                    strRetAll = "";
                    // The name is built from D_ACT_NAME, "-", the size text, the speed text, "-",
                    // and the stroke as three digits. Then comes "E" when nWithPG is 1 or "_"
                    // otherwise, and "W" when nWideSlider is 1. For example size " 42", stroke 50,
                    // nWithPG 0 and wide slider 1 give D_ACT_NAME, "- 42", the speed text, then
                    // "-050_W".
                    strRetAll = strRetAll + Common.D_ACT_NAME + "-" + strSize;
                    strRetAll = strRetAll + strSpeed + "-";
                    strRetAll = strRetAll + nStroke.ToString("D3");
                    if (typDevice.nWithPG == 1)
                    {
                        strRetAll = strRetAll + "E";
                    }
                    else
                    {
                        strRetAll = strRetAll + "_";
                    }

                    if (typDevice.nWideSlider == 1)
                    {
                        strRetAll = strRetAll + "W";
                    }
                    typDevice.strDeviceName = strRetAll;

                    // bAns ends as the result of the last axis, so true means every requested axis
                    // was read.
                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// n3-5aを取得する。n3-5aの内容を軸ごとに保存する。
        /// エンコーダ付き情報取得
        /// </summary>
        /// <returns>成功：True／失敗：False</returns>
        public bool GetWithPgInfo(System.Collections.ArrayList p_arrDevice, int p_nAxisNum)
        {
            // Reads the first block of each requested axis with "0RD" plus 3, 6, 9 or C, and
            // stores the hexadecimal byte at positions 20 to 21 as nWithPG in the matching list
            // entry. This is the byte ReadParamater stores as nPgFunc. The list must already hold
            // at least p_nAxisNum entries, which GetDeviceInfo provides.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                int i;
                string strCmd;
                string strRetAll;
                string strWithPG;
                Common.DeviceData typDevice;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                for (i = 0; i < p_nAxisNum; i++)
                {
                    strCmd = "0RD";
                    switch ((Common.AxisNo)i)
                    {
                        case Common.AxisNo.Axis1:
                            strCmd = strCmd + "3";
                            break;

                        case Common.AxisNo.Axis2:
                            strCmd = strCmd + "6";
                            break;

                        case Common.AxisNo.Axis3:
                            strCmd = strCmd + "9";
                            break;

                        case Common.AxisNo.Axis4:
                            strCmd = strCmd + "C";
                            break;
                    }
                    strCmd = strCmd + "\r\n";

                    // 生成したコマンドを送信する。
                    strRetAll = "";
                    if (Common.g_Comm.StartSend(strCmd, 38, out strRetAll) == false)
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRetAll);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRetAll);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        // The first failing axis ends the loop with false; axes read before it
                        // keep their stored value.
                        bAns = false;
                        break;
                    }

                    // コントローラからの応答データより，			
                    strWithPG = strRetAll;
                    typDevice = (Common.DeviceData)p_arrDevice[i];
                    // The whole byte is stored, and GetDeviceInfo tests for exactly 1, so any
                    // other value, such as 2, is named with "_".
                    typDevice.nWithPG = System.Convert.ToInt32(strWithPG.Substring(20, 2), 16);
                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }


        /// <summary>
        /// n3-69を取得する。n3-69の内容を軸ごとに保存する。
        /// ワイドスライダ情報取得
        /// </summary>
        public bool GetWithWideSliderInfo(System.Collections.ArrayList p_arrDevice, int p_nAxisNum)
        {
            // Reads block 1 once with "0RD1" and scans one hexadecimal byte per axis from position
            // 12: axis 0 at 12-13, axis 1 at 14-15, and so on.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bAns;
                    }
                }

                // 通信処理共通
                string strRetAll;
                string strWideSlider;
                int i;
                Common.DeviceData typDevice;
                int nWideSlider;
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                if (Common.g_Comm.StartSend("0RD1\r\n", 38, out strRetAll) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRetAll);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRetAll);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // コントローラからの応答データより，
                    strWideSlider = strRetAll;
                    for (i = 0; i < p_nAxisNum; i++)
                    {
                        typDevice = (Common.DeviceData)p_arrDevice[i];
                        nWideSlider = System.Convert.ToInt32(strWideSlider.Substring(12 + i * 2, 2), 16);
                        // Only the value 7 sets nWideSlider to 1. Other values leave the entry
                        // unchanged rather than clearing it, so a flag that is already set stays
                        // set.
                        if (nWideSlider == 7)
                        {
                            typDevice.nWideSlider = 1;
                        }
                    }

                    // Success does not depend on p_nAxisNum; with zero axes the read still happens
                    // and true is returned.
                    bAns = true;
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                return bAns;
            }
        }

        /// <summary>
        /// モードラインパラメータ読出し(全軸分)
        /// ｎ3系コマンド入力時に使用
        /// </summary>
        /// <returns>True：成功／False：失敗</returns>
        public bool ReadParamater(int p_nEnableAxisNum, Common.Parameter p_Param)
        {
            // Reads the whole parameter set into p_Param. Block 0 holds controller-wide settings
            // and block 1 the per-axis home sequence and wide-slider values. Each enabled axis
            // then has three blocks: home, actuator and position-table parameters. A progress bar
            // runs from 0 to 13 during the reads and is hidden again before each return.
            lock (Common.g_Comm)
            {
                bool bAns = false;

                // maxCommand is both the progress maximum and the last loop index, so the loop
                // covers 14 steps, 0 to 13.
                int maxCommand = 13;
                ProgressSetting(Common.GetResourceStr((int)Common.D_RESID.MSG_WAIT_COMM), 0, maxCommand);
                DispProgress(true);

                // 初期化処理
                p_Param.arrDetail.Clear();
                //二軸目にもアクセスするため、Axis2,3,4分もインスタンスを作成しておく。
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    // The detail list is rebuilt with D_MAX_AXIS_NUM empty entries before the port
                    // is checked, so even a failed read leaves a list that can be indexed by axis.
                    Common.DetailParam detailParam = new Common.DetailParam();
                    p_Param.arrDetail.Add(detailParam);
                }

                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        DispProgress(false);
                        return bAns;
                    }
                }

                // 通信処理共通
                string strCmd;
                string strRetAll;
                string strValue;
                bool bSendCmd;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // For steps 0 and 1 the block number is LoopCt itself; after that it is LoopCt + 1
                // in hexadecimal. Steps 2 to 4 read blocks 3 to 5 for the first axis, 5 to 7 read
                // 6 to 8 for the second, 8 to 10 read 9 to B for the third, and 11 to 13 read C to
                // E for the fourth. Block 2 is not read.
                for (int LoopCt = 0; LoopCt <= maxCommand; LoopCt++)
                {
                    strCmd = "0RD";
                    bSendCmd = false;

                    MainProgress.Value = LoopCt;

                    if (0 <= LoopCt && LoopCt <= 1)
                    {
                        strCmd = strCmd + LoopCt.ToString();
                        bSendCmd = true;
                    }
                    else
                    {
                        strCmd = strCmd + (LoopCt + 1).ToString("X");

                        // A step for an axis beyond p_nEnableAxisNum is skipped without sending.
                        // With p_nEnableAxisNum 2, steps 8 to 13 are skipped and those axes keep
                        // empty DetailParam entries.
                        if (2 <= LoopCt && LoopCt <= 4)
                        {
                            if (1 <= p_nEnableAxisNum)
                            {
                                bSendCmd = true;
                            }
                        }
                        else if (5 <= LoopCt && LoopCt <= 7)
                        {
                            if (2 <= p_nEnableAxisNum)
                            {
                                bSendCmd = true;
                            }
                        }
                        else if (8 <= LoopCt && LoopCt <= 10)
                        {
                            if (3 <= p_nEnableAxisNum)
                            {
                                bSendCmd = true;
                            }
                        }
                        else if (11 <= LoopCt && LoopCt <= 13)
                        {
                            if (4 <= p_nEnableAxisNum)
                            {
                                bSendCmd = true;
                            }
                        }
                    }
                    strCmd = strCmd + "\r\n";

                    // 生成したコマンドを送信する。
                    if (bSendCmd == true)
                    {
                        strRetAll = "";
                        if (Common.g_Comm.StartSend(strCmd, 38, out strRetAll) == false)
                        {
                            if (Common.g_Comm.ErrNo == -3)
                            {
                                DispErrContents(strRetAll);
                            }
                            else if (Common.g_Comm.ErrNo == -4)
                            {
                                DispUnknownErrContents(strRetAll);
                            }
                            else
                            {
                                DispCommErrMsg();
                                Common.g_Comm.PortClose();
                            }
                            // The first failing read stops the loop with false; values already
                            // stored in p_Param stay.
                            bAns = false;
                            break;
                        }


                        // コントローラからの応答データより，モードライン情報を取得する。
                        strValue = strRetAll;
                        if (LoopCt == 0)
                        {
                            long lTmpVal = 0;

                            // Block 0 supplies nAutoPrg from 24-27, nEMGLogic from 16-17,
                            // nPputWrite from 18-19, nAlarmClear from 20-21, and the axis mask
                            // from 6-7, all hexadecimal.
                            p_Param.nAutoPrg = System.Convert.ToInt32(strValue.Substring(24, 4), 16);
                            lTmpVal = System.Convert.ToInt32(strValue.Substring(6, 2), 16);
                            p_Param.nEMGLogic = System.Convert.ToInt32(strValue.Substring(16, 2), 16);
                            p_Param.nAlarmClear = System.Convert.ToInt32(strValue.Substring(20, 2), 16);
                            p_Param.nPputWrite = System.Convert.ToInt32(strValue.Substring(18, 2), 16);

                            // nAxis starts at D_MAX_AXIS_NUM and loses one for each clear mask
                            // bit, and each cleared axis gets a fresh DetailParam. For example
                            // mask "05" with four axes clears bits 1 and 3, giving nAxis 2. This
                            // runs before step 1, so the reset entries still receive nHomeSeq and
                            // the wide-slider flag afterwards.
                            p_Param.nAxis = Common.D_MAX_AXIS_NUM;
                            for (int j = Common.D_MAX_AXIS_NUM - 1; 0 <= j; j--)
                            {
                                if ((lTmpVal & (1 << j)) == 0)
                                {
                                    // クリアする
                                    p_Param.arrDetail[j] = new Common.DetailParam();
                                    p_Param.nAxis--;
                                }
                            }
                        }
                        else if (LoopCt == 1)
                        {
                            // Step 1 fills every axis slot, enabled or not. nHomeSeq comes from
                            // the byte at 4 + 2 × index, and the wide-slider flag from the byte at
                            // 12 + 2 × index; the flag is 1 only for the value 7, as in
                            // GetWithWideSliderInfo.
                            for (int ix = 0; ix < Common.D_MAX_AXIS_NUM; ix++)
                            {
                                Common.DetailParam typDtl = (Common.DetailParam)p_Param.arrDetail[ix];

                                typDtl.nHomeSeq = System.Convert.ToInt32(strValue.Substring(4 + ix * 2, 2), 16);
                                typDtl.nWideSlider = System.Convert.ToInt32(strValue.Substring(12 + ix * 2, 2), 16) == 7 ? 1 : 0; //ｗワイドスライダ情報
                            }
                        }
                        else
                        {
                            int nTargetAxisIdx = 0;

                            // The three steps of each group map to one axis index: 2-4 to 0, 5-7
                            // to 1, 8-10 to 2 and 11-13 to 3, the same as (LoopCt - 2) / 3.
                            switch (LoopCt)
                            {
                                case 2:
                                case 3:
                                case 4:
                                    nTargetAxisIdx = 0;
                                    break;

                                case 5:
                                case 6:
                                case 7:
                                    nTargetAxisIdx = 1;
                                    break;

                                case 8:
                                case 9:
                                case 10:
                                    nTargetAxisIdx = 2;
                                    break;

                                case 11:
                                case 12:
                                case 13:
                                    nTargetAxisIdx = 3;
                                    break;
                            }
                            Common.DetailParam typDtl = (Common.DetailParam)p_Param.arrDetail[nTargetAxisIdx];
                            // 原点復帰パラメータ
                            if (LoopCt == 2 || LoopCt == 5 || LoopCt == 8 || LoopCt == 11)
                            {
                                // Home block: nHomeOffset at 4-7, nHomePush at 8-9, the two
                                // velocities and nHomePushVel at 10-15, nPgAlarm at 16-19 and
                                // nPgFunc at 20-21, all hexadecimal.
                                typDtl.nHomeOffset = System.Convert.ToInt64(strValue.Substring(4, 4), 16);
                                typDtl.nHomePush = System.Convert.ToInt64(strValue.Substring(8, 2), 16);
                                typDtl.nHomeVel = System.Convert.ToInt64(strValue.Substring(10, 2), 16);
                                typDtl.nHomeOfsVel = System.Convert.ToInt64(strValue.Substring(12, 2), 16);
                                typDtl.nHomePushVel = System.Convert.ToInt64(strValue.Substring(14, 2), 16);
                                typDtl.nPgAlarm = System.Convert.ToInt64(strValue.Substring(16, 4), 16);
                                typDtl.nPgFunc = System.Convert.ToInt64(strValue.Substring(20, 2), 16);
                            }
                            // アクチュエータパラメータ
                            else if (LoopCt == 3 || LoopCt == 6 || LoopCt == 9 || LoopCt == 12)
                            {
                                string TargetActName;
                                string strSpeed;
                                string strSpeedName;
                                int nTargetStroke;

                                TargetActName = "";
                                strSpeed = "";
                                nTargetStroke = 0;

                                // The actuator block has the same layout as the record
                                // GetDeviceInfo reads. Lead, pulses, stroke pulses and jog speed
                                // are at 6-7, 8-11, 12-17 and 18-19, the size at 20-21, the letter
                                // code at 22-23 and the stroke at 24-27.
                                typDtl.nAxisMaOrXa = System.Convert.ToInt64(strValue.Substring(4, 2), 16);
                                typDtl.nAxisLead = System.Convert.ToInt64(strValue.Substring(6, 2), 16);
                                typDtl.nAxisPulse = System.Convert.ToInt64(strValue.Substring(8, 4), 16);
                                typDtl.nAxisStroke = System.Convert.ToInt64(strValue.Substring(12, 6), 16);
                                typDtl.nAxisJogVel = System.Convert.ToInt64(strValue.Substring(18, 2), 16);

                                //size読み込み部
                                TargetActName = System.Convert.ToInt32(strValue.Substring(20, 2), 16).ToString();
                                strSpeed = ((char)System.Convert.ToInt32(strValue.Substring(22, 2), 16)).ToString();
                                nTargetStroke = System.Convert.ToInt32(strValue.Substring(24, 4), 16);

                                // Only letter E changes the size text here, for example "E" plus
                                // "35", while M and N get no special case as they do in
                                // GetDeviceInfo. Any other letter gives a leading space, such as "
                                // 42".
                                if (strSpeed == "E")
                                {
                                    TargetActName = "E" + TargetActName;
                                }
                                else
                                {
                                    TargetActName = " " + TargetActName;
                                }

                                strSpeedName = "";
                                typDtl.nActuatorSize = SizeStrToSizeIdx(TargetActName);
                                typDtl.nActuatorSpeed = ReverseSpeedValue(typDtl.nActuatorSize, strSpeed, out strSpeedName);
                                typDtl.nActuatorStroke = StrokeStrToStrokeIdx(typDtl.nActuatorSize, typDtl.nActuatorSpeed, nTargetStroke);
                                // strAxisActuator joins the size, the speed text and the stroke as
                                // three digits. Size " 42" and stroke 50 give " 42", then the
                                // speed text, then "050", without the D_ACT_NAME prefix or dashes
                                // of the device name.
                                typDtl.strAxisActuator = TargetActName + strSpeedName + nTargetStroke.ToString("000");

                            }
                            // ポジションテーブルパラメータ
                            else if (LoopCt == 4 || LoopCt == 7 || LoopCt == 10 || LoopCt == 13)
                            {
                                // Position-table block: nInpWid, nHoldTime, nAxisAutoDrv,
                                // nPgTimer, nLsTimer and nSoftLimit are consecutive hexadecimal
                                // bytes from position 4 to 15.
                                typDtl.nInpWid = System.Convert.ToInt64(strValue.Substring(4, 2), 16);
                                typDtl.nHoldTime = System.Convert.ToInt64(strValue.Substring(6, 2), 16);
                                typDtl.nAxisAutoDrv = System.Convert.ToInt64(strValue.Substring(8, 2), 16);
                                typDtl.nPgTimer = System.Convert.ToInt64(strValue.Substring(10, 2), 16);
                                typDtl.nLsTimer = System.Convert.ToInt64(strValue.Substring(12, 2), 16);
                                typDtl.nSoftLimit = System.Convert.ToInt64(strValue.Substring(14, 2), 16);
                            }
                        }
                        // bAns tracks the last block actually sent, and skipped steps leave it
                        // unchanged. Steps 0 and 1 are always sent, so true means every block that
                        // was attempted was read.
                        bAns = true;
                    }
                }

                if (bAns == true)
                {
                    ClearErrContents();
                }

                // The progress bar is hidden here and also on the early return after a failed
                // PortOpen.
                DispProgress(false);

                return bAns;

            }
        }
        #endregion

    }
}
