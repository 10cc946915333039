/*
 * Declares the main window's state: four static per-axis flags shared by every instance, a few
 * per-instance boolean and numeric fields, and the fields for the menus, toolbars, status
 * indicators, timers, print objects and progress controls it shows. The static flags belong to the
 * type, not to one window, so any code can read them without a form reference. Dispose is the only
 * method; it releases the component container and then hands the rest of teardown to Form.Dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;

using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	public partial class FrmMain : Form
	{
        // 2015.12.15 クライアント改修対応 --- >>>
        /// <summary>
        /// 1軸が回転軸（デバイス名に R を含む）
        /// </summary>
        public static bool TypeR1;
        /// <summary>
        /// 2軸が回転軸（デバイス名に R を含む）
        /// </summary>
        public static bool TypeR2;
        /// <summary>
        /// 3軸が回転軸（デバイス名に R を含む）
        /// </summary>
        public static bool TypeR3;
        /// <summary>
        /// 4軸が回転軸（デバイス名に R を含む）
        /// </summary>
        public static bool TypeR4;
        // 2015.12.15 クライアント改修対応 --- <<<

        private double VerPrgCheck = 0;
        /// <summary>
        /// These four flags are per-instance and start false, unlike the static TypeR1 to TypeR4
        /// above, which all FrmMain objects share.
        /// </summary>
        private bool FRVerError = false;    //BIT数
        private bool ALTVerError = false;    //補助bit数
        private bool PLSVerError = false;    //パルスレ－ト
        private bool PauseVerError = false;    //一時停止
        /// <summary>
        /// Public, so other objects can read or set it directly; like every bool field here it
        /// starts false.
        /// </summary>
        public bool ResetCompFalg;

        #region Private Member

        /// <summary>
        /// Container whose contents Dispose releases; it may stay null, which Dispose checks before
        /// using it.
        /// </summary>
        private IContainer components;
		private bool m_bMainExit;
        #endregion
        /// <summary>
        /// Standard dispose pattern: owned components are released only when disposing is true,
        /// meaning an explicit Dispose call rather than finalization, because during finalization
        /// other managed objects may already be gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Without the null check, an explicit Dispose on a form whose container was never
            // created would throw NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so Form.Dispose can free the window handle
            // and dispose child controls on every path.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Most of these control fields are public, so any object holding the form can change items
        /// and buttons directly; WinForms controls must still be touched only on the thread that
        /// created them, so work on other threads has to go through Invoke or BeginInvoke.
        /// </summary>
        public System.Windows.Forms.MenuStrip MainMenu;
        public System.Windows.Forms.ToolStripMenuItem mnuFile;
        public System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        public System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        public System.Windows.Forms.ToolStripSeparator mnuFileBar1;
        public System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        public System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        public System.Windows.Forms.ToolStripSeparator mnuFileBar2;
        public System.Windows.Forms.ToolStripMenuItem mnuFilePageSetup;
        public System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
        public System.Windows.Forms.ToolStripSeparator mnuFileBar3;
        public System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        public System.Windows.Forms.ToolStripSeparator _mnuFileRecent_0;
        public System.Windows.Forms.ToolStripMenuItem mnuEdit;
        public System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        public System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        public System.Windows.Forms.ToolStripMenuItem mnuEditInsertLine;
        public System.Windows.Forms.ToolStripMenuItem mnuEditLineDelete;
        public System.Windows.Forms.ToolStripMenuItem mnuView;
        public System.Windows.Forms.ToolStripMenuItem mnuViewParameta;
        public System.Windows.Forms.ToolStripMenuItem mnuViewOption;
        public System.Windows.Forms.ToolStripMenuItem mnuPosi;
        public System.Windows.Forms.ToolStripMenuItem mnuReadPos;
        public System.Windows.Forms.ToolStripMenuItem mnuCheckPos;
        public System.Windows.Forms.ToolStripMenuItem mnuWritePos;
        public System.Windows.Forms.ToolStripMenuItem mnuCollationPos;
        /// <summary>
        /// Unlike the neighbouring mnuCont and mnuSetting, this item and the program-related items
        /// below are private, so only code inside FrmMain can reach them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuProgram;
        public System.Windows.Forms.ToolStripMenuItem mnuCont;
        public System.Windows.Forms.ToolStripMenuItem mnuContModeReset;
        public System.Windows.Forms.ToolStripMenuItem mnuContCtversion;
        public System.Windows.Forms.ToolStripMenuItem mnuSetting;
        public System.Windows.Forms.ToolStripMenuItem mnuSettingOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        public System.Windows.Forms.ToolStripMenuItem mnuHelp;
        public System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        public System.Windows.Forms.ToolStripSeparator mnuHelpBar1;
        public System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        public System.Windows.Forms.ToolStripMenuItem mnuPopup;
        public System.Windows.Forms.ToolStripMenuItem mnuPopupCopy;
        public System.Windows.Forms.ToolStripMenuItem mnuPopupPaste;
        public System.Windows.Forms.ToolStripMenuItem mnuPopupLineInsert;
        public System.Windows.Forms.ToolStripMenuItem mnuPopupLineDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuReadPrg;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckPrg;
        private System.Windows.Forms.ToolStripMenuItem mnuWritePrg;
        private System.Windows.Forms.ToolStripMenuItem mnuCollationPrg;
        private System.Windows.Forms.ToolStripMenuItem mnuDeletePrg;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingDeviceOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuSettingDeviceOffline;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowCascade;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnuWindowTileVertical;
        private System.Windows.Forms.ToolStripMenuItem mnuNewPos;
        private System.Windows.Forms.ToolStripMenuItem mnuNewPrg;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenPos;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenPrg;
        public System.Windows.Forms.ToolStrip tbMainToolBar;
        public System.Windows.Forms.ToolStripButton tb1_NewPos;
        public System.Windows.Forms.ToolStripButton tb2_OpenPos;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// The numeric prefixes on toolbar buttons aren't unique: tb3, tb4 and tb9 each appear
        /// twice, so a button can't be identified by its number alone.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tb3_NewPrg;
        private System.Windows.Forms.ToolStripButton tb4_OpenPrg;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button3;
        public System.Windows.Forms.ToolStripButton tb3_Save;
        public System.Windows.Forms.ToolStripButton tb4_SaveAs;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button6;
        public System.Windows.Forms.ToolStripButton tb5_InsertLine;
        public System.Windows.Forms.ToolStripButton tb6_DeleteLine;
        public System.Windows.Forms.ToolStripButton tb7_Copy;
        public System.Windows.Forms.ToolStripButton tb8_Paste;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button11;
        public System.Windows.Forms.ToolStripButton tb9_ReadCtPos;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button13;
        public System.Windows.Forms.ToolStripButton tb10_DataCheck;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button15;
        public System.Windows.Forms.ToolStripButton tb11_WriteCt;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button17;
        public System.Windows.Forms.ToolStripButton tb12_DataVerify;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button19;
        public System.Windows.Forms.ToolStripButton tb13_Print;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button21;
        public System.Windows.Forms.ToolStripButton tb14_Monitor;
        public System.Windows.Forms.ToolStripSeparator _tbToolBar_Button23;
        public System.Windows.Forms.ToolStripButton tb15_Teaching;
        private System.Windows.Forms.ToolStripButton tb9_ReadCtPrg;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label lblComPort;
        public System.Windows.Forms.PictureBox imgPortGreen;
        public System.Windows.Forms.PictureBox imgAlarmLed;
        private System.Windows.Forms.Label lblAlarm;
        public System.Windows.Forms.ToolStrip tbSubToolBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so its handler can update
        /// controls without Invoke, but a slow handler stalls the window.
        /// </summary>
        private System.Windows.Forms.Timer TimerPort;
        public System.Windows.Forms.ToolStripButton btnOnline;
        public System.Windows.Forms.ToolStripButton btnAlarmReset;
        /// <summary>
        /// The dialog lets the user pick printer settings; the PrintDocument raises PrintPage once
        /// per page, and printing continues only while the handler sets HasMorePages to true.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        public System.Windows.Forms.ToolStripStatusLabel lblStatus;
        /// <summary>
        /// Same timer type as TimerPort, so its ticks also run on the UI thread and never overlap
        /// with other UI event handlers.
        /// </summary>
        private System.Windows.Forms.Timer TimerMenu;
        public System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Setting Value outside Minimum to Maximum (0 to 100 by default) throws
        /// ArgumentOutOfRangeException, so values must be clamped or the range set first.
        /// </summary>
        public System.Windows.Forms.ProgressBar MainProgress;
        public System.Windows.Forms.Label lblProgress;
        public System.Windows.Forms.PictureBox imgAlarmGray;
        public System.Windows.Forms.PictureBox imgPortGray;
        // 2015.12.15 クライアント改修対応 --- >>>
        public System.Windows.Forms.ToolStripMenuItem mnuSettingOffline;
        // 2015.12.15 クライアント改修対応 --- <<<
        public System.Windows.Forms.ToolStripStatusLabel lblPulsePerMm;
        /// <summary>
        /// These are ToolStripStatusLabel items, which show only after being added to a
        /// StatusStrip's Items collection; assigning the field alone displays nothing.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lblMmPerPulse;
        public System.Windows.Forms.ToolStripMenuItem mnuMonitor;

		#endregion
	}
}
