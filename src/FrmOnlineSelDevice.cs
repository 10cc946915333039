/*
 * Modal OK/Cancel dialog that asks whether to take the controller's device settings or the PC's;
 * the controller option starts checked.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// PCとコントローラのデバイス設定が異なる場合に、どちらを使用するかを選択する
	/// </summary>
	public class FrmOnlineSelDevice : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// The only public radio button; with two buttons in the group, the PC choice is this one
		/// being unchecked.
		/// </summary>
		public System.Windows.Forms.RadioButton rdoReadControl;
		private System.Windows.Forms.RadioButton rdoReadPc;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmOnlineSelDevice()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.rdoReadControl = new System.Windows.Forms.RadioButton();
			this.rdoReadPc = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 36);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Tag = "4451";
			this.lblMessage.Text = "PCとコントローラのデバイス設定が異なります。どちらの設定を使用しますか？";
			// 
			// rdoReadControl
			// 
			this.rdoReadControl.AutoSize = true;
			this.rdoReadControl.Checked = true;
			this.rdoReadControl.Location = new System.Drawing.Point(24, 56);
			this.rdoReadControl.Name = "rdoReadControl";
			this.rdoReadControl.TabIndex = 1;
			this.rdoReadControl.TabStop = true;
			this.rdoReadControl.Tag = "4452";
			this.rdoReadControl.Text = "コントローラの設定を読込む";
			this.rdoReadControl.UseVisualStyleBackColor = true;
			// 
			// rdoReadPc
			// 
			this.rdoReadPc.AutoSize = true;
			this.rdoReadPc.Location = new System.Drawing.Point(24, 82);
			this.rdoReadPc.Name = "rdoReadPc";
			this.rdoReadPc.TabIndex = 2;
			this.rdoReadPc.Tag = "4453";
			this.rdoReadPc.Text = "PCの設定を使用する";
			this.rdoReadPc.UseVisualStyleBackColor = true;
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
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 114);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmOnlineSelDevice
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 156);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.rdoReadControl);
			this.Controls.Add(this.rdoReadPc);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOnlineSelDevice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4450";
			this.Text = "デバイス設定の選択";
			this.Load += new System.EventHandler(this.FrmOnlineSelDevice_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FrmOnlineSelDevice_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
		}
	}
}
