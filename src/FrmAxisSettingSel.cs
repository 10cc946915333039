/*
 * Asks which axis setting to use when an opened file's axes differ from the current ones, offering
 * three radio buttons with the current setting preselected. Callers read NowSetting and
 * FileSetting; when both are false, the third choice, reading the parameter file, applies. On
 * load, texts are replaced from the string table by Tag id.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// ファイルを開く時、表示中のウィンドゥとファイルの軸設定が異なる場合に使用する設定を選択する。
	/// 呼出し側は DialogResult を見ないため、[×]で閉じた場合も選択中の項目（初期値：現在の設定）が使われる
	/// </summary>
	public class FrmAxisSettingSel : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.RadioButton rdoNowSetting;
		private System.Windows.Forms.RadioButton rdoFileSetting;
		private System.Windows.Forms.RadioButton rdoReadParam;
		private System.Windows.Forms.Button btnOK;
		#endregion

		/// <summary> 現在の設定を使用する </summary>
		public bool NowSetting
		{
			get{ return this.rdoNowSetting.Checked; }
		}

		/// <summary> ファイルの設定を使用する（どちらでもなければパラメタファイルを読込む） </summary>
		public bool FileSetting
		{
			get{ return this.rdoFileSetting.Checked; }
		}

		public FrmAxisSettingSel()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.rdoNowSetting = new System.Windows.Forms.RadioButton();
			this.rdoFileSetting = new System.Windows.Forms.RadioButton();
			this.rdoReadParam = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 36);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Tag = "4461";
			this.lblMessage.Text = "表示中のデータとファイルの軸設定が異なります。どの設定を使用しますか？";
			// 
			// rdoNowSetting
			// 
			this.rdoNowSetting.AutoSize = true;
			this.rdoNowSetting.Checked = true;
			this.rdoNowSetting.Location = new System.Drawing.Point(24, 56);
			this.rdoNowSetting.Name = "rdoNowSetting";
			this.rdoNowSetting.TabIndex = 1;
			this.rdoNowSetting.TabStop = true;
			this.rdoNowSetting.Tag = "4462";
			this.rdoNowSetting.Text = "現在の設定を使用する";
			this.rdoNowSetting.UseVisualStyleBackColor = true;
			// 
			// rdoFileSetting
			// 
			this.rdoFileSetting.AutoSize = true;
			this.rdoFileSetting.Location = new System.Drawing.Point(24, 82);
			this.rdoFileSetting.Name = "rdoFileSetting";
			this.rdoFileSetting.TabIndex = 2;
			this.rdoFileSetting.Tag = "4463";
			this.rdoFileSetting.Text = "ファイルの設定を使用する";
			this.rdoFileSetting.UseVisualStyleBackColor = true;
			// 
			// rdoReadParam
			// 
			this.rdoReadParam.AutoSize = true;
			this.rdoReadParam.Location = new System.Drawing.Point(24, 108);
			this.rdoReadParam.Name = "rdoReadParam";
			this.rdoReadParam.TabIndex = 3;
			this.rdoReadParam.Tag = "4464";
			this.rdoReadParam.Text = "パラメタファイルを読込む";
			this.rdoReadParam.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(273, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 4;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// FrmAxisSettingSel
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 182);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.rdoNowSetting);
			this.Controls.Add(this.rdoFileSetting);
			this.Controls.Add(this.rdoReadParam);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAxisSettingSel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4460";
			this.Text = "軸設定の選択";
			this.Load += new System.EventHandler(this.FrmAxisSettingSel_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FrmAxisSettingSel_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
		}
	}
}
