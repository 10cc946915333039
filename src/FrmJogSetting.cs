using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmJogSetting : Form { public TextBox txtVel, txtAcc, txtReadyPos; public bool ZReadPos { set { } } }
}
