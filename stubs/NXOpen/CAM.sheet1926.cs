// Stand-in for NX Open: the CAM builders and UF calls 后处理程式单FORNX1926 makes beyond the core files.
using System;
using System.Collections.Generic;

namespace NXOpen.CAM
{
    public partial class OperationBuilder : Builder { }
    public partial class HoleMachiningBuilder : OperationBuilder { }
    public partial class NcmPlanarBuilder { public enum CutcomTypes { None, Left, Right } public CutcomTypes CutcomType { get; set; } }
    public partial class NcmHoleMachining { public enum CutcomTypes { None, Left, Right } public CutcomTypes CutcomType { get; set; } }
}
namespace NXOpen.UF
{
    public partial class UFUi
    {
        public struct MotionCbData { public Tag view_tag; }
    }
}
