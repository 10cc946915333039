/*
 * Asks whether new point data is made online or offline, and over which range. The choice is
 * exposed through Offline and the public rdoAllData, numStart and numEnd. The range link and the
 * default method are set in the constructor and not in Load, so a reshown instance keeps the
 * user's earlier choices.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// 座標点データ新規作成：作成方法（オンライン/オフライン）とデータ範囲の選択。
	/// 後の手順でキャンセルされると同じインスタンスが再表示されるため、選択状態を保持する
	/// </summary>
	public class FrmSelectPosNo1 : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.GroupBox grpMethod;
		private System.Windows.Forms.RadioButton rdoOnline;
		private System.Windows.Forms.RadioButton rdoOffline;
		private System.Windows.Forms.GroupBox grpRange;
		public System.Windows.Forms.RadioButton rdoAllData;
		private System.Windows.Forms.RadioButton rdoRange;
		public System.Windows.Forms.NumericUpDown numStart;
		private System.Windows.Forms.Label lblTo;
		public System.Windows.Forms.NumericUpDown numEnd;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		/// <summary> true:オフライン作成（デバイス/パラメタファイル） false:コントローラから読込んで作成 </summary>
		public bool Offline
		{
			// Only rdoOffline is read. It shares grpMethod with rdoOnline, so false means online.
			get{ return this.rdoOffline.Checked; }
		}

		public FrmSelectPosNo1()
		{
			InitializeComponent();
			// The offline default set after this overrides the designer's online default whenever
			// Common.g_Comm is not open.
			Common.LinkPosRange(this.rdoAllData, this.numStart, this.numEnd);
			// 未接続ならオフライン作成を初期選択
			this.rdoOffline.Checked = !Common.g_Comm.IsOpen;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.grpMethod = new System.Windows.Forms.GroupBox();
			this.rdoOnline = new System.Windows.Forms.RadioButton();
			this.rdoOffline = new System.Windows.Forms.RadioButton();
			this.grpRange = new System.Windows.Forms.GroupBox();
			this.rdoAllData = new System.Windows.Forms.RadioButton();
			this.rdoRange = new System.Windows.Forms.RadioButton();
			this.numStart = new System.Windows.Forms.NumericUpDown();
			this.lblTo = new System.Windows.Forms.Label();
			this.numEnd = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpMethod.SuspendLayout();
			this.grpRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
			this.SuspendLayout();
			// 
			// grpMethod
			// 
			this.grpMethod.Controls.Add(this.rdoOnline);
			this.grpMethod.Controls.Add(this.rdoOffline);
			this.grpMethod.Location = new System.Drawing.Point(12, 12);
			this.grpMethod.Name = "grpMethod";
			this.grpMethod.Size = new System.Drawing.Size(276, 80);
			this.grpMethod.TabIndex = 0;
			this.grpMethod.TabStop = false;
			this.grpMethod.Tag = "4421";
			this.grpMethod.Text = "作成方法";
			// 
			// rdoOnline
			// 
			this.rdoOnline.AutoSize = true;
			this.rdoOnline.Checked = true;
			this.rdoOnline.Location = new System.Drawing.Point(12, 22);
			this.rdoOnline.Name = "rdoOnline";
			this.rdoOnline.TabIndex = 0;
			this.rdoOnline.TabStop = true;
			this.rdoOnline.Tag = "4422";
			this.rdoOnline.Text = "コントローラから読込んで作成";
			this.rdoOnline.UseVisualStyleBackColor = true;
			// 
			// rdoOffline
			// 
			this.rdoOffline.AutoSize = true;
			this.rdoOffline.Location = new System.Drawing.Point(12, 50);
			this.rdoOffline.Name = "rdoOffline";
			this.rdoOffline.TabIndex = 1;
			this.rdoOffline.Tag = "4423";
			this.rdoOffline.Text = "オフラインで作成";
			this.rdoOffline.UseVisualStyleBackColor = true;
			// 
			// grpRange
			// 
			this.grpRange.Controls.Add(this.rdoAllData);
			this.grpRange.Controls.Add(this.rdoRange);
			this.grpRange.Controls.Add(this.numStart);
			this.grpRange.Controls.Add(this.lblTo);
			this.grpRange.Controls.Add(this.numEnd);
			this.grpRange.Location = new System.Drawing.Point(12, 100);
			this.grpRange.Name = "grpRange";
			this.grpRange.Size = new System.Drawing.Size(276, 80);
			this.grpRange.TabIndex = 1;
			this.grpRange.TabStop = false;
			this.grpRange.Tag = "4406";
			this.grpRange.Text = "データ範囲";
			// 
			// rdoAllData
			// 
			this.rdoAllData.AutoSize = true;
			this.rdoAllData.Checked = true;
			this.rdoAllData.Location = new System.Drawing.Point(12, 22);
			this.rdoAllData.Name = "rdoAllData";
			this.rdoAllData.TabIndex = 0;
			this.rdoAllData.TabStop = true;
			this.rdoAllData.Tag = "4403";
			this.rdoAllData.Text = "全データ";
			this.rdoAllData.UseVisualStyleBackColor = true;
			// 
			// rdoRange
			// 
			this.rdoRange.Location = new System.Drawing.Point(12, 50);
			this.rdoRange.Name = "rdoRange";
			this.rdoRange.Size = new System.Drawing.Size(90, 16);
			this.rdoRange.TabIndex = 1;
			this.rdoRange.Tag = "4404";
			this.rdoRange.Text = "範囲指定";
			this.rdoRange.UseVisualStyleBackColor = true;
			// 
			// numStart
			// 
			this.numStart.Location = new System.Drawing.Point(110, 48);
			this.numStart.Maximum = new decimal(Common.D_POS_MAX);
			this.numStart.Minimum = new decimal(1);
			this.numStart.Name = "numStart";
			this.numStart.Size = new System.Drawing.Size(60, 19);
			this.numStart.TabIndex = 2;
			this.numStart.Value = new decimal(1);
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(178, 52);
			this.lblTo.Name = "lblTo";
			this.lblTo.Tag = "4405";
			this.lblTo.Text = "～";
			// 
			// numEnd
			// 
			this.numEnd.Location = new System.Drawing.Point(202, 48);
			this.numEnd.Maximum = new decimal(Common.D_POS_MAX);
			this.numEnd.Minimum = new decimal(1);
			this.numEnd.Name = "numEnd";
			this.numEnd.Size = new System.Drawing.Size(60, 19);
			this.numEnd.TabIndex = 3;
			this.numEnd.Value = new decimal(Common.D_POS_MAX);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(126, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmSelectPosNo1
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 234);
			this.Controls.Add(this.grpMethod);
			this.Controls.Add(this.grpRange);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSelectPosNo1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4420";
			this.Text = "座標点データ新規作成";
			this.Load += new System.EventHandler(this.FrmSelectPosNo1_Load);
			this.grpMethod.ResumeLayout(false);
			this.grpMethod.PerformLayout();
			this.grpRange.ResumeLayout(false);
			this.grpRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmSelectPosNo1_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
		}
	}
}
