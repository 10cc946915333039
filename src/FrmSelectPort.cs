/*
 * Lets the user choose one of the serial ports present. Load lists the port names in sorted order
 * and preselects the one named "COM" plus the configured port number. The caller reads the choice
 * from the public comboPortNo.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// ポートが開けなかった時に使用するシリアルポートを選択する
	/// </summary>
	public class FrmSelectPort : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblMessage;
		public System.Windows.Forms.ComboBox comboPortNo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmSelectPort()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.comboPortNo = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(276, 36);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Tag = "4441";
			this.lblMessage.Text = "ポートを開けませんでした。使用するポートを選択してください。";
			// 
			// comboPortNo
			// 
			this.comboPortNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPortNo.Location = new System.Drawing.Point(24, 54);
			this.comboPortNo.Name = "comboPortNo";
			this.comboPortNo.Size = new System.Drawing.Size(140, 20);
			this.comboPortNo.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(126, 90);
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
			this.btnCancel.Location = new System.Drawing.Point(213, 90);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmSelectPort
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 132);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.comboPortNo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSelectPort";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4440";
			this.Text = "ポート選択";
			this.Load += new System.EventHandler(this.FrmSelectPort_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmSelectPort_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );

			// 使用可能なポート一覧（CheckPortNo と同じ並び）
			string[] arrPort = SerialPort.GetPortNames();
			Array.Sort(arrPort);
			this.comboPortNo.Items.Clear();
			this.comboPortNo.Items.AddRange(arrPort);

			// 現在のポートを選択。無ければ先頭（ポートがあれば必ず選択状態にする）
			if(arrPort.Length > 0)
			{
				// IndexOf returns -1 when the configured name is absent, and Max turns that into
				// 0, the first port.
				this.comboPortNo.SelectedIndex = Math.Max(0, Array.IndexOf(arrPort, "COM" + Common.g_SystemInfo.nPort));
			}
		}
	}
}
