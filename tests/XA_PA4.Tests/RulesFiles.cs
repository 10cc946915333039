/*
 * Round-trips position data through the .xad writer and reader, and program steps through the .prg
 * writer and reader, then checks that malformed files are rejected. Each test runs inside Ui.Run
 * on a fresh FrmMain. A test that expects a failure queues one message box with Ui.Msg before the
 * call and checks with Ui.Done afterwards. The byte encoding comes from Fix.Sjis. Header lines and
 * field counts are compared against the literal text of the written file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using XA_PA4;

/// <summary>The .xad and .prg writers and readers.</summary>
public class RulesFiles
{
    /// <summary>
    /// The current kind name in double quotes, which is how the first line of both file types is
    /// written.
    /// </summary>
    static readonly string Kind = "\"" + Common.D_KIND_NAME + "\"";

    [Fact]
    public void Xad_WriteThenRead_SameData()
    {
        Ui.Run(main =>
        {
            // Row numbers are 1-based, so rows 4 to 6 land at indexes 3 to 5. This is why the
            // comment of row 5 is read back from strComment[4].
            Fix.OpenPos(main, Fix.Xad("a.xad", Fix.Row(4, "x", 1, 6667, 3, 5), Fix.Row(5, "日本語", 0, 0, 2, 0), Fix.Row(6, "", 1, 0, 1, 1)));
            string path = Path.Combine(Ui.Dir, "b.xad");
            // Start 3 and count 3 save indexes 3 to 5, which are exactly the three rows opened
            // above.
            Assert.True(main.SavePosData(3, 3, path, Common.g_PosInfo));
            var lines = Fix.Lines(path);
            Assert.Equal(new[] { Kind, "\"PRG MODE\"", "\"" + Fix.Dev + "\",\"" + Fix.Dev + "\",\"\",\"\"", "\"NEW\",\"NEW\",\"NEW\",\"NEW\"" }, lines.Take(4));
            // Every data row after the four header lines carries six fields per possible axis plus
            // five more, whether or not the axis is used.
            Assert.All(lines.Skip(4), l => Assert.Equal(6 * Common.D_MAX_AXIS_NUM + 5, l.Split(',').Length));
            var info = new Common.PositionInfo();
            // Builds a separate PositionInfo with one fresh D_POS_MAX array per axis of the
            // global. Values that match afterwards can then only have come from the file.
            foreach (var a in Common.g_PosInfo.arrPosData) info.arrPosData.Add(Enumerable.Range(0, Common.D_POS_MAX).Select(i => new Common.PositionData()).ToArray());
            int nStart, nNum;
            Assert.True(main.OpenPosData(path, out nStart, out nNum, info));
            Assert.Equal(3, nStart);
            Assert.Equal(3, nNum);
            for (int ax = 0; ax < 4; ax++)
                for (int i = 3; i < 6; i++)
                {
                    var p = ((Common.PositionData[])info.arrPosData[ax])[i];
                    Assert.Equal(Fix.Pos(ax, i).nWay, p.nWay);
                    Assert.Equal(Fix.Pos(ax, i).nPulse, p.nPulse);
                }
            Assert.Equal("日本語", info.strComment[4]);
            // The position is derived from the pulse count: 6667 pulses × 6 / 800 = 50.0025,
            // compared to six decimal places.
            Assert.Equal(6667 * 6 / 800.0, ((Common.PositionData[])info.arrPosData[0])[3].dPosition, 6);
        });
    }

    [Theory]
    [InlineData("\"XA-PA3\"", "", true)]                               // older kind names are read
    [InlineData("\"XA-PA\"", "", true)]
    [InlineData("\"XA-PB4\"", "", false)]                              // other kind: invalid file (21)
    [InlineData(null, "\"XA- 99H-050E\",\"\",\"\",\"\"", false)]         // unknown device (367)
    [InlineData(null, "\"XA- 28H-070E\",\"\",\"\",\"\"", false)]         // unknown stroke
    [InlineData(null, "short row", false)]                            // a row with 28 fields (21)
    [InlineData(null, "", false)]                                     // empty file (21)
    public void Xad_Read_KindDevicesFieldCount(string p_strKind, string p_strCase, bool p_bOk)
    {
        Ui.Run(main =>
        {
            string path = Fix.Xad("c.xad", Fix.Row(1, "a", 1, 10, 1, 20));
            var lines = Fix.Lines(path).ToList();
            // Each case alters only one thing in a valid file: the kind line (index 0), the device
            // line (index 2) or the first data row (index 4).
            if (p_strKind != null) lines[0] = p_strKind;
            if (p_strCase.StartsWith("\"XA")) lines[2] = p_strCase;
            // Cutting at the last comma drops the row's final field.
            if (p_strCase == "short row") lines[4] = lines[4].Substring(0, lines[4].LastIndexOf(','));
            // A null kind together with an empty case selects the empty-file case.
            File.WriteAllLines(path, p_strCase == "" && p_strKind == null ? new string[0] : lines.ToArray(), Fix.Sjis);
            if (!p_bOk) Ui.Msg();
            int nStart, nNum;
            Assert.Equal(p_bOk, main.OpenPosData(path, out nStart, out nNum, Common.g_PosInfo));
            Ui.Done();
            // Only a successful read places the row's last value at axis 1, index 0.
            if (p_bOk) Assert.Equal(20, Fix.Pos(1, 0).nPulse);
        });
    }

    [Fact]
    public void Xad_Read_RowNumbersPlaceRowsAndCommentIsLastField()
    {
        Ui.Run(main =>
        {
            // The row numbered 0 is given a value so the test can show it is not stored at index
            // 0.
            string path = Fix.Xad("d.xad", Fix.Row(10, "a,b", 1, 1), Fix.Row(11, "c", 1, 2), Fix.Row(0, "skip", 1, 3));
            int nStart, nNum;
            Assert.True(main.OpenPosData(path, out nStart, out nNum, Common.g_PosInfo));
            Assert.Equal(2, Fix.Pos(0, 10).nPulse);
            Assert.Equal("b", Common.g_PosInfo.strComment[9]);     // a comma splits the comment; the last field is kept
            Assert.Equal(3, nNum);                                 // the skipped row still counts
            Assert.Equal(0, Fix.Pos(0, 0).nPulse);
        });
    }

    [Fact]
    public void Xad_Save_RefusesBadPositions()
    {
        Ui.Run(main =>
        {
            Fix.OpenPos(main);
            Fix.Pos(1, 2).nWay = 1;
            // The limit is inclusive. The save below is refused at 6668, and the save after it
            // succeeds once the value is back at 6667.
            Fix.Pos(1, 2).nPulse = 6668;                           // one past the stroke
            string path = Path.Combine(Ui.Dir, "e.xad");
            // Queued before the save because the FrmCollationRst form opens modally during the
            // call and would otherwise time out as unexpected.
            Ui.On<FrmCollationRst>(f => Ui.Click(f, "btnClose"));
            Assert.False(main.SavePosData(0, 3, path, Common.g_PosInfo));
            Ui.Done();
            // A refused save must not leave a partial file behind.
            Assert.False(File.Exists(path));
            Fix.Pos(1, 2).nPulse = 6667;
            Assert.True(main.SavePosData(0, 3, path, Common.g_PosInfo));
        });
    }

    [Fact]
    public void Prg_WriteThenRead_SameSteps()
    {
        Ui.Run(main =>
        {
            var info = Fix.ReadPrg(main);
            info.strTitle = "T@1";
            Fix.Step(info, 0).strComment = "a@b, \"c\"";
            Fix.Step(info, 2).strCondition = "/FR2";
            string path = Path.Combine(Ui.Dir, "w.prg");
            Assert.True(main.SavePrgData(path, info));
            var lines = Fix.Lines(path);
            // The header is the kind, "Program", the title and then the step count. The @ in the
            // title is written unchanged.
            Assert.Equal(new[] { Kind, "\"Program\"", "\"T@1\"", "7" }, lines.Take(4));
            // lines[5] is the second step: six quoted fields, with an empty string for each unused
            // field.
            Assert.Equal("\"TIM\",\"1.00\",\"\",\"I3\",\"\",\"wait\"", lines[5]);
            var back = new Common.ProgramInfo();
            Assert.True(main.ReadPrgData(path, back));
            Assert.Equal("T@1", back.strTitle);
            Assert.Equal(info.arrCmdList.Cast<Common.CommandData>().Select(c => c.strCmd + "|" + c.strOperation1 + "|" + c.strOperation2 + "|" + c.strCondition + "|" + c.strResult),
                back.arrCmdList.Cast<Common.CommandData>().Select(c => c.strCmd + "|" + c.strOperation1 + "|" + c.strOperation2 + "|" + c.strCondition + "|" + c.strResult));
            Assert.Equal("a@b, c", Fix.Step(back, 0).strComment);  // quotes inside are dropped, @ and commas kept
            // nCmdIdx is filled in by the reader on the fresh ProgramInfo, because the written
            // line holds only text fields.
            Assert.Equal(12, Fix.Step(back, 4).nCmdIdx);          // SR: its index in the command list
        });
    }

    [Theory]
    [InlineData("\"XA-PA\"\r\n\"Program\"\r\n2\r\n\"TIM\",\"1.00\",\"\",\"\",\"\",\"\"\r\n\"DEND\",\"\",\"\",\"\",\"\",\"\"\r\n", true, 2)]   // no title line
    [InlineData("\"XA-PA3\"\r\n\"Program\"\r\n\"T\"\r\n5\r\n\"TIM\",\"1.00\",\"\",\"\",\"\",\"\"\r\n", true, 1)]                        // fewer steps than the count
    [InlineData("\"XA-PA4\"\r\n\"Prog\"\r\n\"T\"\r\n1\r\n\"TIM\",\"1.00\",\"\",\"\",\"\",\"\"\r\n", false, 0)]                           // line 2 (132)
    [InlineData("\"XA-PA2\"\r\n\"Program\"\r\n\"T\"\r\n1\r\n\"TIM\",\"1.00\",\"\",\"\",\"\",\"\"\r\n", false, 0)]                        // kind (132)
    [InlineData("\"XA-PA4\"\r\n\"Program\"\r\n\"T\"\r\n1\r\n\"TIM\",\"1.00\",\"\",\"\",\"\"\r\n", false, 0)]                              // 5 fields (132)
    [InlineData("\"XA-PA4\"\r\n\"Program\"\r\n\"T\"\r\n1\r\n\"TIM\", \"1.00\",\"\",\"\",\"\",\"\"\r\n", false, 0)]                        // separator with a space
    public void Prg_Read_KindLinesAndFields(string p_strText, bool p_bOk, int p_nSteps)
    {
        Ui.Run(main =>
        {
            string path = Path.Combine(Ui.Dir, "r.prg");
            // The inline texts name XA-PA4 so the cases follow the current kind name if it
            // changes.
            File.WriteAllText(path, p_strText.Replace("XA-PA4", Common.D_KIND_NAME), Fix.Sjis);
            if (!p_bOk) Ui.Msg();
            var info = new Common.ProgramInfo();
            Assert.Equal(p_bOk, main.ReadPrgData(path, info));
            Ui.Done();
            if (p_bOk)
            {
                Assert.Equal(p_nSteps, info.arrCmdList.Count);
                // Each accepted case keeps at least its first TIM step with the operand "1.00".
                Assert.Equal("1.00", Fix.Step(info, 0).strOperation1);
            }
        });
    }
}
