// Stand-in for NX Open's UF calls the FORNX12 program sheet makes: vector and 4x4 matrix arithmetic
// done for real, the bounding box of a body from its stored points, the screen position and
// input dialogs answered from the host's actions, and display calls that draw nothing.
// A screen position is given by a host action pos:x,y,z (else the work origin is taken).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.UF
{
    public partial class UFVec3
    {
        public void Scale(double scale, double[] vec, double[] scaledVec) { for (int i = 0; i < 3; i++) scaledVec[i] = scale * vec[i]; }
        public void Add(double[] vec1, double[] vec2, double[] sum) { for (int i = 0; i < 3; i++) sum[i] = vec1[i] + vec2[i]; }
        public void Sub(double[] vec1, double[] vec2, double[] difference) { for (int i = 0; i < 3; i++) difference[i] = vec1[i] - vec2[i]; }
    }

    public partial class UFMtx4
    {
        /// <summary>
        /// The motion (row-major 4x4, translation in the last column) that carries the "from" frame
        /// onto the "to" frame: p' = to + To^T From (p - from).
        /// </summary>
        public void CsysToCsys(double[] fromOrigin, double[] fromX, double[] fromY, double[] toOrigin, double[] toX, double[] toY, double[] mtx)
        {
            double[][] from = Frame(fromX, fromY), to = Frame(toX, toY);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    mtx[4 * i + j] = to[0][i] * from[0][j] + to[1][i] * from[1][j] + to[2][i] * from[2][j];
            for (int i = 0; i < 3; i++)
                mtx[4 * i + 3] = toOrigin[i] - (mtx[4 * i] * fromOrigin[0] + mtx[4 * i + 1] * fromOrigin[1] + mtx[4 * i + 2] * fromOrigin[2]);
            mtx[12] = mtx[13] = mtx[14] = 0;
            mtx[15] = 1;
        }

        public void Vec3Multiply(double[] vec, double[] mtx, double[] result)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++) r[i] = mtx[4 * i] * vec[0] + mtx[4 * i + 1] * vec[1] + mtx[4 * i + 2] * vec[2] + mtx[4 * i + 3];
            Array.Copy(r, result, 3);
        }

        /// <summary>The unit rows X, Y, Z of a frame given by its X and Y directions.</summary>
        internal static double[][] Frame(double[] x, double[] y)
        {
            double[] ux = Unit(x), uz = Unit(Cross(ux, y));
            return new[] { ux, Cross(uz, ux), uz };
        }

        internal static double[] Cross(double[] a, double[] b) { return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] }; }
        internal static double[] Unit(double[] a) { double l = Math.Sqrt(a[0] * a[0] + a[1] * a[1] + a[2] * a[2]); return new[] { a[0] / l, a[1] / l, a[2] / l }; }
    }

    public partial class UFModl
    {
        /// <summary>
        /// The box of a body along a csys's axes, from the body's stored points (box="x0 y0 z0 x1 y1 z1"
        /// corners and the start/end/xyz points inside it): min corner (absolute), axes, lengths.
        /// </summary>
        public void AskBoundingBoxExact(Tag body, Tag csys, double[] minCorner, double[,] directions, double[] distances)
        {
            NXObject b = (NXObject)Model.Get(body);
            CoordinateSystem c = Model.Get(csys) as CoordinateSystem;
            Vector3d vx = new Vector3d(1, 0, 0), vy = new Vector3d(0, 1, 0);
            Point3d o = new Point3d();
            if (c != null) { c.GetDirections(out vx, out vy); o = c.Origin; }
            double[][] r = UFMtx4.Frame(new[] { vx.X, vx.Y, vx.Z }, new[] { vy.X, vy.Y, vy.Z });
            List<double[]> pts = new List<double[]>();
            foreach (XElement e in b.Element.DescendantsAndSelf())
            {
                double[] box = Model.Doubles((string)e.Attribute("box"));
                if (box.Length == 6)
                    for (int k = 0; k < 8; k++) pts.Add(new[] { box[(k & 1) == 0 ? 0 : 3], box[(k & 2) == 0 ? 1 : 4], box[(k & 4) == 0 ? 2 : 5] });
                foreach (string a in new[] { "start", "end", "xyz" })
                    if (e.Attribute(a) != null) pts.Add(Model.Doubles((string)e.Attribute(a)));
            }
            if (pts.Count == 0) throw new NXException(615001, "The body has no geometry");
            double[] lo = { double.MaxValue, double.MaxValue, double.MaxValue }, hi = { double.MinValue, double.MinValue, double.MinValue };
            foreach (double[] p in pts)
                for (int i = 0; i < 3; i++)
                {
                    double d = r[i][0] * (p[0] - o.X) + r[i][1] * (p[1] - o.Y) + r[i][2] * (p[2] - o.Z);
                    lo[i] = Math.Min(lo[i], d);
                    hi[i] = Math.Max(hi[i], d);
                }
            for (int i = 0; i < 3; i++)
            {
                minCorner[i] = (i == 0 ? o.X : i == 1 ? o.Y : o.Z) + r[0][i] * lo[0] + r[1][i] * lo[1] + r[2][i] * lo[2];
                distances[i] = hi[i] - lo[i];
                for (int j = 0; j < 3; j++) directions[i, j] = r[i][j];
            }
        }
    }

    public partial class UFDisp
    {
        /// <summary>Temporary display: nothing to draw here.</summary>
        public void DisplayOgpPolyline(Tag view, double[,] points, int count) { }
        public void SetColor(int colorNumber, int model, string name, double[] values) { }
        public void LoadColorTable() { }
    }

    public partial class UFUi
    {
        public struct MotionCbData { public Tag view_tag; }
        public delegate void MotionFnT(double[] screenPos, ref MotionCbData motionCbData, IntPtr clientData);

        /// <summary>
        /// The user picks a screen position: the next host action pos:x,y,z, else the origin; the
        /// motion callback is called once at that position, as NX calls it while the cursor moves.
        /// Response 1 is a pick, 2 a back/cancel (host action pos:cancel).
        /// </summary>
        public void SpecifyScreenPosition(string message, MotionFnT motionCb, IntPtr motionCbData, double[] screenPos, out Tag viewTag, out int response)
        {
            viewTag = Tag.Null;
            response = 1;
            if (Host.Actions.Count > 0 && Host.Actions.Peek().StartsWith("pos:", StringComparison.Ordinal))
            {
                string pos = Host.Actions.Dequeue().Substring(4);
                if (pos == "cancel") { response = 2; return; }
                double[] p = pos.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                Array.Copy(p, screenPos, 3);
            }
            MotionCbData data = new MotionCbData { view_tag = viewTag };
            if (motionCb != null) motionCb(screenPos, ref data, motionCbData);
        }

        /// <summary>The user accepts the values shown (response 3, OK).</summary>
        public void GetInputDoubles(string prompt, string[] items, int count, double[] values, out int response) { response = 3; }
    }

    public partial class UFDraw
    {
        public void SetBorderDisplay(bool display) { }

        /// <summary>Keeps a view's manual boundary (xmin ymin xmax ymax) on its element.</summary>
        public void DefineViewManualRect(Tag view, double[] rect) { ((NXObject)Model.Get(view)).SetDoubles("bounds", rect); }
    }

    public partial class UFView
    {
        /// <summary>A model point on the drawing: the view's placement point plus the point times its scale.</summary>
        public void MapModelToDrawing(Tag view, double[] modelPoint, double[] mapPoint)
        {
            NXObject v = (NXObject)Model.Get(view);
            double[] at = v.Get("at") == null ? new double[3] : v.GetDoubles("at");
            double s = v.GetDouble("scale", 1);
            mapPoint[0] = at[0] + s * modelPoint[0];
            mapPoint[1] = at[1] + s * modelPoint[1];
        }
    }
}
