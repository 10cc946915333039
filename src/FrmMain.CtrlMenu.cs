/*
 * Handles the main MDI window's controller menu items and toolbar buttons. It compares, reads and
 * writes position and program data against a connected controller, sets up actuator parameters
 * from the controller or from files, toggles the serial connection, and keeps the online
 * indicators in step with it on a timer. Most controller handlers share one order:
 * DispMenu(false), CTKidoutyu(), a chain of read or write calls that each return bool, then
 * DispMenu(true). Program and device writes switch the controller to IoMode.Check with ChangeMode
 * and back to IoMode.Normal afterwards. Shared state lives in Common: g_PosInfo, g_AxisDataList,
 * g_SystemInfo.nAxisNum and g_Comm.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace XA_PA4
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// フォームメニューイベント（照合1）
		/// </summary>
		private void mnuCollationPos_Click(object sender, System.EventArgs e)
		{
			// アクティベート判定
			bool bRslt = false;
			// bRslt tells whether there is a position window to work on. This handler uses frmPos
			// only when bRslt is true.
			FrmPosition frmPos = GetPositionFrm(out bRslt);

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(false);

			// コントローラへポート開く
			if(CTKidoutyu() == true )
			{
				// Collation runs only when CTKidoutyu succeeded and a position window exists.
				// Otherwise the method just restores the menu.
				if(bRslt == true )
				{
					// データ入力があったら
					if(frmPos.IsPositionInput() == true )
					{
						// 番号指定
						FrmSelectPosNo3 frmSelNo = new FrmSelectPosNo3();
						// The dialog is limited to the window's own range. With StartIdx 10 and
						// PosNum 20, both spinners run from 11 to 30 and default to 11 and 30.
						// Value is assigned after the limits because NumericUpDown rejects a Value
						// outside Minimum..Maximum.
						frmSelNo.numStart.Minimum = frmPos.StartIdx + 1;
						frmSelNo.numEnd.Minimum = frmPos.StartIdx + 1;
						frmSelNo.numStart.Maximum = frmPos.StartIdx + frmPos.PosNum;
						frmSelNo.numEnd.Maximum = frmPos.StartIdx + frmPos.PosNum;
						frmSelNo.numStart.Value = frmPos.StartIdx + 1;
						frmSelNo.numEnd.Value = frmPos.StartIdx + frmPos.PosNum;
						// Cancelling the number dialog ends the collation without reading the
						// controller.
						if( DialogResult.OK == frmSelNo.ShowDialog() )
						{
							// コントローラからポジションデータ読み取り
							Common.PositionInfo CtPositionInfo = new Common.PositionInfo();
							// nStart becomes zero-based and nNum becomes a count, not an end
							// index. Selecting 3 to 7 gives nStart 2 and nNum 5.
							int nStart = (int)(frmSelNo.numStart.Value) - 1;
							int nNum = (int)(frmSelNo.numEnd.Value - frmSelNo.numStart.Value) + 1;
							// arrRelt collects the errors CheckPos reports for the data in the
							// window. It is shown only when the check fails.
							ArrayList arrRelt = new ArrayList();
							string strMsg2;

							// データチェック
							if( CheckPos(nStart, nNum, Common.g_PosInfo, Common.g_SystemInfo.nAxisNum, arrRelt) == true )
							{
								// データＯＫ時
								for ( int i = 0; i < Common.D_MAX_AXIS_NUM; i++ )
								{
									// CtPositionInfo gets one array of D_POS_MAX entries for every
									// possible axis (D_MAX_AXIS_NUM, not only the enabled ones).
									// Every slot holds its own new PositionData, so none is null
									// and no two slots share an object.
									Common.PositionData[] arrTmpPos = new Common.PositionData [Common.D_POS_MAX];
									for ( int j = 0; j < Common.D_POS_MAX ; j++ )
									{
										arrTmpPos[j] = new Common.PositionData();
									}
									CtPositionInfo.arrPosData.Add( arrTmpPos );
								}

								// Reads positions nStart through nStart+nNum-1 into
								// CtPositionInfo. When this returns false, nothing further happens
								// here.
								if(ReadPosData(nStart,nNum,CtPositionInfo,Common.g_AxisDataList)==true)
								{ 
									// arrRslt receives the mismatches CollationPos finds between
									// the window's data and the controller's data.
									ArrayList arrRslt = new ArrayList();

									// データ照合
									if( CollationPos(nStart, nNum, Common.g_PosInfo, CtPositionInfo, 
										Common.g_SystemInfo.nAxisNum, arrRslt) == false )
									{
										// 照合エラーの時
										FrmCollationRst CollationDlg = new FrmCollationRst();
										// CollationFlg true marks this as a comparison result. The
										// data-check branch below uses the same dialog with false.
										CollationDlg.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
										CollationDlg.ArrRslt = arrRslt;
										CollationDlg.CollationFlg = true;
										CollationDlg.ShowDialog();
									}
									else
									{
										// ダイアログの表示
										strMsg2 = Common.GetResourceStr(354) + "\r\n\r\n" +  Common.GetResourceStr(826);
										// All selected positions match, so only a confirmation
										// message built from two resource strings is shown.
										MessageBox.Show(strMsg2,Application.ProductName );
									}
								}
							}
							else
							{
								// データエラーの時
								FrmCollationRst RsltDlg = new FrmCollationRst();
								// When CheckPos fails, the controller is never read. The check
								// errors are shown with CollationFlg false.
								RsltDlg.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
								RsltDlg.ArrRslt = arrRelt;
								RsltDlg.CollationFlg = false;
								RsltDlg.ShowDialog();
							}
						}
					}
					else
					{
						// データ読込
						string strMsg1;
						// No position data has been entered in the window, so collation is skipped
						// with a message.
						strMsg1 = Common.GetResourceStr(Resource.D_STR_NO_433) + "\r\n" + Common.GetResourceStr(Resource.D_STR_NO_434);
						MessageBox.Show(strMsg1, Application.ProductName );
					}
				}
			}

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);

		}

		/// <summary>
		/// フォームメニューイベント（プログラム読み取り）
		/// </summary>
		private void mnuReadPrg_Click(object sender, System.EventArgs e)
		{
			// Both lists are indexed by program number minus one, as the lookups below show.
			// Program 1 is at index 0.
			ArrayList arrStepNo = new ArrayList();
			ArrayList arrPrgTitle = new ArrayList();

			// Filled by whichever read call is chosen below, then cloned into the new program
			// window.
			Common.ProgramInfo arrPrgData = new Common.ProgramInfo();

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(false);

			// コントローラへポート開く
			if(CTKidoutyu() == true &&
				ReadPrgStepNum(arrStepNo) == true && ReadPrgTitle(arrPrgTitle) == true)
			{
				// プログラム番号選択画面を表示
				FrmPrgNoSel Dlg = new FrmPrgNoSel();
				// InitIdx 0 starts the selection at the first program, because no program window
				// is involved here.
				Dlg.Title = Common.GetResourceStr(3212);
				Dlg.PrgStepNum = arrStepNo;
				Dlg.PrgTitle = arrPrgTitle;
				Dlg.InitIdx = 0;
				if(Dlg.ShowDialog() == DialogResult.OK)
				{
					int nPrgNo = 0;
					// The program number is parsed from the label text the dialog leaves behind.
					// It is 1-based.
					int.TryParse(Dlg.lblPrgNo.Text, out nPrgNo);
					bool flgRslt = false;

					// The step count decides the read method. 99 steps uses ReadPrgDataFromCtrl,
					// while 100 or more uses BatchReadPrgDataFromCtrl.
					if((int)arrStepNo[nPrgNo-1] < 100)
					{
						flgRslt = ReadPrgDataFromCtrl(nPrgNo, (int)arrStepNo[nPrgNo-1], arrPrgData);
					}
					else
					{
						flgRslt = BatchReadPrgDataFromCtrl(nPrgNo, (int)arrStepNo[nPrgNo-1], arrPrgData);
					}

					if(flgRslt == true)
					{
						// プログラムタイトル格納
						arrPrgData.strTitle = ((string)arrPrgTitle[nPrgNo-1]).TrimEnd();

						// プログラム入力ウィンドウを表示
						FrmProgram frmPrgData = new FrmProgram(this);
						// The program window opens as an MDI child of this form and is titled with
						// the program number text.
						frmPrgData.MdiParent = this;
						frmPrgData.DlgTitle = Dlg.lblPrgNo.Text;
						// The window receives a Clone of arrPrgData rather than the instance that
						// was just read.
						frmPrgData.ProgramData = (Common.ProgramInfo)arrPrgData.Clone() as Common.ProgramInfo;
						frmPrgData.PrgNo = nPrgNo;
						frmPrgData.Show();
					}
				}
			}

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);
		}

		/// <summary>
		/// フォームメニューイベント（プログラムデータチェック）
		/// </summary>
		private void mnuCheckPrg_Click(object sender, System.EventArgs e)
		{
			// アクティベート判定
			bool bRslt = false;
			// bRslt is true only when there is a program window to check. frmPrg is used only in
			// that case.
			FrmProgram frmPrg = GetProgramFrm(out bRslt);

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(false);

			// Without a program window nothing is checked, but the menu is still restored.
			if(bRslt == true)
			{
				// データチェック
				if( frmPrg.CheckProgram() == true )
				{
					// ダイアログの表示
					Common.DispMessage( 133 );
				}
			}

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);
		}

		/// <summary>
		/// フォームメニューイベント（プログラム書き込み）
		/// </summary>
		private void mnuWritePrg_Click(object sender, System.EventArgs e)
		{
			// アクティベート判定
			bool bRslt = false;
			FrmProgram frmPrg = GetProgramFrm(out bRslt);

			// This return happens before DispMenu(false), so there is no menu state to restore.
			if( bRslt == false )
			{
				// 処理終了
				return;
			}

			DispMenu(false);

			// コントローラへポート開く
			if(CTKidoutyu() == true )
			{
				// Each failing step below throws an empty Exception. The empty catch swallows it,
				// so control goes straight to DispMenu(true). Where the user must be told, the
				// message is shown before the throw.
				try
				{
					// データチェック
					if( frmPrg.CheckProgram() == true )
					{
						// 走行タスク数取得
						int nTaskNum = 0;
						// A failed task-count read ends the handler silently. Any running task
						// blocks the write.
						if( ReadExecTaskNum(out nTaskNum) == true )
						{
							if(0 < nTaskNum)
							{
								string strMsg;

								strMsg = Common.GetResourceStr(451) + "\r\n\r\n" + Common.GetResourceStr(452);
								MessageBox.Show(strMsg, Application.ProductName);
								throw new Exception();
							}

							ArrayList arrStepNo = new ArrayList();
							ArrayList arrPrgTitle = new ArrayList();

							// プログラムステップ数リスト取得
							// プログラムタイトルリスト取得
							if( ReadPrgStepNum(arrStepNo) == false ||
								ReadPrgTitle(arrPrgTitle) == false   )
							{
								throw new Exception();
							}

							// 番号指定
							FrmPrgNoSel Dlg = new FrmPrgNoSel();
							Dlg.Title = Common.GetResourceStr(3213);
							Dlg.PrgStepNum = arrStepNo;
							Dlg.PrgTitle = arrPrgTitle;
							// PrgNo is 1-based and InitIdx is zero-based. Program 4 in the window
							// preselects index 3.
							Dlg.InitIdx = frmPrg.PrgNo-1;
							if(Dlg.ShowDialog() == DialogResult.OK)
							{
								int nPrgNo = 0;
								int.TryParse(Dlg.lblPrgNo.Text, out nPrgNo);
								int nMaxStep = 0;

								// プログラム全体ステップ数が書き込み可能ステップ数以内か
								if(nPrgNo <= Common.D_PRG_STEP_CHG_IDX)
								{
									nMaxStep = Common.D_MAX_PRG_STEP_1;
								}
								else
								{
									nMaxStep = Common.D_MAX_PRG_STEP_2;
								}

								// The number of command lines may equal nMaxStep but not exceed
								// it.
								if(nMaxStep >= frmPrg.ProgramData.arrCmdList.Count)
								{
									// 走行中チェック
									bool bRslt2;
									int nAxisNum;

									// If GetEnableAxisNum or IsAxisMove returns false, nothing is
									// written and no message comes from this method.
									if( GetEnableAxisNum(out nAxisNum) )
									{
										if( IsAxisMove(nAxisNum,out bRslt2) )
										{
											// When IsAxisMove sets bRslt2 true, message 424 is
											// shown and the write is abandoned before any mode
											// change.
											if( bRslt2==false )
											{
												// 制御権をPCに
												if(ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, Common.g_SystemInfo.nAxisNum) == false )
												{
													throw new Exception();
												}
												
												// プログラムタイトルの書き込み
												if(WritePrgTitle(nPrgNo, frmPrg.ProgramData.strTitle) == false )
												{
													throw new Exception();
												}

												// プログラム全体ステップ数が書き込み可能ステップ数以内か
												if(WritePrgData(nPrgNo, nMaxStep, frmPrg.ProgramData) == false )
												{
													throw new Exception();
												}

												// ＥＥＰＲＯＭ書き込み
												if(PrgDataEEPWrite(nPrgNo) == false )
												{
													throw new Exception();
												}

												// プログラム編集の状態を解除
												frmPrg.DlgTitle = nPrgNo.ToString();
												frmPrg.DataEdit = false;

												// 制御権を元に戻す
												if(ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum) == false )
												{
													throw new Exception();
												}

												// PrgNo is updated last, so the next write or
												// collation dialog starts at the number just
												// written.
												frmPrg.PrgNo = nPrgNo;
											}
											else
											{
												Common.DispMessage(Resource.D_STR_NO_424);
												throw new Exception();
											}
										}
									}
								}
								else
								{
									string strMsg;
									// The message splices the program number and its step limit
									// between three resource strings.
									strMsg = Common.GetResourceStr(453) + nPrgNo + Common.GetResourceStr(454) + nMaxStep + Common.GetResourceStr(455);
									MessageBox.Show(strMsg, Application.ProductName);
									throw new Exception();
								}
							}
						}
					}
				}
				catch
				{
				}
			}

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);
		}

		/// <summary>
		/// フォームメニューイベント（照合2）
		/// </summary>
		private void mnuCollationPrg_Click(object sender, System.EventArgs e)
		{
			// アクティベート判定
			bool bRslt = false;
			FrmProgram frmPrg = GetProgramFrm(out bRslt);

			// Same early return as the write handler, taken before the menu is touched.
			if( bRslt == false )
			{
				// 処理終了
				return;
			}

			DispMenu(false);

			// コントローラへポート開く
			if(CTKidoutyu() == true )
			{
				// The empty-exception jumps below work as in the write handler and end at
				// DispMenu(true).
				try
				{
					// データチェック
					if( frmPrg.CheckProgram() == true )
					{
						// 走行タスク数取得
						int nTaskNum = 0;
						if( ReadExecTaskNum(out nTaskNum) == true )
						{
							// Comparison is refused while any task runs, with the same message the
							// write handler uses.
							if(0 < nTaskNum)
							{
								string strMsg;

								strMsg = Common.GetResourceStr(451) + "\r\n\r\n" + Common.GetResourceStr(452);
								MessageBox.Show(strMsg, Application.ProductName);
								throw new Exception();
							}

							ArrayList arrStepNo = new ArrayList();
							ArrayList arrPrgTitle = new ArrayList();

							// プログラムステップ数リスト取得
							// プログラムタイトルリスト取得
							if( ReadPrgStepNum(arrStepNo) == false ||
								ReadPrgTitle(arrPrgTitle) == false   )
							{
								throw new Exception();
							}

							// プログラム番号選択画面を表示
							FrmPrgNoSel Dlg = new FrmPrgNoSel();
							Dlg.Title = Common.GetResourceStr(3214);
							Dlg.PrgStepNum = arrStepNo;
							Dlg.PrgTitle = arrPrgTitle;
							// The dialog preselects the window's own program number, converted to
							// a zero-based index.
							Dlg.InitIdx = frmPrg.PrgNo-1;
							if(Dlg.ShowDialog() == DialogResult.OK)
							{
								bool flgRslt = false;

								int nPrgNo = 0;
								int.TryParse(Dlg.lblPrgNo.Text, out nPrgNo);
								Common.ProgramInfo arrPrgData = new Common.ProgramInfo();

								// The same 100-step threshold as in the read handler chooses
								// between single and batch reading.
								if((int)arrStepNo[nPrgNo-1] < 100)
								{
									flgRslt = ReadPrgDataFromCtrl(nPrgNo, (int)arrStepNo[nPrgNo-1], arrPrgData);
								}
								else
								{
									flgRslt = BatchReadPrgDataFromCtrl(nPrgNo, (int)arrStepNo[nPrgNo-1], arrPrgData);
								}

								if(flgRslt == true)
								{
									ArrayList arrRslt = new ArrayList();

									// プログラムデータ照合
									if(CollationProgram(arrPrgData, frmPrg.ProgramData, arrRslt ) == true)
									{
										// 照合ＯＫの時
										string strMsg2;
										strMsg2 = Common.GetResourceStr(354) + "\r\n\r\n" + Common.GetResourceStr(826);
										MessageBox.Show(strMsg2, Application.ProductName );
									}
									else
									{
										// 照合ＮＧの時
										FrmPrgCollationRst CollationDlg = new FrmPrgCollationRst();
										CollationDlg.ArrRslt = arrRslt;
										CollationDlg.ShowDialog();
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}

			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);
		}

		/// <summary>
		/// フォームメニューイベント（プログラム削除）
		/// </summary>
		private void mnuDeletePrg_Click(object sender, System.EventArgs e)
		{
			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(false);

			// コントローラへポート開く
			if(CTKidoutyu() == true)
			{
				// バージョン情報取得
				string strVersion = "";
				// The delete dialog opens only when GetVersionInfo succeeds. strVersion is not
				// used further here.
				if(GetVersionInfo(out strVersion) == true)
				{
					// プログラム削除画面表示
					FrmDelPrg Dlg = new FrmDelPrg(this);
					// FrmDelPrg receives this form and runs modally.
					Dlg.ShowDialog();
				}
			}
			// メニュー表示切り替え					'#3.00 1997/08/29
			DispMenu(true);
		}

		/// <summary>
		/// フォームメニューイベント（コントローラバージョン情報）
		/// </summary>
		private void mnuContCtversion_Click(object sender, System.EventArgs e)
		{
			// Unlike most handlers here, this one does not call DispMenu.
			string strVersion = "";
			// コントローラへポート開く
			if(CTKidoutyu() == true )
			{
				// バージョン情報取得
				if(GetVersionInfoGetAxisNo(out strVersion) == true)
				{
					ArrayList arrAxisVer = new ArrayList();
					// The reply is cut at fixed positions. Characters 0–3 are shown as the
					// controller version, and character 5 is parsed as the axis count. For
					// "1.23x4", the version is "1.23" and the count is 4. int.Parse throws when
					// that character is not a digit.
					int nAxisNum = int.Parse(strVersion.Substring(5, 1));
					string strAxisVer = strVersion.Substring(0, 4);
					if(GetAxisVersionInfo(nAxisNum, arrAxisVer) == true)
					{
						string strMsg;
						strMsg = Common.GetResourceStr(426) + "\r\n\r\n<"
							+ Common.GetResourceStr(427) + "> " + strAxisVer + "\r\n\r\n";
						int nLoopCnt;

						for(nLoopCnt = 0; nLoopCnt < arrAxisVer.Count; nLoopCnt++)
						{
							// Each axis label comes from a consecutive resource id, so axis 0 uses
							// 1405 and axis 1 uses 1406.
							strMsg += "<" + Common.GetResourceStr(1405 + nLoopCnt) + "> " + (string)arrAxisVer[nLoopCnt] + "\r\n\r\n";
						}
					
						MessageBox.Show(strMsg, Application.ProductName );
					}
				}
			}
		}


		/// <summary>
		/// The menu item reuses the alarm-reset button handler.
		/// </summary>
		private void mnuContModeReset_Click(object sender, System.EventArgs e)
		{
			btnAlarmReset_Click(sender, e);		
		}

		/// <summary>
		/// The online and offline menu items both call btnOnline_Click. That handler decides
		/// between connect and disconnect from the button colour. TimerPort_Tick enables only the
		/// item that matches the port state.
		/// </summary>
		private void mnuSettingOnline_Click(object sender, System.EventArgs e)
		{
			btnOnline_Click(sender, e);		
		}

		private void mnuSettingOffline_Click(object sender, System.EventArgs e)
		{
			btnOnline_Click(sender, e);		
		}

		private void mnuSettingDeviceOnline_Click(object sender, System.EventArgs e)
		{
			// コントローラへポート開く
			if(CTKidoutyu() == true)
			{
				// nAxisNum first holds the controller's enabled axis count. SetParamToDeviceData
				// below then overwrites it through its out parameter, and the later comparison
				// with the matched count uses that second value.
				int nAxisNum;
				// 軸数取得
				if(GetEnableAxisNum(out nAxisNum) == true )
				{
					Common.Parameter CtParam = new Common.Parameter();
					Common.Parameter WriteParam = new Common.Parameter();
					ArrayList arrDev = new ArrayList();

					// パラメータの読み出し
					if(ReadParamater(nAxisNum,CtParam)==true)
					{
						// コントローラから直に読み込んだ者
						FrmParameter pDlg = new FrmParameter(this);
						// arrDev is prefilled with D_MAX_AXIS_NUM DeviceData objects, one per axis
						// index, before the controller parameters are converted into them.
						for( int i = 0; i < Common.D_MAX_AXIS_NUM; i++ )
						{
							arrDev.Add( new Common.DeviceData(i) );
						}

						// Common.ParameterをArrayList Common.DeviceDataへ
						if(pDlg.SetParamToDeviceData(CtParam, arrDev, out nAxisNum)==true)
						{
							// デバイス選択画面を表示
							FrmDeviceSelect Dlg = new FrmDeviceSelect();
							// The selection dialog starts from the devices read from the
							// controller.
							Dlg.DispBtnBack = false; 
							Dlg.ArrInitAxis = arrDev;
							Dlg.InitAxisNum = nAxisNum;
							if(Dlg.ShowDialog()==DialogResult.OK)
							{
								ArrayList arrDevices = new ArrayList();
								ArrayList arrList = new ArrayList();

								// アクチュエータ情報を取得
								Dlg.GetDeviceData(arrDevices);

								// Each arrList entry is a default parameter set, and its first
								// arrDetail item is the one compared with a device. An empty
								// arrList skips the general fields, leaving WriteParam's own
								// values.
								if(pDlg.GetDefaultParam(arrList)==true)
								{
									if(0 < arrList.Count )
									{

										// 入力規約値
										Common.Parameter DefaultP = (Common.Parameter)arrList[0];
										WriteParam.nAutoPrg = DefaultP.nAutoPrg;
										WriteParam.nAxis = 0;
										WriteParam.nEMGLogic = DefaultP.nEMGLogic;	
										WriteParam.nAlarmClear = DefaultP.nAlarmClear;
										WriteParam.nPputWrite = DefaultP.nPputWrite;	
									}

									// アクチュエータ数分ループ
									for(int nLoopCnt = 0; nLoopCnt < arrDevices.Count; nLoopCnt++)
									{
										bool bRslt = false;
										Common.DeviceData devData = (Common.DeviceData)arrDevices[nLoopCnt];

										// ファイルの個数分ループ
										for(int nLoopCnt1 = 0; nLoopCnt1 < arrList.Count; nLoopCnt1++)
										{

											Common.Parameter DefParam = (Common.Parameter)arrList[nLoopCnt1];

											if(DefParam.arrDetail.Count > 0)
											{
												Common.DetailParam DetailP = new Common.DetailParam();
												// The PG and wide-slider flags below are set on
												// DetailP, a new object, not on the arrDetail entry
												// itself.
												DetailP.Copy((Common.DetailParam)DefParam.arrDetail[0]);
										
												// 軸情報の比較
												if(DetailP.nActuatorSize == devData.nDevSize &&
													DetailP.nActuatorSpeed == devData.nDevSpeed &&
													DetailP.nActuatorStroke == devData.nDevStroke)
												{
													if(devData.nWithPG == 1)
													{
														DetailP.nPgFunc = 1;
													}
													if(devData.nWideSlider == 1)
													{
														DetailP.nWideSlider = 1;
													}		
													WriteParam.arrDetail.Add(DetailP);
													WriteParam.nAxis++;

													bRslt = true;
													break;
												}
											}
										}
										if(bRslt == false)
										{
											// 該当するアクチュエータなし
											MessageBox.Show((nLoopCnt+1).ToString() + Common.GetResourceStr(593) + " : " + Common.GetResourceStr(3209), Application.ProductName );
										}
									}

									// 書き込み
									if(WriteParam.arrDetail.Count > 0)
									{
										int nExecTaskNum = 0; 
										bool bRslt = false;
										string strMsg;

										// 走行中タスク数チェックを行う
										if(ReadExecTaskNum( out nExecTaskNum) == false )
										{
											// Each return in this block leaves the whole method,
											// which also skips the position-window comparison at
											// its end.
											return;
										}
										else
										{
											if(0 != nExecTaskNum)
											{
												strMsg = Common.GetResourceStr(451) + "\r\n\r\n" + Common.GetResourceStr(452);
												MessageBox.Show(strMsg, Application.ProductName);

												// 処理終了
												return;
											}
										}

										// システムパラメータの読み出し
										if( ReadSystemParam(Common.g_SystemParam) == false)
										{
											// 処理終了
											return;
										}

										// 接続した軸数が接続していた軸数と違う場合は先に軸数を書込み
										if(nAxisNum != WriteParam.arrDetail.Count)
										{
											if(WriteEnableAxisNum(WriteParam.arrDetail.Count)==false)
											{
												// 処理終了
												return;
											}
											bRslt = true;
										}

										// 走行中チェック
										bool bRslt2 = false;
										// From here on, the matched device count is passed as the
										// axis count instead of nAxisNum.
										if(IsAxisMove(WriteParam.arrDetail.Count, out bRslt2)==true)
										{
											if(bRslt2==false)
											{
												// 制御権をＰＣに
												if(ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, WriteParam.arrDetail.Count) == false)
												{
													// 処理終了
													return;
												}

												// Ｔ．Ｆビット書き込み
												if(WriteParamater(WriteParam.arrDetail.Count, WriteParam, Common.g_SystemParam) == false)
												{
													// 処理終了
													return;
												}

												// 制御権元に戻す
												if(ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, WriteParam.arrDetail.Count) == false)
												{
													// 処理終了
													return;
												}

												// パラメータ更新メッセージ
												if(bRslt == true )
												{
													Common.DispMessage(3202);
												}
											}
											else
											{
												Common.DispMessage(Resource.D_STR_NO_424);
												// 処理終了
												return;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// コントローラから直に読み込んだもの
			// 入力されているデータと違った場合はオンラインボタンの横にエラーを出す
			bool bRslt3 = false;
			// This comparison runs whenever the method has not returned early, including when
			// CTKidoutyu failed or a dialog was cancelled.
			FrmPosition frmPos = GetPositionFrm(out bRslt3);
			if(bRslt3 == true)
			{
				bool bRslt4 = true;
				int nDevice = 1;
				ArrayList arrCtDev = new ArrayList();
				// When bRslt4 comes back false, PC and controller device data differ. arrCtDev and
				// nDevice then receive the controller's device list and axis count.
				if( ComparePcWithCtrl(out bRslt4, arrCtDev, out nDevice) == true)
				{
					if( bRslt4 == false )
					{
						// アクチュエータのデータを変更するか問い合わせ
						FrmOnlineSelDevice Dlg = new FrmOnlineSelDevice();

						if(Dlg.ShowDialog()==DialogResult.OK)
						{
							if( Dlg.rdoReadControl.Checked )
							{
								// コントローラから読み込んだものを送信
								Common.g_AxisDataList = (System.Collections.ArrayList)arrCtDev.Clone();
								Common.g_SystemInfo.nAxisNum = nDevice;
								// UpdateDevice runs before UpdatePosData.
								frmPos.UpdateDevice();		// 更新

								// ポジションデータの読み込み
								frmPos.UpdatePosData();	//WIN2に追加
							}
						}
					}
				}
			}
		}

		private void mnuSettingDeviceOffline_Click(object sender, System.EventArgs e)
		{
			// デバイスファイル読取り画面
			FrmDeviceFileSel Dlg = new FrmDeviceFileSel();
			// CancelMode is set on the file dialog before it is shown.
			Dlg.CancelMode = true;

			if(Dlg.ShowDialog()==DialogResult.OK)
			{
				bool bFlg = false;
				System.Windows.Forms.Form pfrmPos;

				// pfrmPos is cast to FrmPosition only when bFlg is true.
				pfrmPos = GetPositionFrm(out bFlg);

				// DefaultFile true builds devices from the default parameter sets. Otherwise a
				// parameter file is read with ReadParamFile.
				if(Dlg.DefaultFile == true)
				{
					// デフォルトアクチュエータ選択
					FrmDeviceSelect dlg = new FrmDeviceSelect();
					dlg.DispBtnBack = false; 
					// The dialog starts from the current global device list and axis count.
					dlg.ArrInitAxis = Common.g_AxisDataList;
					dlg.InitAxisNum = Common.g_SystemInfo.nAxisNum;

					if(dlg.ShowDialog()==DialogResult.OK)
					{
						ArrayList arrDevices = new ArrayList();
						ArrayList arrList = new ArrayList();

						// アクチュエータ情報を取得
						dlg.GetDeviceData(arrDevices);

						// デバイス変更により軸数が変更になる場合は通知
						if(arrDevices.Count != Common.g_SystemInfo.nAxisNum)
						{
							string strMsg;

							strMsg = Common.GetResourceStr(1151) + "\r\n" + Common.GetResourceStr(1152);
						
							if(MessageBox.Show(strMsg,Application.ProductName, MessageBoxButtons.YesNo, 
								System.Windows.Forms.MessageBoxIcon.Question)==DialogResult.No)
							{
								// 入力に戻る
								int nTmp = arrDevices.Count;
								// Answering No restores the old count. With 3 axes and 5 selected
								// devices, the last 2 are removed. With 3 axes and 1 device, 2
								// blank DeviceData objects are appended. Answering Yes keeps the
								// new count.
								if(Common.g_SystemInfo.nAxisNum < arrDevices.Count)
								{
									// 軸数が増えるので戻す
									// 軸数分に削除
									for(int i = 0; i < (nTmp - Common.g_SystemInfo.nAxisNum) ; i++ )
									{
										arrDevices.RemoveAt(arrDevices.Count - 1);
									}
								}
								else
								{
									// 軸数が減るので戻す
									for(int i = 0; i < (Common.g_SystemInfo.nAxisNum - nTmp) ; i++ )
									{
										arrDevices.Add(new Common.DeviceData());
									}
								}
							}
						}

						// 規約パラメータの取得
						FrmParameter pDlg = new FrmParameter(this);
						if(pDlg.GetDefaultParam(arrList)==true)
						{
							// bArrFlg has one flag per selected device and is set when that device
							// finds a default set.
							bool[] bArrFlg = new bool[arrDevices.Count];
							int nDecideAxisNum = 0;

							// Every one of the D_MAX_AXIS_NUM slots is written by index, so
							// g_AxisDataList must already hold that many entries. Slots beyond the
							// device count are reset to a fresh DeviceData for their index.
							for(int nLoopCnt = 0; nLoopCnt < Common.D_MAX_AXIS_NUM; nLoopCnt++)
							{
								if( nLoopCnt < arrDevices.Count )
								{
									bArrFlg[nLoopCnt] = false;
									Common.DeviceData devData = (Common.DeviceData)arrDevices[nLoopCnt];

									// ファイルの個数分ループ
									for(int nIdx = 0; nIdx < arrList.Count; nIdx++ )
									{
										Common.Parameter DefParam = (Common.Parameter)arrList[nIdx];

										if(DefParam.arrDetail.Count > 0)
										{
											Common.DetailParam DetailP = new Common.DetailParam();
											DetailP.Copy((Common.DetailParam)DefParam.arrDetail[0]);
										
											// 軸情報の比較
											if(DetailP.nActuatorSize == devData.nDevSize &&
												DetailP.nActuatorSpeed == devData.nDevSpeed &&
												DetailP.nActuatorStroke == devData.nDevStroke)
											{
												// ファイルの情報をアクチュエータ情報に格納
												string strTmp;
												// strAxisActuator needs at least 7 characters. With
												// "ABCD123", PG and wide slider, the name becomes
												// "XA-ABCD-123EW". Without PG or wide slider, it
												// becomes "XA-ABCD-123_".
												strTmp = "XA-" + DetailP.strAxisActuator.Substring(0,4)
													 + "-" + DetailP.strAxisActuator.Substring(4,3);

												if(devData.nWithPG == 1)
												{
													strTmp += "E";
												}
												else
												{
													strTmp += "_";
												}

												if(devData.nWideSlider == 1 )
												{
													strTmp += "W";
												}

												devData.strDeviceName = strTmp;
												// Lead, pulse count and stroke come from the matched
												// detail before SetMaxStrokeCt works from them.
												devData.nDevLead = (int)(DetailP.nAxisLead);
												devData.nDevPPR = (int)(DetailP.nAxisPulse);
												devData.nDevMaxPulse = DetailP.nAxisStroke;

												// 実際のストロークから有効な値を求める
												SetMaxStrokeCt(devData);

												// A matched device replaces the global entry at its
												// own index. An unmatched one leaves the old entry
												// there.
												Common.g_AxisDataList[nLoopCnt] = devData;
												nDecideAxisNum++;

												bArrFlg[nLoopCnt] = true;
												break;
											}
										}
									}
								}
								else
								{
									// 不要な軸は情報削除
									Common.g_AxisDataList[nLoopCnt] = new Common.DeviceData(nLoopCnt);
								}
							}
							
							bool bRet = true;
							string strDispData = "";

							// エラーチェック
							for(int nIdx = 0; nIdx < bArrFlg.Length; nIdx++)
							{
								if(bArrFlg[nIdx] == false)
								{
									strDispData += (nIdx+1).ToString() + Common.GetResourceStr(593) + ",";
									bRet = false;
								}
							}

							// The axis count changes only when every device matched. When some did
							// not, the matched entries already written to g_AxisDataList stay as
							// they are.
							if(bRet == true)
							{
								// 軸数更新
								Common.g_SystemInfo.nAxisNum = nDecideAxisNum;
							
								// An open position window is refreshed. Without one,
								// DispNewPosDlg(0, 15) is shown instead.
								if(bFlg == true)
								{
									((FrmPosition)pfrmPos).UpdateDevice();		// データ更新
									((FrmPosition)pfrmPos).UpdatePosData();
								}
								else
								{
									// ポジション選択
									DispNewPosDlg(0, 15);
								}
							}
							else
							{
								// The trailing comma is removed before the resource text is
								// appended.
								strDispData = strDispData.Substring(0, strDispData.Length-1) + " : " + Common.GetResourceStr(3209);
								MessageBox.Show(strDispData, Application.ProductName );
							}
						}
					}
				}
				else
				{
					// ユーザーが作成したファイルの読込み
					FrmParameter pDlg = new FrmParameter(this);
					// sdata receives the contents of the parameter file chosen in ReadParamFile.
					Common.Parameter sdata = new Common.Parameter();

					if(pDlg.ReadParamFile(sdata) ==true)
					{
						// SetParamToDeviceData writes straight into g_AxisDataList and, through
						// out, into g_SystemInfo.nAxisNum.
						if(pDlg.SetParamToDeviceData(sdata , Common.g_AxisDataList, out Common.g_SystemInfo.nAxisNum) == true )
						{
							if(bFlg == true)
							{
								((FrmPosition)pfrmPos).UpdateDevice();		// データ更新

								// ポジションデータの読み込み
								((FrmPosition)pfrmPos).UpdatePosData();	//WIN2に追加
							}
							else
							{
								// ポジション選択
								DispNewPosDlg(0, 15);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The three Window menu handlers pass a fixed MdiLayout value to LayoutMdi for the open
		/// child windows.
		/// </summary>
		private void mnuWindowCascade_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
		}

		private void mnuWindowTileHorizontal_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
		}

		private void mnuWindowTileVertical_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
		}

		/// <summary>
		/// The help path is the startup folder plus D_HELP_FILE when LangResBase differs from
		/// D_LANGUAGE_OFFSET, and D_HELP_FILE_E otherwise. A missing file gives message 414.
		/// </summary>
		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			// アプリケーションフォルダを取得
			string strHelpPath = System.Windows.Forms.Application.StartupPath + @"\";

			// ファイル名
			if( Common.LangResBase != Common.D_LANGUAGE_OFFSET )
			{
				// 日本語
				strHelpPath += Common.D_HELP_FILE;
			}
			else
			{
				// 英語
				strHelpPath += Common.D_HELP_FILE_E;
			}

			// ヘルプファイル有無確認
			if( System.IO.File.Exists( strHelpPath ) == true )
			{
				// ヘルプ表示
				Help.ShowHelp( this, strHelpPath );
			}
			else
			{
				// ヘルプファイルなし
				Common.DispMessage( 414 );
			}
		}

		/// <summary>
		/// The About dialog is shown modally and needs no controller access.
		/// </summary>
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			// バージョン情報を表示
			FrmAbout Dlg = new FrmAbout();
			Dlg.ShowDialog();
		}

		/// <summary>
		/// ツールバーボタンイベント（コピー）
		/// </summary>
		private void tb7_Copy_Click(object sender, System.EventArgs e)
		{
			// The toolbar handlers forward to the menu handlers with the same sender and
			// arguments.
			mnuEditCopy_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（貼付け）
		/// </summary>
		private void tb8_Paste_Click(object sender, System.EventArgs e)
		{
			mnuEditPaste_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（挿入）
		/// </summary>
		private void tb5_InsertLine_Click(object sender, System.EventArgs e)
		{
			mnuEditInsertLine_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（削除）
		/// </summary>
		private void tb6_DeleteLine_Click(object sender, System.EventArgs e)
		{
			mnuEditLineDelete_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（新規）
		/// </summary>
		private void tb1_NewPos_Click(object sender, System.EventArgs e)
		{
			mnuNewPos_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（開く）
		/// </summary>
		private void tb2_OpenPos_Click(object sender, System.EventArgs e)
		{
			mnuOpenPos_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（新規 ASIC）
		/// </summary>
		private void tb3_NewPrg_Click(object sender, System.EventArgs e)
		{
			mnuNewPrg_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（開く ASIC）
		/// </summary>
		private void tb4_OpenPrg_Click(object sender, System.EventArgs e)
		{
			mnuOpenPrg_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（保存）
		/// </summary>
		private void tb3_Save_Click(object sender, System.EventArgs e)
		{
			mnuFileSave_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（名前を付けて保存）
		/// </summary>
		private void tb4_SaveAs_Click(object sender, System.EventArgs e)
		{
			mnuFileSaveAs_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（コントローラからポジションデータ読み取り）
		/// </summary>
		private void tb9_ReadCtPos_Click(object sender, System.EventArgs e)
		{
			mnuReadPos_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（コントローラからプログラムデータ読み取り）
		/// </summary>
		private void tb9_ReadCtPrg_Click(object sender, System.EventArgs e)
		{
			mnuReadPrg_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（データチェック）
		/// </summary>
		private void tb10_DataCheck_Click(object sender, System.EventArgs e)
		{
			// The target is chosen by the active child's Name. Only "FrmPosition" and "FrmProgram"
			// act, and with no active child nothing happens.
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					mnuCheckPos_Click(sender, e);
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					mnuCheckPrg_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// ツールバーボタンイベント（コントローラに書き込み）
		/// </summary>
		private void tb11_WriteCt_Click(object sender, System.EventArgs e)
		{
			// Writes go to the position or program handler according to the active window's Name.
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					mnuWritePos_Click(sender, e);
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					mnuWritePrg_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// ツールバーボタンイベント（コントローラと照合）
		/// </summary>
		private void tb12_DataVerify_Click(object sender, System.EventArgs e)
		{
			// Verification uses the same Name dispatch as the check and write buttons.
			if(ActiveMdiChild != null)
			{
				if(ActiveMdiChild.Name == "FrmPosition")
				{
					mnuCollationPos_Click(sender, e);
				}
				else if(ActiveMdiChild.Name == "FrmProgram")
				{
					mnuCollationPrg_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// ツールバーボタンイベント（印刷）
		/// </summary>
		private void tb13_Print_Click(object sender, System.EventArgs e)
		{
			mnuFilePrint_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（モニタ）
		/// </summary>
		private void tb14_Monitor_Click(object sender, System.EventArgs e)
		{
			mnuMonitor_Click(sender, e);
		}

		/// <summary>
		/// ツールバーボタンイベント（ﾃｨｰﾁﾝｸﾞ）
		/// </summary>
		private void tb15_Teaching_Click(object sender, System.EventArgs e)
		{
			// アクティベート判定
			bool bRslt = false;
			// When bRslt is false, frmPos is still used below. It is configured and shown after
			// the read.
			FrmPosition frmPos = GetPositionFrm(out bRslt);

			// An existing position window only switches to teaching and does not touch the
			// controller.
			if(bRslt == true )
			{
				// すでにポジション画面が開かれている場合
				frmPos.rdoTeaching.Checked = true;	// ﾃｨｰﾁﾝｸﾞ項目をアクティブに設定
				return;
			}
			// PosReadEnable(false) and (true) bracket the read. The empty catch lets every throw
			// reach the re-enable.
			PosReadEnable(false);
			try
			{
				int nEnableAxisNum;
				ArrayList arrAxis = new ArrayList();

				// コントローラへポート開く
				if(CTKidoutyu() == true )
				{
					// コントローラの実装軸数とデバイス情報を取得
					if(GetEnableAxisNum(out nEnableAxisNum) == true)
					{
						// nAxisNum is updated before GetDeviceInfo. If that call fails, the count
						// has changed while g_AxisDataList has not.
						Common.g_SystemInfo.nAxisNum = nEnableAxisNum;
						// デバイス情報を取得
						if(GetDeviceInfo(arrAxis, nEnableAxisNum) == true)
						{
							Common.g_AxisDataList = (System.Collections.ArrayList)arrAxis.Clone();
						}
						else
						{
							throw new System.Exception();
						}
					}
					else
					{
						throw new System.Exception();
					}

					FrmSelectPosNo2 Dlg = new FrmSelectPosNo2();
					if(Dlg.ShowDialog() == DialogResult.OK)
					{
						// コントローラからポジションデータ読み取り
						int nStart = 0;
						int nNum = 0;

						// All data reads positions 0 through D_POS_MAX-1. A range of 1 to 10 gives
						// nStart 0 and nNum 10.
						if(Dlg.rdoAllData.Checked == true)
						{
							// 全データ
							nStart = 0;
							nNum = Common.D_POS_MAX;
						}
						else
						{
							// 指定位置
							nStart = (int)(Dlg.numStart.Value) - 1;
							nNum = (int)(Dlg.numEnd.Value - Dlg.numStart.Value) + 1;
						}

						// The read goes straight into the global g_PosInfo, which the window then
						// displays.
						if(ReadPosData(nStart,nNum,Common.g_PosInfo,Common.g_AxisDataList)==true)
						{
							// FilePath receives resource text 374 instead of a file path, and
							// ConnectCtrl marks the window as read from the controller.
							frmPos.FilePath = Common.GetResourceStr(374);
							frmPos.ConnectCtrl = true;
	
							frmPos.StartIdx = nStart;
							frmPos.PosNum = nNum;
							frmPos.MdiParent = this;
							frmPos.PosInfo = Common.g_PosInfo;
							frmPos.Show();

							frmPos.rdoTeaching.Checked = true;	// ﾃｨｰﾁﾝｸﾞ項目をアクティブに設定
						}
					}
				}
			}
			catch
			{
			}
			PosReadEnable(true);
		}

		private void btnAlarmReset_Click(object sender, System.EventArgs e)
		{
			if( ErrorReset() == true)
			{
				// ResetCompFalg is set only when ErrorReset succeeds.
				ResetCompFalg = true;
			}
		}

		/// <summary>
		/// ボタンイベント（オンラインボタンクリック時）
		/// </summary>
		private void btnOnline_Click(object sender, System.EventArgs e)
		{
			bool flgLoop = false;
			bool flgRet = false;
			// The button colour doubles as the connection state. Default means offline, and Pink
			// means online.
			if(btnOnline.BackColor == Control.DefaultBackColor)
			{
				// The loop repeats until PortOpen succeeds or the port dialog is cancelled. Cancel
				// sets flgRet so message 109 is not shown. OK with an empty port list retries with
				// the old port number.
				do
				{
					if(Common.g_Comm.PortOpen() == false)
					{
						// ポートの選択
						FrmSelectPort SelPortDlg = new FrmSelectPort();
						if( SelPortDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
						{
							if(SelPortDlg.comboPortNo.Items.Count > 0)
							{
								// ポート情報を取得
								string strPort = SelPortDlg.comboPortNo.Items[SelPortDlg.comboPortNo.SelectedIndex].ToString();
								// "COM3" becomes 3 in both g_SystemInfo.nPort and g_Comm.PortNo.
								// Text that does not parse sets the port to 0, because TryParse
								// writes 0 on failure.
								strPort = strPort.Replace("COM","");
								int.TryParse(strPort, out Common.g_SystemInfo.nPort);
								Common.g_Comm.PortNo = Common.g_SystemInfo.nPort;
							}
						}
						else
						{
							flgLoop = true;
							flgRet = true;
						}
					}
					else
					{
						flgLoop = true;
					}
				}while(flgLoop == false);

				// IsOpen is false here after a cancel, which leads to the offline branch.
				if(Common.g_Comm.IsOpen == true)
				{
					string strVersion = "";
					bool bFlag = false;
					// バージョン情報取得
					if(GetVersionInfo(out strVersion) == true )
					{
						// When GetStartingState sets bFlag false, resource text 3210 is shown in
						// the progress label during the wait.
						if(GetStartingState(out bFlag)== true )
						{
							//プロンプト表示
							DispProgress(true, ProgressBarStyle.Marquee);

							if(bFlag == false)
							{
								lblProgress.Text = Common.GetResourceStr(3210);
							}

							// 変数を初期化させる
							if(WaitStarting(15000) == true )
							{
								// 起動完了
								lblProgress.Text = Common.GetResourceStr((int)Common.D_RESID.MSG_WAIT_COMM);
								
								bool bFlg = false;
								System.Windows.Forms.Form Form1 = GetPositionFrm(out bFlg);

								// ポジションデータ入力画面が開かれていたら
								if(bFlg == true)
								{
									// コントローラから直に読み込んだ場合
									bool bRslt2 = true;
									int nDevice = 1;
									ArrayList arrCtDev = new ArrayList();
									// This is the same PC-versus-controller comparison as in the
									// device-online handler. The controller's devices replace the
									// globals only if the user chooses rdoReadControl.
									if(ComparePcWithCtrl(out bRslt2, arrCtDev, out nDevice) == true)
									{
										if(bRslt2 == false)
										{
											// アクチュエータのデータを変更するか問い合わせ
											FrmOnlineSelDevice Dlg = new FrmOnlineSelDevice();

											if(Dlg.ShowDialog()==DialogResult.OK)
											{
												if( Dlg.rdoReadControl.Checked == true )
												{
													// コントローラから読み込んだものを送信
													Common.g_AxisDataList = (System.Collections.ArrayList)arrCtDev.Clone();
													Common.g_SystemInfo.nAxisNum = nDevice;
													((FrmPosition)Form1).UpdateDevice();		// 更新
						
													// ポジションデータの読み込み
													((FrmPosition)Form1).UpdatePosData();	//WIN2に追加
												}
											}
										}
									}

								}
								btnOnline.BackColor = Color.Pink;
							}
						}
					}
				}
				else
				{
					// 通信できない時の処理を記述
					if(flgRet == false)
					{
						Common.DispMessage(109);
					}

				}
				//プロンプトを消す
				DispProgress(false);
			}
			else
			{

				// Disconnecting closes the port and resets the button colour, which marks the
				// state as offline.
				Common.g_Comm.PortClose();
				btnOnline.BackColor = Control.DefaultBackColor;
			}
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The cancel button only signals m_evConnectCancel.
			m_evConnectCancel.Set();
		}

		/// <summary>
		/// Each tick mirrors g_Comm.IsOpen onto the port image, both menu items and the button
		/// colour. Each property is written only when it differs from the wanted value.
		/// </summary>
		private void TimerPort_Tick(object sender, System.EventArgs e)
		{
			if(Common.g_Comm.IsOpen == true)
			{
				if(imgPortGreen.Visible == false)
				{
					imgPortGreen.Visible = true;
				}
				if(mnuSettingOnline.Enabled == true)
				{
					mnuSettingOnline.Enabled = false;
				}
				if(mnuSettingOffline.Enabled == false)
				{
					mnuSettingOffline.Enabled = true;
				}
				if(btnOnline.BackColor != Color.Pink)
				{
					btnOnline.BackColor = Color.Pink;
				}
			}
			else
			{
				if(imgPortGreen.Visible == true)
				{
					imgPortGreen.Visible = false;
				}
				if(mnuSettingOnline.Enabled == false)
				{
					mnuSettingOnline.Enabled = true;
				}
				if(mnuSettingOffline.Enabled == true)
				{
					mnuSettingOffline.Enabled = false;
				}
				if(btnOnline.BackColor != Control.DefaultBackColor)
				{
					btnOnline.BackColor = Control.DefaultBackColor;
				}
			}

			// エラー発生時処理					#3.00 1997/07/24
			if( Common.g_Comm.ErrData != null &&
				m_strNowErr != Common.g_Comm.ErrData && 
				Common.g_Comm.ErrData.IndexOf("0%%00") == -1 &&
				Common.g_Comm.ErrData.IndexOf("0%%") >= 0 )
			{
				// ポートを閉じる
				Common.g_Comm.PortClose();

				// エラー情報表示
				DispErrContentsDetail( Common.g_Comm.ErrData );

				// エラー情報リセット
				Common.g_Comm.ErrData = "";
			}
		}
	}
}
