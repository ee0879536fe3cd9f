// Stand-in for NX Open's CAM builders as the FORNX12 program sheet calls them, beyond CAM.sheet11.cs
// and Drafting.sheet1980.cs: the hole operations' cycle, cut parameters and FBM feature geometry, the hole making and hole milling builders, and the volume
// based operations' geometry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class OperationCollection
    {
        public HoleMakingBuilder CreateHoleMakingBuilder(CAMObject o) { return new HoleMakingBuilder(o); }
        public HoleMillingBuilder CreateHoleMillingBuilder(CAMObject o) { return new HoleMillingBuilder(o); }
    }

    public partial class HoleMakingBuilder : HoleMachiningBuilder { internal HoleMakingBuilder(CAMObject o) : base(o) { } }
    public partial class HoleMillingBuilder : CylinderMillingBuilder { internal HoleMillingBuilder(CAMObject o) : base(o) { } }

    public partial class HoleMachiningBuilder
    {
        public Cycle Cycle { get { return CycleTable; } }
        public HoleMachiningCutParameters CutParameters { get { return CuttingParameters; } }
    }

    public partial class VerticalPosition { public double GetDistance() { return Distance; } }

    public partial class VolumeBased25DMillingOperationBuilder
    {
        public Geometry Geometry { get { return new Geometry(Owner.Element); } }
    }

    public partial class GeometrySetList
    {
        public GeometrySet[] GetGeometry() { return GetContents(); }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureGeometry
    {
        public GeometrySetList GetFbmGeometry() { return GeometryList; }
    }

    public partial class FeatureSet
    {
        public Feature GetFirstFeature() { return GetFeature(); }
    }
}
