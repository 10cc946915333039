/*
 * Handles several display jobs for the main form: it toggles menus and the progress bar, and it
 * shows controller error responses by looking up codes in a list loaded from a file. It also turns
 * device names into device data through the nested size → speed → detail lists in
 * Common.g_arrDeviceList, reads every controller program before opening the run/monitor dialog,
 * and prints position data page by page. The error methods share m_strNowErr. The print handler
 * keeps its progress (page number and next row index) in m_PrintInfo between PrintPage calls, and
 * each page draws a header before its data rows.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace XA_PA4
{
    /// <summary>
    /// フォームメインクラス（表示・エラー・デバイス・モニタ・印刷）
    /// </summary>
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region メニュー・進捗表示

        /// <summary>
        /// アクティブな子フォームに合わせて位置・プログラムメニューを切り替える
        /// （Mono は MDI 子フォームの Enter/Leave を発生させないため）
        /// </summary>
        private void FrmMain_MdiChildActivate(object sender, EventArgs e)
        {
            // Both updates run on every activation, so one form's menu is switched off when the
            // other becomes active. If neither form type is active, or no child is open, both are
            // switched off.
            UpdatePosMenu(this.ActiveMdiChild is FrmPosition);
            UpdatePrgMenu(this.ActiveMdiChild is FrmProgram);
        }

        /// <summary>
        /// コントローラと通信中はメニュー・ツールバーを操作不可にする
        /// </summary>
        /// <param name="p_bEnable">true:可/false:不可</param>
        public void DispMenu(bool p_bEnable)
        {
            // Callers disable these before talking to the controller and enable them afterwards,
            // as mnuMonitor_Click does.
            this.MainMenu.Enabled = p_bEnable;
            this.tbMainToolBar.Enabled = p_bEnable;
            this.btnOnline.Enabled = p_bEnable;
            this.btnAlarmReset.Enabled = p_bEnable;
        }

        /// <summary>
        /// 進捗表示の表示/非表示
        /// </summary>
        public void DispProgress(bool p_bDisp)
        {
            // Uses the Blocks style when the caller does not choose one.
            DispProgress(p_bDisp, ProgressBarStyle.Blocks);
        }

        /// <summary>
        /// 進捗表示の表示/非表示（プログレスバーの種類指定）
        /// </summary>
        public void DispProgress(bool p_bDisp, ProgressBarStyle p_Style)
        {
            // The style is set even when hiding, so the next show keeps it unless it is set again.
            this.MainProgress.Style = p_Style;
            this.lblProgress.Visible = p_bDisp;
            this.MainProgress.Visible = p_bDisp;
            // 呼び出し元は処理を続けるため、ここで描画しておく
            if (p_bDisp)
            {
                this.lblProgress.Refresh();
                this.MainProgress.Refresh();
            }
        }

        /// <summary>
        /// 進捗表示の設定（呼び出し元がValueをp_nMaxまで進める）
        /// </summary>
        public void ProgressSetting(string p_strText, int p_nMin, int p_nMax)
        {
            this.lblProgress.Text = p_strText;
            this.MainProgress.Minimum = p_nMin;
            this.MainProgress.Maximum = p_nMax;
            // Value is set last so it falls inside the newly set range. The caller then steps it
            // toward p_nMax.
            this.MainProgress.Value = p_nMin;
        }
        #endregion

        #region エラー表示

        /// <summary>
        /// エラー表示のクリア（通信成功時）
        /// </summary>
        public void ClearErrContents()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so on a worker
                // thread the label is still unchanged when this method returns.
                this.BeginInvoke(new ClearErrContentsDelegate(ClearErrContents));
                return;
            }
            // Clearing m_strNowErr together with the label undoes what DispErrContentsDetail
            // stores.
            m_strNowErr = "";
            this.lblAlarm.Text = "";
            this.imgAlarmLed.Visible = false;
        }

        /// <summary>
        /// コントローラのエラー応答（0%%nnn）の表示
        /// </summary>
        /// <param name="p_strErrData">受け取ったエラーデータ</param>
        public void DispErrContents(string p_strErrData)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DispErrContentsDelegate(DispErrContents), p_strErrData);
                return;
            }
            string strCode = p_strErrData;
            // Keeps the text after the last "0%%" marker, trims it and cuts it to 3 characters.
            // For example, "xx0%%123\r\n" becomes "123" and "0%%1234" becomes "123". With no
            // marker, the whole trimmed string is cut to 3 characters.
            int nIdx = strCode.LastIndexOf("0%%");
            if (nIdx >= 0)
            {
                strCode = strCode.Substring(nIdx + 3);
            }
            strCode = strCode.Trim();
            if (strCode.Length > 3)
            {
                strCode = strCode.Substring(0, 3);
            }

            // エラーコードリストから内容を取得（列1:日本語、列2:英語）
            string strText = strCode;
            // Each entry has at least 3 columns, which GetErrList guarantees, so indexes 1 and 2
            // exist. Column 0 must equal the 3-character code exactly, because the file fields are
            // not trimmed. If nothing matches, only the code is shown.
            foreach (string[] strItem in Common.g_ErrorList)
            {
                if (strItem[0] == strCode)
                {
                    // Column 1 (Japanese) is used when LangResBase differs from D_LANGUAGE_OFFSET,
                    // and column 2 (English) when they are equal.
                    strText += " : " + strItem[Common.LangResBase != Common.D_LANGUAGE_OFFSET ? 1 : 2];
                    break;
                }
            }
            this.lblAlarm.Text = strText;
            // The LED is lit here, but m_strNowErr is left as it is. Only DispErrContentsDetail
            // sets it.
            this.imgAlarmLed.Visible = true;
        }

        /// <summary>
        /// 解析できない応答の表示
        /// </summary>
        /// <param name="p_strErrData">受け取ったエラーデータ</param>
        public void DispUnknownErrContents(string p_strErrData)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DispUnknownErrContentsDelegate(DispUnknownErrContents), p_strErrData);
                return;
            }
            // CR and LF are removed so the raw response fits on the one-line label. The LED and
            // m_strNowErr are not changed.
            this.lblAlarm.Text = Common.GetResourceStr(4061) + " " + p_strErrData.Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// 通信エラーメッセージの表示
        /// </summary>
        public void DispCommErrMsg()
        {
            Common.DispMessage(4060);
        }

        /// <summary>
        /// コントローラから非同期に送られたエラーの表示（ポートは閉じられている）
        /// </summary>
        /// <param name="p_strErrData">受け取ったエラーデータ</param>
        public void DispErrContentsDetail(string p_strErrData)
        {
            DispErrContents(p_strErrData);
            // m_strNowErr keeps the full raw response, not just the 3-character code shown on the
            // label. Unlike the call above, this line and the next run on the calling thread, not
            // through BeginInvoke.
            m_strNowErr = p_strErrData;
            this.lblStatus.Text = Common.GetResourceStr(Resource.D_STR_NO_415);
        }

        /// <summary>
        /// エラーコードリストの読込み（1行 = コード,日本語,英語）
        /// </summary>
        public bool GetErrList(ArrayList p_arrErrList)
        {
            // The list is cleared first, so a missing file leaves it empty and the method returns
            // false.
            p_arrErrList.Clear();
            string strPath = Application.StartupPath + "\\" + Common.D_ERROR_LIST_FILE;
            if (!File.Exists(strPath))
            {
                return false;
            }
            // Each line is read as UTF-8 and split on every comma, so a message containing a comma
            // is cut off at that comma. Lines with fewer than 3 fields are skipped.
            foreach (string strLine in File.ReadAllLines(strPath, Encoding.UTF8))
            {
                string[] strItem = strLine.Split(',');
                if (strItem.Length >= 3)
                {
                    p_arrErrList.Add(strItem);
                }
            }
            // Returns true only when at least one usable line was loaded.
            return p_arrErrList.Count > 0;
        }
        #endregion

        #region デバイス情報

        /// <summary>
        /// iniから読んだデバイス情報の補完（デバイスリストのINDEX、最大ストローク）
        /// </summary>
        public bool ConvertIniData(Common.DeviceData p_Dev)
        {
            // 未使用軸
            if (p_Dev.strDeviceName.Trim().Length == 0)
            {
                // An axis with a blank name counts as success, and its data is left untouched.
                return true;
            }
            // The ini values are saved here because SetDeviceData overwrites them with the catalog
            // values.
            int nLead = p_Dev.nDevLead;
            int nPPR = p_Dev.nDevPPR;
            long nMaxPulse = p_Dev.nDevMaxPulse;
            if (!SetDeviceData(p_Dev.strDeviceName, p_Dev))
            {
                return false;
            }
            // iniに保存されている値（コントローラから読んだ値など）を優先する
            if (nLead != 0 && nPPR != 0)
            {
                // Lead and PPR are restored only as a pair, when both are nonzero. Otherwise the
                // catalog pair stays, so the two never come from different sources.
                p_Dev.nDevLead = nLead;
                p_Dev.nDevPPR = nPPR;
            }
            if (nMaxPulse != 0)
            {
                p_Dev.nDevMaxPulse = nMaxPulse;
            }
            // The stroke is recomputed because the max pulse or lead/PPR may have changed since
            // SetDeviceData calculated it from the catalog.
            SetMaxStrokeCt(p_Dev);
            return true;
        }

        /// <summary>
        /// 最大ストローク(mm)を最大パルス数から計算
        /// </summary>
        public void SetMaxStrokeCt(Common.DeviceData p_Dev)
        {
            // The mm conversion uses the device's lead and PPR, so call this only after those are
            // final.
            p_Dev.nDevMaxStroke = Common.GetPulseToMm(p_Dev, p_Dev.nDevMaxPulse);
        }

        /// <summary>
        /// サイズ文字列（" 28","E35"など）→デバイスリストのINDEX（無い場合-1）
        /// </summary>
        public int SizeStrToSizeIdx(string p_strSize)
        {
            // Requires an exact match, including a leading space such as " 28". The first match
            // wins.
            for (int i = 0; i < Common.g_arrDeviceList.Count; i++)
            {
                if (((Common.DeviceSize)Common.g_arrDeviceList[i]).strSize == p_strSize)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 速度コード→速度リストのINDEX（無い場合-1）とデバイス名に使う速度名
        /// </summary>
        public int ReverseSpeedValue(int p_nSizeIdx, string p_strSpeed, out string p_strSpeedName)
        {
            // ワイドスライダは速度 L/H を M/N で送っているので元に戻す
            if (p_strSpeed == "M") p_strSpeed = "L";
            else if (p_strSpeed == "N") p_strSpeed = "H";
            // The out value is set before the lookup, so the caller gets the mapped speed even
            // when -1 is returned. For example, "M" comes back as "L".
            p_strSpeedName = p_strSpeed;
            // A size index that is out of range, such as -1 from SizeStrToSizeIdx, gives -1
            // instead of throwing.
            if (0 <= p_nSizeIdx && p_nSizeIdx < Common.g_arrDeviceList.Count)
            {
                ArrayList arrSpeed = ((Common.DeviceSize)Common.g_arrDeviceList[p_nSizeIdx]).arrSpeedList;
                for (int i = 0; i < arrSpeed.Count; i++)
                {
                    if (((Common.DeviceSpeed)arrSpeed[i]).strSpeed == p_strSpeed)
                    {
                        p_strSpeedName = ((Common.DeviceSpeed)arrSpeed[i]).strSpeed;
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// ストローク(mm)→明細リストのINDEX（無い場合-1）
        /// </summary>
        public int StrokeStrToStrokeIdx(int p_nSizeIdx, int p_nSpeedIdx, int p_nStroke)
        {
            // Each level is range-checked, so a -1 from an earlier lookup ends up as -1 here.
            if (0 <= p_nSizeIdx && p_nSizeIdx < Common.g_arrDeviceList.Count)
            {
                ArrayList arrSpeed = ((Common.DeviceSize)Common.g_arrDeviceList[p_nSizeIdx]).arrSpeedList;
                if (0 <= p_nSpeedIdx && p_nSpeedIdx < arrSpeed.Count)
                {
                    ArrayList arrDetail = ((Common.DeviceSpeed)arrSpeed[p_nSpeedIdx]).arrDetailList;
                    for (int i = 0; i < arrDetail.Count; i++)
                    {
                        if (((Common.DeviceDetail)arrDetail[i]).nStroke == p_nStroke)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// デバイス名からデバイス情報を設定
        /// 形式："XA-" + サイズ(3) + 速度(1) + "-" + ストローク + "E"(PG付)/"_" [+ "W"(ワイドスライダ)]
        /// </summary>
        public bool SetDeviceData(string p_strDeviceName, Common.DeviceData p_Dev)
        {
            // Nine characters is the shortest name with prefix(3), size(3), speed(1), separator(1)
            // and one stroke character. Only the length is checked, not the prefix or separator
            // characters.
            if (p_strDeviceName.Length < 9)
            {
                return false;
            }
            string strSpeed;
            // Example: "XA- 28L-100E" gives size " 28", speed "L", rest "100E", stroke 100 and
            // rest "E", so PG = 1 and wide = 0. In "XA- 28M-100_W", speed "M" is read as "L" and
            // rest "_W" gives PG = 0 and wide = 1.
            int nSize = SizeStrToSizeIdx(p_strDeviceName.Substring(3, 3));
            int nSpeed = ReverseSpeedValue(nSize, p_strDeviceName.Substring(6, 1), out strSpeed);
            string strRest = p_strDeviceName.Substring(8);
            int nLen = 0;
            while (nLen < strRest.Length && char.IsDigit(strRest[nLen]))
            {
                nLen++;
            }
            int nStroke = 0;
            // With no digits, nLen is 0, TryParse of an empty string fails and nStroke stays 0.
            // The lookup then succeeds only if a detail has stroke 0.
            int.TryParse(strRest.Substring(0, nLen), out nStroke);
            int nStrokeIdx = StrokeStrToStrokeIdx(nSize, nSpeed, nStroke);
            // A failed size or speed lookup also yields -1 here, so this single check covers all
            // three lookups.
            if (nStrokeIdx < 0)
            {
                return false;
            }
            // A stroke index of 0 or more means the size and speed indexes were valid, so these
            // casts and indexes cannot go out of range.
            Common.DeviceSpeed devSpeed = (Common.DeviceSpeed)((Common.DeviceSize)Common.g_arrDeviceList[nSize]).arrSpeedList[nSpeed];
            Common.DeviceDetail devDetail = (Common.DeviceDetail)devSpeed.arrDetailList[nStrokeIdx];
            strRest = strRest.Substring(nLen);

            // p_Dev is changed only after every lookup has succeeded. When false is returned it is
            // left untouched.
            p_Dev.strDeviceName = p_strDeviceName;
            p_Dev.nDevSize = nSize;
            p_Dev.nDevSpeed = nSpeed;
            p_Dev.nDevStroke = nStrokeIdx;
            p_Dev.nDevLead = devDetail.nLead;
            p_Dev.nDevPPR = devDetail.nPPR;
            p_Dev.nDevMaxPulse = devDetail.nMaxPulse;
            p_Dev.nWithPG = strRest.StartsWith("E") ? 1 : 0;
            // "E" must come directly after the stroke digits, while "W" may appear anywhere after
            // them.
            p_Dev.nWideSlider = strRest.IndexOf('W') >= 0 ? 1 : 0;
            SetMaxStrokeCt(p_Dev);
            return true;
        }

        /// <summary>
        /// ファイルのデバイス名と現在の設定が同じか
        /// </summary>
        public bool CompareDeviceData(string[] p_strNames)
        {
            // Checks all D_MAX_AXIS_NUM axes. Missing names count as empty, so a shorter file
            // matches only if the remaining axes are unused. Names beyond the maximum are ignored.
            // Both sides are trimmed, and the comparison is case-sensitive.
            for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
            {
                string strName = (i < p_strNames.Length) ? p_strNames[i].Trim() : "";
                if (((Common.DeviceData)Common.g_AxisDataList[i]).strDeviceName.Trim() != strName)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定した名前の子ウィンドウが開いているか
        /// </summary>
        public bool IsExistForm(string p_strFormName)
        {
            // Compares Form.Name, not the window caption.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.Name == p_strFormName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// フォームメニューイベント（モニタ/プログラム実行）
        /// コントローラのプログラム（ステップ数・タイトル・ステップ）を読んでから表示する
        /// </summary>
        public void mnuMonitor_Click(object sender, EventArgs e)
        {
            // The dialog is created first so the read methods can fill its ProgramStep,
            // ProgramTitle and ProgramData lists directly.
            FrmPrgExec frmExec = new FrmPrgExec(this);
            bool bRslt = false;

            // Menus stay disabled through all controller reads and are re-enabled whether or not
            // the reads succeed.
            DispMenu(false);
            // Because && short-circuits, no reads are made when CTKidoutyu returns false, and the
            // title read is skipped if the step read fails.
            if (CTKidoutyu() && ReadPrgStepNum(frmExec.ProgramStep) && ReadPrgTitle(frmExec.ProgramTitle))
            {
                bRslt = true;
                // プログラムNo.順に格納（空のプログラムも格納する）
                for (int i = 0; i < frmExec.ProgramStep.Count && bRslt; i++)
                {
                    Common.ProgramInfo prgInfo = new Common.ProgramInfo();
                    int nStep = (int)frmExec.ProgramStep[i];
                    // A step count of 0 or less skips the read but still adds an empty
                    // ProgramInfo, so list index i stays program number i + 1. Counts 1–99 use the
                    // single read and 100 or more use the batch read. The loop stops at the first
                    // failed read.
                    if (0 < nStep && nStep < 100)
                    {
                        bRslt = ReadPrgDataFromCtrl(i + 1, nStep, prgInfo);
                    }
                    else if (100 <= nStep)
                    {
                        bRslt = BatchReadPrgDataFromCtrl(i + 1, nStep, prgInfo);
                    }
                    if (i < frmExec.ProgramTitle.Count)
                    {
                        // There may be fewer titles than programs. Trailing spaces are trimmed.
                        prgInfo.strTitle = ((string)frmExec.ProgramTitle[i]).TrimEnd();
                    }
                    frmExec.ProgramData.Add(prgInfo);
                }
            }
            DispMenu(true);

            if (bRslt)
            {
                // Opened modally, and only when every read succeeded.
                frmExec.ShowDialog();
            }
        }

        #region 印刷

        /// <summary>
        /// 印刷ページ処理（1ページ分を描画し、残りがあれば次ページへ）
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            long nLine;
            // The page number goes up before drawing so the header shows this page's number.
            m_PrintInfo.nCurrentPage++;
            if (m_PrintInfo.PrintMode == Common.PrintMode.Program)
            {
                // The header returns the Y position where the data starts. The data method returns
                // the next index to print, which is stored for the next PrintPage call.
                nLine = PrintPrgHeader(e.Graphics, e.MarginBounds, m_PrintInfo.ProgramData, m_PrintInfo.strFile);
                m_PrintInfo.nCurrentNo = PrintPrgData(e.Graphics, e.MarginBounds, nLine, m_PrintInfo.ProgramData,
                                                      m_PrintInfo.nCurrentNo, m_PrintInfo.nEndPos);
            }
            else
            {
                nLine = PrintPosHeader(e.Graphics, e.MarginBounds, m_PrintInfo.arrDeviceData);
                m_PrintInfo.nCurrentNo = PrintPosData(e.Graphics, e.MarginBounds, nLine, m_PrintInfo.PosInfo,
                                                      m_PrintInfo.arrDeviceData, m_PrintInfo.nCurrentNo, m_PrintInfo.nEndPos);
            }
            // For example, with nEndPos = 99 and a page that stops at index 40, nCurrentNo is 40
            // and another page follows, resuming there. Once every row is printed, nCurrentNo is
            // nEndPos + 1 and printing ends.
            e.HasMorePages = m_PrintInfo.nCurrentNo <= m_PrintInfo.nEndPos;
        }

        /// <summary>
        /// 位置データ印刷ヘッダー部（戻り値はデータ行の開始位置）
        /// </summary>
        public long PrintPosHeader(Graphics p_Graphics, Rectangle p_rtPrint, ArrayList p_arrDeviceData)
        {
            Font fonNormalBold = new Font("MS UI Gothic", 14, FontStyle.Bold | FontStyle.Italic);
            Font fonTitleNormal = new Font("MS UI Gothic", 13);
            Font fonNormalSolid = new Font("MS UI Gothic", 10);
            long nShiftLine = p_rtPrint.Top;

            // タイトルとページ番号
            string strPrint = Common.GetResourceStr(202) + " " + Common.GetResourceStr(264);
            p_Graphics.DrawString(strPrint, fonNormalBold, Brushes.Black, p_rtPrint.Left, nShiftLine);
            // Each line moves Y down by the measured text height plus a fixed gap.
            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonNormalBold).Height + 20;
            strPrint = "Page：" + m_PrintInfo.nCurrentPage.ToString();
            p_Graphics.DrawString(strPrint, fonTitleNormal, Brushes.Black,
                                  p_rtPrint.Right - p_Graphics.MeasureString(strPrint, fonTitleNormal).Width, nShiftLine);
            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonTitleNormal).Height + 10;
            p_Graphics.DrawLine(Pens.Black, p_rtPrint.Left, nShiftLine, p_rtPrint.Right, nShiftLine);
            nShiftLine += 11;

            // 項目（No、各軸の位置と単位・デバイス名、コメント）
            long nHeight = (long)p_Graphics.MeasureString("No", fonNormalSolid).Height;
            // nDispMmUnit = 0 selects resource 229, and any other value selects 230. PrintPosData
            // uses the same flag to choose between raw pulses and mm.
            string strUnit = Common.GetResourceStr(Common.g_SystemInfo.nDispMmUnit == 0 ? 229 : 230);
            p_Graphics.DrawString(Common.GetResourceStr(248), fonNormalSolid, Brushes.Black, p_rtPrint.Left, nShiftLine);
            for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
            {
                // Axis j goes at Left + 50 + j*100, and the comment column at Left + 450.
                // PrintPosData uses the same offsets, so change both together.
                float fX = p_rtPrint.Left + 50 + i * 100;
                p_Graphics.DrawString(Common.GetResourceStr(220 + i) + strUnit, fonNormalSolid, Brushes.Black, fX, nShiftLine);
                if (i < p_arrDeviceData.Count)
                {
                    // The device name goes on a second row under each axis heading, which is why
                    // the header advances by two text heights.
                    p_Graphics.DrawString(((Common.DeviceData)p_arrDeviceData[i]).strDeviceName, fonNormalSolid, Brushes.Black, fX, nShiftLine + nHeight);
                }
            }
            p_Graphics.DrawString(Common.GetResourceStr(234), fonNormalSolid, Brushes.Black, p_rtPrint.Left + 450, nShiftLine);
            nShiftLine += nHeight * 2 + 5;
            p_Graphics.DrawLine(Pens.Black, p_rtPrint.Left, nShiftLine, p_rtPrint.Right, nShiftLine);
            nShiftLine += 10;

            // ページの固定情報表示部
            p_Graphics.DrawLine(Pens.Black, p_rtPrint.Left, p_rtPrint.Bottom, p_rtPrint.Right, p_rtPrint.Bottom);
            // The timestamp is right-aligned just below the line at the bottom margin, outside the
            // data area.
            strPrint = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            p_Graphics.DrawString(strPrint, fonNormalSolid, Brushes.Black,
                                  p_rtPrint.Right - p_Graphics.MeasureString(strPrint, fonNormalSolid).Width, p_rtPrint.Bottom + 5);
            return nShiftLine;
        }

        /// <summary>
        /// 位置データ印刷データ部（戻り値は次に印刷するINDEX、終了INDEXを含む）
        /// </summary>
        public int PrintPosData(Graphics p_Graphics, Rectangle p_rtPrint, long p_nLineHeight, Common.PositionInfo p_PosInfo,
                                ArrayList p_arrDeviceData, int p_nPosIdx, int p_nEndPosIdx)
        {
            Font fonNormalNormal = new Font("MS UI Gothic", 10);
            long nLineSpace = p_nLineHeight;
            int i;
            // The end index is inclusive.
            for (i = p_nPosIdx; i <= p_nEndPosIdx; i++)
            {
                //描画下限を超えたので、終了
                if (p_rtPrint.Bottom - 40 <= nLineSpace)
                {
                    // Stopping 40 units above the bottom margin keeps rows off the footer line.
                    // Each row takes 25 units.
                    break;
                }
                p_Graphics.DrawString((i + 1).ToString(), fonNormalNormal, Brushes.Black, p_rtPrint.Left, nLineSpace);
                for (int j = 0; j < p_PosInfo.arrPosData.Count; j++)
                {
                    // arrPosData holds one array per axis, indexed by position number i.
                    // p_arrDeviceData[j] is read only in mm mode, so in that mode it needs an
                    // entry for every axis in arrPosData.
                    Common.PositionData posData = ((Common.PositionData[])p_PosInfo.arrPosData[j])[i];
                    // 表示と同じ形式（N：指定なし、+/-：相対）
                    string strPos = "N";
                    // nWay 0 prints "N", 2 adds "+", 3 adds "-", and any other nonzero value
                    // prints no sign. In mm mode the value is shown with three decimals, for
                    // example "+12.500".
                    if (posData.nWay != 0)
                    {
                        strPos = (Common.g_SystemInfo.nDispMmUnit == 0) ? posData.nPulse.ToString()
                               : Common.GetPulseToMm((Common.DeviceData)p_arrDeviceData[j], posData.nPulse).ToString("f3");
                        strPos = (posData.nWay == 2 ? "+" : posData.nWay == 3 ? "-" : "") + strPos;
                    }
                    p_Graphics.DrawString(strPos, fonNormalNormal, Brushes.Black, p_rtPrint.Left + 50 + j * 100, nLineSpace);
                }
                p_Graphics.DrawString(p_PosInfo.strComment[i], fonNormalNormal, Brushes.Black, p_rtPrint.Left + 450, nLineSpace);
                nLineSpace += 25;
            }
            // Returns the first index not printed when the page filled up, or p_nEndPosIdx + 1
            // when all rows were printed.
            return i;
        }
        #endregion
    }
}
