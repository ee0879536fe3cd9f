// Stand-in for NX Open: what the FORNX12 program sheet calls of drawings beyond Drawings.cs: ordinate
// dimensions (Commit adds <dimension origin="x y z" from="x y z" to="x y z"/> to the current sheet),
// the drafting views of a sheet, view style settings kept as set, custom symbols by name (smashing one
// replaces it by its <smashed> element), part preferences, layers and the display of curves.
// Schema added: <dimension .../> and <smashed name= origin=/> on a sheet; <layers work="173"/> under the root.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class InferSnapType
    {
        public enum SnapType { None, Start, End, Mid, Intersection }
    }

    public partial class Point
    {
        public void RemoveViewDependency() { }
    }

    public partial class BasePart
    {
        NXOpen.Annotations.DimensionCollection dimensions;
        public NXOpen.Annotations.DimensionCollection Dimensions { get { return dimensions ?? (dimensions = new NXOpen.Annotations.DimensionCollection(this)); } }
        public PartPreferences Preferences { get; } = new PartPreferences();
        public NXOpen.Layer.LayerManager Layers { get { return new NXOpen.Layer.LayerManager(this); } }
    }

    public partial class PartPreferences { public ColorSettingVisualizationPreferences ColorSettingVisualization { get; } = new ColorSettingVisualizationPreferences(); }
    public partial class ColorSettingVisualizationPreferences { public bool MonochromeDisplay { get; set; } }
}

namespace NXOpen.Layer
{
    /// <summary>The work layer, kept on the part's <layers work=""/> element (1 when none).</summary>
    public partial class LayerManager
    {
        readonly BasePart part;
        internal LayerManager(BasePart part) { this.part = part; }
        public int WorkLayer
        {
            get { XElement l = part.Document.Root.Element("layers"); return l == null || l.Attribute("work") == null ? 1 : (int)l.Attribute("work"); }
            set { part.Section("layers").SetAttributeValue("work", value); }
        }
    }
}

namespace NXOpen.Drawings
{
    public partial class DrawingSheet
    {
        /// <summary>The views placed on this sheet, in the order they were made.</summary>
        public DraftingView[] GetDraftingViews()
        {
            return Element.Elements("draftingview").Select(e => Model.WrapAs<DraftingView>(e, x => (string)x.Attribute("kind") == "base" ? (DraftingView)new BaseView(x) : new ProjectedView(x))).ToArray();
        }
    }

    public partial class DrawingSheetCollection : IEnumerable<DrawingSheet>
    {
        public IEnumerator<DrawingSheet> GetEnumerator()
        {
            return part.Document.Root.Descendants("sheet").ToList().Select(s => (DrawingSheet)Model.WrapAs(s, x => new DraftingDrawingSheet(x))).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class SelectModelViewBuilder { public void SetSelectedView(ModelingView view) { SelectedView = view; } }

    public partial class ViewStyleGeneralBuilder { public bool Silhouettes { get; set; } public double Tolerance { get; set; } }
    public partial class ViewStyleVisibleLinesBuilder { public NXOpen.Preferences.Width Width { get; set; } }
    public partial class ViewStyleHiddenLinesBuilder { public bool EdgesHiddenByEdges { get; set; } }
    public partial class ViewStylePerspectiveBuilder { public Point3d EyePoint { get; set; } }
    public partial class ViewStyleProjectedBuilder { public bool Associative { get; set; } public bool Angle { get; set; } }
    public partial class ViewStyleSectionConstraintsBuilder { public bool Angle { get; set; } }
    public partial class ViewStyleVirtualIntersectionsBuilder : TaggedObject { public bool VirtualIntersections { get; set; } }
    public partial class ViewStyleTracelinesBuilder : TaggedObject { public bool VisibleTracelines { get; set; } }

    public partial class ViewStyleBuilder
    {
        public ViewStyleVirtualIntersectionsBuilder ViewStyleVirtualIntersections { get; } = new ViewStyleVirtualIntersectionsBuilder();
        public ViewStyleTracelinesBuilder ViewStyleTracelines { get; } = new ViewStyleTracelinesBuilder();
    }
}

namespace NXOpen.Annotations
{
    public enum TextOrientation { Horizontal, Aligned, OverDimensionLine }
    public enum OrdinateDoglegCreationOption { No, Yes, Automatic }
    public enum OrdinatePositiveDirection { Normal, Down }

    public partial class CustomSymbol
    {
        /// <summary>The symbol's name in the symbol library (its name attribute).</summary>
        public string SymbolName { get { return Get("name") ?? ""; } }
    }

    public partial class CustomSymbolCollection : IEnumerable<CustomSymbol>
    {
        /// <summary>The part's custom symbols on all sheets.</summary>
        public IEnumerator<CustomSymbol> GetEnumerator()
        {
            return part.Document.Root.Descendants("symbol").ToList().Select(s => Model.WrapAs(s, x => new CustomSymbol(x))).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public SmashCustomSymbolBuilder CreateSmashCustomSymbolBuilder() { return new SmashCustomSymbolBuilder(); }
    }

    /// <summary>Smashing turns each symbol into plain drafting geometry: its element becomes <smashed>.</summary>
    public partial class SmashCustomSymbolBuilder
    {
        public SelectDisplayableObjectList SmashSymbol { get; } = new SelectDisplayableObjectList();
        protected override NXObject CommitObject()
        {
            foreach (CustomSymbol s in SmashSymbol.Objects.OfType<CustomSymbol>().Concat(Symbol == null ? new CustomSymbol[0] : new[] { Symbol }))
                s.Element.Name = "smashed";
            return null;
        }
    }

    public partial class BaseCustomSymbolBuilder
    {
        public Expression Angle { get; } = new Expression();
    }

    public partial class DraftingCustomSymbolBuilder
    {
        public void SelectSymbol(string symbolName, string partName) { SelectPartSymbol(partName, symbolName); }
    }

    public partial class OrdinateDimension : Annotation { public OrdinateDimension(XElement e) : base(e) { } }
    public partial class OrdinateMargin : NXObject { public OrdinateMargin(XElement e) : base(e) { } }

    public partial class DimensionCollection
    {
        readonly BasePart part;
        internal DimensionCollection(BasePart part) { this.part = part; }
        public OrdinateDimensionBuilder CreateOrdinateDimensionBuilder(OrdinateDimension dimension) { return new OrdinateDimensionBuilder(part); }
    }

    public partial class OrdinateBaselineBuilder : TaggedObject
    {
        public bool ActivateBaseline { get; set; }
        public bool ActivatePerpendicular { get; set; }
    }

    /// <summary>A picked snap point with its object and view; the second object is the intersecting one.</summary>
    public partial class SelectSnapPoint : TaggedObject
    {
        public Point3d Point { get; private set; }
        public void SetValue(InferSnapType.SnapType snap, TaggedObject o, View view, Point3d point, TaggedObject o2, View view2, Point3d point2)
        {
            NXOpen.Point p = o as NXOpen.Point;
            Point = p != null ? p.Coordinates : point;
        }
    }

    public partial class LineArrowStyleBuilder : TaggedObject
    {
        public NXColor FirstArrowheadColor { get; set; }
        public NXColor FirstArrowLineColor { get; set; }
        public NXColor FirstExtensionLineColor { get; set; }
        public NXColor SecondArrowheadColor { get; set; }
        public NXColor SecondArrowLineColor { get; set; }
        public NXColor SecondExtensionLineColor { get; set; }
        public LineWidth FirstArrowLineWidth { get; set; }
        public LineWidth SecondArrowLineWidth { get; set; }
        public LineWidth FirstExtensionLineWidth { get; set; }
        public LineWidth SecondExtensionLineWidth { get; set; }
        public LineWidth FirstArrowheadWidth { get; set; }
        public LineWidth SecondArrowheadWidth { get; set; }
        public LeaderSide LeaderOrientation { get; set; }
    }

    public partial class LetteringStyleBuilder
    {
        public int DimensionTextFont { get; set; }
        public int AppendedTextFont { get; set; }
        public int ToleranceTextFont { get; set; }
        public LineWidth DimensionTextLineWidth { get; set; }
        public double DimensionTextSize { get; set; } = 3.5;
        public double AppendedTextSize { get; set; } = 3.5;
        public double ToleranceTextSize { get; set; } = 3.5;
        public double TwoLineToleranceTextSize { get; set; } = 3.5;
        public NXColor AppendedTextColor { get; set; }
        public NXColor DimensionTextColor { get; set; }
        public NXColor ToleranceTextColor { get; set; }
        public double DimensionTextCharSpaceFactor { get; set; } = 1;
        public double DimensionTextAspectRatio { get; set; } = 1;
        public double DimLineSpaceFactor { get; set; } = 1;
    }

    public partial class DimensionStyleBuilder : TaggedObject
    {
        public NarrowDisplayOption NarrowDisplayType { get; set; }
        public int AngularDimensionValuePrecision { get; set; }
        public int DimensionValuePrecision { get; set; }
    }

    public partial class OrdinateStyleBuilder : TaggedObject
    {
        public OrdinateLineArrowDisplayOption DisplayDimensionLine { get; set; }
        public bool DisplayZeroAtBaseline { get; set; }
        public OrdinateOriginDisplayOption DisplayNameStyle { get; set; }
        public TextOrientation OrdinateTextOrientation { get; set; }
        public OrdinateDoglegCreationOption DoglegCreationOption { get; set; }
        public OrdinatePositiveDirection PositiveDirection { get; set; }
    }

    public partial class UnitsStyleBuilder : TaggedObject { public bool DisplayTrailingZeros { get; set; } }

    public partial class StyleBuilder
    {
        public LineArrowStyleBuilder LineArrowStyle { get; } = new LineArrowStyleBuilder();
        public DimensionStyleBuilder DimensionStyle { get; } = new DimensionStyleBuilder();
        public OrdinateStyleBuilder OrdinateStyle { get; } = new OrdinateStyleBuilder();
        public UnitsStyleBuilder UnitsStyle { get; } = new UnitsStyleBuilder();
    }

    /// <summary>Commit adds the dimension (its text origin and the two points it measures between) to the current sheet.</summary>
    public partial class OrdinateDimensionBuilder : Builder
    {
        readonly BasePart part;
        internal OrdinateDimensionBuilder(BasePart part) { this.part = part; }
        public OrdinateBaselineBuilder Baseline { get; } = new OrdinateBaselineBuilder();
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public StyleBuilder Style { get; } = new StyleBuilder();
        public SelectSnapPoint OrdinateOrigin { get; } = new SelectSnapPoint();
        public SelectSnapPoint SecondAssociativities { get; } = new SelectSnapPoint();
        public OrdinateMargin ActiveHorizontalMargin { get; set; }
        public OrdinateMargin ActiveVerticalMargin { get; set; }
        public Point3d HorizontalInferredMarginLocation { get; set; }
        public Point3d VerticalInferredMarginLocation { get; set; }

        protected override NXObject CommitObject()
        {
            Point3d o = Origin.Origin.PickPoint, a = OrdinateOrigin.Point, b = SecondAssociativities.Point;
            XElement e = part.AddToSheet(new XElement("dimension", new XAttribute("origin", Model.Text(new[] { o.X, o.Y, o.Z })),
                new XAttribute("from", Model.Text(new[] { a.X, a.Y, a.Z })), new XAttribute("to", Model.Text(new[] { b.X, b.Y, b.Z }))));
            return committed = new OrdinateDimension(e);
        }
    }
}

// Bodies, features and a few session, CAM and block members the FORNX12 program sheet calls.
//   <body name= box="x0 y0 z0 x1 y1 z1"/>               a body (AskBoundingBoxExact reads its box)
//   <feature name= type="DATUM_CSYS" csys="csysName"/>  a feature; a datum csys names its csys
namespace NXOpen
{
    public partial class Body : DisplayableObject { public Body(XElement e) : base(e) { } }

    public partial class BodyCollection : IEnumerable<Body>
    {
        readonly BasePart part;
        internal BodyCollection(BasePart part) { this.part = part; }
        public IEnumerator<Body> GetEnumerator() { return part.Document.Root.Elements("body").ToList().Select(e => Model.WrapAs(e, x => new Body(x))).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class BasePart
    {
        public BodyCollection Bodies { get { return new BodyCollection(this); } }
        public NXOpen.Features.FeatureCollection Features { get { return ((Part)this).Features; } }
    }

    public partial class Session
    {
        public void CleanUpFacetedFacesAndEdges() { }
    }
}

namespace NXOpen.Features
{
    public partial class Feature
    {
        public string FeatureType { get { return Get("type") ?? ""; } }
    }

    public partial class FeatureCollection
    {
        public Feature[] ToArray() { return part.Document.Root.Elements("feature").ToList().Select(e => Model.WrapAs(e, x => new Feature(x))).ToArray(); }
        public DatumCsysBuilder CreateDatumCsysBuilder(Feature feature) { return new DatumCsysBuilder(part, feature); }
    }

    /// <summary>A datum csys feature's builder: Csys is the coordinate system the feature names.</summary>
    public partial class DatumCsysBuilder : Builder
    {
        internal DatumCsysBuilder(BasePart part, Feature feature)
        {
            string name = feature == null ? null : feature.Get("csys");
            XElement e = part.Document.Root.Descendants("csys").FirstOrDefault(x => (string)x.Attribute("name") == name);
            Csys = e == null ? null : Model.WrapAs(e, x => new CartesianCoordinateSystem(x));
        }
        public CartesianCoordinateSystem Csys { get; set; }
    }
}

namespace NXOpen.CAM
{
    public partial class GougeCheckBuilder
    {
        public bool CheckXayBridge { get; set; }
        public bool CheckGougeAssembly { get; set; }
    }

    public partial class ToolBuilder
    {
        InheritableDoubleBuilder diameter;
        public InheritableDoubleBuilder TlDiameterBuilder { get { return diameter ?? (diameter = new InheritableDoubleBuilder { Value = tool.GetDouble("diameter") }); } }
    }

    public partial class DrillCenterBellToolBuilder : ToolBuilder { internal DrillCenterBellToolBuilder(Tool t) : base(t) { } }

    public partial class NCGroupCollection
    {
        public DrillCenterBellToolBuilder CreateDrillCenterBellToolBuilder(CAMObject tool) { return new DrillCenterBellToolBuilder((Tool)tool); }
    }
}

namespace NXOpen.Drawings
{
    public partial class ViewStyleTracelinesBuilder { public bool HiddenTracelines { get; set; } }
}

namespace NXOpen.BlockStyler
{
    public partial class ListBox
    {
        /// <summary>Selects the list items at these positions.</summary>
        public void SetSelectedItems(int[] indexes)
        {
            string[] items = GetListItems();
            SetSelectedItemStrings(indexes.Where(i => i >= 0 && i < items.Length).Select(i => items[i]).ToArray());
        }
    }
}
