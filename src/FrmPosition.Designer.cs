namespace XA_PA4
{
    partial class FrmPosition
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.frmOperation = new System.Windows.Forms.GroupBox();
            this.rdoMoveTest = new System.Windows.Forms.RadioButton();
            this.rdoTeaching = new System.Windows.Forms.RadioButton();
            this.rdoInput = new System.Windows.Forms.RadioButton();
            this.btnPosRev = new System.Windows.Forms.Button();
            this.framMove = new System.Windows.Forms.GroupBox();
            this.SSTab1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flgdProgram = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.optSelectMode_Step = new System.Windows.Forms.RadioButton();
            this.optSelectMode_Continue = new System.Windows.Forms.RadioButton();
            this.chkRepeat = new System.Windows.Forms.CheckBox();
            this.chkTimerUse = new System.Windows.Forms.CheckBox();
            this.frmTimer = new System.Windows.Forms.GroupBox();
            this.txtTimer = new System.Windows.Forms.TextBox();
            this.lblTimer = new System.Windows.Forms.Label();
            this.cmdMove = new System.Windows.Forms.Button();
            this.cmdTmpStop = new System.Windows.Forms.Button();
            this.cmdStop = new System.Windows.Forms.Button();
            this.cmdDataClear = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblRepMovStart = new System.Windows.Forms.Label();
            this.updownStartPosiNo = new System.Windows.Forms.HScrollBar();
            this.lblStartPosiNo = new System.Windows.Forms.Label();
            this.lblRepMovEnd = new System.Windows.Forms.Label();
            this.updownEndPosiNo = new System.Windows.Forms.HScrollBar();
            this.lblEndPosiNo = new System.Windows.Forms.Label();
            this.framMoveWay = new System.Windows.Forms.GroupBox();
            this.rdoMoveWay_Single = new System.Windows.Forms.RadioButton();
            this.rdoMoveWay_Continue = new System.Windows.Forms.RadioButton();
            this.chkRepeat2 = new System.Windows.Forms.CheckBox();
            this.chkTimerUse2 = new System.Windows.Forms.CheckBox();
            this.framTimer2 = new System.Windows.Forms.GroupBox();
            this.txtTimer2 = new System.Windows.Forms.TextBox();
            this.lblTimer2 = new System.Windows.Forms.Label();
            this.cmdSelectMove = new System.Windows.Forms.Button();
            this.cmdTempStop2 = new System.Windows.Forms.Button();
            this.cmdStop2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCompleteNo = new System.Windows.Forms.Label();
            this.cmdHome = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCurrentPos1 = new System.Windows.Forms.Label();
            this.lblCurrentPos2 = new System.Windows.Forms.Label();
            this.lblCurrentPos3 = new System.Windows.Forms.Label();
            this.lblCurrentPos4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblMoveTestVel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblMoveTestAcc = new System.Windows.Forms.Label();
            this.btnMoveTestSpeed = new System.Windows.Forms.Button();
            this.frmTeaching = new System.Windows.Forms.GroupBox();
            this.grpAxis1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.imgHomeGreen1 = new System.Windows.Forms.PictureBox();
            this.imgHomeWhite = new System.Windows.Forms.PictureBox();
            this.lblTeachingPos1 = new System.Windows.Forms.Label();
            this.cmdJOG_Bck1 = new System.Windows.Forms.Button();
            this.cmdJOG_Fwd1 = new System.Windows.Forms.Button();
            this.chkServoOn1 = new System.Windows.Forms.CheckBox();
            this.grpAxis2 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.imgHomeGreen2 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTeachingPos2 = new System.Windows.Forms.Label();
            this.cmdJOG_Bck2 = new System.Windows.Forms.Button();
            this.cmdJOG_Fwd2 = new System.Windows.Forms.Button();
            this.chkServoOn2 = new System.Windows.Forms.CheckBox();
            this.grpAxis3 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.imgHomeGreen3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblTeachingPos3 = new System.Windows.Forms.Label();
            this.cmdJOG_Bck3 = new System.Windows.Forms.Button();
            this.cmdJOG_Fwd3 = new System.Windows.Forms.Button();
            this.chkServoOn3 = new System.Windows.Forms.CheckBox();
            this.grpAxis4 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.imgHomeGreen4 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblTeachingPos4 = new System.Windows.Forms.Label();
            this.cmdJOG_Bck4 = new System.Windows.Forms.Button();
            this.cmdJOG_Fwd4 = new System.Windows.Forms.Button();
            this.chkServoOn4 = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.lblPosiNo = new System.Windows.Forms.Label();
            this.btnTeachingHome = new System.Windows.Forms.Button();
            this.chkDirectTeach = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rdoJog = new System.Windows.Forms.RadioButton();
            this.numVel = new System.Windows.Forms.NumericUpDown();
            this.lblPercent = new System.Windows.Forms.Label();
            this.rdoPulse1 = new System.Windows.Forms.RadioButton();
            this.rdoPulse10 = new System.Windows.Forms.RadioButton();
            this.rdoPulse100 = new System.Windows.Forms.RadioButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.chkMoveAxis1 = new System.Windows.Forms.CheckBox();
            this.chkMoveAxis2 = new System.Windows.Forms.CheckBox();
            this.chkMoveAxis3 = new System.Windows.Forms.CheckBox();
            this.chkMoveAxis4 = new System.Windows.Forms.CheckBox();
            this.chkZProtect = new System.Windows.Forms.CheckBox();
            this.btnTeachMove = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkReadAxis1 = new System.Windows.Forms.CheckBox();
            this.chkReadAxis2 = new System.Windows.Forms.CheckBox();
            this.chkReadAxis3 = new System.Windows.Forms.CheckBox();
            this.chkReadAxis4 = new System.Windows.Forms.CheckBox();
            this.btnReadPos = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.lblVel = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblAcc = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblReadyPos = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnTeachSet = new System.Windows.Forms.Button();
            this.flgdData = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctxPosEditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.timerTeaching = new System.Windows.Forms.Timer(this.components);
            this.frmOperation.SuspendLayout();
            this.framMove.SuspendLayout();
            this.SSTab1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdProgram)).BeginInit();
            this.frmTimer.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.framMoveWay.SuspendLayout();
            this.framTimer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.frmTeaching.SuspendLayout();
            this.grpAxis1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeWhite)).BeginInit();
            this.grpAxis2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.grpAxis3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.grpAxis4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flgdData)).BeginInit();
            this.ctxPosEditMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // frmOperation
            // 
            this.frmOperation.Controls.Add(this.rdoInput);
            this.frmOperation.Controls.Add(this.rdoTeaching);
            this.frmOperation.Controls.Add(this.rdoMoveTest);
            this.frmOperation.Location = new System.Drawing.Point(8, 4);
            this.frmOperation.Name = "frmOperation";
            this.frmOperation.Size = new System.Drawing.Size(330, 40);
            this.frmOperation.TabIndex = 0;
            this.frmOperation.TabStop = false;
            this.frmOperation.Tag = "4203";
            this.frmOperation.Text = "操作モード";
            // 
            // rdoInput
            // 
            this.rdoInput.Checked = true;
            this.rdoInput.Location = new System.Drawing.Point(12, 15);
            this.rdoInput.Name = "rdoInput";
            this.rdoInput.Size = new System.Drawing.Size(76, 20);
            this.rdoInput.TabIndex = 0;
            this.rdoInput.TabStop = true;
            this.rdoInput.Tag = "4200";
            this.rdoInput.Text = "入力";
            this.rdoInput.UseVisualStyleBackColor = true;
            this.rdoInput.CheckedChanged += new System.EventHandler(this.rdoInput_CheckedChanged);
            // 
            // rdoTeaching
            // 
            this.rdoTeaching.Location = new System.Drawing.Point(92, 15);
            this.rdoTeaching.Name = "rdoTeaching";
            this.rdoTeaching.Size = new System.Drawing.Size(112, 20);
            this.rdoTeaching.TabIndex = 1;
            this.rdoTeaching.Tag = "4201";
            this.rdoTeaching.Text = "ティーチング";
            this.rdoTeaching.UseVisualStyleBackColor = true;
            this.rdoTeaching.CheckedChanged += new System.EventHandler(this.rdoTeaching_CheckedChanged);
            // 
            // rdoMoveTest
            // 
            this.rdoMoveTest.Location = new System.Drawing.Point(208, 15);
            this.rdoMoveTest.Name = "rdoMoveTest";
            this.rdoMoveTest.Size = new System.Drawing.Size(112, 20);
            this.rdoMoveTest.TabIndex = 2;
            this.rdoMoveTest.Tag = "4202";
            this.rdoMoveTest.Text = "移動テスト";
            this.rdoMoveTest.UseVisualStyleBackColor = true;
            this.rdoMoveTest.CheckedChanged += new System.EventHandler(this.rdoMoveTest_CheckedChanged);
            // 
            // btnPosRev
            // 
            this.btnPosRev.Location = new System.Drawing.Point(350, 13);
            this.btnPosRev.Name = "btnPosRev";
            this.btnPosRev.Size = new System.Drawing.Size(100, 28);
            this.btnPosRev.TabIndex = 1;
            this.btnPosRev.Tag = "4204";
            this.btnPosRev.Text = "位置補正";
            this.btnPosRev.UseVisualStyleBackColor = true;
            this.btnPosRev.Click += new System.EventHandler(this.btnPosRev_Click);
            // 
            // framMove
            // 
            this.framMove.Controls.Add(this.SSTab1);
            this.framMove.Controls.Add(this.label3);
            this.framMove.Controls.Add(this.lblCompleteNo);
            this.framMove.Controls.Add(this.cmdHome);
            this.framMove.Controls.Add(this.groupBox2);
            this.framMove.Controls.Add(this.label13);
            this.framMove.Controls.Add(this.lblMoveTestVel);
            this.framMove.Controls.Add(this.label14);
            this.framMove.Controls.Add(this.lblMoveTestAcc);
            this.framMove.Controls.Add(this.btnMoveTestSpeed);
            this.framMove.Location = new System.Drawing.Point(8, 48);
            this.framMove.Name = "framMove";
            this.framMove.Size = new System.Drawing.Size(834, 180);
            this.framMove.TabIndex = 2;
            this.framMove.TabStop = false;
            this.framMove.Tag = "4202";
            this.framMove.Text = "移動テスト";
            this.framMove.Visible = false;
            // 
            // SSTab1
            // 
            this.SSTab1.Controls.Add(this.tabPage1);
            this.SSTab1.Controls.Add(this.tabPage2);
            this.SSTab1.Location = new System.Drawing.Point(6, 14);
            this.SSTab1.Name = "SSTab1";
            this.SSTab1.SelectedIndex = 0;
            this.SSTab1.Size = new System.Drawing.Size(560, 160);
            this.SSTab1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flgdProgram);
            this.tabPage1.Controls.Add(this.optSelectMode_Step);
            this.tabPage1.Controls.Add(this.optSelectMode_Continue);
            this.tabPage1.Controls.Add(this.chkRepeat);
            this.tabPage1.Controls.Add(this.chkTimerUse);
            this.tabPage1.Controls.Add(this.frmTimer);
            this.tabPage1.Controls.Add(this.cmdMove);
            this.tabPage1.Controls.Add(this.cmdTmpStop);
            this.tabPage1.Controls.Add(this.cmdStop);
            this.tabPage1.Controls.Add(this.cmdDataClear);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(552, 134);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "4205";
            this.tabPage1.Text = "指定移動";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // flgdProgram
            // 
            this.flgdProgram.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flgdProgram.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flgdProgram.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdProgram.ColumnInfo = "21,1,0,0,0,25,Columns:0{Width:40;}\t1{Caption:\"1\";}\t2{Caption:\"2\";}\t3{Caption:\"3\";}\t4{Caption:\"4\";}\t5{Caption:\"5\";}\t6{Caption:\"6\";}\t7{Caption:\"7\";}\t" +
    "8{Caption:\"8\";}\t9{Caption:\"9\";}\t10{Caption:\"10\";}\t11{Caption:\"11\";}\t12{Caption:\"12\";}\t13{Caption:\"13\";}\t14{Caption:\"14\";}\t" +
    "15{Caption:\"15\";}\t16{Caption:\"16\";}\t17{Caption:\"17\";}\t18{Caption:\"18\";}\t19{Caption:\"19\";}\t20{Caption:\"20\";}\t";
            this.flgdProgram.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flgdProgram.Location = new System.Drawing.Point(4, 4);
            this.flgdProgram.Name = "flgdProgram";
            this.flgdProgram.Rows.Count = 2;
            this.flgdProgram.Rows.DefaultSize = 23;
            this.flgdProgram.Size = new System.Drawing.Size(540, 46);
            this.flgdProgram.TabIndex = 0;
            this.flgdProgram.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flgdProgram_KeyDown);
            this.flgdProgram.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.flgdProgram_KeyPressEdit);
            this.flgdProgram.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flgdProgram_ValidateEdit);
            // 
            // optSelectMode_Step
            // 
            this.optSelectMode_Step.Location = new System.Drawing.Point(8, 60);
            this.optSelectMode_Step.Name = "optSelectMode_Step";
            this.optSelectMode_Step.Size = new System.Drawing.Size(110, 20);
            this.optSelectMode_Step.TabIndex = 1;
            this.optSelectMode_Step.Tag = "4206";
            this.optSelectMode_Step.Text = "ステップ";
            this.optSelectMode_Step.UseVisualStyleBackColor = true;
            // 
            // optSelectMode_Continue
            // 
            this.optSelectMode_Continue.Checked = true;
            this.optSelectMode_Continue.Location = new System.Drawing.Point(8, 83);
            this.optSelectMode_Continue.Name = "optSelectMode_Continue";
            this.optSelectMode_Continue.Size = new System.Drawing.Size(110, 20);
            this.optSelectMode_Continue.TabIndex = 2;
            this.optSelectMode_Continue.TabStop = true;
            this.optSelectMode_Continue.Tag = "4207";
            this.optSelectMode_Continue.Text = "連続";
            this.optSelectMode_Continue.UseVisualStyleBackColor = true;
            // 
            // chkRepeat
            // 
            this.chkRepeat.Location = new System.Drawing.Point(8, 106);
            this.chkRepeat.Name = "chkRepeat";
            this.chkRepeat.Size = new System.Drawing.Size(110, 20);
            this.chkRepeat.TabIndex = 3;
            this.chkRepeat.Tag = "4208";
            this.chkRepeat.Text = "繰り返し";
            this.chkRepeat.UseVisualStyleBackColor = true;
            // 
            // chkTimerUse
            // 
            this.chkTimerUse.Location = new System.Drawing.Point(126, 58);
            this.chkTimerUse.Name = "chkTimerUse";
            this.chkTimerUse.Size = new System.Drawing.Size(120, 20);
            this.chkTimerUse.TabIndex = 4;
            this.chkTimerUse.Tag = "4209";
            this.chkTimerUse.Text = "待ち時間";
            this.chkTimerUse.UseVisualStyleBackColor = true;
            this.chkTimerUse.CheckedChanged += new System.EventHandler(this.chkTimerUse_CheckedChanged);
            // 
            // frmTimer
            // 
            this.frmTimer.Controls.Add(this.txtTimer);
            this.frmTimer.Controls.Add(this.lblTimer);
            this.frmTimer.Enabled = false;
            this.frmTimer.Location = new System.Drawing.Point(126, 78);
            this.frmTimer.Name = "frmTimer";
            this.frmTimer.Size = new System.Drawing.Size(120, 48);
            this.frmTimer.TabIndex = 5;
            this.frmTimer.TabStop = false;
            // 
            // txtTimer
            // 
            this.txtTimer.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtTimer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTimer.Location = new System.Drawing.Point(8, 18);
            this.txtTimer.MaxLength = 4;
            this.txtTimer.Name = "txtTimer";
            this.txtTimer.Size = new System.Drawing.Size(48, 19);
            this.txtTimer.TabIndex = 0;
            this.txtTimer.Text = "10";
            this.txtTimer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTimer
            // 
            this.lblTimer.Location = new System.Drawing.Point(60, 21);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(56, 14);
            this.lblTimer.TabIndex = 1;
            this.lblTimer.Tag = "4210";
            this.lblTimer.Text = "×0.1秒";
            // 
            // cmdMove
            // 
            this.cmdMove.Location = new System.Drawing.Point(256, 60);
            this.cmdMove.Name = "cmdMove";
            this.cmdMove.Size = new System.Drawing.Size(94, 30);
            this.cmdMove.TabIndex = 6;
            this.cmdMove.Tag = "4211";
            this.cmdMove.Text = "移動開始";
            this.cmdMove.UseVisualStyleBackColor = true;
            this.cmdMove.Click += new System.EventHandler(this.cmdMove_Click);
            // 
            // cmdTmpStop
            // 
            this.cmdTmpStop.Location = new System.Drawing.Point(354, 60);
            this.cmdTmpStop.Name = "cmdTmpStop";
            this.cmdTmpStop.Size = new System.Drawing.Size(94, 30);
            this.cmdTmpStop.TabIndex = 7;
            this.cmdTmpStop.Tag = "4212";
            this.cmdTmpStop.Text = "一時停止";
            this.cmdTmpStop.UseVisualStyleBackColor = true;
            this.cmdTmpStop.Click += new System.EventHandler(this.cmdTmpStop_Click);
            // 
            // cmdStop
            // 
            this.cmdStop.Location = new System.Drawing.Point(452, 60);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new System.Drawing.Size(94, 30);
            this.cmdStop.TabIndex = 8;
            this.cmdStop.Tag = "515";
            this.cmdStop.Text = "停止";
            this.cmdStop.UseVisualStyleBackColor = true;
            this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
            // 
            // cmdDataClear
            // 
            this.cmdDataClear.Location = new System.Drawing.Point(452, 98);
            this.cmdDataClear.Name = "cmdDataClear";
            this.cmdDataClear.Size = new System.Drawing.Size(94, 28);
            this.cmdDataClear.TabIndex = 9;
            this.cmdDataClear.Tag = "4213";
            this.cmdDataClear.Text = "クリア";
            this.cmdDataClear.UseVisualStyleBackColor = true;
            this.cmdDataClear.Click += new System.EventHandler(this.cmdDataClear_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblRepMovStart);
            this.tabPage2.Controls.Add(this.updownStartPosiNo);
            this.tabPage2.Controls.Add(this.lblStartPosiNo);
            this.tabPage2.Controls.Add(this.lblRepMovEnd);
            this.tabPage2.Controls.Add(this.updownEndPosiNo);
            this.tabPage2.Controls.Add(this.lblEndPosiNo);
            this.tabPage2.Controls.Add(this.framMoveWay);
            this.tabPage2.Controls.Add(this.chkRepeat2);
            this.tabPage2.Controls.Add(this.chkTimerUse2);
            this.tabPage2.Controls.Add(this.framTimer2);
            this.tabPage2.Controls.Add(this.cmdSelectMove);
            this.tabPage2.Controls.Add(this.cmdTempStop2);
            this.tabPage2.Controls.Add(this.cmdStop2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(552, 134);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "4214";
            this.tabPage2.Text = "選択移動";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblRepMovStart
            // 
            this.lblRepMovStart.Location = new System.Drawing.Point(8, 10);
            this.lblRepMovStart.Name = "lblRepMovStart";
            this.lblRepMovStart.Size = new System.Drawing.Size(66, 14);
            this.lblRepMovStart.TabIndex = 0;
            this.lblRepMovStart.Tag = "4215";
            this.lblRepMovStart.Text = "開始No.";
            // 
            // updownStartPosiNo
            // 
            this.updownStartPosiNo.LargeChange = 1;
            this.updownStartPosiNo.Location = new System.Drawing.Point(76, 8);
            this.updownStartPosiNo.Maximum = Common.D_POS_MAX;
            this.updownStartPosiNo.Minimum = 1;
            this.updownStartPosiNo.Name = "updownStartPosiNo";
            this.updownStartPosiNo.Size = new System.Drawing.Size(170, 18);
            this.updownStartPosiNo.TabIndex = 1;
            this.updownStartPosiNo.Value = 1;
            this.updownStartPosiNo.ValueChanged += new System.EventHandler(this.updownStartPosiNo_ValueChanged);
            // 
            // lblStartPosiNo
            // 
            this.lblStartPosiNo.BackColor = System.Drawing.Color.White;
            this.lblStartPosiNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStartPosiNo.Location = new System.Drawing.Point(250, 7);
            this.lblStartPosiNo.Name = "lblStartPosiNo";
            this.lblStartPosiNo.Size = new System.Drawing.Size(40, 20);
            this.lblStartPosiNo.TabIndex = 2;
            this.lblStartPosiNo.Text = "1";
            this.lblStartPosiNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRepMovEnd
            // 
            this.lblRepMovEnd.Location = new System.Drawing.Point(8, 35);
            this.lblRepMovEnd.Name = "lblRepMovEnd";
            this.lblRepMovEnd.Size = new System.Drawing.Size(66, 14);
            this.lblRepMovEnd.TabIndex = 3;
            this.lblRepMovEnd.Tag = "4216";
            this.lblRepMovEnd.Text = "終了No.";
            // 
            // updownEndPosiNo
            // 
            this.updownEndPosiNo.LargeChange = 1;
            this.updownEndPosiNo.Location = new System.Drawing.Point(76, 33);
            this.updownEndPosiNo.Maximum = Common.D_POS_MAX;
            this.updownEndPosiNo.Minimum = 1;
            this.updownEndPosiNo.Name = "updownEndPosiNo";
            this.updownEndPosiNo.Size = new System.Drawing.Size(170, 18);
            this.updownEndPosiNo.TabIndex = 4;
            this.updownEndPosiNo.Value = 1;
            this.updownEndPosiNo.ValueChanged += new System.EventHandler(this.updownEndPosiNo_ValueChanged);
            // 
            // lblEndPosiNo
            // 
            this.lblEndPosiNo.BackColor = System.Drawing.Color.White;
            this.lblEndPosiNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEndPosiNo.Location = new System.Drawing.Point(250, 32);
            this.lblEndPosiNo.Name = "lblEndPosiNo";
            this.lblEndPosiNo.Size = new System.Drawing.Size(40, 20);
            this.lblEndPosiNo.TabIndex = 5;
            this.lblEndPosiNo.Text = "1";
            this.lblEndPosiNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // framMoveWay
            // 
            this.framMoveWay.Controls.Add(this.rdoMoveWay_Single);
            this.framMoveWay.Controls.Add(this.rdoMoveWay_Continue);
            this.framMoveWay.Location = new System.Drawing.Point(304, 2);
            this.framMoveWay.Name = "framMoveWay";
            this.framMoveWay.Size = new System.Drawing.Size(242, 52);
            this.framMoveWay.TabIndex = 6;
            this.framMoveWay.TabStop = false;
            this.framMoveWay.Tag = "4217";
            this.framMoveWay.Text = "移動方法";
            // 
            // rdoMoveWay_Single
            // 
            this.rdoMoveWay_Single.Location = new System.Drawing.Point(10, 20);
            this.rdoMoveWay_Single.Name = "rdoMoveWay_Single";
            this.rdoMoveWay_Single.Size = new System.Drawing.Size(106, 20);
            this.rdoMoveWay_Single.TabIndex = 0;
            this.rdoMoveWay_Single.Tag = "4218";
            this.rdoMoveWay_Single.Text = "単一";
            this.rdoMoveWay_Single.UseVisualStyleBackColor = true;
            this.rdoMoveWay_Single.CheckedChanged += new System.EventHandler(this.rdoMoveWay_Single_CheckedChanged);
            // 
            // rdoMoveWay_Continue
            // 
            this.rdoMoveWay_Continue.Checked = true;
            this.rdoMoveWay_Continue.Location = new System.Drawing.Point(124, 20);
            this.rdoMoveWay_Continue.Name = "rdoMoveWay_Continue";
            this.rdoMoveWay_Continue.Size = new System.Drawing.Size(106, 20);
            this.rdoMoveWay_Continue.TabIndex = 1;
            this.rdoMoveWay_Continue.TabStop = true;
            this.rdoMoveWay_Continue.Tag = "4207";
            this.rdoMoveWay_Continue.Text = "連続";
            this.rdoMoveWay_Continue.UseVisualStyleBackColor = true;
            // 
            // chkRepeat2
            // 
            this.chkRepeat2.Location = new System.Drawing.Point(8, 62);
            this.chkRepeat2.Name = "chkRepeat2";
            this.chkRepeat2.Size = new System.Drawing.Size(110, 20);
            this.chkRepeat2.TabIndex = 7;
            this.chkRepeat2.Tag = "4208";
            this.chkRepeat2.Text = "繰り返し";
            this.chkRepeat2.UseVisualStyleBackColor = true;
            // 
            // chkTimerUse2
            // 
            this.chkTimerUse2.Location = new System.Drawing.Point(126, 58);
            this.chkTimerUse2.Name = "chkTimerUse2";
            this.chkTimerUse2.Size = new System.Drawing.Size(120, 20);
            this.chkTimerUse2.TabIndex = 8;
            this.chkTimerUse2.Tag = "4209";
            this.chkTimerUse2.Text = "待ち時間";
            this.chkTimerUse2.UseVisualStyleBackColor = true;
            this.chkTimerUse2.CheckedChanged += new System.EventHandler(this.chkTimerUse2_CheckedChanged);
            // 
            // framTimer2
            // 
            this.framTimer2.Controls.Add(this.txtTimer2);
            this.framTimer2.Controls.Add(this.lblTimer2);
            this.framTimer2.Enabled = false;
            this.framTimer2.Location = new System.Drawing.Point(126, 78);
            this.framTimer2.Name = "framTimer2";
            this.framTimer2.Size = new System.Drawing.Size(120, 48);
            this.framTimer2.TabIndex = 9;
            this.framTimer2.TabStop = false;
            // 
            // txtTimer2
            // 
            this.txtTimer2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtTimer2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTimer2.Location = new System.Drawing.Point(8, 18);
            this.txtTimer2.MaxLength = 4;
            this.txtTimer2.Name = "txtTimer2";
            this.txtTimer2.Size = new System.Drawing.Size(48, 19);
            this.txtTimer2.TabIndex = 0;
            this.txtTimer2.Text = "10";
            this.txtTimer2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTimer2
            // 
            this.lblTimer2.Location = new System.Drawing.Point(60, 21);
            this.lblTimer2.Name = "lblTimer2";
            this.lblTimer2.Size = new System.Drawing.Size(56, 14);
            this.lblTimer2.TabIndex = 1;
            this.lblTimer2.Tag = "4210";
            this.lblTimer2.Text = "×0.1秒";
            // 
            // cmdSelectMove
            // 
            this.cmdSelectMove.Location = new System.Drawing.Point(256, 60);
            this.cmdSelectMove.Name = "cmdSelectMove";
            this.cmdSelectMove.Size = new System.Drawing.Size(94, 30);
            this.cmdSelectMove.TabIndex = 10;
            this.cmdSelectMove.Tag = "4211";
            this.cmdSelectMove.Text = "移動開始";
            this.cmdSelectMove.UseVisualStyleBackColor = true;
            this.cmdSelectMove.Click += new System.EventHandler(this.cmdSelectMove_Click);
            // 
            // cmdTempStop2
            // 
            this.cmdTempStop2.Location = new System.Drawing.Point(354, 60);
            this.cmdTempStop2.Name = "cmdTempStop2";
            this.cmdTempStop2.Size = new System.Drawing.Size(94, 30);
            this.cmdTempStop2.TabIndex = 11;
            this.cmdTempStop2.Tag = "4212";
            this.cmdTempStop2.Text = "一時停止";
            this.cmdTempStop2.UseVisualStyleBackColor = true;
            this.cmdTempStop2.Click += new System.EventHandler(this.cmdTempStop2_Click);
            // 
            // cmdStop2
            // 
            this.cmdStop2.Location = new System.Drawing.Point(452, 60);
            this.cmdStop2.Name = "cmdStop2";
            this.cmdStop2.Size = new System.Drawing.Size(94, 30);
            this.cmdStop2.TabIndex = 12;
            this.cmdStop2.Tag = "515";
            this.cmdStop2.Text = "停止";
            this.cmdStop2.UseVisualStyleBackColor = true;
            this.cmdStop2.Click += new System.EventHandler(this.cmdStop2_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(574, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 14);
            this.label3.TabIndex = 1;
            this.label3.Tag = "4219";
            this.label3.Text = "完了ポジション";
            // 
            // lblCompleteNo
            // 
            this.lblCompleteNo.BackColor = System.Drawing.Color.White;
            this.lblCompleteNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompleteNo.Location = new System.Drawing.Point(672, 18);
            this.lblCompleteNo.Name = "lblCompleteNo";
            this.lblCompleteNo.Size = new System.Drawing.Size(50, 20);
            this.lblCompleteNo.TabIndex = 2;
            this.lblCompleteNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdHome
            // 
            this.cmdHome.Location = new System.Drawing.Point(730, 14);
            this.cmdHome.Name = "cmdHome";
            this.cmdHome.Size = new System.Drawing.Size(96, 28);
            this.cmdHome.TabIndex = 3;
            this.cmdHome.Tag = "4220";
            this.cmdHome.Text = "原点復帰";
            this.cmdHome.UseVisualStyleBackColor = true;
            this.cmdHome.Click += new System.EventHandler(this.cmdHome_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lblCurrentPos1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lblCurrentPos2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lblCurrentPos3);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.lblCurrentPos4);
            this.groupBox2.Location = new System.Drawing.Point(574, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(130, 130);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "2212";
            this.groupBox2.Text = "現在値";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 14);
            this.label9.TabIndex = 0;
            this.label9.Tag = "4221";
            this.label9.Text = "軸";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(50, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 14);
            this.label10.TabIndex = 1;
            this.label10.Tag = "4222";
            this.label10.Text = "位置";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 14);
            this.label1.TabIndex = 2;
            this.label1.Tag = "220";
            this.label1.Text = "1軸";
            // 
            // lblCurrentPos1
            // 
            this.lblCurrentPos1.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos1.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos1.Location = new System.Drawing.Point(50, 34);
            this.lblCurrentPos1.Name = "lblCurrentPos1";
            this.lblCurrentPos1.Size = new System.Drawing.Size(74, 20);
            this.lblCurrentPos1.TabIndex = 3;
            this.lblCurrentPos1.Text = "0";
            this.lblCurrentPos1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 14);
            this.label4.TabIndex = 4;
            this.label4.Tag = "221";
            this.label4.Text = "2軸";
            // 
            // lblCurrentPos2
            // 
            this.lblCurrentPos2.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos2.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos2.Location = new System.Drawing.Point(50, 58);
            this.lblCurrentPos2.Name = "lblCurrentPos2";
            this.lblCurrentPos2.Size = new System.Drawing.Size(74, 20);
            this.lblCurrentPos2.TabIndex = 5;
            this.lblCurrentPos2.Text = "0";
            this.lblCurrentPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 14);
            this.label6.TabIndex = 6;
            this.label6.Tag = "222";
            this.label6.Text = "3軸";
            // 
            // lblCurrentPos3
            // 
            this.lblCurrentPos3.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos3.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos3.Location = new System.Drawing.Point(50, 82);
            this.lblCurrentPos3.Name = "lblCurrentPos3";
            this.lblCurrentPos3.Size = new System.Drawing.Size(74, 20);
            this.lblCurrentPos3.TabIndex = 7;
            this.lblCurrentPos3.Text = "0";
            this.lblCurrentPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 14);
            this.label8.TabIndex = 8;
            this.label8.Tag = "223";
            this.label8.Text = "4軸";
            // 
            // lblCurrentPos4
            // 
            this.lblCurrentPos4.BackColor = System.Drawing.Color.White;
            this.lblCurrentPos4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentPos4.ForeColor = System.Drawing.Color.Blue;
            this.lblCurrentPos4.Location = new System.Drawing.Point(50, 106);
            this.lblCurrentPos4.Name = "lblCurrentPos4";
            this.lblCurrentPos4.Size = new System.Drawing.Size(74, 20);
            this.lblCurrentPos4.TabIndex = 9;
            this.lblCurrentPos4.Text = "0";
            this.lblCurrentPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(712, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 14);
            this.label13.TabIndex = 5;
            this.label13.Tag = "4223";
            this.label13.Text = "速度";
            // 
            // lblMoveTestVel
            // 
            this.lblMoveTestVel.BackColor = System.Drawing.Color.White;
            this.lblMoveTestVel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMoveTestVel.Location = new System.Drawing.Point(764, 52);
            this.lblMoveTestVel.Name = "lblMoveTestVel";
            this.lblMoveTestVel.Size = new System.Drawing.Size(62, 20);
            this.lblMoveTestVel.TabIndex = 6;
            this.lblMoveTestVel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(712, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 14);
            this.label14.TabIndex = 7;
            this.label14.Tag = "4224";
            this.label14.Text = "加速度";
            // 
            // lblMoveTestAcc
            // 
            this.lblMoveTestAcc.BackColor = System.Drawing.Color.White;
            this.lblMoveTestAcc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMoveTestAcc.Location = new System.Drawing.Point(764, 78);
            this.lblMoveTestAcc.Name = "lblMoveTestAcc";
            this.lblMoveTestAcc.Size = new System.Drawing.Size(62, 20);
            this.lblMoveTestAcc.TabIndex = 8;
            this.lblMoveTestAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnMoveTestSpeed
            // 
            this.btnMoveTestSpeed.Location = new System.Drawing.Point(712, 108);
            this.btnMoveTestSpeed.Name = "btnMoveTestSpeed";
            this.btnMoveTestSpeed.Size = new System.Drawing.Size(114, 28);
            this.btnMoveTestSpeed.TabIndex = 9;
            this.btnMoveTestSpeed.Tag = "4225";
            this.btnMoveTestSpeed.Text = "速度設定";
            this.btnMoveTestSpeed.UseVisualStyleBackColor = true;
            this.btnMoveTestSpeed.Click += new System.EventHandler(this.btnMoveTestSpeed_Click);
            // 
            // frmTeaching
            // 
            this.frmTeaching.Controls.Add(this.grpAxis1);
            this.frmTeaching.Controls.Add(this.grpAxis2);
            this.frmTeaching.Controls.Add(this.grpAxis3);
            this.frmTeaching.Controls.Add(this.grpAxis4);
            this.frmTeaching.Controls.Add(this.label23);
            this.frmTeaching.Controls.Add(this.lblPosiNo);
            this.frmTeaching.Controls.Add(this.btnTeachingHome);
            this.frmTeaching.Controls.Add(this.chkDirectTeach);
            this.frmTeaching.Controls.Add(this.groupBox8);
            this.frmTeaching.Controls.Add(this.groupBox10);
            this.frmTeaching.Controls.Add(this.groupBox9);
            this.frmTeaching.Controls.Add(this.groupBox11);
            this.frmTeaching.Location = new System.Drawing.Point(8, 48);
            this.frmTeaching.Name = "frmTeaching";
            this.frmTeaching.Size = new System.Drawing.Size(834, 180);
            this.frmTeaching.TabIndex = 3;
            this.frmTeaching.TabStop = false;
            this.frmTeaching.Tag = "4201";
            this.frmTeaching.Text = "ティーチング";
            this.frmTeaching.Visible = false;
            // 
            // grpAxis1
            // 
            this.grpAxis1.Controls.Add(this.label15);
            this.grpAxis1.Controls.Add(this.imgHomeGreen1);
            this.grpAxis1.Controls.Add(this.imgHomeWhite);
            this.grpAxis1.Controls.Add(this.lblTeachingPos1);
            this.grpAxis1.Controls.Add(this.cmdJOG_Bck1);
            this.grpAxis1.Controls.Add(this.cmdJOG_Fwd1);
            this.grpAxis1.Controls.Add(this.chkServoOn1);
            this.grpAxis1.Enabled = false;
            this.grpAxis1.Location = new System.Drawing.Point(8, 14);
            this.grpAxis1.Name = "grpAxis1";
            this.grpAxis1.Size = new System.Drawing.Size(100, 114);
            this.grpAxis1.TabIndex = 0;
            this.grpAxis1.TabStop = false;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(6, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 14);
            this.label15.TabIndex = 0;
            this.label15.Tag = "220";
            this.label15.Text = "1軸";
            // 
            // imgHomeGreen1
            // 
            this.imgHomeGreen1.BackColor = System.Drawing.Color.Lime;
            this.imgHomeGreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgHomeGreen1.Location = new System.Drawing.Point(78, 12);
            this.imgHomeGreen1.Name = "imgHomeGreen1";
            this.imgHomeGreen1.Size = new System.Drawing.Size(16, 16);
            this.imgHomeGreen1.TabIndex = 1;
            this.imgHomeGreen1.TabStop = false;
            this.imgHomeGreen1.Visible = false;
            // 
            // imgHomeWhite
            // 
            this.imgHomeWhite.BackColor = System.Drawing.Color.White;
            this.imgHomeWhite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgHomeWhite.Location = new System.Drawing.Point(78, 12);
            this.imgHomeWhite.Name = "imgHomeWhite";
            this.imgHomeWhite.Size = new System.Drawing.Size(16, 16);
            this.imgHomeWhite.TabIndex = 2;
            this.imgHomeWhite.TabStop = false;
            // 
            // lblTeachingPos1
            // 
            this.lblTeachingPos1.BackColor = System.Drawing.Color.White;
            this.lblTeachingPos1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTeachingPos1.ForeColor = System.Drawing.Color.Blue;
            this.lblTeachingPos1.Location = new System.Drawing.Point(6, 32);
            this.lblTeachingPos1.Name = "lblTeachingPos1";
            this.lblTeachingPos1.Size = new System.Drawing.Size(88, 20);
            this.lblTeachingPos1.TabIndex = 3;
            this.lblTeachingPos1.Text = "0";
            this.lblTeachingPos1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdJOG_Bck1
            // 
            this.cmdJOG_Bck1.Location = new System.Drawing.Point(6, 56);
            this.cmdJOG_Bck1.Name = "cmdJOG_Bck1";
            this.cmdJOG_Bck1.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Bck1.TabIndex = 4;
            this.cmdJOG_Bck1.Text = "－";
            this.cmdJOG_Bck1.UseVisualStyleBackColor = true;
            this.cmdJOG_Bck1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Bck1_MouseDown);
            this.cmdJOG_Bck1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // cmdJOG_Fwd1
            // 
            this.cmdJOG_Fwd1.Location = new System.Drawing.Point(51, 56);
            this.cmdJOG_Fwd1.Name = "cmdJOG_Fwd1";
            this.cmdJOG_Fwd1.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Fwd1.TabIndex = 5;
            this.cmdJOG_Fwd1.Text = "＋";
            this.cmdJOG_Fwd1.UseVisualStyleBackColor = true;
            this.cmdJOG_Fwd1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Fwd1_MouseDown);
            this.cmdJOG_Fwd1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // chkServoOn1
            // 
            this.chkServoOn1.Checked = true;
            this.chkServoOn1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServoOn1.Location = new System.Drawing.Point(6, 88);
            this.chkServoOn1.Name = "chkServoOn1";
            this.chkServoOn1.Size = new System.Drawing.Size(88, 20);
            this.chkServoOn1.TabIndex = 6;
            this.chkServoOn1.Tag = "4226";
            this.chkServoOn1.Text = "サーボON";
            this.chkServoOn1.UseVisualStyleBackColor = true;
            this.chkServoOn1.Visible = false;
            this.chkServoOn1.CheckedChanged += new System.EventHandler(this.chkServoOn_CheckedChanged);
            // 
            // grpAxis2
            // 
            this.grpAxis2.Controls.Add(this.label17);
            this.grpAxis2.Controls.Add(this.imgHomeGreen2);
            this.grpAxis2.Controls.Add(this.pictureBox2);
            this.grpAxis2.Controls.Add(this.lblTeachingPos2);
            this.grpAxis2.Controls.Add(this.cmdJOG_Bck2);
            this.grpAxis2.Controls.Add(this.cmdJOG_Fwd2);
            this.grpAxis2.Controls.Add(this.chkServoOn2);
            this.grpAxis2.Enabled = false;
            this.grpAxis2.Location = new System.Drawing.Point(112, 14);
            this.grpAxis2.Name = "grpAxis2";
            this.grpAxis2.Size = new System.Drawing.Size(100, 114);
            this.grpAxis2.TabIndex = 1;
            this.grpAxis2.TabStop = false;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 14);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 14);
            this.label17.TabIndex = 0;
            this.label17.Tag = "221";
            this.label17.Text = "2軸";
            // 
            // imgHomeGreen2
            // 
            this.imgHomeGreen2.BackColor = System.Drawing.Color.Lime;
            this.imgHomeGreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgHomeGreen2.Location = new System.Drawing.Point(78, 12);
            this.imgHomeGreen2.Name = "imgHomeGreen2";
            this.imgHomeGreen2.Size = new System.Drawing.Size(16, 16);
            this.imgHomeGreen2.TabIndex = 1;
            this.imgHomeGreen2.TabStop = false;
            this.imgHomeGreen2.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Location = new System.Drawing.Point(78, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // lblTeachingPos2
            // 
            this.lblTeachingPos2.BackColor = System.Drawing.Color.White;
            this.lblTeachingPos2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTeachingPos2.ForeColor = System.Drawing.Color.Blue;
            this.lblTeachingPos2.Location = new System.Drawing.Point(6, 32);
            this.lblTeachingPos2.Name = "lblTeachingPos2";
            this.lblTeachingPos2.Size = new System.Drawing.Size(88, 20);
            this.lblTeachingPos2.TabIndex = 3;
            this.lblTeachingPos2.Text = "0";
            this.lblTeachingPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdJOG_Bck2
            // 
            this.cmdJOG_Bck2.Location = new System.Drawing.Point(6, 56);
            this.cmdJOG_Bck2.Name = "cmdJOG_Bck2";
            this.cmdJOG_Bck2.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Bck2.TabIndex = 4;
            this.cmdJOG_Bck2.Text = "－";
            this.cmdJOG_Bck2.UseVisualStyleBackColor = true;
            this.cmdJOG_Bck2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Bck2_MouseDown);
            this.cmdJOG_Bck2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // cmdJOG_Fwd2
            // 
            this.cmdJOG_Fwd2.Location = new System.Drawing.Point(51, 56);
            this.cmdJOG_Fwd2.Name = "cmdJOG_Fwd2";
            this.cmdJOG_Fwd2.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Fwd2.TabIndex = 5;
            this.cmdJOG_Fwd2.Text = "＋";
            this.cmdJOG_Fwd2.UseVisualStyleBackColor = true;
            this.cmdJOG_Fwd2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Fwd2_MouseDown);
            this.cmdJOG_Fwd2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // chkServoOn2
            // 
            this.chkServoOn2.Checked = true;
            this.chkServoOn2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServoOn2.Location = new System.Drawing.Point(6, 88);
            this.chkServoOn2.Name = "chkServoOn2";
            this.chkServoOn2.Size = new System.Drawing.Size(88, 20);
            this.chkServoOn2.TabIndex = 6;
            this.chkServoOn2.Tag = "4226";
            this.chkServoOn2.Text = "サーボON";
            this.chkServoOn2.UseVisualStyleBackColor = true;
            this.chkServoOn2.Visible = false;
            this.chkServoOn2.CheckedChanged += new System.EventHandler(this.chkServoOn_CheckedChanged);
            // 
            // grpAxis3
            // 
            this.grpAxis3.Controls.Add(this.label19);
            this.grpAxis3.Controls.Add(this.imgHomeGreen3);
            this.grpAxis3.Controls.Add(this.pictureBox4);
            this.grpAxis3.Controls.Add(this.lblTeachingPos3);
            this.grpAxis3.Controls.Add(this.cmdJOG_Bck3);
            this.grpAxis3.Controls.Add(this.cmdJOG_Fwd3);
            this.grpAxis3.Controls.Add(this.chkServoOn3);
            this.grpAxis3.Enabled = false;
            this.grpAxis3.Location = new System.Drawing.Point(216, 14);
            this.grpAxis3.Name = "grpAxis3";
            this.grpAxis3.Size = new System.Drawing.Size(100, 114);
            this.grpAxis3.TabIndex = 2;
            this.grpAxis3.TabStop = false;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(6, 14);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 14);
            this.label19.TabIndex = 0;
            this.label19.Tag = "222";
            this.label19.Text = "3軸";
            // 
            // imgHomeGreen3
            // 
            this.imgHomeGreen3.BackColor = System.Drawing.Color.Lime;
            this.imgHomeGreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgHomeGreen3.Location = new System.Drawing.Point(78, 12);
            this.imgHomeGreen3.Name = "imgHomeGreen3";
            this.imgHomeGreen3.Size = new System.Drawing.Size(16, 16);
            this.imgHomeGreen3.TabIndex = 1;
            this.imgHomeGreen3.TabStop = false;
            this.imgHomeGreen3.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.White;
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.Location = new System.Drawing.Point(78, 12);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 2;
            this.pictureBox4.TabStop = false;
            // 
            // lblTeachingPos3
            // 
            this.lblTeachingPos3.BackColor = System.Drawing.Color.White;
            this.lblTeachingPos3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTeachingPos3.ForeColor = System.Drawing.Color.Blue;
            this.lblTeachingPos3.Location = new System.Drawing.Point(6, 32);
            this.lblTeachingPos3.Name = "lblTeachingPos3";
            this.lblTeachingPos3.Size = new System.Drawing.Size(88, 20);
            this.lblTeachingPos3.TabIndex = 3;
            this.lblTeachingPos3.Text = "0";
            this.lblTeachingPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdJOG_Bck3
            // 
            this.cmdJOG_Bck3.Location = new System.Drawing.Point(6, 56);
            this.cmdJOG_Bck3.Name = "cmdJOG_Bck3";
            this.cmdJOG_Bck3.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Bck3.TabIndex = 4;
            this.cmdJOG_Bck3.Text = "－";
            this.cmdJOG_Bck3.UseVisualStyleBackColor = true;
            this.cmdJOG_Bck3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Bck3_MouseDown);
            this.cmdJOG_Bck3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // cmdJOG_Fwd3
            // 
            this.cmdJOG_Fwd3.Location = new System.Drawing.Point(51, 56);
            this.cmdJOG_Fwd3.Name = "cmdJOG_Fwd3";
            this.cmdJOG_Fwd3.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Fwd3.TabIndex = 5;
            this.cmdJOG_Fwd3.Text = "＋";
            this.cmdJOG_Fwd3.UseVisualStyleBackColor = true;
            this.cmdJOG_Fwd3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Fwd3_MouseDown);
            this.cmdJOG_Fwd3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // chkServoOn3
            // 
            this.chkServoOn3.Checked = true;
            this.chkServoOn3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServoOn3.Location = new System.Drawing.Point(6, 88);
            this.chkServoOn3.Name = "chkServoOn3";
            this.chkServoOn3.Size = new System.Drawing.Size(88, 20);
            this.chkServoOn3.TabIndex = 6;
            this.chkServoOn3.Tag = "4226";
            this.chkServoOn3.Text = "サーボON";
            this.chkServoOn3.UseVisualStyleBackColor = true;
            this.chkServoOn3.Visible = false;
            this.chkServoOn3.CheckedChanged += new System.EventHandler(this.chkServoOn_CheckedChanged);
            // 
            // grpAxis4
            // 
            this.grpAxis4.Controls.Add(this.label21);
            this.grpAxis4.Controls.Add(this.imgHomeGreen4);
            this.grpAxis4.Controls.Add(this.pictureBox6);
            this.grpAxis4.Controls.Add(this.lblTeachingPos4);
            this.grpAxis4.Controls.Add(this.cmdJOG_Bck4);
            this.grpAxis4.Controls.Add(this.cmdJOG_Fwd4);
            this.grpAxis4.Controls.Add(this.chkServoOn4);
            this.grpAxis4.Enabled = false;
            this.grpAxis4.Location = new System.Drawing.Point(320, 14);
            this.grpAxis4.Name = "grpAxis4";
            this.grpAxis4.Size = new System.Drawing.Size(100, 114);
            this.grpAxis4.TabIndex = 3;
            this.grpAxis4.TabStop = false;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 14);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(50, 14);
            this.label21.TabIndex = 0;
            this.label21.Tag = "223";
            this.label21.Text = "4軸";
            // 
            // imgHomeGreen4
            // 
            this.imgHomeGreen4.BackColor = System.Drawing.Color.Lime;
            this.imgHomeGreen4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgHomeGreen4.Location = new System.Drawing.Point(78, 12);
            this.imgHomeGreen4.Name = "imgHomeGreen4";
            this.imgHomeGreen4.Size = new System.Drawing.Size(16, 16);
            this.imgHomeGreen4.TabIndex = 1;
            this.imgHomeGreen4.TabStop = false;
            this.imgHomeGreen4.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.White;
            this.pictureBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox6.Location = new System.Drawing.Point(78, 12);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 2;
            this.pictureBox6.TabStop = false;
            // 
            // lblTeachingPos4
            // 
            this.lblTeachingPos4.BackColor = System.Drawing.Color.White;
            this.lblTeachingPos4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTeachingPos4.ForeColor = System.Drawing.Color.Blue;
            this.lblTeachingPos4.Location = new System.Drawing.Point(6, 32);
            this.lblTeachingPos4.Name = "lblTeachingPos4";
            this.lblTeachingPos4.Size = new System.Drawing.Size(88, 20);
            this.lblTeachingPos4.TabIndex = 3;
            this.lblTeachingPos4.Text = "0";
            this.lblTeachingPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdJOG_Bck4
            // 
            this.cmdJOG_Bck4.Location = new System.Drawing.Point(6, 56);
            this.cmdJOG_Bck4.Name = "cmdJOG_Bck4";
            this.cmdJOG_Bck4.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Bck4.TabIndex = 4;
            this.cmdJOG_Bck4.Text = "－";
            this.cmdJOG_Bck4.UseVisualStyleBackColor = true;
            this.cmdJOG_Bck4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Bck4_MouseDown);
            this.cmdJOG_Bck4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // cmdJOG_Fwd4
            // 
            this.cmdJOG_Fwd4.Location = new System.Drawing.Point(51, 56);
            this.cmdJOG_Fwd4.Name = "cmdJOG_Fwd4";
            this.cmdJOG_Fwd4.Size = new System.Drawing.Size(43, 28);
            this.cmdJOG_Fwd4.TabIndex = 5;
            this.cmdJOG_Fwd4.Text = "＋";
            this.cmdJOG_Fwd4.UseVisualStyleBackColor = true;
            this.cmdJOG_Fwd4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_Fwd4_MouseDown);
            this.cmdJOG_Fwd4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdJOG_MouseUp);
            // 
            // chkServoOn4
            // 
            this.chkServoOn4.Checked = true;
            this.chkServoOn4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServoOn4.Location = new System.Drawing.Point(6, 88);
            this.chkServoOn4.Name = "chkServoOn4";
            this.chkServoOn4.Size = new System.Drawing.Size(88, 20);
            this.chkServoOn4.TabIndex = 6;
            this.chkServoOn4.Tag = "4226";
            this.chkServoOn4.Text = "サーボON";
            this.chkServoOn4.UseVisualStyleBackColor = true;
            this.chkServoOn4.Visible = false;
            this.chkServoOn4.CheckedChanged += new System.EventHandler(this.chkServoOn_CheckedChanged);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 144);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(84, 14);
            this.label23.TabIndex = 4;
            this.label23.Tag = "4227";
            this.label23.Text = "ポジションNo.";
            // 
            // lblPosiNo
            // 
            this.lblPosiNo.BackColor = System.Drawing.Color.White;
            this.lblPosiNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPosiNo.Location = new System.Drawing.Point(94, 141);
            this.lblPosiNo.Name = "lblPosiNo";
            this.lblPosiNo.Size = new System.Drawing.Size(44, 20);
            this.lblPosiNo.TabIndex = 5;
            this.lblPosiNo.Text = "1";
            this.lblPosiNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTeachingHome
            // 
            this.btnTeachingHome.Location = new System.Drawing.Point(146, 136);
            this.btnTeachingHome.Name = "btnTeachingHome";
            this.btnTeachingHome.Size = new System.Drawing.Size(120, 30);
            this.btnTeachingHome.TabIndex = 6;
            this.btnTeachingHome.Tag = "4220";
            this.btnTeachingHome.Text = "原点復帰";
            this.btnTeachingHome.UseVisualStyleBackColor = true;
            this.btnTeachingHome.Click += new System.EventHandler(this.btnTeachingHome_Click);
            // 
            // chkDirectTeach
            // 
            this.chkDirectTeach.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkDirectTeach.Location = new System.Drawing.Point(272, 136);
            this.chkDirectTeach.Name = "chkDirectTeach";
            this.chkDirectTeach.Size = new System.Drawing.Size(148, 30);
            this.chkDirectTeach.TabIndex = 7;
            this.chkDirectTeach.Tag = "4228";
            this.chkDirectTeach.Text = "ダイレクトティーチ";
            this.chkDirectTeach.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDirectTeach.UseVisualStyleBackColor = true;
            this.chkDirectTeach.CheckedChanged += new System.EventHandler(this.chkDirectTeach_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rdoJog);
            this.groupBox8.Controls.Add(this.numVel);
            this.groupBox8.Controls.Add(this.lblPercent);
            this.groupBox8.Controls.Add(this.rdoPulse1);
            this.groupBox8.Controls.Add(this.rdoPulse10);
            this.groupBox8.Controls.Add(this.rdoPulse100);
            this.groupBox8.Location = new System.Drawing.Point(426, 10);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(120, 164);
            this.groupBox8.TabIndex = 8;
            this.groupBox8.TabStop = false;
            this.groupBox8.Tag = "4229";
            this.groupBox8.Text = "JOG/インチング";
            // 
            // rdoJog
            // 
            this.rdoJog.Checked = true;
            this.rdoJog.Location = new System.Drawing.Point(10, 18);
            this.rdoJog.Name = "rdoJog";
            this.rdoJog.Size = new System.Drawing.Size(100, 20);
            this.rdoJog.TabIndex = 0;
            this.rdoJog.TabStop = true;
            this.rdoJog.Text = "JOG";
            this.rdoJog.UseVisualStyleBackColor = true;
            // 
            // numVel
            // 
            this.numVel.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVel.Location = new System.Drawing.Point(26, 40);
            this.numVel.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numVel.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numVel.Name = "numVel";
            this.numVel.Size = new System.Drawing.Size(54, 19);
            this.numVel.TabIndex = 1;
            this.numVel.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(84, 43);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(20, 14);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "%";
            // 
            // rdoPulse1
            // 
            this.rdoPulse1.Location = new System.Drawing.Point(10, 74);
            this.rdoPulse1.Name = "rdoPulse1";
            this.rdoPulse1.Size = new System.Drawing.Size(104, 20);
            this.rdoPulse1.TabIndex = 3;
            this.rdoPulse1.Tag = "4230";
            this.rdoPulse1.Text = "1パルス";
            this.rdoPulse1.UseVisualStyleBackColor = true;
            // 
            // rdoPulse10
            // 
            this.rdoPulse10.Location = new System.Drawing.Point(10, 98);
            this.rdoPulse10.Name = "rdoPulse10";
            this.rdoPulse10.Size = new System.Drawing.Size(104, 20);
            this.rdoPulse10.TabIndex = 4;
            this.rdoPulse10.Tag = "4231";
            this.rdoPulse10.Text = "10パルス";
            this.rdoPulse10.UseVisualStyleBackColor = true;
            // 
            // rdoPulse100
            // 
            this.rdoPulse100.Location = new System.Drawing.Point(10, 122);
            this.rdoPulse100.Name = "rdoPulse100";
            this.rdoPulse100.Size = new System.Drawing.Size(104, 20);
            this.rdoPulse100.TabIndex = 5;
            this.rdoPulse100.Tag = "4232";
            this.rdoPulse100.Text = "100パルス";
            this.rdoPulse100.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.chkMoveAxis1);
            this.groupBox10.Controls.Add(this.chkMoveAxis2);
            this.groupBox10.Controls.Add(this.chkMoveAxis3);
            this.groupBox10.Controls.Add(this.chkMoveAxis4);
            this.groupBox10.Controls.Add(this.chkZProtect);
            this.groupBox10.Controls.Add(this.btnTeachMove);
            this.groupBox10.Location = new System.Drawing.Point(550, 10);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(134, 82);
            this.groupBox10.TabIndex = 9;
            this.groupBox10.TabStop = false;
            this.groupBox10.Tag = "4233";
            this.groupBox10.Text = "ポジションへ移動";
            // 
            // chkMoveAxis1
            // 
            this.chkMoveAxis1.Enabled = false;
            this.chkMoveAxis1.Location = new System.Drawing.Point(8, 16);
            this.chkMoveAxis1.Name = "chkMoveAxis1";
            this.chkMoveAxis1.Size = new System.Drawing.Size(58, 18);
            this.chkMoveAxis1.TabIndex = 0;
            this.chkMoveAxis1.Tag = "220";
            this.chkMoveAxis1.Text = "1軸";
            this.chkMoveAxis1.UseVisualStyleBackColor = true;
            // 
            // chkMoveAxis2
            // 
            this.chkMoveAxis2.Enabled = false;
            this.chkMoveAxis2.Location = new System.Drawing.Point(70, 16);
            this.chkMoveAxis2.Name = "chkMoveAxis2";
            this.chkMoveAxis2.Size = new System.Drawing.Size(58, 18);
            this.chkMoveAxis2.TabIndex = 1;
            this.chkMoveAxis2.Tag = "221";
            this.chkMoveAxis2.Text = "2軸";
            this.chkMoveAxis2.UseVisualStyleBackColor = true;
            // 
            // chkMoveAxis3
            // 
            this.chkMoveAxis3.Enabled = false;
            this.chkMoveAxis3.Location = new System.Drawing.Point(8, 35);
            this.chkMoveAxis3.Name = "chkMoveAxis3";
            this.chkMoveAxis3.Size = new System.Drawing.Size(58, 18);
            this.chkMoveAxis3.TabIndex = 2;
            this.chkMoveAxis3.Tag = "222";
            this.chkMoveAxis3.Text = "3軸";
            this.chkMoveAxis3.UseVisualStyleBackColor = true;
            // 
            // chkMoveAxis4
            // 
            this.chkMoveAxis4.Enabled = false;
            this.chkMoveAxis4.Location = new System.Drawing.Point(70, 35);
            this.chkMoveAxis4.Name = "chkMoveAxis4";
            this.chkMoveAxis4.Size = new System.Drawing.Size(58, 18);
            this.chkMoveAxis4.TabIndex = 3;
            this.chkMoveAxis4.Tag = "223";
            this.chkMoveAxis4.Text = "4軸";
            this.chkMoveAxis4.UseVisualStyleBackColor = true;
            // 
            // chkZProtect
            // 
            this.chkZProtect.Location = new System.Drawing.Point(8, 57);
            this.chkZProtect.Name = "chkZProtect";
            this.chkZProtect.Size = new System.Drawing.Size(74, 18);
            this.chkZProtect.TabIndex = 4;
            this.chkZProtect.Tag = "4234";
            this.chkZProtect.Text = "Z退避";
            this.chkZProtect.UseVisualStyleBackColor = true;
            // 
            // btnTeachMove
            // 
            this.btnTeachMove.Location = new System.Drawing.Point(82, 53);
            this.btnTeachMove.Name = "btnTeachMove";
            this.btnTeachMove.Size = new System.Drawing.Size(46, 25);
            this.btnTeachMove.TabIndex = 5;
            this.btnTeachMove.Tag = "4235";
            this.btnTeachMove.Text = "移動";
            this.btnTeachMove.UseVisualStyleBackColor = true;
            this.btnTeachMove.Click += new System.EventHandler(this.btnTeachMove_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.chkReadAxis1);
            this.groupBox9.Controls.Add(this.chkReadAxis2);
            this.groupBox9.Controls.Add(this.chkReadAxis3);
            this.groupBox9.Controls.Add(this.chkReadAxis4);
            this.groupBox9.Controls.Add(this.btnReadPos);
            this.groupBox9.Location = new System.Drawing.Point(550, 92);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(134, 82);
            this.groupBox9.TabIndex = 10;
            this.groupBox9.TabStop = false;
            this.groupBox9.Tag = "4236";
            this.groupBox9.Text = "現在位置読込";
            // 
            // chkReadAxis1
            // 
            this.chkReadAxis1.Enabled = false;
            this.chkReadAxis1.Location = new System.Drawing.Point(8, 16);
            this.chkReadAxis1.Name = "chkReadAxis1";
            this.chkReadAxis1.Size = new System.Drawing.Size(58, 18);
            this.chkReadAxis1.TabIndex = 0;
            this.chkReadAxis1.Tag = "220";
            this.chkReadAxis1.Text = "1軸";
            this.chkReadAxis1.UseVisualStyleBackColor = true;
            // 
            // chkReadAxis2
            // 
            this.chkReadAxis2.Enabled = false;
            this.chkReadAxis2.Location = new System.Drawing.Point(70, 16);
            this.chkReadAxis2.Name = "chkReadAxis2";
            this.chkReadAxis2.Size = new System.Drawing.Size(58, 18);
            this.chkReadAxis2.TabIndex = 1;
            this.chkReadAxis2.Tag = "221";
            this.chkReadAxis2.Text = "2軸";
            this.chkReadAxis2.UseVisualStyleBackColor = true;
            // 
            // chkReadAxis3
            // 
            this.chkReadAxis3.Enabled = false;
            this.chkReadAxis3.Location = new System.Drawing.Point(8, 35);
            this.chkReadAxis3.Name = "chkReadAxis3";
            this.chkReadAxis3.Size = new System.Drawing.Size(58, 18);
            this.chkReadAxis3.TabIndex = 2;
            this.chkReadAxis3.Tag = "222";
            this.chkReadAxis3.Text = "3軸";
            this.chkReadAxis3.UseVisualStyleBackColor = true;
            // 
            // chkReadAxis4
            // 
            this.chkReadAxis4.Enabled = false;
            this.chkReadAxis4.Location = new System.Drawing.Point(70, 35);
            this.chkReadAxis4.Name = "chkReadAxis4";
            this.chkReadAxis4.Size = new System.Drawing.Size(58, 18);
            this.chkReadAxis4.TabIndex = 3;
            this.chkReadAxis4.Tag = "223";
            this.chkReadAxis4.Text = "4軸";
            this.chkReadAxis4.UseVisualStyleBackColor = true;
            // 
            // btnReadPos
            // 
            this.btnReadPos.Location = new System.Drawing.Point(76, 53);
            this.btnReadPos.Name = "btnReadPos";
            this.btnReadPos.Size = new System.Drawing.Size(52, 25);
            this.btnReadPos.TabIndex = 4;
            this.btnReadPos.Tag = "4237";
            this.btnReadPos.Text = "読込";
            this.btnReadPos.UseVisualStyleBackColor = true;
            this.btnReadPos.Click += new System.EventHandler(this.btnReadPos_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label26);
            this.groupBox11.Controls.Add(this.lblVel);
            this.groupBox11.Controls.Add(this.label28);
            this.groupBox11.Controls.Add(this.label27);
            this.groupBox11.Controls.Add(this.lblAcc);
            this.groupBox11.Controls.Add(this.label29);
            this.groupBox11.Controls.Add(this.label31);
            this.groupBox11.Controls.Add(this.lblReadyPos);
            this.groupBox11.Controls.Add(this.lblUnit);
            this.groupBox11.Controls.Add(this.btnTeachSet);
            this.groupBox11.Location = new System.Drawing.Point(688, 10);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(140, 164);
            this.groupBox11.TabIndex = 11;
            this.groupBox11.TabStop = false;
            this.groupBox11.Tag = "4238";
            this.groupBox11.Text = "移動速度";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(6, 21);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(56, 14);
            this.label26.TabIndex = 0;
            this.label26.Tag = "4223";
            this.label26.Text = "速度";
            // 
            // lblVel
            // 
            this.lblVel.BackColor = System.Drawing.Color.White;
            this.lblVel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVel.Location = new System.Drawing.Point(64, 18);
            this.lblVel.Name = "lblVel";
            this.lblVel.Size = new System.Drawing.Size(70, 20);
            this.lblVel.TabIndex = 1;
            this.lblVel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(64, 39);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, 14);
            this.label28.TabIndex = 2;
            this.label28.Text = "(1～900)";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(6, 59);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 14);
            this.label27.TabIndex = 3;
            this.label27.Tag = "4224";
            this.label27.Text = "加速度";
            // 
            // lblAcc
            // 
            this.lblAcc.BackColor = System.Drawing.Color.White;
            this.lblAcc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAcc.Location = new System.Drawing.Point(64, 56);
            this.lblAcc.Name = "lblAcc";
            this.lblAcc.Size = new System.Drawing.Size(70, 20);
            this.lblAcc.TabIndex = 4;
            this.lblAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(64, 77);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(70, 14);
            this.label29.TabIndex = 5;
            this.label29.Text = "(10～2000)";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(6, 97);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(56, 14);
            this.label31.TabIndex = 6;
            this.label31.Tag = "4239";
            this.label31.Text = "Z待機位置";
            // 
            // lblReadyPos
            // 
            this.lblReadyPos.BackColor = System.Drawing.Color.White;
            this.lblReadyPos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReadyPos.Location = new System.Drawing.Point(64, 94);
            this.lblReadyPos.Name = "lblReadyPos";
            this.lblReadyPos.Size = new System.Drawing.Size(70, 20);
            this.lblReadyPos.TabIndex = 7;
            this.lblReadyPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(64, 115);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(70, 14);
            this.lblUnit.TabIndex = 8;
            this.lblUnit.Text = "pulse";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnTeachSet
            // 
            this.btnTeachSet.Location = new System.Drawing.Point(6, 132);
            this.btnTeachSet.Name = "btnTeachSet";
            this.btnTeachSet.Size = new System.Drawing.Size(128, 26);
            this.btnTeachSet.TabIndex = 9;
            this.btnTeachSet.Tag = "4225";
            this.btnTeachSet.Text = "速度設定";
            this.btnTeachSet.UseVisualStyleBackColor = true;
            this.btnTeachSet.Click += new System.EventHandler(this.btnTeachSet_Click);
            // 
            // flgdData
            // 
            this.flgdData.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flgdData.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flgdData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flgdData.ColumnInfo = "6,1,0,0,0,85,Columns:0{Width:40;}\t1{Width:130;}\t2{Width:130;}\t3{Width:130;}\t4{Width:130;}\t5{Width:250;}\t";
            this.flgdData.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flgdData.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flgdData.Location = new System.Drawing.Point(8, 48);
            this.flgdData.Name = "flgdData";
            this.flgdData.Rows.Count = 2;
            this.flgdData.Rows.DefaultSize = 18;
            this.flgdData.Rows.Fixed = 2;
            this.flgdData.Size = new System.Drawing.Size(834, 500);
            this.flgdData.TabIndex = 4;
            this.flgdData.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flgdData_BeforeRowColChange);
            this.flgdData.RowColChange += new System.EventHandler(this.flgdData_RowColChange);
            this.flgdData.SelChange += new System.EventHandler(this.flgdData_SelChange);
            this.flgdData.EnterCell += new System.EventHandler(this.flgdData_EnterCell);
            this.flgdData.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdData_StartEdit);
            this.flgdData.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flgdData_ValidateEdit);
            this.flgdData.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.flgdData_KeyDownEdit);
            this.flgdData.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.flgdData_KeyPressEdit);
            this.flgdData.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.flgdData_CellChanged);
            this.flgdData.Enter += new System.EventHandler(this.flgdData_Enter);
            this.flgdData.Leave += new System.EventHandler(this.flgdData_Leave);
            this.flgdData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flgdData_KeyDown);
            this.flgdData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flgdData_MouseDown);
            // 
            // ctxPosEditMenu
            // 
            this.ctxPosEditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuPaste,
            this.mnuInsert,
            this.mnuDelete});
            this.ctxPosEditMenu.Name = "ctxPosEditMenu";
            this.ctxPosEditMenu.Size = new System.Drawing.Size(143, 92);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(142, 22);
            this.mnuCopy.Tag = "268";
            this.mnuCopy.Text = "コピー(&C)";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Size = new System.Drawing.Size(142, 22);
            this.mnuPaste.Tag = "269";
            this.mnuPaste.Text = "貼り付け(&V)";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Size = new System.Drawing.Size(142, 22);
            this.mnuInsert.Tag = "208";
            this.mnuInsert.Text = "行の挿入";
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(142, 22);
            this.mnuDelete.Tag = "209";
            this.mnuDelete.Text = "行の削除";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // timerTeaching
            // 
            this.timerTeaching.Interval = 200;
            this.timerTeaching.Tick += new System.EventHandler(this.timerTeaching_Tick);
            // 
            // FrmPosition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(850, 500);
            this.Controls.Add(this.flgdData);
            this.Controls.Add(this.frmTeaching);
            this.Controls.Add(this.framMove);
            this.Controls.Add(this.btnPosRev);
            this.Controls.Add(this.frmOperation);
            this.Name = "FrmPosition";
            this.Text = "Position";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPosition_FormClosed);
            this.Load += new System.EventHandler(this.FrmPosition_Load);
            this.Enter += new System.EventHandler(this.FrmPosition_Enter);
            this.Leave += new System.EventHandler(this.FrmPosition_Leave);
            this.SizeChanged += new System.EventHandler(this.FrmPosition_SizeChanged);
            this.frmOperation.ResumeLayout(false);
            this.framMove.ResumeLayout(false);
            this.SSTab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdProgram)).EndInit();
            this.frmTimer.ResumeLayout(false);
            this.frmTimer.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.framMoveWay.ResumeLayout(false);
            this.framTimer2.ResumeLayout(false);
            this.framTimer2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.frmTeaching.ResumeLayout(false);
            this.grpAxis1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeWhite)).EndInit();
            this.grpAxis2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.grpAxis3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.grpAxis4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHomeGreen4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flgdData)).EndInit();
            this.ctxPosEditMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
