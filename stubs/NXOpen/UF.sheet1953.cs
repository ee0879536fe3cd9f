// Stand-in for NX Open's UF layer: members the FORNX1953 program sheet calls (until the sibling
// parts' fuller copies land).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFModl
    {
        /// <summary>The body's box in csys (the body's box="xmin ymin zmin xmax ymax zmax" attribute, ABS, seen along csys's axes).</summary>
        public void AskBoundingBoxExact(Tag body, Tag csys, double[] minCorner, double[,] directions, double[] distances)
        {
            TaggedObject o = Model.Get(body);
            double[] b = o == null ? new double[0] : o.GetDoubles("box");
            if (b.Length != 6) throw new NXException(1550001, "No bounding box for this object");
            CoordinateSystem cs = Model.Get(csys) as CoordinateSystem;
            Matrix3x3 m = cs == null ? new Matrix3x3 { Xx = 1, Yy = 1, Zz = 1 } : cs.Orientation.Element;
            double[][] axes = { new[] { m.Xx, m.Xy, m.Xz }, new[] { m.Yx, m.Yy, m.Yz }, new[] { m.Zx, m.Zy, m.Zz } };
            double[] lo = { double.MaxValue, double.MaxValue, double.MaxValue }, hi = { double.MinValue, double.MinValue, double.MinValue };
            for (int c = 0; c < 8; c++)
            {
                double[] p = { b[(c & 1) == 0 ? 0 : 3], b[(c & 2) == 0 ? 1 : 4], b[(c & 4) == 0 ? 2 : 5] };
                for (int i = 0; i < 3; i++)
                {
                    double d = axes[i][0] * p[0] + axes[i][1] * p[1] + axes[i][2] * p[2];
                    lo[i] = Math.Min(lo[i], d); hi[i] = Math.Max(hi[i], d);
                }
            }
            for (int i = 0; i < 3; i++)
            {
                distances[i] = hi[i] - lo[i];
                for (int j = 0; j < 3; j++) { directions[i, j] = axes[i][j]; minCorner[j] += lo[i] * axes[i][j]; }
            }
        }
    }

    public partial class UFDisp
    {
        public void DisplayPolyline(Tag view, double[,] points, int count) { }
    }

    public static class UFConstants
    {
        public const int UF_UI_SEL_ACCEPT = 1;
        public const int UF_UI_SEL_REJECT = 2;
    }

}
