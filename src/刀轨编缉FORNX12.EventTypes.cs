/*
 * Declares the data records that describe CAM path motion, plus small predicate and selector
 * helpers used to search them. EVENTLINE ties an NXOpen PathEvent to a curve, a number, a feed
 * value, a Linepoint and a LoopLea. Linepoint carries start and end points and motion types, and
 * Arcpoint and Helixpoint extend it with circle data. Each helper class holds one captured value
 * and exposes predicates that compare a candidate against it. DelegateCache holds static delegate
 * slots next to instance methods whose signatures fit them: largest-key pickers and key or value
 * projections for dictionary entries.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Utilities;
using System.Windows.Forms;
using NXOpen.CAM;
using NXOpen.Positioning;
using NXOpen.UF;
using NXOpen.Gateway;
using NXOpen.Features;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.Remoting.Channels;
using NXOpen.Assemblies;
using System.Reflection.Emit;

public partial class 刀轨编缉FORNX12
{
    public class EVENTLINE
    {
        public 刀轨编缉FORNX12.LoopLea LeadIn;
        public NXOpen.CAM.PathEvent pathevent;
        public 刀轨编缉FORNX12.Linepoint linepoi;
        public NXOpen.Curve curve;
        public int Number;
        public double feedvalue;

        public EVENTLINE()
        {
        }
    }

    /// <summary>
    /// Arcpoint and Helixpoint derive from this, so code that takes a Linepoint can also receive
    /// either kind and read its start and end points.
    /// </summary>
    public class Linepoint
    {
        public NXOpen.Point3d starpoint;         //開始點
        public NXOpen.Point3d endpoint;          //結束點
        public NXOpen.CAM.CamPathMotionType MotionType;  //運動類型
        public NXOpen.CAM.CamPathMotionShapeType ShapeType; //運動軌
        public bool Feed;   //进给模式,刀軸與進給一致或者線性插補

        public Linepoint()
        { }
    }


    // 圆弧点类
    public class Arcpoint : Linepoint
    {
        public NXOpen.Point3d CENT;             //圆心
        public double Radius;                        //半径
        public NXOpen.CAM.CamPathDir DIR;         //圆弧方向
        public NXOpen.Vector3d ZVEC;              //圆弧法向量 
        public 刀轨编缉FORNX12.Arcdate date;
        public Arcpoint()
        {
        }
    }

    // 螺旋线点类
    public class Helixpoint : Linepoint
    {
        public NXOpen.Point3d CENT;             //圆心
        public double Radius;                        //半径
        public NXOpen.CAM.CamPathDir DIR;         //圆弧方向
        public NXOpen.Vector3d ZVEC;              //圆弧法向量 
        /// <summary>
        /// Stored as a double, so a turn count that is not a whole number fits.
        /// </summary>
        public double NUM;                         //螺旋圈数
        public Helixpoint()
        { }
    }

    /// <summary>
    /// Set TargetArea before handing either predicate to a search. Both methods are identical and
    /// return true for an AreaLea whose Area compares equal to TargetArea with ==.
    /// </summary>
    private sealed class AreaFilter
    {
        public LoopArea TargetArea;

        internal bool MatchesArea(AreaLea s)
        {
            return s.Area == TargetArea;
        }

        internal bool IsSameArea(AreaLea s)
        {
            return s.Area == TargetArea;
        }
    }

    /// <summary>
    /// Wraps the list in an object so that a CutPointFilter can reach the list through its Cuts
    /// field.
    /// </summary>
    private sealed class LoopCutHolder
    {
        public List<Loopcut> Cuts;
    }

    private sealed class IndexCursor
    {
        /// <summary>
        /// MatchesIndex is true only for the one int equal to Index, e.g. Index 3 matches 3 and
        /// nothing else.
        /// </summary>
        public int Index;

        internal bool MatchesIndex(int s)
        {
            return s == Index;
        }
    }

    private sealed class CutPointFilter
    {
        public int Index;

        public LoopCutHolder Cuts;

        /// <summary>
        /// Reads Cuts.Cuts[Index].NextCutPoint and tests it against s.stapoi with Equals. For
        /// example, with Index 2 every candidate is compared with the third cut's NextCutPoint.
        /// Cuts must be set and Index must lie inside the list; otherwise the lookup throws.
        /// </summary>
        internal bool MatchesCutPoint(Loopcut s)
        {
            return s.stapoi.Equals(Cuts.Cuts[Index].NextCutPoint);
        }
    }

    private sealed partial class LoopLeaGuard
    {
        /// <summary>
        /// Static, so CurrentLoop on this one instance is shared by every caller that goes through
        /// Instance.
        /// </summary>
        internal static LoopLeaGuard Instance;

        public LoopLea CurrentLoop;

        internal bool IsCurrentLoop(LoopLea s) { return s == CurrentLoop; }
        internal bool MatchesCurrentLoop(LoopLea s) { return s == CurrentLoop; }
    }

    private sealed class LoopAreaGuard
    {
        public LoopLea CurrentLoop;

        internal bool IsCurrentLoop(LoopLea s) { return s == CurrentLoop; }
        internal bool IsSameLoop(LoopLea s) { return s == CurrentLoop; }
        /// <summary>
        /// These four area predicates read CurrentLoop.area, so CurrentLoop must be assigned before
        /// they run; with it null they throw NullReferenceException.
        /// </summary>
        internal bool IsCurrentArea(LoopArea s) { return s == CurrentLoop.area; }
        internal bool IsSameArea(LoopArea s) { return s == CurrentLoop.area; }
        internal bool IsAreaOfLoop(LoopArea s) { return s == CurrentLoop.area; }
        internal bool MatchesArea(LoopArea s) { return s == CurrentLoop.area; }
    }

    [Serializable]
    private sealed class DelegateCache
    {
        public static readonly DelegateCache Default;

        /// <summary>
        /// Each MaxEvent slot has the same two-entries-in, one-out shape as the PickHigherEntry
        /// methods, the form that Aggregate takes as an accumulator.
        /// </summary>
        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventFirst;

        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventSecond;

        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventThird;

        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventFourth;

        public static Func<KeyValuePair<int, LoopLea>, int> LoopLeadKeyPicker;

        public static Func<KeyValuePair<int, LoopLea>, int> LoopLeadKeySelector;

        public static Func<KeyValuePair<int, LoopLea>, LoopLea> LoopLeadValuePicker;

        public static Func<KeyValuePair<int, LoopArea>, int> LoopAreaKeyPicker;

        public static Func<KeyValuePair<int, LoopArea>, int> LoopAreaKeySelector;

        public static Func<KeyValuePair<int, LoopArea>, LoopArea> LoopAreaValuePicker;

        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventFifth;

        public static Func<KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>, KeyValuePair<int, EVENTLINE>> MaxEventSixth;

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry1(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            // Keeps a only when its key is strictly larger, so keys 7 and 3 give a, while 4 and 4
            // give b. Folded over a sequence, this leaves the entry with the largest key.
            return (a.Key <= b.Key) ? b : a;
        }

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry2(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            return (a.Key <= b.Key) ? b : a;
        }

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry3(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            return (a.Key <= b.Key) ? b : a;
        }

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry4(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            return (a.Key <= b.Key) ? b : a;
        }

        /// <summary>
        /// These return the entry's Key or Value unchanged, in the one-argument form that LINQ
        /// selectors such as OrderBy, Select or ToDictionary take.
        /// </summary>
        internal int LoopLeadKeyOf(KeyValuePair<int, LoopLea> s)
        {
            return s.Key;
        }

        internal int LoopLeadKeyOf2(KeyValuePair<int, LoopLea> x)
        {
            return x.Key;
        }

        internal LoopLea LoopLeadValueOf(KeyValuePair<int, LoopLea> x)
        {
            return x.Value;
        }

        internal int LoopAreaKeyOf(KeyValuePair<int, LoopArea> s)
        {
            return s.Key;
        }

        internal int LoopAreaKeyOf2(KeyValuePair<int, LoopArea> x)
        {
            return x.Key;
        }

        internal LoopArea LoopAreaValueOf(KeyValuePair<int, LoopArea> x)
        {
            return x.Value;
        }

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry5(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            // Same rule as the first four pickers: on equal keys the second argument wins.
            return (a.Key <= b.Key) ? b : a;
        }

        internal KeyValuePair<int, EVENTLINE> PickHigherEntry6(KeyValuePair<int, EVENTLINE> a, KeyValuePair<int, EVENTLINE> b)
        {
            return (a.Key <= b.Key) ? b : a;
        }
    }
}
