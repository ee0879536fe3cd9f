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
        public CurveCollection Curves { get { return ((Part)this).Curves; } }
        public LayerManager Layers { get { return new LayerManager(this); } }
        public PartPreferences Preferences { get; } = new PartPreferences();
    }

    public partial class Session
    {
        public JournalManager JournalManager { get; } = new JournalManager();
        public void CleanUpFacetedFacesAndEdges() { }
    }

    public partial class JournalManager { public bool PauseJournal { get; set; } }

    public partial class ScCollector { public TaggedObject[] GetObjects() { return new TaggedObject[0]; } }

    public partial class InferSnapType { public enum SnapType { None, SpatialPoint, Start, End, Mid, Control, ArcCenter } }
}

namespace NXOpen.Features
{
    public partial class Feature
    {
        public string FeatureType { get { return Get("type") ?? ""; } }
    }

    public partial class FeatureCollection : IEnumerable<Feature>
    {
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
