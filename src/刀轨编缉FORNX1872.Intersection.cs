public partial class 刀轨编缉FORNX1872
{
	public static NXOpen.Point3d PoiAddVec(NXOpen.Point3d poi1, NXOpen.Vector3d poi2)
	{
		NXOpen.Point3d point3d = default(NXOpen.Point3d);
		point3d.X = poi1.X + poi2.X;
		point3d.Y = poi1.Y + poi2.Y;
		point3d.Z = poi1.Z + poi2.Z;
		NXOpen.Point3d result = point3d;
		return result;
	}

	/// <summary>
	/// Intersects ranges [U0,U1] and [V0,V1], assuming each is ordered low to high, and returns 0
	/// if they are disjoint, 1 if they share only one endpoint (in W[0]), or 2 with the overlap
	/// bounds in W.
	/// </summary>
	public static int FindIntersection(double U0, double U1, double V0, double V1, out double[] W)
	{
		W = new double[2];
		bool flag = U1 < V0 || U0 > V1;
		if (flag)
		{
			return 0;
		}
		// With U=[0,1] and V=[1,3], U1 equals V0, so W[0]=1 and the result is 1.
		bool flag2 = U1 > V0;
		if (!flag2)
		{
			W[0] = U1;
			return 1;
		}
		bool flag3 = U0 < V1;
		if (!flag3)
		{
			W[0] = U0;
			return 1;
		}
		// With U=[0,2] and V=[1,3], the overlap is W={1,2}.
		W[0] = ((U0 < V0) ? V0 : U0);
		W[1] = ((U1 > V1) ? V1 : U1);
		return 2;
	}
}
