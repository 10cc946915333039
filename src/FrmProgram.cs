/*
 * Edits a step program made of command rows. Each row has a command, two operands, a condition, a
 * result and a comment, and the rows are shown in C1FlexGrid grids. Each grid's Tag holds the
 * ProgramInfo whose arrCmdList it displays, and the grid's row r maps to list index r -
 * D_PRG_DATA_ROW. CellChanged writes every user edit back into that CommandData, except while
 * PrgDataSwap is true; each refill of a grid raises that flag to stop the write-back. In split
 * mode, DivideMethod moves each SR..SRET block into its own tab with its own ProgramInfo, and
 * UnionMethod concatenates every tab's list back into m_ProgramInfo. Saving and checking go
 * through the owning FrmMain, and the step limit counts the rows of all tabs together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	/// <summary>
	/// The program editor window. The FrmMain passed to the constructor supplies the menus and
	/// toolbars it disables during editing, and it also does the saving and the program check.
	/// </summary>
	public class FrmProgram : System.Windows.Forms.Form
	{
		// 表示データの編集状態の判定
		private bool m_bDataEdit;

		// 表示データのスワップの判定
		private bool m_bSwap;

		// メインフォームクラス
		private FrmMain m_pParent;

		// プログラム№
		private int m_nPrgNo;

		// プログラムの共通情報
		private Common.ProgramInfo m_ProgramInfo = new Common.ProgramInfo();

		// ファイルパス
		private string m_strFilePath = "";

		// デザイナーを使用するときは必要（デザイナーコードで使ってます）
		private System.ComponentModel.IContainer components;

		// ラベル
		private System.Windows.Forms.Label label1;

		// プログラムタイトル
		private System.Windows.Forms.TextBox txtProgramTitle;

		// コマンド
		public C1.Win.C1FlexGrid.C1FlexGrid flgdProg;
		//エラー
		private C1.Win.C1FlexGrid.C1FlexGrid flgdPrgErr;
		// 閉じるボタン
		private System.Windows.Forms.Button btnErrClose;

		//編集ポップアップ
		private System.Windows.Forms.ContextMenuStrip ctxPrgEditMenu;
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuInsert;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuPaste;
		private System.Windows.Forms.Button btnAdd;

		//SR番号
		private System.Windows.Forms.NumericUpDown numSrNo;
		private System.Windows.Forms.Label lblSrNo;
		private TabControlEx TabControl;
		private System.Windows.Forms.TabPage tabMain;
		private System.Windows.Forms.CheckBox chkSrDivide;
		//表示開始行
		public static int D_PRG_DATA_ROW = 1;

		/// <summary>
		/// プログラム情報のプロパティ
		/// </summary>
		public Common.ProgramInfo ProgramData
		{
			get { return m_ProgramInfo; }
			// Replacing the object does not update flgdProg.Tag. Load and SetPrgData assign the
			// Tag, so set this before the form loads or redraw afterwards.
			set { m_ProgramInfo = value; }
		}

		/// <summary>
		/// ファイルパスのプロパティ
		/// </summary>
		public string FilePath
		{
			get { return m_strFilePath; }
			set
			{
				m_strFilePath = value;
				// The caption name is the text between the last backslash and the last dot. For
				// example, "C:\work\abc.prg" gives a start of 8 and a length of 11 - 7 - 1 = 3, so
				// the name is "abc". The path must have a dot after its last backslash, or
				// Substring gets a negative length and throws.
				String strTitle = value.Substring(value.LastIndexOf("\\") + 1, value.LastIndexOf(".") - value.LastIndexOf("\\") - 1);
				Text = Common.GetResourceStr(733) + "-" + strTitle;		// ウィンドウキャプション
			}
		}
		/// <summary>
		/// 表示データと編集状態判定用のプロパティ
		/// </summary>
		public bool DataEdit
		{
			get { return m_bDataEdit; }
			set { m_bDataEdit = value; }
		}
		/// <summary>
		/// 表示データのスワップ判定用のプロパティ
		/// </summary>
		public bool PrgDataSwap
		{
			get { return m_bSwap; }
			set { m_bSwap = value; }
		}

		public string DlgTitle
		{
			// This is write-only and appends the value straight after the resource text, with no
			// "-" separator as FilePath uses.
			set	{ Text = Common.GetResourceStr(733) + value; }
		}

		public int PrgNo
		{
			get { return m_nPrgNo; }
			set { m_nPrgNo = value; }
		}

		/// <summary>
		/// プログラムフォームのコンストラクタ
		/// </summary>
		public FrmProgram(FrmMain p_Main)
		{
			//
			// デザイナーコードから InitializeComponent を呼び出します。
			//
			InitializeComponent();
			// The parent is kept for UpdatePrgMenu, enabling and disabling its menu and toolbars,
			// SavePrgData and CheckProgram.
			m_pParent = p_Main;
		} // end FrmProgram

		/// <summary>
		/// プログラムフォームロード時の処理
		/// </summary>
		private void FrmProgram_Load(System.Object sender, System.EventArgs e)
		{
			Common.InitFormDisp(this);

//			再リソース化
			foreach (ToolStripItem item in ctxPrgEditMenu.Items)
			{
				item.Text = Common.GetTextFromTag(item.Tag, item.Text);
			}


			txtProgramTitle.Text = m_ProgramInfo.strTitle;

			// The flag stays raised while the captions and rows are loaded, so the CellChanged
			// events they fire neither mark the data edited nor write back into the command list.
			PrgDataSwap = true;

			// １行目の幅をあける
			flgdProg.Rows[0].Height = 30;

			// コマンド部見出しの初期化表示
			flgdProg.Cols[(int)Common.PrgColumn.No].Caption = Common.GetResourceStr(711);			// No
			flgdProg.Cols[(int)Common.PrgColumn.Command].Caption = Common.GetResourceStr(726);			// コマンド
			flgdProg.Cols[(int)Common.PrgColumn.Operation1].Caption = Common.GetResourceStr(727);		// オペランド１
			flgdProg.Cols[(int)Common.PrgColumn.Operation2].Caption = Common.GetResourceStr(728);		// オペランド２
			flgdProg.Cols[(int)Common.PrgColumn.Condition].Caption = Common.GetResourceStr(729);		// 条件
			flgdProg.Cols[(int)Common.PrgColumn.Result].Caption = Common.GetResourceStr(730);			// 結果
			flgdProg.Cols[(int)Common.PrgColumn.Comment].Caption = Common.GetResourceStr(731);			// コメント

			// CellChanged, AddRow, InsertRow and DeleteRow find the command list through the
			// sender grid's Tag. This lets the same handlers serve the Main grid and every
			// subroutine grid.
			flgdProg.Tag = m_ProgramInfo;

			//エラーグリッド
			// コマンド部見出しの初期化表示
			flgdPrgErr.Cols[0].Caption = Common.GetResourceStr(711);// No
			flgdPrgErr.Cols[1].Caption = Common.GetResourceStr(737);// エラー内容

			// An empty program still gets one blank command, so the grid always shows at least one
			// editable row.
			if(m_ProgramInfo.arrCmdList.Count == 0)
			{
				m_ProgramInfo.arrCmdList.Add(new Common.CommandData());
			}
			// This starts with the error panel hidden and the tab control at full height.
			ChangeErrDisp(false);
			SetPrgData(flgdProg, m_ProgramInfo);

			PrgDataSwap = false;
		} // end of FrmProgram_Load

		/// <summary>
		/// プログラムフォームが閉じられようとするとき
		/// </summary>
		private void FrmProgram_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// データに変更があるか
			if(DataEdit)
			{
				// 保存の確認メッセージ
				DialogResult DlgRet = Common.DispMessage(394, MessageBoxButtons.YesNoCancel);

				// 保存
				if(DlgRet == DialogResult.Yes)
				{
					// Yes saves only if CheckProgram passes. A failing check or a failed save keeps
					// the form open. No closes without saving, and Cancel keeps the form open. An
					// existing path is overwritten; otherwise a file name is asked for.
					bool st = false;
					// If SavePrgData leaves filename empty, neither branch below runs and e.Cancel
					// stays false, so the form closes without the file being written.
					string filename = "";

					// プログラムのエラーチェック
					if(CheckProgram())
					{

						// 上書 or 新規 判定
						if(System.IO.File.Exists(FilePath))
						{
							// 上書き保存
							filename = FilePath;
							st = m_pParent.SavePrgData(FilePath, ProgramData);
						}
						else
						{
							// 保存
							st = m_pParent.SavePrgData(out filename, ProgramData);
						}

						// ファイル名があるか判定
						if(filename != "")
						{
							// ファイルパスを保存
							FilePath = filename;

							// 結果によりタイトル変更
							if(st)
							{
								DataEdit = false;
							}
							else
							{
								// プログラム保存エラー
								Common.DispMessage(422);
								e.Cancel = true;
							}
						}
					}
					else
					{
						// プログラムエラー表示
						Common.DispMessage(134);
						e.Cancel = true;
					}
				}
				else if(DlgRet == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}	// end of if DataEdit
		} // enf of FrmProgram_Closing

		/// <summary>
		/// フォーカスを受け取ったとき
		/// </summary>
		private void FrmProgram_Enter(object sender, System.EventArgs e)
		{
			// Gaining focus enables the parent's program menu, and losing focus disables it again.
			m_pParent.UpdatePrgMenu(true);
		} // end of FrmProgram_Enter

		/// <summary>
		/// フォーカスを失ったとき
		/// </summary>
		private void FrmProgram_Leave(object sender, System.EventArgs e)
		{
			m_pParent.UpdatePrgMenu(false);
		} // end of FrmProgram_Leave

		/// <summary>
		/// 編集値変更のイベント
		/// </summary>
		private void flgdProg_CellChanged( object sender, RowColEventArgs e )
		{
			C1FlexGrid prgflgd = (C1FlexGrid)sender;
			// The Tag is the ProgramInfo of whichever grid raised the event, either Main or a
			// subroutine tab.
			Common.ProgramInfo  info= (Common.ProgramInfo )prgflgd.Tag;

			// データチェンジがない && 表示データ部 && 編集可能列か
			if((!PrgDataSwap && (D_PRG_DATA_ROW <= e.Row && e.Row <= info.arrCmdList.Count && 
				Common.PrgColumn.Command <= (Common.PrgColumn)e.Col && (Common.PrgColumn)e.Col <= Common.PrgColumn.Comment)))
			{
				// Only the Command through Comment columns count, which relies on the PrgColumn
				// values being in that order. Rows past the end of the list, and the No column,
				// are ignored.
				DataEdit = true;

				// Grid row r edits list entry r - 1. For example, row 3 updates arrCmdList[2].
				Common.CommandData		CmdData = (Common.CommandData	)info.arrCmdList[e.Row - D_PRG_DATA_ROW];

				switch ((Common.PrgColumn)e.Col)
				{
					case Common.PrgColumn.Command:		// コマンド
						CmdData.strCmd = prgflgd[e.Row, (int)Common.PrgColumn.Command].ToString();
						// The index into Common.g_CommandList is stored together with the name. An
						// unknown or blank command stores -1.
						CmdData.nCmdIdx = IsCommandExist(CmdData.strCmd);
						break;
					case Common.PrgColumn.Operation1:		// オペランド１
						CmdData.strOperation1 = prgflgd[e.Row, (int)Common.PrgColumn.Operation1].ToString();
						break;
					case Common.PrgColumn.Operation2:		// オペランド２
						CmdData.strOperation2 = prgflgd[e.Row, (int)Common.PrgColumn.Operation2].ToString();
						break;
					case Common.PrgColumn.Condition:		// 条件
						CmdData.strCondition = prgflgd[e.Row, (int)Common.PrgColumn.Condition].ToString();
						break;
					case Common.PrgColumn.Result:		// 結果
						CmdData.strResult = prgflgd[e.Row, (int)Common.PrgColumn.Result].ToString();
						break;
					case Common.PrgColumn.Comment:		// ｺﾒﾝﾄ
						CmdData.strComment = prgflgd[e.Row, (int)Common.PrgColumn.Comment].ToString();
						break;
				} // end of swich
			} // end of if
		} // end of flgdProg_CellChanged

		/// <summary>
		/// 直接入力時のイベント
		/// </summary>
		private void flgdProg_StartEdit( object sender, RowColEventArgs e )
		{
			// The parent's menus and toolbars stay disabled while a cell editor is open. A
			// successful ValidateEdit or LeaveEdit enables them again.
			m_pParent.ctrlMainMenu.Enabled = false;
			m_pParent.ctrlMainToolBar.Enabled = false;
			m_pParent.ctrlSubToolBar.Enabled = false;
		} // end of flgdProg_StartEdit

		/// <summary>
		/// 編集後の検証時イベント
		/// </summary>
		private void flgdProg_ValidateEdit( object sender, ValidateEditEventArgs e )
		{
			// This starts as valid, and each column case clears it on a length or content rule. A
			// false value at the end restores the old cell text and cancels the edit.
			bool bStat = true;
			C1FlexGrid prgflgd = (C1FlexGrid)sender;

			int nLength;
			double num;

			switch ((Common.PrgColumn)e.Col)
			{
				// A command is at most 6 characters and must exactly match an entry in
				// g_CommandList.
				case Common.PrgColumn.Command:		// コマンド
					// 長さ6文字
					if(6 < prgflgd.Editor.Text.Length || IsCommandExist(prgflgd.Editor.Text) == -1)
					{
						bStat = false;
					}
					// 空白は有効
					if(prgflgd.Editor.Text.Length <= 0)
					{
						// An empty command is accepted again here, because IsCommandExist returns
						// -1 for "" and the check above would reject it.
						bStat = true;
					}
					break;
				case Common.PrgColumn.Operation1:			// オペランド１
					// 7文字以内
					if(7 < prgflgd.Editor.Text.Length)
					{
						bStat = false;
					}
					else
					{
						// 小文字を大文字に変換
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("reset", "RESET");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("prg", "PRG");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("pr", "PR");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("b", "B");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("e", "E");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("g", "G");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("s", "S");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("t", "T");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("i", "I");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("o", "O");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("p", "P");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("fr", "FR");
					}
					// TIMのとき小数点を補正
					if(prgflgd.GetData(e.Row, (int)Common.PrgColumn.Command) != null &&
						prgflgd.GetData(e.Row, (int)Common.PrgColumn.Command).ToString() == "TIM")
					{
						// For a TIM row, an operand that contains a dot and parses as a number is
						// rewritten with two decimals. For example, "1.5" becomes "1.50", while
						// "15" is left as it is. Parsing and formatting use the current culture.
						if(double.TryParse(prgflgd.Editor.Text, out num))
						{
							if(0 <= prgflgd.Editor.Text.IndexOf('.'))
							{
								prgflgd.Editor.Text = num.ToString("F2");
							}
						}
					}
					break;
				// ここからオペランド２
				case Common.PrgColumn.Operation2:
					// 7文字以内
					if(7 < prgflgd.Editor.Text.Length)
					{
						bStat = false;
					}
					else
					{
						// 小文字を大文字に変換
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("pr", "PR");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("i", "I");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("o", "O");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("p", "P");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("fr", "FR");
					}
					// PLSのとき小数点を補正
					if(prgflgd.GetData(e.Row, (int)Common.PrgColumn.Command) != null &&
						prgflgd.GetData(e.Row, (int)Common.PrgColumn.Command).ToString() == "PLS")
					{
						// For a PLS row, an operand that contains a dot is rewritten with one
						// decimal. For example, "12.34" becomes "12.3" and "3." becomes "3.0".
						if(double.TryParse(prgflgd.Editor.Text, out num))
						{
							if(0 <= prgflgd.Editor.Text.IndexOf('.'))
							{
								prgflgd.Editor.Text = num.ToString("F1");
							}
						}
					}
					break;
				case Common.PrgColumn.Condition:			// 条件
					// 6文字以内
					if(6 < prgflgd.Editor.Text.Length)
					{
						bStat = false;
					}
					else
					{
						// 小文字を大文字に変換
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("reset", "RESET");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("prg", "PRG");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("pr", "PR");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("b", "B");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("e", "E");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("g", "G");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("s", "S");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("t", "T");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("i", "I");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("o", "O");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("p", "P");
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("fr", "FR");
					}
					break;
				case Common.PrgColumn.Result:				// 結果
					// 6文字以内
					if(6 < prgflgd.Editor.Text.Length)
					{
						bStat = false;
					}
					else
					{
						// 小文字を大文字に変換
						prgflgd.Editor.Text = prgflgd.Editor.Text.Replace("o", "O");
					}
					break;
				case Common.PrgColumn.Comment:				// コメント
					// SHIFT_JISで引数の文字数がバイト変換 40バイト
					if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(prgflgd.Editor.Text) > 40)
					{
						// １文字ずつ確認して40バイト超えないように補正
						nLength = 0;

						// The prefix grows one character at a time until it first exceeds 40
						// Shift_JIS bytes, and then one character is dropped. For example, 25
						// two-byte characters make 50 bytes. A 21-character prefix is 42 bytes, so
						// the loop stops at nLength 21 and 20 characters (40 bytes) are kept. The
						// loop always ends, because the whole text is known to be over 40 bytes.
						do
						{
							nLength++;
						}while(System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(prgflgd.Editor.Text.Substring(0, nLength)) <= 40);

						prgflgd.Editor.Text = prgflgd.Editor.Text.Substring(0, nLength - 1);
					} // end of if
					break;
			} // end of switch

			// 入力エラー
			if(!bStat)
			{
				// On a rejected value, the editor is reset to the cell's stored text, or to empty
				// if the cell has no value, and the edit is cancelled.
				if(prgflgd[e.Row, e.Col] != null)
				{
					prgflgd.Editor.Text = prgflgd[e.Row, e.Col].ToString();
				}
				else
				{
					prgflgd.Editor.Text = "";
				}
				e.Cancel = true;
			} // end of if edit error
			else
			{
				// 複数行を同じ値にチェンジ 最適化のため処理を分ける
				int nBeginRow,nEndRow;

				// The accepted text is written into every cell of this column from the edited row
				// to RowSel. For example, editing row 5 while RowSel is 2 fills rows 2 to 5. Each
				// of those cells raises CellChanged, which copies the value into that row's
				// CommandData.
				nBeginRow = e.Row;
				nEndRow = prgflgd.RowSel;
				if (nBeginRow > nEndRow)
				{
					int nValueChange = nBeginRow;
					nBeginRow = nEndRow;
					nEndRow = nValueChange;
				}

				CellRange crt = prgflgd.GetCellRange(nBeginRow,e.Col,nEndRow,e.Col);

				// Each cell is set to empty before it gets the new text, just as PrgDataPaste
				// does.
				crt.Data = "";
				crt.Data = prgflgd.Editor.Text;

				m_pParent.ctrlMainMenu.Enabled = true;
				m_pParent.ctrlMainToolBar.Enabled = true;
				m_pParent.ctrlSubToolBar.Enabled = true;
			} // end of if edit noerror
		} // end of flgdProg_ValidateEdit

		/// <summary>
		/// コントロールの実行時イベント
		/// </summary>
		private void flgdProg_SetupEditor( object sender, RowColEventArgs e )
		{
			C1FlexGrid prgflgd = (C1FlexGrid)sender;

			// コマンド列の大文字化
			if(e.Col == (int)Common.PrgColumn.Command)
			{
				// The editor is taken to be a TextBox. In the Command column it forces uppercase
				// as the user types, so the names compared in IsCommandExist are uppercase.
				System.Windows.Forms.TextBox txtBox = (System.Windows.Forms.TextBox)prgflgd.Editor;
				txtBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			}
			else
			{
				// The other columns take the letters as typed.
				((System.Windows.Forms.TextBox)prgflgd.Editor).CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			}
		} // end of flgdProg_SetupEditor

		/// <summary>
		/// 編集中のキー入力チェック
		/// </summary>
		private void flgdProg_KeyPressEdit( object sender, KeyPressEditEventArgs e )
		{
			int ch;
			
			// Handled is set to true first, so every key is blocked unless the column's case below
			// lets it through. Codes 8 and 9 are Backspace and Tab. A column with no case, such as
			// No, blocks every key.
			ch = e.KeyChar;

			// プロパティでキー入力したキーを表示するのはイベント内で許可
			e.Handled = true;

			C1FlexGrid prgflgd = (C1FlexGrid)sender;

			// gridprog-keypress イベントから転写
			switch ((Common.PrgColumn)e.Col)
			{
				case Common.PrgColumn.Command:	// コマンド列
					// 英字、BackSpace、TAB、！、％、＊、／、＋、－、＜、＝、＞、１～４
					if(('A' <= ch && ch <= 'Z') || ('a' <= ch && ch <= 'z') || 8 == ch ||
						9 == ch || '!' == ch || '%' == ch || '*' == ch || '/' == ch ||
						'+' == ch || '-' == ch || '<' == ch || '=' == ch || '>' == ch ||
						'1' <= ch && ch <= '4')
					{
						e.Handled = false;
					}

					break;
				case Common.PrgColumn.Operation1:	// オペランド１列
					// 数字、.、BackSpace、TAB、PRG、PR、Pr、b、e、g、s、t、f、p、r、i、o、p、FR、fr
					if(('0' <= ch && ch <= '9') || '.' == ch || 8 == ch ||
						9 == ch || 'F' == ch || 'I' == ch || 'O' == ch ||
						'P' == ch || 'R' == ch || 'f' == ch || 'r' == ch ||
						'B' == ch || 'E' == ch || 'G' == ch || 'S' == ch ||
						'T' == ch || 'b' == ch || 'e' == ch || 'g' == ch ||
						's' == ch || 't' == ch || 'i' == ch || 'o' == ch ||
						'p' == ch)
					{
						e.Handled = false;
					}

					break;
				case Common.PrgColumn.Operation2:	// オペランド２列
					// 数字、.、BackSpace、TAB、PR、Pr、i、o、p、FR、fr
					if(('0' <= ch && ch <= '9') || '.' == ch || 8 == ch ||
						9 == ch || 'F' == ch || 'I' == ch || 'O' == ch ||
						'P' == ch || 'R' == ch || 'f' == ch || 'r' == ch ||
						'i' == ch || 'o' == ch || 'p' == ch)
					{
						e.Handled = false;
					}

					break;
				case Common.PrgColumn.Condition:	// 条件列
					// 数字、/、BackSpace、TAB、PRG、PR、Pr、b、e、g、s、t、f、p、r、i、o、p、FR、fr
					if(('0' <= ch && ch <= '9') || '/' == ch || 8 == ch ||
						9 == ch || 'F' == ch || 'I' == ch || 'O' == ch ||
						'P' == ch || 'R' == ch || 'f' == ch || 'r' == ch ||
						'B' == ch || 'E' == ch || 'G' == ch || 'S' == ch ||
						'T' == ch || 'b' == ch || 'e' == ch || 'g' == ch ||
						's' == ch || 't' == ch || 'i' == ch || 'o' == ch ||
						'p' == ch)
					{
						e.Handled = false;
					}

					break;
				case Common.PrgColumn.Result:		// 結果列
					// 数字、BackSpace、TAB、F、O、f、o
					if(('0' <= ch && ch <= '9') || 8 == ch || 9 == ch ||
						'F' == ch || 'O' == ch || 'f' == ch || 'o' == ch)
					{
						e.Handled = false;
					}

					break;
				// The comment column accepts any key. Its length is limited later, in Shift_JIS
				// bytes, in ValidateEdit.
				case Common.PrgColumn.Comment:		// コメント列
					e.Handled = false;
					break;
			} // end of switch
		} // end  of flgdProg_KeyPressEdit

		/// <summary>
		/// キー押下時のイベント
		/// </summary>
		private void flgdProg_KeyDown(System.Object sender, KeyEventArgs e)
		{
			C1FlexGrid prgflgd = (C1FlexGrid)sender;
			int nBeginRow;
			int nEndRow;
			int nBeginCol;
			int nEndCol;

			// ↓ 押下 行末ならデータ追加 Dupで最適化のために処理を分ける
			if (e.KeyCode == Keys.Down)
			{
				// Pressing Down on the last row appends a blank row, but only while the data rows
				// of all tabs together are below Common.D_MAX_PRG_STEP_1.
				if(prgflgd.Row == prgflgd.Rows.Count - 1)
				{
					int allrow = 0;

					for(int i = 0; i < TabControl.TabPages.Count; i++)
					{
						C1FlexGrid SrTabGrid = GetTabGrid(TabControl.TabPages[i]);
						// Each grid contributes its row count minus the header row. For example,
						// Main with 11 rows and one subroutine tab with 6 rows gives 10 + 5 = 15.
						allrow += SrTabGrid.Rows.Count - D_PRG_DATA_ROW;
					}

					if(allrow < Common.D_MAX_PRG_STEP_1)
					{
						AddRow(prgflgd);
					}

				}	// end of if CheckLastline
			} // end if e.KeyCode == Keys.Down
			// DEL BS押下でデータ削除
			else if (e.KeyCode == Keys.Delete ||
				e.KeyCode == Keys.Back)
			{
				// Delete and Backspace blank every cell in the selected rectangle, with the
				// corners put in order first. Each cleared editable cell raises CellChanged, so
				// the command data is blanked too, and a cleared Command also gets the index -1.
				nBeginRow = prgflgd.Row;
				nEndRow = prgflgd.RowSel;
				nBeginCol = prgflgd.Col;
				nEndCol = prgflgd.ColSel;

				if (nEndRow < nBeginRow)
				{
					int nValueChange = nBeginRow;
					nBeginRow = nEndRow;
					nEndRow = nValueChange;
				}
				if (nEndCol < nBeginCol)
				{
					int nValueChange = nBeginCol;
					nBeginCol = nEndCol;
					nEndCol = nValueChange;
				}
				for (int i = 0;i < nEndRow - nBeginRow + 1;i ++)
				{
					for (int j = 0;j < nEndCol - nBeginCol + 1;j ++)
					{
						prgflgd[nBeginRow + i,nBeginCol + j] = "";
					}
				}
			}										// end of if e.KeyCode == Keys.Delete || 
		} // end of flgdPrgData_KeyDown

		/// <summary>
		/// 直接編集時のキー押下
		/// </summary>
		private void flgdProg_KeyDownEdit( object sender, KeyEditEventArgs e )
		{
			C1FlexGrid prgflgd = (C1FlexGrid)sender;

			// 最終行のコメント列でリターン押下なら行を追加
			if (e.KeyCode == Keys.Return &&				// リターンキーが押されている
				prgflgd.Row == prgflgd.Rows.Count - 1 &&		// 末尾行
				prgflgd.Col == (int)Common.PrgColumn.Comment &&	// 編集対象がｺﾒﾝﾄ列
				prgflgd.Rows.Count - D_PRG_DATA_ROW < Common.D_MAX_PRG_STEP_1)	// 最大ステップ数未満
			{
				AddRow(prgflgd);	// 行の末尾に行を追加する
			}
		} // end of flgdProg_KeyDownEdit

		/// <summary>
		/// 入力範囲選択終了イベント
		/// </summary>
		private void flgdProg_Leave(object sender, System.EventArgs e)
		{
			// When focus leaves a grid, the parent's PosEditButton is set to false.
			m_pParent.PosEditButton = false;
		} // end of flgdProg_Leave

		/// <summary>
		/// 直接入力終了
		/// </summary>
		private void flgdProg_LeaveEdit( object sender, RowColEventArgs e )
		{
			// The parent's menus and toolbars are enabled again when the editor closes. This
			// covers edits that are cancelled as well as edits that are accepted.
			m_pParent.ctrlMainMenu.Enabled = true;
			m_pParent.ctrlMainToolBar.Enabled = true;
			m_pParent.ctrlSubToolBar.Enabled = true;
		} // end of flgdProg_LeaveEdit

		/// <summary>
		/// マウスボタン押下時のイベント
		/// </summary>
		private void flgdProg_MouseDown(System.Object sender, MouseEventArgs e)
		{
			C1FlexGrid prgflgd = (C1FlexGrid)sender;
			int nBeginRow, nEndRow, nBeginCol, nEndCol;

			// マウス右ボタンならメニュー表示
			if (e.Button == MouseButtons.Right)
			{
				// 表示データ部なら
				if(D_PRG_DATA_ROW <= prgflgd.Row)
				{
					nBeginCol = prgflgd.Col;
					nEndCol = prgflgd.ColSel;
					nBeginRow = prgflgd.Row;
					nEndRow = prgflgd.RowSel;

					if (nEndCol < nBeginCol)
					{
						int nValueChange = nBeginCol;
						nBeginCol = nEndCol;
						nEndCol = nValueChange;
					}
					if (nEndRow < nBeginRow)
					{
						int nValueChange = nBeginRow;
						nBeginRow = nEndRow;
						nEndRow = nValueChange;
					}
					// A selection spanning Command through Comment enables all four items.
					if (nBeginCol == (int)Common.PrgColumn.Command && nEndCol == (int)Common.PrgColumn.Comment)
					{
						for (int i = 0;i < 4;i ++)
						{
							ctxPrgEditMenu.Items[i].Enabled = true;
						}
						// Delete is disabled when the grid has a single data row, or when the
						// selection covers every data row. For example, with 3 data rows,
						// selecting rows 1 to 3 gives 3 == 4 - 1.
						if (prgflgd.Rows.Count == D_PRG_DATA_ROW + 1 ||
							nEndRow - nBeginRow + 1 == prgflgd.Rows.Count - 1)
						{
							ctxPrgEditMenu.Items[3].Enabled = false;
						}
						prgflgd.ContextMenuStrip = ctxPrgEditMenu;
					}
					else if (nBeginCol == (int)Common.PrgColumn.Command)
					{
						ctxPrgEditMenu.Items[0].Enabled = false;
						ctxPrgEditMenu.Items[1].Enabled = true;
						ctxPrgEditMenu.Items[2].Enabled = true;
						ctxPrgEditMenu.Items[3].Enabled = true;
						if (prgflgd.Rows.Count == D_PRG_DATA_ROW + 1 ||
							nEndRow - nBeginRow + 1 == prgflgd.Rows.Count - 1)
						{
							ctxPrgEditMenu.Items[3].Enabled = false;
						}
						prgflgd.ContextMenuStrip = ctxPrgEditMenu;
					}
					else
					{
						prgflgd.ContextMenuStrip = null;
					}
				}
				else
				{
					prgflgd.ContextMenuStrip = null;
				}
			}
		} // end of flgdProg_MouseDown

		public void mnuCopy_Click(object sender, System.EventArgs e)
		{
			// These menu handlers act on the grid of the selected tab, not on the grid that was
			// clicked.
			C1FlexGrid flgd = GetActiveGrid();
			if(flgd != null)
			{
				// Copy requires a selection from Command to Comment. Otherwise resource message
				// 386 is shown.
				if (flgd.Col == (int)Common.PrgColumn.Command && flgd.ColSel == (int)Common.PrgColumn.Comment)
				{
					//プログラムデータコーピー
					PrgDataCopy(flgd);
				}
				else
				{
					Common.DispMessage(386);
				}
			}
		}

		public void mnuPaste_Click(object sender, System.EventArgs e)
		{
			C1FlexGrid flgd = GetActiveGrid();
			if(flgd != null)
			{
				//プログラムデータ貼付
				PrgDataPaste(flgd);
			}
		}

		public void mnuInsert_Click(object sender, System.EventArgs e)
		{
			C1FlexGrid flgd = GetActiveGrid();
			if(flgd != null)
			{
				InsertRow(flgd);
			}
		}

		public void mnuDelete_Click(object sender, System.EventArgs e)
		{
			C1FlexGrid flgd = GetActiveGrid();
			if(flgd != null)
			{
				DeleteRow(flgd);
			}
		}

		
		/// <summary>
		/// The SR number box, its label and the add button are shown only in split mode.
		/// </summary>
		private void chkSrDivide_CheckedChanged(object sender, System.EventArgs e)
		{
			lblSrNo.Visible = chkSrDivide.Checked;
			numSrNo.Visible	= chkSrDivide.Checked;
			btnAdd.Visible = chkSrDivide.Checked;

			if(chkSrDivide.Checked)
			{
				//分割
				DivideMethod(m_ProgramInfo.Clone());
			}
			else
			{
				//合体
				UnionMethod();
			}

			// After either change, the Main grid is rebuilt from m_ProgramInfo, and SetPrgData
			// points its Tag at the current object.
			ClearPrgData(flgdProg);
			SetPrgData(flgdProg, m_ProgramInfo);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			int allrow = 0;

			for(int i = 0; i < TabControl.TabPages.Count; i++)
			{
				C1FlexGrid SrTabGrid = GetTabGrid(TabControl.TabPages[i]);
				allrow += SrTabGrid.Rows.Count - D_PRG_DATA_ROW;
			}

			// A new subroutine needs room for 3 rows in the total across all tabs: SR, one blank
			// row, and SRET.
			if(allrow + 3 <= Common.D_MAX_PRG_STEP_1)
			{
				Common.ProgramInfo	info = new Common.ProgramInfo();
				Common.CommandData sr = new Common.CommandData();
				sr.nCmdIdx = IsCommandExist("SR");
				sr.strCmd = "SR";
				// Operand 1 of the SR row is the number chosen in numSrNo. The same number names
				// the tab, for example "SR7".
				sr.strOperation1 = numSrNo.Value.ToString();
				info.arrCmdList.Add(sr);					// add to cmdarray
				Common.CommandData sret = new Common.CommandData();
				sret.nCmdIdx = IsCommandExist("SRET");
				sret.strCmd = "SRET";
				// The blank row is added before the SRET, so the tab shows SR, blank, SRET in that
				// order.
				info.arrCmdList.Add(new Common.CommandData());	// add to cmdarray
				info.arrCmdList.Add(sret); // add to cmdarray

				// AddSubMethod returns a grid with only its header row, so SetSubData can append
				// to it without clearing it first.
				C1FlexGrid NewFlgd = AddSubMethod(numSrNo.Value.ToString(), info);

				SetSubData(info, NewFlgd);

				DataEdit = true;

				//SR番号の更新 (at its maximum the number stays)
				if(numSrNo.Value < numSrNo.Maximum)
				{
					numSrNo.Value ++;
				}
			}
			else
			{
				string msg = Common.GetResourceStr(450) + "\r\n"
								+ Common.D_MAX_PRG_STEP_1 + Common.GetResourceStr(455);
				// The message shows resource 450 on one line, then the step limit followed by
				// resource 455.
				MessageBox.Show(msg, Application.ProductName);
			}
		}


		private void TabControl_TabCloseButtonClick(object sender, TabEventArgs e)
		{
			// Tab 0, which is Main, cannot be closed. The close button only removes subroutine
			// tabs.
			if(0 < e.nIndex && e.nIndex < TabControl.TabCount)
			{
				string strmsg = Common.GetResourceStr(3219);
				if(MessageBox.Show(strmsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
					== DialogResult.OK)
				{
					// The tab is disposed together with its grid. UnionMethod collects only the
					// tabs that are still present, so the rows of a closed subroutine leave the
					// program.
					TabPage tab = TabControl.TabPages[e.nIndex];
					TabControl.TabPages.RemoveAt(e.nIndex);
					tab.Dispose();
				}
			}
		}


		/// <summary>
		/// プログラム名が編集されたら情報を保存する
		/// </summary>
		private void txtProgramTitle_TextChanged(object sender, System.EventArgs e)
		{
			// The title is kept in m_ProgramInfo. UnionMethod copies it into the merged object it
			// builds.
			m_ProgramInfo.strTitle = txtProgramTitle.Text;
		} // end of txtProgramTitle_TextChanged

		/// <summary>
		/// エラー情報表示 閉じるボタンクリックイベント
		/// </summary>
		private void btnErrClose_Click(object sender, System.EventArgs e)
		{
			ChangeErrDisp(false);
			// The tab control is redrawn after it grows back to full height.
			TabControl.Invalidate();
		}

		/// <summary>
		/// エラー情報表示の切り替え
		/// </summary>
		public void ChangeErrDisp(bool p_bDisp)
		{
			if(!p_bDisp)
			{
				// With the error panel hidden, the tab control fills the form height minus 80
				// pixels. With the panel shown, it gets 120 pixels less so the error grid fits
				// beneath it.
				TabControl.Height = this.Height - 80;
				flgdPrgErr.Visible = false;
				btnErrClose.Visible = false;
			}
			else
			{
				TabControl.Height = this.Height - 200;
				flgdPrgErr.Visible = true;
				btnErrClose.Visible = true;
				// Column 0 of the error grid has the data type Int32, so the sort is numeric: 2
				// comes before 10.
				flgdPrgErr.Sort(SortFlags.Ascending, 0);		//No.1 -> 9で表示
			}
		}

		/// <summary>
		/// データ表示情報更新
		/// </summary>
		public void SetPrgData(C1FlexGrid p_Grid, Common.ProgramInfo p_Info)
		{
			// The grid is appended to, not replaced. Callers run ClearPrgData first, except on
			// Load, where the grid still has only its header row.
			PrgDataSwap = true;

			string tmpsrt = "";						// 文字列作成ワーク
			double dValue;

			for(int i = 0; i < p_Info.arrCmdList.Count; i++)
			{
				tmpsrt = "";

				Common.CommandData		CmdData = (Common.CommandData)p_Info.arrCmdList[i];

				// Each row is one tab-separated string, and AddItem fills it from column 0: No,
				// Command, Operand 1, Operand 2, Condition, Result, Comment. The numbers are i +
				// 1, so they always count from 1 in list order.
				tmpsrt += (i + 1).ToString() + "\t";
				tmpsrt += CmdData.strCmd + "\t";

				// TIM
				if(CmdData.strCmd == "TIM" && CmdData.strOperation1.IndexOf('.') >= 0 && Double.TryParse(CmdData.strOperation1, out dValue))
				{
					// This rewrites the stored data, not just the display. A TIM operand such as
					// "2.5" is saved back as "2.50".
					CmdData.strOperation1 = dValue.ToString("F2");
				}
				// TIM

				tmpsrt += CmdData.strOperation1 + "\t";

				// PLS
				if(CmdData.strCmd == "PLS" && CmdData.strOperation2.IndexOf('.') >= 0 && Double.TryParse(CmdData.strOperation2, out dValue))
				{
					CmdData.strOperation2 = dValue.ToString("F1");
				}
				// PLS

				tmpsrt += CmdData.strOperation2 + "\t";
				tmpsrt += CmdData.strCondition + "\t";
				tmpsrt += CmdData.strResult + "\t";
				tmpsrt += CmdData.strComment;

				p_Grid.AddItem(tmpsrt);
				p_Grid.Rows[p_Grid.Rows.Count - 1].Height = 19;
			}

			// The grid's Tag is bound to the list it shows, so CellChanged edits that same list.
			p_Grid.Tag = p_Info;

			PrgDataSwap = false;
		} // end of SetPrgData

		/// <summary>
		/// SetSubData differs from SetPrgData in two ways: it does not reformat TIM or PLS
		/// operands, and it does not set the Tag. AddSubMethod has already set the Tag.
		/// </summary>
		public void SetSubData(Common.ProgramInfo Info, C1FlexGrid p_Flgd)
		{
			string tmpsrt = "";						// 文字列作成ワーク

			PrgDataSwap = true;

			for(int i = 0; i < Info.arrCmdList.Count; i++)
			{
				tmpsrt = "";

				Common.CommandData		CmdData	= (Common.CommandData)Info.arrCmdList[i];

				tmpsrt += (i + 1).ToString() + "\t";
				tmpsrt += CmdData.strCmd + "\t";
				tmpsrt += CmdData.strOperation1 + "\t";
				tmpsrt += CmdData.strOperation2 + "\t";
				tmpsrt += CmdData.strCondition + "\t";
				tmpsrt += CmdData.strResult + "\t";
				tmpsrt += CmdData.strComment;
  

				p_Flgd.AddItem(tmpsrt);
				p_Flgd.Rows[p_Flgd.Rows.Count - 1].Height = 19;
			}

			PrgDataSwap = false;

		} // end of SetSubData

		public void ClearPrgData( C1FlexGrid p_Grid )
		{
			// Every row below the header is removed, and the header row stays.
			p_Grid.Rows.RemoveRange(D_PRG_DATA_ROW, p_Grid.Rows.Count - D_PRG_DATA_ROW);
		} // end of ClearPrgData

		/// <summary>
		/// 入力されたコマンドが存在するかのチェック
		/// </summary>
		public int IsCommandExist(string p_strCommand)
		{
			int com = -1;								// -1 = no data find

			// An empty name returns -1 without searching. Otherwise, the result is the index of
			// the first exact, case-sensitive match in Common.g_CommandList. For example, if "SR"
			// is the fifth entry, the result is 4.
			if(0 < p_strCommand.Length)
			{
				for(int i = 0; i < Common.g_CommandList.Count; i++)
				{
					Common.ProgramFormat		CmdData = (Common.ProgramFormat)Common.g_CommandList[i];
					if(CmdData.strCmd == p_strCommand)
					{
						com = i;
						break;
					}
				} // end of for
			} // end of if

			return com;		// -1 = no data find
		} // end of IsCommandExist

		/// <summary>
		/// プログラムのエラーチェック
		/// </summary>
		public bool CheckProgram()
		{
			bool stat = false;

			ArrayList PrgErr = new ArrayList();

			// Blank commands are stripped from every tab first. Then clearing the checkbox raises
			// CheckedChanged, which merges the tabs back into m_ProgramInfo. The event fires only
			// if split mode was on; if it was already off, nothing is merged.
			DeleteNullRow();

			// チェック前にデータの並べ替え
			this.chkSrDivide.Checked = false;
			ClearPrgData(flgdProg);
			SetPrgData(flgdProg,m_ProgramInfo);

			// FrmMain.CheckProgram checks the flat list and fills PrgErr with ProgramErrorData
			// items. A pass hides the error panel.
			if(m_pParent.CheckProgram ( m_ProgramInfo.arrCmdList, PrgErr ))
			{
				btnErrClose_Click(null, new System.EventArgs());
				stat = true;
			}
			else
			{
				// 過去の結果を削除
				int nRows = flgdPrgErr.Rows.Count;
				// RemoveItem with no argument removes the last row. Running it Rows.Count - 1
				// times leaves only the header row.
				for(int i = D_PRG_DATA_ROW; i < nRows; i ++)
				{
					flgdPrgErr.RemoveItem();
				}
				// エラーメッセージ行の表示
				for(int nErrCount = 0; nErrCount < PrgErr.Count; nErrCount ++)
				{
					Common.ProgramErrorData PrgerrorData = (Common.ProgramErrorData)PrgErr[nErrCount];
					for(int i = 0; i < PrgerrorData.arrDetail.Count; i ++)
					{
						string strErr = (string)PrgerrorData.arrDetail[i];
						// Each detail string gets its own error row, under its error's strNo.
						flgdPrgErr.AddItem(PrgerrorData.strNo + "\t" + strErr);
					}
				}

				ChangeErrDisp(true);
				//エラー行を表示
				if (0 < PrgErr.Count)
				{
					Common.ProgramErrorData PrgerrorData = (Common.ProgramErrorData)PrgErr[0];

					int index = 0;
					// The first error's strNo is taken as a 1-based step number, and the cursor
					// jumps to that row. For example, "12" selects row 12. A strNo that does not
					// parse leaves index 0, which fails the range test, so the cursor stays where
					// it was.
					int.TryParse(PrgerrorData.strNo,out index);

					if(D_PRG_DATA_ROW <= index - 1 + D_PRG_DATA_ROW
						 && index - 1 + D_PRG_DATA_ROW < flgdProg.Rows.Count)
					{
						flgdProg.Col = 0;
						flgdProg.Row = index - 1 + D_PRG_DATA_ROW;
					}
				}
			} // end of if

			return stat;
		} // end of CheckProgram

		/// <summary>
		/// プログラムデータのコピー
		/// </summary>
		public void PrgDataCopy(C1FlexGrid p_Grid)
		{
			// クリップボードに保存されているすべてのテキストデータを削除します。
			Clipboard.Clear();

			// データをクリップボードへコピー
			if (p_Grid.Clip.Length > 0)
			{
				// Clip is the selection as text, with tabs between cells and line breaks between
				// rows. This is the same format PrgDataPaste reads.
				Clipboard.SetText(p_Grid.Clip);
			}
		} // end of PrgDataCopy

		/// <summary>
		/// プログラムデータの貼付
		/// </summary>
		public void PrgDataPaste(C1FlexGrid p_Grid)
		{
			string	strClip = Clipboard.GetText();			// クリップボードからデータ取得
			string []strRowArray;							// 配列格納
			string []strFieldArray;							// 配列格納

			// Trailing line breaks are trimmed, so text that ends with a newline does not paste an
			// extra empty row.
			strClip = strClip.TrimEnd(new char[] {'\r', '\n'});
			// 行区切りで分割
			strRowArray = strClip.Split(new string[] {"\r\n", "\r", "\n"},
			                            StringSplitOptions.None);
			// 分割した行分だけループ
			for(int NowRow = 0;
				NowRow < strRowArray.Length && p_Grid.Row + NowRow < p_Grid.Rows.Count;
			    NowRow ++)
			{
				// タブ区切りで分割
				strFieldArray = strRowArray[NowRow].Split(new char[] {'\t'});

				// 貼り付け行が編集可能エリア範囲外
				if(p_Grid.Col != (int)Common.PrgColumn.Command)
				{
					// The cursor must be in the Command column, or message 393 is shown and
					// nothing is pasted.
					Common.DispMessage(393);
					break;
				}
				else
				{
					// コマンド列からコメント列に貼り付け
					for(int nNowCol = (int)Common.PrgColumn.Command;
					    nNowCol - 1 < strFieldArray.Length && nNowCol <= (int)Common.PrgColumn.Comment;
					    nNowCol ++)
					{
						// 貼り付け先の値を初期化(数値列対策) 追記するなら削除
						p_Grid[p_Grid.Row + NowRow, nNowCol] = "";
						// Field nNowCol - 1 goes to column nNowCol. With Command at column 1, a
						// row copied from Command through Comment lines up one field per column.
						// The values reach the data only through CellChanged, so the editor's key
						// filter and length checks are not applied to them.
						p_Grid[p_Grid.Row + NowRow, nNowCol] = strFieldArray[nNowCol - 1];
					}
				} // end of if
			}// end of for NowRow Count
		} // end of PrgDataPaste

		/// <summary>
		/// 行の追加
		/// </summary>
		public void AddRow(C1FlexGrid p_Grid)
		{
			Common.ProgramInfo info = (Common.ProgramInfo)p_Grid.Tag;
			info.arrCmdList.Add(new Common.CommandData());					// データ列追加
			// The new row's No cell is the cursor row + 1. Callers add a row only when the cursor
			// is on the last row, so the number follows on. For example, with 5 data rows and the
			// cursor on row 5, the new row is numbered "6".
			p_Grid.AddItem((p_Grid.Row + 1).ToString());	// No列に更新番号追加
			p_Grid.Rows[p_Grid.Rows.Count - 1].Height = 19;
		} // end of AddRow

		/// <summary>
		/// 行挿入
		/// </summary>
		public void InsertRow(C1FlexGrid p_Grid)
		{
			int nBeginRow;
			int nEndRow;
			int nFlgdRowCount;
			int nCount;

			nBeginRow = p_Grid.Row;
			nEndRow = p_Grid.RowSel;
			// This is the list index of the top selected row, and the new blank commands go in
			// front of it. For example, selecting rows 3 to 4 inserts two entries at indexes 2 and
			// 3, and the old row 3 moves to row 5.
			nCount = Math.Min(p_Grid.Row, p_Grid.RowSel) - FrmProgram.D_PRG_DATA_ROW;	//挿入位置 (top row of the selection)
			Common.ProgramInfo info = (Common.ProgramInfo)p_Grid.Tag;

			// 上から選択
			if (nEndRow < nBeginRow)
			{
				int nValueChange = nBeginRow;
				nBeginRow = nEndRow;
				nEndRow = nValueChange;
			}

			nFlgdRowCount = nEndRow - nBeginRow + 1;	// 挿入範囲

			PrgDataSwap = true;

			//行の挿入
			if(D_PRG_DATA_ROW <= nBeginRow && nBeginRow < info.arrCmdList.Count + D_PRG_DATA_ROW)
			{
				// data max check 全てのグリッドの合計に修正
				int nGridCount = 0;

				int allrow = 0;

				for(int i = 0; i < TabControl.TabPages.Count; i++)
				{
					C1FlexGrid SrTabGrid = GetTabGrid(TabControl.TabPages[i]);
					allrow += SrTabGrid.Rows.Count - D_PRG_DATA_ROW;
				}

				// This is the number of rows in the other tabs. The grid counts are read before
				// the insert, and this list's own count is subtracted out.
				nGridCount = allrow - info.arrCmdList.Count;

				for(int i = 0; i < nFlgdRowCount; i ++)
				{
					info.arrCmdList.Insert(nCount + i, new Common.CommandData());
				}

				// Any excess over the limit is cut from the end of this list. For example, if the
				// other tabs plus this list come to one over the limit after the insert, this
				// list's last entry is removed.
				if(Common.D_MAX_PRG_STEP_1 < nGridCount + info.arrCmdList.Count)
				{
					info.arrCmdList.RemoveRange(info.arrCmdList.Count - (nGridCount + info.arrCmdList.Count - Common.D_MAX_PRG_STEP_1), nGridCount + info.arrCmdList.Count - Common.D_MAX_PRG_STEP_1);
				}

				ClearPrgData(p_Grid);
				SetPrgData(p_Grid, info);

				// The cursor goes back to the top of the inserted block, and the list is redrawn
				// so that every row is numbered again.
				p_Grid.Row = nBeginRow;
				DataEdit = true;
			}
			else
			{
				// A cursor above or below the data rows gets resource messages 388 and 389 instead
				// of an insert.
				MessageBox.Show(Common.GetResourceStr(388) + "\r\n"
								+ Common.GetResourceStr(389), Application.ProductName);
			}
			PrgDataSwap = false;
		} // end of InsertRow

		/// <summary>
		/// 行削除
		/// </summary>
		public void DeleteRow(C1FlexGrid p_Grid)
		{
			int nBeginRow;
			int nEndRow;
			int nFlgdRowCount;

			nBeginRow = p_Grid.Row;
			nEndRow = p_Grid.RowSel;
			Common.ProgramInfo info = (Common.ProgramInfo)p_Grid.Tag;
			PrgDataSwap = true;
			// 上から選択
			if (nEndRow < nBeginRow)
			{
				int nValueChange = nBeginRow;
				nBeginRow = nEndRow;
				nEndRow = nValueChange;
			}

			// 最終行以外なら
			if (p_Grid.BottomRow != 1)
			{
				nFlgdRowCount = nEndRow - nBeginRow + 1;		//最大値

				//行の削除
				if(D_PRG_DATA_ROW <= nBeginRow && nBeginRow < Common.D_POS_MAX + 1)
				{
					if(0 < info.arrCmdList.Count)
					{
						// そのままの向きで
						info.arrCmdList.RemoveRange(nBeginRow - D_PRG_DATA_ROW, nFlgdRowCount);
						ClearPrgData(p_Grid);
						SetPrgData(p_Grid, info);
						// 末尾行の対策
						p_Grid.Row = (D_PRG_DATA_ROW <= nBeginRow - 1) ? nBeginRow - 1 : D_PRG_DATA_ROW;
						DataEdit = true;
					}  // end iof if cmdarrayindex > 0
				}
				else
				{
					MessageBox.Show(Common.GetResourceStr(386) + "\r\n"
									+ Common.GetResourceStr(387), Application.ProductName);
				} // end of if LessThan D_POS_MAX
			} // end of if p_Girid->BottomRow != 1
			PrgDataSwap = false;
		} // end of DeleteRow

		/// <summary>
		/// プログラムから０行を削除
		/// </summary>
		public void DeleteNullRow()
		{
			PrgDataSwap = true;
			// サブルーチンの確認 
			for(int i = 0; i < TabControl.TabCount; i ++)
			{
				C1FlexGrid SrTabGrid = GetTabGrid(TabControl.TabPages[i]);
				if(SrTabGrid != null)
				{
					Common.ProgramInfo info = (Common.ProgramInfo)SrTabGrid.Tag;

					for(int j = 0; j < info.arrCmdList.Count; j ++)
					{
						Common.CommandData CmdData = (Common.CommandData)info.arrCmdList[j];

						// 行内部に0行が存在
						if(info.arrCmdList.Count > 1 && CmdData.strCmd.Length == 0)
						{
							info.arrCmdList.RemoveAt(j);
							j--;
							DataEdit = true;
						}
					}

					if(SrTabGrid != null)
					{
						// Every grid is redrawn, even when nothing was removed, so its row numbers
						// match the list.
						ClearPrgData(SrTabGrid);
						SetPrgData(SrTabGrid, info);
					}
				}
			} // 0行が存在

			PrgDataSwap = false;
		} // end of DeleteNullRow

		public C1FlexGrid GetActiveGrid()
		{
			C1FlexGrid flgd = null;

			TabPage tabpg = TabControl.SelectedTab;

			// The result is the first C1FlexGrid on the selected tab, or null if that tab has
			// none.
			foreach (Control ctl in tabpg.Controls)
			{
				if(ctl is C1FlexGrid)
				{
					flgd = (C1FlexGrid)ctl;
					break;
				}
			}

			return flgd;
		}

		public C1FlexGrid GetTabGrid(TabPage p_TabPage)
		{
			C1FlexGrid flgd = null;

			foreach (Control ctl in p_TabPage.Controls)
			{
				if(ctl is C1FlexGrid)
				{
					flgd = (C1FlexGrid)ctl;
					break;
				}
			}

			return flgd;
		}

		public C1FlexGrid AddSubMethod(String p_strNo, Common.ProgramInfo p_Info)
		{
			// Subroutine tabs are titled "SR" followed by the number and four spaces.
			string TabName = "SR" + p_strNo + "    ";
			TabControl.TabPages.Add(TabName);

			// インスタンス生成
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgram));
			C1.Win.C1FlexGrid.C1FlexGrid NewFlgd = new C1.Win.C1FlexGrid.C1FlexGrid();

			((System.ComponentModel.ISupportInitialize)(NewFlgd)).BeginInit();
			// The column layout comes from the same resource as flgdProg, so the PrgColumn indices
			// hold in every tab.
			NewFlgd.ColumnInfo = resources.GetString("flgdProg.ColumnInfo");
			NewFlgd.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			NewFlgd.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			NewFlgd.Location = new System.Drawing.Point(6, 5);
			NewFlgd.Name = TabName;
			NewFlgd.Rows.Count = 1;
			NewFlgd.Rows.DefaultSize = 16;
			NewFlgd.Size = new System.Drawing.Size(587, 299);
			NewFlgd.TabIndex = 2;

			// イベント追加
			NewFlgd.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_StartEdit);
			NewFlgd.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_SetupEditor);
			NewFlgd.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flgdProg_ValidateEdit);
			NewFlgd.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flgdProg_KeyDownEdit);
			NewFlgd.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.flgdProg_KeyPressEdit);
			NewFlgd.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_CellChanged);
			NewFlgd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flgdProg_KeyDown);
			NewFlgd.Leave += new System.EventHandler(this.flgdProg_Leave);
			NewFlgd.LeaveEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_LeaveEdit);
			NewFlgd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flgdProg_MouseDown);

			//
			// タブにコントロールを配置
			//
			TabControl.TabPages[TabControl.TabPages.Count - 1].Controls.Add(NewFlgd);
			// The tab's Tag holds numSrNo's current value. This also happens when DivideMethod
			// calls here, where the tab name comes from the SR's operand instead.
			TabControl.TabPages[TabControl.TabPages.Count - 1].Tag = numSrNo.Value;

			((System.ComponentModel.ISupportInitialize)(NewFlgd)).EndInit();

			PrgDataSwap = true;

			// １行目の幅をあける
			NewFlgd.Rows[0].Height = 30;

			// コマンド部見出しの初期化表示
			NewFlgd.Cols[(int)Common.PrgColumn.No].Caption = Common.GetResourceStr(711);			// No
			NewFlgd.Cols[(int)Common.PrgColumn.Command].Caption = Common.GetResourceStr(726);			// コマンド
			NewFlgd.Cols[(int)Common.PrgColumn.Operation1].Caption = Common.GetResourceStr(727);		// オペランド１
			NewFlgd.Cols[(int)Common.PrgColumn.Operation2].Caption = Common.GetResourceStr(728);		// オペランド２
			NewFlgd.Cols[(int)Common.PrgColumn.Condition].Caption = Common.GetResourceStr(729);		// 条件
			NewFlgd.Cols[(int)Common.PrgColumn.Result].Caption = Common.GetResourceStr(730);			// 結果
			NewFlgd.Cols[(int)Common.PrgColumn.Comment].Caption = Common.GetResourceStr(731);			// コメント


			//
			//ディフォルトサイズ
			//
			NewFlgd.Height = TabControl.Height - 35;
			NewFlgd.Width = TabControl.Width - 18;
			NewFlgd.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

			NewFlgd.Tag = p_Info;

			PrgDataSwap = false;
			return NewFlgd;
		}

		/// <summary>
		/// Walks the flat list. Each SR..SRET block becomes its own tab, named from the SR's
		/// Operand 1, and every other row (an SR with no SRET and the rows after it too) stays in
		/// the main list. The main list is cleared first, so the caller must pass a copy, not
		/// m_ProgramInfo itself.
		/// </summary>
		public void DivideMethod(Common.ProgramInfo p_Info)
		{
			m_ProgramInfo.arrCmdList.Clear();

			for(int i = 0; i < p_Info.arrCmdList.Count; i ++)
			{
				Common.CommandData CmdData = (Common.CommandData)p_Info.arrCmdList[i];

				//まず該当行を探查
				if(CmdData.strCmd == "SR")
				{
					Common.ProgramInfo SubInfo = new Common.ProgramInfo();
					SubInfo.arrCmdList.Add(CmdData);

					// The increment skips past the SR entry itself. When the inner loop breaks on
					// SRET, i points at that SRET, and the outer loop's increment moves past it.
					// For example, [A, SR 1, B, SRET, C] leaves Main as [A, C] and makes a tab
					// "SR1" holding [SR 1, B, SRET].
					i ++;

					// SRETまでのリストを作る
					for(; i < p_Info.arrCmdList.Count; i ++)
					{
						Common.CommandData SubCmdData = (Common.CommandData)p_Info.arrCmdList[i];
						SubInfo.arrCmdList.Add(SubCmdData);

						// SRETが見つかればサブルーチン作る
						if(SubCmdData.strCmd == "SRET")
						{
							// SR1 -> タブSR1
							// 該当プログラム追加 +小コマンドリスト
							C1FlexGrid NewFlgd = AddSubMethod(CmdData.strOperation1, SubInfo);

							// フォームの表示を更新 データ
							SetSubData(SubInfo, NewFlgd);
							break;
						}
					} // end of inner for

					// An SR with no SRET after it makes no tab: its rows stay in the main list.
					if(i == p_Info.arrCmdList.Count)
					{
						m_ProgramInfo.arrCmdList.AddRange(SubInfo.arrCmdList);
					}
				}
				else
				{
					// Rows outside any SR..SRET block stay in Main, in their original order.
					m_ProgramInfo.arrCmdList.Add(CmdData);
				}
			} // end of for
		} // end of DivideMethod

		public void UnionMethod()
		{
			//タブ数取得
			Common.ProgramInfo info = new Common.ProgramInfo();
			info.strTitle = m_ProgramInfo.strTitle;
			int nTabCount = TabControl.TabCount;

			// Every tab is collected in tab order, starting with Main at index 0. Subroutines
			// therefore come after the main body. For example, Main [A, C] plus SR1 [SR 1, B,
			// SRET] gives [A, C, SR 1, B, SRET].
			for(int i = 0; i < nTabCount; i ++)
			{
				C1FlexGrid flgd = GetTabGrid(TabControl.TabPages[i]);

				if(flgd != null)
				{
					Common.ProgramInfo tabinfo = (Common.ProgramInfo)flgd.Tag;

					for(int j = 0; j < tabinfo.arrCmdList.Count; j ++)
					{
						info.arrCmdList.Add(tabinfo.arrCmdList[j]);
					} // end of for
				} // end of if
			} // end of for

			//タブの削除・指定内容の先頭に戻します。
			for(int i = 1; i < nTabCount; i ++)
			{
				// Always removes the last tab until only Main is left, and disposes it with its grid.
				TabPage tab = TabControl.TabPages[TabControl.TabCount - 1];
				TabControl.TabPages.RemoveAt(TabControl.TabCount - 1);
				tab.Dispose();
			}
			// m_ProgramInfo becomes a new object. flgdProg.Tag still points at the old one until
			// SetPrgData runs, so the caller must redraw the Main grid afterwards.
			m_ProgramInfo = info.Clone();

		} // end of UnionMethod

		/// <summary>
		/// メインフォーム破棄時
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} // end of Dispose

		/// <summary>
		/// Designerを使用するときは InitializeComponent() を呼ぶ必要があります。
		/// コンストラクタではなく、フォームのプロパティを設定をする個所です。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgram));
			this.label1 = new System.Windows.Forms.Label();
			this.txtProgramTitle = new System.Windows.Forms.TextBox();
			this.flgdPrgErr = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnErrClose = new System.Windows.Forms.Button();
			this.ctxPrgEditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAdd = new System.Windows.Forms.Button();
			this.numSrNo = new System.Windows.Forms.NumericUpDown();
			this.lblSrNo = new System.Windows.Forms.Label();
			this.chkSrDivide = new System.Windows.Forms.CheckBox();
			this.TabControl = new TabControlEx();
			this.tabMain = new System.Windows.Forms.TabPage();
			this.flgdProg = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.flgdPrgErr)).BeginInit();
			this.ctxPrgEditMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSrNo)).BeginInit();
			this.TabControl.SuspendLayout();
			this.tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flgdProg)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 12);
			this.label1.TabIndex = 0;
			this.label1.Tag = "749";
			this.label1.Text = "プログラムタイトル";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtProgramTitle
			// 
			this.txtProgramTitle.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtProgramTitle.Location = new System.Drawing.Point(103, 13);
			this.txtProgramTitle.MaxLength = 16;
			this.txtProgramTitle.Name = "txtProgramTitle";
			this.txtProgramTitle.ShortcutsEnabled = false;
			this.txtProgramTitle.Size = new System.Drawing.Size(143, 19);
			this.txtProgramTitle.TabIndex = 1;
			this.txtProgramTitle.TextChanged += new System.EventHandler(this.txtProgramTitle_TextChanged);
			//
			// flgdPrgErr
			//
			this.flgdPrgErr.AllowEditing = false;
			this.flgdPrgErr.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.flgdPrgErr.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flgdPrgErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.flgdPrgErr.ColumnInfo = "2,0,0,0,0,80,Columns:0{Width:45;Caption:\"No\";Style:\"DataType:System.Int32;TextAl" +
    "ign:RightCenter;\";StyleFixed:\"TextAlign:CenterCenter;\";}\t1{Width:429;Caption:\"エ" +
    "ラー内容\";}\t";
			this.flgdPrgErr.Location = new System.Drawing.Point(12, 382);
			this.flgdPrgErr.Name = "flgdPrgErr";
			this.flgdPrgErr.Rows.Count = 5;
			this.flgdPrgErr.Rows.DefaultSize = 16;
			this.flgdPrgErr.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flgdPrgErr.Size = new System.Drawing.Size(512, 112);
			this.flgdPrgErr.TabIndex = 3;
			//
			// btnErrClose
			//
			this.btnErrClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnErrClose.Location = new System.Drawing.Point(532, 382);
			this.btnErrClose.Name = "btnErrClose";
			this.btnErrClose.Size = new System.Drawing.Size(75, 23);
			this.btnErrClose.TabIndex = 4;
			this.btnErrClose.Tag = "703";
			this.btnErrClose.Text = "閉じる";
			this.btnErrClose.UseVisualStyleBackColor = true;
			this.btnErrClose.Click += new System.EventHandler(this.btnErrClose_Click);
			// 
			// ctxPrgEditMenu
			// 
			this.ctxPrgEditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuPaste,
            this.mnuInsert,
            this.mnuDelete});
			this.ctxPrgEditMenu.Name = "ctxPrgEditMenu";
			this.ctxPrgEditMenu.Size = new System.Drawing.Size(143, 92);
			// 
			// mnuCopy
			// 
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.Size = new System.Drawing.Size(142, 22);
			this.mnuCopy.Tag = "268";
			this.mnuCopy.Text = "コピー(&C)";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Name = "mnuPaste";
			this.mnuPaste.Size = new System.Drawing.Size(142, 22);
			this.mnuPaste.Tag = "269";
			this.mnuPaste.Text = "貼り付け(&V)";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// mnuInsert
			// 
			this.mnuInsert.Name = "mnuInsert";
			this.mnuInsert.Size = new System.Drawing.Size(142, 22);
			this.mnuInsert.Tag = "208";
			this.mnuInsert.Text = "行の挿入";
			this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Size = new System.Drawing.Size(142, 22);
			this.mnuDelete.Tag = "209";
			this.mnuDelete.Text = "行の削除";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(513, 13);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(102, 23);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.Tag = "3218";
			this.btnAdd.Text = "サブルーチン追加";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Visible = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// numSrNo
			// 
			this.numSrNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numSrNo.Location = new System.Drawing.Point(465, 15);
			this.numSrNo.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numSrNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numSrNo.Name = "numSrNo";
			this.numSrNo.Size = new System.Drawing.Size(43, 19);
			this.numSrNo.TabIndex = 7;
			this.numSrNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numSrNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numSrNo.Visible = false;
			// 
			// lblSrNo
			// 
			this.lblSrNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSrNo.AutoSize = true;
			this.lblSrNo.Location = new System.Drawing.Point(420, 18);
			this.lblSrNo.Name = "lblSrNo";
			this.lblSrNo.Size = new System.Drawing.Size(40, 12);
			this.lblSrNo.TabIndex = 8;
			this.lblSrNo.Text = "SR No.";
			this.lblSrNo.Visible = false;
			// 
			// chkSrDivide
			// 
			this.chkSrDivide.AutoSize = true;
			this.chkSrDivide.Location = new System.Drawing.Point(255, 15);
			this.chkSrDivide.Name = "chkSrDivide";
			this.chkSrDivide.Size = new System.Drawing.Size(129, 16);
			this.chkSrDivide.TabIndex = 11;
			this.chkSrDivide.Tag = "3220";
			this.chkSrDivide.Text = "サブルーチン分割表示";
			this.chkSrDivide.UseVisualStyleBackColor = true;
			this.chkSrDivide.CheckedChanged += new System.EventHandler(this.chkSrDivide_CheckedChanged);
			// 
			// TabControl
			// 
			this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TabControl.Controls.Add(this.tabMain);
			this.TabControl.Location = new System.Drawing.Point(10, 42);
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.Size = new System.Drawing.Size(605, 334);
			this.TabControl.TabIndex = 10;
			this.TabControl.TabCloseButtonClick += new TabControlEx.TabEventHandler(this.TabControl_TabCloseButtonClick);
			//
			// tabMain
			//
			this.tabMain.Controls.Add(this.flgdProg);
			this.tabMain.Location = new System.Drawing.Point(4, 22);
			this.tabMain.Name = "tabMain";
			this.tabMain.Padding = new System.Windows.Forms.Padding(3);
			this.tabMain.Size = new System.Drawing.Size(597, 308);
			this.tabMain.TabIndex = 0;
			this.tabMain.Text = "Main";
			this.tabMain.UseVisualStyleBackColor = true;
			// 
			// flgdProg
			// 
			this.flgdProg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flgdProg.ColumnInfo = resources.GetString("flgdProg.ColumnInfo");
			this.flgdProg.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.flgdProg.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.flgdProg.Location = new System.Drawing.Point(6, 5);
			this.flgdProg.Name = "flgdProg";
			this.flgdProg.Rows.Count = 1;
			this.flgdProg.Rows.DefaultSize = 16;
			this.flgdProg.Size = new System.Drawing.Size(587, 299);
			this.flgdProg.TabIndex = 2;
			this.flgdProg.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_StartEdit);
			this.flgdProg.LeaveEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_LeaveEdit);
			this.flgdProg.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_SetupEditor);
			this.flgdProg.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flgdProg_ValidateEdit);
			this.flgdProg.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flgdProg_KeyDownEdit);
			this.flgdProg.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.flgdProg_KeyPressEdit);
			this.flgdProg.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdProg_CellChanged);
			this.flgdProg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flgdProg_KeyDown);
			this.flgdProg.Leave += new System.EventHandler(this.flgdProg_Leave);
			this.flgdProg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flgdProg_MouseDown);
			// 
			// FrmProgram
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(627, 501);
			this.Controls.Add(this.TabControl);
			this.Controls.Add(this.btnErrClose);
			this.Controls.Add(this.lblSrNo);
			this.Controls.Add(this.numSrNo);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.chkSrDivide);
			this.Controls.Add(this.flgdPrgErr);
			this.Controls.Add(this.txtProgramTitle);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(618, 365);
			this.Name = "FrmProgram";
			this.Tag = "";
			this.Text = "Program";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmProgram_FormClosing);
			this.Load += new System.EventHandler(this.FrmProgram_Load);
			this.Enter += new System.EventHandler(this.FrmProgram_Enter);
			this.Leave += new System.EventHandler(this.FrmProgram_Leave);
			((System.ComponentModel.ISupportInitialize)(this.flgdPrgErr)).EndInit();
			this.ctxPrgEditMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numSrNo)).EndInit();
			this.TabControl.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flgdProg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	} // end of FrmProgram
} // end of XA_PA4
