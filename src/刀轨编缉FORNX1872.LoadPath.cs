/*
 * Groups the motions of one CAM tool path into nested cuts, areas and leas, then passes the result
 * on to be drawn. ShowPath walks the path's events twice. The first pass finds the height of the
 * first motion's end point. The second pass turns each motion into a line, arc or helix record,
 * keyed by its event counter in eventLines. Motions ending at that height (within 0.001) open or
 * close groups, chosen by 2D distances tested against tooldia; other motions drive a per-lea state
 * through approach, cut, retract and departure. pathEvents, eventLines, loopCuts and loopAreas are
 * reset at the start and refilled, and CreateCutLine reads eventLines at the end.
 */
using System;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Returns early for a null path, after hasPendingChanges has already been reset to false.
    /// Throws on any motion shape other than linear, circular or helical, and on motion types that
    /// the state machine below does not accept in its current state.
    /// </summary>
    public void ShowPath(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Tool tool, NXOpen.CAM.Path path)
    {
        hasPendingChanges = false;
        if (path == null)
        {
            return;
        }

        // The builder is used only to read its Mcs coordinate system. Every end point below is
        // passed through MATRIX, so the reference height, the 0.001 height test and all 2D
        // distances are measured in that frame.
        MillOrientGeomBuilder builder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilder3(GetCamGroups(camSetup), mcs);
        NXOpen.Matrix4x4 MATRIX;
        CoordinateSystem csreal = builder.Mcs;
        MATRIX = BSPLINE.CoordinateSystemMath2.GetMat4AbsToMcs(csreal);

        // The label is shown while the grouping runs and hidden again after CreateCutLine.
        SetLabel(labelButton, Resources2.StringTable.cCl7oumwfb(2974));
        SetShow(labelButton, true);
        // Results from an earlier call are cleared before refilling, so indices and area keys
        // restart from their initial values.
        ClearEventLineMap(eventLines);
        ClearLoopCuts(loopCuts);
        loopAreas.Clear();
        ClearCurves(createdCurves);

        // tooldia is the threshold for every nearness test below. Two points count as near when
        // their 2D distance is strictly below it.
        double tooldia = 10;
        ufSession.Param.AskDoubleValue(GetTag(tool), 1000, out tooldia);
        PathEvent eve = path.GetFirstEvent();
        double Z = 0;
        int outpath;
        // outpath bounds both passes: each loop stops once 数统 reaches it.
        outpath = GetToolpathEventCount(path);
        // 数统 counts visited events. In the second pass it is also the key each record is stored
        // under in eventLines, and it is stored as Number.
        int 数统 = 0;
        CamPathToolpathEventType op_type;
        CamPathMotionType 类型;
        CamPathMotionShapeType 延长线类型;

        // 取第一个运动事件的终点高度作为基准高度
        while (true)
        {
            // Non-motion events are skipped. If no motion is met before 数统 reaches outpath, Z
            // stays 0.
            op_type = GetToolpathEventType4(path, eve);
            if (op_type == CamPathToolpathEventType.Motion)
            {
                path.IsToolpathEventAMotion(eve, out 类型, out 延长线类型);
                Point3d firstEnd;
                if (延长线类型 == CamPathMotionShapeType.Linear)
                {
                    firstEnd = GetEndPoint(path.GetLinearMotion(eve));
                }
                else if (延长线类型 == CamPathMotionShapeType.Circular)
                {
                    firstEnd = GetEndPoint((PathCircularMotion)GetCircularMotion6(path, eve));
                }
                else if (延长线类型 == CamPathMotionShapeType.Helical)
                {
                    firstEnd = GetEndPoint(path.GetHelixMotion(eve));
                }
                else
                {
                    // Any other shape aborts the whole call. The message joins a support string
                    // with the shape name.
                    throw new Exception((string)ConcatTwo(GetSupportObject(2998), 延长线类型.ToString()));
                }
                // Only the transformed Z is kept. Later end points are compared with it using a
                // tolerance of 0.001.
                Z = TransformPoint(firstEnd, MATRIX).Z;
                break;
            }
            if (数统 >= outpath)
            {
                break;
            }
            eve = (PathEvent)GetNextEvent(eve);
            数统++;
        }

        // cutIndex, areaIndex and leaIndex locate the current lea as
        // loopCuts[cutIndex].areas[areaIndex].leas[leaIndex], and -1 means nothing is open yet.
        // areaKey is counted across all cuts, so loopAreas keys run 0, 1, 2 in creation order and
        // are not reused within a call.
        int cutIndex = -1;
        int areaIndex = -1;
        int leaIndex = -1;
        int areaKey = -1;
        // state tracks where the current lea stands in its approach, cut, retract and departure
        // sequence. strreps is the state right after a lea is opened.
        Leastate state = Leastate.strreps;//记录状态
        // 开始点 holds the previous motion's transformed end point, so each record runs from there to
        // the current end point. It stays null until the first motion is handled.
        Point3d? 开始点 = null;
        // The second pass restarts from the first event and visits the same range as the first
        // pass.
        eve = (PathEvent)GetFirstEvent3(path);
        数统 = 0;
        // pathEvents is cleared, then receives every visited event, including the first, in path
        // order.
        pathEvents.Clear();
        pathEvents.Add(eve);
        while (true)
        {
            op_type = GetToolpathEventType4(path, eve);
            if (op_type == CamPathToolpathEventType.Motion)
            {
                path.IsToolpathEventAMotion(eve, out 类型, out 延长线类型);
                Linepoint linePoint = null;
                Point3d endPoint;
                if (延长线类型 == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion8(path, eve);
                    endPoint = TransformPoint(GetEndPoint(linearMotion), MATRIX);//x，y，z点打包,转化
                    if (开始点.HasValue)
                    {
                        // Feed takes the motion's custom-feedrate flag. The record covers the
                        // segment from the previous motion's end point to this one's.
                        linePoint = new Linepoint { starpoint = 开始点.Value, endpoint = endPoint, MotionType = 类型, Feed = IsCustomFeedrate(linearMotion), ShapeType = 延长线类型 };
                    }
                    else
                    {
                        // Without a previous point the record is a zero-length line at endPoint. This
                        // happens even for arcs and helices, because their geometry needs a start
                        // point.
                        linePoint = new Linepoint { starpoint = endPoint, endpoint = endPoint, MotionType = 类型, Feed = IsCustomFeedrate(linearMotion), ShapeType = 延长线类型 };
                    }
                }
                else if (延长线类型 == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion6(path, eve);
                    endPoint = TransformPoint(circularMotion.EndPoint, MATRIX);//x，y，z点打包,转化
                    if (开始点.HasValue)
                    {
                        // An Arcpoint adds center, radius, direction and axis to the two end
                        // points. Only the end point is passed through MATRIX here.
                        linePoint = new Arcpoint { CENT = GetArcCenter(circularMotion), Radius = GetArcRadius(circularMotion), starpoint = 开始点.Value, endpoint = endPoint, DIR = GetDirection(circularMotion), ZVEC = GetArcAxis(circularMotion), MotionType = 类型, Feed = IsCustomFeedrate(circularMotion), ShapeType = 延长线类型 };
                    }
                    else
                    {
                        linePoint = new Linepoint { starpoint = endPoint, endpoint = endPoint, MotionType = 类型, Feed = IsCustomFeedrate(circularMotion), ShapeType = 延长线类型 };
                    }
                }
                else if (延长线类型 == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion7(path, eve);
                    endPoint = TransformPoint(GetEndPoint(helixMotion), MATRIX);//x，y，z点打包,转化
                    if (开始点.HasValue)
                    {
                        // A Helixpoint carries the same arc data as an Arcpoint, plus NUM from
                        // GetHelixTurnCount.
                        linePoint = new Helixpoint { CENT = helixMotion.ArcCenter, Radius = GetArcRadius(helixMotion), starpoint = 开始点.Value, endpoint = endPoint, DIR = helixMotion.Direction, ZVEC = GetArcAxis(helixMotion), MotionType = 类型, Feed = IsCustomFeedrate(helixMotion), NUM = GetHelixTurnCount(helixMotion), ShapeType = 延长线类型 };
                    }
                    else
                    {
                        linePoint = new Linepoint { starpoint = endPoint, endpoint = endPoint, MotionType = 类型, Feed = IsCustomFeedrate(helixMotion), ShapeType = 延长线类型 };
                    }
                }
                else
                {
                    // This throws in the same way as the first pass, with a different support
                    // string.
                    throw new Exception((string)ConcatTwo(GetSupportObject(3010), 延长线类型.ToString()));
                }

                // Motions whose end lies at the reference height count as boundary moves. Example:
                // with Z = 50, an end Z of 50.0004 differs by 0.0004 and qualifies, while 50.002
                // does not and goes to the state machine in the else branch.
                if (GetAbsoluteValue(endPoint.Z - Z) < 0.001)
                {
                    // A Rapid at the reference height either adds a lea to the current area or
                    // opens a new cut.
                    if (类型 == CamPathMotionType.Rapid)
                    {
                        bool 新开刀 = true;
                        if (开始点.HasValue)
                        {
                            double nearStart;
                            double nearEnd;
                            // For the first lea of an area, the area's own start and end are the
                            // reference. Otherwise the previous lea's ends are used, swapped when
                            // its side is false. nearStart therefore measures to stapoi when side
                            // is true and to endpoi when it is false.
                            if (leaIndex == 0)
                            {
                                nearStart = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].stapoi);
                                nearEnd = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].endpoi);
                            }
                            else if (loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].side)
                            {
                                nearStart = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].stapoi);
                                nearEnd = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].endpoi);
                            }
                            else
                            {
                                nearStart = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].endpoi);
                                nearEnd = Get2dLen_PoiToPoi(endPoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].stapoi);
                            }
                            // Example with tooldia 10: nearStart 4 and nearEnd 30 give a new lea
                            // with side true. nearStart 25 and nearEnd 6 give side false. If both
                            // are 10 or more, a new cut opens instead.
                            if (nearStart < tooldia || nearEnd < tooldia)
                            {
                                新开刀 = false;
                                LoopLea lea = new LoopLea();
                                // leaIndex is raised before the lea is appended, so it again
                                // equals the index of the last lea in the area.
                                leaIndex++;
                                lea.area = loopCuts[cutIndex].areas[areaIndex];
                                // linePoint is assigned in every shape branch above, so this check always
                                // passes. An unknown shape throws before this point is reached.
                                if (linePoint != null)
                                {
                                    EVENTLINE line = new EVENTLINE { pathevent = eve, linepoi = linePoint, Lea = lea, Number = 数统 };
                                    eventLines.Add(数统, line);
                                    lea.strreps.Add(line);
                                    lea.leaevens.Add(line);
                                }
                                lea.stapoi = endPoint;
                                lea.side = nearStart < tooldia;
                                state = Leastate.strreps;
                                loopCuts[cutIndex].areas[areaIndex].leas.Add(lea);
                            }
                        }
                        // The first Rapid always lands here, because 开始点 is null before any
                        // motion. The new cut, its single area and its single lea all start at
                        // endPoint, and the first lea of an area gets side true.
                        if (新开刀)
                        {
                            Loopcut cut = new Loopcut();
                            cutIndex++;
                            cut.tooldia = tooldia;
                            loopCuts.Add(cut);
                            LoopArea area = new LoopArea();
                            areaIndex = 0;
                            areaKey++;
                            area.key = areaKey;
                            loopAreas.Add(areaKey, area);
                            area.stapoi = endPoint;
                            LoopLea lea = new LoopLea();
                            leaIndex = 0;
                            lea.area = area;
                            EVENTLINE line = new EVENTLINE { pathevent = eve, linepoi = linePoint, Lea = lea, Number = 数统 };
                            eventLines.Add(数统, line);
                            lea.strreps.Add(line);
                            lea.leaevens.Add(line);
                            lea.stapoi = endPoint;
                            lea.side = true;
                            state = Leastate.strreps;
                            area.leas.Add(lea);
                            loopCuts[cutIndex].areas.Add(area);
                            area.loopcut = loopCuts[cutIndex];
                            loopCuts[cutIndex].stapoi = endPoint;
                        }
                    }
                    else
                    {
                        bool 分离 = false;
                        // The separation test runs only when the area already holds at least three
                        // leas. The gap from endPoint to the previous lea's end is taken from the
                        // previous lea's end chosen by both side flags. Example: current side true
                        // and previous side false measures to previous.stapoi.
                        if (leaIndex > 1)
                        {
                            LoopLea current = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                            LoopLea previous = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1];
                            Point3d leaEnd = endPoint;
                            double gap;
                            if (current.side)
                            {
                                gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.endpoi) : Get2dLen_PoiToPoi(leaEnd, previous.stapoi);
                            }
                            else
                            {
                                gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
                            }
                            // A gap of exactly tooldia counts as separated here. The regroup split
                            // further down needs a gap strictly greater than tooldia.
                            分离 = !(gap < tooldia);
                        }
                        // The event is first recorded on the current lea. If 分离 holds, that lea
                        // then moves to a new cut together with the event.
                        EVENTLINE line = new EVENTLINE { pathevent = eve, linepoi = linePoint, Lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex], Number = 数统 };
                        eventLines.Add(数统, line);
                        if (!分离)
                        {
                            // Without separation, the lea, its area and its cut all end at
                            // endPoint. The state becomes departure, so the next off-height motion
                            // goes through regroup.
                            loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].endpoi = endPoint;
                            loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].departure.Add(line);
                            loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(line);
                            state = Leastate.departure;
                            loopCuts[cutIndex].areas[areaIndex].endpoi = endPoint;
                            loopCuts[cutIndex].endpoi = endPoint;
                        }
                        else
                        {
                            state = Leastate.departure;
                            // The current lea, ending with this event, is removed from its area
                            // and becomes the only lea of a single area in a new cut. areaIndex
                            // and leaIndex both become 0 so they point at it.
                            LoopArea oldArea = loopCuts[cutIndex].areas[areaIndex];
                            oldArea.leas[leaIndex].endpoi = endPoint;
                            oldArea.leas[leaIndex].departure.Add(line);
                            oldArea.leas[leaIndex].leaevens.Add(line);
                            LoopLea moved = oldArea.leas[leaIndex];
                            oldArea.leas.Remove(moved);
                            Loopcut cut = new Loopcut();
                            cutIndex++;
                            cut.tooldia = tooldia;
                            loopCuts.Add(cut);
                            // The new cut and area start where the moved lea started, not at the
                            // current point endPoint.
                            loopCuts[cutIndex].stapoi = moved.stapoi;
                            leaIndex = 0;
                            LoopArea area = new LoopArea();
                            areaIndex = 0;
                            areaKey++;
                            area.key = areaKey;
                            loopAreas.Add(areaKey, area);
                            area.stapoi = moved.stapoi;
                            area.leas.Add(moved);
                            moved.area = area;
                            area.loopcut = loopCuts[cutIndex];
                            loopCuts[cutIndex].areas.Add(area);
                            loopCuts[cutIndex].areas[areaIndex].endpoi = endPoint;
                            loopCuts[cutIndex].endpoi = endPoint;
                        }
                    }
                }
                else
                {
                    // An off-height motion is first recorded against the current lea. This assumes
                    // a boundary motion has already opened a cut.
                    EVENTLINE eventLine = new EVENTLINE();
                    eventLine.pathevent = eve;
                    eventLine.linepoi = linePoint;
                    eventLine.Lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
                    eventLine.Number = 数统;
                    eventLines.Add(数统, eventLine);

                    LoopArea area = loopCuts[cutIndex].areas[areaIndex];
                    LoopLea lea = area.leas[leaIndex];
                    // regroup marks that the current lea has ended and the next grouping must be
                    // chosen. nearStart, nearEnd and gap are filled only on those paths, and gap
                    // stays 0 when leaIndex is 0, so the first lea of an area is never split off.
                    bool regroup = false;
                    bool flatCheck = false;
                    double nearStart = 0;
                    double nearEnd = 0;
                    double gap = 0;
                    switch (state)
                    {
                        // Right after a lea opens, only Approach or a cutting type is accepted.
                        // Anything else throws.
                        case Leastate.strreps:
                            if (类型 == CamPathMotionType.Approach)
                            {
                                lea.approach = eventLine;
                                lea.leaevens.Add(eventLine);
                                state = Leastate.approach;
                            }
                            else if (类型 == CamPathMotionType.Cut || 类型 == CamPathMotionType.Stepover || 类型 == CamPathMotionType.Firstcut)
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.Cut;
                            }
                            else
                            {
                                throw new Exception((string)ConcatTwo(GetSupportObject(3028), 类型.ToString()));
                            }
                            break;
                        // After Approach, only cutting types or Engage may follow.
                        case Leastate.approach:
                            if (类型 == CamPathMotionType.Cut || 类型 == CamPathMotionType.Stepover || 类型 == CamPathMotionType.Firstcut || 类型 == CamPathMotionType.Engage)
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.Cut;
                            }
                            else
                            {
                                throw new Exception(string.Concat((string)GetSupportObject(3044), 类型.ToString()));
                            }
                            break;
                        // In the Cut state, Retract is still kept in Cuts but also sets the lea
                        // and area end. Any type not tested here stays in Cuts with no change of
                        // state.
                        case Leastate.Cut:
                            if (类型 == CamPathMotionType.Retract)
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.retract;
                                lea.endpoi = endPoint;
                                area.endpoi = endPoint;
                            }
                            else if (类型 == CamPathMotionType.Departure)
                            {
                                lea.departure.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.departure;
                                lea.endpoi = endPoint;
                                area.endpoi = endPoint;
                            }
                            else if (类型 == CamPathMotionType.Traversal || 类型 == CamPathMotionType.Rapid)
                            {
                                // Traversal and Rapid end the lea. The event is not added to this
                                // lea's lists here, because regroup gives it to whichever lea
                                // comes next.
                                regroup = true;
                                flatCheck = true;
                                if (leaIndex == 0)
                                {
                                    nearStart = Get2dLen_PoiToPoi(endPoint, area.stapoi);
                                    nearEnd = Get2dLen_PoiToPoi(endPoint, area.endpoi);
                                }
                                else
                                {
                                    LoopLea previous = area.leas[leaIndex - 1];
                                    if (previous.side)
                                    {
                                        nearStart = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                        nearEnd = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                    }
                                    else
                                    {
                                        nearStart = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                        nearEnd = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                    }
                                    // gap measures from this lea's end to the previous lea's end,
                                    // using the same side pairing as the separation test above.
                                    Point3d leaEnd = lea.endpoi;
                                    if (lea.side)
                                    {
                                        gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.endpoi) : Get2dLen_PoiToPoi(leaEnd, previous.stapoi);
                                    }
                                    else
                                    {
                                        gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
                                    }
                                }
                            }
                            else
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                            }
                            break;
                        // After Retract, Engage or Cut returns to the Cut state, further Retracts
                        // extend the end, and Traversal or Rapid regroup. Any other type throws.
                        case Leastate.retract:
                            if (类型 == CamPathMotionType.Departure)
                            {
                                lea.departure.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.departure;
                                lea.endpoi = endPoint;
                                area.endpoi = endPoint;
                            }
                            else if (类型 == CamPathMotionType.Retract)
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                lea.endpoi = endPoint;
                                area.endpoi = endPoint;
                            }
                            else if (类型 == CamPathMotionType.Engage || 类型 == CamPathMotionType.Cut)
                            {
                                lea.Cuts.Add(eventLine);
                                lea.leaevens.Add(eventLine);
                                state = Leastate.Cut;
                            }
                            else if (类型 == CamPathMotionType.Traversal || 类型 == CamPathMotionType.Rapid)
                            {
                                regroup = true;
                                if (leaIndex == 0)
                                {
                                    nearStart = Get2dLen_PoiToPoi(endPoint, area.stapoi);
                                    nearEnd = Get2dLen_PoiToPoi(endPoint, area.endpoi);
                                }
                                else
                                {
                                    LoopLea previous = area.leas[leaIndex - 1];
                                    if (previous.side)
                                    {
                                        nearStart = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                        nearEnd = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                    }
                                    else
                                    {
                                        nearStart = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                        nearEnd = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                    }
                                    Point3d leaEnd = lea.endpoi;
                                    if (lea.side)
                                    {
                                        gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.endpoi) : Get2dLen_PoiToPoi(leaEnd, previous.stapoi);
                                    }
                                    else
                                    {
                                        gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception((string)ConcatTwo(Resources2.StringTable.cCl7oumwfb(3062), 类型.ToString()));
                            }
                            break;
                        // Once in departure, every following off-height motion triggers regroup,
                        // whatever its type.
                        case Leastate.departure:
                            regroup = true;
                            if (leaIndex == 0)
                            {
                                nearStart = Get2dLen_PoiToPoi(endPoint, area.stapoi);
                                nearEnd = Get2dLen_PoiToPoi(endPoint, area.endpoi);
                            }
                            else
                            {
                                LoopLea previous = area.leas[leaIndex - 1];
                                if (previous.side)
                                {
                                    nearStart = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                    nearEnd = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                }
                                else
                                {
                                    nearStart = Get2dLen_PoiToPoi(endPoint, previous.endpoi);
                                    nearEnd = Get2dLen_PoiToPoi(endPoint, previous.stapoi);
                                }
                                Point3d leaEnd = lea.endpoi;
                                if (lea.side)
                                {
                                    gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.endpoi) : Get2dLen_PoiToPoi(leaEnd, previous.stapoi);
                                }
                                else
                                {
                                    gap = previous.side ? Get2dLen_PoiToPoi(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
                                }
                            }
                            break;
                    }

                    if (regroup)
                    {
                        bool 新区域 = false;
                        // Example with tooldia 10 and gap 12: the current lea moves to splitArea
                        // with side true, and the old area now ends where the previous lea ended.
                        // With a non-negative tooldia this branch needs a computed gap, so
                        // leas[leaIndex - 1] exists.
                        if (gap > tooldia)
                        {
                            LoopArea splitArea = new LoopArea();
                            loopCuts[cutIndex].areas.Add(splitArea);
                            LoopLea movedLea = area.leas[leaIndex];
                            movedLea.side = true;
                            movedLea.area = splitArea;
                            splitArea.leas.Add(movedLea);
                            area.endpoi = area.leas[leaIndex - 1].endpoi;
                            area.leas.Remove(movedLea);
                            // The current area is always the last one in its cut, so splitArea,
                            // appended just before, sits at areaIndex + 1.
                            areaIndex++;
                            areaKey++;
                            splitArea.key = areaKey;
                            loopAreas.Add(areaKey, splitArea);
                            splitArea.stapoi = movedLea.stapoi;
                            splitArea.endpoi = movedLea.endpoi;
                            splitArea.loopcut = loopCuts[cutIndex];
                            // flatCheck is set only when a Traversal or Rapid ends the Cut state.
                            // Either way the 2D distance from the new point to the start of the
                            // moved lea is measured.
                            double toMoved = flatCheck ? Get2dLen_PoiToPoi(endPoint, movedLea.stapoi) : Get2dLen_PoiToPoi(endPoint, movedLea.stapoi);
                            // A point near the moved lea's start continues splitArea with a second
                            // lea, so leaIndex becomes 1.
                            if (toMoved < tooldia)
                            {
                                LoopLea newLea = new LoopLea();
                                leaIndex = 1;
                                newLea.area = splitArea;
                                eventLine.Lea = newLea;
                                newLea.strreps.Add(eventLine);
                                newLea.leaevens.Add(eventLine);
                                newLea.stapoi = endPoint;
                                newLea.side = true;
                                state = Leastate.strreps;
                                splitArea.leas.Add(newLea);
                            }
                            else
                            {
                                新区域 = true;
                            }
                        }
                        else if (nearStart < tooldia || nearEnd < tooldia)
                        {
                            LoopLea newLea = new LoopLea();
                            leaIndex++;
                            newLea.area = loopCuts[cutIndex].areas[areaIndex];
                            eventLine.Lea = newLea;
                            newLea.strreps.Add(eventLine);
                            newLea.leaevens.Add(eventLine);
                            newLea.stapoi = endPoint;
                            state = Leastate.strreps;
                            newLea.side = nearStart < tooldia;
                            loopCuts[cutIndex].areas[areaIndex].leas.Add(newLea);
                        }
                        else
                        {
                            新区域 = true;
                        }

                        // Here the point was neither near enough to the previous geometry nor
                        // close to the moved lea. A new area is opened in the same cut, starting
                        // at endPoint with side true.
                        if (新区域)
                        {
                            LoopArea newArea = new LoopArea();
                            // The area is appended after any splitArea, so incrementing areaIndex
                            // again keeps it pointing at the last area.
                            areaIndex++;
                            areaKey++;
                            newArea.key = areaKey;
                            loopAreas.Add(areaKey, newArea);
                            newArea.stapoi = endPoint;
                            LoopLea newLea = new LoopLea();
                            leaIndex = 0;
                            newLea.area = newArea;
                            eventLine.Lea = newLea;
                            newLea.strreps.Add(eventLine);
                            newLea.leaevens.Add(eventLine);
                            newLea.stapoi = endPoint;
                            newLea.side = true;
                            state = Leastate.strreps;
                            newArea.leas.Add(newLea);
                            loopCuts[cutIndex].areas.Add(newArea);
                            newArea.loopcut = loopCuts[cutIndex];
                        }
                    }
                }
                // The end point is stored only after motion events, so non-motion events do not
                // break the chain of record start points.
                开始点 = endPoint;
            }
            else if (cutIndex >= 0)
            {
                // A non-motion event is attached to the current lea's event list but is not added
                // to eventLines. One before the first cut is not attached.
                EVENTLINE otherEvent = new EVENTLINE { pathevent = eve, linepoi = null, Lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex], Number = 数统 };
                loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(otherEvent);
            }

            // The counter is checked before advancing, and each event advanced to is appended to
            // pathEvents.
            if (数统 >= outpath)
            {
                break;
            }
            eve = (PathEvent)GetNextEvent(eve);
            数统++;
            pathEvents.Add(eve);
        }

        // The grouped records in eventLines are passed to CreateCutLine with mcs. The label is
        // then hidden and focus moves to curveCollector.
        CreateCutLine(mcs, eventLines);
        SetShow(labelButton, false);
        Focus2(curveCollector);
    }
}
