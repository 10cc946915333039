using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using XA_PA4;
public class Scratch
{
    [Fact]
    public void A_TeachOnly()
    {
        Fix.Online("--axes 2", (main, c) =>
        {
            var pos = Fix.OpenPos(main);
            Ui.Msg(); Ui.On<FrmSelectPosNo3>(Ui.Ok); Ui.Msg();
            pos.rdoTeaching.Checked = true;
            Ui.Done();
        });
    }
    [Fact]
    public void B_TeachPump()
    {
        Fix.Online("--axes 2", (main, c) =>
        {
            var pos = Fix.OpenPos(main);
            Ui.Msg(); Ui.On<FrmSelectPosNo3>(Ui.Ok); Ui.Msg();
            pos.rdoTeaching.Checked = true;
            Ui.Done();
            Ui.Pump(1000);
        });
    }
    [Fact]
    public void C_TeachHomeClose()
    {
        Fix.Online("--axes 2", (main, c) =>
        {
            var pos = Fix.OpenPos(main);
            Ui.Msg(); Ui.On<FrmSelectPosNo3>(Ui.Ok); Ui.Msg();
            pos.rdoTeaching.Checked = true;
            Ui.Done();
            Ui.Click(pos, "btnTeachingHome");
            pos.Close();
        });
    }
}
