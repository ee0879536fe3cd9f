// Stand-in for NX Open: ordinate dimensions, dimension and line styles, custom symbol lookups and
// smashing, the drafting calls of the 1980 program sheet's setup-sheet drawing. Builders keep what
// callers set; an ordinate dimension's Commit adds <dimension origin= second= at=/> to the current sheet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.Annotations
{
    public enum TextOrientation { Horizontal, Aligned, Over, Perpendicular, ByAngle }
    public enum OrdinateDoglegCreationOption { No, Yes }
    public enum OrdinatePositiveDirection { Quadrant1, Quadrant2, Quadrant3, Quadrant4 }

    public partial class OrdinateDimension : Annotation { public OrdinateDimension(XElement e) : base(e) { } }
    public partial class OrdinateMargin : NXObject { public OrdinateMargin(XElement e) : base(e) { } }

    public partial class DimensionCollection
    {
        internal BasePart Part;
        public OrdinateDimensionBuilder CreateOrdinateDimensionBuilder(OrdinateDimension dimension) { return new OrdinateDimensionBuilder(Part); }
    }

    public partial class OrdinateBaselineBuilder { public bool ActivateBaseline { get; set; } public bool ActivatePerpendicular { get; set; } }

    public partial class DimensionAssociativity
    {
        public NXObject FirstObject { get; private set; }
        public Point3d PickPoint { get; private set; }
        public void SetValue(InferSnapType.SnapType snap, NXObject first, View firstView, Point3d firstPoint, NXObject second, View secondView, Point3d secondPoint)
        {
            FirstObject = first;
            PickPoint = firstPoint;
        }
    }

    public partial class OrdinateDimensionBuilder : Builder
    {
        readonly BasePart part;
        internal OrdinateDimensionBuilder(BasePart part) { this.part = part; }
        public OrdinateBaselineBuilder Baseline { get; } = new OrdinateBaselineBuilder();
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public StyleBuilder Style { get; } = new StyleBuilder();
        public DimensionAssociativity OrdinateOrigin { get; } = new DimensionAssociativity();
        public DimensionAssociativity SecondAssociativities { get; } = new DimensionAssociativity();
        public OrdinateMargin ActiveHorizontalMargin { get; set; }
        public OrdinateMargin ActiveVerticalMargin { get; set; }
        public Point3d VerticalInferredMarginLocation { get; set; }
        public Point3d HorizontalInferredMarginLocation { get; set; }

        protected override NXObject CommitObject()
        {
            Point3d a = OrdinateOrigin.PickPoint, b = SecondAssociativities.PickPoint, at = Origin.Origin.PickPoint;
            return new OrdinateDimension(part.AddToSheet(new XElement("dimension", new XAttribute("origin", Model.Text(new[] { a.X, a.Y, a.Z })),
                new XAttribute("second", Model.Text(new[] { b.X, b.Y, b.Z })), new XAttribute("at", Model.Text(new[] { at.X, at.Y, at.Z })))));
        }
    }

    public partial class StyleBuilder
    {
        public DimensionStyleBuilder DimensionStyle { get; } = new DimensionStyleBuilder();
        public LineArrowStyleBuilder LineArrowStyle { get; } = new LineArrowStyleBuilder();
        public UnitsStyleBuilder UnitsStyle { get; } = new UnitsStyleBuilder();
        public OrdinateStyleBuilder OrdinateStyle { get; } = new OrdinateStyleBuilder();
    }

    public partial class DimensionStyleBuilder
    {
        public NarrowDisplayOption NarrowDisplayType { get; set; }
        public int AngularDimensionValuePrecision { get; set; }
        public int DimensionValuePrecision { get; set; }
    }

    public partial class LineArrowStyleBuilder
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

    public partial class UnitsStyleBuilder { public bool DisplayTrailingZeros { get; set; } }

    public partial class OrdinateStyleBuilder
    {
        public OrdinateLineArrowDisplayOption DisplayDimensionLine { get; set; }
        public bool DisplayZeroAtBaseline { get; set; }
        public OrdinateOriginDisplayOption DisplayNameStyle { get; set; }
        public TextOrientation OrdinateTextOrientation { get; set; }
        public OrdinateDoglegCreationOption DoglegCreationOption { get; set; }
        public OrdinatePositiveDirection PositiveDirection { get; set; }
    }

    public partial class LetteringStyleBuilder
    {
        public int DimensionTextFont { get; set; }
        public int AppendedTextFont { get; set; }
        public int ToleranceTextFont { get; set; }
        public LineWidth DimensionTextLineWidth { get; set; }
        public double DimensionTextSize { get; set; }
        public double AppendedTextSize { get; set; }
        public double ToleranceTextSize { get; set; }
        public double TwoLineToleranceTextSize { get; set; }
        public NXColor AppendedTextColor { get; set; }
        public NXColor DimensionTextColor { get; set; }
        public NXColor ToleranceTextColor { get; set; }
        public double DimensionTextCharSpaceFactor { get; set; }
        public double DimensionTextAspectRatio { get; set; }
        public double DimLineSpaceFactor { get; set; }
    }

    public partial class CustomSymbol { public string SymbolName { get { return Get("name") ?? ""; } } }

    public partial class CustomSymbolCollection : IEnumerable<CustomSymbol>
    {
        public IEnumerator<CustomSymbol> GetEnumerator() { return part.Document.Root.Descendants("symbol").Select(e => Model.WrapAs(e, x => new CustomSymbol(x))).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class AnnotationManager { public SmashCustomSymbolCollection SmashCustomSymbol { get; } = new SmashCustomSymbolCollection(); }
    public partial class SmashCustomSymbolCollection { public SmashCustomSymbolBuilder CreateSmasher() { return new SmashCustomSymbolBuilder(); } }
    public partial class SmashCustomSymbolBuilder { public SmashSymbolList Symbols { get; } = new SmashSymbolList(); }
    public partial class SmashSymbolList
    {
        public readonly List<CustomSymbol> Items = new List<CustomSymbol>();
        public void CreateSmashAss(CustomSymbol symbol, View view, Point3d point) { Items.Add(symbol); }
    }
}

namespace NXOpen
{
    public partial class BasePart
    {
        NXOpen.Annotations.DimensionCollection dimensions;
        public NXOpen.Annotations.DimensionCollection Dimensions { get { return dimensions ?? (dimensions = new NXOpen.Annotations.DimensionCollection { Part = this }); } }
    }
}

namespace NXOpen.CAM
{
    /// <summary>A milling or drilling tool's builder: its diameter (attribute diameter) beside the numbers.</summary>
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
}

namespace NXOpen.Drawings
{
    public partial class ViewStyleGeneralBuilder { public bool UVGrid { get; set; } public bool AutomaticAnchorPoint { get; set; } }
    public partial class ViewStylePerspectiveBuilder { public Point3d TargetPoint { get; set; } }
    public partial class ViewStyleProjectedBuilder { public bool Angle { get; set; } }
    public partial class ViewStyleSectionBuilder { public bool Background { get; set; } }
    public partial class ViewStyleVirtualIntersectionsBuilder { public bool VirtualIntersections { get; set; } }
    public partial class ViewStyleBuilder
    {
        public ViewStyleSectionBuilder ViewStyleSection { get; } = new ViewStyleSectionBuilder();
        public ViewStyleVirtualIntersectionsBuilder ViewStyleVirtualIntersections { get; } = new ViewStyleVirtualIntersectionsBuilder();
    }
    public partial class ViewStyleHiddenLinesBuilder { public bool EdgesHiddenByEdges { get; set; } }
    public partial class ViewStyleBaseBuilder { public Point3d ReferencePoint { get; set; } }
    public partial class ViewStyleSmoothEdgesBuilder { public bool SmoothEdge { get; set; } public bool EndGaps { get; set; } }
    public partial class DraftingViewCollection { public void UpdateSheetsAndViews(NXObject[] objects) { } }
    public partial class DrawingSheet
    {
        /// <summary>The sheet's drafting views: its draftingview elements.</summary>
        public DraftingView[] GetDraftingViews() { return Element.Elements("draftingview").Select(e => Model.WrapAs(e, x => new DraftingView(x))).ToArray(); }
    }
}

namespace NXOpen.Annotations
{
    public partial class OriginBuilder
    {
        public bool Associative { get; private set; }
        public void SetAssociative(bool associative) { Associative = associative; }
    }
    public partial class BaseCustomSymbolBuilder { public Expression Angle { get; } = new Expression(); }
    public partial class DraftingCustomSymbolBuilder { public void SelectSymbol(string symbolName, string folder) { SelectPartSymbol(folder, symbolName); } }
}

namespace NXOpen.Drafting
{
    public partial class CutCopyPasteLeaderBuilder { public View View { get; set; } }
    public partial class CutCopyPasteBuilder
    {
        public NXOpen.Plane Plane { get; set; }
        public TypePaste TypeOfPaste { get; set; }
        public Point3d PastePoint { get; private set; }
        public void SetPastePoint(Point3d point) { PastePoint = point; }
        public void UpdateTransform() { }
        /// <summary>The paste motion; its translation moves the copies like the leader's.</summary>
        public CutCopyPasteMotion Motion { get { return new CutCopyPasteMotion(CutCopyPasteLeader); } }
    }
    public partial class CutCopyPasteMotion
    {
        readonly CutCopyPasteLeaderBuilder leader;
        internal CutCopyPasteMotion(CutCopyPasteLeaderBuilder leader) { this.leader = leader; }
        public bool IsRelative { get; set; }
        public void SetMatrixAndTranslation(Matrix3x3 matrix, Vector3d translation) { leader.SetMoveOnCommit(matrix, translation); }
    }
}

namespace NXOpen
{
    public partial class Point { public void RemoveViewDependency() { } }
}

namespace NXOpen.BlockStyler
{
    public partial class BlockDialog { public void PerformOK() { PressOk(); } }
    public partial class ListBox
    {
        /// <summary>Selects items by index: their texts become the selected items.</summary>
        public void SetSelectedItems(int[] indices)
        {
            string[] items = GetListItems();
            SetSelectedItemStrings(indices.Where(i => i >= 0 && i < items.Length).Select(i => items[i]).ToArray());
        }
    }
}
