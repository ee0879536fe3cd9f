// Stand-in for NX Open: coordinate systems, the WCS, smart directions, planes and points, and the
// drafting cut/copy/paste builder the FORNX1953 program sheet calls. Part file schema:
//   <csys name="" origin="x y z" matrix="xx xy xz yx yy yz zx zy zz" blanked="1"/>  a coordinate system
//   <wcs origin="x y z" matrix="..."/>                                              the work coordinate system
// Directions, planes and points made by the code are objects outside the part file (nothing reads their data).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class NXMatrix : NXObject
    {
        internal NXMatrix(Matrix3x3 m) : base(null) { Element = m; }
        public new Matrix3x3 Element { get; private set; }
    }

    /// <summary>A coordinate system: origin and orientation as the part file stores them (identity when absent).</summary>
    public partial class CoordinateSystem : SmartObject
    {
        public CoordinateSystem(XElement e) : base(e) { }

        public Point3d Origin
        {
            get { double[] d = GetDoubles("origin"); return d.Length == 3 ? new Point3d(d[0], d[1], d[2]) : new Point3d(); }
            set { Set("origin", Model.P(value)); }
        }

        public NXMatrix Orientation
        {
            get
            {
                double[] d = GetDoubles("matrix");
                if (d.Length != 9) d = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
                return new NXMatrix(new Matrix3x3 { Xx = d[0], Xy = d[1], Xz = d[2], Yx = d[3], Yy = d[4], Yz = d[5], Zx = d[6], Zy = d[7], Zz = d[8] });
            }
        }

        public void GetDirections(out Vector3d xDirection, out Vector3d yDirection)
        {
            Matrix3x3 m = Orientation.Element;
            xDirection = new Vector3d(m.Xx, m.Xy, m.Xz);
            yDirection = new Vector3d(m.Yx, m.Yy, m.Yz);
        }

        /// <summary>Sets the orientation from an X and a Y direction (made orthonormal).</summary>
        public void SetDirections(Vector3d xDirection, Vector3d yDirection)
        {
            Set("matrix", Model.Text(Geom.Frame(Geom.Of(xDirection), Geom.Of(yDirection)).SelectMany(r => r)));
        }
    }

    public partial class CartesianCoordinateSystem : CoordinateSystem { public CartesianCoordinateSystem(XElement e) : base(e) { } }

    public partial class CoordinateSystemCollection : IEnumerable<CoordinateSystem>
    {
        readonly BasePart part;
        internal CoordinateSystemCollection(BasePart part) { this.part = part; }
        public IEnumerator<CoordinateSystem> GetEnumerator()
        {
            return part.Document.Root.Descendants("csys").ToList().Select(Model.Wrap<CoordinateSystem>).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public CoordinateSystem[] ToArray() { return this.AsEnumerable().ToArray(); }
    }

    public partial class WCS : DisplayableObject
    {
        internal WCS(XElement e) : base(e) { }
        /// <summary>The WCS as a coordinate system (origin and matrix of the part's wcs element).</summary>
        public CartesianCoordinateSystem CoordinateSystem { get { return Model.WrapAs(Element, x => new CartesianCoordinateSystem(x)) ; } }
    }

    public partial class Direction : NXObject { internal Direction() : base(null) { } }

    public partial class DirectionCollection
    {
        public Direction CreateDirection(Point3d origin, Vector3d vector, SmartObject.UpdateOption update) { return new Direction(); }
    }

    public partial class Plane : NXObject { internal Plane() : base(null) { } }

    public partial class PlaneCollection
    {
        public Plane CreatePlane(Point3d origin, Vector3d normal, SmartObject.UpdateOption update) { return new Plane(); }
    }

    public partial class Point : DisplayableObject { internal Point() : base(null) { } }

    public partial class PointCollection
    {
        public Point CreatePoint(Point3d coordinates) { return new Point(); }
    }

    public partial class BasePart
    {
        CoordinateSystemCollection coordinateSystems;
        WCS wcs;
        public CoordinateSystemCollection CoordinateSystems { get { return coordinateSystems ?? (coordinateSystems = new CoordinateSystemCollection(this)); } }
        public WCS WCS { get { return wcs ?? (wcs = new WCS(Section("wcs"))); } }
        public DirectionCollection Directions { get; } = new DirectionCollection();
        public PlaneCollection Planes { get; } = new PlaneCollection();
        public PointCollection Points { get; } = new PointCollection();
    }
}

namespace NXOpen.GeometricUtilities
{
    public partial class OrientXpressBuilder : TaggedObject
    {
        public enum Axis { Passive, Z = 3 }
        public enum Plane { Passive, ZX = 3, Zx = ZX }
        public Axis AxisOption { get; set; }
        public Plane PlaneOption { get; set; }
    }

    public partial class OnPathDimensionBuilder : TaggedObject
    {
        public bool IsPercentUsed { get; set; }
        public Expression Expression { get; } = new Expression();
    }

    public partial class ModlAlongCurveAngle : TaggedObject { public OnPathDimensionBuilder AlongCurve { get; } = new OnPathDimensionBuilder(); }
    public partial class ModlDistanceAngle : TaggedObject { public OrientXpressBuilder OrientXpress { get; } = new OrientXpressBuilder(); }

    /// <summary>A motion: kept as its option, plane and (for paste) the translation the leader carries.</summary>
    public partial class ModlMotion : TaggedObject
    {
        public enum Options { Angle, PointToPoint = 2, CsysToCsys = 4, DistanceBetweenPoints = 6 }
        public Options Option { get; set; }
        public ModlDistanceAngle DistanceAngle { get; } = new ModlDistanceAngle();
        public ModlAlongCurveAngle AlongCurveAngle { get; } = new ModlAlongCurveAngle();
        public OrientXpressBuilder OrientXpress { get; } = new OrientXpressBuilder();
        public SmartObject.UpdateOption UpdateOption { get; set; }
        public void SetUpdateOption(SmartObject.UpdateOption option) { UpdateOption = option; }
        public void SetMotionToTwoDimensions(NXOpen.Plane plane) { }
    }
}

namespace NXOpen.Drafting
{
    public partial class DraftingApplicationManager
    {
        readonly Part part;
        internal DraftingApplicationManager(Part part) { this.part = part; }
        public CutCopyPasteBuilder CreateCutCopyPasteBuilder() { return new CutCopyPasteBuilder(part); }
    }

    public partial class CutCopyPasteLeaderBuilder : TaggedObject
    {
        public View DestinationView { get; set; }
        public bool IsLeaderSelection { get; set; }
        public Vector3d Translation { get; private set; }
        public void SetMoveOnCommit(Matrix3x3 orientation, Vector3d translation) { Translation = translation; }
    }

    /// <summary>Copies annotations: Commit adds a copy of each object to copy, moved by the leader's translation.</summary>
    public partial class CutCopyPasteBuilder : Builder
    {
        public enum TypeOperation { Transformation, Copy, Cut, Delete }
        public enum TypePaste { PasteToOrigin, Move = 2, PositionOnly }

        readonly Part part;
        internal CutCopyPasteBuilder(Part part) { this.part = part; }

        public View DestinationView { get; set; }
        public TypeOperation Originals { get; set; }
        public TypePaste PasteType { get; set; }
        public Plane PlaneToRestrictMotion { get; set; }
        public Point3d DefaultToPoint { get; set; }
        public CutCopyPasteLeaderBuilder CutCopyPasteLeader { get; } = new CutCopyPasteLeaderBuilder();
        public SelectTaggedObjectList ObjectsToCopy { get; } = new SelectTaggedObjectList();
        public NXOpen.GeometricUtilities.ModlMotion Transform { get; } = new NXOpen.GeometricUtilities.ModlMotion();
        public void SetDefaultToPoint(Point3d p) { DefaultToPoint = p; }
        public void InitPaste() { }

        protected override NXObject CommitObject()
        {
            NXObject last = null;
            Vector3d t = CutCopyPasteLeader.Translation;
            foreach (NXObject o in ObjectsToCopy.Objects.OfType<NXObject>().Where(o => o.Element != null))
            {
                XElement copy = new XElement(o.Element);
                double[] d = Model.Doubles((string)copy.Attribute("origin"));
                if (d.Length != 3) d = new double[3];
                copy.SetAttributeValue("origin", Model.Text(new[] { d[0] + t.X, d[1] + t.Y, d[2] + t.Z }));
                part.AddToSheet(copy);
                last = Model.Wrap(copy);
            }
            return last;
        }
    }
}

namespace NXOpen.Utilities
{
    public partial class BaseSession
    {
        public ObjectManager GetObjectManager() { return new ObjectManager(); }
    }
}

