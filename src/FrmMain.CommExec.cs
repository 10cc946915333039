/*
 * Sends command strings ending in CR LF to an Xp-series controller through the shared
 * Common.g_Comm object, and turns the fixed-position hexadecimal replies into program numbers,
 * step data, positions, input bits and status flags for the form. Each method except
 * MoveToHomeProc has the same shape. It locks Common.g_Comm, opens the port if it is closed, sets
 * a timeout and calls StartSend. It then either parses the reply or sends the failure, by ErrNo,
 * to one of the form's error displays. The methods ending in Rpt, and AllProgramStop, use a fixed
 * timeout of 300 and repeat the send up to Common.D_CMD_SEND_RPTCNT times, clearing the buffer
 * before each try. A successful call clears the shown error text once the lock is released;
 * MoveToHomeProc chains MoveToHome with repeated CheckOrgComp polls.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    public partial class FrmMain : Form
    {
        //--------------------------------------------------------//
        //                                                        //
        //              Xpシリーズ通信機能関連関数                //
        //                                                        //
        //--------------------------------------------------------//

        /// <summary>
        /// 実行中のプログラム番号を取得
        /// </summary>
        /// <param name="p_arrPrgNo">実行中のプログラム番号格納用リスト</param>
        /// <returns>成功/失敗</returns>
        public bool ReadExecPrgNo(ArrayList p_arrPrgNo)
        {
            // Stays false unless the 0TS reply is received and parsed; every early exit and every
            // failure branch returns this value unchanged.
            bool iRetc = false;    // 戻り値

            // 配列初期化
            p_arrPrgNo.Clear();

            // Locking the shared comm object keeps another caller from interleaving its command
            // and reply with this one; every exchange in this file takes the same lock, so callers
            // on different threads run one exchange at a time.
            lock (Common.g_Comm)
            {
                // The port is opened on demand; a closed port is expected after a communication
                // error, because the generic failure branch below closes it.
                if (Common.g_Comm.IsOpen == false)
                {
                    // When opening fails the method returns false at once, with no error text
                    // shown and the list already cleared; leaving the lock block by return
                    // releases the lock.
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                // Timeout is a property of the shared object and other methods here set different
                // values, so it must be assigned before every StartSend.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                // 現在実行中のプログラム番号取得
                if (Common.g_Comm.StartSend("0TS\r\n", 25, out strRcvData) == false)
                {
                    // ErrNo decides how a failed exchange is reported: -3 passes the received text
                    // to DispErrContents, -4 passes it to DispUnknownErrContents, and any other
                    // value shows the generic message and closes the port, so the next call
                    // reopens it.
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // 実行中プログラム番号取得
                    for (int i = 0; i < Common.D_MAX_PRG_EXEC; i++)
                    {
                        // The reply holds one two-digit hex field per program slot starting at
                        // index 3; slot i is read from index 3 + 2*i, so slot 2 comes from indexes
                        // 7 and 8.
                        int prgNo = 0;
                        if (System.Int32.TryParse(
                                strRcvData.Substring(3 + 2 * i, 2),
                                System.Globalization.NumberStyles.HexNumber,
                                null,
                                out prgNo))
                        {
                            // Only positive numbers are kept: a field of '00' and a field that
                            // fails to parse both leave 0 and are skipped, so '0A' adds 10 while
                            // '00' adds nothing.
                            if (0 < prgNo)
                            {
                                // 実行中のプログラム番号を配列に格納
                                p_arrPrgNo.Add(prgNo);
                            }
                        }
                    }

                    // Success is reported even when no slot held a number, so an empty list with a
                    // true result is a valid outcome.
                    iRetc = true;
                }
            }

            // The error text is cleared only on success and only after the lock is released;
            // failures leave whatever the error branch displayed.
            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 実行中のプログラム番号を取得(リピート条件付き)
        /// </summary>
        /// <param name="p_arrPrgNo">実行中のプログラム番号格納用リスト</param>
        /// <returns>成功/失敗</returns>
        public bool ReadExecPrgNoRpt(ArrayList p_arrPrgNo)
        {
            // Same 0TS exchange and parsing as ReadExecPrgNo, but with a fixed timeout and
            // repeated sends, so a single failed try does not fail the call.
            bool iRetc = false;    // 戻り値

            // 配列初期化
            p_arrPrgNo.Clear();

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                // A fixed 300 is used here instead of the named timeout constants; the total time
                // of a failing call grows with D_CMD_SEND_RPTCNT, since every try also sleeps
                // D_COMM_DELAY first.
                Common.g_Comm.Timeout = 300;

                // 現在実行中のプログラム番号取得
                bool bSend = false;
                // 受信成功するまで受信回数分リトライ
                for (int i = 0; !bSend && i < Common.D_CMD_SEND_RPTCNT; ++i)
                {
                    // The sleep comes before every send, including the first, and BufferClear is
                    // called before every try, so each StartSend starts from a cleared buffer.
                    System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                    Common.g_Comm.BufferClear();
                    // The loop stops at the first successful send; strRcvData and ErrNo then hold
                    // the results of the last attempt only.
                    bSend = Common.g_Comm.StartSend("0TS\r\n", 25, out strRcvData);
                }

                // Reached with bSend false only after every try has failed, and only the ErrNo of
                // the final attempt chooses the error display.
                if (bSend == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // 実行中プログラム番号取得
                    for (int i = 0; i < Common.D_MAX_PRG_EXEC; i++)
                    {
                        // Parsing matches ReadExecPrgNo: slot i is the two hex digits at index 3 +
                        // 2*i, and zero or unparsable fields are dropped.
                        int prgNo = 0;
                        if (System.Int32.TryParse(
                                strRcvData.Substring(3 + 2 * i, 2),
                                System.Globalization.NumberStyles.HexNumber,
                                null,
                                out prgNo))
                        {
                            if (0 < prgNo)
                            {
                                // 実行中のプログラム番号を配列に格納
                                p_arrPrgNo.Add(prgNo);
                            }
                        }
                    }

                    iRetc = true;
                }
            }

            // Cleared only on success, outside the lock, as in the non-retrying version.
            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// プログラムの実行中のコマンド取得
        /// </summary>
        /// <param name="p_nPrgNo">プログラム番号</param>
        /// <param name="p_nStepNo">実行中のコマンド(ステップ番号)格納用変数</param>
        /// <returns>成功/失敗</returns>
        public bool ReadExecCommand(int p_nPrgNo, out int p_nStepNo)
        {
            // Asks which step a program is on by sending 0PT followed by the program number as two
            // uppercase hex digits; program 10 gives '0PT0A'.
            bool iRetc = false;    // 戻り値
            // The out value starts at 0, so every failure path, including a closed port that
            // cannot be opened, reports step 0.
            p_nStepNo = 0;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                // This exchange uses D_COMM_TIME_OUT rather than the short timeout used for 0TS.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // 実行中のコマンド(ステップ番号)取得
                if (Common.g_Comm.StartSend("0PT" + p_nPrgNo.ToString("X2") + "\r\n", 28, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    long nTemp1 = 0;
                    System.Int64.TryParse(
                        strRcvData.Substring(3, 2),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out nTemp1);

                    // The step number is the two hex digits at indexes 5 and 6; a reply with '1F'
                    // there yields step 31. int.TryParse sets the out parameter to 0 when the
                    // digits are not valid hex.
                    int.TryParse(
                        strRcvData.Substring(5, 2),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out p_nStepNo);

                    // True means the exchange worked; it does not say whether the step field
                    // parsed.
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// プログラムの実行中のコマンド取得(リピート条件付き)
        /// </summary>
        /// <param name="p_nPrgNo">プログラム番号</param>
        /// <param name="p_nStepNo">実行中のコマンド(ステップ番号)格納用変数</param>
        /// <returns>成功/失敗</returns>
        public bool ReadExecCommandRpt(int p_nPrgNo, out int p_nStepNo)
        {
            // Retrying form of ReadExecCommand: the same 0PT request and the same step field at
            // indexes 5 and 6, sent up to D_CMD_SEND_RPTCNT times with a fixed timeout of 300.
            bool iRetc = false;    // 戻り値
            p_nStepNo = 0;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = 300;

                // 実行中のコマンド(ステップ番号)取得
                bool bSend = false;
                // 受信成功するまで受信回数分リトライ
                for (int i = 0; !bSend && i < Common.D_CMD_SEND_RPTCNT; ++i)
                {
                    // Each try sleeps D_COMM_DELAY and clears the buffer before sending; the
                    // command string is rebuilt on every pass but is identical each time.
                    System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                    Common.g_Comm.BufferClear();
                    bSend = Common.g_Comm.StartSend("0PT" + p_nPrgNo.ToString("X2") + "\r\n", 28, out strRcvData);
                }
                
                // Reached with bSend false only after the last try has failed, so the error text
                // shown comes from that try.
                if (bSend == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    long nTemp1 = 0;
                    System.Int64.TryParse(
                        strRcvData.Substring(3, 2),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out nTemp1);

                    // Step number from indexes 5 and 6, parsed as hex; an invalid field gives 0.
                    int.TryParse(
                        strRcvData.Substring(5, 2),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out p_nStepNo);

                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }
            return iRetc;
        }

        /// <summary>
        /// プログラム情報取得
        /// </summary>
        /// <param name="p_nPrgNo">プログラム番号</param>
        /// <param name="p_nStepNo">コマンド(ステップ)番号</param>
        /// <param name="p_Data">取得したデータ格納用構造体</param>
        /// <returns>成功/失敗</returns>
        public bool ReadProgramStep(int p_nPrgNo, int p_nStepNo, Common.CommandData p_Data)
        {
            // Reads one program step with '0RN' plus program and step, each as two hex digits
            // (program 1, step 16 gives '0RN0110'), and fills p_Data with the command name and its
            // operation, condition and result strings.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                // The standard timeout applies, as for the other single reads of program data.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // コマンド情報取得
                if (Common.g_Comm.StartSend("0RN" + p_nPrgNo.ToString("X2") + p_nStepNo.ToString("X2") + "\r\n", 26,
                                            out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    long nTemp1 = 0;

                    System.Int64.TryParse(
                        strRcvData.Substring(5, 2),
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out nTemp1);

                    // The command number at indexes 5 and 6 is 1-based: '03' selects
                    // g_CommandList[2]. Zero, a parse failure, or a number past the end of the
                    // list leaves p_Data untouched, yet the method still returns true.
                    if ((0 < nTemp1) && (nTemp1 <= Common.g_CommandList.Count))
                    {
                        // The format entry supplies the command name and the lists that each
                        // decoded field is checked against.
                        Common.ProgramFormat format = (Common.ProgramFormat)Common.g_CommandList[(int)nTemp1 - 1];

                        // nCmdIdx stores the 0-based index, one less than the number in the reply.
                        p_Data.nCmdIdx = (int)nTemp1 - 1;

                        // コマンド
                        p_Data.strCmd = format.strCmd;

                        // ---- オペレーション１取得 ----
                        System.Int64.TryParse(
                            strRcvData.Substring(7, 6),
                            System.Globalization.NumberStyles.HexNumber,
                            null,
                            out nTemp1);

                        // 加速度は10倍した値にする
                        if (p_Data.strCmd.CompareTo("ACC") == 0 &&
                            10 <= nTemp1 && nTemp1 <= 4000000)
                        { nTemp1 *= 10; }

                        // Operation 1 is the six hex digits at indexes 7 to 12. For ACC, values
                        // from 10 to 4000000 were multiplied by 10 just above, so '0003E8' (1000)
                        // becomes 10000 before GetOperationStr turns it into text. The text is
                        // kept only when CheckProgram accepts it against format.arrOperation1;
                        // otherwise the field becomes empty.
                        if (CheckProgram(GetOperationStr(nTemp1, format.arrOperation1), format.arrOperation1) == true)
                        { p_Data.strOperation1 = GetOperationStr(nTemp1, format.arrOperation1); }
                        else
                        { p_Data.strOperation1 = ""; }

                        // ---- オペレーション２取得 ----
                        System.Int64.TryParse(
                            strRcvData.Substring(13, 6),
                            System.Globalization.NumberStyles.HexNumber,
                            null,
                            out nTemp1);

                        // Operation 2 comes from indexes 13 to 18 and is never scaled; a rejected
                        // value becomes an empty string, as with operation 1.
                        if (CheckProgram(GetOperationStr(nTemp1, format.arrOperation2), format.arrOperation2) == true)
                        { p_Data.strOperation2 = GetOperationStr(nTemp1, format.arrOperation2); }
                        else
                        { p_Data.strOperation2 = ""; }

                        // ---- コンディション取得 ----
                        System.Int64.TryParse(
                            strRcvData.Substring(19, 3),
                            System.Globalization.NumberStyles.HexNumber,
                            null,
                            out nTemp1);
                        // The condition is three hex digits at indexes 19 to 21, turned into text
                        // by GetConditionStr and checked against format.arrCondition.
                        if (CheckProgram(GetConditionStr(nTemp1), format.arrCondition) == true)
                        { p_Data.strCondition = GetConditionStr(nTemp1); }
                        else
                        { p_Data.strCondition = ""; }

                        // ---- リザルト取得 ----
                        System.Int64.TryParse(
                            strRcvData.Substring(22, 2),
                            System.Globalization.NumberStyles.HexNumber,
                            null,
                            out nTemp1);
                        // The result is two hex digits at indexes 22 and 23, checked against
                        // format.arrResult; GetResultStr is called a second time to store the
                        // accepted text.
                        if (CheckProgram(GetResultStr(nTemp1), format.arrResult) == true)
                        { p_Data.strResult = GetResultStr(nTemp1); }
                        else
                        { p_Data.strResult = ""; }
                    }

                    // True here only says that the exchange worked; whether p_Data was filled
                    // depends on the command index check above.
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// プログラム停止
        /// </summary>
        /// <param name="p_nPrgNo">プログラム番号</param>
        /// <returns>成功/失敗</returns>
        public bool ProgramStop(int p_nPrgNo)
        {
            // Stops one program by sending '0PM' with the program number as two hex digits;
            // program 3 gives '0PM03'. The reply is not parsed, so success means only that
            // StartSend returned true.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }

                string strRcvData = "";    // 受信データ
                // Uses the short timeout, like the other commands whose reply is not read.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                // コマンド送信＆データ受信
                if (Common.g_Comm.StartSend("0PM" + p_nPrgNo.ToString("X2") + "\r\n", 5, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 全てのプログラム停止
        /// </summary>
        /// <returns>成功/失敗</returns>
        public bool AllProgramStop()
        {
            // Sends '0PN' to stop all programs, retrying up to D_CMD_SEND_RPTCNT times with a
            // timeout of 300.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = 300;

                // 全プログラム停止
                bool bSend = false;
                // 受信成功するまで受信回数分リトライ
                for (int i = 0; !bSend && i < Common.D_CMD_SEND_RPTCNT; ++i)
                {
                    // Unlike the other retry loops, no sleep comes before each try here; tries
                    // follow one another with only BufferClear between them.
                    Common.g_Comm.BufferClear();
                    bSend = Common.g_Comm.StartSend("0PN\r\n", 5, out strRcvData);
                }

                // Only the ErrNo of the last attempt chooses the error display.
                if (bSend == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// システムパラメータ読込
        /// </summary>
        /// <param name="p_Param">取得したデータ格納用構造体</param>
        /// <returns>成功/失敗</returns>
        public bool ReadSystemParam(Common.SystemParameter p_Param)
        {
            // Sends '0RD1' and copies four two-digit hex fields from the reply, at indexes 12, 14,
            // 16 and 18, into nSystemParam1 to nSystemParam4 of p_Param.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // システムパラメータ読込
                if (Common.g_Comm.StartSend("0RD1\r\n", 38, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // The first field sits at indexes 12 and 13; '1A' there gives nSystemParam1 =
                    // 26. Int64.TryParse writes 0 when the text is not valid hex, so a bad field
                    // is stored as 0 rather than keeping its old value.
                    System.Int64.TryParse(strRcvData.Substring(12, 2),
                                          System.Globalization.NumberStyles.HexNumber,
                                          null,
                                          out p_Param.nSystemParam1);

                    System.Int64.TryParse(strRcvData.Substring(14, 2),
                                          System.Globalization.NumberStyles.HexNumber,
                                          null,
                                          out p_Param.nSystemParam2);

                    System.Int64.TryParse(strRcvData.Substring(16, 2),
                                          System.Globalization.NumberStyles.HexNumber,
                                          null,
                                          out p_Param.nSystemParam3);

                    System.Int64.TryParse(strRcvData.Substring(18, 2),
                                          System.Globalization.NumberStyles.HexNumber,
                                          null,
                                          out p_Param.nSystemParam4);

                    // p_Param is written in place, field by field; on any failure path it keeps
                    // the values it had.
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// モード変更
        /// </summary>
        /// <param name="p_JogMode">Jogモード</param>
        /// <param name="p_IoMode">Ioモード</param>
        /// <param name="p_nAxisNum">モード変更対象の軸数</param>
        /// <returns>成功/失敗</returns>
        public bool ChangeMode(Common.JogMode p_JogMode, Common.IoMode p_IoMode, int p_nAxisNum)
        {
            // Builds a '0CM' command whose first data digit is the integer value of p_IoMode,
            // followed by digits for the axes up to D_MAX_AXIS_NUM.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                // 送信データ作成
                string strTempData = ((int)p_IoMode).ToString();
                // Axes below p_nAxisNum get the JogMode digit: '0' for Disable, and the enum's
                // integer value for Enable or DirectTeaching. Axes at or above p_nAxisNum always
                // get '0'.
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    if (i < p_nAxisNum)
                    {
                        switch (p_JogMode)
                        {
                            case Common.JogMode.Disable:
                                // Jog不可の軸指定
                                strTempData += ("0");
                                continue;
                            case Common.JogMode.Enable:
                            case Common.JogMode.DirectTeaching:
                                // Jog可/ダイレクトティーチの軸指定
                                strTempData += ((int)p_JogMode).ToString();
                                continue;
                            default:
                                continue;
                        }
                    }
                    else
                    {
                        // コントローラ接続数外の軸を指定
                        strTempData += ("0");
                    }
                }
                // With D_MAX_AXIS_NUM of 4, p_nAxisNum of 2, Disable and an IoMode value of 1, the
                // data is '1' then '0000', so '0CM10000' plus CR LF is sent.
                string strRcvData = "";    // 受信データ
                string strCmdData = "0CM";   // コマンドデータ
                strCmdData += (strTempData + "\r\n");
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                // The fixed 100 ms pause is taken while the lock is held, so other callers wait
                // through it too.
                System.Threading.Thread.Sleep(100);

                // コマンド送信＆データ受信
                if (Common.g_Comm.StartSend(strCmdData, 10, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        // For ErrNo -3 this method also puts a fixed resource string in the status
                        // label, besides the received error text.
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // The reply is not parsed; acceptance of the send is the whole result.
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// ダイレクトティーチ
        /// </summary>
        /// <param name="p_nAxis">ダイレクトティーチを行う軸指定</param>
        /// <param name="p_bFlg">ダイレクトティーチ(ON/OFF)の指定</param>
        /// <returns>成功/失敗</returns>
        public bool DirectTeach(int p_nAxis, bool p_bFlg)
        {
            // Sends a '0CM' command with a leading '0' and one digit per axis, marking with '2'
            // the axes selected by the bit mask p_nAxis when p_bFlg is true.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strTempData = "";   // 送信データ作成
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    // Bit i of p_nAxis selects axis i. With p_nAxis = 5 (binary 101), p_bFlg true
                    // and four axes, the digits are 2, 0, 2, 0, giving '0CM02020'. With p_bFlg
                    // false every axis gets '0' whatever the mask.
                    if ((p_bFlg == true) && ((p_nAxis & ((int)Math.Pow(2, i))) > 0))
                    {
                        strTempData += "2";
                    }
                    else
                    {
                        strTempData += "0";
                    }
                }
                string strRcvData = "";    // 受信データ
                // The first data digit is fixed at '0' here, while ChangeMode puts the IoMode
                // value in that place.
                string strCmdData = "0CM0";   // コマンドデータ
                strCmdData += (strTempData + "\r\n");
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // コマンド送信＆データ受信
                if (Common.g_Comm.StartSend(strCmdData, 10, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        // As in ChangeMode, ErrNo -3 also sets the status label to the same
                        // resource string.
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // ResetCompFalg is raised only when the command was accepted; it is set inside
                    // the lock, before the error text is cleared.
                    ResetCompFalg = true;
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// Jog加速度設定
        /// </summary>
        /// <param name="p_nAcc">設定する加速度</param>
        /// <returns>成功/失敗</returns>
        public bool WriteJogAcc(int p_nAcc)
        {
            // Sends '0JA' with the acceleration in hex, after checking that it lies between 1 and
            // 2000.
            bool iRetc = false;    // 戻り値

            // Outside 1 to 2000 the method returns false at once, with no port access and no
            // change to the error text.
            if ((1 <= p_nAcc) && (p_nAcc <= 2000))
            {
                lock (Common.g_Comm)
                {
                    if (Common.g_Comm.IsOpen == false)
                    {
                        if (Common.g_Comm.PortOpen() == false)
                        {
                            return iRetc;
                        }
                    }
                    string strRcvData = "";    // 受信データ
                    // 'X2' pads to at least two hex digits: 16 becomes '10' and 5 becomes '05',
                    // while values from 256 up take three digits, 2000 becoming '7D0'.
                    string strCmdData = "0JA" + p_nAcc.ToString("X2") + "\r\n";
                    Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                    // コマンド送信＆データ受信
                    if (Common.g_Comm.StartSend(strCmdData, 5, out strRcvData) == false)
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            // エラー文字列表示
                            DispErrContents(strRcvData);
                            lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            // エラー文字列不定の場合
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            // エラーメッセージ表示
                            DispCommErrMsg();
                            // 通信クローズ
                            Common.g_Comm.PortClose();
                        }
                    }
                    else
                    {
                        iRetc = true;
                    }
                }

                // Sits inside the range check, so an out-of-range call never clears the error
                // text.
                if (iRetc == true)
                {
                    // エラー文字列クリア
                    ClearErrContents();
                }
            }

            return iRetc;
        }

        /// <summary>
        /// 手動動作速度・加速度設定
        /// </summary>
        /// <param name="p_nVel">設定する速度</param>
        /// <param name="p_nAcc">設定する加速度</param>
        /// <returns>成功/失敗</returns>
        public bool WriteMoveVelAcc(int p_nVel, int p_nAcc)
        {
            // Sends '0CV' with the speed as three hex digits and one tenth of the acceleration as
            // two hex digits.
            bool iRetc = false;    // 戻り値

            // Speed must be 1 to 900 and acceleration 10 to 2000; otherwise false is returned
            // without sending anything.
            if ((1 <= p_nVel) && (p_nVel <= 900) && (10 <= p_nAcc) && (p_nAcc <= 2000))
            {
                lock (Common.g_Comm)
                {
                    if (Common.g_Comm.IsOpen == false)
                    {
                        if (Common.g_Comm.PortOpen() == false)
                        {
                            return iRetc;
                        }
                    }
                    string strRcvData = "";    // 受信データ
                    // Speed 300 gives '12C' and acceleration 1000 gives 100, '64', so '0CV12C64'
                    // is sent. The division drops the remainder, so 1005 is also sent as 100; the
                    // limits give at most '384' for speed and 'C8' for acceleration.
                    string strCmdData = "0CV" + p_nVel.ToString("X3") + (p_nAcc / 10).ToString("X2") + "\r\n";
                    Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                    // コマンド送信＆データ受信
                    if (Common.g_Comm.StartSend(strCmdData, 5, out strRcvData) == false)
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            // エラー文字列表示
                            DispErrContents(strRcvData);
                            lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            // エラー文字列不定の場合
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            // エラーメッセージ表示
                            DispCommErrMsg();
                            // 通信クローズ
                            Common.g_Comm.PortClose();
                        }
                    }
                    else
                    {
                        iRetc = true;
                    }
                }

                if (iRetc == true)
                {
                    // エラー文字列クリア
                    ClearErrContents();
                }
            }

            return iRetc;
        }

        /// <summary>
        /// 原点復帰完了状態確認
        /// </summary>
        /// <param name="p_nAxisNum">軸数</param>
        /// <param name="p_bComplete">原点位置(true/false)</param>
        /// <returns>成功/失敗</returns>
        public bool CheckOrgComp(int p_nAxisNum, out bool p_bComplete)
        {
            // Sends '0RH' and reads a single character of the reply to decide whether all
            // p_nAxisNum axes have completed the return to origin.
            bool iRetc = false;    // 戻り値
            // False by default, so a failed exchange never reports completion.
            p_bComplete = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                // 原点復帰完了状態チェック
                if (Common.g_Comm.StartSend("0RH\r\n", 6, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        // ErrNo -3 also sets the status label, as in the other axis commands.
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // The return value is set before parsing; it reports that the exchange worked,
                    // separately from p_bComplete.
                    iRetc = true;
                    // Only the character at index 3 is compared; the rest of the reply is
                    // discarded.
                    strRcvData = strRcvData.Substring(3, 1);
                    int totalNum = 0;

                    // 制御軸全軸の数値を算出
                    for (int i = 0; i < p_nAxisNum; ++i)
                    {
                        // totalNum is the sum of 2^i for each axis, that is 2^n - 1: one axis
                        // gives 1, three axes give 7.
                        totalNum += ((int)Math.Pow(2, i));
                    }

                    // The character is compared as text with the decimal string of totalNum, or
                    // with 'F'; for three axes either '7' or 'F' sets p_bComplete.
                    if ((strRcvData == totalNum.ToString()) || (strRcvData == "F"))
                    {
                        // 原点位置
                        p_bComplete = true;
                    }
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 原点復帰(完了まで待機)
        /// </summary>
        /// <param name="p_nAxisNum">軸数</param>
        /// <returns>成功/失敗</returns>
        public bool MoveToHomeProc(int p_nAxisNum)
        {
            // Starts the return to origin and then polls CheckOrgComp until it reports completion,
            // blocking the calling thread until then.
            bool iRetc = false;      // 戻り値
            // If the start command fails, no polling is done and false is returned.
            if(MoveToHome(p_nAxisNum))
            {
                iRetc = true;
                bool  bOrgComp = false;    // 原点位置フラグ初期化
                do
                {
                    // Each poll takes and releases the comm lock on its own, so other callers can
                    // use the port between polls. A failed poll ends the wait with false.
                    if (CheckOrgComp(p_nAxisNum, out bOrgComp) == false)
                    {
                        iRetc = false;
                        break;
                    }
                    // A 10 ms pause separates polls; the loop has no count limit, so it ends only
                    // on completion or on a failed check.
                    System.Threading.Thread.Sleep(10);
                } while (bOrgComp == false);
            }
            return iRetc;
        }

        /// <summary>
        /// 原点復帰
        /// </summary>
        /// <param name="p_nAxisNum">軸数</param>
        /// <returns>成功/失敗</returns>
        public bool MoveToHome(int p_nAxisNum)
        {
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }

                // 対象軸の指定値作成
                int nAxisState = 0;
                // The axis mask has the low p_nAxisNum bits set: three axes give 7, four give 15.
                for (int i = 0; i < p_nAxisNum; ++i)
                {
                    nAxisState |= ((int)(Math.Pow(2, i)));
                }
                string strRcvData = "";    // 受信データ
                // The mask follows '0MP000' as uppercase hex with no padding, so three axes send
                // '0MP0007' and four send '0MP000F'.
                string strCmdData = "0MP000" + nAxisState.ToString("X") + "\r\n";
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;

                // コマンド送信＆データ受信
                if (Common.g_Comm.StartSend(strCmdData, 5, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // Success means the command was accepted; completion is checked separately by
                    // CheckOrgComp.
                    iRetc = true;
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 現在位置取得
        /// </summary>
        /// <param name="p_nAxisIdx">軸INDEX</param>
        /// <param name="p_nPulse">現在位置をパルス数で格納する変数</param>
        /// <returns>成功/失敗</returns>
        public bool ReadCurrentPos(int p_nAxisIdx, out long p_nPulse)
        {
            // Reads one axis position with '0RC' followed by a mask that has only that axis's bit
            // set.
            bool iRetc = false;    // 戻り値
            p_nPulse = 0;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                // Axis index 2 gives mask 4 and the command '0RC4'; index 0 gives '0RC1'.
                int nAxisState = (int)(Math.Pow(2, p_nAxisIdx));   // 対象軸の指定値
                string strRcvData = "";    // 受信データ
                string strCmdData = "0RC" + nAxisState.ToString("X") + "\r\n";
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // 現在位置取得
                System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                // D_COMM_DELAY is slept just before the send, inside the lock.
                if (Common.g_Comm.StartSend(strCmdData, 11, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                    // The position is the five hex digits at indexes 4 to 8; '003E8' gives 1000
                    // pulses and an invalid field gives 0. Unlike the array version, no upper
                    // limit is applied to the value.
                    System.Int64.TryParse(strRcvData.Substring(4, 5),
                                          System.Globalization.NumberStyles.HexNumber, null, out p_nPulse);
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 現在位置取得
        /// </summary>
        /// <param name="p_nAxisNum">軸数</param>
        /// <param name="p_nPulse">現在位置をパルス数で格納する変数</param>
        /// <returns>成功/失敗</returns>
        public bool ReadCurrentPos(int p_nAxisNum, long[] p_nPulse)
        {
            // Reads the positions of the first p_nAxisNum axes in one exchange, each as a
            // five-digit hex field, into p_nPulse.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }

                // 対象軸の指定値作成
                int nAxisState = 0;
                // Same low-bit mask as MoveToHome: all p_nAxisNum axes are requested together.
                for (int i = 0; i < p_nAxisNum; ++i)
                {
                    nAxisState |= ((int)(Math.Pow(2, i)));
                }
                string strRcvData = "";    // 受信データ
                string strCmdData = "0RC" + nAxisState.ToString("X") + "\r\n";
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // 現在位置取得
                System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                // The number passed with the command grows by 5 per axis, one step for each
                // five-digit field read below: three axes give 21.
                if (Common.g_Comm.StartSend(strCmdData, 6 + p_nAxisNum * 5, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                    for (int i = 0; i < p_nAxisNum; ++i)
                    {
                        long n_pos = 0;
                        // Axis i is read from index 4 + 5*i; with three axes the fields start at
                        // 4, 9 and 14.
                        System.Int64.TryParse(strRcvData.Substring(4 + i * 5, 5),
                                              System.Globalization.NumberStyles.HexNumber, null,
                                              out n_pos);

                        // Axes beyond the array length are parsed but not stored, so a short array
                        // does not cause an index error.
                        if (i < p_nPulse.Length)
                        {
                            // オーバーフロー対策
                            if (n_pos >= 1048000)
                            {
                                // Readings of 1048000 or more are stored as 0. Five hex digits
                                // hold up to 1048575, so only the top 576 values are affected.
                                n_pos = 0;
                            }
                            p_nPulse[i] = n_pos;
                        }
                    }
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 現在位置取得(リピート条件付き)
        /// </summary>
        /// <param name="p_nAxisNum">軸数</param>
        /// <param name="p_nPulse">現在位置をパルス数で格納する変数</param>
        /// <returns>成功/失敗</returns>
        public bool ReadCurrentPosRpt(int p_nAxisNum, long[] p_nPulse)
        {
            // Retrying form of the array ReadCurrentPos, with the same mask, command and field
            // layout.
            bool iRetc = false;    // 戻り値

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }

                // 対象軸の指定値作成
                int nAxisState = 0;
                for (int i = 0; i < p_nAxisNum; ++i)
                {
                    nAxisState |= ((int)(Math.Pow(2, i)));
                }
                string strRcvData = "";    // 受信データ
                string strCmdData = "0RC" + nAxisState.ToString("X") + "\r\n";
                Common.g_Comm.Timeout = 300;

                // 現在位置取得
                bool bSend = false;
                // 受信成功するまで受信回数分リトライ
                for (int i = 0; !bSend && i < Common.D_CMD_SEND_RPTCNT; ++i)
                {
                    // The sleep and the buffer clear come before every try.
                    System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                    Common.g_Comm.BufferClear();
                    bSend = Common.g_Comm.StartSend(strCmdData, 6 + p_nAxisNum * 5, out strRcvData);
                }

                if (bSend == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                    for (int i = 0; i < p_nAxisNum; ++i)
                    {
                        long n_pos = 0;
                        System.Int64.TryParse(strRcvData.Substring(4 + i * 5, 5),
                                              System.Globalization.NumberStyles.HexNumber, null,
                                              out n_pos);

                        // Out-of-range axes are skipped as in ReadCurrentPos, but here values of
                        // 1048000 and above are stored as read, not replaced with 0.
                        if (i >= p_nPulse.Length) continue;
                        p_nPulse[i] = n_pos;
                    }
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 入力データ読込
        /// </summary>
        /// <param name="p_bInputData">読込んだデータを格納する用の配列</param>
        /// <returns>成功/失敗</returns>
        public bool ReadInputData(bool[] p_bInputData)
        {
            // Sends '0RY' and unpacks seven hex digits of the reply into the 28 flags of
            // p_bInputData.
            bool iRetc = false;    // 戻り値

            // The array must have exactly 28 entries, four bits for each of the seven digits; any
            // other length returns false before the port is touched.
            if (p_bInputData.Length != 28)
            {
                return iRetc;
            }

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // 入力データ読込
                if (Common.g_Comm.StartSend("0RY\r\n", 12, out strRcvData) == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    // The result is true once the exchange succeeds, whatever the digits contain.
                    iRetc = true;
                    for (int i = 0; i < 7; i++)
                    {
                        byte data = 0;
                        // Digit i is at index 3 + i; a character that is not hex parses to 0, so
                        // its four flags all become false.
                        Byte.TryParse(strRcvData.Substring(3 + i, 1),
                                      System.Globalization.NumberStyles.HexNumber, null, out data);

                        int bitIndex = 0;

                        // Bits are taken from the most significant down, so digit 'A' (1010) at i
                        // = 0 sets flags 0 to 3 to true, false, true, false.
                        for (int j = 3; j >= 0; j--)
                        {
                            p_bInputData[(i * 4) + bitIndex] = ((data & ((byte)Math.Pow(2, j))) > 0 ? true : false);
                            bitIndex++;
                        }
                    }
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }

        /// <summary>
        /// 入力データ読込(リピート条件付き)
        /// </summary>
        /// <param name="p_bInputData">読込んだデータを格納する用の配列</param>
        /// <returns>成功/失敗</returns>
        public bool ReadInputDataRpt(bool[] p_bInputData)
        {
            // Retrying form of ReadInputData, with the same 28-entry check and the same unpacking.
            bool iRetc = false;    // 戻り値

            if (p_bInputData.Length != 28)
            {
                return iRetc;
            }

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return iRetc;
                    }
                }
                string strRcvData = "";    // 受信データ
                Common.g_Comm.Timeout = 300;

                // 入力データ読込
                bool bSend = false;
                // 受信成功するまで受信回数分リトライ
                for (int i = 0; !bSend && i < Common.D_CMD_SEND_RPTCNT; ++i)
                {
                    // Each try waits D_COMM_DELAY and clears the buffer before sending '0RY'.
                    System.Threading.Thread.Sleep(Common.D_COMM_DELAY);
                    Common.g_Comm.BufferClear();
                    bSend = Common.g_Comm.StartSend("0RY\r\n", 12, out strRcvData);
                }

                if (bSend == false)
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // エラー文字列表示
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        // エラー文字列不定の場合
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        // エラーメッセージ表示
                        DispCommErrMsg();
                        // 通信クローズ
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    iRetc = true;
                    for (int i = 0; i < 7; i++)
                    {
                        byte data = 0;
                        // Digit i is again read from index 3 + i, with a non-hex character
                        // counting as 0.
                        Byte.TryParse(strRcvData.Substring(3 + i, 1),
                                      System.Globalization.NumberStyles.HexNumber, null, out data);

                        int bitIndex = 0;

                        for (int j = 3; j >= 0; j--)
                        {
                            // Same most-significant-first expansion: digit i fills flags 4*i to
                            // 4*i + 3.
                            p_bInputData[(i * 4) + bitIndex] = ((data & ((byte)Math.Pow(2, j))) > 0 ? true : false);
                            bitIndex++;
                        }
                    }
                }
            }

            if (iRetc == true)
            {
                // エラー文字列クリア
                ClearErrContents();
            }

            return iRetc;
        }
    }
}
