/*
 * Drives the position window through teaching, jogging, home return, direct teach, capturing and
 * moving to positions, speed setting, the move test and position revision. Each test runs inside
 * Fix.Online, which hands it the main window and an object c whose Sent array holds the command
 * strings sent to the simulated controller. The assertions look at the newest matching commands in
 * that array, at axis pulses read back through ReadCurrentPos, and at labels and grids of the
 * window. Dialogs that an action raises are prepared with Ui.Msg and Ui.On before the action, and
 * Ui.Done follows it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using XA_PA4;

/// <summary>Jobs J35-J43: teaching, move test and position revision in the position window.</summary>
public class JobsD
{
    /// <summary>
    /// Option passed to Fix.Online; every test here uses two axes, so the assertions only check
    /// axes 1 and 2.
    /// </summary>
    const string Axes2 = "--axes 2";
    /// <summary>
    /// Grid row of position 1 in flgdData; position n sits on row Row0 + n - 1, so position 2 is
    /// row 3.
    /// </summary>
    const int Row0 = 2;

    /// <summary>Opens the 3-position sample and enters teaching (write first: OK, home first: OK).</summary>
    static FrmPosition Teach(FrmMain p_Main, string p_strXad = null)
    {
        var pos = Fix.OpenPos(p_Main, p_strXad);
        Ui.Msg();                                               // write the data first? (81/82)
        Ui.On<FrmSelectPosNo3>(Ui.Ok);
        Ui.Msg();                                               // return home first? (338/339)
        // The answers above are prepared first because the prompts come up while the mode changes
        // to teaching.
        pos.rdoTeaching.Checked = true;
        Ui.Done();
        return pos;
    }

    /// <summary>
    /// Reads the pulse count of a zero-based axis and fails the test if the read itself fails, so a
    /// value is only returned after a good read.
    /// </summary>
    static long Now(FrmMain p_Main, int p_nAxis)
    {
        long n;
        Assert.True(p_Main.ReadCurrentPos(p_nAxis, out n));
        return n;
    }

    /// <summary>
    /// Polls for up to 10 s until IsAxisMove succeeds and reports no motion; a failed status read
    /// counts as still moving.
    /// </summary>
    static void WaitStop(FrmMain p_Main)
    {
        bool bMove = true;
        Assert.True(Ui.Until(() => p_Main.IsAxisMove(2, out bMove) && !bMove, 10000), "axes still moving");
    }

    /// <summary>
    /// Selects a position by moving the grid's current row, then checks that the window followed by
    /// showing the same number in lblPosiNo.
    /// </summary>
    static void SelectPos(FrmPosition p_Pos, int p_nNo)
    {
        var grid = Ui.Get<C1FlexGrid>(p_Pos, "flgdData");
        grid.Row = Row0 + p_nNo - 1;
        Assert.Equal(p_nNo.ToString(), Ui.Get<Label>(p_Pos, "lblPosiNo").Text);
    }

    [Fact]
    public void J35_Teaching_EnterAndLeave()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            Assert.True(Ui.Get<Control>(pos, "frmTeaching").Visible);
            Assert.True(pos.ConnectCtrl);
            var sent = c.Sent;
            // Searches from the end so only the newest check-mode command counts; the four
            // commands right after it are what entering teaching must send, ending with the home
            // move 0MP0003.
            int i = Array.LastIndexOf(sent, "0CM10000");
            Assert.True(i > 0, "check mode");
            Assert.Equal(new[] { "0JA64", "0CV0640A", "0RH", "0MP0003" }, sent.Skip(i + 1).Take(4));
            // The axis-1 teaching label reads 0 once the home return has finished.
            Assert.True(Ui.Until(() => Ui.Get<Label>(pos, "lblTeachingPos1").Text == "0", 5000));
            Assert.False(main.btnOnline.Enabled || main.mnuSetting.Enabled);   // locked while teaching
            // Leaving teaching for input mode must send 0CM00000 and hide the teaching frame; the
            // 300 ms pump lets that happen before the checks.
            pos.rdoInput.Checked = true;
            Ui.Pump(300);
            Assert.Equal("0CM00000", c.Sent.Last(s => s.StartsWith("0CM")));
            Assert.False(Ui.Get<Control>(pos, "frmTeaching").Visible);
        });
    }

    [Fact]
    public void J36_Jog_PulseStep()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            // Selects the 100-pulse step, so each press moves axis 1 by 100 pulses: two presses
            // give 100 + 100 = 200, while axis 2 stays at 0.
            Ui.Click(pos, "rdoPulse100");
            for (int n = 0; n < 2; n++)
            {
                // The handlers are called directly with a left-button event; waiting between down
                // and up lets each step finish before the release.
                Ui.Call(pos, "cmdJOG_Fwd1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                WaitStop(main);
                Ui.Call(pos, "cmdJOG_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            Assert.Equal(200, Now(main, 0));
            Assert.Equal(0, Now(main, 1));
            // The exact move command that the steps produce must be among the sent commands.
            Assert.Contains("0MV" + "014031000C8" + "014030" + "00000" + "01403000000" + "01403000000" + "0", c.Sent);
            Assert.True(Ui.Until(() => Ui.Get<Label>(pos, "lblTeachingPos1").Text == "200", 5000));
        });
    }

    [Fact]
    public void J37_HomeReturn_Teaching()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            // Axis 2 is moved to 500 first so the home click has a move to make; nBefore limits
            // the search to commands sent after the click.
            Assert.True(main.AbsMove(1, 500));                 // setup: away from home
            WaitStop(main);
            int nBefore = c.Sent.Length;
            Ui.Click(pos, "btnTeachingHome");
            WaitStop(main);
            Assert.Contains("0MP0003", c.Sent.Skip(nBefore));
            Assert.Equal(0, Now(main, 1));
            // After the home return the completion label reads H0 and the home indicator for axis
            // 2 is shown.
            Assert.Equal("H0", Ui.Get<Label>(pos, "lblCompleteNo").Text);
            Assert.True(Ui.Get<Control>(pos, "imgHomeGreen2").Visible);
        });
    }

    [Fact]
    public void J38_DirectTeach_ServoFree()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            var chk = Ui.Get<CheckBox>(pos, "chkDirectTeach");
            Assert.True(chk.Visible);                           // the devices have PG
            // Direct teach disables the home button; clearing servo-on for axis 2 must send
            // 0CM00200, and turning direct teach off sends 0CM00000 and enables the button again.
            chk.Checked = true;
            Assert.False(Ui.Get<Button>(pos, "btnTeachingHome").Enabled);
            Assert.True(Ui.Get<CheckBox>(pos, "chkServoOn1").Visible);
            Ui.Get<CheckBox>(pos, "chkServoOn2").Checked = false;
            Assert.Equal("0CM00200", c.Sent.Last(s => s.StartsWith("0CM")));
            chk.Checked = false;
            Assert.Equal("0CM00000", c.Sent.Last(s => s.StartsWith("0CM")));
            Assert.True(Ui.Get<Button>(pos, "btnTeachingHome").Enabled);
        });
    }

    [Fact]
    public void J39_CapturePosition_WritesTeachPoint()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            // Axis 1 is moved to 300 so the capture has a known value; axis 2 of position 2 keeps
            // its stored 2500 because chkReadAxis2 is cleared before the read.
            Assert.True(main.AbsMove(0, 300));                 // setup: axis 1 at 300
            WaitStop(main);
            SelectPos(pos, 2);
            Ui.Get<CheckBox>(pos, "chkReadAxis2").Checked = false;
            Ui.Click(pos, "btnReadPos");
            Assert.Equal(300, Fix.Pos(0, 1).nPulse);
            Assert.Equal(1, Fix.Pos(0, 1).nWay);
            Assert.Equal(2500, Fix.Pos(1, 1).nPulse);
            // The write of position 2 must carry the asserted pulses: 12C is 300 and 9C4 is 2500
            // in hex.
            Assert.Contains("0WF002" + "0100012C" + "010009C4" + "00000000" + "00000000", c.Sent);
            Assert.Contains("0WA002002", c.Sent);
            Assert.Equal("300", Ui.Get<C1FlexGrid>(pos, "flgdData")[Row0 + 1, 1]);
            // A second capture starts while axis 1 travels to 6000; the prompt is expected and the
            // stored pulse must still be 300.
            Assert.True(main.AbsMove(0, 6000));                // setup: axis 1 still moving when captured
            Ui.Msg();                                           // the axes move: nothing written (424)
            Ui.Click(pos, "btnReadPos");
            Ui.Done();
            Assert.Equal(300, Fix.Pos(0, 1).nPulse);           // the failed write leaves the data as it was
        });
    }

    [Fact]
    public void J40_MoveToPositionNumber()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            SelectPos(pos, 2);
            Ui.Click(pos, "btnTeachMove");
            WaitStop(main);
            // Moving to position 2 sends 0MP0023 and ends at its stored pulses, 4000 on axis 1 and
            // 2500 on axis 2.
            Assert.Contains("0MP0023", c.Sent);
            Assert.Equal(4000, Now(main, 0));
            Assert.Equal(2500, Now(main, 1));
        });
    }

    [Fact]
    public void J41_SpeedSetting_WrittenAndKept()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            var pos = Teach(main);
            // The dialog values must both reach the controller, as the last CV command, and be
            // kept in the shared g_SystemInfo.
            Ui.On<FrmJogSetting>(f => { f.txtVel.Text = "200"; f.txtAcc.Text = "500"; f.txtReadyPos.Text = "10"; Ui.Ok(f); });
            Ui.Click(pos, "btnTeachSet");
            Ui.Done();
            Assert.Equal("0CV0C832", c.Sent.Last(s => s.StartsWith("0CV")));
            Assert.Equal(200, Common.g_SystemInfo.nMoveVel);
            Assert.Equal(500, Common.g_SystemInfo.nMoveAcc);
            Assert.Equal(10, Common.g_SystemInfo.nZWaitPos);
            Assert.Equal("200", Ui.Get<Label>(pos, "lblVel").Text);
        });
    }

    [Fact]
    public void J42_MoveTest_Sequence()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            // Same opening as Teach but without the home-return prompt, since this switches to the
            // move test rather than to teaching.
            var pos = Fix.OpenPos(main);
            Ui.Msg();                                           // write the data first? (81/82)
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            pos.rdoMoveTest.Checked = true;
            Ui.Done();
            Assert.True(Ui.Get<Control>(pos, "framMove").Visible);
            var seq = Ui.Get<C1FlexGrid>(pos, "flgdProgram");
            // Row 1 of the program grid sets the sequence: position 2, then position 1, run in
            // continuous mode.
            seq[1, 1] = "2";
            seq[1, 2] = "1";
            pos.optSelectMode_Continue.Checked = true;
            // A run adds a tab to SSTab1 and the test takes the return of the original count as
            // the end of the run.
            int nTabs = pos.SSTab1.TabPages.Count;
            Ui.Click(pos, "cmdMove");
            Assert.True(Ui.Until(() => pos.SSTab1.TabPages.Count == nTabs, 20000), "the move test did not end");
            // Home moves 0MP0003 are filtered out, leaving the RP commands for positions 2 and 1
            // first, then the MP moves in the same order; axis 1 ends at 0, the pulse of position
            // 1.
            var moves = c.Sent.Where(s => s.StartsWith("0MP") || s.StartsWith("0RP")).ToArray();
            Assert.Equal(new[] { "0RP002", "0RP001", "0MP0023", "0MP0013" }, moves.Where(s => s != "0MP0003"));
            Assert.Equal(0, Now(main, 0));
            // Speed 5 slows the second run so it is still under way when the label shows position
            // 2 and the mode is switched.
            Ui.On<FrmJogSetting>(f => { f.txtVel.Text = "5"; Ui.Ok(f); });
            Ui.Click(pos, "btnMoveTestSpeed");                  // slow: the stop below waits past 2 s
            Ui.Click(pos, "cmdMove");
            Assert.True(Ui.Until(() => Ui.Get<Label>(pos, "lblCompleteNo").Text == "2"));   // on its way
            pos.rdoInput.Checked = true;                        // stops the run and ends its worker
            Ui.Done();
            Assert.True(Ui.Until(() => pos.SSTab1.TabPages.Count == nTabs, 5000), "the move test tab stays away");
        });
    }

    [Fact]
    public void J43_PositionRevision_Translate()
    {
        Fix.Online(Axes2, (main, c) =>
        {
            // Positions 1 at 1000/1000 and 2 at 3000/1000; taking position 1 as the reference
            // while the axes sit at home shifts every position by -1000 on both axes, so position
            // 1 becomes 0/0 and position 2 becomes 2000/0.
            var pos = Fix.OpenPos(main, Fix.Xad("abs.xad", Fix.Row(1, "a", 1, 1000, 1, 1000), Fix.Row(2, "b", 1, 3000, 1, 1000)));
            Ui.Msg();                                           // write the data first? (81/82)
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.Msg();                                           // return home first? (338/339)
            Ui.On<FrmPosRev>(f =>
            {
                Ui.Click(f, "rdoMove");
                Ui.Get<Button[]>(f, "btnRefGet")[0].PerformClick();   // reference 1 = position 1, now at home (0, 0)
                Ui.Click(f, "btnExec");
            });
            Ui.Msg(DialogResult.Yes);                           // apply and write? (3229)
            Ui.Click(pos, "btnPosRev");
            Ui.Done();
            // Fix.Pos takes axis then index, so the list is axis 1 of positions 1 and 2, then axis
            // 2 of both.
            Assert.Equal(new long[] { 0, 2000, 0, 0 }, new[] { Fix.Pos(0, 0), Fix.Pos(0, 1), Fix.Pos(1, 0), Fix.Pos(1, 1) }.Select(p => p.nPulse));
            var sent = c.Sent;
            // 7D0 is 2000 in hex, the new axis-1 pulse of position 2.
            Assert.Contains("0WF002" + "010007D0" + "01000000" + "00000000" + "00000000", sent);
            Assert.Equal("0CM00000", sent.Last(s => s.StartsWith("0CM")));
            // Editing row 1 with a sign gives position 1 a direction, so the second revision is
            // refused; the controller must still end in 0CM00000.
            Fix.Edit(Ui.Get<C1FlexGrid>(pos, "flgdData"), Row0, 1, "+100");
            Ui.Msg();                                           // write the data first? (81/82)
            Ui.On<FrmSelectPosNo3>(Ui.Ok);
            Ui.Msg();                                           // a position with a direction: no revision (3231)
            Ui.Click(pos, "btnPosRev");
            Ui.Done();
            Assert.Equal("0CM00000", c.Sent.Last(s => s.StartsWith("0CM")));   // back in normal mode
        });
    }
}
