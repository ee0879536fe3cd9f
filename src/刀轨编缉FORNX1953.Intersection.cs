/*
 * Holds small geometry helpers: one adds a vector to a point component by component, the other
 * classifies how two closed intervals [U0,U1] and [V0,V1] meet and returns their common part in W.
 */
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Management;

public partial class 刀轨编缉FORNX1953
{

    /// <summary>
    /// Builds a new point offset by the vector, e.g. (1,2,3) plus (0,0,5) gives (1,2,8).
    /// </summary>
    public static Point3d PoiAddVec(Point3d poi1, Vector3d poi2)
    {
        Point3d tmp = new Point3d();
        Point3d ret2;

        tmp.X = poi1.X + poi2.X;
        tmp.Y = poi1.Y + poi2.Y;
        tmp.Z = poi1.Z + poi2.Z;

        ret2 = tmp;
        return ret2;
    }

    //返回值int：0相离，1相切，2相交
    public static int FindIntersection(double U0, double U1, double V0, double V1, out double[] W)
    {
        bool b0;
        int ret;
        // W is allocated before any test, so on result 0 it stays {0,0} and on result 1 only W[0]
        // is set.
        W = new double[2];

        // The intervals are apart only when one lies strictly beyond the other, so touching ends
        // fall through to the later tests.
        if (U1 < V0)
        {
            b0 = true;
        }
        else
        {
            b0 = U0 > V1;
        }

        if (b0)
        {
            ret = 0;
        }
        else
        {
            if (U1 > V0)
            {
                if (U0 < V1)
                {
                    // The overlap runs from the larger start to the smaller end, e.g. U=[0,2] and
                    // V=[1,3] give W={1,2}.
                    if (U0 < V0)
                    {
                        W[0] = V0;
                    }
                    else
                    {
                        W[0] = U0;
                    }

                    if (U1 > V1)
                    {
                        W[1] = V1;
                    }
                    else
                    {
                        W[1] = U1;
                    }
                    ret = 2;
                }
                else
                {
                    // Reaching here means U0 equals V1, so the intervals share just that one
                    // point.
                    W[0] = U0;
                    ret = 1;
                }
            }
            else
            {
                // Reaching here means U1 equals V0, e.g. U=[0,1] and V=[1,3] give W[0]=1.
                W[0] = U1;
                ret = 1;
            }
        }
        return ret;
    }
}
