// Stand-in for NX Open's CAM builders as the FORNX12 program sheet calls them: orient geometry
// (fixture offset), operation builders (feeds, stocks, cutter compensation, drill cycle and
// hole features), post names and the part material.
// Part-file schema added here:
//   <geometry class="mcs" name= fixture="1" ...>   fixture is the MCS's fixture offset number
//   <operation ... partstock= floorstock= wallstock= cutcom="0|1" stepover= ...>
//       <hole depth= normal="x y z"/>...   the hole features of a drilling operation
//   <cam material= posts="MILL_3_AXIS|...">  the part material and the postprocessors installed
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class CAMSetup
    {
        public string GetPartMaterial() { return Get("material") ?? ""; }
    }

    /// <summary>The orient geometry's fixture offset (its fixture attribute); Commit writes it back.</summary>
    public partial class MillOrientGeomBuilder
    {
        FixtureOffsetBuilder fixture;
        public FixtureOffsetBuilder FixtureOffsetBuilder { get { return fixture ?? (fixture = new FixtureOffsetBuilder { Value = Mcs.GetInt("fixture") }); } }
        protected override NXObject CommitObject() { if (fixture != null) Mcs.Set("fixture", fixture.Value); return null; }
    }

    /// <summary>The fixture offset number; the releases call it Value or OffsetNumber.</summary>
    public partial class FixtureOffsetBuilder
    {
        public int Value { get; set; }
        public int OffsetNumber { get { return Value; } set { Value = value; } }
    }

    public partial class OperationCollection
    {
        public SurfaceContourBuilder CreateSurfaceContourBuilder(CAMObject o) { return new SurfaceContourBuilder(o); }
        public CylinderMillingBuilder CreateCylinderMillingBuilder(CAMObject o) { return new CylinderMillingBuilder(o); }
        public PlanarMillingBuilder CreatePlanarMillingBuilder(CAMObject o) { return new PlanarMillingBuilder(o); }
        public HoleMakingBuilder CreateHoleMakingBuilder(CAMObject o) { return new HoleMakingBuilder(o); }
        public ThreadMillingBuilder CreateThreadMillingBuilder(CAMObject o) { return new ThreadMillingBuilder(o); }
        public HoleMillingBuilder CreateHoleMillingBuilder(CAMObject o) { return new HoleMillingBuilder(o); }
        public CavityMillingBuilder CreateCavityMillingBuilder(CAMObject o) { return new CavityMillingBuilder(o); }
        public FaceMillingBuilder CreateFaceMillingBuilder(CAMObject o) { return new FaceMillingBuilder(o); }
        public ZLevelMillingBuilder CreateZlevelMillingBuilder(CAMObject o) { return new ZLevelMillingBuilder(o); }
        public HoleDrillingBuilder CreateHoleDrillingBuilder(CAMObject o) { return new HoleDrillingBuilder(o); }
        public PlungeMillingBuilder CreatePlungeMillingBuilder(CAMObject o) { return new PlungeMillingBuilder(o); }
        public VazlMillingBuilder CreateVazlMillingBuilder(CAMObject o) { return new VazlMillingBuilder(o); }
    }

    /// <summary>An operation's settings as its element records them (feeds, stocks, cutter compensation, cycle).</summary>
    public partial class OperationBuilder : Builder
    {
        internal CAMObject Operation;
        internal OperationBuilder(CAMObject operation)
        {
            Operation = operation;
            FeedsBuilder = new FeedsBuilder(operation);
            NonCuttingBuilder = new NonCuttingBuilder { CutcomType = (NcmPlanarBuilder.CutcomTypes)operation.GetInt("cutcom") };
            Geometry = new OperationGeometry();
        }
        public FeedsBuilder FeedsBuilder { get; private set; }
        public NonCuttingBuilder NonCuttingBuilder { get; private set; }
        public OperationGeometry Geometry { get; private set; }
    }

    public partial class NcmPlanarBuilder { public enum CutcomTypes { None } }
    public partial class NonCuttingBuilder { public NcmPlanarBuilder.CutcomTypes CutcomType { get; set; } }

    public partial class OperationGeometry { public GeometrySetList GeometryList { get; } = new GeometrySetList(new GeometrySet[] { new GeometrySet() }); }

    public partial class GeometrySetList
    {
        readonly GeometrySet[] items;
        internal GeometrySetList(GeometrySet[] items) { this.items = items; }
        public GeometrySet FindItem(int index) { return items[index]; }
        public GeometrySet[] GetGeometry() { return items; }
    }

    public partial class GeometrySet { public ScCollector ScCollector { get; } = new ScCollector(); }

    public partial class InheritableToolDepthBuilder { public double Value { get; set; } }

    public partial class CutParameters
    {
        internal CutParameters(CAMObject o)
        {
            PartStock = new InheritableToolDepthBuilder { Value = o.GetDouble("partstock") };
            FloorStock = new InheritableToolDepthBuilder { Value = o.GetDouble("floorstock") };
            WallStock = new InheritableToolDepthBuilder { Value = o.GetDouble("wallstock") };
        }
        public InheritableToolDepthBuilder PartStock { get; private set; }
        public InheritableToolDepthBuilder FloorStock { get; private set; }
        public InheritableToolDepthBuilder WallStock { get; private set; }
    }

    public partial class MillOperationBuilder : OperationBuilder
    {
        internal MillOperationBuilder(CAMObject o) : base(o) { CutParameters = new CutParameters(o); }
        public CutParameters CutParameters { get; private set; }
    }

    public partial class VolumeBased25DMillingOperationBuilder : MillOperationBuilder { internal VolumeBased25DMillingOperationBuilder(CAMObject o) : base(o) { } }
    public partial class PlanarMillingBuilder : MillOperationBuilder { internal PlanarMillingBuilder(CAMObject o) : base(o) { } }
    public partial class FaceMillingBuilder : MillOperationBuilder { internal FaceMillingBuilder(CAMObject o) : base(o) { } }
    public partial class CavityMillingBuilder : MillOperationBuilder { internal CavityMillingBuilder(CAMObject o) : base(o) { } }
    public partial class ZLevelMillingBuilder : MillOperationBuilder { internal ZLevelMillingBuilder(CAMObject o) : base(o) { } }
    public partial class SurfaceContourBuilder : MillOperationBuilder { internal SurfaceContourBuilder(CAMObject o) : base(o) { } }
    public partial class PlungeMillingBuilder : MillOperationBuilder { internal PlungeMillingBuilder(CAMObject o) : base(o) { } }
    public partial class VazlMillingBuilder : MillOperationBuilder { internal VazlMillingBuilder(CAMObject o) : base(o) { } }

    public partial class OffsetDistanceBuilder
    {
        public double Distance { get; set; }
        public double GetDistance() { return Distance; }
    }

    public partial class HoleMachiningCutParameters : CutParameters
    {
        internal HoleMachiningCutParameters(CAMObject o) : base(o) { TopOffset = new OffsetDistanceBuilder { Distance = o.GetDouble("topoffset") }; }
        public OffsetDistanceBuilder TopOffset { get; private set; }
    }

    public partial class HoleDrillingCutParameters : HoleMachiningCutParameters
    {
        internal HoleDrillingCutParameters(CAMObject o) : base(o) { BottomOffset = new OffsetDistanceBuilder { Distance = o.GetDouble("bottomoffset") }; }
        public OffsetDistanceBuilder BottomOffset { get; private set; }
    }

    public partial class AxialStepoverBuilder { public InheritableDoubleBuilder DistanceBuilder { get; internal set; } }
    public partial class CycleBuilder { public AxialStepoverBuilder AxialStepover { get; internal set; } }

    /// <summary>Hole operations: their cycle, cut parameters and the hole features of their geometry.</summary>
    public partial class HoleMachiningBuilder : OperationBuilder
    {
        internal HoleMachiningBuilder(CAMObject o) : base(o)
        {
            CutParameters = new HoleDrillingCutParameters(o);
            Cycle = new CycleBuilder { AxialStepover = new AxialStepoverBuilder { DistanceBuilder = new InheritableDoubleBuilder { Value = o.GetDouble("stepover") } } };
        }
        public CutParameters CutParameters { get; private set; }
        public CycleBuilder Cycle { get; private set; }
        public NXOpen.CAM.FBM.FeatureGeometry GetFeatureGeometry() { return new NXOpen.CAM.FBM.FeatureGeometry(Operation); }
    }

    public partial class HoleMakingBuilder : HoleMachiningBuilder { internal HoleMakingBuilder(CAMObject o) : base(o) { } }
    public partial class HoleDrillingBuilder : HoleMachiningBuilder { internal HoleDrillingBuilder(CAMObject o) : base(o) { } }
    public partial class CylinderMillingBuilder : HoleMachiningBuilder { internal CylinderMillingBuilder(CAMObject o) : base(o) { } }
    public partial class HoleMillingBuilder : CylinderMillingBuilder { internal HoleMillingBuilder(CAMObject o) : base(o) { } }
    public partial class ThreadMillingBuilder : HoleMachiningBuilder { internal ThreadMillingBuilder(CAMObject o) : base(o) { } }
}

namespace NXOpen.CAM.FBM
{
    /// <summary>A hole operation's features: one set per <hole> child of the operation.</summary>
    public partial class FeatureGeometry
    {
        readonly CAMObject operation;
        internal FeatureGeometry(CAMObject operation) { this.operation = operation; }
        public GeometrySetList GetFbmGeometry()
        {
            return new GeometrySetList(operation.Element.Elements("hole").Select(h => (GeometrySet)new FeatureSet(new Feature(h))).ToArray());
        }
    }

    public partial class FeatureSet : GeometrySet
    {
        readonly Feature feature;
        internal FeatureSet(Feature feature) { this.feature = feature; }
        public Feature GetFeature() { return feature; }
        public Feature GetFirstFeature() { return feature; }
    }

    /// <summary>A hole: depth and normal (x y z) as the machining attributes name them.</summary>
    public partial class Feature
    {
        readonly XElement hole;
        internal Feature(XElement hole) { this.hole = hole; }
        public double GetAttributeDoubleValue(string title)
        {
            double[] n = Model.Doubles((string)hole.Attribute("normal") ?? "0 0 1");
            switch (title)
            {
                case "param_depth": return Model.D((string)hole.Attribute("depth") ?? "0");
                case "Hole-Normal-x": return n[0];
                case "Hole-Normal-y": return n[1];
                case "Hole-Normal-z": return n[2];
            }
            throw new NXException(512008, "Attribute not found: " + title);
        }
    }
}

namespace NXOpen
{
    public partial class ScCollector
    {
        public TaggedObject[] GetObjects() { return new TaggedObject[0]; }
    }
}

namespace NXOpen.UF
{
    public partial class UFCam
    {
        /// <summary>The postprocessors installed: the cam element's posts attribute ('|' between names).</summary>
        public void OptAskPostNames(out int count, out string[] names)
        {
            Part work = Session.GetSession().Parts.Work;
            XElement cam = work == null ? null : work.Document.Root.Element("cam");
            string posts = cam == null ? null : (string)cam.Attribute("posts");
            names = string.IsNullOrEmpty(posts) ? new string[0] : posts.Split('|');
            count = names.Length;
        }
    }
}
