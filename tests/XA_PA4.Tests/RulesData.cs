/*
 * Tests data rules of the main window and Common: range checks of position data, comparison of two
 * position sets, conversion between pulses and millimetres under both calculation methods, operand
 * formats, program structure rules, and the text round trip of steps written to and read from the
 * controller. Position data is built by Info as four axes of D_POS_MAX positions and reached
 * through At. Tests that change the shared g_SystemInfo.nCalcMethod restore the old value in a
 * finally block.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using XA_PA4;

/// <summary>CheckPos/CollationPos, the pulse/mm conversions, the program command rules and their encoding.</summary>
public class RulesData
{
    /// <summary>
    /// Only nDevLead, nDevPPR and nDevMaxPulse are set, the fields the conversions below read.
    /// </summary>
    static Common.DeviceData Dev(int p_nLead, int p_nPPR, long p_nMax = 0)
    {
        return new Common.DeviceData { nDevLead = p_nLead, nDevPPR = p_nPPR, nDevMaxPulse = p_nMax };
    }

    static Common.PositionInfo Info()
    {
        var info = new Common.PositionInfo();
        // Each axis gets its own array of D_POS_MAX positions, all with way 1 and pulse 0, so only
        // values a test sets can differ.
        for (int a = 0; a < 4; a++) info.arrPosData.Add(Enumerable.Range(0, Common.D_POS_MAX).Select(i => new Common.PositionData { nWay = 1 }).ToArray());
        return info;
    }

    /// <summary>
    /// Index order is axis, then zero-based position index.
    /// </summary>
    static Common.PositionData At(Common.PositionInfo p_Info, int p_nAxis, int p_nIdx) { return ((Common.PositionData[])p_Info.arrPosData[p_nAxis])[p_nIdx]; }

    /// <summary>Position 6 (index 5), axis p_nAxis set to way/pulse; 2 axes enabled, max 6667 pulses on axes 1-2, 100 on 3-4.</summary>
    [Theory]
    [InlineData(0, 1, 0, true)]
    [InlineData(0, 1, 6667, true)]
    [InlineData(0, 3, 6667, true)]
    [InlineData(1, 1, 6668, false)]
    [InlineData(1, 1, -1, false)]
    [InlineData(0, 4, 10, false)]
    [InlineData(0, -1, 10, false)]
    [InlineData(0, 0, 0, true)]
    [InlineData(2, 1, 9999, true)]                                          // axis 3 is not enabled
    public void CheckPos_PulseAndWayRange(int p_nAxis, int p_nWay, long p_nPulse, bool p_bOk)
    {
        Ui.Run(main =>
        {
            // The shared g_AxisDataList is changed in place to set the limits used by CheckPos.
            for (int a = 0; a < 4; a++) ((Common.DeviceData)Common.g_AxisDataList[a]).nDevMaxPulse = a < 2 ? 6667 : 100;
            var info = Info();
            At(info, p_nAxis, 5).nWay = p_nWay;
            At(info, p_nAxis, 5).nPulse = p_nPulse;
            At(info, 0, 9).nPulse = 99999;                                  // outside the checked range
            // rslt starts with a stale entry; on success it must be empty, so CheckPos clears it
            // before adding errors.
            var rslt = new ArrayList { "old" };
            Assert.Equal(p_bOk, main.CheckPos(3, 5, info, 2, rslt));
            if (p_bOk) Assert.Empty(rslt);
            else
            {
                // The single error names position 6 (index 5 + 1) and holds one flag per checked
                // axis, false only for the axis set here; among the ways tried, 0, 1 and 3 pass
                // while -1 and 4 fail.
                var e = (Common.PosErrorData)rslt.Cast<object>().Single();
                Assert.Equal(6, e.nIdx);
                Assert.Equal(Enumerable.Range(0, 2).Select(a => (object)(a != p_nAxis)), e.arrRslt.Cast<object>());
            }
        });
    }

    [Theory]
    [InlineData(50.0, true)]                                                // 6666 pulses
    [InlineData(50.0075, true)]                                             // 6667
    [InlineData(50.02, false)]                                              // 6669
    public void CheckPos_RevisedMillimetres(double p_dMm, bool p_bOk)
    {
        Ui.Run(main =>
        {
            // With lead 6 and 800, one millimetre is 800 / 6 = 133.33 pulses: 50 mm gives 6666,
            // 50.0075 gives 6667, and 50.02 gives 6669.3, over the 6667 limit.
            for (int a = 0; a < 2; a++) { var d = (Common.DeviceData)Common.g_AxisDataList[a]; d.nDevLead = 6; d.nDevPPR = 800; d.nDevMaxPulse = 6667; }
            var rev = new ArrayList();
            for (int a = 0; a < 2; a++) rev.Add(new ArrayList { new FrmPosRev.RevPosition { fPosition = 1.0 }, new FrmPosRev.RevPosition { fPosition = a == 1 ? p_dMm : 2.0 } });
            var rslt = new ArrayList();
            // Each axis list holds two revised entries checked from index 10; the failing one is
            // the second, so its error reads position 12.
            Assert.Equal(p_bOk, main.CheckPos(rev, 10, new ArrayList { 0, 1 }, rslt));
            if (!p_bOk) Assert.Equal(12, ((Common.PosErrorData)rslt[0]).nIdx);
        });
    }

    [Fact]
    public void CollationPos_ComparesWayAndPulseOnly()
    {
        Ui.Run(main =>
        {
            // The sets differ at index 1 in axis-1 pulse and at index 2 in axis-2 way; with 2 axes
            // compared, position 2 reads False,True and position 3 reads True,False.
            Common.PositionInfo pc = Info(), ctrl = Info();
            At(pc, 0, 1).nPulse = 5;                                        // differs
            At(pc, 1, 2).nWay = 2;                                          // differs
            At(pc, 0, 3).dPosition = 1.5;                                   // ignored
            pc.strComment[3] = "x";                                         // ignored
            At(pc, 2, 3).nPulse = 7;                                        // axis 3 not enabled
            var rslt = new ArrayList();
            Assert.False(main.CollationPos(0, 10, pc, ctrl, 2, rslt));
            Assert.Equal(new[] { "2:False,True", "3:True,False" },
                rslt.Cast<Common.PosErrorData>().Select(e => e.nIdx + ":" + string.Join(",", e.arrRslt.Cast<object>())));
            // Checking from 3 with 5 leaves both differences out, and the reused rslt must come
            // back empty.
            Assert.True(main.CollationPos(3, 5, pc, ctrl, 2, rslt));
            Assert.Empty(rslt);
        });
    }

    [Theory]
    [InlineData(6, 800, 4000, 30.0)]
    [InlineData(12, 800, 1, 0.015)]
    [InlineData(3, 800, 26667, 100.00125)]
    [InlineData(6, 0, 100, 0.0)]
    public void PulseToMm(int p_nLead, int p_nPPR, long p_nPulse, double p_dMm)
    {
        // Millimetres are pulse × lead / nDevPPR, e.g. 4000 × 6 / 800 = 30 and 26667 × 3 / 800 =
        // 100.00125; nDevPPR 0 gives 0.
        Assert.Equal(p_dMm, Common.GetPulseToMm(Dev(p_nLead, p_nPPR), p_nPulse), 9);
    }

    [Theory]
    [InlineData(30.0, 0, 4000)]
    [InlineData(30.0, 1, 4000)]
    [InlineData(30.004, 0, 4000)]                                           // down
    [InlineData(30.004, 1, 4001)]                                           // up
    [InlineData(7.508, 0, 1001)]                                            // the shown value of 1001 pulses (7.5075) gives 1001 back
    [InlineData(7.508, 1, 1001)]
    [InlineData(-30.004, 0, -4000)]
    [InlineData(-30.004, 1, -4001)]
    public void MmToPulse_CalcMethod(double p_dMm, int p_nCalc, long p_nPulse)
    {
        // nCalcMethod is shared state, so it is saved here and restored in finally whatever the
        // assertions do.
        int nOld = Common.g_SystemInfo.nCalcMethod;
        Common.g_SystemInfo.nCalcMethod = p_nCalc;
        try
        {
            // 30.004 mm is 4000.53 pulses: method 0 drops the fraction and method 1 rounds up, and
            // for -30.004 the sign is kept, giving -4000 and -4001; lead 0 gives 0 pulses.
            Assert.Equal(p_nPulse, Common.GetMmToPulse(Dev(6, 800), p_dMm));
            Assert.Equal(0, Common.GetMmToPulse(Dev(0, 800), p_dMm));
            // GetMmToUseMm gives the millimetres of the whole pulse count, e.g. 4001 × 6 / 800 =
            // 30.0075.
            Assert.Equal(Math.Abs(p_nPulse) * 6 / 800.0, Common.GetMmToUseMm(6, 800, Math.Abs(p_dMm)), 9);
        }
        finally { Common.g_SystemInfo.nCalcMethod = nOld; }
    }

    /// <summary>Every pulse shown in mm (3 decimals, as the grid shows it) converts back to itself.</summary>
    [Theory]
    [InlineData(6, 0)]
    [InlineData(6, 1)]
    [InlineData(3, 1)]
    [InlineData(12, 0)]
    public void MmShown_ConvertsBackToSamePulse(int p_nLead, int p_nCalc)
    {
        int nOld = Common.g_SystemInfo.nCalcMethod;
        Common.g_SystemInfo.nCalcMethod = p_nCalc;
        try
        {
            var dev = Dev(p_nLead, 800);
            // Covers 0 to 30000 pulses; with lead 6 a pulse is 0.0075 mm, so three decimals drop a
            // digit and the reverse conversion must still land on the same pulse.
            for (long p = 0; p <= 30000; p++)
            {
                double dShown = double.Parse(Common.GetPulseToMm(dev, p).ToString("f3"));
                Assert.True(p == Common.GetMmToPulse(dev, dShown), p + " pulses shown as " + dShown);
            }
        }
        finally { Common.g_SystemInfo.nCalcMethod = nOld; }
    }

    /// <summary>
    /// Splits on '|' and drops empty parts, so "" gives an empty list of allowed formats.
    /// </summary>
    static ArrayList List(string p_strFormats) { return new ArrayList(p_strFormats.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)); }

    [Theory]
    [InlineData("P1", "P1-256|PR1-4", true)]
    [InlineData("P256", "P1-256|PR1-4", true)]
    [InlineData("P257", "P1-256|PR1-4", false)]
    [InlineData("P0", "P1-256|PR1-4", false)]
    [InlineData("PR4", "P1-256|PR1-4", true)]
    [InlineData("PR5", "P1-256|PR1-4", false)]
    [InlineData("1.00", "0.01-655.35", true)]
    [InlineData("655.35", "0.01-655.35", true)]
    [InlineData("655.36", "0.01-655.35", false)]
    [InlineData("0.00", "0.01-655.35", false)]
    [InlineData("1.5", "0.01-655.35", false)]                             // decimals as in the format
    [InlineData("0.5", "0.1-25.5", true)]
    [InlineData("STB", "I1-16|/I1-16|STB|/STB|RESET", true)]
    [InlineData("/STB", "I1-16|/I1-16|STB|/STB|RESET", true)]
    [InlineData("STB1", "I1-16|/I1-16|STB|/STB|RESET", false)]
    [InlineData("/I16", "I1-16|/I1-16|STB|/STB|RESET", true)]
    [InlineData("/I17", "I1-16|/I1-16|STB|/STB|RESET", false)]
    [InlineData("O3", "I1-16|/I1-16|STB|/STB|RESET", false)]
    [InlineData("PRG50", "PRG1-50", true)]
    [InlineData("PR5", "PRG1-50", false)]
    [InlineData("-5", "1-100", false)]
    [InlineData("1e3", "1-100", false)]
    [InlineData("", "", true)]                                             // nothing allowed, nothing given
    [InlineData("", "1-100", false)]
    [InlineData("5", "", false)]
    public void CommandValue_Formats(string p_strValue, string p_strFormats, bool p_bOk)
    {
        // Formats are a prefix with a range or a fixed word; decimals must match the format, so
        // "1.5" fails 0.01-655.35 while "0.5" passes 0.1-25.5.
        Ui.Run(main => Assert.Equal(p_bOk, main.CheckProgram(p_strValue, List(p_strFormats))));
    }

    /// <summary>Steps "CMD,OP1,OP2,COND,RES" separated by ';' → step numbers with errors.</summary>
    [Theory]
    [InlineData("MOV,P1,,,;TIM,1.00,,I3,O1;CALL,1,,,;DEND,,,,;SR,1,,,;OUT,O2,1,,;SRET,,,,", "")]
    [InlineData("XYZ,1,,,;DEND,,,,", "1")]                                 // not in the command list
    [InlineData("MOV,,,,;DEND,,,,", "1")]                                  // operand missing
    [InlineData("SRET,,,,;DEND,,,,", "1")]                                 // SRET without SR
    [InlineData("SR,1,,,;DEND,,,,", "1")]                                  // SR without SRET
    [InlineData("SR,1,,,;SR,2,,,;SRET,,,,", "1")]                          // nested SR
    [InlineData("SR,1,,,;SRET,,,,;SR,1,,,;SRET,,,,", "3")]                 // the same SR number twice
    [InlineData("CALL,2,,,;DEND,,,,;SR,1,,,;SRET,,,,", "1")]               // no SR 2 to call
    [InlineData("TIM,1.00,,,O17;WAIT,I3,1,,;SPD,101,,,", "1,3")]           // result and range
    public void Program_Rules(string p_strSteps, string p_strErrSteps)
    {
        Ui.Run(main =>
        {
            var steps = new ArrayList();
            // The five comma fields fill command, two operands, condition and result; error
            // numbers are joined, so "1,3" means steps 1 and 3 failed.
            foreach (var s in p_strSteps.Split(';'))
            {
                var f = s.Split(',');
                steps.Add(new Common.CommandData { strCmd = f[0], strOperation1 = f[1], strOperation2 = f[2], strCondition = f[3], strResult = f[4] });
            }
            var errs = new ArrayList();
            // CheckProgram returns true exactly when no step is reported, and each reported step
            // must carry at least one detail.
            Assert.Equal(p_strErrSteps == "", main.CheckProgram(steps, errs));
            Assert.Equal(p_strErrSteps, string.Join(",", errs.Cast<Common.ProgramErrorData>().Select(e => e.strNo)));
            Assert.All(errs.Cast<Common.ProgramErrorData>(), e => Assert.NotEmpty(e.arrDetail));
        });
    }

    /// <summary>Steps written to the controller and read back (step by step and in one batch) keep their text.</summary>
    [Fact]
    public void Program_EncodingRoundTrip()
    {
        // The steps use values at the ends of their ranges, negated conditions, an SR/SRET pair
        // and a final DEND, so the set also passes CheckProgram before it is written.
        string[] steps = { "MOV,P256,,/FR100,O16", "MOV,PR4,,RESET,", "TIM,655.35,,/STB,", "ACC,9999990,,,", "SPD,1,,,", "JMP,255,,O1,",
            "OUT,O16,0,I16,", "PLS,O2,25.5,,", "WAIT,FR100,1,,O3", "WAIT,RESET,0,,", "FLG,FR1,I16,,", "PSET,PR2,P100,,", "CALL,999,,,",
            "START,PRG50,,,", "SR,999,,,", "SRET,,,,", "DEND,,,," };
        Fix.Online("", (main, c) =>
        {
            var info = new Common.ProgramInfo { strTitle = "ENC" };
            foreach (var s in steps)
            {
                var f = s.Split(',');
                // nCmdIdx is the command's index in g_CommandList, found by its name.
                info.arrCmdList.Add(new Common.CommandData { strCmd = f[0], nCmdIdx = Common.g_CommandList.Cast<Common.ProgramFormat>().ToList().FindIndex(p => p.strCmd == f[0]),
                    strOperation1 = f[1], strOperation2 = f[2], strCondition = f[3], strResult = f[4] });
            }
            Assert.True(main.CheckProgram(info.arrCmdList, new ArrayList()));
            // Written as program 11, which appears as 0B in the WM command below.
            Assert.True(main.WritePrgData(11, Common.D_MAX_PRG_STEP_2, info));
            // code of MOV = 1; P256 = 4 (P) * 0x100000 + 256; /FR100 = 0x800 (not) + 3 (FR) * 0x80 + 100; O16 = 1 (O) * 0x80 + 16
            Assert.StartsWith("0WM0B" + "01" + "400100" + "000000" + "9E4" + "90", c.Sent.Last());
            var one = new Common.ProgramInfo();
            var batch = new Common.ProgramInfo();
            // Reads the steps back once step by step and once as a batch; both must rebuild the
            // exact text of every step.
            Assert.True(main.ReadPrgDataFromCtrl(11, steps.Length, one));
            Assert.True(main.BatchReadPrgDataFromCtrl(11, steps.Length, batch));
            foreach (var back in new[] { one, batch })
                Assert.Equal(steps, back.arrCmdList.Cast<Common.CommandData>().Select(s => string.Join(",", s.strCmd, s.strOperation1, s.strOperation2, s.strCondition, s.strResult)));
        });
    }
}
