// Stand-in for NX Open: views, drafting (sheets, notes, base and projected views), smart objects,
// coordinate systems and the operation builders the 1980 program sheet reads. Members: only those
// the callers use; drafting keeps what callers set and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class View : DisplayableObject { public View(XElement e) : base(e) { } }
    public partial class ModelingView : View { public ModelingView(XElement e) : base(e) { } }
    public partial class Point : DisplayableObject { public Point(XElement e) : base(e) { } }
    public partial class SmartObject : DisplayableObject
    {
        public SmartObject(XElement e) : base(e) { }
        public enum UpdateOption { DontUpdate, WithinModeling, AfterModeling, AfterParentBody }
    }
    public partial class Direction : SmartObject { public Direction(XElement e) : base(e) { } }
    public partial class CoordinateSystem : SmartObject { public CoordinateSystem(XElement e) : base(e) { } }
    public partial class CartesianCoordinateSystem : CoordinateSystem { public CartesianCoordinateSystem(XElement e) : base(e) { } }
    public partial class PlaneBuilder : Builder { public enum PlaneMethodType { Fixed, Distance, Point, Frenet } public PlaneMethodType PlaneMethod { get; set; } }
    public partial class FontCollection { public enum Type { Nx, Standard, Ttf } }
}

namespace NXOpen.Preferences
{
    public enum Width { Thin, Normal, Thick, One, Two, Three, Four, Five, Six, Seven, Eight, Nine, Original }
    public enum Font { Invisible, Solid, Dashed, Phantom, Centerline, Dotted, LongDashed, DottedDashed, Original }
}

namespace NXOpen.Annotations
{
    public partial class CustomSymbol : DisplayableObject { public CustomSymbol(XElement e) : base(e) { } }
    public partial class OriginBuilder { public enum AlignmentPosition { TopLeft, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BottomLeft, BottomCenter, BottomRight } }
}

namespace NXOpen.Drawings
{
    public partial class DraftingComponentSelectionBuilder { public enum Geometry { PrimaryGeometry, ObjectsToExclude, SolidBodies } }
    public partial class ViewPlacementBuilder { public enum Option { Infer, Horizontal, Vertical, PerpendicularToLine, Overlay } }
}

namespace NXOpen.CAM
{
    public partial class OperationBuilder : Builder { }
    public partial class HoleMachiningBuilder : OperationBuilder { }
    public partial class NcmHoleMachining { public enum CutcomTypes { None, Left, Right } }
    public partial class NcmPlanarBuilder { public enum CutcomTypes { None, Left, Right } }
}

