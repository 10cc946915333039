/*
 * Backs the position-table grid of this form: it checks and normalises cell edits, fills and
 * refreshes the grid from the loaded position data, and keeps status labels, context menu and
 * start/end position controls in step with the current cell and selection. Edits on the four axis
 * columns are range-checked in pulses against each axis's maximum, then copied down every selected
 * row of that column. DispPositionData rebuilds the data rows from m_arrPosInfo starting at
 * m_nStartIdx, while UpdatePosData rewrites values in rows that already exist. Both set the shared
 * PosDataSwap flag so RowColChange and SelChange ignore the intermediate cell changes, and both
 * set the FrmMain.TypeR flags that RowColChange later reads. The grid needs the named styles that
 * CreateCellStyle adds before DispPositionData assigns them.
 */
using System;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	/// <summary>
	/// FrmPosition の概要の説明です。
	/// </summary>
	public partial class FrmPosition : System.Windows.Forms.Form
	{
		#region イベント

		/// <summary>
		/// Runs before the grid commits an edited cell: it rejects or rewrites Editor.Text, cancels
		/// the edit on failure, and on success copies the accepted text into every selected row of
		/// the edited column.
		/// </summary>
		private void flgdData_ValidateEdit( object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e )
		{
			// The raw text is kept before any rewrite, and both parses run up front so each unit
			// branch can use the one it needs; a failed parse leaves its value at 0.
			string	strValue = flgdData.Editor.Text;
			int		nVal	 = 0;
			double	dVal	 = 0;
			bool	bProcess = true;
			bool	bNVal	 = int.TryParse( strValue, out nVal );
			bool	bDVal	 = double.TryParse( strValue, out dVal );

			// Columns 1 to 4 hold axis values and column 5 the comment; any other column skips
			// validation but still reaches the range copy below.
			switch( e.Col )
			{
				case 1:						// 軸ごとに対して編集
				case 2:
				case 3:
				case 4:
					// 小文字のNではファイル保存エラーが発生するため、大文字に変更する
					if( flgdData.Editor.Text == "n" )
						flgdData.Editor.Text = "N";

					// Dist[mm]の場合には範囲を5桁.3桁の設定に合わせる
					if( flgdData.Editor.Text != "N" )									// ULONG型の最大は8桁
					{
						// In mm mode the length limit counts the sign and decimal point, so
						// "-1234.56" (8 characters) passes and "12345.678" (9) is rejected.
						if( Common.g_SystemInfo.nDispMmUnit == 1 )						// Dist[mm]単位
						{
							if( flgdData.Editor.Text.Length < 1 || flgdData.Editor.Text.Length > 8 )
								bProcess = false;										// 値じゃないのではじく

							// 単位の戻しとパルスに変換
							Common.DeviceData	pDevice = (Common.DeviceData)Common.g_AxisDataList[e.Col-1];
							// The typed mm value goes through the device lead and PPR and then to
							// pulses, so the range test is always made in pulses whichever unit is
							// on screen.
							double dChgMM = Common.GetMmToUseMm( pDevice.nDevLead, pDevice.nDevPPR, dVal );
							long lpls = Common.GetMmToPulse( (Common.DeviceData)Common.g_AxisDataList[e.Col-1], dChgMM );
							long lMaxPls = ((Common.DeviceData)Common.g_AxisDataList[e.Col-1]).nDevMaxPulse;

							// The parse check comes first because an unparsable entry leaves dVal
							// at 0, which would otherwise pass the range test.
							if( strValue != "N" && !bDVal )
								bProcess = false;										// 値じゃないのではじく
							else if( lpls < lMaxPls*-1 || lpls > lMaxPls )
								bProcess = false;										// 移動範囲外なのではじく
							else
							{
								// 値を返す mm
								double dMm  = Common.GetPulseToMm( (Common.DeviceData)Common.g_AxisDataList[e.Col-1], lpls );
								// A leading "+" is put back because double formatting drops it,
								// and the grid uses that prefix for one move type (see nWay 2 in
								// DispPositionData); a minus sign survives through the signed
								// pulse count.
								string strPlus = "";
								if( strValue.IndexOf("+") == 0 )
									strPlus = "+";
								// The shown text is recomputed from the pulse count with three
								// decimals, so it matches the value the pulses actually give
								// rather than the typed digits.
								flgdData.Editor.Text = strPlus + dMm.ToString("f3");					// 入力値を返却
							}
						}
						else															// Dist[pls]単位
						{

							// In pulse mode at most 7 characters are allowed, sign included.
							if( flgdData.Editor.Text.Length < 1 || flgdData.Editor.Text.Length > 7 )
								bProcess = false;										// 値じゃないのではじく

							if( strValue != "N" && !bNVal )
								bProcess = false;										// 値じゃないのではじく

							long lMaxPls = ((Common.DeviceData)Common.g_AxisDataList[e.Col-1]).nDevMaxPulse;

							// For example, with nDevMaxPulse 50000, "-60000" is rejected, while
							// "+30000" parses as an int, is in range and is kept exactly as typed.
							if( nVal < lMaxPls*-1 || nVal > lMaxPls )
								bProcess = false;										// 最高移動量よりも大きいのではじく
						}
					}
					break;
				case 5:						// コメント開始カラム
					// Comment text is limited to 40 bytes in Shift_JIS, where a full-width
					// character takes 2 bytes and a half-width one takes 1.
					if( System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(flgdData.Editor.Text) > 40 )
					{
						// 全角の場合は半角文字にして3が入ったりして正確ではないので、注意
						int cnt = 0;
						// Grows the prefix one character at a time until it first exceeds 40
						// bytes, then keeps one character less; for 25 full-width characters (50
						// bytes) cnt stops at 21 (42 bytes) and 20 characters (40 bytes) remain.
						// The loop always ends inside the string because the whole text is already
						// over 40 bytes.
						do{
							cnt++;
						}while( System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(flgdData.Editor.Text.Substring(0, cnt)) <= 40 );
						flgdData.Editor.Text = flgdData.Editor.Text.Substring( 0, cnt - 1 );				// 半角文字で40文字に制限
					}
					break;
			}

			// On any failure the editor gets the cell's stored value back and the edit is
			// cancelled, so the range copy and the menu re-enable below are skipped.
			if( !bProcess )
			{
				// エラーなのでもとの値を戻す
				flgdData.Editor.Text = flgdData[e.Row, e.Col].ToString();
				e.Cancel = true;	
				return;
			}

			// 入力後のデータを範囲指定した場合は全部反映する
			int nStart = e.Row;
			int nSel   = flgdData.RowSel;
			int nSwap;
			if( nStart > nSel )
			{

				nSwap  = nStart;
				nStart = nSel;
				nSel   = nSwap;
			}
			CellRange crSelRange = flgdData.GetCellRange( nStart, e.Col, nSel, e.Col );
			crSelRange.Data = "";
			crSelRange.Data = flgdData.Editor.Text;
			
			// エディットコントロールを使用不可状態にする
			m_pParent.ctrlMainMenu.Enabled    = true;
			m_pParent.ctrlMainToolBar.Enabled = true;
			m_pParent.ctrlSubToolBar.Enabled  = true;

		}

		/// <summary>
		/// The parent's position-edit button is switched on only while the input mode radio button
		/// is checked.
		/// </summary>
		private void flgdData_Enter( object sender, System.EventArgs e )
		{
			if(	rdoInput.Checked == true )
				m_pParent.PosEditButton = true;
		}

		/// <summary>
		/// Leaving the grid always turns the button off, whichever mode is active.
		/// </summary>
		private void flgdData_Leave( object sender, System.EventArgs e )
		{
			m_pParent.PosEditButton = false;
		}

		private void flgdData_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
            // Pressing Down on the last row while editing is enabled appends a new position row
            // instead of stopping at the end.
            if (e.KeyCode == Keys.Down && m_bEnableEdit &&
                 flgdData.Row == flgdData.Rows.Count - 1) // 最終行のとき
            {
                AddRow(); // 行を追加する
            }
		}
		private void flgdData_KeyDownEdit( object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e )
		{
            // Return inside the comment editor on the last row appends a row, so typing can go
            // straight on to a new position.
            if (e.KeyCode == Keys.Return && m_bEnableEdit &&
                 flgdData.Row == flgdData.Rows.Count - 1 && // 最終行のとき
                 flgdData.Col == 5) // コメントカラム
            {
               AddRow(); // 行を追加する
			}
		}

        /// <summary>
        /// Gridで右クリック時
        /// </summary>
        private void flgdData_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu is chosen at mouse-down so the grid shows the right one on this
            // same right-click; other buttons leave it as it is.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (m_bEnableEdit == true) // 編集OKのとき
                {
                    // 1列目から5列目まで全列選択の場合
                    if (((flgdData.Col == 1 && flgdData.ColSel == 5)
                        || (flgdData.Col == 5 && flgdData.ColSel == 1)))
                    {
                        // すべて有効にする
                        for (int i = 0; i < 4; i++)
                            this.ctxPosEditMenu.Items[i].Enabled = true;

                        // Delete is disabled when the grid holds a single position row, or when
                        // every position row is selected, whichever way the selection was made.
                        if ((flgdData.Rows.Count == D_POS_DATA_ROW + 1
                             || Math.Abs(flgdData.RowSel - flgdData.Row) + 1 == flgdData.Rows.Count - D_POS_DATA_ROW)) // 位置を1つ選択か全選択の場合
                            this.ctxPosEditMenu.Items[3].Enabled = false;

                        flgdData.ContextMenuStrip = ctxPosEditMenu;
                    }
                    else
                    {
                        // For a selection that does not span columns 1 to 5, the first three items
                        // stay enabled and item 3 is always disabled.
                        this.ctxPosEditMenu.Items[0].Enabled = true;
                        this.ctxPosEditMenu.Items[1].Enabled = true;
                        this.ctxPosEditMenu.Items[2].Enabled = true;
                        this.ctxPosEditMenu.Items[3].Enabled = false;

                        flgdData.ContextMenuStrip = ctxPosEditMenu;
                    }
                }
                else
                    flgdData.ContextMenuStrip = null;
            }
        }

		/// <summary>
		/// Updates the position number label, the status text and the unit-conversion labels for
		/// the current cell, unless a grid rebuild is in progress.
		/// </summary>
		private void flgdData_RowColChange( object sender, System.EventArgs e )
		{
			// 位置データの更新中は表示処理を無効にする
			if( PosDataSwap == false )
			{
				string strMsg = "";
				// Column 0 of the current row holds the 1-based position number written by
				// DispPositionData.
				lblPosiNo.Text = flgdData.GetData( flgdData.Row, 0 ).ToString();
				// パルス量の表示位置の更新
				switch( (Common.PosColumn)flgdData.Col )
				{
                    case Common.PosColumn.Axis1:
                    case Common.PosColumn.Axis2:
                    case Common.PosColumn.Axis3:
                    case Common.PosColumn.Axis4:
                        {
						
						// 最大移動量与える
						Common.DeviceData pDevice = (Common.DeviceData)Common.g_AxisDataList[flgdData.Col-1];

                        // Dist単位がmmの場合とパルスの場合で呼び分かれる
                        if (Common.g_SystemInfo.nDispMmUnit == 1)
                        {
                            // The shown range runs from zero to the axis maximum, in stroke with
                            // three decimals in mm mode and in pulses otherwise.
                            strMsg = Common.GetResourceStr(50) + "0.000" + Common.GetResourceStr(51) + pDevice.nDevMaxStroke.ToString("f3") + Common.GetResourceStr(52);
                        }
                        else
                        {
                            strMsg = Common.GetResourceStr(50) + "0" + Common.GetResourceStr(51) + pDevice.nDevMaxPulse.ToString() + Common.GetResourceStr(53);
                        }

						// 1mm当りのパルスを変換する
						long ppm = Common.GetMmToPulse(pDevice, 1);
						double dmm = Common.GetPulseToMm(pDevice, 1);

						// The expression equals the column itself, so axis 1 is column 1, and it
						// selects which FrmMain.TypeR flag switches the unit to deg.
						int intAxi = flgdData.Col - 1 + 1;

						string strUnit = "mm";
						switch (intAxi)
						{
							// 優先されるのはパルス回転はdegになる
							case 1:
								if (FrmMain.TypeR1)
									strUnit = "deg";
								break;
							case 2:
								if (FrmMain.TypeR2)
									strUnit = "deg";
								break;
							case 3:
								if (FrmMain.TypeR3)
									strUnit = "deg";
								break;
							case 4:
								if (FrmMain.TypeR4)
									strUnit = "deg";
								break;
						}

						m_pParent.lblPulsePerMm.Text = "<" + (flgdData.Col - 1 + 1) + ">1" + strUnit + "= " + ppm + Common.GetResourceStr(6);
						m_pParent.lblMmPerPulse.Text = "<" + (flgdData.Col - 1 + 1) + ">1" + Common.GetResourceStr(6) + " = " + dmm.ToString("F3") + strUnit;
					}

					break;
                // The comment column shows its own help text and clears both conversion labels;
                // any other column, such as 0, leaves strMsg empty and so blanks the status line.
                case Common.PosColumn.Comment:
                    {
						strMsg = Common.GetResourceStr(58);
						m_pParent.lblPulsePerMm.Text  =  "";
						m_pParent.lblMmPerPulse.Text  =  "";
					}
					break;
				}

				// 現在のセルの説明を表示
				m_pParent.lblStatus.Text = strMsg;
			}
		}

		/// <summary>
		/// Copies the selected position range into the start/end labels and up-down controls,
		/// skipped while a rebuild is running.
		/// </summary>
		private void flgdData_SelChange( object sender, System.EventArgs e )
		{
			// 位置データの更新中は表示処理を無効にする
			if( PosDataSwap == false )
			{
				// Grid rows are converted to 1-based position numbers, so row D_POS_DATA_ROW
				// becomes the window's first position (m_nStartIdx + 1). The values are swapped if
				// the selection was dragged upward.
				int nStart = flgdData.Row - D_POS_DATA_ROW + 1 + m_nStartIdx;
				int nSel   = flgdData.RowSel - D_POS_DATA_ROW + 1 + m_nStartIdx;
				if( nSel < nStart )
				{
					int nSwap = nStart;
					nStart = nSel;
					nSel   = nSwap;
				}
				
				// スクロールバーに合わせる
				if( rdoMoveWay_Continue.Checked == true )
				{
					// In continuous-move mode the whole selected range is used; for example, with
					// m_nStartIdx 100, a selection over the first three data rows gives start 101
					// and end 103.
					lblStartPosiNo.Text    = nStart.ToString();
					lblEndPosiNo.Text      = nSel.ToString();
					updownStartPosiNo.Value = nStart;
					updownEndPosiNo.Value   = nSel;
				}
				else
				{
					// In any other move mode both start and end are set to the first selected
					// position.
					lblStartPosiNo.Text    = nStart.ToString();
					lblEndPosiNo.Text      = nStart.ToString();
					updownStartPosiNo.Value = nStart;
					updownEndPosiNo.Value   = nStart;
				}
			}
		}

		#endregion
		
		#region publicメソッド

        /// <summary>
        /// 右クリックメニュー
        /// </summary>
        #region "メニュー1 - コピー"
        public void mnuCopy_Click(object sender, System.EventArgs e)
        {
            // The clipboard is cleared first, so copying an empty selection leaves it empty; Clip
            // holds the selected cells as text.
            Clipboard.Clear();
            if (flgdData.Clip.Length > 0)
            {
                Clipboard.SetText(flgdData.Clip);
            }
        }
        #endregion


        #region "メニュー2 - 貼り付け"
        public void mnuPaste_Click(object sender, System.EventArgs e)
        {
            // 編集OKのとき
            if (m_bEnableEdit == true)
            {
                // Paste checks the edit flag here; insert and delete do not, and rely on MouseDown
                // assigning the menu only while editing is enabled.
                PosDataPaste();
            }
        }
        #endregion

        #region "メニュー3 - 行挿入"
        public void mnuInsert_Click(object sender, System.EventArgs e)
        {
            InsertRow();
        }
        #endregion

        #region "メニュー4 - 行削除"
        public void mnuDelete_Click(object sender, System.EventArgs e)
        {
            DeleteRow();
        }

        #endregion

        /// <summary>
        /// 指定位置へティーチング時の処理
        /// </summary>
        private void timerTeaching_Tick(object sender, System.EventArgs e)
        {
            // Runs on each tick: while this form is the active MDI child in teaching mode, the
            // online button, settings menu and monitor items are disabled; otherwise they are
            // enabled again. With no active child nothing changes.
            if (m_pParent.ActiveMdiChild != null)
            {
                // 指定位置へティーチングの場合
                if (m_pParent.ActiveMdiChild.Name == this.Name && rdoTeaching.Checked == true)
                {
                    m_pParent.btnOnline.Enabled    = false;
                    m_pParent.mnuSetting.Enabled   = false;
                    m_pParent.tb14_Monitor.Enabled = false;
                    m_pParent.mnuMonitor.Enabled   = false;
                }
                else
                {
                    m_pParent.btnOnline.Enabled    = true;
                    m_pParent.mnuSetting.Enabled   = true;
                    m_pParent.tb14_Monitor.Enabled = true;
                    m_pParent.mnuMonitor.Enabled   = true;
                }
            }
        }
        #endregion

        #region "動作プログラム管理関連"
        /// <summary>
        /// セルスタイル設定
        /// </summary>
        public void CreateCellStyle()
        {
            // Adds the named cell styles that later code assigns by name: Select styles have a
            // pale turquoise background, Normal ones white, and the two Color styles a light
            // yellow background.
            CellStyle select_cellStyle = flgdData.Styles.Add("SelectCell");                        // 選択状態セル
            CellStyle selectRed_cellStyle = flgdData.Styles.Add("SelectRedCell");                   // 選択状態文字赤セル
            CellStyle normal_cellStyle = flgdData.Styles.Add("NormalCell");                      // 一般状態セル

            CellStyle normalColor_cellStyle = flgdData.Styles.Add("NormalColorCell");             // 一般状態セル(背景色あり)
            CellStyle normalRed_cellStyle = flgdData.Styles.Add("NormalRedCell");                // 一般状態文字赤セル
            CellStyle normalRedColor_cellStyle = flgdData.Styles.Add("NormalRedColorCell");          // 一般状態文字赤セル(背景色あり)

            CellStyle selectComment_cellStyle = flgdData.Styles.Add("SelectCommentCell");           //! < 選択状態セル(コメント)
            CellStyle selectRedComment_cellStyle = flgdData.Styles.Add("SelectCommentRedCell");       //! < 選択状態文字赤セル(コメント)
            CellStyle normalComment_cellStyle = flgdData.Styles.Add("NormalCommentCell");           //! < 一般状態セル(コメント)
            CellStyle normalRedComment_cellStyle = flgdData.Styles.Add("NormalCommentRedCell");       //! < 一般状態文字赤セル(コメント)

            //テスト状態の色設定(背景)
            selectRed_cellStyle.BackColor = select_cellStyle.BackColor = selectComment_cellStyle.BackColor = selectRedComment_cellStyle.BackColor = Color.PaleTurquoise;
            normal_cellStyle.BackColor = normalRed_cellStyle.BackColor = normalComment_cellStyle.BackColor = normalRedComment_cellStyle.BackColor = Color.White;
            // The yellow background is used on every other axis column in DispPositionData, so
            // neighbouring axes can be told apart.
            normalColor_cellStyle.BackColor = normalRedColor_cellStyle.BackColor = Color.LightGoldenrodYellow;

            //テスト状態の色設定(文字)
            selectRed_cellStyle.ForeColor = normalRed_cellStyle.ForeColor = normalRedColor_cellStyle.ForeColor = selectRedComment_cellStyle.ForeColor = normalRedComment_cellStyle.ForeColor = Color.Red;
            select_cellStyle.ForeColor = selectComment_cellStyle.ForeColor = normal_cellStyle.ForeColor = normalComment_cellStyle.ForeColor = normalColor_cellStyle.ForeColor = Color.Black;

            //文字サイズ設定
            selectRed_cellStyle.Font = selectRedComment_cellStyle.Font = normalRed_cellStyle.Font = normalRedColor_cellStyle.Font = normalRedComment_cellStyle.Font = new System.Drawing.Font(flgdData.Font, System.Drawing.FontStyle.Bold);
            select_cellStyle.Font = selectComment_cellStyle.Font = normal_cellStyle.Font = normalComment_cellStyle.Font = normalColor_cellStyle.Font = new System.Drawing.Font(flgdData.Font, System.Drawing.FontStyle.Regular);


            // 文字位置の設定
            select_cellStyle.TextAlign  = selectRed_cellStyle.TextAlign  = normal_cellStyle.TextAlign  = normalColor_cellStyle.TextAlign  = normalRed_cellStyle.TextAlign = normalRedColor_cellStyle.TextAlign = TextAlignEnum.CenterCenter;
            selectComment_cellStyle.TextAlign = selectRedComment_cellStyle.TextAlign = normalComment_cellStyle.TextAlign = normalRedComment_cellStyle.TextAlign = TextAlignEnum.LeftCenter;
        }

        /// <summary>
        /// Rebuilds the grid from m_arrPosInfo: header rows 0 and 1, column widths, then one data
        /// row per position from m_nStartIdx for m_nPositionNum positions, with axis values and the
        /// comment.
        /// </summary>
        public void DispPositionData()
        {
            int nRow = 0;
            String strDistMm = "";

            // Raising the flag before the first SetData keeps RowColChange and SelChange from
            // reacting to each cell written during the rebuild; it is cleared at the end.
            PosDataSwap = true; // 位置データ更新開始:表示処理を無視開始

            // 表示と更新

            flgdData.SetData(nRow, 1, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_X_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[0]).strDeviceName);
            flgdData.SetData(nRow, 2, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_Y_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[1]).strDeviceName);
            flgdData.SetData(nRow, 3, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_Z_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[2]).strDeviceName);
            flgdData.SetData(nRow, 4, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_T_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[3]).strDeviceName);

            // 回転軸の判定
            FrmMain.TypeR1 = false;
            FrmMain.TypeR2 = false;
            FrmMain.TypeR3 = false;
            FrmMain.TypeR4 = false;

            // An axis counts as rotary when its device name contains "R"; RowColChange and the
            // unit header below then show deg instead of mm.
            int ResultR = ((Common.DeviceData)Common.g_AxisDataList[0]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR1 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[1]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR2 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[2]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR3 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[3]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR4 = true;

            nRow++;
            // Row 1 shows the distance unit, chosen by nDispMmUnit (1 for mm, otherwise pulses).
            if (Common.g_SystemInfo.nDispMmUnit == 1)
            {
                strDistMm = Common.GetResourceStr(230);
            }
            else
            {
                strDistMm = Common.GetResourceStr(229);
            }

            DataEdit = false;
            if (Common.g_SystemInfo.nDispMmUnit == 1)
            {
                string strType = strDistMm;
                if (FrmMain.TypeR1) strType = "(deg)";
                flgdData.SetData(nRow, 1, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR2) strType = "(deg)";
                flgdData.SetData(nRow, 2, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR3) strType = "(deg)";
                flgdData.SetData(nRow, 3, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR4) strType = "(deg)";
                flgdData.SetData(nRow, 4, Common.GetResourceStr(228) + strType);
            }
            else
            {
                flgdData.SetData(nRow, 1, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 2, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 3, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 4, Common.GetResourceStr(228) + strDistMm);
            }

            // Axis columns beyond the configured axis count get zero width, so they are hidden
            // rather than removed.
            for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
            {
				if(i < Common.g_SystemInfo.nAxisNum)
                {
					flgdData.Cols[1 + i].Width = D_AXIS_COL_WIDTH; // 表示
				}
				else
				{
					flgdData.Cols[1 + i].Width = 0; // 非表示
				}
			}

			// 未存在位置を削除←ファイル位置と一致しない
			if( m_arrPosInfo != null && Common.g_arrDeviceList != null )
			{
				// All existing data rows are dropped before the rows are added again, so the row
				// count always equals m_nPositionNum after a rebuild.
				flgdData.Rows.RemoveRange( D_POS_DATA_ROW, flgdData.Rows.Count-D_POS_DATA_ROW );
				for( int nPosIdx=0; nPosIdx<m_nPositionNum; nPosIdx++ )
				{
					flgdData.Rows.Add();
					// The number shown is 1-based and offset by m_nStartIdx, so grid row
					// D_POS_DATA_ROW shows position m_nStartIdx + 1.
					flgdData.SetData( D_POS_DATA_ROW + nPosIdx, 0, ( m_nStartIdx + nPosIdx + 1 ).ToString() );

					int nCol = 0;
					for( nCol = 0; nCol < m_arrPosInfo.arrPosData.Count; nCol++ )
					{
						// Each entry of arrPosData is one axis's array over all positions, so the
						// entry index maps to grid column index + 1.
						Common.PositionData [] pPosData = (Common.PositionData [])m_arrPosInfo.arrPosData[nCol];

						// 底色設定
						if( nCol % 2 == 0 )
							flgdData.SetCellStyle( D_POS_DATA_ROW + nPosIdx, nCol + 1, "NormalCell" );
						else
							flgdData.SetCellStyle( D_POS_DATA_ROW + nPosIdx, nCol + 1, "NormalColorCell" );

						// 位置表示
						switch( pPosData[m_nStartIdx+nPosIdx].nWay )
						{
						case 0:											// 停止位置以外は表示しない
							// nWay 0 is shown as "N", the same token ValidateEdit accepts for an
							// axis with no move.
							flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, "N" );
							break;
						default:
							string strPos = "";

							if( Common.g_SystemInfo.nDispMmUnit == 0 )		// パルス単位
							{
								strPos = pPosData[m_nStartIdx+nPosIdx].nPulse.ToString();

							}
							else											// mm単位
							{
								strPos = pPosData[m_nStartIdx+nPosIdx].dPosition.ToString("f3");
							}

							// 移動量を表示
							switch( pPosData[m_nStartIdx+nPosIdx].nWay )
							{
							// nWay 1 is shown as the bare value, 2 with a "+" prefix and 3 with
							// "-"; for example nWay 2 with nPulse 1500 in pulse mode shows
							// "+1500". Any other nWay writes nothing to the cell.
							case 1:
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							case 2:
								strPos = "+" + strPos;
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							case 3:
								strPos = "-" + strPos;
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							}
							break;
						}
					}

					// コメント表示
					flgdData.SetCellStyle( D_POS_DATA_ROW + nPosIdx, nCol + 1, "NormalCommentCell" );
					// After the axis loop nCol equals the number of axis arrays, so the comment
					// goes in the column after the last axis (column 5 with four axes).
					flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, m_arrPosInfo.strComment[m_nStartIdx + nPosIdx] );

				}
			}

			// Cleared only at the end of the method, so display handlers resume once every row is
			// written.
			PosDataSwap = false; // 位置データ更新終了:表示処理を有効に戻す
				
		}

		/// <summary>
		/// 位置データのリアルタイム表示
		/// </summary>
		public void UpdatePosData()
		{
			// Refreshes the unit header and the axis values in place without rebuilding rows,
			// numbers, styles or comments; row 1 is the unit header row.
			int nRow = 1;
            String strDistMm = "";

			PosDataSwap = true; // 位置データ更新開始:表示処理を無視開始

			// dist単位表示
			if( Common.g_SystemInfo.nDispMmUnit == 1 )
			{
				strDistMm = Common.GetResourceStr(230);
			}
			else
			{
				strDistMm = Common.GetResourceStr(229);
			}

            // UpdateSpeedSetting is called first, before any header or value is rewritten.
            UpdateSpeedSetting();

            flgdData.SetData(nRow, 1, Common.GetResourceStr(228) + strDistMm);
			flgdData.SetData(nRow, 2, Common.GetResourceStr(228) + strDistMm);
			flgdData.SetData(nRow, 3, Common.GetResourceStr(228) + strDistMm);
			flgdData.SetData(nRow, 4, Common.GetResourceStr(228) + strDistMm);

            // 回転軸の判定
            FrmMain.TypeR1 = false;
            FrmMain.TypeR2 = false;
            FrmMain.TypeR3 = false;
            FrmMain.TypeR4 = false;

            int ResultR = ((Common.DeviceData)Common.g_AxisDataList[0]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR1 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[1]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR2 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[2]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR3 = true;

            ResultR = ((Common.DeviceData)Common.g_AxisDataList[3]).strDeviceName.IndexOf("R");
            if (ResultR >= 0)
                FrmMain.TypeR4 = true;

            if (Common.g_SystemInfo.nDispMmUnit == 1)
            {
                string strType = strDistMm;
                if (FrmMain.TypeR1) strType = "(deg)";
                flgdData.SetData(nRow, 1, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR2) strType = "(deg)";
                flgdData.SetData(nRow, 2, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR3) strType = "(deg)";
                flgdData.SetData(nRow, 3, Common.GetResourceStr(228) + strType);

                strType = strDistMm;
                if (FrmMain.TypeR4) strType = "(deg)";
                flgdData.SetData(nRow, 4, Common.GetResourceStr(228) + strType);
            }
            else
            {
                flgdData.SetData(nRow, 1, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 2, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 3, Common.GetResourceStr(228) + strDistMm);
                flgdData.SetData(nRow, 4, Common.GetResourceStr(228) + strDistMm);
            }

			if( m_arrPosInfo != null && Common.g_arrDeviceList != null )
			{
                // The bound on the grid row count skips positions whose rows do not exist yet, so
                // the index never passes the last grid row.
                for (int nPosIdx = 0; nPosIdx < m_nPositionNum && D_POS_DATA_ROW + nPosIdx < flgdData.Rows.Count; nPosIdx++)
				{
					int nCol = 0;
					for( nCol = 0; nCol < m_arrPosInfo.arrPosData.Count; nCol++ )
					{
						Common.PositionData [] pPosData = (Common.PositionData [])m_arrPosInfo.arrPosData[nCol];

						// 位置表示
						string strPos = "";
						if( Common.g_SystemInfo.nDispMmUnit == 0 )											// パルス単位
						{
							strPos = pPosData[m_nStartIdx+nPosIdx].nPulse.ToString();

						}
						else																				// mm単位
						{
							// In mm mode dPosition is recomputed from nPulse with the axis
							// conversion and stored back into the shared position array, not only
							// shown.
							pPosData[m_nStartIdx+nPosIdx].dPosition = Common.GetPulseToMm( (Common.DeviceData)Common.g_AxisDataList[nCol], pPosData[m_nStartIdx+nPosIdx].nPulse );
							strPos = pPosData[m_nStartIdx+nPosIdx].dPosition.ToString("f3");
						}

						// 位置表示
						switch( pPosData[m_nStartIdx+nPosIdx].nWay )
						{
						case 0:											// 停止位置以外は表示しない
							flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, "N" );
							break;
						default:
							// 移動量を設定
							switch( pPosData[m_nStartIdx+nPosIdx].nWay )
							{
							case 1:
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							case 2:
								strPos = "+" + strPos;
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							case 3:
								strPos = "-" + strPos;
								flgdData.SetData( D_POS_DATA_ROW + nPosIdx, nCol + 1, strPos );
								break;
							}
							break;
						}
					}
				}
			}

			// The flag is cleared after the refresh so the selection and current-cell handlers run
			// again.
			PosDataSwap = false; // 位置データ更新終了:表示処理を有効に戻す
		}
		#endregion

	}
}
