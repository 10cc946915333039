/*
 * Sends ASCII commands to a controller over the shared serial link Common.g_Comm and turns the hex
 * replies into flags and numbers. Each command method follows the same steps: lock g_Comm, open
 * the port if it is closed, set a timeout, call StartSend with a CR LF terminated command and a
 * count, and decode the reply. A failed send is handled by ErrNo: -3 and -4 show the reply text,
 * and any other code shows a communication error and closes the port, so the next call reopens it.
 * On success, ClearErrContents runs after the lock is released. The "Rpt" variants repeat the send
 * up to D_CMD_SEND_RPTCNT times, and further helpers choose a COM port, load the device list file,
 * and run the staged position write.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace XA_PA4
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region Device communication control library

        /// <summary>
        /// Gets the output signal.
        /// </summary>
        /// <param name="p_bOutputData"> Output signal data array</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadOutputData(bool[] p_bOutputData)
        {
            // The result starts as false, so every early exit reports failure; it becomes true
            // only after StartSend succeeds.
            bool bRet = false;

            //Check arguments
            if (p_bOutputData.Length != 20)
            {
                // Twenty flags are five hex digits of four bits each; any other length returns
                // false without touching the port.
                return bRet;
            }

            // Locking the shared comm object keeps this command and its reply from interleaving
            // with another thread's command on the same port.
            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    // The port is opened lazily on first use or after an error closed it; if it
                    // cannot be opened, the method returns false without showing a message.
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // The timeout is set before every send because the other methods here leave
                // different values on the same shared object.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // The count passed to StartSend changes with the command: 5 for commands whose
                // reply is only checked, and larger values for data reads such as this one. On
                // failure, strRecv carries whatever text the error branches display.
                if (Common.g_Comm.StartSend("0RB\r\n", 10, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        // For a device-reported error the status label is updated as well as the
                        // error contents, so the user sees both.
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        // ErrNo -4 is the result-check failure; the raw reply goes to the
                        // unknown-error display and the port stays open.
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        // Any other error also closes the port, so the next call goes back through
                        // PortOpen.
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // Reply characters at offsets 3 to 7 are five hex digits; each one expands
                    // into four consecutive flags, most significant bit first.
                    for (int i = 0; i <= 4; i++)
                    {
                        byte bItem = 0;
                        // The TryParse result is ignored, so a character that is not hex leaves
                        // bItem at 0 and its four flags become false.
                        byte.TryParse(strRecv.Substring(3 + i, 1), System.Globalization.NumberStyles.HexNumber, null, out bItem);

                        int j = 0;
                        for (int k = 3; 0 <= k; k--)
                        {
                            // j runs 0..3 while k runs 3..0, so bit 3 goes to the first flag of
                            // the group; for example digit 'A' (1010) at i = 1 sets flags 4..7 to
                            // true, false, true, false.
                            p_bOutputData[(i * 4) + j] = (bItem & (0x01 << k)) > 0 ? true : false;
                            j++;
                        }
                    }
                }
            }

            // ClearErrContents is called only after the lock is released, so UI work never holds
            // up other port users.
            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Gets the output signal. (With automatic retry)
        /// </summary>
        /// <param name="p_bOutputData"> Output signal data array</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadOutputDataRpt(bool[] p_bOutputData)
        {
            bool bRet = false;

            //Check arguments
            if (p_bOutputData.Length != 20)
            {
                return bRet;
            }

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // Each attempt uses a fixed timeout of 300 instead of D_COMM_TIME_OUT, so a retry
                // cycle costs about D_CMD_SEND_RPTCNT times that value plus the delays.
                Common.g_Comm.Timeout = 300;

                bool bRes = false;
                // The loop stops at the first successful send or after D_CMD_SEND_RPTCNT attempts;
                // if that count is zero or less, no send happens and bRes stays false.
                for (int i = 0; bRes == false && i < Common.D_CMD_SEND_RPTCNT; i++)
                {
                    // The delay comes before every attempt, including the first.
                    Thread.Sleep(Common.D_COMM_DELAY);

                    // The receive buffer is cleared before each attempt so that a retry does not
                    // pick up bytes left by the attempt before it.
                    Common.g_Comm.BufferClear();

                    bRes = Common.g_Comm.StartSend("0RB\r\n", 10, out strRecv);
                }

                // Only the last attempt's ErrNo and reply decide which error display is used;
                // earlier failed attempts leave no trace.
                if (bRes == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // The decoding is the same as in ReadOutputData: five hex digits from offset
                    // 3, four flags each, bit 3 first.
                    for (int i = 0; i <= 4; i++)
                    {
                        byte bItem = 0;
                        byte.TryParse(strRecv.Substring(3 + i, 1), System.Globalization.NumberStyles.HexNumber, null, out bItem);

                        int j = 0;
                        for (int k = 3; 0 <= k; k--)
                        {
                            p_bOutputData[(i * 4) + j] = (bItem & (0x01 << k)) > 0 ? true : false;
                            j++;
                        }
                    }
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Sets the output signal.
        /// </summary>
        /// <param name="p_bOutputData">  Output signal data array</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool WriteOutputData(bool[] p_bOutputData)
        {
            bool bRet = false;

            //Check arguments
            if (p_bOutputData.Length != 20)
            {
                return bRet;
            }

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";
                // The command is "0WB" followed by five hex digits built from the twenty flags,
                // then CR LF.
                string strCmdData = "0WB";

                // This packs each group of four flags into one hex digit, with the first flag as
                // bit 3, which is the reverse of the read decoding; for example flags true, false,
                // false, true give 8 + 1 = 9.
                for (int i = 0; i <= 4; i++)
                {
                    byte bCmd = 0;
                    int nCnt = 0;
                    for (int j = 3; 0 <= j; j--)
                    {
                        if (p_bOutputData[(i * 4) + nCnt] == true)
                        {
                            // At most 15 is reached, so the byte never overflows and ToString("X")
                            // always gives exactly one digit; all-false flags give "0WB00000".
                            bCmd += (byte)(0x01 << j);
                        }
                        nCnt++;
                    }
                    strCmdData += bCmd.ToString("X");
                }

                strCmdData += "\r\n";
                // A write only needs its reply checked, so it uses the short timeout and a count
                // of 5.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend(strCmdData, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Sets the output signal. (With automatic retry)
        /// </summary>
        /// <param name="p_bOutputData">  Output signal data array</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool WriteOutputDataRpt(bool[] p_bOutputData)
        {
            bool bRet = false;

            // Check args
            if (p_bOutputData.Length != 20)
            {
                return bRet;
            }

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";
                // The command is built the same way as in WriteOutputData, so both write methods
                // send identical text for the same flags.
                string strCmdData = "0WB";

                for (int i = 0; i <= 4; i++)
                {
                    byte bCmd = 0;
                    int nCnt = 0;
                    for (int j = 3; 0 <= j; j--)
                    {
                        if (p_bOutputData[(i * 4) + nCnt] == true)
                        {
                            bCmd += (byte)(0x01 << j);
                        }
                        nCnt++;
                    }
                    strCmdData += bCmd.ToString("X");
                }

                strCmdData += "\r\n";

                // Unlike the read retry methods, this loop has no delay between attempts, only the
                // buffer clear before each send.
                Common.g_Comm.Timeout = 300;
                bool bStat = false;
                // The loop stops at the first success; the error branches below see only the final
                // attempt's state.
                for (int i = 0; bStat == false && i < Common.D_CMD_SEND_RPTCNT; i++)
                {
                    Common.g_Comm.BufferClear();
                    bStat = Common.g_Comm.StartSend(strCmdData, 5, out strRecv);
                }
                if (bStat == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }

        #endregion

        #region FLG,Variable data control library

        /// <summary>
        /// FLG data acquisition
        /// </summary>
        /// <param name="p_Data">FLG data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadFlgData(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // Program and item numbers are sent as two uppercase hex digits each; for example
                // nPrgNo 1 and nItemNo 10 give "0FR010A" plus CR LF, and values above 255 would
                // make the fields longer.
                string strSend = "0FR" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X2") + "\r\n";

                // The flag read uses the normal timeout and a count of 10 for its reply.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                if (Common.g_Comm.StartSend(strSend, 10, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // Only the single character at offset 7 is parsed, so nValue ends up between 0
                    // and 15, or 0 if that character is not hex.
                    long.TryParse(strRecv.Substring(7, 1), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// FLG data acquisition (With automatic retry)
        /// </summary>
        /// <param name="p_Data">FLG data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadFlgDataRpt(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                string strSend = "0FR" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X2") + "\r\n";

                // The same fixed per-attempt timeout of 300 as the other retry variants.
                Common.g_Comm.Timeout = 300;

                bool bRes = false;
                // Delay, buffer clear and send are repeated until success or until
                // D_CMD_SEND_RPTCNT attempts have been made, as in ReadOutputDataRpt.
                for (int i = 0; bRes == false && i < Common.D_CMD_SEND_RPTCNT; i++)
                {
                    Thread.Sleep(Common.D_COMM_DELAY);

                    Common.g_Comm.BufferClear();

                    bRes = Common.g_Comm.StartSend(strSend, 10, out strRecv);
                }

                if (bRes == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // The decoding is the same as in ReadFlgData: one hex character at offset 7
                    // into nValue.
                    long.TryParse(strRecv.Substring(7, 1), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// FLG data acquisition(All items)
        /// </summary>
        /// <param name="p_Data">FLG data list</param>
        /// <param name="b">Temp</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadFlgData(Common.FlgVariableData p_Data, bool b)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // The all-items request sends only the program number as two hex digits under
                // "0FL"; the item number is not part of this command.
                string strSend = "0FL" +
                    p_Data.nPrgNo.ToString("X2") + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // A count of 32 is passed here, larger than for the single flag read.
                if (Common.g_Comm.StartSend(strSend, 32, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // Although the request covers all items, only the one hex character at offset
                    // 7 is decoded into nValue; the rest of strRecv is not used here.
                    long.TryParse(strRecv.Substring(7, 1), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Variable data acquisition
        /// </summary>
        /// <param name="p_Data"> Variable data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadVariableData(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // The variable read uses "0HR" with two-digit hex program and item numbers, like
                // the flag read, but passes a count of 17.
                string strSend = "0HR" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X2") + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                if (Common.g_Comm.StartSend(strSend, 17, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // Eight hex digits at offset 7 are parsed as an unsigned value into nValue and
                    // folded into two's complement as in ReadVariableDataRpt.
                    long.TryParse(strRecv.Substring(7, 8), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                    // Example: "FFFFFFFE" parses to 4294967294, which is above 0x7FFFFFFF, so 2^32
                    // is subtracted to give -2; "00000010" stays 16.
                    if (p_Data.nValue > 0x7FFFFFFF)
                    {
                        p_Data.nValue -= 4294967296;
                    }
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Variable data acquisition (With automatic retry)
        /// </summary>
        /// <param name="p_Data">Variable data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadVariableDataRpt(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                string strSend = "0HR" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X2") + "\r\n";

                // Retry variant of ReadVariableData with the fixed timeout of 300 per attempt.
                Common.g_Comm.Timeout = 300;

                bool bRes = false;
                for (int i = 0; bRes == false && i < Common.D_CMD_SEND_RPTCNT; i++)
                {
                    Thread.Sleep(Common.D_COMM_DELAY);

                    Common.g_Comm.BufferClear();

                    // The count of 17 matches the single-shot variable read, so both methods
                    // decode the same reply layout.
                    bRes = Common.g_Comm.StartSend(strSend, 17, out strRecv);
                }

                if (bRes == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // Eight hex digits at offset 7, the same layout as ReadVariableData.
                    long.TryParse(strRecv.Substring(7, 8), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                    // Values above 0x7FFFFFFF are folded into negative numbers by subtracting
                    // 2^32, so nValue always ends in the 32-bit signed range.
                    if (p_Data.nValue > 0x7FFFFFFF)
                    {
                        p_Data.nValue -= 4294967296;
                    }
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Position variable data acquisition
        /// </summary>
        /// <param name="p_Data">Variable data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadPosVariableData(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // The item number uses "X" without padding, so items 0 to 15 take one digit and 16
                // and above take two, which changes the command length; program 2 and item 3 give
                // "0HP023".
                string strSend = "0HP" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X") + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;

                // The position variable read passes a count of 16, one less than the plain
                // variable read.
                if (Common.g_Comm.StartSend(strSend, 16, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // The value is read from offset 6, one character earlier than in
                    // ReadVariableData, as eight hex digits.
                    long.TryParse(strRecv.Substring(6, 8), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                    // The same 32-bit sign folding as the variable read: for example "FFFFFF9C"
                    // becomes 4294967196 - 4294967296 = -100.
                    if (p_Data.nValue > 0x7FFFFFFF)
                    {
                        p_Data.nValue -= 4294967296;
                    }
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Position variable data acquisition(With automatic retry)
        /// </summary>
        /// <param name="p_Data">Variable data list</param>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool ReadPosVariableDataRpt(Common.FlgVariableData p_Data)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                string strSend = "0HP" +
                    p_Data.nPrgNo.ToString("X2") + p_Data.nItemNo.ToString("X") + "\r\n";

                // Retry variant of ReadPosVariableData with the fixed timeout of 300 per attempt.
                Common.g_Comm.Timeout = 300;

                bool bRes = false;
                for (int i = 0; bRes == false && i < Common.D_CMD_SEND_RPTCNT; i++)
                {
                    Thread.Sleep(Common.D_COMM_DELAY);

                    Common.g_Comm.BufferClear();

                    bRes = Common.g_Comm.StartSend(strSend, 16, out strRecv);
                }

                if (bRes == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                    // The decoding is the same as in ReadPosVariableData: eight hex digits at
                    // offset 6, folded to a signed 32-bit range.
                    long.TryParse(strRecv.Substring(6, 8), System.Globalization.NumberStyles.HexNumber, null, out p_Data.nValue);
                    if (p_Data.nValue > 0x7FFFFFFF)
                    {
                        p_Data.nValue -= 4294967296;
                    }
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }
        #endregion

        #region Axis control library

        /// <summary>
        /// Move to indicated position
        /// </summary>
        /// <param name="p_nAxis">0:drive axis 1st axis; 1:drive axis 2nd axis;2:Not used; 3:Not used; 4:12 voltage Nation</param>
        /// <param name="p_nPosNo">Position data:-1</param>
        /// <returns>Successful completion: true,Error:False</returns>
        public bool MoveToPosNo(int p_nAxis, int p_nPosNo)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";

                // The position number is sent as three hex digits and the axis as one; position 5
                // on axis 1 gives "0MP0051". A negative int formatted with "X3" becomes eight
                // digits, so -1 is sent as "FFFFFFFF".
                string strSend = "0MP" +
                    p_nPosNo.ToString("X3") + p_nAxis.ToString("X") + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                // This is the only single-shot command here that waits D_COMM_DELAY before
                // sending.
                Thread.Sleep(Common.D_COMM_DELAY);

                // A move request only has its reply checked, so the method returns as soon as the
                // command is accepted, not when the move ends.
                if (Common.g_Comm.StartSend(strSend, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Jog movement
        /// </summary>
        /// <param name="p_Dir">  Movement direction </param>
        /// <param name="p_nAxisIdx"> Axis index</param>
        /// <param name="p_nVel"> Speed </param>
        /// <returns>Success: true, Failure: False </returns>
        public bool JogMove(Common.JogDir p_Dir, int p_nAxisIdx, int p_nVel)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strDirSpd = "";
                // One digit is written per axis up to D_MAX_AXIS_NUM: the chosen axis gets the
                // numeric value of p_Dir and every other axis gets "0". An index outside that
                // range leaves all axes at "0".
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    if (i == p_nAxisIdx)
                    {
                        // The direction is written as a decimal integer; a value of 10 or more
                        // would take two characters and shift the later fields.
                        strDirSpd += ((int)p_Dir).ToString();
                    }
                    else
                    {
                        strDirSpd += "0";
                    }
                }
                // The speed is appended in decimal, not hex, with no fixed width; with four axes,
                // index 1, direction value 2 and speed 5, the data would be "0200" + "5".
                strDirSpd += p_nVel.ToString();

                string strRecv = "";
                // The jog command is "0JR" followed by the axis digits and the speed, then CR LF.
                string strCmdData = "0JR" + strDirSpd + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend(strCmdData, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        /// Absolute move
        /// </summary>
        /// <param name="p_nAxisIdx">Axis index</param>
        /// <param name="p_nPulse">Coordinate pulse</param>
        /// <returns>Successful completion: true,Error:False</returns>
        public bool AbsMove(int p_nAxisIdx, long p_nPulse)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strPos = "";
                string strVelPDec = "";
                // Every axis block starts with a speed of 20 as three hex digits and 3 as two hex
                // digits, giving "01403".
                strVelPDec += 20.ToString("X3");
                strVelPDec += 3.ToString("X2");

                // Each axis gets a block of the prefix, a kind digit and a five-digit hex pulse;
                // the target axis is marked ABSOLUTE and the others INVALID with "00000".
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    if (i == p_nAxisIdx)
                    {
                        // The pulse is formatted with "X5": for example 1000 becomes "003E8".
                        // Values above 0xFFFFF produce more digits, and a negative long produces
                        // sixteen hex digits, which lengthens the block.
                        strPos += strVelPDec + ((int)Common.PosKind.ABSOLUTE).ToString() + p_nPulse.ToString("X5");
                    }
                    else
                    {
                        strPos += strVelPDec + ((int)Common.PosKind.INVALID).ToString() + 0.ToString("X5");
                    }
                }
                // A single "0" is added after all axis blocks.
                strPos += "0";

                string strRecv = "";
                string strSend = "0MV" + strPos + "\r\n";

                // The absolute move uses the short timeout and only checks the reply, so it
                // returns once the command is accepted.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend(strSend, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        /// <summary>
        ///  Process the movement specified in PTP
        /// </summary>
        /// <param name="p_nAxisIdx">Axis index</param>
        /// <param name="p_Kind">Indirect specification　</param>
        /// <param name="p_nPulse">In the case of absolute specification, specify the numeric value,  In the case of indirect specification, the number of the specified variable:  Invalid if specified as relative specification</param>
        /// <returns>Successful completion: true,Error:False</returns>
        public bool PtpMove(int p_nAxisIdx, Common.PosKind p_Kind, long p_nPulse)
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strPos = "";
                string strVelPDec = "";
                strVelPDec += 20.ToString("X3");
                strVelPDec += 3.ToString("X2");

                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
                {
                    if (i == p_nAxisIdx)
                    {
                        // This is identical to AbsMove except that the caller's p_Kind, written as
                        // a decimal digit, replaces ABSOLUTE for the target axis.
                        strPos += strVelPDec + ((int)p_Kind).ToString() + p_nPulse.ToString("X5");
                    }
                    else
                    {
                        strPos += strVelPDec + ((int)Common.PosKind.INVALID).ToString() + 0.ToString("X5");
                    }
                }
                // The same trailing "0" as AbsMove, so both build blocks of the same length per
                // axis.
                strPos += "0";

                string strRecv = "";
                string strSend = "0MV" + strPos + "\r\n";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend(strSend, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }

        #endregion

        #region Option module control library

        /// <summary>
        /// Axis movement stop
        /// </summary>
        /// <returns>Prepared: true, Un prepared: False</returns>
        public bool AxisStop()
        {
            bool bRet = false;

            lock (Common.g_Comm)
            {
                if (Common.g_Comm.IsOpen == false)
                {
                    if (Common.g_Comm.PortOpen() == false)
                    {
                        return bRet;
                    }
                }

                string strRecv = "";
                // The stop command carries no axis or data field and affects whatever the
                // controller applies "0SP" to.
                string strCmdData = "0SP\r\n";

                // The short timeout is used because only the reply check is needed.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (Common.g_Comm.StartSend(strCmdData, 5, out strRecv) == false)
                {
                    // Communication error
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        // Error read from device
                        DispErrContents(strRecv);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {   // Command execution: result check  
                        DispUnknownErrContents(strRecv);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    bRet = true;
                }
            }

            if (bRet == true)
            {
                ClearErrContents();
            }

            return bRet;
        }


        #endregion

        #region API function

        #region Port Information

        /// -------------------------------------------------------------------------------------
        /// <summary>
        /// Acquisition of port number available for being used
        /// </summary>
        /// <param name="p_nPort">Port number</param>
        /// <returns>The given port number if it exists, otherwise the first available port number; 0 if there is none</returns>
        /// -------------------------------------------------------------------------------------
        public int CheckPortNo(int p_nPort)
        {
            int intRetPortNo = 0;                    // Return value
            bool bOpenChk = false;                   // Flag of the existence of the COM port number

            // Get the COM port number
            string[] arryPort = SerialPort.GetPortNames();
            // Array.Sort on strings compares text, not numbers, so "COM10" sorts before "COM2" and
            // the fallback below picks the first name in that order, not the lowest port number.
            Array.Sort(arryPort);

            for (int i = 0; i < arryPort.Length; i++)
            {
                // Character type and remove from the port number  
                string strPortNo = arryPort[i].Replace("COM", "");

                // Converted to an integer port number
                int nPortNo = 0;
                // A name that is not of the form COMn fails to parse and gives 0; with p_nPort 0,
                // such a name counts as a match and 0 is returned.
                int.TryParse(strPortNo, out nPortNo);

                if (p_nPort == nPortNo)
                {
                    intRetPortNo = p_nPort;
                    bOpenChk = true;
                    break;
                }
            }

            // Check the presence or absence of the port number of the device
            if (bOpenChk == false && arryPort.Length > 0)
            {
                // Character type and remove from the port number  
                string strPortNo = arryPort[0].Replace("COM", "");

                // Converted to an integer port number
                int.TryParse(strPortNo, out intRetPortNo);
            }

            return intRetPortNo;

        }

        #endregion

        #region Device information

        /// -------------------------------------------------------------------------------------
        /// <summary>
        /// Wrote the information contained in the device list file to the list
        /// </summary>
        /// <param name="p_arrList">Coordinator management table read from Device List.csv</param>
        /// <returns>Success: true,Error:False</returns>
        /// -------------------------------------------------------------------------------------
        public bool CreateDeviceList(ArrayList p_arrList)
        {
            bool bRet = false;

            // Check the existence of the device list file
            string strLine = "";
            string[] strLines;
            // The device list is read from the application's startup folder in Shift_JIS; if the
            // file does not exist, the method returns false without any message.
            string strPath = Application.StartupPath + "\\" + Common.D_DEVICE_LIST_FILE;
            if (System.IO.File.Exists(strPath) == true)
            {
                // Open the device list file
                System.IO.StreamReader sr = new System.IO.StreamReader(strPath, Encoding.GetEncoding("shift_jis"));
                try
                {
                    int nIndex = 0;

                    // Reads the record numbers of the device list file
                    strLine = sr.ReadLine();
                    // The first line gives the record count; if it is not an integer, nothing is
                    // added and the method returns false.
                    if (int.TryParse(strLine, out nIndex))
                    {
                        // I had read the device list file
                        for (int i = 0; i < nIndex; i++)
                        {
                            // Update table Create
                            strLine = sr.ReadLine();
                            // Double quotes are removed before splitting on commas, so quoted
                            // fields parse as plain numbers; a comma inside quotes would still
                            // split the field.
                            strLine = strLine.Replace("\"", "");
                            strLines = strLine.Split(',');

                            // Register the contents of the file to the device details
                            Common.DeviceDetail deviceDetail = new Common.DeviceDetail();
                            // The first field is read by position: characters 0 to 2 are the size
                            // key, character 3 the speed key, and characters 5 to 7 the stroke;
                            // "AAAB_050" gives size "AAA", speed "B" and stroke 50.
                            int.TryParse(strLines[0].Substring(5, 3), out deviceDetail.nStroke);
                            int.TryParse(strLines[1], out deviceDetail.nLead);
                            int.TryParse(strLines[2], out deviceDetail.nPPR);
                            int nType = 0;
                            int.TryParse(strLines[3], out nType);
                            // Any non-zero value, including one that failed to parse as 0 (which
                            // stays false), marks the type as true.
                            deviceDetail.bPgType = nType == 0 ? false : true;
                            int.TryParse(strLines[4], out deviceDetail.nVtype);
                            int.TryParse(strLines[5], out deviceDetail.nElectric);
                            int.TryParse(strLines[6], out deviceDetail.nWideSlider);
                            // Calculate the maximum limit pulse
                            deviceDetail.nMaxPulse = (long)Math.Ceiling((double)deviceDetail.nStroke / deviceDetail.nLead * deviceDetail.nPPR);

                            // Registration of new device details
                            Common.DeviceSize deviceSize = new Common.DeviceSize();
                            Common.DeviceSpeed deviceSpeed = new Common.DeviceSpeed();
                            bool bFindSize = false;
                            // p_arrList is a two-level tree: DeviceSize entries keyed by size,
                            // each holding DeviceSpeed entries keyed by speed, each holding the
                            // detail records. The lookup is linear and stops at the first matching
                            // size.
                            for (int j = 0; j < p_arrList.Count; j++)
                            {
                                deviceSize = (Common.DeviceSize)p_arrList[j];
                                if (deviceSize.strSize.CompareTo(strLines[0].Substring(0, 3)) == 0)
                                {
                                    bool bFind = false;
                                    for (int k = 0; k < deviceSize.arrSpeedList.Count; k++)
                                    {
                                        deviceSpeed = (Common.DeviceSpeed)deviceSize.arrSpeedList[k];
                                        // A row whose size and speed match an existing entry is
                                        // appended to that entry's detail list, so duplicate rows
                                        // are kept twice.
                                        if (deviceSpeed.strSpeed.CompareTo(strLines[0].Substring(3, 1)) == 0)
                                        {
                                            deviceSpeed.arrDetailList.Add(deviceDetail);
                                            bFind = true;
                                            break;
                                        }
                                    }
                                    // A known size with a new speed gets a new speed entry that
                                    // holds just this detail.
                                    if (!bFind)
                                    {
                                        Common.DeviceSpeed speedTmp = new Common.DeviceSpeed();
                                        speedTmp.strSpeed = strLines[0].Substring(3, 1);
                                        speedTmp.arrDetailList.Add(deviceDetail);
                                        deviceSize.arrSpeedList.Add(speedTmp);
                                    }
                                    bFindSize = true;
                                    break;
                                }
                            }
                            // Generation of coordinate device information
                            if (!bFindSize)
                            {
                                Common.DeviceSize sizetmp = new Common.DeviceSize();
                                Common.DeviceSpeed speedtmp = new Common.DeviceSpeed();
                                sizetmp.strSize = strLines[0].Substring(0, 3);
                                speedtmp.arrDetailList.Add(deviceDetail);
                                speedtmp.strSpeed = strLines[0].Substring(3, 1);
                                sizetmp.arrSpeedList.Add(speedtmp);
                                p_arrList.Add(sizetmp);
                            }
                        }
                        // True is set only after all records are read; any exception leaves the
                        // result false even though part of the list may already be filled.
                        bRet = true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions
                    MessageBox.Show(ex.Message + "\r\nCreateDeviceList( ArrayList p_arrList )", Application.ProductName);
                }
                finally
                {
                    // The reader is closed on both the success and the exception path.
                    sr.Close();
                }
            }
            return bRet;
        }

        #endregion

        #region Position information

        /// -------------------------------------------------------------------------------------
        /// <summary> 
        /// Test operation of the location data input form
        /// </summary>
        /// <param name="p_bExist">Existence of the location data input form</param>
        /// <returns>Pointer to the data input form the location</returns>
        /// -------------------------------------------------------------------------------------
        public FrmPosition GetPositionFrm(out bool p_bExist)
        {
            // A new form is created first so that its Name can be compared with the open MDI
            // children.
            FrmPosition frmPosition = new FrmPosition(this);

            Form[] frmList = this.MdiChildren;
            p_bExist = false;
            for (int i = 0; i < frmList.Length; i++)
            {
                // Open children are matched by form name, not by type, and the first match is
                // returned.
                if (frmList[i].Name == frmPosition.Name)
                {
                    frmPosition = (FrmPosition)frmList[i];
                    p_bExist = true;
                    break;
                }
            }
            if (p_bExist == false)
            {
                // With no open position form, a fresh instance is returned unshown; p_bExist tells
                // the caller whether it got an open one or a new one.
                frmPosition = new FrmPosition(this);
            }

            return frmPosition;
        }


        /// -------------------------------------------------------------------------------------
        /// <summary>
        /// Write the position data to the controller
        /// </summary>
        /// <param name="p_frmPosition">Location data input form</param>
        /// <param name="p_PosInfo">Position information</param>
        /// <param name="p_nStartIdx">Writing start position data number</param>
        /// <param name="p_nWritePosNum">Write number of the location data</param>
        /// <returns>Success: true,Error:False</returns>
        /// -------------------------------------------------------------------------------------
        public bool WritePosToCtrl(FrmPosition p_frmPosition, Common.PositionInfo p_PosInfo, int p_nStartIdx, int p_nWritePosNum)
        {
            // The steps run in order: input range check, collation, axes stationary, switch to the
            // check I/O mode with jog disabled, RAM write, EEPROM write, then back to normal I/O
            // mode. Each step runs only if the one before it succeeded, except that a failed RAM or
            // EEPROM write still goes back to normal I/O mode.
            bool bRet = false;

            // Check the data width
            if (p_frmPosition.IsPositionInput() == true)
            {
                // Execute the collation
                ArrayList arrRslt = new ArrayList();
                // CheckPos fills arrRslt with per-item results, which are shown in the collation
                // dialog if it fails.
                if (CheckPos(p_nStartIdx, p_nWritePosNum, p_PosInfo, Common.g_SystemInfo.nAxisNum, arrRslt) == true)
                {
                    // Movement verification
                    bool bMove = false;
                    // If the movement check itself fails, the method returns false without any
                    // message of its own.
                    if (IsAxisMove(Common.g_SystemInfo.nAxisNum, out bMove) == true)
                    {
                        // Operation check of the axis
                        if (bMove == false)
                        {
                            // Jog mode change
                            if (ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, Common.g_SystemInfo.nAxisNum) == true)
                            {
                                // RAM position data write
                                if (WritePosData(p_nStartIdx, p_nWritePosNum, p_PosInfo, Common.g_AxisDataList) == true)
                                {
                                    // The progress label and the marquee bar are shown only for
                                    // the EEPROM write, which comes after the RAM write.
                                    lblProgress.Text = Common.GetResourceStr(Resource.D_STR_NO_90) + Common.GetResourceStr(Resource.D_STR_NO_91);

                                    DispProgress(true, ProgressBarStyle.Marquee);

                                    // Writing to EEPROM
                                    bool bEeepromWrite = WriteEEPROM(p_nStartIdx, p_nWritePosNum);

                                    // The progress bar is hidden whatever the EEPROM result was.
                                    DispProgress(false);

                                    if (bEeepromWrite == true)
                                    {
                                        bRet = true;
                                    }
                                    else
                                    {
                                        // A failed EEPROM write still returns the controller to
                                        // normal I/O mode before reporting failure.
                                        ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum);
                                        return bRet;
                                    }
                                }
                                else
                                {
                                    // A failed RAM write also restores normal I/O mode and skips
                                    // the EEPROM write.
                                    ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum);
                                    return bRet;
                                }

                                // Jog mode end
                                if (ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum) == false)
                                {
                                    return bRet;
                                }
                            }
                        }
                        else
                        {
                            // Movement check NG
                            Common.DispMessage(Resource.D_STR_NO_424);
                            return bRet;
                        }
                    }
                    else
                    {
                        return bRet;
                    }
                }
                else
                {
                    // Collation NG
                    FrmCollationRst frmCollationRst = new FrmCollationRst();
                    frmCollationRst.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
                    frmCollationRst.ArrRslt = arrRslt;
                    frmCollationRst.CollationFlg = false;
                    frmCollationRst.ShowDialog();      // Display of the collation result form
                }
            }
            else
            {
                // Numerical range over
                string strMsg = Common.GetResourceStr(Resource.D_STR_NO_433) + "\r\n" +
                                Common.GetResourceStr(Resource.D_STR_NO_434);
                MessageBox.Show(strMsg, Application.ProductName);
            }

            return bRet;
        }
        #endregion
        #endregion
    }
}
