/*
 * Defines an arc record and a lead-state enum inside the 刀轨编缉FORNX11 class, reference-identity
 * checks for a holder's leaf and its area, a BSPLINE exception type, and extension methods that
 * read Matrix3x3 rows as Vector3d values.
 */
using System;
using System.Management;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using BSPLINE;

public partial class 刀轨编缉FORNX11
{
	public struct Arcdate
	{
		public Point3d CENT;

		public Vector3d XDirection;

		public Vector3d YDirection;

		public double rader;

		public double strang;

		public double endang;
	}

	public enum Leastate
	{
		strreps,
		approach,
		cut,
		retract,
		departure
	}

	private sealed partial class LoopLeafHolder
	{
		/// <summary>
		/// Both sides are cast to object, so == compares references and skips any operator overload
		/// on LoopLea or LoopArea; the area checks compare against LeafValue.area, not LeafValue.
		/// </summary>
		internal bool IsLoopLead(LoopLea s)
		{
			return (object)s == (object)LeafValue;
		}

		internal bool IsLoopArea(LoopArea s)
		{
			return (object)s == (object)LeafValue.area;
		}

		internal bool IsSameLead(LoopLea s)
		{
			return (object)s == (object)LeafValue;
		}

		internal bool IsSameArea(LoopArea s)
		{
			return (object)s == (object)LeafValue.area;
		}

		internal bool IsAreaMatch(LoopArea s)
		{
			return (object)s == (object)LeafValue.area;
		}

		internal bool IsAreaEqual(LoopArea s)
		{
			return (object)s == (object)LeafValue.area;
		}
	}
}
namespace BSPLINE
{
	public class BSplineException : ApplicationException
	{
		public BSplineException(string msg)
			: base(msg)
		{
		}
	}

	public static class AddMat3
	{
		public static Vector3d Xvec(this Matrix3x3 mat3)
		{
			// Copies the X row (Xx, Xy, Xz) into a new vector; Yvec and Zvec do the same for the Y
			// and Z rows.
			Vector3d vector = default(Vector3d);
			vector.X = mat3.Xx;
			vector.Y = mat3.Xy;
			vector.Z = mat3.Xz;
			return vector;
		}

		public static Vector3d Yvec(this Matrix3x3 mat3)
		{
			Vector3d vector = default(Vector3d);
			vector.X = mat3.Yx;
			vector.Y = mat3.Yy;
			vector.Z = mat3.Yz;
			return vector;
		}

		public static Vector3d Zvec(this Matrix3x3 mat3)
		{
			Vector3d vector = default(Vector3d);
			vector.X = mat3.Zx;
			vector.Y = mat3.Zy;
			vector.Z = mat3.Zz;
			return vector;
		}
	}
}
