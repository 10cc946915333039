namespace XA_PA4
{
    partial class FrmMain
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.tbMainToolBar = new System.Windows.Forms.ToolStrip();
            this.tbSubToolBar = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewPos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewPrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenPos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenPrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileBar1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileBar2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileBar3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuFileRecent_0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditInsertLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewParameta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPosi = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReadPos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckPos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWritePos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollationPos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReadPrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckPrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWritePrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollationPrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletePrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContModeReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContCtversion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingOffline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSettingDeviceOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettingDeviceOffline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindowTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpBar1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopupCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopupPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopupLineInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopupLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tb1_NewPos = new System.Windows.Forms.ToolStripButton();
            this.tb2_OpenPos = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tb3_NewPrg = new System.Windows.Forms.ToolStripButton();
            this.tb4_OpenPrg = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button3 = new System.Windows.Forms.ToolStripSeparator();
            this.tb3_Save = new System.Windows.Forms.ToolStripButton();
            this.tb4_SaveAs = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button6 = new System.Windows.Forms.ToolStripSeparator();
            this.tb5_InsertLine = new System.Windows.Forms.ToolStripButton();
            this.tb6_DeleteLine = new System.Windows.Forms.ToolStripButton();
            this.tb7_Copy = new System.Windows.Forms.ToolStripButton();
            this.tb8_Paste = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button11 = new System.Windows.Forms.ToolStripSeparator();
            this.tb9_ReadCtPos = new System.Windows.Forms.ToolStripButton();
            this.tb9_ReadCtPrg = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button13 = new System.Windows.Forms.ToolStripSeparator();
            this.tb10_DataCheck = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button15 = new System.Windows.Forms.ToolStripSeparator();
            this.tb11_WriteCt = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button17 = new System.Windows.Forms.ToolStripSeparator();
            this.tb12_DataVerify = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button19 = new System.Windows.Forms.ToolStripSeparator();
            this.tb13_Print = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button21 = new System.Windows.Forms.ToolStripSeparator();
            this.tb14_Monitor = new System.Windows.Forms.ToolStripButton();
            this._tbToolBar_Button23 = new System.Windows.Forms.ToolStripSeparator();
            this.tb15_Teaching = new System.Windows.Forms.ToolStripButton();
            this.btnOnline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAlarmReset = new System.Windows.Forms.ToolStripButton();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPulsePerMm = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMmPerPulse = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblComPort = new System.Windows.Forms.Label();
            this.imgPortGray = new System.Windows.Forms.PictureBox();
            this.imgPortGreen = new System.Windows.Forms.PictureBox();
            this.imgAlarmGray = new System.Windows.Forms.PictureBox();
            this.imgAlarmLed = new System.Windows.Forms.PictureBox();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.MainProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.TimerPort = new System.Windows.Forms.Timer(this.components);
            this.TimerMenu = new System.Windows.Forms.Timer(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.MainMenu.SuspendLayout();
            this.tbMainToolBar.SuspendLayout();
            this.tbSubToolBar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortGray)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarmGray)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarmLed)).BeginInit();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuPosi,
            this.mnuProgram,
            this.mnuMonitor,
            this.mnuCont,
            this.mnuSetting,
            this.mnuWindow,
            this.mnuHelp,
            this.mnuPopup});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.MdiWindowListItem = this.mnuWindow;
            this.MainMenu.Name = "MainMenu";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuClose,
            this.mnuFileBar1,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuFileBar2,
            this.mnuFilePageSetup,
            this.mnuFilePrint,
            this.mnuFileBar3,
            this.mnuFileExit,
            this._mnuFileRecent_0});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Tag = "4000";
            this.mnuFile.Text = "ファイル(&F)";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewPos,
            this.mnuNewPrg});
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Tag = "4001";
            this.mnuFileNew.Text = "新規作成(&N)";
            // 
            // mnuNewPos
            // 
            this.mnuNewPos.Name = "mnuNewPos";
            this.mnuNewPos.Tag = "4003";
            this.mnuNewPos.Text = "位置データ(&P)";
            this.mnuNewPos.Click += new System.EventHandler(this.mnuNewPos_Click);
            // 
            // mnuNewPrg
            // 
            this.mnuNewPrg.Name = "mnuNewPrg";
            this.mnuNewPrg.Tag = "4004";
            this.mnuNewPrg.Text = "プログラム(&R)";
            this.mnuNewPrg.Click += new System.EventHandler(this.mnuNewPrg_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenPos,
            this.mnuOpenPrg});
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Tag = "4002";
            this.mnuFileOpen.Text = "開く(&O)";
            // 
            // mnuOpenPos
            // 
            this.mnuOpenPos.Name = "mnuOpenPos";
            this.mnuOpenPos.Tag = "4003";
            this.mnuOpenPos.Text = "位置データ(&P)";
            this.mnuOpenPos.Click += new System.EventHandler(this.mnuOpenPos_Click);
            // 
            // mnuOpenPrg
            // 
            this.mnuOpenPrg.Name = "mnuOpenPrg";
            this.mnuOpenPrg.Tag = "4004";
            this.mnuOpenPrg.Text = "プログラム(&R)";
            this.mnuOpenPrg.Click += new System.EventHandler(this.mnuOpenPrg_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Tag = "4005";
            this.mnuClose.Text = "閉じる(&C)";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuFileBar1
            // 
            this.mnuFileBar1.Name = "mnuFileBar1";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Enabled = false;
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Tag = "4006";
            this.mnuFileSave.Text = "上書き保存(&S)";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Enabled = false;
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Tag = "4007";
            this.mnuFileSaveAs.Text = "名前を付けて保存(&A)...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // mnuFileBar2
            // 
            this.mnuFileBar2.Name = "mnuFileBar2";
            // 
            // mnuFilePageSetup
            // 
            this.mnuFilePageSetup.Name = "mnuFilePageSetup";
            this.mnuFilePageSetup.Tag = "4008";
            this.mnuFilePageSetup.Text = "ページ設定(&U)...";
            this.mnuFilePageSetup.Click += new System.EventHandler(this.mnuFilePageSetup_Click);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Enabled = false;
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.Tag = "4009";
            this.mnuFilePrint.Text = "印刷(&P)...";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFileBar3
            // 
            this.mnuFileBar3.Name = "mnuFileBar3";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Tag = "4010";
            this.mnuFileExit.Text = "終了(&X)";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // _mnuFileRecent_0
            // 
            this._mnuFileRecent_0.Visible = false;
            this._mnuFileRecent_0.Name = "_mnuFileRecent_0";
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.mnuEditInsertLine,
            this.mnuEditLineDelete});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Tag = "4011";
            this.mnuEdit.Text = "編集(&E)";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Enabled = false;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Tag = "268";
            this.mnuEditCopy.Text = "コピー(&C)";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Enabled = false;
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.Tag = "269";
            this.mnuEditPaste.Text = "貼り付け(&V)";
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // mnuEditInsertLine
            // 
            this.mnuEditInsertLine.Enabled = false;
            this.mnuEditInsertLine.Name = "mnuEditInsertLine";
            this.mnuEditInsertLine.Tag = "208";
            this.mnuEditInsertLine.Text = "行の挿入";
            this.mnuEditInsertLine.Click += new System.EventHandler(this.mnuEditInsertLine_Click);
            // 
            // mnuEditLineDelete
            // 
            this.mnuEditLineDelete.Enabled = false;
            this.mnuEditLineDelete.Name = "mnuEditLineDelete";
            this.mnuEditLineDelete.Tag = "209";
            this.mnuEditLineDelete.Text = "行の削除";
            this.mnuEditLineDelete.Click += new System.EventHandler(this.mnuEditLineDelete_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewParameta,
            this.mnuViewOption});
            this.mnuView.Name = "mnuView";
            this.mnuView.Tag = "4012";
            this.mnuView.Text = "表示(&V)";
            // 
            // mnuViewParameta
            // 
            this.mnuViewParameta.Name = "mnuViewParameta";
            this.mnuViewParameta.Tag = "4013";
            this.mnuViewParameta.Text = "パラメータ(&P)...";
            this.mnuViewParameta.Click += new System.EventHandler(this.mnuViewParameta_Click);
            // 
            // mnuViewOption
            // 
            this.mnuViewOption.Name = "mnuViewOption";
            this.mnuViewOption.Tag = "4014";
            this.mnuViewOption.Text = "オプション(&O)...";
            this.mnuViewOption.Click += new System.EventHandler(this.mnuViewOption_Click);
            // 
            // mnuPosi
            // 
            this.mnuPosi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReadPos,
            this.mnuCheckPos,
            this.mnuWritePos,
            this.mnuCollationPos});
            this.mnuPosi.Name = "mnuPosi";
            this.mnuPosi.Tag = "4015";
            this.mnuPosi.Text = "位置(&P)";
            // 
            // mnuReadPos
            // 
            this.mnuReadPos.Name = "mnuReadPos";
            this.mnuReadPos.Tag = "4016";
            this.mnuReadPos.Text = "コントローラから読込み(&R)";
            this.mnuReadPos.Click += new System.EventHandler(this.mnuReadPos_Click);
            // 
            // mnuCheckPos
            // 
            this.mnuCheckPos.Enabled = false;
            this.mnuCheckPos.Name = "mnuCheckPos";
            this.mnuCheckPos.Tag = "4017";
            this.mnuCheckPos.Text = "データチェック(&C)";
            this.mnuCheckPos.Click += new System.EventHandler(this.mnuCheckPos_Click);
            // 
            // mnuWritePos
            // 
            this.mnuWritePos.Enabled = false;
            this.mnuWritePos.Name = "mnuWritePos";
            this.mnuWritePos.Tag = "4018";
            this.mnuWritePos.Text = "コントローラへ書込み(&W)";
            this.mnuWritePos.Click += new System.EventHandler(this.mnuWritePos_Click);
            // 
            // mnuCollationPos
            // 
            this.mnuCollationPos.Enabled = false;
            this.mnuCollationPos.Name = "mnuCollationPos";
            this.mnuCollationPos.Tag = "4019";
            this.mnuCollationPos.Text = "照合(&V)";
            this.mnuCollationPos.Click += new System.EventHandler(this.mnuCollationPos_Click);
            // 
            // mnuProgram
            // 
            this.mnuProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReadPrg,
            this.mnuCheckPrg,
            this.mnuWritePrg,
            this.mnuCollationPrg,
            this.mnuDeletePrg});
            this.mnuProgram.Name = "mnuProgram";
            this.mnuProgram.Tag = "4004";
            this.mnuProgram.Text = "プログラム(&R)";
            // 
            // mnuReadPrg
            // 
            this.mnuReadPrg.Name = "mnuReadPrg";
            this.mnuReadPrg.Tag = "4016";
            this.mnuReadPrg.Text = "コントローラから読込み(&R)";
            this.mnuReadPrg.Click += new System.EventHandler(this.mnuReadPrg_Click);
            // 
            // mnuCheckPrg
            // 
            this.mnuCheckPrg.Enabled = false;
            this.mnuCheckPrg.Name = "mnuCheckPrg";
            this.mnuCheckPrg.Tag = "4017";
            this.mnuCheckPrg.Text = "データチェック(&C)";
            this.mnuCheckPrg.Click += new System.EventHandler(this.mnuCheckPrg_Click);
            // 
            // mnuWritePrg
            // 
            this.mnuWritePrg.Enabled = false;
            this.mnuWritePrg.Name = "mnuWritePrg";
            this.mnuWritePrg.Tag = "4018";
            this.mnuWritePrg.Text = "コントローラへ書込み(&W)";
            this.mnuWritePrg.Click += new System.EventHandler(this.mnuWritePrg_Click);
            // 
            // mnuCollationPrg
            // 
            this.mnuCollationPrg.Enabled = false;
            this.mnuCollationPrg.Name = "mnuCollationPrg";
            this.mnuCollationPrg.Tag = "4019";
            this.mnuCollationPrg.Text = "照合(&V)";
            this.mnuCollationPrg.Click += new System.EventHandler(this.mnuCollationPrg_Click);
            // 
            // mnuDeletePrg
            // 
            this.mnuDeletePrg.Name = "mnuDeletePrg";
            this.mnuDeletePrg.Tag = "4020";
            this.mnuDeletePrg.Text = "コントローラのプログラム削除(&D)...";
            this.mnuDeletePrg.Click += new System.EventHandler(this.mnuDeletePrg_Click);
            // 
            // mnuMonitor
            // 
            this.mnuMonitor.Name = "mnuMonitor";
            this.mnuMonitor.Tag = "4021";
            this.mnuMonitor.Text = "モニタ(&M)";
            this.mnuMonitor.Click += new System.EventHandler(this.mnuMonitor_Click);
            // 
            // mnuCont
            // 
            this.mnuCont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContModeReset,
            this.mnuContCtversion});
            this.mnuCont.Name = "mnuCont";
            this.mnuCont.Tag = "4022";
            this.mnuCont.Text = "コントローラ(&C)";
            // 
            // mnuContModeReset
            // 
            this.mnuContModeReset.Name = "mnuContModeReset";
            this.mnuContModeReset.Tag = "970";
            this.mnuContModeReset.Text = "アラームリセット";
            this.mnuContModeReset.Click += new System.EventHandler(this.mnuContModeReset_Click);
            // 
            // mnuContCtversion
            // 
            this.mnuContCtversion.Name = "mnuContCtversion";
            this.mnuContCtversion.Tag = "4023";
            this.mnuContCtversion.Text = "コントローラのバージョン(&V)";
            this.mnuContCtversion.Click += new System.EventHandler(this.mnuContCtversion_Click);
            // 
            // mnuSetting
            // 
            this.mnuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingOnline,
            this.mnuSettingOffline,
            this.toolStripSeparator1,
            this.mnuSettingDeviceOnline,
            this.mnuSettingDeviceOffline});
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Tag = "4024";
            this.mnuSetting.Text = "設定(&S)";
            // 
            // mnuSettingOnline
            // 
            this.mnuSettingOnline.Name = "mnuSettingOnline";
            this.mnuSettingOnline.Tag = "4025";
            this.mnuSettingOnline.Text = "オンライン(&N)";
            this.mnuSettingOnline.Click += new System.EventHandler(this.mnuSettingOnline_Click);
            // 
            // mnuSettingOffline
            // 
            this.mnuSettingOffline.Enabled = false;
            this.mnuSettingOffline.Name = "mnuSettingOffline";
            this.mnuSettingOffline.Tag = "4026";
            this.mnuSettingOffline.Text = "オフライン(&F)";
            this.mnuSettingOffline.Click += new System.EventHandler(this.mnuSettingOffline_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mnuSettingDeviceOnline
            // 
            this.mnuSettingDeviceOnline.Name = "mnuSettingDeviceOnline";
            this.mnuSettingDeviceOnline.Tag = "4027";
            this.mnuSettingDeviceOnline.Text = "デバイス設定 オンライン(&D)...";
            this.mnuSettingDeviceOnline.Click += new System.EventHandler(this.mnuSettingDeviceOnline_Click);
            // 
            // mnuSettingDeviceOffline
            // 
            this.mnuSettingDeviceOffline.Name = "mnuSettingDeviceOffline";
            this.mnuSettingDeviceOffline.Tag = "4028";
            this.mnuSettingDeviceOffline.Text = "デバイス設定 オフライン(&E)...";
            this.mnuSettingDeviceOffline.Click += new System.EventHandler(this.mnuSettingDeviceOffline_Click);
            // 
            // mnuWindow
            // 
            this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWindowCascade,
            this.mnuWindowTileHorizontal,
            this.mnuWindowTileVertical});
            this.mnuWindow.Name = "mnuWindow";
            this.mnuWindow.Tag = "4029";
            this.mnuWindow.Text = "ウィンドウ(&W)";
            // 
            // mnuWindowCascade
            // 
            this.mnuWindowCascade.Name = "mnuWindowCascade";
            this.mnuWindowCascade.Tag = "4030";
            this.mnuWindowCascade.Text = "重ねて表示(&C)";
            this.mnuWindowCascade.Click += new System.EventHandler(this.mnuWindowCascade_Click);
            // 
            // mnuWindowTileHorizontal
            // 
            this.mnuWindowTileHorizontal.Name = "mnuWindowTileHorizontal";
            this.mnuWindowTileHorizontal.Tag = "4031";
            this.mnuWindowTileHorizontal.Text = "上下に並べて表示(&H)";
            this.mnuWindowTileHorizontal.Click += new System.EventHandler(this.mnuWindowTileHorizontal_Click);
            // 
            // mnuWindowTileVertical
            // 
            this.mnuWindowTileVertical.Name = "mnuWindowTileVertical";
            this.mnuWindowTileVertical.Tag = "4032";
            this.mnuWindowTileVertical.Text = "左右に並べて表示(&V)";
            this.mnuWindowTileVertical.Click += new System.EventHandler(this.mnuWindowTileVertical_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpBar1,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Tag = "4033";
            this.mnuHelp.Text = "ヘルプ(&H)";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Tag = "4034";
            this.mnuHelpContents.Text = "目次(&C)";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpBar1
            // 
            this.mnuHelpBar1.Name = "mnuHelpBar1";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Tag = "4035";
            this.mnuHelpAbout.Text = "バージョン情報(&A)";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // mnuPopup
            // 
            this.mnuPopup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopupCopy,
            this.mnuPopupPaste,
            this.mnuPopupLineInsert,
            this.mnuPopupLineDelete});
            this.mnuPopup.Visible = false;
            this.mnuPopup.Name = "mnuPopup";
            this.mnuPopup.Text = "Popup";
            // 
            // mnuPopupCopy
            // 
            this.mnuPopupCopy.Name = "mnuPopupCopy";
            this.mnuPopupCopy.Tag = "268";
            this.mnuPopupCopy.Text = "コピー(&C)";
            // 
            // mnuPopupPaste
            // 
            this.mnuPopupPaste.Name = "mnuPopupPaste";
            this.mnuPopupPaste.Tag = "269";
            this.mnuPopupPaste.Text = "貼り付け(&V)";
            // 
            // mnuPopupLineInsert
            // 
            this.mnuPopupLineInsert.Name = "mnuPopupLineInsert";
            this.mnuPopupLineInsert.Tag = "208";
            this.mnuPopupLineInsert.Text = "行の挿入";
            // 
            // mnuPopupLineDelete
            // 
            this.mnuPopupLineDelete.Name = "mnuPopupLineDelete";
            this.mnuPopupLineDelete.Tag = "209";
            this.mnuPopupLineDelete.Text = "行の削除";
            // 
            // tbMainToolBar
            // 
            this.tbMainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb1_NewPos,
            this.tb2_OpenPos,
            this.toolStripSeparator3,
            this.tb3_NewPrg,
            this.tb4_OpenPrg,
            this._tbToolBar_Button3,
            this.tb3_Save,
            this.tb4_SaveAs,
            this._tbToolBar_Button6,
            this.tb5_InsertLine,
            this.tb6_DeleteLine,
            this.tb7_Copy,
            this.tb8_Paste,
            this._tbToolBar_Button11,
            this.tb9_ReadCtPos,
            this.tb9_ReadCtPrg,
            this._tbToolBar_Button13,
            this.tb10_DataCheck,
            this._tbToolBar_Button15,
            this.tb11_WriteCt,
            this._tbToolBar_Button17,
            this.tb12_DataVerify,
            this._tbToolBar_Button19,
            this.tb13_Print,
            this._tbToolBar_Button21,
            this.tb14_Monitor,
            this._tbToolBar_Button23,
            this.tb15_Teaching});
            this.tbMainToolBar.Location = new System.Drawing.Point(0, 24);
            this.tbMainToolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tbMainToolBar_ItemClicked);
            this.tbMainToolBar.Name = "tbMainToolBar";
            // 
            // tb1_NewPos
            // 
            this.tb1_NewPos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb1_NewPos.Image = ((System.Drawing.Image)(resources.GetObject("tb1_NewPos.Image")));
            this.tb1_NewPos.Name = "tb1_NewPos";
            this.tb1_NewPos.Tag = "4040";
            this.tb1_NewPos.Text = "位置データの新規作成";
            this.tb1_NewPos.Click += new System.EventHandler(this.tb1_NewPos_Click);
            // 
            // tb2_OpenPos
            // 
            this.tb2_OpenPos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb2_OpenPos.Image = ((System.Drawing.Image)(resources.GetObject("tb2_OpenPos.Image")));
            this.tb2_OpenPos.Name = "tb2_OpenPos";
            this.tb2_OpenPos.Tag = "4041";
            this.tb2_OpenPos.Text = "位置データを開く";
            this.tb2_OpenPos.Click += new System.EventHandler(this.tb2_OpenPos_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tb3_NewPrg
            // 
            this.tb3_NewPrg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb3_NewPrg.Image = ((System.Drawing.Image)(resources.GetObject("tb3_NewPrg.Image")));
            this.tb3_NewPrg.Name = "tb3_NewPrg";
            this.tb3_NewPrg.Tag = "4042";
            this.tb3_NewPrg.Text = "プログラムの新規作成";
            this.tb3_NewPrg.Click += new System.EventHandler(this.tb3_NewPrg_Click);
            // 
            // tb4_OpenPrg
            // 
            this.tb4_OpenPrg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb4_OpenPrg.Image = ((System.Drawing.Image)(resources.GetObject("tb4_OpenPrg.Image")));
            this.tb4_OpenPrg.Name = "tb4_OpenPrg";
            this.tb4_OpenPrg.Tag = "4043";
            this.tb4_OpenPrg.Text = "プログラムを開く";
            this.tb4_OpenPrg.Click += new System.EventHandler(this.tb4_OpenPrg_Click);
            // 
            // _tbToolBar_Button3
            // 
            this._tbToolBar_Button3.Name = "_tbToolBar_Button3";
            // 
            // tb3_Save
            // 
            this.tb3_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb3_Save.Image = ((System.Drawing.Image)(resources.GetObject("tb3_Save.Image")));
            this.tb3_Save.Name = "tb3_Save";
            this.tb3_Save.Tag = "4044";
            this.tb3_Save.Text = "上書き保存";
            this.tb3_Save.Click += new System.EventHandler(this.tb3_Save_Click);
            // 
            // tb4_SaveAs
            // 
            this.tb4_SaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb4_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("tb4_SaveAs.Image")));
            this.tb4_SaveAs.Name = "tb4_SaveAs";
            this.tb4_SaveAs.Tag = "4045";
            this.tb4_SaveAs.Text = "名前を付けて保存";
            this.tb4_SaveAs.Click += new System.EventHandler(this.tb4_SaveAs_Click);
            // 
            // _tbToolBar_Button6
            // 
            this._tbToolBar_Button6.Name = "_tbToolBar_Button6";
            // 
            // tb5_InsertLine
            // 
            this.tb5_InsertLine.Enabled = false;
            this.tb5_InsertLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb5_InsertLine.Image = ((System.Drawing.Image)(resources.GetObject("tb5_InsertLine.Image")));
            this.tb5_InsertLine.Name = "tb5_InsertLine";
            this.tb5_InsertLine.Tag = "208";
            this.tb5_InsertLine.Text = "行の挿入";
            this.tb5_InsertLine.Click += new System.EventHandler(this.tb5_InsertLine_Click);
            // 
            // tb6_DeleteLine
            // 
            this.tb6_DeleteLine.Enabled = false;
            this.tb6_DeleteLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb6_DeleteLine.Image = ((System.Drawing.Image)(resources.GetObject("tb6_DeleteLine.Image")));
            this.tb6_DeleteLine.Name = "tb6_DeleteLine";
            this.tb6_DeleteLine.Tag = "209";
            this.tb6_DeleteLine.Text = "行の削除";
            this.tb6_DeleteLine.Click += new System.EventHandler(this.tb6_DeleteLine_Click);
            // 
            // tb7_Copy
            // 
            this.tb7_Copy.Enabled = false;
            this.tb7_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb7_Copy.Image = ((System.Drawing.Image)(resources.GetObject("tb7_Copy.Image")));
            this.tb7_Copy.Name = "tb7_Copy";
            this.tb7_Copy.Tag = "4046";
            this.tb7_Copy.Text = "コピー";
            this.tb7_Copy.Click += new System.EventHandler(this.tb7_Copy_Click);
            // 
            // tb8_Paste
            // 
            this.tb8_Paste.Enabled = false;
            this.tb8_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb8_Paste.Image = ((System.Drawing.Image)(resources.GetObject("tb8_Paste.Image")));
            this.tb8_Paste.Name = "tb8_Paste";
            this.tb8_Paste.Tag = "4047";
            this.tb8_Paste.Text = "貼り付け";
            this.tb8_Paste.Click += new System.EventHandler(this.tb8_Paste_Click);
            // 
            // _tbToolBar_Button11
            // 
            this._tbToolBar_Button11.Name = "_tbToolBar_Button11";
            // 
            // tb9_ReadCtPos
            // 
            this.tb9_ReadCtPos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb9_ReadCtPos.Image = ((System.Drawing.Image)(resources.GetObject("tb9_ReadCtPos.Image")));
            this.tb9_ReadCtPos.Name = "tb9_ReadCtPos";
            this.tb9_ReadCtPos.Tag = "4048";
            this.tb9_ReadCtPos.Text = "位置データをコントローラから読込み";
            this.tb9_ReadCtPos.Click += new System.EventHandler(this.tb9_ReadCtPos_Click);
            // 
            // tb9_ReadCtPrg
            // 
            this.tb9_ReadCtPrg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb9_ReadCtPrg.Image = ((System.Drawing.Image)(resources.GetObject("tb9_ReadCtPrg.Image")));
            this.tb9_ReadCtPrg.Name = "tb9_ReadCtPrg";
            this.tb9_ReadCtPrg.Tag = "4049";
            this.tb9_ReadCtPrg.Text = "プログラムをコントローラから読込み";
            this.tb9_ReadCtPrg.Click += new System.EventHandler(this.tb9_ReadCtPrg_Click);
            // 
            // _tbToolBar_Button13
            // 
            this._tbToolBar_Button13.Name = "_tbToolBar_Button13";
            // 
            // tb10_DataCheck
            // 
            this.tb10_DataCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb10_DataCheck.Image = ((System.Drawing.Image)(resources.GetObject("tb10_DataCheck.Image")));
            this.tb10_DataCheck.Name = "tb10_DataCheck";
            this.tb10_DataCheck.Tag = "4050";
            this.tb10_DataCheck.Text = "データチェック";
            this.tb10_DataCheck.Click += new System.EventHandler(this.tb10_DataCheck_Click);
            // 
            // _tbToolBar_Button15
            // 
            this._tbToolBar_Button15.Name = "_tbToolBar_Button15";
            // 
            // tb11_WriteCt
            // 
            this.tb11_WriteCt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb11_WriteCt.Image = ((System.Drawing.Image)(resources.GetObject("tb11_WriteCt.Image")));
            this.tb11_WriteCt.Name = "tb11_WriteCt";
            this.tb11_WriteCt.Tag = "4051";
            this.tb11_WriteCt.Text = "コントローラへ書込み";
            this.tb11_WriteCt.Click += new System.EventHandler(this.tb11_WriteCt_Click);
            // 
            // _tbToolBar_Button17
            // 
            this._tbToolBar_Button17.Name = "_tbToolBar_Button17";
            // 
            // tb12_DataVerify
            // 
            this.tb12_DataVerify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb12_DataVerify.Image = ((System.Drawing.Image)(resources.GetObject("tb12_DataVerify.Image")));
            this.tb12_DataVerify.Name = "tb12_DataVerify";
            this.tb12_DataVerify.Tag = "4052";
            this.tb12_DataVerify.Text = "コントローラと照合";
            this.tb12_DataVerify.Click += new System.EventHandler(this.tb12_DataVerify_Click);
            // 
            // _tbToolBar_Button19
            // 
            this._tbToolBar_Button19.Name = "_tbToolBar_Button19";
            // 
            // tb13_Print
            // 
            this.tb13_Print.Enabled = false;
            this.tb13_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb13_Print.Image = ((System.Drawing.Image)(resources.GetObject("tb13_Print.Image")));
            this.tb13_Print.Name = "tb13_Print";
            this.tb13_Print.Tag = "4053";
            this.tb13_Print.Text = "印刷";
            this.tb13_Print.Click += new System.EventHandler(this.tb13_Print_Click);
            // 
            // _tbToolBar_Button21
            // 
            this._tbToolBar_Button21.Name = "_tbToolBar_Button21";
            // 
            // tb14_Monitor
            // 
            this.tb14_Monitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb14_Monitor.Image = ((System.Drawing.Image)(resources.GetObject("tb14_Monitor.Image")));
            this.tb14_Monitor.Name = "tb14_Monitor";
            this.tb14_Monitor.Tag = "3062";
            this.tb14_Monitor.Text = "モニタ/プログラム実行";
            this.tb14_Monitor.Click += new System.EventHandler(this.tb14_Monitor_Click);
            // 
            // _tbToolBar_Button23
            // 
            this._tbToolBar_Button23.Name = "_tbToolBar_Button23";
            // 
            // tb15_Teaching
            // 
            this.tb15_Teaching.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tb15_Teaching.Image = ((System.Drawing.Image)(resources.GetObject("tb15_Teaching.Image")));
            this.tb15_Teaching.Name = "tb15_Teaching";
            this.tb15_Teaching.Tag = "4054";
            this.tb15_Teaching.Text = "ティーチング";
            this.tb15_Teaching.Click += new System.EventHandler(this.tb15_Teaching_Click);
            // 
            // tbSubToolBar
            // 
            this.tbSubToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOnline,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.toolStripSeparator5,
            this.btnAlarmReset});
            this.tbSubToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbSubToolBar.Location = new System.Drawing.Point(0, 49);
            this.tbSubToolBar.Name = "tbSubToolBar";
            // 
            // btnOnline
            // 
            this.btnOnline.AutoSize = false;
            this.btnOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOnline.Name = "btnOnline";
            this.btnOnline.Size = new System.Drawing.Size(80, 22);
            this.btnOnline.Tag = "4055";
            this.btnOnline.Text = "オンライン";
            this.btnOnline.Click += new System.EventHandler(this.btnOnline_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(330, 22);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // btnAlarmReset
            // 
            this.btnAlarmReset.AutoSize = false;
            this.btnAlarmReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAlarmReset.Name = "btnAlarmReset";
            this.btnAlarmReset.Size = new System.Drawing.Size(130, 22);
            this.btnAlarmReset.Tag = "970";
            this.btnAlarmReset.Text = "アラームリセット";
            this.btnAlarmReset.Click += new System.EventHandler(this.btnAlarmReset_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblPulsePerMm,
            this.lblMmPerPulse});
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Location = new System.Drawing.Point(0, 658);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            // 
            // lblStatus
            // 
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblPulsePerMm
            // 
            this.lblPulsePerMm.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.lblPulsePerMm.Name = "lblPulsePerMm";
            // 
            // lblMmPerPulse
            // 
            this.lblMmPerPulse.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.lblMmPerPulse.Name = "lblMmPerPulse";
            // 
            // lblComPort
            // 
            this.lblComPort.Location = new System.Drawing.Point(86, 52);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(40, 18);
            this.lblComPort.Tag = "4056";
            this.lblComPort.Text = "ポート";
            this.lblComPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imgPortGray
            // 
            this.imgPortGray.Image = ((System.Drawing.Image)(resources.GetObject("imgPortGray.Image")));
            this.imgPortGray.Location = new System.Drawing.Point(130, 53);
            this.imgPortGray.Name = "imgPortGray";
            this.imgPortGray.Size = new System.Drawing.Size(16, 16);
            this.imgPortGray.TabStop = false;
            // 
            // imgPortGreen
            // 
            this.imgPortGreen.Image = ((System.Drawing.Image)(resources.GetObject("imgPortGreen.Image")));
            this.imgPortGreen.Location = new System.Drawing.Point(130, 53);
            this.imgPortGreen.Name = "imgPortGreen";
            this.imgPortGreen.Size = new System.Drawing.Size(16, 16);
            this.imgPortGreen.TabStop = false;
            this.imgPortGreen.Visible = false;
            // 
            // imgAlarmGray
            // 
            this.imgAlarmGray.Image = ((System.Drawing.Image)(resources.GetObject("imgAlarmGray.Image")));
            this.imgAlarmGray.Location = new System.Drawing.Point(160, 53);
            this.imgAlarmGray.Name = "imgAlarmGray";
            this.imgAlarmGray.Size = new System.Drawing.Size(16, 16);
            this.imgAlarmGray.TabStop = false;
            // 
            // imgAlarmLed
            // 
            this.imgAlarmLed.Image = ((System.Drawing.Image)(resources.GetObject("imgAlarmLed.Image")));
            this.imgAlarmLed.Location = new System.Drawing.Point(160, 53);
            this.imgAlarmLed.Name = "imgAlarmLed";
            this.imgAlarmLed.Size = new System.Drawing.Size(16, 16);
            this.imgAlarmLed.TabStop = false;
            this.imgAlarmLed.Visible = false;
            // 
            // lblAlarm
            // 
            this.lblAlarm.Location = new System.Drawing.Point(180, 52);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(230, 18);
            this.lblAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainProgress
            // 
            this.MainProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MainProgress.Location = new System.Drawing.Point(742, 28);
            this.MainProgress.Name = "MainProgress";
            this.MainProgress.Size = new System.Drawing.Size(250, 17);
            this.MainProgress.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.Location = new System.Drawing.Point(742, 52);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(170, 18);
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgress.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(922, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 22);
            this.btnCancel.Tag = "4057";
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TimerPort
            // 
            this.TimerPort.Interval = 500;
            this.TimerPort.Tick += new System.EventHandler(this.TimerPort_Tick);
            // 
            // TimerMenu
            // 
            this.TimerMenu.Enabled = true;
            this.TimerMenu.Interval = 200;
            this.TimerMenu.Tick += new System.EventHandler(this.TimerMenu_Tick);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // FrmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.MainProgress);
            this.Controls.Add(this.lblAlarm);
            this.Controls.Add(this.imgAlarmLed);
            this.Controls.Add(this.imgAlarmGray);
            this.Controls.Add(this.imgPortGreen);
            this.Controls.Add(this.imgPortGray);
            this.Controls.Add(this.lblComPort);
            this.Controls.Add(this.tbSubToolBar);
            this.Controls.Add(this.tbMainToolBar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "FrmMain";
            this.Text = "XA_PA4";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragDrop);
            this.MdiChildActivate += new System.EventHandler(this.FrmMain_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragEnter);
            // ファイルはMDIクライアント領域へドロップされるため、同じ処理へ渡す
            foreach (System.Windows.Forms.Control ctl in this.Controls)
            {
                if (ctl is System.Windows.Forms.MdiClient)
                {
                    ctl.AllowDrop = true;
                    ctl.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragDrop);
                    ctl.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragEnter);
                }
            }
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.tbMainToolBar.ResumeLayout(false);
            this.tbMainToolBar.PerformLayout();
            this.tbSubToolBar.ResumeLayout(false);
            this.tbSubToolBar.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortGray)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarmGray)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAlarmLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
