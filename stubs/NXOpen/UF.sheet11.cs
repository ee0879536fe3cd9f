// Stand-in for NX Open's UF calls the FORNX11 program sheet makes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFUi
    {
        public struct MotionCbData { public Tag view_tag; }
    }
}
