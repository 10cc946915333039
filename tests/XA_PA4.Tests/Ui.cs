using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XA_PA4;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test body on an STA thread with the real FrmMain, and answers the modal forms the
/// program opens (dialogs, message boxes, file dialogs) from a script of expected forms.
/// </summary>
static class Ui
{
    const int Unanswered = 20000;       // ms a modal form may wait unmatched before the test fails
    static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Queue<Step> s_Script = new Queue<Step>();
    class Step { public string Name; public Func<Form, bool> Key; public Action<Form> Value; }
    static void Add(string n, Func<Form, bool> k, Action<Form> v) { s_Script.Enqueue(new Step { Name = n, Key = k, Value = v }); }
    static readonly List<string> s_Errors = new List<string>();
    static Form s_Waiting;
    static Stopwatch s_WaitingFor = new Stopwatch();
    static bool s_Busy;
    static readonly HashSet<Form> s_Acting = new HashSet<Form>();   // forms an answer is working in (no time-out for them)
    /// <summary> texts of the message boxes answered so far </summary>
    public static readonly List<string> Messages = new List<string>();
    /// <summary> the splash closes itself (J1) instead of being closed at once </summary>
    public static bool KeepSplash;
    public static string Dir;           // a fresh folder for the test's files
    static readonly List<string> s_Crashes = new List<string>();

    static Ui()
    {
        AppDomain.CurrentDomain.UnhandledException += (s, e) => { lock (s_Crashes) s_Crashes.Add(e.ExceptionObject.ToString()); };
    }

    /// <summary>Creates FrmMain (its Load runs, splash included), runs the body, closes everything.</summary>
    public static void Run(Action<FrmMain> p_Body, int p_nTimeoutMs = 240000) { Run(p_Body, true, p_nTimeoutMs); }

    /// <summary>Runs the body on the STA thread with the answerer but without FrmMain (main is null).</summary>
    public static void Bare(Action p_Body) { Run(m => p_Body(), false, 60000); }

    static void Run(Action<FrmMain> p_Body, bool p_bMain, int p_nTimeoutMs)
    {
        Exception ex = null;
        var th = new Thread(() =>
        {
            var tmr = new System.Windows.Forms.Timer { Interval = 50 };
            tmr.Tick += Tick;
            FrmMain main = null;
            try
            {
                tmr.Start();
                if (p_bMain) main = NewMain();
                p_Body(main);
                Done();
            }
            catch (Exception e) { ex = e is TargetInvocationException ? e.InnerException : e; }
            finally
            {
                try { Close(main); } catch (Exception e) { ex = ex ?? e; }
                tmr.Dispose();
                Common.g_Comm.PortClose();
                KeepSplash = false;
                System.IO.File.Delete(Path.Combine(Application.StartupPath, "XA_PA4.ini"));   // each test starts without settings
            }
        });
        s_Script.Clear(); s_Errors.Clear(); Messages.Clear(); s_Acting.Clear(); s_Waiting = null;
        lock (s_Crashes) s_Crashes.Clear();
        Dir = Path.Combine(Path.GetTempPath(), "xa_pa4_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        th.SetApartmentState(ApartmentState.STA);
        th.IsBackground = true;
        th.Start();
        bool bEnd = th.Join(p_nTimeoutMs);
        try { Directory.Delete(Dir, true); } catch { }
        Assert.True(bEnd, "the test did not end within " + p_nTimeoutMs + " ms");
        lock (s_Crashes) Assert.True(s_Crashes.Count == 0, "exception on a program thread: " + string.Join("\n", s_Crashes));
        if (ex != null) throw new Exception(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace, ex);
    }

    /// <summary>A fresh FrmMain as the program starts it (global lists cleared as in a new process).</summary>
    public static FrmMain NewMain()
    {
        Common.g_CommandList.Clear();
        Common.g_arrDeviceList.Clear();
        Common.g_arrFlgList.Clear();
        Common.g_arrVariList.Clear();
        Common.g_arrPosVariList.Clear();
        Common.g_Comm.PortClose();
        var main = new FrmMain();
        main.Show();
        Pump(100);
        return main;
    }

    public static void Close(FrmMain p_Main)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
        {
            if (f.Modal) f.DialogResult = DialogResult.Cancel;
        }
        Pump(50);
        if (p_Main == null || p_Main.IsDisposed) return;
        Pump(300);
        foreach (Form f in p_Main.MdiChildren)
        {
            var pos = f as FrmPosition;
            if (pos != null && !pos.rdoInput.Checked) { pos.rdoInput.Checked = true; Pump(300); }
            var p = f.GetType().GetProperty("DataEdit");
            if (p != null) p.SetValue(f, false);
            Msg(DialogResult.No);
            f.Close();
            s_Script.Clear();
        }
        p_Main.Close();
        p_Main.Dispose();
        Pump(50);
    }

    // ---- script of the modal forms the program will open

    /// <summary>Expects a modal form of type T; p_Act answers it (e.g. sets fields, then Ok(f)).</summary>
    public static void On<T>(Action<T> p_Act) where T : Form
    {
        Add(typeof(T).Name, f => f is T, f => p_Act((T)f));
    }

    /// <summary>Expects a message box and answers it; its text goes to Messages.</summary>
    public static void Msg(DialogResult p_Answer = DialogResult.OK)
    {
        Add("message box", IsMsgBox, f =>
        {
            Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
            f.DialogResult = p_Answer;
        });
    }

    /// <summary>Expects an open/save file dialog and gives it a file name.</summary>
    public static void FileName(string p_strPath)
    {
        Add("file dialog", f => f.GetType().Name == "DialogForm", f =>
        {
            object dlg = f.GetType().GetField("owner", Any)?.GetValue(f) ?? FindDialog(f);
            ((ComboBox)Field(dlg, "fileNameComboBox")).Text = p_strPath;
            ((Button)Field(dlg, "openSaveButton")).PerformClick();
        });
    }

    /// <summary>Expects a common dialog (e.g. the print dialog) and closes it with p_Result.</summary>
    public static void Dialog(DialogResult p_Result)
    {
        Add("common dialog", f => f.GetType().Name == "DialogForm", f => f.DialogResult = p_Result);
    }

    static object FindDialog(Form f)
    {
        foreach (var fi in f.GetType().GetFields(Any))
        {
            if (typeof(CommonDialog).IsAssignableFrom(fi.FieldType)) return fi.GetValue(f);
        }
        throw new Exception("no dialog behind " + f);
    }

    static bool IsMsgBox(Form f) { return f.GetType().Name == "MessageBoxForm"; }

    /// <summary>Fails when expected forms did not come or unexpected ones did.</summary>
    public static void Done()
    {
        Pump(50);
        var errors = s_Errors.ToList();
        if (s_Script.Count > 0) errors.Add("expected but not opened: " + string.Join(", ", s_Script.Select(x => x.Name)) + "; messages: " + string.Join(" | ", Messages));
        s_Script.Clear(); s_Errors.Clear();
        Assert.True(errors.Count == 0, string.Join("\n", errors));
    }

    static void Tick(object sender, EventArgs e)
    {
        if (s_Busy) return;
        Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !x.IsDisposed);
        if (f == null) return;
        if (f is FrmSplash && !KeepSplash) { f.Close(); return; }
        if (f is FrmSplash || s_Acting.Contains(f)) return;
        if (s_Script.Count > 0 && s_Script.Peek().Key(f))
        {
            var act = s_Script.Dequeue().Value;
            s_Waiting = null;
            s_Busy = true;
            f.BeginInvoke((Action)(() =>
            {
                s_Busy = false;
                s_Acting.Add(f);
                try { act(f); }
                catch (Exception ex) { s_Errors.Add("answering " + f.GetType().Name + ": " + ex); f.DialogResult = DialogResult.Cancel; }
                finally { s_Acting.Remove(f); }
            }));
            return;
        }
        if (s_Waiting != f) { s_Waiting = f; s_WaitingFor.Restart(); return; }
        if (s_WaitingFor.ElapsedMilliseconds > Unanswered)
        {
            string text = IsMsgBox(f) ? (string)f.GetType().GetField("msgbox_text", Any).GetValue(f) : f.Text;
            s_Errors.Add("unexpected form " + f.GetType().Name + ": " + text);
            s_Waiting = null;
            f.DialogResult = DialogResult.Cancel;
        }
    }

    // ---- helpers for the body

    /// <summary>Pumps messages for p_nMs.</summary>
    public static void Pump(int p_nMs)
    {
        var sw = Stopwatch.StartNew();
        do { Application.DoEvents(); Thread.Sleep(5); } while (sw.ElapsedMilliseconds < p_nMs);
    }

    /// <summary>Pumps messages until p_Cond holds (true) or p_nMs passed (false).</summary>
    public static bool Until(Func<bool> p_Cond, int p_nMs = 20000)
    {
        var sw = Stopwatch.StartNew();
        while (!p_Cond())
        {
            if (sw.ElapsedMilliseconds > p_nMs) return false;
            Application.DoEvents();
            Thread.Sleep(5);
        }
        return true;
    }

    /// <summary>Calls a (private) method, e.g. a menu handler, by name.</summary>
    public static object Call(object p_Obj, string p_strName, params object[] p_Args)
    {
        if (p_Args.Length == 0 && p_strName.EndsWith("_Click")) p_Args = new object[] { null, EventArgs.Empty };
        var m = p_Obj.GetType().GetMethods(Any).First(x => x.Name == p_strName && x.GetParameters().Length == p_Args.Length);
        try { return m.Invoke(p_Obj, p_Args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    public static object Field(object p_Obj, string p_strName)
    {
        for (Type t = p_Obj.GetType(); t != null; t = t.BaseType)
        {
            var fi = t.GetField(p_strName, Any);
            if (fi != null) return fi.GetValue(p_Obj);
            var pi = t.GetProperty(p_strName, Any);
            if (pi != null) return pi.GetValue(p_Obj);
        }
        throw new MissingMemberException(p_Obj.GetType().Name, p_strName);
    }

    public static T Get<T>(object p_Obj, string p_strName) { return (T)Field(p_Obj, p_strName); }

    /// <summary>Clicks a button (or menu/tool item) held in a field of the form.</summary>
    public static void Click(object p_Form, string p_strName)
    {
        object c = Field(p_Form, p_strName);
        if (c is Button) ((Button)c).PerformClick();
        else if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
        else if (c is RadioButton) ((RadioButton)c).Checked = true;
        else if (c is CheckBox) ((CheckBox)c).Checked = !((CheckBox)c).Checked;
        else throw new ArgumentException(p_strName + " is not clickable");
    }

    public static void Ok(Form f) { Click(f, "btnOK"); }

    public static T Child<T>(FrmMain p_Main) where T : Form
    {
        return p_Main.MdiChildren.OfType<T>().LastOrDefault();
    }
}
