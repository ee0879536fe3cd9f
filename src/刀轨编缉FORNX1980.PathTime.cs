/*
 * Estimates machining time for NX CAM tool paths by summing, for each linear, circular and helical
 * motion, its geometric length divided by its feed rate. Feed rates are read from this.path for
 * each event, converted (per-minute kept, per-revolution scaled by the caller's speedvalue, any
 * other unit fixed at 8000) and stored on the EVENTLINE, and the three length helpers then read
 * that stored feed, so the conversion must come first. One overload times a flat dictionary of
 * events; the other walks cuts, areas and leas and writes a subtotal into each level's time.
 * Static helpers find where two 3D segments cross or, when collinear, overlap, using
 * FindIntersection to overlap their parameter ranges.
 */
using BSPLINE;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Events whose linepoi is null, or whose shape is none of the three handled ones, add nothing
    /// to the total; an empty dictionary returns 0.
    /// </summary>
    public double GetPathTime(double speedvalue, Dictionary<int, EVENTLINE> evens)
    {
        List<EVENTLINE> evenlines = new List<EVENTLINE>();
        List<EVENTLINE> evenarcs = new List<EVENTLINE>();
        List<EVENTLINE> evenhelixs = new List<EVENTLINE>();
        foreach (KeyValuePair<int, EVENTLINE> keyValuePair in evens)
        {
            EVENTLINE eVENTLINE = keyValuePair.Value;
            // The dictionary key is copied into num for every event, including ones that are not
            // timed.
            eVENTLINE.num = keyValuePair.Key;
            if (eVENTLINE.linepoi != null)
            {
                if (eVENTLINE.linepoi.shap == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = this.path.GetLinearMotion(eVENTLINE.pathevent);
                    double value;
                    CamPathFeedUnitType unitType;
                    linearMotion.GetFeedrate(out value, out unitType);
                    // Per-revolution feeds are multiplied by speedvalue, so 0.1 per revolution at
                    // a speedvalue of 3000 gives 300; any other unit falls back to the fixed 8000.
                    if (unitType == CamPathFeedUnitType.PerMinute)
                        eVENTLINE.feedvalue = value;
                    else if (unitType == CamPathFeedUnitType.PerRevolution)
                        eVENTLINE.feedvalue = value * speedvalue;
                    else eVENTLINE.feedvalue = 8000;
                    evenlines.Add(eVENTLINE);
                }
                else if (eVENTLINE.linepoi.shap == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = this.path.GetCircularMotion(eVENTLINE.pathevent);
                    double value;
                    CamPathFeedUnitType unitType;
                    circularMotion.GetFeedrate(out value, out unitType);
                    if (unitType == CamPathFeedUnitType.PerMinute)
                        eVENTLINE.feedvalue = value;
                    else if (unitType == CamPathFeedUnitType.PerRevolution)
                        eVENTLINE.feedvalue = value * speedvalue;
                    else eVENTLINE.feedvalue = 8000;
                    evenarcs.Add(eVENTLINE);
                }
                else if (eVENTLINE.linepoi.shap == CamPathMotionShapeType.Helix)
                {
                    PathHelixMotion helixMotion = this.path.GetHelixMotion(eVENTLINE.pathevent);
                    double value;
                    CamPathFeedUnitType unitType;
                    helixMotion.GetFeedrate(out value, out unitType);
                    if (unitType == CamPathFeedUnitType.PerMinute)
                        eVENTLINE.feedvalue = value;
                    else if (unitType == CamPathFeedUnitType.PerRevolution)
                        eVENTLINE.feedvalue = value * speedvalue;
                    else eVENTLINE.feedvalue = 8000;
                    evenhelixs.Add(eVENTLINE);
                }
            }
        }
        // Each helper returns length divided by feed, so the sum is in the time unit of the feed,
        // for example minutes for a per-minute feed.
        double linetime = GetLineLen(evenlines);
        double arctime = GetArcLen(evenarcs);
        double helixtime = GetHeixLen(evenhelixs);
        double time = (linetime + arctime + helixtime);

        return time;
    }
    /// <summary>
    /// Same feed handling as the dictionary overload, but totals are built bottom-up: each lea's
    /// time is stored on the lea, summed into its area, then into its cut, and the grand total is
    /// returned. num is not set here.
    /// </summary>
    public double GetPathTime(double speedvalue, List<Loopcut> cuts)
    {
        double time = 0;
        foreach (Loopcut cut in cuts)
        {
            double cutime = 0;
            foreach (LoopArea area in cut.areas)
            {
                double areatime = 0;
                foreach (LoopLea lea in area.leas)
                {
                    // New lists for each lea keep each lea's time limited to its own events.
                    List<EVENTLINE> evenlines = new List<EVENTLINE>();
                    List<EVENTLINE> evenarcs = new List<EVENTLINE>();
                    List<EVENTLINE> evenhelixs = new List<EVENTLINE>();
                    double letime = 0;
                    foreach (EVENTLINE leaeven in lea.leaevens)
                    {
                        if (leaeven.linepoi != null)
                        {
                            if (leaeven.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion linearMotion = this.path.GetLinearMotion(leaeven.pathevent);
                                double value;
                                CamPathFeedUnitType unitType;
                                linearMotion.GetFeedrate(out value, out unitType);
                                if (unitType == CamPathFeedUnitType.PerMinute)
                                    leaeven.feedvalue = value;
                                else if (unitType == CamPathFeedUnitType.PerRevolution)
                                    leaeven.feedvalue = value * speedvalue;
                                else leaeven.feedvalue = 8000;
                                evenlines.Add(leaeven);
                            }
                            else if (leaeven.linepoi.shap == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circularMotion = this.path.GetCircularMotion(leaeven.pathevent);
                                double value;
                                CamPathFeedUnitType unitType;
                                circularMotion.GetFeedrate(out value, out unitType);
                                if (unitType == CamPathFeedUnitType.PerMinute)
                                    leaeven.feedvalue = value;
                                else if (unitType == CamPathFeedUnitType.PerRevolution)
                                    leaeven.feedvalue = value * speedvalue;
                                else leaeven.feedvalue = 8000;
                                evenarcs.Add(leaeven);
                            }
                            else if (leaeven.linepoi.shap == CamPathMotionShapeType.Helix)
                            {
                                PathHelixMotion helixMotion = this.path.GetHelixMotion(leaeven.pathevent);
                                double value;
                                CamPathFeedUnitType unitType;
                                helixMotion.GetFeedrate(out value, out unitType);
                                if (unitType == CamPathFeedUnitType.PerMinute)
                                    leaeven.feedvalue = value;
                                else if (unitType == CamPathFeedUnitType.PerRevolution)
                                    leaeven.feedvalue = value * speedvalue;
                                else leaeven.feedvalue = 8000;
                                evenhelixs.Add(leaeven);
                            }
                        }
                    }
                    letime += GetLineLen(evenlines);
                    letime += GetArcLen(evenarcs);
                    letime += GetHeixLen(evenhelixs);
                    lea.time = letime;
                    areatime += letime;
                }
                area.time = areatime;
                cutime += areatime;

            }
            cut.time = cutime;
            time += cutime;
        }
        return time;
    }

    /// <summary>
    /// 计算所有线长
    /// </summary>
    /// <returns></returns>
    public double GetLineLen(List<EVENTLINE> lines)
    {
        // Despite the name, each segment adds its straight start-to-end distance divided by its
        // feed, which is a time; a 30 mm move at 300 per minute adds 0.1.
        double poilen = 0;
        foreach (EVENTLINE line in lines)
        {
            poilen += GetLen_PoiToPoi(line.linepoi.starpoint, line.linepoi.endpoint) / line.feedvalue;
        }
        return poilen;
    }
    public double GetArcLen(List<EVENTLINE> arcs)
    {
        double arclen = 0;
        foreach (EVENTLINE arc in arcs)
        {
            double angle;

            // The cast expects every circular event's linepoi to be an Arcpoint; any other type
            // throws.
            Arcpoint arcpoint_new = (Arcpoint)arc.linepoi;
            // A start angle above the end angle is taken to wrap past 2π: start 5.5 and end 0.5
            // give 2π - 5.0, about 1.283 rad. Equal angles give a zero sweep, not a full circle.
            if (arcpoint_new.date.strang > arcpoint_new.date.endang)
                angle = (2 * Math.PI) - (arcpoint_new.date.strang - arcpoint_new.date.endang);
            else
                angle = arcpoint_new.date.endang - arcpoint_new.date.strang;

            // Sweep times radius is the arc length, which is then divided by the feed as for
            // lines.
            angle *= arcpoint_new.Radius;
            arclen += angle / arc.feedvalue;

        }
        return arclen;
    }
    public double GetHeixLen(List<EVENTLINE> heixs)
    {
        double heixlen = 0;
        foreach (EVENTLINE hei in heixs)
        {
            Helixpoint helix_poi = (Helixpoint)hei.linepoi;
            // The Z drop is split into NUM equal parts, each unrolled as the hypotenuse of one
            // full circumference and that part: radius 5, NUM 2 and a drop of 10 give h = 5, about
            // 31.81 per part and 63.62 in all. The sign of h does not matter because it is
            // squared.
            double h = (helix_poi.starpoint.Z - helix_poi.endpoint.Z) / helix_poi.NUM;
            double len = Math.Sqrt(Math.Pow(2 * Math.PI * helix_poi.Radius, 2) + Math.Pow(h, 2));
            double len_all = len * helix_poi.NUM;
            heixlen += len_all / hei.feedvalue;

        }
        return heixlen;
    }
    /// <summary>
    ///线段求交点
    /// </summary> 
    /// <param name="InterPoi">交点</param>
    /// <returns>数量</returns>  
    public static int FindIntersection3D(NXOpen.Point3d P0, NXOpen.Point3d D0, NXOpen.Point3d P1, NXOpen.Point3d D1, out NXOpen.Point3d[] InterPoi)
    {
        // A crossing sets only InterPoi[0]; a collinear overlap sets up to two entries; entries
        // past the returned count stay default points.
        InterPoi = new NXOpen.Point3d[2];
        // By VecGetFromPoiToPoi's argument order, D2 is P1 - P0 and D4 is D1 - P1.
        NXOpen.Vector3d D2 = VecGetFromPoiToPoi(P1, P0);
        NXOpen.Vector3d D3 = GetVectorFromPoints(D0, P0);
        NXOpen.Vector3d D4 = VecGetFromPoiToPoi(D1, P1);
        NXOpen.Vector3d dir0 = StandardizeVector(D3);
        NXOpen.Vector3d dir1 = GetVec_standard(D4);
        NXOpen.Vector3d normal = GetVec_CrossProduct(dir0, dir1);
        double k1 = GetVectorMagnitude(normal);
        double k2 = GetVectorMagnitude(D3);
        //判断是否平行
        if (k1 > 1e-8)
        {
            // With normal = dir0 × dir1, a D5 = D2 × dir1 that points against normal means the
            // crossing lies behind P0, so no hit is returned.
            NXOpen.Vector3d D5 = CrossProduct(D2, dir1);
            if (GeometryMath2.VecMultVec(StandardizeVector(D5), normal) < 0)
                return 0;
            // param1 is the crossing's distance along dir0 divided by the length of D3, so 0
            // is P0 and 1 is the far end of the first segment.
            double param1 = GetVectorMagnitude(D5) / k1;
            param1 /= k2;
            if (param1 > 1)
                return 0;
            // The same test on D2 × dir0 places the crossing on the second segment, and dividing
            // by the length of D4 makes 1 stand for D1.
            NXOpen.Vector3d D6 = CrossProduct(D2, dir0);
            if (DotProduct(GetVec_standard(D6), normal) < 0)
                return 0;
            double param2 = GetVectorMagnitude(D6) / k1;
            param2 /= GetVectorMagnitude(D4);
            if (param2 > 1)
                return 0;
            // The point is built on the first segment only; param2 serves just for the range
            // checks.
            InterPoi[0] = AddVectorToPoint(P0, ScaleVector(D3, param1));
            return 1;
        }
        else
        {
            // In the parallel case, P1 off the first segment's line means the segments cannot
            // meet; otherwise they are collinear.
            k1 = GetVectorMagnitude(CrossProduct(D2, dir0));
            if (k1 > 1e-8)
                return 0;
            // u and v place P1 and D1 on the first segment's 0 to 1 scale and are ordered into
            // paramMin and paramMax before being overlapped with 0 to 1.
            double u = DotProduct(dir0, D2) / k2;
            double v = u + DotProduct(dir0, D4) / k2;
            double paramMin = u < v ? u : v;
            double paramMax = u > v ? u : v;
            double[] x0;
            int intnum = FindIntersection(0, 1, paramMin, paramMax, out x0);
            for (int i = 0; i < intnum; i++)
            {
                InterPoi[i] = AddVectorToPoint(P0, ScaleVector(D3, x0[i]));
            }
            return intnum;
        }
    }
    public static NXOpen.Vector3d VecGetFromPoiToPoi(NXOpen.Point3d str, NXOpen.Point3d end)
    {
        // The result is str minus end, so it points from end to str: str (3,0,0) and end (1,0,0)
        // give (2,0,0).
        NXOpen.Vector3d vec = new NXOpen.Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
        return vec;
    }
    public static NXOpen.Point3d PoiAddVec(NXOpen.Point3d poi1, NXOpen.Vector3d poi2)
    {
        NXOpen.Point3d poi = new NXOpen.Point3d();
        poi.X = poi1.X + poi2.X;
        poi.Y = poi1.Y + poi2.Y;
        poi.Z = poi1.Z + poi2.Z;
        return poi;
    }
    /// <summary>
    /// Overlaps [U0,U1] with [V0,V1], both expected in low-to-high order. Returns 0 when they are
    /// disjoint, 2 with the overlap's ends in W, or 1 with the single shared value when the ranges
    /// only touch.
    /// </summary>
    public static int FindIntersection(double U0, double U1, double V0, double V1, out double[] W)
    {
        W = new double[2];
        if (U1 < V0 || U0 > V1)
            return 0;
        if (U1 > V0)
        {
            if (U0 < V1)
            {
                W[0] = U0 < V0 ? V0 : U0;
                // For example, [0,1] with [0.25,3] gives 0.25 and 1.
                W[1] = U1 > V1 ? V1 : U1;
                return 2;
            }
            // Reached only when U0 equals V1, so U0 is the one common value.
            W[0] = U0;
            return 1;
        }
        // Reached only when U1 equals V0, as in [0,1] with [1,2], which gives 1.
        W[0] = U1;
        return 1;
    }
}
