/*
 * Shows the product name and version in a fixed dialog. On load, texts are replaced from the
 * string table by Tag id, then the name and the version are filled in, with anything after '+' cut
 * off.
 */
using System;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// バージョン情報
	/// </summary>
	public class FrmAbout : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;
		#endregion

		public FrmAbout()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblProduct.Location = new System.Drawing.Point(20, 20);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(240, 24);
			this.lblProduct.TabIndex = 0;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(22, 52);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Tag = "4411";
			this.lblVersion.Text = "バージョン";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(193, 84);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Tag = "4400";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// FrmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(280, 126);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4410";
			this.Text = "バージョン情報";
			this.Load += new System.EventHandler(this.FrmAbout_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FrmAbout_Load(object sender, System.EventArgs e)
		{
			// 各コントロールの初期化
			Common.InitFormDisp( this );
			this.lblProduct.Text = Application.ProductName;
			this.lblVersion.Text += " " + Application.ProductVersion.Split('+')[0];
		}
	}
}
