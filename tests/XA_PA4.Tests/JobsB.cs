/*
 * Exercises editing in the position and program windows, the local checks, the PC-side settings,
 * and the window and help menus. Grid edits go through Fix.Edit on C1FlexGrid cells. The tests
 * then read back Common.g_PosInfo or the program's ProgramData to see how the input was parsed,
 * normalised or refused. In the position grid, column 1 maps to axis 0, column 2 to axis 1 and
 * column 5 to the comment, so cell (Row0 + i, 1) is Fix.Pos(0, i). Several expectations use the 6
 * mm lead and 800 pulses from the parameter file, for example 4000 * 6 / 800 = 30.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using XA_PA4;

/// <summary>Jobs J13-J21 and J49-J51: editing, local checks, PC-side settings, windows and help.</summary>
public class JobsB
{
    const int Row0 = 2;                                  // first data row of the position grid

    [Fact]
    public void J13_EditPosition_SignGivesWay()
    {
        Ui.Run(main =>
        {
            var pos = Fix.OpenPos(main);
            var grid = Ui.Get<C1FlexGrid>(pos, "flgdData");
            // "-250" is split into sign and size: the minus becomes way 3, and the pulse is stored
            // as 250.
            Fix.Edit(grid, Row0 + 1, 1, "-250");
            // Lower-case "n" in the second axis column is stored as way 0 and redrawn in upper
            // case.
            Fix.Edit(grid, Row0 + 1, 2, "n");
            Fix.Edit(grid, Row0 + 2, 5, "new comment");
            Assert.Equal(3, Fix.Pos(0, 1).nWay);
            Assert.Equal(250, Fix.Pos(0, 1).nPulse);
            Assert.Equal(0, Fix.Pos(1, 1).nWay);
            Assert.Equal("N", grid[Row0 + 1, 2]);
            Assert.Equal("new comment", Common.g_PosInfo.strComment[2]);
            Assert.True(pos.DataEdit);
            // 99999 exceeds the 6667-pulse maximum of the 50 mm axis, so position 0 keeps pulse 0
            // and way 1.
            Fix.Edit(grid, Row0, 1, "99999");                   // past the stroke: refused
            Assert.Equal(0, Fix.Pos(0, 0).nPulse);
            Assert.Equal(1, Fix.Pos(0, 0).nWay);
        });
    }

    [Fact]
    public void J14_PositionRows_InsertAndDelete()
    {
        Ui.Run(main =>
        {
            var pos = Fix.OpenPos(main);
            var grid = Ui.Get<C1FlexGrid>(pos, "flgdData");
            // Inserting at index 1 pushes the rows below it down. Index 1 becomes an empty row
            // with way 0, the old 4000 pulses move to index 2, and the comment "step" moves from
            // index 2 to 3, so PosNum goes from 3 to 4.
            grid.Row = Row0 + 1;
            Ui.Call(main, "mnuEditInsertLine_Click");
            Assert.Equal(4, pos.PosNum);
            Assert.Equal(0, Fix.Pos(0, 1).nWay);
            Assert.Equal(4000, Fix.Pos(0, 2).nPulse);
            Assert.Equal("step", Common.g_PosInfo.strComment[3]);
            // Deleting index 0 pulls every row up by one. The inserted empty row lands at 0, the
            // 2500 pulses on axis 1 return to index 1, and "step" returns to index 2.
            grid.Row = Row0;
            Ui.Call(main, "mnuEditLineDelete_Click");
            Assert.Equal(3, pos.PosNum);
            Assert.Equal(0, Fix.Pos(0, 0).nWay);
            Assert.Equal(2500, Fix.Pos(1, 1).nPulse);
            Assert.Equal("step", Common.g_PosInfo.strComment[2]);
            Assert.True(pos.DataEdit);
            // Selects from the last row back up to Row0 across columns 1 to 5, so the anchor lies
            // below the end. Even with this reversed selection, the right-click must disable
            // context item 3.
            Ui.Call(grid, "SetSelection", grid.Rows.Count - 1, 5, Row0, 1);         // every position, dragged upward
            Ui.Call(pos, "flgdData_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.False(Ui.Get<ContextMenuStrip>(pos, "ctxPosEditMenu").Items[3].Enabled);
            pos.DataEdit = false;
            // Positions 255 and 256 sit at the end of the numbering, so inserting has no number to
            // push the rows into.
            Fix.OpenPos(main, Fix.Xad("end.xad", Fix.Row(255, "a", 1, 100), Fix.Row(256, "b", 1, 200)));
            Ui.Msg();                                           // no row chosen yet: rows cannot be deleted
            Ui.Call(main, "mnuEditLineDelete_Click");
            grid.Row = Row0;
            Ui.Msg();                                           // the list is full: rows cannot be inserted
            Ui.Call(main, "mnuEditInsertLine_Click");
            Ui.Done();
            Assert.Equal(2, pos.PosNum);
            // Position 256 is at index 255 and keeps its 200 pulses because both edits were
            // refused.
            Assert.Equal(200, Fix.Pos(0, 255).nPulse);
        });
    }

    [Fact]
    public void J15_EditProgram_CommandAndOperands()
    {
        Ui.Run(main =>
        {
            Ui.Call(main, "mnuNewPrg_Click");
            var prg = Ui.Child<FrmProgram>(main);
            Fix.Edit(prg.flgdProg, 1, (int)Common.PrgColumn.Command, "TIM");
            // "1.5" is stored with two decimals as "1.50", and "i3" is stored in upper case. Step
            // 0 sits in grid row 1.
            Fix.Edit(prg.flgdProg, 1, (int)Common.PrgColumn.Operation1, "1.5");
            Fix.Edit(prg.flgdProg, 1, (int)Common.PrgColumn.Condition, "i3");
            var step = Fix.Step(prg.ProgramData, 0);
            Assert.Equal("TIM", step.strCmd);
            Assert.Equal(1, step.nCmdIdx);
            Assert.Equal("1.50", step.strOperation1);
            Assert.Equal("I3", step.strCondition);
            Assert.True(prg.DataEdit);
            Fix.Edit(prg.flgdProg, 1, (int)Common.PrgColumn.Command, "XYZ");   // not in the command list: refused
            Assert.Equal("TIM", step.strCmd);
        });
    }

    [Fact]
    public void J16_SubroutineTabs_DivideAddMerge()
    {
        Ui.Run(main =>
        {
            var prg = Fix.OpenPrg(main);
            var tabs = Ui.Get<TabControl>(prg, "TabControl");
            // Dividing splits Prg5's seven steps: MOV to DEND stay in Main (4 steps), and SR, OUT
            // and SRET move to a second tab (3 steps).
            Ui.Click(prg, "chkSrDivide");
            Assert.Equal(2, tabs.TabPages.Count);
            Assert.Equal(4, prg.ProgramData.arrCmdList.Count);
            Assert.Equal(3, ((Common.ProgramInfo)prg.GetTabGrid(tabs.TabPages[1]).Tag).arrCmdList.Count);
            Ui.Get<NumericUpDown>(prg, "numSrNo").Value = 2;
            Ui.Click(prg, "btnAdd");
            Assert.Equal(3, tabs.TabPages.Count);
            // Merging appends the tabs in order. The added subroutine comes back as SR, one empty
            // step and SRET, with its number "2" as the operand of SR at step index 7.
            Ui.Click(prg, "chkSrDivide");
            Assert.Single(tabs.TabPages);
            Assert.Equal(new[] { "MOV", "TIM", "CALL", "DEND", "SR", "OUT", "SRET", "SR", "", "SRET" },
                prg.ProgramData.arrCmdList.Cast<Common.CommandData>().Select(c => c.strCmd).ToArray());
            Assert.Equal("2", Fix.Step(prg.ProgramData, 7).strOperation1);
            var prg2 = Fix.OpenPrg(main, Fix.Prg("open.prg", "T", "MOV,P1,,,,", "SR,3,,,,", "OUT,O2,1,,,"));
            Ui.Click(prg2, "chkSrDivide");                      // an SR with no SRET stays in Main
            Assert.Equal(3, prg2.ProgramData.arrCmdList.Count);
            var srNo = Ui.Get<NumericUpDown>(prg2, "numSrNo");
            // At the highest number, btnAdd still adds a tab, giving Main plus one subroutine tab.
            srNo.Value = srNo.Maximum;
            Ui.Click(prg2, "btnAdd");                           // the last number: added, number kept
            Assert.Equal(2, Ui.Get<TabControl>(prg2, "TabControl").TabPages.Count);
        });
    }

    [Fact]
    public void J17_CheckPositions_ShowsBadAxis()
    {
        Ui.Run(main =>
        {
            // Position 2's second axis has 7000 pulses, which is over the 6667 maximum, while
            // position 1 is all zero.
            Fix.OpenPos(main, Fix.Xad("bad.xad", Fix.Row(1, "", 1, 0, 1, 0), Fix.Row(2, "", 1, 100, 1, 7000)));
            Common.PosErrorData[] rslt = null;
            bool bColl = true;
            Assert.True(main.mnuCheckPos.Enabled);   // the Position menu follows the active window
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.On<FrmCollationRst>(f => { rslt = Ui.Get<System.Collections.ArrayList>(f, "m_arrRslt").Cast<Common.PosErrorData>().ToArray(); bColl = Ui.Get<bool>(f, "m_bCollationFlg"); Ui.Click(f, "btnClose"); });
            Ui.Call(main, "mnuCheckPos_Click");
            Ui.Done();
            // This is a local check, so the result window's collation flag is false.
            Assert.False(bColl);
            Assert.Single(rslt);
            // nIdx is the position number 2. arrRslt is true for the first axis and false for the
            // failing second axis.
            Assert.Equal(2, rslt[0].nIdx);
            Assert.Equal(new object[] { true, false }, rslt[0].arrRslt.ToArray());
        });
    }

    [Fact]
    public void J18_CheckProgram_ListsErrors()
    {
        Ui.Run(main =>
        {
            // TIM 700.00 and CALL 5 are steps 2 and 3, while MOV and DEND pass.
            var prg = Fix.OpenPrg(main, Fix.Prg("bad.prg", "T", "MOV,P1,,,,", "TIM,700.00,,,,", "CALL,5,,,,", "DEND,,,,,"));
            Ui.Call(main, "mnuCheckPrg_Click");
            Ui.Done();
            var err = Ui.Get<C1FlexGrid>(prg, "flgdPrgErr");
            Assert.True(err.Visible);
            // Collects the distinct, non-empty step numbers from column 0, skipping the header
            // row, because one step may fill several error rows.
            var nos = Enumerable.Range(1, err.Rows.Count - 1).Select(r => Convert.ToString(err[r, 0])).Where(s => s != "").Distinct().ToArray();
            Assert.Equal(new[] { "2", "3" }, nos);
            // Row 2 is step 2, the first bad step.
            Assert.Equal(2, prg.flgdProg.Row);                  // cursor on the first error
        });
    }

    [Fact]
    public void J19_ParameterConversion_ShowsAndSavesAxes()
    {
        Ui.Run(main =>
        {
            Fix.OpenPos(main);
            string path = Path.Combine(Ui.Dir, "p.prm");
            string[] shown = null;
            Ui.On<FrmParameter>(f =>
            {
                var dgv = Ui.Get<DataGridView>(f, "dgvParam");
                // DataGridView indexes column first, so this reads row 4 of the first two axis
                // columns, which hold the models.
                shown = Enumerable.Range(0, 2).Select(i => Convert.ToString(dgv[i, 4].Value)).ToArray();
                Ui.Get<NumericUpDown>(f, "numAxis").Value = 3;    // a new axis: its model alone is converted
                // The third axis's model is written with the same leading space as the models
                // shown.
                dgv[2, 4].Value = " 42L050";
                Ui.Click(f, "btnConvert");
                Ui.Click(f, "btnFileSave");
                Ui.Click(f, "btnClose");
            });
            Ui.FileName(path);
            Ui.Call(main, "mnuViewParameta_Click");
            Ui.Done();
            Assert.Equal(new[] { " 28H050", " 28H050" }, shown);
            var lines = Fix.Lines(path);
            // After conversion, all three axes carry 800 pulses and lead 6, so the 42 model
            // converts to the same values as the two 28 models.
            Assert.Contains("nAxisPulse,800,800,800", lines);
            Assert.Contains("nAxisLead,6,6,6", lines);
        });
    }

    [Fact]
    public void J20_Options_CalcAndUnit()
    {
        Ui.Run(main =>
        {
            var pos = Fix.OpenPos(main);
            Ui.On<FrmOption>(f => { f.rdoCalcUp.Checked = true; f.optDispPos_mm.Checked = true; Ui.Ok(f); });
            Ui.Call(main, "mnuViewOption_Click");
            Ui.Done();
            Assert.Equal(1, Common.g_SystemInfo.nCalcMethod);
            Assert.Equal(1, Common.g_SystemInfo.nDispMmUnit);
            // nDispMmUnit 1 shows millimetres with three decimals.
            Assert.Equal("30.000", Ui.Get<C1FlexGrid>(pos, "flgdData")[Row0 + 1, 1]);   // 4000 pulses * 6 mm / 800
        });
    }

    [Fact]
    public void J21_DeviceOffline_NewWindowWithChosenAxes()
    {
        Ui.Run(main =>
        {
            Ui.On<FrmDeviceFileSel>(f => { Ui.Click(f, "rdoDefaultFile"); Ui.Ok(f); });
            Ui.On<FrmDeviceSelect>(f =>
            {
                Ui.Get<NumericUpDown>(f, "numAxis").Value = 3;
                // Size, speed and stroke for each of three axes, in groups of three.
                string[] sel = { "28", "L", "100", "28", "H", "50", "42", "L", "150" };
                for (int i = 0; i < 3; i++)
                {
                    Ui.Get<ComboBox[]>(f, "cmbSize")[i].SelectedItem = sel[3 * i];
                    Ui.Get<ComboBox[]>(f, "cmbSpeed")[i].SelectedItem = sel[3 * i + 1];
                    Ui.Get<ComboBox[]>(f, "cmbStroke")[i].SelectedItem = sel[3 * i + 2];
                }
                Ui.Get<CheckBox[]>(f, "chkWide")[2].Checked = true;
                Ui.Ok(f);
            });
            Ui.Msg(DialogResult.Yes);                           // axis count differs from the setting (1151)
            Ui.Call(main, "mnuSettingDeviceOffline_Click");
            Ui.Done();
            Assert.Equal(3, Common.g_SystemInfo.nAxisNum);
            // Each name holds the size, the speed and a three-digit stroke. Unchecked axes end in
            // "_", the axis with Wide checked ends in "_W", and the fourth slot stays empty.
            Assert.Equal(new[] { "XA- 28L-100_", "XA- 28H-050_", "XA- 42L-150_W", "" },
                Common.g_AxisDataList.Cast<Common.DeviceData>().Select(d => d.strDeviceName).ToArray());
            Assert.Equal(20000, ((Common.DeviceData)Common.g_AxisDataList[2]).nDevMaxPulse);   // 150 mm / 6 mm * 800
            Assert.Equal(15, Ui.Child<FrmPosition>(main).PosNum);
        });
    }

    [Fact]
    public void J49_ArrangeWindows_TileVertical()
    {
        Ui.Run(main =>
        {
            var pos = Fix.OpenPos(main);
            var prg = Fix.OpenPrg(main);
            Ui.Call(main, "mnuWindowTileVertical_Click");
            Ui.Pump(50);
            // Tiling vertically leaves both windows at the same Top with different Left; tiling
            // horizontally is the reverse.
            Assert.Equal(pos.Top, prg.Top);
            Assert.NotEqual(pos.Left, prg.Left);
            Ui.Call(main, "mnuWindowTileHorizontal_Click");
            Ui.Pump(50);
            Assert.Equal(pos.Left, prg.Left);
            Assert.NotEqual(pos.Top, prg.Top);
        });
    }

    [Fact]
    public void J50_HelpContents_OpensHelpFile()
    {
        Ui.Run(main =>
        {
            // The English help file is used when LangResBase equals D_LANGUAGE_OFFSET, and
            // D_HELP_FILE is used otherwise.
            string file = Path.Combine(Application.StartupPath, Common.LangResBase == Common.D_LANGUAGE_OFFSET ? Common.D_HELP_FILE_E : Common.D_HELP_FILE);
            string viewer = Path.Combine(Ui.Dir, "viewer"), shown = Path.Combine(Ui.Dir, "shown");
            // A shell script that writes its arguments into "shown". chmod makes it executable.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > '" + shown + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);     // Mono's Help.ShowHelp starts this viewer
            Ui.Call(main, "mnuHelpContents_Click");
            Ui.Done();
            // The viewer runs in its own process, so its output is polled for up to 5000 ms. The
            // single argument expected is the help file path.
            Assert.True(Ui.Until(() => File.Exists(shown) && new FileInfo(shown).Length > 0, 5000));
            Assert.Equal(file, File.ReadAllText(shown).Trim());
        });
    }

    [Fact]
    public void J51_About_ShowsVersion()
    {
        Ui.Run(main =>
        {
            string text = null;
            Ui.On<FrmAbout>(f => { text = Ui.Get<Label>(f, "lblVersion").Text; Ui.Ok(f); });
            Ui.Call(main, "mnuHelpAbout_Click");
            Ui.Done();
            // ProductVersion may carry "+" metadata, so only the part before it must appear in the
            // label.
            Assert.Contains(Application.ProductVersion.Split('+')[0], text);
        });
    }
}
