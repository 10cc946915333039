/*
 * Asks whether axis settings come from the device file or from a parameter file; after OK the
 * caller reads DefaultFile, which starts true. The negative button returns Cancel whichever
 * caption CancelMode gives it.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// オフラインでの軸設定方法（デバイスファイル/パラメタファイル）を選択する。
	/// 新規作成では否定ボタンが「戻る」、CancelMode では「キャンセル」（どちらも DialogResult.Cancel）
	/// </summary>
	public class FrmDeviceFileSel : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.RadioButton rdoDefaultFile;
		private System.Windows.Forms.RadioButton rdoParamFile;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnBack;
		#endregion

		/// <summary> true:否定ボタンを「キャンセル」にする false:「戻る」 </summary>
		public bool CancelMode
		{
			set
			{
				// btnBack is created by InitializeComponent in the constructor, so this setter can
				// be used any time after construction.
				this.btnBack.Tag = value ? "4401" : "4402";
				this.btnBack.Text = value ? "キャンセル" : "戻る";
			}
		}

		/// <summary> true:デバイスファイルから選択する false:パラメタファイルを読込む </summary>
		public bool DefaultFile
		{
			get{ return this.rdoDefaultFile.Checked; }
		}

		public FrmDeviceFileSel()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.rdoDefaultFile = new System.Windows.Forms.RadioButton();
			this.rdoParamFile = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 36);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Tag = "4471";
			this.lblMessage.Text = "軸の設定方法を選択してください。";
			// 
			// rdoDefaultFile
			// 
			this.rdoDefaultFile.AutoSize = true;
			this.rdoDefaultFile.Checked = true;
			this.rdoDefaultFile.Location = new System.Drawing.Point(24, 56);
			this.rdoDefaultFile.Name = "rdoDefaultFile";
			this.rdoDefaultFile.TabIndex = 1;
			this.rdoDefaultFile.TabStop = true;
			this.rdoDefaultFile.Tag = "4472";
			this.rdoDefaultFile.Text = "デバイスファイルから選択する";
			this.rdoDefaultFile.UseVisualStyleBackColor = true;
			// 
			// rdoParamFile
			// 
			this.rdoParamFile.AutoSize = true;
			this.rdoParamFile.Location = new System.Drawing.Point(24, 82);
			this.rdoParamFile.Name = "rdoParamFile";
			this.rdoParamFile.TabIndex = 2;
			this.rdoParamFile.Tag = "4464";
			this.rdoParamFile.Text = "パラメタファイルを読込む";
			this.rdoParamFile.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(186, 114);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 3;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnBack
			// 
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnBack.Location = new System.Drawing.Point(273, 114);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 30);
			this.btnBack.TabIndex = 4;
			this.btnBack.Tag = "4402";
			this.btnBack.Text = "戻る";
			this.btnBack.UseVisualStyleBackColor = true;
			// 
			// FrmDeviceFileSel
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnBack;
			this.ClientSize = new System.Drawing.Size(360, 156);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.rdoDefaultFile);
			this.Controls.Add(this.rdoParamFile);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDeviceFileSel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4470";
			this.Text = "軸設定方法の選択";
			this.Load += new System.EventHandler(this.FrmDeviceFileSel_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FrmDeviceFileSel_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
		}
	}
}
