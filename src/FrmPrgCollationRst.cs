/*
 * Shows a read-only grid of collation results. The caller assigns an ArrayList of
 * Common.PrgCollationRst items through ArrRslt, and on Load the form builds one row per item: the
 * item's nIdx goes in column 0, and each boolean result goes in the following columns as "OK" on
 * white or "×" on plum. Clicking the close button, or pressing Enter in the grid or on the button,
 * sets DialogResult to OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	/// <summary>
	/// FrmPrgCollationRst の概要の説明です。
	/// </summary>
	public class FrmPrgCollationRst : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only InitGridColumn reads this field, so it must be assigned through ArrRslt before the
		/// form loads. The Load handler walks it without a null check.
		/// </summary>
		private System.Collections.ArrayList m_arrRslt;
		public System.Collections.ArrayList ArrRslt
		{
			set{ m_arrRslt = value; }
		}

		#region 定数

		/// <summary> データ行 </summary>
		private static int D_DATA_ROW = 1;
		#endregion

		#region Windows フォーム デザイナ生成コード

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblSyogoKekka;
		private C1.Win.C1FlexGrid.C1FlexGrid flgData;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// FrmPrgCollationRst コンストラクタ
		/// </summary>
		public FrmPrgCollationRst()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrgCollationRst));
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
			this.btnClose.TabIndex = 8;
			this.btnClose.Tag = "2202";
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Total_KeyDown);
			// 
			// lblSyogoKekka
			// 
			this.lblSyogoKekka.AutoEllipsis = true;
			this.lblSyogoKekka.AutoSize = true;
			this.lblSyogoKekka.Location = new System.Drawing.Point(9, 17);
			this.lblSyogoKekka.Name = "lblSyogoKekka";
			this.lblSyogoKekka.Size = new System.Drawing.Size(326, 12);
			this.lblSyogoKekka.TabIndex = 7;
			this.lblSyogoKekka.Tag = "2303";
			this.lblSyogoKekka.Text = "照合の結果、ﾃﾞｰﾀに違う箇所がありました。詳細は以下の通りです。";
			// 
			// flgData
			// 
			this.flgData.AllowEditing = false;
			this.flgData.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flgData.ColumnInfo = resources.GetString("flgData.ColumnInfo");
			this.flgData.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.flgData.Location = new System.Drawing.Point(9, 44);
			this.flgData.Name = "flgData";
			this.flgData.Rows.Count = 1;
			this.flgData.Rows.DefaultSize = 15;
			this.flgData.Size = new System.Drawing.Size(540, 393);
			this.flgData.StyleInfo = resources.GetString("flgData.StyleInfo");
			this.flgData.TabIndex = 6;
			this.flgData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Total_KeyDown);
			// 
			// FrmPrgCollationRst
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(562, 501);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblSyogoKekka);
			this.Controls.Add(this.flgData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmPrgCollationRst";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "2301";
			this.Text = "照合の結果";
			this.Load += new System.EventHandler(this.FrmPrgCollationRst_Load);
			((System.ComponentModel.ISupportInitialize)(this.flgData)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// FrmPrgCollationRst_Loadﾒｿｯﾄﾞ
		/// </summary>
		private void FrmPrgCollationRst_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
			// グリッドに列を追加
			this.InitGridColumn();
		}

		private void InitGridColumn()
		{
			// 表示Grid初期化
			// スタイルに色をつける。
			C1.Win.C1FlexGrid.CellStyle cs = this.flgData.Styles.Add("ErrorCell");
			// These two named styles are shared by every result cell: ErrorCell marks false
			// results and NormalCell marks true ones.
			C1.Win.C1FlexGrid.CellStyle cs2 = this.flgData.Styles.Add("NormalCell");
			cs.BackColor = System.Drawing.Color.Plum;
			cs2.BackColor = System.Drawing.Color.White;
			cs.TextAlign = TextAlignEnum.CenterCenter;
			cs2.TextAlign = TextAlignEnum.CenterCenter;

			this.flgData.Rows[0].Height = 20;
			this.flgData.Cols[0].Caption = Common.GetResourceStr( 711 );
			this.flgData.Cols[1].Caption = Common.GetResourceStr( 726 );
			this.flgData.Cols[2].Caption = Common.GetResourceStr( 727 );
			this.flgData.Cols[3].Caption = Common.GetResourceStr( 728 );
			this.flgData.Cols[4].Caption = Common.GetResourceStr( 729 );
			this.flgData.Cols[5].Caption = Common.GetResourceStr( 730 );
			// いったん行数をクリアする。
			this.flgData.Rows.RemoveRange(D_DATA_ROW, (this.flgData.Rows.Count - 1));
			// 行を追加
			for (int i = 0; i < this.m_arrRslt.Count; i++)
			{
				// Item i goes in row D_DATA_ROW + i, below header row 0. For example, the third
				// item (i = 2) lands in row 3.
				Common.PrgCollationRst stPrgRst = (Common.PrgCollationRst)this.m_arrRslt[i];

				this.flgData.Rows.Add();
				this.flgData.Rows[(D_DATA_ROW + i)].Height = 20;
				this.flgData.SetData((D_DATA_ROW + i), 0, stPrgRst.nIdx.ToString());
				//結果を格納
				for (int j = 0; j < stPrgRst.arrRslt.Count; j++ )
				{
					// Each element must be a boxed bool or this cast throws. Result j goes in
					// column 1 + j, leaving column 0 for nIdx; a false arrRslt[0] puts "×" on plum
					// in column 1.
					bool bRslt = (bool)stPrgRst.arrRslt[j];		//結果
					if (bRslt == true)
					{
						this.flgData.SetCellStyle((D_DATA_ROW + i), (1+j), cs2);
						this.flgData.SetData((D_DATA_ROW + i), (1+j), "OK");
					}
					else
					{
						this.flgData.SetCellStyle((D_DATA_ROW + i), (1+j), cs);
						this.flgData.SetData((D_DATA_ROW + i), (1+j), "×");
					}
				}
			}
		}

		#region キーダウン
		/// <summary>
		/// キーダウン
		/// </summary>
		/// <remarks>
		/// 2012/08/22 Enterキーイベント追加
		/// </remarks>
		private void Total_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData carries modifier keys too, so only a plain Enter closes the form;
			// Shift+Enter does not.
			if (e.KeyData == Keys.Return)
			{
				//「Enter」が入力された場合
				this.btnClose_Click(sender, e);
			}
		}
		#endregion 

		#region 閉じるボタン押下
		/// <summary>
		/// 閉じるボタン押下
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// On a form shown with ShowDialog, setting DialogResult closes it and returns OK to
			// the caller.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

	}
}
