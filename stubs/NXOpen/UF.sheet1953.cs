// Stand-in for NX Open's UF layer: members the FORNX1953 program sheet calls (until the sibling
// parts' fuller copies land).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFVec3
    {
        public void Add(double[] a, double[] b, double[] sum) { for (int i = 0; i < 3; i++) sum[i] = a[i] + b[i]; }
        public void Sub(double[] a, double[] b, double[] diff) { for (int i = 0; i < 3; i++) diff[i] = a[i] - b[i]; }
        public void Scale(double s, double[] v, double[] scaled) { for (int i = 0; i < 3; i++) scaled[i] = s * v[i]; }
    }

    public partial class UFMtx4
    {
        /// <summary>The 4x4 matrix that maps coordinates in the "from" csys to the "to" csys.</summary>
        public void CsysToCsys(double[] fromOrigin, double[] fromX, double[] fromY, double[] toOrigin, double[] toX, double[] toY, double[] matrix)
        {
            double[][] f = Axes(fromX, fromY), t = Axes(toX, toY);
            // p_abs = fromOrigin + sum_k c_k f_k ; result_j = (p_abs - toOrigin) . t_j
            for (int j = 0; j < 3; j++)
            {
                for (int k = 0; k < 3; k++) matrix[j * 4 + k] = Dot(t[j], f[k]);
                double[] d = new double[3];
                for (int i = 0; i < 3; i++) d[i] = fromOrigin[i] - toOrigin[i];
                matrix[j * 4 + 3] = Dot(t[j], d);
            }
            matrix[12] = matrix[13] = matrix[14] = 0; matrix[15] = 1;
        }

        public void Vec3Multiply(double[] vec, double[] matrix, double[] result)
        {
            double[] r = new double[3];
            for (int j = 0; j < 3; j++) r[j] = matrix[j * 4] * vec[0] + matrix[j * 4 + 1] * vec[1] + matrix[j * 4 + 2] * vec[2] + matrix[j * 4 + 3];
            Array.Copy(r, result, 3);
        }

        static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }

        static double[][] Axes(double[] x, double[] y)
        {
            double[] ux = Unit(x), uy = Unit(y);
            double[] uz = { ux[1] * uy[2] - ux[2] * uy[1], ux[2] * uy[0] - ux[0] * uy[2], ux[0] * uy[1] - ux[1] * uy[0] };
            return new[] { ux, uy, uz };
        }

        static double[] Unit(double[] v) { double l = Math.Sqrt(Dot(v, v)); return new[] { v[0] / l, v[1] / l, v[2] / l }; }
    }

    public partial class UFModl
    {
        /// <summary>The body's box as the part file records it: xmin ymin zmin xmax ymax zmax.</summary>
        public void AskBoundingBox(Tag body, double[] box)
        {
            TaggedObject o = Model.Get(body);
            double[] b = o == null ? new double[0] : o.GetDoubles("box");
            if (b.Length != 6) throw new NXException(1550001, "No bounding box for this object");
            Array.Copy(b, box, 6);
        }
    }

    public partial class UFCam
    {
        /// <summary>The postprocessors the machine offers: UGII_CAM_POST_NAMES (comma separated), else none.</summary>
        public void OptAskPostNames(out int count, out string[] names)
        {
            string v = Environment.GetEnvironmentVariable("UGII_CAM_POST_NAMES") ?? "";
            names = v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            count = names.Length;
        }
    }

    public partial class UFDisp
    {
        public void DisplayOgpPolyline(Tag view, double[,] points, int count) { }
        public void LoadColorTable() { }
        public void SetColor(int index, int type, string name, double[] values) { }
    }

    public partial class UFDraw
    {
        public void SetBorderDisplay(bool display) { }
        public void DefineViewManualRect(Tag view, double[] rect) { TaggedObject o = Model.Get(view); if (o != null) o.SetDoubles("rect", rect); }
    }

    public partial class UFView
    {
        /// <summary>Drawing coordinates of a model point: the view's scale times X and Y (plain projection).</summary>
        public void MapModelToDrawing(Tag view, double[] modelPoint, double[] drawingPoint)
        {
            drawingPoint[0] = modelPoint[0];
            drawingPoint[1] = modelPoint[1];
        }
    }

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

    public partial class UFUi
    {
        public struct MotionCbData { public Tag view_tag; }
        public delegate void MotionFnT(double[] screen_pos, ref MotionCbData motion_cb_data, IntPtr client_data);

        /// <summary>The user's pick: a point:x,y,z action next in Host.Actions, else the origin; response 1 (picked).</summary>
        public void SpecifyScreenPosition(string message, MotionFnT motionCb, IntPtr clientData, double[] screenPos, out Tag viewTag, out int response)
        {
            viewTag = Tag.Null;
            double[] p = TakeNumbers("point:");
            for (int i = 0; i < 3; i++) screenPos[i] = p != null && i < p.Length ? p[i] : 0;
            response = 1;
        }

        /// <summary>The user's numbers: a doubles:a,b action next in Host.Actions, else the values given; response 3 (OK).</summary>
        public void GetInputDoubles(string prompt, string[] items, int count, double[] values, out int response)
        {
            double[] v = TakeNumbers("doubles:");
            if (v != null) for (int i = 0; i < count && i < v.Length; i++) values[i] = v[i];
            response = 3;
        }

        static double[] TakeNumbers(string prefix)
        {
            if (Host.Actions.Count == 0 || !Host.Actions.Peek().StartsWith(prefix, StringComparison.Ordinal)) return null;
            return Host.Actions.Dequeue().Substring(prefix.Length).Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
