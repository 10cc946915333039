using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmCollationRst : Form { public int EnableAxisNum { set { } } public ArrayList ArrRslt { set { } } public bool CollationFlg { set { } } }
}
