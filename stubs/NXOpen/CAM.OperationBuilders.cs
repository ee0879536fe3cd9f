// Stand-in for NX Open: operation builders (mill, planar, cavity, z-level, face, hole machining),
// their cut parameters, non-cutting moves, feeds and hole features, as the FORNX1953 program sheet
// reads them. Part file schema (on <operation>, see CAM.cs and CAM.Post.cs):
//   stock="0.3" floorstock="0.1" wallstock="0.3"   part, floor and wall stock (default 0)
//   cutcom="1"                                    cutter compensation on (default off)
//   topoffset="1" bottomoffset="2" step="3"       hole cycle offsets and axial step
//   walls="2"                                     number of wall faces picked (face milling)
//   <hole x= y= z= depth= i= j= k=/>              a hole feature (hole machining), axis i j k
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    /// <summary>Parameters of an object; the cycle table's axial step is the operation's step attribute.</summary>
    public partial class ParamBuilder : Builder
    {
        internal ParamBuilder(CAMObject op) { CycleTable = new Cycle { AxialStepover = new StepoverBuilder { DistanceBuilder = new InheritableDoubleBuilder { Value = op.GetDouble("step") } } }; }
        public Cycle CycleTable { get; private set; }
    }

    public partial class OperationBuilder : ParamBuilder
    {
        internal Operation Op;
        internal OperationBuilder(Operation op) : base(op) { Op = op; }
    }

    public partial class NcmPlanarBuilder
    {
        public enum CutcomTypes { None, Left, Right }
        internal NcmPlanarBuilder(CAMObject op) { CutcomType = op.GetBool("cutcom") ? CutcomTypes.Left : CutcomTypes.None; }
        public CutcomTypes CutcomType { get; set; }
    }

    public partial class NcmHoleMachining
    {
        public enum CutcomTypes { None, Left, Right }
        internal NcmHoleMachining(CAMObject op) { CutcomType = op.GetBool("cutcom") ? CutcomTypes.Left : CutcomTypes.None; }
        public CutcomTypes CutcomType { get; set; }
    }

    public partial class CutParameters
    {
        internal CutParameters(CAMObject op)
        {
            PartStock = new InheritableDoubleBuilder { Value = op.GetDouble("stock") };
            FloorStock = new InheritableDoubleBuilder { Value = op.GetDouble("floorstock") };
            WallStock = new InheritableDoubleBuilder { Value = op.GetDouble("wallstock", op.GetDouble("stock")) };
        }
        public InheritableDoubleBuilder PartStock { get; private set; }
        public InheritableDoubleBuilder FloorStock { get; private set; }
        public InheritableDoubleBuilder WallStock { get; private set; }
    }

    public partial class MillCutParameters : CutParameters { internal MillCutParameters(CAMObject op) : base(op) { } }

    public partial class MillOperationBuilder : OperationBuilder
    {
        internal MillOperationBuilder(Operation op) : base(op)
        {
            CutParameters = new MillCutParameters(op);
            FeedsBuilder = new FeedsBuilder(op);
        }
        public MillCutParameters CutParameters { get; private set; }
        public FeedsBuilder FeedsBuilder { get; private set; }
    }

    public partial class PlanarOperationBuilder : MillOperationBuilder
    {
        internal PlanarOperationBuilder(Operation op) : base(op) { NonCuttingBuilder = new NcmPlanarBuilder(op); }
        public NcmPlanarBuilder NonCuttingBuilder { get; private set; }
    }

    public partial class PlanarMillingBuilder : PlanarOperationBuilder { internal PlanarMillingBuilder(Operation op) : base(op) { } }
    public partial class CavityMillingBuilder : PlanarOperationBuilder { internal CavityMillingBuilder(Operation op) : base(op) { } }
    public partial class ZLevelMillingBuilder : PlanarOperationBuilder { internal ZLevelMillingBuilder(Operation op) : base(op) { } }
    public partial class PlungeMillingBuilder : PlanarOperationBuilder { internal PlungeMillingBuilder(Operation op) : base(op) { } }
    public partial class VazlMillingBuilder : PlanarOperationBuilder { internal VazlMillingBuilder(Operation op) : base(op) { } }
    public partial class VolumeBased25DMillingOperationBuilder : PlanarOperationBuilder { internal VolumeBased25DMillingOperationBuilder(Operation op) : base(op) { } }

    public partial class FaceMillingBuilder : VolumeBased25DMillingOperationBuilder
    {
        internal FaceMillingBuilder(Operation op) : base(op) { WallGeometry = new WallGeometry(op); }
        public WallGeometry WallGeometry { get; private set; }
    }

    public partial class SurfaceContourBuilder : MillOperationBuilder { internal SurfaceContourBuilder(Operation op) : base(op) { } }
    public partial class MillUserDefinedBuilder : MillOperationBuilder { internal MillUserDefinedBuilder(Operation op) : base(op) { } }
    public partial class PointToPointBuilder : MillOperationBuilder { internal PointToPointBuilder(Operation op) : base(op) { } }

    /// <summary>The wall faces of a face milling operation: one geometry set holding walls="n" faces.</summary>
    public partial class WallGeometry
    {
        internal WallGeometry(Operation op)
        {
            int n = op.GetInt("walls");
            GeometryList = new GeometrySetList(new GeometrySet[] { new GeometrySet(new ScCollector(Enumerable.Range(0, n).Select(i => (TaggedObject)new NXObject(null)).ToArray())) });
        }
        public GeometrySetList GeometryList { get; private set; }
    }

    public partial class GeometrySet : TaggedObject
    {
        internal GeometrySet(ScCollector collector) { ScCollector = collector; }
        public ScCollector ScCollector { get; private set; }
    }

    public partial class GeometrySetList
    {
        readonly GeometrySet[] items;
        internal GeometrySetList(GeometrySet[] items) { this.items = items; }
        public GeometrySet[] GetContents() { return items; }
        public TaggedObject FindItem(int index) { return items[index]; }
        public int Length { get { return items.Length; } }
    }

    public partial class VerticalPosition { public double Distance { get; set; } }

    public partial class HoleMachiningCutParameters : CutParameters
    {
        internal HoleMachiningCutParameters(CAMObject op) : base(op) { TopOffset = new VerticalPosition { Distance = op.GetDouble("topoffset") }; }
        public VerticalPosition TopOffset { get; private set; }
    }

    public partial class HoleDrillingCutParameters : HoleMachiningCutParameters
    {
        internal HoleDrillingCutParameters(CAMObject op) : base(op) { BottomOffset = new VerticalPosition { Distance = op.GetDouble("bottomoffset") }; }
        public VerticalPosition BottomOffset { get; private set; }
    }

    public partial class StepoverBuilder { public InheritableDoubleBuilder DistanceBuilder { get; internal set; } }
    public partial class Cycle { public StepoverBuilder AxialStepover { get; internal set; } }

    /// <summary>Hole machining: the holes are the operation's <hole> elements, one feature set each.</summary>
    public partial class HoleMachiningBuilder : OperationBuilder
    {
        internal HoleMachiningBuilder(Operation op) : base(op)
        {
            FeedsBuilder = new FeedsBuilder(op);
            CuttingParameters = new HoleDrillingCutParameters(op);
            NonCuttingBuilder = new NcmHoleMachining(op);
            Geometry = new NXOpen.CAM.FBM.FeatureGeometry(op);
        }
        public FeedsBuilder FeedsBuilder { get; private set; }
        public HoleMachiningCutParameters CuttingParameters { get; private set; }
        public NcmHoleMachining NonCuttingBuilder { get; private set; }
        public NXOpen.CAM.FBM.FeatureGeometry Geometry { get; private set; }
        public NXOpen.CAM.FBM.FeatureGeometry GetFeatureGeometry() { return Geometry; }
    }

    public partial class HoleDrillingBuilder : HoleMachiningBuilder { internal HoleDrillingBuilder(Operation op) : base(op) { } }
    public partial class CylinderMillingBuilder : HoleMachiningBuilder { internal CylinderMillingBuilder(Operation op) : base(op) { } }
    public partial class ThreadMillingBuilder : HoleMachiningBuilder { internal ThreadMillingBuilder(Operation op) : base(op) { } }

    public partial class OperationCollection
    {
        public PlanarMillingBuilder CreatePlanarMillingBuilder(CAMObject op) { return new PlanarMillingBuilder((Operation)op); }
        public SurfaceContourBuilder CreateSurfaceContourBuilder(CAMObject op) { return new SurfaceContourBuilder((Operation)op); }
        public OperationBuilder CreateBuilder(CAMObject op) { return new MillOperationBuilder((Operation)op); }
        public CavityMillingBuilder CreateCavityMillingBuilder(CAMObject op) { return new CavityMillingBuilder((Operation)op); }
        public FaceMillingBuilder CreateFaceMillingBuilder(CAMObject op) { return new FaceMillingBuilder((Operation)op); }
        public ZLevelMillingBuilder CreateZlevelMillingBuilder(CAMObject op) { return new ZLevelMillingBuilder((Operation)op); }
        public PlungeMillingBuilder CreatePlungeMillingBuilder(CAMObject op) { return new PlungeMillingBuilder((Operation)op); }
        public VazlMillingBuilder CreateVazlMillingBuilder(CAMObject op) { return new VazlMillingBuilder((Operation)op); }
        public PointToPointBuilder CreatePointToPointBuilder(CAMObject op) { return new PointToPointBuilder((Operation)op); }
        public MillUserDefinedBuilder CreateMillUserDefinedBuilder(CAMObject op) { return new MillUserDefinedBuilder((Operation)op); }
        public ThreadMillingBuilder CreateThreadMillingBuilder(CAMObject op) { return new ThreadMillingBuilder((Operation)op); }
        public CylinderMillingBuilder CreateCylinderMillingBuilder(CAMObject op) { return new CylinderMillingBuilder((Operation)op); }
        public HoleDrillingBuilder CreateHoleDrillingBuilder(CAMObject op) { return new HoleDrillingBuilder((Operation)op); }
    }
}

namespace NXOpen
{
    /// <summary>A collector of picked objects.</summary>
    public partial class ScCollector : TaggedObject
    {
        readonly TaggedObject[] objects;
        internal ScCollector(TaggedObject[] objects) { this.objects = objects; }
        public TaggedObject[] GetObjects() { return objects; }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class Feature : TaggedObject
    {
        readonly XElement hole;
        internal Feature(XElement hole) { this.hole = hole; }

        /// <summary>CENTER_POINT_X/Y/Z and FEATURE_DEPTH from the hole's x, y, z and depth.</summary>
        public double GetAttributeDoubleValue(string title)
        {
            string a = title == "CENTER_POINT_X" ? "x" : title == "CENTER_POINT_Y" ? "y" : title == "CENTER_POINT_Z" ? "z" : title == "FEATURE_DEPTH" ? "depth" : title;
            string v = (string)hole.Attribute(a);
            if (v == null) throw new NXException(3520021, "Attribute not found: " + title);
            return Model.D(v);
        }
    }

    public partial class FeatureSet : NXOpen.CAM.GeometrySet
    {
        internal FeatureSet(XElement hole) : base(new ScCollector(new TaggedObject[0])) { FirstFeature = new Feature(hole); }
        public Feature FirstFeature { get; private set; }
        public Feature GetFeature() { return FirstFeature; }
    }

    public partial class FeatureGeometry
    {
        internal FeatureGeometry(NXOpen.CAM.Operation op)
        {
            GeometryList = new NXOpen.CAM.GeometrySetList(op.Element.Elements("hole").Select(h => (NXOpen.CAM.GeometrySet)new FeatureSet(h)).ToArray());
        }
        public NXOpen.CAM.GeometrySetList GeometryList { get; private set; }
    }
}

namespace NXOpen.CAM
{
    /// <summary>The tool builders that carry a diameter (the tool's diameter attribute).</summary>
    public partial class MillingToolBuilder : ToolBuilder
    {
        internal MillingToolBuilder(Tool t) : base(t) { TlDiameterBuilder = new InheritableDoubleBuilder { Value = t.GetDouble("diameter") }; }
        public InheritableDoubleBuilder TlDiameterBuilder { get; private set; }
    }

    public partial class DrillCenterBellToolBuilder : MillingToolBuilder { internal DrillCenterBellToolBuilder(Tool t) : base(t) { } }

    public partial class NCGroupCollection
    {
        public DrillCenterBellToolBuilder CreateDrillCenterBellToolBuilder(CAMObject tool) { return new DrillCenterBellToolBuilder((Tool)tool); }
    }

    /// <summary>The fixture offset (work offset number) of an orient geometry: its fixture attribute.</summary>
    public partial class OrientGeomBuilder
    {
        InheritableIntBuilder fixture;
        NCGroup group;
        public InheritableIntBuilder FixtureOffsetBuilder { get { return fixture ?? (fixture = new InheritableIntBuilder { Value = group == null ? 0 : group.GetInt("fixture") }); } }
        protected override NXObject CommitObject() { if (group != null && fixture != null) group.Set("fixture", fixture.Value); return group; }
    }

    public partial class GougeCheckBuilder
    {
        public bool PauseOnFirstGougeOrCollision { get { return PauseOnFirstGouge; } set { PauseOnFirstGouge = value; } }
    }

    public partial class CAMSetup
    {
        /// <summary>The part material: the cam element's material attribute.</summary>
        public string GetPartMaterial() { return Get("material") ?? ""; }
    }
}
