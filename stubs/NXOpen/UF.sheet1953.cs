// Stand-in for NX Open's UF layer: members the FORNX1953 program sheet calls (until the sibling
// parts' fuller copies land).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFDisp
    {
        public void DisplayPolyline(Tag view, double[,] points, int count) { }
    }

    public static class UFConstants
    {
        public const int UF_UI_SEL_ACCEPT = 1;
        public const int UF_UI_SEL_REJECT = 2;
    }

}
