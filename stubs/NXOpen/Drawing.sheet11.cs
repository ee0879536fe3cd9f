// Stand-in for NX Open: what the FORNX11 program sheet calls beyond Drawings.cs and
// Geometry.sheet1953.cs: bodies, features, layers, lines, the display and update managers, sheet
// views, ordinate dimensions and the dimension/lettering styles. Part-file schema added here:
//   <body name="" box="x0 y0 z0 x1 y1 z1"/>              a solid body with its box (absolute)
//   <feature name="" type="DATUM_CSYS" csys="csysName"/>  a feature; a datum csys names its coordinate system
//   <drawing><line start="x y z" end="x y z"/> <dimension origin="x y z"/>   lines and dimensions drawn
//   worklayer="n" on the part root                       the work layer
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.Preferences
{
    public partial class PartPreferences
    {
        public ColorSettingVisualizationPreferences ColorSettingVisualization { get; } = new ColorSettingVisualizationPreferences();
    }

    public partial class ColorSettingVisualizationPreferences { public bool MonochromeDisplay { get; set; } }
}

namespace NXOpen
{
    public partial class BasePart
    {
        public NXOpen.Layer.LayerManager Layers { get { return new NXOpen.Layer.LayerManager(this); } }
        public NXOpen.Preferences.PartPreferences Preferences { get; } = new NXOpen.Preferences.PartPreferences();
        public NXOpen.Annotations.DimensionCollection Dimensions { get { return new NXOpen.Annotations.DimensionCollection(this); } }
        public BodyCollection Bodies { get { return new BodyCollection(this); } }
    }

    public partial class DisplayableObject
    {
        public void RemoveViewDependency() { }
    }

    public partial class Body : DisplayableObject { public Body(XElement e) : base(e) { } }

    public partial class BodyCollection : IEnumerable<Body>
    {
        readonly BasePart part;
        internal BodyCollection(BasePart part) { this.part = part; }
        public IEnumerator<Body> GetEnumerator() { return part.Document.Root.Elements("body").ToList().Select(Model.Wrap<Body>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class SelectTaggedObject
    {
        /// <summary>An associative pick (snap, object, view, point, and a second object and point): the first object and point are kept.</summary>
        public void SetValue(InferSnapType.SnapType snap, TaggedObject o, View view, Point3d point, TaggedObject o2, View view2, Point3d point2) { Picked = o; PickPoint = point; }
    }

    public partial class InferSnapType
    {
        public enum SnapType { None, Start, End, SpatialPoint = 5, Inferred, Intersection }
    }

    public partial class Session
    {
        public LogFile LogFile { get; } = new LogFile();
        public void CleanUpFacetedFacesAndEdges() { }
    }

    public partial class LogFile { public bool LogEnabled { get; set; } }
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
    public partial class Feature
    {
        public string FeatureType { get { return Get("type") ?? ""; } }
    }

    public partial class FeatureCollection : IEnumerable<Feature>
    {
        public Feature[] ToArray() { return Enumerable.ToArray(this); }
        public DatumCsysBuilder CreateDatumCsysBuilder(Feature feature) { return new DatumCsysBuilder(part, feature); }
        public IEnumerator<Feature> GetEnumerator() { return part.Document.Root.Elements("feature").ToList().Select(Model.Wrap<Feature>).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A datum csys feature's builder: Csys is the coordinate system the feature names.</summary>
    public partial class DatumCsysBuilder : Builder
    {
        internal DatumCsysBuilder(BasePart part, Feature feature)
        {
            string name = feature == null ? null : feature.Get("csys");
            XElement e = part.Document.Root.Descendants("csys").FirstOrDefault(x => (string)x.Attribute("name") == name);
            Csys = e == null ? null : Model.Wrap<CartesianCoordinateSystem>(e);
        }
        public CartesianCoordinateSystem Csys { get; set; }
    }
}

namespace NXOpen.Drawings
{
    public partial class DrawingSheet
    {
        /// <summary>The drafting views placed on this sheet.</summary>
        public DraftingView[] GetDraftingViews()
        {
            return Element.Elements("draftingview").Select(x => Model.WrapAs(x, e => (string)e.Attribute("kind") == "projected" ? (DraftingView)new ProjectedView(e) : new BaseView(e))).ToArray();
        }
    }

    public partial class DrawingSheetCollection : IEnumerable<DrawingSheet>
    {
        public IEnumerator<DrawingSheet> GetEnumerator()
        {
            return part.Document.Root.Descendants("sheet").ToList().Select(e => (DrawingSheet)Model.WrapAs(e, x => new DraftingDrawingSheet(x))).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace NXOpen.Annotations
{
    public enum TextOrientation { Aligned = 1, Over, OverDimensionLine, Perpendicular }
    public enum OrdinatePositiveDirection { Up, Quadrant1, Quadrant2, Right, Down, Normal, Positive }
    public enum OrdinateDoglegCreationOption { Yes = 1, Automatic }

    public partial class CustomSymbol
    {
        public string SymbolName { get { return Get("name") ?? ""; } }
    }

    public partial class OrdinateDimension : Annotation { public OrdinateDimension(XElement e) : base(e) { } }
    public partial class OrdinateMargin : NXObject { public OrdinateMargin(XElement e) : base(e) { } }

    public partial class DimensionCollection
    {
        readonly BasePart part;
        internal DimensionCollection(BasePart part) { this.part = part; }
        public OrdinateDimensionBuilder CreateOrdinateDimensionBuilder(OrdinateDimension dimension) { return new OrdinateDimensionBuilder(part); }
    }

    public partial class CustomSymbolCollection : IEnumerable<CustomSymbol>
    {
        public SmashCustomSymbolBuilder CreateSmashCustomSymbolBuilder() { return new SmashCustomSymbolBuilder(); }
        public IEnumerator<CustomSymbol> GetEnumerator() { return part.Document.Root.Descendants("symbol").ToList().Select(e => Model.WrapAs(e, x => new CustomSymbol(x))).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class SmashCustomSymbolBuilder { public SelectDisplayableObjectList SmashSymbol { get; } = new SelectDisplayableObjectList(); }

    public partial class BaseCustomSymbolBuilder { public Expression Angle { get; } = new Expression(); }

    public partial class OriginBuilder { public SelectDisplayableObject OriginPoint { get { return Origin; } } }

    public partial class LetteringStyleBuilder
    {
        public NXColor AppendedTextColor { get; set; }
        public NXColor DimensionTextColor { get; set; }
        public NXColor ToleranceTextColor { get; set; }
        public LineWidth DimensionTextLineWidth { get; set; }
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
        public LineArrowStyleBuilder LineArrowStyle { get; } = new LineArrowStyleBuilder();
        public DimensionStyleBuilder DimensionStyle { get; } = new DimensionStyleBuilder();
        public OrdinateStyleBuilder OrdinateStyle { get; } = new OrdinateStyleBuilder();
        public UnitsStyleBuilder UnitsStyle { get; } = new UnitsStyleBuilder();
    }

    public partial class OrdinateBaselineBuilder { public bool ActivateBaseline { get; set; } public bool ActivatePerpendicular { get; set; } }

    /// <summary>Commit adds a <dimension> at the origin picked to the current sheet.</summary>
    public partial class OrdinateDimensionBuilder : BaseOrdinateDimensionBuilder { internal OrdinateDimensionBuilder(BasePart part) : base(part) { } }

    public partial class BaseOrdinateDimensionBuilder : Builder
    {
        readonly BasePart part;
        internal BaseOrdinateDimensionBuilder(BasePart part) { this.part = part; }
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
            Point3d at = Origin.Origin.PickPoint;
            return new OrdinateDimension(part.AddToSheet(new XElement("dimension", new XAttribute("origin", Model.P(at)))));
        }
    }
}
