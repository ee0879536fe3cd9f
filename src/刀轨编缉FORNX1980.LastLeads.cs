/*
 * Splits a CAM path's toolpath events into nested groups of Loopcut, LoopArea and LoopLea
 * segments, then returns the trailing segments. A first pass finds the MCS Z height of the first
 * motion's end point. A second pass moves every motion end point into the MCS. A motion that ends
 * back at that height (within 0.001) either opens a segment or closes the current one. Motions at
 * other heights go through a Leastate machine that files each event into the current segment's
 * lists. Distances measured against the value read from the tool decide whether a new segment
 * stays in the current area or starts a new area or Loopcut.
 */
using BSPLINE;
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Returns the LoopLea segments counted back from the end of the path, stopping once leacount
    /// segments with cutting moves are taken, in path order; a null path gives an empty array. As a
    /// side effect it rebuilds the instance fields loopCuts, loopAreas and pathEvents.
    /// </summary>
    public LoopLea[] GetLastLea(OrientGeometry mcs, Tool tool, Path path, int leacount)
    {
        List<LoopLea> retlas = new List<LoopLea>();

        if (path != null)
        {
            // All Z comparisons and distances below use points in this MCS, so the matrix must be
            // built before either pass.
            MillOrientGeomBuilder orientBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
            CoordinateSystem mcsCsys = (CoordinateSystem)GetMcs(orientBuilder);
            Matrix4x4 mat = GetMatrixAbsToMcs(mcsCsys);
            // These are instance fields, so anything a previous call built is discarded here.
            loopCuts.Clear();
            loopAreas.Clear();
            double toold;
            // This value is stored as each new Loopcut's tooldia and serves as the distance
            // threshold for joining or splitting segments.
            UfSession.Param.AskDoubleValue(tool.Tag, 1000, out toold);

            //前一刀路到当前点的两端距离
            void LeaDistance(LoopArea area, int leaindex, Point3d poi, out double dsta, out double dend)
            {
                // The first segment of an area has no predecessor, so the distances are measured
                // to the area's own start and end points.
                if (leaindex == 0)
                {
                    dsta = Get2dLen_PoiToPoi(poi, area.stapoi);
                    dend = Get2dLen_PoiToPoi(poi, area.endpoi);
                    return;
                }
                LoopLea prev = area.leas[leaindex - 1];
                // side records which way the previous segment ran. When it is false, its ends are
                // swapped so dsta always measures to the end that matches side. Example: prev.side
                // false, stapoi (0,0,5), endpoi (10,0,5), poi (9,0,5) gives dsta 1 and dend 9.
                if (prev.side)
                {
                    dsta = Get2dLen_PoiToPoi(poi, prev.stapoi);
                    dend = Get2dLen_PoiToPoi(poi, prev.endpoi);
                }
                else
                {
                    dsta = Get2dLen_PoiToPoi(poi, prev.endpoi);
                    dend = Get2dLen_PoiToPoi(poi, prev.stapoi);
                }
            }

            //当前刀路终点到前一刀路的距离
            double FarDistance(LoopLea lea, LoopLea prev)
            {
                // When both segments run the same way, their end points are compared. Otherwise
                // this segment's end is compared with the previous start, so a back-and-forth
                // pattern still measures adjacent ends.
                if (lea.side == prev.side)
                {
                    return Get2dLen_PoiToPoi(lea.endpoi, prev.endpoi);
                }
                return Get2dLen_PoiToPoi(lea.endpoi, prev.stapoi);
            }

            // First pass: walk forward only until the first motion event, reading its end point
            // whatever its shape.
            PathEvent pathevent = (PathEvent)GetFirstEvent4(path);
            double zheigh = 0;
            int numevents = path.NumberOfToolpathEvents;
            int evant = 0;

            //第一个运动的终点高度
            while (true)
            {
                if (path.GetToolpathEventType(pathevent) == CamPathToolpathEventType.Motion)
                {
                    CamPathMotionType firsttype;
                    CamPathMotionShapeType firstshap;
                    path.IsToolpathEventAMotion(pathevent, out firsttype, out firstshap);
                    Point3d firstpoi;
                    if (firstshap == CamPathMotionShapeType.Linear)
                    {
                        firstpoi = path.GetLinearMotion(pathevent).EndPoint;
                    }
                    else if (firstshap == CamPathMotionShapeType.Circular)
                    {
                        firstpoi = path.GetCircularMotion(pathevent).EndPoint;
                    }
                    else if (firstshap == CamPathMotionShapeType.Helical)
                    {
                        firstpoi = path.GetHelixMotion(pathevent).EndPoint;
                    }
                    else
                    {
                        throw new Exception(ResolveTag(2998) + firstshap.ToString());
                    }
                    // If the path has no motion event, the loop ends through the count check below
                    // and zheigh stays 0.
                    zheigh = CoordinateSystemUtils.CysPoi3MultMat4(firstpoi, mat).Z;
                    break;
                }
                if (evant >= numevents)
                {
                    break;
                }
                pathevent = (PathEvent)GetNextPathEvent(pathevent);
                evant++;
            }

            // cutnow, arnow and leanow index the current Loopcut, its current LoopArea and that
            // area's current LoopLea. inloop is 1 while a segment is open at the reference height.
            // areakey is the running key for loopAreas, and strpoi is the previous motion's end
            // point.
            int cutnow = -1;
            int inloop = 0;
            int arnow = -1;
            int leanow = -1;
            int areakey = -1;
            Leastate leastate = Leastate.strreps;
            Point3d? strpoi = null;
            // The second pass restarts from the first event. pathEvents is cleared first, so it
            // holds only this path's events.
            pathevent = (PathEvent)GetFirstEvent4(path);
            evant = 0;
            pathEvents.Clear();
            pathEvents.Add(pathevent);

            while (true)
            {
                if (path.GetToolpathEventType(pathevent) != CamPathToolpathEventType.Motion)
                {
                    // A non-motion event is attached to whatever segment is current. Events that
                    // come before any motion has opened a segment are not attached. The event keeps
                    // its running index in num.
                    if (cutnow >= 0)
                    {
                        // The event goes into leaevens only, not into any of the motion lists.
                        LoopLea owner = loopCuts[cutnow].areas[arnow].leas[leanow];
                        owner.leaevens.Add(new EVENTLINE() { pathevent = pathevent, linepoi = null, lea = owner, num = evant });
                    }
                }
                else
                {
                    CamPathMotionType motype;
                    CamPathMotionShapeType shap;
                    path.IsToolpathEventAMotion(pathevent, out motype, out shap);
                    Linepoint linepoi = null;
                    Point3d poi;
                    // A Linepoint, Arcpoint or Helixpoint is only built once a previous end point
                    // exists, so the first motion of the path carries a null linepoi.
                    if (shap == CamPathMotionShapeType.Linear)
                    {
                        PathLinearMotion linear = path.GetLinearMotion(pathevent);
                        poi = CoordinateSystemUtils.CysPoi3MultMat4(linear.EndPoint, mat);
                        if (strpoi.HasValue)
                        {
                            linepoi = new Linepoint() { starpoint = strpoi.Value, endpoint = poi, type = motype, feed = linear.IsCustomFeedrate, shap = shap };
                        }
                    }
                    else if (shap == CamPathMotionShapeType.Circular)
                    {
                        PathCircularMotion arc = path.GetCircularMotion(pathevent);
                        poi = CoordinateSystemUtils.CysPoi3MultMat4(arc.EndPoint, mat);
                        if (strpoi.HasValue)
                        {
                            linepoi = new Arcpoint() { CENT = arc.ArcCenter, Radius = arc.ArcRadius, starpoint = strpoi.Value, endpoint = poi, DIR = arc.Direction, ZVEC = arc.ArcAxis, type = motype, feed = arc.IsCustomFeedrate, shap = shap };
                        }
                    }
                    else if (shap == CamPathMotionShapeType.Helical)
                    {
                        PathHelixMotion helix = path.GetHelixMotion(pathevent);
                        poi = CoordinateSystemUtils.CysPoi3MultMat4(helix.EndPoint, mat);
                        if (strpoi.HasValue)
                        {
                            linepoi = new Helixpoint() { CENT = helix.ArcCenter, Radius = helix.ArcRadius, starpoint = strpoi.Value, endpoint = poi, DIR = helix.Direction, ZVEC = helix.ArcAxis, type = motype, NUM = GetNumberOfRevolutions(helix), shap = shap };
                        }
                    }
                    else
                    {
                        throw new Exception(ResolveTag(3010) + shap.ToString());
                    }

                    // A motion that ends where the previous one ended is skipped for grouping, but
                    // strpoi is still updated below.
                    if (!strpoi.HasValue || !ArePointsEqual(strpoi.Value, poi))
                    {
                        // The first motion always lands here, because its end point goes through
                        // the same transform used for zheigh. It therefore opens the first Loopcut
                        // before any other branch can index loopCuts.
                        if (Math.Abs(poi.Z - zheigh) < 0.001)
                        {
                            #region 安全高度
                            // Reaching the reference height while no segment is open starts one,
                            // and reaching it again closes that segment.
                            if (inloop == 0)
                            {
                                bool near = false;
                                double dsta = 0;
                                if (strpoi.HasValue)
                                {
                                    double dend;
                                    LeaDistance(loopCuts[cutnow].areas[arnow], leanow, poi, out dsta, out dend);
                                    // near is true when this point is within the threshold of
                                    // either matching end of the previous segment in the current
                                    // area.
                                    near = dsta < toold || dend < toold;
                                }
                                if (near)
                                {
                                    LoopLea lx = new LoopLea();
                                    leanow++;
                                    lx.area = loopCuts[cutnow].areas[arnow];
                                    if (linepoi != null)
                                    {
                                        EVENTLINE ev = new EVENTLINE() { pathevent = pathevent, linepoi = linepoi, lea = lx, num = evant };
                                        lx.strreps.Add(ev);
                                        lx.leaevens.Add(ev);
                                    }
                                    lx.stapoi = poi;
                                    // The new segment's side is true when it starts next to the
                                    // previous segment's matching start, which keeps LeaDistance
                                    // and FarDistance oriented for the next segment.
                                    lx.side = dsta < toold;
                                    leastate = Leastate.strreps;
                                    loopCuts[cutnow].areas[arnow].leas.Add(lx);
                                    inloop = 1;
                                }
                                else
                                {
                                    // A point far from the previous segment starts a fresh Loopcut
                                    // with one area and one segment, and the indices restart at 0
                                    // within it.
                                    Loopcut lis = new Loopcut();
                                    cutnow++;
                                    lis.tooldia = toold;
                                    loopCuts.Add(lis);
                                    inloop = 1;

                                    LoopArea ln = new LoopArea();
                                    arnow = 0;
                                    areakey++;
                                    ln.key = areakey;
                                    loopAreas.Add(areakey, ln);
                                    ln.stapoi = poi;

                                    LoopLea lo = new LoopLea();
                                    leanow = 0;
                                    lo.area = ln;
                                    EVENTLINE ev = new EVENTLINE() { pathevent = pathevent, linepoi = linepoi, lea = lo, num = evant };
                                    lo.strreps.Add(ev);
                                    lo.leaevens.Add(ev);
                                    lo.stapoi = poi;
                                    lo.side = true;
                                    leastate = Leastate.strreps;
                                    ln.leas.Add(lo);
                                    loopCuts[cutnow].areas.Add(ln);
                                    ln.loopcut = loopCuts[cutnow];
                                    loopCuts[cutnow].stapoi = poi;
                                }
                            }
                            else if (inloop == 1)
                            {
                                LoopLea lea = loopCuts[cutnow].areas[arnow].leas[leanow];
                                bool split = false;
                                // The split test needs at least two earlier segments in the area.
                                // With leanow 0 or 1 the closing segment always stays where it is.
                                if (leanow > 1)
                                {
                                    // Example: with a threshold of 10, an end point 12 away from
                                    // the previous segment's matching end sets split.
                                    split = !(FarDistance(lea, loopCuts[cutnow].areas[arnow].leas[leanow - 1]) < toold);
                                }
                                EVENTLINE ev = new EVENTLINE() { pathevent = pathevent, linepoi = linepoi, lea = lea, num = evant };
                                lea.endpoi = poi;
                                lea.departure.Add(ev);
                                lea.leaevens.Add(ev);
                                leastate = Leastate.departure;
                                if (split)
                                {
                                    // The closing segment is moved out of its area into a new
                                    // Loopcut and LoopArea of its own. cutnow then points at the
                                    // new Loopcut, so the end points set below belong to it.
                                    loopCuts[cutnow].areas[arnow].leas.Remove(lea);
                                    Loopcut lis = new Loopcut();
                                    cutnow++;
                                    lis.tooldia = toold;
                                    loopCuts.Add(lis);
                                    lis.stapoi = lea.stapoi;
                                    leanow = 0;

                                    LoopArea ln = new LoopArea();
                                    arnow = 0;
                                    areakey++;
                                    ln.key = areakey;
                                    loopAreas.Add(areakey, ln);
                                    ln.stapoi = lea.stapoi;
                                    ln.leas.Add(lea);
                                    lea.area = ln;
                                    ln.loopcut = lis;
                                    lis.areas.Add(ln);
                                }
                                // The closing point becomes the end of the current area and
                                // Loopcut, and inloop returns to 0 so the next motion at this
                                // height opens a segment.
                                loopCuts[cutnow].areas[arnow].endpoi = poi;
                                loopCuts[cutnow].endpoi = poi;
                                inloop = 0;
                            }
                            #endregion
                        }
                        else
                        {
                            // Motions away from the reference height belong to the segment that is
                            // currently open.
                            LoopLea lea = loopCuts[cutnow].areas[arnow].leas[leanow];
                            EVENTLINE it = new EVENTLINE();
                            it.pathevent = pathevent;
                            it.linepoi = linepoi;
                            it.lea = lea;
                            it.num = evant;
                            bool jump = false;

                            #region 运动状态
                            // Before any approach or cut, Rapid and Traversal moves stay in
                            // strreps. Any other motion type is not recorded in this state.
                            if (leastate == Leastate.strreps)
                            {
                                if (motype == CamPathMotionType.Approach)
                                {
                                    lea.approach = it;
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.approach;
                                }
                                else if (motype == CamPathMotionType.Engage || motype == CamPathMotionType.Cut || motype == CamPathMotionType.FirstCut)
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.Cut;
                                }
                                else if (motype == CamPathMotionType.Rapid || motype == CamPathMotionType.Traversal)
                                {
                                    lea.strreps.Add(it);
                                    lea.leaevens.Add(it);
                                }
                            }
                            else if (leastate == Leastate.approach)
                            {
                                // After an approach, only an engaging, cutting or stepover move is
                                // accepted, and anything else throws.
                                if (motype == CamPathMotionType.Engage || motype == CamPathMotionType.Cut || motype == CamPathMotionType.FirstCut || motype == CamPathMotionType.Stepover)
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.Cut;
                                }
                                else
                                {
                                    throw new Exception(ResolveTag(3044) + motype.ToString());
                                }
                            }
                            else if (leastate == Leastate.Cut)
                            {
                                // Retract and Departure both set the segment's end point, so
                                // endpoi tracks the last move that leaves the cut.
                                if (motype == CamPathMotionType.Retract)
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.retract;
                                    lea.endpoi = poi;
                                    loopCuts[cutnow].areas[arnow].endpoi = poi;
                                }
                                else if (motype == CamPathMotionType.Departure)
                                {
                                    lea.departure.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.departure;
                                    lea.endpoi = poi;
                                    loopCuts[cutnow].areas[arnow].endpoi = poi;
                                }
                                else if (motype == CamPathMotionType.Traversal || motype == CamPathMotionType.Rapid)
                                {
                                    // A rapid or traversal during cutting ends this segment, and
                                    // the event is filed by the jump handling below instead of
                                    // here.
                                    jump = true;
                                }
                                else
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                }
                            }
                            else if (leastate == Leastate.retract)
                            {
                                // From retract, a Stepover or Engage goes back to cutting, so one
                                // segment can hold several passes joined by retracts.
                                if (motype == CamPathMotionType.Departure)
                                {
                                    lea.departure.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.departure;
                                    lea.endpoi = poi;
                                    loopCuts[cutnow].areas[arnow].endpoi = poi;
                                }
                                else if (motype == CamPathMotionType.Retract)
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                    lea.endpoi = poi;
                                    loopCuts[cutnow].areas[arnow].endpoi = poi;
                                }
                                else if (motype == CamPathMotionType.Stepover || motype == CamPathMotionType.Engage)
                                {
                                    lea.cuts.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.Cut;
                                }
                                else if (motype == CamPathMotionType.Traversal || motype == CamPathMotionType.Rapid)
                                {
                                    jump = true;
                                }
                                else
                                {
                                    throw new Exception(ResolveTag(3062) + motype.ToString());
                                }
                            }
                            else if (leastate == Leastate.departure)
                            {
                                // After departure, any move other than Departure or Retract starts
                                // a new segment through the jump handling.
                                if (motype == CamPathMotionType.Departure || motype == CamPathMotionType.Retract)
                                {
                                    lea.departure.Add(it);
                                    lea.leaevens.Add(it);
                                    leastate = Leastate.departure;
                                    lea.endpoi = poi;
                                    loopCuts[cutnow].areas[arnow].endpoi = poi;
                                }
                                else
                                {
                                    jump = true;
                                }
                            }
                            #endregion

                            #region 跳转到新的刀路
                            if (jump)
                            {
                                // The jumping event becomes the first strreps entry of a new
                                // segment. it.lea is reassigned to that segment in each branch.
                                LoopArea area = loopCuts[cutnow].areas[arnow];
                                double dsta, dend;
                                double dfar = 0;
                                LeaDistance(area, leanow, poi, out dsta, out dend);
                                if (leanow != 0)
                                {
                                    dfar = FarDistance(lea, area.leas[leanow - 1]);
                                }

                                bool newarea = false;
                                // dfar is 0 for the area's first segment, so this branch needs
                                // leanow of at least 1. That is why leas[leanow - 1] can be read
                                // below.
                                if (dfar > toold)
                                {
                                    // The just-finished segment ended too far from its
                                    // predecessor, so it is moved into a new area of its own. The
                                    // old area then ends where the predecessor ended.
                                    LoopArea ln = new LoopArea();
                                    loopCuts[cutnow].areas.Add(ln);
                                    lea.side = true;
                                    lea.area = ln;
                                    ln.leas.Add(lea);
                                    area.endpoi = area.leas[leanow - 1].endpoi;
                                    area.leas.Remove(lea);
                                    arnow++;
                                    areakey++;
                                    ln.key = areakey;
                                    loopAreas.Add(areakey, ln);
                                    ln.stapoi = lea.stapoi;
                                    ln.endpoi = lea.endpoi;
                                    ln.loopcut = loopCuts[cutnow];
                                    // Continuing next to the moved segment's start keeps the new
                                    // segment in the new area at index 1. Otherwise a second new
                                    // area is opened below, and arnow advances twice in total.
                                    if (Get2dLen_PoiToPoi(poi, lea.stapoi) < toold)
                                    {
                                        LoopLea lx = new LoopLea();
                                        leanow = 1;
                                        lx.area = ln;
                                        it.lea = lx;
                                        lx.strreps.Add(it);
                                        lx.leaevens.Add(it);
                                        lx.stapoi = poi;
                                        lx.side = true;
                                        leastate = Leastate.strreps;
                                        ln.leas.Add(lx);
                                    }
                                    else
                                    {
                                        newarea = true;
                                    }
                                }
                                else if (dsta < toold || dend < toold)
                                {
                                    // Example: with a threshold of 10, a dfar of 3 and a dsta of
                                    // 4, the new segment joins the current area with side true.
                                    LoopLea lx = new LoopLea();
                                    leanow++;
                                    lx.area = area;
                                    it.lea = lx;
                                    lx.strreps.Add(it);
                                    lx.leaevens.Add(it);
                                    lx.stapoi = poi;
                                    leastate = Leastate.strreps;
                                    lx.side = dsta < toold;
                                    area.leas.Add(lx);
                                }
                                else
                                {
                                    newarea = true;
                                }

                                // A new area inside the same Loopcut starts with this point and a
                                // segment at index 0.
                                if (newarea)
                                {
                                    LoopArea ln = new LoopArea();
                                    arnow++;
                                    areakey++;
                                    ln.key = areakey;
                                    loopAreas.Add(areakey, ln);
                                    ln.stapoi = poi;
                                    LoopLea lx = new LoopLea();
                                    leanow = 0;
                                    lx.area = ln;
                                    it.lea = lx;
                                    lx.strreps.Add(it);
                                    lx.leaevens.Add(it);
                                    lx.stapoi = poi;
                                    lx.side = true;
                                    leastate = Leastate.strreps;
                                    ln.leas.Add(lx);
                                    loopCuts[cutnow].areas.Add(ln);
                                    ln.loopcut = loopCuts[cutnow];
                                }
                            }
                            #endregion
                        }
                    }
                    // strpoi is updated for every motion, including skipped ones, so the next
                    // Linepoint starts from this end point.
                    strpoi = poi;
                }

                // evant counts from 0 at the first event, and every visited event is also appended
                // to pathEvents.
                if (evant >= numevents)
                {
                    break;
                }
                pathevent = (PathEvent)GetNextPathEvent(pathevent);
                evant++;
                pathEvents.Add(pathevent);
            }

            List<LoopLea> leass = new List<LoopLea>();
            // Segments are flattened area by area in loopAreas enumeration order, and in list
            // order within each area.
            foreach (var pair in loopAreas)
            {
                foreach (LoopLea l in pair.Value.leas)
                {
                    leass.Add(l);
                }
            }
            // Example: segments A (cuts), B (no cuts) and C (cuts) with leacount 2 give C, B, A,
            // which is reversed to A, B, C. With leacount 1, only C is returned.
            for (int loopnow = leass.Count - 1; loopnow >= 0; loopnow--)
            {
                retlas.Add(leass[loopnow]);
                if (leass[loopnow].cuts.Count > 0)
                {
                    leacount--;
                }
                // Only segments holding cutting moves count toward leacount, and segments without
                // cuts found on the way are still returned. A leacount of 0 or less never reaches
                // 0 on a segment with cuts, so every segment is returned.
                if (leacount == 0 && leass[loopnow].cuts.Count > 0)
                {
                    break;
                }
            }
        }
        // The backward walk collected segments last to first, so reversing restores path order.
        retlas.Reverse();
        return retlas.ToArray();
    }
}
