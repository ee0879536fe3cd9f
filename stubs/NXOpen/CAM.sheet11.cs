// Stand-in for NX Open's CAM builders, paths and output as the FORNX11 program sheet calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class CartesianCoordinateSystem : DisplayableObject { public CartesianCoordinateSystem(XElement e) : base(e) { } }
}

namespace NXOpen.CAM
{
    public enum CamPathToolpathEventType { Motion, Level }

    public partial class CAMSetup
    {
        public enum OutputUnits { PostDefined, Metric, English }
    }

    public partial class Tool
    {
        public enum Types { Mill, Drill, Barrel, T, Form, MillForm }
    }

    public partial class NcmHoleMachining { public enum CutcomTypes { None } }
    public partial class NcmPlanarBuilder { public enum CutcomTypes { None } }

    public partial class ToolBuilder : Builder { }
    public partial class OperationBuilder : Builder { }
    public partial class HoleMachiningBuilder : OperationBuilder { }
}
