/*
 * Shows, edits, converts and stores controller parameters, keeping one field list, m_strItems,
 * that names the public fields read and written by reflection. The first D_SYS_ITEM names are
 * fields of Common.Parameter and belong to the whole system; the rest are fields of
 * Common.DetailParam with one value per axis. Values move between three forms: the grid (one
 * column per axis), comma-separated text files (one line per item), and Parameter objects. Axis
 * values can be replaced from a conversion table (m_arrTable) that Load fills from the startup
 * folder; the Convert button depends on it. GetDefaultParam, ReadParamFile and
 * SetParamToDeviceData also work without showing the form.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// パラメタ変換画面
	/// コントローラのパラメタ(Common.Parameter)の表示・編集と、パラメタ変換表／パラメタファイルの読み書き。
	/// GetDefaultParam, ReadParamFile, SetParamToDeviceData は画面を表示せずに他の処理からも使用される。
	/// </summary>
	public class FrmParameter : System.Windows.Forms.Form
	{
		#region 定数
		/// <summary> パラメタ変換表ファイル(起動フォルダ) </summary>
		private const string D_PARAM_TABLE_FILE = "ParamTable.csv";
		/// <summary> 項目名(ファイルの各行の先頭、表の各行)。先頭 D_SYS_ITEM 個はシステム部(Parameter)、以降は軸ごと(DetailParam) </summary>
		private static readonly string[] m_strItems = { "nAutoPrg", "nEMGLogic", "nAlarmClear", "nPputWrite",
			"strAxisActuator", "nHomeSeq", "nWideSlider", "nHomeOffset", "nHomePush", "nHomeVel", "nHomeOfsVel", "nHomePushVel",
			"nPgAlarm", "nPgFunc", "nAxisMaOrXa", "nAxisLead", "nAxisPulse", "nAxisStroke", "nAxisJogVel",
			"nInpWid", "nHoldTime", "nAxisAutoDrv", "nPgTimer", "nLsTimer", "nSoftLimit" };
		/// <summary> 各項目の上限(WriteParamaterの送信桁数) </summary>
		private static readonly long[] m_nMax = { 0xFFFF, 0xFF, 0xFF, 0xFF,
			0, 0xFF, 1, 0xFFFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFFFF, 0xFF, 0xFF, 0xFF, 0xFFFF, 0xFFFFFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
		private const int D_SYS_ITEM = 4;
		/// <summary> 項目名の文字列番号(先頭) </summary>
		private const int D_STR_ITEM = 4800;
		#endregion

		private FrmMain m_Main;									// 親へのポインタ
		/// <summary>
		/// Appended to by GetDefaultParam during Load; each element is a single-axis Parameter
		/// whose arrDetail[0] holds one actuator's table values, searched by ConvertParam.
		/// </summary>
		private ArrayList m_arrTable = new ArrayList();			// パラメタ変換表(Common.Parameter)

		#region Windows フォーム デザイナ生成コード
		private System.Windows.Forms.Label lblAxisNum;
		private System.Windows.Forms.NumericUpDown numAxis;
		private System.Windows.Forms.DataGridView dgvParam;
		private System.Windows.Forms.Button btnConvert;
		private System.Windows.Forms.Button btnFileRead;
		private System.Windows.Forms.Button btnFileSave;
		private System.Windows.Forms.Button btnCtrlRead;
		private System.Windows.Forms.Button btnCtrlWrite;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public FrmParameter(FrmMain p_Main)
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
			this.lblAxisNum = new System.Windows.Forms.Label();
			this.numAxis = new System.Windows.Forms.NumericUpDown();
			this.dgvParam = new System.Windows.Forms.DataGridView();
			this.btnConvert = new System.Windows.Forms.Button();
			this.btnFileRead = new System.Windows.Forms.Button();
			this.btnFileSave = new System.Windows.Forms.Button();
			this.btnCtrlRead = new System.Windows.Forms.Button();
			this.btnCtrlWrite = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numAxis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvParam)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAxisNum
			// 
			this.lblAxisNum.AutoSize = true;
			this.lblAxisNum.Location = new System.Drawing.Point(12, 15);
			this.lblAxisNum.Name = "lblAxisNum";
			this.lblAxisNum.Size = new System.Drawing.Size(29, 12);
			this.lblAxisNum.TabIndex = 0;
			this.lblAxisNum.Tag = "4825";
			this.lblAxisNum.Text = "軸数";
			// 
			// numAxis
			// 
			this.numAxis.Location = new System.Drawing.Point(80, 12);
			this.numAxis.Maximum = new decimal(new int[] { Common.D_MAX_AXIS_NUM, 0, 0, 0 });
			this.numAxis.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numAxis.Name = "numAxis";
			this.numAxis.Size = new System.Drawing.Size(50, 19);
			this.numAxis.TabIndex = 1;
			this.numAxis.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numAxis.ValueChanged += new System.EventHandler(this.numAxis_ValueChanged);
			// 
			// dgvParam
			// 
			this.dgvParam.AllowUserToAddRows = false;
			this.dgvParam.AllowUserToDeleteRows = false;
			this.dgvParam.AllowUserToResizeRows = false;
			this.dgvParam.ColumnCount = Common.D_MAX_AXIS_NUM;
			this.dgvParam.Location = new System.Drawing.Point(12, 40);
			this.dgvParam.Name = "dgvParam";
			this.dgvParam.RowHeadersWidth = 170;
			this.dgvParam.Size = new System.Drawing.Size(596, 460);
			this.dgvParam.TabIndex = 2;
			// 
			// btnConvert
			// 
			this.btnConvert.Location = new System.Drawing.Point(12, 512);
			this.btnConvert.Name = "btnConvert";
			this.btnConvert.Size = new System.Drawing.Size(90, 30);
			this.btnConvert.TabIndex = 3;
			this.btnConvert.Tag = "4829";
			this.btnConvert.Text = "変換";
			this.btnConvert.UseVisualStyleBackColor = true;
			this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
			// 
			// btnFileRead
			// 
			this.btnFileRead.Location = new System.Drawing.Point(112, 512);
			this.btnFileRead.Name = "btnFileRead";
			this.btnFileRead.Size = new System.Drawing.Size(90, 30);
			this.btnFileRead.TabIndex = 4;
			this.btnFileRead.Tag = "4830";
			this.btnFileRead.Text = "ファイル読込み";
			this.btnFileRead.UseVisualStyleBackColor = true;
			this.btnFileRead.Click += new System.EventHandler(this.btnFileRead_Click);
			// 
			// btnFileSave
			// 
			this.btnFileSave.Location = new System.Drawing.Point(212, 512);
			this.btnFileSave.Name = "btnFileSave";
			this.btnFileSave.Size = new System.Drawing.Size(90, 30);
			this.btnFileSave.TabIndex = 5;
			this.btnFileSave.Tag = "4831";
			this.btnFileSave.Text = "ファイル保存";
			this.btnFileSave.UseVisualStyleBackColor = true;
			this.btnFileSave.Click += new System.EventHandler(this.btnFileSave_Click);
			// 
			// btnCtrlRead
			// 
			this.btnCtrlRead.Location = new System.Drawing.Point(312, 512);
			this.btnCtrlRead.Name = "btnCtrlRead";
			this.btnCtrlRead.Size = new System.Drawing.Size(110, 30);
			this.btnCtrlRead.TabIndex = 6;
			this.btnCtrlRead.Tag = "4832";
			this.btnCtrlRead.Text = "コントローラ読出し";
			this.btnCtrlRead.UseVisualStyleBackColor = true;
			this.btnCtrlRead.Click += new System.EventHandler(this.btnCtrlRead_Click);
			// 
			// btnCtrlWrite
			// 
			this.btnCtrlWrite.Location = new System.Drawing.Point(432, 512);
			this.btnCtrlWrite.Name = "btnCtrlWrite";
			this.btnCtrlWrite.Size = new System.Drawing.Size(110, 30);
			this.btnCtrlWrite.TabIndex = 7;
			this.btnCtrlWrite.Tag = "4833";
			this.btnCtrlWrite.Text = "コントローラ書込み";
			this.btnCtrlWrite.UseVisualStyleBackColor = true;
			this.btnCtrlWrite.Click += new System.EventHandler(this.btnCtrlWrite_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(552, 512);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(56, 30);
			this.btnClose.TabIndex = 8;
			this.btnClose.Tag = "524";
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// FrmParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(620, 554);
			this.Controls.Add(this.lblAxisNum);
			this.Controls.Add(this.numAxis);
			this.Controls.Add(this.dgvParam);
			this.Controls.Add(this.btnConvert);
			this.Controls.Add(this.btnFileRead);
			this.Controls.Add(this.btnFileSave);
			this.Controls.Add(this.btnCtrlRead);
			this.Controls.Add(this.btnCtrlWrite);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmParameter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "4828";
			this.Text = "パラメタ変換";
			this.Load += new System.EventHandler(this.FrmParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.numAxis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvParam)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region 画面
		private void FrmParameter_Load(object sender, EventArgs e)
		{
			Common.InitFormDisp(this);

			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				dgvParam.Columns[i].HeaderText = Common.GetResourceStr((int)Common.E_STRING_NUM.MOTOR_X_TYPE + i);		// n軸
				dgvParam.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			// One grid row per item and one column per possible axis; rows below D_SYS_ITEM hold
			// axis items.
			dgvParam.Rows.Add(m_strItems.Length);
			for (int r = 0; r < m_strItems.Length; r++)
			{
				dgvParam.Rows[r].HeaderCell.Value = Common.GetResourceStr(D_STR_ITEM + r);
				// システム部は1列目のみ
				for (int c = 1; r < D_SYS_ITEM && c < Common.D_MAX_AXIS_NUM; c++)
				{
					dgvParam[c, r].ReadOnly = true;
					dgvParam[c, r].Style.BackColor = System.Drawing.SystemColors.Control;
				}
			}

			// 現在のデバイス設定をパラメタ変換表で変換して表示
			Common.Parameter param = new Common.Parameter();
			// The result of ConvertParam below is ignored, so an axis whose actuator is missing
			// from the table, or an empty table, keeps DetailParam's defaults.
			if (GetDefaultParam(m_arrTable) && 0 < m_arrTable.Count)
			{
				CopySystem((Common.Parameter)m_arrTable[0], param);
			}
			param.nAxis = Common.g_SystemInfo.nAxisNum;
			for (int i = 0; i < param.nAxis; i++)
			{
				Common.DeviceData dev = (Common.DeviceData)Common.g_AxisDataList[i];
				Common.DetailParam detail = new Common.DetailParam();
				ConvertParam(detail, dev.nDevSize, dev.nDevSpeed, dev.nDevStroke, dev.nWithPG, dev.nWideSlider);
				param.arrDetail.Add(detail);
			}
			DispParam(param);
		}

		private void numAxis_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
			{
				// Columns beyond the chosen axis count are only hidden; their cell values stay and
				// are skipped by GetDispParam, which reads only the first numAxis columns.
				dgvParam.Columns[i].Visible = i < numAxis.Value;
			}
		}

		/// <summary>
		/// 変換：各軸のアクチュエータ型式からパラメタ変換表の値に置き換える(PG・ワイドスライダは入力値のまま)
		/// 表から読むのは変換元の型式・PG・ワイドスライダのみ、書き換えるのは軸の項目のみ
		/// </summary>
		private void btnConvert_Click(object sender, EventArgs e)
		{
			Common.Parameter param;
			// Only these three items are read and blank cells keep defaults, but GetDispParam
			// still checks the actuator type of every axis, so an unknown type stops here before
			// conversion.
			if (GetDispParam(out param, "strAxisActuator", "nWideSlider", "nPgFunc") == false)
			{
				return;
			}
			for (int i = 0; i < param.nAxis; i++)
			{
				Common.DetailParam detail = (Common.DetailParam)param.arrDetail[i];
				if (ConvertParam(detail, detail.nActuatorSize, detail.nActuatorSpeed, detail.nActuatorStroke, detail.nPgFunc, detail.nWideSlider) == false)
				{
					MessageBox.Show((i + 1).ToString() + Common.GetResourceStr(593) + " : " + Common.GetResourceStr(3209), Application.ProductName);
					return;
				}
			}
			// A second pass writes the grid, so nothing changes unless every axis converted;
			// system rows are left as entered.
			for (int i = 0; i < param.nAxis; i++)
			{
				for (int r = D_SYS_ITEM; r < m_strItems.Length; r++)
				{
					dgvParam[i, r].Value = GetItem(param.arrDetail[i], r);
				}
			}
		}

		private void btnFileRead_Click(object sender, EventArgs e)
		{
			Common.Parameter param = new Common.Parameter();
			if (ReadParamFile(param))
			{
				DispParam(param);
			}
		}

		private void btnFileSave_Click(object sender, EventArgs e)
		{
			Common.Parameter param;
			if (GetDispParam(out param) == false)
			{
				return;
			}
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = Common.GetResourceStr(423);				// 名前を付けて保存
			dlg.Filter = Common.GetResourceStr(4834);			// パラメタファイル
			dlg.DefaultExt = "prm";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				using (StreamWriter sw = new StreamWriter(dlg.FileName, false, Encoding.GetEncoding("shift_jis")))
				{
					// Each line is the item name followed by one value for system items or nAxis
					// values for axis items, e.g. with two axes "nHomeSeq,a,b"; ReadParam reads
					// the same layout.
					for (int r = 0; r < m_strItems.Length; r++)
					{
						sw.Write(m_strItems[r]);
						for (int i = 0; i < (r < D_SYS_ITEM ? 1 : param.nAxis); i++)
						{
							sw.Write("," + GetItem(r < D_SYS_ITEM ? (object)param : param.arrDetail[i], r));
						}
						sw.WriteLine();
					}
				}
			}
			catch (Exception)
			{
				Common.DispMessage(422);						// ファイルの保存が失敗しました。
			}
		}

		/// <summary>
		/// コントローラから読出し(mnuSettingDeviceOnline_Click と同じ手順)
		/// </summary>
		private void btnCtrlRead_Click(object sender, EventArgs e)
		{
			int nAxisNum;
			Common.Parameter param = new Common.Parameter();
			if (m_Main.CTKidoutyu() && m_Main.GetEnableAxisNum(out nAxisNum) && m_Main.ReadParamater(nAxisNum, param))
			{
				DispParam(param);
			}
		}

		/// <summary>
		/// コントローラへ書込み(mnuSettingDeviceOnline_Click と同じ手順・チェック)
		/// </summary>
		private void btnCtrlWrite_Click(object sender, EventArgs e)
		{
			Common.Parameter param;
			int nAxisNum, nExecTaskNum;
			bool bMove, bAxisChg = false;

			// Grid values are validated before any controller access, so a bad cell aborts without
			// communication.
			if (GetDispParam(out param) == false || m_Main.CTKidoutyu() == false || m_Main.GetEnableAxisNum(out nAxisNum) == false)
			{
				return;
			}
			// 走行中タスク数チェック
			if (m_Main.ReadExecTaskNum(out nExecTaskNum) == false)
			{
				return;
			}
			if (nExecTaskNum != 0)
			{
				MessageBox.Show(Common.GetResourceStr(451) + "\r\n\r\n" + Common.GetResourceStr(452), Application.ProductName);
				return;
			}
			// システムパラメータの読み出し
			if (m_Main.ReadSystemParam(Common.g_SystemParam) == false)
			{
				return;
			}
			// 軸数が違う場合は先に軸数を書込み
			if (nAxisNum != param.nAxis)
			{
				if (m_Main.WriteEnableAxisNum(param.nAxis) == false)
				{
					return;
				}
				bAxisChg = true;
			}
			// 走行中チェック
			if (m_Main.IsAxisMove(param.nAxis, out bMove) == false)
			{
				return;
			}
			if (bMove)
			{
				Common.DispMessage(Resource.D_STR_NO_424);
				return;
			}
			// 制御権をＰＣに
			if (m_Main.ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, param.nAxis) == false)
			{
				return;
			}
			bool bRslt = m_Main.WriteParamater(param.nAxis, param, Common.g_SystemParam);
			// 制御権元に戻す
			if (m_Main.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, param.nAxis) && bRslt)
			{
				Common.DispMessage(bAxisChg ? 3202 : 4826);
			}
		}

		/// <summary>
		/// パラメタを表に表示
		/// </summary>
		private void DispParam(Common.Parameter p_Param)
		{
			// Clamps to the control's 1..D_MAX_AXIS_NUM range, since assigning a value outside
			// Minimum/Maximum throws.
			numAxis.Value = Math.Max(1, Math.Min(Common.D_MAX_AXIS_NUM, p_Param.nAxis));
			// Called directly because ValueChanged is not raised when the new value equals the
			// old, which would leave column visibility stale.
			numAxis_ValueChanged(null, null);
			for (int r = 0; r < m_strItems.Length; r++)
			{
				for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
				{
					string strVal = "";
					if (r < D_SYS_ITEM)
					{
						if (i == 0) strVal = GetItem(p_Param, r);
					}
					else if (i < p_Param.arrDetail.Count)
					{
						strVal = GetItem(p_Param.arrDetail[i], r);
					}
					// Every cell is rewritten, so system rows beyond column 0 and axes past
					// arrDetail.Count become empty instead of keeping old values.
					dgvParam[i, r].Value = strVal;
				}
			}
		}

		/// <summary>
		/// 表の値をパラメタに取得(値・型式のチェック付き)。項目名の指定があればその項目の入力された値のみ(空欄は既定値)
		/// </summary>
		private bool GetDispParam(out Common.Parameter p_Param, params string[] p_strItems)
		{
			// Commits a cell still being edited so its text is included in the values read below.
			dgvParam.EndEdit();
			p_Param = new Common.Parameter();
			p_Param.nAxis = (int)numAxis.Value;
			for (int i = 0; i < p_Param.nAxis; i++)
			{
				p_Param.arrDetail.Add(new Common.DetailParam());
			}
			for (int r = 0; r < m_strItems.Length; r++)
			{
				for (int i = 0; i < (r < D_SYS_ITEM ? 1 : p_Param.nAxis); i++)
				{
					string strVal = Convert.ToString(dgvParam[i, r].Value);
					// With item names given, other items and blank cells are skipped and keep the
					// new object's defaults; with none, every cell must pass SetItem, so a blank
					// numeric cell fails.
					if (0 < p_strItems.Length && (Array.IndexOf(p_strItems, m_strItems[r]) < 0 || strVal == ""))
					{
						continue;
					}
					if (SetItem(r < D_SYS_ITEM ? (object)p_Param : p_Param.arrDetail[i], r, strVal) == false)
					{
						MessageBox.Show((r < D_SYS_ITEM ? "" : (i + 1).ToString() + Common.GetResourceStr(593) + " ")
							+ Common.GetResourceStr(D_STR_ITEM + r) + " : " + Common.GetResourceStr(4827), Application.ProductName);
						return false;
					}
				}
			}
			// Runs after all items are set because it needs strAxisActuator and fills the size,
			// speed and stroke indices the other methods compare.
			for (int i = 0; i < p_Param.nAxis; i++)
			{
				if (SetActuatorIdx((Common.DetailParam)p_Param.arrDetail[i]) == false)
				{
					MessageBox.Show((i + 1).ToString() + Common.GetResourceStr(593) + " : " + Common.GetResourceStr(3209), Application.ProductName);
					return false;
				}
			}
			return true;
		}
		#endregion

		#region 他の処理から使用
		/// <summary>
		/// パラメタ変換表取得：アクチュエータ1件ごとに Common.Parameter (arrDetail[0]) を追加
		/// </summary>
		public bool GetDefaultParam(ArrayList p_arrDefParam)
		{
			Common.Parameter table = new Common.Parameter();
			string strPath = Application.StartupPath + "\\" + D_PARAM_TABLE_FILE;
			if (ReadParam(strPath, table) == false)
			{
				// ファイルが無い、読込み不可です。
				MessageBox.Show(strPath + "\r\n" + Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
				return false;
			}
			// Each value column of the table file becomes one entry with nAxis 1, and all entries
			// get the same system values from the file's system lines.
			foreach (Common.DetailParam detail in table.arrDetail)
			{
				Common.Parameter param = new Common.Parameter();
				CopySystem(table, param);
				param.nAxis = 1;
				param.arrDetail.Add(detail);
				p_arrDefParam.Add(param);
			}
			return true;
		}

		/// <summary>
		/// ユーザーが作成したパラメタファイルの読込み(ファイル選択ダイアログ付き)
		/// </summary>
		public bool ReadParamFile(Common.Parameter p_Param)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = Common.GetResourceStr(4835);			// パラメタファイル読込み
			dlg.Filter = Common.GetResourceStr(4834);			// パラメタファイル
			dlg.DefaultExt = "prm";
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			// A file describing more axes than the grid can show is rejected along with unreadable
			// ones, and both give the same message.
			if (ReadParam(dlg.FileName, p_Param) && p_Param.nAxis <= Common.D_MAX_AXIS_NUM)
			{
				return true;
			}
			MessageBox.Show(dlg.FileName + "\r\n" + Common.GetResourceStr(367) + "\r\n" + Common.GetResourceStr(20), Application.ProductName);
			return false;
		}

		/// <summary>
		/// パラメタを軸ごとの Common.DeviceData へ変換(p_arrAxisData の既存の要素に設定)
		/// 型式がデバイスリストに無い軸があれば何も変更せず、その軸を表示して false
		/// </summary>
		public bool SetParamToDeviceData(Common.Parameter p_Param, ArrayList p_arrAxisData, out int p_nAxisNum)
		{
			// Set before validation so that on failure the caller receives the current axis count
			// instead of an unassigned value.
			p_nAxisNum = Common.g_SystemInfo.nAxisNum;
			// Every axis is validated before any DeviceData changes, so a failure leaves
			// p_arrAxisData untouched.
			for (int i = 0; i < p_Param.nAxis; i++)
			{
				Common.DetailParam detail = (Common.DetailParam)p_Param.arrDetail[i];
				if (GetDetail(detail.nActuatorSize, detail.nActuatorSpeed, detail.nActuatorStroke) == null || detail.strAxisActuator.Length < 7)
				{
					MessageBox.Show((i + 1).ToString() + Common.GetResourceStr(593) + " : " + Common.GetResourceStr(3209), Application.ProductName);
					return false;
				}
			}
			// Every existing element, up to D_MAX_AXIS_NUM, is cleared; those at or past
			// p_Param.nAxis stay cleared.
			for (int i = 0; i < p_arrAxisData.Count && i < Common.D_MAX_AXIS_NUM; i++)
			{
				Common.DeviceData dev = (Common.DeviceData)p_arrAxisData[i];
				dev.Clear();
				if (p_Param.nAxis <= i)
				{
					continue;
				}
				Common.DetailParam detail = (Common.DetailParam)p_Param.arrDetail[i];
				dev.nDevSize = detail.nActuatorSize;
				dev.nDevSpeed = detail.nActuatorSpeed;
				dev.nDevStroke = detail.nActuatorStroke;
				dev.nWithPG = detail.nPgFunc == 1 ? 1 : 0;
				dev.nWideSlider = detail.nWideSlider;
				dev.nKind = (int)detail.nAxisMaOrXa;
				dev.nDevLead = (int)detail.nAxisLead;
				dev.nDevPPR = (int)detail.nAxisPulse;
				dev.nDevMaxPulse = detail.nAxisStroke;
				// The actuator string is split at 4 characters, e.g. "S12H050" gives "S12H" and
				// "050", followed by "E" with PG or "_" without, and "W" for a wide slider.
				dev.strDeviceName = Common.D_ACT_NAME + "-" + detail.strAxisActuator.Substring(0, 4) + "-" + detail.strAxisActuator.Substring(4, 3)
					+ (dev.nWithPG == 1 ? "E" : "_") + (dev.nWideSlider == 1 ? "W" : "");
				m_Main.SetMaxStrokeCt(dev);
			}
			p_nAxisNum = p_Param.nAxis;
			return true;
		}
		#endregion

		#region 内部処理
		/// <summary>
		/// パラメタファイル／変換表の読込み(1行 = 項目名,値[,値…]。軸の項目は値の数が軸数)
		/// </summary>
		private bool ReadParam(string p_strPath, Common.Parameter p_Param)
		{
			// Earlier details are discarded so axis counts come only from this file; system fields
			// already in p_Param are overwritten only by lines present.
			p_Param.arrDetail.Clear();
			try
			{
				foreach (string strLine in File.ReadAllLines(p_strPath, Encoding.GetEncoding("shift_jis")))
				{
					if (strLine.Length == 0)
					{
						continue;
					}
					string[] strVals = strLine.Split(',');
					int r = Array.IndexOf(m_strItems, strVals[0]);
					// An unknown item name or a line without values rejects the whole file, not
					// just the line.
					if (r < 0 || strVals.Length < 2)
					{
						return false;
					}
					// A system line uses only its first value; an axis line with N values creates
					// details up to N, so the longest axis line sets the axis count and shorter
					// lines leave later axes at defaults.
					for (int i = 0; i < (r < D_SYS_ITEM ? 1 : strVals.Length - 1); i++)
					{
						if (D_SYS_ITEM <= r && p_Param.arrDetail.Count <= i)
						{
							p_Param.arrDetail.Add(new Common.DetailParam());
						}
						if (SetItem(r < D_SYS_ITEM ? (object)p_Param : p_Param.arrDetail[i], r, strVals[i + 1]) == false)
						{
							return false;
						}
					}
				}
			}
			catch (Exception)
			{
				// Missing file, read error or bad encoding all end up here as a plain false.
				return false;
			}
			p_Param.nAxis = p_Param.arrDetail.Count;
			foreach (Common.DetailParam detail in p_Param.arrDetail)
			{
				// Results are ignored here; an unmatched type shows up later through the indices
				// (size -1 on a bad format) and is reported by GetDispParam or
				// SetParamToDeviceData.
				SetActuatorIdx(detail);
			}
			// A file holding only system lines has no details and is treated as a failure.
			return 0 < p_Param.nAxis;
		}

		/// <summary>
		/// 型式(サイズ3文字+速度1文字+ストローク3桁)からデバイスリストの添字を設定。リストに無ければ false
		/// </summary>
		private bool SetActuatorIdx(Common.DetailParam p_Detail)
		{
			string strAct = p_Detail.strAxisActuator;
			string strSpeedName;
			int nStroke;
			// Needs at least 7 characters with characters 4 to 6 numeric, e.g. "ABCD050" parses to
			// size "ABC", speed "D", stroke 50; characters after the seventh are ignored.
			if (strAct.Length < 7 || int.TryParse(strAct.Substring(4, 3), out nStroke) == false)
			{
				p_Detail.nActuatorSize = -1;
				return false;
			}
			// Each index lookup uses the one before it, so a bad size makes the later indices
			// meaningless; GetDetail's bounds checks catch that.
			p_Detail.nActuatorSize = m_Main.SizeStrToSizeIdx(strAct.Substring(0, 3));
			p_Detail.nActuatorSpeed = m_Main.ReverseSpeedValue(p_Detail.nActuatorSize, strAct.Substring(3, 1), out strSpeedName);
			p_Detail.nActuatorStroke = m_Main.StrokeStrToStrokeIdx(p_Detail.nActuatorSize, p_Detail.nActuatorSpeed, nStroke);
			Common.DeviceDetail detail = GetDetail(p_Detail.nActuatorSize, p_Detail.nActuatorSpeed, p_Detail.nActuatorStroke);
			// The match is confirmed in reverse: the found detail must have the parsed stroke and
			// the size entry must print back as the same three characters.
			return detail != null && detail.nStroke == nStroke
				&& ((Common.DeviceSize)Common.g_arrDeviceList[p_Detail.nActuatorSize]).strSize == strAct.Substring(0, 3);
		}

		/// <summary>
		/// デバイスリストの詳細(添字が範囲外なら null)
		/// </summary>
		private static Common.DeviceDetail GetDetail(int p_nSize, int p_nSpeed, int p_nStroke)
		{
			// Walks size → speed → stroke lists, returning null at the first index outside its
			// list.
			if (p_nSize < 0 || Common.g_arrDeviceList.Count <= p_nSize) return null;
			ArrayList arrSpeed = ((Common.DeviceSize)Common.g_arrDeviceList[p_nSize]).arrSpeedList;
			if (p_nSpeed < 0 || arrSpeed.Count <= p_nSpeed) return null;
			ArrayList arrDetail = ((Common.DeviceSpeed)arrSpeed[p_nSpeed]).arrDetailList;
			if (p_nStroke < 0 || arrDetail.Count <= p_nStroke) return null;
			return (Common.DeviceDetail)arrDetail[p_nStroke];
		}

		/// <summary>
		/// パラメタ変換表からアクチュエータ(サイズ・速度・ストロークの添字)の値を取得
		/// </summary>
		private bool ConvertParam(Common.DetailParam p_Detail, int p_nSize, int p_nSpeed, int p_nStroke, long p_nPgFunc, int p_nWideSlider)
		{
			// Linear search; the first table entry with the same three indices wins, so later
			// duplicates in the table never apply.
			foreach (Common.Parameter param in m_arrTable)
			{
				Common.DetailParam table = (Common.DetailParam)param.arrDetail[0];
				if (table.nActuatorSize == p_nSize && table.nActuatorSpeed == p_nSpeed && table.nActuatorStroke == p_nStroke)
				{
					// The whole table detail, actuator type included, replaces the axis; only PG
					// and wide slider are then restored from the caller.
					p_Detail.Copy(table);
					p_Detail.nPgFunc = p_nPgFunc;
					p_Detail.nWideSlider = p_nWideSlider;
					return true;
				}
			}
			return false;
		}

		private static void CopySystem(Common.Parameter p_Src, Common.Parameter p_Dst)
		{
			// Copies only the D_SYS_ITEM system fields by reflection; nAxis and arrDetail stay as
			// they were.
			for (int r = 0; r < D_SYS_ITEM; r++)
			{
				GetField(r).SetValue(p_Dst, GetField(r).GetValue(p_Src));
			}
		}

		private static FieldInfo GetField(int p_nItem)
		{
			// Items below D_SYS_ITEM are looked up on Parameter, the rest on DetailParam, so the
			// object passed with an index must be of the matching type.
			return (p_nItem < D_SYS_ITEM ? typeof(Common.Parameter) : typeof(Common.DetailParam)).GetField(m_strItems[p_nItem]);
		}

		private static string GetItem(object p_Obj, int p_nItem)
		{
			return Convert.ToString(GetField(p_nItem).GetValue(p_Obj));
		}

		/// <summary>
		/// 項目に文字列の値を設定(数値は 0～上限)
		/// </summary>
		private static bool SetItem(object p_Obj, int p_nItem, string p_strVal)
		{
			FieldInfo field = GetField(p_nItem);
			long nVal;
			// String items are stored without any check; format checking of the actuator type
			// happens in SetActuatorIdx.
			if (field.FieldType == typeof(string))
			{
				field.SetValue(p_Obj, p_strVal);
				return true;
			}
			// Numbers must parse as long and lie in 0..m_nMax, e.g. nHoldTime "300" exceeds 0xFF
			// (255) and fails, as does "-1" or "1.5".
			if (long.TryParse(p_strVal, out nVal) == false || nVal < 0 || m_nMax[p_nItem] < nVal)
			{
				return false;
			}
			// ChangeType converts the checked long to the field's own numeric type; the range
			// check keeps the value within that type.
			field.SetValue(p_Obj, Convert.ChangeType(nVal, field.FieldType));
			return true;
		}
		#endregion
	}
}
