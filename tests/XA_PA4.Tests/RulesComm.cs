/*
 * Checks how CommProc.StartSend and StartSendAndDoEvent judge replies, retry and time out, over a
 * pseudo-terminal pair driven by a scripted device. Device starts socat to link COM9 for CommProc
 * and DEV9 for the test, reads each line CommProc sends on a background thread, records it in Got
 * and writes back what the script returns for that line and its count. Each test opens the port
 * through Port, makes its calls and closes it inside Ui.Bare. The expected ErrNo values are 0 for
 * success, -1 for a closed port, -2 for a time-out, -3 for an error reply and -4 for a wrong
 * prefix or length.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using XA_PA4;

/// <summary>CommProc's reply checks against a scripted device on a pty pair.</summary>
public class RulesComm
{
    /// <summary>A pty pair (socat): the program side is linked as COM9, the test answers on the other end.</summary>
    sealed class Device : IDisposable
    {
        readonly Process m_Socat;
        readonly FileStream m_In, m_Out;
        readonly Thread m_Th;
        /// <summary>
        /// Every line received from CommProc, without CR or LF; the reader thread adds to it under
        /// a lock on the list itself, so readers take the same lock.
        /// </summary>
        public readonly List<string> Got = new List<string>();

        public Device(Func<string, int, string> p_Reply)
        {
            // Links left in the working directory are removed first so the wait below only sees
            // links made by this socat.
            foreach (var f in new[] { "COM9", "DEV9" }) if (File.Exists(f)) File.Delete(f);
            m_Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=COM9 pty,raw,echo=0,link=DEV9") { UseShellExecute = false });
            var sw = Stopwatch.StartNew();
            // Waits up to 5 s for both links; on time-out Dispose kills socat before the exception
            // is thrown.
            while (!(File.Exists("COM9") && File.Exists("DEV9")))
            {
                if (sw.ElapsedMilliseconds > 5000) { Dispose(); throw new Exception("socat did not start"); }
                Thread.Sleep(10);
            }
            try
            {
                // DEV9 is opened twice, once to read and once to write, with a 1-byte buffer so
                // replies go out at once.
                m_In = new FileStream("DEV9", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                m_Out = new FileStream("DEV9", FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch { Dispose(); throw; }
            m_Th = new Thread(() =>
            {
                var line = new StringBuilder();
                var buf = new byte[256];
                // Any exception, such as a read failing after Dispose closes the stream, ends the
                // thread quietly.
                try
                {
                    // Bytes are split into lines at LF with CR dropped; k is the line count taken
                    // under the same lock, so the script can answer the first command differently
                    // from later ones.
                    for (int n; (n = m_In.Read(buf, 0, buf.Length)) > 0;)
                    {
                        foreach (char ch in Encoding.ASCII.GetString(buf, 0, n))
                        {
                            if (ch != '\n') { if (ch != '\r') line.Append(ch); continue; }
                            int k;
                            lock (Got) { Got.Add(line.ToString()); k = Got.Count; }
                            string rep = p_Reply(line.ToString(), k);
                            line.Clear();
                            // A null reply means the device stays silent for that command.
                            if (rep != null) { var b = Encoding.ASCII.GetBytes(rep); m_Out.Write(b, 0, b.Length); m_Out.Flush(); }
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            m_Th.Start();
        }

        /// <summary>
        /// Each step is guarded on its own and null streams are skipped, so Dispose also works when
        /// the constructor fails partway.
        /// </summary>
        public void Dispose()
        {
            try { m_Socat.Kill(); m_Socat.WaitForExit(3000); } catch { }
            foreach (var fs in new[] { m_In, m_Out }) try { if (fs != null) fs.Dispose(); } catch { }
            foreach (var f in new[] { "COM9", "DEV9" }) try { File.Delete(f); } catch { }
        }
    }

    static CommProc Port()
    {
        var cp = new CommProc();
        // Opens COM9 with the program's standard settings, CRLF as line end and the 1000 ms
        // time-out that the timing check below relies on.
        cp.Init("COM9", Common.D_COMM_SPEED, Common.D_COMM_PARITY, Common.D_COMM_DATA_BITS, Common.D_COMM_STOP_BITS, "\r\n", 1000, Common.D_COMM_BUFF_SIZE);
        Assert.True(cp.PortOpen());
        return cp;
    }

    /// <summary>StartSend("0RW\r\n", 6): reply script (k = how many commands the device has seen) → result, ErrNo, sends.</summary>
    [Theory]
    [InlineData("0RW1", null, true, 0, 1, "0RW1\r\n")]                   // right prefix and length (CRLF counted)
    [InlineData("0%%101", null, false, -3, 1, "0%%101\r\n")]             // error reply: no retry
    [InlineData("0RW0%%102", null, false, -3, 1, "0%%102\r\n")]          // the error part is kept
    [InlineData("0RW12", null, false, -4, 3, "[SendData] : 0RW\r\n[RecvData] : 0RW12\r\n")]   // wrong length: 3 tries
    [InlineData("0RA1", null, false, -4, 3, null)]                       // wrong prefix: 3 tries
    [InlineData("0RW12", "0RW1", true, 0, 2, "0RW1\r\n")]                // a retry that succeeds
    [InlineData("", null, false, -2, 2, null)]                           // no reply: resent once, then time-out
    [InlineData("0%%000", null, true, 0, 1, "0%%000\r\n")]               // success reply: sent once
    [InlineData("0RW1\r", null, false, -2, 1, null)]                     // no LF: time-out, not a hang
    public void StartSend_ReplyChecks(string p_strFirst, string p_strLater, bool p_bOk, int p_nErr, int p_nSends, string p_strRecv)
    {
        Ui.Bare(() =>
        {
            // An empty p_strFirst means no answer at all; otherwise the first command gets
            // p_strFirst and later ones p_strLater when given, with CRLF added unless the reply
            // ends in CR, which lets one case send a line without LF.
            using (var dev = new Device((cmd, k) => p_strFirst == "" ? null : (k == 1 || p_strLater == null ? p_strFirst : p_strLater) + (p_strFirst.EndsWith("\r") ? "" : "\r\n")))
            {
                var cp = Port();
                string recv;
                var sw = Stopwatch.StartNew();
                // The expected reply is 6 characters, "0RW1\r\n", so "0RW12" is too long and
                // "0RA1" has the wrong prefix.
                Assert.Equal(p_bOk, cp.StartSend("0RW\r\n", 6, out recv));
                Assert.Equal(p_nErr, cp.ErrNo);
                if (p_strRecv != null) Assert.Equal(p_strRecv, recv);
                // Gives the device thread time to record any late resend before the count is
                // checked.
                Thread.Sleep(100);
                lock (dev.Got) Assert.Equal(p_nSends, dev.Got.Count);
                if (p_strFirst == "") Assert.InRange(sw.ElapsedMilliseconds, 1400, 3000);   // 500 ms to the resend + 1000 ms time-out
                cp.PortClose();
                Assert.False(cp.StartSend("0RW\r\n", 6, out recv));
                Assert.Equal(-1, cp.ErrNo);
            }
        });
    }

    /// <summary>A worker aborted while it waits for a reply (a stopped move test) leaves the port to the others.</summary>
    [Fact]
    public void StartSend_AbortedWorkerFreesThePort()
    {
        Ui.Bare(() =>
        {
            // The device stays silent until bAnswer is set, so the first call is still waiting for
            // its reply when its thread is aborted after 200 ms.
            bool bAnswer = false;
            using (var dev = new Device((cmd, k) => bAnswer ? "0RW1\r\n" : null))
            {
                var cp = Port();
                string recv;
                var th = new Thread(() => cp.StartSend("0RW\r\n", 6, out recv));
                th.Start();
                Thread.Sleep(200);
                th.Abort();
                th.Join();
                bAnswer = true;
                // A new call from another thread must get the port and a reply within 5 s; a port
                // still held by the aborted call would make it wait.
                var next = Task.Run(() => cp.StartSend("0RW\r\n", 6, out recv));
                Assert.True(next.Wait(5000) && next.Result, "the port stays locked");
                cp.PortClose();
            }
        });
    }

    [Theory]
    [InlineData("0RM0112", true, 0)]
    [InlineData("0%%103", false, -3)]
    [InlineData("0RM01123", false, -4)]
    [InlineData("0RN0112", false, -4)]
    public void StartSendAndDoEvent_ReplyChecks(string p_strReply, bool p_bOk, int p_nErr)
    {
        Ui.Bare(() =>
        {
            using (var dev = new Device((cmd, k) => p_strReply + "\r\n"))
            {
                var cp = Port();
                string recv;
                // Here the expected length is 9, "0RM0112\r\n": one more digit is the wrong
                // length, RN the wrong prefix, and %% an error reply.
                Assert.Equal(p_bOk, cp.StartSendAndDoEvent("0RM01\r\n", 9, out recv));
                Assert.Equal(p_nErr, cp.ErrNo);
                if (p_bOk) Assert.Equal("0RM0112\r\n", recv);
                cp.PortClose();
            }
        });
    }
}
