// Stand-in for NX Open's CAM builders, paths and output as the FORNX11 program sheet calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public enum CamPathToolpathEventType { Motion, Level }

    public partial class CAMSetup
    {
        public enum OutputUnits { PostDefined, Metric, English }
        public enum PostprocessSettingsOutputWarning { PostDefined, Yes, No }
        public enum PostprocessSettingsReviewTool { PostDefined, Yes, No }
    }

    public partial class NcmHoleMachining { public enum CutcomTypes { None } }
    public partial class NcmPlanarBuilder { public enum CutcomTypes { None } }

    public partial class OperationBuilder : Builder { }
    public partial class HoleMachiningBuilder : OperationBuilder { }
}
