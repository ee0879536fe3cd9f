// Stand-in for NX Open: what 刀轨编缉FORNX1980 calls beyond the tool path edit of NX11: motions
// modified in place on their event, an operation's manual moves (move to point), the CAM
// copy and paste (CopyObjects pastes the objects it is given) and tool path divide, extracted edges and points on edges,
// attributes set by the builder's Commit.
// No new part file elements: a modified motion rewrites its <motion> element (CAM.Toolpath.cs),
// a copied operation is a sibling <operation> element named as OperationTransformBuilder names its copies.
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class Path
    {
        /// <summary>The event keeps its element (it stays the same event); its data become the motion's. Hands the event back.</summary>
        public PathEvent ModifyLinearMotion(PathLinearMotion m, PathEvent e) { e.Element.ReplaceAttributes(m.Write().Attributes()); return e; }
        public PathEvent ModifyCircularMotion(PathCircularMotion m, PathEvent e) { return ModifyLinearMotion(m, e); }
        public PathEvent ModifyHelixMotion(PathHelixMotion m, PathEvent e) { return ModifyLinearMotion(m, e); }
    }

    public partial class Move : NXObject { internal Move() : base(null) { } }
    public partial class ManualMove : NXObject { internal ManualMove() : base(null) { } }
    public partial class OffsetData { public Direction Vector { get; set; } }

    public partial class ReferencePoint
    {
        public Point Point { get; set; }
        public void GetReferencePoints(ManualMove move) { }
    }

    public partial class MoveToPointBuilder : Builder
    {
        public ReferencePoint PointBuilder { get; } = new ReferencePoint();
        public OffsetData OffsetData { get; } = new OffsetData();
        protected override NXObject CommitObject() { return new Move(); }
    }

    public partial class MoveCollection
    {
        public MoveToPointBuilder CreateMoveToPointBuilder(Move move) { return new MoveToPointBuilder(); }
    }

    public partial class Operation
    {
        public MoveCollection MoveCollection { get; } = new MoveCollection();
        /// <summary>NX adds the move after the operation's moves; here the operation counts them.</summary>
        public void AppendMove(Move move) { Set("moves", GetInt("moves") + 1); }
    }

    public partial class CAMUtils { public bool InspectionIntent { get; set; } }

    public partial class CAMSession
    {
        public CAMUtils Utils { get; } = new CAMUtils();
    }

    public partial class NcmEngRetBuilder
    {
        public enum EngageRetractTypes { None, Linear }
        public EngageRetractTypes Method { get; set; }
    }

    /// <summary>NX cuts the path at the tolerance with the engage/retract method; no geometry here, so Divide keeps the path.</summary>
    public partial class ToolPathDivideBuilder : Builder
    {
        public NcmEngRetBuilder EngageRetractOptions { get; } = new NcmEngRetBuilder();
        public double Tolerance { get; set; }
    }

    public partial class CAMSetup
    {
        public void BufferObjects(View view, CAMObject[] objects) { }

        /// <summary>Pastes a copy of each given object before, after or inside the target (as MoveObjects places them).</summary>
        public CAMObject[] CopyObjects(View view, CAMObject[] objects, CAMObject target, Paste paste)
        {
            return objects.Select(o =>
            {
                XElement copy = CopyOf(o);
                Place(copy, target, paste);
                return (CAMObject)Model.Wrap(copy);
            }).ToArray();
        }

        public ToolPathDivideBuilder CreateToolPathDivideBuilder(CAMObject[] objects) { return new ToolPathDivideBuilder(); }
        public void DivideToolPaths(CAMObject[] objects, ToolPathDivideBuilder builder) { }
    }
}

namespace NXOpen
{
    public partial class AttributePropertiesBuilder
    {
        /// <summary>Commit sets the attribute on the objects, as CreateAttribute does.</summary>
        protected override NXObject CommitObject() { CreateAttribute(); return null; }
    }

    public partial class PointCollection
    {
        public Point CreatePoint(Edge edge, SmartObject.UpdateOption update) { return new Point(); }
        public void DeletePoint(Point point) { }
    }

    public partial class XformCollection
    {
        /// <summary>The extracted copy of the object: here the object itself.</summary>
        public void CreateExtractXform(NXObject objectToExtract, SmartObject.UpdateOption update, bool associative, out NXObject extracted) { extracted = objectToExtract; }
    }
}

namespace NXOpen.Features
{
    public partial class Brep : Feature
    {
        public Brep(XElement e) : base(e) { }
        /// <summary>A child element (edge) of the feature by its journal name.</summary>
        public NXObject FindObject(string journalIdentifier)
        {
            XElement e = Element.Elements().FirstOrDefault(x => (string)x.Attribute("name") == journalIdentifier);
            if (e == null) throw new NXException(3520003, "No object found with this name: " + journalIdentifier);
            return Model.Wrap(e);
        }
    }

    public partial class FeatureCollection
    {
        /// <summary>A feature of the part by its journal name.</summary>
        public Feature FindObject(string journalIdentifier)
        {
            XElement e = part.Document.Root.Elements("feature").FirstOrDefault(x => (string)x.Attribute("name") == journalIdentifier);
            if (e == null) throw new NXException(3520003, "No object found with this name: " + journalIdentifier);
            return (Feature)Model.Wrap(e);
        }
    }

}
