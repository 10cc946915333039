using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmPosRev : Form { public class clTargetPos { public int nStart, nEnd; } public class RevPosition { public double fPosition; }
        public FrmPosRev(FrmMain p_Main) { }
        public int EnableAxisNum { set { } } public string Unit { set { } } public int PosNum { set { } } public int StartIdx { set { } }
        public Common.PositionInfo PosInfo { set { } } public bool PosDataEdit { get { return false; } } public clTargetPos TargetPosNo { get { return null; } }
        public ArrayList SelectAxis { get { return null; } } public ArrayList RevPosData { get { return null; } } }
}
