/*
 * Builds the ASCII command lines exchanged with the controller over the shared Common.g_Comm link,
 * and decodes the fixed-width hexadecimal replies into the parameter, position and program
 * structures. Each method that sends directly follows the same steps: it locks Common.g_Comm,
 * opens the port if it is closed, sets a timeout, and sends "0" plus a command code plus hex
 * fields plus CRLF through StartSend or StartSendAndDoEvent. Failures are handled the same way
 * throughout. ErrNo -3 and -4 show the reply through the error displays, and any other failure
 * shows a communication error and closes the port, so the next call reopens it. A successful send
 * clears the error display, and most calls show the progress display while they run.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sends the parameter set as numbered 0WD records. Record 0 holds controller-wide
        /// settings, record 1 holds the home sequence and actuator type for each axis slot, and
        /// then three records (homing, PG, reference) follow for each enabled axis. Only if every
        /// record is acknowledged is 0WE2 sent to save them. Returns false on the first failed
        /// send, and leaves the later records and the save unsent.
        /// </summary>
        public bool WriteParamater(int p_nEnableAxisNum, Common.Parameter p_Param, Common.SystemParameter p_SysParam)
        {
            bool rRet = false;
            // Two shared records plus three per axis. With 4 enabled axes this is 14, so the loop
            // runs over indexes 0 to 13, the highest index the axis switch below maps.
            Int32 nTotalNum = p_nEnableAxisNum * 3 + 2;

            // The bar runs from 0 to nTotalNum, one step per record.
            ProgressSetting(Common.GetResourceStr(383), 0, nTotalNum);
            DispProgress(true);

            // Held for the whole sequence so that another method here, which also locks the link,
            // cannot interleave its exchange between the records and the save.
            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    // The progress display was already shown above, so it is hidden before
                    // returning false.
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                for (Int32 i = 0; i < nTotalNum; i++)
                {
                    String strSndData = "";
                    // Two-digit zero filler used for every reserved byte in the records.
                    String strModeChg = "00";

                    MainProgress.Value = i;
                    //==========================================================================================
                    if (i == 0)
                    {
                        //origin_move_bit
                        Int32 nBit = 0;
                        // Sets one bit per axis counted in p_Param.nAxis. For example, nAxis 3
                        // gives binary 111 = 7, sent as "07".
                        for (Int32 j = 0; j < p_Param.nAxis; j++)
                        {
                            nBit |= (1 << j);
                        }
                        // Records 0 and 1 carry their index as a single decimal digit; later
                        // records use i + 1 in hex instead.
                        strSndData += i.ToString();
                        strSndData += strModeChg;
                        strSndData += nBit.ToString("X2");    //HOME_POS
                        strSndData += strModeChg;               //HOME_NEUTRAL
                        strSndData += strModeChg;               //DUMMY
                        strSndData += strModeChg;
                        strSndData += 10.ToString("X2"); //INP_DELAY
                        strSndData += p_Param.nEMGLogic.ToString("X2");
                        strSndData += p_Param.nPputWrite.ToString("X2");
                        strSndData += p_Param.nAlarmClear.ToString("X2");
                        strSndData += 1.ToString("X2");
                        // This field is four hex digits wide, unlike the two-digit fields around
                        // it.
                        strSndData += p_Param.nAutoPrg.ToString("X4");
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                    }
                    else if (i == 1)
                    {
                        //=== Axis 1 ~ 4 =================================
                        strSndData += i.ToString();
                        // First block: the home sequence for each axis slot. Slots beyond the
                        // enabled count are filled with 01.
                        for (Int32 j = 0; j < Common.D_MAX_AXIS_NUM; j++)
                        {
                            if (j < p_nEnableAxisNum)
                            {
                                Common.DetailParam DetailParam = (Common.DetailParam)p_Param.arrDetail[j];
                                strSndData += DetailParam.nHomeSeq.ToString("X2");
                            }
                            else
                            {
                                strSndData += 1.ToString("X2");
                            }
                        }

                        // Second block: the actuator type for each slot. A wide-slider axis sends
                        // 07 instead of the device's nElectric. Disabled slots send system
                        // parameter 1 to 4, matched by slot number.
                        for (Int32 j = 0; j < Common.D_MAX_AXIS_NUM; j++)
                        {
                            if (j < p_nEnableAxisNum)
                            {
                                Common.DetailParam DetailParam = (Common.DetailParam)p_Param.arrDetail[j];
                                // The size, speed and stroke indexes must be in range for the
                                // nested device lists, or these ArrayList lookups throw.
                                Common.DeviceSize DevSize = (Common.DeviceSize)Common.g_arrDeviceList[DetailParam.nActuatorSize];
                                Common.DeviceSpeed DevSpeed = (Common.DeviceSpeed)DevSize.arrSpeedList[DetailParam.nActuatorSpeed];
                                Common.DeviceDetail DevDetail = (Common.DeviceDetail)DevSpeed.arrDetailList[DetailParam.nActuatorStroke];

                                if (DetailParam.nWideSlider == 1)
                                {
                                    strSndData += "07";
                                }
                                else
                                {
                                    strSndData += DevDetail.nElectric.ToString("X2"); // Electric_Actuator_Type_No
                                }
                            }
                            else // その他の軸
                            {
                                if (j == 0)
                                {
                                    strSndData += p_SysParam.nSystemParam1.ToString("X2");
                                }
                                else if (j == 1)
                                {
                                    strSndData += p_SysParam.nSystemParam2.ToString("X2");
                                }
                                else if (j == 2)
                                {
                                    strSndData += p_SysParam.nSystemParam3.ToString("X2");
                                }
                                else
                                {
                                    strSndData += p_SysParam.nSystemParam4.ToString("X2");
                                }
                            }
                        }

                        //=== Move Mode ==========================
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                        strSndData += strModeChg;
                    }
                    else
                    {
                        // Maps the record index to an axis. Each axis owns three consecutive
                        // indexes starting at 2: 2–4 for axis 0, 5–7 for axis 1, 8–10 for axis 2
                        // and 11–13 for axis 3.
                        Int32 nAxis = 0;
                        switch (i)
                        {
                            case 2:
                            case 3:
                            case 4:
                                nAxis = 0;
                                break;
                            case 5:
                            case 6:
                            case 7:
                                nAxis = 1;
                                break;
                            case 8:
                            case 9:
                            case 10:
                                nAxis = 2;
                                break;
                            case 11:
                            case 12:
                            case 13:
                                nAxis = 3;
                                break;
                        }
                        // The record number is i + 1 as one hex digit, so index 2 is sent as "3"
                        // and index 13 as "E". Together with the records above, the numbers go 0,
                        // 1, 3, 4 and onward, and 2 is never sent.
                        strSndData += (i + 1).ToString("X");

                        Common.DetailParam detailParam = (Common.DetailParam)p_Param.arrDetail[nAxis];
                        // Within an axis, the position of i in its group of three picks the
                        // record: first homing, second PG-related, third reference.
                        switch (i)
                        {
                            case 2:
                            case 5:
                            case 8:
                            case 11:
                                //=== Homing Parameter =============================================== 2:01
                                strSndData += detailParam.nHomeOffset.ToString("X4");
                                strSndData += detailParam.nHomePush.ToString("X2");
                                strSndData += detailParam.nHomeVel.ToString("X2");
                                strSndData += detailParam.nHomeOfsVel.ToString("X2");
                                strSndData += detailParam.nHomePushVel.ToString("X2");
                                strSndData += detailParam.nPgAlarm.ToString("X4");
                                strSndData += detailParam.nPgFunc.ToString("X2");
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;

                                break;

                            case 3:
                            case 6:
                            case 9:
                            case 12:
                            {
                                //=== PG-Related Parameters =========================================== 2:02
                                Common.DeviceSize DevSize = (Common.DeviceSize)Common.g_arrDeviceList[detailParam.nActuatorSize];
                                // Size, speed and stroke entries are looked up the same way as for
                                // record 1.
                                Common.DeviceSpeed DevSpeed = (Common.DeviceSpeed)DevSize.arrSpeedList[detailParam.nActuatorSpeed];
                                Common.DeviceDetail DevDetail = (Common.DeviceDetail)DevSpeed.arrDetailList[detailParam.nActuatorStroke];

                                strSndData += detailParam.nAxisMaOrXa.ToString("X2"); //モーター or ロボット回転
                                strSndData += detailParam.nAxisLead.ToString("X2");
                                strSndData += detailParam.nAxisPulse.ToString("X4");
                                strSndData += detailParam.nAxisStroke.ToString("X6");
                                strSndData += detailParam.nAxisJogVel.ToString("X2");

                                // A size string containing E is treated as E-type. Both branches
                                // read characters 1 and 2 of strSize as a decimal number and send
                                // it in hex (for example "25" becomes "19"), so strSize must have
                                // at least three characters.
                                if (DevSize.strSize.IndexOf("E") >= 0) // E-Type
                                {
                                    strSndData += System.Convert.ToInt32(DevSize.strSize.Substring(1, 2)).ToString("X2"); //型式
                                    strSndData += 69.ToString("X2");                                        //' E-Type
                                }
                                else // RC Type
                                {
                                    strSndData += System.Convert.ToInt32(DevSize.strSize.Substring(1, 2)).ToString("X2"); //型式
                                    // The wide-slider speed codes apply only when both the device
                                    // entry and the axis setting mark a wide slider. L sends 77
                                    // (hex 4D), H sends 78 (hex 4E), and any other speed falls
                                    // back to the character code.
                                    if (DevDetail.nWideSlider == 1 && detailParam.nWideSlider == 1)
                                    {
                                        if (DevSpeed.strSpeed == "L") strSndData += 77.ToString("X2");
                                        else if (DevSpeed.strSpeed == "H") strSndData += 78.ToString("X2");
                                        else strSndData += ((int)DevSpeed.strSpeed[0]).ToString("X2");
                                    }
                                    else
                                    {
                                        // Sends the character code of the speed string's first
                                        // letter as hex. For example, "L" is 0x4C and is sent as
                                        // "4C"; an empty speed string throws here.
                                        strSndData += ((int)DevSpeed.strSpeed[0]).ToString("X2");
                                    }
                                }
                                // This is the stroke of the device entry, separate from the
                                // nAxisStroke sent above from the axis settings.
                                strSndData += DevDetail.nStroke.ToString("X4");

                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                break;
                            }
                            case 4:
                            case 7:
                            case 10:
                            case 13:
                                //=== Reference Parameter ============================================ 2:03
                                strSndData += detailParam.nInpWid.ToString("X2");
                                strSndData += detailParam.nHoldTime.ToString("X2");
                                strSndData += detailParam.nAxisAutoDrv.ToString("X2");
                                strSndData += detailParam.nPgTimer.ToString("X2");
                                strSndData += detailParam.nLsTimer.ToString("X2");
                                strSndData += detailParam.nSoftLimit.ToString("X2");
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                strSndData += strModeChg;
                                break;
                        }
                    }

                    // 応答の取得
                    String strRcvData = "";
                    // Each record goes out as "0WD" plus its fields, and the loop stops at the
                    // first failed exchange.
                    if (!Common.g_Comm.StartSend("0WD" + strSndData + "\r\n", 6, out strRcvData))
                    {
                        // ErrNo -3 and -4 come with reply text that is displayed. Any other
                        // failure closes the port so the next call reopens it.
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRcvData);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        rRet = false;   // エラー処理・中断処理
                        break;
                    }
                    // rRet reflects only the latest record, which is enough because any failure
                    // breaks out of the loop first.
                    rRet = true;
                }//=== For Loop =========================================
                // Fills the bar to its maximum even when the loop stopped early.
                MainProgress.Value = nTotalNum;

                Application.DoEvents();
                if (rRet)
                {
                    String strRcvData = "";

                    // パラメータの保存
                    Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                    // 0WE2 is reached only after every 0WD record was accepted.
                    if (!Common.g_Comm.StartSend("0WE2\r\n", 6, out strRcvData))
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRcvData);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        rRet = false;	// エラー処理・中断処理
                    }
                    else
                    {
                        rRet = true;
                        // Short pause after the save is acknowledged, before the caller continues.
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            // The error display is cleared only when both the records and the save succeeded.
            if (rRet) ClearErrContents();
            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Reads p_nPositionNum positions starting at the zero-based p_nStartIdx, with one 0RF
        /// request each, and stores the direction, pulse and millimetre position of every axis slot
        /// in p_PosInfo. The cancel button sets m_evConnectCancel. A cancelled read returns false
        /// even if every completed request succeeded.
        /// </summary>
        public bool ReadPosData(int p_nStartIdx, int p_nPositionNum, Common.PositionInfo p_PosInfo, ArrayList p_arrAxisData)
        {
            bool rRet = false;

            ProgressSetting(Common.GetResourceStr((int)Common.D_RESID.MSG_WAIT_COMM), 0, p_nPositionNum);
            DispProgress(true);
            // Narrows the progress label to end 10 pixels left of the cancel button shown below.
            // At the end, the width is restored to reach the button's right edge.
            lblProgress.Width = btnCancel.Left - lblProgress.Left - 10;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                btnCancel.Visible = true;
                for (Int32 i = p_nStartIdx; i < (p_nStartIdx + p_nPositionNum); i++)
                {
                    // A zero timeout polls the cancel event without blocking. The event stays set,
                    // so the check after the loop can still report it.
                    if (m_evConnectCancel.WaitOne(0, false))
                    {
                        break;
                    }
                    MainProgress.Value = i - p_nStartIdx;
                    // Lets the form process a cancel click between requests.
                    Application.DoEvents();

                    //応答の取得
                    String strRcvData = "";
                    String strBuff;
                    // Positions are numbered from 1 on the wire in three hex digits: index 0 is
                    // sent as "0RF001" and index 255 as "0RF100".
                    strBuff = "0RF" + (i + 1).ToString("X3") + "\r\n";

                    Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                    if (!Common.g_Comm.StartSend(strBuff, 40, out strRcvData))
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRcvData);
                            lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        rRet = false;
                        break;
                    }

                    String strMsg = strRcvData;

                    // Replies for indexes outside 0 to D_POS_MAX - 1 are accepted but not stored.
                    if (0 <= i && i < Common.D_POS_MAX)
                    {
                        p_PosInfo.strComment[i] = "";
                        for (int j = 0; j < Common.D_MAX_AXIS_NUM; j++)
                        {
                            Common.PositionData[] arrPosData = (Common.PositionData[])p_PosInfo.arrPosData[j];
                            Common.DeviceData AxisData = (Common.DeviceData)p_arrAxisData[j];
                            // Each axis takes 8 characters from offset 6: 2 hex digits of
                            // direction, then 6 of pulse. For example, axis 1 reads nWay at offset
                            // 14 and nPulse at offset 16.
                            arrPosData[i].nWay = System.Convert.ToInt32(strMsg.Substring(6 + j * 8, 2), 16);
                            arrPosData[i].nPulse = System.Convert.ToInt64(strMsg.Substring(8 + j * 8, 6), 16);
                            // The millimetre value is derived from the pulse using that axis's
                            // device data, so p_arrAxisData needs an entry for every axis slot.
                            arrPosData[i].dPosition = Common.GetPulseToMm(AxisData, arrPosData[i].nPulse);
                        }//=== Axis For ====
                    }//=== if文 ====

                    rRet = true;
                }
                // Hidden again whether the loop finished, failed or was cancelled.
                btnCancel.Visible = false;
            }

            if (rRet)
            {
                ClearErrContents();
            }

            // A pending cancel overrides the result and shows message 425. The event is then reset
            // so the next read starts uncancelled.
            if (m_evConnectCancel.WaitOne(0, false))
            {
                rRet = false;
                Common.DispMessage(425);
                m_evConnectCancel.Reset();
            }
            lblProgress.Width = btnCancel.Right - lblProgress.Left;
            DispProgress(false);
            return rRet;
        }
        
        /// <summary>
        /// Writes p_nPositionNum positions starting at p_nStartIdx, with one 0WF request each. It
        /// uses the layout ReadPosData decodes: the 1-based position number in 3 hex digits, then,
        /// for every axis slot, 2 hex digits of direction and 6 of pulse. It has no cancel check
        /// and stops only on a failed exchange.
        /// </summary>
        public bool WritePosData(int p_nStartIdx, int p_nPositionNum, Common.PositionInfo p_PosInfo, ArrayList p_arrAxisData)
        {
            bool rRet = false;

            ProgressSetting(Common.GetResourceStr(383), 0, p_nPositionNum);
            DispProgress(true);

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                for (Int32 i = p_nStartIdx; i < (p_nStartIdx + p_nPositionNum); i++)
                {
                    MainProgress.Value = i - p_nStartIdx;
                    String strData = "";

                    strData = (i + 1).ToString("X3");
                    for (Int32 j = 0; j < Common.D_MAX_AXIS_NUM; j++)
                    {
                        Common.PositionData[] arrPosData = (Common.PositionData[])p_PosInfo.arrPosData[j];
                        // For example, nWay 1 and nPulse 1000 give "01" followed by "0003E8".
                        strData += arrPosData[i].nWay.ToString("X2") + arrPosData[i].nPulse.ToString("X6");
                    }
                    // 応答の取得
                    String strRcvData = "";
                    if (!Common.g_Comm.StartSend("0WF" + strData + "\r\n", 8, out strRcvData))
                    {
                        if (Common.g_Comm.ErrNo == -3)
                        {
                            DispErrContents(strRcvData);
                            lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                        }
                        else if (Common.g_Comm.ErrNo == -4)
                        {
                            DispUnknownErrContents(strRcvData);
                        }
                        else
                        {
                            DispCommErrMsg();
                            Common.g_Comm.PortClose();
                        }
                        rRet = false;
                        break;
                    }
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }

            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Sends one 0WA command naming the first and last position of a range. It shows no
        /// progress display of its own.
        /// </summary>
        public bool WriteEEPROM(int p_nStartIdx, int p_nPositionNum)
        {
            bool rRet = false;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }

                String strRcvData = "";

                // Both ends are 1-based and three hex digits wide, and the end is inclusive. For
                // example, start 0 with 10 positions gives "001" followed by "00A".
                String str = (p_nStartIdx + 1).ToString("X3") + (p_nStartIdx + p_nPositionNum).ToString("X3");
                // This exchange is allowed 30000 more than the usual timeout.
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT + 30000;
                if (!Common.g_Comm.StartSendAndDoEvent("0WA" + str + "\r\n", 11, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }

        /// <summary>
        /// Requests 0Rr and appends one step count per program to p_arrPrgStepNum, without clearing
        /// what the list already holds.
        /// </summary>
        public bool ReadPrgStepNum(ArrayList p_arrPrgStepNum)
        {
            bool rRet = false;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }

                String strRcvData = "";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                if (!Common.g_Comm.StartSend("0Rr\r\n", 155, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    rRet = true;

                    int nSum = 0;
                    for (int i = 0; i < Common.D_PRG_MAX; i++)
                    {
                        nSum = 0;
                        // Counts are 3 hex digits each after a 3-character header: program 0 at
                        // offsets 3–5, program 1 at 6–8. A field that fails to parse is added as
                        // 0.
                        Int32.TryParse(strRcvData.Substring(3 + i * 3, 3), System.Globalization.NumberStyles.HexNumber, null, out nSum);
                        p_arrPrgStepNum.Add(nSum);
                    }//==== For Loop ====
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }

        /// <summary>
        /// Requests 0Ru and appends a 16-character title per program to p_arrPrgTitle, decoded from
        /// the hex form that WritePrgTitle sends.
        /// </summary>
        public bool ReadPrgTitle(ArrayList p_arrPrgTitle)
        {
            bool rRet = false;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }

                String strRcvData = "";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                if (!Common.g_Comm.StartSend("0Ru\r\n", 1605, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    rRet = true;

                    // The 1600 characters after the 3-character header hold 50 blocks of 32 hex
                    // digits, so D_PRG_MAX must not exceed 50 here. The 1605 passed above equals
                    // these 1600 plus the header plus two more characters.
                    String strTemp = strRcvData.Substring(3, 1600);
                    String strSub = "";
                    String strTitle = "";

                    for (int i = 0; i < Common.D_PRG_MAX; i++)
                    {
                        strSub = strTemp.Substring(i * 32, 32);
                        strTitle = "";
                        for (int j = 0; j < 16; j++)
                        {
                            // Each pair of hex digits is one character code, so a title comes back
                            // as all 16 stored characters, padding spaces included.
                            strTitle += (char)int.Parse(strSub.Substring(2 * j, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        p_arrPrgTitle.Add(strTitle);
                    }
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }

        /// <summary>
        /// Reads a program one step at a time through ReadProgramStep, using 1-based step numbers,
        /// and appends each decoded step to p_PrgInfo.arrCmdList. It takes no lock itself and
        /// starts with rRet true, so zero steps returns true. It stops at the first failed step and
        /// keeps the steps already added.
        /// </summary>
        public bool ReadPrgDataFromCtrl(int p_nPrgNo, int p_nStepNum, Common.ProgramInfo p_PrgInfo)
        {
            bool rRet = true;

            ProgressSetting(Common.GetResourceStr((int)Common.D_RESID.MSG_WAIT_COMM), 0, p_nStepNum);
            DispProgress(true);

            for (Int32 i = 0; i < p_nStepNum; i++)
            {
                Common.CommandData CmdData = new Common.CommandData();
                MainProgress.Value = i;
                if (ReadProgramStep(p_nPrgNo, i + 1, CmdData))
                {
                    p_PrgInfo.arrCmdList.Add(CmdData);
                }
                else
                {
                    rRet = false;
                    break;
                }
            }

            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Reads a whole program with one 0RM request and decodes the first p_nStepNum steps into
        /// p_PrgInfo.arrCmdList. Each field is checked by CheckProgram against the command's format
        /// and becomes an empty string if it does not fit, rather than failing the read.
        /// </summary>
        public bool BatchReadPrgDataFromCtrl(int p_nPrgNo, int p_nStepNum, Common.ProgramInfo p_PrgInfo)
        {
            bool rRet = false;

            lblProgress.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_WAIT_COMM);
            DispProgress(true, ProgressBarStyle.Marquee);

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                String strData = "";
                int nStep;

                Common.g_Comm.Timeout = 20000;

                // Programs up to D_PRG_STEP_CHG_IDX use the D_MAX_PRG_STEP_1 step count, and later
                // ones use D_MAX_PRG_STEP_2. The length passed to the send is 19 characters per
                // step plus 7.
                if (p_nPrgNo <= Common.D_PRG_STEP_CHG_IDX)
                {
                    nStep = Common.D_MAX_PRG_STEP_1;
                }
                else
                {
                    nStep = Common.D_MAX_PRG_STEP_2;
                }

                if (!Common.g_Comm.StartSendAndDoEvent("0RM" + p_nPrgNo.ToString("X2") + "\r\n", nStep * 19 + 7, out strData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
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
                    rRet = true;

                    // Each step is 19 characters from offset 5: command 2, operation 1 six,
                    // operation 2 six, condition 3, result 2. For step 1, these fields start at
                    // offsets 24, 26, 32, 38 and 41.
                    for (int i = 0; i < p_nStepNum; i++)
                    {
                        Common.CommandData CmdData = new Common.CommandData();

                        long nBuff = 0;
                        // nBuff is reused for every field below. Each TryParse overwrites it, and
                        // a parse failure leaves 0.
                        long.TryParse(strData.Substring(i * 19 + 5, 2), System.Globalization.NumberStyles.HexNumber, null, out nBuff);
                        // Command codes are 1-based indexes into Common.g_CommandList. A code of
                        // 0, an unparsable code or one beyond the list skips the step entirely, so
                        // arrCmdList can end up with fewer entries than p_nStepNum.
                        if (0L < nBuff && nBuff <= Common.g_CommandList.Count)
                        {
                            Common.ProgramFormat PrgFormat = (Common.ProgramFormat)Common.g_CommandList[(int)nBuff - 1];
                            CmdData.nCmdIdx = (int)nBuff - 1;
                            CmdData.strCmd = PrgFormat.strCmd;

                            // Check Operation1
                            long.TryParse(strData.Substring(i * 19 + 7, 6), System.Globalization.NumberStyles.HexNumber, null, out nBuff);
                            // 加減速度については、コントローラのプログラムが小数点切捨てのため、10倍とする
                            if (CmdData.strCmd.CompareTo("ACC") == 0 && (10L <= nBuff && nBuff <= 4000000L))
                            {
                                // The controller truncates ACC to a tenth, so the value is scaled
                                // back by 10, but only within 10 to 4000000. WritePrgData writes
                                // ACC through GetAccOperationLong to match.
                                nBuff *= 10;
                            }
                            if (CheckProgram(GetOperationStr(nBuff, PrgFormat.arrOperation1), PrgFormat.arrOperation1))
                            {
                                CmdData.strOperation1 = GetOperationStr(nBuff, PrgFormat.arrOperation1);
                            }
                            else
                            {
                                CmdData.strOperation1 = "";
                            }

                            // Check Operation2
                            long.TryParse(strData.Substring(i * 19 + 13, 6), System.Globalization.NumberStyles.HexNumber, null, out nBuff);
                            if (CheckProgram(GetOperationStr(nBuff, PrgFormat.arrOperation2), PrgFormat.arrOperation2))
                            {
                                CmdData.strOperation2 = GetOperationStr(nBuff, PrgFormat.arrOperation2);
                            }
                            else
                            {
                                CmdData.strOperation2 = "";
                            }

                            // Check Condition
                            long.TryParse(strData.Substring(i * 19 + 19, 3), System.Globalization.NumberStyles.HexNumber, null, out nBuff);
                            // Condition and result are formatted by their own converters rather
                            // than by the command's operand lists, then checked against the
                            // command's allowed sets.
                            if (CheckProgram(GetConditionStr(nBuff), PrgFormat.arrCondition))
                            {
                                CmdData.strCondition = GetConditionStr(nBuff);
                            }
                            else
                            {
                                CmdData.strCondition = "";
                            }

                            // Check Result
                            long.TryParse(strData.Substring(i * 19 + 22, 2), System.Globalization.NumberStyles.HexNumber, null, out nBuff);
                            if (CheckProgram(GetResultStr(nBuff), PrgFormat.arrResult))
                            {
                                CmdData.strResult = GetResultStr(nBuff);
                            }
                            else
                            {
                                CmdData.strResult = "";
                            }

                            p_PrgInfo.arrCmdList.Add(CmdData);
                        }
                    }
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }

            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Sends a program title with 0WU. Titles longer than 16 characters are rejected before the
        /// port is touched, and false is returned.
        /// </summary>
        public bool WritePrgTitle(int p_nPrgNo, String p_strTitle)
        {
            bool rRet = false;
            String strHex = "";

            if (16 < p_strTitle.Length)
            {
                return rRet;
            }
            // Pads with spaces to 16 characters and encodes as ASCII, where characters outside
            // ASCII become '?'.
            byte[] strBuff = Encoding.GetEncoding("ASCII").GetBytes(p_strTitle.PadRight(16));
            foreach (byte chr in strBuff)
            {
                // The "X" format has no width. Printable characters (0x20 and above) give two
                // digits each, so a 16-character title becomes the 32-digit block ReadPrgTitle
                // decodes. For example, "AB" starts "4142", followed by "20" pairs.
                strHex += chr.ToString("X");
            }

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }

                String strRcvData = "";

                String strSndData = "0WU" + p_nPrgNo.ToString("X2") + strHex + "\r\n";
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT;
                if (!Common.g_Comm.StartSend(strSndData, 5, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }

        /// <summary>
        /// Sends a whole program in one 0WM request: the program number in 2 hex digits, then 19
        /// hex characters per step in the layout BatchReadPrgDataFromCtrl decodes. The reply is not
        /// parsed beyond success or failure.
        /// </summary>
        public bool WritePrgData(int p_nPrgNo, int p_nMaxStep, Common.ProgramInfo p_PrgInfo)
        {
            bool rRet = false;

            lblProgress.Text = Common.GetResourceStr(383);
            DispProgress(true, ProgressBarStyle.Marquee);

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                String strData = "";

                String strSndData = "0WM" + p_nPrgNo.ToString("X2");
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT + 15000;
                for (int i = 0; i < p_PrgInfo.arrCmdList.Count; i++)
                {
                    // Each entry must be a CommandData with nCmdIdx set, as
                    // BatchReadPrgDataFromCtrl builds them, or the cast throws.
                    Common.CommandData CmdData = (Common.CommandData)p_PrgInfo.arrCmdList[i];
                    // The command code goes out 1-based, the reverse of the nBuff - 1 used when
                    // reading.
                    strSndData += (CmdData.nCmdIdx + 1).ToString("X2");
                    if (CmdData.strCmd.CompareTo("ACC") != 0)
                    {
                        strSndData += GetOperationLong(CmdData.strOperation1).ToString("X6");
                    }
                    else
                    {
                        strSndData += GetAccOperationLong(CmdData.strOperation1).ToString("X6");
                    }
                    // Only operand 1 of ACC is converted specially. Operand 2, condition and
                    // result use the same converters for every command.
                    strSndData += GetOperationLong(CmdData.strOperation2).ToString("X6");
                    strSndData += GetConditionLong(CmdData.strCondition).ToString("X3");
                    strSndData += GetResultLong(CmdData.strResult).ToString("X2");
                }

                //=== Remaining Zone Filling ===
                if (p_PrgInfo.arrCmdList.Count < p_nMaxStep)
                {
                    // X19 on 0 gives nineteen zeros: one all-zero step with command code 00. It is
                    // appended only when the program has fewer steps than p_nMaxStep.
                    strSndData += 0.ToString("X19");
                }
                strSndData = strSndData + "\r\n";

                if (!Common.g_Comm.StartSend(strSndData, 7, out strData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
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
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Sends 0WM for the program with no steps, only the single all-zero step that WritePrgData
        /// appends to short programs. The timeout and error handling match WritePrgData.
        /// </summary>
        public bool DeletePrgData(int p_nPrgNo)
        {
            bool rRet = false;

            lblProgress.Text = Common.GetResourceStr(383);
            DispProgress(true, ProgressBarStyle.Marquee);

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                String strData = "";

                String strSndData = "0WM" + p_nPrgNo.ToString("X2");
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT + 15000;

                strSndData += 0.ToString("X19");
                strSndData = strSndData + "\r\n";

                if (!Common.g_Comm.StartSend(strSndData, 7, out strData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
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
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            DispProgress(false);
            return rRet;
        }

        /// <summary>
        /// Sends 0MW with the program number through StartSendAndDoEvent, with the progress bar in
        /// marquee mode and a timeout 15000 above the usual.
        /// </summary>
        public bool PrgDataEEPWrite(int p_nPrgNo)
        {
            bool rRet = false;

            lblProgress.Text = Common.GetResourceStr(Resource.D_STR_NO_90) + Common.GetResourceStr(Resource.D_STR_NO_91);
            DispProgress(true, ProgressBarStyle.Marquee);

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        DispProgress(false);
                        return rRet;
                    }
                }

                String strData = "";

                String strSndData = "0MW" + p_nPrgNo.ToString("X2") + "\r\n";
                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT + 15000;

                if (!Common.g_Comm.StartSendAndDoEvent(strSndData, 7, out strData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strData);
                        lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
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
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            DispProgress(false);
            // One millisecond pause after the progress bar is hidden, before returning.
            Thread.Sleep(1);
            return rRet;
        }

        /// <summary>
        /// Asks with 0TN, using the short timeout, and returns in p_nTaskNum the single hex digit
        /// after the 3-character header, so the value is 0 to 15.
        /// </summary>
        public bool ReadExecTaskNum(out int p_nTaskNum)
        {
            bool rRet = false;

            // Set first because an out parameter must be assigned on every path, including the
            // early return when the port will not open. It stays 0 on a failed exchange or an
            // unparsable digit.
            p_nTaskNum = 0;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }
                String strRcvData = "";
                String strNum;

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (!Common.g_Comm.StartSend("0TN\r\n", 6, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    strNum = strRcvData.Substring(0 + 3, 1);
                    Int32.TryParse(strNum, System.Globalization.NumberStyles.HexNumber, null, out p_nTaskNum);
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }

        /// <summary>
        /// Sends 0DM with the program number in two hex digits (for example, program 10 goes out as
        /// "0DM0A") and reports only whether the exchange succeeded.
        /// </summary>
        public bool ProgramExec(int p_nPrgNo)
        {
            bool rRet = false;

            lock (Common.g_Comm)
            {
                if (!Common.g_Comm.IsOpen)
                {
                    if (!Common.g_Comm.PortOpen())
                    {
                        return rRet;
                    }
                }
                String strRcvData = "";

                Common.g_Comm.Timeout = Common.D_COMM_TIME_OUT_SHORT;
                if (!Common.g_Comm.StartSend("0DM" + p_nPrgNo.ToString("X2") + "\r\n", 5, out strRcvData))
                {
                    if (Common.g_Comm.ErrNo == -3)
                    {
                        DispErrContents(strRcvData);
                    }
                    else if (Common.g_Comm.ErrNo == -4)
                    {
                        DispUnknownErrContents(strRcvData);
                    }
                    else
                    {
                        DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }
                }
                else
                {
                    rRet = true;
                }
            }

            if (rRet)
            {
                ClearErrContents();
            }
            return rRet;
        }
    }
}
