// Stand-in for NX Open: curves kept in the part file under <curves>, one element per curve
// (<line start= end=/>, <arc center= xdir= ydir= radius= start= end=/>, <spline/>), with name,
// color, font, width and blanked attributes; deleting a curve removes its element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class DisplayableObject
    {
        public enum ObjectFont { Solid = 1, Dashed = 2 }
        public enum ObjectWidth { One = 5, Six = 10 }
    }

    public partial class Curve : DisplayableObject { public Curve(XElement e) : base(e) { } }
    public partial class Line : Curve { public Line(XElement e) : base(e) { } }
    public partial class Arc : Curve { public Arc(XElement e) : base(e) { } }
    public partial class Spline : Curve { public Spline(XElement e) : base(e) { } }

    public static partial class Model
    {
        internal static string P(Point3d p) { return Text(new[] { p.X, p.Y, p.Z }); }
        internal static string V(Vector3d v) { return Text(new[] { v.X, v.Y, v.Z }); }
    }

    public partial class BasePart
    {
        CurveCollection curves;
        public CurveCollection Curves { get { return curves ?? (curves = new CurveCollection((Part)this)); } }
    }

    public partial class CurveCollection
    {
        readonly Part part;
        internal CurveCollection(Part part) { this.part = part; }

        static T Add<T>(Part part, T curve) where T : Curve { part.Section("curves").Add(curve.Element); return curve; }

        public Line CreateLine(Point3d start, Point3d end)
        {
            return Add(part, new Line(new XElement("line", new XAttribute("start", Model.P(start)), new XAttribute("end", Model.P(end)))));
        }

        public Arc CreateArc(Point3d center, Vector3d xDirection, Vector3d yDirection, double radius, double startAngle, double endAngle)
        {
            return Add(part, new Arc(new XElement("arc", new XAttribute("center", Model.P(center)), new XAttribute("xdir", Model.V(xDirection)),
                new XAttribute("ydir", Model.V(yDirection)), new XAttribute("radius", Model.S(radius)),
                new XAttribute("start", Model.S(startAngle)), new XAttribute("end", Model.S(endAngle)))));
        }
    }
}
