// Stand-in for NX Open: 4D points and what a builder committed (the tool path edit's copies).
using System;

namespace NXOpen
{
    public struct Point4d
    {
        public double X, Y, Z, W;
        public Point4d(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
    }

    public partial class Builder
    {
        /// <summary>The objects the last Commit made.</summary>
        public virtual NXObject[] GetCommittedObjects() { return new NXObject[0]; }
    }
}
