// Stand-in for NX Open: builders, 4D points, matrices and coordinate systems the tool path edit uses.
// A coordinate system is read from its element: origin="x y z" matrix="Xx Xy Xz Yx Yy Yz Zx Zy Zz"
// (an orient geometry <geometry class="mcs"> gives its MCS the same way); absent means absolute.
using System;
using System.Xml.Linq;

namespace NXOpen
{
    public struct Point4d
    {
        public double X, Y, Z, W;
        public Point4d(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
    }

    /// <summary>A builder keeps its values; Commit makes or changes the object.</summary>
    public partial class Builder : TaggedObject
    {
        public virtual NXObject Commit() { return null; }
        public virtual NXObject[] GetCommittedObjects() { return new NXObject[0]; }
        public void Destroy() { }
    }

    public partial class NXMatrix : NXObject
    {
        internal NXMatrix(Matrix3x3 m) : base(null) { Element = m; }
        public new Matrix3x3 Element { get; private set; }
    }

    public partial class CoordinateSystem : DisplayableObject
    {
        public CoordinateSystem(XElement e) : base(e) { }

        public Point3d Origin
        {
            get { double[] o = GetDoubles("origin"); return o.Length == 3 ? new Point3d(o[0], o[1], o[2]) : new Point3d(); }
            set { SetDoubles("origin", new[] { value.X, value.Y, value.Z }); }
        }

        public NXMatrix Orientation
        {
            get
            {
                double[] m = GetDoubles("matrix");
                if (m.Length != 9) m = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
                return new NXMatrix(new Matrix3x3 { Xx = m[0], Xy = m[1], Xz = m[2], Yx = m[3], Yy = m[4], Yz = m[5], Zx = m[6], Zy = m[7], Zz = m[8] });
            }
        }

        public void GetDirections(out Vector3d xDirection, out Vector3d yDirection)
        {
            Matrix3x3 m = Orientation.Element;
            xDirection = new Vector3d(m.Xx, m.Xy, m.Xz);
            yDirection = new Vector3d(m.Yx, m.Yy, m.Yz);
        }
    }

    public partial class CartesianCoordinateSystem : CoordinateSystem
    {
        public CartesianCoordinateSystem(XElement e) : base(e) { }
    }
}
