/*
 * Reads a CAM toolpath into nested groups: loop cuts, each holding areas, each holding leads with
 * their approach, cut, retract and departure events. ShowPath first finds the Z of the first
 * motion in the MCS frame, then walks every event again. On that second pass each motion becomes a
 * Linepoint, Arcpoint or Helixpoint in MCS coordinates and is filed under the current lead.
 * Motions ending at the first Z decide where a lead or loop cut begins; lower motions drive a
 * state machine over motion types. Three local functions share the indices v, x and y, the current
 * end point and the current event with the loop, and the finished events go to CreateCutLine.
 */
using System;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using BSPLINE;

public partial class 刀轨编缉FORNX1953
{
    //------------------------------------------------------------------------------
    //Reads the selected toolpath and groups its motions into loop cuts, areas and leads.
    //------------------------------------------------------------------------------
    public void ShowPath(OrientGeometry mcs, Tool tool, NXOpen.CAM.Path path)
    {
        // This is cleared before the null check, so a null path still leaves edit mode and returns
        // with every earlier collection untouched.
        isEditing = false;
        if (path == null)
        {
            return;
        }

        // The builder is made only to reach the MCS of the given orientation group. e then maps
        // absolute coordinates into that MCS, so every Z and distance compared below is in the MCS
        // frame.
        MillOrientGeomBuilder b = (MillOrientGeomBuilder)CreateMillOrientBuilder(GetCamGroupCollection(camSetup), mcs);
        CoordinateSystem c = (CoordinateSystem)GetOrientMcs(b);
        Matrix4x4 e = GetAbsToMcsMatrix(c);

        // The second button is shown while the path is read and hidden at the end; an exception
        // thrown during the walk returns with it still shown.
        SetBlockLabel(secondButton, Resources2.StringTable.cCl7oumwfb(2974));
        SetBlockShown(secondButton, true);
        // All four collections are emptied so event numbers, area keys and list indices built
        // below start fresh for this path.
        ClearEventLineDictionary(eventLines);
        LoopCuts.Clear();
        ClearLoopAreas2(loopAreas);
        ClearCurves(createdCurves);

        // k is read from the tool's parameter 1000 and stored as tooldia on each Loopcut. It is
        // also the distance below which an end point counts as touching an earlier lead or area.
        // Example: with k = 10, a point 6 from an area's start joins that area, while one 12 away
        // does not.
        double k;
        ((UFParam)GetUfParam(ufSession)).AskDoubleValue(GetTaggedObjectTag(tool), 1000, out k);

        PathEvent n = path.GetFirstEvent();
        // o stays 0 when no motion event is found, because the search below then ends without
        // setting it.
        double o = 0;
        int s = GetToolpathEventCount(path); //多少行刀轨
        // u is the index of the current event; the second pass uses it as each EVENTLINE's Number
        // and as its key in eventLines.
        int u = 0;

        // Height of the first motion point
        while (true)
        {
            if (GetEventToolpathType(path, n) == CamPathToolpathEventType.Motion)//仅适用于刀轨为运动
            {
                CamPathMotionType motionType;
                CamPathMotionShapeType shapeType;
                // The shape type decides which motion class the event is read as, so the end point
                // comes from the matching accessor.
                path.IsToolpathEventAMotion(n, out motionType, out shapeType);
                Point3d firstEnd;
                if (shapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = (PathLinearMotion)GetPathLinearMotion(path, n);
                    firstEnd = linearMotion.EndPoint;
                }
                else if (shapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion7(path, n);
                    firstEnd = GetLinearMotionEndPoint(circularMotion);
                }
                else if (shapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion8(path, n);
                    firstEnd = GetLinearMotionEndPoint(helixMotion);
                }
                else
                {
                    // Any shape other than linear, circular or helical stops the whole read, with
                    // the shape name added to the message.
                    throw new Exception((string)ConcatStrings(ToSnapValue(2998), shapeType.ToString()));
                }
                // Only Z of the transformed point is kept; it becomes the reference height o for
                // every later comparison.
                firstEnd = CoordinateSystemTransforms.CysPoi3MultMat4(firstEnd, e);
                o = firstEnd.Z;
                break;
            }
            // The search is bounded by the event count, so a path with no motion stops here
            // instead of stepping past its last event.
            if (u >= s)
            {
                break;
            }
            n = (PathEvent)GetNextPathEvent(n);
            u++;
        }

        // v indexes LoopCuts, x the area inside LoopCuts[v] and y the lead inside that area; -1
        // means nothing has been built yet. Every place that appends an area or lead moves the
        // matching index to it, so x and y stay on the last entry of their list.
        int v = -1;
        int x = -1;
        int y = -1;
        // ar numbers areas across all loop cuts, so each key in loopAreas is distinct and the
        // first one is 0.
        int ar = -1;
        // state tracks where the current lead is in its approach, cut, retract and departure
        // sequence; strreps is the state right after a lead is started.
        Leastate state = Leastate.strreps;
        Point3d? lastPoint = null;
        // endPoint holds the current motion's end in MCS coordinates. AddLead and OpenArea take
        // their start point from it, so it must be set for the current motion before either runs.
        Point3d endPoint = default(Point3d);
        // eventLine holds the event just created for the current motion. AddLead and OpenArea read it, so
        // it must be set before either is called.
        EVENTLINE eventLine = null;

        // Starts a new lead whose first event is eventLine and whose start point is the current point endPoint.
        // The lead's state is reset so the next motion must be an approach or a cut. The caller
        // passes the lead's index within targetArea, which must equal its position after the Add.
        void AddLead(LoopArea targetArea, int leadIndex, bool side)
        {
            LoopLea newLead = new LoopLea();
            // y is moved before the Add, which is why leadIndex must equal the list's count at the
            // time of the call.
            y = leadIndex;
            newLead.Area2 = targetArea;
            // Re-pointing Loop moves the event that triggered the new lead away from the lead it
            // was created for. The event is filed only under the new lead, as its starting event.
            eventLine.Loop = newLead;
            newLead.strreps.Add(eventLine);
            newLead.leaevens.Add(eventLine);
            newLead.stapoi = endPoint;
            newLead.IsSideCut = side;
            state = Leastate.strreps;
            targetArea.Leads.Add(newLead);
        }

        // Starts a new area in the current loop cut at the current point, with the current event
        // as its first lead marked as a side cut. x is raised before the append so it equals the
        // new area's index.
        void OpenArea()
        {
            LoopArea newArea = new LoopArea();
            x++;
            ar++;
            newArea.key = ar;
            loopAreas.Add(ar, newArea);
            newArea.stapoi = endPoint;
            AddLead(newArea, 0, true);
            LoopCuts[v].areas.Add(newArea);
            newArea.loopcut = LoopCuts[v];
        }

        // Moves the current lead y out of area x into a new area appended to the same loop cut,
        // then closes area x at the end of the lead before it. It reads Leads[y - 1], so it needs
        // y of at least 1. It leaves y as it was, so every caller follows it with AddLead or
        // OpenArea, which reset y.
        LoopLea SplitLead()
        {
            LoopArea splitArea = new LoopArea();
            LoopCuts[v].areas.Add(splitArea);
            LoopLea movedLead = LoopCuts[v].areas[x].Leads[y];
            movedLead.IsSideCut = true;
            movedLead.Area2 = splitArea;
            splitArea.Leads.Add(movedLead);
            // This is read before the moved lead is removed; Leads[y - 1] is then the last lead
            // left in area x, so the area ends where that lead ended.
            LoopCuts[v].areas[x].endpoi = LoopCuts[v].areas[x].Leads[y - 1].endpoi;
            LoopCuts[v].areas[x].Leads.Remove(movedLead);
            // The new area was appended after area x, the last one, so x + 1 is its index.
            x++;
            ar++;
            splitArea.key = ar;
            loopAreas.Add(ar, splitArea);
            splitArea.stapoi = movedLead.stapoi;
            splitArea.endpoi = movedLead.endpoi;
            splitArea.loopcut = LoopCuts[v];
            return movedLead;
        }

        // Second pass: walk every event again from the start. Every event is recorded in
        // pathEvents, including non-motion events; it is cleared first, so it holds only this
        // path's events.
        n = (PathEvent)GetFirstPathEvent(path);
        u = 0;
        pathEvents.Clear();
        // The first event is added here and each following one after u is raised, so pathEvents[u]
        // is the event at index u.
        pathEvents.Add(n);
        while (true)
        {
            if (GetEventToolpathType(path, n) == CamPathToolpathEventType.Motion)//仅适用于刀轨为运动
            {
                CamPathMotionType motionType;
                CamPathMotionShapeType shapeType;
                path.IsToolpathEventAMotion(n, out motionType, out shapeType);
                Linepoint linePoint = null;

                if (shapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = (PathLinearMotion)GetPathLinearMotion(path, n);
                    endPoint = TransformPoint(GetLinearMotionEndPoint(linearMotion), e);
                    // lastPoint is the previous motion's end point. The very first motion has none, so it
                    // is stored as a zero-length line at its own end point. An arc or helix in
                    // that position also becomes such a line.
                    if (lastPoint.HasValue)
                    {
                        linePoint = new Linepoint() { starpoint = lastPoint.Value, endpoint = endPoint, MotionType = motionType, Feed = linearMotion.IsCustomFeedrate, ShapeType = shapeType };
                    }
                    else
                    {
                        linePoint = new Linepoint() { starpoint = endPoint, endpoint = endPoint, MotionType = motionType, Feed = IsCustomFeedrate(linearMotion), ShapeType = shapeType };
                    }
                }
                else if (shapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion7(path, n);
                    // starpoint comes from the previous motion's transformed end, so both ends of
                    // an arc are in MCS coordinates.
                    endPoint = CoordinateSystemTransforms.CysPoi3MultMat4(circularMotion.EndPoint, e);
                    if (lastPoint.HasValue)
                    {
                        linePoint = new Arcpoint() { CENT = GetArcCenter(circularMotion), Radius = circularMotion.ArcRadius, starpoint = lastPoint.Value, endpoint = endPoint, DIR = circularMotion.Direction, ZVEC = circularMotion.ArcAxis, MotionType = motionType, Feed = circularMotion.IsCustomFeedrate, ShapeKind = shapeType };
                    }
                    else
                    {
                        linePoint = new Linepoint() { starpoint = endPoint, endpoint = endPoint, MotionType = motionType, Feed = IsCustomFeedrate(circularMotion), ShapeType = shapeType };
                    }
                }
                else if (shapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion helixMotion = path.GetHelixMotion(n);
                    endPoint = CoordinateSystemTransforms.CysPoi3MultMat4(GetLinearMotionEndPoint(helixMotion), e);
                    if (lastPoint.HasValue)
                    {
                        linePoint = new Helixpoint() { CENT = helixMotion.ArcCenter, Radius = GetArcRadius(helixMotion), starpoint = lastPoint.Value, endpoint = endPoint, DIR = GetArcDirection(helixMotion), ZVEC = helixMotion.ArcAxis, MotionType = motionType, Feed = IsCustomFeedrate(helixMotion), NUM = GetHelixRevolutions(helixMotion), ShapeKind = shapeType };
                    }
                    else
                    {
                        linePoint = new Linepoint() { starpoint = endPoint, endpoint = endPoint, MotionType = motionType, Feed = IsCustomFeedrate(helixMotion), ShapeType = shapeType };
                    }
                }
                else
                {
                    throw new Exception((string)ConcatStrings(Resources2.StringTable.cCl7oumwfb(3010), shapeType.ToString()));
                }

                // Motions that end at the reference height o, within 0.001, decide where leads and
                // loop cuts begin or end; all lower motions go to the state machine further down.
                // Example: with o = 50, an end Z of 50.0004 counts as at height, while 49.9 does
                // not.
                if (Math.Abs(endPoint.Z - o) < 0.001)
                {
                    // A rapid at height starts a new lead in the current area when it ends near
                    // that area's or the previous lead's points. Otherwise it starts a whole new
                    // loop cut.
                    if (motionType == CamPathMotionType.Rapid)
                    {
                        double hk = 0;
                        double hl = 0;
                        bool nearLast = false;
                        // The very first motion has no lastPoint, so nearLast stays false and a
                        // rapid there opens the first loop cut.
                        if (lastPoint.HasValue)
                        {
                            // With no previous lead, the area's own start and end are the
                            // references. Otherwise hk is measured to the previous lead's start
                            // and hl to its end when that lead is a side cut, and the two are
                            // swapped when it is not.
                            if (y == 0)
                            {
                                hk = GetPointDistance2d(endPoint, LoopCuts[v].areas[x].stapoi);
                                hl = GetPointDistance2d(endPoint, LoopCuts[v].areas[x].endpoi);
                            }
                            else
                            {
                                LoopLea prev = LoopCuts[v].areas[x].Leads[y - 1];
                                if (prev.IsSideCut)
                                {
                                    hk = GetPointDistance2d(endPoint, prev.stapoi);
                                    hl = Get2dLen_PoiToPoi(endPoint, prev.endpoi);
                                }
                                else
                                {
                                    hk = GetPointDistance2d(endPoint, prev.endpoi);
                                    hl = GetPointDistance2d(endPoint, prev.stapoi);
                                }
                            }
                            // Example with k = 10: hk = 4 and hl = 30 make nearLast true, and the
                            // new lead is a side cut because hk < k. With hk = 30 and hl = 4 the
                            // rapid still joins the area, but not as a side cut.
                            nearLast = hk < k || hl < k;
                        }

                        if (nearLast)
                        {
                            LoopLea newLead = new LoopLea();
                            // y is raised before the Add so it matches the index the new lead
                            // gets.
                            y++;
                            newLead.Area2 = LoopCuts[v].areas[x];
                            if (linePoint != null)
                            {
                                EVENTLINE firstLine = new EVENTLINE() { pathevent = n, linepoi = linePoint, Loop = newLead, Number = u };
                                eventLines.Add(u, firstLine);
                                newLead.strreps.Add(firstLine);
                                newLead.leaevens.Add(firstLine);
                            }
                            newLead.stapoi = endPoint;
                            newLead.IsSideCut = hk < k;
                            state = Leastate.strreps;
                            LoopCuts[v].areas[x].Leads.Add(newLead);
                        }
                        else
                        {
                            // A far rapid begins a new loop cut whose first area and first lead
                            // all start at this point, with x and y reset to 0.
                            Loopcut newCut = new Loopcut();
                            v++;
                            newCut.tooldia = k;
                            LoopCuts.Add(newCut);
                            LoopArea firstArea = new LoopArea();
                            x = 0;
                            ar++;
                            firstArea.key = ar;
                            loopAreas.Add(ar, firstArea);
                            firstArea.stapoi = endPoint;
                            LoopLea firstLead = new LoopLea();
                            y = 0;
                            firstLead.Area2 = firstArea;
                            EVENTLINE firstLine = new EVENTLINE() { pathevent = n, linepoi = linePoint, Loop = firstLead, Number = u };
                            eventLines.Add(u, firstLine);
                            firstLead.strreps.Add(firstLine);
                            firstLead.leaevens.Add(firstLine);
                            firstLead.stapoi = endPoint;
                            firstLead.IsSideCut = true;
                            state = Leastate.strreps;
                            firstArea.Leads.Add(firstLead);
                            LoopCuts[v].areas.Add(firstArea);
                            firstArea.loopcut = LoopCuts[v];
                            LoopCuts[v].stapoi = endPoint;
                        }
                    }
                    else
                    {
                        // A non-rapid motion at height closes the current lead as a departure.
                        // When the area has at least three leads (y > 1), this end is measured to
                        // a point of the previous lead. At k or more the lead is moved out into a
                        // new loop cut.
                        bool splitCut = false;
                        if (y > 1)
                        {
                            LoopLea lead = LoopCuts[v].areas[x].Leads[y];
                            LoopLea prev = LoopCuts[v].areas[x].Leads[y - 1];
                            Point3d id = endPoint;
                            double ic;
                            if (lead.IsSideCut)
                            {
                                // Which point of the previous lead is used depends on both leads'
                                // side-cut flags.
                                ic = prev.IsSideCut ? GetPointDistance2d(id, prev.endpoi) : GetPointDistance2d(id, prev.stapoi);
                            }
                            else
                            {
                                ic = prev.IsSideCut ? GetPointDistance2d(id, prev.stapoi) : GetPointDistance2d(id, prev.endpoi);
                            }
                            // The test is strict. Example with k = 10: ic = 10 gives splitCut
                            // true, while ic = 9.9 keeps the lead where it is.
                            splitCut = !(ic < k);
                        }

                        // The event is owned by the current lead before any split. The lead object
                        // is moved whole, so the event keeps the same owner either way.
                        EVENTLINE ev = new EVENTLINE() { pathevent = n, linepoi = linePoint, Loop = LoopCuts[v].areas[x].Leads[y], Number = u };
                        eventLines.Add(u, ev);
                        if (!splitCut)
                        {
                            LoopCuts[v].areas[x].Leads[y].endpoi = endPoint;
                            LoopCuts[v].areas[x].Leads[y].departure.Add(ev);
                            LoopCuts[v].areas[x].Leads[y].leaevens.Add(ev);
                            state = Leastate.departure;
                            LoopCuts[v].areas[x].endpoi = endPoint;
                            LoopCuts[v].endpoi = endPoint;
                        }
                        else
                        {
                            state = Leastate.departure;
                            LoopCuts[v].areas[x].Leads[y].endpoi = endPoint;
                            LoopCuts[v].areas[x].Leads[y].departure.Add(ev);
                            LoopCuts[v].areas[x].Leads[y].leaevens.Add(ev);
                            LoopLea movedLead = LoopCuts[v].areas[x].Leads[y];
                            LoopCuts[v].areas[x].Leads.Remove(movedLead);
                            // The new loop cut starts where the moved lead started and ends at
                            // this point. Its one area holds only the moved lead, and the old area
                            // keeps its earlier endpoi.
                            Loopcut newCut = new Loopcut();
                            v++;
                            newCut.tooldia = k;
                            LoopCuts.Add(newCut);
                            LoopCuts[v].stapoi = movedLead.stapoi;
                            y = 0;
                            LoopArea newArea = new LoopArea();
                            x = 0;
                            ar++;
                            newArea.key = ar;
                            loopAreas.Add(ar, newArea);
                            newArea.stapoi = movedLead.stapoi;
                            newArea.Leads.Add(movedLead);
                            movedLead.Area2 = newArea;
                            newArea.loopcut = LoopCuts[v];
                            LoopCuts[v].areas.Add(newArea);
                            LoopCuts[v].areas[x].endpoi = endPoint;
                            LoopCuts[v].endpoi = endPoint;
                        }
                    }
                }
                else
                {
                    // This indexes LoopCuts[v], so a loop cut must already exist when a motion
                    // below height arrives. The event is keyed by u before the state decides which
                    // of the lead's lists it joins.
                    eventLine = new EVENTLINE();
                    eventLine.pathevent = n;
                    eventLine.linepoi = linePoint;
                    eventLine.Loop = LoopCuts[v].areas[x].Leads[y];
                    eventLine.Number = u;
                    eventLines.Add(u, eventLine);

                    LoopArea area = LoopCuts[v].areas[x];
                    LoopLea lead = area.Leads[y];

                    // In strreps the lead has only its starting event, so the next motion must be
                    // an approach or a cutting move; any other type stops the read.
                    if (state == Leastate.strreps)
                    {
                        if (motionType == CamPathMotionType.Approach)
                        {
                            lead.approach = eventLine;
                            lead.leaevens.Add(eventLine);
                            state = Leastate.approach;
                        }
                        else if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.FirstCut)
                        {
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else
                        {
                            throw new Exception(string.Concat((string)ToSnapValue(3028), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.approach)
                    {
                        // After an approach the next motion must cut, engage or step over;
                        // anything else stops the read.
                        if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.FirstCut || motionType == CamPathMotionType.Stepover)
                        {
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else
                        {
                            throw new Exception((string)ConcatStrings(Resources2.StringTable.cCl7oumwfb(3044), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.Cut)
                    {
                        // A retract or departure ends the cutting part and sets both the lead's
                        // and the area's end at this point.
                        if (motionType == CamPathMotionType.Retract)
                        {
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.retract;
                            lead.endpoi = endPoint;
                            area.endpoi = endPoint;
                        }
                        else if (motionType == CamPathMotionType.Departure)
                        {
                            lead.departure.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            lead.endpoi = endPoint;
                            area.endpoi = endPoint;
                        }
                        else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
                        {
                            // A traversal or rapid below height ends the current lead, and the
                            // distances below decide where the next lead goes.
                            double iy;
                            double iz;
                            double ja = 0;
                            // iy and iz measure this point against the area's start and end when
                            // this is the area's first lead. Otherwise they measure it against the
                            // previous lead's start and end, swapped when that lead is not a side
                            // cut.
                            if (y == 0)
                            {
                                iy = GetPointDistance2d(endPoint, area.stapoi);
                                iz = GetPointDistance2d(endPoint, area.endpoi);
                            }
                            else
                            {
                                LoopLea prev = area.Leads[y - 1];
                                if (prev.IsSideCut)
                                {
                                    iy = GetPointDistance2d(endPoint, prev.stapoi);
                                    iz = GetPointDistance2d(endPoint, prev.endpoi);
                                }
                                else
                                {
                                    iy = Get2dLen_PoiToPoi(endPoint, prev.endpoi);
                                    iz = GetPointDistance2d(endPoint, prev.stapoi);
                                }
                                // ja checks whether the lead that just ended finishes near the
                                // previous lead. It stays 0 for an area's first lead, so no split
                                // can happen there.
                                Point3d jc = lead.endpoi;
                                if (lead.IsSideCut)
                                {
                                    ja = prev.IsSideCut ? GetPointDistance2d(jc, prev.endpoi) : Get2dLen_PoiToPoi(jc, prev.stapoi);
                                }
                                else
                                {
                                    ja = prev.IsSideCut ? Get2dLen_PoiToPoi(jc, prev.stapoi) : Get2dLen_PoiToPoi(jc, prev.endpoi);
                                }
                            }

                            // Example with k = 10: ja = 15 moves the current lead into its own
                            // area. This point then joins that area as lead 1 if it is within 10
                            // of the moved lead's start, or else opens another area. With ja = 3
                            // and iy = 4, the point starts lead y + 1 in the same area as a side
                            // cut.
                            if (ja > k)
                            {
                                LoopLea movedLead = SplitLead();
                                if (GetPointDistance2d(endPoint, movedLead.stapoi) < k)
                                {
                                    // Index 1 fits because the split area holds only the moved
                                    // lead.
                                    AddLead(movedLead.Area2, 1, true);
                                }
                                else
                                {
                                    OpenArea();
                                }
                            }
                            else if (iy < k || iz < k)
                            {
                                AddLead(area, y + 1, iy < k);
                            }
                            else
                            {
                                OpenArea();
                            }
                        }
                        else
                        {
                            // Any other motion type while cutting is kept in the lead's cut list,
                            // and the state does not change.
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                        }
                    }
                    else if (state == Leastate.retract)
                    {
                        // After a retract, a departure closes the lead, further retracts move its
                        // end, and a stepover or engage resumes cutting.
                        if (motionType == CamPathMotionType.Departure)
                        {
                            lead.departure.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            lead.endpoi = endPoint;
                            area.endpoi = endPoint;
                        }
                        else if (motionType == CamPathMotionType.Retract)
                        {
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            lead.endpoi = endPoint;
                            area.endpoi = endPoint;
                        }
                        else if (motionType == CamPathMotionType.Stepover || motionType == CamPathMotionType.Engage)
                        {
                            lead.Cuts.Add(eventLine);
                            lead.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
                        {
                            // Placement follows the same rule as in the cutting state, with jz, ka
                            // and kb in place of iy, iz and ja.
                            double jz;
                            double ka;
                            double kb = 0;
                            if (y == 0)
                            {
                                jz = Get2dLen_PoiToPoi(endPoint, area.stapoi);
                                ka = GetPointDistance2d(endPoint, area.endpoi);
                            }
                            else
                            {
                                LoopLea prev = area.Leads[y - 1];
                                if (prev.IsSideCut)
                                {
                                    jz = GetPointDistance2d(endPoint, prev.stapoi);
                                    ka = GetPointDistance2d(endPoint, prev.endpoi);
                                }
                                else
                                {
                                    jz = GetPointDistance2d(endPoint, prev.endpoi);
                                    ka = GetPointDistance2d(endPoint, prev.stapoi);
                                }
                                Point3d kd = lead.endpoi;
                                if (lead.IsSideCut)
                                {
                                    kb = prev.IsSideCut ? Get2dLen_PoiToPoi(kd, prev.endpoi) : GetPointDistance2d(kd, prev.stapoi);
                                }
                                else
                                {
                                    kb = prev.IsSideCut ? GetPointDistance2d(kd, prev.stapoi) : GetPointDistance2d(kd, prev.endpoi);
                                }
                            }

                            if (kb > k)
                            {
                                LoopLea movedLead = SplitLead();
                                if (GetPointDistance2d(endPoint, movedLead.stapoi) < k)
                                {
                                    AddLead(movedLead.Area2, 1, true);
                                }
                                else
                                {
                                    OpenArea();
                                }
                            }
                            else if (jz < k || ka < k)
                            {
                                AddLead(area, y + 1, jz < k);
                            }
                            else
                            {
                                OpenArea();
                            }
                        }
                        else
                        {
                            throw new Exception((string)ConcatStrings(Resources2.StringTable.cCl7oumwfb(3062), motionType.ToString()));
                        }
                    }
                    else if (state == Leastate.departure)
                    {
                        // In the departure state every motion below height starts another lead,
                        // placed by the same distance rule; the motion type is not checked.
                        double kw;
                        double kx;
                        double ky = 0;
                        if (y == 0)
                        {
                            kw = GetPointDistance2d(endPoint, area.stapoi);
                            kx = GetPointDistance2d(endPoint, area.endpoi);
                        }
                        else
                        {
                            LoopLea prev = area.Leads[y - 1];
                            if (prev.IsSideCut)
                            {
                                kw = GetPointDistance2d(endPoint, prev.stapoi);
                                kx = GetPointDistance2d(endPoint, prev.endpoi);
                            }
                            else
                            {
                                kw = GetPointDistance2d(endPoint, prev.endpoi);
                                kx = GetPointDistance2d(endPoint, prev.stapoi);
                            }
                            Point3d la = lead.endpoi;
                            if (lead.IsSideCut)
                            {
                                ky = prev.IsSideCut ? GetPointDistance2d(la, prev.endpoi) : GetPointDistance2d(la, prev.stapoi);
                            }
                            else
                            {
                                ky = prev.IsSideCut ? Get2dLen_PoiToPoi(la, prev.stapoi) : Get2dLen_PoiToPoi(la, prev.endpoi);
                            }
                        }

                        if (ky > k)
                        {
                            LoopLea movedLead = SplitLead();
                            if (GetPointDistance2d(endPoint, movedLead.stapoi) < k)
                            {
                                AddLead(movedLead.Area2, 1, true);
                            }
                            else
                            {
                                OpenArea();
                            }
                        }
                        else if (kw < k || kx < k)
                        {
                            AddLead(area, y + 1, kw < k);
                        }
                        else
                        {
                            OpenArea();
                        }
                    }
                }

                // This is set after every motion, at height or below, so the next motion starts
                // where this one ended.
                lastPoint = new Point3d?(endPoint);
            }
            else if (v >= 0)
            {
                // Non-motion events join the current lead's leaevens with no geometry and are not
                // put in eventLines. Before the first loop cut exists (v < 0) they are kept only
                // in pathEvents.
                EVENTLINE otherEvent = new EVENTLINE() { pathevent = n, linepoi = null, Loop = LoopCuts[v].areas[x].Leads[y], Number = u };
                LoopCuts[v].areas[x].Leads[y].leaevens.Add(otherEvent);
            }

            // The check runs after the event at index u is handled, so the event at index s is
            // processed before the loop stops.
            if (u >= s)
            {
                break;
            }
            n = n.GetNext();
            u++;
            pathEvents.Add(n);
        }

        // CreateCutLine gets every motion event, keyed by its index, only after all leads, areas
        // and loop cuts are complete.
        CreateCutLine(mcs, eventLines);
        SetBlockShown(secondButton, false);
        curveInput.Focus();
    }
}
