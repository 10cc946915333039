/*
 * Runs a position move test on a worker thread and locks or unlocks the form's controls around it.
 * MoveTestStartThread starts MoveTestProc only when m_evMoveTestComp is signaled, which means no
 * run is active. The worker first reads the stored axis coordinates of every selected position
 * over the serial link. It then cycles through Move, Wait and Timer steps, and position display
 * updates reach the UI thread through Invoke. m_evMoveTestStop asks the worker to stop, and
 * StopMoveTest pumps messages until the worker sets m_evMoveTestComp; CompleteMoveTest then
 * restores the tab page and re-enables the controls.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace XA_PA4
{
	public partial class FrmPosition : System.Windows.Forms.Form
	{
        #region FormControlEnabledSet / SizeChanged
        /// <summary>
        /// Sets every operation control on this form, and the parent's menu, toolbar and buttons,
        /// to the same state, so no other action can start during a move test. Once the form is
        /// closing it returns without changes; otherwise it pumps pending messages first.
        /// </summary>
        public void MoveEnableContorl(bool p_bFlg)
        {
            if(m_bFrmClose) return;
            else System.Windows.Forms.Application.DoEvents();
            this.ControlBox = p_bFlg;
            this.MaximizeBox = p_bFlg;
            this.MinimizeBox = p_bFlg;
            this.cmdMove.Enabled = p_bFlg;
            frmOperation.Enabled = p_bFlg;
            m_pParent.MainMenu.Enabled = p_bFlg;
            m_pParent.btnOnline.Enabled = p_bFlg;
            m_pParent.btnAlarmReset.Enabled = p_bFlg;
            m_pParent.tbMainToolBar.Enabled = p_bFlg;
            cmdHome.Enabled = p_bFlg;
            optSelectMode_Continue.Enabled = p_bFlg;
            optSelectMode_Step.Enabled = p_bFlg;
            chkRepeat.Enabled = p_bFlg;
            cmdDataClear.Enabled = p_bFlg;
            chkTimerUse.Enabled = p_bFlg;
            txtTimer.Enabled = p_bFlg;
            flgdProgram.Enabled = p_bFlg;
            btnMoveTestSpeed.Enabled = p_bFlg;
            rdoMoveWay_Continue.Enabled = p_bFlg;
            rdoMoveWay_Single.Enabled = p_bFlg;
            chkRepeat2.Enabled = p_bFlg;
            updownStartPosiNo.Enabled = p_bFlg;
            updownEndPosiNo.Enabled = p_bFlg;
            chkTimerUse2.Enabled = p_bFlg;
            txtTimer2.Enabled = p_bFlg;
            cmdSelectMove.Enabled = p_bFlg;
            flgdData.Enabled = p_bFlg;

            // The pause and stop buttons follow the flag only in step mode; in continue mode they
            // keep whatever state they had.
            if (optSelectMode_Step.Checked)
            {
                cmdTmpStop.Enabled = p_bFlg;
                cmdStop.Enabled = p_bFlg;
            }

            // In single-move mode the end position is not used, so it stays disabled even when
            // p_bFlg is true.
            if (rdoMoveWay_Single.Checked)
            {
                updownEndPosiNo.Enabled = false;
            }

        }

        private void FrmPosition_SizeChanged(object sender, System.EventArgs e)
        {
            // A minimized window is skipped, so the grid is never sized to the minimized height.
            if (WindowState.ToString() == "Maximized" || WindowState.ToString() == "Normal")
            {

                // In input mode the grid moves up to the top of the move frame and fills the form
                // height minus 112. A height of 600 gives 488, and heights of 120 or less fall
                // back to 440.
                if (rdoInput.Checked == true)
                {
                    flgdData.Location = new Point(flgdData.Location.X, framMove.Location.Y);
                    int H = this.Size.Height;

                    if (H > 120)
                        flgdData.Size = new Size(flgdData.Size.Width, H - 112);
                    else
                        flgdData.Size = new Size(flgdData.Size.Width, 440);
                }
                else
                {
                    // Otherwise the grid sits 15 px below the move frame. A form height of 600
                    // gives 300, and heights of 310 or less fall back to 250.
                    flgdData.Location = new Point(flgdData.Location.X, framMove.Location.Y + framMove.Height + 15);
                    int H = this.Size.Height;
                    if (H > 310)
                        flgdData.Size = new Size(flgdData.Size.Width, H - 300);
                    else
                        flgdData.Size = new Size(flgdData.Size.Width, 250);
                }
            }
        }
        #endregion FormControlEnabledSet / SizeChanged

        #region TestMove Step
        /// <summary>
        /// Returns true only when a new worker was started. The stop event is reset first so that a
        /// signal left from the last stop does not end the new run at once. If the completion event
        /// is still unset, a run is active, nothing starts and false is returned.
        /// </summary>
        private bool MoveTestStartThread()
        {
            bool bLaunch = false;

            m_evMoveTestStop.Reset();

            // WaitOne with a zero timeout only tests the event and does not block.
            if (m_evMoveTestComp.WaitOne(0, false))
            {
                m_MoveTestThread = new System.Threading.Thread(new System.Threading.ThreadStart(MoveTestProc));
                this.m_MoveTestThread.Start();

                bLaunch = true;
            }

            return bLaunch;
        }
      
        /// <summary>
        /// Worker body. It fills AxisPosiData from the controller, then loops over the step machine
        /// until bCompleteMove is true. Every exit path ends in CompleteMoveTest, so the controls
        /// are re-enabled whether the run finishes, pauses or fails.
        /// </summary>
        private void MoveTestProc()
        {
            Common.MoveTestStep nStep = Common.MoveTestStep.Move;
            bool bAbort = false;
            //Pauseかどうかを検知
            bool bMovePause = false; 
            //軸が移動中かどうか
            bool bAxisMove = false;
            //すべての指定位置に移動がおわったらTrue
            bool bCompleteMove = false;

            System.Diagnostics.Stopwatch SWTimeout = new Stopwatch();
            System.Diagnostics.Stopwatch SWMoveTimeout = new Stopwatch();
            long[] nCurrentPulse = new long[m_nEnableAxisNum];

            int nMovePos = 0,nCurrentPos = 0,nDiff = 0;
            int nWaitCount = 0;
            string strAns = "";
            string strPosNo = "";
            // Starting at MinValue lets the first axis's time always replace it.
            double nWaitTime = double.MinValue;

            // AxisPosiData has one row per selected position and one column per enabled axis.
            AxisPosiData = new int[m_arrMovePos.Count, m_nEnableAxisNum];

            /* ポジションデータ取得*/
            for (nCurrentPos = 0; nCurrentPos < m_arrMovePos.Count; nCurrentPos++)
            {
                strPosNo = m_arrMovePos[nCurrentPos].ToString();
                // The position number is sent as three hex digits, for example 26 becomes "01A".
                int nPosNo = Convert.ToInt32(strPosNo);
                strPosNo = nPosNo.ToString("X3").PadLeft(3, '0');

                // 48 is the reply length passed to StartSend. ErrNo -3 and -4 are shown as
                // controller errors. Any other failure is treated as a link failure and the port
                // is closed.
                if (!Common.g_Comm.StartSend("0RP" + strPosNo + "\r\n", 48, out strAns)) //ErrorCode 39byte
                {
                    if (Common.g_Comm.ErrNo == -3)
                        m_pParent.DispErrContents(strAns);
                    else if (Common.g_Comm.ErrNo == -4)
                        m_pParent.DispUnknownErrContents(strAns);
                    else
                    {
                        m_pParent.DispCommErrMsg();
                        Common.g_Comm.PortClose();
                    }

                    bAbort = true;
                    bCompleteMove = true;
                    //通信異常などで何かおかしいため、これまでのスレッドの実行を完了させる。
                    this.m_evMoveTestComp.Set();
                    
                    CompleteMoveTest();
                    return;
                }

                // Keeps the 32 characters from offset 6, which hold one 8-character field per
                // axis.
                strAns = strAns.Substring(6, 32);

                int nAxisCount = 0;
                for (int nCount = 0; nCount < m_nEnableAxisNum; nCount++)
                {
                    // Axis n takes the 6 hex characters at 8n+2, so axis 1 reads characters 10 to
                    // 15. Within 32 characters at most four axes fit.
                    AxisPosiData[nCurrentPos, nCount] = System.Convert.ToInt32(strAns.Substring(nAxisCount + 2, 6), 16);
                    nAxisCount = nAxisCount + 8;
                }
            }

            // Builds a mask with one bit per enabled axis for MoveToPosNo, for example three axes
            // give 7.
            int nEnableAxisFlg = 0;
            for (int i = 0; i < m_nEnableAxisNum; i++)
            {
                nEnableAxisFlg += 1 << i;
            }

            // With no positions the loop is skipped and only the UI is restored.
            if (m_arrMovePos.Count > 0)
            {
                // A run stopped part-way resumes from m_nMoveTestPosIdx; an index past the end
                // restarts from the first position.
                if (m_nMoveTestPosIdx >= m_arrMovePos.Count)
                    m_nMoveTestPosIdx = 0;

                // Clearing the completion event marks the run as active, so MoveTestStartThread
                // refuses a second start until it is set again.
                this.m_evMoveTestComp.Reset();
                nCurrentPulse = CurrentPosMoveTest();
                do
                {
                    // The step machine runs until the stop event is seen. If it leaves while nStep
                    // is Wait, a move was issued but its end was not yet seen.
                    while (!this.m_evMoveTestStop.WaitOne(0, false))
                    {
                        // The index reaches Count only after the last Move. Checking it at the
                        // Timer step lets the last position's dwell run before the run finishes,
                        // and the next run starts from the first position.
                        if (nStep == Common.MoveTestStep.Timer && m_nMoveTestPosIdx >= m_arrMovePos.Count)
                        {
                            //タイマーありで、移動テスト終了した場合はPOSIDXを0にする。
                            m_nMoveTestPosIdx = 0;
                            bCompleteMove = true;
                            break;
                        }


                        // Steps advance with nStep++, so Move, Wait and Timer must stay
                        // consecutive in that order in the enum.
                        switch (nStep)
                        {
                            #region move
                            case Common.MoveTestStep.Move:
                                {
                                    int nPosNo = (int)m_arrMovePos[m_nMoveTestPosIdx];
                                    // After the move command is accepted, a timeout is worked out
                                    // from the largest travel of any axis.
                                    if (m_pParent.MoveToPosNo(nEnableAxisFlg, nPosNo))
                                    {
                                        nWaitTime = double.MinValue;
                                        for (int k = 0; k < m_nEnableAxisNum; k++)
                                        {
                                            //移動を開始する座標を取得
                                            nMovePos = AxisPosiData[m_nMoveTestPosIdx, k];
                                            // nDiff is the absolute travel, and it is 0 when the
                                            // axis is already at the target.
                                            nDiff = 0;

                                            //移動量が正の場合
                                            if (nMovePos > nCurrentPulse[k])
                                            {
                                                nDiff = nMovePos - (int)nCurrentPulse[k]; 
                                            }
                                            //移動量が負の場合
                                            else if (nMovePos < nCurrentPulse[k])
                                            {
                                                nDiff = (int)nCurrentPulse[k] - nMovePos; 
                                            }

                                            // Converts the travel to mm, divides it by nMoveVel
                                            // and scales by 1000; the largest value over all axes
                                            // is kept, and a fixed margin is added after the loop.
                                            double tWaitTime = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[k], nDiff) / Common.g_SystemInfo.nMoveVel * 1000;
                                            if (nWaitTime < tWaitTime)
                                            {
                                                nWaitTime = tWaitTime;
                                            }
                                        }
                                        //最大待ち時間はPCLK等でかかる割合が多いため余裕をもっておく。
                                        nWaitTime = nWaitTime + 700000d;
                                        SWTimeout.Reset();
                                        SWTimeout.Start();
                                        // NowPosIdx keeps the target being moved to so that
                                        // UpdateMoveTestPos can show it, while PosIdx moves ahead
                                        // to the next position.
                                        m_nMoveTestNowPosIdx = m_nMoveTestPosIdx;
                                        m_nMoveTestPosIdx++;
                                        nStep++;
                                    }
                                    else
                                    {
                                        bAbort = true;
                                        bCompleteMove = true;
                                    }
                                }
                                break;
                            #endregion move
                            #region Wait
                            case Common.MoveTestStep.Wait:
                                // The axis state is polled about every 20 ms.
                                System.Threading.Thread.Sleep(20);
                                if (m_pParent.IsAxisMove(m_nEnableAxisNum, out bAxisMove))
                                {
                                    if (bAxisMove == false)
                                    {
                                        // Once the axes have stopped, the final position is
                                        // displayed and the dwell stopwatch starts.
                                        nCurrentPulse = CurrentPosMoveTest();

                                        SWMoveTimeout.Reset();
                                        SWMoveTimeout.Start();
                                        // In step mode bThreadStep makes bMovePause true, so the
                                        // inner loop ends after this one position.
                                        bMovePause = this.m_ThreadInfo.bThreadStep;
                                        Console.WriteLine("************************");
                                        nStep++;
                                    }
                                    else
                                    {
                                        // While the axes move, the display refreshes on every
                                        // second poll. nWaitCount goes 0 to 1 to 2, refreshes at
                                        // 2, then goes back to 0 and is incremented to 1.
                                        if (nWaitCount > 1)
                                        {
                                            nCurrentPulse = CurrentPosMoveTest();
                                            nWaitCount = 0;
                                        }
                                        Console.WriteLine(SWTimeout.Elapsed.TotalMilliseconds.ToString() + " > " + ((int)nWaitTime).ToString());
                                        // Exceeding the truncated wait time shows message 3079 and
                                        // ends the run.
                                        if (SWTimeout.Elapsed.TotalMilliseconds > (int)nWaitTime)
                                        {
                                            Common.DispMessage(3079);
                                            bAbort = true;
                                            bCompleteMove = true;
                                        }
                                    }
                                    nWaitCount++;
                                }
                                else
                                {
                                    bAbort = true;
                                    bCompleteMove = true;
                                }
                                break;
                            #endregion Wait
                            #region Timer
                            // When the dwell is enabled, the next move waits until nThreadTime ms
                            // have passed since the axes stopped; without it, the next move starts
                            // at once.
                            case Common.MoveTestStep.Timer:
                                if (this.m_ThreadInfo.bThreadTimerFlg)
                                {
                                    if (SWMoveTimeout.Elapsed.TotalMilliseconds > this.m_ThreadInfo.nThreadTime)
                                    {
                                        nStep = Common.MoveTestStep.Move;
                                    }
                                }
                                else
                                {
                                    nStep = Common.MoveTestStep.Move;
                                }
                                break;
                            #endregion Timer
                        }

                        // An abort or a step-mode pause ends the inner loop and marks the run
                        // complete.
                        if (bAbort || bMovePause)
                        {
                            bCompleteMove = true;
                            break;
                        }
                    }

                    if (bAbort == false)
                    {
                        // Still being at Wait means the stop came during a move. The worker waits
                        // for the axes to settle, bounded by nWaitTime, so that the final position
                        // is displayed.
                        if (nStep == Common.MoveTestStep.Wait)
                        {
                            //スレッド外で移動Posに合致するまで待機する→移動が完了した瞬間も表示
                            WaitMoveComplete((int)nWaitTime);
                            nCurrentPulse = CurrentPosMoveTest();
                        }

                        // In continue mode, Repeat clears the completion flag so that the wrapped
                        // index starts another pass. A stop request checked below still ends the
                        // run.
                        if (this.m_ThreadInfo.bThreadStep == false)
                        {
                            //リピートの場合は処理を終了させない
                            if (this.m_ThreadInfo.bThreadRepeatFlg)
                            {
                                bCompleteMove = false;
                            }

                            //終了させる指示が有る場合
                            if (this.m_evMoveTestStop.WaitOne(0, false))
                            {
                                //単発で中止した場合
                                if (this.m_bOnceStop == false)
                                {
                                    this.m_nMoveTestPosIdx = 0;
                                }
                                bCompleteMove = true;
                            }
                        }
                    }

                //移動中・移動継続指示中以外はループ終了
                } while (!bCompleteMove);

                // Setting the completion event marks the run idle and allows the next start.
                this.m_evMoveTestComp.Set();
            }

            CompleteMoveTest();

            return;
        }

        //現在位置表示データ
		public long[] CurrentPosMoveTest()
        {
            // Reads the current pulse of each enabled axis and shows it through Invoke when called
            // off the UI thread. If the read fails or the form is closing, the array is returned
            // with its default zeros.
            long[] nCurrentPulse = new long[m_nEnableAxisNum];
            // Every exception is swallowed, and the array is returned as far as it was filled.
            try
            {
                if (!m_bFrmClose)
                {
                    if (m_pParent.ReadCurrentPos(m_nEnableAxisNum, nCurrentPulse))
                    {
                        if (this.InvokeRequired)
                        {
                            FrmPosition.UpdateMoveTestPosDispDelegate outputDel;
                            outputDel = new FrmPosition.UpdateMoveTestPosDispDelegate(UpdateMoveTestPos);
                            this.Invoke(outputDel, new object[] { nCurrentPulse, m_nEnableAxisNum });
                        }
                        else
                        {
                            UpdateMoveTestPos(nCurrentPulse, m_nEnableAxisNum);
                        }
                    }
                }
            }
            //Exceptionを全キャッチ(急遽初期化が最後の方になるため、Cloaseと競合する場合があります)
            catch
            {
 
            }

            return nCurrentPulse;
        }

        /// <summary>
        /// Shows the number of the current target position and each axis position. Nothing is shown
        /// when the index is past the list.
        /// </summary>
        public void UpdateMoveTestPos(long[] p_nNowPulse, int p_nTeachAxisNum)
        {
            if (!m_bFrmClose)
            {
                if (m_nMoveTestNowPosIdx < m_arrMovePos.Count)
                {
                    lblCompleteNo.Text = m_arrMovePos[m_nMoveTestNowPosIdx].ToString();
                    // The loop stops at the smaller of D_MAX_AXIS_NUM and the array length. Each
                    // axis writes to the label lblCurrentPos1, lblCurrentPos2 and so on.
                    for (int i = 0; i < Common.D_MAX_AXIS_NUM && i < p_nNowPulse.Length; i++)//NUMBER OF AXIS
                    {
                        Control[] txtCurPos = this.Controls.Find("lblCurrentPos" + (i + 1).ToString(), true);
                        long lngCurrentPos = p_nNowPulse[i];
                        // Readings of 1048000 or more are shown as 0.
                        if (lngCurrentPos >= 1048000)
                            lngCurrentPos = 0;
                        // When nDispMmUnit is 1 the position is shown in mm with three decimals;
                        // otherwise the raw pulse count is shown.
                        if (Common.g_SystemInfo.nDispMmUnit == 1)
                        {
                            double dblCurrentPos = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[i], lngCurrentPos);
                            txtCurPos[0].Text = dblCurrentPos.ToString("f3");
                        }
                        else
                        {
                            txtCurPos[0].Text = lngCurrentPos.ToString();
                        }
                    }
                }
            }
        }

        //TestMoveスレッド用　移動完了待ち
        public bool WaitMoveComplete(int p_nTimeout)
        {
            // Polls IsAxisMove without sleeping until the axes report stopped. It returns true
            // when they stop and false on a timeout (message 3079) or a failed query; MoveTestProc
            // does not use the result.
            bool bReturn = true;
            bool bMove = false;

            Stopwatch SW = new Stopwatch();

            SW.Reset();
            SW.Start();

		    /* 移動完了待ち*/
            do
            {
                if (m_pParent.IsAxisMove(m_nEnableAxisNum, out bMove))
                {
                    if (bMove)
                    {
                        // The timeout counts from the start of this call, in ms.
                        if(SW.Elapsed.TotalMilliseconds > p_nTimeout)
                        {
                            Common.DispMessage(3079);
                            bReturn = false;
                            break;
                        }
                    }
                }
                else
                {
                    bReturn = false;
                    break;
                }
            } while (bMove);

            return bReturn;
        }

		/// <summary>
		/// Called from the worker at the end of every run, including aborted ones, and by
		/// StopMoveTest for a worker it aborts, so the UI is always restored.
		/// </summary>
		public void CompleteMoveTest()
		{
			// Invoke is synchronous, so the worker blocks until the UI thread has restored the
			// controls.
			if( !m_bFrmClose ){
                if (this.InvokeRequired)
                {
                    this.Invoke(new FrmPosition.UpdateControlDispDelegate(this.UpdateControlDisp));
                }
                else
                {
                    this.UpdateControlDisp();
                }
            }
		}

        public void UpdateControlDisp()
        {
            // Puts back the tab page held in m_tmpTabPage at its saved index, then unlocks the
            // controls.
            SSTab1.TabPages.Insert(m_tmpTabPage.nIndex, m_tmpTabPage.Page);
            MoveEnableContorl(true);
        }

        /// <summary>
        /// Messages are pumped while waiting because the worker updates the UI through Invoke.
        /// Blocking the UI thread here would keep the worker from ever finishing. After 2000 ms the
        /// thread is aborted and the run is ended here.
        /// </summary>
        public void StopMoveTest()
        {
            // The stop signal is raised first so that the worker's loop sees it on its next check.
            m_evMoveTestStop.Set();

            Stopwatch SW = new Stopwatch();

            SW.Start();
            // With no worker ever started there is nothing to wait for.
            if (this.m_MoveTestThread != null)
            {
                while (!this.m_evMoveTestComp.WaitOne(0, false))
                {
                    System.Windows.Forms.Application.DoEvents();

                    if (SW.Elapsed.TotalMilliseconds > 2000)
                    {
                        this.m_MoveTestThread.Abort();
                        // The worker cannot set the completion event after an abort, so it is set
                        // here to allow the next start.
                        this.m_evMoveTestComp.Set();
                        CompleteMoveTest();
                        break;
                    }
                }
            }
            // The controls are re-enabled even when no worker existed.
            MoveEnableContorl(true);
        }
        #endregion TestMove Step

        #region ChangeRadioSelection
        /// <summary>
        /// Switches the form to input mode by checking rdoInput and clearing the other two radio
        /// buttons.
        /// </summary>
        public void ChangeInputData()
        {
            rdoTeaching.Checked = false;
            rdoMoveTest.Checked = false;
            rdoInput.Checked = true;
        }
        #endregion ChangeRadioSelection

        /// <summary>
        /// Disposes the designer components when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
