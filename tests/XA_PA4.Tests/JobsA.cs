/*
 * Drives the main form's menu handlers end to end, then checks the global state in Common, the
 * open child windows and the files written to disk. Each test names a handler of the main form,
 * supplies the dialog answers and input files that handler needs, and asserts on
 * Common.g_SystemInfo, g_AxisDataList, g_PosInfo or the child form's properties. The assertions
 * show what the Fix files hold: Xad3 has three positions over two axes, and Prg5 has a seven-step
 * program titled SAMPLE. Two helpers support the tests: one flattens nested menus, and the other
 * replays printing page by page onto a bitmap.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using XA_PA4;

/// <summary>Jobs J1-J12: application, files, printing.</summary>
public class JobsA
{
    /// <summary>
    /// J01 writes this file before start and J02 reads it after exit, so both depend on the
    /// application using this exact path beside the executable.
    /// </summary>
    static string Ini { get { return Path.Combine(Application.StartupPath, "XA_PA4.ini"); } }

    /// <summary>
    /// Walks the menu tree depth first, listing each item before the items of its own drop-down.
    /// Recursion reaches every nesting level, so items in sub-sub-menus are included too.
    /// </summary>
    static ToolStripItem[] Items(ToolStripItemCollection p_Items)
    {
        return p_Items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0])).ToArray();
    }

    [Fact]
    public void J01_Start_ReadsSettingsListsAndTexts()
    {
        // A minimal ini: MoveVel and the first axis's device name are the only values the
        // assertions below tie to this file.
        File.WriteAllText(Ini, "[SYSTEM]\nMoveVel=250\n[AXIS1]\nDeviceName=" + Fix.Dev + "\n");
        Ui.KeepSplash = true;
        Ui.Run(main =>
        {
            // The splash form must already be closed once the main form is running.
            Assert.False(Application.OpenForms.OfType<FrmSplash>().Any());
            Assert.Equal(250, Common.g_SystemInfo.nMoveVel);
            // 6667 is the maximum pulse of the Fix.Dev device, looked up through the name in the
            // ini. J03 shows this name comes from size 28, speed H and stroke 50, and 50 mm / 6 mm
            // * 800 = 6666.7, which is expected as 6667.
            Assert.Equal(6667, ((Common.DeviceData)Common.g_AxisDataList[0]).nDevMaxPulse);   // device list, via the ini's name
            Assert.Equal(15, Common.g_CommandList.Count);
            Assert.Contains(Common.g_ErrorList.Cast<string[]>(), e => e[0] == "102");
            Assert.Equal("COM0", Common.g_Comm.PortName);
            // Keeps only items whose Tag is a resource number with non-empty text. A string Tag
            // that is not numeric makes int.Parse throw and fails the test. Each kept item must
            // then show exactly that text, which proves startup applied the language resources to
            // the menu.
            var texts = Items(main.MainMenu.Items).Where(i => i.Tag is string && Common.GetResourceStr(int.Parse((string)i.Tag)) != "").ToArray();
            Assert.NotEmpty(texts);
            Assert.All(texts, i => Assert.Equal(Common.GetResourceStr(int.Parse((string)i.Tag)), i.Text));
        });
    }

    [Fact]
    public void J02_Exit_AsksForUnsavedProgramAndWritesSettings()
    {
        Ui.Run(main =>
        {
            // A new program marked as edited gives exit something unsaved to ask about.
            Ui.Call(main, "mnuNewPrg_Click");
            Ui.Child<FrmProgram>(main).DataEdit = true;
            // Changed after start, so the written ini can only contain 321 if exit saves the
            // current settings.
            Common.g_SystemInfo.nMoveVel = 321;
            Ui.Msg(DialogResult.No);                            // save changes? (394)
            Ui.Call(main, "mnuFileExit_Click");
            Ui.Done();
            Assert.True(main.IsDisposed);
            string ini = File.ReadAllText(Ini);
            Assert.Contains("MoveVel=321", ini);
            // J01's input had only AXIS1, so this checks that sections up to the fourth axis are
            // written, not just the ones that were read.
            Assert.Contains("[AXIS4]", ini);
        });
    }

    [Fact]
    public void J03_NewPosition_OfflineFromDeviceList()
    {
        Ui.Run(main =>
        {
            // The range 1 to 10 in the dialog becomes StartIdx 0 and PosNum 10 below, so the
            // window's start index is zero-based.
            Ui.On<FrmSelectPosNo1>(f => { Ui.Click(f, "rdoRange"); f.numStart.Value = 1; f.numEnd.Value = 10; Ui.Click(f, "rdoOffline"); Ui.Ok(f); });
            string prm = Path.Combine(Ui.Dir, "unknown.prm");
            // One actuator line names a model that is not in the device list, so the
            // parameter-file route fails with message 3209.
            File.WriteAllText(prm, "strAxisActuator, 99L050\n");
            Ui.On<FrmDeviceFileSel>(f => { Ui.Click(f, "rdoParamFile"); Ui.Ok(f); });
            Ui.FileName(prm);
            Ui.Msg();                                           // 1 axis : no matching actuator (3209), then the choice again
            Ui.On<FrmDeviceFileSel>(f => { Ui.Click(f, "rdoDefaultFile"); Ui.Ok(f); });
            Ui.On<FrmDeviceSelect>(f =>
            {
                Ui.Get<NumericUpDown>(f, "numAxis").Value = 2;
                for (int i = 0; i < 2; i++)
                {
                    Ui.Get<ComboBox[]>(f, "cmbSize")[i].SelectedItem = "28";
                    Ui.Get<ComboBox[]>(f, "cmbSpeed")[i].SelectedItem = "H";
                    Ui.Get<ComboBox[]>(f, "cmbStroke")[i].SelectedItem = "50";
                    Ui.Get<CheckBox[]>(f, "chkPG")[i].Checked = true;
                }
                Ui.Ok(f);
            });
            Ui.Msg(DialogResult.Yes);                           // axis count differs from the setting (1151)
            Ui.Call(main, "mnuNewPos_Click");
            Ui.Done();
            var pos = Ui.Child<FrmPosition>(main);
            Assert.NotNull(pos);
            Assert.Equal(0, pos.StartIdx);
            Assert.Equal(10, pos.PosNum);
            // The second axis gets Fix.Dev's name and maximum pulse because both axes were set to
            // 28, H and 50 with PG checked.
            Assert.Equal(2, Common.g_SystemInfo.nAxisNum);
            Assert.Equal(Fix.Dev, ((Common.DeviceData)Common.g_AxisDataList[1]).strDeviceName);
            Assert.Equal(6667, ((Common.DeviceData)Common.g_AxisDataList[1]).nDevMaxPulse);
            Assert.EndsWith(Common.GetResourceStr(3209), Ui.Messages[0]);
        });
    }

    [Fact]
    public void J04_OpenPosition_ThroughFileDialog()
    {
        Ui.Run(main =>
        {
            string path = Fix.Xad3();
            Ui.FileName(path);
            Ui.Call(main, "mnuOpenPos_Click");
            Ui.Done();
            var pos = Ui.Child<FrmPosition>(main);
            Assert.Equal(path, pos.FilePath);
            Assert.Equal(0, pos.StartIdx);
            Assert.Equal(3, pos.PosNum);
            Assert.Equal(2, Common.g_SystemInfo.nAxisNum);
            // Fix.Pos takes the axis first, then the zero-based position index.
            Assert.Equal(2500, Fix.Pos(1, 1).nPulse);
            Assert.Equal(2, Fix.Pos(0, 2).nWay);
            Assert.Equal("pick", Common.g_PosInfo.strComment[1]);
            // 2500 * 6 / 800 = 18.75, compared to six decimals.
            Assert.Equal(2500 * 6 / 800.0, Fix.Pos(1, 1).dPosition, 6);
        });
    }

    [Fact]
    public void J05_SavePositionAs_WritesXad()
    {
        Ui.Run(main =>
        {
            var pos = Fix.OpenPos(main);
            Fix.Pos(0, 0).nPulse = 1234;
            pos.DataEdit = true;
            string path = Path.Combine(Ui.Dir, "saved.xad");
            Ui.FileName(path);
            Ui.Call(main, "mnuFileSaveAs_Click");
            Ui.Done();
            // Save As clears the edit flag and adopts the new path.
            Assert.False(pos.DataEdit);
            Assert.Equal(path, pos.FilePath);
            var lines = Fix.Lines(path);
            // Seven lines: the kind-name line, three further lines, and then the three position
            // rows at indices 4 to 6.
            Assert.Equal(7, lines.Length);
            Assert.Equal("\"" + Common.D_KIND_NAME + "\"", lines[0]);
            // The first row carries the 1234 pulses set above, with the rest as read.
            Assert.Equal(Fix.Row(1, "origin", 1, 1234, 1, 0), lines[4]);
            Assert.Equal(Fix.Row(3, "step", 2, 100), lines[6]);
            Ui.Msg();                                           // a file that cannot be made: the save error, no throw
            // The path lies inside a directory that does not exist, so the file cannot be created;
            // SavePosData shows its error and returns false.
            Assert.False(main.SavePosData(pos.StartIdx, pos.PosNum, Path.Combine(Ui.Dir, "gone", "x.xad"), Common.g_PosInfo));
            Ui.Done();
        });
    }

    [Fact]
    public void J06_NewProgram_OneEmptyStep()
    {
        Ui.Run(main =>
        {
            Ui.Call(main, "mnuNewPrg_Click");
            var prg = Ui.Child<FrmProgram>(main);
            Assert.NotNull(prg);
            Assert.Single(prg.ProgramData.arrCmdList);
            Assert.Equal(0, prg.PrgNo);
            // Two grid rows: row 0, plus the single empty step in row 1.
            Assert.Equal(2, prg.flgdProg.Rows.Count);
        });
    }

    [Fact]
    public void J07_OpenProgram_ThroughFileDialog()
    {
        Ui.Run(main =>
        {
            string path = Fix.Prg5();
            Ui.FileName(path);
            Ui.Call(main, "mnuOpenPrg_Click");
            Ui.Done();
            var prg = Ui.Child<FrmProgram>(main);
            Assert.Equal(path, prg.FilePath);
            Assert.Equal("SAMPLE", prg.ProgramData.strTitle);
            Assert.Equal(7, prg.ProgramData.arrCmdList.Count);
            var step = Fix.Step(prg.ProgramData, 1);
            Assert.Equal("TIM", step.strCmd);
            Assert.Equal(1, step.nCmdIdx);
            Assert.Equal("I3", step.strCondition);
            Assert.Equal("wait", step.strComment);
            // Grid row 2 holds step index 1, so a grid row is the step index + 1.
            Assert.Equal("TIM", prg.flgdProg[2, (int)Common.PrgColumn.Command]);
        });
    }

    [Fact]
    public void J08_SaveProgramAs_WritesPrg()
    {
        Ui.Run(main =>
        {
            string src = Fix.Prg5();
            var prg = Fix.OpenPrg(main, src);
            prg.DataEdit = true;
            string path = Path.Combine(Ui.Dir, "saved.prg");
            Ui.FileName(path);
            Ui.Call(main, "mnuFileSaveAs_Click");
            Ui.Done();
            Assert.False(prg.DataEdit);
            Assert.Equal(path, prg.FilePath);
            // A load and save round trip must reproduce the source file line for line.
            Assert.Equal(Fix.Lines(src), Fix.Lines(path));
            Assert.False(main.SavePrgData(Path.Combine(Ui.Dir, "gone", "x.prg"), prg.ProgramData));   // cannot be made: false, no throw
        });
    }

    [Fact]
    public void J09_ClosePosition_SavesOnYes()
    {
        Ui.Run(main =>
        {
            string path = Fix.Xad3();
            var pos = Fix.OpenPos(main, path);
            // The third position's second axis was empty. After saving, its row gains way 1 and 77
            // pulses, and the other fields stay as read.
            Fix.Pos(1, 2).nWay = 1;
            Fix.Pos(1, 2).nPulse = 77;
            pos.DataEdit = true;
            Ui.Msg(DialogResult.Yes);                           // save changes? (394)
            Ui.Call(main, "mnuClose_Click");
            Ui.Done();
            Assert.True(pos.IsDisposed);
            Assert.Equal(Fix.Row(3, "step", 2, 100, 1, 77), Fix.Lines(path)[6]);
        });
    }

    /// <summary>Runs the print handler once per page on a bitmap, as PrintDocument.Print does.</summary>
    static int PrintPages(FrmMain p_Main)
    {
        // The margin rectangle, 50 to 800 across and 50 to 1050 down, matches the area scanned for
        // ink below.
        int nPages = 0;
        using (var bmp = new Bitmap(850, 1100))
        using (var g = Graphics.FromImage(bmp))
        {
            PrintPageEventArgs e;
            do
            {
                g.Clear(Color.White);
                e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                Ui.Call(p_Main, "printDocument_PrintPage", Ui.Field(p_Main, "printDocument"), e);
                nPages++;
                bool bInk = false;
                // Samples every second pixel in the upper part of the margin area. Any non-white
                // pixel counts as printed, so an empty page fails and reports its number.
                for (int y = 50; y < 400 && !bInk; y += 2)
                    for (int x = 50; x < 800 && !bInk; x += 2) bInk = bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(bInk, "page " + nPages + " is blank");
            } while (e.HasMorePages && nPages < 50);
        }
        return nPages;
    }

    [Fact]
    public void J10_PrintPositions_RangeAndPages()
    {
        Ui.Run(main =>
        {
            Fix.OpenPos(main);
            Ui.On<FrmSelectPosNo2>(f => { Ui.Click(f, "rdoAllData"); Ui.Ok(f); });
            Ui.Dialog(DialogResult.Cancel);                     // the print dialog
            Ui.Call(main, "mnuFilePrint_Click");
            Ui.Done();
            var info = (Common.PrintInfo)Ui.Field(main, "m_PrintInfo");
            Assert.Equal(Common.PrintMode.Position, info.PrintMode);
            // All data covers indices 0 to D_POS_MAX - 1.
            Assert.Equal(Common.D_POS_MAX - 1, info.nEndPos);
            // The full list needs more than one page. After the last page, nCurrentNo is one past
            // the end.
            Assert.True(PrintPages(main) > 1);
            Assert.Equal(Common.D_POS_MAX, info.nCurrentNo);
        });
    }

    [Fact]
    public void J11_PrintProgram_AllSteps()
    {
        Ui.Run(main =>
        {
            Fix.OpenPrg(main);
            Ui.Dialog(DialogResult.Cancel);                     // the print dialog
            Ui.Call(main, "mnuFilePrint_Click");
            Ui.Done();
            var info = (Common.PrintInfo)Ui.Field(main, "m_PrintInfo");
            Assert.Equal(Common.PrintMode.Program, info.PrintMode);
            // Prg5's seven steps give end index 6. After printing a single page, nCurrentNo is 7,
            // one past the last step.
            Assert.Equal(6, info.nEndPos);
            Assert.Equal(1, PrintPages(main));
            Assert.Equal(7, info.nCurrentNo);
        });
    }

    [Fact]
    public void J12_PageSetup_ShowsPrintDialog()
    {
        Ui.Run(main =>
        {
            Ui.Dialog(DialogResult.Cancel);                     // the print dialog
            Ui.Call(main, "mnuFilePageSetup_Click");
            // Page setup is only expected to reach the print dialog; cancelling it leaves nothing
            // else to check.
            Ui.Done();
        });
    }
}
