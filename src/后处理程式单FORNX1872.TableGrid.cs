/*
 * Builds the geometry for a drawing table and converts between coordinate systems. Two methods get
 * 4x4 transform matrices between a given coordinate system and the absolute one through the shared
 * ufSession. A helper computes a vector cross product. Two MakeR overloads return table-row
 * outlines as lists of start/end point pairs: a horizontal edge at y2 plus vertical separators
 * spanning y1 to y2. The scaled overload also reads the class's ColumnWidths to fit visible
 * columns into the given width.
 */
#region -匯入
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Drawings;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
#endregion
public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Passes the supplied origin and axes as the source coordinate system and the absolute system
    /// (origin 0,0,0, X and Y unit axes) as the target to Mtx4.CsysToCsys, which fills a 16-element
    /// 4x4 matrix. The Z axis is not passed, so xdir and ydir fix the orientation.
    /// </summary>
    public double[] Tan_MAT_To_ABS(Point3d cent, Vector3d xdir, Vector3d ydir)
    {
        double[] mTX1;
        double[] v = new double[16];
        double[] v1 = new double[] { cent.X, cent.Y, cent.Z };
        double[] v2 = new double[] { xdir.X, xdir.Y, xdir.Z };
        double[] v3 = new double[] { ydir.X, ydir.Y, ydir.Z };
        double[] orig = new double[3];
        double[] dirx = new double[] { 1.0, 0.0, 0.0 };
        double[] diry = new double[] { 0.0, 1.0, 0.0 };
        ufSession.Mtx4.CsysToCsys(v1, v2, v3, orig, dirx, diry, v);
        mTX1 = v;
        return mTX1;
    }
    /// <summary>
    /// Same as Tan_MAT_To_ABS with the argument groups swapped, so absolute is the source and the
    /// given system the target, giving the reverse transform.
    /// </summary>
    public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir)
    {
        double[] mTX1;
        double[] v = new double[16];
        double[] v1 = new double[] { cent.X, cent.Y, cent.Z };
        double[] v2 = new double[] { xdir.X, xdir.Y, xdir.Z };
        double[] v3 = new double[] { ydir.X, ydir.Y, ydir.Z };
        double[] orig = new double[3];
        double[] dirx = new double[] { 1.0, 0.0, 0.0 };
        double[] diry = new double[] { 0.0, 1.0, 0.0 };
        ufSession.Mtx4.CsysToCsys(orig, dirx, diry, v1, v2, v3, v);
        mTX1 = v;
        return mTX1;
    }
    /// <summary>
    /// 向量外積
    /// </summary>
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        Vector3d vector;
        Vector3d returnvec = new Vector3d();
        // Example: (1,0,0) x (0,1,0) gives X = 0*0 - 0*1 = 0, Y = 0*0 - 1*0 = 0, Z = 1*1 - 0*0 =
        // 1, so (0,0,1).
        returnvec.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        returnvec.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        returnvec.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        vector = returnvec;
        return vector;
    }
    /// <summary>
    /// Fixed-layout row: one horizontal line at r2 from x 1.5 to 208.6, then 13 vertical lines from
    /// r1 to r2 at hard-coded x positions, two of them the outer borders at 1.5 and 208.6. That
    /// makes 14 segments, all at z = 0.
    /// </summary>
    public List<Linepoint> MakeR(double r1, double r2)
    {
        List<Linepoint> mTX1 = new List<Linepoint>();
        Linepoint linepoint = new Linepoint
        {
            starpoint = new Point3d(1.5, r2, 0),
            endpoint = new Point3d(208.6, r2, 0)
        };
        mTX1.Add(linepoint);
        Linepoint weh = new Linepoint
        {
            starpoint = new Point3d(1.5, r1, 0),
            endpoint = new Point3d(1.5, r2, 0)
        };
        mTX1.Add(weh);
        Linepoint weh2 = new Linepoint
        {
            starpoint = new Point3d(208.6, r1, 0),
            endpoint = new Point3d(208.6, r2, 0)
        };
        mTX1.Add(weh2);
        Linepoint weh3 = new Linepoint
        {
            starpoint = new Point3d(42.4, r1, 0),
            endpoint = new Point3d(42.4, r2, 0)
        };
        mTX1.Add(weh3);
        Linepoint weh4 = new Linepoint
        {
            starpoint = new Point3d(63.4, r1, 0),
            endpoint = new Point3d(63.4, r2, 0)
        };
        mTX1.Add(weh4);
        Linepoint weh5 = new Linepoint
        {
            starpoint = new Point3d(71.4, r1, 0),
            endpoint = new Point3d(71.4, r2, 0)
        };
        mTX1.Add(weh5);
        Linepoint weh6 = new Linepoint
        {
            starpoint = new Point3d(84.3, r1, 0),
            endpoint = new Point3d(84.3, r2, 0)
        };
        mTX1.Add(weh6);
        Linepoint weh7 = new Linepoint
        {
            starpoint = new Point3d(104.8, r1, 0),
            endpoint = new Point3d(104.8, r2, 0)
        };
        mTX1.Add(weh7);
        Linepoint weh8 = new Linepoint
        {
            starpoint = new Point3d(115.5, r1, 0),
            endpoint = new Point3d(115.5, r2, 0)
        };
        mTX1.Add(weh8);
        Linepoint weh9 = new Linepoint
        {
            starpoint = new Point3d(126.2, r1, 0),
            endpoint = new Point3d(126.2, r2, 0)
        };
        mTX1.Add(weh9);
        Linepoint weh10 = new Linepoint
        {
            starpoint = new Point3d(140.0, r1, 0),
            endpoint = new Point3d(140, r2, 0)
        };
        mTX1.Add(weh10);
        Linepoint weh11 = new Linepoint
        {
            starpoint = new Point3d(152.3, r1, 0),
            endpoint = new Point3d(152.3, r2, 0)
        };
        mTX1.Add(weh11);
        Linepoint weh13 = new Linepoint
        {
            starpoint = new Point3d(181.0, r1, 0),
            endpoint = new Point3d(181.0, r2, 0)
        };
        mTX1.Add(weh13);
        Linepoint weh14 = new Linepoint
        {
            starpoint = new Point3d(193.0, r1, 0),
            endpoint = new Point3d(193, r2, 0)
        };
        mTX1.Add(weh14);
        return mTX1;
    }
    public List<Linepoint> MakeR(double stax, double endx, double y1, double y2, double[] wides, bool close, bool[] shows)
    {
        // rate maps the summed widths of shown columns onto the available span. If no column is
        // shown, show_total stays 0, and the double division yields infinity or NaN instead of
        // throwing.
        double widetotal = endx - stax;
        double show_total = 0;
        // Indexes shows by ColumnWidths.Count, so shows must be at least that long.
        for (int i = 0; i < ColumnWidths.Count; i++)
        {
            if (shows[i])
            {
                show_total = show_total + ColumnWidths[i];
            }
        }
        double rate = widetotal / show_total;
        List<Linepoint> mTX1 = new List<Linepoint>();
        Linepoint linepoint = new Linepoint
        {
            starpoint = new Point3d(stax, y2, 0),
            endpoint = new Point3d(endx, y2, 0)
        };
        mTX1.Add(linepoint);
        // Side borders are optional so adjacent row segments can share edges. The top edge at y2
        // is always added.
        if (close)
        {
            Linepoint weh1 = new Linepoint
            {
                starpoint = new Point3d(stax, y1, 0),
                endpoint = new Point3d(stax, y2, 0)
            };
            mTX1.Add(weh1);
            Linepoint weh2 = new Linepoint
            {
                starpoint = new Point3d(endx, y1, 0),
                endpoint = new Point3d(endx, y2, 0)
            };
            mTX1.Add(weh2);
        }
        // Separators accumulate from stax. Example: stax 10, endx 110, wides and ColumnWidths both
        // {20,30,50}, all shown: rate 1, so lines at x = 30, 60, 110. The last one lands on the
        // right border.
        double cd = stax;
        for (int i = 0; i < wides.Length; i++)
        {
            // Hidden columns add no width and no line, so visible columns stretch to fill the
            // span.
            if (shows[i])
            {
                cd = cd + wides[i] * rate;
                Linepoint weh = new Linepoint
                {
                    starpoint = new Point3d(cd, y1, 0),
                    endpoint = new Point3d(cd, y2, 0)
                };
                mTX1.Add(weh);
            }
        }
        return mTX1;
    }
}
