/*
 * A Windows Forms window that edits a table of axis positions in a grid and switches between three
 * modes chosen by radio buttons: free input, teaching (jogging axes while a monitor thread runs)
 * and move test. Nearly all controller I/O, checks and file saving go through the parent FrmMain,
 * and machine settings live in the global Common state. Entering teaching or move test checks
 * positions against the controller, may write them to it, and refuses to continue while tasks are
 * running; any failure checks input mode again. Closing offers to save edits, returns the
 * controller to Normal mode after teaching, and then calls StopMonitor and StopMoveTest.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using C1.Win.C1FlexGrid;

namespace XA_PA4
{
    public partial class FrmPosition : Form
    {
        /// <summary>
        /// Parent main form, set in the constructor. Controller commands, position checks, saving
        /// and the parent's menu state are all reached through it, so it must be non-null before
        /// Load runs.
        /// </summary>
        private FrmMain            m_pParent        = null;                   // 親フォーム(FrmCallBase)

        /// <summary>
        /// Runs MonitorProc. A new thread is created each time teaching mode is entered
        /// successfully.
        /// </summary>
        private Thread             m_MonitorThread  = null;                   // モニタ用スレッド
        /// <summary>
        /// Manual-reset event, created unsignaled. Once set it stays signaled until Reset, so it is
        /// cleared right before each monitor thread starts.
        /// </summary>
        EventWaitHandle            m_evStop         = new EventWaitHandle(false, EventResetMode.ManualReset);
        EventWaitHandle            m_evComp         = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Raised first thing in FormClosed, before the timer is stopped and the worker threads are
        /// stopped.
        /// </summary>
        private bool               m_bFrmClose      = false;                  // フォーム切り替え

        /// <summary>
        /// Position table owned with the parent. It is passed with m_nStartIdx and m_nPositionNum
        /// to CheckPos and SavePosData.
        /// </summary>
        private Common.PositionInfo m_arrPosInfo    = null;                   // ポジションデータ
        /// <summary>
        /// Backing field for FilePath. The setter also rewrites the window title.
        /// </summary>
        private string             m_strFilePath    = "";
        /// <summary>
        /// Backing field for PosDataSwap. Load holds it true only while the grid header cells are
        /// written.
        /// </summary>
        private bool               m_bSwap          = false;
        private bool               m_bEnableEdit    = true;
        private int[,]             AxisPosiData;

        /// <summary>
        /// When true, closing asks whether to save, and entering teaching or move test asks to
        /// write positions to the controller first.
        /// </summary>
        private bool               m_bDataEdit      = false;                  // ポジション編集フラグ
        private int                m_nPositionNum   = 0;                      // ポジション数
        /// <summary>
        /// Zero-based first position index. It is shown one-based in lblPosiNo, so 0 is displayed
        /// as 1.
        /// </summary>
        private int                m_nStartIdx;                               // 現在の表示先頭行
        /// <summary>
        /// Axes usable in teaching and move test. It is read from the controller on mode entry and
        /// capped at the configured nAxisNum; e.g. a controller report of 4 with nAxisNum 3 gives
        /// 3. It bounds the per-axis control loop and is passed to IsAxisMove and the mode and home
        /// calls.
        /// </summary>
        private int                m_nEnableAxisNum = 0;

        private Common.MoveTestInfo m_ThreadInfo    = new Common.MoveTestInfo();     // 移動テストスレッド用情報

        private Thread             m_MoveTestThread = null;                   // 移動テスト用スレッド
        EventWaitHandle            m_evMoveTestStop = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Unlike the other events this one is created signaled (true), and it is manual-reset.
        /// </summary>
        EventWaitHandle            m_evMoveTestComp = new EventWaitHandle(true, EventResetMode.ManualReset);

        private ArrayList          m_arrMovePos     = new ArrayList();
        private ArrayList          m_arrMovePulse   = new ArrayList();
        private Common.TmpTagPage  m_tmpTabPage     = new Common.TmpTagPage();

        private int                m_nMoveTestPosIdx = 0;
        private int                m_nMoveTestNowPosIdx = 0;
        private bool               m_bOnceStop = false;

        /// <summary>
        /// Cleared by cmdJOG_MouseUp after every jog button release, whatever the feed mode.
        /// </summary>
        private bool               m_bJogging = false;
        /// <summary>
        /// When false, entering teaching or move test also asks to write positions to the
        /// controller, just as DataEdit does.
        /// </summary>
        private bool               m_bConnectCtrl = false;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdData;
        private GroupBox frmOperation;
        private GroupBox framMove;
        public Label label3;
        public Label lblCompleteNo;
        public TabControl SSTab1;
        public TabPage tabPage1;
        public CheckBox chkTimerUse;
        public GroupBox frmTimer;
        public TextBox txtTimer;
        public Label lblTimer;
        public Button cmdTmpStop;
        public CheckBox chkRepeat;
        public RadioButton optSelectMode_Step;
        public RadioButton optSelectMode_Continue;
        public Button cmdDataClear;
        public Button cmdMove;
        public Button cmdStop;
        public TabPage tabPage2;
        public CheckBox chkTimerUse2;
        public Label lblRepMovEnd;
        public Label lblRepMovStart;
        public Label lblStartPosiNo;
        public Label lblEndPosiNo;
        private HScrollBar updownEndPosiNo;
        private HScrollBar updownStartPosiNo;
        public CheckBox chkRepeat2;
        public Button cmdSelectMove;
        public GroupBox framMoveWay;
        public RadioButton rdoMoveWay_Single;
        public RadioButton rdoMoveWay_Continue;
        public Button cmdTempStop2;
        public GroupBox framTimer2;
        public TextBox txtTimer2;
        public Label lblTimer2;
        public Button cmdStop2;
        public Button cmdHome;
        public Label lblCurrentPos1;
        private GroupBox groupBox2;
        public Label label10;
        public Label label9;
        public Label label8;
        public Label label6;
        public Label label4;
        public Label label1;
        public Label lblCurrentPos4;
        public Label lblCurrentPos3;
        public Label lblCurrentPos2;
        private Label lblMoveTestAcc;
        private Label lblMoveTestVel;
        private Button btnMoveTestSpeed;
        public Label label14;
        public Label label13;
        private GroupBox frmTeaching;
        private GroupBox grpAxis1;
        public PictureBox imgHomeGreen1;
        public PictureBox imgHomeWhite;
        public Label lblTeachingPos1;
        public Label label15;
        public Button cmdJOG_Fwd1;
        public Button cmdJOG_Bck1;
        private GroupBox grpAxis4;
        public Label label21;
        public Button cmdJOG_Fwd4;
        public Button cmdJOG_Bck4;
        public Label lblTeachingPos4;
        public PictureBox imgHomeGreen4;
        public PictureBox pictureBox6;
        private GroupBox grpAxis3;
        public Label label19;
        public Button cmdJOG_Fwd3;
        public Button cmdJOG_Bck3;
        public Label lblTeachingPos3;
        public PictureBox imgHomeGreen3;
        public PictureBox pictureBox4;
        private GroupBox grpAxis2;
        public Label label17;
        public Button cmdJOG_Fwd2;
        public Button cmdJOG_Bck2;
        public Label lblTeachingPos2;
        public PictureBox imgHomeGreen2;
        public PictureBox pictureBox2;
        public Label lblPosiNo;
        public Label label23;
        private GroupBox groupBox8;
        private NumericUpDown numVel;
        public Label lblPercent;
        private RadioButton rdoPulse100;
        private RadioButton rdoPulse10;
        private RadioButton rdoPulse1;
        private RadioButton rdoJog;
        private CheckBox chkDirectTeach;
        private GroupBox groupBox10;
        private CheckBox chkMoveAxis4;
        private CheckBox chkMoveAxis3;
        private Button btnTeachMove;
        private CheckBox chkMoveAxis2;
        private CheckBox chkZProtect;
        private CheckBox chkMoveAxis1;
        private GroupBox groupBox9;
        private CheckBox chkReadAxis4;
        private CheckBox chkReadAxis3;
        private Button btnReadPos;
        private CheckBox chkReadAxis2;
        private CheckBox chkReadAxis1;
        public Button btnTeachingHome;
        private GroupBox groupBox11;
        private Label lblReadyPos;
        private Label lblAcc;
        private Label lblVel;
        public Label label31;
        private Button btnTeachSet;
        public Label lblUnit;
        public Label label26;
        public Label label27;
        public Label label28;
        public Label label29;
        private ContextMenuStrip ctxPosEditMenu;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripMenuItem mnuInsert;
        private ToolStripMenuItem mnuDelete;
        private CheckBox chkServoOn4;
        private CheckBox chkServoOn3;
        private CheckBox chkServoOn2;
        private CheckBox chkServoOn1;
        private C1.Win.C1FlexGrid.C1FlexGrid flgdProgram;
        public RadioButton rdoMoveTest;
        public RadioButton rdoTeaching;
        public RadioButton rdoInput;
        private System.Windows.Forms.Timer timerTeaching;
        private Button btnPosRev;


        public FrmMain frmMain
        {
            get { return m_pParent; }
            set { m_pParent = value; }
        }

        public Common.PositionInfo PosInfo
        {
            get { return m_arrPosInfo; }
            set { m_arrPosInfo = value; }
        }

        public int PosNum
        {
            get { return m_nPositionNum; }
            set { m_nPositionNum = value; }
        }

        public int StartIdx
        {
            get { return m_nStartIdx; }
            set { m_nStartIdx = value; }
        }

        public bool DataEdit
        {
            get { return m_bDataEdit; }
            set { m_bDataEdit = value; }
        }

        public bool ConnectCtrl
        {
            get { return m_bConnectCtrl; }
            set { m_bConnectCtrl = value; }
        }

        public bool PosDataSwap
        {
            get { return m_bSwap; }
            set { m_bSwap = value; }
        }

        public string FilePath
        {
            get
            {
                return m_strFilePath;
            }

            // If the path equals either of two resource strings, the title shows it whole in
            // brackets. Otherwise the title shows only the file name without folder or extension.
            // For C:\data\line1.pos, the last backslash is at 7 and the dot at 13, so Substring(8,
            // 5) gives "line1". An empty value leaves the name empty, so the title ends in "-".
            set
            {
                m_strFilePath = value;
                if (m_strFilePath == Common.GetResourceStr(213) || m_strFilePath == Common.GetResourceStr(374))
                {

                    this.Text = Common.GetResourceStr(202) + "-[" + m_strFilePath + "]";
                }
                else
                {
                    string strName = "";
                    if (value != "")
                    {
                        strName = value.Substring(value.LastIndexOf("\\") + 1, value.LastIndexOf(".") - value.LastIndexOf("\\") - 1);
                    }

                    this.Text = Common.GetResourceStr(202) + "-" + strName;
                }
            }
        }

        /// <summary>
        /// InitializeComponent runs before the parent is stored. No handler that needs m_pParent
        /// may fire during control creation.
        /// </summary>
        public FrmPosition(FrmMain p_Main)                                   // コンストラクタ
        {
            InitializeComponent();

            frmMain = p_Main;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmPosition_Load(object sender, System.EventArgs e)
        {
            {
                // フォームの表示設定

                // 言語設定反映対応
                Common.InitFormDisp(this);

                // Context-menu items are not reached by InitFormDisp, so each item's text is set
                // from its Tag. GetTextFromTag is given the current text as the second argument.
                foreach (ToolStripItem ctrlMenu in ctxPosEditMenu.Items)
                {
                    ctrlMenu.Text = Common.GetTextFromTag(ctrlMenu.Tag, ctrlMenu.Text);
                }

                {
                    // 表示準備
                    string strPulse = "";
                    // Grid row cursor. Row 0 only gets its height, and row 1 receives the column
                    // captions.
                    int i = 0;

                    // セルスタイル設定
                    CreateCellStyle();

                    // nDispMmUnit == 1 picks the millimetre unit suffix for the axis column
                    // captions. Any other value picks the pulse suffix.
                    if (Common.g_SystemInfo.nDispMmUnit == 1)
                    {
                        strPulse = Common.GetResourceStr(230);
                    }
                    else
                    {
                        strPulse = Common.GetResourceStr(229);
                    }

                    // 左右入れ替えでデータをセットする

                    PosDataSwap = true;
                    flgdData.Rows[i].Height = 20;
                    i++;

                    flgdData.Rows[i].Height = 20;
                    flgdData.SetData(i, 0, Common.GetResourceStr(248));
                    // Columns 1 to 4 get the same caption plus unit suffix. Column 0 and column 5
                    // get their own captions.
                    flgdData.SetData(i, 1, Common.GetResourceStr(228) + strPulse);
                    flgdData.SetData(i, 2, Common.GetResourceStr(228) + strPulse);
                    flgdData.SetData(i, 3, Common.GetResourceStr(228) + strPulse);
                    flgdData.SetData(i, 4, Common.GetResourceStr(228) + strPulse);
                    flgdData.SetData(i, 5, Common.GetResourceStr(234));

                    // PosDataSwap goes back to false before DispPositionData fills the position
                    // rows.
                    PosDataSwap = false;

                    lblPosiNo.Text = (m_nStartIdx + 1).ToString();

                    DispPositionData();

                    // Starting layout matches input mode: the grid's top is aligned with framMove
                    // and its height is fixed at 440, the same fallback height
                    // rdoInput_CheckedChanged uses.
                    flgdData.Location = new System.Drawing.Point(flgdData.Location.X, framMove.Location.Y);
                    flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, 440);

                    // プログラムボタンのサイズを高くする
                    flgdProgram.Rows[0].Height = 23;
                    flgdProgram.Rows[1].Height = 23;

                    // Move speed and acceleration are pushed to the controller only if the link is
                    // open. UpdateSpeedSetting refreshes the labels either way.
                    if (Common.g_Comm.IsOpen)
                    {
                        m_pParent.WriteMoveVelAcc(Common.g_SystemInfo.nMoveVel, Common.g_SystemInfo.nMoveAcc);
                    }
                    UpdateSpeedSetting();

                    // The teaching timer runs for the form's whole life. FormClosed turns it off
                    // first.
                    timerTeaching.Enabled = true;

                    this.ActiveControl = flgdData;
                }
            }
        }

        private void FrmPosition_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Timer and flag go off first, and the parent's menus are re-enabled, before the save
            // prompt can block.
            m_bFrmClose = true;
            timerTeaching.Enabled = false;
            m_pParent.btnOnline.Enabled = true;
            m_pParent.mnuSetting.Enabled = true;
            m_pParent.tb14_Monitor.Enabled = true;
            m_pParent.mnuMonitor.Enabled = true;

            if (DataEdit)
            {
                DialogResult rst = Common.DispMessage(394, MessageBoxButtons.YesNo);
                if (rst == DialogResult.Yes)
                {
                    string strFile = FilePath;
                    // An existing file is overwritten in place. Otherwise the out overload of
                    // SavePosData is used, which may hand back a different path in strFile; that
                    // path is not used afterwards.
                    if (File.Exists(strFile))
                    {
                        m_pParent.SavePosData(m_nStartIdx, PosNum, strFile, PosInfo);
                    }
                    else
                    {
                        m_pParent.SavePosData(m_nStartIdx, PosNum, out strFile, PosInfo);
                    }
                }
            }

            // The controller is put back into Normal mode only if the form closes in teaching mode
            // with the link usable. D_MAX_AXIS_NUM is passed where teaching entry passes
            // m_nEnableAxisNum.
            if (rdoTeaching.Checked && Common.g_Comm.IsOpen && Common.g_Comm.ErrNo == 0)
            {
                // This only runs with the link open and ErrNo == 0, so no mode command is sent
                // over a broken connection.
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
            }
            
            // The monitor and move-test workers are stopped only after the save prompt and the
            // mode change.
            StopMonitor();
            StopMoveTest();
        }

        private void FrmPosition_Enter(object sender, EventArgs e)
        {
            // Enter and Leave switch the parent's position menu on and off, so it is enabled only
            // while this form has focus.
            m_pParent.UpdatePosMenu(true);
        }

        private void FrmPosition_Leave(object sender, EventArgs e)
        {
            m_pParent.UpdatePosMenu(false);
        }


        /// <summary>
        /// Cuts dValue to iDigits decimals toward zero: positive values use Floor and the rest use
        /// Ceiling. For 1.239 with 2 digits, 123.9 floors to 123, giving 1.23; for -1.239, -123.9
        /// ceils to -123, giving -1.23. A negative iDigits cuts to tens, hundreds and so on.
        /// </summary>
        public static  double ToRoundDown(double dValue, int iDigits)
        {
            double dCoef = System.Math.Pow(10, iDigits);

            return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef : System.Math.Ceiling(dValue * dCoef) / dCoef;
        }

        #region "ラジオボタン変更時"

        /// <summary>
        /// Checked is not tested, so this layout reset runs both when input mode is checked and
        /// when it is unchecked. A later handler may then move the grid again.
        /// </summary>
        private void rdoInput_CheckedChanged(object sender, EventArgs e)                            // 入力モードの時
        {
            frmTeaching.Visible = false;
            framMove.Visible = false;
            btnPosRev.Visible = true;

            flgdData.Location = new System.Drawing.Point(flgdData.Location.X, framMove.Location.Y);
            // The grid fills the window below framMove's top. For a height of 600 it gets 488, and
            // windows 120 or shorter get a fixed 440.
            int height = Size.Height;
            if (height > 120)
            {
                flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, height - 112);
            }
            else
            {
                flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, 440);
            }

            StopMonitor();
            StopMoveTest();

            CtrlEdit(true);
            flgdData.SelectionMode = SelectionModeEnum.Default;
        }

        /// <summary>
        /// Entry into teaching runs fixed steps in order: collate positions, optionally write them,
        /// read the axis count, set the layout, check for running tasks, set Check mode, write jog
        /// acceleration, write move speed and acceleration, check home return, enable the axis
        /// controls, then start the monitor thread. Any failure unchecks teaching and checks input.
        /// Unchecking raises this handler again, and the else branch puts the controller back in
        /// Normal mode.
        /// </summary>
        private void rdoTeaching_CheckedChanged(object sender, EventArgs e)                         // ティーチングモードの時
        {
            bool bWithPG = false;
            if (rdoTeaching.Checked)
            {
                ArrayList arrParamBlock = new ArrayList();

                // CheckPos fills arrParamBlock with results. On a mismatch those results are shown
                // in FrmCollationRst, and the mode change is abandoned.
                if (m_pParent.CheckPos(m_nStartIdx, m_nPositionNum, m_arrPosInfo, Common.g_SystemInfo.nAxisNum, arrParamBlock) == false)
                {
                    // IF表にないポジションが設定されていた
                    FrmCollationRst frm0 = new FrmCollationRst();
                    frm0.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
                    frm0.ArrRslt = arrParamBlock;
                    frm0.CollationFlg = false;
                    frm0.ShowDialog();
                    frm0.Dispose();
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }
                
                // Positions are written only if the user presses OK. Cancel and a failed write
                // both abandon teaching.
                if (DataEdit || !ConnectCtrl)
                {
                    // ポジション情報の編集があるか、制御装置に接続していない場合のみ確認を行う
                    string strMess = "";
                    strMess = strMess + Common.GetResourceStr(81) + "\r\n\r\n";
                    strMess +=        Common.GetResourceStr(82);

                    if (MessageBox.Show(strMess, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        bool bWrite = m_pParent.WritePosToCtrl(this);
                        Cursor.Current = Cursors.Default;
                        if (bWrite == false)
                        {
                            // 書込み失敗
                            rdoTeaching.Checked = false;
                            rdoInput.Checked = true;
                            return;
                        }
                    }
                    else
                    {
                        rdoTeaching.Checked = false;
                        rdoInput.Checked = true;
                        return;
                    }
                }

                if (m_pParent.GetEnableAxisNum(out m_nEnableAxisNum) == false)
                {
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                // The controller may report more axes than the configured nAxisNum, so the smaller
                // value is kept.
                if (Common.g_SystemInfo.nAxisNum < m_nEnableAxisNum)
                {
                    m_nEnableAxisNum = Common.g_SystemInfo.nAxisNum;
                }

                frmTeaching.Location = new System.Drawing.Point(frmTeaching.Location.X, framMove.Location.Y);
                // The teaching panel takes framMove's spot, and the grid sits 15 pixels below it.
                // A 700-high window gives a 400-high grid; windows 310 or shorter get 250.
                flgdData.Location = new System.Drawing.Point(flgdData.Location.X, framMove.Location.Y + frmTeaching.Height + 15);
                int height = Size.Height;
                if (height > 310)
                {
                    flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, height - 300);
                }
                else
                {
                    flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, 250);
                }


                CtrlEdit(false);

                frmTeaching.Visible = true;
                framMove.Visible = false;

                btnPosRev.Visible = false;

                // Teaching is refused while the controller reports any running task. It is also
                // refused if the task count cannot be read. The layout changes above are then
                // undone by the input-mode handler.
                int nTask = 0;
                if (m_pParent.ReadExecTaskNum(out nTask))
                {
                    if (nTask != 0)
                    {
                        String strMess = "";
                        strMess = Common.GetResourceStr(451) + "\r\n\r\n";
                        strMess += Common.GetResourceStr(452);
                        MessageBox.Show(strMess, Application.ProductName);
                        rdoTeaching.Checked = false;
                        rdoInput.Checked = true;
                        return;
                    }
                }
                else
                {                    
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                flgdData.SelectionMode = SelectionModeEnum.Row;

                // Jog is disabled and the I/O mode is set to Check for only the usable axes.
                // Writing jog acceleration and then move speed and acceleration follows, and each
                // step must succeed.
                if (m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Check, m_nEnableAxisNum) == false)
                {
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                if (m_pParent.WriteJogAcc(Common.g_SystemInfo.nJogAcc) == false)
                {
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                if (m_pParent.WriteMoveVelAcc(Common.g_SystemInfo.nMoveVel, Common.g_SystemInfo.nMoveAcc) == false)
                {
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                bool bRtn = false;
                //チェック
                if (m_pParent.CheckOrgComp(m_nEnableAxisNum, out bRtn))
                {
                    if (bRtn == false)
                    {
                        string strMsg = "";
                        strMsg = strMsg + Common.GetResourceStr(338) + "\r\n\r\n";
                        strMsg += Common.GetResourceStr(339);
                        if (MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //原点復帰操作
                            if (m_pParent.MoveToHomeProc(m_nEnableAxisNum) == false)
                            {
                                rdoTeaching.Checked = false;
                                rdoInput.Checked = true;
                                return;
                            }
                        }
                        else
                        {
                            rdoTeaching.Checked = false;
                            rdoInput.Checked = true;
                            return;
                        }
                    }
                }
                else
                {                 
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                // The per-axis groups, move and read checkboxes and home images are found by name
                // with suffixes 1 to m_nEnableAxisNum. Each one is enabled and both checkboxes are
                // ticked. Axes above that count are left as they were.
                for (int i = 0; i < m_nEnableAxisNum; i++)
                {
                        var grp = Controls.Find("grpAxis" + (i + 1).ToString(), true);
                        var chk = Controls.Find("chkMoveAxis" + (i + 1).ToString(), true);
                        var read = Controls.Find("chkReadAxis" + (i + 1).ToString(), true);
                        var img = Controls.Find("imgHomeGreen" + (i + 1).ToString(), true);
                        grp[0].Enabled = true;
                        chk[0].Enabled = true;
                        read[0].Enabled = true;
                        img[0].Visible = true;
                        ((CheckBox)chk[0]).Checked = true;
                        ((CheckBox)read[0]).Checked = true;


                        Common.DeviceData tmpDevice = (Common.DeviceData)(Common.g_AxisDataList[i]);
                        // Direct teach is offered if at least one usable axis has nWithPG == 1.
                        if (tmpDevice.nWithPG == 1)
                        {
                            bWithPG = true;
                        }
                }

                if (bWithPG)
                {
                    chkDirectTeach.Visible = true;
                }
                else
                {
                    chkDirectTeach.Visible = false;
                }
                UpdateSpeedSetting();

                // Resetting before Start means a stop signal left set earlier cannot reach the new
                // monitor thread.
                m_evStop.Reset();
                m_MonitorThread = new Thread(MonitorProc);
                m_MonitorThread.Start();
            }
            else
            {
                // Runs when teaching is unchecked, including through every failure path above. The
                // controller returns to Normal mode for D_MAX_AXIS_NUM axes, but only over a
                // healthy link.
                if (Common.g_Comm.IsOpen && Common.g_Comm.ErrNo == 0)
                {
                    m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                }
            }            
        }

        /// <summary>
        /// Only acts when move test becomes checked; unchecking it does nothing here. The monitor
        /// is stopped first. Then the same collation, optional write and running-task checks as
        /// teaching are applied before the axis count is read. Each failure path unchecks
        /// rdoTeaching and checks rdoInput.
        /// </summary>
        private void rdoMoveTest_CheckedChanged(object sender, EventArgs e)
        {
            // 移動テスト

            if (rdoMoveTest.Checked)
            {
                StopMonitor();   // モニター停止

                ArrayList arrParamBlock = new ArrayList();

                // ポジション情報が制御装置データと一致しているかを確認する
                if (m_pParent.CheckPos(m_nStartIdx, m_nPositionNum, m_arrPosInfo, Common.g_SystemInfo.nAxisNum, arrParamBlock) == false)
                {
                    // IF表にないポジションが設定されていた
                    FrmCollationRst frm0 = new FrmCollationRst();
                    frm0.EnableAxisNum = Common.g_SystemInfo.nAxisNum;
                    frm0.ArrRslt = arrParamBlock;
                    frm0.CollationFlg = false;
                    frm0.ShowDialog();
                    frm0.Dispose();
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }
                
                if (DataEdit || !ConnectCtrl)
                {
                    // ポジションデータに編集があるか、制御装置が接続されていない時はデータ書込み確認を行う
                    string strMess = "";
                    strMess = strMess + Common.GetResourceStr(81) + "\r\n\r\n";
                    strMess +=          Common.GetResourceStr(82);

                    if (MessageBox.Show(strMess, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        bool bWrite = m_pParent.WritePosToCtrl(this);
                        Cursor.Current = Cursors.Default;
                        if (bWrite == false)
                        {
                            // 書込み失敗
                            rdoTeaching.Checked = false;
                            rdoInput.Checked = true;
                            return;
                        }
                    }
                    else
                    {
                        rdoTeaching.Checked = false;
                        rdoInput.Checked = true;
                        return;
                    }
                }

                int nTask = 0;
                if (m_pParent.ReadExecTaskNum(out nTask))
                {
                    if (nTask != 0)
                    {
                        String strMess = "";
                        strMess = Common.GetResourceStr(451) + "\r\n\r\n";
                        strMess += Common.GetResourceStr(452);
                        MessageBox.Show(strMess, Application.ProductName);
                        rdoTeaching.Checked = false;
                        rdoInput.Checked = true;
                        return;
                    }
                }
                else
                {                    
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                // 表示準備
                CtrlEdit(false);
                // RowRange selection lets a block of consecutive positions be selected in move
                // test. Teaching uses single-row selection.
                flgdData.SelectionMode = SelectionModeEnum.RowRange;

                // 使用軸数取得
                if (m_pParent.GetEnableAxisNum(out m_nEnableAxisNum) == false)
                {
                    rdoTeaching.Checked = false;
                    rdoInput.Checked = true;
                    return;
                }

                if (Common.g_SystemInfo.nAxisNum < m_nEnableAxisNum)
                {
                    m_nEnableAxisNum = Common.g_SystemInfo.nAxisNum;
                }

                // パネルを移動する
                flgdData.Location = new System.Drawing.Point(flgdData.Location.X, framMove.Location.Y + framMove.Height + 15);
                int height = Size.Height;
                if (height > 310)
                {
                    flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, height - 300);
                }
                else
                {
                    flgdData.Size = new System.Drawing.Size(flgdData.Size.Width, 250);
                }

                framMove.Visible = true;
                frmTeaching.Visible = false;

                btnPosRev.Visible = false;
            }
        }

        #endregion
    #region "ティーチング機能"

        private void btnTeachingHome_Click(object sender, EventArgs e)
        {
            // ティーチングタブの原点ボタンを押した
            MoveHomeProc();
        }

        private void btnTeachMove_Click(object sender, EventArgs e)
        {
            // ティーチングポジションに移動ボタンを押す
            PosNoMoveProc();
        }

        private void cmdJOG_Fwd1_MouseDown(object sender, MouseEventArgs e)
        {
            // Button numbers are one-based and axis indexes are zero-based, so the axis-1 buttons
            // jog index 0 and the axis-4 buttons jog index 3.
            MoveProc(Common.JogDir.Fwd, 0);
        }

        private void cmdJOG_Bck1_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Back, 0);
        }
        private void cmdJOG_Fwd2_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Fwd, 1);
        }

        private void cmdJOG_Bck2_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Back, 1);
        }
        private void cmdJOG_Fwd3_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Fwd, 2);
        }

        private void cmdJOG_Bck3_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Back, 2);
        }
        private void cmdJOG_Fwd4_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Fwd, 3);
        }

        private void cmdJOG_Bck4_MouseDown(object sender, MouseEventArgs e)
        {
            MoveProc(Common.JogDir.Back, 3);
        }

        /// <summary>
        /// Shared release handler for all jog buttons. Only in continuous jog mode (rdoJog) is a
        /// stop sent and waited for; the pulse-step modes only clear m_bJogging.
        /// </summary>
        private void cmdJOG_MouseUp(object sender, MouseEventArgs e)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
             
            bool bMove = false;
             
            if (rdoJog.Checked == true)
            {
                m_pParent.AxisStop();
                sw.Reset();
                sw.Start();
                
                // JOGの場合は停止する
                while(true)
                {
                    // Motion is polled every 10 ms for at most 1 second, so the UI thread blocks
                    // for up to about a second. If the axes are still moving when time runs out, a
                    // second AxisStop is sent.
                    if(sw.Elapsed.TotalMilliseconds > 1000)
                    {
                        m_pParent.AxisStop();
                        break;
                    }

                    // The wait ends as soon as IsAxisMove reports no motion. It also ends if the
                    // read fails, since a failed read cannot confirm that motion has stopped.
                    if (!m_pParent.IsAxisMove(m_nEnableAxisNum, out bMove) || !bMove)
                    {
                        // 軸停止確認
                        break;
                    }
                    Thread.Sleep(10);
                }
            }
            m_bJogging = false;
        }

        private void chkDirectTeach_CheckedChanged(object sender, EventArgs e)
        {            
            bool bChk = false;

            // Turning direct teach on only highlights the box and calls
            // ChangeDirectTeachStatus(false). Turning it off first puts all axes back in Normal
            // mode, then calls ChangeDirectTeachStatus(true).
            if (chkDirectTeach.Checked)
            {
                bChk = true;
                chkDirectTeach.BackColor = SystemColors.GradientInactiveCaption;
                ChangeDirectTeachStatus(false, m_nEnableAxisNum);
            }
            else
            {
                chkDirectTeach.BackColor = SystemColors.Control;
                m_pParent.ChangeMode(Common.JogMode.Disable, Common.IoMode.Normal, Common.D_MAX_AXIS_NUM);
                ChangeDirectTeachStatus(true, m_nEnableAxisNum);
                bChk = false;
            }

            // All D_MAX_AXIS_NUM entries of g_AxisDataList are read. Only axes with nWithPG == 1
            // get their servo checkbox ticked, and it is shown only while direct teach is on.
            // Other axes' checkboxes are left as they were.
            for (int i = 0; i < Common.D_MAX_AXIS_NUM; i++)
            {
                    var chk = Controls.Find("chkServoOn" + (i + 1).ToString(), true);
                    Common.DeviceData tmpDevice = (Common.DeviceData)(Common.g_AxisDataList[i]);
                    if (tmpDevice.nWithPG == 1)
                    {
                        ((CheckBox)chk[0]).Checked = true;
                        chk[0].Visible = bChk;
                    }
            }
        }

        private void chkServoOn_CheckedChanged(object sender, EventArgs e)
        {
            ChangeServo();
        }

        private void btnTeachSet_Click(object sender, EventArgs e)
        {
            // Values from the settings dialog are applied only when it returns OK.
            FrmJogSetting frm = new FrmJogSetting();
            
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //　保存する
                int nVel = 0;
                int nAcc = 0;

                // A failed parse leaves 0, so blank or non-numeric fields send 0 as speed or
                // acceleration.
                int.TryParse(frm.txtVel.Text, out nVel);
                int.TryParse(frm.txtAcc.Text, out nAcc);

                // The globals and the Z ready position change only if the controller accepts the
                // new speed and acceleration, so a failed write keeps the old settings.
                if (m_pParent.WriteMoveVelAcc(nVel, nAcc))
                {
                    Common.g_SystemInfo.nMoveVel = nVel;
                    Common.g_SystemInfo.nMoveAcc = nAcc;

                    // In millimetre display mode the typed ready position is converted to pulses
                    // using the Z-axis device data. Otherwise it is stored as a pulse count;
                    // unparsable text gives 0 in both cases.
                    if (Common.g_SystemInfo.nDispMmUnit == 1)
                    {
                        double d = 0;
                        double.TryParse(frm.txtReadyPos.Text, out d);
                        Common.g_SystemInfo.nZWaitPos = Common.GetMmToPulse(((Common.DeviceData)Common.g_AxisDataList[(int)Common.E_AXIS_NUM.eZ]), d);
                    }
                    else
                    {
                        long temp = 0;
                        long.TryParse(frm.txtReadyPos.Text, out temp);
                        Common.g_SystemInfo.nZWaitPos = temp;
                    }

                    UpdateSpeedSetting();
                }
            }
            // The dialog is disposed whether or not OK was pressed.
            frm.Dispose();
        }
    #endregion
    }
}
