/*
 * Moves position and program data between files, the screen forms and the controller for the main
 * MDI window. Position data is read from and saved to quoted, comma-separated Shift_JIS files,
 * range-checked against each axis's maximum pulse, and compared with a second copy. It is written
 * to the controller in check mode, first to RAM and then to EEPROM. Program data and the command
 * list are read from and saved to similar files. State is shared through Common (g_PosInfo,
 * g_AxisDataList, g_SystemInfo.nAxisNum, g_CommandList): the readers fill it and the checkers and
 * writers read it, so device settings must be in place before pulse limits or mm conversions are
 * used.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Text;


namespace XA_PA4
{
	/// <summary>
	/// FrmMain の概要の説明です。
	/// </summary>
	public partial class FrmMain : Form
	{
		/// <summary>
		/// 位置データのコントローラへの書込み
		/// </summary>
		/// <returns></returns>
		public bool WritePosToCtrl(FrmPosition p_frmPosition)
		{
			// functionReturnValue is set true only after the EEPROM write succeeds, and every exit
			// returns it as it stands at that point.
			bool functionReturnValue = false;
			bool bRslt = true;
			// nCtrlAxisNum and arrCtrlDevice are filled by ComparePcWithCtrl with the controller's
			// enabled axis count and its device list.
			int nCtrlAxisNum = 1;

			ArrayList arrCtrlDevice = new ArrayList();

			// A false return means reading from the controller failed, so nothing else happens.
			// bRslt is the separate match result. On a mismatch the user may choose to read the
			// controller's settings, which replaces the PC axis list with a copy of the
			// controller's and refreshes the position form before the write goes on. Any other
			// choice keeps the PC settings and still continues to the write.
			if (ComparePcWithCtrl(out bRslt, arrCtrlDevice, out nCtrlAxisNum))
			{
				if (!bRslt)
				{
					//コントローラからPCに取込み実行
					FrmOnlineSelDevice frmDevice = new FrmOnlineSelDevice();

					if (frmDevice.ShowDialog() == DialogResult.OK && frmDevice.rdoReadControl.Checked)
					{
						//軸設定
						Common.g_AxisDataList = (ArrayList)arrCtrlDevice.Clone();

						Common.g_SystemInfo.nAxisNum = nCtrlAxisNum;

						//軸設定更新
						p_frmPosition.UpdateDevice();

						//更新
						p_frmPosition.UpdatePosData();
					}
				}
			}
			else
			{
				return functionReturnValue;
			}

			// When the position form reports no position input, only a message built from two
			// resource strings is shown and nothing is written.
			if (p_frmPosition.IsPositionInput())
			{
				FrmSelectPosNo3 frmPos = new FrmSelectPosNo3();

				// The range dialog is bounded to the 1-based point numbers shown in the position
				// form. For example, with StartIdx 0 and PosNum 64, both spin boxes run from 1 to
				// 64 and default to the full range.
				frmPos.numStart.Minimum = p_frmPosition.StartIdx + 1;
				frmPos.numEnd.Minimum = p_frmPosition.StartIdx + 1;
				frmPos.numStart.Maximum = p_frmPosition.StartIdx + p_frmPosition.PosNum;
				frmPos.numEnd.Maximum = p_frmPosition.StartIdx + p_frmPosition.PosNum;

				frmPos.numStart.Value = p_frmPosition.StartIdx + 1;
				frmPos.numEnd.Value = p_frmPosition.StartIdx + p_frmPosition.PosNum;

				if (frmPos.ShowDialog() == DialogResult.OK)
				{
					// The dialog values are converted back to a 0-based start and a count: start 5
					// and end 12 give nStartIdx 4 and nPosNum 8. If end is below start, the count
					// is zero or negative and the CheckPos loop runs no times.
					int nStartIdx = (int)frmPos.numStart.Value - 1;
					int nPosNum = (int)(frmPos.numEnd.Value - frmPos.numStart.Value + 1);

					ArrayList arrRslt = new ArrayList();
					// Only the chosen range and the axes in use are validated. On failure nothing
					// is sent to the controller, and the per-point results are shown in
					// FrmCollationRst with CollationFlg false.
					if (CheckPos(nStartIdx, nPosNum, Common.g_PosInfo, Common.g_SystemInfo.nAxisNum, arrRslt))
					{
						bool bMove = false;
						// A false return from IsAxisMove means the moving state could not be
						// obtained; the write stops here without a message of its own.
						if (IsAxisMove(Common.g_SystemInfo.nAxisNum, out bMove))
						{
							// Writing happens only while no axis is moving. The order is: check
							// mode first, then RAM, then EEPROM only if the RAM write succeeded,
							// then back to normal mode, also after a failed write.
							if (!bMove)
							{
								//ジョグモード無効、チェックモード切替え
								if (!ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, Common.g_SystemInfo.nAxisNum))
								{
									return functionReturnValue;
								}

								//RAM書込み
								if (WritePosData(nStartIdx, nPosNum, Common.g_PosInfo, Common.g_AxisDataList))
								{
									// The label and marquee progress are shown only while the
									// EEPROM write runs, and are hidden again before its result is
									// examined.
									lblProgress.Text = Common.GetResourceStr(Resource.D_STR_NO_90) + Common.GetResourceStr(Resource.D_STR_NO_91);
									DispProgress(true, ProgressBarStyle.Marquee);

									//EEPROM書込み
									bool bWriteEep = WriteEEPROM(nStartIdx, nPosNum);

									DispProgress(false);

									if (bWriteEep)
									{
										// After a successful write, the form takes the written
										// range out of edit style and is marked as connected and
										// unedited.
										p_frmPosition.ChangeToNormalStyle(nStartIdx, nPosNum);
										p_frmPosition.ConnectCtrl = true;
										p_frmPosition.DataEdit = false;
										functionReturnValue = true;
									}
									else
									{
										ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum);
										return functionReturnValue;
									}
								}
								else
								{
									ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum);
									return functionReturnValue;
								}

								//ジョグモード無効、通常通信モード切替え
								if (!ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum))
								{
									return functionReturnValue;
								}
							}
							else
							{
								Common.DispMessage(Resource.D_STR_NO_424);
								return functionReturnValue;
							}
						}
						else
						{
							return functionReturnValue;
						}
					}
					else
					{
						FrmCollationRst frmRst = new FrmCollationRst();
						frmRst.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
						frmRst.ArrRslt = arrRslt;
						frmRst.CollationFlg = false;
						frmRst.ShowDialog();
					}
				}
			}
			else
			{
				string strMsg = Common.GetResourceStr(Resource.D_STR_NO_433) + "\r\n" + Common.GetResourceStr(Resource.D_STR_NO_434);

				MessageBox.Show(strMsg, Application.ProductName);
			}

			return functionReturnValue;
		}


		/// <summary>
		/// 位置データの値の妥当性確認
		/// </summary>
		/// <returns></returns>
		public bool CheckPos(int p_nStartIdx, int p_nPosNum, Common.PositionInfo p_PosInfo, int p_nEnableAxisNum, ArrayList p_arrRslt)
		{
			// Returns true only if every point in the range passes on every axis in use. p_arrRslt
			// is cleared first and then gets one PosErrorData per failing point, holding one bool
			// per checked axis in axis order. An empty list therefore means success.
			bool bRslt = true;

			p_arrRslt.Clear();

			for (int i = p_nStartIdx ; i < p_nStartIdx + p_nPosNum ; i++)
			{
				Common.PosErrorData stError = new Common.PosErrorData();
				bool bErr = false;

				// The axis count is capped at D_MAX_AXIS_NUM, so a larger enabled-axis count
				// cannot index past the per-axis arrays.
				for (int j = 0 ; j < p_nEnableAxisNum && j < Common.D_MAX_AXIS_NUM ; j++)
				{
					Common.PositionData[] arrPos = (Common.PositionData[])p_PosInfo.arrPosData[j];
					Int64 nMaxPulse = ((Common.DeviceData)Common.g_AxisDataList[j]).nDevMaxPulse;

					// nIdx holds the 1-based point number, which is the numbering the user sees.
					stError.nIdx = i + 1;

					// A point passes on an axis when its pulse lies within 0..nDevMaxPulse
					// inclusive and nWay is 0 to 3. For example, with a maximum of 10000, a pulse
					// of 10000 passes, 10001 fails, and nWay 4 fails.
					if (arrPos[i].nPulse < 0 || nMaxPulse < arrPos[i].nPulse || arrPos[i].nWay < 0 || 4 <= arrPos[i].nWay)
					{
						stError.arrRslt.Add(false);
						bErr = true;
						bRslt = false;
					}
					else
					{
						stError.arrRslt.Add(true);
					}
				}

				if (bErr)
				{
					p_arrRslt.Add(stError);
				}
			}

			return bRslt;
		}

		/// <summary>
		/// 位置データの値の妥当性確認
		/// </summary>
		/// <returns></returns>
		public bool CheckPos(ArrayList p_arrPosData, int p_nStartIdx, ArrayList p_arrAxisNo, ArrayList p_arrRslt)
		{
			// Checks position values given in mm rather than stored pulses. Each
			// FrmPosRev.RevPosition is converted with GetMmToPulse using its axis device and must
			// lie within 0..nDevMaxPulse; nWay is not checked. p_arrPosData is indexed by axis
			// number, and p_arrAxisNo lists the axis indices to check.
			bool bRslt = true;

			p_arrRslt.Clear();

			// The point count comes from the first axis list, so p_arrPosData[0] must exist and
			// every checked axis list must be at least that long.
			for (int i = 0 ; i < ((ArrayList)p_arrPosData[0]).Count ; i++)
			{
				Common.PosErrorData stError = new Common.PosErrorData();
				bool bErr = false;

				for (int j = 0 ; j < p_arrAxisNo.Count ; j++)
				{
					int nIdx = (int)p_arrAxisNo[j];
					Int64 nMaxPulse = ((Common.DeviceData)Common.g_AxisDataList[nIdx]).nDevMaxPulse;

					// p_nStartIdx is added to give the 1-based point number: i 0 with a start of
					// 10 gives 11.
					stError.nIdx = i + p_nStartIdx + 1;

					Int64 nPulse = Common.GetMmToPulse((Common.DeviceData)Common.g_AxisDataList[nIdx], ((FrmPosRev.RevPosition)((ArrayList)p_arrPosData[nIdx])[i]).fPosition);
					if (nPulse < 0 || nMaxPulse < nPulse)
					{
						stError.arrRslt.Add(false);
						bErr = true;
						bRslt = false;
					}
					else
					{
						stError.arrRslt.Add(true);
					}
				}

				if (bErr)
				{
					p_arrRslt.Add(stError);
				}
			}

			return bRslt;
		}


		/// <summary>
		/// 位置データの照合
		/// </summary>
		/// <returns></returns>
		public bool CollationPos(int p_nStartIdx, int p_nPosNum, Common.PositionInfo p_PosInfoSrc, Common.PositionInfo p_PosInfoDes, int p_nEnableAxisNum, ArrayList p_arrRslt)
		{
			// Compares two PositionInfo copies point by point over the range and the axes in use.
			// A point differs on an axis when either nWay or nPulse differs; dPosition and
			// comments are not compared. The result layout matches CheckPos, so the same result
			// form can show it.
			bool bRslt = true;

			p_arrRslt.Clear();

			for (int i = p_nStartIdx ; i < p_nStartIdx + p_nPosNum ; i++)
			{
				Common.PosErrorData stError = new Common.PosErrorData();
				bool bErr = false;

				for (int j = 0 ; j < p_nEnableAxisNum && j < Common.D_MAX_AXIS_NUM ; j++)
				{
					Common.PositionData[] arrPosSrc = (Common.PositionData[])p_PosInfoSrc.arrPosData[j];
					Common.PositionData[] arrPosDes = (Common.PositionData[])p_PosInfoDes.arrPosData[j];

					stError.nIdx = i + 1;

					if (arrPosSrc[i].nWay != arrPosDes[i].nWay || arrPosSrc[i].nPulse != arrPosDes[i].nPulse)
					{
						stError.arrRslt.Add(false);
						bErr = true;
						bRslt = false;
					}
					else
					{
						stError.arrRslt.Add(true);
					}
				}

				if (bErr)
				{
					p_arrRslt.Add(stError);
				}
			}

			return bRslt;
		}




		/// <summary>
		/// 新規位置データフォーム表示
		/// </summary>
		public void DispNewPosDlg(int p_nStartIdx, int p_nPosNum)
		{
			//位置データ生成
			Common.g_PosInfo.arrPosData.Clear();

			// Rebuilds g_PosInfo from scratch as D_MAX_AXIS_NUM arrays of D_POS_MAX new
			// PositionData, and blanks every comment. The comment blanking sits inside the axis
			// loop, so it repeats once per axis with the same effect.
			for (int i = 0 ; i < Common.D_MAX_AXIS_NUM ; i++)
			{
				Common.PositionData[] arrPos = new Common.PositionData[Common.D_POS_MAX];

				for (int j = 0 ; j < Common.D_POS_MAX ; j++)
				{
					arrPos[j] = new Common.PositionData();
					Common.g_PosInfo.strComment[j] = "";
				}

				Common.g_PosInfo.arrPosData.Add(arrPos);
			}

			//位置フォーム
			FrmPosition frmPos = new FrmPosition(this);

			// The new MDI child is given g_PosInfo, the start index and count, and a file path
			// taken from resource 213.
			frmPos.MdiParent = this;
			frmPos.PosInfo = Common.g_PosInfo;
			frmPos.FilePath = Common.GetResourceStr(213);
			frmPos.StartIdx = p_nStartIdx;
			frmPos.PosNum = p_nPosNum;
			frmPos.Show();
		}


		/// <summary>
		/// 位置データメニュー表示切替え
		/// </summary>
		public void UpdatePosMenu(bool p_bEnable)
		{
			// The check, write and collation items for position data are always enabled or
			// disabled together.
			this.mnuCheckPos.Enabled = p_bEnable;
			this.mnuWritePos.Enabled = p_bEnable;
			this.mnuCollationPos.Enabled = p_bEnable;
		}

		/// <summary>
		/// プログラムデータメニュー表示切替え
		/// </summary>
		public void UpdatePrgMenu(bool p_bEnable)
		{
			// The same grouping applies to the program data items.
			this.mnuCheckPrg.Enabled = p_bEnable;
			this.mnuWritePrg.Enabled = p_bEnable;
			this.mnuCollationPrg.Enabled = p_bEnable;
		}



		/// <summary>
		/// プログラムフォーム取得
		/// </summary>
		public FrmProgram GetProgramFrm(out bool p_bExist)
		{
			// A new FrmProgram is built only to read its Name. If the active MDI child has that
			// name, that child is returned and p_bExist is true. Otherwise the new, not yet shown
			// form is returned and p_bExist is false.
			FrmProgram frmPrg = new FrmProgram(this);
			Form form = this.ActiveMdiChild;

			p_bExist = false;
			if (form != null && form.Name == frmPrg.Name)
			{
				frmPrg = (FrmProgram)form;
				p_bExist = true;
			}

			return frmPrg;
		}

		/// <summary>
		/// コマンド・リスト読込み
		/// </summary>
		/// <returns></returns>
		public bool ReadCommandList(string p_strFileName)
		{
			// Appends to g_CommandList without clearing it. The file holds a count line, then one
			// line per command: the command name, followed by fields for Operation1, Operation2,
			// Condition and Result, whose entries are separated by '|'.
			bool functionReturnValue = false;

			if (File.Exists(p_strFileName))
			{
				StreamReader sr = new StreamReader(p_strFileName, Encoding.GetEncoding("Shift_JIS"));

				string strLine = "";
				string[] arrStr = null;
				int nItems = 0;

				try
				{
					//データ無し
					if (sr.Peek() < 0)
					{
						//ファイルが無い、読込み不可です。
						MessageBox.Show(p_strFileName + "\r\n" + Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return functionReturnValue;
					}

					// Quotes are stripped before parsing. If the first line does not parse as a
					// number, nItems stays 0, no commands are read, and the result is still true.
					strLine = sr.ReadLine().Replace("\"", "");
					int.TryParse(strLine, out nItems);

					// Reading stops after nItems lines or when Peek no longer returns a positive
					// value.
					for (int i = 0 ; i < nItems && sr.Peek() > 0 ; i++)
					{
						Common.ProgramFormat cPrg = new Common.ProgramFormat();
						strLine = sr.ReadLine().Replace("\"", "");
						arrStr = strLine.Split(',');

						for (int j = 0 ; j < arrStr.Length ; j++)
						{
							if (j == 0)
							{
								cPrg.strCmd = arrStr[j];
							}
							else
							{
								// Spaces are removed and empty pieces are skipped, so the field "A
								// | B||C" yields A, B and C.
								arrStr[j] = arrStr[j].Replace(" ", "");
								string[] arr2 = arrStr[j].Split('|');
								for (int k = 0 ; k < arr2.Length ; k++)
								{
									if (arr2[k] != "")
									{
										// The field position is mapped to Common.PrgFileItem. A
										// position matching none of the four cases is ignored.
										switch ((Common.PrgFileItem)j)
										{
											case Common.PrgFileItem.Operation1 :
												cPrg.arrOperation1.Add(arr2[k]);
												break;
											case Common.PrgFileItem.Operation2 :
												cPrg.arrOperation2.Add(arr2[k]);
												break;
											case Common.PrgFileItem.Condition :
												cPrg.arrCondition.Add(arr2[k]);
												break;
											case Common.PrgFileItem.Result :
												cPrg.arrResult.Add(arr2[k]);
												break;
										}
									}
								}
							}
						}

						// Split always yields a first field, so every line read is added, even a
						// blank one with an empty command name.
						if (cPrg.strCmd != null)
						{
							Common.g_CommandList.Add(cPrg);
						}
					}

					// Any exception shows a message and leaves the result false; the reader is
					// closed in finally.
					functionReturnValue = true;
				}
				catch (Exception e)
				{
					MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + e.Message + "\r\nReadCommandList( string p_strFileName )", Application.ProductName);
				}
				finally
				{
					sr.Close();
				}
			}
			else
			{
				//ファイルが無い、読込み不可です。
				MessageBox.Show(p_strFileName + "\r\n" + Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
			}

			return functionReturnValue;
		}


		/// <summary>
		/// 位置データ読込み（変数）
		/// </summary>
		/// <returns></returns>
		public bool OpenPosData(out string p_strReadFile, out int p_nStartIdx, out int p_nPositionNum)
		{
			// Lets the user choose a .xad file and loads it into g_PosInfo through the other
			// overload. Cancelling returns false with an empty file name, start 0 and count 0.
			bool bRslt = false;
			string strFileName = "";

			p_strReadFile = "";
			p_nStartIdx = 0;
			p_nPositionNum = 0;

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = Common.GetResourceStr(364);				// 位置データ読込み
			dlg.Filter = Common.GetResourceStr(351);			// xadファイル
			dlg.InitialDirectory = @"";
			dlg.DefaultExt = "xad";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				strFileName = dlg.FileName;
			}
			else
			{
				return bRslt;
			}

			//位置データ読込み
			bRslt = OpenPosData(strFileName, out p_nStartIdx, out p_nPositionNum, Common.g_PosInfo);
			p_strReadFile = strFileName;

			return bRslt;
		}


		/// <summary>
		/// 位置データ読込み（引数指定）
		/// </summary>
		/// <returns></returns>
		public bool OpenPosData(string p_strReadFile, out int p_nStartIdx, out int p_nPositionNum, Common.PositionInfo p_PosInfo)
		{
			// File layout: the first line holds a kind name (the current one or one of two older
			// ones), the second line is skipped, and the third holds one device name per axis. A
			// fourth line is then skipped, and each following line is one point.
			bool bRslt = false;
			string strLine = "";
			string[] strArr = new string[256];

			p_nStartIdx = 0;
			p_nPositionNum = 0;

			if (File.Exists(p_strReadFile))
			{
				StreamReader sr = new StreamReader(p_strReadFile, Encoding.GetEncoding("Shift_JIS"));

				try
				{
					//データ無し
					if (sr.Peek() < 0)
					{
						//invalid file
						MessageBox.Show(Common.GetResourceStr(21) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return bRslt;
					}

					////種別名
					strLine = sr.ReadLine().Replace("\"", "");
					strArr = strLine.Split(',');
					// Only the first comma field of the first line is compared with the three
					// accepted kind names.
					if (strArr[0] != Common.D_KIND_NAME && strArr[0] != Common.D_OLD_KIND_NAME1 && strArr[0] != Common.D_OLD_KIND_NAME2)
					{
						//invalid file
						MessageBox.Show(Common.GetResourceStr(21) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return bRslt;
					}


					////デバイス名
					strLine = sr.ReadLine().Replace("\"", "");
					//新規行
					strLine = sr.ReadLine().Replace("\"", "");

					strArr = strLine.Split(',');
					// Four device names are checked. A line with fewer fields throws here, and the
					// exception is caught below. IsExistDevice accepts an empty name, so unused
					// axes can be blank.
					if (!IsExistDevice(strArr[0]) || !IsExistDevice(strArr[1]) || !IsExistDevice(strArr[2]) || !IsExistDevice(strArr[3]))
					{
						//ファイルが無い、読込み不可です。
						MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return bRslt;
					}

					FrmPosition frmPos = new FrmPosition(this);
					// When a position form is already open and the file's devices differ from the
					// current settings, the user chooses between the current settings, the file's
					// devices or a parameter file. Otherwise the file's devices are applied.
					bool bExist = IsExistForm(frmPos.Name);
					bool bCompare = false;
					Common.DeviceSetMethod nSetMethod = Common.DeviceSetMethod.NowSetting;

					//すでに表示しており、ファイルと設定が異なる場合
					if (bExist && !CompareDeviceData(strArr))
					{
						bCompare = true;
					}


					if (bCompare)
					{
						FrmAxisSettingSel frmSel = new FrmAxisSettingSel();

						frmSel.ShowDialog();

						// If neither NowSetting nor FileSetting is chosen in the dialog, the
						// ReadParam method is used.
						if (frmSel.NowSetting)
						{
							nSetMethod = Common.DeviceSetMethod.NowSetting;
						}
						else if (frmSel.FileSetting)
						{
							nSetMethod = Common.DeviceSetMethod.FileSetting;
						}
						else
						{
							nSetMethod = Common.DeviceSetMethod.ReadParam;
						}
					}
					else
					{
						nSetMethod = Common.DeviceSetMethod.FileSetting;
					}


					// 各軸デバイス設定
					int i;
					bool bRsltDev = true;

					switch (nSetMethod)
					{
						//現在の設定を使用
						case Common.DeviceSetMethod.NowSetting :

							bRsltDev = true;

							break;

						//ファイルの設定を使用
						case Common.DeviceSetMethod.FileSetting :

							// Every axis's device is cleared and rebuilt from the file names, so
							// the device line must have D_MAX_AXIS_NUM fields. nAxisNum counts the
							// named axes that were set up. A failing device stops the loop and the
							// load. If no axis is named, nAxisNum becomes D_MAX_AXIS_NUM.
							Common.g_SystemInfo.nAxisNum = 0;
							for (i = 0 ; i < Common.D_MAX_AXIS_NUM ; i++)
							{
								((Common.DeviceData)Common.g_AxisDataList[i]).Clear();
								((Common.DeviceData)Common.g_AxisDataList[i]).strDeviceName = strArr[i];

								if (strArr[i].Length > 0)
								{
									if (SetDeviceData(((Common.DeviceData)Common.g_AxisDataList[i]).strDeviceName, (Common.DeviceData)Common.g_AxisDataList[i]))
									{
										Common.g_SystemInfo.nAxisNum++;
									}
									else
									{
										bRsltDev = false;
										break;
									}
								}
							}

							if (Common.g_SystemInfo.nAxisNum == 0)
							{
								Common.g_SystemInfo.nAxisNum = Common.D_MAX_AXIS_NUM;
							}

							break;

						case Common.DeviceSetMethod.ReadParam :

							FrmParameter frmPara = new FrmParameter(this);
							Common.Parameter cPara = new Common.Parameter();

							// The parameter file sets the devices in g_AxisDataList and writes
							// nAxisNum directly.
							if (frmPara.ReadParamFile(cPara))
							{
								if (!frmPara.SetParamToDeviceData(cPara, Common.g_AxisDataList, out Common.g_SystemInfo.nAxisNum))
								{
									bRsltDev = false;
								}
							}
							else
							{
								bRsltDev = false;
							}

							break;
					}

					if (bRsltDev)
					{
						//新規行
						strLine = sr.ReadLine().Replace("\"", "");

						//位置情報
						int nCnt = 0;
						int nIdxStart = 0;

						//MAX1行づつ
						for (nCnt = 0 ; nCnt < Common.D_POS_MAX && sr.Peek() > 0 ; nCnt++)
						{
							strLine = sr.ReadLine().Replace("\"", "");
							strArr = strLine.Split(',');

							int.TryParse(strArr[0], out nIdxStart);
							nIdxStart = nIdxStart - 1;

							if (0 <= nIdxStart && nIdxStart < Common.D_POS_MAX)
							{
								// Field 0 is the point number. Each axis i takes six fields, with
								// nWay at 3+6i and nPulse at 4+6i, and four more fields follow,
								// the last being the comment. For example, with 4 axes a line
								// needs 29 fields, and axis 1 reads nWay from field 9 and nPulse
								// from field 10.
								if (strArr.Length >= 6 * Common.D_MAX_AXIS_NUM + 5)
								{
									for (i = 0 ; i < Common.D_MAX_AXIS_NUM ; i++)
									{
										Common.PositionData[] arrPos = (Common.PositionData[])p_PosInfo.arrPosData[i];
										int.TryParse(strArr[3 + 6 * i], out arrPos[nIdxStart].nWay);
										Int64.TryParse(strArr[4 + 6 * i], out arrPos[nIdxStart].nPulse);
										// dPosition is derived from the pulse using the axis
										// device just set up, which is why the device step must
										// come before the points are read.
										arrPos[nIdxStart].dPosition = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[i], arrPos[nIdxStart].nPulse);
									}
								}
								else
								{
									//invalid file
									MessageBox.Show(Common.GetResourceStr(21) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
									sr.Close();
									return bRslt;
								}

								// A short line aborts the whole load, but points already read stay
								// in p_PosInfo.
								p_PosInfo.strComment[nIdxStart] = strArr[strArr.Length - 1];
							}
						}

						// The start is derived from the last point number read and the number of
						// lines. For example, lines numbered 5 to 12 leave nIdxStart at 11 and
						// nCnt at 8, giving start 4 and count 8. This matches the range read when
						// the lines are consecutive and ascending.
						p_nStartIdx = nIdxStart + 1 - nCnt;
						p_nPositionNum = nCnt;

						bRslt = true;
					}
					else
					{
						//ファイルが無い、読込み不可です。
						MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + e.Message + "\r\nOpenPosData( string p_strReadFile )", Application.ProductName);
				}
				finally
				{
					sr.Close();
				}
			}

			return bRslt;
		}




		/// <summary>
		/// 位置データ保存
		/// </summary>
		/// <returns></returns>
		public bool SavePosData(int p_nStartIdx, int p_nPositionNum, out string p_strFileName, Common.PositionInfo p_PosInfo)
		{
			// The default file name comes from resource 407. Cancelling returns false with an
			// empty file name.
			bool bRslt = false;
			p_strFileName = "";

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = Common.GetResourceStr(423);					//名前を付けて保存
			dlg.Filter = Common.GetResourceStr(351);				//xadファイル
			dlg.FileName = Common.GetResourceStr(407);				//position
			dlg.InitialDirectory = @"";
			dlg.DefaultExt = "xad";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				p_strFileName = dlg.FileName;

				bRslt = SavePosData(p_nStartIdx, p_nPositionNum, p_strFileName, p_PosInfo);
			}
			else
			{
				return bRslt;
			}

			return bRslt;
		}

		/// <summary>
		/// 位置データ保存
		/// </summary>
		/// <returns></returns>
		public bool SavePosData(int p_nStartIdx, int p_nPositionNum, string p_strFileName, Common.PositionInfo p_PosInfo)
		{
			// The data is validated first; on failure the result form is shown and the file is not
			// touched.
			bool bRslt = false;

			//位置データチェック
			ArrayList arrRslt = new ArrayList();
			if (!CheckPos(p_nStartIdx, p_nPositionNum, p_PosInfo, Common.g_SystemInfo.nAxisNum, arrRslt))
			{
				//位置データチェックフォーム
				FrmCollationRst frmRst = new FrmCollationRst();
				frmRst.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
				frmRst.ArrRslt = arrRslt;
				frmRst.CollationFlg = false;
				frmRst.ShowDialog();

				return bRslt;
			}


			// The file is overwritten, not appended to. A file that cannot be opened fails as a
			// failed write does.
			StreamWriter sw = null;

			try
			{
				sw = new StreamWriter(p_strFileName, false, Encoding.GetEncoding("Shift_JIS"));
				string strLine = "";

				////行１（種識別）
				sw.Write("\"" + Common.D_KIND_NAME + "\"\r\n");

				////行２（モード設定）
				sw.Write("\"PRG MODE\"\r\n");

				////行３（デバイス名称）
				strLine = "";
				for (int i = 0 ; i < Common.g_AxisDataList.Count ; i++)
				{
					strLine = strLine + "\"" + ((Common.DeviceData)Common.g_AxisDataList[i]).strDeviceName + "\",";
				}
				strLine = Common.DeleteLastChar(strLine);
				strLine = strLine + "\r\n";
				sw.Write(strLine);

				////行４（新規行）
				strLine = "";
				for (int i = 0 ; i < Common.g_AxisDataList.Count ; i++)
				{
					strLine = strLine + "\"NEW\",";
				}
				strLine = Common.DeleteLastChar(strLine);
				strLine = strLine + "\r\n";
				sw.Write(strLine);

				////行５以降（位置データ）
				for (int i = p_nStartIdx ; i < (p_nStartIdx + p_nPositionNum) ; i++)
				{
					strLine = "";
					strLine = strLine + (i + 1).ToString() + ",";
					// Every axis array in arrPosData is written, including axes that are not in
					// use.
					for (int j = 0 ; j < p_PosInfo.arrPosData.Count ; j++)
					{
						Common.PositionData[] arrPos = (Common.PositionData[])p_PosInfo.arrPosData[j];

						strLine = strLine + "\" " + Common.D_INIT_VEL.ToString() + "\",";
						strLine = strLine + "\" " + Common.D_INIT_ACC.ToString() + "\",";
						strLine = strLine + "\" " + arrPos[i].nWay.ToString() + "\",";
						strLine = strLine + "\" " + arrPos[i].nPulse.ToString() + "\",";
						strLine = strLine + "\" " + Common.D_INIT_PUSH_FORCE.ToString() + "\",";
						strLine = strLine + "\" " + Common.D_INIT_PUSH_POS.ToString() + "\",";
					}
					strLine = strLine + "\" " + Common.D_INIT_ITPL.ToString() + "\",";
					strLine = strLine + "\" " + Common.D_INIT_OUT.ToString() + "\",";
					strLine = strLine + "\" " + Common.D_INIT_SM.ToString() + "\",";
					strLine = strLine + "\"" + p_PosInfo.strComment[i] + "\"\r\n";
					sw.Write(strLine);
				}


				//ファイルに保存しました。
				bRslt = true;
			}
			catch
			{
				//ファイルの保存が失敗しました。
				Common.DispMessage(422);
				// Any exception, including one from opening the file, shows message 422 and
				// returns false.
				bRslt = false;
			}
			finally
			{
				if (sw != null) sw.Close();
			}

			return bRslt;
		}



		/// <summary>
		/// プログラムデータ読込み
		/// </summary>
		/// <returns></returns>
		public bool ReadPrgData(out string p_strReadFile, Common.ProgramInfo p_PrgData)
		{
			// The title is cleared before the dialog opens, so a cancel leaves it empty.
			bool bRslt = false;
			string strFileName = "";

			p_strReadFile = "";
			p_PrgData.strTitle = "";

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = Common.GetResourceStr(130);					//プログラム読込み
			dlg.Filter = Common.GetResourceStr(131);				//Programファイル
			dlg.InitialDirectory = @"";
			dlg.DefaultExt = "prg";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				strFileName = dlg.FileName;
			}
			else
			{
				return bRslt;
			}

			//プログラムデータ読込み
			bRslt = ReadPrgData(strFileName, p_PrgData);
			p_strReadFile = strFileName;

			return bRslt;
		}

		/// <summary>
		/// プログラムデータ読込み
		/// </summary>
		/// <returns></returns>
		public bool ReadPrgData(string p_strReadFile, Common.ProgramInfo p_PrgData)
		{
			// The title and command list are cleared first, so a failed read leaves them empty or
			// partly filled. File layout: a kind line, a "Program" line, a title line (only for
			// the current kind and the first older kind), a count line, then one line per command
			// with six quoted fields.
			bool bRslt = false;
			string strLine = "";
			string[] strArr = new string[256];
			int nItems = 0;

			p_PrgData.strTitle = "";
			p_PrgData.arrCmdList.Clear();

			if (File.Exists(p_strReadFile))
			{
				StreamReader sr = new StreamReader(p_strReadFile, Encoding.GetEncoding("Shift_JIS"));

				try
				{
					//データ無し
					if (sr.Peek() < 0)
					{
						//invalid file
						MessageBox.Show(Common.GetResourceStr(21) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return bRslt;
					}

					////種別名
					////"Program"
					strLine = sr.ReadLine().Replace("\"", "");
					string strTmp = sr.ReadLine().Replace("\"", "");
					//正しいデータではない場合
					if ((strLine != Common.D_KIND_NAME && strLine != Common.D_OLD_KIND_NAME1 && strLine != Common.D_OLD_KIND_NAME2) || strTmp != "Program")
					{
						//キーワードが違います。
						MessageBox.Show(Common.GetResourceStr(132) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
						sr.Close();
						return bRslt;
					}

					// Files with D_OLD_KIND_NAME2 have no title line, so the next line read is the
					// count.
					if (strLine == Common.D_KIND_NAME || strLine == Common.D_OLD_KIND_NAME1)
					{
						////プログラムタイトル
						p_PrgData.strTitle = sr.ReadLine().Replace("\"", "");
					}


					////プログラム項目数
					strLine = sr.ReadLine().Replace("\"", "");
					// If the count does not parse, it stays 0: no commands are read and the result
					// is true.
					int.TryParse(strLine, out nItems);

					////プログラムデータ
					for (int i = 0 ; i < nItems && 0 < sr.Peek() ; i++)
					{
						//プログラム読込み
						strLine = sr.ReadLine().Replace("@", "~~~");
						strLine = strLine.Replace("\",\"", "@");
						strLine = strLine.Replace("\"", "");
						strArr = strLine.Split('@');

						//プログラム行の区切り数確認
						if (strArr.Length == 6)
						{
							Common.CommandData cData = new Common.CommandData();
							// A new FrmProgram is created for each line, used only to look up the
							// command index with IsCommandExist.
							FrmProgram frmPrg = new FrmProgram(this);

							cData.strCmd = strArr[0];
							cData.nCmdIdx = frmPrg.IsCommandExist(cData.strCmd);
							cData.strOperation1 = strArr[1];
							cData.strOperation2 = strArr[2];
							cData.strCondition = strArr[3];
							cData.strResult = strArr[4];
							cData.strComment = strArr[5].Replace("~~~", "@");

							p_PrgData.arrCmdList.Add(cData);
						}
						//プログラム行の区切り数不正の場合
						else
						{
							//キーワードが違います。
							MessageBox.Show(Common.GetResourceStr(132) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
							sr.Close();
							return bRslt;
						}
					}

					bRslt = true;
				}
				catch (Exception e)
				{
					MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + e.Message + "\r\nReadPrgData( string p_strReadFile, out string p_strPrgTitle, ArrayList p_arrPrgList )", Application.ProductName);
				}
				finally
				{
					sr.Close();
				}
			}
			//当該ファイルなし
			else
			{
				//ファイルが無い、読込み不可です。
				MessageBox.Show(Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
			}

			return bRslt;
		}

		/// <summary>
		/// プログラムデータ保存
		/// </summary>
		/// <returns></returns>
		public bool SavePrgData(out string p_strFileName, Common.ProgramInfo p_PrgInfo)
		{
			// The default file name comes from resource 438. Cancelling returns false with an
			// empty file name.
			bool bRslt = false;
			p_strFileName = "";

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = Common.GetResourceStr(436);			// プログラムデータを保存
			dlg.Filter = Common.GetResourceStr(437);		// 保存用ファイル(*.prg)
			dlg.FileName = Common.GetResourceStr(438);		// program
			dlg.InitialDirectory = @"";
			dlg.DefaultExt = "prg";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				p_strFileName = dlg.FileName;

				bRslt = SavePrgData(p_strFileName, p_PrgInfo);
			}
			else
			{
				return bRslt;
			}

			return bRslt;
		}

		/// <summary>
		/// プログラムデータ保存
		/// </summary>
		/// <returns></returns>
		public bool SavePrgData(string p_strFileName, Common.ProgramInfo p_PrgInfo)
		{
			// Writes the layout ReadPrgData expects, always using the current kind name and
			// including the title line. Field text is written as it stands inside quotes. Any
			// exception returns false without a message.
			bool bRslt = false;

			StreamWriter sw = null;

			try
			{
				sw = new StreamWriter(p_strFileName, false, Encoding.GetEncoding("Shift_JIS"));
				/////プログラムデータ構造
				////キーワード：種別名
				////プログラム種別：Program
				////プログラムタイトル：TITLE
				////プログラム項目数
				////プログラムデータ
				////プログラム構造データ(,区切り)
				////("COMMAND','OPERATION1','OPERATION2','CONDITION','RESULT),(COMMENT)

				string strLine = "";

				////キーワード：種別名
				sw.Write("\"" + Common.D_KIND_NAME + "\"\r\n");

				////プログラム種別：Program
				sw.Write("\"Program\"\r\n");

				////プログラムタイトル
				sw.Write("\"" + p_PrgInfo.strTitle + "\"\r\n");

				////プログラム項目数
				sw.Write(p_PrgInfo.arrCmdList.Count.ToString() + "\r\n");

				for (int i = 0 ; i < p_PrgInfo.arrCmdList.Count ; i++)
				{
					strLine = "";
					Common.CommandData cData = (Common.CommandData)p_PrgInfo.arrCmdList[i];
					strLine = strLine + "\"" + cData.strCmd + "\",";
					strLine = strLine + "\"" + cData.strOperation1 + "\",";
					strLine = strLine + "\"" + cData.strOperation2 + "\",";
					strLine = strLine + "\"" + cData.strCondition + "\",";
					strLine = strLine + "\"" + cData.strResult + "\",";
					strLine = strLine + "\"" + cData.strComment + "\"\r\n";

					sw.Write(strLine);
				}

				bRslt = true;
			}
			catch
			{
				bRslt = false;
			}
			finally
			{
				if (sw != null) sw.Close();
			}

			return bRslt;
		}




		/// <summary>
		/// デバイス明細情報のチェック
		/// </summary>
		public bool IsExistDevice(string p_strDeviceName)
		{
			// An empty name counts as valid, so an unused axis passes. Otherwise the name is read
			// by fixed position: characters 3 to 5 must match a size in g_arrDeviceList, and
			// character 6 must match a speed of that size. Digits and spaces from character 8 then
			// give a stroke that must equal some detail's nStroke. Any exception, such as from a
			// name too short for these positions, returns false.
			bool bRslt = false;

			try
			{
				if (p_strDeviceName.Length > 0)
				{
					for (int i = 0 ; i < Common.g_arrDeviceList.Count ; i++)
					{
						Common.DeviceSize device = (Common.DeviceSize)Common.g_arrDeviceList[i];
						if (device.strSize.CompareTo(p_strDeviceName.Substring(3, 3)) == 0)
						{
							for (int j = 0 ; j < device.arrSpeedList.Count ; j++)
							{
								Common.DeviceSpeed speed = (Common.DeviceSpeed)device.arrSpeedList[j];
								if (speed.strSpeed.CompareTo(p_strDeviceName.Substring(6, 1)) == 0)
								{
									int nTmp = 0;
									int nCnt = 0;
									string strTmp = "";
									int nVal = 0;

									// Collection stops at the end of the name or at the first
									// character that is neither a digit nor a space. For example,
									// "50 A" from character 8 collects "50 ", which parses to 50.
									while (int.TryParse(p_strDeviceName.Substring(8 + nCnt, 1), out nTmp) || p_strDeviceName.Substring(8 + nCnt, 1) == " ")
									{
										strTmp = strTmp + p_strDeviceName.Substring(8 + nCnt, 1);
										nCnt++;

										if (p_strDeviceName.Length <= 8 + nCnt)
										{
											break;
										}
									}

									int.TryParse(strTmp, out nVal);

									for (int k = 0 ; k < speed.arrDetailList.Count ; k++)
									{
										Common.DeviceDetail detail = (Common.DeviceDetail)speed.arrDetailList[k];
										if (detail.nStroke == nVal)
										{
											bRslt = true;
											break;
										}
									}
								}

								// These breaks end the search at the first matching detail.
								if (bRslt)
								{
									break;
								}
							}
						}

						if (bRslt)
						{
							break;
						}
					}
				}
				else
				{
					bRslt = true;
				}
			}
			catch
			{
				bRslt = false;
			}

			return bRslt;
		}


		/// <summary>
		/// PC上デバイスとコントローラ上デバイスを比較する
		/// </summary>
		/// <param name="p_bRslt"> 比較結果　True：一致　False：不一致 </param>
		/// <param name="p_arrCtrlDevice"> コントローラ上デバイスデータ </param>
		/// <param name="p_nCtrlAxisNum"> コントローラ上有効軸数 </param>
		/// <returns></returns>
		public bool ComparePcWithCtrl(out bool p_bRslt, ArrayList p_arrCtrlDevice, out int p_nCtrlAxisNum)
		{
			// The return value reports whether the controller reads succeeded. p_bRslt reports
			// whether the axis counts match and every device compares equal; if the counts differ,
			// devices are not compared. p_arrCtrlDevice is cleared and then filled by
			// GetDeviceInfo, so the caller can adopt it.
			bool bRsltTrue = true;

			p_arrCtrlDevice.Clear();

			//有効軸数初期化
			p_nCtrlAxisNum = 1;

			//比較結果初期化
			p_bRslt = false;

			//コントローラから有効軸数を読込み
			if (GetEnableAxisNum(out p_nCtrlAxisNum))
			{
				//コントローラからデバイス情報を読込み
				if (GetDeviceInfo(p_arrCtrlDevice, p_nCtrlAxisNum))
				{
					//PCの軸数とコントローラの軸数が一致
					if (Common.g_SystemInfo.nAxisNum == p_nCtrlAxisNum)
					{
						p_bRslt = true;
						// The comparison stops at the first axis whose device differs.
						for (int i = 0 ; i < Common.g_SystemInfo.nAxisNum ; i++)
						{
							Common.DeviceData device = (Common.DeviceData)Common.g_AxisDataList[i];

							//デバイスを比較
							Common.DeviceData deviceCtrl = (Common.DeviceData)p_arrCtrlDevice[i];
							if (!device.Compare(deviceCtrl))
							{
								p_bRslt = false;
								break;
							}
						}
					}
				}
				else
				{
					bRsltTrue = false;
				}
			}
			else
			{
				bRsltTrue = false;
			}

			return bRsltTrue;
		}
	}
}
