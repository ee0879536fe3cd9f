/*
 * Declares arc and helix point types that extend Linepoint with a center, radius, CamPathDir
 * direction and axis vector, plus small predicate and selector holders nested in the enclosing
 * class. Each holder keeps one value in a field, and that field must be set before its method is
 * used as a delegate in a list search. AggregateHelpers offers one shared instance whose methods
 * either pick the larger-keyed pair or project the key or value of a dictionary entry. Its static
 * Func fields hold null until they are assigned.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpenUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX1872
{

	public partial class Linepoint
	{
	}

	public class Arcpoint : Linepoint
	{
		public Point3d CENT;

		public double Radius;

		public CamPathDir DIR;

		public Vector3d ZVEC;

		public Arcdate date;
	}

	public class Helixpoint : Linepoint
	{
		public Point3d CENT;

		public double Radius;

		public CamPathDir DIR;

		public Vector3d ZVEC;

		public double NUM;
	}

	private sealed class CutCursor
	{
		public int Index;

		/// <summary>
		/// Index defaults to 0, so an unset cursor matches only s == 0.
		/// </summary>
		internal bool MatchIndex(int s)
		{
			return s == this.Index;
		}
	}

	private sealed class CutList
	{
		public List<Loopcut> Cuts;
	}

	private sealed class CutPlacement
	{
		public int Index;

		public CutList Cuts;

		internal bool MatchCut(Loopcut s)
		{
			// Tests the start point of s against NebCutPoint of the cut at Index. Cuts and its
			// list must be non-null, and Index must lie in 0..Count-1, or the indexer throws
			// ArgumentOutOfRangeException. Equality follows Equals of the stapoi type.
			return s.stapoi.Equals(this.Cuts.Cuts[this.Index].NebCutPoint);
		}
	}

	private sealed class LoopEdgeMatcher
	{
		public LoopLea Edge;

		internal bool MatchEdge(LoopLea s)
		{
			// Compares with == against Edge. MatchEdgeAgain below runs the identical test.
			return s == this.Edge;
		}

		internal bool MatchEdgeAgain(LoopLea s)
		{
			return s == this.Edge;
		}
	}

	private sealed class AreaFilter
	{
		public LoopArea area2;

		internal bool MatchArea(AreaLea s)
		{
			// With area2 left null, this matches entries whose Area is also null under ==.
			return s.Area == this.area2;
		}

		internal bool MatchAreaAgain(AreaLea s)
		{
			return s.Area == this.area2;
		}
	}

	private sealed partial class LoopContext
	{
		public LoopLea Edge;

		internal bool MatchEdgeRef(LoopLea s)
		{
			return s == this.Edge;
		}

		internal bool MatchAreaRef(LoopArea s)
		{
			// Compares s with the area held by Edge, so Edge must be assigned before this is
			// called.
			return s == this.Edge.area;
		}
	}

	[Serializable]
	private sealed class AggregateHelpers
	{
		/// <summary>
		/// The type keeps no instance state, so this single instance can back every delegate.
		/// </summary>
		public static readonly AggregateHelpers instance2 = new AggregateHelpers();

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKey;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKeyAlt;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKeyB;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKeyC;

		public static Func<KeyValuePair<int, LoopLea>, int> LeaKey;

		public static Func<KeyValuePair<int, LoopLea>, int> LeaKeyAlt;

		public static Func<KeyValuePair<int, LoopLea>, LoopLea> LeaValue;

		public static Func<KeyValuePair<int, LoopArea>, int> AreaKey;

		public static Func<KeyValuePair<int, LoopArea>, int> AreaKeyAlt;

		public static Func<KeyValuePair<int, LoopArea>, LoopArea> AreaValue;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKeyD;

		public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxByKeyE;

		internal KeyValuePair<int, EVENTLINE> PickLarger(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			// Ties go to b. For keys 5 and 2 it returns a, and for 3 and 3 it returns b. In an
			// Aggregate fold over keys 1, 4, 4 the result is therefore the second 4: the last pair
			// with the highest key.
			return (a.Key > b.Key) ? a : b;
		}

		internal KeyValuePair<int, EVENTLINE> PickLargerAlt(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			return (a.Key > b.Key) ? a : b;
		}

		internal KeyValuePair<int, EVENTLINE> PickLargerB(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			return (a.Key > b.Key) ? a : b;
		}

		internal KeyValuePair<int, EVENTLINE> PickLargerC(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			return (a.Key > b.Key) ? a : b;
		}

		/// <summary>
		/// Returns only the int key of the entry. LeaKeyOfAlt below does the same.
		/// </summary>
		internal int LeaKeyOf(KeyValuePair<int, LoopLea> s)
		{
			return s.Key;
		}

		internal int LeaKeyOfAlt(KeyValuePair<int, LoopLea> x)
		{
			return x.Key;
		}

		internal LoopLea LeaValueOf(KeyValuePair<int, LoopLea> x)
		{
			return x.Value;
		}

		internal int AreaKeyOf(KeyValuePair<int, LoopArea> s)
		{
			return s.Key;
		}

		internal int AreaKeyOfAlt(KeyValuePair<int, LoopArea> x)
		{
			return x.Key;
		}

		/// <summary>
		/// Returns the stored LoopArea without reading the key.
		/// </summary>
		internal LoopArea AreaValueOf(KeyValuePair<int, LoopArea> x)
		{
			return x.Value;
		}

		internal KeyValuePair<int, EVENTLINE> PickLargerD(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			// Same comparison and tie rule as PickLarger: an equal key returns b.
			return (a.Key > b.Key) ? a : b;
		}

		internal KeyValuePair<int, EVENTLINE> PickLargerE(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
		{
			return (a.Key > b.Key) ? a : b;
		}
	}
}
