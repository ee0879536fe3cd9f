/*
 * Parses an NX CAM toolpath into nested cuts (Loopcut), regions (LoopArea) and leads (LoopLea),
 * then passes the per-event map to CreateCutLine for drawing. ShowPath first walks the events to
 * find the MCS height of the first motion and treats it as the clearance level. A second walk maps
 * each motion into MCS coordinates and wraps it as a line, arc or helix record. It then feeds the
 * record to a state machine keyed on motion type: rapids at clearance open cuts or leads, moves
 * below clearance fill approach, cut, retract and departure lists, and transits are grouped
 * against the tool diameter by the nested local functions. All of these share cutIndex, areaIndex,
 * leaIndex, areaKey and state, and each expects them to point at the current cut, area and lead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.BlockStyler;
using NXOpen;
using System.Windows.Forms;
using BSPLINE;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Rebuilds loopCuts, RegionsById, eventLines and pathEvents from path. mcs supplies the
    /// coordinate transform and tool supplies the distance threshold. An unexpected motion shape or
    /// motion type throws partway through, which leaves the collections partly filled and skips
    /// CreateCutLine.
    /// </summary>
    public void ShowPath(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Tool tool, NXOpen.CAM.Path path)
    {
        // Cleared before the null check, so a null path returns with isReady false and every
        // collection left as it was.
        isReady = false;
        if (path == null)
        {
            return;
        }

        // Every point below goes through mcsMatrix, so the clearance test and all distances work
        // in the MCS of mcs, not in absolute coordinates.
        NXOpen.CAM.MillOrientGeomBuilder builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        NXOpen.CoordinateSystem coordinateSystem = (NXOpen.CoordinateSystem)GetMcs(builder);
        Matrix4x4 mcsMatrix = (Matrix4x4)GetMatrixAbsToMcs(coordinateSystem);
        // The button is shown while the path is parsed and hidden again at the end of a completed
        // pass.
        SetLabel(secondButton, GetObjectByTag(2974));
        SetBlockVisible(secondButton, true);
        // areaKey restarts at -1 and event indices restart at 0 on every call, so entries keyed by
        // them from an earlier call must be removed first.
        ClearEventLineMap(eventLines);
        ClearLoopcutList(loopCuts);
        ClearLoopAreas(RegionsById);
        createdCurves.Clear();

        // Read from a tool parameter through UFParam. This one value is the threshold for every
        // grouping decision below: closeness to the previous lead, the gap between leads, and
        // whether a transit starts a new region.
        double toolDiameter = 0;
        ((NXOpen.UF.UFParam)GetUfParam(UfSession)).AskDoubleValue(tool.Tag, 1000, out toolDiameter);

        // Height of the first motion, used as the clearance level
        NXOpen.CAM.PathEvent pathEvent = path.GetFirstEvent();
        // Stays 0 if the first walk finds no motion event before reaching eventCount.
        double topZ = 0;
        int eventCount = GetToolpathEventCount(path);
        int eventIndex = 0;
        while (true)
        {
            if (GetToolpathEventType2(path, pathEvent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
            {
                NXOpen.CAM.CamPathMotionType firstType;
                NXOpen.CAM.CamPathMotionShapeType firstShape;
                path.IsToolpathEventAMotion(pathEvent, out firstType, out firstShape);
                Point3d firstPoint;
                if (firstShape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                {
                    firstPoint = ((NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, pathEvent)).EndPoint;
                }
                else if (firstShape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                {
                    firstPoint = path.GetCircularMotion(pathEvent).EndPoint;
                }
                else if (firstShape == NXOpen.CAM.CamPathMotionShapeType.Helical)
                {
                    firstPoint = ((NXOpen.CAM.PathHelixMotion)GetHelixMotion6(path, pathEvent)).EndPoint;
                }
                else
                {
                    throw new Exception((string)ConcatTwoStrings(GetObjectByTag(2998), firstShape.ToString()));
                }
                // The Z value is taken after the MCS transform, matching the transformed end
                // points compared against it in the second walk.
                topZ = CoordinateSystemMath.CysPoi3MultMat4(firstPoint, mcsMatrix).Z;
                break;
            }
            if (eventIndex >= eventCount)
            {
                break;
            }
            pathEvent = pathEvent.GetNext();
            eventIndex++;
        }

        // A value of -1 means no cut, area or lead exists yet. Any branch that indexes loopCuts
        // needs a clearance rapid to have created the first cut.
        int cutIndex = -1;
        int areaIndex = -1;
        int leaIndex = -1;
        int areaKey = -1;
        Leastate state = Leastate.strreps;
        Point3d? previousPoint = null;

        // Gives the distances from point to the ends of the previous lead, oriented by that lead's
        // direction. Example: toolDiameter 10, previous lead stapoi (0,0), endpoi (50,0), side
        // true. Point (3,4) gives toStart 5 and toEnd about 50.2, so a new lead opens on side
        // true. Point (48,0) gives toEnd 2, so a new lead opens on side false.
        void MeasureFromPrevious(Point3d point, out double toStart, out double toEnd)
        {
            LoopArea area = loopCuts[cutIndex].areas[areaIndex];
            // For the first lead of an area, the area's own start and end points stand in for a
            // previous lead.
            if (leaIndex == 0)
            {
                toStart = Get2dLen_PoiToPoi(point, area.stapoi);
                toEnd = Get2dLen_PoiToPoi(point, area.endpoi);
            }
            else if (area.leas[leaIndex - 1].side)
            {
                // A lead with side true ran from stapoi to endpoi. A lead with side false ran the
                // other way, so the two points are swapped to keep toStart measured from where the
                // pass began.
                toStart = Get2dLen_PoiToPoi(point, area.leas[leaIndex - 1].stapoi);
                toEnd = Get2dLen_PoiToPoi(point, area.leas[leaIndex - 1].endpoi);
            }
            else
            {
                toStart = Get2dLen_PoiToPoi(point, area.leas[leaIndex - 1].endpoi);
                toEnd = Get2dLen_PoiToPoi(point, area.leas[leaIndex - 1].stapoi);
            }
        }

        // The first lead has no predecessor, so it never counts as separated.
        double GapToPrevious()
        {
            if (leaIndex == 0)
            {
                return 0;
            }
            LoopArea area = loopCuts[cutIndex].areas[areaIndex];
            LoopLea current = area.leas[leaIndex];
            LoopLea previous = area.leas[leaIndex - 1];
            // On the same side the current lead should finish near where the previous one
            // finished. On the opposite side it should finish near where the previous one started.
            Point3d target = current.side == previous.side ? previous.endpoi : previous.stapoi;
            return Get2dLen_PoiToPoi(current.endpoi, target);
        }

        // Appends lea to area.leas. The caller must already have set leaIndex to the index it will
        // occupy. The triggering event becomes the lead's first strreps entry and resets state.
        void OpenLea(LoopLea lea, LoopArea area, EVENTLINE eventLine, Point3d point, bool side)
        {
            lea.area = area;
            // This overwrites any Lead already set on eventLine, so a transit event ends up owned
            // by the lead it opens.
            eventLine.Lead = lea;
            lea.strreps.Add(eventLine);
            lea.leaevens.Add(eventLine);
            lea.stapoi = point;
            lea.side = side;
            state = Leastate.strreps;
            area.leas.Add(lea);
        }

        // The caller must first advance areaIndex, or set it to 0 for a new cut, so that it names
        // the area appended here. Keys in RegionsById keep growing across all cuts.
        void StartArea(EVENTLINE eventLine, Point3d point)
        {
            LoopArea area = new LoopArea();
            areaKey++;
            area.key = areaKey;
            RegionsById.Add(areaKey, area);
            area.stapoi = point;
            leaIndex = 0;
            OpenLea(new LoopLea(), area, eventLine, point, true);
            loopCuts[cutIndex].areas.Add(area);
            area.loopcut = loopCuts[cutIndex];
        }

        // Handles a transit after cutting. It splits off the current lead when it is too far from
        // its predecessor, then attaches the new motion to a nearby lead or to a fresh area.
        void ContinueRegion(EVENTLINE eventLine, Point3d point)
        {
            double toStart, toEnd;
            MeasureFromPrevious(point, out toStart, out toEnd);
            // Example: toolDiameter 10. A current lead ending 12 from the matching end of its
            // predecessor is moved into its own new area. The moved lead is reset to side true and
            // becomes that area's lead 0.
            if (GapToPrevious() > toolDiameter)
            {
                Loopcut loopCut = loopCuts[cutIndex];
                LoopArea oldArea = loopCut.areas[areaIndex];
                LoopLea movedLea = oldArea.leas[leaIndex];
                LoopArea splitArea = new LoopArea();
                loopCut.areas.Add(splitArea);
                movedLea.side = true;
                movedLea.area = splitArea;
                splitArea.leas.Add(movedLea);
                // The old area now ends where its last remaining lead ended.
                oldArea.endpoi = oldArea.leas[leaIndex - 1].endpoi;
                oldArea.leas.Remove(movedLea);
                // This assumes the old area was the last in loopCut.areas, so the split area
                // appended above sits at areaIndex + 1.
                areaIndex++;
                areaKey++;
                splitArea.key = areaKey;
                RegionsById.Add(areaKey, splitArea);
                splitArea.stapoi = movedLea.stapoi;
                splitArea.endpoi = movedLea.endpoi;
                splitArea.loopcut = loopCut;
                // A point within a tool diameter of the moved lead's start continues the split
                // area as its second lead. Any other point starts a further area after it.
                if (Get2dLen_PoiToPoi(point, movedLea.stapoi) < toolDiameter)
                {
                    leaIndex = 1;
                    OpenLea(new LoopLea(), splitArea, eventLine, point, true);
                }
                else
                {
                    areaIndex++;
                    StartArea(eventLine, point);
                }
            }
            else if (toStart < toolDiameter || toEnd < toolDiameter)
            {
                // The point is near one end of the previous lead, so it opens another lead in the
                // same area. Its side records which end it was near.
                leaIndex++;
                OpenLea(new LoopLea(), loopCuts[cutIndex].areas[areaIndex], eventLine, point, toStart < toolDiameter);
            }
            else
            {
                // The point is far from both ends, so the same loopcut continues with a new area.
                areaIndex++;
                StartArea(eventLine, point);
            }
        }

        //生成刀具路径的线，一组一组的
        pathEvent = path.GetFirstEvent();
        // The second walk starts again from the first event and rebuilds every structure from it.
        eventIndex = 0;
        // pathEvents ends up holding every walked event in order, including non-motion events.
        pathEvents.Clear();
        pathEvents.Add(pathEvent);
        while (true)
        {
            if (GetToolpathEventType2(path, pathEvent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
            {
                NXOpen.CAM.CamPathMotionType motionType;
                NXOpen.CAM.CamPathMotionShapeType motionShape;
                path.IsToolpathEventAMotion(pathEvent, out motionType, out motionShape);
                Linepoint linePoint = null;
                Point3d endPoint;
                if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                {
                    NXOpen.CAM.PathLinearMotion linearMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, pathEvent);
                    endPoint = CoordinateSystemMath.CysPoi3MultMat4(linearMotion.EndPoint, mcsMatrix);
                    // With no earlier motion, the record starts at its own end point, giving a
                    // zero-length segment.
                    linePoint = new Linepoint() { starpoint = previousPoint.HasValue ? previousPoint.Value : endPoint, endpoint = endPoint, type = motionType, feed = linearMotion.IsCustomFeedrate, shap = motionShape };
                }
                else if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                {
                    NXOpen.CAM.PathCircularMotion circularMotion = path.GetCircularMotion(pathEvent);
                    endPoint = CoordinateSystemMath.CysPoi3MultMat4(circularMotion.EndPoint, mcsMatrix);
                    if (previousPoint.HasValue)
                    {
                        // Arc and helix records need a start point. Without one the motion is
                        // stored as a degenerate line.
                        linePoint = new Arcpoint()
                        {
                            CENT = GetArcCenter(circularMotion),
                            Radius = circularMotion.ArcRadius,
                            starpoint = previousPoint.Value,
                            endpoint = endPoint,
                            DIR = GetArcDirection(circularMotion),
                            ZVEC = circularMotion.ArcAxis,
                            type = motionType,
                            feed = circularMotion.IsCustomFeedrate,
                            shap = motionShape,
                        };
                    }
                    else
                    {
                        linePoint = new Linepoint() { starpoint = endPoint, endpoint = endPoint, type = motionType, feed = circularMotion.IsCustomFeedrate, shap = motionShape };
                    }
                }
                else if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Helical)
                {
                    NXOpen.CAM.PathHelixMotion helixMotion = (NXOpen.CAM.PathHelixMotion)GetHelixMotion6(path, pathEvent);
                    endPoint = CoordinateSystemMath.CysPoi3MultMat4(helixMotion.EndPoint, mcsMatrix);
                    if (previousPoint.HasValue)
                    {
                        linePoint = new Helixpoint()
                        {
                            CENT = GetArcCenter(helixMotion),
                            Radius = helixMotion.ArcRadius,
                            starpoint = previousPoint.Value,
                            endpoint = endPoint,
                            DIR = GetArcDirection(helixMotion),
                            ZVEC = helixMotion.ArcAxis,
                            type = motionType,
                            feed = helixMotion.IsCustomFeedrate,
                            NUM = helixMotion.NumberOfRevolutions,
                            shap = motionShape,
                        };
                    }
                    else
                    {
                        linePoint = new Linepoint() { starpoint = endPoint, endpoint = endPoint, type = motionType, feed = helixMotion.IsCustomFeedrate, shap = motionShape };
                    }
                }
                else
                {
                    // An unknown shape aborts the whole load.
                    throw new Exception((string)ConcatTwoStrings(GetObjectByTag(3010), motionShape.ToString()));
                }

                // An end point within 0.001 of topZ counts as being at clearance height.
                if (Math.Abs(endPoint.Z - topZ) < 0.001)
                {
                    // A rapid at clearance either opens a new lead next to the previous one in the
                    // current area, or starts a new cut.
                    if (motionType == NXOpen.CAM.CamPathMotionType.Rapid)
                    {
                        double toStart = 0;
                        double toEnd = 0;
                        if (previousPoint.HasValue)
                        {
                            MeasureFromPrevious(endPoint, out toStart, out toEnd);
                        }
                        // This inlines the work of OpenLea so that the event line is created and
                        // registered in eventLines with the same lead.
                        if (previousPoint.HasValue && (toStart < toolDiameter || toEnd < toolDiameter))
                        {
                            LoopArea currentArea = loopCuts[cutIndex].areas[areaIndex];
                            LoopLea lea = new LoopLea();
                            leaIndex++;
                            lea.area = currentArea;
                            if (linePoint != null)
                            {
                                EVENTLINE eventLine = new EVENTLINE() { pathevent = pathEvent, linepoi = linePoint, Lead = lea, num = eventIndex };
                                eventLines.Add(eventIndex, eventLine);
                                lea.strreps.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                            }
                            lea.stapoi = endPoint;
                            lea.side = toStart < toolDiameter;
                            state = Leastate.strreps;
                            currentArea.leas.Add(lea);
                        }
                        else
                        {
                            // Starting a new cut resets areaIndex to 0 before StartArea, because
                            // StartArea does not move areaIndex itself.
                            Loopcut loopCut = new Loopcut();
                            cutIndex++;
                            loopCut.tooldia = toolDiameter;
                            loopCuts.Add(loopCut);
                            areaIndex = 0;
                            EVENTLINE eventLine = new EVENTLINE() { pathevent = pathEvent, linepoi = linePoint, num = eventIndex };
                            eventLines.Add(eventIndex, eventLine);
                            StartArea(eventLine, endPoint);
                            loopCuts[cutIndex].stapoi = endPoint;
                        }
                    }
                    else
                    {
                        // A non-rapid move up to clearance closes the current lead: it is recorded
                        // as a departure and sets the lead's end point.
                        LoopLea currentLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                        // This is computed after currentLea.endpoi is set to this motion's end, so
                        // GapToPrevious uses the lead's closing point. Leads with index 0 or 1 are
                        // never detached.
                        currentLea.endpoi = endPoint;
                        bool detach = leaIndex > 1 && !(GapToPrevious() < toolDiameter);
                        EVENTLINE eventLine = new EVENTLINE() { pathevent = pathEvent, linepoi = linePoint, Lead = currentLea, num = eventIndex };
                        eventLines.Add(eventIndex, eventLine);
                        currentLea.departure.Add(eventLine);
                        currentLea.leaevens.Add(eventLine);
                        state = Leastate.departure;
                        // Example: leaIndex 2, toolDiameter 10, gap 12. The lead leaves its area
                        // and becomes lead 0 of a new single-area cut that starts at the lead's
                        // stapoi.
                        if (detach)
                        {
                            loopCuts[cutIndex].areas[areaIndex].leas.Remove(currentLea);
                            Loopcut loopCut = new Loopcut();
                            cutIndex++;
                            loopCut.tooldia = toolDiameter;
                            loopCuts.Add(loopCut);
                            loopCuts[cutIndex].stapoi = currentLea.stapoi;
                            leaIndex = 0;
                            LoopArea area = new LoopArea();
                            areaIndex = 0;
                            areaKey++;
                            area.key = areaKey;
                            RegionsById.Add(areaKey, area);
                            area.stapoi = currentLea.stapoi;
                            area.leas.Add(currentLea);
                            currentLea.area = area;
                            area.loopcut = loopCuts[cutIndex];
                            loopCuts[cutIndex].areas.Add(area);
                        }
                        // Whether or not it was detached, the current area and cut now end at this
                        // clearance point.
                        loopCuts[cutIndex].areas[areaIndex].endpoi = endPoint;
                        loopCuts[cutIndex].endpoi = endPoint;
                    }
                }
                else
                {
                    // Below clearance, the event belongs to the current lead unless ContinueRegion
                    // reassigns it.
                    LoopArea currentArea = loopCuts[cutIndex].areas[areaIndex];
                    LoopLea currentLea = currentArea.leas[leaIndex];
                    EVENTLINE eventLine = new EVENTLINE() { pathevent = pathEvent, linepoi = linePoint, Lead = currentLea, num = eventIndex };
                    eventLines.Add(eventIndex, eventLine);

                    // A lead moves through strreps, then approach, cut, retract and departure. A
                    // motion type not allowed in the current state throws.
                    if (state == Leastate.strreps)
                    {
                        if (motionType == NXOpen.CAM.CamPathMotionType.Approach)
                        {
                            currentLea.approach = eventLine;
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.approach;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Engage || motionType == NXOpen.CAM.CamPathMotionType.Cut || motionType == NXOpen.CAM.CamPathMotionType.FirstCut)
                        {
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.cut;
                        }
                        else
                        {
                            throw new Exception(string.Concat((string)GetObjectByTag(3028), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.approach)
                    {
                        if (motionType == NXOpen.CAM.CamPathMotionType.Engage || motionType == NXOpen.CAM.CamPathMotionType.Cut || motionType == NXOpen.CAM.CamPathMotionType.FirstCut || motionType == NXOpen.CAM.CamPathMotionType.Stepover)
                        {
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.cut;
                        }
                        else
                        {
                            throw new Exception((string)ConcatTwoStrings(GetObjectByTag(3044), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.cut)
                    {
                        // A retract keeps the event in cuts but marks the lead's end. Departure
                        // uses its own list.
                        if (motionType == NXOpen.CAM.CamPathMotionType.Retract)
                        {
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.retract;
                            currentLea.endpoi = endPoint;
                            currentArea.endpoi = endPoint;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Departure)
                        {
                            currentLea.departure.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            currentLea.endpoi = endPoint;
                            currentArea.endpoi = endPoint;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Traversal || motionType == NXOpen.CAM.CamPathMotionType.Rapid)
                        {
                            // The transit starts at previousPoint, which is the last cutting
                            // position. So the lead and area are closed there before
                            // ContinueRegion measures the gap.
                            currentLea.endpoi = previousPoint.Value;
                            currentArea.endpoi = previousPoint.Value;
                            ContinueRegion(eventLine, endPoint);
                        }
                        else
                        {
                            // Any other motion type while cutting, for example stepovers, stays
                            // part of the cut.
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                        }
                    }
                    else if (state == Leastate.retract)
                    {
                        if (motionType == NXOpen.CAM.CamPathMotionType.Departure)
                        {
                            currentLea.departure.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            currentLea.endpoi = endPoint;
                            currentArea.endpoi = endPoint;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Retract)
                        {
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            currentLea.endpoi = endPoint;
                            currentArea.endpoi = endPoint;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Stepover || motionType == NXOpen.CAM.CamPathMotionType.Engage)
                        {
                            currentLea.cuts.Add(eventLine);
                            currentLea.leaevens.Add(eventLine);
                            state = Leastate.cut;
                        }
                        else if (motionType == NXOpen.CAM.CamPathMotionType.Traversal || motionType == NXOpen.CAM.CamPathMotionType.Rapid)
                        {
                            ContinueRegion(eventLine, endPoint);
                        }
                        else
                        {
                            throw new Exception(string.Concat((string)GetObjectByTag(3062), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.departure)
                    {
                        // After a departure, every motion below clearance is treated as a transit
                        // into the next lead or region.
                        ContinueRegion(eventLine, endPoint);
                    }
                }

                // Only motion events update previousPoint, which the next record uses as its
                // start.
                previousPoint = endPoint;
            }
            else
            {
                // Non-motion events are kept in the current lead's event list only. They are not
                // added to eventLines and do not change previousPoint. Non-motion events that
                // arrive before any lead exists are not attached to a lead.
                if (cutIndex >= 0)
                {
                    LoopLea currentLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                    EVENTLINE eventLine = new EVENTLINE() { pathevent = pathEvent, linepoi = null, Lead = currentLea, num = eventIndex };
                    currentLea.leaevens.Add(eventLine);
                }
            }

            // The counter is checked after processing, so the walk stops once eventIndex reaches
            // eventCount.
            if (eventIndex >= eventCount)
            {
                break;
            }
            pathEvent = pathEvent.GetNext();
            eventIndex++;
            // Each event fetched by GetNext is appended, keeping pathEvents in path order.
            pathEvents.Add(pathEvent);
        }

        // Curves are built only after the whole path has parsed without an exception.
        CreateCutLine(mcs, eventLines);
        secondButton.Show = false;
        FocusBlock(curveCollector);
    }
}
