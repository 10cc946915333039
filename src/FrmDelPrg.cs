using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmDelPrg : Form { public FrmDelPrg(FrmMain p_Main) { } }
}
