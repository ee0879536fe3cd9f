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

        /// <summary>NX asks the user for a screen position: response 1, the position from a point:x,y,z action next in Host.Actions, else as given.</summary>
        public void SpecifyScreenPosition(string message, MotionFnT motion, IntPtr data, double[] screenPos, out Tag viewTag, out int response)
        {
            viewTag = Tag.Null;
            response = 1;
            // the user's pick: a point:x,y,z action next in Host.Actions, else the position stays as given
            if (Host.Actions.Count > 0 && Host.Actions.Peek().StartsWith("point:", StringComparison.Ordinal))
            {
                string[] xyz = Host.Actions.Dequeue().Substring(6).Split(',');
                for (int i = 0; i < 3 && i < xyz.Length; i++) screenPos[i] = Model.D(xyz[i]);
            }
        }

        /// <summary>Asks for numbers: the host answers with its next answer:N action (N is taken as the response), else OK (3) with the defaults.</summary>
        public void GetInputDoubles(string title, string[] items, int count, double[] values, out int response)
        {
            Host.Out.WriteLine("[Input] " + title + ": " + string.Join(", ", items));
            response = Host.Actions.Count > 0 && Host.Actions.Peek().StartsWith("answer:", StringComparison.Ordinal) ? int.Parse(Host.Actions.Dequeue().Substring(7)) : 3;
        }
    }

    public partial class UFVec3
    {
        public void Add(double[] a, double[] b, double[] sum) { for (int i = 0; i < 3; i++) sum[i] = a[i] + b[i]; }
        public void Sub(double[] a, double[] b, double[] diff) { for (int i = 0; i < 3; i++) diff[i] = a[i] - b[i]; }
        public void Scale(double s, double[] v, double[] scaled) { for (int i = 0; i < 3; i++) scaled[i] = s * v[i]; }
    }

    public partial class UFModl
    {
        /// <summary>The body's box as the part file gives it (box="x0 y0 z0 x1 y1 z1"), else the box of its stored points (AskBoundingBoxExact).</summary>
        public void AskBoundingBox(Tag body, double[] box)
        {
            TaggedObject o = Model.Get(body);
            if (o == null) throw new NXException(1150001, "No bounding box for this object");
            double[] b = o.GetDoubles("box");
            if (b.Length < 6)
            {
                double[] min = new double[3], size = new double[3];
                AskBoundingBoxExact(body, Tag.Null, min, new double[3, 3], size);
                b = new[] { min[0], min[1], min[2], min[0] + size[0], min[1] + size[1], min[2] + size[2] };
            }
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
        /// <summary>
        /// The postprocessors installed, as NX lists them: the first field of each line of
        /// %UGII_CAM_POST_DIR%template_post.dat (lines starting with # are comments); none without it.
        /// </summary>
        public void OptAskPostNames(out int count, out string[] names)
        {
            string file = (Environment.GetEnvironmentVariable("UGII_CAM_POST_DIR") ?? "") + "template_post.dat";
            names = !System.IO.File.Exists(file) ? new string[0] : System.IO.File.ReadAllLines(file)
                .Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")).Select(l => l.Split(',')[0].Trim()).ToArray();
            count = names.Length;
        }
    }
}
