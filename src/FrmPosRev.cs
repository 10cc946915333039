/*
 * Shifts or rotates a range of stored positions so that reference positions recorded earlier line
 * up with where the machine actually is now. The caller sets the position data, axis count, unit
 * and window range through the setters before showing the form. The user moves the axes to each
 * reference position, jogs them, then reads the current position, which is kept in mm in
 * m_dRefPos. Calc builds, for every axis, the new mm values of the target range in RevPosData and
 * a before/after table; Execute runs Calc again and closes with OK, after which the caller reads
 * TargetPosNo, SelectAxis and RevPosData.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// 移動回転画面
	/// 対象範囲のポジションの選択した軸を、コントローラで取得した基準点(元のポジション→現在位置)に合わせて
	/// 平行移動(基準点1)または回転移動(基準点1,2、2軸)する。結果は mm で RevPosData に返す。
	/// </summary>
	public class FrmPosRev : System.Windows.Forms.Form
	{
		/// <summary> 対象ポジション(0始まり、nEnd を含む) </summary>
		public class clTargetPos { public int nStart; public int nEnd; }
		/// <summary> 変換後の位置(mm) </summary>
		public class RevPosition { public double fPosition; }

		private FrmMain m_Main;									// 親へのポインタ
		private int m_nEnableAxisNum;
		private string m_strUnit = "";
		private int m_nPosNum;
		private int m_nStartIdx;
		private Common.PositionInfo m_PosInfo;
		private bool m_bPosDataEdit = false;
		private clTargetPos m_TargetPosNo = new clTargetPos();
		private ArrayList m_arrSelectAxis = new ArrayList();		// (int)対象軸
		/// <summary>
		/// One list per axis for all D_MAX_AXIS_NUM axes, selected or not; element k belongs to
		/// position TargetPosNo.nStart + k.
		/// </summary>
		private ArrayList m_arrRevPosData = new ArrayList();		// 軸ごとの ArrayList(RevPosition)
		/// <summary>
		/// Row k is reference point k+1 and column is the axis; only the first m_nEnableAxisNum
		/// columns are filled.
		/// </summary>
		private double[,] m_dRefPos = new double[2, Common.D_MAX_AXIS_NUM];	// 取得した基準点の現在位置(mm)
		/// <summary>
		/// Cleared whenever the matching reference number changes, so a position read for a
		/// different reference point is never used.
		/// </summary>
		private bool[] m_bRefGet = new bool[2];

		public int EnableAxisNum { set { m_nEnableAxisNum = value; } }
		public string Unit { set { m_strUnit = value; } }
		public int PosNum { set { m_nPosNum = value; } }
		public int StartIdx { set { m_nStartIdx = value; } }
		public Common.PositionInfo PosInfo { set { m_PosInfo = value; } }
		public bool PosDataEdit { get { return m_bPosDataEdit; } }
		public clTargetPos TargetPosNo { get { return m_TargetPosNo; } }
		public ArrayList SelectAxis { get { return m_arrSelectAxis; } }
		public ArrayList RevPosData { get { return m_arrRevPosData; } }

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.NumericUpDown numStart;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.NumericUpDown numEnd;
		private System.Windows.Forms.GroupBox grpAxis;
		private System.Windows.Forms.CheckBox[] chkAxis = new CheckBox[Common.D_MAX_AXIS_NUM];
		private System.Windows.Forms.RadioButton rdoMove;
		private System.Windows.Forms.RadioButton rdoRotate;
		private System.Windows.Forms.Label[] lblRef = new Label[2];
		private System.Windows.Forms.NumericUpDown[] numRefNo = new NumericUpDown[2];
		private System.Windows.Forms.Button[] btnRefMove = new Button[2];
		private System.Windows.Forms.Button[] btnRefGet = new Button[2];
		private System.Windows.Forms.Label[] lblRefPos = new Label[2];
		private System.Windows.Forms.GroupBox grpStep;
		private System.Windows.Forms.ComboBox cmbStepAxis;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.NumericUpDown numStep;
		private System.Windows.Forms.Button btnStepBack;
		private System.Windows.Forms.Button btnStepFwd;
		private System.Windows.Forms.DataGridView dgvRslt;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.Button btnExec;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public FrmPosRev(FrmMain p_Main)
		{
			InitializeComponent();
			m_Main = p_Main;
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
			this.lblTarget = new System.Windows.Forms.Label();
			this.numStart = new System.Windows.Forms.NumericUpDown();
			this.lblTo = new System.Windows.Forms.Label();
			this.numEnd = new System.Windows.Forms.NumericUpDown();
			this.grpAxis = new System.Windows.Forms.GroupBox();
			this.rdoMove = new System.Windows.Forms.RadioButton();
			this.rdoRotate = new System.Windows.Forms.RadioButton();
			this.grpStep = new System.Windows.Forms.GroupBox();
			this.cmbStepAxis = new System.Windows.Forms.ComboBox();
			this.lblStep = new System.Windows.Forms.Label();
			this.numStep = new System.Windows.Forms.NumericUpDown();
			this.btnStepBack = new System.Windows.Forms.Button();
			this.btnStepFwd = new System.Windows.Forms.Button();
			this.dgvRslt = new System.Windows.Forms.DataGridView();
			this.btnCalc = new System.Windows.Forms.Button();
			this.btnExec = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRslt)).BeginInit();
			this.grpAxis.SuspendLayout();
			this.grpStep.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTarget
			// 
			this.lblTarget.AutoSize = true;
			this.lblTarget.Location = new System.Drawing.Point(12, 15);
			this.lblTarget.Name = "lblTarget";
			this.lblTarget.Tag = "4851";
			this.lblTarget.Text = "対象ポジション";
			// 
			// numStart
			// 
			this.numStart.Location = new System.Drawing.Point(110, 12);
			this.numStart.Name = "numStart";
			this.numStart.Size = new System.Drawing.Size(60, 19);
			this.numStart.TabIndex = 0;
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(176, 15);
			this.lblTo.Name = "lblTo";
			this.lblTo.Text = "～";
			// 
			// numEnd
			// 
			this.numEnd.Location = new System.Drawing.Point(198, 12);
			this.numEnd.Name = "numEnd";
			this.numEnd.Size = new System.Drawing.Size(60, 19);
			this.numEnd.TabIndex = 1;
			// 
			// grpAxis
			// 
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				this.chkAxis[i] = new System.Windows.Forms.CheckBox();
				this.chkAxis[i].AutoSize = true;
				this.chkAxis[i].Location = new System.Drawing.Point(10 + i * 60, 18);
				this.chkAxis[i].Name = "chkAxis" + (i + 1);
				this.chkAxis[i].Tag = ((int)Common.E_STRING_NUM.MOTOR_X_TYPE + i).ToString();
				this.chkAxis[i].Text = (i + 1) + "軸";
				this.grpAxis.Controls.Add(this.chkAxis[i]);
			}
			this.grpAxis.Location = new System.Drawing.Point(12, 40);
			this.grpAxis.Name = "grpAxis";
			this.grpAxis.Size = new System.Drawing.Size(250, 45);
			this.grpAxis.TabIndex = 2;
			this.grpAxis.TabStop = false;
			this.grpAxis.Tag = "4852";
			this.grpAxis.Text = "対象軸";
			// 
			// rdoMove
			// 
			this.rdoMove.AutoSize = true;
			this.rdoMove.Checked = true;
			this.rdoMove.Location = new System.Drawing.Point(280, 50);
			this.rdoMove.Name = "rdoMove";
			this.rdoMove.TabIndex = 3;
			this.rdoMove.Tag = "4853";
			this.rdoMove.Text = "平行移動";
			// 
			// rdoRotate
			// 
			this.rdoRotate.AutoSize = true;
			this.rdoRotate.Location = new System.Drawing.Point(380, 50);
			this.rdoRotate.Name = "rdoRotate";
			this.rdoRotate.TabIndex = 4;
			this.rdoRotate.Tag = "4854";
			this.rdoRotate.Text = "回転移動";
			// 
			// 基準点1,2の行(lblRef, numRefNo, btnRefMove, btnRefGet, lblRefPos)
			// 
			for (int i = 0; i < 2; i++)
			{
				int y = 98 + i * 32;
				this.lblRef[i] = new System.Windows.Forms.Label();
				this.lblRef[i].AutoSize = true;
				this.lblRef[i].Location = new System.Drawing.Point(12, y + 4);
				this.lblRef[i].Name = "lblRef" + (i + 1);
				this.lblRef[i].Tag = (4855 + i).ToString();
				this.lblRef[i].Text = "基準点" + (i + 1);
				this.numRefNo[i] = new System.Windows.Forms.NumericUpDown();
				this.numRefNo[i].Location = new System.Drawing.Point(80, y + 2);
				this.numRefNo[i].Name = "numRefNo" + (i + 1);
				this.numRefNo[i].Size = new System.Drawing.Size(60, 19);
				this.numRefNo[i].ValueChanged += new System.EventHandler(this.numRefNo_ValueChanged);
				this.btnRefMove[i] = new System.Windows.Forms.Button();
				this.btnRefMove[i].Location = new System.Drawing.Point(150, y);
				this.btnRefMove[i].Name = "btnRefMove" + (i + 1);
				this.btnRefMove[i].Size = new System.Drawing.Size(90, 25);
				this.btnRefMove[i].Tag = "4857";
				this.btnRefMove[i].Text = "位置へ移動";
				this.btnRefMove[i].Click += new System.EventHandler(this.btnRefMove_Click);
				this.btnRefGet[i] = new System.Windows.Forms.Button();
				this.btnRefGet[i].Location = new System.Drawing.Point(246, y);
				this.btnRefGet[i].Name = "btnRefGet" + (i + 1);
				this.btnRefGet[i].Size = new System.Drawing.Size(90, 25);
				this.btnRefGet[i].Tag = "4858";
				this.btnRefGet[i].Text = "現在位置取得";
				this.btnRefGet[i].Click += new System.EventHandler(this.btnRefGet_Click);
				this.lblRefPos[i] = new System.Windows.Forms.Label();
				this.lblRefPos[i].AutoSize = true;
				this.lblRefPos[i].Location = new System.Drawing.Point(344, y + 4);
				this.lblRefPos[i].Name = "lblRefPos" + (i + 1);
				this.Controls.AddRange(new Control[] { this.lblRef[i], this.numRefNo[i], this.btnRefMove[i], this.btnRefGet[i], this.lblRefPos[i] });
			}
			// 
			// cmbStepAxis
			// 
			this.cmbStepAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStepAxis.Location = new System.Drawing.Point(10, 18);
			this.cmbStepAxis.Name = "cmbStepAxis";
			this.cmbStepAxis.Size = new System.Drawing.Size(60, 20);
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Location = new System.Drawing.Point(80, 22);
			this.lblStep.Name = "lblStep";
			this.lblStep.Tag = "4859";
			this.lblStep.Text = "移動量(mm)";
			// 
			// numStep
			// 
			this.numStep.DecimalPlaces = 3;
			this.numStep.Location = new System.Drawing.Point(160, 18);
			this.numStep.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numStep.Name = "numStep";
			this.numStep.Size = new System.Drawing.Size(80, 19);
			this.numStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnStepBack
			// 
			this.btnStepBack.Location = new System.Drawing.Point(250, 15);
			this.btnStepBack.Name = "btnStepBack";
			this.btnStepBack.Size = new System.Drawing.Size(40, 25);
			this.btnStepBack.Text = "－";
			this.btnStepBack.Click += new System.EventHandler(this.btnStep_Click);
			// 
			// btnStepFwd
			// 
			this.btnStepFwd.Location = new System.Drawing.Point(296, 15);
			this.btnStepFwd.Name = "btnStepFwd";
			this.btnStepFwd.Size = new System.Drawing.Size(40, 25);
			this.btnStepFwd.Text = "＋";
			this.btnStepFwd.Click += new System.EventHandler(this.btnStep_Click);
			// 
			// grpStep
			// 
			this.grpStep.Controls.Add(this.cmbStepAxis);
			this.grpStep.Controls.Add(this.lblStep);
			this.grpStep.Controls.Add(this.numStep);
			this.grpStep.Controls.Add(this.btnStepBack);
			this.grpStep.Controls.Add(this.btnStepFwd);
			this.grpStep.Location = new System.Drawing.Point(12, 164);
			this.grpStep.Name = "grpStep";
			this.grpStep.Size = new System.Drawing.Size(346, 50);
			this.grpStep.TabStop = false;
			this.grpStep.Tag = "4864";
			this.grpStep.Text = "ステップ移動";
			// 
			// dgvRslt
			// 
			this.dgvRslt.AllowUserToAddRows = false;
			this.dgvRslt.AllowUserToDeleteRows = false;
			this.dgvRslt.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvRslt.ColumnCount = Common.D_MAX_AXIS_NUM + 1;
			this.dgvRslt.Location = new System.Drawing.Point(12, 224);
			this.dgvRslt.Name = "dgvRslt";
			this.dgvRslt.ReadOnly = true;
			this.dgvRslt.RowHeadersVisible = false;
			this.dgvRslt.Size = new System.Drawing.Size(560, 220);
			// 
			// btnCalc
			// 
			this.btnCalc.Location = new System.Drawing.Point(330, 454);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(75, 30);
			this.btnCalc.Tag = "4860";
			this.btnCalc.Text = "計算";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// btnExec
			// 
			this.btnExec.Location = new System.Drawing.Point(414, 454);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new System.Drawing.Size(75, 30);
			this.btnExec.Tag = "721";
			this.btnExec.Text = "実行";
			this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(497, 454);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 30);
			this.btnClose.Tag = "524";
			this.btnClose.Text = "閉じる";
			// 
			// FrmPosRev
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(584, 496);
			this.Controls.Add(this.lblTarget);
			this.Controls.Add(this.numStart);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.numEnd);
			this.Controls.Add(this.grpAxis);
			this.Controls.Add(this.rdoMove);
			this.Controls.Add(this.rdoRotate);
			this.Controls.Add(this.grpStep);
			this.Controls.Add(this.dgvRslt);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.btnExec);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPosRev";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4850";
			this.Text = "移動回転";
			this.Load += new System.EventHandler(this.FrmPosRev_Load);
			((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRslt)).EndInit();
			this.grpAxis.ResumeLayout(false);
			this.grpAxis.PerformLayout();
			this.grpStep.ResumeLayout(false);
			this.grpStep.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void FrmPosRev_Load(object sender, EventArgs e)
		{
			Common.InitFormDisp(this);

			// 範囲はウィンドウのポジション(1始まり)
			foreach (NumericUpDown num in new NumericUpDown[] { numStart, numEnd, numRefNo[0], numRefNo[1] })
			{
				num.Minimum = m_nStartIdx + 1;
				num.Maximum = m_nStartIdx + m_nPosNum;
			}
			// Assigning the reference numbers also fires numRefNo_ValueChanged, so both reference
			// points start unread.
			numStart.Value = numRefNo[0].Value = numStart.Minimum;
			numEnd.Value = numRefNo[1].Value = numEnd.Maximum;

			dgvRslt.Columns[0].HeaderText = "No";
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				chkAxis[i].Enabled = i < m_nEnableAxisNum;
				// Axes 1 and 2 start checked even when disabled; Calc only looks at enabled axes,
				// so a disabled checked box has no effect.
				chkAxis[i].Checked = i < 2;
				dgvRslt.Columns[i + 1].HeaderText = chkAxis[i].Text + " " + m_strUnit;
				dgvRslt.Columns[i + 1].Visible = i < m_nEnableAxisNum;
				if (i < m_nEnableAxisNum)
				{
					cmbStepAxis.Items.Add(chkAxis[i].Text);
				}
			}
			// Requires at least one enabled axis, since selecting index 0 in an empty list throws.
			cmbStepAxis.SelectedIndex = 0;
		}

		/// <summary>
		/// 基準点のポジションを変えたら取得し直す
		/// </summary>
		private void numRefNo_ValueChanged(object sender, EventArgs e)
		{
			int k = Array.IndexOf(numRefNo, sender);
			m_bRefGet[k] = false;
			lblRefPos[k].Text = "";
		}

		/// <summary>
		/// 基準点のポジションへ対象軸を移動
		/// </summary>
		private void btnRefMove_Click(object sender, EventArgs e)
		{
			int nMask = 0;
			for (int i = 0; i < m_nEnableAxisNum; i++)
			{
				// Bit i stands for axis i+1, e.g. axes 1 and 3 checked give mask 0b101 = 5; with
				// none checked no move is sent.
				nMask |= chkAxis[i].Checked ? (1 << i) : 0;
			}
			if (0 < nMask && m_Main.MoveToPosNo(nMask, (int)numRefNo[Array.IndexOf(btnRefMove, sender)].Value))
			{
				WaitStop();
			}
		}

		/// <summary>
		/// 基準点としてコントローラの現在位置を取得
		/// </summary>
		private void btnRefGet_Click(object sender, EventArgs e)
		{
			int k = Array.IndexOf(btnRefGet, sender);
			long[] nPulse = new long[Common.D_MAX_AXIS_NUM];
			if (m_Main.ReadCurrentPos(m_nEnableAxisNum, nPulse) == false)
			{
				return;
			}
			lblRefPos[k].Text = "";
			// The label is rebuilt only after a successful read, as "(x, y, …)" in the display
			// unit; the stored values stay in mm.
			for (int i = 0; i < m_nEnableAxisNum; i++)
			{
				m_dRefPos[k, i] = Common.GetPulseToMm(Dev(i), nPulse[i]);
				lblRefPos[k].Text += (i == 0 ? "(" : ", ") + DispValue(i, m_dRefPos[k, i]);
			}
			lblRefPos[k].Text += ")";
			m_bRefGet[k] = true;
		}

		/// <summary>
		/// 選択した軸を移動量だけステップ移動(0～最大パルス)
		/// </summary>
		private void btnStep_Click(object sender, EventArgs e)
		{
			int nAxis = cmbStepAxis.SelectedIndex;
			long nPulse;
			if (m_Main.ReadCurrentPos(nAxis, out nPulse) == false)
			{
				return;
			}
			long nStep = Common.GetMmToPulse(Dev(nAxis), (double)numStep.Value);
			// The target is clamped to 0..nDevMaxPulse, e.g. 100 pulses minus a 300-pulse step
			// gives -200, sent as 0.
			nPulse += (sender == btnStepFwd) ? nStep : -nStep;
			if (m_Main.AbsMove(nAxis, Math.Max(0, Math.Min(Dev(nAxis).nDevMaxPulse, nPulse))))
			{
				WaitStop();
			}
		}

		private void btnCalc_Click(object sender, EventArgs e)
		{
			Calc();
		}

		private void btnExec_Click(object sender, EventArgs e)
		{
			// Calc runs again so the returned data matches the current inputs even if they changed
			// after the last Calc.
			if (Calc())
			{
				m_bPosDataEdit = true;
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// 変換後の位置を計算して RevPosData・一覧に設定
		/// </summary>
		private bool Calc()
		{
			bool bRotate = rdoRotate.Checked;
			m_arrSelectAxis.Clear();
			for (int i = 0; i < m_nEnableAxisNum; i++)
			{
				if (chkAxis[i].Checked) m_arrSelectAxis.Add(i);
			}
			// Translation needs at least one axis; rotation needs exactly two, the first and last
			// in the list being the X and Y axes.
			if (m_arrSelectAxis.Count == 0 || (bRotate && m_arrSelectAxis.Count != 2))
			{
				MessageBox.Show(Common.GetResourceStr(4861), Application.ProductName);	// 軸の選択
				return false;
			}
			if (m_bRefGet[0] == false || (bRotate && m_bRefGet[1] == false))
			{
				MessageBox.Show(Common.GetResourceStr(4862), Application.ProductName);	// 基準点の取得
				return false;
			}

			int nRef1 = (int)numRefNo[0].Value - 1, nRef2 = (int)numRefNo[1].Value - 1;
			int nX = (int)m_arrSelectAxis[0], nY = (int)m_arrSelectAxis[m_arrSelectAxis.Count - 1];
			double dAngle = 0;
			if (bRotate)
			{
				// 基準点1→2の向きの変化が回転角
				double dOldX = GetMm(nX, nRef2) - GetMm(nX, nRef1), dOldY = GetMm(nY, nRef2) - GetMm(nY, nRef1);
				// Only the stored reference positions are checked for coinciding; there the angle
				// would be undefined.
				if (dOldX == 0 && dOldY == 0)
				{
					MessageBox.Show(Common.GetResourceStr(4863), Application.ProductName);	// 基準点1と2が同じ
					return false;
				}
				// Angle = direction of acquired ref1→ref2 minus direction of stored ref1→ref2;
				// e.g. stored (0,0)→(10,0) and acquired (5,5)→(5,15) give 90°. Distance is not
				// used, so there is no scaling.
				dAngle = Math.Atan2(m_dRefPos[1, nY] - m_dRefPos[0, nY], m_dRefPos[1, nX] - m_dRefPos[0, nX]) - Math.Atan2(dOldY, dOldX);
			}

			// Start and end may be entered in either order; both become 0-based indices.
			m_TargetPosNo.nStart = (int)Math.Min(numStart.Value, numEnd.Value) - 1;
			m_TargetPosNo.nEnd = (int)Math.Max(numStart.Value, numEnd.Value) - 1;
			m_arrRevPosData.Clear();
			dgvRslt.Rows.Clear();
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				ArrayList arrPos = new ArrayList();
				for (int n = m_TargetPosNo.nStart; n <= m_TargetPosNo.nEnd; n++)
				{
					RevPosition rev = new RevPosition();
					rev.fPosition = GetMm(i, n);
					if (bRotate && (i == nX || i == nY))
					{
						// 基準点1を中心に回転し、取得した基準点1へ移動
						double dX = GetMm(nX, n) - GetMm(nX, nRef1), dY = GetMm(nY, n) - GetMm(nY, nRef1);
						// Rotates about the stored ref1 and moves it to the acquired ref1; in the
						// example above, stored point (10,0) becomes (0,10)+(5,5) = (5,15).
						rev.fPosition = m_dRefPos[0, i] + ((i == nX) ? dX * Math.Cos(dAngle) - dY * Math.Sin(dAngle) : dX * Math.Sin(dAngle) + dY * Math.Cos(dAngle));
					}
					else if (bRotate == false && m_arrSelectAxis.Contains(i))
					{
						// Translation adds each axis's own offset, e.g. stored ref1 10.0 mm and
						// acquired 12.5 mm add 2.5 mm to every target position on that axis.
						rev.fPosition += m_dRefPos[0, i] - GetMm(i, nRef1);
					}
					arrPos.Add(rev);
				}
				m_arrRevPosData.Add(arrPos);
			}

			// 一覧表示(変換前 → 変換後)
			for (int n = m_TargetPosNo.nStart; n <= m_TargetPosNo.nEnd; n++)
			{
				// Rows are added in range order, so nRow equals n - nStart and also indexes each
				// axis list in m_arrRevPosData.
				int nRow = dgvRslt.Rows.Add();
				dgvRslt[0, nRow].Value = n + 1;
				foreach (int i in m_arrSelectAxis)
				{
					dgvRslt[i + 1, nRow].Value = DispValue(i, GetMm(i, n)) + " → "
						+ DispValue(i, ((RevPosition)((ArrayList)m_arrRevPosData[i])[nRow]).fPosition);
				}
			}
			return true;
		}

		/// <summary>
		/// 軸が停止するまで待つ
		/// </summary>
		private void WaitStop()
		{
			bool bMove = true;
			// Stops when the axes report standstill or when the read fails; DoEvents keeps the
			// dialog responsive while it polls every 10 ms.
			while (bMove && m_Main.IsAxisMove(m_nEnableAxisNum, out bMove))
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		private static Common.DeviceData Dev(int p_nAxis)
		{
			return (Common.DeviceData)Common.g_AxisDataList[p_nAxis];
		}

		/// <summary>
		/// ポジション(0始まり)の位置(mm)
		/// </summary>
		private double GetMm(int p_nAxis, int p_nIdx)
		{
			// Axes without position data read as 0 mm; p_nIdx is an absolute 0-based index into
			// the full position array, not relative to the window.
			if (m_PosInfo.arrPosData.Count <= p_nAxis)
			{
				return 0;
			}
			return Common.GetPulseToMm(Dev(p_nAxis), ((Common.PositionData[])m_PosInfo.arrPosData[p_nAxis])[p_nIdx].nPulse);
		}

		/// <summary>
		/// 表示単位(mm/パルス)の文字列
		/// </summary>
		private static string DispValue(int p_nAxis, double p_dMm)
		{
			// nDispMmUnit 1 shows mm with three decimals; any other value shows the mm value
			// converted back to pulses for that axis.
			return Common.g_SystemInfo.nDispMmUnit == 1 ? p_dMm.ToString("f3") : Common.GetMmToPulse(Dev(p_nAxis), p_dMm).ToString();
		}
	}
}
