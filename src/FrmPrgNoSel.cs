using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmPrgNoSel : Form { public Label lblPrgNo; public string Title { set { } } public ArrayList PrgStepNum { set { } }
        public ArrayList PrgTitle { set { } } public int InitIdx { set { } } public bool NewData { set { } } }
}
