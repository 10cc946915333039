/*
 * Lists the controller's programs with step counts and titles, and deletes the checked ones
 * through the parent FrmMain. Deletion runs only after confirmation, with no task running and no
 * axis moving; it switches to IoMode.Check, then for each program calls DeletePrgData, clears the
 * title and calls PrgDataEEPWrite, and finally restores IoMode.Normal. The list is reloaded after
 * every attempt that passes confirmation.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// コントローラ内のプログラム削除
	/// </summary>
	public class FrmDelPrg : System.Windows.Forms.Form
	{
		/// <summary> 親フォーム </summary>
		private FrmMain m_pParent;

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.CheckedListBox lstPrg;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClose;
		#endregion

		public FrmDelPrg(FrmMain p_Main)
		{
			m_pParent = p_Main;
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lstPrg = new System.Windows.Forms.CheckedListBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(300, 20);
			this.lblMessage.Tag = "4630";
			this.lblMessage.Text = "削除するプログラムを選択してください。";
			// 
			// lstPrg
			// 
			this.lstPrg.CheckOnClick = true;
			this.lstPrg.Font = new System.Drawing.Font("MS Gothic", 9F);
			this.lstPrg.IntegralHeight = false;
			this.lstPrg.Location = new System.Drawing.Point(12, 36);
			this.lstPrg.Name = "lstPrg";
			this.lstPrg.Size = new System.Drawing.Size(300, 264);
			this.lstPrg.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(156, 310);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 30);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Tag = "4631";
			this.btnDelete.Text = "削除";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(237, 310);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 30);
			this.btnClose.TabIndex = 2;
			this.btnClose.Tag = "2202";
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// FrmDelPrg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(324, 352);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lstPrg);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDelPrg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4632";
			this.Text = "プログラム削除";
			this.Load += new System.EventHandler(this.FrmDelPrg_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void FrmDelPrg_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
			DispPrgList();
		}

		/// <summary>
		/// コントローラのプログラム一覧（番号・ステップ数・タイトル）を表示する
		/// </summary>
		private void DispPrgList()
		{
			ArrayList arrStepNo = new ArrayList();
			ArrayList arrPrgTitle = new ArrayList();

			this.lstPrg.Items.Clear();
			// If either read fails the list stays empty; titles are indexed by step-count
			// position, so both lists must be in program order.
			if( m_pParent.ReadPrgStepNum(arrStepNo) == false ||
				m_pParent.ReadPrgTitle(arrPrgTitle) == false )
			{
				return;
			}
			for( int i = 0; i < arrStepNo.Count; i++ )
			{
				// Program 3 with 45 steps and title "ABC  " becomes " 3   45  ABC".
				this.lstPrg.Items.Add( (i + 1).ToString().PadLeft(2) + "  " + arrStepNo[i].ToString().PadLeft(3) + "  " +
					((string)arrPrgTitle[i]).TrimEnd() );
			}
		}

		/// <summary>
		/// 削除ボタン押下：書き込みと同じ確認の後、選択したプログラムを削除する
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if( this.lstPrg.CheckedIndices.Count == 0 ||
				Common.DispMessage( 4633, MessageBoxButtons.YesNo ) != DialogResult.Yes )
			{
				return;
			}

			try
			{
				// 走行タスク数取得
				int nTaskNum = 0;
				if( m_pParent.ReadExecTaskNum(out nTaskNum) == false )
				{
					// Each throw only jumps to the empty catch, skipping the later steps and going
					// straight to reloading the list; messages are shown before throwing.
					throw new Exception();
				}
				if( 0 < nTaskNum )
				{
					MessageBox.Show(Common.GetResourceStr(451) + "\r\n\r\n" + Common.GetResourceStr(452), Application.ProductName);
					throw new Exception();
				}

				// 走行中チェック
				int nAxisNum;
				bool bMove;
				if( m_pParent.GetEnableAxisNum(out nAxisNum) == false ||
					m_pParent.IsAxisMove(nAxisNum, out bMove) == false )
				{
					throw new Exception();
				}
				if( bMove )
				{
					Common.DispMessage(Resource.D_STR_NO_424);
					throw new Exception();
				}

				// 制御権をPCに
				if( m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, Common.g_SystemInfo.nAxisNum) == false )
				{
					throw new Exception();
				}

				foreach( int nIdx in this.lstPrg.CheckedIndices )
				{
					// Checked indices map to program numbers because the list is built in program
					// order starting at 1.
					int nPrgNo = nIdx + 1;
					if( m_pParent.DeletePrgData(nPrgNo) == false ||
						m_pParent.WritePrgTitle(nPrgNo, "") == false ||
						m_pParent.PrgDataEEPWrite(nPrgNo) == false )
					{
						// The first failing call stops the remaining deletions, but the mode
						// restore below still runs.
						break;
					}
				}

				// 制御権を元に戻す
				m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.g_SystemInfo.nAxisNum);
			}
			catch
			{
			}

			DispPrgList();
		}
	}
}
