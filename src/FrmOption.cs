/*
 * Options dialog for the serial port, pulse rounding, position display unit and language. On load
 * it fills every control from Common.g_SystemInfo. The combo box and one radio button of each pair
 * are public, so their state can be read from outside the form.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// オプション設定（ポート、計算方法、表示単位、言語）
	/// </summary>
	public class FrmOption : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.GroupBox grpPort;
		public System.Windows.Forms.ComboBox comboPortNo;
		private System.Windows.Forms.GroupBox grpCalc;
		public System.Windows.Forms.RadioButton rdoCalcUp;
		private System.Windows.Forms.RadioButton rdoCalcDown;
		private System.Windows.Forms.GroupBox grpUnit;
		public System.Windows.Forms.RadioButton optDispPos_mm;
		private System.Windows.Forms.RadioButton optDispPos_pulse;
		private System.Windows.Forms.GroupBox grpLang;
		public System.Windows.Forms.RadioButton optLang_Japanese;
		private System.Windows.Forms.RadioButton optLang_English;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public FrmOption()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.grpPort = new System.Windows.Forms.GroupBox();
			this.comboPortNo = new System.Windows.Forms.ComboBox();
			this.grpCalc = new System.Windows.Forms.GroupBox();
			this.rdoCalcUp = new System.Windows.Forms.RadioButton();
			this.rdoCalcDown = new System.Windows.Forms.RadioButton();
			this.grpUnit = new System.Windows.Forms.GroupBox();
			this.optDispPos_mm = new System.Windows.Forms.RadioButton();
			this.optDispPos_pulse = new System.Windows.Forms.RadioButton();
			this.grpLang = new System.Windows.Forms.GroupBox();
			this.optLang_Japanese = new System.Windows.Forms.RadioButton();
			this.optLang_English = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpPort.SuspendLayout();
			this.grpCalc.SuspendLayout();
			this.grpUnit.SuspendLayout();
			this.grpLang.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpPort
			// 
			this.grpPort.Controls.Add(this.comboPortNo);
			this.grpPort.Location = new System.Drawing.Point(12, 8);
			this.grpPort.Name = "grpPort";
			this.grpPort.Size = new System.Drawing.Size(280, 50);
			this.grpPort.Tag = "4620";
			this.grpPort.Text = "通信ポート";
			// 
			// comboPortNo
			// 
			this.comboPortNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPortNo.Location = new System.Drawing.Point(12, 18);
			this.comboPortNo.Name = "comboPortNo";
			this.comboPortNo.Size = new System.Drawing.Size(140, 20);
			this.comboPortNo.TabIndex = 0;
			// 
			// grpCalc
			// 
			this.grpCalc.Controls.Add(this.rdoCalcUp);
			this.grpCalc.Controls.Add(this.rdoCalcDown);
			this.grpCalc.Location = new System.Drawing.Point(12, 64);
			this.grpCalc.Name = "grpCalc";
			this.grpCalc.Size = new System.Drawing.Size(280, 50);
			this.grpCalc.Tag = "4621";
			this.grpCalc.Text = "パルス計算方法";
			// 
			// rdoCalcUp
			// 
			this.rdoCalcUp.Location = new System.Drawing.Point(12, 20);
			this.rdoCalcUp.Name = "rdoCalcUp";
			this.rdoCalcUp.Size = new System.Drawing.Size(120, 20);
			this.rdoCalcUp.Tag = "4622";
			this.rdoCalcUp.Text = "切り上げ";
			// 
			// rdoCalcDown
			// 
			this.rdoCalcDown.Location = new System.Drawing.Point(140, 20);
			this.rdoCalcDown.Name = "rdoCalcDown";
			this.rdoCalcDown.Size = new System.Drawing.Size(120, 20);
			this.rdoCalcDown.Tag = "4623";
			this.rdoCalcDown.Text = "切り捨て";
			// 
			// grpUnit
			// 
			this.grpUnit.Controls.Add(this.optDispPos_mm);
			this.grpUnit.Controls.Add(this.optDispPos_pulse);
			this.grpUnit.Location = new System.Drawing.Point(12, 120);
			this.grpUnit.Name = "grpUnit";
			this.grpUnit.Size = new System.Drawing.Size(280, 50);
			this.grpUnit.Tag = "4624";
			this.grpUnit.Text = "座標の表示単位";
			// 
			// optDispPos_mm
			// 
			this.optDispPos_mm.Location = new System.Drawing.Point(12, 20);
			this.optDispPos_mm.Name = "optDispPos_mm";
			this.optDispPos_mm.Size = new System.Drawing.Size(120, 20);
			this.optDispPos_mm.Text = "mm";
			// 
			// optDispPos_pulse
			// 
			this.optDispPos_pulse.Location = new System.Drawing.Point(140, 20);
			this.optDispPos_pulse.Name = "optDispPos_pulse";
			this.optDispPos_pulse.Size = new System.Drawing.Size(120, 20);
			this.optDispPos_pulse.Tag = "6";
			this.optDispPos_pulse.Text = "パルス";
			// 
			// grpLang
			// 
			this.grpLang.Controls.Add(this.optLang_Japanese);
			this.grpLang.Controls.Add(this.optLang_English);
			this.grpLang.Location = new System.Drawing.Point(12, 176);
			this.grpLang.Name = "grpLang";
			this.grpLang.Size = new System.Drawing.Size(280, 50);
			this.grpLang.Tag = "4625";
			this.grpLang.Text = "言語";
			// 
			// optLang_Japanese
			// 
			this.optLang_Japanese.Location = new System.Drawing.Point(12, 20);
			this.optLang_Japanese.Name = "optLang_Japanese";
			this.optLang_Japanese.Size = new System.Drawing.Size(120, 20);
			this.optLang_Japanese.Text = "日本語";
			// 
			// optLang_English
			// 
			this.optLang_English.Location = new System.Drawing.Point(140, 20);
			this.optLang_English.Name = "optLang_English";
			this.optLang_English.Size = new System.Drawing.Size(120, 20);
			this.optLang_English.Text = "English";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 236);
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
			this.btnCancel.Location = new System.Drawing.Point(217, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Tag = "4401";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmOption
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 278);
			this.Controls.Add(this.grpPort);
			this.Controls.Add(this.grpCalc);
			this.Controls.Add(this.grpUnit);
			this.Controls.Add(this.grpLang);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4626";
			this.Text = "オプション";
			this.Load += new System.EventHandler(this.FrmOption_Load);
			this.grpPort.ResumeLayout(false);
			this.grpCalc.ResumeLayout(false);
			this.grpUnit.ResumeLayout(false);
			this.grpLang.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void FrmOption_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );

			// ポート一覧（CheckPortNo と同じ並び）。現在のポートを選択し、無ければ先頭
			string[] arrPort = SerialPort.GetPortNames();
			// Ordinal string order puts "COM10" before "COM2".
			Array.Sort(arrPort);
			this.comboPortNo.Items.AddRange(arrPort);
			if(arrPort.Length > 0)
			{
				// If the current port is not listed, IndexOf gives -1 and Math.Max picks the first
				// port; with no ports, nothing is selected.
				this.comboPortNo.SelectedIndex = Math.Max(0, Array.IndexOf(arrPort, "COM" + Common.g_SystemInfo.nPort));
			}

			// 現在の設定を表示
			this.rdoCalcUp.Checked = (Common.g_SystemInfo.nCalcMethod == 1);
			// Each pair's second button is set explicitly to the opposite of the first.
			this.rdoCalcDown.Checked = !this.rdoCalcUp.Checked;
			this.optDispPos_mm.Checked = (Common.g_SystemInfo.nDispMmUnit == 1);
			this.optDispPos_pulse.Checked = !this.optDispPos_mm.Checked;
			this.optLang_Japanese.Checked = (Common.g_SystemInfo.nLanguage == 0);
			this.optLang_English.Checked = !this.optLang_Japanese.Checked;
			// 日本語OS以外では言語は選べない
			this.grpLang.Enabled = (Common.g_OsType == 0);
		}
	}
}
