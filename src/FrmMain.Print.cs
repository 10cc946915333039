/*
 * Lays out a printed program listing, handles files dropped onto the main window, and keeps menu
 * and toolbar items in step with the active child window. PrintPrgHeader draws the page header,
 * column headings and footer, then returns the vertical position where rows may start;
 * PrintPrgData draws command rows from that position and returns the next index to print, so a
 * caller can repeat the pair page by page. FrmMain_DragEnter and FrmMain_DragDrop both rely on
 * CheckDragData, which classifies only the first dropped file by its extension. FrmMain_DragDrop
 * then loads position data into the shared Common.g_PosInfo or program data into a new program
 * window. UpdateFileSaveMenu, PosReadEnable and CTKidoutyu switch controls on and off from the
 * active child's state, a caller's flag, or the outcome of the startup wait.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace XA_PA4 {
    /// <summary>
    /// フォームメインクラス
    /// </summary>
    public partial class FrmMain : System.Windows.Forms.Form {

        #region エラー表示用デリゲート

        /// <summary>
        /// エラー文字列のクリア用デリゲート
        /// </summary>
        private delegate void ClearErrContentsDelegate();

        /// <summary>
        /// エラー内容表示用デリゲート
        /// </summary>
        /// <param name="p_strErrData">受け取ったエラーデータ</param>
        private delegate void DispErrContentsDelegate(string p_strErrData);

        /// <summary>
        /// 不明なエラー表示用デリゲート
        /// </summary>
        /// <param name="p_strErrData">受け取ったエラーデータ</param>
        private delegate void DispUnknownErrContentsDelegate(string p_strErrData);
        #endregion

        /// <summary>
        ///　プログラム印刷ヘッダー部ファンクション
        /// </summary>
        /// <param name="p_Graphics">描画情報</param>
        /// <param name="p_rtPrint">印刷領域</param>
        /// <param name="p_PrgData">印刷するプログラム</param>
        public long PrintPrgHeader(Graphics p_Graphics, Rectangle p_rtPrint, Common.ProgramInfo p_PrgData, string p_strFileName) {
            
            // Holds the vertical position just below the header's second rule plus a 10-unit gap;
            // this is the value returned to the caller.
            long nRetPrintPos = 0;

            //******************************************
            //描画パーツ設定
            //******************************************
            string strPrint = "";
            // Both cursors start at the top-left corner of the print rectangle. Each drawn element
            // moves one cursor forward by its measured size, so the layout follows the current
            // font metrics.
            long nShiftLine = p_rtPrint.Top;    //表示する高さ
            long nShiftCol  = p_rtPrint.Left;   //表示する横の開始位置
            int i = 0;

            //フォント設定
            Font fonNormalBold      = new Font("MS UI Gothic", 14, FontStyle.Bold | FontStyle.Italic);
            Font fonTitleNormal     = new Font("MS UI Gothic", 13);
            Font fonNormalNormal    = new Font("MS UI Gothic", 10);
            Font fonNormalSolid     = new Font("MS UI Gothic", 10);
            // When Common.g_OsType is 1, the heading font drops from 10 to 9 point. The first font
            // is disposed before it is replaced so its handle is not leaked.
            if(Common.g_OsType == 1) {
                fonNormalSolid.Dispose();
                fonNormalSolid  = new Font("MS UI Gothic", 9);
            }

            // Holds the extra gap added after each of the seven column headings, used in order
            // through i. The gaps are narrower when the language setting or OS type is 1. The
            // seventh gap is added after the last heading, but nShiftCol is not read again
            // afterwards.
            long[] nShiftW = {25, 40, 40, 40, 45, 55, 45};
            if(Common.g_SystemInfo.nLanguage == 1 || Common.g_OsType == 1) {
                nShiftW[0] = 25;
                nShiftW[1] = 10;
                nShiftW[2] = 10;
                nShiftW[3] = 10;
                nShiftW[4] = 15;
                nShiftW[5] = 50;
                nShiftW[6] = 20;
            }
            //**********************************
            //１．　ヘッダー表示
            //**********************************
            strPrint = Common.GetResourceStr(201) + " " + Common.GetResourceStr(264);
            p_Graphics.DrawString(strPrint, fonNormalBold, Brushes.Black, p_rtPrint.Left, nShiftLine);
            // The cursor moves down by the measured height of the title text, so a longer or
            // larger resource string pushes everything below it down.
            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonNormalBold).Height;

            //改行
            nShiftLine += 20;

            //**********************************
            //２．　プログラム名称表示
            //**********************************
            //プログラム名称表示
            strPrint = Common.GetResourceStr(749) + " : " + p_PrgData.strTitle;
            p_Graphics.DrawString(strPrint, fonTitleNormal, Brushes.Black, p_rtPrint.Left, nShiftLine);

            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonTitleNormal).Height;

            // The page number comes from m_PrintInfo.nCurrentPage. It is drawn on the line below
            // the program name and right-aligned by subtracting its measured width from the
            // rectangle's right edge.
            strPrint = "Page：" + m_PrintInfo.nCurrentPage.ToString();
            p_Graphics.DrawString(strPrint, fonTitleNormal, Brushes.Black,
                                  p_rtPrint.Right - p_Graphics.MeasureString(strPrint, fonTitleNormal).Width,
                                  nShiftLine);

            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonTitleNormal).Height;
            nShiftLine += 10;

            //**********************************
            //横線描画
            //**********************************
            p_Graphics.DrawLine(Pens.Black, new Point(p_rtPrint.Left,  (int)nShiftLine),
                                            new Point(p_rtPrint.Right, (int)nShiftLine));
            nShiftLine += 5;
            //**********************************
            //項目描画
            //**********************************
            strPrint = Common.GetResourceStr(248);
            // Each heading is drawn 6 units below the rule. nShiftCol then moves by the heading's
            // width plus its gap; for example, a 30-wide heading with a gap of 25 puts the next
            // heading 55 units to the right.
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];

            strPrint = Common.GetResourceStr(726);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];

            strPrint = Common.GetResourceStr(727);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];

            strPrint = Common.GetResourceStr(728);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];
            
            strPrint = Common.GetResourceStr(729);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];
            
            strPrint = Common.GetResourceStr(730);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];

            strPrint = Common.GetResourceStr(731);
            p_Graphics.DrawString(strPrint,
                                fonNormalSolid, Brushes.Black,
                                nShiftCol, nShiftLine + 6);

            nShiftCol += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Width + nShiftW[i++];
            //改行
            nShiftLine += (long)p_Graphics.MeasureString(strPrint, fonNormalSolid).Height * 2;
            //横線描画
            nShiftLine += 5;
            p_Graphics.DrawLine(Pens.Black, new Point(p_rtPrint.Left,  (int)nShiftLine),
                                            new Point(p_rtPrint.Right, (int)nShiftLine));
            nShiftLine += 10;
            //ページの固定情報表示部
            p_Graphics.DrawLine(Pens.Black, new Point(p_rtPrint.Left, p_rtPrint.Bottom),
                                            new Point(p_rtPrint.Right, p_rtPrint.Bottom));
            strPrint = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            p_Graphics.DrawString(strPrint, fonNormalSolid, Brushes.Black,
                                  p_rtPrint.Right -
                                  p_Graphics.MeasureString(strPrint, fonNormalSolid).Width,
                                  p_rtPrint.Bottom + 5);
            // The returned position sits below the second rule plus 10 units. It is the starting
            // height that PrintPrgData takes as p_nLineHeight.
            nRetPrintPos = nShiftLine;
            fonNormalBold.Dispose();
            fonTitleNormal.Dispose();
            fonNormalNormal.Dispose();
            fonNormalSolid.Dispose();
            return nRetPrintPos;
        }
        /// <summary>
        ///　プログラム印刷データ部ファンクション
        /// </summary>
        /// <param name="p_Graphics">描画情報</param>
        /// <param name="p_rtPrint">印刷領域</param>
        /// <param name="p_nLineHeight">カレントの描画開始位置・高さ</param>
        /// <param name="p_PrgInfo">印刷するプログラム</param>
        /// <param name="p_nPrgIdx">表示するデータのプログラムINDEX</param>
        /// <param name="p_nEndPrgIdx">表示する最大データのプログラムIDX</param>
        public int PrintPrgData(Graphics p_Graphics, Rectangle p_rtPrint,
                                long p_nLineHeight, Common.ProgramInfo p_PrgInfo,
                                int p_nPrgIdx, int p_nEndPrgIdx) {
            int nRetIdx = 0;

            //******************************************
            //描画パーツ設定
            //******************************************
            string strPrint = "";
            
            //フォント設定
            Font fonNormalNormal    = new Font("MS UI Gothic", 10);

            // Vertical cursor for the rows; each command row moves it down a fixed 25 units.
            long nLineSpace = p_nLineHeight;
            int i = p_nPrgIdx;
            // The range is inclusive of p_nEndPrgIdx, so that index must exist in arrCmdList.
            for(i = p_nPrgIdx; i <= p_nEndPrgIdx; i++) {
                int nShiftCol = 0;

                //描画下限を超えたので、終了
                if(p_rtPrint.Bottom - 40 <= nLineSpace) {
                    break;
                }
                //コマンドリストの取得
                Common.CommandData cmdData = (Common.CommandData)p_PrgInfo.arrCmdList[i];

                //Noデータ描画
                strPrint = (i + (int)1).ToString();
                // The row number is shown 1-based and drawn at a fixed x of 30. It is not offset
                // from p_rtPrint.Left.
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, 30, (float)nLineSpace);

                //COMMANDデータ描画
                strPrint = cmdData.strCmd;
                // The data columns sit at fixed x positions 80, 160, 240, 320, 400 and 480. They
                // do not depend on the heading widths measured in PrintPrgHeader.
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                //OPERATION1データ描画
                strPrint = cmdData.strOperation1;
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                //OPERATION2データ描画
                strPrint = cmdData.strOperation2;
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                //CONDITIONデータ描画
                strPrint = cmdData.strCondition;
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                //RESULTデータ描画
                strPrint = cmdData.strResult;
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                //COMMENTデータ描画
                strPrint = "：" + cmdData.strComment;
                nShiftCol += 80;
                p_Graphics.DrawString(strPrint, fonNormalNormal, Brushes.Black, nShiftCol, nLineSpace);

                nLineSpace += 25;
            }

            // Returns the index to resume from on the next page, or p_nEndPrgIdx + 1 when all rows
            // fit. Example: Bottom 1000, start height 200, p_nPrgIdx 0: rows at 200…950 are drawn
            // and the row at 975 hits the 960 limit, so indices 0–30 print and 31 is returned.
            nRetIdx = i;
            fonNormalNormal.Dispose();
            return nRetIdx;
        }
        #region ドラックドロップイベント処理

        /// <summary>
        /// フォームドラックをドロップした時の処理
        /// </summary>
        private void FrmMain_DragDrop(object sender, DragEventArgs e) {
            // The drop is classified again here because only the first path in the drop is used.
            // CheckDragData has already confirmed that this file exists and has a known extension.
            Common.DropFileType nDataType = this.CheckDragData(e);
            if(nDataType != Common.DropFileType.Non) {
                //ファイルパス取得
                string[] strFile = (string[])e.Data.GetData(DataFormats.FileDrop);


                if(nDataType == Common.DropFileType.Position) {
                    int nStartIdx = 0;
                    int nPosNum = 0;
                    bool bExistFrm = false;

                    FrmPosition frmEdit = this.GetPositionFrm(out bExistFrm);

                    // If the open position window has unsaved edits, the user chooses
                    // Yes/No/Cancel. Yes saves first, and a failed save aborts the drop. No
                    // continues and discards the edits. Cancel aborts.
                    if(bExistFrm && frmEdit.DataEdit == true) {
                        DialogResult ret = Common.DispMessage(394, MessageBoxButtons.YesNoCancel);
                        if(ret == DialogResult.Yes) {
                            string strFilePath = frmEdit.FilePath;//開いてるデータの途中で変更
                            bool bRet = false;
                            // If the window's file still exists, the data is saved back to that
                            // path. Otherwise the overload with an out path is used to obtain a
                            // new one.
                            if(File.Exists(strFilePath)) {
                                bRet = SavePosData(frmEdit.StartIdx, frmEdit.PosNum, strFilePath, Common.g_PosInfo);
                            }
                            else {
                                bRet = SavePosData(frmEdit.StartIdx, frmEdit.PosNum, out strFilePath, Common.g_PosInfo);
                            }
                            if(bRet == false) {
                                return ;
                            }
                        }
                        else if(ret == DialogResult.Cancel) {
                            return ;
                        }
                    }

                    //データ読み込み
                    if(this.OpenPosData(strFile[0], out nStartIdx, out  nPosNum,Common.g_PosInfo)) {
                        frmEdit.MdiParent    = this;
                        frmEdit.PosInfo      = Common.g_PosInfo;
                        frmEdit.FilePath     = strFile[0];
                        frmEdit.StartIdx     = nStartIdx;
                        frmEdit.PosNum       = nPosNum;

                        // An already-open window only redraws its data; a newly obtained one is
                        // shown.
                        if(bExistFrm) {
                        frmEdit.DispPositionData();
                        }
                        else {
                            frmEdit.Show();
                        }
                    }

                }
                else if(nDataType == Common.DropFileType.Program) {
                    // Program files are read into a fresh ProgramInfo. Each drop opens a new
                    // program window, which receives a clone rather than the instance that was
                    // read.
                    Common.ProgramInfo prgRead = new Common.ProgramInfo();
                    if(this.ReadPrgData(strFile[0], prgRead)) {
                        FrmProgram frmEdit = new FrmProgram(this);
                        frmEdit.MdiParent = this;
                        frmEdit.FilePath = strFile[0];
                        frmEdit.ProgramData = prgRead.Clone();
                        frmEdit.Show();
                    }
                }
            }

        }
        /// <summary>
        /// フォームドラックした時の処理
        /// </summary>
        private void FrmMain_DragEnter(object sender, DragEventArgs e) {
            // The Copy effect is set only for a recognised file. For anything else the effect is
            // left unchanged.
            if(this.CheckDragData(e) != Common.DropFileType.Non) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Returns Non unless the data is a file drop whose first path exists and ends with the
        /// position or program extension. The extension check is case-sensitive, and the position
        /// extension is tested first.
        /// </summary>
        public Common.DropFileType CheckDragData(DragEventArgs e) {
            Common.DropFileType ret = Common.DropFileType.Non;
            if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
                //ファイルパス取得
                string[] strFile = (string[])e.Data.GetData(DataFormats.FileDrop);
                if(strFile.Length > 0) {
                    if(File.Exists(strFile[0])) {
                        //拡張子をチェック
                        if(strFile[0].EndsWith(Common.D_POS_EXTENSION)) {
                            ret = Common.DropFileType.Position;
                        }
                        else if(strFile[0].EndsWith(Common.D_PRG_EXTENSION)) {
                            ret = Common.DropFileType.Program;
                        }
                    }
                }
            }

            return ret;
        }
        #endregion
        
        /// <summary>
        /// ファイルメニューの名称変更
        /// </summary>
        public void UpdateFileSaveMenu() {
            // Save As starts enabled for any child window and is turned off again for unknown
            // window types. Save is enabled only when the child reports DataEdit.
            if(this.ActiveMdiChild != null ) {
                //項目解除
                this.mnuFileSaveAs.Enabled   = true;
                this.mnuFileSave.Enabled     = false;
                
                // The window type is recognised by its Name property, and the cast relies on that
                // name matching the class.
                if(this.ActiveMdiChild.Name == "FrmPosition") {
                    FrmPosition frmEdit = (FrmPosition)this.ActiveMdiChild;
                    if(frmEdit.DataEdit == true) {
                        this.mnuFileSave.Enabled     = true;
                    }

                    this.mnuFilePrint.Enabled = true;
                    this.tb13_Print.Enabled = true;
                }
                else if(this.ActiveMdiChild.Name == "FrmProgram") {
                    FrmProgram frmEdit = (FrmProgram)this.ActiveMdiChild;
                    if(frmEdit.DataEdit == true) {
                        this.mnuFileSave.Enabled = true;
                    }
                    
                    //rowだけFIX装置に左右されるので判定を行う
                    if(FrmProgram.D_PRG_DATA_ROW <= frmEdit.flgdProg.Row) {
                        //********************
                        //現行が範囲選択になっているか
                        //********************
                        int nSltCol1 = frmEdit.flgdProg.Col;
                        int nSltCol2 = frmEdit.flgdProg.ColSel;
                        int nSltRow1 = frmEdit.flgdProg.Row;
                        int nSltRow2 = frmEdit.flgdProg.RowSel;

                        //範囲選択が反対の場合の処理
                        if(nSltCol1 > nSltCol2) {
                            int nTmp = nSltCol1;
                            nSltCol1 = nSltCol2;
                            nSltCol2 = nTmp;
                        }
                        if(nSltRow1 > nSltRow2) {
                            int nTmp = nSltRow1;
                            nSltRow1 = nSltRow2;
                            nSltRow2 = nTmp;
                        }

                        //行範囲選択時は、有効
                        if (nSltCol1 == 1 && nSltCol2 == 6) {
                            this.mnuEditCopy.Enabled       = true;
                            this.mnuEditPaste.Enabled      = true;
                            this.mnuEditInsertLine.Enabled = true;
                            this.mnuEditLineDelete.Enabled = true;

                            this.tb5_InsertLine.Enabled     = true;
                            this.tb6_DeleteLine.Enabled     = true;
                            this.tb7_Copy.Enabled           = true;
                            this.tb8_Paste.Enabled          = true;
                            //プログラムが一つだけかDEND命令を選んでいるなら削除を無効にする
                            if (frmEdit.flgdProg.Rows.Count == FrmProgram.D_PRG_DATA_ROW + 1 || nSltRow2 - nSltRow1 + 1 == frmEdit.flgdProg.Rows.Count - 1) {
                                this.mnuEditLineDelete.Enabled = false;
                                this.tb6_DeleteLine.Enabled = false;
                            }
                        }
                        //行範囲選択時は、有効
                        else if (nSltCol1 == 1) {
                            this.mnuEditCopy.Enabled = false;
                            this.mnuEditPaste.Enabled = true;
                            this.mnuEditInsertLine.Enabled = true;
                            this.mnuEditLineDelete.Enabled = true;

                            this.tb5_InsertLine.Enabled = true;
                            this.tb6_DeleteLine.Enabled = true;
                            this.tb7_Copy.Enabled = false;
                            this.tb8_Paste.Enabled = true;
                            //プログラムが一つだけかDEND命令を選んでいるなら削除を無効にする
                            if (frmEdit.flgdProg.Rows.Count == FrmProgram.D_PRG_DATA_ROW + 1 || nSltRow2 - nSltRow1 + 1 == frmEdit.flgdProg.Rows.Count - 1) {
                                this.mnuEditLineDelete.Enabled = false;
                                this.tb6_DeleteLine.Enabled = false;
                            }
                        }
                        else {
                            // Any other selection disables all row-editing menu items and toolbar
                            // buttons.
                            this.mnuEditCopy.Enabled = false;
                            this.mnuEditPaste.Enabled = false;
                            this.mnuEditInsertLine.Enabled = false;
                            this.mnuEditLineDelete.Enabled = false;

                            this.tb5_InsertLine.Enabled = false;
                            this.tb6_DeleteLine.Enabled = false;
                            this.tb7_Copy.Enabled = false;
                            this.tb8_Paste.Enabled = false;
                        }
                    }
                    this.mnuFilePrint.Enabled = true;
                    this.tb13_Print.Enabled = true;

                }
                else {
                    this.mnuFileSaveAs.Enabled = false;
                }
                

            }
            else {
                // With no child window open, Save, Save As and Print are turned off. The edit
                // items are left in their previous state.
                this.mnuFileSave.Enabled     = false;
                this.mnuFileSaveAs.Enabled   = false;

                this.mnuFilePrint.Enabled = false;
                this.tb13_Print.Enabled = false;
            }
        }
        /// <summary>
        /// 校正時の操作可不可
        /// </summary>
        /// <param name="p_bFlg">true:可/false:不可</param>
        public void PosReadEnable(bool p_bFlg) {
            // Turns the main menu, toolbar, online and alarm-reset buttons and every open child
            // window off or on together; callers pass true to restore them.
            this.MainMenu.Enabled        = p_bFlg;
            this.tbMainToolBar.Enabled   = p_bFlg;
            this.btnOnline.Enabled       = p_bFlg;

            this.btnAlarmReset.Enabled   = p_bFlg;

            foreach( Form frm in this.MdiChildren ) {
                frm.Enabled     = p_bFlg;
            }
        }

        private void tbMainToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// 起動完了の待機処理
        /// </summary>
        /// <returns>処理結果(true:OK,false:NG)</returns>
        public bool CTKidoutyu() {
            // Returns false without showing progress if the version or starting-state query fails.
            // Otherwise a marquee progress bar is shown while waiting.
            bool ret = true;

            string strCimVersion = "";
            bool bState = false;
            if(this.GetVersionInfo( out strCimVersion ) && GetStartingState( out bState )) {
                this.DispProgress(true, ProgressBarStyle.Marquee);
                if(!bState) {
                    // The label is changed only when the queried starting state is false.
                    lblProgress.Text = Common.GetResourceStr(3210); //CHECK状態
                }
                // The progress bar is hidden whether or not the wait with a limit of 15000
                // succeeds; only the return value differs.
                if(this.WaitStarting(15000)) {
                    this.DispProgress(false);
                }
                else {
                    ret = false;
                    this.DispProgress(false);
                }
            }
            else {
                ret = false;
            }

            return ret;
        }
    }//public class FrmMain : System.Windows.Forms.Form {
}//namespace XA_PA4 {
