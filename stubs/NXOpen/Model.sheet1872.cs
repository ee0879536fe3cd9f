// Stand-in for NX Open: what the FORNX1872 program sheet calls beyond the core and the other
// parts' files: the selection manager (the host's --nodes names), the WCS set from an MCS and
// saved as a coordinate system, units and expressions, curves as an array, view borders.
// Part-file schema added here: the saved WCS is a new <csys name="WCS_n" origin= matrix=/>.
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    /// <summary>The objects selected in NX when the tool starts: the host's --nodes names.</summary>
    public partial class Selection
    {
        public int GetNumSelectedObjects() { return Host.NavigatorSelection.Count; }
        public TaggedObject GetSelectedTaggedObject(int index) { return NXOpen.BlockStyler.HostSelection.NodeByName(Host.NavigatorSelection[index]); }
    }

    public partial class UI
    {
        public Selection SelectionManager { get; } = new Selection();
    }

    public partial class WCS
    {
        public void SetOriginAndMatrix(Point3d origin, Matrix3x3 matrix)
        {
            Set("origin", Model.P(origin));
            SetDoubles("matrix", new[] { matrix.Xx, matrix.Xy, matrix.Xz, matrix.Yx, matrix.Yy, matrix.Yz, matrix.Zx, matrix.Zy, matrix.Zz });
        }

        /// <summary>Saves the WCS as a new coordinate system of the part.</summary>
        public CartesianCoordinateSystem Save()
        {
            XElement root = Element.Document.Root;
            XElement csys = new XElement("csys", new XAttribute("name", "WCS_" + (root.Elements("csys").Count() + 1)));
            foreach (string a in new[] { "origin", "matrix" }) if (Element.Attribute(a) != null) csys.SetAttributeValue(a, Element.Attribute(a).Value);
            root.Add(csys);
            return Model.Wrap<CartesianCoordinateSystem>(csys);
        }
    }

    public partial class BasePart
    {
        public bool IsFullyLoaded { get { return true; } }
        public UnitCollection UnitCollection { get; } = new UnitCollection();
        public ExpressionCollection Expressions { get; } = new ExpressionCollection();
    }

    public partial class Unit : TaggedObject { }

    public partial class UnitCollection
    {
        public Unit FindObject(string name) { return new Unit(); }
    }

    public partial class ExpressionCollection
    {
        public Expression CreateSystemExpressionWithUnits(string formula, Unit unit) { Expression e = new Expression(); e.SetFormula(formula); return e; }
        public void Delete(Expression expression) { }
    }

    public partial class CurveCollection
    {
        public Curve[] ToArray() { return part.Section("curves").Elements().Select(e => (Curve)Model.WrapAs(e, x => new Curve(x))).ToArray(); }
    }

    public abstract partial class TaggedObjectCollection : IEnumerable
    {
        public abstract IEnumerator GetEnumerator();
    }
}

namespace NXOpen.Utilities
{
    public partial class NXObjectManager
    {
        public TaggedObject GetTaggedObject(Tag tag) { return Model.Get(tag); }
    }
}

namespace NXOpen.Drawings
{
    public abstract partial class SheetTemplateManager { public abstract DrawingSheet Create(string templateFile); }
    public partial class SheetTemplateCollection : SheetTemplateManager { }
}

namespace NXOpen
{
    public partial class SelectDisplayableObject
    {
        public void SetValue(InferSnapType.SnapType snap, DisplayableObject o, View view, Point3d point, DisplayableObject o2, View view2, Point3d point2) { SetValue(o, view, point); }
    }
}

namespace NXOpen.UF
{
    public partial class UFDraw
    {
        /// <summary>The view's borders as DefineViewManualRect set them (zeros when never set).</summary>
        public void AskViewBorders(Tag view, double[] borders)
        {
            TaggedObject v = Model.Get(view);
            double[] b = v != null ? v.GetDoubles("bounds") : new double[0];
            for (int i = 0; i < borders.Length; i++) borders[i] = i < b.Length ? b[i] : 0;
        }
    }
}
