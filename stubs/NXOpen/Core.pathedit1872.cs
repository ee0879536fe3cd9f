// Stand-in for NX Open: the 4x4 matrix the BSPLINE coordinate math fills (rotation rows, translation row Sx/Sy/Sz).
namespace NXOpen
{
    public struct Matrix4x4
    {
        public double Rxx, Rxy, Rxz, Xt, Ryx, Ryy, Ryz, Yt, Rzx, Rzy, Rzz, Zt, Sx, Sy, Sz, Ss;
    }
}
