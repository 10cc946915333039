using System;
using System.Collections;
using System.Windows.Forms;

namespace XA_PA4
{
    // SCAFFOLD placeholder: to be replaced by its owner
    public static class Resource { public const int D_STR_NO_90 = 90, D_STR_NO_91 = 91, D_STR_NO_415 = 415, D_STR_NO_424 = 424, D_STR_NO_433 = 433, D_STR_NO_434 = 434; }
}
