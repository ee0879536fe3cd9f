// Stand-in for NX Open: the drafting members the 1980 program sheet's setup-sheet drawing calls beyond
// Drawings.cs and Drawing.sheet11.cs (view styles, symbol smashing, cut/copy/paste motion). Builders
// keep what callers set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.Annotations
{
    public partial class OrdinateStyleBuilder { public bool DisplayZeroAtBaseline { get; set; } }

    public partial class AnnotationManager { public SmashCustomSymbolCollection SmashCustomSymbol { get; } = new SmashCustomSymbolCollection(); }
    public partial class SmashCustomSymbolCollection { public SmashCustomSymbolBuilder CreateSmasher() { return new SmashCustomSymbolBuilder(); } }
    public partial class SmashCustomSymbolBuilder { public SmashSymbolList Symbols { get; } = new SmashSymbolList(); }
    public partial class SmashSymbolList
    {
        public void CreateSmashAss(CustomSymbol symbol, View view, Point3d point) { }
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
}

namespace NXOpen.Annotations
{
    public partial class OriginBuilder
    {
        public void SetAssociative(bool associative) { }
    }
    public partial class DraftingCustomSymbolBuilder { public void SelectSymbol(string symbolName, string folder) { SelectPartSymbol(folder, symbolName); } }
}

namespace NXOpen.Drafting
{
    public partial class CutCopyPasteLeaderBuilder { public View View { get; set; } }
    public partial class CutCopyPasteBuilder
    {
        public NXOpen.Plane Plane { get; set; }
        public TypePaste TypeOfPaste { get; set; }
        public void SetPastePoint(Point3d point) { }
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


namespace NXOpen.BlockStyler
{
    public partial class BlockDialog { public void PerformOK() { PressOk(); } }
}
