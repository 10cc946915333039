/*
 * Main MDI window logic for startup, shutdown, and the File, Edit, View/Parameter and controller
 * menus. FrmMain_Load runs in a fixed order: splash, ini settings, device list, per-axis position
 * arrays and device data, error codes, serial port setup, command list, form display, and finally
 * the port timer. The handlers share the global state in Common: g_PosInfo holds position data,
 * g_AxisDataList holds one DeviceData per axis, and g_SystemInfo holds settings. Handlers swap or
 * refill these globals and then point FrmPosition or FrmProgram child windows at them. Printing
 * fills m_PrintInfo before calling printDocument.Print.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace XA_PA4
{
	public partial class FrmMain : Form
	{
		/// <summary>
		/// Read-only accessors that hand the designer-created menu strip and tool bars to code
		/// outside this form.
		/// </summary>
		public MenuStrip ctrlMainMenu
		{
			get
			{
				return MainMenu;
			}
		}

		public ToolStrip ctrlMainToolBar
		{
			get
			{
				return tbMainToolBar;
			}
		}

		public ToolStrip ctrlSubToolBar
		{
			get
			{
				return tbSubToolBar;
			}
		}

		//編集系メニュー・ボタンの有効/無効
		public bool PosEditButton
		{
			// Write-only: one flag sets the edit menu items and their matching tool bar buttons
			// together, so both always show the same enabled state.
			set
			{
				mnuEditCopy.Enabled = value;
				mnuEditPaste.Enabled = value;
				mnuEditInsertLine.Enabled = value;
				mnuEditLineDelete.Enabled = value;
				tb5_InsertLine.Enabled = value;
				tb6_DeleteLine.Enabled = value;
				tb7_Copy.Enabled = value;
				tb8_Paste.Enabled = value;
			}
		}

		private string m_strNowErr = "";
		/// <summary>
		/// Holds the range, data source and mode for the print job that mnuFilePrint_Click starts;
		/// one instance is reused, so each print resets its page and item counters first.
		/// </summary>
		private Common.PrintInfo m_PrintInfo = new Common.PrintInfo();
		/// <summary>
		/// Starts unsignalled; FrmMain_FormClosed sets it, and as a manual-reset event it then
		/// stays signalled.
		/// </summary>
		public System.Threading.ManualResetEvent m_evConnectCancel = new ManualResetEvent(false);

		public FrmMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			FrmSplash frmSplash = new FrmSplash();
			// The splash is modal, so none of the loading below starts until it closes.
			frmSplash.ShowDialog();

			// Read first because later steps use its values, such as the port number passed to
			// CheckPortNo.
			Common.g_SystemInfo.ReadIni();	// システム環境設定読み込み

			// Stretches the progress label so that it ends at the cancel button's right edge.
			this.lblProgress.Width = this.btnCancel.Right - this.lblProgress.Left;

			//デバイスリスト作成
			if(!this.CreateDeviceList(Common.g_arrDeviceList))
			{
				// A failed device list is only reported; loading carries on.
				string strMsg = Common.GetResourceStr(15) + "\r\n";
				strMsg += Common.GetResourceStr(16);

				MessageBox.Show(strMsg, Application.ProductName);
			}

			//iniファイルから読み出し
			Common.g_PosInfo.arrPosData.Clear();

			// Cleared and rebuilt so that the list index equals the axis number, 0 to
			// D_MAX_AXIS_NUM-1; FrmMain_FormClosed reads the list back by the same index.
			Common.g_AxisDataList.Clear();
			for(int nAxisNo=0; nAxisNo<Common.D_MAX_AXIS_NUM; nAxisNo++)
			{
				// Each axis gets D_POS_MAX new PositionData objects, so arrPosData ends with one
				// array per axis.
				Common.PositionData[] posData = new Common.PositionData[Common.D_POS_MAX];
				for(int nPosNo=0; nPosNo<Common.D_POS_MAX; nPosNo++)
				{
					posData[nPosNo] = new Common.PositionData();
				}
				Common.g_PosInfo.arrPosData.Add(posData);

				Common.DeviceData deviceData = new Common.DeviceData(nAxisNo);
				deviceData.ReadIni();
				// ConvertIniData adjusts the values read from the ini before the axis is added to
				// the global list.
				ConvertIniData(deviceData);

				Common.g_AxisDataList.Add(deviceData);
			}

			//エラーコードリスト作成
			if(!this.GetErrList(Common.g_ErrorList))
			{
				string strMsg = Common.GetResourceStr(30) + "\r\n";
				strMsg += Common.GetResourceStr(31);

				MessageBox.Show(strMsg, Application.ProductName);
			}

			//ポート番号チェック
			Common.g_SystemInfo.nPort = CheckPortNo(Common.g_SystemInfo.nPort);

			//PC I/F初期化
			Common.g_Comm.Init(("COM" + Common.g_SystemInfo.nPort.ToString()),	//ポート
				Common.D_COMM_SPEED, Common.D_COMM_PARITY,						//速度,パリティ
				Common.D_COMM_DATA_BITS, Common.D_COMM_STOP_BITS,				//データビット,ストップビット
				"\r\n", Common.D_COMM_TIME_OUT, Common.D_COMM_BUFF_SIZE);		//終了コード、タイムアウト、バッファサイズ

			//コマンド定義のCSVファイル読み出し
			this.ReadCommandList(Application.StartupPath + "\\" + Common.D_COMMAND_LIST_FILE);

			// Runs after the port and command list are set up; g_Comm then keeps a reference back
			// to this form.
			Common.InitFormDisp(this);
			Common.g_Comm.frmMain = this;

			// The port timer is enabled last, once every global it may touch has been built.
			this.TimerPort.Enabled = true;
		}

		private void FrmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The cancel event is signalled before anything is saved.
			m_evConnectCancel.Set();
			m_bMainExit = true;
			Common.g_SystemInfo.WriteIni();

			//Axisデータ保存
			for(int i=0; i<Common.D_MAX_AXIS_NUM; i++)
			{
				// Walks the axis list by index, the same layout FrmMain_Load builds, and saves
				// each device's settings.
				Common.DeviceData deviceData = (Common.DeviceData)Common.g_AxisDataList[i];
				deviceData.WriteIni();
			}
		}

		#region [ファイルメニュー]
		//新規座標点データ作成
		private void mnuNewPos_Click(System.Object sender, System.EventArgs e)
		{
			// Set to true by every path that should end the outer range-dialog loop; it stays
			// false when the file-type dialog is cancelled, which reopens the range dialog.
			bool bFlg=false;

			bool bChild;
			// Unsaved edits are checked only when bChild is true.
			FrmPosition frmPos = GetPositionFrm(out bChild);
			if (bChild && frmPos.DataEdit)
			{
				// Yes saves before continuing, No discards by clearing DataEdit, and Cancel leaves
				// everything as it was.
				DialogResult dr = Common.DispMessage(394, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes)
				{
					//編集中データを保存する
					string strPath = frmPos.FilePath;
					bool bRslt = false;
					// A file that already exists is saved in place; otherwise the out overload
					// supplies a new path.
					if(System.IO.File.Exists(strPath))
					{
						bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, strPath, Common.g_PosInfo);
					}
					else
					{
						bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, out strPath, Common.g_PosInfo);
					}
					if (!bRslt)			//保存キャンセル/エラーの場合処理中止
					{
						return;
					}
					frmPos.DataEdit = false;
				}
				else if (dr == DialogResult.No)
				{
					frmPos.DataEdit = false;
				}
				else if (dr == DialogResult.Cancel)
				{
					return;
				}
			}

			//表示中の座標点データウィンドゥを閉じる
			frmPos.Close();

			//データ範囲選択ダイアログ表示
			FrmSelectPosNo1 frm1 = new FrmSelectPosNo1();

			// The outer loop reshows the range dialog, and the inner loop reshows the file-type
			// dialog after Retry or a rejected parameter file.
			while(!bFlg)
			{
				if(frm1.ShowDialog() != DialogResult.OK)
				{
					bFlg = true;
					break;
				}

				int nStart=0, nNum=0;
				// Example: a range of 5 to 10 gives nStart 4 and nNum 6; All Data gives 0 and
				// D_POS_MAX.
				if(frm1.rdoAllData.Checked)
				{
					nStart = 0;
					nNum = Common.D_POS_MAX;
				}
				else
				{
					nStart = (int)(frm1.numStart.Value - 1);
					nNum = (int)(frm1.numEnd.Value - frm1.numStart.Value + 1);
				}

				// Created once outside the inner loop, so repeated passes reuse the same dialog.
				FrmDeviceFileSel frmFileSel = new FrmDeviceFileSel();

				while(true)
				{
					//オフライン作成：パラメタファイルを使用する/群デバイスファイルを選択する
					if(frm1.Offline)
					{
						// Cancelling breaks only the inner loop with bFlg still false, so the
						// range dialog appears again.
						if(frmFileSel.ShowDialog() != DialogResult.OK)
						{
							break;
						}
						if(frmFileSel.DefaultFile)		//群デバイスファイル使用
						{
							//デバイスファイル選択ダイアログ
							FrmDeviceSelect frmDevice = new FrmDeviceSelect();

							// Passes the live global list itself as the initial axes, not a copy.
							frmDevice.ArrInitAxis = Common.g_AxisDataList;
							frmDevice.InitAxisNum = Common.g_SystemInfo.nAxisNum;
							frmDevice.DispBtnBack = true;

							DialogResult dr = frmDevice.ShowDialog();
							//OK
							if(dr == DialogResult.OK)
							{
								ArrayList arrAxis = new ArrayList();
								ArrayList arrDefParam = new ArrayList();

								frmDevice.GetDeviceData(arrAxis);
								//Axisチェック
								if(arrAxis.Count != Common.g_SystemInfo.nAxisNum)
								{
									DialogResult drAxisChk = MessageBox.Show(Common.GetResourceStr(1151) + "\r\n" + Common.GetResourceStr(1152), Application.ProductName,
										MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									//群デバイスファイルが無効
									if(drAxisChk == DialogResult.No)
									{
										// The count is captured first because RemoveAt shrinks
										// arrAxis.Count on every pass.
										int nCount = arrAxis.Count;
										if(Common.g_SystemInfo.nAxisNum < arrAxis.Count)
										{
											for(int i=0; i<(nCount-Common.g_SystemInfo.nAxisNum); i++)
											{
												arrAxis.RemoveAt(arrAxis.Count-1);
											}
										}
										else
										{
											for(int i=0; i<(Common.g_SystemInfo.nAxisNum-nCount); i++)
											{
												arrAxis.Add(new Common.DeviceData());
											}
										}
									}
								}

								//パラメタ変換表取得
								FrmParameter frmParam = new FrmParameter(this);
								if(frmParam.GetDefaultParam(arrDefParam))
								{
									//デバイスファイルから読み出した値でAxisリストを補填
									bool[] arrInput = new bool[arrAxis.Count];
									int nInputCount = 0;
									// Runs over every axis slot; slots beyond the loaded axes are
									// reset to default DeviceData in the global list.
									for(int i=0; i<Common.D_MAX_AXIS_NUM; i++)
									{
										if(i < arrAxis.Count)
										{
											arrInput[i] = false;
											Common.DeviceData deviceData = (Common.DeviceData)arrAxis[i];
											//パラメタ変換表と比較
											for(int j=0; j<arrDefParam.Count; j++)
											{
												Common.Parameter param = (Common.Parameter)arrDefParam[j];
												// Only the first detail of each parameter is
												// compared, and a match needs equal size, speed and
												// stroke.
												if(param.arrDetail.Count > 0)
												{
													Common.DetailParam detailParam = new Common.DetailParam();
													// The comparison uses a new DetailParam filled by
													// Copy, not the table entry itself.
													detailParam.Copy((Common.DetailParam)param.arrDetail[0]);

													if( (detailParam.nActuatorSize==deviceData.nDevSize) &&
														(detailParam.nActuatorSpeed==deviceData.nDevSpeed) &&
														(detailParam.nActuatorStroke==deviceData.nDevStroke))
													{
														// Builds the model name from the first 7 characters
														// of strAxisActuator. Example: "ABCD123" with
														// nWithPG 1 and nWideSlider 1 gives "XA-ABCD-123EW";
														// with nWithPG 0 and no wide slider it gives
														// "XA-ABCD-123_".
														string strModelName = "XA-";
														strModelName += detailParam.strAxisActuator.Substring(0,4) + "-"
																		+ detailParam.strAxisActuator.Substring(4,3);
														if(deviceData.nWithPG==1)
														{
															strModelName += "E";
														}
														else
														{
															strModelName += "_";
														}
														if(deviceData.nWideSlider==1)
														{
															strModelName += "W";
														}


														deviceData.strDeviceName = strModelName;	//モデル名
														deviceData.nDevLead = (int)detailParam.nAxisLead;			//リード幅
														deviceData.nDevPPR = (int)detailParam.nAxisPulse;				//回転あたりのパルス数
														deviceData.nDevMaxPulse = detailParam.nAxisStroke;			//最大ストロークパルス数
														SetMaxStrokeCt(deviceData);									//最大ストロークmm数

														// The matched device replaces the global entry at
														// the same index, and the break makes the first
														// matching parameter win.
														Common.g_AxisDataList[i] = deviceData;

														nInputCount++;
														arrInput[i] = true;
														break;
													}
												}
											}
										}
										else		//無い分はデフォルトを作成
										{
											Common.g_AxisDataList[i] = new Common.DeviceData(i);
										}
									}
									//Axisリストを補填できたかどうか
									bool bEnableAxisData = true;
									string strFalseAxisNum = "";
									for(int i=0; i<arrInput.Length; i++)
									{
										if(!arrInput[i])
										{
											strFalseAxisNum += (i+1).ToString() + Common.GetResourceStr(593) + ",";
											bEnableAxisData = false;
										}
									}
									if(bEnableAxisData)
									{
										// Reached only when every loaded axis matched, so
										// nInputCount equals the number of loaded axes.
										Common.g_SystemInfo.nAxisNum = nInputCount;
										DispNewPosDlg(nStart, nNum);
										bFlg = true;
										break;
									}
									else
									{
										// Entries already written to g_AxisDataList stay in place
										// on this path as well.
										MessageBox.Show(strFalseAxisNum.Substring(0, strFalseAxisNum.Length-1) + " : " + Common.GetResourceStr(3209), Application.ProductName);
										bFlg = true;
										break;
									}
								}
								bFlg = true;
								break;
							}
							else if(dr == DialogResult.Retry)
							{
								// Retry goes back to the file-type dialog instead of ending.
								continue;
							}
							else
							{
								bFlg = true;
								break;
							}
						}

						//以下、パラメタファイル使用
						FrmParameter frmParam1 = new FrmParameter(this);
						Common.Parameter param1 = new Common.Parameter();
						if(frmParam1.ReadParamFile(param1))
						{
							// The out argument writes the axis count straight into g_SystemInfo;
							// on failure the file-type dialog is shown again.
							if(!frmParam1.SetParamToDeviceData(param1, Common.g_AxisDataList, out Common.g_SystemInfo.nAxisNum))
							{
								continue;
							}
							DispNewPosDlg(nStart, nNum);
							bFlg = true;
							break;
						}

						bFlg = true;
						break;
					}
					//オンライン作成
					else
					{
						ArrayList arrDeviceData = new ArrayList();
						int nAxisNum = 0;
						// The && means the axis count is queried only when CTKidoutyu succeeds.
						if(CTKidoutyu() && GetEnableAxisNum(out nAxisNum))
						{
							Common.g_SystemInfo.nAxisNum = nAxisNum;
							if(GetDeviceInfo(arrDeviceData, Common.g_SystemInfo.nAxisNum))
							{
								// The global list is replaced with a shallow clone of the devices
								// read from the controller.
								Common.g_AxisDataList = (ArrayList)arrDeviceData.Clone();
								DispNewPosDlg(nStart, nNum);
							}
						}
						bFlg = true;
						break;
					}
				}
			}
		}

		//新規プログラム作成
		private void mnuNewPrg_Click(object sender, System.EventArgs e)
		{
			// Chooses between asking for a program number and opening an unnumbered program
			// window.
			if(Common.D_SHOW_PRG_SEL_DLG)
			{
				FrmPrgNoSel frmPrgSel = new FrmPrgNoSel();
				frmPrgSel.NewData = true;
				frmPrgSel.InitIdx = 0;

				if(frmPrgSel.ShowDialog() == DialogResult.OK)
				{
					int nPrgNo = 0;

					FrmProgram frmProg = new FrmProgram(this);
					frmProg.MdiParent = this;
					frmProg.DlgTitle = frmPrgSel.lblPrgNo.Text;
					// If the label text isn't a number, TryParse leaves nPrgNo at 0.
					int.TryParse(frmPrgSel.lblPrgNo.Text, out nPrgNo);
					frmProg.PrgNo = nPrgNo;

					frmProg.Show();
				}
			}
			else
			{
				int nPrgNo = 0;

				FrmProgram frmProg = new FrmProgram(this);
				frmProg.MdiParent = this;
				// Without the dialog, the new program always gets number 0 and a generic title.
				frmProg.DlgTitle = " " + Common.GetResourceStr(213);	//プログラムデータ
				frmProg.PrgNo = nPrgNo;
				frmProg.Show();
			}
		}


		//座標点データファイルを開く
		private void mnuOpenPos_Click(object sender, System.EventArgs e)
		{
			bool bChild;
			FrmPosition frmPos = GetPositionFrm(out bChild);
			// Uses the same save prompt as mnuNewPos_Click, except that No does not clear DataEdit
			// here.
			if (bChild && frmPos.DataEdit)
			{
				DialogResult dr = Common.DispMessage(394, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes)
				{
					//編集中データを保存する
					string strPath = frmPos.FilePath;
					bool bRslt = false;
					if(System.IO.File.Exists(strPath))
					{
						bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, strPath, Common.g_PosInfo);
					}
					else
					{
						bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, out strPath, Common.g_PosInfo);
					}
					if (!bRslt)			//保存キャンセル/エラーの場合処理中止
					{
						return;
					}
				}
				else if (dr == DialogResult.Cancel)
				{
					return;
				}
			}

			string	strPathOpen	= "";
			int		nStartPos	= 0;
			int		nPosNum		= 0;

			// Continues only if the user opened a file, giving its path, start index and position
			// count.
			if (OpenPosData(out strPathOpen, out nStartPos, out nPosNum))
			{
				frmPos.MdiParent = this;

				frmPos.PosInfo		= Common.g_PosInfo;
				frmPos.FilePath		= strPathOpen;
				frmPos.StartIdx		= nStartPos;
				frmPos.PosNum		= nPosNum;
				frmPos.ConnectCtrl	= false;

				// An already open child is refreshed in place; otherwise the form is shown as a
				// new child.
				if (bChild)
				{
					frmPos.ChangeInputData();
					frmPos.DispPositionData();
				}
				else
				{
					frmPos.Show();
				}
			}
		}

		//プログラムデータを開く
		private void mnuOpenPrg_Click(object sender, System.EventArgs e)
		{
			string	strPath	= "";
			Common.ProgramInfo prgInfo = new Common.ProgramInfo();

			if (ReadPrgData(out strPath, prgInfo))
			{
				FrmProgram frmProg = new FrmProgram(this);
				frmProg.MdiParent = this;

				frmProg.FilePath = strPath;
				// The window gets a Clone of the loaded program, not prgInfo itself.
				frmProg.ProgramData = prgInfo.Clone();

				frmProg.Show();
			}
		}

		//Closeメニュー
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			if(ActiveMdiChild == null)
			{
				return;
			}

			bool bChild;
			// Dispatches on the child's Name string; any other kind of child window is ignored.
			if(ActiveMdiChild.Name == "FrmPosition")
			{
				FrmPosition frmPos = this.GetPositionFrm(out bChild);
				frmPos.Close();
			}
			else if(ActiveMdiChild.Name == "FrmProgram")
			{
				FrmProgram frmPrg = this.GetProgramFrm(out bChild);
				frmPrg.Close();
			}
		}

		//"上書き保存"メニュー
		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
			string	strPath = "";
			bool	bChild=false, bRslt=false;
			DialogResult drMsg;

			if(ActiveMdiChild == null)
			{
				return;
			}

			if(ActiveMdiChild.Name == "FrmPosition")
			{
				FrmPosition frmPos = this.GetPositionFrm(out bChild);
				strPath = frmPos.FilePath;
				// The path is asked for only when the stored file no longer exists, and FilePath
				// changes only on that branch.
				if(System.IO.File.Exists(strPath))
				{
					bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, strPath, Common.g_PosInfo);
				}
				else
				{
					bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, out strPath, Common.g_PosInfo);
					frmPos.FilePath = strPath;
				}
				// On success the edit flag is cleared and the window returns to its normal style.
				if(bRslt)
				{
					frmPos.DataEdit = false;
					frmPos.ChangeToNormalStyle();
				}
			}
			else if(ActiveMdiChild.Name == "FrmProgram")
			{
				FrmProgram frmPrg = this.GetProgramFrm(out bChild);
				// A program that fails CheckProgram is still saved if the user picks OK.
				if(!frmPrg.CheckProgram())
				{
					//プログラムにエラーがあります
					Common.DispMessage(134);
					//このまま保存しますか
					drMsg = MessageBox.Show(Common.GetResourceStr(441), Application.ProductName, MessageBoxButtons.OKCancel);
					if(drMsg == DialogResult.Cancel)
					{
						return;
					}
				}
				if(System.IO.File.Exists(frmPrg.FilePath))
				{
					strPath = frmPrg.FilePath;
					bRslt = SavePrgData(frmPrg.FilePath, frmPrg.ProgramData);
				}
				else
				{
					bRslt = SavePrgData(out strPath, frmPrg.ProgramData);
				}
				// An empty strPath skips both the path update and the error message.
				if(strPath != "")
				{
					if(bRslt)
					{
						frmPrg.FilePath = strPath;
						frmPrg.DataEdit = false;
					}
					else
					{
						Common.DispMessage(422);
					}
				}
			}
		}

		//"名前を変えて保存"メニュー
		private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			string	strPath = "";
			bool	bChild=false, bRslt=false;
			DialogResult drMsg;

			if(ActiveMdiChild == null)
			{
				return;
			}

			if(ActiveMdiChild.Name == "FrmPosition")
			{
				FrmPosition frmPos = this.GetPositionFrm(out bChild);

				// Always uses the out overload, so the user is always asked for a path.
				bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, out strPath, Common.g_PosInfo);
				if(bRslt)
				{
					frmPos.FilePath = strPath;
					frmPos.DataEdit = false;
					frmPos.ChangeToNormalStyle();
				}
			}
			else if(ActiveMdiChild.Name == "FrmProgram")
			{
				FrmProgram frmPrg = this.GetProgramFrm(out bChild);
				if(!frmPrg.CheckProgram())
				{
					//プログラムにエラーがあります
					Common.DispMessage(134);
					//このまま保存しますか
					drMsg = MessageBox.Show(Common.GetResourceStr(441), Application.ProductName, MessageBoxButtons.OKCancel);
					if(drMsg == DialogResult.Cancel)
					{
						return;
					}
				}
				bRslt = SavePrgData(out strPath, frmPrg.ProgramData);
				// Unlike mnuFileSave_Click, FilePath is updated here even when the save fails.
				if(strPath != "")
				{
					frmPrg.FilePath = strPath;
					if(bRslt)
					{
						frmPrg.DataEdit = false;
					}
					else
					{
						Common.DispMessage(422);
					}
				}
			}
		}

		//ページ設定
		private void mnuFilePageSetup_Click(object sender, System.EventArgs e)
		{
			// Shows the same printDialog that the print command uses.
			printDialog.ShowDialog();
		}

		//印刷メニュー
		private void mnuFilePrint_Click(object sender, System.EventArgs e)
		{
			if(ActiveMdiChild == null)
			{
				return;
			}

			//座標点データウィンドゥがアクティブな場合
			if(ActiveMdiChild.Name == "FrmPosition")
			{
				FrmPosition frmPos = (FrmPosition)ActiveMdiChild;

				FrmSelectPosNo2 frmPosNo = new FrmSelectPosNo2();
				// The number boxes are 1-based. Example: StartIdx 0 with PosNum 100 preselects 1
				// to 100.
				frmPosNo.numStart.Value = frmPos.StartIdx + 1;
				frmPosNo.numEnd.Value = frmPos.StartIdx + frmPos.PosNum;
				if(frmPosNo.ShowDialog() == DialogResult.OK)
				{
					int nStartPos=0, nEndPos=0;
					if(frmPosNo.rdoAllData.Checked)
					{
						nStartPos = 0;
						// nEndPos is an inclusive, 0-based index, so All Data ends at D_POS_MAX-1.
						nEndPos = Common.D_POS_MAX-1;
					}
					else
					{
						nStartPos = (int)(frmPosNo.numStart.Value - 1);
						nEndPos = (int)(frmPosNo.numEnd.Value - 1);
					}

					m_PrintInfo.nStartPos = nStartPos;
					m_PrintInfo.nEndPos = nEndPos;
					// The print info refers to the global position and axis data, not copies.
					m_PrintInfo.PosInfo = Common.g_PosInfo;
					m_PrintInfo.arrDeviceData = Common.g_AxisDataList;
					m_PrintInfo.strFile = "";
					m_PrintInfo.PrintMode = Common.PrintMode.Position;

					// The extended dialog is on only for this ShowDialog call; it is switched back
					// after the try, so an exception doesn't leave it on.
					this.printDialog.UseEXDialog = true;

					try
					{
						if(this.printDialog.ShowDialog() == DialogResult.OK)
						{
							// The counters are reset so that every print starts at page 0 and the
							// first selected position.
							m_PrintInfo.nCurrentPage = 0;
							m_PrintInfo.nCurrentNo = m_PrintInfo.nStartPos;
							this.printDocument.Print();
						}
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message, Application.ProductName);
					}

					this.printDialog.UseEXDialog = false;
				}
			}
			//プログラムウィンドゥがアクティブな場合
			else if(ActiveMdiChild.Name == "FrmProgram")
			{
				FrmProgram frmPrg = (FrmProgram)ActiveMdiChild;
				m_PrintInfo.ProgramData = frmPrg.ProgramData;
				m_PrintInfo.PrintMode = Common.PrintMode.Program;
				m_PrintInfo.nStartPos = 0;
				// Example: 5 commands give an end index of 4; an empty list gives -1.
				m_PrintInfo.nEndPos = m_PrintInfo.ProgramData.arrCmdList.Count - 1;	//0オリジン

				this.printDialog.UseEXDialog = true;
				try
				{
					if(this.printDialog.ShowDialog() == DialogResult.OK)
					{
						m_PrintInfo.nCurrentPage = 0;
						m_PrintInfo.nCurrentNo = 0;
						this.printDocument.Print();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, Application.ProductName);
				}

				this.printDialog.UseEXDialog = false;
			}
		}

		//アプリ終了
		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region [編集メニュー]

		//コピー
		private void mnuEditCopy_Click(object sender, System.EventArgs e)
		{
			// Each edit menu handler forwards to the active child's own handler with the same
			// sender and args, and does nothing when no matching child is found.
			bool bChild=false;
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					FrmPosition frmPos = this.GetPositionFrm(out bChild);
					if(bChild)
					{
						frmPos.mnuCopy_Click(sender, e);
					}
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					FrmProgram frmPrg = this.GetProgramFrm(out bChild);
					if(bChild)
					{
						frmPrg.mnuCopy_Click(sender, e);
					}
				}
			}
		}

		//貼付
		private void mnuEditPaste_Click(object sender, System.EventArgs e)
		{
			// Works the same way as copy, forwarding to mnuPaste_Click.
			bool bChild=false;
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					FrmPosition frmPos = this.GetPositionFrm(out bChild);
					if(bChild)
					{
						frmPos.mnuPaste_Click(sender, e);
					}
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					FrmProgram frmPrg = this.GetProgramFrm(out bChild);
					if(bChild)
					{
						frmPrg.mnuPaste_Click(sender, e);
					}
				}
			}
		}

		//挿入
		private void mnuEditInsertLine_Click(object sender, System.EventArgs e)
		{
			// Works the same way as copy, forwarding to mnuInsert_Click.
			bool bChild=false;
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					FrmPosition frmPos = this.GetPositionFrm(out bChild);
					if(bChild)
					{
						frmPos.mnuInsert_Click(sender, e);
					}
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					FrmProgram frmPrg = this.GetProgramFrm(out bChild);
					if(bChild)
					{
						frmPrg.mnuInsert_Click(sender, e);
					}
				}
			}

		}

		//削除
		private void mnuEditLineDelete_Click(object sender, System.EventArgs e)
		{
			// Works the same way as copy, forwarding to mnuDelete_Click.
			bool bChild=false;
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					FrmPosition frmPos = this.GetPositionFrm(out bChild);
					if(bChild)
					{
						frmPos.mnuDelete_Click(sender, e);
					}
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					FrmProgram frmPrg = this.GetProgramFrm(out bChild);
					if(bChild)
					{
						frmPrg.mnuDelete_Click(sender, e);
					}
				}
			}
		}
		#endregion

		#region [表示・パラメタメニュー]
		//パラメタ変換
		private void mnuViewParameta_Click(object sender, System.EventArgs e)
		{
			FrmParameter frmParam = new FrmParameter(this);
			frmParam.ShowDialog();
		}

		//オプション
		private void mnuViewOption_Click(object sender, System.EventArgs e)
		{
			// The old port text and language are kept so that only real changes take effect below.
			string strTmp = Common.g_SystemInfo.nPort.ToString();
			int nLang = Common.g_SystemInfo.nLanguage;

			FrmOption frmOption = new FrmOption();
			if(frmOption.ShowDialog() == DialogResult.OK)
			{
				if(frmOption.comboPortNo.Items.Count > 0)
				{
					string strPort = frmOption.comboPortNo.Items[frmOption.comboPortNo.SelectedIndex].ToString();
					// Example: "COM3" becomes "3". The port is closed and renumbered only if it
					// differs, and it is not reopened here.
					strPort = strPort.Replace("COM", "");

					if(strPort != strTmp)
					{
						Common.g_Comm.PortClose();
						int.TryParse(strPort, out Common.g_SystemInfo.nPort);
						Common.g_Comm.PortNo = Common.g_SystemInfo.nPort;
					}
				}

				//計算方法
				if(frmOption.rdoCalcUp.Checked)
				{
					// A radio choice is stored as 1 or 0.
					Common.g_SystemInfo.nCalcMethod = 1;
				}
				else
				{
					Common.g_SystemInfo.nCalcMethod = 0;
				}

				//単位
				if(frmOption.optDispPos_mm.Checked)
				{
					Common.g_SystemInfo.nDispMmUnit = 1;
				}
				else
				{
					Common.g_SystemInfo.nDispMmUnit = 0;
				}

				bool bChild;
				// An open position window reloads its data so the new unit and calculation
				// settings show at once.
				FrmPosition frmPos = this.GetPositionFrm(out bChild);
				if(bChild)
				{
					frmPos.UpdatePosData();
				}

				//言語
				if(Common.g_OsType == 0)
				{
					if(frmOption.optLang_Japanese.Checked)
					{
						Common.g_SystemInfo.nLanguage = 0;
					}
					else
					{
						Common.g_SystemInfo.nLanguage = 1;
					}

					if(nLang != Common.g_SystemInfo.nLanguage)
					{
						string strMsg = Common.GetResourceStr(420) + "\r\n";
						strMsg += Common.GetResourceStr(421);
						MessageBox.Show(strMsg, Application.ProductName);
					}
				}
			}
		}

		//コントローラからデータ読み出し
		private void mnuReadPos_Click(object sender, System.EventArgs e)
		{
			bool bChild;
			FrmPosition frmPos = this.GetPositionFrm(out bChild);
			this.PosReadEnable(false);

			if(CTKidoutyu())
			{
				try
				{
					if(bChild)
					{
						if(frmPos.DataEdit)
						{
							DialogResult dr = Common.DispMessage(394, MessageBoxButtons.YesNoCancel);
							if (dr == DialogResult.Yes)
							{
								//編集中データを保存する
								string strPath = frmPos.FilePath;
								bool bRslt = false;
								if(System.IO.File.Exists(strPath))
								{
									bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, strPath, Common.g_PosInfo);
								}
								else
								{
									bRslt = SavePosData(frmPos.StartIdx, frmPos.PosNum, out strPath, Common.g_PosInfo);
								}
								if (!bRslt)			//保存キャンセル/エラーの場合処理中止
								{
									// The bare throw jumps to the empty catch, which skips the
									// rest silently; any exception from the calls inside is
									// swallowed the same way.
									throw (new Exception());
								}
							}
							else if (dr == DialogResult.Cancel)
							{
								throw (new Exception());
							}
						}

						bool bEnableAxisData = true;
						int nAxisNum = 1;
						ArrayList arrDiffAxisData = new ArrayList();
						//現在のデータとコントローラのデータを比較
						if(this.ComparePcWithCtrl(out bEnableAxisData ,arrDiffAxisData, out nAxisNum))
						{
							if(!bEnableAxisData)
							{
								FrmOnlineSelDevice frmOnlineSel = new FrmOnlineSelDevice();
								if(frmOnlineSel.ShowDialog() == DialogResult.OK)
								{
									if(frmOnlineSel.rdoReadControl.Checked)
									{
										Common.g_AxisDataList = (ArrayList)arrDiffAxisData.Clone();
										Common.g_SystemInfo.nAxisNum = nAxisNum;
										frmPos.UpdateDevice();
										frmPos.UpdatePosData();
									}
								}
								else
								{
									throw (new Exception());
								}

							}
						}
						else
						{
							throw (new Exception());
						}
					}
					else
					{
						int nAxisNum = 0;
						ArrayList arrDeviceData = new ArrayList();
						// With no position window open, the axis count and device data come
						// straight from the controller.
						if(this.GetEnableAxisNum(out nAxisNum))
						{
							Common.g_SystemInfo.nAxisNum = nAxisNum;
							if(GetDeviceInfo(arrDeviceData, nAxisNum))
							{
								Common.g_AxisDataList = (ArrayList)arrDeviceData.Clone();
							}
							else
							{
								throw (new Exception());
							}
						}
						else
						{
							throw (new Exception());
						}
					}


					//データ範囲選択ダイアログ表示
					FrmSelectPosNo2 frm1 = new FrmSelectPosNo2();

					if(frm1.ShowDialog() == DialogResult.OK)
					{
						int nStart=0, nNum=0;
						if(frm1.rdoAllData.Checked)
						{
							nStart = 0;
							nNum = Common.D_POS_MAX;
						}
						else
						{
							nStart = (int)(frm1.numStart.Value - 1);
							nNum = (int)(frm1.numEnd.Value - frm1.numStart.Value + 1);
						}

						// The window fields are updated only if reading into g_PosInfo succeeds.
						if(ReadPosData(nStart, nNum, Common.g_PosInfo, Common.g_AxisDataList))
						{
							// A resource string stands in for the path to mark data that came from
							// the controller.
							frmPos.FilePath = Common.GetResourceStr(374);	//ctrlから読み出し
							frmPos.ConnectCtrl = true;
							frmPos.StartIdx = nStart;
							frmPos.PosNum = nNum;

							if(bChild)
							{
								frmPos.DispPositionData();
							}
							else
							{
								frmPos.MdiParent = this;
								frmPos.PosInfo = Common.g_PosInfo;
								frmPos.Show();
							}
						}
					}
				}
				catch
				{

				}
			}

			this.PosReadEnable(true);
		}

		//コントローラ照合
		private void mnuCheckPos_Click(object sender, System.EventArgs e)
		{
			bool bChild;
			FrmPosition frmPos = this.GetPositionFrm(out bChild);
			// Menus are disabled for the whole check and re-enabled at the end, including when no
			// position window is open.
			this.DispMenu(false);

			if(bChild)
			{

				if(frmPos.IsPositionInput())	//入力データ存在チェック
				{
					//データ範囲選択ダイアログ表示
					FrmSelectPosNo3 frm1 = new FrmSelectPosNo3();

					// The range is limited to the positions the window shows. Example: StartIdx 10
					// with PosNum 20 allows 11 to 30.
					frm1.numStart.Minimum = (decimal)(frmPos.StartIdx + 1);
					frm1.numEnd.Minimum = (decimal)(frmPos.StartIdx + 1);
					frm1.numStart.Maximum = (decimal)(frmPos.StartIdx + frmPos.PosNum);
					frm1.numEnd.Maximum = (decimal)(frmPos.StartIdx + frmPos.PosNum);
					frm1.numStart.Value = (decimal)(frmPos.StartIdx + 1);
					frm1.numEnd.Value = (decimal)(frmPos.StartIdx + frmPos.PosNum);

					if(frm1.ShowDialog() == DialogResult.OK)
					{
						int nStart, nNum;
						nStart = (int)(frm1.numStart.Value - 1);
						nNum = (int)(frm1.numEnd.Value - frm1.numStart.Value + 1);

						ArrayList arrRslt = new ArrayList();
						// A false result opens the list of mismatches; true shows message 140.
						if(!CheckPos(nStart, nNum, Common.g_PosInfo, Common.g_SystemInfo.nAxisNum, arrRslt))
						{
							FrmCollationRst frmRst = new FrmCollationRst();
							frmRst.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
							frmRst.ArrRslt = arrRslt;
							frmRst.CollationFlg = false;
							frmRst.ShowDialog();
						}
						else
						{
							//一致
							Common.DispMessage(140);
						}
					}
				}
				else
				{
					// Shown when the window has no position data entered.
					string strMsg = Common.GetResourceStr(Resource.D_STR_NO_433) + "\r\n";
					strMsg += Common.GetResourceStr(Resource.D_STR_NO_434);
					MessageBox.Show(strMsg, Application.ProductName);
				}
			}

			this.DispMenu(true);
		}


		//データコンントローラへ書き込み
		private void mnuWritePos_Click(object sender, System.EventArgs e)
		{
			bool bChild;
			FrmPosition frmPos = this.GetPositionFrm(out bChild);

			if(bChild)
			{
				// Menus are disabled only while a position window exists, and writing happens only
				// if CTKidoutyu succeeds.
				this.DispMenu(false);

				if(CTKidoutyu())
				{
					//コントローラへ書き込み
					WritePosToCtrl(frmPos);
				}

				this.DispMenu(true);
			}
		}
		#endregion
	}
}
