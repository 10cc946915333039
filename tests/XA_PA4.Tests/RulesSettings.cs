/*
 * Checks that the INI settings, the device list file and the command list file are read and
 * written correctly. INI tests run in Ui.Bare, since SystemInfo and DeviceData need no FrmMain.
 * The list readers are called on FrmMain through Ui.Run. Ui.Run deletes XA_PA4.ini after every
 * test, so each case starts without settings. The device list test replaces the real file in the
 * startup folder and restores it in a finally block.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using XA_PA4;

/// <summary>The INI settings, the device list and the command list readers.</summary>
public class RulesSettings
{
    /// <summary>
    /// The INI sits beside the program executable, so tests write it there rather than in the temp
    /// folder.
    /// </summary>
    static string Ini { get { return Path.Combine(Application.StartupPath, "XA_PA4.ini"); } }

    [Theory]
    [InlineData("", 1, 4, 100, 100)]                                         // no file: defaults
    [InlineData("[SYSTEM]\nPort=3\nAxisNum=2\nMoveVel=900\nJogAcc=2000\n", 3, 2, 900, 2000)]
    [InlineData("[SYSTEM]\nAxisNum=5\nMoveVel=901\nJogAcc=x\n", 1, 4, 100, 100)]   // out of range or not a number: default
    [InlineData("[SYSTEM]\nAxisNum=0\nMoveVel=0\n", 1, 4, 100, 100)]
    [InlineData("[AXIS1]\nAxisNum=2\n[system]\naxisnum=3\n", 1, 3, 100, 100)]       // section and key, any case
    public void Ini_ReadSystem(string p_strIni, int p_nPort, int p_nAxis, int p_nVel, int p_nJogAcc)
    {
        Ui.Bare(() =>
        {
            // An empty string means no file, so the read sees no INI at all.
            if (p_strIni != "") File.WriteAllText(Ini, p_strIni);
            var sys = new Common.SystemInfo();
            sys.ReadIni();
            Assert.Equal(new[] { p_nPort, p_nAxis, p_nVel, p_nJogAcc }, new[] { sys.nPort, sys.nAxisNum, sys.nMoveVel, sys.nJogAcc });
        });
    }

    [Fact]
    public void Ini_WriteThenRead_KeepsOtherSections()
    {
        Ui.Bare(() =>
        {
            File.WriteAllText(Ini, "[OTHER]\nA=1\n[AXIS2]\nDeviceName=old\n");
            // Every field is set to a non-default value, including a negative nZWaitPos. This
            // makes a read that silently fell back to a default show up as a mismatch.
            var sys = new Common.SystemInfo { nPort = 5, nAxisNum = 3, nLanguage = 1, nDispMmUnit = 1, nCalcMethod = 1, nJogAcc = 7, nMoveVel = 8, nMoveAcc = 90, nZWaitPos = -12 };
            sys.WriteIni();
            var dev = new Common.DeviceData(1) { strDeviceName = Fix.Dev, nKind = 1, nDevLead = 6, nDevPPR = 800, nDevMaxPulse = 6667, nDevMaxStroke = 50.0025,
                nDevSize = 0, nDevSpeed = 1, nDevStroke = 2, nWithPG = 1, nWideSlider = 1 };
            dev.WriteIni();
            var sys2 = new Common.SystemInfo();
            sys2.ReadIni();
            Assert.Equal(new long[] { 5, 3, 1, 1, 1, 7, 8, 90, -12 }, new long[] { sys2.nPort, sys2.nAxisNum, sys2.nLanguage, sys2.nDispMmUnit, sys2.nCalcMethod, sys2.nJogAcc, sys2.nMoveVel, sys2.nMoveAcc, sys2.nZWaitPos });
            Assert.Equal(Common.D_LANGUAGE_OFFSET, Common.LangResBase);             // language 1 = English
            var dev2 = new Common.DeviceData(1);
            dev2.ReadIni();
            // nDevMaxPulse is compared as a long and nDevMaxStroke keeps four decimals (50.0025)
            // through the text file.
            Assert.Equal(new object[] { Fix.Dev, 1, 6, 800, 6667L, 50.0025, 0, 1, 2, 1, 1 }, new object[] { dev2.strDeviceName, dev2.nKind, dev2.nDevLead, dev2.nDevPPR,
                dev2.nDevMaxPulse, dev2.nDevMaxStroke, dev2.nDevSize, dev2.nDevSpeed, dev2.nDevStroke, dev2.nWithPG, dev2.nWideSlider });
            var other = new Common.DeviceData(0);
            other.ReadIni();
            // A device never written reads back with an empty name.
            Assert.Equal("", other.strDeviceName);
            Assert.Contains("[OTHER]", File.ReadAllLines(Ini));
            // Rewriting does not duplicate the section header that already existed, and the
            // unrelated [OTHER] section survives.
            Assert.Single(File.ReadAllLines(Ini), "[AXIS2]");
            Common.g_SystemInfo.ReadIni();                                       // back to this OS's language for later tests
            // Deleting before the second read returns the global settings to their defaults rather
            // than leaving this test's values.
            File.Delete(Ini);
            Common.g_SystemInfo.ReadIni();
        });
    }

    [Fact]
    public void DeviceList_Tree()
    {
        Ui.Run(main =>
        {
            var list = new ArrayList();
            Assert.True(main.CreateDeviceList(list));
            var sizes = list.Cast<Common.DeviceSize>().ToArray();
            // Sizes keep their leading space as written in the file.
            Assert.Equal(new[] { " 28", " 42" }, sizes.Select(s => s.strSize));
            Assert.Equal(new[] { "L", "H" }, sizes[0].arrSpeedList.Cast<Common.DeviceSpeed>().Select(s => s.strSpeed));
            var d = (Common.DeviceDetail)((Common.DeviceSpeed)sizes[0].arrSpeedList[0]).arrDetailList[1];       // " 28L-100",3,800,1,0,1,0
            // The max pulse is derived from the stroke: 100 / 3 lead × 800 PPR = 26666.67, stored
            // as 26667. The PG field value 1 becomes true.
            Assert.Equal(new object[] { 100, 3, 800, true, 1, 0, 26667L }, new object[] { d.nStroke, d.nLead, d.nPPR, d.bPgType, d.nElectric, d.nWideSlider, d.nMaxPulse });
            Assert.Equal(1, ((Common.DeviceDetail)((Common.DeviceSpeed)sizes[1].arrSpeedList[1]).arrDetailList[2]).nWideSlider);
        });
    }

    [Theory]
    [InlineData("x\r\n\" 28H-050\",6,800,1,0,1,0\r\n", false, false, 0)]        // count not a number: no message
    [InlineData("2\r\n\" 28H-050\",6,800,1,0,1,0\r\n", false, true, 1)]         // fewer lines than the count
    [InlineData("1\r\n\" 28H-050\",6,800,1,0,1,0\r\n\"E35H-100\",6,800,0,0,1,0\r\n", true, false, 1)]   // lines past the count are not read
    [InlineData("2\r\n\"E35H-100\",6,800,0,0,1,0\r\n\"E35L-150\",12,1000,0,0,1,0\r\n", true, false, 1)]
    public void DeviceList_BadFiles(string p_strText, bool p_bOk, bool p_bMsg, int p_nSizes)
    {
        Ui.Run(main =>
        {
            string path = Path.Combine(Application.StartupPath, Common.D_DEVICE_LIST_FILE);
            // The real device list is backed up so that the finally block can put it back for
            // later tests.
            File.Copy(path, path + ".bak", true);
            try
            {
                File.WriteAllText(path, p_strText, Fix.Sjis);
                if (p_bMsg) Ui.Msg();
                var list = new ArrayList();
                Assert.Equal(p_bOk, main.CreateDeviceList(list));
                Ui.Done();
                Assert.Equal(p_nSizes, list.Count);
            }
            finally { File.Copy(path + ".bak", path, true); File.Delete(path + ".bak"); }
        });
    }

    [Theory]
    [InlineData("\"2\"\r\n\"MOV\",\"P1-256 | PR1-4\",,\"I1-16||STB\",O1-16\r\nTIM,0.01-655.35,,,\r\n", true, false, 2)]
    [InlineData("3\r\nMOV,P1-256,,,\r\n", true, false, 1)]                  // stops at the end of the file
    [InlineData("x\r\nMOV,P1-256,,,\r\n", true, false, 0)]                  // count not a number: nothing read
    [InlineData("", false, true, 0)]                                       // empty file (367)
    [InlineData(null, false, true, 0)]                                     // no file (367)
    public void CommandList_Read(string p_strText, bool p_bOk, bool p_bMsg, int p_nCmds)
    {
        Ui.Run(main =>
        {
            string path = Path.Combine(Ui.Dir, "cmd.csv");
            if (p_strText != null) File.WriteAllText(path, p_strText, Fix.Sjis);
            // Cleared first so the count checked below comes only from this read.
            Common.g_CommandList.Clear();
            if (p_bMsg) Ui.Msg();
            Assert.Equal(p_bOk, main.ReadCommandList(path));
            Ui.Done();
            Assert.Equal(p_nCmds, Common.g_CommandList.Count);
            if (p_nCmds == 2)
            {
                var mov = (Common.ProgramFormat)Common.g_CommandList[0];
                Assert.Equal("MOV", mov.strCmd);
                Assert.Equal(new[] { "P1-256", "PR1-4" }, mov.arrOperation1.Cast<string>());
                Assert.Empty(mov.arrOperation2);
                Assert.Equal(new[] { "I1-16", "STB" }, mov.arrCondition.Cast<string>());
                Assert.Equal(new[] { "O1-16" }, mov.arrResult.Cast<string>());
                Assert.Equal("TIM", ((Common.ProgramFormat)Common.g_CommandList[1]).strCmd);
            }
        });
    }
}
