/*
 * Collects the tool's shared constants, global state, localized strings, mm/pulse conversion,
 * fixed-array helpers, INI persistence and plain data classes in one static class. The string
 * table is read once from Strings.tsv beside the executable, with each id stored twice: Japanese
 * at the id and English at id + D_LANGUAGE_OFFSET. GetResourceStr adds LangResBase to choose
 * between them. LangResBase starts from the OS UI language and is set again by SystemInfo.ReadIni,
 * so text fetched before that call uses the OS default. Each settings object owns one INI section,
 * which WriteIniSection rewrites whole while keeping the other sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using XA_PA4;

/// <summary>
/// 共通定義（定数・共有データ・文字列リソース・単位変換）
/// </summary>
public static class Common
{
    #region 定数

    public const int D_MAX_AXIS_NUM = 4;                // 軸数
    /// <summary>
    /// Position 256 is the top number and is sent as hex "100" (256 = 0x100); position 1 is "001".
    /// </summary>
    public const int D_POS_MAX = 256;                   // ポジション数（通信上は16進3桁の 001～100）
    public const int D_PRG_MAX = 50;                    // プログラム数
    public const int D_MAX_PRG_EXEC = 10;               // 同時実行プログラム数
    /// <summary>
    /// With D_PRG_STEP_CHG_IDX = 10, program 10 may hold up to 255 steps and program 11 up to 100.
    /// </summary>
    public const int D_MAX_PRG_STEP_1 = 255;            // 最大ステップ数（プログラムNo.1～D_PRG_STEP_CHG_IDX）
    public const int D_MAX_PRG_STEP_2 = 100;            // 最大ステップ数（それ以降のプログラム）
    public const int D_PRG_STEP_CHG_IDX = 10;           // 最大ステップ数が切り替わるプログラムNo.
    public static readonly bool D_SHOW_PRG_SEL_DLG = false; // 新規プログラム作成時にプログラムNo.を選択するか
    public const string D_ACT_NAME = "XA";              // アクチュエータ名（2文字）
    public const string D_KIND_NAME = "XA-PA4";         // .xad/.prg ファイルのキーワード
    public const string D_OLD_KIND_NAME1 = "XA-PA3";    // 旧キーワード（.prg はタイトル行あり）
    public const string D_OLD_KIND_NAME2 = "XA-PA";     // 旧キーワード（.prg はタイトル行なし）
    public const string D_POS_EXTENSION = ".xad";
    public const string D_PRG_EXTENSION = ".prg";
    public const string D_COMMAND_LIST_FILE = "CommandList.csv";
    public const string D_DEVICE_LIST_FILE = "DeviceList.csv";
    public const string D_ERROR_LIST_FILE = "ErrorList.csv";     // エラーコードリスト（1行 = コード,日本語,英語）
    public const string D_HELP_FILE = "XA_PA4.htm";
    public const string D_HELP_FILE_E = "XA_PA4_E.htm";
    /// <summary>
    /// LoadStringTable stores a line's English text at id + 10000, so the English of message 3235
    /// sits at key 13235.
    /// </summary>
    public const int D_LANGUAGE_OFFSET = 10000;         // 英語文字列のリソース番号オフセット

    // 設定ファイル・文字列テーブル（プログラムのフォルダ）
    private const string D_INI_FILE = "XA_PA4.ini";
    private const string D_STRING_FILE = "Strings.tsv";

    // 通信
    public const int D_COMM_SPEED = 38400;
    public const Parity D_COMM_PARITY = Parity.None;
    public const int D_COMM_DATA_BITS = 8;
    public const StopBits D_COMM_STOP_BITS = StopBits.One;
    public const int D_COMM_TIME_OUT = 3000;            // ms
    public const int D_COMM_TIME_OUT_SHORT = 1000;      // ms
    public const int D_COMM_BUFF_SIZE = 8192;           // 最大応答（プログラム一括読出し）より大きく
    public const int D_COMM_DELAY = 20;                 // ms
    /// <summary>
    /// With D_COMM_RESEND_NUM = 1, a request that gets no reply within 500 ms is sent once more, so
    /// it is sent at most twice.
    /// </summary>
    public const int D_COMM_FIRST_TIME_OUT = 500;       // 無応答で再送するまでの時間 ms
    public const int D_COMM_RESEND_NUM = 1;             // 無応答時の再送回数
    public const int D_CMD_SEND_RPTCNT = 3;             // *Rpt 系の送信回数

    // .xad ファイルに書く固定値（読込み時は使わない）
    public const int D_INIT_VEL = 100;
    public const int D_INIT_ACC = 100;
    public const int D_INIT_PUSH_FORCE = 0;
    public const int D_INIT_PUSH_POS = 0;
    public const int D_INIT_ITPL = 0;
    public const int D_INIT_OUT = 0;
    public const int D_INIT_SM = 0;

    // mm 値は画面表示（小数3桁）の精度とみなす：表示値を再変換しても同じパルスに戻る
    private const double D_MM_DISP_TOLERANCE = 0.0005;

    #endregion

    #region 列挙

    // 値はリソース番号
    public enum D_RESID { MSG_WAIT_COMM = 368, MSG_STS_CMD_ERR = 415, MSG_WARN_WRONG_CTRL = 3232, MSG_WARN_CHECK_CTRLKEY = 3233, MSG_WARN_TIMEOUT = 3234 }
    /// <summary>
    /// DispMessage(MessageCode) casts this value to its string id.
    /// </summary>
    public enum MessageCode { E_COMM_OPEN_FAIL = 3235 }
    public enum E_STRING_NUM { MOTOR_X_TYPE = 220, MOTOR_Y_TYPE = 221, MOTOR_Z_TYPE = 222, MOTOR_T_TYPE = 223, LIMIT_INSERT = 3236, LIMIT_DELETE = 3237, LIMIT_POSITION = 3238, POS_DATA_PASTE = 3239 }

    public enum E_AXIS_NUM { eX = 0, eY = 1, eZ = 2, eI = 3 }
    public enum AxisNo { Axis1 = 0, Axis2 = 1, Axis3 = 2, Axis4 = 3 }
    // 値はコマンドの1桁
    public enum JogMode { Disable = 0, Enable = 1, DirectTeaching = 2 }
    public enum IoMode { Normal = 0, Check = 1 }
    public enum JogDir { Fwd = 1, Back = 2 }
    public enum PosKind { INVALID = 0, ABSOLUTE = 1 }
    public enum DropFileType { Non = 0, Position, Program }
    public enum DeviceSetMethod { NowSetting = 0, FileSetting, ReadParam }
    // 値はタブ・グリッドの行/列番号
    public enum MonitorTab { IoMonitor = 0, Variable = 1, Program = 2 }
    public enum OutputDisp1 { OUT1 = 0, OUT2, OUT3, OUT4, OUT5, OUT6, OUT7, OUT8, OUT9, OUT10, OUT11, OUT12, OUT13, OUT14, OUT15, OUT16 }
    public enum OutputDisp2 { ALM = 0, RDY = 1, RUN = 2, IN_P = 3 }
    public enum PosColumn { No = 0, Axis1 = 1, Axis2 = 2, Axis3 = 3, Axis4 = 4, Comment = 5 }
    public enum PrgColumn { No = 0, Command = 1, Operation1 = 2, Operation2 = 3, Condition = 4, Result = 5, Comment = 6 }
    public enum PrgFileItem { Command = 0, Operation1 = 1, Operation2 = 2, Condition = 3, Result = 4 }
    public enum MoveTestStep { Move = 0, Wait = 1, Timer = 2 }
    public enum PrintMode { Position = 0, Program = 1 }

    #endregion

    #region 共有データ

    /// <summary>
    /// Holds the field defaults until SystemInfo.ReadIni is called.
    /// </summary>
    public static SystemInfo g_SystemInfo = new SystemInfo();
    public static CommProc g_Comm = new CommProc();
    public static PositionInfo g_PosInfo = new PositionInfo();
    public static ArrayList g_AxisDataList = new ArrayList();    // DeviceData（FrmMain_Load で4軸分）
    public static ArrayList g_arrDeviceList = new ArrayList();   // DeviceSize（デバイスリスト）
    public static ArrayList g_CommandList = new ArrayList();     // ProgramFormat（添字+1 がコマンドコード）
    public static ArrayList g_ErrorList = new ArrayList();       // エラーコードリスト（FrmMain.GetErrList）
    public static SystemParameter g_SystemParam = new SystemParameter();
    public static ArrayList g_arrFlgList = new ArrayList();      // FlgVariableData（モニタ対象）
    public static ArrayList g_arrVariList = new ArrayList();
    public static ArrayList g_arrPosVariList = new ArrayList();
    // 0：日本語OS（言語を選択できる）／1：その他（英語）
    public static int g_OsType = (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja") ? 0 : 1;
    // 0：日本語／D_LANGUAGE_OFFSET：英語（SystemInfo.ReadIni で決まる）
    public static int LangResBase = (g_OsType == 1) ? D_LANGUAGE_OFFSET : 0;

    // 文字列テーブル（読込み後は読み取り専用）
    private static readonly Dictionary<int, string> m_dicString = LoadStringTable();

    #endregion

    #region 文字列リソース

    /// <summary>
    /// 文字列テーブル読込み（1行 = 番号 TAB 日本語 TAB 英語、"\n" は改行）
    /// </summary>
    private static Dictionary<int, string> LoadStringTable()
    {
        Dictionary<int, string> dicString = new Dictionary<int, string>();
        string strPath = Path.Combine(Application.StartupPath, D_STRING_FILE);
        // Without the file the table stays empty, so every GetResourceStr returns "" and
        // GetTextFromTag keeps the designer text.
        if (!File.Exists(strPath))
        {
            return dicString;
        }

        foreach (string strLine in File.ReadAllLines(strPath, System.Text.Encoding.UTF8))
        {
            // The two-character sequence backslash-n becomes CRLF before splitting, so a message
            // can span several lines while its entry stays on one file line.
            string[] arrField = strLine.Replace("\\n", "\r\n").Split('\t');
            int nId;
            // Lines with fewer than three fields or a non-numeric first field, such as a header,
            // are skipped; a repeated id keeps the last line's texts.
            if (arrField.Length >= 3 && int.TryParse(arrField[0], out nId))
            {
                dicString[nId] = arrField[1];
                dicString[nId + D_LANGUAGE_OFFSET] = arrField[2];
            }
        }
        return dicString;
    }

    /// <summary>
    /// 文字列取得（選択中の言語、無い番号は ""）
    /// </summary>
    public static string GetResourceStr(int p_nId)
    {
        string strValue;
        // Example: id 3235 with LangResBase 10000 reads key 13235; an absent key gives "" rather
        // than an exception.
        return m_dicString.TryGetValue(p_nId + LangResBase, out strValue) ? strValue : "";
    }

    public static DialogResult DispMessage(int p_nId)
    {
        return DispMessage(p_nId, MessageBoxButtons.OK);
    }

    public static DialogResult DispMessage(int p_nId, MessageBoxButtons p_Buttons)
    {
        // The caption is the product name; an id with no entry shows an empty message.
        return MessageBox.Show(GetResourceStr(p_nId), Application.ProductName, p_Buttons);
    }

    public static DialogResult DispMessage(MessageCode p_Code)
    {
        return DispMessage((int)p_Code);
    }

    /// <summary>
    /// 画面の文字列設定：Tag が番号の文字列であるコントロール・メニュー項目の Text を置き換える
    /// </summary>
    public static void InitFormDisp(Control p_Ctrl)
    {
        // Only a string Tag that parses as a non-negative integer counts; the control's own text
        // is set before its children are visited.
        if (GetTagId(p_Ctrl.Tag) >= 0)
        {
            p_Ctrl.Text = GetTextFromTag(p_Ctrl.Tag, p_Ctrl.Text);
        }
        foreach (Control ctrl in p_Ctrl.Controls)
        {
            InitFormDisp(ctrl);
        }
        // ToolStrip items are not in Controls, so menus and tool bars need this separate walk;
        // MenuStrip derives from ToolStrip and is covered here.
        ToolStrip toolStrip = p_Ctrl as ToolStrip;
        if (toolStrip != null)
        {
            InitItemDisp(toolStrip.Items);
        }
    }

    private static void InitItemDisp(ToolStripItemCollection p_Items)
    {
        foreach (ToolStripItem item in p_Items)
        {
            if (GetTagId(item.Tag) >= 0)
            {
                item.Text = GetTextFromTag(item.Tag, item.Text);
            }
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null)
            {
                // Submenus recurse through DropDownItems, so menu items at every depth are
                // translated.
                InitItemDisp(dropDown.DropDownItems);
            }
        }
    }

    /// <summary>
    /// Tag が番号ならその文字列（無ければ p_strText）、それ以外は p_strText
    /// </summary>
    public static string GetTextFromTag(object p_Tag, string p_strText)
    {
        int nId = GetTagId(p_Tag);
        if (nId < 0)
        {
            return p_strText;
        }
        string strValue = GetResourceStr(nId);
        // Example: Tag "4411" with no table entry leaves "バージョン" in place, because an empty lookup
        // falls back to the given text.
        return (strValue.Length > 0) ? strValue : p_strText;
    }

    private static int GetTagId(object p_Tag)
    {
        int nId;
        string strTag = p_Tag as string;
        // Null, non-string and non-numeric tags give -1; a negative numeric Tag such as "-1" is
        // also skipped, since callers test for >= 0.
        return (strTag != null && int.TryParse(strTag, out nId)) ? nId : -1;
    }

    #endregion

    #region 単位変換・配列操作

    /// <summary>
    /// パルス→mm（リード÷1回転のパルス数）
    /// </summary>
    public static double GetPulseToMm(DeviceData p_Dev, long p_nPulse)
    {
        // Dividing by a zero PPR in double arithmetic would give infinity or NaN, so an unset axis
        // yields 0.0 instead.
        if (p_Dev.nDevPPR == 0)
        {
            return 0.0;
        }
        // Example: lead 6, PPR 800, 400 pulses gives 400 × 6 / 800 = 3.0 mm.
        return (double)p_nPulse * p_Dev.nDevLead / p_Dev.nDevPPR;
    }

    /// <summary>
    /// mm→パルス（端数は nCalcMethod 1：切り上げ／0：切り捨て、符号はそのまま）
    /// </summary>
    public static long GetMmToPulse(DeviceData p_Dev, double p_dMm)
    {
        // An axis without a lead converts every length to 0 pulses.
        if (p_Dev.nDevLead == 0)
        {
            return 0;
        }
        // Rounding works on the magnitude and the sign is restored at the end, so a negative entry
        // rounds the same way as its positive counterpart.
        double dMm = Math.Abs(p_dMm);
        double dPulse;
        if (g_SystemInfo.nCalcMethod == 1)
        {
            // Ceiling mode first subtracts the tolerance, so a displayed value slightly above a
            // pulse boundary does not step to the next pulse. Rounding to 6 digits removes float
            // noise such as 3.0000000001, which Ceiling would turn into 4. Example with lead 6,
            // PPR 800: 0.023 mm gives 0.0225 × 800 / 6 = 3.0, so 3 pulses, where a plain ceiling
            // of 3.07 would give 4.
            dPulse = Math.Ceiling(Math.Round((dMm - D_MM_DISP_TOLERANCE) * p_Dev.nDevPPR / p_Dev.nDevLead, 6));
        }
        else
        {
            // Floor mode adds the tolerance instead. Example with lead 6, PPR 800: 0.022 mm gives
            // 0.0225 × 800 / 6 = 3.0, so 3 pulses, where a plain floor of 2.93 would give 2.
            dPulse = Math.Floor(Math.Round((dMm + D_MM_DISP_TOLERANCE) * p_Dev.nDevPPR / p_Dev.nDevLead, 6));
        }
        // In ceiling mode an input below the tolerance, such as 0.0002 mm, gives a negative
        // product; this clamps it to 0 pulses.
        dPulse = Math.Max(dPulse, 0.0);
        // Example: -0.022 mm with lead 6, PPR 800 in floor mode gives -3.
        return (long)((p_dMm < 0) ? -dPulse : dPulse);
    }

    /// <summary>
    /// 入力 mm を実際に移動できる mm（パルスに変換して戻した値）にする
    /// </summary>
    public static double GetMmToUseMm(int p_nLead, int p_nPPR, double p_dMm)
    {
        // With no lead or PPR the value passes through unquantized.
        if (p_nLead == 0 || p_nPPR == 0)
        {
            return p_dMm;
        }
        // A temporary DeviceData carries the given lead and PPR, so the same rounding rules apply,
        // including nCalcMethod. Example with lead 6, PPR 800 in floor mode: 0.031 mm gives 4
        // pulses, which converts back to 0.03 mm.
        DeviceData dev = new DeviceData();
        dev.nDevLead = p_nLead;
        dev.nDevPPR = p_nPPR;
        return GetPulseToMm(dev, GetMmToPulse(dev, p_dMm));
    }

    /// <summary>
    /// 最後の1文字を削除
    /// </summary>
    public static string DeleteLastChar(string p_str)
    {
        // An empty string comes back unchanged.
        return (p_str.Length > 0) ? p_str.Substring(0, p_str.Length - 1) : p_str;
    }

    /// <summary>
    /// 固定長配列への挿入（以降を1つずらし、最後の要素は消える）
    /// </summary>
    public static void Insert<T>(T[] p_arr, T p_Item, int p_nIdx)
    {
        // An index outside the array does nothing.
        if (p_nIdx < 0 || p_arr.Length <= p_nIdx)
        {
            return;
        }
        // Array.Copy handles the overlapping range as if it went through a temporary copy.
        // Example: inserting x at 1 into [a,b,c,d] gives [a,x,b,c], and d is lost.
        Array.Copy(p_arr, p_nIdx, p_arr, p_nIdx + 1, p_arr.Length - p_nIdx - 1);
        p_arr[p_nIdx] = p_Item;
    }

    /// <summary>
    /// 固定長配列からの削除（以降を1つ詰め、最後に p_Fill を入れる）
    /// </summary>
    public static void RemoveAt<T>(T[] p_arr, T p_Fill, int p_nIdx)
    {
        if (p_nIdx < 0 || p_arr.Length <= p_nIdx)
        {
            return;
        }
        // Example: removing index 1 from [a,b,c,d] with fill z gives [a,c,d,z].
        Array.Copy(p_arr, p_nIdx + 1, p_arr, p_nIdx, p_arr.Length - p_nIdx - 1);
        p_arr[p_arr.Length - 1] = p_Fill;
    }

    /// <summary>
    /// 範囲選択ダイアログの開始/終了No.を連動させる（常に 開始 ≦ 終了）。
    /// p_rdoAll（全データ）がある場合は、選択中は開始/終了No.を入力不可にする。
    /// </summary>
    public static void LinkPosRange(RadioButton p_rdoAll, NumericUpDown p_numStart, NumericUpDown p_numEnd)
    {
        // 呼出し側が Minimum/Maximum/Value を設定する途中でも範囲外にならないよう、相手の範囲内でのみ合わせる
        p_numStart.ValueChanged += delegate
        {
            // Raising start above end pulls end up, but only when start fits under end's Maximum,
            // so the assignment cannot throw. End's own handler then sees start ≤ end and does
            // nothing. Example: with end at 15, setting start to 20 makes end 20.
            if(p_numEnd.Value < p_numStart.Value && p_numStart.Value <= p_numEnd.Maximum) p_numEnd.Value = p_numStart.Value;
        };
        p_numEnd.ValueChanged += delegate
        {
            // Lowering end below start pulls start down, but only when end is at or above start's
            // Minimum.
            if(p_numStart.Value > p_numEnd.Value && p_numEnd.Value >= p_numStart.Minimum) p_numStart.Value = p_numEnd.Value;
        };
        if(p_rdoAll != null)
        {
            // Both inputs are enabled only while "all" is unchecked; the immediate call applies
            // the starting state before any change event fires.
            EventHandler h = delegate { p_numStart.Enabled = p_numEnd.Enabled = !p_rdoAll.Checked; };
            p_rdoAll.CheckedChanged += h;
            h(null, EventArgs.Empty);
        }
    }

    #endregion

    #region INIファイル

    /// <summary>
    /// INIファイルの1セクションを読む（ファイル・セクションが無ければ空）
    /// </summary>
    private static Dictionary<string, string> ReadIniSection(string p_strSection)
    {
        // Keys match case-insensitively; a missing file gives an empty dictionary, so every
        // GetIniLong returns its default.
        Dictionary<string, string> dicValue = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string strPath = Path.Combine(Application.StartupPath, D_INI_FILE);
        if (!File.Exists(strPath))
        {
            return dicValue;
        }

        bool bSection = false;
        foreach (string strLine in File.ReadAllLines(strPath))
        {
            string str = strLine.Trim();
            int nPos = str.IndexOf('=');
            // A header line switches collection on or off. Key lines before any header or in other
            // sections are ignored, and a section that appears twice is read from both places.
            if (str.StartsWith("[") && str.EndsWith("]"))
            {
                bSection = string.Compare(str, "[" + p_strSection + "]", true) == 0;
            }
            else if (bSection && nPos > 0)
            {
                // Lines without '=' or starting with it are skipped. The key is trimmed but the
                // value keeps any spaces after '=': "Port = 3" gives " 3", which long.TryParse
                // still accepts. A repeated key keeps its last value.
                dicValue[str.Substring(0, nPos).Trim()] = str.Substring(nPos + 1);
            }
        }
        return dicValue;
    }

    /// <summary>
    /// INIファイルの1セクションを書き換える（他のセクションはそのまま）
    /// </summary>
    private static void WriteIniSection(string p_strSection, params string[] p_arrKeyValue)
    {
        string strPath = Path.Combine(Application.StartupPath, D_INI_FILE);
        List<string> arrLine = new List<string>();
        try
        {
            if (File.Exists(strPath))
            {
                bool bSection = false;
                foreach (string strLine in File.ReadAllLines(strPath))
                {
                    string str = strLine.Trim();
                    if (str.StartsWith("[") && str.EndsWith("]"))
                    {
                        bSection = string.Compare(str, "[" + p_strSection + "]", true) == 0;
                    }
                    // bSection is updated before this test, so the target section's header is
                    // dropped along with its lines; every other line is copied verbatim.
                    if (!bSection)
                    {
                        arrLine.Add(strLine);
                    }
                }
            }
            // The section is appended at the end, so after a write it becomes the last section in
            // the file.
            arrLine.Add("[" + p_strSection + "]");
            // The arguments are key/value pairs; an odd trailing key is ignored.
            for (int i = 0; i + 1 < p_arrKeyValue.Length; i += 2)
            {
                arrLine.Add(p_arrKeyValue[i] + "=" + p_arrKeyValue[i + 1]);
            }
            File.WriteAllLines(strPath, arrLine.ToArray());
        }
        catch (Exception)
        {
            // 書き込めない場合（読み取り専用のフォルダ等）は保存しない
        }
    }

    /// <summary>
    /// 数値の取得（無い・数値でない・範囲外は既定値）
    /// </summary>
    private static long GetIniLong(Dictionary<string, string> p_dicValue, string p_strKey, long p_nDefault, long p_nMin, long p_nMax)
    {
        string strValue;
        long nValue;
        // Out-of-range values are not clamped: MoveVel=1000 with a maximum of 900 yields the
        // default 100, not 900.
        if (p_dicValue.TryGetValue(p_strKey, out strValue) && long.TryParse(strValue, out nValue) &&
            p_nMin <= nValue && nValue <= p_nMax)
        {
            return nValue;
        }
        return p_nDefault;
    }

    #endregion

    #region データクラス

    /// <summary>
    /// システム環境設定
    /// </summary>
    public class SystemInfo
    {
        public int nPort = 1;           // COMポート番号
        public int nAxisNum = D_MAX_AXIS_NUM; // 使用軸数（1～4）
        public int nLanguage = 0;       // 0：日本語／1：英語
        public int nDispMmUnit = 0;     // 0：パルス表示／1：mm表示
        public int nCalcMethod = 0;     // 0：切り捨て／1：切り上げ
        public int nJogAcc = 100;       // ジョグ加速度（1～2000）
        public int nMoveVel = 100;      // 移動速度（1～900）
        public int nMoveAcc = 100;      // 移動加速度（10～2000）
        public long nZWaitPos = 0;      // Z軸待機位置（パルス）

        private const string D_SECTION = "SYSTEM";

        /// <summary>
        /// 読込み（言語もここで決まる）
        /// </summary>
        public void ReadIni()
        {
            Dictionary<string, string> dicValue = ReadIniSection(D_SECTION);
            // Port accepts 0 or more; a negative value falls back to 1.
            nPort = (int)GetIniLong(dicValue, "Port", 1, 0, int.MaxValue);
            nAxisNum = (int)GetIniLong(dicValue, "AxisNum", D_MAX_AXIS_NUM, 1, D_MAX_AXIS_NUM);
            nLanguage = (int)GetIniLong(dicValue, "Language", 0, 0, 1);
            nDispMmUnit = (int)GetIniLong(dicValue, "DispMmUnit", 0, 0, 1);
            nCalcMethod = (int)GetIniLong(dicValue, "CalcMethod", 0, 0, 1);
            nJogAcc = (int)GetIniLong(dicValue, "JogAcc", 100, 1, 2000);
            nMoveVel = (int)GetIniLong(dicValue, "MoveVel", 100, 1, 900);
            nMoveAcc = (int)GetIniLong(dicValue, "MoveAcc", 100, 10, 2000);
            nZWaitPos = GetIniLong(dicValue, "ZWaitPos", 0, long.MinValue, long.MaxValue);

            // Example: Language=0 on a non-Japanese OS still gives 10000; Japanese is used only on
            // a Japanese OS with Language=0. Text already set by InitFormDisp is not updated by
            // this.
            LangResBase = (nLanguage == 1 || g_OsType == 1) ? D_LANGUAGE_OFFSET : 0;
        }

        public void WriteIni()
        {
            // Language is saved from nLanguage, so an English choice forced by the OS is not
            // written back.
            WriteIniSection(D_SECTION,
                "Port", nPort.ToString(), "AxisNum", nAxisNum.ToString(), "Language", nLanguage.ToString(),
                "DispMmUnit", nDispMmUnit.ToString(), "CalcMethod", nCalcMethod.ToString(),
                "JogAcc", nJogAcc.ToString(), "MoveVel", nMoveVel.ToString(), "MoveAcc", nMoveAcc.ToString(),
                "ZWaitPos", nZWaitPos.ToString());
        }
    }

    /// <summary>
    /// 1軸のアクチュエータ設定
    /// </summary>
    public class DeviceData
    {
        public int nAxisNo;                 // 軸番号 0～3（INIのセクション AXIS1～AXIS4）
        public string strDeviceName = "";   // 例 "XA- 28H-050_"
        public int nKind;
        public int nDevLead;                // リード（1回転の移動量）
        public int nDevPPR;                 // 1回転のパルス数
        public long nDevMaxPulse;
        public double nDevMaxStroke;        // mm
        public int nDevSize;                // g_arrDeviceList の添字
        public int nDevSpeed;
        public int nDevStroke;
        public int nWithPG;                 // 1：エンコーダ付き
        public int nWideSlider;             // 1：ワイドスライダ

        public DeviceData() { }
        public DeviceData(int p_nAxisNo) { nAxisNo = p_nAxisNo; }

        /// <summary>
        /// Axis 0 maps to section "AXIS1" and axis 3 to "AXIS4".
        /// </summary>
        private string Section { get { return "AXIS" + (nAxisNo + 1); } }

        public void ReadIni()
        {
            Dictionary<string, string> dicValue = ReadIniSection(Section);
            string strName;
            strDeviceName = dicValue.TryGetValue("DeviceName", out strName) ? strName : "";
            nKind = (int)GetIniLong(dicValue, "Kind", 0, 0, int.MaxValue);
            nDevLead = (int)GetIniLong(dicValue, "Lead", 0, 0, int.MaxValue);
            nDevPPR = (int)GetIniLong(dicValue, "PPR", 0, 0, int.MaxValue);
            nDevMaxPulse = GetIniLong(dicValue, "MaxPulse", 0, 0, long.MaxValue);
            // MaxStroke is parsed with the invariant culture, matching the "R" invariant format in
            // WriteIni, so a value like 12.5 round-trips on any locale; a missing or bad value
            // gives 0.0.
            if (!dicValue.TryGetValue("MaxStroke", out strName) ||
                !double.TryParse(strName, NumberStyles.Float, CultureInfo.InvariantCulture, out nDevMaxStroke))
            {
                nDevMaxStroke = 0.0;
            }
            nDevSize = (int)GetIniLong(dicValue, "Size", 0, 0, int.MaxValue);
            nDevSpeed = (int)GetIniLong(dicValue, "Speed", 0, 0, int.MaxValue);
            nDevStroke = (int)GetIniLong(dicValue, "Stroke", 0, 0, int.MaxValue);
            nWithPG = (int)GetIniLong(dicValue, "WithPG", 0, 0, 1);
            nWideSlider = (int)GetIniLong(dicValue, "WideSlider", 0, 0, 1);
        }

        public void WriteIni()
        {
            WriteIniSection(Section,
                "DeviceName", strDeviceName, "Kind", nKind.ToString(), "Lead", nDevLead.ToString(),
                "PPR", nDevPPR.ToString(), "MaxPulse", nDevMaxPulse.ToString(),
                "MaxStroke", nDevMaxStroke.ToString("R", CultureInfo.InvariantCulture),
                "Size", nDevSize.ToString(), "Speed", nDevSpeed.ToString(), "Stroke", nDevStroke.ToString(),
                "WithPG", nWithPG.ToString(), "WideSlider", nWideSlider.ToString());
        }

        /// <summary>
        /// 未設定の軸にする
        /// </summary>
        public void Clear()
        {
            strDeviceName = "";
            // The chained assignment zeroes all the int fields at once.
            nKind = nDevLead = nDevPPR = nDevSize = nDevSpeed = nDevStroke = nWithPG = nWideSlider = 0;
            nDevMaxPulse = 0;
            nDevMaxStroke = 0.0;
        }

        /// <summary>
        /// 同じアクチュエータか（名前にサイズ・速度・ストローク・PG・ワイドが含まれる）
        /// </summary>
        public bool Compare(DeviceData p_Dev)
        {
            // Only the trimmed names are compared, ordinally and case-sensitively; lead, PPR and
            // the other numbers are ignored.
            return string.CompareOrdinal(strDeviceName.Trim(), p_Dev.strDeviceName.Trim()) == 0;
        }
    }

    // デバイスリスト：サイズ → 速度 → 詳細
    public class DeviceSize
    {
        public string strSize = "";
        public ArrayList arrSpeedList = new ArrayList();    // DeviceSpeed
    }

    public class DeviceSpeed
    {
        public string strSpeed = "";
        public ArrayList arrDetailList = new ArrayList();   // DeviceDetail
    }

    public class DeviceDetail
    {
        public int nStroke;             // mm
        public int nLead;
        public int nPPR;
        public bool bPgType;
        public int nVtype;
        public int nElectric;
        public int nWideSlider;
        public long nMaxPulse;
    }

    public class PositionData
    {
        public int nWay = 0;            // 0：N（指定なし）／1：絶対／2：+／3：-
        public long nPulse = 0;
        public double dPosition = 0.0;  // mm
    }

    public class PositionInfo
    {
        public ArrayList arrPosData = new ArrayList();          // 軸ごとの PositionData[D_POS_MAX]
        public string[] strComment = new string[D_POS_MAX];

        public PositionInfo()
        {
            // Every comment slot starts as "", so readers can use Length without a null check.
            for (int i = 0; i < strComment.Length; i++)
            {
                strComment[i] = "";
            }
        }
    }

    /// <summary>
    /// プログラムの1ステップ
    /// </summary>
    public class CommandData
    {
        public int nCmdIdx = -1;        // g_CommandList の添字（-1：無し）
        public string strCmd = "";
        public string strOperation1 = "";
        public string strOperation2 = "";
        public string strCondition = "";
        public string strResult = "";
        public string strComment = "";

        public CommandData Clone()
        {
            // This is a shallow copy, but every field is an int or a string, so the copy's fields
            // can be reassigned without touching the original.
            return (CommandData)MemberwiseClone();
        }
    }

    public class ProgramInfo
    {
        public string strTitle = "";
        public ArrayList arrCmdList = new ArrayList();  // CommandData

        /// <summary>
        /// 複製（ステップも新しいオブジェクト）
        /// </summary>
        public ProgramInfo Clone()
        {
            // Each step is cloned, so editing the copy's steps leaves the source program alone; an
            // element that is not a CommandData makes the typed foreach throw.
            ProgramInfo info = new ProgramInfo();
            info.strTitle = strTitle;
            foreach (CommandData cmd in arrCmdList)
            {
                info.arrCmdList.Add(cmd.Clone());
            }
            return info;
        }
    }

    /// <summary>
    /// コマンドリストの1コマンド
    /// </summary>
    public class ProgramFormat
    {
        public string strCmd = null;
        public ArrayList arrOperation1 = new ArrayList();
        public ArrayList arrOperation2 = new ArrayList();
        public ArrayList arrCondition = new ArrayList();
        public ArrayList arrResult = new ArrayList();
    }

    public class Parameter
    {
        public int nAutoPrg;
        public int nAxis;
        public int nEMGLogic;
        public int nAlarmClear;
        public int nPputWrite;
        public ArrayList arrDetail = new ArrayList();   // DetailParam（軸ごと）
    }

    public class DetailParam
    {
        public int nHomeSeq;
        public int nWideSlider;
        public long nHomeOffset, nHomePush, nHomeVel, nHomeOfsVel, nHomePushVel, nPgAlarm, nPgFunc;
        public long nAxisMaOrXa, nAxisLead, nAxisPulse, nAxisStroke, nAxisJogVel;
        public int nActuatorSize, nActuatorSpeed, nActuatorStroke;  // g_arrDeviceList の添字
        public string strAxisActuator = "";                           // 例 " 28H050"
        public long nInpWid, nHoldTime, nAxisAutoDrv, nPgTimer, nLsTimer, nSoftLimit;

        /// <summary>
        /// Copies each field of DetailParam in turn; a newly added field needs its own line here,
        /// or Copy leaves it unchanged.
        /// </summary>
        public void Copy(DetailParam p_Src)
        {
            nHomeSeq = p_Src.nHomeSeq;
            nWideSlider = p_Src.nWideSlider;
            nHomeOffset = p_Src.nHomeOffset;
            nHomePush = p_Src.nHomePush;
            nHomeVel = p_Src.nHomeVel;
            nHomeOfsVel = p_Src.nHomeOfsVel;
            nHomePushVel = p_Src.nHomePushVel;
            nPgAlarm = p_Src.nPgAlarm;
            nPgFunc = p_Src.nPgFunc;
            nAxisMaOrXa = p_Src.nAxisMaOrXa;
            nAxisLead = p_Src.nAxisLead;
            nAxisPulse = p_Src.nAxisPulse;
            nAxisStroke = p_Src.nAxisStroke;
            nAxisJogVel = p_Src.nAxisJogVel;
            nActuatorSize = p_Src.nActuatorSize;
            nActuatorSpeed = p_Src.nActuatorSpeed;
            nActuatorStroke = p_Src.nActuatorStroke;
            strAxisActuator = p_Src.strAxisActuator;
            nInpWid = p_Src.nInpWid;
            nHoldTime = p_Src.nHoldTime;
            nAxisAutoDrv = p_Src.nAxisAutoDrv;
            nPgTimer = p_Src.nPgTimer;
            nLsTimer = p_Src.nLsTimer;
            nSoftLimit = p_Src.nSoftLimit;
        }
    }

    public class SystemParameter
    {
        public long nSystemParam1, nSystemParam2, nSystemParam3, nSystemParam4;
    }

    /// <summary>
    /// モニタするフラグ・変数（nPrgNo 0：グローバル）
    /// </summary>
    public class FlgVariableData
    {
        public int nPrgNo;
        public int nItemNo;
        public long nValue;

        /// <summary>
        /// nValue stays 0 until it is filled.
        /// </summary>
        public FlgVariableData(int p_nPrgNo, int p_nItemNo)
        {
            nPrgNo = p_nPrgNo;
            nItemNo = p_nItemNo;
        }
    }

    public class ExecProgram
    {
        public int nPrgNo;
        public int nStepNo;
        public CommandData Data;
    }

    // 照合・チェックの結果
    public class PosErrorData
    {
        public int nIdx;                                // ポジションNo.（1～）
        public ArrayList arrRslt = new ArrayList();     // bool（軸ごと）
    }

    public class PrgCollationRst
    {
        public int nIdx;
        public ArrayList arrRslt = new ArrayList();     // bool（コマンド・オペランド1・2・条件・結果）
    }

    public class ProgramErrorData
    {
        public string strNo = "";
        public ArrayList arrDetail = new ArrayList();   // string
    }

    public class MoveTestInfo
    {
        public bool bThreadStep;
        public bool bThreadRepeatFlg;
        public bool bThreadTimerFlg;
        public int nThreadTime;         // ms
    }

    public class TmpTagPage
    {
        public int nIndex;
        public TabPage Page;
    }

    public class PrintInfo
    {
        public PrintMode PrintMode;
        public int nStartPos;
        public int nEndPos;
        public int nCurrentPage;
        public int nCurrentNo;
        public PositionInfo PosInfo;
        public ArrayList arrDeviceData;
        public string strFile = "";
        public ProgramInfo ProgramData;
    }

    #endregion
}
