/*
 * Splits a CAM toolpath into nested loop cuts, areas and LoopLea segments, and returns the
 * trailing segments that hold the last leacount segments with cut motions. A first pass takes the
 * Z of the first motion's end point in MCS coordinates as the level height. A second pass walks
 * every event, moves end points into the MCS, and uses motions ending at that height to open and
 * close segments. A state machine files the other motions into each segment's strreps, approach,
 * Cuts and departure lists. The shared fields loopCuts, loopAreas and pathEvents are cleared and
 * rebuilt on each call with a non-null path.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using CAM = NXOpen.CAM;

public partial class 刀轨编缉FORNX1872 {
    /// <summary>
    /// Returns an empty array when path is null. leacount counts only segments whose Cuts list is
    /// non-empty; segments without cuts that come after the last counted one are returned too.
    /// </summary>
    public LoopLea[] GetLastLea(CAM.OrientGeometry mcs, CAM.Tool tool, CAM.Path path, int leacount) {
        List<LoopLea> litleas = new List<LoopLea>();
        if (path != null) {
            // The MCS is read from a builder made for mcs, and mat maps absolute coordinates into
            // it, so every Z and 2D distance below is measured in that frame.
            CAM.MillOrientGeomBuilder mi = (CAM.MillOrientGeomBuilder)CreateMillOrientGeomBuilder3(GetCamGroups(camSetup), mcs);
            NXOpen.CoordinateSystem nm = (NXOpen.CoordinateSystem)GetMcs(mi);
            NXOpen.Matrix4x4 mat = GetMatrixAbsToMcs(nm);
            // Both collections are rebuilt from scratch, so results of an earlier call are lost.
            loopCuts.Clear();
            loopAreas.Clear();
            double mp = 0;
            // mp, read from the tool's parameter 1000, is the distance tolerance for every
            // nearness test below and is stored as tooldia on each Loopcut.
            ufSession.Param.AskDoubleValue(tool.Tag, 1000, out mp);
            // First pass: only the first motion event matters here; its transformed end Z becomes
            // levelZ. If the path has no motion, levelZ stays 0.
            CAM.PathEvent pei = (CAM.PathEvent)GetFirstEvent3(path);
            double levelZ = 0;
            int eventCount = GetToolpathEventCount(path);
            int line = 0;
            while (true) {
                if (GetToolpathEventType4(path, pei) == CAM.CamPathToolpathEventType.Motion) {
                    path.IsToolpathEventAMotion(pei, out CAM.CamPathMotionType firstType, out CAM.CamPathMotionShapeType firstShape);
                    NXOpen.Point3d firstpoi;
                    if (firstShape == CAM.CamPathMotionShapeType.Linear) {
                        firstpoi = path.GetLinearMotion(pei).EndPoint;
                    }
                    else if (firstShape == CAM.CamPathMotionShapeType.Circular) {
                        firstpoi = GetEndPoint((CAM.PathCircularMotion)GetCircularMotion6(path, pei));
                    }
                    else if (firstShape == CAM.CamPathMotionShapeType.Helix) {
                        firstpoi = GetEndPoint(path.GetHelixMotion(pei));
                    }
                    else {
                        // Only linear, circular and helix shapes are handled; any other shape
                        // aborts the whole call.
                        throw new Exception("Action shapename " + firstShape.ToString());
                    }
                    firstpoi = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(firstpoi, mat);
                    levelZ = firstpoi.Z;
                    break;
                }
                // The loop stops once line reaches eventCount, so a path with no motion ends here
                // without an exception.
                if (line >= eventCount)
                    break;
                pei = (CAM.PathEvent)GetNextEvent(pei);
                line++;
            }

            // cutIndex, areaIndex and leaIndex point at the current Loopcut, its current area and
            // that area's current segment. areaKey only grows and keys loopAreas, while areaIndex
            // is reset to 0 for each new cut.
            int cutIndex = -1;
            int levelState = 0;
            int areaIndex = -1;
            int leaIndex = -1;
            int areaKey = -1;
            // state tracks which list of the current segment the next non-level motion goes to.
            Leastate state = Leastate.strreps;
            NXOpen.Point3d? lastpoi = null;
            // Second pass restarts from the first event and appends each visited event to
            // pathEvents, which is cleared first, so it holds only this path's events.
            pei = (CAM.PathEvent)GetFirstEvent3(path);
            line = 0;
            pathEvents.Clear();
            pathEvents.Add(pei);

            // Opens a fresh area in the current cut that starts at poi, with a single forward
            // segment (side true) seeded with evt. areaIndex and areaKey both advance by one, and
            // leaIndex resets to 0.
            void AddLeaInNewArea(EVENTLINE evt, NXOpen.Point3d poi) {
                LoopArea newarea = new LoopArea();
                areaIndex++;
                areaKey++;
                newarea.key = areaKey;
                loopAreas.Add(areaKey, newarea);
                newarea.stapoi = poi;
                LoopLea newlea = new LoopLea();
                leaIndex = 0;
                newlea.area = newarea;
                evt.Lea = newlea;
                newlea.strreps.Add(evt);
                newlea.leaevens.Add(evt);
                newlea.stapoi = poi;
                newlea.side = true;
                state = Leastate.strreps;
                newarea.leas.Add(newlea);
                loopCuts[cutIndex].areas.Add(newarea);
                newarea.loopcut = loopCuts[cutIndex];
            }

            // Called when a rapid or traversal move, or after a departure any move but a departure
            // or retract, ends the current segment. It decides from 2D distances within mp where
            // the next segment begins.
            void StartLea(EVENTLINE evt, NXOpen.Point3d poi) {
                LoopArea area = loopCuts[cutIndex].areas[areaIndex];
                double tostart, toend, back = 0;
                // For the first segment of an area the area's own ends are the reference. Later
                // segments use the previous segment's ends, swapped when that segment ran
                // backwards (side false).
                if (leaIndex == 0) {
                    tostart = Get2dLen_PoiToPoi(poi, area.stapoi);
                    toend = Get2dLen_PoiToPoi(poi, area.endpoi);
                }
                else {
                    LoopLea prev = area.leas[leaIndex - 1];
                    LoopLea cur = area.leas[leaIndex];
                    tostart = Get2dLen_PoiToPoi(poi, prev.side ? prev.stapoi : prev.endpoi);
                    toend = Get2dLen_PoiToPoi(poi, prev.side ? prev.endpoi : prev.stapoi);
                    // back measures how far the current segment's end lies from the matching end
                    // of the previous one. It stays 0 when leaIndex is 0, which keeps the branch
                    // below, and its leas[leaIndex - 1] lookup, from running on an area's first
                    // segment.
                    back = Get2dLen_PoiToPoi(cur.endpoi, cur.side == prev.side ? prev.endpoi : prev.stapoi);
                }
                // The current segment does not line up with the previous one, so it is moved into
                // an area of its own. Example with mp 10: back 12 moves it, back 8 keeps it.
                if (back > mp) {
                    LoopArea moved = new LoopArea();
                    loopCuts[cutIndex].areas.Add(moved);
                    LoopLea movedlea = area.leas[leaIndex];
                    movedlea.side = true;
                    movedlea.area = moved;
                    moved.leas.Add(movedlea);
                    // The old area now ends where its remaining last segment ends.
                    area.endpoi = area.leas[leaIndex - 1].endpoi;
                    area.leas.Remove(movedlea);
                    areaIndex++;
                    areaKey++;
                    moved.key = areaKey;
                    loopAreas.Add(areaKey, moved);
                    moved.stapoi = movedlea.stapoi;
                    moved.endpoi = movedlea.endpoi;
                    moved.loopcut = loopCuts[cutIndex];
                    // If the new start is near the moved segment's start, the new segment joins
                    // the moved area as its second entry, hence leaIndex 1. Otherwise
                    // AddLeaInNewArea opens a further area, advancing areaIndex and areaKey again.
                    if (Get2dLen_PoiToPoi(poi, movedlea.stapoi) < mp) {
                        LoopLea newlea = new LoopLea();
                        leaIndex = 1;
                        newlea.area = moved;
                        evt.Lea = newlea;
                        newlea.strreps.Add(evt);
                        newlea.leaevens.Add(evt);
                        newlea.stapoi = poi;
                        newlea.side = true;
                        state = Leastate.strreps;
                        moved.leas.Add(newlea);
                    }
                    else {
                        AddLeaInNewArea(evt, poi);
                    }
                }
                else if (tostart < mp || toend < mp) {
                    // The start is within mp of either reference end, so the segment stays in the
                    // current area.
                    LoopLea newlea = new LoopLea();
                    leaIndex++;
                    newlea.area = loopCuts[cutIndex].areas[areaIndex];
                    evt.Lea = newlea;
                    newlea.strreps.Add(evt);
                    newlea.leaevens.Add(evt);
                    newlea.stapoi = poi;
                    state = Leastate.strreps;
                    // side is true when the new segment starts near the reference start and false
                    // when it starts only near the reference end, marking it as reversed.
                    newlea.side = tostart < mp;
                    loopCuts[cutIndex].areas[areaIndex].leas.Add(newlea);
                }
                else {
                    // Too far from both reference ends: a new area in the same cut.
                    AddLeaInNewArea(evt, poi);
                }
            }

            // Second pass: each event is classified once, and line is the event number stored in
            // each EVENTLINE.
            while (true) {
                if (GetToolpathEventType4(path, pei) == CAM.CamPathToolpathEventType.Motion) {
                    path.IsToolpathEventAMotion(pei, out CAM.CamPathMotionType camp, out CAM.CamPathMotionShapeType camo);
                    Linepoint linepoi = null;
                    NXOpen.Point3d endpoi;
                    if (camo == CAM.CamPathMotionShapeType.Linear) {
                        CAM.PathLinearMotion linearMotion = path.GetLinearMotion(pei);
                        endpoi = TransformPoint(GetEndPoint(linearMotion), mat);
                        // The first motion has no previous point, so it gets no Linepoint. Later
                        // motions run from the previous end point to this one.
                        if (lastpoi.HasValue) {
                            linepoi = new Linepoint() { starpoint = lastpoi.Value, endpoint = endpoi, MotionType = camp, Feed = linearMotion.IsCustomFeedrate, ShapeType = camo };
                        }
                    }
                    else if (camo == CAM.CamPathMotionShapeType.Circular) {
                        CAM.PathCircularMotion circularMotion = (CAM.PathCircularMotion)GetCircularMotion6(path, pei);
                        endpoi = TransformPoint(GetEndPoint(circularMotion), mat);
                        if (lastpoi.HasValue) {
                            linepoi = new Arcpoint { CENT = GetArcCenter(circularMotion), Radius = GetArcRadius(circularMotion), starpoint = lastpoi.Value, endpoint = endpoi, DIR = circularMotion.Direction, ZVEC = GetArcAxis(circularMotion), MotionType = camp, Feed = IsCustomFeedrate(circularMotion), ShapeType = camo };
                        }
                    }
                    else if (camo == CAM.CamPathMotionShapeType.Helix) {
                        CAM.PathHelixMotion helixMotion = (CAM.PathHelixMotion)GetHelixMotion7(path, pei);
                        endpoi = TransformPoint(GetEndPoint(helixMotion), mat);
                        if (lastpoi.HasValue) {
                            linepoi = new Helixpoint { CENT = GetArcCenter(helixMotion), Radius = GetArcRadius(helixMotion), starpoint = lastpoi.Value, endpoint = endpoi, DIR = helixMotion.Direction, ZVEC = GetArcAxis(helixMotion), MotionType = camp, NUM = GetHelixTurnCount(helixMotion), ShapeType = camo };
                        }
                    }
                    else {
                        throw new Exception("Action shapename " + camo.ToString());
                    }

                    // A motion that ends where the previous one ended is not filed in any segment,
                    // though it is still added to pathEvents.
                    if (!(lastpoi.HasValue && PathExtensions.IsSamePoint(lastpoi.Value, endpoi))) {
                        // Motions ending within 0.001 of levelZ alternate through levelState. One
                        // at state 0 starts a segment, and the next at state 1 closes it as a
                        // departure.
                        if (Math.Abs(endpoi.Z - levelZ) < 0.001) {
                            if (levelState == 0) {
                                bool nearLea = false;
                                double startDist = 0;
                                if (lastpoi.HasValue) {
                                    // The same reference-end test as in StartLea, without the back
                                    // check.
                                    LoopArea levelArea = loopCuts[cutIndex].areas[areaIndex];
                                    double endDist;
                                    if (leaIndex == 0) {
                                        startDist = Get2dLen_PoiToPoi(endpoi, levelArea.stapoi);
                                        endDist = Get2dLen_PoiToPoi(endpoi, levelArea.endpoi);
                                    }
                                    else {
                                        LoopLea prevLea = levelArea.leas[leaIndex - 1];
                                        startDist = Get2dLen_PoiToPoi(endpoi, prevLea.side ? prevLea.stapoi : prevLea.endpoi);
                                        endDist = Get2dLen_PoiToPoi(endpoi, prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                    }
                                    nearLea = startDist < mp || endDist < mp;
                                }
                                // Near an end of the previous segment, the new segment stays in
                                // the current area. The very first motion has no lastpoi, so it
                                // always takes the else branch and opens the first Loopcut.
                                if (nearLea) {
                                    LoopLea newlea = new LoopLea();
                                    leaIndex++;
                                    newlea.area = loopCuts[cutIndex].areas[areaIndex];
                                    if (linepoi != null) {
                                        EVENTLINE evt = new EVENTLINE() { pathevent = pei, linepoi = linepoi, Lea = newlea, Number = line };
                                        newlea.strreps.Add(evt);
                                        newlea.leaevens.Add(evt);
                                    }
                                    newlea.stapoi = endpoi;
                                    newlea.side = startDist < mp;
                                    state = Leastate.strreps;
                                    loopCuts[cutIndex].areas[areaIndex].leas.Add(newlea);
                                    levelState = 1;
                                }
                                else {
                                    // Not near any reference end: a new Loopcut is opened with one
                                    // area and one forward segment, and the cut's start is this
                                    // point.
                                    Loopcut loopcut = new Loopcut();
                                    cutIndex++;
                                    loopcut.tooldia = mp;
                                    loopCuts.Add(loopcut);
                                    levelState = 1;
                                    LoopArea newarea = new LoopArea();
                                    areaIndex = 0;
                                    areaKey++;
                                    newarea.key = areaKey;
                                    loopAreas.Add(areaKey, newarea);
                                    newarea.stapoi = endpoi;
                                    LoopLea newlea = new LoopLea();
                                    leaIndex = 0;
                                    newlea.area = newarea;
                                    EVENTLINE evt = new EVENTLINE() { pathevent = pei, linepoi = linepoi, Lea = newlea, Number = line };
                                    newlea.strreps.Add(evt);
                                    newlea.leaevens.Add(evt);
                                    newlea.stapoi = endpoi;
                                    newlea.side = true;
                                    state = Leastate.strreps;
                                    newarea.leas.Add(newlea);
                                    loopCuts[cutIndex].areas.Add(newarea);
                                    newarea.loopcut = loopCuts[cutIndex];
                                    loopCuts[cutIndex].stapoi = endpoi;
                                }
                            }
                            else if (levelState == 1) {
                                // Second level motion: it closes the segment opened by the first
                                // one.
                                LoopArea levelArea = loopCuts[cutIndex].areas[areaIndex];
                                LoopLea curlea = levelArea.leas[leaIndex];
                                bool split = false;
                                // From the third segment of an area on, a closing point at or
                                // beyond mp from the matching end of the previous segment makes
                                // this segment start a new Loopcut.
                                if (leaIndex > 1) {
                                    LoopLea prevLea = levelArea.leas[leaIndex - 1];
                                    double back = Get2dLen_PoiToPoi(endpoi, curlea.side == prevLea.side ? prevLea.endpoi : prevLea.stapoi);
                                    split = !(back < mp);
                                }
                                EVENTLINE evt = new EVENTLINE() { pathevent = pei, linepoi = linepoi, Lea = curlea, Number = line };
                                state = Leastate.departure;
                                curlea.endpoi = endpoi;
                                curlea.departure.Add(evt);
                                curlea.leaevens.Add(evt);
                                if (split) {
                                    // The segment is taken out of its area and becomes the only
                                    // segment of a new area in a new cut, starting where the
                                    // segment started.
                                    levelArea.leas.Remove(curlea);
                                    Loopcut loopcut = new Loopcut();
                                    cutIndex++;
                                    loopcut.tooldia = mp;
                                    loopCuts.Add(loopcut);
                                    loopCuts[cutIndex].stapoi = curlea.stapoi;
                                    leaIndex = 0;
                                    LoopArea newarea = new LoopArea();
                                    areaIndex = 0;
                                    areaKey++;
                                    newarea.key = areaKey;
                                    loopAreas.Add(areaKey, newarea);
                                    newarea.stapoi = curlea.stapoi;
                                    newarea.leas.Add(curlea);
                                    curlea.area = newarea;
                                    newarea.loopcut = loopCuts[cutIndex];
                                    loopCuts[cutIndex].areas.Add(newarea);
                                }
                                // The closing point becomes the end of the current area and cut,
                                // whether or not a split happened.
                                loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                loopCuts[cutIndex].endpoi = endpoi;
                                levelState = 0;
                            }
                        }
                        else {
                            // Motions off the level height belong to the current segment. cutIndex
                            // is set here by the level motion that opened the first cut.
                            LoopLea curlea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                            EVENTLINE it = new EVENTLINE() { pathevent = pei, linepoi = linepoi, Lea = curlea, Number = line };
                            // In strreps, motion types other than approach, cut-like, rapid and
                            // traversal are dropped without being recorded.
                            if (state == Leastate.strreps) {
                                if (camp == CAM.CamPathMotionType.Approach) {
                                    curlea.approach = it;
                                    curlea.leaevens.Add(it);
                                    state = Leastate.approach;
                                }
                                else if (camp == CAM.CamPathMotionType.Cut || camp == CAM.CamPathMotionType.FirstCut || camp == CAM.CamPathMotionType.Stepover) {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.Cut;
                                }
                                else if (camp == CAM.CamPathMotionType.Rapid || camp == CAM.CamPathMotionType.Traversal) {
                                    curlea.strreps.Add(it);
                                    curlea.leaevens.Add(it);
                                }
                            }
                            else if (state == Leastate.approach) {
                                // After an approach only a cut-like or engage motion may follow;
                                // anything else aborts the call.
                                if (camp == CAM.CamPathMotionType.Cut || camp == CAM.CamPathMotionType.FirstCut || camp == CAM.CamPathMotionType.Stepover || camp == CAM.CamPathMotionType.Engage) {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.Cut;
                                }
                                else {
                                    throw new Exception("Action Name " + camp.ToString());
                                }
                            }
                            else if (state == Leastate.Cut) {
                                // Retract and departure moves update the segment and area end
                                // points, so the next StartLea measures from the latest exit
                                // position.
                                if (camp == CAM.CamPathMotionType.Retract) {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.retract;
                                    curlea.endpoi = endpoi;
                                    loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                }
                                else if (camp == CAM.CamPathMotionType.Departure) {
                                    curlea.departure.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.departure;
                                    curlea.endpoi = endpoi;
                                    loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                }
                                else if (camp == CAM.CamPathMotionType.Traversal || camp == CAM.CamPathMotionType.Rapid) {
                                    // A rapid or traversal move after cutting starts the next
                                    // segment, and this event becomes that segment's first strreps
                                    // entry.
                                    StartLea(it, endpoi);
                                }
                                else {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                }
                            }
                            else if (state == Leastate.retract) {
                                // In retract state, unlisted motion types abort the call rather
                                // than being dropped.
                                if (camp == CAM.CamPathMotionType.Departure) {
                                    curlea.departure.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.departure;
                                    curlea.endpoi = endpoi;
                                    loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                }
                                else if (camp == CAM.CamPathMotionType.Retract) {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                    curlea.endpoi = endpoi;
                                    loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                }
                                else if (camp == CAM.CamPathMotionType.Engage || camp == CAM.CamPathMotionType.Cut) {
                                    curlea.Cuts.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.Cut;
                                }
                                else if (camp == CAM.CamPathMotionType.Traversal || camp == CAM.CamPathMotionType.Rapid) {
                                    StartLea(it, endpoi);
                                }
                                else {
                                    throw new Exception("Action Name " + camp.ToString());
                                }
                            }
                            else if (state == Leastate.departure) {
                                // Departure and retract moves extend the exit. Any other motion
                                // begins the next segment through StartLea.
                                if (camp == CAM.CamPathMotionType.Departure || camp == CAM.CamPathMotionType.Retract) {
                                    curlea.departure.Add(it);
                                    curlea.leaevens.Add(it);
                                    state = Leastate.departure;
                                    curlea.endpoi = endpoi;
                                    loopCuts[cutIndex].areas[areaIndex].endpoi = endpoi;
                                }
                                else {
                                    StartLea(it, endpoi);
                                }
                            }
                        }
                    }
                    // Updated for every motion, including skipped duplicates, so the next motion's
                    // Linepoint starts here.
                    lastpoi = endpoi;
                }
                else if (cutIndex >= 0) {
                    // Non-motion events are attached to the current segment so that leaevens keeps
                    // every event in path order. One before the first segment is not attached.
                    EVENTLINE eVENTLINE99 = new EVENTLINE() { pathevent = pei, linepoi = null, Lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex], Number = line };
                    loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(eVENTLINE99);
                }
                // The counter is checked before advancing, so an event is processed for each line
                // value from 0 up to eventCount.
                if (line >= eventCount)
                    break;
                pei = (CAM.PathEvent)GetNextEvent(pei);
                line++;
                // pathEvents receives every event visited, motion or not, in path order.
                pathEvents.Add(pei);
            }

            List<LoopLea> alleas = new List<LoopLea>();
            // Segments are collected area by area in the order loopAreas enumerates them, and
            // within each area in list order.
            foreach (KeyValuePair<int, LoopArea> pair in loopAreas) {
                foreach (LoopLea lea in pair.Value.leas) {
                    alleas.Add(lea);
                }
            }
            // Walks backwards taking segments until leacount segments with cuts are taken.
            // Example: A(cuts), B, C(cuts), D with leacount 1 takes D, then C, and stops. A
            // leacount of 0 or less never reaches 0, so every segment is taken.
            for (int i = alleas.Count - 1; i >= 0; i--) {
                litleas.Add(alleas[i]);
                if (alleas[i].Cuts.Count > 0) {
                    leacount--;
                }
                if (leacount == 0 && alleas[i].Cuts.Count > 0)
                    break;
            }
        }
        // Restores forward order, giving [C, D] in that example.
        litleas.Reverse();
        return litleas.ToArray();
    }
}
