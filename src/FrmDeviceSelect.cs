using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmDeviceSelect : Form { public ArrayList ArrInitAxis { set { } } public int InitAxisNum { set { } } public bool DispBtnBack { set { } }
        public void GetDeviceData(ArrayList p_arrDevice) { } }
}
