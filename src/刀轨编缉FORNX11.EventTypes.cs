/*
 * Declares nested helper types for toolpath editing: data records for line, arc and helix motions,
 * holder classes that keep one target value and expose a predicate testing items against it, and a
 * singleton of key selectors, value selectors and max-by-key reducers over integer-keyed pairs.
 * Each predicate compares against whatever its target field holds when it is called, so the target
 * must be set first. Folding a reducer over a sequence of pairs yields the pair with the largest
 * key.
 */
using Licensing;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.VectorArithmetic;
using NXOpenUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX11
{
	/// <summary>
	/// One motion segment, given by its start and end points, its motion and shape types, and
	/// whether it is a feed move; Arcpoint and Helixpoint add centre, radius, direction and axis
	/// vector.
	/// </summary>
	[LicenseProvider(typeof(AppLicenseProvider))]
	public class Linepoint
	{
		public Point3d starpoint;

		public Point3d endpoint;

		public CamPathMotionType type;

		public CamPathMotionShapeType shap;

		public bool feed;
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	public class Arcpoint : Linepoint
	{
		public Point3d CENT;

		public double Radius;

		public CamPathDir DIR;

		public Vector3d ZVEC;

		public Arcdate date;
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	public class Helixpoint : Linepoint
	{
		public Point3d CENT;

		public double Radius;

		public CamPathDir DIR;

		public Vector3d ZVEC;

		public double NUM;
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class AreaFinder
	{
		public LoopArea TargetArea;

		/// <summary>
		/// Uses == on LoopArea, which is a reference comparison unless that type overloads it;
		/// MatchesAreaIdentity has the same body and gives the same result.
		/// </summary>
		internal bool MatchesArea(AreaLea s)
		{
			return s.Area == TargetArea;
		}

		internal bool MatchesAreaIdentity(AreaLea s)
		{
			return s.Area == TargetArea;
		}
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class CutListHolder
	{
		public List<Loopcut> LoopCuts;
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class IndexCursor
	{
		public int TargetIndex;

		/// <summary>
		/// Plain integer equality, usable with list searches over indices.
		/// </summary>
		internal bool MatchesIndex(int s)
		{
			return s == TargetIndex;
		}
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class CutMover
	{
		public int CutIndex;

		public CutListHolder CutHolder;

		internal bool MatchesCut(Loopcut s)
		{
			// Tests whether a cut starts where the cut at CutIndex in the shared list says the
			// next cut begins. CutHolder and its list must be set and CutIndex must be in range,
			// or the indexer throws ArgumentOutOfRangeException.
			return s.stapoi.Equals(CutHolder.LoopCuts[CutIndex].NextCutPoint);
		}
	}

	[Serializable]
	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class DelegateCache
	{
		/// <summary>
		/// Single shared instance whose methods can back the static delegate fields below; those
		/// fields are null until assigned.
		/// </summary>
		public static readonly DelegateCache Instance = new DelegateCache();

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairA;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairB;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairC;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairD;

		public static Func<KeyValuePair<int, LoopLea>, int> LoopLeafKeyA;

		public static Func<KeyValuePair<int, LoopLea>, int> LoopLeafKeyB;

		public static Func<KeyValuePair<int, LoopLea>, LoopLea> LoopLeafValueSelector;

		public static Func<KeyValuePair<int, LoopArea>, int> LoopRegionKeyA;

		public static Func<KeyValuePair<int, LoopArea>, int> LoopRegionKeyB;

		public static Func<KeyValuePair<int, LoopArea>, LoopArea> LoopRegionValueSelector;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairE;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventPairF;

		internal KeyValuePair<int, EVENTLINE> PickMaxEventA(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			// Ties go to b: keys 3 and 3 return b, keys 5 and 3 return a. Folding over keys 1, 4,
			// 2 keeps 4. The E and F variants below behave the same.
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}

		internal KeyValuePair<int, EVENTLINE> PickMaxEventB(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}

		internal KeyValuePair<int, EVENTLINE> PickMaxEventC(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}

		internal KeyValuePair<int, EVENTLINE> PickMaxEventD(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}

		/// <summary>
		/// Key and value selectors, e.g. for ordering dictionary entries by key and then taking
		/// their values; the A and B variants are identical.
		/// </summary>
		internal int GetLeafKeyA(KeyValuePair<int, LoopLea> s)
		{
			return s.Key;
		}

		internal int GetLeafKeyB(KeyValuePair<int, LoopLea> x)
		{
			return x.Key;
		}

		internal LoopLea GetLeafValue(KeyValuePair<int, LoopLea> x)
		{
			return x.Value;
		}

		internal int GetRegionKeyA(KeyValuePair<int, LoopArea> s)
		{
			return s.Key;
		}

		internal int GetRegionKeyB(KeyValuePair<int, LoopArea> x)
		{
			return x.Key;
		}

		internal LoopArea GetRegionValue(KeyValuePair<int, LoopArea> x)
		{
			return x.Value;
		}

		internal KeyValuePair<int, EVENTLINE> PickMaxEventE(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}

		internal KeyValuePair<int, EVENTLINE> PickMaxEventF(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			if (!(a.Key > b.Key))
			{
				return b;
			}
			return a;
		}
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed class CutContext
	{
		public LoopLea TargetLeaf;

		/// <summary>
		/// Same == comparison as MatchesLeafIdentity, so both return the same result for any leaf.
		/// </summary>
		internal bool MatchesLeaf(LoopLea s)
		{
			return s == TargetLeaf;
		}

		internal bool MatchesLeafIdentity(LoopLea s)
		{
			return s == TargetLeaf;
		}
	}

	[LicenseProvider(typeof(AppLicenseProvider))]
	private sealed partial class LoopLeafHolder
	{
		/// <summary>
		/// Lets one LoopLea be shared and updated through a single holder object.
		/// </summary>
		public LoopLea LeafValue;
	}
}
