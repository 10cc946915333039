/*
 * Event handlers for the position form. They cover four jobs: capturing the controller's current
 * axis pulses into one position number, running the move/rotate dialog and writing its corrected
 * positions back to the controller, starting and stopping move-test threads, and editing the
 * position grid and the program grid. The handlers share the form's state: `m_nEnableAxisNum`, the
 * position working set `m_arrPosInfo` with its window `m_nStartIdx`/`m_nPositionNum`, the move
 * list `m_arrMovePos`, the thread settings `m_ThreadInfo`, and the stop flag/event pair
 * `m_bOnceStop`/`m_evMoveTestStop`. Device operations follow a fixed order: check that no task is
 * running, switch mode, confirm that origin return is complete (homing if the user agrees), and
 * only then move or write. `Common.g_PosInfo` is replaced only after the controller write it
 * depends on has succeeded. Grid edits mark cells with red styles and set `DataEdit`, which forces
 * a transfer to the board before the move/rotate dialog can run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
    /// <summary>
    /// ポジションフォームのクラス
    /// </summary>
    public partial class FrmPosition : Form
    {
        #region イベント

        //==============================================
        // イベント

        /// <summary>
        /// 現在位置取り込みボタン(buttun)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnReadPos_Click(object sender, EventArgs e)
        {
            // Becomes true only when at least one axis is captured; without it no board write or
            // global update happens.
            bool bRet = false;
            int nSeqNo = 0;

            // The label holds a 1-based number, so "5" becomes index 4. If parsing fails, nSeqNo
            // stays 0 and becomes -1, and the range check below then skips the capture.
            int.TryParse(lblPosiNo.Text, out nSeqNo);
            nSeqNo--;

            // Controls stay disabled for the whole capture and are re-enabled at the end on every
            // path, including when the number is out of range or the read fails.
            ChangeCtrlStatus(false, m_nEnableAxisNum);

            // 対象ポジションNo選択時
            if (0 <= nSeqNo && nSeqNo < Common.D_POS_MAX)
            {
                // `ArrayList.Clone` is shallow: the per-axis arrays are still shared with
                // `g_PosInfo` until each captured axis gets its own array copy below.
                Common.PositionInfo sPosSave = new Common.PositionInfo();
                // ポジションデータコピー
                sPosSave.arrPosData = (ArrayList)Common.g_PosInfo.arrPosData.Clone();

                // Filled by `ReadCurrentPos` with one pulse value per enabled axis, in axis order.
                long[] aryPulse = new long[m_nEnableAxisNum];

                // 現在位置読込み
                if (m_pParent.ReadCurrentPos(m_nEnableAxisNum, aryPulse))
                {
                    // 取り込み軸分ループ
                    for (int axis = 0; axis < m_nEnableAxisNum; axis++)
                    {
                        // この有効軸数での取り込みチェック状態を取得する
                        Control[] chkCtrl = this.Controls.Find("chkReadAxis" + (axis + 1).ToString(), true);

                        // Assumes a checkbox named chkReadAxis1, chkReadAxis2, … exists for each
                        // enabled axis. An axis is captured only if its box is both enabled and
                        // checked, so unchecked axes keep their stored position.
                        if (chkCtrl[0].Enabled && ((CheckBox)chkCtrl[0]).Checked == true)
                        {
                            // ポジションデータに現在位置を設定
                            // The axis array and the position are copied, so a failed write leaves
                            // g_PosInfo as it was.
                            Common.PositionData[] posData = (Common.PositionData[])((Common.PositionData[])sPosSave.arrPosData[axis]).Clone();
                            // Storing the copied array back into the working list keeps the
                            // original array in `g_PosInfo` untouched.
                            sPosSave.arrPosData[axis] = posData;
                            // A fresh element replaces the old entry, so fields not set below take
                            // their default values.
                            posData[nSeqNo] = new Common.PositionData();

                            posData[nSeqNo].nPulse = aryPulse[axis];
                            // 1 is the same way value that `flgdData_CellChanged` assigns when an
                            // entry has no '+', '-' or "N", and the only value `btnPosRev_Click`
                            // accepts.
                            posData[nSeqNo].nWay = 1;
                            // The millimetre value is derived from the pulse using this axis's
                            // device data, so the pair stays consistent.
                            posData[nSeqNo].dPosition = Common.GetPulseToMm(
                                (Common.DeviceData)Common.g_AxisDataList[axis],
                                posData[nSeqNo].nPulse);
                            // Set inside the loop, so if no axis box is checked the write below is
                            // skipped.
                            bRet = true;
                        }
                    }

                    // 取り込んだ現在位置ﾃﾞｰﾀをﾎﾞｰﾄﾞにﾃﾞｰﾀを一括書込み
                    if (bRet && m_pParent.WritePosToCtrl(this, sPosSave, nSeqNo, 1))
                    {
                        // 全てのﾎﾟｼﾞｼｮﾝ位置を更新
                        Common.g_PosInfo.arrPosData = (ArrayList)sPosSave.arrPosData.Clone();
                        // The call above writes only this one position (count 1 at nSeqNo). The
                        // global data is replaced with the working copy only after that write
                        // succeeds, and the display is then refreshed from it.
                        UpdatePosData();
                    }
                }
            }

            // In direct-teach mode the controls return to their direct-teach state rather than the
            // normal enabled state.
            if (chkDirectTeach.Checked == true)
            {
                ChangeDirectTeachStatus(false, m_nEnableAxisNum);
            }
            else
            {
                ChangeCtrlStatus(true, m_nEnableAxisNum);
            }
        }

        /// <summary>
        /// 移動回転ボタン(buttun)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnPosRev_Click(object sender, EventArgs e)
        {
            // Refreshes the enabled axis count from the parent; if that read fails the handler
            // returns without any message.
            if (m_pParent.GetEnableAxisNum(out m_nEnableAxisNum) == false)
            {
                return;
            }

            // Needs at least two axes and two displayed positions; otherwise it shows the resource
            // error and stops.
            if (m_nEnableAxisNum < 2 || m_nPositionNum < 2)
            {
                MessageBox.Show(Common.GetResourceStr(3228), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // `CheckPos` fills arrResult with its findings; on failure they are shown in the
            // collation result dialog and nothing else runs.
            ArrayList arrResult = new ArrayList();

            // ポジションデータをチェックする
            if (m_pParent.CheckPos(m_nStartIdx,
                                    m_nPositionNum,
                                    m_arrPosInfo,
                                    Common.g_SystemInfo.nAxisNum,
                                    arrResult) == false)
            {
                // `CollationFlg` false selects how the result dialog presents the `CheckPos`
                // findings.
                FrmCollationRst pFrmRst = new FrmCollationRst();
                pFrmRst.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
                pFrmRst.ArrRslt = arrResult;
                pFrmRst.CollationFlg = false;
                pFrmRst.ShowDialog();
                return;
            }

            // ティーチング画面編集フラグの値が立つ状態か
            // コントローラ未接続状態の場合
            if (DataEdit || ConnectCtrl == false)
            {
                // ボードに転送してからティーチングする必要があります
                String strMsg = "";
                // Unsaved grid edits (`DataEdit`) or a missing connection require writing all
                // positions to the board first. Cancelling, or a failed write, switches the mode
                // radio back to input and stops.
                strMsg = strMsg + Common.GetResourceStr(81) + "\r\n\r\n";
                strMsg = strMsg + Common.GetResourceStr(82);

                if (MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The wait cursor covers the blocking board write and is reset once it
                    // returns.
                    bool bRet = m_pParent.WritePosToCtrl(this);
                    Cursor.Current = Cursors.Default;

                    if (bRet == false)
                    {
                        // コントローラに書き込みできなかった場合
                        rdoTeaching.Checked = false;
                        // Unchecking teaching before checking input puts the mode radios back to
                        // input after a failed write.
                        rdoInput.Checked = true;
                        return;
                    }
                }
                else
                {
                    // 転送しない場合、モードを元に戻し終了する
                    rdoTeaching.Checked = false;
                    // Same reset as for a failed write, used when the user declines the transfer.
                    rdoInput.Checked = true;
                    return;
                }
            }

            // 最大軸数を設定している場合は、
            // 最大軸数まで有効とする
            if (Common.g_SystemInfo.nAxisNum < m_nEnableAxisNum)
            {
                // Clamps the axis count to the configured maximum, so later loops never index past
                // the system's axes.
                m_nEnableAxisNum = Common.g_SystemInfo.nAxisNum;
            }

            // ﾃﾞﾊﾞｲｽが実行中タスク確認
            int nTask = 0;
            // Any running device task aborts with a message; a failed read aborts silently.
            if (m_pParent.ReadExecTaskNum(out nTask))
            {
                if (nTask != 0)
                {
                    string strMsg = Common.GetResourceStr(451) + "\r\n\r\n" +
                                    Common.GetResourceStr(452);
                    MessageBox.Show(strMsg, Application.ProductName);
                    return;
                }
            }
            else
            {
                return;
            }

            // From here on, every exit path, including the normal end, switches back to Normal I/O
            // mode for all `D_MAX_AXIS_NUM` axes.
            if (m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, m_nEnableAxisNum) == false)
            {
                return;
            }

            // Jog acceleration and move velocity/acceleration come from the stored system settings
            // before any motion can start.
            if (m_pParent.WriteJogAcc(Common.g_SystemInfo.nJogAcc) == false)
            {
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                return;
            }

            if (m_pParent.WriteMoveVelAcc(Common.g_SystemInfo.nMoveVel,
                                    Common.g_SystemInfo.nMoveAcc) == false)
            {
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                return;
            }

            // Set by `CheckOrgComp`; false means origin return is not complete for the enabled
            // axes.
            bool bOrgComp = false;

            // 原点復帰完了状態を確認する
            if (m_pParent.CheckOrgComp(m_nEnableAxisNum, out bOrgComp) == false)
            {
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                return;
            }

            // Without completed origin return the user is asked to home now; OK runs homing, and
            // Cancel (or a homing failure) restores normal mode and stops.
            if (bOrgComp == false)
            {
                // 原点復帰を完了しないと、ポジション更新ができないがよろしいですか？
                String strMsg = "";
                strMsg = strMsg + Common.GetResourceStr(338) + "\r\n\r\n";
                strMsg = strMsg + Common.GetResourceStr(339);

                if (MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OKCancel) ==
                                DialogResult.OK)
                {
                    if (m_pParent.MoveToHomeProc(m_nEnableAxisNum) == false)
                    {
                        m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                        return;
                    }
                }
                else
                {
                    m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                    return;
                }

            }

            // Every displayed position on every enabled axis must have way 1. For example, with a
            // start index of 10 and 3 positions, indices 10–12 are checked. Way values 0 ("N"), 2
            // ('+') and 3 ('-') all fail the check. The inner break exits only the axis loop; the
            // outer condition then ends the scan.
            bool bOk = true;

            // データを方向データチェックしてみる
            for (int nCnt = 0; nCnt < this.PosNum && bOk != false; nCnt++)
            {
                for (int nAxis = 0; nAxis < this.m_nEnableAxisNum; nAxis++)
                {
                    Common.PositionData[] posData =
                            (Common.PositionData[])this.PosInfo.arrPosData[nAxis];

                    // 方向指定のあるデータが存在する場合は処理できない
                    if (posData[this.m_nStartIdx + nCnt].nWay != 1)
                    {
                        bOk = false;
                        break;
                    }
                }
            }

            if (bOk == false)
            {
                MessageBox.Show(Common.GetResourceStr(3231), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                return;
            }

            // The unit text is read from column 1 of the row just above the first position data
            // row.
            FrmPosRev pFrm = new FrmPosRev(frmMain);

            pFrm.EnableAxisNum = m_nEnableAxisNum;
            pFrm.Unit = flgdData[D_POS_DATA_ROW - 1, 1].ToString();
            pFrm.PosNum = m_nPositionNum;
            pFrm.StartIdx = m_nStartIdx;
            pFrm.PosInfo = m_arrPosInfo;

            // 操作を禁止する
            this.frmOperation.Enabled = false;
            this.btnPosRev.Enabled = false;
            this.flgdData.Enabled = false;

            pFrm.ShowDialog();

            // `PosDataEdit` true means the dialog produced corrected positions; they are applied
            // only if the user answers Yes.
            if (pFrm.PosDataEdit == true)
            {
                String strMsg = "";
                strMsg = strMsg + Common.GetResourceStr(3229) + "\r\n\r\n";
                strMsg = strMsg + Common.GetResourceStr(339);

                if (MessageBox.Show(strMsg,
                    Application.ProductName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // nListIdx walks each axis's list in `RevPosData`. List entry k belongs to
                    // position nStart + k, so the index advances once per position, not once per
                    // axis.
                    int nListIdx = 0;
                    bool bWriteRet = false;
                    FrmPosRev.clTargetPos posTargetNo = pFrm.TargetPosNo;
                    ArrayList arrSelectAxis = pFrm.SelectAxis;
                    ArrayList arrResult1 = new ArrayList();

                    // ポジションデータをチェックする
                    if (m_pParent.CheckPos(pFrm.RevPosData,
                        posTargetNo.nStart,
                        arrSelectAxis,
                        arrResult1) == true)
                    {
                        // The range is inclusive and capped at `D_POS_MAX`. For example, nStart 3
                        // and nEnd 5 update positions 3, 4 and 5 from list entries 0, 1 and 2.
                        for (int nCnt = posTargetNo.nStart;
                            nCnt <= posTargetNo.nEnd && nCnt < Common.D_POS_MAX;
                            nCnt++)
                        {
                            for (int nLstAxis = 0;
                                nLstAxis < arrSelectAxis.Count;
                                nLstAxis++)
                            {
                                // The selected-axis list holds boxed int axis indices, so only
                                // those axes are changed.
                                int nAxisNo = (int)arrSelectAxis[nLstAxis];

                                // The working arrays are modified in place and copied into the
                                // global data once all positions are done.
                                Common.PositionData[] posData = (Common.PositionData[])PosInfo.arrPosData[nAxisNo];

                                // The millimetre value comes from the dialog's result, and the
                                // pulse count is recomputed from it using the axis's device data.
                                posData[nCnt].dPosition = 
                                    ((FrmPosRev.RevPosition)((ArrayList)pFrm.RevPosData[nAxisNo])[nListIdx]).fPosition;

                                posData[nCnt].nPulse =
                                    Common.GetMmToPulse(
                                    (Common.DeviceData)Common.g_AxisDataList[nAxisNo],
                                    posData[nCnt].dPosition);
                            }

                            nListIdx++;
                            // Stays false if the range is empty (nStart > nEnd) or starts at or
                            // beyond `D_POS_MAX`; in that case nothing is written to the board.
                            bWriteRet = true;
                        }

                        // The global data is replaced only on the `CheckPos` success path; on
                        // failure neither the working data nor the global data changes.
                        Common.g_PosInfo.arrPosData = (ArrayList)PosInfo.arrPosData.Clone();
                        UpdatePosData();
                    }
                    else
                    {
                        // 範囲外の座標値が存在します
                        FrmCollationRst pFrm1 = new FrmCollationRst();
                        // The out-of-range coordinates found by `CheckPos` are listed for the
                        // user.
                        pFrm1.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
                        pFrm1.ArrRslt = arrResult1;
                        pFrm1.CollationFlg = false;
                        pFrm1.ShowDialog();
                    }

                    // The count written is the inclusive span, so 3..5 writes 3 positions. The
                    // write's result is not checked.
                    if (bWriteRet == true)
                    {
                        // 更新したポジションを一括設定
                        m_pParent.WritePosToCtrl(this,
                                                PosInfo,
                                                posTargetNo.nStart,
                                                (posTargetNo.nEnd - posTargetNo.nStart) + 1);
                    }
                }
            }

            // Runs on every path that reaches the end, whether or not the user applied changes.
            m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);

            this.frmOperation.Enabled = true;
            this.btnPosRev.Enabled = true;
            this.flgdData.Enabled = true;
        }

        /// <summary>
        /// 指定移動原点移動テストボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdHome_Click(object sender, EventArgs e)
        {
            // Same running-task check as the other move handlers. A busy device or a failed read
            // switches the mode radio back to input.
            int nTask = 0;
            // ﾃﾞﾊﾞｲｽが実行中タスク確認
            if (m_pParent.ReadExecTaskNum(out nTask))
            {
                if (nTask != 0)
                {
                    string strMsg = Common.GetResourceStr(451) + "\r\n\r\n" +
                                    Common.GetResourceStr(452);
                    MessageBox.Show(strMsg, Application.ProductName);
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }
            }
            else
            {
                // ﾀｽｸ状態の読込みに失敗しました
                rdoTeaching.Checked = false;
                rdoInput.Checked = true;
                return;
            }

            // Homing runs first, then `CurrentPosMoveTest`, and only afterwards is the
            // completed-number label set to "H0".
            this.MoveHomeProc();
            CurrentPosMoveTest();
            lblCompleteNo.Text = "H0";
        }

        /// <summary>
        /// 指定移動開始ボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdMove_Click(object sender, EventArgs e)
        {
            // bThFlg records whether the move thread started; the finally block re-enables the
            // controls only when it did not.
            int nWaitTime = 0;
            bool bThFlg = false;
            int nTask = 0;

            // ﾃﾞﾊﾞｲｽが実行中タスク確認
            if (m_pParent.ReadExecTaskNum(out nTask))
            {
                if (nTask != 0)
                {
                    string strMsg = Common.GetResourceStr(451) + "\r\n\r\n" +
                                    Common.GetResourceStr(452);
                    MessageBox.Show(strMsg, Application.ProductName);
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }
            }
            else
            {
                // ﾀｽｸ状態の読込みに失敗しました
                rdoTeaching.Checked = false;
                rdoInput.Checked = true;
                return;
            }

            // 移動操作開始
            this.MoveEnableContorl(false);

            // Each failure inside throws a plain Exception that the empty catch swallows, so
            // control always reaches the finally block.
            try
            {
                bool bOrgComp = false;

                // 原点復帰完了状態を確認する
                if (m_pParent.CheckOrgComp(m_nEnableAxisNum, out bOrgComp) == false)
                {
                    throw new Exception();
                }

                if (bOrgComp == false)
                {
                    if (m_pParent.MoveToHomeProc(m_nEnableAxisNum) == false)
                    {
                        throw new Exception();
                    }
                }

                // A non-numeric wait text leaves nWaitTime at 0.
                int.TryParse(this.txtTimer.Text, out nWaitTime);
                // The move list is rebuilt from row 1 of the program grid, from column 1 to the
                // right.
                m_arrMovePos.Clear();

                // プログラム行数分繰り返す
                for (int colCounter = 1;
                    colCounter < this.flgdProgram.Cols.Count;
                    colCounter++)
                {
                    // The cell is cast to string; a blank, zero or non-integer entry ends the
                    // list.
                    int nCount = 0;

                    // For example, entries "3", "7", "", "5" produce [3, 7], because the blank
                    // cell stops the loop. A decimal such as "2.5" also fails to parse and stops
                    // it.
                    int.TryParse((string)this.flgdProgram[1, colCounter], out nCount);

                    // Any cell that reaches the Add below has already parsed to a nonzero integer.
                    if (nCount == 0)
                    {
                        // 空欄の場合は終了
                        break;
                    }
                    
                    // `ValidateEdit` keeps entries between 1 and `D_POS_MAX`, so these values are
                    // position numbers as shown in the grid.
                    this.m_arrMovePos.Add(Convert.ToInt32(this.flgdProgram[1, colCounter].ToString()));
                }

                // ｽﾚｯﾄﾞ開始
                m_ThreadInfo.bThreadStep = this.optSelectMode_Step.Checked;
                // Repeat and timer settings are copied into the shared thread settings before the
                // thread starts.
                m_ThreadInfo.bThreadRepeatFlg = this.chkRepeat.Checked;
                m_ThreadInfo.bThreadTimerFlg = this.chkTimerUse.Checked;
                // The wait is scaled by 100, so a wait text of "15" gives 1500.
                m_ThreadInfo.nThreadTime = nWaitTime * 100;

                // On a successful start, tab page 1 is removed and saved in `m_tmpTabPage`
                // together with its index.
                if (MoveTestStartThread() == true)
                {
                    bThFlg = true;

                    // Tag退避
                    m_tmpTabPage.nIndex = 1;
                    // The page reference is stored before RemoveAt, because index 1 would refer to
                    // a different page afterwards.
                    m_tmpTabPage.Page = this.SSTab1.TabPages[1];
                    this.SSTab1.TabPages.RemoveAt(1);

                    // 操作を許可する
                    Application.DoEvents();
                }
            }
            catch
            {
            }
            finally
            {
                // Covers a thread that failed to start, homing failures and origin-check failures
                // alike.
                if (bThFlg == false)
                {
                    // ｽﾚｯﾄﾞ起動に失敗した場合はﾎﾞﾀﾝやﾌﾚｰﾑを有効にする
                    MoveEnableContorl(true);
                }
            }
        }

        /// <summary>
        /// 指定移動一時停止ボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdTmpStop_Click(object sender, EventArgs e)
        {
            // 単一停止に設定する
            m_bOnceStop = true;

            // The flag is written before the event is set, so it is already in place when anything
            // waiting on `m_evMoveTestStop` is released. true requests a single (pause-style)
            // stop.
            m_evMoveTestStop.Set();
        }

        /// <summary>
        /// 指定移動OP停止ボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdStop_Click(object sender, EventArgs e)
        {
            // false distinguishes a full stop from the single stop set by the pause buttons; both
            // use the same event.
            m_bOnceStop = false;

            m_evMoveTestStop.Set();
        }

        /// <summary>
        /// クリアボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdDataClear_Click(object sender, EventArgs e)
        {
            // Only row 1 is cleared; column 0 is left as it is.
            for (int colCounter = 1; colCounter < flgdProgram.Cols.Count; colCounter++)
            {
                flgdProgram[1, colCounter] = "";
            }
        }

        /// <summary>
        /// 時間指定方法(checkbox)チェック状態変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void chkTimerUse_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // The timer frame follows the checkbox, and the text box background shows whether it
            // is enabled.
            frmTimer.Enabled = chkTimerUse.Checked;

            if (frmTimer.Enabled == true)
            {
                txtTimer.BackColor = Color.White;
            }
            else
            {
                txtTimer.BackColor = SystemColors.ScrollBar;
            }
        }

        /// <summary>
        /// グリッドキー押下処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdProgram_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the current cell unless both the row and the column are 0.
            if (e.KeyCode == Keys.Delete)
            {
                if (0 < flgdProgram.Row || 0 < flgdProgram.Col)
                {
                    flgdProgram[flgdProgram.Row, flgdProgram.Col] = "";
                }
            }
        }

        /// <summary>
        /// グリッド文字入力編集処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdProgram_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            // Keys are rejected by default; only digits, backspace and '.' are let through.
            int nAscii = e.KeyChar;

            e.Handled = true;

            // digit
            if (48 <= nAscii && nAscii <= 57)
            {
                e.Handled = false;
                return;
            }

            // BS(backspace)
            if (nAscii == 8)
            {
                e.Handled = false;
                return;
            }

            // '.'
            if (nAscii == 46)
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// グリッド文字確決定時処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdProgram_ValidateEdit(System.Object sender, ValidateEditEventArgs e)
        {
            // An empty entry is accepted. Otherwise a value of 0 (including text that does not
            // parse) or one above `D_POS_MAX` is rejected: the editor text reverts to the cell's
            // previous value and the edit is cancelled.
            int nSeqNo = 0;
            if (flgdProgram.Editor.Text != "")
            {
                int.TryParse(flgdProgram.Editor.Text, out nSeqNo);
                if (Common.D_POS_MAX < nSeqNo ||
                    0 == nSeqNo)
                {
                    // 元の設定データに戻す
                    if (flgdProgram[e.Row, e.Col] != null)
                    {
                        flgdProgram.Editor.Text = flgdProgram[e.Row, e.Col].ToString();
                    }
                    else
                    {
                        flgdProgram.Editor.Text = "";
                    }

                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 選択移動開始番号更新ダウン(updown)更新変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void updownStartPosiNo_ValueChanged(object sender, EventArgs e)
        {
            // Assigning the end value here raises the end control's `ValueChanged`, which updates
            // its label too.
            lblStartPosiNo.Text = updownStartPosiNo.Value.ToString();

            // In single-direction mode the end always follows the start, and a start above the end
            // pulls the end up with it.
            if(updownStartPosiNo.Value > updownEndPosiNo.Value ||
               rdoMoveWay_Single.Checked == true)
            {
                // 終了値が開始値より小さい場合か、単一方向の場合は、一緒に設定する
                updownEndPosiNo.Value = updownStartPosiNo.Value;
            }
            
            // ﾎﾟｼﾞｼｮﾝ移動OP移動ｶｳﾝﾀの初期化
            m_nMoveTestPosIdx = 0;
        }

        /// <summary>
        /// 選択移動終了番号更新ダウン(updown)更新変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void updownEndPosiNo_ValueChanged(object sender, EventArgs e)
        {
            lblEndPosiNo.Text = updownEndPosiNo.Value.ToString();

            // Lowering the end below the start pulls the start down, which re-enters the start
            // handler and resets the move counter. The values are then equal, so neither handler
            // changes anything further.
            if (updownStartPosiNo.Value > updownEndPosiNo.Value)
            {
                // 開始値が終了値より大きい場合は、一緒に設定する
                updownStartPosiNo.Value = updownEndPosiNo.Value;
            }
        }

        /// <summary>
        /// 連続時間指定方法(checkbox)チェック状態変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void chkTimerUse2_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Same enable and background logic as `chkTimerUse`, for the continuous-move timer.
            framTimer2.Enabled = chkTimerUse2.Checked;

            if (framTimer2.Enabled == true)
            {
                txtTimer2.BackColor = Color.White;
            }
            else
            {
                txtTimer2.BackColor = SystemColors.ScrollBar;
            }
        }

        /// <summary>
        /// 単一方向移動方向指定チェック変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void rdoMoveWay_Single_CheckedChanged(object sender, System.EventArgs e)
        {
            // Single-direction mode copies the start into the end and locks the end control;
            // leaving the mode unlocks it without changing the value.
            if (rdoMoveWay_Single.Checked == true)
            {
                updownEndPosiNo.Value = updownStartPosiNo.Value;
                lblEndPosiNo.Enabled = false;
                updownEndPosiNo.Enabled = false;
            }
            else
            {
                lblEndPosiNo.Enabled = true;
                updownEndPosiNo.Enabled = true;
            }
        }

        /// <summary>
        /// 連続移動開始ボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdSelectMove_Click(object sender, EventArgs e)
        {
            // Same flow as `cmdMove_Click`, but the move list is the inclusive range from the
            // start control to the end control. For example, 2..5 gives [2, 3, 4, 5].
            int nWaitTime = 0;
            bool bThFlg = false;
            int nTask = 0;

            // ﾃﾞﾊﾞｲｽが実行中タスク確認
            if (m_pParent.ReadExecTaskNum(out nTask))
            {
                if (nTask != 0)
                {
                    string strMsg = Common.GetResourceStr(451) + "\r\n\r\n" +
                                    Common.GetResourceStr(452);
                    MessageBox.Show(strMsg, Application.ProductName);
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }
            }
            else
            {
                // ﾀｽｸ状態の読込みに失敗しました
                rdoTeaching.Checked = false;
                rdoInput.Checked = true;
                return;
            }

            // 移動操作開始
            this.MoveEnableContorl(false);

            try
            {
                bool bOrgComp = false;

                // 原点復帰完了状態を確認する
                if (m_pParent.CheckOrgComp(m_nEnableAxisNum, out bOrgComp) == false)
                {
                    throw new Exception();
                }

                if (bOrgComp == false)
                {
                    if (m_pParent.MoveToHomeProc(m_nEnableAxisNum) == false)
                    {
                        throw new Exception();
                    }
                }

                int.TryParse(this.txtTimer2.Text, out nWaitTime);
                m_arrMovePos.Clear();

                // 開始行～終了行分繰り返す
                for (int arySeq = this.updownStartPosiNo.Value;
                     arySeq <= this.updownEndPosiNo.Value;
                     arySeq++)
                {
                    this.m_arrMovePos.Add(arySeq);
                }

                // Step mode is always off for range moves.
                m_ThreadInfo.bThreadStep = false;
                m_ThreadInfo.bThreadRepeatFlg = chkRepeat2.Checked;
                m_ThreadInfo.bThreadTimerFlg = chkTimerUse2.Checked;
                m_ThreadInfo.nThreadTime = nWaitTime * 100;

                // ｽﾚｯﾄﾞ開始
                if (MoveTestStartThread() == true)
                {
                    // Here tab page 0 is removed and saved instead of page 1.
                    bThFlg = true;

                    // Tag退避
                    m_tmpTabPage.nIndex = 0;
                    m_tmpTabPage.Page = this.SSTab1.TabPages[0];
                    this.SSTab1.TabPages.RemoveAt(0);

                    // 操作を許可する
                    Application.DoEvents();
                }
            }
            catch
            {
            }
            finally
            {
                if (bThFlg == false)
                {
                    // ｽﾚｯﾄﾞ起動に失敗した場合はﾎﾞﾀﾝやﾌﾚｰﾑを有効にする
                    MoveEnableContorl(true);
                }
            }
        }

        /// <summary>
        /// 単一停止クリックボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdTempStop2_Click(object sender, EventArgs e)
        {
            // Same single-stop signal as `cmdTmpStop_Click`: flag first, then the event.
            m_bOnceStop = true;
            m_evMoveTestStop.Set();
        }

        /// <summary>
        /// 停止クリックボタン(command)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void cmdStop2_Click(object sender, EventArgs e)
        {
            // Same full-stop signal as `cmdStop_Click`.
            m_bOnceStop = false;
            m_evMoveTestStop.Set();
        }

        /// <summary>
        /// 速度設定ボタンコマンド(button)クリック処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void btnMoveTestSpeed_Click(object sender, EventArgs e)
        {
            // `ZReadPos` is set to false before the speed dialog is shown.
            FrmJogSetting pFrm = new FrmJogSetting();
            pFrm.ZReadPos = false;
            if(pFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int nVel = 0;
                int nAcc = 0;
                // Invalid text parses as 0, and that value is still sent to the controller.
                int.TryParse(pFrm.txtVel.Text,out nVel);
                int.TryParse(pFrm.txtAcc.Text,out nAcc);
                if(m_pParent.WriteMoveVelAcc(nVel,nAcc))
                {
                    // System settings change only after the controller accepts the new velocity
                    // and acceleration.
                    Common.g_SystemInfo.nMoveVel = nVel;
                    Common.g_SystemInfo.nMoveAcc = nAcc;

                    if (Common.g_SystemInfo.nDispMmUnit == 1)
                    {
                        // 単位mmの場合はパルスに変換する
                        double dPos = 0;
                        double.TryParse(pFrm.txtReadyPos.Text, out dPos);
                        // In millimetre display mode the ready position is converted to pulses
                        // using the Z axis's device data; otherwise the text is parsed as pulses
                        // directly.
                        Common.g_SystemInfo.nZWaitPos = Common.GetMmToPulse((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eZ],
                                                dPos);
                    }
                    else
                    {
                        // A failed parse writes 0 into the stored Z wait position.
                        long.TryParse(pFrm.txtReadyPos.Text, out Common.g_SystemInfo.nZWaitPos);
                    }

                    UpdateSpeedSetting();
                }
            }
            // The dialog is disposed whether or not the user confirmed.
            pFrm.Dispose();
        }

        /// <summary>
        /// グリッド行列前処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdData_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            // Style changes are skipped while `PosDataSwap` is set.
            if (PosDataSwap)
            {
                return;
            }

            // Only the old range's first row and first column are tested against the data area:
            // rows `D_POS_DATA_ROW` through `m_nPositionNum` + 1 and columns 1–5.
            if (D_POS_DATA_ROW <= e.OldRange.r1 && e.OldRange.r1 <= m_nPositionNum + 1 &&
                1 <= e.OldRange.c1 && e.OldRange.c1 <= 5)
            {
                int r1 = e.OldRange.r1;
                int r2 = e.OldRange.r2;
                // Rows are ordered ascending so a range selected upward is still covered.
                if (r1 > r2)
                {
                    var tmp = r1;
                    r1 = r2;
                    r2 = tmp;
                }

                for (int i = r1; i <= r2; i++)
                {
                    // 移動前セルのスタイルを通常に戻す
                    CellStyle style = flgdData.GetCellStyle(i, e.OldRange.c1);
                    if (style != null)
                    {
                        // A red foreground marks an edited cell and keeps the red variant. Column
                        // 5 uses the comment style. Columns 1 and 3 ((c1 − 1) % 2 == 0) get the
                        // plain style, and columns 2 and 4 get the colour style, giving
                        // alternating column shading.
                        if (style.ForeColor == Color.Red)
                        {
                            if (e.OldRange.c1 == 5)
                            {
                                flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalCommentRedCell"]);
                            }
                            else
                            {
                                if ((e.OldRange.c1 - 1) % 2 == 0)
                                {
                                    flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalRedCell"]);
                                }
                                else
                                {
                                    flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalRedColorCell"]);
                                }
                            }
                        }
                        else
                        {
                            if (e.OldRange.c1 == 5)
                            {
                                flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalCommentCell"]);
                            }
                            else
                            {
                                if ((e.OldRange.c1 - 1) % 2 == 0)
                                {
                                    flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalCell"]);
                                }
                                else
                                {
                                    flgdData.SetCellStyle(i, e.OldRange.c1, flgdData.Styles["NormalColorCell"]);
                                }
                            }
                        }
                    }
                }
            }

            if (D_POS_DATA_ROW <= e.NewRange.r1 && e.NewRange.r1 <= m_nPositionNum + 1 &&
                1 <= e.NewRange.c1 && e.NewRange.c1 <= 5)
            {
                // Only the new range's top-left cell gets a Select style. A cell with no style
                // makes the handler return.
                CellStyle style = flgdData.GetCellStyle(e.NewRange.r1, e.NewRange.c1);
                if (style == null)
                {
                    return;
                }

                // An edited (red) cell keeps its red colour while selected.
                if (style.ForeColor == Color.Red)
                {
                    if (e.NewRange.c1 == 5)
                    {
                        flgdData.SetCellStyle(e.NewRange.r1, e.NewRange.c1, flgdData.Styles["SelectCommentRedCell"]);
                    }
                    else
                    {
                        flgdData.SetCellStyle(e.NewRange.r1, e.NewRange.c1, flgdData.Styles["SelectRedCell"]);
                    }
                }
                else
                {
                    if (e.NewRange.c1 == 5)
                    {
                        flgdData.SetCellStyle(e.NewRange.r1, e.NewRange.c1, flgdData.Styles["SelectCommentCell"]);
                    }
                    else
                    {
                        flgdData.SetCellStyle(e.NewRange.r1, e.NewRange.c1, flgdData.Styles["SelectCell"]);
                    }
                }
            }
        }

        /// <summary>
        /// フレックスグリッド変更処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdData_CellChanged(object sender, RowColEventArgs e)
        {
            // Edits made during a data swap or outside the data area are ignored.
            if (PosDataSwap == false &&
                D_POS_DATA_ROW <= e.Row && e.Row <= m_nPositionNum + 1 &&
                1 <= e.Col && e.Col <= 5)
            {
                // ティーチング画面の編集フラグを立てる
                DataEdit = true;

                // A style not named in the switch below is left unchanged.
                CellStyle style = flgdData.GetCellStyle(e.Row, e.Col);
                if (style == null)
                {
                    return;
                }

                // Each style name is switched to its red variant so the cell shows as edited.
                switch (style.Name)
                {
                    case "SelectCell":
                        flgdData.SetCellStyle(e.Row, e.Col, flgdData.Styles["SelectRedCell"]);
                        break;

                    case "NormalCell":
                        flgdData.SetCellStyle(e.Row, e.Col, flgdData.Styles["NormalRedCell"]);
                        break;

                    case "NormalColorCell":
                        flgdData.SetCellStyle(e.Row, e.Col, flgdData.Styles["NormalRedColorCell"]);
                        break;

                    case "SelectCommentCell":
                        flgdData.SetCellStyle(e.Row, e.Col, flgdData.Styles["SelectCommentRedCell"]);
                        break;

                    case "NormalCommentCell":
                        flgdData.SetCellStyle(e.Row, e.Col, flgdData.Styles["NormalCommentRedCell"]);
                        break;
                }

                switch (e.Col)
                {
                    case 1: // XAXIS
                    case 2: // YAXIS
                    case 3: // ZAXIS
                    case 4: // UAXIS
                        // Columns 1–4 map to axes 0–3. Row `D_POS_DATA_ROW` maps to position
                        // `m_nStartIdx`, and each following row to the next position.
                        Common.PositionData[] posData = (Common.PositionData[])this.m_arrPosInfo.arrPosData[e.Col - 1];

                        // 単位によって、Pulse値も更新する
                        if (Common.g_SystemInfo.nDispMmUnit == 1)
                        {
                            // A failed parse yields 0, and the sign is dropped. For example,
                            // "-12.5" stores 12.5 with way 3, "+5" stores 5 with way 2, and "N"
                            // stores 0 with way 0. The pulse count is then recomputed from the
                            // millimetres.
                            double.TryParse(flgdData[e.Row, e.Col].ToString(),
                                            out posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].dPosition);

                            // 負の値は絶対値に直して設定する
                            posData[m_nStartIdx + e.Row - D_POS_DATA_ROW].dPosition =
                                                Math.Abs(posData[m_nStartIdx + e.Row - D_POS_DATA_ROW].dPosition);

                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nPulse =
                                            Common.GetMmToPulse(
                                            (Common.DeviceData)Common.g_AxisDataList[e.Col - 1],
                                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].dPosition);
                        }
                        else
                        {
                            // In pulse display mode the key filter blocks '.', so the entry is
                            // parsed as an integer pulse count and the millimetres are derived
                            // from it.
                            long.TryParse(flgdData[e.Row, e.Col].ToString(),
                                            out posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nPulse);

                            // 負の値は絶対値に直して設定する
                            posData[m_nStartIdx + e.Row - D_POS_DATA_ROW].nPulse =
                                                Math.Abs(posData[m_nStartIdx + e.Row - D_POS_DATA_ROW].nPulse);

                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].dPosition =
                                            Common.GetPulseToMm(
                                            (Common.DeviceData)Common.g_AxisDataList[e.Col - 1],
                                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nPulse);
                        }

                        // '+' is tested before '-', and only the exact text "N" gives way 0.
                        // Anything else, including plain numbers, gives way 1.
                        if (flgdData[e.Row, e.Col].ToString().IndexOf('+') >= 0)
                        {
                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nWay = 2;
                        }
                        else if (flgdData[e.Row, e.Col].ToString().IndexOf('-') >= 0)
                        {
                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nWay = 3;
                        }
                        else if (flgdData[e.Row, e.Col].ToString() == "N")
                        {
                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nWay = 0;
                        }
                        else
                        {
                            posData[this.m_nStartIdx + e.Row - D_POS_DATA_ROW].nWay = 1;
                        }

                        break;

                    case 5: // コメント
                        // The comment column is stored as text for the same position index.
                        this.m_arrPosInfo.strComment[this.m_nStartIdx + e.Row - D_POS_DATA_ROW] =
                                        flgdData[e.Row, e.Col].ToString();
                        break;
                }
            }

        }

        /// <summary>
        /// フレックスグリッド選択行列移動後処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdData_EnterCell(System.Object sender, EventArgs e)
        {
            // コメント列のみIMEを有効にする
            if (D_POS_DATA_ROW <= flgdData.Row && flgdData.Row <= m_nPositionNum + 1 &&
                1 <= flgdData.Col && flgdData.Col <= 5)
            {
                // The IME is on only in the comment column, so axis columns take direct numeric
                // input.
                if (5 == flgdData.Col)
                {
                    flgdData.ImeMode = ImeMode.On;
                }
                else
                {
                    flgdData.ImeMode = ImeMode.Off;
                }
            }
        }

        /// <summary>
        /// 編集可能キー設定処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdData_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            // Keys are rejected by default. Axis columns accept digits, '.' (only in millimetre
            // mode), 'N', 'n', '+' and '-'. The comment column accepts any key. Backspace is
            // accepted in every column.
            int nAscii = e.KeyChar;

            e.Handled = true;
            
            switch (e.Col)
            {
                case 1: // XAXIS
                case 2: // YAXIS
                case 3: // ZAXIS
                case 4: // UAXIS
                    // digit
                    if (48 <= nAscii && nAscii <= 57)
                    {
                        e.Handled = false;
                    }

                    // 単位がmmの場合、"."を有効で行う
                    if (Common.g_SystemInfo.nDispMmUnit == 1)
                    {
                        // '.'
                        if (nAscii == 46)
                        {
                            e.Handled = false;
                        }
                    }

                    // n(大文字/小文字)
                    if (nAscii == 78 || e.KeyChar == 'n')
                    {
                        e.Handled = false;
                    }

                    // '+' '-'
                    if (e.KeyChar == '+' || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    break;

                    case 5: // コメント
                        e.Handled = false;
                        break;
                }

            // BS(backspace)
            if (nAscii == 8)
            {
                e.Handled = false;
                return;
            }
        }

        /// <summary>
        /// フレックスグリッド編集開始処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void flgdData_StartEdit(System.Object sender, RowColEventArgs e)
        {
            // ﾒﾆｭｰｺﾝﾄﾛｰﾙ、ﾒｲﾝﾂｰﾙﾊﾞｰ、ｻﾌﾞﾂｰﾙﾊﾞｰを操作できないようにする
            m_pParent.ctrlMainMenu.Enabled = false;
            // While a cell is being edited, the parent's main menu and both toolbars are disabled.
            m_pParent.ctrlMainToolBar.Enabled = false;
            m_pParent.ctrlSubToolBar.Enabled = false;
        }

        #endregion イベント

    }
}
