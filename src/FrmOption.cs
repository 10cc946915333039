using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public class FrmOption : Form { public ComboBox comboPortNo; public RadioButton rdoCalcUp, optDispPos_mm, optLang_Japanese; }
}
