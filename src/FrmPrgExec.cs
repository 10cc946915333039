/*
 * Shows a monitor and program-run window for a unit reached through the parent FrmMain: inputs,
 * outputs and axis positions, chosen flags and variables, and the programs now running. It also
 * lets the user toggle outputs and start or stop programs. On load it sets up the grids and starts
 * two threads. MonitorProc calls GetAllData about every 10 ms, which reads from the unit only the
 * data the selected tab shows and stores it in this form's fields; DispProc calls UpdateDisp,
 * which runs UpdateDispDetail on the UI thread to copy those fields and the shared Common watch
 * lists into the controls. Output writes are requested on the UI thread through m_bUpdate and sent
 * by the monitor thread. Closing the form stops the display thread and then the monitor thread,
 * each with a two-second limit before it is aborted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace XA_PA4 {
    // フォーム名を親クラスと合わせて変更
    public class FrmPrgExec : System.Windows.Forms.Form {

        // ---- private変数開始(変更時はFrmMainのComm.cs内にあるRestoreTopItemesの修正必須) ーーー
        private FrmMain m_pParent;                          //親へのポインタ

        /// <summary>
        /// Step count per program, filled by the caller through ProgramStep; index i belongs to
        /// program number i + 1, which is how DispProgramTitle reads it.
        /// </summary>
        private ArrayList m_arrPrgStepNum = new ArrayList();        //(int)ステップ数格納用
        /// <summary>
        /// Title per program, indexed like m_arrPrgStepNum; DispProgramTitle fills a row only when
        /// both lists reach that index.
        /// </summary>
        private ArrayList m_arrPrgTitle = new ArrayList();          //(string)タイトル格納用
        /// <summary>
        /// ProgramInfo per program, at index program number - 1; GetAllData looks up each running
        /// step's command here, and a program number past its count fails the whole program-tab
        /// read.
        /// </summary>
        private ArrayList m_arrProgramData = new ArrayList();       //(ProgramInfo)プログラム格納用
                                                            //使用する時は必ずプロパティから取得
		
		private bool m_bFrmClose = false;                   //フォームがCloseするとき
        /// <summary>
        /// Set on the UI thread by an output double-click to ask the monitor thread to write
        /// m_bWriteOutData; GetAllData acts on it only while the IO tab is selected.
        /// </summary>
        private bool m_bUpdate = false;                     //出力表示更新
        /// <summary>
        /// Set by StopMonitor to ask MonitorProc to leave its loop; the loop tests it once per
        /// cycle without blocking.
        /// </summary>
        private ManualResetEvent m_evMonitorStop = new ManualResetEvent(false);
        /// <summary>
        /// Set by MonitorProc when it exits, after either a stop request or a failed read;
        /// btnAlarmReset tests it to know the thread has ended and may be started again.
        /// </summary>
        private ManualResetEvent m_evMonitorComp = new ManualResetEvent(false);
        /// <summary>
        /// Set by StopDisp to end the DispProc loop.
        /// </summary>
        private ManualResetEvent m_evDispStop = new ManualResetEvent(false);
        /// <summary>
        /// Set by DispProc when it exits; StopDisp waits for it and btnAlarmReset tests it before
        /// starting a new display thread.
        /// </summary>
        private ManualResetEvent m_evDispComp = new ManualResetEvent(false);
        /// <summary>
        /// Created in Load and again by btnAlarmReset; stays null when Load returns early, and
        /// StopMonitor then does not wait.
        /// </summary>
        private Thread m_MonitorThread;                     //入力、現在値モニタスレッド
        /// <summary>
        /// Same lifetime as m_MonitorThread, for the display loop.
        /// </summary>
        private Thread m_DispThread;                        //表示更新スレッド
        /// <summary>
        /// Axis positions in pulses, written by ReadCurrentPosRpt on the monitor thread and read by
        /// UpdateDispDetail on the UI thread; only the first m_nAxisNum entries are shown.
        /// </summary>
        private long[] m_nNowPulse = new long[Common.D_MAX_AXIS_NUM];           //各軸のパルス数格納用
        /// <summary>
        /// Input bits from ReadInputDataRpt; UpdateDispDetail shows bits 23 down to 8 as IN1 to
        /// IN16, bits 2 to 7 as RES, STB and PRG1 to PRG8, and bits 27 down to 24 as HOME LS1 to
        /// LS4.
        /// </summary>
        private bool[] m_bInputData = new bool[28];         //INPUTデータ格納用
        /// <summary>
        /// Output bits as last read; bits 19 down to 4 are OUT1 to OUT16 and bits 0 to 3 are ALM,
        /// RDY, RUN and IN-P, both on screen and in the double-click handlers.
        /// </summary>
        private bool[] m_bOutputData = new bool[20];        //OUTデータ格納用
        /// <summary>
        /// Whole output image to send: a copy of m_bOutputData with the double-clicked bit flipped,
        /// so every other bit is sent back as it was last read.
        /// </summary>
        private bool[] m_bWriteOutData = new bool[20];      //書込みOUTデータ格納用
        /// <summary>
        /// Selected tab, cast from tabControl.SelectedIndex; GetAllData branches on it to choose
        /// which reads to make.
        /// </summary>
        private Common.MonitorTab m_MonitorTab;             //モニタタブの種類
        /// <summary>
        /// Number of enabled axes from GetEnableAxisNum; axes at or past it are greyed in Load and
        /// shown as "-" on refresh.
        /// </summary>
        private int m_nAxisNum;                             //軸数
        /// <summary>
        /// Running programs built by GetAllData; the monitor thread replaces the whole reference
        /// with a new list, and the UI thread reads it in UpdateDispDetail and flgdPrgTitle_Click.
        /// </summary>
        private ArrayList m_arrExecPrgList = new ArrayList();//実行プログラムリスト格納用
        // ---- private変数終了 -----

        public ArrayList ProgramStep { get { return m_arrPrgStepNum; } }		//(int)ステップ数格納用
        /// <summary>
        /// The properties hand out the lists themselves, so what the caller adds is exactly what
        /// DispProgramTitle and GetAllData read.
        /// </summary>
        public ArrayList ProgramTitle { get { return m_arrPrgTitle; } }			//(string)タイトル格納用
        public ArrayList ProgramData { get { return m_arrProgramData; } }		//(ProgramInfo)プログラム格納用
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Keeps the parent form, through which this form's unit reads, writes and program commands
        /// go.
        /// </summary>
        public FrmPrgExec(FrmMain p_Main) {
            InitializeComponent();
            m_pParent = p_Main;
        }

		/// <summary>
		/// Sets up captions, labels and row heights, then shows titles and watch entries and starts
		/// both threads. If the enabled axis count cannot be read, it returns before any grid
		/// set-up and no thread starts. m_nAxisNum must be read first because the axis labels and
		/// LS rows below are greyed by it.
		/// </summary>
		private void FrmPrgExec_Load(object sender, System.EventArgs e) {
            Common.InitFormDisp(this);

            if (!m_pParent.GetEnableAxisNum(out m_nAxisNum)) {
                return;
            }

            for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++) {
                // Controls.Find with true searches nested containers by name; the labels must keep
                // names numbered 1 to D_MAX_AXIS_NUM, because an empty result makes the [0] access
                // throw.
                Control[] cTbPos = Controls.Find("lblCurrentPos" + (i + 1).ToString(), true);
                Control[] cTbPosPrg = Controls.Find("lblExecCurrentPos" + (i + 1).ToString(), true);
                Control[] lblAxis = Controls.Find("lblIoAixs" + (i + 1).ToString() ,true);
                Control[] lblPrgAxis = Controls.Find("lblExecAixs" + (i + 1).ToString() ,true);
                // With m_nAxisNum = 2, for example, i = 2 and i = 3 disable the labels for axes 3
                // and 4.
                if (i >= m_nAxisNum) {
                    cTbPos[0].Enabled = false;
                    cTbPosPrg[0].Enabled = false;
                    lblAxis[0].Enabled = false;
                    lblPrgAxis[0].Enabled = false;
                }
            }

            // IO監視部初期化
            for (int i = 0; i < flgdInput1.Rows.Count; i++) {
                // Rows are labelled IN1 to IN16 to match the designer's 16 rows; UpdateDispDetail
                // fills column 1.
                flgdInput1.Rows[i].Height = 23;
                flgdInput1.SetData(i,0,"IN"+(i+1).ToString());
            }

            // One label per flgdInput2 row; the designer gives it 6 rows, and more rows would run
            // past this array.
            String[] input2 = {"RES","STB","PRG1","PRG2","PRG4","PRG8"};
            for (int i = 0; i < flgdInput2.Rows.Count; i++) {
                flgdInput2.Rows[i].Height = 23;
                flgdInput2.SetData(i, 0, input2[i]);
            }

            for (int i = 0; i < flgdOutput1.Rows.Count; i++) {
                flgdOutput1.Rows[i].Height = 23;
                flgdOutput1.SetData(i, 0, "OUT" + (i + 1).ToString());
            }

            // One label per flgdOutput2 row; the designer gives it 4 rows, matching this array.
            String[] output2 = { "ALM", "RDY", "RUN", "IN-P" };
            for (int i = 0; i < flgdOutput2.Rows.Count; i++) {
                flgdOutput2.Rows[i].Height = 23;
                flgdOutput2.SetData(i, 0, output2[i]);
            }

            for (int i = 0; i < flgdLs.Rows.Count; i++) {
                flgdLs.Rows[i].Height = 23;
                flgdLs.SetData(i, 0, "HOME LS" + (i + 1).ToString());

                // LS rows for axes that are not enabled get grey text; their ON or "-" value is
                // still refreshed.
                if (i >= m_nAxisNum) {
                    flgdLs.Rows[i].StyleNew.ForeColor = System.Drawing.SystemColors.GrayText;
                    flgdLs.SetCellStyle(i, 0, flgdLs.Rows[i].StyleNew);
                }
            }

            // フラグ/変数監視部の初期化
            for (int i = 0; i < flgdFlg.Rows.Count; i++) {
                flgdFlg.Rows[i].Height = 20;
            }
            // Column 2 is what UpdateDispDetail writes; columns 0 and 1 hold the program and item
            // numbers that flgdFlg_AfterSort parses back.
            flgdFlg.Cols[0].Caption = Common.GetResourceStr(741); // プログラムNo
            flgdFlg.Cols[1].Caption = Common.GetResourceStr(742); // フラグNo
            flgdFlg.Cols[2].Caption = Common.GetResourceStr(743); // 現在値

            for (int i = 0; i < flgdVariable.Rows.Count; i++) {
                flgdVariable.Rows[i].Height = 20;
            }
            // Position variables below reuse the variable captions 751 to 753.
            flgdVariable.Cols[0].Caption = Common.GetResourceStr(751); // プログラムNo
            flgdVariable.Cols[1].Caption = Common.GetResourceStr(752); // 変数No
            flgdVariable.Cols[2].Caption = Common.GetResourceStr(753); // 現在値

            for (int i = 0; i < flgdPosVariable.Rows.Count; i++) {
                flgdPosVariable.Rows[i].Height = 20;
            }
            flgdPosVariable.Cols[0].Caption = Common.GetResourceStr(751); // プログラムNo
            flgdPosVariable.Cols[1].Caption = Common.GetResourceStr(752); // 変数No
            flgdPosVariable.Cols[2].Caption = Common.GetResourceStr(753); // 現在値

            // プログラム実行部の初期化
            for (int i = 0; i < flgdPrgTitle.Rows.Count; i++) {
                // Rows are first numbered from 0; DispProgramTitle then renumbers rows 1 to
                // D_PRG_MAX and adds step counts and titles.
                flgdPrgTitle.Rows[i].Height = 20;
                flgdPrgTitle.SetData(i, 0, i.ToString());
            }
            flgdPrgTitle.Cols[0].Caption = Common.GetResourceStr(711); // プログラムNo
            flgdPrgTitle.Cols[1].Caption = Common.GetResourceStr(712); // ステップ数
            flgdPrgTitle.Cols[2].Caption = Common.GetResourceStr(749); // タイトル数

            for (int i = 0; i < flgdPrgExec.Rows.Count; i++) {
                // These numbers are overwritten on each refresh, where column 0 gets a 1-based
                // position in the running list or the row is cleared.
                flgdPrgExec.Rows[i].Height = 20;
                flgdPrgExec.SetData(i, 0, i.ToString()); // プログラム実行番号
            }
            flgdPrgExec.Cols[0].Caption = Common.GetResourceStr(711); // プログラムNo
            flgdPrgExec.Cols[1].Caption = Common.GetResourceStr(724); // 処理中プログラムNo
            flgdPrgExec.Cols[2].Caption = Common.GetResourceStr(725); // 処理中ステップ
            flgdPrgExec.Cols[3].Caption = Common.GetResourceStr(726); // 処理中コマンド
            flgdPrgExec.Cols[4].Caption = Common.GetResourceStr(727); // 処理中演算１
            flgdPrgExec.Cols[5].Caption = Common.GetResourceStr(728); // 処理中演算２
            flgdPrgExec.Cols[6].Caption = Common.GetResourceStr(729); // 処理中条件
            flgdPrgExec.Cols[7].Caption = Common.GetResourceStr(730); // 処理中結果

            //プログラムタイトル表示
            if (DispProgramTitle()) {
                // Alarm reset is disabled in the designer and becomes usable only once the titles
                // are shown.
                btnAlarmReset.Enabled = true;
                //フラグ／変数表示
                DispFlgVariable();

                // Clears any earlier stop request so both loops run; StopMonitor and StopDisp
                // leave their events set.
                m_evMonitorStop.Reset();
                m_evDispStop.Reset();

                //入力、現在値モニタスレッド開始
                m_MonitorThread = new Thread(new ThreadStart(MonitorProc));
                // IsBackground is not set, so these are foreground threads and
                // FrmPrgExec_FormClosed must stop them, or they keep running after the window
                // closes.
                m_MonitorThread.Start();

                //表示更新スレッド開始
                m_DispThread = new Thread(new ThreadStart(DispProc));
				m_DispThread.Start();
            } else {
                tabControl.Enabled = false;
                progressBar.Visible = false;
                lblMonitor.Visible = false;
            }
        }

        /// <summary>
        /// Stops the display thread before the monitor thread, then sets m_bFrmClose so that any
        /// UpdateDisp or GetAllData call still running does nothing.
        /// </summary>
        private void FrmPrgExec_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            //スレッド停止
            StopDisp();
            StopMonitor();

            m_bFrmClose = true;
        }

        /// <summary>
        /// After a successful error reset on the unit, shows the tabs and monitor status again and
        /// restarts each thread that has signalled it ended. The monitor thread ends on its own
        /// after a failed read, so this is the path by which monitoring resumes.
        /// </summary>
        private void btnAlarmReset_Click(object sender, System.EventArgs e) {
            //RESETボタン
            if (m_pParent.ErrorReset()) {
                tabControl.Enabled = true;
                progressBar.Visible = true;
                lblMonitor.Visible = true;
                //スレッドは止まっていなければ再度起動しない
                if (m_evMonitorComp.WaitOne(0, false)) {
                    // Cleared before the new start so a later StopMonitor waits for this thread
                    // and not for the old signal.
                    m_evMonitorComp.Reset();
                    m_MonitorThread = new Thread(new ThreadStart(MonitorProc));
                    m_MonitorThread.Start();
                }

                if (m_evDispComp.WaitOne(0, false)) {
                    // Clears the stop request left by StopDisp so the new display loop runs.
                    m_evDispStop.Reset();
                    m_DispThread = new Thread(new ThreadStart(DispProc));
                    m_DispThread.Start();
                }
            }
        }

        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it, which then runs
        /// FrmPrgExec_FormClosed.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 出力ダブルクリック処理
        /// </summary>
        private void flgdOutput1_DoubleClick(object sender, System.EventArgs e) {
            // Starts from the last read image so only the clicked bit changes; a second
            // double-click before the write goes out starts again from that image and replaces the
            // first toggle.
            m_bWriteOutData = (bool[])m_bOutputData.Clone();

            // The row is cast straight to OutputDisp1, so OUTn must have row value n - 1; OUTn
            // flips bit 20 - n, the bit UpdateDispDetail shows in that row, e.g. OUT3 flips
            // m_bWriteOutData[17]. A row that matches no case still sets m_bUpdate, so the
            // unchanged image is written back.
            switch ((Common.OutputDisp1)flgdOutput1.Row) {
                case Common.OutputDisp1.OUT1:
                    m_bWriteOutData[19] = !m_bWriteOutData[19];
                    break;
                case Common.OutputDisp1.OUT2:
                    m_bWriteOutData[18] = !m_bWriteOutData[18];
                    break;
                case Common.OutputDisp1.OUT3:
                    m_bWriteOutData[17] = !m_bWriteOutData[17];
                    break;
                case Common.OutputDisp1.OUT4:
                    m_bWriteOutData[16] = !m_bWriteOutData[16];
                    break;
                case Common.OutputDisp1.OUT5:
                    m_bWriteOutData[15] = !m_bWriteOutData[15];
                    break;
                case Common.OutputDisp1.OUT6:
                    m_bWriteOutData[14] = !m_bWriteOutData[14];
                    break;
                case Common.OutputDisp1.OUT7:
                    m_bWriteOutData[13] = !m_bWriteOutData[13];
                    break;
                case Common.OutputDisp1.OUT8:
                    m_bWriteOutData[12] = !m_bWriteOutData[12];
                    break;
                case Common.OutputDisp1.OUT9:
                    m_bWriteOutData[11] = !m_bWriteOutData[11];
                    break;
                case Common.OutputDisp1.OUT10:
                    m_bWriteOutData[10] = !m_bWriteOutData[10];
                    break;
                case Common.OutputDisp1.OUT11:
                    m_bWriteOutData[9] = !m_bWriteOutData[9];
                    break;
                case Common.OutputDisp1.OUT12:
                    m_bWriteOutData[8] = !m_bWriteOutData[8];
                    break;
                case Common.OutputDisp1.OUT13:
                    m_bWriteOutData[7] = !m_bWriteOutData[7];
                    break;
                case Common.OutputDisp1.OUT14:
                    m_bWriteOutData[6] = !m_bWriteOutData[6];
                    break;
                case Common.OutputDisp1.OUT15:
                    m_bWriteOutData[5] = !m_bWriteOutData[5];
                    break;
                case Common.OutputDisp1.OUT16:
                    m_bWriteOutData[4] = !m_bWriteOutData[4];
                    break;
            }

            // The monitor thread clears this flag on its next IoMonitor cycle and then writes
            // m_bWriteOutData. Nothing is written while another tab is selected.
            m_bUpdate = true;
        }

        /// <summary>
        /// Same pattern for the status outputs: ALM, RDY, RUN and IN-P flip bits 0 to 3, which
        /// UpdateDispDetail shows in rows 0 to 3.
        /// </summary>
        private void flgdOutput2_DoubleClick(object sender, System.EventArgs e) {
            m_bWriteOutData = (bool[])m_bOutputData.Clone();

            switch ((Common.OutputDisp2)flgdOutput2.Row) {
                case Common.OutputDisp2.ALM:
                    m_bWriteOutData[0] = !m_bWriteOutData[0];
                    break;
                case Common.OutputDisp2.RDY:
                    m_bWriteOutData[1] = !m_bWriteOutData[1];
                    break;
                case Common.OutputDisp2.RUN:
                    m_bWriteOutData[2] = !m_bWriteOutData[2];
                    break;
                case Common.OutputDisp2.IN_P:
                    m_bWriteOutData[3] = !m_bWriteOutData[3];
                    break;
            }

            m_bUpdate = true;
        }

        /// <summary>
        /// フラグ/変数監視部設定変更処理
        /// </summary>
        private void rdoFlgGlobal_CheckedChanged(object sender, System.EventArgs e) {
            //グローバルラジオボタンをクリック時
            if (rdoFlgGlobal.Checked) {
                // Global flags take no program number and allow flag numbers up to 100; local
                // flags take a program number and allow up to 50.
                numFlgPrgNo.Enabled = false;
                numFlgNo.Maximum = 100;
            } else {    //ローカルラジオボタンをクリック時
                numFlgPrgNo.Enabled = true;
                // NumericUpDown pulls a current value above the new Maximum down to 50.
                numFlgNo.Maximum = 50;
            }
        }

        private void rdoVariGlobal_CheckedChanged(object sender, System.EventArgs e) {
            //グローバルラジオボタンをクリック時
            if (rdoVariGlobal.Checked) {
                // Same global and local rule as for flags, applied to variables.
                numVariPrgNo.Enabled = false;
                numVariNo.Maximum = 100;
            } else {    //ローカルラジオボタンをクリック時
                numVariPrgNo.Enabled = true;
                numVariNo.Maximum = 50;
            }
        }

        /// <summary>
        /// フラグ追加処理
        /// </summary>
        private void btnFlgAdd_Click(object sender, System.EventArgs e) {
            // Global entries are stored with program number 0, which DispFlgVariable shows as
            // "(Global)" and the sort handlers read back as 0.
            int nPrgNo = 0;                             //プログラムNo格納用
            string strData = "";                        //監視アイテムリスト格納用

            // At most 20 flags are watched; a click at the limit does nothing and shows no
            // message.
            if (Common.g_arrFlgList.Count < 20) {
                if (rdoFlgGlobal.Checked) {             //Globalラジオボタン押下
                    nPrgNo = 0;
                    // Row text is tab separated, one field per column; for local program 3 and
                    // flag 7 it is 3, a tab, 7 and a tab, and the value column stays empty until
                    // the next refresh.
                    strData += "(Global)\t";
                    // Column 0 takes the type of the entry just added, so a grid holding both
                    // kinds has whichever type was set last.
                    flgdFlg.Cols[0].DataType = System.Type.GetType("System.String");
                } else {                                //Localラジオボタン押下
                    nPrgNo = (int)numFlgPrgNo.Value;
                    strData += numFlgPrgNo.Value.ToString() + "\t";
                    flgdFlg.Cols[0].DataType = System.Type.GetType("System.Int32");
                }

                strData += numFlgNo.Value.ToString() + "\t";

                // The grid row is added only when AddItem accepts the pair, so grid rows and list
                // entries stay in step; a duplicate pair is ignored without a message.
                if (AddItem(Common.g_arrFlgList, nPrgNo, (int)numFlgNo.Value)) {
                    flgdFlg.AddItem(strData);
                    flgdFlg.Rows[flgdFlg.Rows.Count - 1].Height = 23;
                }
            }

        }

        /// <summary>
        /// フラグ削除処理
        /// </summary>
        private void btnFlgDelete_Click(object sender, System.EventArgs e) {
            // Row and RowSel are the two ends of the selected range in either order; they are
            // swapped so nSelRow1 is the top row.
            int nSelRow1 = flgdFlg.Row;
            int nSelRow2 = flgdFlg.RowSel;

            if ((nSelRow2) < (nSelRow1)) {
                nSelRow2 = flgdFlg.Row;
                nSelRow1 = flgdFlg.RowSel;
            }

            // Row 0 is the header (D_DATA_ROW is 1), so a selection that starts on it deletes
            // nothing.
            if (D_DATA_ROW <= nSelRow1) {
                // Each removal moves later rows up, so the same index is removed once per selected
                // row; rows 2 to 4 remove grid row 2 three times and list entries 1 to 3.
                for (int i = 0; i < (nSelRow2 - nSelRow1 + 1); i++) {
                    flgdFlg.RemoveItem(nSelRow1);
                }
                // Locked because the monitor thread clones this list under the same lock; grid row
                // n stays list index n - D_DATA_ROW.
                lock (Common.g_arrFlgList) { Common.g_arrFlgList.RemoveRange(nSelRow1 - D_DATA_ROW, (nSelRow2 - nSelRow1 + 1)); }
            }
        }

        /// <summary>
        /// 変数追加処理
        /// </summary>
        private void btnVariAdd_Click(object sender, System.EventArgs e) {
            int nPrgNo = 0;                              //プログラムNo格納用
            string strData = "";                         //監視アイテムリスト格納用

            // Same flow as btnFlgAdd, with a limit of 20 variables.
            if (Common.g_arrVariList.Count < 20) {
                if (rdoVariGlobal.Checked) {             //Globalラジオボタン押下
                    nPrgNo = 0;
                    strData += "(Global)\t";
                    flgdVariable.Cols[0].DataType = System.Type.GetType("System.String"); //string型に
                } else {                                 //Localラジオボタン押下
                    nPrgNo = (int)numVariPrgNo.Value;
                    strData += numVariPrgNo.Value.ToString() + "\t";
                    flgdVariable.Cols[0].DataType = System.Type.GetType("System.Int32"); //Int型に
                }
                
                strData += numVariNo.Value.ToString() + "\t";

                if (AddItem(Common.g_arrVariList,nPrgNo,(int)numVariNo.Value)) {
                    flgdVariable.AddItem(strData);
                    flgdVariable.Rows[flgdVariable.Rows.Count - 1].Height = 23;
                }
            }

        }

        /// <summary>
        /// 変数削除処理
        /// </summary>
        private void btnVariDelete_Click(object sender, System.EventArgs e) {
            // Same range handling and row-to-index mapping as btnFlgDelete.
            int nSelRow1 = flgdVariable.Row;
            int nSelRow2 = flgdVariable.RowSel;

            if ((nSelRow2) < (nSelRow1)) {
                nSelRow2 = flgdVariable.Row;
                nSelRow1 = flgdVariable.RowSel;
            }

            if (D_DATA_ROW <=  nSelRow1) {
                for (int i = 0; i < (nSelRow2-nSelRow1+1); i++) {
                    flgdVariable.RemoveItem(nSelRow1);
                }
                lock (Common.g_arrVariList) { Common.g_arrVariList.RemoveRange(nSelRow1 - D_DATA_ROW, (nSelRow2 - nSelRow1 + 1)); }
            }
        }

        /// <summary>
        /// ポジション変数追加処理
        /// </summary>
        private void btnPosAdd_Click(object sender, System.EventArgs e) {
            // Position variables always carry a program number, so there is no global case and
            // column 0 is always Int32.
            string strData = "";                        //監視アイテムリスト格納用

            if (Common.g_arrPosVariList.Count < 20) {
                strData += numPosPrgNo.Value.ToString() + "\t";
                strData += numPosVariNo.Value.ToString() + "\t";

                flgdPosVariable.Cols[0].DataType = System.Type.GetType("System.Int32");

                if (AddItem(Common.g_arrPosVariList, (int)numPosPrgNo.Value, (int)numPosVariNo.Value)) {
                    flgdPosVariable.AddItem(strData);
                    flgdPosVariable.Rows[flgdPosVariable.Rows.Count - 1].Height = 23;
                }
            }

        }

        /// <summary>
        /// ポジション変数削除処理
        /// </summary>
        private void btnPosDelete_Click(object sender, System.EventArgs e) {
            // Same range handling and row-to-index mapping as btnFlgDelete.
            int nSelRow1 = flgdPosVariable.Row;
            int nSelRow2 = flgdPosVariable.RowSel;

            if ((nSelRow2) < (nSelRow1)) {
                nSelRow2 = flgdPosVariable.Row;
                nSelRow1 = flgdPosVariable.RowSel;
            }

            if (D_DATA_ROW <= nSelRow1) {
                for (int i = 0; i < (nSelRow2 - nSelRow1 + 1); i++) {
                    flgdPosVariable.RemoveItem(nSelRow1);
                }
                lock (Common.g_arrPosVariList) { Common.g_arrPosVariList.RemoveRange(nSelRow1 - D_DATA_ROW, (nSelRow2 - nSelRow1 + 1)); }
            }
        }

        /// <summary>
        /// プログラム実行部設定変更処理
        /// </summary> 
        private void flgdPrgTitle_Click(object sender, System.EventArgs e) {
            //フォーカス行をプログラムNoに設定
            if (0 < flgdPrgTitle.Row && flgdPrgTitle.Row < (Common.D_PRG_MAX + D_PRG_TITLE_ROW)) {
                // With D_PRG_TITLE_ROW = 1 the program number equals the grid row, e.g. clicking
                // row 5 selects program 5; the header row and rows past D_PRG_MAX are ignored.
                int nPrgNo = flgdPrgTitle.Row - D_PRG_TITLE_ROW+1;
                lblProgramNo.Text = nPrgNo.ToString();

                //実行ボタンのみ押下可能に設定
                btnStop.Enabled = false;

                //停止ボタンの設定
                for (int i = 0; i < m_arrExecPrgList.Count; i++) {
                    // Stop is enabled only when the selected program is in the running list from
                    // the last program-tab read.
                    Common.ExecProgram cExec = (Common.ExecProgram)m_arrExecPrgList[i];
                    if (cExec.nPrgNo == nPrgNo) {
                        btnStop.Enabled = true;
                    }
                }
            }
        }
        #region プログラムタイトルデータを画面に表示
        /// <summary>
        /// Fills rows 1 to D_PRG_MAX with number, step count and title, row i reading list index i
        /// - 1; rows past either list show only their number. It returns true, and Load starts the
        /// threads on that result; the grid must have more than D_PRG_MAX rows.
        /// </summary>
        public bool DispProgramTitle() {
            for (int i = D_PRG_TITLE_ROW; i <= Common.D_PRG_MAX; i++) {
                flgdPrgTitle.Rows[i].Height = 20;
                flgdPrgTitle.SetData(i, 0, i.ToString());
                //ステップ数とタイトルの数は一緒であるはず。
                int num = i - 1;
                // When the two counts differ, rows past the shorter list stay blank.
                if (num < m_arrPrgStepNum.Count && num < m_arrPrgTitle.Count) {
                    int nStepNum = (int)m_arrPrgStepNum[num];
                    string strTitle = (string)m_arrPrgTitle[num];
                    flgdPrgTitle.SetData(i, 1, nStepNum.ToString());
                    flgdPrgTitle.SetData(i, 2, strTitle);
                }
			}
            return true;
        }
        #endregion

        #region フラグ/変数を画面に表示
        /// <summary>
        /// Adds one grid row per entry already in the Common lists, which live outside this form,
        /// so those entries reappear here; a second call would add the rows again, since nothing is
        /// cleared first.
        /// </summary>
        public void DispFlgVariable() {
            //フラグ
            string strData;
            foreach (Common.FlgVariableData p in Common.g_arrFlgList) {
                strData = "";
                // Program number 0 marks a global entry.
                if (p.nPrgNo == 0) {
                    strData += "(Global)\t";
                    flgdFlg.Cols[0].DataType = System.Type.GetType("System.String");
                } else {
                    strData += p.nPrgNo.ToString() + "\t";
                    flgdFlg.Cols[0].DataType = System.Type.GetType("System.Int32");
                }

                strData += p.nItemNo.ToString() + "\t";
                flgdFlg.AddItem(strData);
                flgdFlg.Rows[flgdFlg.Rows.Count-1].Height = 23;
            }

            //変数
            foreach (Common.FlgVariableData p in Common.g_arrVariList) {
                strData = "";
                if (p.nPrgNo == 0) {
                    strData += "(Global)\t";
                    flgdVariable.Cols[0].DataType = System.Type.GetType("System.String");
                } else {
                    strData += p.nPrgNo.ToString() + "\t";
                    flgdVariable.Cols[0].DataType = System.Type.GetType("System.Int32");
                }

                strData += p.nItemNo.ToString() + "\t";
                flgdVariable.AddItem(strData);
                flgdVariable.Rows[flgdVariable.Rows.Count - 1].Height = 23;

            }

            //ポジション変数
            foreach (Common.FlgVariableData p in Common.g_arrPosVariList) {
                strData = "";
                if (p.nPrgNo == 0) {
                    strData += "(Global)\t";
                    flgdPosVariable.Cols[0].DataType = System.Type.GetType("System.String");
                } else {
                    strData += p.nPrgNo.ToString() + "\t";
                    flgdPosVariable.Cols[0].DataType = System.Type.GetType("System.Int32");
                }

                strData += p.nItemNo.ToString() + "\t";
                flgdPosVariable.AddItem(strData);
                flgdPosVariable.Rows[flgdPosVariable.Rows.Count - 1].Height = 23;
            }
        }
        #endregion

        #region モニタスレッド
        /// <summary>
        /// Polls every 10 ms plus the read time until a stop request or the first failed
        /// GetAllData; either way it sets m_evMonitorComp, and after a failure only btnAlarmReset
        /// starts it again.
        /// </summary>
        private void MonitorProc() {
            while ( m_evMonitorStop.WaitOne(0, false) == false ) {
                if (GetAllData() == false) {
                    break;
                }

                Thread.Sleep( 10 );
            }
            m_evMonitorComp.Set();
        }
        #endregion

        #region 表示スレッド
        /// <summary>
        /// Refreshes every 10 ms or so until StopDisp; unlike MonitorProc it has no exit on
        /// failure, so it keeps showing the last values read.
        /// </summary>
        private void DispProc() {
            // スレッド終了要求が来るまでループ
            while ( m_evDispStop.WaitOne(0,false) == false ) {
                // UpdateDisp waits until the UI thread has run UpdateDispDetail, so a busy UI
                // thread slows this loop.
                UpdateDisp();
                // 周期調整
                Thread.Sleep( 10 );
            }
            m_evDispComp.Set();
        }
        #endregion

        #region モニタスレッド停止
        /// <summary>
        /// モニタスレッドを停止する
        /// </summary>
        public void StopMonitor() {
            // Signals, then polls m_evMonitorComp; if the thread has already ended after a failed
            // read, the event is set and the wait ends at once.
            m_evMonitorStop.Set();				// スレッド終了要求
            var sw = new Stopwatch();
            sw.Start();
            if ( m_MonitorThread != null ) {
                while ( m_evMonitorComp.WaitOne(0, false) == false ) {
                    // DoEvents keeps the window handling messages during the wait, so other UI
                    // events can run here.
                    Application.DoEvents();
                    // After 2000 ms the thread is aborted and the wait ends; MonitorProc then
                    // never reaches its Set, so m_evMonitorComp stays unset.
                    if ( sw.Elapsed.TotalMilliseconds > 2000 ) {
                        // スレッドが規定時間内に終了しなければアボート
                        m_MonitorThread.Abort();
                        break;
                    }
                }
            }
        }
        #endregion

        #region 表示スレッド停止
        /// <summary>
        /// 表示スレッドを停止する
        /// </summary>
        public void StopDisp() {
            // The display thread may be inside Invoke waiting for this UI thread; the DoEvents
            // below lets that call run, so the loop can see the stop request and finish.
            m_evDispStop.Set();				// スレッド終了要求
            var sw = new Stopwatch();
            sw.Start();
            if ( m_DispThread != null ) {
                while ( m_evDispComp.WaitOne(0, false) == false ) {
                    Application.DoEvents();
                    // After 2000 ms the thread is aborted and m_evDispComp stays unset.
                    if ( sw.Elapsed.TotalMilliseconds > 2000 ) {
                        // スレッドが規定時間内に終了しなければアボート
                        m_DispThread.Abort();
                        break;
                    }
                }
            }
        }
        #endregion

        #region データ取得処理
        /// <summary>
        /// Runs on the monitor thread and reads only what the selected tab shows; it returns false
        /// at the first failed read, which ends MonitorProc. When the form is closing, or the tab
        /// matches no branch, it reads nothing and returns true.
        /// </summary>
        public bool GetAllData() {
            bool bRet = false;

            //フォームが閉められていなければ
            if (!m_bFrmClose) {
                //タブ切り替えでRptコマンド切り替え
                //IO・現在値の場合
                if (m_MonitorTab == Common.MonitorTab.IoMonitor) {
                    //現在値取得
                    if (!m_pParent.ReadCurrentPosRpt(m_nAxisNum, m_nNowPulse)) {
                        return bRet;
                    }

                    //INPUTデータ取得
                    if (!m_pParent.ReadInputDataRpt(m_bInputData)) {
                        return bRet;
                    }

                    //OUTPUTデータ取得
                    if (!m_pParent.ReadOutputDataRpt(m_bOutputData)) {
                        return bRet;
                    }
                    
                    //チェック時外部にOUTデータ送信
                    if (m_bUpdate == true) {
                        // m_bUpdate is cleared before the write, so a double-click during the
                        // write sets it again and is written on the next cycle. A failed write
                        // sets it again and returns false, which ends the monitor thread.
                        m_bUpdate = false;
                        if (!m_pParent.WriteOutputDataRpt(m_bWriteOutData)) {
                            m_bUpdate = true;
                            return bRet;
                        }
                    }
                }else if (m_MonitorTab == Common.MonitorTab.Variable) {       //フラグ／変数の場合
                    // Each list is walked on a copy taken under the lock that the delete buttons
                    // hold while they shrink it on the UI thread.
                    ArrayList arrTmpList;
                    //フラグ
                    lock (Common.g_arrFlgList) { arrTmpList = (ArrayList)Common.g_arrFlgList.Clone(); }
                    // A failed read of any one entry drops the rest of the cycle and returns
                    // false.
                    for (int i = 0; i < arrTmpList.Count; i++) {
                        Common.FlgVariableData cFlgVariable = (Common.FlgVariableData)arrTmpList[i];
                        if (!m_pParent.ReadFlgDataRpt(cFlgVariable)) {
                            return bRet;
                        }
                    }
                    //変数
                    lock (Common.g_arrVariList) { arrTmpList = (ArrayList)Common.g_arrVariList.Clone(); }
                    // Variables are read from their own locked copy, in the same way as flags.
                    for (int i = 0; i < arrTmpList.Count; i++) {
                        Common.FlgVariableData cFlgVariable = (Common.FlgVariableData)arrTmpList[i];
                        if (!m_pParent.ReadVariableDataRpt(cFlgVariable)) {
                            return bRet;
                        }
                    }

                    //ポジション変数
                    lock (Common.g_arrPosVariList) { arrTmpList = (ArrayList)Common.g_arrPosVariList.Clone(); }
                    // Position variables follow the same pattern, with ReadPosVariableDataRpt.
                    for (int i = 0; i < arrTmpList.Count; i++) {
                        Common.FlgVariableData cPosVariable = (Common.FlgVariableData)arrTmpList[i];
                        if (!m_pParent.ReadPosVariableDataRpt(cPosVariable)) {
                            return bRet;
                        }
                    }
                }else if (m_MonitorTab == Common.MonitorTab.Program) {            //プログラムの場合
                    //現在値取得
                    if (!m_pParent.ReadCurrentPosRpt(m_nAxisNum, m_nNowPulse)) {
                        return bRet;
                    }

                    // Built fresh each cycle and published only after every running program was
                    // read, so a failure leaves the previous list on screen.
                    ArrayList arrTmpExecList = new ArrayList();     //実行プログラムリスト格納用一時変数
                    ArrayList arrExecNo = new ArrayList();          //実行番号リスト格納用一時変数

                    //最大32個の実行プログラムNoを取得
                    if (m_pParent.ReadExecPrgNoRpt(arrExecNo)) {
                        // Program and step numbers are both 1-based; program 3 at step 7 resolves
                        // to m_arrProgramData[2].arrCmdList[6].
                        int nStepNo = 0;
                        for (int i = 0; i < arrExecNo.Count; i++) {
                            Common.CommandData cCmd = new Common.CommandData();

                            //プログラムNoに対応するステップNoを取得
                            if (m_pParent.ReadExecCommandRpt((int)arrExecNo[i],out nStepNo)) {
                                //プログラムNoリストが正常なら格納
                                if (0 <= (int)arrExecNo[i] - 1 && (int)arrExecNo[i] - 1 < m_arrProgramData.Count) {
                                    // A program number outside 1 to m_arrProgramData.Count fails
                                    // the whole read.
                                    Common.ProgramInfo cPrgInfo = (Common.ProgramInfo)m_arrProgramData[((int)arrExecNo[i] - 1)];

                                    //ステップNoが正常なら格納
                                    if (0 <= nStepNo - 1 && nStepNo - 1 < cPrgInfo.arrCmdList.Count) {
                                        // Reached only for a step in 1 to arrCmdList.Count; any
                                        // other step drops this program from the list while the
                                        // read carries on.
                                        Common.ExecProgram cExec = new Common.ExecProgram();
                                        cExec.nPrgNo = (int)arrExecNo[i];
                                        cExec.nStepNo = nStepNo;
                                        cExec.Data = (Common.CommandData)cPrgInfo.arrCmdList[nStepNo - 1];
                                        arrTmpExecList.Add(cExec);
                                    }
                                } else {
                                    //プログラムNoが0の場合(参照エラー)
                                    return bRet;
                                }
                            } else {
                                return bRet;
                            }
                        }
                        // One assignment replaces the reference, so a UI-thread reader sees either
                        // the old or the new list, not a half-built one.
                        m_arrExecPrgList = (ArrayList)arrTmpExecList.Clone();
                    } else {
                        return bRet;
                    }
                }
            }

            bRet = true;
            return bRet;
        }
        #endregion

        #region 表示更新
        /// <summary>
        /// Invoke runs UpdateDispDetail on the UI thread and waits for it; when already on that
        /// thread it is called directly.
        /// </summary>
        public void UpdateDisp() {
            if (!m_bFrmClose) {
                if (InvokeRequired == true) {
                    Invoke(new UpdateDispDelegate(this.UpdateDispDetail));
                } else {
                    this.UpdateDispDetail();
                }
            }
        }
        /// <summary>
        /// Parameterless signature for the Invoke call, matching UpdateDispDetail.
        /// </summary>
        private delegate void UpdateDispDelegate();
        #endregion

        #region 表示更新(自クラス)
        /// <summary>
        /// Copies the latest monitor fields and Common list values into the controls of every tab
        /// on each call, whichever tab is shown. It runs on the UI thread, which is also where
        /// watch entries are added, deleted and reordered, so list lengths cannot change during
        /// these loops.
        /// </summary>
        public void UpdateDispDetail() {
            if (!m_bFrmClose) {
                //INPUT監視1画面表示
                string strBit = "";
                // IN1 to IN16 in rows 0 to 15 come from bits 23 down to 8: row r shows
                // m_bInputData[23 - r].
                if (m_bInputData[23] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(0, 1, strBit);

                if (m_bInputData[22] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(1, 1, strBit);

                if (m_bInputData[21] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(2, 1, strBit);

                if (m_bInputData[20] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(3, 1, strBit);

                if (m_bInputData[19] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(4, 1, strBit);

                if (m_bInputData[18] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(5, 1, strBit);

                if (m_bInputData[17] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(6, 1, strBit);

                if (m_bInputData[16] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(7, 1, strBit);

                if (m_bInputData[15] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(8, 1, strBit);

                if (m_bInputData[14] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(9, 1, strBit);

                if (m_bInputData[13] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(10, 1, strBit);

                if (m_bInputData[12] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(11, 1, strBit);

                if (m_bInputData[11] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(12, 1, strBit);

                if (m_bInputData[10] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(13, 1, strBit);

                if (m_bInputData[9] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(14, 1, strBit);

                if (m_bInputData[8] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput1.SetData(15, 1, strBit);

                //INPUT監視2画面表示
                long nIn = 0;

                // RES and STB come from bits 2 and 3; PRG1, PRG2, PRG4 and PRG8 come from bits 7,
                // 6, 5 and 4, each also adding its weight to nIn.
                if (m_bInputData[2] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(0, 1, strBit);

                if (m_bInputData[3] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                }
                else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(1, 1, strBit);

                if (m_bInputData[7] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                    // With PRG1 and PRG4 on, nIn = 1 + 4 = 5; with all four on, it is 15, shown as
                    // F when hexadecimal is chosen.
                    nIn += 1;
                }
                else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(2, 1, strBit);

                if (m_bInputData[6] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                    nIn += 2;
                }
                else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(3, 1, strBit);

                if (m_bInputData[5] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                    nIn += 4;
                }
                else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(4, 1, strBit);

                if (m_bInputData[4] == true) {
                    strBit = Common.GetResourceStr(3216); //ON
                    nIn += 8;
                }
                else
                {
                    strBit = "-";
                }
                flgdInput2.SetData(5, 1, strBit);

                // rdo10 and rdo16 have no handlers; a new choice shows on the next refresh.
                if (rdo10.Checked) {        //10進押下
                    lblPrg.Text = nIn.ToString();
                }else {                     //16進押下
                    lblPrg.Text = nIn.ToString("X");
                }

                //LS表示
                flgdLs.SetData(0, 1, m_bInputData[27] ? Common.GetResourceStr(3216) : "-"); //ON
                // HOME LS1 to LS4 in rows 0 to 3 show bits 27 down to 24, for greyed axes as well.
                flgdLs.SetData(1, 1, m_bInputData[26] ? Common.GetResourceStr(3216) : "-"); //ON
                flgdLs.SetData(2, 1, m_bInputData[25] ? Common.GetResourceStr(3216) : "-"); //ON
                flgdLs.SetData(3, 1, m_bInputData[24] ? Common.GetResourceStr(3216) : "-"); //ON

                //OUTPUT監視1画面表示 
                flgdOutput1.SetData(0, 1, m_bOutputData[19] == true ? Common.GetResourceStr(3216) : "-"); //ON
                // Row r shows m_bOutputData[19 - r], the same bit the double-click handler flips
                // for that row.
                flgdOutput1.SetData(1, 1, m_bOutputData[18] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(2, 1, m_bOutputData[17] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(3, 1, m_bOutputData[16] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(4, 1, m_bOutputData[15] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(5, 1, m_bOutputData[14] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(6, 1, m_bOutputData[13] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(7, 1, m_bOutputData[12] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(8, 1, m_bOutputData[11] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(9, 1, m_bOutputData[10] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(10, 1, m_bOutputData[9] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(11, 1, m_bOutputData[8] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(12, 1, m_bOutputData[7] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(13, 1, m_bOutputData[6] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(14, 1, m_bOutputData[5] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput1.SetData(15, 1, m_bOutputData[4] == true ? Common.GetResourceStr(3216) : "-"); //ON

                //OUTPUT監視2画面表示
                flgdOutput2.SetData(0, 1, m_bOutputData[0] == true ? Common.GetResourceStr(3216) : "-"); //ON
                // Rows 0 to 3 show bits 0 to 3 directly.
                flgdOutput2.SetData(1, 1, m_bOutputData[1] == true ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput2.SetData(2, 1, m_bOutputData[2] == true  ? Common.GetResourceStr(3216) : "-"); //ON
                flgdOutput2.SetData(3, 1, m_bOutputData[3] == true  ? Common.GetResourceStr(3216) : "-"); //ON

                //現在値再生
                for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++) {
                    // Labels are found by name on every refresh; the IO and program tabs show the
                    // same value for each axis.
                    Control[] cTbPos = Controls.Find("lblCurrentPos" + (i + 1).ToString(), true);
                    Control[] cTbPosPrg = Controls.Find("lblExecCurrentPos" + (i + 1).ToString(), true);

                    if (i < m_nAxisNum) {
                        long nPls = m_nNowPulse[i];
                        // Counts of 1048000 or more are shown as 0.
                        if (nPls >= 1048000) nPls = 0;
                        // nDispMmUnit 1 selects millimetres, converted with that axis's own device
                        // data and shown to three decimals; any other value shows raw pulses.
                        if (Common.g_SystemInfo.nDispMmUnit == 1) {
                            //ｍｍ単位
                            double fPos = Common.GetPulseToMm((Common.DeviceData)Common.g_AxisDataList[i], nPls);
                            cTbPos[0].Text = fPos.ToString("f3");
                            cTbPosPrg[0].Text = fPos.ToString("f3");
                        } else {
                            //パルス単位
                            cTbPos[0].Text = nPls.ToString();
                            cTbPosPrg[0].Text = nPls.ToString();
                        }

                    } else {
                        cTbPos[0].Text = "-";
                        cTbPosPrg[0].Text = "-";
                    }
                }


                //フラグ　現在値再生
                for (int i = 0; i < Common.g_arrFlgList.Count; i++) {
                    // Row D_DATA_ROW + i shows list entry i, which needs grid and list in the same
                    // order; the AfterSort handlers keep them so.
                    Common.FlgVariableData cFlg = (Common.FlgVariableData)Common.g_arrFlgList[i];
                    flgdFlg.SetData((D_DATA_ROW + i), 2, cFlg.nValue);
                }

                //変数　現在値再生
                for (int i = 0; i < Common.g_arrVariList.Count; i++) {
                    Common.FlgVariableData cVari = (Common.FlgVariableData)Common.g_arrVariList[i];

                    //少数点以下があればdoubleで表示
                    if ((cVari.nValue % 1000 > 0) || (cVari.nValue % 1000 < 0)) {
                        // nValue holds thousandths: 12345 shows as 12.345, -1500 as -1.5
                        // (remainder -500), and 12000 as the integer 12 by integer division.
                        flgdVariable.SetData((D_DATA_ROW + i), 2, (double)(cVari.nValue) / 1000);
                    } else {
                        flgdVariable.SetData((D_DATA_ROW + i), 2, (cVari.nValue) / 1000);
                    }
                }

                //ポジション変数　現在値再生
                for (int i = 0; i < Common.g_arrPosVariList.Count; i++) {
                    Common.FlgVariableData cPosVari = (Common.FlgVariableData)Common.g_arrPosVariList[i];
                    //少数点以下があればdoubleで表示
                    if ((cPosVari.nValue % 1000 > 0) || (cPosVari.nValue % 1000 < 0)) {
                        // Same thousandths rule as variables.
                        flgdPosVariable.SetData((D_DATA_ROW + i), 2, (double)(cPosVari.nValue) / 1000);
                    } else {
                        flgdPosVariable.SetData((D_DATA_ROW + i), 2, (cPosVari.nValue) / 1000);
                    }
                }

		        //プログラム実行　現在値再生
                // Works on a copy of the list reference the monitor thread last published. That
                // thread replaces the list as a whole and never edits it in place.
                ArrayList arrExecList = (ArrayList)m_arrExecPrgList.Clone();
                // All D_MAX_PRG_EXEC rows are written or cleared on each call, so flgdPrgExec
                // needs at least D_PRG_EXEC_ROW + D_MAX_PRG_EXEC rows.
                for (int i = 0; i < Common.D_MAX_PRG_EXEC; i++) {
                    if (i < arrExecList.Count) {
                        Common.ExecProgram cExec = (Common.ExecProgram)arrExecList[i];

                        // Column 0 is the 1-based position in the running list, not a program
                        // number.
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 0, (i + 1).ToString());
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 1, cExec.nPrgNo.ToString());
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 2, cExec.nStepNo.ToString());
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 3, cExec.Data.strCmd);
                        //小数点以下切り捨て対策
                        if ((cExec.Data.strCmd == "TIM") && (cExec.Data.strOperation1.IndexOf('.') >= 0)) {
                            // For TIM, a first operand with a decimal point is shown with two
                            // places, e.g. 1.5 becomes 1.50.
                            cExec.Data.strOperation1 = double.Parse(cExec.Data.strOperation1).ToString("F2");
                        }
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 4, cExec.Data.strOperation1);
                        //プログラムNo切り捨て対策
                        if ((cExec.Data.strCmd == "PLS") && (cExec.Data.strOperation2.IndexOf('.') >= 0)) {
                            // For PLS, a second operand with a decimal point is shown with one
                            // place, e.g. 2.50 becomes 2.5.
                            cExec.Data.strOperation2 = double.Parse(cExec.Data.strOperation2).ToString("F1");
                        }
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 5, cExec.Data.strOperation2);
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 6, cExec.Data.strCondition);
                        flgdPrgExec.SetData(D_PRG_EXEC_ROW + i, 7, cExec.Data.strResult);
                    } else {
                        //プログラム実行一覧クリア
                        flgdPrgExec.Rows[D_PRG_EXEC_ROW+i].Clear(C1.Win.C1FlexGrid.ClearFlags.Content);
                    }
                }

                //取得出来なかったら
                if (!Common.g_Comm.IsOpen) {
                    // Once the connection reports closed, the status is hidden; btnAlarmReset
                    // shows it again after a successful reset.
                    progressBar.Visible = false;
                    lblMonitor.Visible = false;
                }
            }
        }
        #endregion

        #region 監視リストに追加する
        /// <summary>
        /// 監視リストに追加する
        /// </summary>
        /// <param name="p_arrList">追加先リスト</param>
        /// <param name="p_nPrgNo">プログラムNo</param>
        /// <param name="p_nItemNo">変数・フラグNo</param>
        /// <returns><c>true</c> : 追加成功</returns>
        public bool AddItem(ArrayList p_arrList, int p_nPrgNo, int p_nItemNo) {
            //戻り値
            bool bRet = true;

            // Searches the list in order for an entry with the same program and item number; on a
            // match nothing is added and false is returned. The 20-entry limit is checked by the
            // callers, not here.
            foreach (Common.FlgVariableData p in p_arrList) {
                if (p.nPrgNo == p_nPrgNo && p.nItemNo == p_nItemNo) {
                    bRet = false;
                    break;
                }
            }
            if (bRet) {
                // The new entry goes at the end, matching the grid row that each caller appends
                // when true is returned.
                p_arrList.Add(new Common.FlgVariableData(p_nPrgNo, p_nItemNo));
            }

            return bRet;
        }
        #endregion

        #region プログラム実行／停止
        /// <summary>
        /// プログラム実行
        /// </summary>
        private void btnExec_Click(object sender, System.EventArgs e) {
            int nPrgNo = 0;

            // lblProgramNo holds the number chosen in flgdPrgTitle_Click, or 1 as set in the
            // designer; text that is not a number sends nothing.
            if (int.TryParse(lblProgramNo.Text, out nPrgNo)) {
                m_pParent.ProgramExec(nPrgNo);  //プログラム実行コマンド送信

                // Stop is enabled at once, before the running list shows the program.
                btnStop.Enabled = true;
            }
        }

        /// <summary>
        /// プログラム停止
        /// </summary>
        private void btnStop_Click(object sender, System.EventArgs e) {

            int nPrgNo = 0;

            // Only the program shown in lblProgramNo is stopped.
            if (int.TryParse(lblProgramNo.Text, out nPrgNo)) {
                m_pParent.ProgramStop(nPrgNo);  //プログラム停止コマンド送信
            }
        }

        /// <summary>
        /// プログラム全停止
        /// </summary>
        private void btnAllStop_Click(object sender, System.EventArgs e) {
            m_pParent.AllProgramStop();         //プログラム全停止コマンド送信
        }
        #endregion

        /// <summary>
        /// モニタタブ切り替え検出
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The cast needs MonitorTab's values to follow the tab page order (IO, flags and
            // variables, program); GetAllData uses the new value from its next cycle.
            m_MonitorTab = (Common.MonitorTab)tabControl.SelectedIndex;
        }

        /// <summary>
        /// オブジェクトの後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。アンマネージ リソースだけを破棄する場合は false。</param>
        protected override void Dispose( bool disposing ) {
            // Disposes the designer container when it exists, then the form itself.
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region プログラム実行タブ　ソート処理
        /// <summary>
        /// フラグ監視部ソート処理
        /// </summary>
        private void flgdFlg_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e) {
            // Whatever the sort column, the list is reordered to match the grid, so that grid row
            // i keeps mapping to list index i - D_DATA_ROW for the value refresh.
            ArrayList arrTmpFlg = (ArrayList)Common.g_arrFlgList.Clone();
            // Rows 1 to Count map to list indices 0 to Count - 1; each row's numbers are parsed
            // back and the matching entry from the pre-sort copy is stored at that index.
            // "(Global)" fails to parse and leaves 0, the program number global entries carry, so
            // a row showing (Global) and 5 takes entry (0, 5).
            for (int i = D_DATA_ROW; i <= Common.g_arrFlgList.Count; i++) {
                int nPrgNo = 0;
                int nItemNo = 0;
                int.TryParse(flgdFlg.GetData(i, 0).ToString(), out nPrgNo);
                int.TryParse(flgdFlg.GetData(i, 1).ToString(), out nItemNo);
                for (int j = 0; j < arrTmpFlg.Count; j++) {
                    Common.FlgVariableData cFlgVari = (Common.FlgVariableData)arrTmpFlg[j];
                    // AddItem rejects duplicate pairs, so the first match is the only one.
                    if (cFlgVari.nPrgNo == nPrgNo && cFlgVari.nItemNo == nItemNo) {
                        Common.g_arrFlgList[i - D_DATA_ROW] = arrTmpFlg[j];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 変数監視部ソート処理
        /// </summary>
        private void flgdVariable_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e) {
            // Same reordering as flgdFlg_AfterSort, for variables.
            ArrayList arrTmpFlg = (ArrayList)Common.g_arrVariList.Clone();
            for (int i = D_DATA_ROW; i <= Common.g_arrVariList.Count; i++) {
                int nPrgNo = 0;
                int nItemNo = 0;
                int.TryParse(flgdVariable.GetData(i, 0).ToString(), out nPrgNo);
                int.TryParse(flgdVariable.GetData(i, 1).ToString(), out nItemNo);
                for (int j = 0; j < arrTmpFlg.Count; j++) {
                    Common.FlgVariableData cFlgVari = (Common.FlgVariableData)arrTmpFlg[j];
                    if (cFlgVari.nPrgNo == nPrgNo && cFlgVari.nItemNo == nItemNo) {
                        Common.g_arrVariList[i - D_DATA_ROW] = arrTmpFlg[j];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ポジション変数監視部ソート処理
        /// </summary>
        private void flgdPosVariable_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e) {
            // Same reordering for position variables, whose program numbers always parse.
            ArrayList arrTmpFlg = (ArrayList)Common.g_arrPosVariList.Clone();
            for (int i = D_DATA_ROW; i <= Common.g_arrPosVariList.Count; i++) {
                int nPrgNo = 0;
                int nItemNo = 0;
                int.TryParse(flgdPosVariable.GetData(i, 0).ToString(), out nPrgNo);
                int.TryParse(flgdPosVariable.GetData(i, 1).ToString(), out nItemNo);
                for (int j = 0; j < arrTmpFlg.Count; j++) {
                    Common.FlgVariableData cPosVari = (Common.FlgVariableData)arrTmpFlg[j];
                    if (cPosVari.nPrgNo == nPrgNo && cPosVari.nItemNo == nItemNo) {
                        Common.g_arrPosVariList[i - D_DATA_ROW] = arrTmpFlg[j];
                        break;
                    }
                }
            }
        }
        #endregion


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrgExec));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabIoMonitor = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.flgdLs = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblCurrentPos4 = new System.Windows.Forms.Label();
            this.lblIoAixs4 = new System.Windows.Forms.Label();
            this.lblCurrentPos3 = new System.Windows.Forms.Label();
            this.lblIoAixs3 = new System.Windows.Forms.Label();
            this.lblCurrentPos2 = new System.Windows.Forms.Label();
            this.lblIoAixs2 = new System.Windows.Forms.Label();
            this.lblCurrentPos1 = new System.Windows.Forms.Label();
            this.lblIoAixs1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flgdOutput2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.flgdOutput1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdo16 = new System.Windows.Forms.RadioButton();
            this.rdo10 = new System.Windows.Forms.RadioButton();
            this.lblPrg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flgdInput2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.flgdInput1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabFlgVariable = new System.Windows.Forms.TabPage();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.numPosVariNo = new System.Windows.Forms.NumericUpDown();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.btnPosDelete = new System.Windows.Forms.Button();
            this.btnPosAdd = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.btnVariDelete = new System.Windows.Forms.Button();
            this.btnVariAdd = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.numVariNo = new System.Windows.Forms.NumericUpDown();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.numPosPrgNo = new System.Windows.Forms.NumericUpDown();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.numVariPrgNo = new System.Windows.Forms.NumericUpDown();
            this.rdoVariLocal = new System.Windows.Forms.RadioButton();
            this.rdoVariGlobal = new System.Windows.Forms.RadioButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnFlgDelete = new System.Windows.Forms.Button();
            this.btnFlgAdd = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.numFlgNo = new System.Windows.Forms.NumericUpDown();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.numFlgPrgNo = new System.Windows.Forms.NumericUpDown();
            this.rdoFlgLocal = new System.Windows.Forms.RadioButton();
            this.rdoFlgGlobal = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.flgdPosVariable = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.flgdVariable = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.flgdFlg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabProgram = new System.Windows.Forms.TabPage();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.lblExecCurrentPos4 = new System.Windows.Forms.Label();
            this.lblExecAixs4 = new System.Windows.Forms.Label();
            this.lblExecCurrentPos3 = new System.Windows.Forms.Label();
            this.lblExecAixs3 = new System.Windows.Forms.Label();
            this.lblExecCurrentPos2 = new System.Windows.Forms.Label();
            this.lblExecAixs2 = new System.Windows.Forms.Label();
            this.lblExecCurrentPos1 = new System.Windows.Forms.Label();
            this.lblExecAixs1 = new System.Windows.Forms.Label();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.lblProgramNo = new System.Windows.Forms.Label();
            this.btnExec = new System.Windows.Forms.Button();
            this.btnAllStop = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.flgdPrgExec = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.flgdPrgTitle = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnClose = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMonitor = new System.Windows.Forms.Label();
            this.btnAlarmReset = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabIoMonitor.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdLs)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdOutput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdOutput1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdInput1)).BeginInit();
            this.tabFlgVariable.SuspendLayout();
            this.groupBox20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosVariNo)).BeginInit();
            this.groupBox19.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVariNo)).BeginInit();
            this.groupBox17.SuspendLayout();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosPrgNo)).BeginInit();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVariPrgNo)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlgNo)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlgPrgNo)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdPosVariable)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdVariable)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdFlg)).BeginInit();
            this.tabProgram.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdPrgExec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdPrgTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabIoMonitor);
            this.tabControl.Controls.Add(this.tabFlgVariable);
            this.tabControl.Controls.Add(this.tabProgram);
            this.tabControl.Location = new System.Drawing.Point(10, 13);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(789, 461);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabIoMonitor
            // 
            this.tabIoMonitor.Controls.Add(this.groupBox5);
            this.tabIoMonitor.Controls.Add(this.groupBox4);
            this.tabIoMonitor.Controls.Add(this.groupBox3);
            this.tabIoMonitor.Controls.Add(this.groupBox1);
            this.tabIoMonitor.Location = new System.Drawing.Point(4, 22);
            this.tabIoMonitor.Name = "tabIoMonitor";
            this.tabIoMonitor.Padding = new System.Windows.Forms.Padding(3);
            this.tabIoMonitor.Size = new System.Drawing.Size(781, 435);
            this.tabIoMonitor.TabIndex = 0;
            this.tabIoMonitor.Tag = "765";
            this.tabIoMonitor.Text = "IO・現在値";
            this.tabIoMonitor.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.flgdLs);
            this.groupBox5.Location = new System.Drawing.Point(588, 230);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(151, 194);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "LS";
            // 
            // flgdLs
            // 
            this.flgdLs.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdLs.ColumnInfo = resources.GetString("flgdLs.ColumnInfo");
            this.flgdLs.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdLs.Location = new System.Drawing.Point(13, 18);
            this.flgdLs.Name = "flgdLs";
            this.flgdLs.Rows.Count = 4;
            this.flgdLs.Rows.DefaultSize = 16;
            this.flgdLs.Rows.Fixed = 0;
            this.flgdLs.Size = new System.Drawing.Size(127, 157);
            this.flgdLs.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblCurrentPos4);
            this.groupBox4.Controls.Add(this.lblIoAixs4);
            this.groupBox4.Controls.Add(this.lblCurrentPos3);
            this.groupBox4.Controls.Add(this.lblIoAixs3);
            this.groupBox4.Controls.Add(this.lblCurrentPos2);
            this.groupBox4.Controls.Add(this.lblIoAixs2);
            this.groupBox4.Controls.Add(this.lblCurrentPos1);
            this.groupBox4.Controls.Add(this.lblIoAixs1);
            this.groupBox4.Location = new System.Drawing.Point(588, 11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(151, 213);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Tag = "2212";
            this.groupBox4.Text = "現在値";
            // 
            // lblCurrentPos4
            // 
            this.lblCurrentPos4.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos4.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPos4.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos4.Location = new System.Drawing.Point(14, 173);
            this.lblCurrentPos4.Name = "lblCurrentPos4";
            this.lblCurrentPos4.Size = new System.Drawing.Size(111, 23);
            this.lblCurrentPos4.TabIndex = 3;
            this.lblCurrentPos4.Text = "0";
            this.lblCurrentPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIoAixs4
            // 
            this.lblIoAixs4.AutoSize = true;
            this.lblIoAixs4.Location = new System.Drawing.Point(14, 158);
            this.lblIoAixs4.Name = "lblIoAixs4";
            this.lblIoAixs4.Size = new System.Drawing.Size(23, 12);
            this.lblIoAixs4.TabIndex = 2;
            this.lblIoAixs4.Tag = "223";
            this.lblIoAixs4.Text = "4軸";
            // 
            // lblCurrentPos3
            // 
            this.lblCurrentPos3.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos3.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPos3.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos3.Location = new System.Drawing.Point(14, 128);
            this.lblCurrentPos3.Name = "lblCurrentPos3";
            this.lblCurrentPos3.Size = new System.Drawing.Size(111, 23);
            this.lblCurrentPos3.TabIndex = 3;
            this.lblCurrentPos3.Text = "0";
            this.lblCurrentPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIoAixs3
            // 
            this.lblIoAixs3.AutoSize = true;
            this.lblIoAixs3.Location = new System.Drawing.Point(14, 113);
            this.lblIoAixs3.Name = "lblIoAixs3";
            this.lblIoAixs3.Size = new System.Drawing.Size(23, 12);
            this.lblIoAixs3.TabIndex = 2;
            this.lblIoAixs3.Tag = "222";
            this.lblIoAixs3.Text = "3軸";
            // 
            // lblCurrentPos2
            // 
            this.lblCurrentPos2.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos2.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPos2.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos2.Location = new System.Drawing.Point(14, 83);
            this.lblCurrentPos2.Name = "lblCurrentPos2";
            this.lblCurrentPos2.Size = new System.Drawing.Size(111, 23);
            this.lblCurrentPos2.TabIndex = 3;
            this.lblCurrentPos2.Text = "0";
            this.lblCurrentPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIoAixs2
            // 
            this.lblIoAixs2.AutoSize = true;
            this.lblIoAixs2.Location = new System.Drawing.Point(14, 68);
            this.lblIoAixs2.Name = "lblIoAixs2";
            this.lblIoAixs2.Size = new System.Drawing.Size(23, 12);
            this.lblIoAixs2.TabIndex = 2;
            this.lblIoAixs2.Tag = "221";
            this.lblIoAixs2.Text = "2軸";
            // 
            // lblCurrentPos1
            // 
            this.lblCurrentPos1.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos1.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPos1.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos1.Location = new System.Drawing.Point(14, 38);
            this.lblCurrentPos1.Name = "lblCurrentPos1";
            this.lblCurrentPos1.Size = new System.Drawing.Size(111, 23);
            this.lblCurrentPos1.TabIndex = 3;
            this.lblCurrentPos1.Text = "0";
            this.lblCurrentPos1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIoAixs1
            // 
            this.lblIoAixs1.AutoSize = true;
            this.lblIoAixs1.Location = new System.Drawing.Point(14, 23);
            this.lblIoAixs1.Name = "lblIoAixs1";
            this.lblIoAixs1.Size = new System.Drawing.Size(23, 12);
            this.lblIoAixs1.TabIndex = 2;
            this.lblIoAixs1.Tag = "220";
            this.lblIoAixs1.Text = "1軸";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.flgdOutput2);
            this.groupBox3.Controls.Add(this.flgdOutput1);
            this.groupBox3.Location = new System.Drawing.Point(299, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(275, 413);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "OUTPUT";
            // 
            // flgdOutput2
            // 
            this.flgdOutput2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdOutput2.ColumnInfo = resources.GetString("flgdOutput2.ColumnInfo");
            this.flgdOutput2.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdOutput2.Location = new System.Drawing.Point(142, 22);
            this.flgdOutput2.Name = "flgdOutput2";
            this.flgdOutput2.Rows.Count = 4;
            this.flgdOutput2.Rows.DefaultSize = 16;
            this.flgdOutput2.Rows.Fixed = 0;
            this.flgdOutput2.Size = new System.Drawing.Size(117, 372);
            this.flgdOutput2.TabIndex = 1;
            this.flgdOutput2.DoubleClick += new System.EventHandler(this.flgdOutput2_DoubleClick);
            // 
            // flgdOutput1
            // 
            this.flgdOutput1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdOutput1.ColumnInfo = resources.GetString("flgdOutput1.ColumnInfo");
            this.flgdOutput1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdOutput1.Location = new System.Drawing.Point(13, 22);
            this.flgdOutput1.Name = "flgdOutput1";
            this.flgdOutput1.Rows.Count = 16;
            this.flgdOutput1.Rows.DefaultSize = 16;
            this.flgdOutput1.Rows.Fixed = 0;
            this.flgdOutput1.Size = new System.Drawing.Size(117, 372);
            this.flgdOutput1.TabIndex = 1;
            this.flgdOutput1.DoubleClick += new System.EventHandler(this.flgdOutput1_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.flgdInput2);
            this.groupBox1.Controls.Add(this.flgdInput1);
            this.groupBox1.Location = new System.Drawing.Point(10, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 413);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "INPUT";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdo16);
            this.groupBox2.Controls.Add(this.rdo10);
            this.groupBox2.Controls.Add(this.lblPrg);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(142, 306);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(117, 88);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // rdo16
            // 
            this.rdo16.AutoSize = true;
            this.rdo16.Location = new System.Drawing.Point(10, 63);
            this.rdo16.Name = "rdo16";
            this.rdo16.Size = new System.Drawing.Size(47, 16);
            this.rdo16.TabIndex = 4;
            this.rdo16.Tag = "2011";
            this.rdo16.Text = "16進";
            this.rdo16.UseVisualStyleBackColor = true;
            // 
            // rdo10
            // 
            this.rdo10.AutoSize = true;
            this.rdo10.Checked = true;
            this.rdo10.Location = new System.Drawing.Point(10, 44);
            this.rdo10.Name = "rdo10";
            this.rdo10.Size = new System.Drawing.Size(47, 16);
            this.rdo10.TabIndex = 4;
            this.rdo10.TabStop = true;
            this.rdo10.Tag = "2010";
            this.rdo10.Text = "10進";
            this.rdo10.UseVisualStyleBackColor = true;
            // 
            // lblPrg
            // 
            this.lblPrg.BackColor = System.Drawing.Color.White;
            this.lblPrg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrg.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPrg.ForeColor = System.Drawing.Color.Blue;
            this.lblPrg.Location = new System.Drawing.Point(39, 14);
            this.lblPrg.Name = "lblPrg";
            this.lblPrg.Size = new System.Drawing.Size(63, 23);
            this.lblPrg.TabIndex = 3;
            this.lblPrg.Text = "0";
            this.lblPrg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "PRG";
            // 
            // flgdInput2
            // 
            this.flgdInput2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdInput2.ColumnInfo = resources.GetString("flgdInput2.ColumnInfo");
            this.flgdInput2.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdInput2.Location = new System.Drawing.Point(142, 22);
            this.flgdInput2.Name = "flgdInput2";
            this.flgdInput2.Rows.Count = 6;
            this.flgdInput2.Rows.DefaultSize = 16;
            this.flgdInput2.Rows.Fixed = 0;
            this.flgdInput2.Size = new System.Drawing.Size(117, 278);
            this.flgdInput2.TabIndex = 1;
            // 
            // flgdInput1
            // 
            this.flgdInput1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdInput1.ColumnInfo = resources.GetString("flgdInput1.ColumnInfo");
            this.flgdInput1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdInput1.Location = new System.Drawing.Point(13, 22);
            this.flgdInput1.Name = "flgdInput1";
            this.flgdInput1.Rows.Count = 16;
            this.flgdInput1.Rows.DefaultSize = 16;
            this.flgdInput1.Rows.Fixed = 0;
            this.flgdInput1.Size = new System.Drawing.Size(117, 372);
            this.flgdInput1.StyleInfo = resources.GetString("flgdInput1.StyleInfo");
            this.flgdInput1.TabIndex = 1;
            // 
            // tabFlgVariable
            // 
            this.tabFlgVariable.Controls.Add(this.groupBox20);
            this.tabFlgVariable.Controls.Add(this.groupBox19);
            this.tabFlgVariable.Controls.Add(this.groupBox15);
            this.tabFlgVariable.Controls.Add(this.groupBox17);
            this.tabFlgVariable.Controls.Add(this.groupBox13);
            this.tabFlgVariable.Controls.Add(this.groupBox10);
            this.tabFlgVariable.Controls.Add(this.groupBox9);
            this.tabFlgVariable.Controls.Add(this.groupBox8);
            this.tabFlgVariable.Controls.Add(this.groupBox7);
            this.tabFlgVariable.Controls.Add(this.groupBox6);
            this.tabFlgVariable.Location = new System.Drawing.Point(4, 22);
            this.tabFlgVariable.Name = "tabFlgVariable";
            this.tabFlgVariable.Padding = new System.Windows.Forms.Padding(3);
            this.tabFlgVariable.Size = new System.Drawing.Size(781, 435);
            this.tabFlgVariable.TabIndex = 1;
            this.tabFlgVariable.Tag = "766";
            this.tabFlgVariable.Text = "フラグ・変数";
            this.tabFlgVariable.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.numPosVariNo);
            this.groupBox20.Location = new System.Drawing.Point(669, 313);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(90, 47);
            this.groupBox20.TabIndex = 5;
            this.groupBox20.TabStop = false;
            this.groupBox20.Tag = "752";
            this.groupBox20.Text = "変数No.";
            // 
            // numPosVariNo
            // 
            this.numPosVariNo.BackColor = System.Drawing.Color.White;
            this.numPosVariNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numPosVariNo.Location = new System.Drawing.Point(9, 18);
            this.numPosVariNo.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPosVariNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPosVariNo.Name = "numPosVariNo";
            this.numPosVariNo.Size = new System.Drawing.Size(63, 20);
            this.numPosVariNo.TabIndex = 51;
            this.numPosVariNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numPosVariNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.btnPosDelete);
            this.groupBox19.Controls.Add(this.btnPosAdd);
            this.groupBox19.Location = new System.Drawing.Point(659, 302);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(109, 122);
            this.groupBox19.TabIndex = 4;
            this.groupBox19.TabStop = false;
            // 
            // btnPosDelete
            // 
            this.btnPosDelete.Location = new System.Drawing.Point(10, 90);
            this.btnPosDelete.Name = "btnPosDelete";
            this.btnPosDelete.Size = new System.Drawing.Size(90, 23);
            this.btnPosDelete.TabIndex = 6;
            this.btnPosDelete.Tag = "747";
            this.btnPosDelete.Text = "削除";
            this.btnPosDelete.UseVisualStyleBackColor = true;
            this.btnPosDelete.Click += new System.EventHandler(this.btnPosDelete_Click);
            // 
            // btnPosAdd
            // 
            this.btnPosAdd.Location = new System.Drawing.Point(10, 64);
            this.btnPosAdd.Name = "btnPosAdd";
            this.btnPosAdd.Size = new System.Drawing.Size(90, 23);
            this.btnPosAdd.TabIndex = 6;
            this.btnPosAdd.Tag = "746";
            this.btnPosAdd.Text = "追加";
            this.btnPosAdd.UseVisualStyleBackColor = true;
            this.btnPosAdd.Click += new System.EventHandler(this.btnPosAdd_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.btnVariDelete);
            this.groupBox15.Controls.Add(this.btnVariAdd);
            this.groupBox15.Controls.Add(this.groupBox16);
            this.groupBox15.Location = new System.Drawing.Point(394, 302);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(109, 122);
            this.groupBox15.TabIndex = 4;
            this.groupBox15.TabStop = false;
            // 
            // btnVariDelete
            // 
            this.btnVariDelete.Location = new System.Drawing.Point(10, 90);
            this.btnVariDelete.Name = "btnVariDelete";
            this.btnVariDelete.Size = new System.Drawing.Size(90, 23);
            this.btnVariDelete.TabIndex = 6;
            this.btnVariDelete.Tag = "747";
            this.btnVariDelete.Text = "削除";
            this.btnVariDelete.UseVisualStyleBackColor = true;
            this.btnVariDelete.Click += new System.EventHandler(this.btnVariDelete_Click);
            // 
            // btnVariAdd
            // 
            this.btnVariAdd.Location = new System.Drawing.Point(10, 64);
            this.btnVariAdd.Name = "btnVariAdd";
            this.btnVariAdd.Size = new System.Drawing.Size(90, 23);
            this.btnVariAdd.TabIndex = 6;
            this.btnVariAdd.Tag = "746";
            this.btnVariAdd.Text = "追加";
            this.btnVariAdd.UseVisualStyleBackColor = true;
            this.btnVariAdd.Click += new System.EventHandler(this.btnVariAdd_Click);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.numVariNo);
            this.groupBox16.Location = new System.Drawing.Point(10, 11);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(90, 47);
            this.groupBox16.TabIndex = 5;
            this.groupBox16.TabStop = false;
            this.groupBox16.Tag = "752";
            this.groupBox16.Text = "変数No.";
            // 
            // numVariNo
            // 
            this.numVariNo.BackColor = System.Drawing.Color.White;
            this.numVariNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numVariNo.Location = new System.Drawing.Point(9, 18);
            this.numVariNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVariNo.Name = "numVariNo";
            this.numVariNo.Size = new System.Drawing.Size(63, 20);
            this.numVariNo.TabIndex = 51;
            this.numVariNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numVariNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.groupBox18);
            this.groupBox17.Location = new System.Drawing.Point(509, 302);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(140, 122);
            this.groupBox17.TabIndex = 4;
            this.groupBox17.TabStop = false;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.numPosPrgNo);
            this.groupBox18.Location = new System.Drawing.Point(10, 11);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(118, 47);
            this.groupBox18.TabIndex = 5;
            this.groupBox18.TabStop = false;
            this.groupBox18.Tag = "741";
            this.groupBox18.Text = "プログラムNo.";
            // 
            // numPosPrgNo
            // 
            this.numPosPrgNo.BackColor = System.Drawing.Color.White;
            this.numPosPrgNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numPosPrgNo.Location = new System.Drawing.Point(13, 18);
            this.numPosPrgNo.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numPosPrgNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPosPrgNo.Name = "numPosPrgNo";
            this.numPosPrgNo.Size = new System.Drawing.Size(63, 20);
            this.numPosPrgNo.TabIndex = 51;
            this.numPosPrgNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numPosPrgNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.groupBox14);
            this.groupBox13.Controls.Add(this.rdoVariLocal);
            this.groupBox13.Controls.Add(this.rdoVariGlobal);
            this.groupBox13.Location = new System.Drawing.Point(244, 302);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(140, 122);
            this.groupBox13.TabIndex = 4;
            this.groupBox13.TabStop = false;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.numVariPrgNo);
            this.groupBox14.Location = new System.Drawing.Point(10, 66);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(118, 47);
            this.groupBox14.TabIndex = 5;
            this.groupBox14.TabStop = false;
            this.groupBox14.Tag = "741";
            this.groupBox14.Text = "プログラムNo.";
            // 
            // numVariPrgNo
            // 
            this.numVariPrgNo.BackColor = System.Drawing.Color.White;
            this.numVariPrgNo.Enabled = false;
            this.numVariPrgNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numVariPrgNo.Location = new System.Drawing.Point(9, 18);
            this.numVariPrgNo.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numVariPrgNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVariPrgNo.Name = "numVariPrgNo";
            this.numVariPrgNo.Size = new System.Drawing.Size(63, 20);
            this.numVariPrgNo.TabIndex = 51;
            this.numVariPrgNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numVariPrgNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdoVariLocal
            // 
            this.rdoVariLocal.AutoSize = true;
            this.rdoVariLocal.Location = new System.Drawing.Point(10, 39);
            this.rdoVariLocal.Name = "rdoVariLocal";
            this.rdoVariLocal.Size = new System.Drawing.Size(73, 16);
            this.rdoVariLocal.TabIndex = 0;
            this.rdoVariLocal.Tag = "755";
            this.rdoVariLocal.Text = "r(ローカル)";
            this.rdoVariLocal.UseVisualStyleBackColor = true;
            // 
            // rdoVariGlobal
            // 
            this.rdoVariGlobal.AutoSize = true;
            this.rdoVariGlobal.Checked = true;
            this.rdoVariGlobal.Location = new System.Drawing.Point(10, 17);
            this.rdoVariGlobal.Name = "rdoVariGlobal";
            this.rdoVariGlobal.Size = new System.Drawing.Size(87, 16);
            this.rdoVariGlobal.TabIndex = 0;
            this.rdoVariGlobal.TabStop = true;
            this.rdoVariGlobal.Tag = "754";
            this.rdoVariGlobal.Text = "R(グローバル)";
            this.rdoVariGlobal.UseVisualStyleBackColor = true;
            this.rdoVariGlobal.CheckedChanged += new System.EventHandler(this.rdoVariGlobal_CheckedChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnFlgDelete);
            this.groupBox10.Controls.Add(this.btnFlgAdd);
            this.groupBox10.Controls.Add(this.groupBox12);
            this.groupBox10.Location = new System.Drawing.Point(129, 302);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(109, 122);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            // 
            // btnFlgDelete
            // 
            this.btnFlgDelete.Location = new System.Drawing.Point(10, 90);
            this.btnFlgDelete.Name = "btnFlgDelete";
            this.btnFlgDelete.Size = new System.Drawing.Size(90, 23);
            this.btnFlgDelete.TabIndex = 6;
            this.btnFlgDelete.Tag = "747";
            this.btnFlgDelete.Text = "削除";
            this.btnFlgDelete.UseVisualStyleBackColor = true;
            this.btnFlgDelete.Click += new System.EventHandler(this.btnFlgDelete_Click);
            // 
            // btnFlgAdd
            // 
            this.btnFlgAdd.Location = new System.Drawing.Point(10, 64);
            this.btnFlgAdd.Name = "btnFlgAdd";
            this.btnFlgAdd.Size = new System.Drawing.Size(90, 23);
            this.btnFlgAdd.TabIndex = 6;
            this.btnFlgAdd.Tag = "746";
            this.btnFlgAdd.Text = "追加";
            this.btnFlgAdd.UseVisualStyleBackColor = true;
            this.btnFlgAdd.Click += new System.EventHandler(this.btnFlgAdd_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.numFlgNo);
            this.groupBox12.Location = new System.Drawing.Point(10, 11);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(90, 47);
            this.groupBox12.TabIndex = 5;
            this.groupBox12.TabStop = false;
            this.groupBox12.Tag = "748";
            this.groupBox12.Text = "フラグNo.";
            // 
            // numFlgNo
            // 
            this.numFlgNo.BackColor = System.Drawing.Color.White;
            this.numFlgNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numFlgNo.Location = new System.Drawing.Point(6, 18);
            this.numFlgNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFlgNo.Name = "numFlgNo";
            this.numFlgNo.Size = new System.Drawing.Size(63, 20);
            this.numFlgNo.TabIndex = 51;
            this.numFlgNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numFlgNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox11);
            this.groupBox9.Controls.Add(this.rdoFlgLocal);
            this.groupBox9.Controls.Add(this.rdoFlgGlobal);
            this.groupBox9.Location = new System.Drawing.Point(10, 302);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(109, 122);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.numFlgPrgNo);
            this.groupBox11.Location = new System.Drawing.Point(10, 66);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(90, 47);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            this.groupBox11.Tag = "741";
            this.groupBox11.Text = "プログラムNo.";
            // 
            // numFlgPrgNo
            // 
            this.numFlgPrgNo.BackColor = System.Drawing.Color.White;
            this.numFlgPrgNo.Enabled = false;
            this.numFlgPrgNo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numFlgPrgNo.Location = new System.Drawing.Point(9, 18);
            this.numFlgPrgNo.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numFlgPrgNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFlgPrgNo.Name = "numFlgPrgNo";
            this.numFlgPrgNo.Size = new System.Drawing.Size(63, 20);
            this.numFlgPrgNo.TabIndex = 51;
            this.numFlgPrgNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numFlgPrgNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdoFlgLocal
            // 
            this.rdoFlgLocal.AutoSize = true;
            this.rdoFlgLocal.Location = new System.Drawing.Point(10, 39);
            this.rdoFlgLocal.Name = "rdoFlgLocal";
            this.rdoFlgLocal.Size = new System.Drawing.Size(77, 16);
            this.rdoFlgLocal.TabIndex = 0;
            this.rdoFlgLocal.Tag = "745";
            this.rdoFlgLocal.Text = "f（ローカル）";
            this.rdoFlgLocal.UseVisualStyleBackColor = true;
            // 
            // rdoFlgGlobal
            // 
            this.rdoFlgGlobal.AutoSize = true;
            this.rdoFlgGlobal.Checked = true;
            this.rdoFlgGlobal.Location = new System.Drawing.Point(10, 17);
            this.rdoFlgGlobal.Name = "rdoFlgGlobal";
            this.rdoFlgGlobal.Size = new System.Drawing.Size(90, 16);
            this.rdoFlgGlobal.TabIndex = 0;
            this.rdoFlgGlobal.TabStop = true;
            this.rdoFlgGlobal.Tag = "744";
            this.rdoFlgGlobal.Text = "F（グローバル）";
            this.rdoFlgGlobal.UseVisualStyleBackColor = true;
            this.rdoFlgGlobal.CheckedChanged += new System.EventHandler(this.rdoFlgGlobal_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.flgdPosVariable);
            this.groupBox8.Location = new System.Drawing.Point(509, 11);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(259, 285);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Tag = "709";
            this.groupBox8.Text = "ポジション変数";
            // 
            // flgdPosVariable
            // 
            this.flgdPosVariable.AllowEditing = false;
            this.flgdPosVariable.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flgdPosVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flgdPosVariable.ColumnInfo = resources.GetString("flgdPosVariable.ColumnInfo");
            this.flgdPosVariable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flgdPosVariable.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.flgdPosVariable.Location = new System.Drawing.Point(7, 22);
            this.flgdPosVariable.Name = "flgdPosVariable";
            this.flgdPosVariable.Rows.Count = 1;
            this.flgdPosVariable.Rows.DefaultSize = 16;
            this.flgdPosVariable.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.flgdPosVariable.Size = new System.Drawing.Size(246, 250);
            this.flgdPosVariable.TabIndex = 1;
            this.flgdPosVariable.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flgdPosVariable_AfterSort);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.flgdVariable);
            this.groupBox7.Location = new System.Drawing.Point(244, 11);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(259, 285);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Tag = "708";
            this.groupBox7.Text = "変数";
            // 
            // flgdVariable
            // 
            this.flgdVariable.AllowEditing = false;
            this.flgdVariable.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flgdVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flgdVariable.ColumnInfo = resources.GetString("flgdVariable.ColumnInfo");
            this.flgdVariable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flgdVariable.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.flgdVariable.Location = new System.Drawing.Point(7, 22);
            this.flgdVariable.Name = "flgdVariable";
            this.flgdVariable.Rows.Count = 1;
            this.flgdVariable.Rows.DefaultSize = 16;
            this.flgdVariable.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.flgdVariable.Size = new System.Drawing.Size(246, 250);
            this.flgdVariable.TabIndex = 1;
            this.flgdVariable.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flgdVariable_AfterSort);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.flgdFlg);
            this.groupBox6.Location = new System.Drawing.Point(10, 11);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(228, 285);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Tag = "707";
            this.groupBox6.Text = "フラグ";
            // 
            // flgdFlg
            // 
            this.flgdFlg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flgdFlg.AllowEditing = false;
            this.flgdFlg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flgdFlg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flgdFlg.ColumnInfo = resources.GetString("flgdFlg.ColumnInfo");
            this.flgdFlg.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flgdFlg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.flgdFlg.Location = new System.Drawing.Point(6, 22);
            this.flgdFlg.Name = "flgdFlg";
            this.flgdFlg.Rows.Count = 1;
            this.flgdFlg.Rows.DefaultSize = 16;
            this.flgdFlg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.flgdFlg.Size = new System.Drawing.Size(218, 250);
            this.flgdFlg.TabIndex = 1;
            this.flgdFlg.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flgdFlg_AfterSort);
            // 
            // tabProgram
            // 
            this.tabProgram.Controls.Add(this.groupBox23);
            this.tabProgram.Controls.Add(this.groupBox21);
            this.tabProgram.Controls.Add(this.flgdPrgExec);
            this.tabProgram.Controls.Add(this.flgdPrgTitle);
            this.tabProgram.Location = new System.Drawing.Point(4, 22);
            this.tabProgram.Name = "tabProgram";
            this.tabProgram.Size = new System.Drawing.Size(781, 435);
            this.tabProgram.TabIndex = 2;
            this.tabProgram.Tag = "767";
            this.tabProgram.Text = "プログラム";
            this.tabProgram.UseVisualStyleBackColor = true;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.lblExecCurrentPos4);
            this.groupBox23.Controls.Add(this.lblExecAixs4);
            this.groupBox23.Controls.Add(this.lblExecCurrentPos3);
            this.groupBox23.Controls.Add(this.lblExecAixs3);
            this.groupBox23.Controls.Add(this.lblExecCurrentPos2);
            this.groupBox23.Controls.Add(this.lblExecAixs2);
            this.groupBox23.Controls.Add(this.lblExecCurrentPos1);
            this.groupBox23.Controls.Add(this.lblExecAixs1);
            this.groupBox23.Location = new System.Drawing.Point(261, 348);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(508, 73);
            this.groupBox23.TabIndex = 4;
            this.groupBox23.TabStop = false;
            this.groupBox23.Tag = "2212";
            this.groupBox23.Text = "現在値";
            // 
            // lblExecCurrentPos4
            // 
            this.lblExecCurrentPos4.BackColor = System.Drawing.Color.White;
            this.lblExecCurrentPos4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExecCurrentPos4.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExecCurrentPos4.ForeColor = System.Drawing.Color.Blue;
            this.lblExecCurrentPos4.Location = new System.Drawing.Point(375, 34);
            this.lblExecCurrentPos4.Name = "lblExecCurrentPos4";
            this.lblExecCurrentPos4.Size = new System.Drawing.Size(111, 23);
            this.lblExecCurrentPos4.TabIndex = 11;
            this.lblExecCurrentPos4.Text = "0";
            this.lblExecCurrentPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExecAixs4
            // 
            this.lblExecAixs4.AutoSize = true;
            this.lblExecAixs4.Location = new System.Drawing.Point(375, 19);
            this.lblExecAixs4.Name = "lblExecAixs4";
            this.lblExecAixs4.Size = new System.Drawing.Size(23, 12);
            this.lblExecAixs4.TabIndex = 10;
            this.lblExecAixs4.Tag = "223";
            this.lblExecAixs4.Text = "4軸";
            // 
            // lblExecCurrentPos3
            // 
            this.lblExecCurrentPos3.BackColor = System.Drawing.Color.White;
            this.lblExecCurrentPos3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExecCurrentPos3.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExecCurrentPos3.ForeColor = System.Drawing.Color.Blue;
            this.lblExecCurrentPos3.Location = new System.Drawing.Point(258, 34);
            this.lblExecCurrentPos3.Name = "lblExecCurrentPos3";
            this.lblExecCurrentPos3.Size = new System.Drawing.Size(111, 23);
            this.lblExecCurrentPos3.TabIndex = 9;
            this.lblExecCurrentPos3.Text = "0";
            this.lblExecCurrentPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExecAixs3
            // 
            this.lblExecAixs3.AutoSize = true;
            this.lblExecAixs3.Location = new System.Drawing.Point(258, 19);
            this.lblExecAixs3.Name = "lblExecAixs3";
            this.lblExecAixs3.Size = new System.Drawing.Size(23, 12);
            this.lblExecAixs3.TabIndex = 8;
            this.lblExecAixs3.Tag = "222";
            this.lblExecAixs3.Text = "3軸";
            // 
            // lblExecCurrentPos2
            // 
            this.lblExecCurrentPos2.BackColor = System.Drawing.Color.White;
            this.lblExecCurrentPos2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExecCurrentPos2.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExecCurrentPos2.ForeColor = System.Drawing.Color.Blue;
            this.lblExecCurrentPos2.Location = new System.Drawing.Point(141, 34);
            this.lblExecCurrentPos2.Name = "lblExecCurrentPos2";
            this.lblExecCurrentPos2.Size = new System.Drawing.Size(111, 23);
            this.lblExecCurrentPos2.TabIndex = 7;
            this.lblExecCurrentPos2.Text = "0";
            this.lblExecCurrentPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExecAixs2
            // 
            this.lblExecAixs2.AutoSize = true;
            this.lblExecAixs2.Location = new System.Drawing.Point(141, 19);
            this.lblExecAixs2.Name = "lblExecAixs2";
            this.lblExecAixs2.Size = new System.Drawing.Size(23, 12);
            this.lblExecAixs2.TabIndex = 6;
            this.lblExecAixs2.Tag = "221";
            this.lblExecAixs2.Text = "2軸";
            // 
            // lblExecCurrentPos1
            // 
            this.lblExecCurrentPos1.BackColor = System.Drawing.Color.White;
            this.lblExecCurrentPos1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExecCurrentPos1.Font = new System.Drawing.Font("Digital", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExecCurrentPos1.ForeColor = System.Drawing.Color.Blue;
            this.lblExecCurrentPos1.Location = new System.Drawing.Point(24, 34);
            this.lblExecCurrentPos1.Name = "lblExecCurrentPos1";
            this.lblExecCurrentPos1.Size = new System.Drawing.Size(111, 23);
            this.lblExecCurrentPos1.TabIndex = 5;
            this.lblExecCurrentPos1.Text = "0";
            this.lblExecCurrentPos1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExecAixs1
            // 
            this.lblExecAixs1.AutoSize = true;
            this.lblExecAixs1.Location = new System.Drawing.Point(24, 19);
            this.lblExecAixs1.Name = "lblExecAixs1";
            this.lblExecAixs1.Size = new System.Drawing.Size(23, 12);
            this.lblExecAixs1.TabIndex = 4;
            this.lblExecAixs1.Tag = "220";
            this.lblExecAixs1.Text = "1軸";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.groupBox22);
            this.groupBox21.Controls.Add(this.btnExec);
            this.groupBox21.Controls.Add(this.btnAllStop);
            this.groupBox21.Controls.Add(this.btnStop);
            this.groupBox21.Location = new System.Drawing.Point(261, 252);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(508, 86);
            this.groupBox21.TabIndex = 3;
            this.groupBox21.TabStop = false;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.lblProgramNo);
            this.groupBox22.Location = new System.Drawing.Point(30, 16);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(119, 56);
            this.groupBox22.TabIndex = 42;
            this.groupBox22.TabStop = false;
            this.groupBox22.Tag = "713";
            this.groupBox22.Text = "プログラムNo";
            // 
            // lblProgramNo
            // 
            this.lblProgramNo.BackColor = System.Drawing.Color.White;
            this.lblProgramNo.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProgramNo.Location = new System.Drawing.Point(18, 20);
            this.lblProgramNo.Name = "lblProgramNo";
            this.lblProgramNo.Size = new System.Drawing.Size(81, 23);
            this.lblProgramNo.TabIndex = 0;
            this.lblProgramNo.Text = "1";
            this.lblProgramNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExec
            // 
            this.btnExec.BackColor = System.Drawing.SystemColors.Control;
            this.btnExec.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnExec.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExec.Image = ((System.Drawing.Image)(resources.GetObject("btnExec.Image")));
            this.btnExec.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExec.Location = new System.Drawing.Point(251, 20);
            this.btnExec.Name = "btnExec";
            this.btnExec.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnExec.Size = new System.Drawing.Size(65, 52);
            this.btnExec.TabIndex = 40;
            this.btnExec.Tag = "721";
            this.btnExec.Text = "実行";
            this.btnExec.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExec.UseVisualStyleBackColor = false;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // btnAllStop
            // 
            this.btnAllStop.BackColor = System.Drawing.SystemColors.Control;
            this.btnAllStop.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAllStop.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAllStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAllStop.Image = ((System.Drawing.Image)(resources.GetObject("btnAllStop.Image")));
            this.btnAllStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAllStop.Location = new System.Drawing.Point(427, 20);
            this.btnAllStop.Name = "btnAllStop";
            this.btnAllStop.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnAllStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAllStop.Size = new System.Drawing.Size(65, 52);
            this.btnAllStop.TabIndex = 41;
            this.btnAllStop.Tag = "723";
            this.btnAllStop.Text = "全停止";
            this.btnAllStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAllStop.UseVisualStyleBackColor = false;
            this.btnAllStop.Click += new System.EventHandler(this.btnAllStop_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.SystemColors.Control;
            this.btnStop.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStop.Enabled = false;
            this.btnStop.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStop.Location = new System.Drawing.Point(339, 20);
            this.btnStop.Name = "btnStop";
            this.btnStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStop.Size = new System.Drawing.Size(65, 52);
            this.btnStop.TabIndex = 41;
            this.btnStop.Tag = "515";
            this.btnStop.Text = "停止";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // flgdPrgExec
            // 
            this.flgdPrgExec.AllowEditing = false;
            this.flgdPrgExec.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdPrgExec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flgdPrgExec.ColumnInfo = resources.GetString("flgdPrgExec.ColumnInfo");
            this.flgdPrgExec.Cursor = System.Windows.Forms.Cursors.Default;
            this.flgdPrgExec.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flgdPrgExec.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.flgdPrgExec.Location = new System.Drawing.Point(261, 19);
            this.flgdPrgExec.Name = "flgdPrgExec";
            this.flgdPrgExec.Rows.Count = 11;
            this.flgdPrgExec.Rows.DefaultSize = 16;
            this.flgdPrgExec.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flgdPrgExec.Size = new System.Drawing.Size(508, 224);
            this.flgdPrgExec.TabIndex = 2;
            // 
            // flgdPrgTitle
            // 
            this.flgdPrgTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flgdPrgTitle.ColumnInfo = resources.GetString("flgdPrgTitle.ColumnInfo");
            this.flgdPrgTitle.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flgdPrgTitle.Location = new System.Drawing.Point(12, 19);
            this.flgdPrgTitle.Name = "flgdPrgTitle";
            this.flgdPrgTitle.Rows.Count = 51;
            this.flgdPrgTitle.Rows.DefaultSize = 16;
            this.flgdPrgTitle.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flgdPrgTitle.Size = new System.Drawing.Size(238, 400);
            this.flgdPrgTitle.TabIndex = 2;
            this.flgdPrgTitle.Click += new System.EventHandler(this.flgdPrgTitle_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(720, 489);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Tag = "524";
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 497);
            this.progressBar.MarqueeAnimationSpeed = 25;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(695, 15);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 2;
            // 
            // lblMonitor
            // 
            this.lblMonitor.AutoSize = true;
            this.lblMonitor.Location = new System.Drawing.Point(11, 480);
            this.lblMonitor.Name = "lblMonitor";
            this.lblMonitor.Size = new System.Drawing.Size(49, 12);
            this.lblMonitor.TabIndex = 3;
            this.lblMonitor.Tag = "3206";
            this.lblMonitor.Text = "モニタ中...";
            // 
            // btnAlarmReset
            // 
            this.btnAlarmReset.Enabled = false;
            this.btnAlarmReset.Location = new System.Drawing.Point(692, 5);
            this.btnAlarmReset.Name = "btnAlarmReset";
            this.btnAlarmReset.Size = new System.Drawing.Size(103, 23);
            this.btnAlarmReset.TabIndex = 1;
            this.btnAlarmReset.Tag = "970";
            this.btnAlarmReset.Text = "アラームリセット";
            this.btnAlarmReset.UseVisualStyleBackColor = true;
            this.btnAlarmReset.Click += new System.EventHandler(this.btnAlarmReset_Click);
            // 
            // FrmPrgExec
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(806, 521);
            this.Controls.Add(this.lblMonitor);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnAlarmReset);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrgExec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "3062";
            this.Text = "モニタ/プログラム実行";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPrgExec_FormClosed);
            this.Load += new System.EventHandler(this.FrmPrgExec_Load);
            this.tabControl.ResumeLayout(false);
            this.tabIoMonitor.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdLs)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdOutput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdOutput1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdInput1)).EndInit();
            this.tabFlgVariable.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPosVariNo)).EndInit();
            this.groupBox19.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numVariNo)).EndInit();
            this.groupBox17.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPosPrgNo)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numVariPrgNo)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numFlgNo)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numFlgPrgNo)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdPosVariable)).EndInit();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdVariable)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdFlg)).EndInit();
            this.tabProgram.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdPrgExec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgdPrgTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// First data row of the watch grids, below their single header row; list index = grid row
        /// - D_DATA_ROW.
        /// </summary>
        private static int D_DATA_ROW = 1;
        /// <summary>
        /// First program row of flgdPrgTitle; row D_PRG_TITLE_ROW + k shows program k + 1.
        /// </summary>
        private static int D_PRG_TITLE_ROW = 1;
        /// <summary>
        /// First row of flgdPrgExec used for running programs.
        /// </summary>
        private static int D_PRG_EXEC_ROW = 1;
        /// <summary>
        /// Page order must match the Common.MonitorTab values cast in
        /// tabControl_SelectedIndexChanged.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabIoMonitor;
        private TabPage tabFlgVariable;
        private TabPage tabProgram;
        private GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdInput1;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdInput2;
        private Label label1;
        private GroupBox groupBox2;
        private RadioButton rdo16;
        private RadioButton rdo10;
        private Label lblPrg;
        private GroupBox groupBox3;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdOutput2;
        /// <summary>
        /// Rows 0 to 15 show and toggle output bits 19 down to 4.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid flgdOutput1;
        private GroupBox groupBox5;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdLs;
        private GroupBox groupBox4;
        /// <summary>
        /// The position labels are looked up by name in Load and UpdateDispDetail, so their
        /// numbered names must stay.
        /// </summary>
        private Label lblCurrentPos4;
        private Label lblIoAixs4;
        private Label lblCurrentPos3;
        private Label lblIoAixs3;
        private Label lblCurrentPos2;
        private Label lblIoAixs2;
        private Label lblCurrentPos1;
        private Label lblIoAixs1;
        private GroupBox groupBox6;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdFlg;
        private GroupBox groupBox8;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdPosVariable;
        private GroupBox groupBox7;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdVariable;
        private GroupBox groupBox9;
        private RadioButton rdoFlgLocal;
        private RadioButton rdoFlgGlobal;
        private GroupBox groupBox10;
        private Button btnFlgDelete;
        private Button btnFlgAdd;
        private GroupBox groupBox12;
        private NumericUpDown numFlgNo;
        private GroupBox groupBox11;
        private NumericUpDown numFlgPrgNo;
        private GroupBox groupBox19;
        private Button btnPosDelete;
        private Button btnPosAdd;
        private GroupBox groupBox15;
        private Button btnVariDelete;
        private Button btnVariAdd;
        private GroupBox groupBox16;
        private NumericUpDown numVariNo;
        private GroupBox groupBox17;
        private GroupBox groupBox18;
        private NumericUpDown numPosPrgNo;
        private GroupBox groupBox20;
        private NumericUpDown numPosVariNo;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private NumericUpDown numVariPrgNo;
        private RadioButton rdoVariLocal;
        private RadioButton rdoVariGlobal;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdPrgTitle;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdPrgExec;
        private GroupBox groupBox21;
		public Button btnExec;
		public Button btnStop;
		public Button btnAllStop;
		private GroupBox groupBox22;
        /// <summary>
        /// Its text is the program number passed to ProgramExec and ProgramStop.
        /// </summary>
        private Label lblProgramNo;
        private Button btnClose;
        /// <summary>
        /// Shown while monitoring; hidden when the connection reports closed and shown again after
        /// an alarm reset.
        /// </summary>
        private ProgressBar progressBar;
        private Label lblMonitor;
        private Button btnAlarmReset;
        private GroupBox groupBox23;
        private Label lblExecCurrentPos1;
        private Label lblExecAixs1;
        private Label lblExecCurrentPos2;
        private Label lblExecAixs2;
        private Label lblExecCurrentPos4;
        private Label lblExecAixs4;
        private Label lblExecCurrentPos3;
        private Label lblExecAixs3;
    }
}
