/*
 * Lists program numbers 1 to Common.D_PRG_MAX so the user can pick one. The caller sets the
 * write-only properties before showing the dialog, and Load builds one line per number from them.
 * Each selection change writes the 1-based number into the public lblPrgNo. The caller reads it
 * after OK or a double-click closes the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// プログラム番号の選択（番号・ステップ数・タイトルの一覧から選ぶ）
	/// </summary>
	public class FrmPrgNoSel : System.Windows.Forms.Form
	{
		private ArrayList m_arrPrgStepNum;
		private ArrayList m_arrPrgTitle;
		private int m_nInitIdx = 0;
		private bool m_bNewData = false;

		/// <summary> 画面タイトル </summary>
		public string Title
		{
			set{ this.Text = value; }
		}
		/// <summary> プログラムごとのステップ数 </summary>
		public ArrayList PrgStepNum
		{
			set{ m_arrPrgStepNum = value; }
		}
		/// <summary> プログラムごとのタイトル </summary>
		public ArrayList PrgTitle
		{
			set{ m_arrPrgTitle = value; }
		}
		/// <summary> 初期選択（0始まり） </summary>
		public int InitIdx
		{
			set{ m_nInitIdx = value; }
		}
		/// <summary> 新規作成（ステップ数・タイトルなし） </summary>
		public bool NewData
		{
			set{ m_bNewData = value; }
		}

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblTitle;
		public System.Windows.Forms.Label lblPrgNo;
		private System.Windows.Forms.ListBox lstPrg;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmPrgNoSel()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblPrgNo = new System.Windows.Forms.Label();
			this.lstPrg = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(110, 20);
			this.lblTitle.Tag = "711";
			this.lblTitle.Text = "プログラムNo";
			// 
			// lblPrgNo
			// 
			this.lblPrgNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPrgNo.Location = new System.Drawing.Point(128, 10);
			this.lblPrgNo.Name = "lblPrgNo";
			this.lblPrgNo.Size = new System.Drawing.Size(60, 20);
			this.lblPrgNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstPrg
			// 
			this.lstPrg.Font = new System.Drawing.Font("MS Gothic", 9F);
			this.lstPrg.IntegralHeight = false;
			this.lstPrg.Location = new System.Drawing.Point(12, 40);
			this.lstPrg.Name = "lstPrg";
			this.lstPrg.Size = new System.Drawing.Size(300, 260);
			this.lstPrg.TabIndex = 0;
			this.lstPrg.SelectedIndexChanged += new System.EventHandler(this.lstPrg_SelectedIndexChanged);
			this.lstPrg.DoubleClick += new System.EventHandler(this.lstPrg_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 310);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 1;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 310);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmPrgNoSel
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 352);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblPrgNo);
			this.Controls.Add(this.lstPrg);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPrgNoSel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.FrmPrgNoSel_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void FrmPrgNoSel_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化（タイトルは呼び出し元が設定する）
			string strTitle = this.Text;
			// Text is saved before this call and restored after it, so the title the caller set
			// through Title is the one shown.
			Common.InitFormDisp( this );
			this.Text = strTitle;

			// 一覧：番号（新規以外はステップ数とタイトルも）
			for( int i = 0; i < Common.D_PRG_MAX; i++ )
			{
				// Example: i = 4 with step count 12 and title "ABC" gives " 5   12  ABC". The
				// number is padded to 2 characters and the count to 3. Entries past the end of
				// either list get no count or no title.
				string strItem = (i + 1).ToString().PadLeft(2);
				if( !m_bNewData && m_arrPrgStepNum != null && i < m_arrPrgStepNum.Count )
				{
					strItem += "  " + m_arrPrgStepNum[i].ToString().PadLeft(3);
					if( m_arrPrgTitle != null && i < m_arrPrgTitle.Count )
					{
						strItem += "  " + ((string)m_arrPrgTitle[i]).TrimEnd();
					}
				}
				this.lstPrg.Items.Add(strItem);
			}
			// 番号未定（-1）のときは先頭を選ぶ
			this.lstPrg.SelectedIndex = (0 <= m_nInitIdx && m_nInitIdx < Common.D_PRG_MAX) ? m_nInitIdx : 0;
		}

		/// <summary>
		/// This also runs when Load sets the first selection, so lblPrgNo is filled before the user
		/// acts. Index 0 shows 1.
		/// </summary>
		private void lstPrg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.lblPrgNo.Text = (this.lstPrg.SelectedIndex + 1).ToString();
		}

		/// <summary>
		/// Setting DialogResult closes the dialog with the same result as the OK button.
		/// </summary>
		private void lstPrg_DoubleClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
	}
}
