using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using XA_PA4;

/// <summary>Sample files and the usual ways into a data window.</summary>
static class Fix
{
    public static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");
    public const string Dev = "XA- 28H-050E";           // DeviceList " 28H-050": lead 6, 800 p/rev, max 6667 pulses

    /// <summary>A .xad row: position no., way/pulse per axis (axes 1-4), comment (29 fields).</summary>
    public static string Row(int p_nNo, string p_strComment, params long[] p_WayPulse)
    {
        var sb = new StringBuilder(p_nNo.ToString());
        for (int i = 0; i < 4; i++)
        {
            long way = 2 * i < p_WayPulse.Length ? p_WayPulse[2 * i] : 0, pulse = 2 * i + 1 < p_WayPulse.Length ? p_WayPulse[2 * i + 1] : 0;
            sb.Append(",\" 100\",\" 100\",\" " + way + "\",\" " + pulse + "\",\" 0\",\" 0\"");
        }
        return sb.Append(",\" 0\",\" 0\",\" 0\",\"" + p_strComment + "\"").ToString();
    }

    /// <summary>Writes a .xad with 2 axes of Dev and the given rows.</summary>
    public static string Xad(string p_strName, params string[] p_Rows)
    {
        string path = Path.Combine(Ui.Dir, p_strName);
        File.WriteAllText(path, "\"" + Common.D_KIND_NAME + "\"\r\n\"PRG MODE\"\r\n\"" + Dev + "\",\"" + Dev + "\",\"\",\"\"\r\n" +
            "\"NEW\",\"NEW\",\"NEW\",\"NEW\"\r\n" + string.Concat(p_Rows.Select(r => r + "\r\n")), Sjis);
        return path;
    }

    /// <summary>Three positions: 1 = (abs 0, abs 0), 2 = (abs 4000, abs 2500), 3 = (+100, N).</summary>
    public static string Xad3(string p_strName = "pos.xad")
    {
        return Xad(p_strName, Row(1, "origin", 1, 0, 1, 0), Row(2, "pick", 1, 4000, 1, 2500), Row(3, "step", 2, 100));
    }

    /// <summary>Writes a .prg (kind, "Program", title, count, steps "CMD","OP1","OP2","COND","RES","COMMENT").</summary>
    public static string Prg(string p_strName, string p_strTitle, params string[] p_Steps)
    {
        string path = Path.Combine(Ui.Dir, p_strName);
        File.WriteAllText(path, "\"" + Common.D_KIND_NAME + "\"\r\n\"Program\"\r\n\"" + p_strTitle + "\"\r\n" + p_Steps.Length + "\r\n" +
            string.Concat(p_Steps.Select(s => "\"" + string.Join("\",\"", s.Split(',')) + "\"\r\n")), Sjis);
        return path;
    }

    /// <summary>A valid program: MOV P1 / TIM 1.00 / SR 1 ... SRET / CALL 1 / DEND.</summary>
    public static string Prg5(string p_strName = "prg.prg")
    {
        return Prg(p_strName, "SAMPLE", "MOV,P1,,,,go", "TIM,1.00,,I3,,wait", "CALL,1,,,,", "DEND,,,,,end", "SR,1,,,,sub", "OUT,O2,1,,,", "SRET,,,,,");
    }

    /// <summary>Runs a UI test with the controller stand-in on COM0 (p_strArgs: its options).</summary>
    public static void Online(string p_strArgs, Action<FrmMain, Controller> p_Body)
    {
        using (var c = new Controller(p_strArgs)) Ui.Run(main => p_Body(main, c));
    }

    /// <summary>Reads a .prg as the program does (setup for the controller jobs).</summary>
    public static Common.ProgramInfo ReadPrg(FrmMain p_Main, string p_strPath = null)
    {
        var info = new Common.ProgramInfo();
        if (!p_Main.ReadPrgData(p_strPath ?? Prg5(), info)) throw new Exception("program not read");
        return info;
    }

    /// <summary>Puts a program into the controller with the program's own write methods (setup).</summary>
    public static void PutPrg(FrmMain p_Main, int p_nPrgNo, Common.ProgramInfo p_Info)
    {
        if (!p_Main.WritePrgTitle(p_nPrgNo, p_Info.strTitle) || !p_Main.WritePrgData(p_nPrgNo, Common.D_MAX_PRG_STEP_1, p_Info) || !p_Main.PrgDataEEPWrite(p_nPrgNo))
            throw new Exception("program not written");
    }

    /// <summary>Drops a file on the main window (the drag-and-drop path of J4/J7).</summary>
    public static void Drop(FrmMain p_Main, string p_strPath)
    {
        var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { p_strPath }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        Ui.Call(p_Main, "FrmMain_DragDrop", p_Main, e);
        Ui.Pump(50);
    }

    public static FrmPosition OpenPos(FrmMain p_Main, string p_strPath = null)
    {
        Drop(p_Main, p_strPath ?? Xad3());
        var f = Ui.Child<FrmPosition>(p_Main);
        if (f == null) throw new Exception("no position window");
        f.Activate();
        Ui.Pump(50);
        return f;
    }

    public static FrmProgram OpenPrg(FrmMain p_Main, string p_strPath = null)
    {
        Drop(p_Main, p_strPath ?? Prg5());
        var f = Ui.Child<FrmProgram>(p_Main);
        if (f == null) throw new Exception("no program window");
        f.Activate();
        Ui.Pump(50);
        return f;
    }

    public static Common.PositionData Pos(int p_nAxis, int p_nIdx)
    {
        return ((Common.PositionData[])Common.g_PosInfo.arrPosData[p_nAxis])[p_nIdx];
    }

    public static Common.CommandData Step(Common.ProgramInfo p_Info, int p_nIdx)
    {
        return (Common.CommandData)p_Info.arrCmdList[p_nIdx];
    }

    /// <summary>Types a value into a grid cell as a user does: the editor opens, then Enter validates and commits.</summary>
    public static void Edit(C1.Win.C1FlexGrid.C1FlexGrid p_Grid, int p_nRow, int p_nCol, string p_strText)
    {
        p_Grid.Focus();
        p_Grid.Row = p_nRow;
        p_Grid.Col = p_nCol;
        Ui.Call(p_Grid, "StartEditing", p_nRow, p_nCol, null);
        p_Grid.Editor.Text = p_strText;
        Ui.Call(p_Grid, "FinishEditing");
        Ui.Pump(20);
    }

    public static string[] Lines(string p_strPath) { return File.ReadAllLines(p_strPath, Sjis); }
}
