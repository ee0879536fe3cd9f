/// <summary>
/// Holds a 4x4 matrix of doubles as sixteen public fields, read row by row: Rxx, Rxy, Rxz, Xt form
/// the first row and Sx, Sy, Sz, Ss the last; the constructor zeroes every field, giving a zero
/// matrix rather than an identity.
/// </summary>
public struct Matrix4x4
{
    public double Rxx;
    public double Rxy;
    public double Rxz;
    public double Xt;
    public double Ryx;
    public double Ryy;
    public double Ryz;
    public double Yt;
    public double Rzx;
    public double Rzy;
    public double Rzz;
    public double Zt;
    public double Sx;
    public double Sy;
    public double Sz;
    public double Ss;

    public Matrix4x4()
    {
        Rxx = 0d;
        Rxy = 0d;
        Rxz = 0d;
        Xt = 0d;
        Ryx = 0d;
        Ryy = 0d;
        Ryz = 0d;
        Yt = 0d;
        Rzx = 0d;
        Rzy = 0d;
        Rzz = 0d;
        Zt = 0d;
        Sx = 0d;
        Sy = 0d;
        Sz = 0d;
        Ss = 0d;
    }
}
