// Stand-in for NX Open: bodies, features (datum csys), layers, curves, preferences, the session's
// journal/update/display managers, and the dialog and list members the 1980 program sheet calls.
// Part-file schema added: <body name= box="xmin ymin zmin xmax ymax zmax"/> a solid body;
// <feature name= type="DATUM_CSYS" csys="csys name"/> a model feature (under <features>);
// the part root's worklayer attribute is the work layer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class Body : DisplayableObject { public Body(XElement e) : base(e) { } }

    public partial class BodyCollection : IEnumerable<Body>
    {
        readonly BasePart part;
        internal BodyCollection(BasePart part) { this.part = part; }
        public IEnumerator<Body> GetEnumerator() { return part.Document.Root.Descendants("body").Select(e => (Body)Model.WrapAs(e, x => new Body(x))).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Line : DisplayableObject
    {
        internal Line(XElement e) : base(e) { }
        public Point3d StartPoint { get { double[] d = GetDoubles("start"); return new Point3d(d[0], d[1], d[2]); } }
        public Point3d EndPoint { get { double[] d = GetDoubles("end"); return new Point3d(d[0], d[1], d[2]); } }
    }

    /// <summary>Curves the code makes: kept as <line start= end=/> elements under the part's curves section.</summary>
    public partial class CurveCollection
    {
        readonly BasePart part;
        internal CurveCollection(BasePart part) { this.part = part; }
        public Line CreateLine(Point3d start, Point3d end)
        {
            XElement e = new XElement("line", new XAttribute("start", Model.Text(new[] { start.X, start.Y, start.Z })), new XAttribute("end", Model.Text(new[] { end.X, end.Y, end.Z })));
            part.Section("curves").Add(e);
            return new Line(e);
        }
    }

    public partial class LayerManager
    {
        readonly BasePart part;
        internal LayerManager(BasePart part) { this.part = part; }
        public int WorkLayer { get { return part.GetInt("worklayer", 1); } set { part.Set("worklayer", value); } }
    }

    public partial class PartPreferences { public PreferencesColorSettingVisualization ColorSettingVisualization { get; } = new PreferencesColorSettingVisualization(); }
    public partial class PreferencesColorSettingVisualization { public bool MonochromeDisplay { get; set; } }

    public partial class BasePart
    {
        public BodyCollection Bodies { get { return new BodyCollection(this); } }
        public NXOpen.Features.FeatureCollection Features { get { return new NXOpen.Features.FeatureCollection(this); } }
        public CurveCollection Curves { get { return new CurveCollection(this); } }
        public LayerManager Layers { get { return new LayerManager(this); } }
        public PartPreferences Preferences { get; } = new PartPreferences();
    }

    public partial class Session
    {
        public JournalManager JournalManager { get; } = new JournalManager();
        public UpdateManager UpdateManager { get; } = new UpdateManager();
        public DisplayManager DisplayManager { get; } = new DisplayManager();
        public void CleanUpFacetedFacesAndEdges() { }
    }

    public partial class JournalManager { public bool PauseJournal { get; set; } }

    /// <summary>Objects added to the delete list leave the part file on DoUpdate.</summary>
    public partial class UpdateManager
    {
        readonly List<TaggedObject> toDelete = new List<TaggedObject>();
        public int AddObjectsToDeleteList(TaggedObject[] objects) { toDelete.AddRange(objects); return 0; }
        public int DoUpdate(Session.UndoMarkId mark)
        {
            foreach (TaggedObject o in toDelete) if (o.Element != null) o.Element.Remove();
            toDelete.Clear();
            return 0;
        }
    }

    public partial class DisplayManager { public DisplayModification NewDisplayModification() { return new DisplayModification(); } }

    public partial class DisplayModification : IDisposable
    {
        public bool ApplyToAllFaces { get; set; }
        public bool ApplyToOwningParts { get; set; }
        public int NewColor { get; set; }
        public DisplayableObject.ObjectWidth NewWidth { get; set; }
        public DisplayableObject.ObjectFont NewFont { get; set; }
        public void Apply(DisplayableObject[] objects) { foreach (DisplayableObject o in objects) { if (NewColor != 0) o.Color = NewColor; o.Set("width", NewWidth.ToString()); } }
        public void Dispose() { }
    }

    public partial class DisplayableObject
    {
        public enum ObjectWidth { Normal, Thick, Thin, One = 5, Two, Three, Four, Five, Six, Seven, Eight, Nine }
        public enum ObjectFont { Solid = 1, Dashed, Phantom, Centerline, Dotted, LongDashed, DottedDashed }
    }

    public partial class ScCollector { public TaggedObject[] GetObjects() { return new TaggedObject[0]; } }

    public partial class InferSnapType { public enum SnapType { None, SpatialPoint, Start, End, Mid, Control, ArcCenter } }
}

namespace NXOpen.Features
{
    public partial class Feature : NXObject
    {
        public Feature(XElement e) : base(e) { }
        public string FeatureType { get { return Get("type") ?? ""; } }
    }

    public partial class FeatureCollection : IEnumerable<Feature>
    {
        readonly BasePart part;
        internal FeatureCollection(BasePart part) { this.part = part; }
        public Feature[] ToArray() { return this.ToList().ToArray(); }
        public IEnumerator<Feature> GetEnumerator() { return part.Section("features").Elements("feature").Select(e => (Feature)Model.WrapAs(e, x => new Feature(x))).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public DatumCsysBuilder CreateDatumCsysBuilder(Feature feature) { return new DatumCsysBuilder(part, feature); }
    }

    /// <summary>A datum csys feature's builder: Csys is the coordinate system the feature names (attribute csys).</summary>
    public partial class DatumCsysBuilder : Builder
    {
        internal DatumCsysBuilder(BasePart part, Feature feature)
        {
            string name = feature == null ? null : feature.Get("csys");
            Csys = part.CoordinateSystems.Cast<CoordinateSystem>().OfType<CartesianCoordinateSystem>().FirstOrDefault(c => c.Name == name);
        }
        public CartesianCoordinateSystem Csys { get; private set; }
    }
}
