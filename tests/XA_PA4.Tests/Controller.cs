using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>
/// Starts the controller stand-in (stubs/controller/controller.py) on a pty linked as COM0 in the
/// working folder, which is where the program opens its port; -v traffic goes to Log.
/// </summary>
sealed class Controller : IDisposable
{
    readonly Process m_Proc;
    readonly string m_strLog = Path.GetTempFileName();
    public static readonly string Root = FindRoot();

    public Controller(string p_strArgs = "")
    {
        if (File.Exists("COM0") || Directory.Exists("COM0")) File.Delete("COM0");
        var psi = new ProcessStartInfo("/bin/sh", "-c \"exec python3 '" + Path.Combine(Root, "stubs/controller/controller.py") +
            "' --link COM0 --boot-ms 0 -v " + p_strArgs + " 2>'" + m_strLog + "' >/dev/null\"")
        { UseShellExecute = false, WorkingDirectory = Environment.CurrentDirectory };
        m_Proc = Process.Start(psi);
        var sw = Stopwatch.StartNew();
        while (!File.Exists("COM0"))
        {
            if (sw.ElapsedMilliseconds > 10000 || m_Proc.HasExited) throw new Exception("controller stand-in did not start");
            Thread.Sleep(20);
        }
    }

    /// <summary>"> command" / "&lt; reply" lines the stand-in saw so far.</summary>
    public string Log
    {
        get
        {
            using (var fs = new FileStream(m_strLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(fs)) return sr.ReadToEnd();
        }
    }

    /// <summary>The commands received, in order.</summary>
    public string[] Sent { get { return Log.Split('\n').Where(l => l.StartsWith("> ")).Select(l => l.Substring(2)).ToArray(); } }

    public void Dispose()
    {
        XA_PA4_Common_Close();
        try { if (!m_Proc.HasExited) { m_Proc.Kill(); m_Proc.WaitForExit(5000); } } catch { }
        try { File.Delete("COM0"); } catch { }
        try { File.Delete(m_strLog); } catch { }
    }

    static void XA_PA4_Common_Close() { Common.g_Comm.PortClose(); }

    static string FindRoot()
    {
        for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "XA_PA4.sln"))) return d.FullName;
        }
        throw new Exception("project root not found");
    }
}
