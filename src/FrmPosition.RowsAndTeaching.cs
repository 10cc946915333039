/*
 * Fills the position-table grid from per-axis position arrays and comments, and lets the user add,
 * insert, delete and paste rows there. It also drives homing, jog, single-step and position-number
 * moves through m_pParent, polling motion status before or after them. A monitor loop reads
 * current pulses every 100 ms while frmMain.ResetCompFalg is set and marshals the display update
 * to the UI thread. PosDataSwap is raised around bulk grid rebuilds, and DataEdit is set whenever
 * the table contents change. StopMonitor signals m_evStop and waits up to about 2 s for the loop
 * to set m_evComp.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

namespace XA_PA4
{
	/// <summary>
	/// Summary description for FrmPosition.
	/// </summary>
	public partial class FrmPosition : System.Windows.Forms.Form
	{
		#region 데이터 설정
		/// <summary>
		/// 포지션 데이터 출력
		/// </summary>
		/// <param name="p_nIndex"></param>
		public void UpdatePositionData(int p_nIndex)
		{
			// Grid row D_POS_DATA_ROW + k shows position m_nStartIdx + k, and the rows above it
			// are headers. If the first row to rebuild does not exist yet, nothing is redrawn and
			// PosDataSwap is left untouched.
			if (flgdData.Rows.Count <= D_POS_DATA_ROW + p_nIndex)	// Row Check
			{
				return;
			}
			PosDataSwap = true;

			if (m_arrPosInfo != null && Common.g_arrDeviceList != null)
			{
				// Only rows from p_nIndex down are dropped and recreated, so rows above it keep
				// their contents. For example, p_nIndex 3 with m_nPositionNum 10 rebuilds the rows
				// for offsets 3 to 9.
				flgdData.Rows.RemoveRange(D_POS_DATA_ROW + p_nIndex, flgdData.Rows.Count - (D_POS_DATA_ROW + p_nIndex));
				for (int i = p_nIndex; i < m_nPositionNum; i++)
				{
					flgdData.Rows.Add();

					// Column 0 holds a 1-based position number: with m_nStartIdx 100 and i 0 the
					// cell reads "101".
					flgdData.SetData(D_POS_DATA_ROW + i, 0, (m_nStartIdx + i + 1).ToString());
					string strTmpData = "";
					//////////////////////////////////////////////////////////////////////////
					int j = 0;
					// Column j + 1 belongs to axis j. Each element of arrPosData is a PositionData
					// array indexed by absolute position number, hence the m_nStartIdx + i index.
					for (j = 0; j < m_arrPosInfo.arrPosData.Count; j++)
					{
						Common.PositionData[] pPosData = (Common.PositionData[])m_arrPosInfo.arrPosData[j];

						// Rebuilt rows get the "Red" style variants, alternating between even and
						// odd axis columns. ChangeToNormalStyle later swaps them for the plain
						// variants.
						if (j % 2 == 0)
						{
							flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalRedCell");
						}
						else
						{
							flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalRedColorCell");
						}

						strTmpData = "";
						// nDispMmUnit 0 shows raw pulses; any other value shows the mm position
						// with three decimals.
						if (Common.g_SystemInfo.nDispMmUnit == 0)
						{
							strTmpData = pPosData[m_nStartIdx + i].nPulse.ToString();
						}
						else
						{
							strTmpData = pPosData[m_nStartIdx + i].dPosition.ToString("f3");
						}

						// nWay picks the cell text: 0 shows "N", 1 shows the bare value, and 2 and
						// 3 prefix "+" or "-". For example, nWay 3 with nPulse 500 gives "-500".
						// Any other nWay leaves the freshly added cell empty.
						switch (pPosData[m_nStartIdx + i].nWay)
						{
							case 0:		// Normal
								flgdData.SetData(D_POS_DATA_ROW + i, j + 1, "N");
								break;

							case 1:		// Absolute
								flgdData.SetData(D_POS_DATA_ROW + i, j + 1, strTmpData);
								break;

							case 2:		// Incremental Plus
								flgdData.SetData(D_POS_DATA_ROW + i, j + 1, "+" + strTmpData);
								break;

							case 3:		// Incremental Minus
								flgdData.SetData(D_POS_DATA_ROW + i, j + 1, "-" + strTmpData);
								break;
						}
					}
					// After the loop j equals arrPosData.Count, so the comment lands in the column
					// just after the last axis column.
					flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalCommentRedCell");
					flgdData.SetData(D_POS_DATA_ROW + i, j + 1, m_arrPosInfo.strComment[m_nStartIdx + i]);
				}
				//////////////////////////////////////////////////////////////////////////
			}

			PosDataSwap = false;
		}


		/// <summary>
		/// 포지션 데이터 체크
		/// </summary>
		/// <param name="p_Device"></param>
		/// <param name="p_strData"></param>
		/// <returns></returns>
		public  bool CheckPosData(Common.DeviceData p_Device, string p_strData)
		{
			// The text must parse in the current display unit and lie within the inclusive range
			// of minus to plus the device limit. With nDevMaxPulse 10000, "-10000" and "+10000"
			// pass, while "10001" and "abc" fail.
			bool bRet = true;

			//position cell check
			if (Common.g_SystemInfo.nDispMmUnit == 0)		// pulse
			{
				int nData = 0;
				if (int.TryParse(p_strData, out nData))
				{
					if (nData < p_Device.nDevMaxPulse * -1 || p_Device.nDevMaxPulse < nData)
					{
						bRet = false;
					}
				}
				else
				{
					bRet = false;
				}
			}
			else											// mm
			{
				double dData = 0.0;
				if (double.TryParse(p_strData, out dData))
				{
					if (dData < p_Device.nDevMaxStroke * -1 || p_Device.nDevMaxStroke < dData)
					{
						bRet = false;
					}
				}
				else
				{
					bRet = false;
				}
			}

			return bRet;
		}

		
		/// <summary>
		/// 디바이스 정보 가져오기
		/// </summary>
		public void UpdateDevice()
		{
			//1 Load Number -> Device Number
			int i = 0;
			// Columns 1..nAxisNum get the standard width, and the remaining axis columns up to
			// D_MAX_AXIS_NUM are hidden with width 0.
			for (i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				if (i < Common.g_SystemInfo.nAxisNum)			// Last Axis
				{
					flgdData.Cols[1 + i].Width = D_AXIS_COL_WIDTH;
				}
				else
				{
					flgdData.Cols[1 + i].Width = 0;
				}
			}

			// Header row 0 gets "<motor type text>:<device name>" for each of the four axes. The
			// fourth header uses axis eI with the MOTOR_T_TYPE string.
			flgdData.SetData(0, (int)Common.E_AXIS_NUM.eX + 1, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_X_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eX]).strDeviceName);
			flgdData.SetData(0, (int)Common.E_AXIS_NUM.eY + 1, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_Y_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eY]).strDeviceName);
			flgdData.SetData(0, (int)Common.E_AXIS_NUM.eZ + 1, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_Z_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eZ]).strDeviceName);
			flgdData.SetData(0, (int)Common.E_AXIS_NUM.eI + 1, Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_T_TYPE) + ":" + ((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eI]).strDeviceName);

			// The four flags are cleared and then set for each of axes 0 to 3 whose device name
			// contains "R" anywhere. This needs g_AxisDataList to hold at least four DeviceData
			// entries.
			FrmMain.TypeR1 = false;
			FrmMain.TypeR2 = false;
			FrmMain.TypeR3 = false;
			FrmMain.TypeR4 = false;

			int nResult = 0;
			nResult = ((Common.DeviceData)Common.g_AxisDataList[0]).strDeviceName.IndexOf("R");
			if (nResult >= 0)
			{
				FrmMain.TypeR1 = true;
			}
			nResult = ((Common.DeviceData)Common.g_AxisDataList[1]).strDeviceName.IndexOf("R");
			if (nResult >= 0)
			{
				FrmMain.TypeR2 = true;
			}
			nResult = ((Common.DeviceData)Common.g_AxisDataList[2]).strDeviceName.IndexOf("R");
			if (nResult >= 0)
			{
				FrmMain.TypeR3 = true;
			}
			nResult = ((Common.DeviceData)Common.g_AxisDataList[3]).strDeviceName.IndexOf("R");
			if (nResult >= 0)
			{
				FrmMain.TypeR4 = true;
			}
		}
		#endregion

		public void ChangeToNormalStyle()
		{
			// Restyles every currently displayed position row.
			ChangeToNormalStyle(m_nStartIdx, m_nPositionNum);
		}

		// 포지션 데이터 표시 바꾸기
		public void ChangeToNormalStyle(int p_nStartIdx, int p_nPositionNum)
		{
			int i = 0;
			// p_nStartIdx is an absolute position index; subtracting m_nStartIdx turns it into a
			// grid offset. With m_nStartIdx 100, p_nStartIdx 105 and a count of 3, offsets 5 to 7
			// are restyled.
			for (i = p_nStartIdx - m_nStartIdx; i < p_nStartIdx - m_nStartIdx + p_nPositionNum; i++)
			{
				int j = 0;
				for (j = 0; j < m_arrPosInfo.arrPosData.Count; j++)
				{
					if (j % 2 == 0)
					{
						flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalCell");
					}
					else
					{
						flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalColorCell");
					}
				}
				// j equals arrPosData.Count here, so this restyles the comment column.
				flgdData.SetCellStyle(D_POS_DATA_ROW + i, j + 1, "NormalCommentCell");
			}
		}

		#region 틱 이벤트(컨트롤 데이터 업데이트)

		//추가
		public void AddRow()
		{
			// A row is added only while the next position number stays within D_POS_MAX. The row
			// text is the number followed by one tab-separated "N" per axis, which AddItem spreads
			// over the columns. For example, m_nStartIdx 0, m_nPositionNum 4 and nAxisNum 2 give
			// "5\tN\tN".
			if (m_nStartIdx + m_nPositionNum < Common.D_POS_MAX)
			{
				string strLine = (m_nStartIdx + m_nPositionNum + 1).ToString();
				for (int i = 0; i < Common.g_SystemInfo.nAxisNum; i++)
				{
					strLine = strLine + "\t" + "N";
				}
				flgdData.AddItem(strLine);

				m_nPositionNum++;
				for (int i = 1; i < flgdData.Cols.Count; i++)
				{
					// Column 5 is treated as the comment column here, as it is in PosDataPaste.
					if (i != 5)
					{
						if ((i - 1) % 2 == 0)
						{
							flgdData.SetCellStyle(flgdData.Rows.Count - 1, i, "NormalRedCell");
						}
						else
						{
							flgdData.SetCellStyle(flgdData.Rows.Count - 1, i, "NormalRedColorCell");
						}
					}
					else
					{
						flgdData.SetCellStyle(flgdData.Rows.Count - 1, i, "NormalCommentRedCell");
					}
				}
				DataEdit = true;
			}
		}

		//삽입

		public void InsertRow()
		{
			// Row and RowSel can be in either order, so they are swapped to make nRow the top row;
			// nCount is then the number of selected rows.
			int nRow = flgdData.Row;
			int nRowSel = flgdData.RowSel;
			int nTmp = 0;
			PosDataSwap = true;
			if (nRowSel < nRow)
			{
				nTmp = nRow;
				nRow = nRowSel;
				nRowSel = nTmp;
			}
			//////////////////////////////////////////////////////////////////////////
			int nCount = nRowSel - nRow + 1;

			// The insert is allowed only when the selection starts on a data row and the grown
			// list still fits within D_POS_MAX.
			if (D_POS_DATA_ROW <= nRow && m_nStartIdx + m_nPositionNum + nCount <= Common.D_POS_MAX)
			{
				for (int i = 0; i < nCount; i++)
				{
					for (int j = 0; j < Common.g_SystemInfo.nAxisNum; j++)
					{
						Common.PositionData[] pPosData = (Common.PositionData[])m_arrPosInfo.arrPosData[j];
						// Every pass inserts at the same index, so nCount blank entries end up at
						// the top of the selection. Only the first nAxisNum axis arrays are
						// touched, while the comment array gets one entry per pass.
						Common.Insert(pPosData, new Common.PositionData(), m_nStartIdx + nRow - D_POS_DATA_ROW);
					}
					Common.Insert(m_arrPosInfo.strComment, "", m_nStartIdx + nRow - D_POS_DATA_ROW);
				}

				m_nPositionNum += nCount;
				if (Common.D_POS_MAX < m_nStartIdx + m_nPositionNum)
				{
					m_nPositionNum = Common.D_POS_MAX - m_nStartIdx;
				}
				// Redraws from the first changed row down, which rebuilds the shifted rows below
				// it as well.
				UpdatePositionData(nRow - D_POS_DATA_ROW);
				DataEdit = true;
			}
			else
			{
				MessageBox.Show(Common.GetResourceStr((int)Common.E_STRING_NUM.LIMIT_INSERT) + "\r\n" + Common.GetResourceStr((int)Common.E_STRING_NUM.LIMIT_POSITION), Application.ProductName);
			}
			//////////////////////////////////////////////////////////////////////////
			PosDataSwap = false;
		}


		//삭제

		public void DeleteRow()
		{
			int nRow = flgdData.Row;
			int nRowSel = flgdData.RowSel;
			int nTmp = 0;
			PosDataSwap = true;
			if (nRowSel < nRow)
			{
				nTmp = nRow;
				nRow = nRowSel;
				nRowSel = nTmp;
			}
			//////////////////////////////////////////////////////////////////////////
			int nCount = nRowSel - nRow + 1;
			// At least one position is always kept. With m_nPositionNum 3 and 5 rows selected,
			// nCount becomes 2. With m_nPositionNum 1, nCount becomes 0, so nothing is removed but
			// the table is still redrawn.
			if (m_nPositionNum - nCount < 1)
			{
				nCount = m_nPositionNum - 1;
			}

			if (D_POS_DATA_ROW <= nRow && m_nStartIdx + nRow < Common.D_POS_MAX + D_POS_DATA_ROW)
			{
				for (int i = 0; i < nCount; i++)
				{
					for (int j = 0; j < Common.g_SystemInfo.nAxisNum; j++)
					{
						Common.PositionData[] pPosData = (Common.PositionData[])m_arrPosInfo.arrPosData[j];
						// Removing at the same index on every pass deletes consecutive entries
						// starting at the top of the selection.
						Common.RemoveAt(pPosData, new Common.PositionData(), m_nStartIdx + nRow - D_POS_DATA_ROW);
					}
					Common.RemoveAt(m_arrPosInfo.strComment, "", m_nStartIdx + nRow - D_POS_DATA_ROW);
				}

				m_nPositionNum -= nCount;
				UpdatePositionData(nRow - D_POS_DATA_ROW);
				DataEdit = true;
			}
			else
			{
				MessageBox.Show(Common.GetResourceStr((int)Common.E_STRING_NUM.LIMIT_DELETE) + "\r\n" + Common.GetResourceStr((int)Common.E_STRING_NUM.LIMIT_POSITION), Application.ProductName);
			}
			//////////////////////////////////////////////////////////////////////////
			PosDataSwap = false;
		}

		//붙여 넣기
		public void PosDataPaste()
		{
			// A trailing CR/LF is trimmed so a final line break does not produce an empty last
			// line. Each line is then split on tabs and written from the current cell rightward
			// and downward.
			string strTmp = Clipboard.GetText();
			char[] szSplit = new char[] { '\r', '\n' };

			strTmp = strTmp.TrimEnd(szSplit);
			//"\r\n"已经在Trim时去掉了，这里的"\r"与"\n"是从Excel粘贴时，用于分割行
			string[] splitStrTmp = new string[] { "\r\n", "\r", "\n" };
			string[] arrTmp = strTmp.Split(splitStrTmp, StringSplitOptions.None);
			for (int i = 0; i < arrTmp.Length; i++)
			{
				// Lines that would fall below the last grid row are dropped.
				if (flgdData.Row + i < flgdData.Rows.Count)
				{
					string[] arrData = arrTmp[i].Split('\t');

					if (1 < arrData.Length)
					{
						// A multi-cell line that would run past column 5 aborts the whole paste
						// with a message. For example, Col 3 with 4 cells gives 3 + 3 = 6, which
						// is over 5. Lines written before it stay in place.
						if (5 < flgdData.Col + arrData.Length - 1)
						{
							Common.DispMessage((int)Common.E_STRING_NUM.POS_DATA_PASTE);
							return;
						}
						DataEdit = true;

						for (int j = 0; j < arrData.Length && flgdData.Col + j < 6; j++)
						{
							if (flgdData.Col + j == 5)// Position Comment
							{
								flgdData[flgdData.Row + i, flgdData.Col + j] = "";
								flgdData[flgdData.Row + i, flgdData.Col + j] = arrData[j]; 
							}
							else if (arrData[j] != "N")
							{
								Common.DeviceData pDevice = (Common.DeviceData)Common.g_AxisDataList[flgdData.Col - 1 + j];
								if (CheckPosData(pDevice, arrData[j]))
								{
									// In mm mode the value is converted mm to usable mm to pulse
									// and back to mm, so the cell shows the mm that the pulse
									// count maps to. A leading "+" is put back because numeric
									// formatting drops it.
									if (Common.g_SystemInfo.nDispMmUnit == 1)
									{
										double dbTmp = 0.0;	// mm값

										double.TryParse(arrData[j], out dbTmp);

										double dUseMm = Common.GetMmToUseMm(pDevice.nDevLead, pDevice.nDevPPR, dbTmp);
										long nPulse = Common.GetMmToPulse((Common.DeviceData)Common.g_AxisDataList[flgdData.Col - 1 + j], dUseMm);
										double dMm = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[flgdData.Col - 1 + j], nPulse);

										flgdData[flgdData.Row + i, flgdData.Col + j] = "";
										if (arrData[j].Substring(0, 1) == "+")
										{
											flgdData[flgdData.Row + i, flgdData.Col + j] = "+" + dMm.ToString("f3");
										}
										else
										{
											flgdData[flgdData.Row + i, flgdData.Col + j] = dMm.ToString("f3");
										}
									}
									else
									{
										flgdData[flgdData.Row + i, flgdData.Col + j] = "";
										flgdData[flgdData.Row + i, flgdData.Col + j] = arrData[j]; 
									}
								}
							}
							else
							{
								flgdData[flgdData.Row + i, flgdData.Col + j] = "";
								flgdData[flgdData.Row + i, flgdData.Col + j] = arrData[j]; 
							}
						}
					}
					else if (arrData.Length == 1)
					{
						// A single-cell line follows the same rules, applied to the current column
						// only.
						DataEdit = true;

						if (flgdData.Col == 5)// Position Comment
						{
							flgdData[flgdData.Row + i, flgdData.Col] = "";
							flgdData[flgdData.Row + i, flgdData.Col] = arrData[0]; 
						}
						else if (arrData[0] != "N")
						{
							int nAxisIdx = flgdData.Col-1;
							Common.DeviceData pDevice = (Common.DeviceData)Common.g_AxisDataList[nAxisIdx];
							if (CheckPosData(pDevice, arrData[0]))
							{
								if (Common.g_SystemInfo.nDispMmUnit == 1)
								{
									double dbTmp = 0.0;	// mm값

									double.TryParse(arrData[0], out dbTmp);

									double dUseMm = Common.GetMmToUseMm(pDevice.nDevLead, pDevice.nDevPPR, dbTmp);
									long nPulse = Common.GetMmToPulse((Common.DeviceData)Common.g_AxisDataList[nAxisIdx], dUseMm);
									double dMm = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[nAxisIdx], nPulse);

									flgdData[flgdData.Row + i, flgdData.Col] = "";
									if (arrData[0].Substring(0, 1) == "+")
									{
										flgdData[flgdData.Row + i, flgdData.Col] = "+" + dMm.ToString("f3");
									}
									else
									{
										flgdData[flgdData.Row + i, flgdData.Col] = dMm.ToString("f3");
									}
								}
								else
								{
									flgdData[flgdData.Row + i, flgdData.Col] = "";
									flgdData[flgdData.Row + i, flgdData.Col] = arrData[0];
								}
							}
						}
						else
						{
							flgdData[flgdData.Row + i, flgdData.Col] = "";
							flgdData[flgdData.Row + i, flgdData.Col] = arrData[0]; 
						}
					}
				}
			}
		}

		#endregion
		/// <summary>
		/// 포지션 데이터 체크
		/// </summary>
		/// <returns></returns>
		public  bool IsPositionInput()
		{
			bool bRet = true;

			// Returns true only when at least one data row exists below the header rows.
			if (flgdData.Rows.Count <= D_POS_DATA_ROW)	// Row Check
			{
				bRet = false;
			}

			return bRet;
		}

		public void CtrlEdit(bool p_bEnable)
		{
			m_bEnableEdit = p_bEnable;
			flgdData.AllowEditing = p_bEnable;
		}

		/// <summary>
		/// 원점 이동
		/// </summary>
		public void MoveHomeProc()
		{
			// Jog and teach controls stay disabled during homing and are re-enabled afterwards
			// whether or not homing succeeds.
			ChangeCtrlStatus(false, m_nEnableAxisNum);

			int i = 0;

			Control[] ctnAxisID = null;
			//1 Check Axis On/Off
			for (i = 0; i < m_nEnableAxisNum; i++)
			{
				// Relies on controls named imgHomeGreen1..N existing; Find returns an empty array
				// otherwise and [0] throws.
				ctnAxisID = Controls.Find("imgHomeGreen" + (i + 1), true);
				ctnAxisID[0].Visible = false;
			}
			// Lets the hidden indicators repaint before the homing call runs.
			Application.DoEvents();

			if (m_pParent.MoveToHomeProc(m_nEnableAxisNum))
			{
				// On success, the flag lets the monitor loop resume reading positions, and "H0" is
				// shown as the completed number.
				frmMain.ResetCompFalg = true;

				lblCompleteNo.Text = "H0";

				for (i = 0; i < m_nEnableAxisNum; i++)
				{
					ctnAxisID = Controls.Find("imgHomeGreen" + (i + 1), true);
					ctnAxisID[0].Visible = true;
				}
			}

			ChangeCtrlStatus(true, m_nEnableAxisNum);
		}

		/// <summary>
		/// 이동
		/// </summary>
		/// <param name="p_Dir"></param>
		/// <param name="p_nAxisIdx"></param>
		public void MoveProc(Common.JogDir p_Dir, int p_nAxisIdx)
		{
			bool bRet = false;

			// Returns when the motion status cannot be read or when an axis is still moving.
			if (!m_pParent.IsAxisMove(m_nEnableAxisNum, out bRet))
			{
				return;
			}

			//Check Current Playing
			if (bRet)
			{
				return;
			}

			// Setting the flag makes MonitorProc resume polling current positions.
			frmMain.ResetCompFalg = true;

			// JOG
			if (rdoJog.Checked)
			{
				int nSpeed = 0;
				// Jog speed is numVel / 10 for values from 10 to 90 and 0 otherwise. For example,
				// 45 gives 4 by integer division and 95 gives 0.
				if (10 <= (int)numVel.Value && (int)numVel.Value <= 90)
				{
					nSpeed = (int)numVel.Value / 10;
				}
				m_pParent.JogMove(p_Dir, p_nAxisIdx, nSpeed);
			}
			// Abs
			else
			{
				// Step mode issues one absolute move and then sets m_bJogging; further calls do
				// nothing while it stays set.
				if (!m_bJogging)
				{
					long lNowPulse = 0;
					if (!m_pParent.ReadCurrentPos(p_nAxisIdx, out lNowPulse))
					{
						return;
					}
					//Move Stroke
					int nStroke = 0;
					// The step is 1, 10 or 100 pulses depending on the radio buttons, or 0 if none
					// is checked.
					if (rdoPulse1.Checked)
					{
						nStroke = 1;
					}
					else if (rdoPulse10.Checked)
					{
						nStroke = 10;
					}
					else if (rdoPulse100.Checked)
					{
						nStroke = 100;
					}

					//Back
					if (p_Dir == Common.JogDir.Back)
					{
						nStroke = nStroke * -1;
					}
					lNowPulse = lNowPulse + nStroke;

					//Check SW Limit
					Common.DeviceData pDevice = (Common.DeviceData)Common.g_AxisDataList[p_nAxisIdx];
					// The target is clamped to the range 0..nDevMaxPulse. From position 5, a Back
					// step of 10 gives -5, which becomes 0.
					if (lNowPulse < 0)
					{
						lNowPulse = 0;
					}
					else if (pDevice.nDevMaxPulse < lNowPulse)
					{
						lNowPulse = pDevice.nDevMaxPulse;
					}

					m_pParent.AbsMove(p_nAxisIdx, lNowPulse);
					m_bJogging = true;
				}
			}

		}

		/// <summary>
		/// 포지션 이동
		/// </summary>
		public void PosNoMoveProc()
		{
			bool bRet = false;

			if (!m_pParent.IsAxisMove(m_nEnableAxisNum, out bRet))
			{
				return;
			}
			//Check Current Playing
			if (bRet)
			{
				return;
			}

			ChangeCtrlStatus(false, m_nEnableAxisNum);


			//Z 안전 거리 이동
			if (2 < m_nEnableAxisNum && chkZProtect.Checked)
			{
				long lZPulse = 0;
				bool bZretVel = false;
				if (m_pParent.ReadCurrentPos((int)Common.E_AXIS_NUM.eZ, out lZPulse) && Common.g_SystemInfo.nZWaitPos < lZPulse)	// Pulse
				{
					m_pParent.AbsMove((int)Common.E_AXIS_NUM.eZ, Common.g_SystemInfo.nZWaitPos);

					do
					{
						if (!m_pParent.IsAxisMove(m_nEnableAxisNum, out bZretVel))
						{
							// A failed status read re-enables the controls and abandons the move.
							ChangeCtrlStatus(true, m_nEnableAxisNum);
							return;
						}
						System.Threading.Thread.Sleep(10);
					}
					while (bZretVel);
				}
			}

			int nMoveAxisFlg = 0;
			for (int i = 0; i < m_nEnableAxisNum; i++)
			{
				Control[] ctnAxisID = Controls.Find("chkMoveAxis" + (i + 1), true);
				if (((CheckBox)ctnAxisID[0]).Checked)
				{
					// Bit i is set for each checked chkMoveAxis(i+1): with axes 1 and 3 checked
					// the mask is binary 101, which is 5. If no box is checked, no move is sent.
					nMoveAxisFlg = nMoveAxisFlg + (1 << i);
				}
			}
			if (0 < nMoveAxisFlg)
			{
				int nPosNo = 0;
				// The position number comes from the label text; text that does not parse leaves
				// 0.
				int.TryParse(lblPosiNo.Text, out nPosNo);

				m_pParent.MoveToPosNo(nMoveAxisFlg, nPosNo);
				frmMain.ResetCompFalg = true;

				//이동 체크 
				do 
				{
					// Waits until all axes stop, pumping messages every 10 ms. A failed status
					// read re-enables the controls and returns.
					if (!m_pParent.IsAxisMove(m_nEnableAxisNum, out bRet))
					{
						ChangeCtrlStatus(true, m_nEnableAxisNum);
						return;
					}
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
				while (bRet);
			}

			ChangeCtrlStatus(true, m_nEnableAxisNum);
		}

		/// <summary>
		/// 컨트롤 상태 변경
		/// </summary>
		/// <param name="p_bStatus"></param>
		/// <param name="p_nAxisNum"></param>
		public  void ChangeCtrlStatus(bool p_bStatus, int p_nAxisNum)
		{
			// Does nothing once m_bFrmClose is set.
			if (m_bFrmClose)
			{
				return;
			}

			bool bFalg = p_bStatus;

			for (int i = 0; i < p_nAxisNum; i++)
			{
				Control[] ctnJogFwd = Controls.Find("cmdJOG_Fwd" + (i + 1), true);
				Control[] ctnJogBck = Controls.Find("cmdJOG_Bck" + (i + 1), true);
				ctnJogFwd[0].Enabled = bFalg;
				ctnJogBck[0].Enabled = bFalg;
			}

			// The chained assignment gives ControlBox, MaximizeBox and MinimizeBox the same value.
			ControlBox = this.MaximizeBox = this.MinimizeBox = bFalg;
			btnTeachingHome.Enabled = bFalg;
			chkDirectTeach.Enabled = bFalg;
			btnTeachMove.Enabled = bFalg;
			btnTeachSet.Enabled = bFalg;
			btnReadPos.Enabled = bFalg;
		}


		/// <summary>
		/// 직접 교시 변경
		/// </summary>
		/// <param name="p_bStatus"></param>
		/// <param name="p_nAxisNum"></param>
		public  void ChangeDirectTeachStatus(bool p_bStatus, int p_nAxisNum)
		{
			bool bFalg = p_bStatus;
			if (m_bFrmClose)
			{
				return;
			}

			for (int i = 0; i < p_nAxisNum; i++)
			{
				Control[] ctnJogFwd = Controls.Find("cmdJOG_Fwd" + (i + 1), true);
				Control[] ctnJogBck = Controls.Find("cmdJOG_Bck" + (i + 1), true);
				ctnJogFwd[0].Enabled = bFalg;
				ctnJogBck[0].Enabled = bFalg;
			}

			ControlBox = this.MaximizeBox = this.MinimizeBox = bFalg;
			frmOperation.Enabled = bFalg;
			btnTeachingHome.Enabled = bFalg;
			btnTeachMove.Enabled = bFalg;
			btnTeachSet.Enabled = bFalg;
			// Unlike ChangeCtrlStatus, this also toggles frmOperation and keeps chkDirectTeach and
			// btnReadPos enabled whatever p_bStatus is.
			chkDirectTeach.Enabled = true;
			btnReadPos.Enabled = true;
		}

		#region Monitor Current Position
		private void MonitorProc()
		{
			// Every 100 ms, positions are read only while ResetCompFalg is set. A failed read
			// clears the flag, pausing polling until a move or homing sets it again.
			frmMain.ResetCompFalg = true;
			// WaitOne(0) checks the stop event without blocking.
			while (!m_evStop.WaitOne(0, false))
			{
				if (frmMain.ResetCompFalg)
				{
					if (!UpdateCurrentPos())
					{
						frmMain.ResetCompFalg = false;
					}
				}

				System.Threading.Thread.Sleep(100);
			}
			// Signals StopMonitor that the loop has ended.
			m_evComp.Set();
		}

		/// <summary>
		/// 현재 포지션 갱신
		/// </summary>
		/// <returns></returns>
		public  bool UpdateCurrentPos()
		{
			bool bRet = false;

			// Skipped, returning false, when the form is closing or the communication error number
			// is nonzero.
			if (!m_bFrmClose && Common.g_Comm.ErrNo == 0)
			{
				long[] arrNowPulse = new long[m_nEnableAxisNum];
				if (m_pParent.ReadCurrentPos(m_nEnableAxisNum, arrNowPulse))
				{
					// When called off the UI thread, the update goes through Invoke, which blocks
					// until the UI thread runs it.
					if (this.InvokeRequired)
					{
						UpdateCurrentPosDelegate CallBack = new UpdateCurrentPosDelegate(UpdateCurrentPosDetail);
						Invoke(CallBack, new object[] { arrNowPulse, m_nEnableAxisNum });
					}
					else
					{
						UpdateCurrentPosDetail(arrNowPulse, m_nEnableAxisNum);
					}
					bRet = true;
				}
			}

			return bRet;
		}


		public  void UpdateCurrentPosDetail(long[] p_nNowPulse, int p_nTeachAxisNum)
		{
			if (!m_bFrmClose)
			{
				//Teaching Tab
				for (int i = 0; i < p_nTeachAxisNum; i++)
				{
					Control[] ctnNowPos = Controls.Find("lblTeachingPos" + (i + 1), true);
					long nPulse = p_nNowPulse[i];

					// Readings of 1048000 or more are shown as 0.
					if (1048000 <= nPulse)
					{
						nPulse = 0;
					}

					// Shows mm with three decimals when nDispMmUnit is 1, and raw pulses
					// otherwise.
					if (Common.g_SystemInfo.nDispMmUnit == 1)
					{
						double dMm = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[i], nPulse);
						ctnNowPos[0].Text = dMm.ToString("f3");
					}
					else
					{
						ctnNowPos[0].Text = nPulse.ToString();
					}
				}
			}
		}

		public  void StopMonitor()
		{
			// After the stop signal, messages are pumped while waiting, so a pending Invoke from
			// the monitor loop can finish instead of blocking forever. After 2000 ms the thread is
			// aborted. If m_MonitorThread is null, it returns at once.
			m_evStop.Set();

			Stopwatch sw = new Stopwatch();
			sw.Start();
			if (m_MonitorThread != null)
			{
				while (!m_evComp.WaitOne(0, false))
				{
					Application.DoEvents();
					if (sw.Elapsed.TotalMilliseconds > 2000)
					{
						m_MonitorThread.Abort();
						break;
					}
				}
			}
		}
		#endregion

		// 속도 설정 화면 업데이트
		public  void UpdateSpeedSetting()
		{
			lblVel.Text = Common.g_SystemInfo.nMoveVel.ToString();
			lblAcc.Text = Common.g_SystemInfo.nMoveAcc.ToString();
			lblMoveTestVel.Text = Common.g_SystemInfo.nMoveVel.ToString();
			lblMoveTestAcc.Text = Common.g_SystemInfo.nMoveAcc.ToString();

			// The Z ready position is shown in mm, converted through the Z axis device, or as raw
			// pulses, with the matching unit label.
			if (Common.g_SystemInfo.nDispMmUnit == 1)
			{
				lblReadyPos.Text = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eZ], Common.g_SystemInfo.nZWaitPos).ToString();
				lblUnit.Text = "mm";
			}
			else
			{
				lblReadyPos.Text = Common.g_SystemInfo.nZWaitPos.ToString();
				lblUnit.Text = "pulse";
			}
		}

		// 서보 온 / 오프
		public  void ChangeServo()
		{
			int nServoFlag = 0;
			// Bit i is set for each chkServoOn(i+1) that is visible and unchecked. With boxes 1
			// and 2 visible and only box 2 unchecked, the mask is 2; this mask is passed to
			// DirectTeach.
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				Control[] ctnServoCheck = Controls.Find("chkServoOn" + (i + 1), true);
				if (ctnServoCheck[0].Visible && !((CheckBox)ctnServoCheck[0]).Checked)
				{
					nServoFlag = nServoFlag + (1 << i);
				}
			}

			m_pParent.DirectTeach(nServoFlag, true);
		}
	}
}
