/*
 * Exercises the monitor window, FrmPrgExec: the program list, the I/O and position monitor,
 * forcing an output, watching flags and variables, and running and stopping a program. Every test
 * goes through Monitor, which loads the sample program as program 1, opens the window through the
 * main toolbar handler and runs the test's checks inside it. Some tests copy values to locals and
 * assert them after the window has closed. Each test also checks which commands reached the
 * simulated controller through the Sent array.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using XA_PA4;

/// <summary>Jobs J44-J48: the monitor / program execution window.</summary>
public class JobsE
{
    /// <summary>Opens the monitor (program 1 = the sample program) and runs p_Act in it, then closes it.</summary>
    static void Monitor(FrmMain p_Main, Action<FrmPrgExec> p_Act)
    {
        // The sample program read from the controller is put back as program 1, so each monitor
        // test starts with the same 7-step program.
        Fix.PutPrg(p_Main, 1, Fix.ReadPrg(p_Main));            // setup
        // The handler is registered before the toolbar click opens the window; the finally clicks
        // btnClose, so a failed assertion inside p_Act still closes the window.
        Ui.On<FrmPrgExec>(f => { try { p_Act(f); } finally { Ui.Click(f, "btnClose"); } });
        Ui.Call(p_Main, "tb14_Monitor_Click");
        Ui.Done();
    }

    /// <summary>
    /// Selects a page by casting the enum to a tab index, so MonitorTab's order must match the
    /// order of the tab pages.
    /// </summary>
    static void Tab(FrmPrgExec p_Exec, Common.MonitorTab p_Tab)
    {
        Ui.Get<TabControl>(p_Exec, "tabControl").SelectedIndex = (int)p_Tab;
    }

    [Fact]
    public void J44_Monitor_OpensWithPrograms()
    {
        Fix.Online("", (main, c) =>
        {
            string steps = null, title = null;
            int nPrograms = 0;
            Monitor(main, f =>
            {
                var grid = Ui.Get<C1FlexGrid>(f, "flgdPrgTitle");
                // Row 1 of the title grid is program 1: column 1 holds the step count and column 2
                // the title.
                steps = Convert.ToString(grid[1, 1]);
                title = Convert.ToString(grid[1, 2]).Trim();
                nPrograms = f.ProgramData.Count;
                Assert.Equal(7, ((Common.ProgramInfo)f.ProgramData[0]).arrCmdList.Count);
            });
            Assert.Equal("7", steps);
            Assert.Equal("SAMPLE", title);
            // ProgramData holds an entry for every program slot, D_PRG_MAX in all, not only the
            // loaded one.
            Assert.Equal(Common.D_PRG_MAX, nPrograms);
            Assert.Contains("0Rr", c.Sent);
            Assert.Contains("0Ru", c.Sent);
        });
    }

    [Fact]
    public void J45_MonitorIo_InputsAndPositions()
    {
        // Resource string 3216 is the text the grids show for a point that is on, and '-' marks
        // one that is off.
        Fix.Online("--inputs 0000011", (main, c) =>
        {
            // The move is made before the monitor opens so the position label has a fixed value to
            // show.
            Assert.True(main.AbsMove(0, 123));                 // setup: axis 1 at 123
            Monitor(main, f =>
            {
                Tab(f, Common.MonitorTab.IoMonitor);
                var in1 = Ui.Get<C1FlexGrid>(f, "flgdInput1");
                var ls = Ui.Get<C1FlexGrid>(f, "flgdLs");
                string on = Common.GetResourceStr(3216);
                Assert.True(Ui.Until(() => Ui.Get<Label>(f, "lblCurrentPos1").Text == "123", 5000));
                // The grids are refreshed while the window is open, so the checks poll for up to 5
                // s instead of reading once.
                Assert.True(Ui.Until(() => Equals(in1[0, 1], on) && Equals(ls[0, 1], on), 5000));   // IN1, HOME LS1
                Assert.Equal("-", in1[1, 1]);
                Assert.Equal("-", ls[1, 1]);
            });
            Assert.Contains("0RY", c.Sent);
        });
    }

    [Fact]
    public void J46_ForceOutput_Out1()
    {
        Fix.Online("", (main, c) =>
        {
            Monitor(main, f =>
            {
                Tab(f, Common.MonitorTab.IoMonitor);
                var out1 = Ui.Get<C1FlexGrid>(f, "flgdOutput1");
                Assert.True(Ui.Until(() => Equals(out1[0, 1], "-"), 5000));
                // Double-clicking row 0 of the first output grid forces OUT1 on; the grid must
                // then show the on text and 0WB00001 must have been sent.
                out1.Row = 0;
                Ui.Call(f, "flgdOutput1_DoubleClick", out1, EventArgs.Empty);
                Assert.True(Ui.Until(() => Equals(out1[0, 1], Common.GetResourceStr(3216)), 5000));
            });
            Assert.Contains("0WB00001", c.Sent);
        });
    }

    [Fact]
    public void J47_WatchFlagsAndVariables()
    {
        // The simulator starts with flag 5 set and variables 7 and 8 at -1500 and -3000; the grid
        // shows them as -1.5 and -3, while ReadVariableData returns the raw -1500.
        Fix.Online("--set FR0005=1 --set HR0007=-1500 --set HR0008=-3000", (main, c) =>
        {
            Monitor(main, f =>
            {
                Tab(f, Common.MonitorTab.Variable);
                Ui.Get<NumericUpDown>(f, "numFlgNo").Value = 5;
                Ui.Click(f, "btnFlgAdd");
                Ui.Click(f, "btnFlgAdd");                       // no duplicates
                Ui.Get<NumericUpDown>(f, "numVariNo").Value = 7;
                Ui.Click(f, "btnVariAdd");
                var flg = Ui.Get<C1FlexGrid>(f, "flgdFlg");
                var vari = Ui.Get<C1FlexGrid>(f, "flgdVariable");
                // Two rows are the header plus one entry: the second add of flag 5 was ignored.
                Assert.Equal(2, flg.Rows.Count);
                Assert.True(Ui.Until(() => Convert.ToString(flg[1, 2]) == "1" && Convert.ToString(vari[1, 2]) == (-1.5).ToString(), 5000));
                Ui.Get<NumericUpDown>(f, "numVariNo").Value = 8;
                Ui.Click(f, "btnVariAdd");
                Assert.True(Ui.Until(() => Convert.ToString(vari[2, 2]) == "-3", 5000));
                // Sorting by value puts variable 8 (-3) above variable 7 (-1.5); after the pump
                // each refreshed value must still sit in its own variable's row.
                vari.Sort(SortFlags.Ascending, 2);              // by the value: the refresh follows the rows
                Ui.Pump(500);
                Assert.Equal(new[] { "8", "-3" }, new[] { Convert.ToString(vari[1, 1]), Convert.ToString(vari[1, 2]) });
            });
            // The watch list outlives the window: after closing, g_arrFlgList still holds the
            // single flag 5.
            Assert.Equal(5, ((Common.FlgVariableData)Common.g_arrFlgList.Cast<object>().Single()).nItemNo);
            Assert.Contains("0FR0005", c.Sent);
            Assert.Contains("0HR0007", c.Sent);
            var v = new Common.FlgVariableData(0, 7);
            Assert.True(main.ReadVariableData(v));
            Assert.Equal(-1500, v.nValue);
        });
    }

    [Fact]
    public void J48_RunAndStopProgram()
    {
        // A step delay of 300 ms keeps the program running long enough for the step grid to be
        // checked before btnAllStop.
        Fix.Online("--step-ms 300", (main, c) =>
        {
            Monitor(main, f =>
            {
                Tab(f, Common.MonitorTab.Program);
                var titles = Ui.Get<C1FlexGrid>(f, "flgdPrgTitle");
                // Program 1 is chosen by setting the row and calling the click handler, then
                // started with btnExec.
                titles.Row = 1;
                Ui.Call(f, "flgdPrgTitle_Click", titles, EventArgs.Empty);
                Ui.Click(f, "btnExec");
                var exec = Ui.Get<C1FlexGrid>(f, "flgdPrgExec");
                // Step 1 of the sample program is a TIM with operand 1.00; after the stop the step
                // column is cleared.
                Assert.True(Ui.Until(() => Convert.ToString(exec[1, 1]) == "1" && Convert.ToString(exec[1, 3]) == "TIM", 10000));
                Assert.Equal("1.00", Convert.ToString(exec[1, 4]));
                Ui.Click(f, "btnAllStop");
                Assert.True(Ui.Until(() => Convert.ToString(exec[1, 1]) == "", 5000));
            });
            Assert.Contains("0DM01", c.Sent);
            Assert.Contains("0PN", c.Sent);
        });
    }
}
