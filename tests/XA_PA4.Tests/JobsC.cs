/*
 * Runs the controller-facing menu actions against a Controller started by Fix.Online, with options
 * such as the axis count and the commands it refuses. Each test checks both the application state
 * and the commands recorded in c.Sent, so the expectations cover the order of commands as well as
 * their content. Setup steps first put data on the controller through the same FrmMain methods
 * under test, then the menu action is exercised. Program steps are compared as five-field string
 * arrays built by Codes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using XA_PA4;

/// <summary>Jobs J22-J34: connection, controller settings, positions and programs to and from the controller.</summary>
public class JobsC
{
    [Fact]
    public void J22_OnlineOffline_AdoptsControllerAxes()
    {
        Fix.Online("", (main, c) =>
        {
            var pos = Fix.OpenPos(main);                        // 2 axes; the controller has 4
            Ui.On<FrmOnlineSelDevice>(f => { f.rdoReadControl.Checked = true; Ui.Ok(f); });
            Ui.Call(main, "btnOnline_Click");
            Ui.Done();
            Assert.True(Common.g_Comm.IsOpen);
            Assert.Equal(Color.Pink, main.btnOnline.BackColor);
            Assert.Equal(4, Common.g_SystemInfo.nAxisNum);
            Assert.Equal(Fix.Dev, ((Common.DeviceData)Common.g_AxisDataList[3]).strDeviceName);
            // The first two commands must be 0RV and then 0RW. The button is pink while online and
            // returns to the default colour after going offline.
            Assert.Equal(new[] { "0RV", "0RW" }, c.Sent.Take(2));
            Ui.Call(main, "mnuSettingOffline_Click");
            Assert.False(Common.g_Comm.IsOpen);
            Assert.Equal(Control.DefaultBackColor, main.btnOnline.BackColor);
        });
    }

    [Fact]
    public void J23_SelectPort_WhenOpenFails()
    {
        // c is created only when the port-select dialog appears after port 7 failed. It is
        // disposed in finally even if an assertion fails.
        Controller c = null;
        try
        {
            Ui.Run(main =>
            {
                Common.g_SystemInfo.nPort = 7;
                Common.g_Comm.PortNo = 7;                       // no such port: opening fails
                Ui.Msg();                                       // E_COMM_OPEN_FAIL
                Ui.On<FrmSelectPort>(f => { c = new Controller(); Ui.Ok(f); });
                Ui.Call(main, "btnOnline_Click");
                Ui.Done();
                // The choice in the dialog moves both the comm port and the setting to COM0 and 0.
                Assert.Equal("COM0", Common.g_Comm.PortName);
                Assert.Equal(0, Common.g_SystemInfo.nPort);
                Assert.True(Common.g_Comm.IsOpen);
                Assert.Equal(Color.Pink, main.btnOnline.BackColor);
            });
        }
        finally { if (c != null) c.Dispose(); }
    }

    [Fact]
    public void J24_StatusDisplay_LampAndAsyncAlarm()
    {
        Fix.Online("", (main, c) =>
        {
            string strVer;
            Assert.True(main.GetVersionInfo(out strVer));
            // The green lamp is polled for up to 3 s after the version exchange succeeded.
            Assert.True(Ui.Until(() => main.imgPortGreen.Visible, 3000));
            Common.g_Comm.ErrData = "0%%102\r\n";               // what CommProc.DataRecive keeps of an unsolicited error
            // The stored error text must close the port and hide the lamp.
            Assert.True(Ui.Until(() => !Common.g_Comm.IsOpen && !main.imgPortGreen.Visible, 3000));
            Assert.True(main.imgAlarmLed.Visible);
            // The error list holds the code in column 0 and the texts in columns 1 and 2, where
            // column 1 is used when LangResBase is 0.
            string strErr = Common.g_ErrorList.Cast<string[]>().First(e => e[0] == "102")[Common.LangResBase == 0 ? 1 : 2];
            Assert.Contains(strErr, Ui.Get<Label>(main, "lblAlarm").Text);
        });
    }

    [Fact]
    public void J25_AlarmReset_ClearsControllerAlarm()
    {
        Fix.Online("", (main, c) =>
        {
            Assert.False(main.AbsMove(0, 99999));              // past the stroke: the controller keeps alarm 102
            // The alarm stays on, so even this valid move fails.
            Assert.False(main.AbsMove(0, 10));
            Ui.Call(main, "btnAlarmReset_Click");
            // Reset sends 0AR and sets ResetCompFalg, and only after that can the 10-pulse move
            // succeed.
            Assert.Contains("0AR", c.Sent);
            Assert.True(main.ResetCompFalg);
            Assert.True(main.AbsMove(0, 10));
        });
    }

    [Fact]
    public void J26_ControllerVersion_Message()
    {
        Fix.Online("--axes 3 --refuse RV4", (main, c) =>
        {
            Ui.Msg();
            Ui.Call(main, "mnuContCtversion_Click");
            Ui.Done();
            string msg = Ui.Messages.Single();
            Assert.Contains("1.05", msg);
            // Splitting on "1.05" gives one more piece than there are occurrences, so 5 pieces
            // means 4 versions.
            Assert.Equal(5, msg.Split(new[] { "1.05" }, StringSplitOptions.None).Length);    // controller + 3 axes
            Assert.Contains("0RV3", c.Sent);
            // Axis 4 is not asked because only 3 axes exist.
            Assert.DoesNotContain("0RV4", c.Sent);
            // Asking for 4 axes reaches the refused RV4, so the call returns false even though the
            // earlier axes answered.
            Assert.False(main.GetAxisVersionInfo(4, new ArrayList()));     // a later axis refused: no success
        });
    }

    [Fact]
    public void J27_DeviceOnline_WritesParameters()
    {
        Fix.Online("", (main, c) =>
        {
            Ui.On<FrmDeviceSelect>(f =>
            {
                Ui.Get<NumericUpDown>(f, "numAxis").Value = 2;
                for (int i = 0; i < 2; i++)
                {
                    Ui.Get<ComboBox[]>(f, "cmbSize")[i].SelectedItem = "42";
                    Ui.Get<ComboBox[]>(f, "cmbSpeed")[i].SelectedItem = "L";
                    Ui.Get<ComboBox[]>(f, "cmbStroke")[i].SelectedItem = "100";
                    Ui.Get<CheckBox[]>(f, "chkPG")[i].Checked = true;
                }
                Ui.Ok(f);
            });
            Ui.Msg();                                           // the axis count changed (3202)
            Ui.Call(main, "mnuSettingDeviceOnline_Click");
            Ui.Done();
            Assert.Contains("0WE2", c.Sent);
            int n;
            var devs = new ArrayList();
            Assert.True(main.GetEnableAxisNum(out n));
            Assert.Equal(2, n);
            Assert.True(main.GetDeviceInfo(devs, n));
            // With PG checked the name ends in "E", whereas the unchecked names in J21 end in "_".
            Assert.Equal("XA- 42L-100E", ((Common.DeviceData)devs[1]).strDeviceName);
        });
    }

    [Fact]
    public void J28_ReadPositions_NewWindow()
    {
        Fix.Online("--axes 2 --refuse RDA", (main, c) =>
        {
            var pos = Fix.OpenPos(main);
            // Puts the three file positions on the controller first.
            Assert.True(main.WritePosData(0, 3, Common.g_PosInfo, Common.g_AxisDataList));   // setup
            pos.Close();
            Ui.Pump(50);
            // Zeroes every in-memory position, so the values read back can only come from the
            // controller.
            foreach (Common.PositionData[] a in Common.g_PosInfo.arrPosData) foreach (var p in a) { p.nWay = 0; p.nPulse = 0; }
            Ui.On<FrmSelectPosNo2>(f => { Ui.Click(f, "rdoRange"); f.numEnd.Value = 3; f.numStart.Value = 2; Ui.Ok(f); });
            Ui.Call(main, "mnuReadPos_Click");
            Ui.Done();
            pos = Ui.Child<FrmPosition>(main);
            // Number 2 becomes StartIdx 1, and the range 2 to 3 gives PosNum 2.
            Assert.Equal(1, pos.StartIdx);
            Assert.Equal(2, pos.PosNum);
            Assert.True(pos.ConnectCtrl);
            // A window read from the controller shows resource text 374 in place of a file path.
            Assert.Equal(Common.GetResourceStr(374), pos.FilePath);
            Assert.Equal(2500, Fix.Pos(1, 1).nPulse);
            Assert.Equal(1, Fix.Pos(1, 1).nWay);
            Assert.Equal(2, Fix.Pos(0, 2).nWay);
            Assert.Equal(0, Fix.Pos(0, 0).nWay);                // outside the range
            // Only positions 2 and 3 are requested, in order.
            Assert.Equal(new[] { "0RF002", "0RF003" }, c.Sent.Where(s => s.StartsWith("0RF")));
            Assert.False(main.GetDeviceInfo(new ArrayList(), 3));             // axis 3 refused: no success
        });
    }

    [Fact]
    public void J29_WritePositions_RamThenEeprom()
    {
        Fix.Online("--axes 2 --refuse WF0010100000A", (main, c) =>
        {
            var pos = Fix.OpenPos(main);
            pos.DataEdit = true;
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.Call(main, "mnuWritePos_Click");
            Ui.Done();
            Assert.True(pos.ConnectCtrl);
            Assert.False(pos.DataEdit);
            var sent = c.Sent;
            // The exact records expected for positions 2 and 3 in the 0WF commands.
            Assert.Contains("0WF002" + "01000FA0" + "010009C4" + "00000000" + "00000000", sent);
            Assert.Contains("0WF003" + "02000064" + "00000000" + "00000000" + "00000000", sent);
            // 0WA001003 must come after the last 0WF command.
            Assert.True(Array.IndexOf(sent, "0WA001003") > Array.FindLastIndex(sent, s => s.StartsWith("0WF")));
            Assert.StartsWith("0CM0", sent.Last());                // back to normal mode
            Fix.Pos(0, 0).nPulse = 10;                              // a value the controller refuses
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.Call(main, "mnuWritePos_Click");
            Ui.Done();
            // After a refused write, the last command is still 0CM0.
            Assert.StartsWith("0CM0", c.Sent.Last());              // back to normal mode all the same
            // Calling WritePosToCtrl directly with the refused value returns false and still ends
            // with 0CM0.
            Assert.False(main.WritePosToCtrl(pos, Common.g_PosInfo, 0, 3));
            Assert.StartsWith("0CM0", c.Sent.Last());
        });
    }

    [Fact]
    public void J30_CollatePositions_ShowsDifference()
    {
        Fix.Online("--axes 2", (main, c) =>
        {
            Fix.OpenPos(main);
            Assert.True(main.WritePosData(0, 3, Common.g_PosInfo, Common.g_AxisDataList));   // setup
            // Changes index 2 on axis 0 after the controller copy was written.
            Fix.Pos(0, 2).nPulse = 150;
            Common.PosErrorData[] rslt = null;
            bool bColl = false;
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.On<FrmCollationRst>(f => { rslt = Ui.Get<ArrayList>(f, "m_arrRslt").Cast<Common.PosErrorData>().ToArray(); bColl = Ui.Get<bool>(f, "m_bCollationFlg"); Ui.Click(f, "btnClose"); });
            Ui.Call(main, "mnuCollationPos_Click");
            Ui.Done();
            // This is a collation, so the flag is true.
            Assert.True(bColl);
            // Only position 3 (index 2) differs. arrRslt marks axis 0 false and axis 1 true.
            Assert.Equal(3, rslt.Single().nIdx);
            Assert.Equal(new object[] { false, true }, rslt[0].arrRslt.ToArray());
        });
    }

    /// <summary>
    /// Prg5's steps, each as command, operand 1, operand 2, condition and result.
    /// </summary>
    static readonly string[][] Prg5Codes = { new[] { "MOV", "P1", "", "", "" }, new[] { "TIM", "1.00", "", "I3", "" }, new[] { "CALL", "1", "", "", "" },
        new[] { "DEND", "", "", "", "" }, new[] { "SR", "1", "", "", "" }, new[] { "OUT", "O2", "1", "", "" }, new[] { "SRET", "", "", "", "" } };

    static string[][] Codes(Common.ProgramInfo p_Info)
    {
        // Uses the same field order as Prg5Codes so that Assert.Equal compares field by field.
        return p_Info.arrCmdList.Cast<Common.CommandData>().Select(s => new[] { s.strCmd, s.strOperation1, s.strOperation2, s.strCondition, s.strResult }).ToArray();
    }

    [Fact]
    public void J31_ReadProgram_DecodesSteps()
    {
        Fix.Online("", (main, c) =>
        {
            // Stores a program read from the controller as number 4.
            Fix.PutPrg(main, 4, Fix.ReadPrg(main));             // setup
            Ui.On<FrmPrgNoSel>(f => { Ui.Get<ListBox>(f, "lstPrg").SelectedIndex = 3; Ui.Ok(f); });
            Ui.Call(main, "mnuReadPrg_Click");
            Ui.Done();
            var prg = Ui.Child<FrmProgram>(main);
            // List index 3 selects program number 4.
            Assert.Equal(4, prg.PrgNo);
            Assert.Equal("SAMPLE", prg.ProgramData.strTitle);
            Assert.Equal(Prg5Codes, Codes(prg.ProgramData));
        });
    }

    [Fact]
    public void J32_WriteProgram_TitleStepsEeprom()
    {
        Fix.Online("", (main, c) =>
        {
            var prg = Fix.OpenPrg(main);
            prg.DataEdit = true;
            Ui.On<FrmPrgNoSel>(f => { Ui.Get<ListBox>(f, "lstPrg").SelectedIndex = 2; Ui.Ok(f); });
            Ui.Call(main, "mnuWritePrg_Click");
            Ui.Done();
            Assert.Equal(3, prg.PrgNo);
            Assert.False(prg.DataEdit);
            var sent = c.Sent;
            // The title command is 0WU03 followed by the title padded to 16 characters, each
            // character written as two hex digits of its code.
            Assert.Contains("0WU03" + string.Concat("SAMPLE".PadRight(16).Select(ch => ((int)ch).ToString("X2"))), sent);
            Assert.Contains("0MW03", sent);
            var steps = new ArrayList();
            var info = new Common.ProgramInfo();
            Assert.True(main.ReadPrgStepNum(steps));
            // The step counts are listed by program from index 0, so program 3 at index 2 has 7
            // steps.
            Assert.Equal(7, (int)steps[2]);
            // Reading back all 7 steps of program 3 must give Prg5.
            Assert.True(main.ReadPrgDataFromCtrl(3, 7, info));
            Assert.Equal(Prg5Codes, Codes(info));
        });
    }

    [Fact]
    public void J33_CollateProgram_ShowsStep()
    {
        Fix.Online("", (main, c) =>
        {
            var prg = Fix.OpenPrg(main);
            // Stores the unchanged program as number 5, then edits step index 1 only in memory.
            Fix.PutPrg(main, 5, prg.ProgramData);                // setup
            Fix.Step(prg.ProgramData, 1).strOperation1 = "2.00";
            Common.PrgCollationRst[] rslt = null;
            Ui.On<FrmPrgNoSel>(f => { Ui.Get<ListBox>(f, "lstPrg").SelectedIndex = 4; Ui.Ok(f); });
            Ui.On<FrmPrgCollationRst>(f => { rslt = Ui.Get<ArrayList>(f, "m_arrRslt").Cast<Common.PrgCollationRst>().ToArray(); Ui.Click(f, "btnClose"); });
            Ui.Call(main, "mnuCollationPrg_Click");
            Ui.Done();
            Assert.Equal(2, rslt.Single().nIdx);
            // nIdx 2 is the step number, and only the second field, operand 1, is false.
            Assert.Equal(new object[] { true, false, true, true, true }, rslt[0].arrRslt.ToArray());
        });
    }

    [Fact]
    public void J34_DeleteProgram_EmptiesNumber()
    {
        Fix.Online("", (main, c) =>
        {
            Fix.PutPrg(main, 2, Fix.ReadPrg(main));             // setup
            Fix.PutPrg(main, 3, Fix.ReadPrg(main));
            // Item 1 in the list is program 2.
            Ui.On<FrmDelPrg>(f => { Ui.Get<CheckedListBox>(f, "lstPrg").SetItemChecked(1, true); Ui.Click(f, "btnDelete"); Ui.Click(f, "btnClose"); });
            Ui.Msg(DialogResult.Yes);                           // delete? (4633)
            Ui.Call(main, "mnuDeletePrg_Click");
            Ui.Done();
            var steps = new ArrayList();
            var titles = new ArrayList();
            Assert.True(main.ReadPrgStepNum(steps) && main.ReadPrgTitle(titles));
            // Program 2 now has 0 steps and a blank title, while program 3 at index 2 keeps its 7
            // steps.
            Assert.Equal(0, (int)steps[1]);
            Assert.Equal("", ((string)titles[1]).Trim());
            Assert.Equal(7, (int)steps[2]);
        });
    }
}
