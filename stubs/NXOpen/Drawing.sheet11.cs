// Stand-in for NX Open: views, drawing views, annotations and drafting builders the FORNX11 program
// sheet calls (the setup-sheet drawing). Builders keep what callers set; Commit adds an element to
// the part's <drawing> section (view, note, symbol, dimension) and hands back its object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class View : DisplayableObject
    {
        public View(XElement e) : base(e) { }
    }

    public partial class ModelingView : View { public ModelingView(XElement e) : base(e) { } }

    public partial class FontCollection
    {
        public enum Type { Nx, Standard }
    }

}

namespace NXOpen.Preferences
{
    public enum Width { Normal, Thin, One, Two, Three }
    public enum Font { Invisible, Solid, Dashed }
    public enum GeneralExtractedEdgesOption { None, Associative }
}

namespace NXOpen.SmartObject
{
    public enum UpdateOption { WithinModeling, AfterModeling }
}

// The part's model objects the FORNX11 program sheet reads: bodies (<body name box="x0 y0 z0 x1 y1 z1"/>),
// coordinate systems (<csys name origin="x y z" xdir="x y z" ydir="x y z"/>, the WCS is <wcs origin xdir ydir/>),
// features (<feature name type="DATUM_CSYS" csys="csysName"/>), drawing sheets (<sheet name/>), modeling
// views (<modelview name/>); what the drawing jobs add goes under <drawing>.
namespace NXOpen
{
    public partial class BasePart
    {
        internal IEnumerable<XElement> Kind(string name) { return Document.Root.Elements(name); }

        /// <summary>An element the drawing builders add to the part's <drawing> section.</summary>
        internal XElement AddDrawn(string kind, params object[] content)
        {
            XElement e = new XElement(kind, content);
            Section("drawing").Add(e);
            return e;
        }

        public ColorManager Colors { get { return new ColorManager(); } }
        public FontCollection Fonts { get { return new FontCollection(this); } }
        public NXOpen.Annotations.AnnotationManager Annotations { get { return new NXOpen.Annotations.AnnotationManager(this); } }
        public NXOpen.Drawings.DrawingSheetCollection DrawingSheets { get { return new NXOpen.Drawings.DrawingSheetCollection(this); } }
        public ViewCollection Views { get { return new ViewCollection(this); } }
        public DraftingManager Drafting { get { return new DraftingManager(); } }
        public NXOpen.Drafting.DraftingApplicationManager DraftingManager { get { return new NXOpen.Drafting.DraftingApplicationManager(this); } }
        public DirectionCollection Directions { get { return new DirectionCollection(this); } }
        public NXOpen.Drawings.DraftingViewCollection DraftingViews { get { return new NXOpen.Drawings.DraftingViewCollection(this); } }
        public PointCollection Points { get { return new PointCollection(this); } }
        public PlaneCollection Planes { get { return new PlaneCollection(this); } }
        public CurveCollection Curves { get { return new CurveCollection(this); } }
        public ModelingViewCollection ModelingViews { get { return new ModelingViewCollection(this); } }
        public NXOpen.Layer.LayerManager Layers { get { return new NXOpen.Layer.LayerManager(this); } }
        public WCS WCS { get { return new WCS(this); } }
        public PartPreferences Preferences { get { return new PartPreferences(); } }
        public NXOpen.Annotations.DimensionCollection Dimensions { get { return new NXOpen.Annotations.DimensionCollection(this); } }
        public NXOpen.Features.FeatureCollection Features { get { return new NXOpen.Features.FeatureCollection(this); } }
        public BodyCollection Bodies { get { return new BodyCollection(this); } }
        public CoordinateSystemCollection CoordinateSystems { get { return new CoordinateSystemCollection(this); } }
    }

    public partial class ColorManager
    {
        public NXColor Find(int id) { return new NXColor(id); }
        public NXColor Find(string name) { return new NXColor(0) { Name = name }; }
    }

    public partial class NXColor
    {
        public NXColor(int id) { Id = id; }
        public int Id { get; private set; }
        public string Name { get; set; }
    }

    public partial class FontCollection
    {
        readonly BasePart part;
        internal FontCollection(BasePart part) { this.part = part; }
        /// <summary>The font's index in the part's font table, added when new.</summary>
        public int AddFont(string name, Type type)
        {
            XElement fonts = part.Section("fonts");
            XElement f = fonts.Elements("font").FirstOrDefault(x => (string)x.Attribute("name") == name);
            if (f == null) fonts.Add(f = new XElement("font", new XAttribute("name", name)));
            return fonts.Elements("font").ToList().IndexOf(f) + 1;
        }
    }

    public partial class ViewCollection
    {
        readonly BasePart part;
        internal ViewCollection(BasePart part) { this.part = part; }
        /// <summary>The work view: the current sheet's view on a drawing, else the part's work modeling view.</summary>
        public View WorkView
        {
            get
            {
                XElement e = part.Kind("workview").FirstOrDefault();
                if (e == null) { e = new XElement("workview", new XAttribute("name", "WORK")); part.Document.Root.Add(e); }
                return Model.Wrap<View>(e);
            }
        }
    }

    public partial class View
    {
        public void UpdateCustomSymbols() { }
    }

    public partial class DraftingManager
    {
        public void EnterDraftingApplication() { }
        public void SetTemplateInstantiationIsComplete(bool complete) { }
    }

    public partial class ModelingViewCollection
    {
        readonly BasePart part;
        internal ModelingViewCollection(BasePart part) { this.part = part; }
        public ModelingView FindObject(string name)
        {
            XElement e = part.Kind("modelview").FirstOrDefault(x => (string)x.Attribute("name") == name);
            if (e == null) throw new NXException(3515000, "No object found with this name: " + name);
            return Model.Wrap<ModelingView>(e);
        }
    }

    public partial class PartPreferences
    {
        public ColorSettingVisualizationPreferences ColorSettingVisualization { get; } = new ColorSettingVisualizationPreferences();
    }

    public partial class ColorSettingVisualizationPreferences { public bool MonochromeDisplay { get; set; } }

    public partial class Direction : NXObject
    {
        public Direction(XElement e) : base(e) { }
        public Vector3d Vector { get { double[] v = GetDoubles("vector"); return new Vector3d(v[0], v[1], v[2]); } }
    }

    public partial class DirectionCollection
    {
        readonly BasePart part;
        internal DirectionCollection(BasePart part) { this.part = part; }
        public Direction CreateDirection(Point3d origin, Vector3d vector, NXOpen.SmartObject.UpdateOption update)
        {
            return Model.Wrap<Direction>(part.AddDrawn("direction", new XAttribute("origin", Model.Text(new[] { origin.X, origin.Y, origin.Z })),
                new XAttribute("vector", Model.Text(new[] { vector.X, vector.Y, vector.Z }))));
        }
    }

    public partial class Point : DisplayableObject
    {
        public Point(XElement e) : base(e) { }
        public Point3d Coordinates { get { double[] v = GetDoubles("at"); return new Point3d(v[0], v[1], v[2]); } }
        public void RemoveViewDependency() { }
    }

    public partial class PointCollection
    {
        readonly BasePart part;
        internal PointCollection(BasePart part) { this.part = part; }
        public Point CreatePoint(Point3d at) { return Model.Wrap<Point>(part.AddDrawn("point", new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z })))); }
    }

    public partial class Plane : NXObject { public Plane(XElement e) : base(e) { } }

    public partial class PlaneCollection
    {
        readonly BasePart part;
        internal PlaneCollection(BasePart part) { this.part = part; }
        public Plane CreatePlane(Point3d origin, Vector3d normal, NXOpen.SmartObject.UpdateOption update)
        {
            return Model.Wrap<Plane>(part.AddDrawn("plane", new XAttribute("origin", Model.Text(new[] { origin.X, origin.Y, origin.Z })),
                new XAttribute("normal", Model.Text(new[] { normal.X, normal.Y, normal.Z }))));
        }
    }

    public partial class Line : DisplayableObject { public Line(XElement e) : base(e) { } }

    public partial class CurveCollection
    {
        readonly BasePart part;
        internal CurveCollection(BasePart part) { this.part = part; }
        public Line CreateLine(Point3d start, Point3d end)
        {
            return Model.Wrap<Line>(part.AddDrawn("line", new XAttribute("start", Model.Text(new[] { start.X, start.Y, start.Z })),
                new XAttribute("end", Model.Text(new[] { end.X, end.Y, end.Z }))));
        }
    }

    public partial class Body : DisplayableObject { public Body(XElement e) : base(e) { } }

    public partial class BodyCollection : IEnumerable<Body>
    {
        readonly BasePart part;
        internal BodyCollection(BasePart part) { this.part = part; }
        public IEnumerator<Body> GetEnumerator() { return part.Kind("body").Select(Model.Wrap<Body>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class NXMatrix
    {
        public Matrix3x3 Element { get; set; }
    }

    public partial class CoordinateSystem : DisplayableObject
    {
        public CoordinateSystem(XElement e) : base(e) { }

        public Point3d Origin { get { double[] v = GetDoubles("origin"); return v.Length < 3 ? new Point3d() : new Point3d(v[0], v[1], v[2]); } }

        /// <summary>The X and Y directions the part file gives (xdir, ydir), else the absolute ones.</summary>
        public void GetDirections(out Vector3d xDirection, out Vector3d yDirection)
        {
            double[] x = GetDoubles("xdir"), y = GetDoubles("ydir");
            xDirection = x.Length < 3 ? new Vector3d(1, 0, 0) : new Vector3d(x[0], x[1], x[2]);
            yDirection = y.Length < 3 ? new Vector3d(0, 1, 0) : new Vector3d(y[0], y[1], y[2]);
        }

        /// <summary>The rows are the X, Y and Z directions (Z = X x Y).</summary>
        public NXMatrix Orientation
        {
            get
            {
                Vector3d x, y;
                GetDirections(out x, out y);
                return new NXMatrix { Element = new Matrix3x3 { Xx = x.X, Xy = x.Y, Xz = x.Z, Yx = y.X, Yy = y.Y, Yz = y.Z,
                    Zx = x.Y * y.Z - x.Z * y.Y, Zy = x.Z * y.X - x.X * y.Z, Zz = x.X * y.Y - x.Y * y.X } };
            }
        }
    }

    public partial class CartesianCoordinateSystem : CoordinateSystem { public CartesianCoordinateSystem(XElement e) : base(e) { } }

    public partial class CoordinateSystemCollection : IEnumerable<CoordinateSystem>
    {
        readonly BasePart part;
        internal CoordinateSystemCollection(BasePart part) { this.part = part; }
        public CoordinateSystem[] ToArray() { return this.ToArray<CoordinateSystem>(); }
        public IEnumerator<CoordinateSystem> GetEnumerator() { return part.Kind("csys").Select(Model.Wrap<CoordinateSystem>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class WCS
    {
        readonly BasePart part;
        internal WCS(BasePart part) { this.part = part; }
        /// <summary>The part's <wcs> element, made at the absolute origin when missing.</summary>
        public CartesianCoordinateSystem CoordinateSystem
        {
            get
            {
                XElement e = part.Kind("wcs").FirstOrDefault();
                if (e == null) { e = new XElement("wcs", new XAttribute("origin", "0 0 0")); part.Document.Root.Add(e); }
                return Model.Wrap<CartesianCoordinateSystem>(e);
            }
        }
    }

    public static partial class Model
    {
        static readonly bool drawingKinds = RegisterDrawingKinds();

        static bool RegisterDrawingKinds()
        {
            Kinds["body"] = e => new Body(e);
            Kinds["csys"] = e => new CartesianCoordinateSystem(e);
            Kinds["wcs"] = e => new CartesianCoordinateSystem(e);
            Kinds["feature"] = e => new NXOpen.Features.Feature(e);
            Kinds["sheet"] = e => new NXOpen.Drawings.DrawingSheet(e);
            Kinds["modelview"] = e => new ModelingView(e);
            Kinds["workview"] = e => new View(e);
            Kinds["draftingview"] = e => new NXOpen.Drawings.BaseView(e);
            Kinds["projectedview"] = e => new NXOpen.Drawings.ProjectedView(e);
            Kinds["note"] = e => new NXOpen.Annotations.Note(e);
            Kinds["symbol"] = e => new NXOpen.Annotations.CustomSymbol(e);
            Kinds["dimension"] = e => new NXOpen.Annotations.OrdinateDimension(e);
            Kinds["direction"] = e => new Direction(e);
            Kinds["point"] = e => new Point(e);
            Kinds["plane"] = e => new Plane(e);
            Kinds["line"] = e => new Line(e);
            return true;
        }
    }

    public partial class SelectNXObject
    {
        public NXObject Value { get; set; }
        public void SetValue(NXObject selection, View view, Point3d point) { Value = selection; }
    }

    public partial class SelectTaggedObject
    {
        public TaggedObject Value { get; set; }
        public void SetValue(TaggedObject selection, View view, Point3d point) { Value = selection; }
        public void SetValue(NXOpen.InferSnapType.SnapType snap, TaggedObject selection, View view, Point3d point, TaggedObject selection2, View view2, Point3d point2) { Value = selection; }
    }

    public partial class SelectDisplayableObject
    {
        public DisplayableObject Value { get; set; }
        public void SetValue(DisplayableObject selection, View view, Point3d point) { Value = selection; }
    }

    public partial class SelectTaggedObjectList
    {
        readonly List<TaggedObject> items = new List<TaggedObject>();
        public bool Add(TaggedObject[] objects) { items.AddRange(objects); return true; }
        public TaggedObject[] GetArray() { return items.ToArray(); }
    }

    public partial class SelectDisplayableObjectList
    {
        readonly List<DisplayableObject> items = new List<DisplayableObject>();
        public bool Add(DisplayableObject o, View view, Point3d point) { items.Add(o); return true; }
        public bool Add(DisplayableObject[] objects) { items.AddRange(objects); return true; }
    }

    public partial class InferSnapType
    {
        public enum SnapType { None, Start, End, Mid }
    }

    public partial class Expression { public double Value { get; set; } }

    public partial class DisplayableObject
    {
        public enum ObjectWidth { Normal, Thick, Thin, One, Two, Three }
    }

    public partial class DisplayModification : IDisposable
    {
        public DisplayableObject.ObjectWidth NewWidth { get; set; }
        public int NewColor { get; set; }
        public bool ApplyToAllFaces { get; set; }
        public bool ApplyToOwningParts { get; set; }
        public void Apply(DisplayableObject[] objects)
        {
            foreach (DisplayableObject o in objects) { if (NewColor != 0) o.Color = NewColor; o.Set("width", NewWidth.ToString()); }
        }
        public void Dispose() { }
    }

    public partial class DisplayManager
    {
        public DisplayModification NewDisplayModification() { return new DisplayModification(); }
    }

    public partial class UpdateManager
    {
        public int AddObjectsToDeleteList(TaggedObject[] objects)
        {
            foreach (TaggedObject o in objects) if (o != null && o.Element != null) o.Element.Remove();
            return 0;
        }
        public int DoUpdate(Session.UndoMarkId mark) { return 0; }
    }

    public partial class Session
    {
        public struct UndoMarkId
        {
            public int Id;
            public static implicit operator UndoMarkId(int id) { return new UndoMarkId { Id = id }; }
            public static implicit operator int(UndoMarkId mark) { return mark.Id; }
        }
        public ObjectManager GetObjectManager() { return new ObjectManager(); }
        public UpdateManager UpdateManager { get; } = new UpdateManager();
        public DisplayManager DisplayManager { get; } = new DisplayManager();
        public LogFile LogFile { get; } = new LogFile();
        public void CleanUpFacetedFacesAndEdges() { }
    }

    public partial class LogFile { public bool LogEnabled { get; set; } }

    public partial class ObjectManager { public TaggedObject GetTaggedObject(Tag tag) { return Model.Get(tag); } }
}

namespace NXOpen.Layer
{
    public partial class LayerManager
    {
        readonly BasePart part;
        internal LayerManager(BasePart part) { this.part = part; }
        public int WorkLayer { get { return part.GetInt("worklayer", 1); } set { part.Set("worklayer", value); } }
    }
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
        public Feature[] ToArray() { return Enumerable.ToArray(this); }
        public DatumCsysBuilder CreateDatumCsysBuilder(Feature feature) { return new DatumCsysBuilder(part, feature); }
        public IEnumerator<Feature> GetEnumerator() { return part.Kind("feature").Select(Model.Wrap<Feature>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A datum csys feature's builder: Csys is the coordinate system the feature names.</summary>
    public partial class DatumCsysBuilder : Builder
    {
        internal DatumCsysBuilder(BasePart part, Feature feature)
        {
            string name = feature == null ? null : feature.Get("csys");
            XElement e = part.Kind("csys").FirstOrDefault(x => (string)x.Attribute("name") == name);
            Csys = e == null ? null : Model.Wrap<CartesianCoordinateSystem>(e);
        }
        public CartesianCoordinateSystem Csys { get; set; }
    }
}

namespace NXOpen.Drawings
{
    public partial class DrawingSheet : NXObject
    {
        public DrawingSheet(XElement e) : base(e) { }
        /// <summary>The drafting views placed on this sheet.</summary>
        public DraftingView[] GetDraftingViews()
        {
            return OwningPart.Section("drawing").Elements().Where(x => (x.Name == "draftingview" || x.Name == "projectedview") && (string)x.Attribute("sheet") == Name)
                .Select(x => (DraftingView)Model.Wrap(x)).ToArray();
        }
    }

    public partial class SheetTemplateCollection
    {
        readonly BasePart part;
        internal SheetTemplateCollection(BasePart part) { this.part = part; }
        /// <summary>A new sheet from the template file, made the current sheet; the file must exist as NX needs it.</summary>
        public DrawingSheet Create(string templateFile)
        {
            if (!System.IO.File.Exists(templateFile)) throw new NXException(1020001, "File not found: " + templateFile);
            XElement e = new XElement("sheet", new XAttribute("name", "SHT" + (part.Kind("sheet").Count() + 1)), new XAttribute("template", templateFile));
            part.Document.Root.Add(e);
            part.Set("currentsheet", (string)e.Attribute("name"));
            return Model.Wrap<DrawingSheet>(e);
        }
    }

    public partial class DrawingSheetCollection : IEnumerable<DrawingSheet>
    {
        readonly BasePart part;
        internal DrawingSheetCollection(BasePart part) { this.part = part; }
        public SheetTemplateCollection SheetTemplates { get { return new SheetTemplateCollection(part); } }
        public DrawingSheet CurrentDrawingSheet
        {
            get
            {
                string cur = part.Get("currentsheet");
                XElement e = part.Kind("sheet").FirstOrDefault(x => (string)x.Attribute("name") == cur) ?? part.Kind("sheet").FirstOrDefault();
                return e == null ? null : Model.Wrap<DrawingSheet>(e);
            }
        }
        public IEnumerator<DrawingSheet> GetEnumerator() { return part.Kind("sheet").Select(Model.Wrap<DrawingSheet>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class DraftingView : View { public DraftingView(XElement e) : base(e) { } }
    public partial class BaseView : DraftingView { public BaseView(XElement e) : base(e) { } }
    public partial class ProjectedView : DraftingView { public ProjectedView(XElement e) : base(e) { } }

    public partial class DraftingViewCollection
    {
        readonly BasePart part;
        internal DraftingViewCollection(BasePart part) { this.part = part; }
        public BaseViewBuilder CreateBaseViewBuilder(BaseView view) { return new BaseViewBuilder(part, "draftingview"); }
        public ProjectedViewBuilder CreateProjectedViewBuilder(ProjectedView view) { return new ProjectedViewBuilder(part, "projectedview"); }
    }

    /// <summary>A view builder: Commit places the view on the current sheet at the placement point.</summary>
    public partial class ViewBuilderBase : Builder
    {
        readonly BasePart part;
        readonly string kind;
        internal ViewBuilderBase(BasePart part, string kind) { this.part = part; this.kind = kind; }
        public ViewPlacementBuilder Placement { get; } = new ViewPlacementBuilder();
        public ViewScaleBuilder Scale { get; } = new ViewScaleBuilder();
        public ViewStyleBuilder Style { get; } = new ViewStyleBuilder();
        public DraftingComponentSelectionBuilder SecondaryComponents { get; } = new DraftingComponentSelectionBuilder();
        protected override NXObject CommitObject()
        {
            DrawingSheet sheet = part.DrawingSheets.CurrentDrawingSheet;
            Point3d at = Placement.Placement.Point;
            XElement e = part.AddDrawn(kind, new XAttribute("name", kind.ToUpperInvariant() + "@" + (part.Section("drawing").Elements(kind).Count() + 1)),
                new XAttribute("sheet", sheet == null ? "" : sheet.Name), new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z })),
                new XAttribute("scale", Model.S(Scale.Numerator / Scale.Denominator)));
            return Model.Wrap(e);
        }
    }

    public partial class BaseViewBuilder : ViewBuilderBase
    {
        internal BaseViewBuilder(BasePart part, string kind) : base(part, kind) { }
        public SelectModelViewBuilder SelectModelView { get; } = new SelectModelViewBuilder();
    }

    public partial class ProjectedViewBuilder : ViewBuilderBase
    {
        internal ProjectedViewBuilder(BasePart part, string kind) : base(part, kind) { }
        public ParentViewBuilder Parent { get; } = new ParentViewBuilder();
    }

    public partial class SelectModelViewBuilder { public ModelingView SelectedView { get; set; } }
    public partial class SelectDraftingView { public DraftingView Value { get; set; } }
    public partial class ParentViewBuilder { public SelectDraftingView View { get; } = new SelectDraftingView(); }

    public partial class SelectPlacementPoint
    {
        public Point3d Point { get; private set; }
        public void SetValue(NXObject selection, View view, Point3d point) { Point = point; }
    }

    public partial class ViewPlacementBuilder
    {
        public enum Option { None, ViewCenter }
        public enum Method { PerpendicularToHingeLine }
        public SelectPlacementPoint Placement { get; } = new SelectPlacementPoint();
        public bool Associative { get; set; }
        public SelectDraftingView AlignmentView { get; } = new SelectDraftingView();
        public Direction AlignmentVector { get; set; }
        public SelectNXObject AlignmentPoint { get; } = new SelectNXObject();
        public Option AlignmentOption { get; set; }
        public Method AlignmentMethod { get; set; }
    }

    public partial class ViewScaleBuilder { public double Numerator { get; set; } = 1; public double Denominator { get; set; } = 1; }

    public partial class DraftingComponentSelectionBuilder
    {
        public enum Geometry { PrimaryGeometry, All }
        public Geometry ObjectType { get; set; }
    }

    public partial class ViewStyleBuilder
    {
        public ViewStyleBaseBuilder ViewStyleBase { get; } = new ViewStyleBaseBuilder();
        public ViewStyleGeneralBuilder ViewStyleGeneral { get; } = new ViewStyleGeneralBuilder();
        public ViewStyleHiddenLinesBuilder ViewStyleHiddenLines { get; } = new ViewStyleHiddenLinesBuilder();
        public ViewStyleVisibleLinesBuilder ViewStyleVisibleLines { get; } = new ViewStyleVisibleLinesBuilder();
        public ViewStyleSmoothEdgesBuilder ViewStyleSmoothEdges { get; } = new ViewStyleSmoothEdgesBuilder();
        public ViewStyleOrientationBuilder ViewStyleOrientation { get; } = new ViewStyleOrientationBuilder();
        public ViewStyleProjectedBuilder ViewStyleProjected { get; } = new ViewStyleProjectedBuilder();
        public ViewStyleDetailBuilder ViewStyleDetail { get; } = new ViewStyleDetailBuilder();
        public ViewStylePerspectiveBuilder ViewStylePerspective { get; } = new ViewStylePerspectiveBuilder();
        public ViewStyleSectionConstraintsBuilder ViewStyleSectionConstraints { get; } = new ViewStyleSectionConstraintsBuilder();
    }

    public partial class ViewStyleBaseBuilder
    {
        public Part Part { get; set; }
        public string PartName { get; set; }
        public NXOpen.Assemblies.ArrangementsBuilder Arrangement { get; } = new NXOpen.Assemblies.ArrangementsBuilder();
    }

    public partial class ViewStyleGeneralBuilder
    {
        public bool Centerlines { get; set; }
        public NXOpen.Preferences.GeneralExtractedEdgesOption ExtractedEdges { get; set; }
        public double ToleranceValue { get; set; }
        public ViewScaleBuilder Scale { get; } = new ViewScaleBuilder();
    }

    public partial class ViewStyleHiddenLinesBuilder
    {
        public bool HiddenLine { get; set; }
        public NXOpen.Preferences.Font Font { get; set; }
        public NXOpen.Preferences.Width Width { get; set; }
        public bool SelfHidden { get; set; }
    }

    public partial class ViewStyleVisibleLinesBuilder { public NXOpen.Preferences.Width VisibleWidth { get; set; } }
    public partial class ViewStyleSmoothEdgesBuilder { public NXOpen.Preferences.Width Width { get; set; } }
    public partial class ViewStyleOrientationBuilder
    {
        public OvtBuilder Ovt { get; } = new OvtBuilder();
        public HingeLineBuilder HingeLine { get; } = new HingeLineBuilder();
    }
    public partial class OvtBuilder { public Direction NormalDirection { get; set; } public Direction XDirection { get; set; } }
    public partial class HingeLineBuilder { public bool ReverseDirection { get; set; } }
    public partial class ViewStyleProjectedBuilder { public bool Align { get; set; } public bool Scale { get; set; } }
    public partial class ViewStyleDetailBuilder { public bool Orient { get; set; } }
    public partial class ViewStylePerspectiveBuilder { public Point3d ViewOrigin { get; set; } }
    public partial class ViewStyleSectionConstraintsBuilder { public bool Align { get; set; } public bool Scale { get; set; } }
}

namespace NXOpen.Assemblies
{
    public partial class Arrangement : NXObject { public Arrangement(XElement e) : base(e) { } }
    public partial class ArrangementsBuilder
    {
        public Arrangement SelectedArrangement { get; set; }
        public bool InheritArrangementFromParent { get; set; }
    }
}

namespace NXOpen.Annotations
{
    public enum LineWidth { Normal, Thin, Thick, One, Two, Three }
    public enum TextOrientation { Horizontal, Aligned, Over, OverDimensionLine }
    public enum NarrowDisplayOption { None }
    public enum OrdinatePositiveDirection { Up, Quadrant1, Quadrant2 }
    public enum OrdinateLineArrowDisplayOption { None }
    public enum OrdinateDoglegCreationOption { No, Yes }
    public enum OrdinateOriginDisplayOption { BowtiePrimaryName, NameLabelValue }
    public enum LeaderSide { Inferred, Left, Right }
    public enum LeaderVerticalAttachment { Center }

    public partial class Annotation : DisplayableObject
    {
        public Annotation(XElement e) : base(e) { }
        public Point3d AnnotationOrigin { get { double[] v = GetDoubles("at"); return v.Length < 3 ? new Point3d() : new Point3d(v[0], v[1], v[2]); } }
    }

    public partial class Note : Annotation { public Note(XElement e) : base(e) { } }
    public partial class SimpleDraftingAid : Annotation { public SimpleDraftingAid(XElement e) : base(e) { } }

    public partial class CustomSymbol : Annotation
    {
        public CustomSymbol(XElement e) : base(e) { }
        public string SymbolName { get { return Get("symbol") ?? ""; } }
    }

    public partial class OrdinateDimension : Annotation { public OrdinateDimension(XElement e) : base(e) { } }
    public partial class OrdinateMargin : NXObject { public OrdinateMargin(XElement e) : base(e) { } }

    public partial class AnnotationManager
    {
        readonly BasePart part;
        internal AnnotationManager(BasePart part) { this.part = part; }
        public DraftingNoteBuilder CreateDraftingNoteBuilder(SimpleDraftingAid aid) { return new DraftingNoteBuilder(part); }
        public LeaderData CreateLeaderData() { return new LeaderData(); }
        public CustomSymbolCollection CustomSymbols { get { return new CustomSymbolCollection(part); } }
    }

    public partial class DimensionCollection
    {
        readonly BasePart part;
        internal DimensionCollection(BasePart part) { this.part = part; }
        public OrdinateDimensionBuilder CreateOrdinateDimensionBuilder(OrdinateDimension dimension) { return new OrdinateDimensionBuilder(part); }
    }

    public partial class CustomSymbolCollection : IEnumerable<CustomSymbol>
    {
        readonly BasePart part;
        internal CustomSymbolCollection(BasePart part) { this.part = part; }
        public DraftingCustomSymbolBuilder CreateDraftingCustomSymbolBuilder(CustomSymbol symbol) { return new DraftingCustomSymbolBuilder(part, symbol); }
        public SmashCustomSymbolBuilder CreateSmashCustomSymbolBuilder() { return new SmashCustomSymbolBuilder(); }
        public IEnumerator<CustomSymbol> GetEnumerator() { return part.Section("drawing").Elements("symbol").Select(Model.Wrap<CustomSymbol>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class OriginBuilder
    {
        public enum AlignmentPosition { TopLeft, MidCenter }
        public PlaneBuilder Plane { get; } = new PlaneBuilder();
        public SelectPoint Origin { get; } = new SelectPoint();
        public AlignmentPosition Anchor { get; set; }
        public SelectPoint OriginPoint { get { return Origin; } }
        public void SetInferRelativeToGeometry(bool infer) { }
    }

    public partial class SelectPoint
    {
        public Point3d Point { get; private set; }
        public void SetValue(Point3d point) { Point = point; }
        public void SetValue(NXObject selection, View view, Point3d point) { Point = point; }
    }

    public partial class PlaneBuilder
    {
        public enum PlaneMethodType { XyPlane }
        public PlaneMethodType PlaneMethod { get; set; }
    }

    public partial class LeaderData
    {
        public enum ArrowheadType { FilledArrow }
        public ArrowheadType Arrowhead { get; set; }
        public LeaderSide StubSide { get; set; }
        public double StubSize { get; set; }
        public LeaderVerticalAttachment VerticalAttachment { get; set; }
    }

    public partial class LeaderDataList
    {
        readonly List<LeaderData> items = new List<LeaderData>();
        public void Append(LeaderData d) { items.Add(d); }
    }

    public partial class LeaderBuilder { public LeaderDataList Leaders { get; } = new LeaderDataList(); }

    public partial class LetteringStyleBuilder
    {
        public NXColor GeneralTextColor { get; set; }
        public NXColor AppendedTextColor { get; set; }
        public NXColor DimensionTextColor { get; set; }
        public NXColor ToleranceTextColor { get; set; }
        public LineWidth DimensionTextLineWidth { get; set; }
        public int GeneralTextFont { get; set; }
        public double GeneralTextSize { get; set; }
        public double GeneralTextAspectRatio { get; set; }
        public double GeneralTextCharSpaceFactor { get; set; }
        public double Angle { get; set; }
        public int DimensionTextFont { get; set; }
        public int AppendedTextFont { get; set; }
        public int ToleranceTextFont { get; set; }
        public double DimensionTextSize { get; set; }
        public double AppendedTextSize { get; set; }
        public double ToleranceTextSize { get; set; }
        public double TwoLineToleranceTextSize { get; set; }
        public double DimensionTextCharSpaceFactor { get; set; }
        public double DimensionTextAspectRatio { get; set; }
        public double DimLineSpaceFactor { get; set; }
    }

    public partial class LineArrowStyleBuilder
    {
        public NXColor FirstArrowLineColor { get; set; }
        public NXColor SecondArrowLineColor { get; set; }
        public NXColor FirstArrowheadColor { get; set; }
        public NXColor SecondArrowheadColor { get; set; }
        public NXColor FirstExtensionLineColor { get; set; }
        public NXColor SecondExtensionLineColor { get; set; }
        public LineWidth FirstArrowLineWidth { get; set; }
        public LineWidth SecondArrowLineWidth { get; set; }
        public LineWidth FirstArrowheadWidth { get; set; }
        public LineWidth SecondArrowheadWidth { get; set; }
        public LineWidth FirstExtensionLineWidth { get; set; }
        public LineWidth SecondExtensionLineWidth { get; set; }
        public LeaderSide LeaderOrientation { get; set; }
    }

    public partial class DimensionStyleBuilder
    {
        public NarrowDisplayOption NarrowDisplayType { get; set; }
        public int DimensionValuePrecision { get; set; }
        public int AngularDimensionValuePrecision { get; set; }
    }

    public partial class UnitsStyleBuilder { public bool DisplayTrailingZeros { get; set; } }

    public partial class OrdinateBaselineBuilder { public bool ActivateBaseline { get; set; } public bool ActivatePerpendicular { get; set; } }

    public partial class OrdinateStyleBuilder
    {
        public OrdinateLineArrowDisplayOption DisplayDimensionLine { get; set; }
        public OrdinateDoglegCreationOption DoglegCreationOption { get; set; }
        public TextOrientation OrdinateTextOrientation { get; set; }
        public OrdinatePositiveDirection PositiveDirection { get; set; }
        public OrdinateOriginDisplayOption DisplayNameStyle { get; set; }
    }

    public partial class StyleBuilder
    {
        public LetteringStyleBuilder LetteringStyle { get; } = new LetteringStyleBuilder();
        public LineArrowStyleBuilder LineArrowStyle { get; } = new LineArrowStyleBuilder();
        public DimensionStyleBuilder DimensionStyle { get; } = new DimensionStyleBuilder();
        public OrdinateStyleBuilder OrdinateStyle { get; } = new OrdinateStyleBuilder();
        public UnitsStyleBuilder UnitsStyle { get; } = new UnitsStyleBuilder();
    }

    public partial class TextWithSymbolsBuilder
    {
        public string[] Text { get; private set; } = new string[0];
        public void SetText(string[] lines) { Text = lines; }
    }

    public partial class TextWithEditControlsBuilder { public TextWithSymbolsBuilder TextBlock { get; } = new TextWithSymbolsBuilder(); }

    /// <summary>Commit adds a <note> with the text lines at the origin point to the part's drawing.</summary>
    public partial class DraftingNoteBuilder : Builder
    {
        readonly BasePart part;
        internal DraftingNoteBuilder(BasePart part) { this.part = part; }
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public StyleBuilder Style { get; } = new StyleBuilder();
        public TextWithEditControlsBuilder Text { get; } = new TextWithEditControlsBuilder();
        public LeaderBuilder Leader { get; } = new LeaderBuilder();
        protected override NXObject CommitObject()
        {
            Point3d at = Origin.Origin.Point;
            return Model.Wrap(part.AddDrawn("note", new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z })),
                new XAttribute("text", string.Join("\n", Text.TextBlock.Text))));
        }
    }

    public partial class OrdinateDimensionBuilder : Builder
    {
        readonly BasePart part;
        internal OrdinateDimensionBuilder(BasePart part) { this.part = part; }
        public StyleBuilder Style { get; } = new StyleBuilder();
        public SelectTaggedObject OrdinateOrigin { get; } = new SelectTaggedObject();
        public SelectTaggedObject SecondAssociativities { get; } = new SelectTaggedObject();
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public OrdinateBaselineBuilder Baseline { get; } = new OrdinateBaselineBuilder();
        public OrdinateMargin ActiveHorizontalMargin { get; set; }
        public OrdinateMargin ActiveVerticalMargin { get; set; }
        public Point3d HorizontalInferredMarginLocation { get; set; }
        public Point3d VerticalInferredMarginLocation { get; set; }
        protected override NXObject CommitObject()
        {
            Point3d at = Origin.Origin.Point;
            return Model.Wrap(part.AddDrawn("dimension", new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z }))));
        }
    }

    public partial class BaseCustomSymbolBuilder : Builder
    {
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public LeaderBuilder Leader { get; } = new LeaderBuilder();
        public Expression Scale { get; } = new Expression { Value = 1 };
        public Expression Angle { get; } = new Expression();
    }

    public partial class DraftingCustomSymbolBuilder : BaseCustomSymbolBuilder
    {
        readonly BasePart part;
        readonly CustomSymbol symbol;
        string symbolName;
        internal DraftingCustomSymbolBuilder(BasePart part, CustomSymbol symbol) { this.part = part; this.symbol = symbol; }
        public void SelectPartSymbol(string symbol, string name) { symbolName = symbol; }
        protected override NXObject CommitObject()
        {
            Point3d at = Origin.Origin.Point;
            if (symbol != null) { symbol.SetDoubles("at", new[] { at.X, at.Y, at.Z }); return symbol; }
            return Model.Wrap(part.AddDrawn("symbol", new XAttribute("symbol", symbolName ?? ""), new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z }))));
        }
    }

    public partial class SmashCustomSymbolBuilder : Builder
    {
        public SelectDisplayableObjectList SmashSymbol { get; } = new SelectDisplayableObjectList();
        public SelectTaggedObject Symbol { get; } = new SelectTaggedObject();
    }
}

namespace NXOpen.Drafting
{
    public partial class DraftingApplicationManager
    {
        readonly BasePart part;
        internal DraftingApplicationManager(BasePart part) { this.part = part; }
        public CutCopyPasteBuilder CreateCutCopyPasteBuilder() { return new CutCopyPasteBuilder(); }
    }

    public partial class CutCopyPasteLeaderBuilder
    {
        public View DestinationView { get; set; }
        public bool IsLeaderSelection { get; set; }
        internal Vector3d Move;
        public void SetMoveOnCommit(Matrix3x3 rotation, Vector3d translation) { Move = translation; }
    }

    /// <summary>Moves the objects to copy by the vector from the default point when committed.</summary>
    public partial class CutCopyPasteBuilder : Builder
    {
        public enum TypeOperation { Cut, Copy }
        public enum TypePaste { Move, Copy }
        public SelectTaggedObjectList ObjectsToCopy { get; } = new SelectTaggedObjectList();
        public NXOpen.GeometricUtilities.ModlMotion Transform { get; } = new NXOpen.GeometricUtilities.ModlMotion();
        public CutCopyPasteLeaderBuilder CutCopyPasteLeader { get; } = new CutCopyPasteLeaderBuilder();
        public View DestinationView { get; set; }
        public TypeOperation Originals { get; set; }
        public TypePaste PasteType { get; set; }
        public Plane PlaneToRestrictMotion { get; set; }
        public Point3d DefaultToPoint { get; set; }
        public void SetDefaultToPoint(Point3d point) { DefaultToPoint = point; }
        public void InitPaste() { }
        /// <summary>Moves each object to copy (its at point) by the leader's move.</summary>
        protected override NXObject CommitObject()
        {
            Vector3d d = CutCopyPasteLeader.Move;
            foreach (TaggedObject o in ObjectsToCopy.GetArray())
            {
                double[] at = o.GetDoubles("at");
                if (at.Length == 3) o.SetDoubles("at", new[] { at[0] + d.X, at[1] + d.Y, at[2] + d.Z });
            }
            return null;
        }
    }
}

namespace NXOpen.GeometricUtilities
{
    public partial class OrientXpressBuilder
    {
        public enum Axis { Passive }
        public enum Plane { Passive }
        public Axis AxisOption { get; set; }
        public Plane PlaneOption { get; set; }
    }

    public partial class OnPathDimensionBuilder
    {
        public Expression Expression { get; } = new Expression();
        public bool IsPercentUsed { get; set; }
    }

    public partial class ModlAlongCurveAngle { public OnPathDimensionBuilder AlongCurve { get; } = new OnPathDimensionBuilder(); }
    public partial class ModlDistanceAngle { public OrientXpressBuilder OrientXpress { get; } = new OrientXpressBuilder(); }

    public partial class ModlMotion
    {
        public enum Options { PointToPoint }
        public Options Option { get; set; }
        public NXOpen.SmartObject.UpdateOption UpdateOption { get; set; }
        public void SetUpdateOption(NXOpen.SmartObject.UpdateOption option) { UpdateOption = option; }
        public OrientXpressBuilder OrientXpress { get; } = new OrientXpressBuilder();
        public ModlDistanceAngle DistanceAngle { get; } = new ModlDistanceAngle();
        public ModlAlongCurveAngle AlongCurveAngle { get; } = new ModlAlongCurveAngle();
        public void SetMotionToTwoDimensions(Plane plane) { }
    }
}
