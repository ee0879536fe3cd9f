// Stand-in for NX Open: the operation builders, orient geometry builder, gouge check and hole
// features the 1980 program sheet reads. A builder reads the operation's stored data: stocks from
// UF parameters 265 (part), 264 (floor), 266 (wall; else part), cutter compensation from 230,
// feeds from the rpm/feed attributes, an MCS's csys from its origin/matrix attributes, its fixture
// offset from attribute fixture. Part-file schema added: <feature xc= yc= zc= depth=/> under a hole operation are its hole features.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class OperationBuilder : Builder
    {
        internal readonly Operation Oper;
        internal OperationBuilder(Operation oper)
        {
            Oper = oper;
            FeedsBuilder = new FeedsBuilder(oper);
        }
        public FeedsBuilder FeedsBuilder { get; private set; }
        internal double Param(int index, double fallback)
        {
            string t = Oper == null ? null : Oper.ParamText(index);
            return t == null ? fallback : Model.D(t);
        }
    }

    public partial class MillOperationBuilder : OperationBuilder
    {
        internal MillOperationBuilder(Operation oper) : base(oper)
        {
            CutParameters = new MillCutParameters(this);
            NonCuttingBuilder = new NcmPlanarBuilder { CutcomType = Param(230, 0) != 0 ? NcmPlanarBuilder.CutcomTypes.Left : NcmPlanarBuilder.CutcomTypes.None };
        }
        public MillCutParameters CutParameters { get; private set; }
        public NcmPlanarBuilder NonCuttingBuilder { get; private set; }
    }

    public partial class PlanarOperationBuilder : MillOperationBuilder { internal PlanarOperationBuilder(Operation o) : base(o) { } }
    public partial class VolumeBased25DMillingOperationBuilder : PlanarOperationBuilder
    {
        internal VolumeBased25DMillingOperationBuilder(Operation o) : base(o) { WallGeometry = new Geometry(); }
        public Geometry WallGeometry { get; private set; }
    }
    public partial class FaceMillingBuilder : VolumeBased25DMillingOperationBuilder { internal FaceMillingBuilder(Operation o) : base(o) { } }
    public partial class CavityMillingBuilder : PlanarOperationBuilder { internal CavityMillingBuilder(Operation o) : base(o) { } }
    public partial class ZLevelMillingBuilder : PlanarOperationBuilder { internal ZLevelMillingBuilder(Operation o) : base(o) { } }
    public partial class PlanarMillingBuilder : PlanarOperationBuilder { internal PlanarMillingBuilder(Operation o) : base(o) { } }
    public partial class SurfaceContourBuilder : MillOperationBuilder { internal SurfaceContourBuilder(Operation o) : base(o) { } }
    public partial class PlungeMillingBuilder : PlanarOperationBuilder { internal PlungeMillingBuilder(Operation o) : base(o) { } }
    public partial class VazlMillingBuilder : MillOperationBuilder { internal VazlMillingBuilder(Operation o) : base(o) { } }
    public partial class PointToPointBuilder : OperationBuilder { internal PointToPointBuilder(Operation o) : base(o) { } }
    public partial class MillUserDefinedBuilder : OperationBuilder { internal MillUserDefinedBuilder(Operation o) : base(o) { } }

    public partial class CutParameters
    {
        internal CutParameters(OperationBuilder b) { PartStock = new InheritableDoubleBuilder { Value = b.Param(265, 0) }; }
        public InheritableDoubleBuilder PartStock { get; private set; }
    }
    public partial class MillCutParameters : CutParameters
    {
        internal MillCutParameters(OperationBuilder b) : base(b)
        {
            FloorStock = new InheritableDoubleBuilder { Value = b.Param(264, 0) };
            WallStock = new InheritableDoubleBuilder { Value = b.Param(266, b.Param(265, 0)) };
        }
        public InheritableDoubleBuilder FloorStock { get; private set; }
        public InheritableDoubleBuilder WallStock { get; private set; }
    }

    public partial class NcmPlanarBuilder { public enum CutcomTypes { None, Left, Right } public CutcomTypes CutcomType { get; set; } }
    public partial class NcmHoleMachining { public enum CutcomTypes { None, Left, Right } public CutcomTypes CutcomType { get; set; } }

    public partial class HoleMachiningBuilder : OperationBuilder
    {
        internal HoleMachiningBuilder(Operation oper) : base(oper)
        {
            CuttingParameters = new HoleDrillingCutParameters(this);
            NonCuttingBuilder = new NcmHoleMachining { CutcomType = Param(230, 0) != 0 ? NcmHoleMachining.CutcomTypes.Left : NcmHoleMachining.CutcomTypes.None };
            Feature = new FBM.FeatureGeometryBuilder(oper);
            CycleTable = new Cycle { AxialStepover = new StepoverBuilder { DistanceBuilder = new InheritableDoubleBuilder { Value = Param(1270, 0) } } };
        }
        public HoleMachiningCutParameters CuttingParameters { get; private set; }
        public NcmHoleMachining NonCuttingBuilder { get; private set; }
        public FBM.FeatureGeometryBuilder Feature { get; private set; }
        public Cycle CycleTable { get; private set; }
        public FBM.FeatureGeometry GetFeatureGeometry() { return Feature.FeatureGeometry; }
    }
    public partial class HoleDrillingBuilder : HoleMachiningBuilder { internal HoleDrillingBuilder(Operation o) : base(o) { } }
    public partial class CylinderMillingBuilder : HoleMachiningBuilder { internal CylinderMillingBuilder(Operation o) : base(o) { } }
    public partial class ThreadMillingBuilder : HoleMachiningBuilder { internal ThreadMillingBuilder(Operation o) : base(o) { } }

    public partial class HoleMachiningCutParameters : CutParameters
    {
        internal HoleMachiningCutParameters(OperationBuilder b) : base(b) { TopOffset = new VerticalPosition { Distance = b.Param(1290, 0) }; }
        public VerticalPosition TopOffset { get; private set; }
    }
    public partial class HoleDrillingCutParameters : HoleMachiningCutParameters
    {
        internal HoleDrillingCutParameters(OperationBuilder b) : base(b) { BottomOffset = new VerticalPosition { Distance = b.Param(1291, 0) }; }
        public VerticalPosition BottomOffset { get; private set; }
    }
    public partial class VerticalPosition { public double Distance { get; set; } }
    public partial class Cycle { public StepoverBuilder AxialStepover { get; set; } }
    public partial class StepoverBuilder { public InheritableDoubleBuilder DistanceBuilder { get; set; } }

    public partial class Geometry
    {
        public GeometrySetList GeometryList { get; internal set; } = new GeometrySetList(new List<GeometrySet>());
    }
    public partial class GeometrySet { public ScCollector ScCollector { get; internal set; } = new ScCollector(); }
    public partial class GeometrySetList
    {
        readonly List<GeometrySet> items;
        internal GeometrySetList(List<GeometrySet> items) { this.items = items; }
        public GeometrySet[] GetContents() { return items.ToArray(); }
        public GeometrySet FindItem(int index) { return items[index]; }
    }

    public partial class OperationCollection
    {
        public OperationBuilder CreateBuilder(CAMObject o) { return new OperationBuilder((Operation)o); }
        public PlanarMillingBuilder CreatePlanarMillingBuilder(CAMObject o) { return new PlanarMillingBuilder((Operation)o); }
        public SurfaceContourBuilder CreateSurfaceContourBuilder(CAMObject o) { return new SurfaceContourBuilder((Operation)o); }
        public CavityMillingBuilder CreateCavityMillingBuilder(CAMObject o) { return new CavityMillingBuilder((Operation)o); }
        public FaceMillingBuilder CreateFaceMillingBuilder(CAMObject o) { return new FaceMillingBuilder((Operation)o); }
        public ZLevelMillingBuilder CreateZlevelMillingBuilder(CAMObject o) { return new ZLevelMillingBuilder((Operation)o); }
        public PlungeMillingBuilder CreatePlungeMillingBuilder(CAMObject o) { return new PlungeMillingBuilder((Operation)o); }
        public VazlMillingBuilder CreateVazlMillingBuilder(CAMObject o) { return new VazlMillingBuilder((Operation)o); }
        public PointToPointBuilder CreatePointToPointBuilder(CAMObject o) { return new PointToPointBuilder((Operation)o); }
        public MillUserDefinedBuilder CreateMillUserDefinedBuilder(CAMObject o) { return new MillUserDefinedBuilder((Operation)o); }
        public ThreadMillingBuilder CreateThreadMillingBuilder(CAMObject o) { return new ThreadMillingBuilder((Operation)o); }
        public CylinderMillingBuilder CreateCylinderMillingBuilder(CAMObject o) { return new CylinderMillingBuilder((Operation)o); }
        public HoleDrillingBuilder CreateHoleDrillingBuilder(CAMObject o) { return new HoleDrillingBuilder((Operation)o); }
    }


    /// <summary>An MCS's fixture offset: the orient geometry's fixture attribute, written back on Commit.</summary>
    public partial class OrientGeomBuilder
    {
        InheritableIntBuilder fixtureOffset;
        public InheritableIntBuilder FixtureOffsetBuilder { get { return fixtureOffset ?? (fixtureOffset = new InheritableIntBuilder { Value = Mcs.GetInt("fixture") }); } }
        protected override NXObject CommitObject() { Mcs.Set("fixture", FixtureOffsetBuilder.Value); return null; }
    }

    public partial class NCGroupCollection
    {
        public MillOrientGeomBuilder CreateMillOrientGeomBuilder(CAMObject group) { return new MillOrientGeomBuilder((NCGroup)group); }
    }

    public partial class CAMObject
    {
        /// <summary>The MCS groups above the object in the geometry view, nearest first; null when none.</summary>
        public OrientGeometry[] GetOrientGeometries()
        {
            Operation op = this as Operation;
            NCGroup g = op != null ? op.GetParent(CAMSetup.View.Geometry) : this as NCGroup;
            if (g == null) return null;
            OrientGeometry[] list = g.Element.AncestorsAndSelf().Select(Model.Wrap).OfType<OrientGeometry>().ToArray();
            return list.Length == 0 ? null : list;
        }
    }

    public partial class GougeCheckBuilder
    {
        public bool CheckXayBridge { get; set; }
        public bool CheckGougeAssembly { get; set; }
    }

    public partial class CAMSetup
    {
        /// <summary>The part material's name (attribute material of the cam element).</summary>
        public string GetPartMaterial() { return Get("material") ?? ""; }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureGeometryBuilder
    {
        internal FeatureGeometryBuilder(NXOpen.CAM.Operation oper) { FeatureGeometry = new FeatureGeometry(oper); }
        public FeatureGeometry FeatureGeometry { get; private set; }
    }

    /// <summary>The hole features of an operation: its <feature> elements, one feature set each.</summary>
    public partial class FeatureGeometry
    {
        internal FeatureGeometry(NXOpen.CAM.Operation oper)
        {
            var sets = oper == null ? new List<NXOpen.CAM.GeometrySet>() : oper.Element.Elements("feature").Select(e => (NXOpen.CAM.GeometrySet)new FeatureSet(new Feature(e))).ToList();
            GeometryList = new NXOpen.CAM.GeometrySetList(sets);
        }
        public NXOpen.CAM.GeometrySetList GeometryList { get; private set; }
    }

    public partial class FeatureSet : NXOpen.CAM.GeometrySet
    {
        readonly Feature feature;
        internal FeatureSet(Feature f) { feature = f; ContainedFeatures = new FeatureList(f); }
        public FeatureList ContainedFeatures { get; private set; }
        public Feature GetFeature() { return feature; }
    }

    public partial class FeatureList
    {
        internal FeatureList(Feature f) { FirstElement = f; }
        public Feature FirstElement { get; private set; }
    }

    public partial class Feature
    {
        readonly XElement e;
        internal Feature(XElement e) { this.e = e; }
        public double GetAttributeDoubleValue(string title) { XAttribute a = e.Attribute(title); return a == null ? 0 : Model.D(a.Value); }
    }
}
