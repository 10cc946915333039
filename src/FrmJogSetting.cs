/*
 * Edits move speed, acceleration and Z-axis wait position, prefilled from Common.g_SystemInfo. OK
 * accepts only valid numbers and closes with DialogResult.OK; the form writes nothing back, so the
 * caller reads the public text boxes.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// 移動速度・加速度・Z軸待機位置の設定
	/// </summary>
	public class FrmJogSetting : System.Windows.Forms.Form
	{
		private bool m_bZReadPos = true;

		/// <summary> Z軸待機位置を入力するか（移動テストからは false） </summary>
		public bool ZReadPos
		{
			set{ m_bZReadPos = value; }
		}

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblVel;
		private System.Windows.Forms.Label lblAcc;
		private System.Windows.Forms.Label lblReadyPos;
		public System.Windows.Forms.TextBox txtVel;
		public System.Windows.Forms.TextBox txtAcc;
		public System.Windows.Forms.TextBox txtReadyPos;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmJogSetting()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblVel = new System.Windows.Forms.Label();
			this.lblAcc = new System.Windows.Forms.Label();
			this.lblReadyPos = new System.Windows.Forms.Label();
			this.txtVel = new System.Windows.Forms.TextBox();
			this.txtAcc = new System.Windows.Forms.TextBox();
			this.txtReadyPos = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblVel
			// 
			this.lblVel.Location = new System.Drawing.Point(12, 15);
			this.lblVel.Name = "lblVel";
			this.lblVel.Size = new System.Drawing.Size(170, 20);
			this.lblVel.Tag = "4610";
			this.lblVel.Text = "速度 (1～900)";
			// 
			// lblAcc
			// 
			this.lblAcc.Location = new System.Drawing.Point(12, 45);
			this.lblAcc.Name = "lblAcc";
			this.lblAcc.Size = new System.Drawing.Size(170, 20);
			this.lblAcc.Tag = "4611";
			this.lblAcc.Text = "加速度 (10～2000)";
			// 
			// lblReadyPos
			// 
			this.lblReadyPos.Location = new System.Drawing.Point(12, 75);
			this.lblReadyPos.Name = "lblReadyPos";
			this.lblReadyPos.Size = new System.Drawing.Size(170, 20);
			this.lblReadyPos.Tag = "4612";
			this.lblReadyPos.Text = "Z軸待機位置";
			// 
			// txtVel
			// 
			this.txtVel.Location = new System.Drawing.Point(190, 12);
			this.txtVel.Name = "txtVel";
			this.txtVel.Size = new System.Drawing.Size(90, 19);
			this.txtVel.TabIndex = 0;
			// 
			// txtAcc
			// 
			this.txtAcc.Location = new System.Drawing.Point(190, 42);
			this.txtAcc.Name = "txtAcc";
			this.txtAcc.Size = new System.Drawing.Size(90, 19);
			this.txtAcc.TabIndex = 1;
			// 
			// txtReadyPos
			// 
			this.txtReadyPos.Location = new System.Drawing.Point(190, 72);
			this.txtReadyPos.Name = "txtReadyPos";
			this.txtReadyPos.Size = new System.Drawing.Size(90, 19);
			this.txtReadyPos.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(124, 108);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 3;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 108);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmJogSetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(294, 150);
			this.Controls.Add(this.lblVel);
			this.Controls.Add(this.lblAcc);
			this.Controls.Add(this.lblReadyPos);
			this.Controls.Add(this.txtVel);
			this.Controls.Add(this.txtAcc);
			this.Controls.Add(this.txtReadyPos);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmJogSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4613";
			this.Text = "速度設定";
			this.Load += new System.EventHandler(this.FrmJogSetting_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void FrmJogSetting_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );

			// 現在の設定を表示（Z軸待機位置はパルスで保持し、mm表示なら3軸目で換算する）
			this.txtVel.Text = Common.g_SystemInfo.nMoveVel.ToString();
			this.txtAcc.Text = Common.g_SystemInfo.nMoveAcc.ToString();
			if( Common.g_SystemInfo.nDispMmUnit == 1 )
			{
				// Shown with three decimals, for example 12.500, when nDispMmUnit is 1; any other
				// value shows the raw pulse count.
				this.txtReadyPos.Text = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eZ], Common.g_SystemInfo.nZWaitPos).ToString("0.000");
			}
			else
			{
				this.txtReadyPos.Text = Common.g_SystemInfo.nZWaitPos.ToString();
			}
			// 呼び出し元は txtReadyPos を常に読むので、入力しない場合も値は残して無効にする
			this.txtReadyPos.Enabled = m_bZReadPos;
		}

		/// <summary>
		/// OKボタン押下：範囲外の値は受け付けない
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int nVel, nAcc;
			double dPos;
			// Speed must be an integer from 1 to 900 and acceleration one from 10 to 2000, so "0"
			// or "1.5" for speed is rejected; the wait position only has to parse as a number,
			// even while its box is disabled.
			if( !int.TryParse(this.txtVel.Text, out nVel) || nVel < 1 || nVel > 900 ||
				!int.TryParse(this.txtAcc.Text, out nAcc) || nAcc < 10 || nAcc > 2000 ||
				!double.TryParse(this.txtReadyPos.Text, out dPos) )
			{
				Common.DispMessage( 4614 );
				return;
			}
			// btnOK has no designer DialogResult, so this assignment is what closes the form;
			// invalid input leaves it open.
			this.DialogResult = DialogResult.OK;
		}
	}
}
