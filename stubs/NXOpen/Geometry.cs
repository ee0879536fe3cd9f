// Stand-in for NX Open's modelling layer: bodies, faces, edges, features, coordinate systems,
// xforms, directions, views, layers, components, the Move Object and WAVE link builders, and the
// UF matrix calls (Mtx4) and bounding box (Modl.AskBoundingBoxExact). No geometry kernel: a body is
// its stored faces and edges, and a move rewrites their stored coordinates.
//
// Part file elements (all coordinates absolute, "x y z"):
//   <body name layer blanked feature="FEAT">            a solid; feature names its first feature
//     <face name type="planar|cylindrical|..." normal="x y z" [xdir="x y z"]>   outward normal
//       <edge name type="linear|circular|..." start="x y z" end="x y z" [length]/>
//   <feature name type="BLOCK|EXTRACT_FACE|...">       the part's features (workPart.Features)
//   <point name xyz="x y z"/>, <line name start end/>, <csys name origin matrix/>: other objects;
//     a move rewrites every point attribute (start end xyz origin center), every direction
//     attribute (normal xdir ydir axis) and the rows of a matrix attribute ("xx xy xz yx yy yz zx zy zz")
//     of the moved element and of all elements inside it.
//   <csys>, <wcs>: see Geometry.sheet1953.cs (origin and matrix; the WCS is absolute when absent).
//   <layer number state="Hidden|Visible|Selectable|WorkLayer"/>   layer states (else Selectable)
//   <component name part="file.prt.xml">                 a child of the root component; its part
//     <attribute title value/>                           file lies beside the work part's file
//   <attribute title value/> under any object: its user attributes (GetUserAttributeAsString).
// Xforms and builders' motion data live on elements outside the part file; coordinate systems made
// from xforms are new <csys> elements of the part (Features.pathedit11.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NXOpen.Features;

namespace NXOpen
{
    public static partial class Model
    {
        /// <summary>Registers the modelling wrappers (called from Model's static constructor).</summary>
        static void RegisterGeometry()
        {
            Kinds["body"] = e => new Body(e);
            Kinds["face"] = e => new Face(e);
            Kinds["edge"] = e => new Edge(e);
            Kinds["point"] = e => new Point(e);
            Kinds["line"] = e => new Line(e);
            Kinds["csys"] = e => new CartesianCoordinateSystem(e);
            Kinds["feature"] = e => ((string)e.Attribute("type") ?? "") == "EXTRACT_FACE" ? new ExtractFace(e) : (NXObject)new Feature(e);
            Kinds["component"] = e => new NXOpen.Assemblies.Component(e);
        }
    }

    /// <summary>Vector and 4x4 matrix arithmetic on the stored coordinates.</summary>
    internal static class Geom
    {
        public static readonly string[] PointAttributes = { "start", "end", "xyz", "origin", "center" };
        public static readonly string[] DirectionAttributes = { "normal", "xdir", "ydir", "axis" };

        public static double[] Sub(double[] a, double[] b) { return new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] }; }
        public static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }
        public static double[] Cross(double[] a, double[] b) { return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] }; }
        public static double[] Unit(double[] a) { double l = Math.Sqrt(Dot(a, a)); return new[] { a[0] / l, a[1] / l, a[2] / l }; }
        public static double[] Of(Point3d p) { return new[] { p.X, p.Y, p.Z }; }
        public static double[] Of(Vector3d v) { return new[] { v.X, v.Y, v.Z }; }
        public static Point3d P(double[] a) { return new Point3d(a[0], a[1], a[2]); }

        /// <summary>The rows X, Y, Z of a frame given by its X and Y directions (made orthonormal).</summary>
        public static double[][] Frame(double[] x, double[] y)
        {
            double[] ux = Unit(x), uz = Unit(Cross(ux, y));
            return new[] { ux, Cross(uz, ux), uz };
        }

        public static Matrix3x3 Matrix(double[][] rows)
        {
            return new Matrix3x3 { Xx = rows[0][0], Xy = rows[0][1], Xz = rows[0][2], Yx = rows[1][0], Yy = rows[1][1], Yz = rows[1][2], Zx = rows[2][0], Zy = rows[2][1], Zz = rows[2][2] };
        }

        public static double[][] Rows(Matrix3x3 m) { return new[] { new[] { m.Xx, m.Xy, m.Xz }, new[] { m.Yx, m.Yy, m.Yz }, new[] { m.Zx, m.Zy, m.Zz } }; }

        /// <summary>
        /// The motion (4x4, row-major, translation in the last column) that carries the "from" frame
        /// onto the "to" frame: p' = to + To^T From (p - from).
        /// </summary>
        public static double[] CsysToCsys(double[] fromOrigin, double[][] from, double[] toOrigin, double[][] to)
        {
            double[] m = new double[16];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[4 * i + j] = to[0][i] * from[0][j] + to[1][i] * from[1][j] + to[2][i] * from[2][j];
            for (int i = 0; i < 3; i++)
                m[4 * i + 3] = toOrigin[i] - (m[4 * i] * fromOrigin[0] + m[4 * i + 1] * fromOrigin[1] + m[4 * i + 2] * fromOrigin[2]);
            m[15] = 1;
            return m;
        }

        public static double[] Apply(double[] m, double[] p, bool direction)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = m[4 * i] * p[0] + m[4 * i + 1] * p[1] + m[4 * i + 2] * p[2] + (direction ? 0 : m[4 * i + 3]);
            return r;
        }

        /// <summary>Moves an object: rewrites the point and direction attributes of its element and all inside it.</summary>
        public static void Transform(XElement e, double[] m)
        {
            foreach (XElement x in e.DescendantsAndSelf())
            {
                foreach (string a in PointAttributes)
                    if (x.Attribute(a) != null) x.SetAttributeValue(a, Model.Text(Apply(m, Model.Doubles((string)x.Attribute(a)), false)));
                foreach (string a in DirectionAttributes)
                    if (x.Attribute(a) != null) x.SetAttributeValue(a, Model.Text(Apply(m, Model.Doubles((string)x.Attribute(a)), true)));
                double[] rows = Model.Doubles((string)x.Attribute("matrix"));
                if (rows.Length == 9)
                    x.SetAttributeValue("matrix", Model.Text(Enumerable.Range(0, 3).SelectMany(i => Apply(m, new[] { rows[3 * i], rows[3 * i + 1], rows[3 * i + 2] }, true))));
            }
        }

        /// <summary>Every stored point of an object (its vertices, for a body).</summary>
        public static IEnumerable<double[]> Points(XElement e)
        {
            return e.DescendantsAndSelf().SelectMany(x => PointAttributes.Where(a => x.Attribute(a) != null).Select(a => Model.Doubles((string)x.Attribute(a))));
        }

        /// <summary>An element that is not in the part file (smart objects, builders' data).</summary>
        public static XElement Loose(string name) { return new XElement(name); }
    }

    public partial class NXObject
    {
        public enum AttributeType { Integer = 3, String = 5 }

        /// <summary>A user attribute from an &lt;attribute title value/&gt; child; NX fails on a missing one.</summary>
        XElement UserAttribute(string title)
        {
            return Element == null ? null : Element.Elements("attribute").FirstOrDefault(x => (string)x.Attribute("title") == title);
        }

        public string GetUserAttributeAsString(string title, AttributeType type, int index)
        {
            XElement a = UserAttribute(title);
            if (a == null) throw new NXException(512008, "Attribute not found: " + title);
            return (string)a.Attribute("value") ?? "";
        }

        public bool HasUserAttribute(string title, AttributeType type, int index) { return UserAttribute(title) != null; }
    }

    /// <summary>A class, as in NX (so "using NXOpen.SmartObject;" does not stand: "using static NXOpen.SmartObject;" does).</summary>
    public partial class SmartObject : DisplayableObject
    {
        public SmartObject(XElement element) : base(element) { }
        public enum UpdateOption { WithinModeling = 1, AfterModeling }
    }

    public partial class Point
    {
        public Point(XElement element) : base(element) { }
    }

    public partial class Body
    {
        public Face[] GetFaces() { return Element.Elements("face").Select(Model.Wrap<Face>).ToArray(); }

        /// <summary>The features named by the body's feature attribute, found in its part.</summary>
        public Feature[] GetFeatures()
        {
            string[] names = (Get("feature") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            XElement root = Element.Document != null ? Element.Document.Root : Element.AncestorsAndSelf().Last();
            return names.Select(n => root.Elements("feature").FirstOrDefault(f => (string)f.Attribute("name") == n))
                .Where(f => f != null).Select(Model.Wrap<Feature>).ToArray();
        }
    }

    public partial class Face : DisplayableObject
    {
        public Face(XElement element) : base(element) { }
        public enum FaceType { Undefined, Planar, Cylindrical, Conical, Spherical, SurfaceOfRevolution, Parametric, Blending, Offset, Swept, Convergent }

        public FaceType SolidFaceType
        {
            get { FaceType t; return Enum.TryParse(Get("type") ?? "planar", true, out t) ? t : FaceType.Undefined; }
        }

        public Body GetBody() { return Model.Wrap<Body>(Element.Parent); }
        public Edge[] GetEdges() { return Element.Elements("edge").Select(Model.Wrap<Edge>).ToArray(); }
    }

    public partial class Edge : DisplayableObject
    {
        public Edge(XElement element) : base(element) { }
        public enum EdgeType { Undefined, Linear, Circular, Elliptical, Intersection, Spline, SpCurve, Foreign, ConstantParameter, TrimmedCurve, Convergent }

        public EdgeType SolidEdgeType
        {
            get { EdgeType t; return Enum.TryParse(Get("type") ?? "linear", true, out t) ? t : EdgeType.Undefined; }
        }

        public double GetLength()
        {
            if (Get("length") != null) return GetDouble("length");
            double[] d = Geom.Sub(GetDoubles("end"), GetDoubles("start"));
            return Math.Sqrt(Geom.Dot(d, d));
        }

        public void GetVertices(out Point3d vertex1, out Point3d vertex2)
        {
            vertex1 = Geom.P(GetDoubles("start"));
            vertex2 = Geom.P(GetDoubles("end"));
        }
    }


    /// <summary>A frame as arrays: the rows of its matrix (X, Y, Z) and its origin.</summary>
    public partial class CoordinateSystem
    {
        internal double[][] Rows() { return Geom.Rows(Orientation.Element); }
        internal double[] OriginArray() { return Geom.Of(Origin); }
    }

    public partial class Xform
    {
        public Matrix3x3 Orientation { get { double[] d = GetDoubles("matrix"); return Geom.Matrix(new[] { new[] { d[0], d[1], d[2] }, new[] { d[3], d[4], d[5] }, new[] { d[6], d[7], d[8] } }); } }
    }

    public partial class XformCollection
    {
        readonly BasePart part;
        internal XformCollection(BasePart part) { this.part = part; }

        static Xform Make(double[] origin, double[][] rows, double scale)
        {
            XElement e = Geom.Loose("xform");
            e.SetAttributeValue("origin", Model.Text(origin));
            e.SetAttributeValue("matrix", Model.Text(rows.SelectMany(r => r)));
            e.SetAttributeValue("scale", Model.S(scale));
            return new Xform(e);
        }

        /// <summary>An xform at the work coordinate system.</summary>
        public Xform CreateXform(SmartObject.UpdateOption updateOption, double scale)
        {
            CartesianCoordinateSystem wcs = part.WCS.CoordinateSystem;
            return Make(wcs.OriginArray(), wcs.Rows(), scale);
        }

        public Xform CreateXform(Point3d origin, Matrix3x3 orientation, SmartObject.UpdateOption updateOption, double scale)
        {
            double[][] r = Geom.Rows(orientation);
            return Make(Geom.Of(origin), Geom.Frame(r[0], r[1]), scale);
        }

        /// <summary>
        /// An xform on a planar face: origin at the middle of its vertices, Z its normal, X its xdir
        /// attribute or else its first edge's direction. Other faces give no xform.
        /// </summary>
        public Xform CreateXform(NXObject obj, SmartObject.UpdateOption updateOption)
        {
            Face face = obj as Face;
            if (face == null || face.SolidFaceType != Face.FaceType.Planar || face.Get("normal") == null)
                throw new NXException(670004, "Cannot create an xform from this object");
            double[] z = face.GetDoubles("normal");
            double[] x = face.Get("xdir") != null ? face.GetDoubles("xdir")
                : face.GetEdges().Select(ed => Geom.Sub(ed.GetDoubles("end"), ed.GetDoubles("start"))).First();
            double[][] pts = Geom.Points(face.Element).ToArray();
            double[] origin = { pts.Average(p => p[0]), pts.Average(p => p[1]), pts.Average(p => p[2]) };
            double[] ux = Geom.Unit(x);
            return Make(origin, Geom.Frame(ux, Geom.Cross(Geom.Unit(z), ux)), 1.0);
        }
    }



    public partial class BodyCollection
    {
        public Body[] ToArray() { return Enumerable.ToArray(this); }
    }


    public partial class View
    {
        public enum Canned { Top, Front, Right, Back, Bottom, Left, Isometric }
        public enum ScaleAdjustment { Fit = 1 }
        public void Orient(Canned canned, ScaleAdjustment scaleAdjustment) { }
        public void ZoomAboutPoint(double scale, Point3d zoomPoint, Point3d viewCenter) { }
    }

    public partial class ModelingViewCollection
    {
        public View WorkView { get { return part.Views.WorkView; } }
    }




    public partial class SelectNXObjectList
    {
        internal readonly List<NXObject> Objects = new List<NXObject>();
        public bool Add(NXObject selection) { if (Objects.Contains(selection)) return false; Objects.Add(selection); return true; }
        public bool Add(NXObject[] objects) { bool added = false; foreach (NXObject o in objects) added |= Add(o); return added; }
    }

    public partial class SelectionIntentRule { }

    public partial class BodyDumbRule : SelectionIntentRule
    {
        internal BodyDumbRule(Body[] bodies) { Bodies = bodies; }
        internal Body[] Bodies { get; private set; }
    }

    public partial class ScRuleFactory
    {
        internal ScRuleFactory() { }
        public BodyDumbRule CreateRuleBodyDumb(Body[] bodies, bool includeSheetBodies) { return new BodyDumbRule(bodies); }
    }

    public partial class ScCollector
    {
        internal SelectionIntentRule[] Rules = new SelectionIntentRule[0];
        public void ReplaceRules(SelectionIntentRule[] rules, bool createRulesWoUpdate) { Rules = rules; }
    }

    public partial class BasePart
    {
        XformCollection xforms;
        FeatureCollection features;
        BaseFeatureCollection baseFeatures;
        NXOpen.Assemblies.ComponentAssembly componentAssembly;

        public XformCollection Xforms { get { return xforms ?? (xforms = new XformCollection(this)); } }
        public FeatureCollection Features { get { return features ?? (features = new FeatureCollection((Part)this)); } }
        public BaseFeatureCollection BaseFeatures { get { return baseFeatures ?? (baseFeatures = new BaseFeatureCollection(this)); } }
        public ScRuleFactory ScRuleFactory { get; } = new ScRuleFactory();
        public NXOpen.Assemblies.ComponentAssembly ComponentAssembly { get { return componentAssembly ?? (componentAssembly = new NXOpen.Assemblies.ComponentAssembly(this)); } }

    }
}

namespace NXOpen.Layer
{
    public enum State { WorkLayer, Selectable, Visible, Hidden }

    public partial class LayerManager
    {
        public State GetState(int layer)
        {
            XElement e = part.Document.Root.Elements("layer").FirstOrDefault(x => (int?)x.Attribute("number") == layer);
            State s;
            return e != null && Enum.TryParse((string)e.Attribute("state"), true, out s) ? s : State.Selectable;
        }
    }
}

namespace NXOpen.Assemblies
{
    public partial class ComponentAssembly
    {
        readonly BasePart part;
        internal ComponentAssembly(BasePart part) { this.part = part; }

        /// <summary>The root component: there is one when the part has &lt;component&gt; children.</summary>
        public Component RootComponent
        {
            get { return part.Document.Root.Element("component") == null ? null : new Component(part.Document.Root, true); }
        }
    }

    public partial class Component : DisplayableObject
    {
        readonly bool root;
        public Component(XElement element) : base(element) { }
        internal Component(XElement partRoot, bool isRoot) : base(Geom.Loose("component")) { root = isRoot; PartRoot = partRoot; }
        internal XElement PartRoot { get; private set; }

        public Component[] GetChildren()
        {
            return root ? PartRoot.Elements("component").Select(Model.Wrap<Component>).ToArray() : Element.Elements("component").Select(Model.Wrap<Component>).ToArray();
        }

        /// <summary>The part file the component shows: its part attribute, beside the owning part's file.</summary>
        internal Part Prototype()
        {
            string dir = Path.GetDirectoryName(OwningPart.FullPath);
            return Session.GetSession().Parts.Open(Path.Combine(dir, Get("part")));
        }
    }
}

namespace NXOpen.Features
{
    public partial class BodyFeature : Feature
    {
        public BodyFeature(XElement element) : base(element) { }

        /// <summary>The bodies of the part whose feature attribute names this feature.</summary>
        public Body[] GetBodies()
        {
            XElement root = Element.Document != null ? Element.Document.Root : Element.AncestorsAndSelf().Last();
            return root.Elements("body").Where(b => ((string)b.Attribute("feature") ?? "").Split(' ').Contains(Name)).Select(Model.Wrap<Body>).ToArray();
        }
    }

    public partial class ExtractFace : BodyFeature { public ExtractFace(XElement element) : base(element) { } }
    public partial class MoveObject : Feature { public MoveObject(XElement element) : base(element) { } }

    public partial class BaseFeatureCollection
    {
        readonly BasePart part;
        internal BaseFeatureCollection(BasePart part) { this.part = part; }
        public MoveObjectBuilder CreateMoveObjectBuilder(MoveObject moveObject) { return new MoveObjectBuilder(); }
        public WaveLinkBuilder CreateWaveLinkBuilder(Feature feature) { return new WaveLinkBuilder(part); }
    }

    /// <summary>Move Object: with the CSYS-to-CSYS option, Commit carries the objects from FromCsys onto ToCsys.</summary>
    public partial class MoveObjectBuilder : Builder
    {
        internal MoveObjectBuilder()
        {
            TransformMotion = new NXOpen.GeometricUtilities.ModlMotion();
            ObjectToMoveObject = new SelectNXObjectList();
        }

        public NXOpen.GeometricUtilities.ModlMotion TransformMotion { get; private set; }
        public SelectNXObjectList ObjectToMoveObject { get; private set; }

        protected override NXObject CommitObject()
        {
            NXOpen.GeometricUtilities.ModlMotion m = TransformMotion;
            if (m.Option != NXOpen.GeometricUtilities.ModlMotion.Options.CsysToCsys || m.FromCsys == null || m.ToCsys == null)
                throw new NXException(670030, "Move Object: only the CSYS to CSYS motion is known here");
            double[] matrix = Geom.CsysToCsys(m.FromCsys.OriginArray(), m.FromCsys.Rows(), m.ToCsys.OriginArray(), m.ToCsys.Rows());
            foreach (NXObject o in ObjectToMoveObject.Objects) Geom.Transform(o.Element, matrix);
            XElement f = Geom.Loose("feature");
            f.SetAttributeValue("type", "MOVE_OBJECT");
            return new MoveObject(f);
        }
    }

    /// <summary>WAVE link of a body: Commit copies the collector's body into the work part as an EXTRACT_FACE feature.</summary>
    public partial class WaveLinkBuilder : Builder
    {
        readonly BasePart part;
        internal WaveLinkBuilder(BasePart part) { this.part = part; ExtractFaceBuilder = new ExtractFaceBuilder(); }

        public enum Types { CompositeCurve, PointLink, DatumLink, FaceLink, RegionLink, BodyLink, MirrorBody, RoutingObjectLink, DatumAxisLink, SketchLink }
        public Types Type { get; set; }
        public bool Associative { get; set; }
        public ExtractFaceBuilder ExtractFaceBuilder { get; private set; }

        protected override NXObject CommitObject()
        {
            XElement root = part.Document.Root;
            int n = root.Elements("feature").Count(f => (string)f.Attribute("type") == "EXTRACT_FACE") + 1;
            XElement feature = new XElement("feature", new XAttribute("name", "LINKED_BODY(" + n + ")"), new XAttribute("type", "EXTRACT_FACE"));
            root.Add(feature);
            foreach (BodyDumbRule rule in ExtractFaceBuilder.ExtractBodyCollector.Rules.OfType<BodyDumbRule>())
                foreach (Body b in rule.Bodies)
                {
                    XElement copy = new XElement(b.Element);
                    copy.SetAttributeValue("feature", "LINKED_BODY(" + n + ")");
                    root.Add(copy);
                }
            return Model.Wrap(feature);
        }
    }

    public partial class ExtractFaceBuilder : Builder
    {
        internal ExtractFaceBuilder() { ExtractBodyCollector = new ScCollector(Geom.Loose("collector")); }

        public enum FaceOptionType { FaceChain = 2, AllFaces = 6 }
        public enum ParentPartType { OtherPart = 1 }
        public enum FeatureOptionType { OneFeatureForAllBodies }

        public FaceOptionType FaceOption { get; set; }
        public double AngleTolerance { get; set; }
        public ParentPartType ParentPart { get; set; }
        public bool Associative { get; set; }
        public bool MakePositionIndependent { get; set; }
        public bool FixAtCurrentTimestamp { get; set; }
        public bool HideOriginal { get; set; }
        public bool InheritDisplayProperties { get; set; }
        public bool CopyThreads { get; set; }
        public FeatureOptionType FeatureOption { get; set; }
        public ScCollector ExtractBodyCollector { get; private set; }
    }
}

namespace NXOpen.GeometricUtilities
{
    public partial class ModlDistanceAngle
    {
        public Expression Distance { get; } = new Expression();
        public Expression Angle { get; } = new Expression();
    }

    public partial class ModlAlongCurveAngle
    {
        public Expression AlongCurveAngle { get; } = new Expression();
    }

    public partial class ModlMotion
    {
        public enum Delta { ReferenceAcsWorkPart = 1 }

        public Delta DeltaEnum { get; set; }
        public Expression DistanceValue { get; } = new Expression();
        public Expression DistanceBetweenPointsDistance { get; } = new Expression();
        public Expression RadialDistance { get; } = new Expression();
        public Expression Angle { get; } = new Expression();
        public Expression DeltaXc { get; } = new Expression();
        public Expression DeltaYc { get; } = new Expression();
        public Expression DeltaZc { get; } = new Expression();
        public Direction DistanceVector { get; set; }
        public CoordinateSystem FromCsys { get; set; }
        public CoordinateSystem ToCsys { get; set; }
    }
}

namespace NXOpen.BlockStyler
{
    /// <summary>A face collector block: the host's select: action picks faces by name.</summary>
    public partial class FaceCollector : UIBlock
    {
        internal FaceCollector(BlockDialog d, XElement e) : base(d, e) { }
        public TaggedObject[] GetSelectedObjects() { return GetProperties().GetTaggedObjectVector("SelectedObjects"); }
    }
}

namespace NXOpen.UF
{
    public partial class UFModl
    {
        /// <summary>
        /// The box of an object's stored points along a csys's axes: minCorner in absolute
        /// coordinates, directions one csys axis a row, distances the box's extent along each.
        /// </summary>
        public void AskBoundingBoxExact(Tag obj, Tag csys, double[] minCorner, double[,] directions, double[] distances)
        {
            NXObject o = (NXObject)Model.Get(obj);
            CoordinateSystem c = csys == Tag.Null ? null : Model.Get(csys) as CoordinateSystem;
            double[][] rows = c == null ? Geom.Frame(new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }) : c.Rows();
            double[] origin = c == null ? new double[3] : c.OriginArray();
            double[][] local = Geom.Points(o.Element).Select(p => { double[] d = Geom.Sub(p, origin); return new[] { Geom.Dot(rows[0], d), Geom.Dot(rows[1], d), Geom.Dot(rows[2], d) }; }).ToArray();
            if (local.Length == 0) throw new NXException(615001, "Object has no geometry");
            double[] min = new double[3];
            for (int i = 0; i < 3; i++)
            {
                min[i] = local.Min(p => p[i]);
                distances[i] = local.Max(p => p[i]) - min[i];
                for (int j = 0; j < 3; j++) directions[i, j] = rows[i][j];
            }
            for (int i = 0; i < 3; i++) minCorner[i] = origin[i] + rows[0][i] * min[0] + rows[1][i] * min[1] + rows[2][i] * min[2];
        }
    }

    public partial class UFMtx4
    {
        /// <summary>
        /// The 4x4 motion that carries the "from" csys onto the "to" csys (see Geom.CsysToCsys): the
        /// form 工件摆正's callers need (its face alignment maps box points out of the face's csys with
        /// CsysToCsys(absolute, face)).
        /// </summary>
        public void CsysToCsys(double[] fromOrigin, double[] fromXAxis, double[] fromYAxis, double[] toOrigin, double[] toXAxis, double[] toYAxis, double[] mtx)
        {
            Geom.CsysToCsys(fromOrigin, Geom.Frame(fromXAxis, fromYAxis), toOrigin, Geom.Frame(toXAxis, toYAxis)).CopyTo(mtx, 0);
        }

        /// <summary>Applies a 4x4 matrix (with its translation) to a point.</summary>
        public void Vec3Multiply(double[] vec, double[] mtx, double[] result)
        {
            Geom.Apply(mtx, vec, false).CopyTo(result, 0);
        }
    }

    public partial class UFAssem
    {
        /// <summary>The part a component shows.</summary>
        public Tag AskPrototypeOfOcc(Tag partOcc)
        {
            NXOpen.Assemblies.Component c = Model.Get(partOcc) as NXOpen.Assemblies.Component;
            if (c == null) throw new NXException(630003, "Not a component");
            return c.Prototype().Tag;
        }
    }
}
