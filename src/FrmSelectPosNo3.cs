/*
 * Asks only for start and end numbers, with no all-data choice, which is why null goes to
 * LinkPosRange. The result is read from the public numStart and numEnd after OK. Load only calls
 * Common.InitFormDisp.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// データ範囲選択（表示中ウィンドゥの範囲内）：チェック、照合、コントローラへの書込み。
	/// 範囲（Minimum/Maximum/Value）は呼出し側が表示前に設定する
	/// </summary>
	public class FrmSelectPosNo3 : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.GroupBox grpRange;
		public System.Windows.Forms.NumericUpDown numStart;
		private System.Windows.Forms.Label lblTo;
		public System.Windows.Forms.NumericUpDown numEnd;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmSelectPosNo3()
		{
			InitializeComponent();
			Common.LinkPosRange(null, this.numStart, this.numEnd);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.grpRange = new System.Windows.Forms.GroupBox();
			this.numStart = new System.Windows.Forms.NumericUpDown();
			this.lblTo = new System.Windows.Forms.Label();
			this.numEnd = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
			this.SuspendLayout();
			// 
			// grpRange
			// 
			this.grpRange.Controls.Add(this.numStart);
			this.grpRange.Controls.Add(this.lblTo);
			this.grpRange.Controls.Add(this.numEnd);
			this.grpRange.Location = new System.Drawing.Point(12, 12);
			this.grpRange.Name = "grpRange";
			this.grpRange.Size = new System.Drawing.Size(276, 60);
			this.grpRange.TabIndex = 0;
			this.grpRange.TabStop = false;
			this.grpRange.Tag = "4406";
			this.grpRange.Text = "データ範囲";
			// 
			// numStart
			// 
			this.numStart.Location = new System.Drawing.Point(60, 24);
			this.numStart.Maximum = new decimal(Common.D_POS_MAX);
			this.numStart.Minimum = new decimal(1);
			this.numStart.Name = "numStart";
			this.numStart.Size = new System.Drawing.Size(60, 19);
			this.numStart.TabIndex = 0;
			this.numStart.Value = new decimal(1);
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(128, 28);
			this.lblTo.Name = "lblTo";
			this.lblTo.Tag = "4405";
			this.lblTo.Text = "～";
			// 
			// numEnd
			// 
			this.numEnd.Location = new System.Drawing.Point(152, 24);
			this.numEnd.Maximum = new decimal(Common.D_POS_MAX);
			this.numEnd.Minimum = new decimal(1);
			this.numEnd.Name = "numEnd";
			this.numEnd.Size = new System.Drawing.Size(60, 19);
			this.numEnd.TabIndex = 1;
			this.numEnd.Value = new decimal(Common.D_POS_MAX);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(126, 84);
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
			this.btnCancel.Location = new System.Drawing.Point(213, 84);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmSelectPosNo3
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 126);
			this.Controls.Add(this.grpRange);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSelectPosNo3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4430";
			this.Text = "データ範囲選択";
			this.Load += new System.EventHandler(this.FrmSelectPosNo3_Load);
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmSelectPosNo3_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
		}
	}
}
