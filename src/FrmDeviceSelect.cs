/*
 * Lets the user choose an axis count and, per axis, a size, speed and stroke from the three-level
 * catalog Common.g_arrDeviceList (size, then arrSpeedList, then arrDetailList), plus PG and
 * wide-slider flags the chosen detail permits. The combo boxes' SelectedIndex values are the
 * shared state: choosing a size rebuilds that row's speed list, choosing a speed rebuilds its
 * stroke list, and each change re-runs the enable logic and clears flags no longer allowed. The
 * caller sets ArrInitAxis, InitAxisNum and DispBtnBack before showing, then calls GetDeviceData
 * after OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// アクチュエータ選択画面
	/// 軸数と軸ごとのサイズ・速度・ストローク(Common.g_arrDeviceList)、PG付・ワイドスライダを選択する。
	/// 戻るボタンは DialogResult.Retry を返す。
	/// </summary>
	public class FrmDeviceSelect : System.Windows.Forms.Form
	{
		private ArrayList m_arrInitAxis = null;				// 初期表示するデバイス(Common.DeviceData)
		/// <summary>
		/// Clamped in Load to 1 through Common.D_MAX_AXIS_NUM, so 0 shows one axis.
		/// </summary>
		private int m_nInitAxisNum = 1;						// 初期表示する軸数
		private bool m_bDispBtnBack = false;					// 戻るボタン表示

		public ArrayList ArrInitAxis { set { m_arrInitAxis = value; } }
		public int InitAxisNum { set { m_nInitAxisNum = value; } }
		public bool DispBtnBack { set { m_bDispBtnBack = value; } }

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblAxisNum;
		private System.Windows.Forms.NumericUpDown numAxis;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.Label lblSpeed;
		private System.Windows.Forms.Label lblStroke;
		private System.Windows.Forms.Label lblPG;
		private System.Windows.Forms.Label lblWide;
		/// <summary>
		/// Each array holds one control per axis row, created in InitializeComponent at y = 68 + i
		/// * 30, so the third axis sits at y = 128.
		/// </summary>
		private System.Windows.Forms.Label[] lblAxis = new Label[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.ComboBox[] cmbSize = new ComboBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.ComboBox[] cmbSpeed = new ComboBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.ComboBox[] cmbStroke = new ComboBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.CheckBox[] chkPG = new CheckBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.CheckBox[] chkWide = new CheckBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public FrmDeviceSelect()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblAxisNum = new System.Windows.Forms.Label();
			this.numAxis = new System.Windows.Forms.NumericUpDown();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblSpeed = new System.Windows.Forms.Label();
			this.lblStroke = new System.Windows.Forms.Label();
			this.lblPG = new System.Windows.Forms.Label();
			this.lblWide = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numAxis)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAxisNum
			// 
			this.lblAxisNum.AutoSize = true;
			this.lblAxisNum.Location = new System.Drawing.Point(12, 15);
			this.lblAxisNum.Name = "lblAxisNum";
			this.lblAxisNum.TabIndex = 0;
			this.lblAxisNum.Tag = "4825";
			this.lblAxisNum.Text = "軸数";
			// 
			// numAxis
			// 
			this.numAxis.Location = new System.Drawing.Point(70, 12);
			this.numAxis.Maximum = new decimal(new int[] { Common.D_MAX_AXIS_NUM, 0, 0, 0 });
			this.numAxis.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numAxis.Name = "numAxis";
			this.numAxis.Size = new System.Drawing.Size(50, 19);
			this.numAxis.TabIndex = 1;
			this.numAxis.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numAxis.ValueChanged += new System.EventHandler(this.numAxis_ValueChanged);
			// 
			// lblSize
			// 
			this.lblSize.AutoSize = true;
			this.lblSize.Location = new System.Drawing.Point(70, 45);
			this.lblSize.Name = "lblSize";
			this.lblSize.Tag = "4841";
			this.lblSize.Text = "サイズ";
			// 
			// lblSpeed
			// 
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Location = new System.Drawing.Point(160, 45);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Tag = "4842";
			this.lblSpeed.Text = "速度";
			// 
			// lblStroke
			// 
			this.lblStroke.AutoSize = true;
			this.lblStroke.Location = new System.Drawing.Point(250, 45);
			this.lblStroke.Name = "lblStroke";
			this.lblStroke.Tag = "4843";
			this.lblStroke.Text = "ストローク";
			// 
			// lblPG
			// 
			this.lblPG.AutoSize = true;
			this.lblPG.Location = new System.Drawing.Point(340, 45);
			this.lblPG.Name = "lblPG";
			this.lblPG.Tag = "4844";
			this.lblPG.Text = "PG付";
			// 
			// lblWide
			// 
			this.lblWide.AutoSize = true;
			this.lblWide.Location = new System.Drawing.Point(400, 45);
			this.lblWide.Name = "lblWide";
			this.lblWide.Tag = "4845";
			this.lblWide.Text = "ワイドスライダ";
			// 
			// 軸ごとの行(lblAxis, cmbSize, cmbSpeed, cmbStroke, chkPG, chkWide)
			// 
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				int y = 68 + i * 30;
				this.lblAxis[i] = new System.Windows.Forms.Label();
				this.lblAxis[i].AutoSize = true;
				this.lblAxis[i].Location = new System.Drawing.Point(12, y + 3);
				this.lblAxis[i].Name = "lblAxis" + (i + 1);
				this.lblAxis[i].Tag = ((int)Common.E_STRING_NUM.MOTOR_X_TYPE + i).ToString();
				this.lblAxis[i].Text = (i + 1) + "軸";
				this.cmbSize[i] = NewCombo("cmbSize" + (i + 1), 70, y);
				this.cmbSpeed[i] = NewCombo("cmbSpeed" + (i + 1), 160, y);
				this.cmbStroke[i] = NewCombo("cmbStroke" + (i + 1), 250, y);
				this.chkPG[i] = new System.Windows.Forms.CheckBox();
				this.chkPG[i].Location = new System.Drawing.Point(350, y);
				this.chkPG[i].Name = "chkPG" + (i + 1);
				this.chkPG[i].Size = new System.Drawing.Size(20, 20);
				this.chkWide[i] = new System.Windows.Forms.CheckBox();
				this.chkWide[i].Location = new System.Drawing.Point(420, y);
				this.chkWide[i].Name = "chkWide" + (i + 1);
				this.chkWide[i].Size = new System.Drawing.Size(20, 20);
				this.Controls.AddRange(new Control[] { this.lblAxis[i], this.cmbSize[i], this.cmbSpeed[i], this.cmbStroke[i], this.chkPG[i], this.chkWide[i] });
			}
			// 
			// btnBack
			// 
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnBack.Location = new System.Drawing.Point(222, 196);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 30);
			this.btnBack.Tag = "4846";
			this.btnBack.Text = "戻る";
			this.btnBack.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(303, 196);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.Tag = "4847";
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(384, 196);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.Tag = "4848";
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmDeviceSelect
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(472, 238);
			this.Controls.Add(this.lblAxisNum);
			this.Controls.Add(this.numAxis);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.lblSpeed);
			this.Controls.Add(this.lblStroke);
			this.Controls.Add(this.lblPG);
			this.Controls.Add(this.lblWide);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDeviceSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4840";
			this.Text = "アクチュエータ選択";
			this.Load += new System.EventHandler(this.FrmDeviceSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.numAxis)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ComboBox NewCombo(string p_strName, int p_nX, int p_nY)
		{
			System.Windows.Forms.ComboBox cmb = new System.Windows.Forms.ComboBox();
			// DropDownList limits choices to catalog entries; all three combos of every row share
			// one handler, which finds the row by comparing the sender.
			cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmb.Location = new System.Drawing.Point(p_nX, p_nY);
			cmb.Name = p_strName;
			cmb.Size = new System.Drawing.Size(80, 20);
			cmb.SelectedIndexChanged += new System.EventHandler(this.cmbDevice_SelectedIndexChanged);
			return cmb;
		}
		#endregion

		private void FrmDeviceSelect_Load(object sender, EventArgs e)
		{
			Common.InitFormDisp(this);
			btnBack.Visible = m_bDispBtnBack;
			// If this changes the value, ValueChanged runs before any list is filled; GetDetail
			// returns null there, leaving every checkbox disabled.
			numAxis.Value = Math.Max(1, Math.Min(Common.D_MAX_AXIS_NUM, m_nInitAxisNum));

			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				foreach (Common.DeviceSize size in Common.g_arrDeviceList)
				{
					cmbSize[i].Items.Add(size.strSize.Trim());
				}
				// Axes beyond ArrInitAxis, or every axis when it is null, start from new
				// Common.DeviceData(i).
				Common.DeviceData dev = (m_arrInitAxis != null && i < m_arrInitAxis.Count) ? (Common.DeviceData)m_arrInitAxis[i] : new Common.DeviceData(i);
				// サイズ→速度→ストロークの順に選択(各選択で次のリストが作られる)
				SelectIdx(cmbSize[i], dev.nDevSize);
				// Each selection's handler builds the next combo's list, so speed and stroke
				// indexes only apply once the list above exists; an out-of-range index falls back
				// to the first entry.
				SelectIdx(cmbSpeed[i], dev.nDevSpeed);
				SelectIdx(cmbStroke[i], dev.nDevStroke);
				Common.DeviceDetail detail = GetDetail(i);
				// A saved flag is restored only when the selected detail supports it; a detail
				// without bPgType leaves the box unchecked even if nWithPG is 1.
				chkPG[i].Checked = detail != null && detail.bPgType && dev.nWithPG == 1;
				chkWide[i].Checked = detail != null && detail.nWideSlider == 1 && dev.nWideSlider == 1;
			}
			// Applies the enabled state for the final axis count once every row is filled.
			numAxis_ValueChanged(null, null);
		}

		private void numAxis_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				// With a count of 2 only rows 0 and 1 are enabled; disabled rows keep their
				// selections, which GetDeviceData ignores.
				bool bEnable = i < numAxis.Value;
				lblAxis[i].Enabled = cmbSize[i].Enabled = cmbSpeed[i].Enabled = cmbStroke[i].Enabled = bEnable;
				Common.DeviceDetail detail = GetDetail(i);
				chkPG[i].Enabled = bEnable && detail != null && detail.bPgType;
				chkWide[i].Enabled = bEnable && detail != null && detail.nWideSlider == 1;
			}
		}

		/// <summary>
		/// サイズ・速度の選択で次のリストを作成、ストロークの選択でPG付・ワイドスライダの可否を設定
		/// </summary>
		private void cmbDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				if (sender == cmbSize[i])
				{
					cmbSpeed[i].Items.Clear();
					if (0 <= cmbSize[i].SelectedIndex)
					{
						foreach (Common.DeviceSpeed speed in ((Common.DeviceSize)Common.g_arrDeviceList[cmbSize[i].SelectedIndex]).arrSpeedList)
						{
							cmbSpeed[i].Items.Add(speed.strSpeed);
						}
					}
					// Selects the first speed, or nothing when the size has none, which in turn
					// rebuilds the stroke list.
					SelectIdx(cmbSpeed[i], 0);
				}
				else if (sender == cmbSpeed[i])
				{
					cmbStroke[i].Items.Clear();
					if (0 <= cmbSpeed[i].SelectedIndex)
					{
						foreach (Common.DeviceDetail detail in ((Common.DeviceSpeed)((Common.DeviceSize)Common.g_arrDeviceList[cmbSize[i].SelectedIndex]).arrSpeedList[cmbSpeed[i].SelectedIndex]).arrDetailList)
						{
							cmbStroke[i].Items.Add(detail.nStroke.ToString());
						}
					}
					SelectIdx(cmbStroke[i], 0);
				}
			}
			numAxis_ValueChanged(null, null);
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				Common.DeviceDetail detail = GetDetail(i);
				// &= can only clear a check: a box stays checked if the new detail still allows
				// the option and is never checked here.
				chkPG[i].Checked &= detail != null && detail.bPgType;
				chkWide[i].Checked &= detail != null && detail.nWideSlider == 1;
			}
		}

		/// <summary>
		/// 選択(範囲外なら先頭)。リストが空なら未選択
		/// </summary>
		private static void SelectIdx(ComboBox p_cmb, int p_nIdx)
		{
			// Index 5 with three items becomes 0; any index with an empty list becomes -1.
			int nIdx = (0 <= p_nIdx && p_nIdx < p_cmb.Items.Count) ? p_nIdx : (0 < p_cmb.Items.Count ? 0 : -1);
			if (p_cmb.SelectedIndex == nIdx)
			{
				p_cmb.SelectedIndex = -1;			// 同じ値でも次のリストを作り直す
			}
			p_cmb.SelectedIndex = nIdx;
		}

		private Common.DeviceDetail GetDetail(int p_nAxis)
		{
			// Returns null while any of the three combos has no selection, so callers test for
			// null before reading bPgType or nWideSlider.
			if (cmbStroke[p_nAxis].SelectedIndex < 0 || cmbSpeed[p_nAxis].SelectedIndex < 0 || cmbSize[p_nAxis].SelectedIndex < 0)
			{
				return null;
			}
			Common.DeviceSpeed speed = (Common.DeviceSpeed)((Common.DeviceSize)Common.g_arrDeviceList[cmbSize[p_nAxis].SelectedIndex]).arrSpeedList[cmbSpeed[p_nAxis].SelectedIndex];
			// Size picks the speed list, speed picks the detail list, stroke picks the detail.
			return (Common.DeviceDetail)speed.arrDetailList[cmbStroke[p_nAxis].SelectedIndex];
		}

		/// <summary>
		/// 選択したデバイス(軸数分の新しい Common.DeviceData)を p_arrDevice に追加
		/// </summary>
		public void GetDeviceData(ArrayList p_arrDevice)
		{
			// Appends without clearing p_arrDevice, one entry per enabled axis; stored values are
			// catalog indexes, -1 when a list was empty, and flags become 1 or 0.
			for (int i = 0; i < numAxis.Value; i++)
			{
				Common.DeviceData dev = new Common.DeviceData(i);
				dev.nDevSize = cmbSize[i].SelectedIndex;
				dev.nDevSpeed = cmbSpeed[i].SelectedIndex;
				dev.nDevStroke = cmbStroke[i].SelectedIndex;
				dev.nWithPG = chkPG[i].Checked ? 1 : 0;
				dev.nWideSlider = chkWide[i].Checked ? 1 : 0;
				p_arrDevice.Add(dev);
			}
		}
	}
}
