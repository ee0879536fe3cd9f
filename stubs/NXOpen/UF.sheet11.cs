// Stand-in for NX Open's UF calls the FORNX11 program sheet makes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFUi
    {
        public struct MotionCbData { public Tag view_tag; }
    }
}

namespace NXOpen.UF
{
    public partial class UFUi
    {
        public delegate void MotionFnT(double[] screen_pos, ref MotionCbData motion_cb_data, IntPtr client_data);

        /// <summary>NX asks the user for a screen position; the host has none to give, so the answer is "back" (1).</summary>
        public void SpecifyScreenPosition(string message, MotionFnT motion, IntPtr data, double[] screenPos, out Tag viewTag, out int response)
        {
            viewTag = Tag.Null;
            response = 1;
        }

        /// <summary>Asks for numbers: the host answers with its next answer:N action (N is taken as the response), else OK (3) with the defaults.</summary>
        public void GetInputDoubles(string title, string[] items, int count, double[] values, out int response)
        {
            Host.Out.WriteLine("[Input] " + title + ": " + string.Join(", ", items));
            response = 3;
        }
    }

    public partial class UFVec3
    {
        public void Add(double[] a, double[] b, double[] sum) { for (int i = 0; i < 3; i++) sum[i] = a[i] + b[i]; }
        public void Sub(double[] a, double[] b, double[] diff) { for (int i = 0; i < 3; i++) diff[i] = a[i] - b[i]; }
        public void Scale(double s, double[] v, double[] scaled) { for (int i = 0; i < 3; i++) scaled[i] = s * v[i]; }
    }

    public partial class UFMtx4
    {
        /// <summary>The 4x4 (row-major) matrix taking coordinates in the "from" frame to the "to" frame.</summary>
        public void CsysToCsys(double[] fromOrigin, double[] fromX, double[] fromY, double[] toOrigin, double[] toX, double[] toY, double[] matrix)
        {
            double[][] f = Frame(fromX, fromY), t = Frame(toX, toY);
            // p_abs = fromOrigin + F^T p ; p_to = T (p_abs - toOrigin)
            for (int r = 0; r < 3; r++)
            {
                double tr = 0;
                for (int c = 0; c < 3; c++)
                {
                    double m = 0;
                    for (int k = 0; k < 3; k++) m += t[r][k] * f[c][k];
                    matrix[r * 4 + c] = m;
                }
                for (int k = 0; k < 3; k++) tr += t[r][k] * (fromOrigin[k] - toOrigin[k]);
                matrix[r * 4 + 3] = tr;
            }
            matrix[12] = matrix[13] = matrix[14] = 0; matrix[15] = 1;
        }

        public void Vec3Multiply(double[] v, double[] matrix, double[] result)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = matrix[i * 4] * v[0] + matrix[i * 4 + 1] * v[1] + matrix[i * 4 + 2] * v[2] + matrix[i * 4 + 3];
            Array.Copy(r, result, 3);
        }

        static double[][] Frame(double[] x, double[] y)
        {
            double[] xu = Unit(x), z = Unit(new[] { x[1] * y[2] - x[2] * y[1], x[2] * y[0] - x[0] * y[2], x[0] * y[1] - x[1] * y[0] });
            double[] yu = new[] { z[1] * xu[2] - z[2] * xu[1], z[2] * xu[0] - z[0] * xu[2], z[0] * xu[1] - z[1] * xu[0] };
            return new[] { xu, yu, z };
        }

        static double[] Unit(double[] v) { double n = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]); return new[] { v[0] / n, v[1] / n, v[2] / n }; }
    }

    public partial class UFModl
    {
        /// <summary>The body's box as the part file gives it (box="x0 y0 z0 x1 y1 z1").</summary>
        public void AskBoundingBox(Tag body, double[] box)
        {
            TaggedObject o = Model.Get(body);
            double[] b = o == null ? new double[0] : o.GetDoubles("box");
            if (b.Length < 6) throw new NXException(1150001, "No bounding box for this object");
            Array.Copy(b, box, 6);
        }
    }

    public partial class UFView
    {
        /// <summary>A model point in a drawing view: scaled by the view's scale about the model origin, moved to the view's place.</summary>
        public void MapModelToDrawing(Tag view, double[] model, double[] drawing)
        {
            TaggedObject v = Model.Get(view);
            double s = v == null ? 1 : v.GetDouble("scale", 1);
            double[] at = v == null ? new double[0] : v.GetDoubles("at");
            drawing[0] = (at.Length > 0 ? at[0] : 0) + model[0] * s;
            drawing[1] = (at.Length > 1 ? at[1] : 0) + model[1] * s;
        }
    }

    public partial class UFDraw
    {
        public void DefineViewManualRect(Tag view, double[] bounds) { TaggedObject v = Model.Get(view); if (v != null) v.SetDoubles("bounds", bounds); }
        public void SetBorderDisplay(bool display) { }
    }

    public partial class UFDisp
    {
        public void LoadColorTable() { }
        public void SetColor(int color, int model, string name, double[] values) { }
        public void DisplayOgpPolyline(Tag view, double[,] points, int count) { }
    }

    public partial class UFCam
    {
        /// <summary>The postprocessors installed: the host's UGII_POST_NAMES (comma separated), else none.</summary>
        public void OptAskPostNames(out int count, out string[] names)
        {
            string v = Environment.GetEnvironmentVariable("UGII_POST_NAMES");
            names = string.IsNullOrEmpty(v) ? new string[0] : v.Split(',');
            count = names.Length;
        }
    }
}
