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

    public partial class Builder
    {
        public virtual NXObject Commit() { return null; }
        public void Destroy() { }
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

namespace NXOpen.Drawings
{
    public partial class DraftingComponentSelectionBuilder
    {
        public enum Geometry { PrimaryGeometry, All }
    }

    public partial class ViewPlacementBuilder
    {
        public enum Option { None, ViewCenter }
        public enum Method { PerpendicularToHingeLine }
    }
}

namespace NXOpen.Annotations
{
    public partial class OriginBuilder
    {
        public enum AlignmentPosition { TopLeft, MidCenter }
    }

    public partial class PlaneBuilder
    {
        public enum PlaneMethodType { XyPlane }
    }

    public partial class LeaderData
    {
        public enum ArrowheadType { FilledArrow }
    }

    public enum LeaderVerticalAttachment { Center }
    public enum LeaderSide { Inferred, Left, Right }
    public enum OrdinateOriginDisplayOption { BowtiePrimaryName, NameLabelValue }

    public partial class CustomSymbol : DisplayableObject { public CustomSymbol(XElement e) : base(e) { } }
}

namespace NXOpen.Drafting
{
    public partial class CutCopyPasteBuilder
    {
        public enum TypeOperation { Cut, Copy }
    }
}

namespace NXOpen.GeometricUtilities
{
    public partial class OrientXpressBuilder
    {
        public enum Axis { Passive }
        public enum Plane { Passive }
    }

    public partial class ModlMotion
    {
        public enum Options { PointToPoint }
    }
}
