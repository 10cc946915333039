/*
 * Shows a read-only grid of per-point, per-axis check results, titled either as a controller
 * comparison or as a range check depending on CollationFlg. Load reads EnableAxisNum, ArrRslt and
 * CollationFlg and fills the grid once, so the caller must set all three before showing the form;
 * a null ArrRslt makes Load throw. Each result becomes one row holding its nIdx and an OK or × per
 * enabled axis.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	/// <summary>
	/// 座標点データのチェック／照合の結果を表示する
	/// </summary>
	public class FrmCollationRst : System.Windows.Forms.Form
	{
		private int m_nEnableAxisNum;
		/// <summary>
		/// Each element is cast to Common.PosErrorData, whose arrRslt holds one bool per axis in
		/// axis order.
		/// </summary>
		private ArrayList m_arrRslt;
		private bool m_bCollationFlg;

		/// <summary> 有効軸数 </summary>
		public int EnableAxisNum
		{
			set{ m_nEnableAxisNum = value; }
		}
		/// <summary> 結果（Common.PosErrorData のリスト） </summary>
		public ArrayList ArrRslt
		{
			set{ m_arrRslt = value; }
		}
		/// <summary> true:コントローラとの照合  false:データチェック </summary>
		public bool CollationFlg
		{
			set{ m_bCollationFlg = value; }
		}

		#region 定数
		/// <summary> データ行 </summary>
		private static int D_DATA_ROW = 1;
		#endregion

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblSyogoKekka;
		private C1.Win.C1FlexGrid.C1FlexGrid flgData;
		#endregion

		public FrmCollationRst()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.lblSyogoKekka = new System.Windows.Forms.Label();
			this.flgData = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.flgData)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.Location = new System.Drawing.Point(468, 449);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(81, 41);
			this.btnClose.TabIndex = 2;
			this.btnClose.Tag = "2202";
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Total_KeyDown);
			// 
			// lblSyogoKekka
			// 
			this.lblSyogoKekka.AutoSize = true;
			this.lblSyogoKekka.Location = new System.Drawing.Point(9, 17);
			this.lblSyogoKekka.Name = "lblSyogoKekka";
			this.lblSyogoKekka.Size = new System.Drawing.Size(326, 12);
			this.lblSyogoKekka.TabIndex = 0;
			// 
			// flgData
			// 
			this.flgData.AllowEditing = false;
			this.flgData.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flgData.Location = new System.Drawing.Point(9, 44);
			this.flgData.Name = "flgData";
			this.flgData.ColumnInfo = "5,1,0,0,0,85,Columns:0{Width:80;}\t1{Width:100;}\t2{Width:100;}\t3{Width:100;}\t4{Width:100;}\t";
			this.flgData.Rows.Count = 1;
			this.flgData.Rows.Fixed = 1;
			this.flgData.Rows.DefaultSize = 15;
			this.flgData.Size = new System.Drawing.Size(540, 393);
			this.flgData.TabIndex = 1;
			this.flgData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Total_KeyDown);
			// 
			// FrmCollationRst
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(562, 501);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblSyogoKekka);
			this.Controls.Add(this.flgData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCollationRst";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "2301";
			this.Text = "照合の結果";
			this.Load += new System.EventHandler(this.FrmCollationRst_Load);
			((System.ComponentModel.ISupportInitialize)(this.flgData)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void FrmCollationRst_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );

			// 見出し（照合の結果か、範囲外データのチェック結果か）
			if( m_bCollationFlg )
			{
				// These assignments run after InitFormDisp, so they are the texts the form ends up
				// showing.
				this.Text = Common.GetResourceStr( 2301 );
				this.lblSyogoKekka.Text = Common.GetResourceStr( 2303 );
			}
			else
			{
				this.Text = Common.GetResourceStr( 4600 );
				this.lblSyogoKekka.Text = Common.GetResourceStr( 4601 );
			}

			// グリッドに列を追加
			this.InitGridColumn();
		}

		/// <summary>
		/// 結果をグリッドに表示する（No ＋ 有効軸ごとに OK／×）
		/// </summary>
		private void InitGridColumn()
		{
			CellStyle cs = this.flgData.Styles.Add("ErrorCell");
			CellStyle cs2 = this.flgData.Styles.Add("NormalCell");
			cs.BackColor = System.Drawing.Color.Plum;
			cs2.BackColor = System.Drawing.Color.White;
			cs.TextAlign = TextAlignEnum.CenterCenter;
			cs2.TextAlign = TextAlignEnum.CenterCenter;

			this.flgData.Rows[0].Height = 20;
			this.flgData.Cols[0].Caption = Common.GetResourceStr( 4602 );
			for( int i = 0; i < Common.D_MAX_AXIS_NUM; i++ )
			{
				// 無効な軸の列は幅0で隠す
				this.flgData.Cols[1 + i].Caption = (i + 1).ToString() + Common.GetResourceStr( 593 );
				// With EnableAxisNum 2, axis indices 2 and up get width 0, leaving only columns 1
				// and 2 visible.
				if( i >= m_nEnableAxisNum )
				{
					this.flgData.Cols[1 + i].Width = 0;
				}
			}

			for( int i = 0; i < m_arrRslt.Count; i++ )
			{
				Common.PosErrorData stPosRst = (Common.PosErrorData)m_arrRslt[i];
				// Row 0 is the fixed header, so result i lands in row D_DATA_ROW + i; three
				// results fill rows 1 to 3.
				this.flgData.Rows.Add();
				this.flgData.Rows[(D_DATA_ROW + i)].Height = 20;
				this.flgData.SetData((D_DATA_ROW + i), 0, stPosRst.nIdx.ToString());
				// Stops at the shorter of the result's flag list and the enabled axis count, so
				// extra flags are ignored and missing ones leave blank cells.
				for( int j = 0; j < stPosRst.arrRslt.Count && j < m_nEnableAxisNum; j++ )
				{
					bool bRslt = (bool)stPosRst.arrRslt[j];
					this.flgData.SetCellStyle((D_DATA_ROW + i), (1 + j), bRslt ? cs2 : cs);
					this.flgData.SetData((D_DATA_ROW + i), (1 + j), bRslt ? "OK" : "×");
				}
			}
		}

		/// <summary>
		/// キーダウン（Enterで閉じる）
		/// </summary>
		private void Total_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				// Enter on the button or the grid ends the dialog the same way a click does.
				this.btnClose_Click(sender, e);
			}
		}

		/// <summary>
		/// 閉じるボタン押下
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
	}
}
