/*
 * Groups the motions of a CAM tool path into nested LoopLea, LoopArea and Loopcut objects and
 * returns the last few leas that contain cutting moves. A first pass takes the Z of the first
 * motion's end point as zs. A second pass walks every event: motions ending at zs open and close
 * each lea, and a small state machine sorts the motions between them into start rapids, approach,
 * cuts and departure lists. Leas are put into areas, and areas into Loopcuts, by comparing 2D
 * distances between their end points against a tool value. The shared fields loopCuts, RegionsById
 * and pathEvents are cleared and refilled on each call, so they hold only the most recent path.
 */
using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Returns leas in path order, ending with the last leacount leas that have cut events plus any
    /// non-cutting leas after them. A null path gives an empty array. A leacount of zero or less,
    /// or one larger than the number of cutting leas, returns every lea.
    /// </summary>
    public LoopLea[] GetLastLea(OrientGeometry mcs, Tool tool, Path path, int leacount)
    {
        List<LoopLea> glea = new List<LoopLea>();

        if (path != null)
        {
            // The MCS comes from an orient-geometry builder so that end points can be moved into
            // it through the matrix from GetMat4AbsToMcs before heights and distances are
            // compared.
            MillOrientGeomBuilder mposbulder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
            CoordinateSystem ncsystem = mposbulder.Mcs;
            Matrix4x4 ncmat = CoordinateSystemMath.GetMat4AbsToMcs(ncsystem);
            // loopCuts and RegionsById are fields shared with other members, so clearing them here
            // means each call overwrites the result of any earlier call.
            loopCuts.Clear();
            RegionsById.Clear();
            double tcd;
            // tcd is the tool's double parameter 1000. It becomes each Loopcut's tooldia and is
            // the distance below which two end points count as the same place when leas are joined
            // into areas.
            UfSession.Param.AskDoubleValue(tool.Tag, 1000, out tcd);

            // First pass: find the first motion event and take the MCS Z of its end point as zs.
            // In the second pass, motions ending at zs mark where each lea starts and finishes.
            PathEvent toolevent = path.GetFirstEvent();
            double zs = 0;
            int eventCount = path.NumberOfToolpathEvents;
            int eventIndex = 0;
            while (true)
            {
                if (path.GetToolpathEventType(toolevent) == CamPathToolpathEventType.Motion)
                {
                    CamPathMotionType pmt1;
                    CamPathMotionShapeType pmst1;
                    path.IsToolpathEventAMotion(toolevent, out pmt1, out pmst1);
                    Point3d poie;
                    if (pmst1 == CamPathMotionShapeType.Linear)
                    {
                        poie = GetLinearEndPoint(path.GetLinearMotion(toolevent));
                    }
                    else if (pmst1 == CamPathMotionShapeType.Circular)
                    {
                        poie = GetLinearEndPoint(path.GetCircularMotion(toolevent));
                    }
                    else if (pmst1 == CamPathMotionShapeType.Helical)
                    {
                        poie = GetLinearEndPoint(path.GetHelixMotion(toolevent));
                    }
                    else
                    {
                        // Only linear, circular and helical motions are handled; any other shape
                        // throws with a message built from a resource string and the shape name.
                        throw new Exception(string.Concat(GetObjectByTag(2998), pmst1.ToString()));
                    }
                    poie = TransformPoint(poie, ncmat);
                    zs = poie.Z;
                    break;
                }
                // If no motion is found, the loop stops at the event count and zs stays 0.
                if (eventIndex >= eventCount)
                    break;
                toolevent = toolevent.GetNext();
                eventIndex++;
            }

            // cutIndex, areaIndex and leaIndex point at the current Loopcut, its current LoopArea
            // and that area's current LoopLea, and areaKey is the last key put into RegionsById.
            // They stay at -1 until a motion at zs creates the first Loopcut.
            int cutIndex = -1;
            // level alternates on successive motions at zs: 0 means the next one starts a lea, and
            // 1 means it closes the current lea with a departure.
            int level = 0;
            int areaIndex = -1;
            int leaIndex = -1;
            int areaKey = -1;
            // state tracks which part of the current lea the off-plane motions belong to: strreps,
            // approach, cut, retract or departure.
            Leastate state = Leastate.strreps;
            // prevPoi is null until the first motion, so that motion gets no segment and is never
            // treated as joining a previous lea.
            Point3d? prevPoi = null;
            toolevent = path.GetFirstEvent();
            eventIndex = 0;
            // pathEvents receives every event visited in this pass, in path order, including
            // non-motion events.
            pathEvents.Clear();
            pathEvents.Add(toolevent);
            while (true)
            {
                if (path.GetToolpathEventType(toolevent) == CamPathToolpathEventType.Motion)
                {
                    CamPathMotionType pmt;
                    CamPathMotionShapeType pmst;
                    path.IsToolpathEventAMotion(toolevent, out pmt, out pmst);
                    // pthline is the segment from the previous end point to this one and stays
                    // null for the first motion.
                    Linepoint pthline = null;
                    Point3d poi;
                    if (pmst == CamPathMotionShapeType.Linear)
                    {
                        PathLinearMotion linearMotion = path.GetLinearMotion(toolevent);
                        poi = CoordinateSystemMath.CysPoi3MultMat4(GetLinearEndPoint(linearMotion), ncmat);
                        if (prevPoi.HasValue)
                        {
                            pthline = new Linepoint { starpoint = prevPoi.Value, endpoint = poi, type = pmt, feed = IsCustomFeedrate(linearMotion), shap = pmst };
                        }
                    }
                    else if (pmst == CamPathMotionShapeType.Circular)
                    {
                        PathCircularMotion arcMotion = path.GetCircularMotion(toolevent);
                        poi = TransformPoint(GetLinearEndPoint(arcMotion), ncmat);
                        if (prevPoi.HasValue)
                        {
                            pthline = new Arcpoint
                            {
                                CENT = arcMotion.ArcCenter,
                                Radius = GetArcRadius(arcMotion),
                                starpoint = prevPoi.Value,
                                endpoint = poi,
                                DIR = GetArcDirection(arcMotion),
                                ZVEC = GetArcAxis(arcMotion),
                                type = pmt,
                                feed = IsCustomFeedrate(arcMotion),
                                shap = pmst
                            };
                        }
                    }
                    else if (pmst == CamPathMotionShapeType.Helical)
                    {
                        PathHelixMotion helixMotion = path.GetHelixMotion(toolevent);
                        poi = TransformPoint(GetLinearEndPoint(helixMotion), ncmat);
                        if (prevPoi.HasValue)
                        {
                            pthline = new Helixpoint
                            {
                                CENT = GetArcCenter(helixMotion),
                                Radius = GetArcRadius(helixMotion),
                                starpoint = prevPoi.Value,
                                endpoint = poi,
                                DIR = GetArcDirection(helixMotion),
                                ZVEC = GetArcAxis(helixMotion),
                                type = pmt,
                                NUM = helixMotion.NumberOfRevolutions,
                                shap = pmst
                            };
                        }
                    }
                    else
                    {
                        throw new Exception(string.Concat(GetObjectByTag(3010), pmst.ToString()));
                    }

                    // A motion ending where the previous one ended is skipped by the grouping
                    // logic, but prevPoi is still updated below.
                    bool samePoi = prevPoi.HasValue && prevPoi.Value.IsNearlyEqual(poi);
                    if (!samePoi)
                    {
                        // 0.001 is the tolerance for being at zs. For example, with zs = 50 an end
                        // point at Z 50.0004 counts as on the plane, while Z 49.99 goes to the
                        // state machine below.
                        if (Math.Abs(poi.Z - zs) < 0.001)
                        {
                            if (level == 0)
                            {
                                bool nearLea = false;
                                double stadis = 0;
                                // Decide whether this lea continues the current area. The first
                                // lea of an area is compared with the area's start and end; later
                                // leas are compared with the previous lea's ends, with its side
                                // flag choosing which end is its start-side end.
                                if (prevPoi.HasValue)
                                {
                                    LoopArea curArea = loopCuts[cutIndex].areas[areaIndex];
                                    double enddis;
                                    if (leaIndex == 0)
                                    {
                                        stadis = GetTwoDLength(poi, curArea.stapoi);
                                        enddis = Get2dLen_PoiToPoi(poi, curArea.endpoi);
                                    }
                                    else
                                    {
                                        LoopLea prevLea = curArea.leas[leaIndex - 1];
                                        stadis = GetTwoDLength(poi, prevLea.side ? prevLea.stapoi : prevLea.endpoi);
                                        enddis = GetTwoDLength(poi, prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                    }
                                    // For example, with tcd = 10 a point 4 units from the previous
                                    // lea's start-side end gives stadis = 4, so nearLea is true.
                                    // If both distances are 10 or more, a new Loopcut is opened
                                    // instead.
                                    nearLea = stadis < tcd || enddis < tcd;
                                }

                                if (nearLea)
                                {
                                    LoopLea lea = new LoopLea();
                                    leaIndex++;
                                    lea.area = loopCuts[cutIndex].areas[areaIndex];
                                    if (pthline != null)
                                    {
                                        EVENTLINE evl = new EVENTLINE { pathevent = toolevent, linepoi = pthline, Lead = lea, num = eventIndex };
                                        lea.strreps.Add(evl);
                                        lea.leaevens.Add(evl);
                                    }
                                    lea.stapoi = poi;
                                    // side is true when the lea starts near the previous lea's
                                    // start-side end, and false when it starts near the other end.
                                    lea.side = stadis < tcd;
                                    state = Leastate.strreps;
                                    loopCuts[cutIndex].areas[areaIndex].leas.Add(lea);
                                }
                                else
                                {
                                    // No previous lea is near, so this motion opens a new Loopcut
                                    // holding one LoopArea and one LoopLea, all starting at this
                                    // point. The area is registered in RegionsById under the next
                                    // key.
                                    Loopcut loopcut = new Loopcut();
                                    cutIndex++;
                                    loopcut.tooldia = tcd;
                                    loopCuts.Add(loopcut);
                                    LoopArea area = new LoopArea();
                                    areaIndex = 0;
                                    areaKey++;
                                    area.key = areaKey;
                                    RegionsById.Add(areaKey, area);
                                    area.stapoi = poi;
                                    LoopLea lea = new LoopLea();
                                    leaIndex = 0;
                                    lea.area = area;
                                    EVENTLINE evl = new EVENTLINE { pathevent = toolevent, linepoi = pthline, Lead = lea, num = eventIndex };
                                    lea.strreps.Add(evl);
                                    lea.leaevens.Add(evl);
                                    lea.stapoi = poi;
                                    lea.side = true;
                                    state = Leastate.strreps;
                                    area.leas.Add(lea);
                                    loopCuts[cutIndex].areas.Add(area);
                                    area.loopcut = loopCuts[cutIndex];
                                    loopCuts[cutIndex].stapoi = poi;
                                }
                                // The next motion at zs will close this lea.
                                level = 1;
                            }
                            else if (level == 1)
                            {
                                LoopArea curArea = loopCuts[cutIndex].areas[areaIndex];
                                LoopLea curLea = curArea.leas[leaIndex];
                                bool keepLea = true;
                                // From the third lea of an area on, the closing point must lie
                                // within tcd of the previous lea's matching end: its end if both
                                // leas have the same side, otherwise its start.
                                if (leaIndex > 1)
                                {
                                    LoopLea prevLea = curArea.leas[leaIndex - 1];
                                    double backdis = GetTwoDLength(poi, curLea.side == prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                    keepLea = backdis < tcd;
                                }
                                // The closing motion is recorded as the lea's departure, and its
                                // end point becomes the lea's end.
                                EVENTLINE evl = new EVENTLINE { pathevent = toolevent, linepoi = pthline, Lead = curLea, num = eventIndex };
                                curLea.endpoi = poi;
                                curLea.departure.Add(evl);
                                curLea.leaevens.Add(evl);
                                state = Leastate.departure;
                                if (keepLea)
                                {
                                    curArea.endpoi = poi;
                                }
                                else
                                {
                                    // A lea whose end does not line up with the previous lea is
                                    // moved out of its area into a new Loopcut and LoopArea of its
                                    // own. leaIndex and areaIndex reset to 0 so that later leas
                                    // attach to it.
                                    curArea.leas.Remove(curLea);
                                    Loopcut loopcut = new Loopcut();
                                    cutIndex++;
                                    loopcut.tooldia = tcd;
                                    loopCuts.Add(loopcut);
                                    loopCuts[cutIndex].stapoi = curLea.stapoi;
                                    leaIndex = 0;
                                    LoopArea area = new LoopArea();
                                    areaIndex = 0;
                                    areaKey++;
                                    area.key = areaKey;
                                    RegionsById.Add(areaKey, area);
                                    area.stapoi = curLea.stapoi;
                                    area.leas.Add(curLea);
                                    curLea.area = area;
                                    area.loopcut = loopCuts[cutIndex];
                                    loopCuts[cutIndex].areas.Add(area);
                                    area.endpoi = poi;
                                }
                                // Whichever Loopcut now holds the lea ends at this point, and
                                // level returns to 0 for the next lea.
                                loopCuts[cutIndex].endpoi = poi;
                                level = 0;
                            }
                        }
                        else
                        {
                            // Motions off the zs plane are attached to the current lea according
                            // to state. This branch indexes loopCuts directly, so it relies on a
                            // motion at zs having already created the current lea.
                            LoopArea curArea = loopCuts[cutIndex].areas[areaIndex];
                            LoopLea curLea = curArea.leas[leaIndex];
                            EVENTLINE evl = new EVENTLINE();
                            evl.pathevent = toolevent;
                            evl.linepoi = pthline;
                            evl.Lead = curLea;
                            evl.num = eventIndex;
                            // Rapid and traversal moves are treated alike as moves between cuts.
                            bool rapid = pmt == CamPathMotionType.Rapid || pmt == CamPathMotionType.Traversal;
                            bool nextLea = false;

                            // Before any approach or cut, rapids collect in strreps; other motion
                            // types in this state go into no list.
                            if (state == Leastate.strreps)
                            {
                                if (pmt == CamPathMotionType.Approach)
                                {
                                    curLea.approach = evl;
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.approach;
                                }
                                else if (pmt == CamPathMotionType.Engage || pmt == CamPathMotionType.Cut || pmt == CamPathMotionType.FirstCut)
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.cut;
                                }
                                else if (rapid)
                                {
                                    curLea.strreps.Add(evl);
                                    curLea.leaevens.Add(evl);
                                }
                            }
                            else if (state == Leastate.approach)
                            {
                                // After an approach, the next motion must start cutting; anything
                                // else throws with a resource message and the motion type.
                                if (pmt == CamPathMotionType.Engage || pmt == CamPathMotionType.Cut || pmt == CamPathMotionType.FirstCut || pmt == CamPathMotionType.Stepover)
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.cut;
                                }
                                else
                                {
                                    throw new Exception(string.Concat(GetObjectByTag(3044), pmt.ToString()));
                                }
                            }
                            else if (state == Leastate.cut)
                            {
                                // While cutting, a retract or departure ends the cut part and
                                // moves the lea's end, a rapid closes the lea, and any other
                                // motion is added to cuts.
                                if (pmt == CamPathMotionType.Retract)
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.retract;
                                    curLea.endpoi = poi;
                                    curArea.endpoi = poi;
                                }
                                else if (pmt == CamPathMotionType.Departure)
                                {
                                    curLea.departure.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.departure;
                                    curLea.endpoi = poi;
                                    curArea.endpoi = poi;
                                }
                                else if (rapid)
                                {
                                    // The rapid itself leaves the cut, so the lea and the area end
                                    // at the last cutting point, not at the rapid's end.
                                    curLea.endpoi = prevPoi.Value;
                                    curArea.endpoi = prevPoi.Value;
                                    nextLea = true;
                                }
                                else
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                }
                            }
                            else if (state == Leastate.retract)
                            {
                                // After a retract, a stepover or engage resumes cutting in the
                                // same lea, further retracts extend it, a rapid closes it, and any
                                // other type throws.
                                if (pmt == CamPathMotionType.Departure)
                                {
                                    curLea.departure.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.departure;
                                    curLea.endpoi = poi;
                                    curArea.endpoi = poi;
                                }
                                else if (pmt == CamPathMotionType.Retract)
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    curLea.endpoi = poi;
                                    curArea.endpoi = poi;
                                }
                                else if (pmt == CamPathMotionType.Stepover || pmt == CamPathMotionType.Engage)
                                {
                                    curLea.cuts.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.cut;
                                }
                                else if (rapid)
                                {
                                    nextLea = true;
                                }
                                else
                                {
                                    throw new Exception(string.Concat(Resources2.StringTable.cCl7oumwfb(3062), pmt.ToString()));
                                }
                            }
                            else if (state == Leastate.departure)
                            {
                                // In departure, further departure or retract moves extend the lea,
                                // and any other motion starts the next lea.
                                if (pmt == CamPathMotionType.Departure || pmt == CamPathMotionType.Retract)
                                {
                                    curLea.departure.Add(evl);
                                    curLea.leaevens.Add(evl);
                                    state = Leastate.departure;
                                    curLea.endpoi = poi;
                                    curArea.endpoi = poi;
                                }
                                else
                                {
                                    nextLea = true;
                                }
                            }

                            // The motion that closed the lea becomes the first strreps event of
                            // the next one, which is placed by its distance from the previous lea.
                            if (nextLea)
                            {
                                double stadis;
                                double enddis;
                                double backdis = 0;
                                if (leaIndex == 0)
                                {
                                    stadis = GetTwoDLength(poi, curArea.stapoi);
                                    enddis = GetTwoDLength(poi, curArea.endpoi);
                                }
                                else
                                {
                                    LoopLea prevLea = curArea.leas[leaIndex - 1];
                                    stadis = GetTwoDLength(poi, prevLea.side ? prevLea.stapoi : prevLea.endpoi);
                                    enddis = GetTwoDLength(poi, prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                    // backdis is how far the lea just closed ended from the
                                    // previous lea's matching end. It stays 0 for the first lea of
                                    // an area, so that lea is never split off.
                                    backdis = GetTwoDLength(curLea.endpoi, curLea.side == prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                }

                                bool startArea = false;
                                // If the closed lea ended more than tcd away, it moves into a new
                                // LoopArea in the same Loopcut. For example, with tcd = 10 an end
                                // 15 units away splits it off, while one 8 units away stays.
                                if (backdis > tcd)
                                {
                                    LoopArea splitArea = new LoopArea();
                                    loopCuts[cutIndex].areas.Add(splitArea);
                                    curLea.side = true;
                                    curLea.area = splitArea;
                                    splitArea.leas.Add(curLea);
                                    // The old area's end is taken from the previous lea. It is
                                    // read while the closed lea is still at leaIndex, before that
                                    // lea is removed.
                                    curArea.endpoi = curArea.leas[leaIndex - 1].endpoi;
                                    curArea.leas.Remove(curLea);
                                    // splitArea was appended last, so areaIndex now points at it.
                                    areaIndex++;
                                    areaKey++;
                                    splitArea.key = areaKey;
                                    RegionsById.Add(areaKey, splitArea);
                                    splitArea.stapoi = curLea.stapoi;
                                    splitArea.endpoi = curLea.endpoi;
                                    splitArea.loopcut = loopCuts[cutIndex];
                                    // If the new motion starts near the split lea's start, the new
                                    // lea follows it in the split area at index 1; otherwise a
                                    // further area is opened below.
                                    if (GetTwoDLength(poi, curLea.stapoi) < tcd)
                                    {
                                        LoopLea lea = new LoopLea();
                                        leaIndex = 1;
                                        lea.area = splitArea;
                                        evl.Lead = lea;
                                        lea.strreps.Add(evl);
                                        lea.leaevens.Add(evl);
                                        lea.stapoi = poi;
                                        lea.side = true;
                                        state = Leastate.strreps;
                                        splitArea.leas.Add(lea);
                                    }
                                    else
                                    {
                                        startArea = true;
                                    }
                                }
                                else if (stadis < tcd || enddis < tcd)
                                {
                                    // The new motion is near one end of the previous lea, so the
                                    // new lea joins the current area, and side records which end
                                    // it starts from.
                                    LoopLea lea = new LoopLea();
                                    leaIndex++;
                                    lea.area = curArea;
                                    evl.Lead = lea;
                                    lea.strreps.Add(evl);
                                    lea.leaevens.Add(evl);
                                    lea.stapoi = poi;
                                    state = Leastate.strreps;
                                    lea.side = stadis < tcd;
                                    curArea.leas.Add(lea);
                                }
                                else
                                {
                                    startArea = true;
                                }

                                // A new LoopArea in the current Loopcut starts here, with this
                                // motion opening its first lea. Unlike the zs branch, no new
                                // Loopcut is created.
                                if (startArea)
                                {
                                    LoopArea area = new LoopArea();
                                    areaIndex++;
                                    areaKey++;
                                    area.key = areaKey;
                                    RegionsById.Add(areaKey, area);
                                    area.stapoi = poi;
                                    LoopLea lea = new LoopLea();
                                    leaIndex = 0;
                                    lea.area = area;
                                    evl.Lead = lea;
                                    lea.strreps.Add(evl);
                                    lea.leaevens.Add(evl);
                                    lea.stapoi = poi;
                                    lea.side = true;
                                    state = Leastate.strreps;
                                    area.leas.Add(lea);
                                    loopCuts[cutIndex].areas.Add(area);
                                    area.loopcut = loopCuts[cutIndex];
                                }
                            }
                        }
                    }
                    // prevPoi is updated even for repeated points, so the next segment starts from
                    // here.
                    prevPoi = poi;
                }
                else if (cutIndex >= 0)
                {
                    // Non-motion events that come after the first lea exists are attached to the
                    // current lea's leaevens with no segment; earlier ones appear only in
                    // pathEvents.
                    LoopLea curLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                    EVENTLINE evl = new EVENTLINE { pathevent = toolevent, linepoi = null, Lead = curLea, num = eventIndex };
                    curLea.leaevens.Add(evl);
                }

                // The loop stops once eventIndex reaches the event count; each event fetched by
                // GetNext is also appended to pathEvents.
                if (eventIndex >= eventCount)
                    break;
                toolevent = toolevent.GetNext();
                eventIndex++;
                pathEvents.Add(toolevent);
            }

            // Flatten all leas area by area, in the order RegionsById enumerates its areas,
            // keeping each area's own lea order.
            List<LoopLea> eb = new List<LoopLea>();
            foreach (KeyValuePair<int, LoopArea> pair in RegionsById)
            {
                foreach (LoopLea loopLea in pair.Value.leas)
                {
                    eb.Add(loopLea);
                }
            }

            // Walk backwards, counting only leas that have cut events. For example, with leacount
            // = 2 and leas A (cut), B (no cut), C (cut), D (cut), D leaves 1 and C leaves 0 and
            // stops, collecting D and C. Leas without cuts that come after the last counted one
            // are kept.
            for (int i = eb.Count - 1; i >= 0; i--)
            {
                glea.Add(eb[i]);
                if (eb[i].cuts.Count > 0)
                {
                    leacount--;
                }
                // The loop stops only when leacount reaches exactly 0, so a starting leacount of 0
                // or less never stops early and every lea is returned.
                if (leacount == 0 && eb[i].cuts.Count > 0)
                    break;
            }
        }

        // Reverse back into path order; in the example above the result is C, D.
        glea.Reverse();
        return glea.ToArray();
    }
}
