// Stand-in for NX Open: the helix feature (its builder keeps the values the caller sets; Commit
// adds a <spline kind="helix"> curve holding them and the feature finds it as "SPLINE 1"),
// transforms and coordinate systems made from them, and attributes written on objects as
// <attribute title= category= type= value=/> children.
using System;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class Xform : NXObject { public Xform(XElement e) : base(e) { } }

    public partial class XformCollection
    {
        public Xform CreateXform(Point3d origin, Vector3d xDirection, Vector3d yDirection, SmartObject.UpdateOption update, double scale)
        {
            return Make(Geom.Of(origin), Geom.Frame(Geom.Of(xDirection), Geom.Of(yDirection)), scale);
        }
    }

    public partial class CoordinateSystemCollection
    {
        /// <summary>A coordinate system at the transform's origin and axes: a new &lt;csys&gt; of the part.</summary>
        public CartesianCoordinateSystem CreateCoordinateSystem(Xform xform, SmartObject.UpdateOption update)
        {
            XElement e = new XElement("csys", new XAttribute("origin", xform.Get("origin")), new XAttribute("matrix", xform.Get("matrix")));
            part.Document.Root.Add(e);
            return new CartesianCoordinateSystem(e);
        }
    }

    public partial class Expression { public double Value { get; set; } }

    public partial class AttributePropertiesBaseBuilder : Builder
    {
        public enum DataTypeOptions { Integer, String = 2 }
        internal NXObject[] objects;
        public string Title { get; set; }
        public string Category { get; set; }
        public DataTypeOptions DataType { get; set; }
        public int IntegerValue { get; set; }

        public bool CreateAttribute()
        {
            foreach (NXObject o in objects)
                o.Element.Add(new XElement("attribute", new XAttribute("title", Title ?? ""), new XAttribute("category", Category ?? ""),
                    new XAttribute("type", DataType.ToString()), new XAttribute("value", IntegerValue)));
            return true;
        }
    }

    public partial class AttributePropertiesBuilder : AttributePropertiesBaseBuilder
    {
        public enum OperationType { None }
        internal AttributePropertiesBuilder(NXObject[] objects) { this.objects = objects; }
    }

    public partial class AttributeManager
    {
        public AttributePropertiesBuilder CreateAttributePropertiesBuilder(BasePart part, NXObject[] objects, AttributePropertiesBuilder.OperationType operation)
        {
            return new AttributePropertiesBuilder(objects);
        }
    }

    public partial class Session
    {
        AttributeManager attributeManager;
        public AttributeManager AttributeManager { get { return attributeManager ?? (attributeManager = new AttributeManager()); } }
    }

    public partial class Section
    {
        public double DistanceTolerance { get; set; }
        public double ChainingTolerance { get; set; }
        public double AngleTolerance { get; set; }
    }
}

namespace NXOpen.GeometricUtilities
{
    public partial class AlongSpineBuilder { public Section Spine { get; } = new Section(); }

    public partial class LawBuilder
    {
        public Expression Value { get; } = new Expression();
        public Expression StartValue { get; } = new Expression();
        public Expression EndValue { get; } = new Expression();
        public AlongSpineBuilder AlongSpineData { get; } = new AlongSpineBuilder();
        public Section LawCurve { get; } = new Section();
    }
}

namespace NXOpen.Features
{
    public partial class Feature : NXObject { public Feature(XElement e) : base(e) { } }

    public partial class Helix : Feature
    {
        readonly Spline spline;
        internal Helix(XElement e, Spline spline) : base(e) { this.spline = spline; }
        public NXObject FindObject(string journalIdentifier)
        {
            if (journalIdentifier == "SPLINE 1" || journalIdentifier == "SPLINCURV 9") return spline;
            throw new NXException(3520003, "No object found with this name: " + journalIdentifier);
        }
    }

    public partial class FeatureCollection
    {
        readonly Part part;
        internal FeatureCollection(Part part) { this.part = part; }
        public HelixBuilder CreateHelixBuilder(Helix helix) { return new HelixBuilder(part); }
    }

    public partial class HelixBuilder : Builder
    {
        public enum OrientationOptions { Specified, AlignWithSpine }
        public enum SizeOptions { Radius, Diameter }
        public enum LengthMethods { NumberofTurns = 1, Turns = NumberofTurns, NumberOfTurns = NumberofTurns }
        public enum TurnDirections { RightHand, LeftHand }

        readonly Part part;
        internal HelixBuilder(Part part) { this.part = part; }

        public OrientationOptions OrientationOption { get; set; }
        public Expression StartAngle { get; } = new Expression();
        public SizeOptions SizeOption { get; set; }
        public NXOpen.GeometricUtilities.LawBuilder SizeLaw { get; } = new NXOpen.GeometricUtilities.LawBuilder();
        public NXOpen.GeometricUtilities.LawBuilder PitchLaw { get; } = new NXOpen.GeometricUtilities.LawBuilder();
        public LengthMethods LengthMethod { get; set; }
        public string NumberOfTurns { get; set; }
        public Expression Turns { get; } = new Expression();
        public Section Spine { get; } = new Section();
        public CoordinateSystem CoordinateSystem { get; set; }
        public TurnDirections TurnDirection { get; set; }

        public void Evaluate() { }

        /// <summary>Adds the helix's curve: a spline element holding the builder's values.</summary>
        protected override NXObject CommitObject()
        {
            XElement e = new XElement("spline", new XAttribute("kind", "helix"), new XAttribute("csys", CoordinateSystem == null ? "" : Model.P(CoordinateSystem.Origin)),
                new XAttribute("size", Model.S(SizeLaw.Value.Value)), new XAttribute("pitch", Model.S(PitchLaw.Value.Value)),
                new XAttribute("startangle", Model.S(StartAngle.Value)), new XAttribute("turns", NumberOfTurns ?? Model.S(Turns.Value)), new XAttribute("hand", TurnDirection.ToString()));
            part.Section("curves").Add(e);
            return new Helix(new XElement("helix"), new Spline(e));
        }
    }
}
