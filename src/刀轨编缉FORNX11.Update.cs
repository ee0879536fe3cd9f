/*
 * Drives an NX dialog for editing the toolpath of a CAM operation, and dispatches on whichever
 * block changed. Picking an operation loads its path, tool and orientation geometry, draws curves
 * for its events and builds the loop tree. Picking curves maps them, by their names, back to event
 * lines, regions and leads, and highlights the matching curve chains. The first button then does
 * what the option enumeration names: reverse the selected leads, reorder the loop cuts, delete
 * regions or groups of leads while rewriting the neighbouring retract moves, or divide. Shared
 * fields carry the state from one callback to the next: loopCuts, eventLines, createdCurves,
 * RegionsById, SelectedRegions, areaLeas, CurveChains and EventLinesById.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.BlockStyler;
using NXOpen.UF;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public partial class 刀轨编缉FORNX11
{
    //------------------------------------------------------------------------------
    //Represents the callback method for updating the block
    //------------------------------------------------------------------------------
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        // Every branch runs inside one try, so any exception from NX or from the collections is
        // reported in an error box instead of escaping the callback.
        try
        {
            if (block == selectObject)
            {
                // Nothing happens unless at least one object is selected, so clearing the
                // selection leaves the loaded operation and its curves in place.
                Boolean flag = ((Array)GetSelectedObjects2(selectObject)).Length != 0;
                if (flag)
                {
                    // State from the previously loaded operation is dropped first. Its curves are
                    // deleted before the list is cleared, because after Clear nothing refers to
                    // them any more.
                    loopCuts.Clear();
                    eventLines.Clear();
                    DeletCurve(createdCurves);
                    createdCurves.Clear();
                    // Only the first selected object is used, even if the block holds several.
                    TaggedObject selected = selectObject.GetSelectedObjects()[0];
                    // The as-cast gives null for anything that is not an Operation, and the rest
                    // of the branch is then skipped without a message.
                    Operation oper = selected as Operation;
                    if (oper != null)
                    {
                        // An operation with no generated path is ignored, since there would be no
                        // events to draw or edit.
                        Boolean flag2 = oper.AskPathExists();
                        if (flag2)
                        {
                            // The path, tool and operation are kept in fields, because the button
                            // branch edits this path and redisplays this operation long after this
                            // callback returns.
                            Path operPath = (Path)GetPath2(oper);
                            Tool operTool;
                            GetOperTool(oper, out operTool);
                            path = operPath;
                            tool = operTool;
                            operation = oper;
                            OrientGeometry mcs;
                            // The resolved orientation geometry is stored for later. CreateCut,
                            // CreateCutLine and the MCS matrix built on the first button all take
                            // it.
                            ResolveMcs(oper, out mcs);
                            orientGeometry = mcs;
                            // Show the path with this MCS and tool, refresh the toolpath display,
                            // and only then build the loop tree from the loaded data.
                            ShowPath(mcs, operTool, operPath);
                            ShowToolPath2(GetPathDisplay(GetCamSession(session)), oper);
                            CreatTree();
                        }
                    }
                }
            }
            else if (block == curveCollector)
            {
                // The collector branch rebuilds all selection state from scratch on every change,
                // using only the curves that are selected now.
                TaggedObject[] selectedCurves = (TaggedObject[])GetCurveSelection(curveCollector);
                // Every derived collection is emptied first, so deselecting every curve leaves
                // them all empty.
                ClearCurveLists(CurveChains);
                SelectedRegions.Clear();
                EventLinesById.Clear();
                areaLeas.Clear();
                ClearEventLineMap(endEventLines);
                // The mode string decides below whether the curves are mapped to whole regions or
                // to single leads.
                string mode = (string)GetValueAsString(ModeEnumeration);
                if (selectedCurves.Length != 0)
                {
                    // When at least as many curves are selected as were created, the selection
                    // counts as everything. For example, with 40 created curves and 40 selected,
                    // every event line and every region is taken, and all created curves form one
                    // chain. This path skips the name mapping, the tree selection and the
                    // highlighting.
                    if (selectedCurves.Length >= GetCurveCount(createdCurves))
                    {
                        foreach (KeyValuePair<int, EVENTLINE> entry in eventLines)
                        {
                            EventLinesById.Add(entry.Key, entry.Value);
                        }
                        SelectedRegions.AddRange(RegionsById.Values.ToArray());
                        List<Curve> chain = new List<Curve>();
                        chain.AddRange((IEnumerable<Curve>)ToCurveArray(createdCurves));
                        CurveChains.Add(chain);
                    }
                    else
                    {
                        // Region mode: each matching curve adds the area of its event line's lead
                        // to SelectedRegions.
                        if (AreStringsEqual(mode, GetObjectByTag(2818)))
                        {
                            // The regex comes from a resource string. Curves whose names do not
                            // match it are ignored.
                            Regex namePattern = new Regex((string)GetObjectByTag(2826));
                            foreach (TaggedObject item in selectedCurves)
                            {
                                string curveName = (string)GetName((NXObject)item);
                                if (IsMatchSuccess(MatchPattern(namePattern, curveName)))
                                {
                                    // The number parsed from the curve name is used as the key
                                    // into eventLines to find the event line the curve was drawn
                                    // for.
                                    int eventIndex = ParseInt(curveName);
                                    LoopArea area = eventLines[eventIndex].Lead.area;
                                    // Several curves can belong to the same area, and the Contains
                                    // check keeps each area in SelectedRegions only once.
                                    if (!SelectedRegions.Contains(area))
                                    {
                                        SelectedRegions.Add(area);
                                    }
                                }
                            }
                        }
                        else if (AreStringsEqual(mode, GetObjectByTag(2836)))
                        {
                            // Lead mode: matching curves are grouped by area into areaLeas, each
                            // holding the leads picked in that area. SelectedRegions stays empty
                            // in this mode.
                            Regex namePattern = new Regex((string)GetObjectByTag(2826));
                            foreach (TaggedObject item in selectedCurves)
                            {
                                string curveName = (string)GetName((NXObject)item);
                                if (IsMatchSuccess(MatchPattern(namePattern, curveName)))
                                {
                                    // The finder holds the target area, and its predicate methods
                                    // are handed to Exists and Find to test each AreaLea against
                                    // it.
                                    AreaFinder finder = new AreaFinder();
                                    int eventIndex = ParseInt(curveName);
                                    LoopLea lea = eventLines[eventIndex].Lead;
                                    finder.TargetArea = eventLines[eventIndex].Lead.area;
                                    // The first lead seen in an area creates that area's AreaLea.
                                    // Later leads in the same area are appended to it.
                                    if (!areaLeas.Exists(finder.MatchesArea))
                                    {
                                        AreaLea areaLea = new AreaLea();
                                        areaLea.Area = finder.TargetArea;
                                        areaLea.leas = new List<LoopLea>();
                                        areaLea.leas.Add(lea);
                                        areaLeas.Add(areaLea);
                                    }
                                    else
                                    {
                                        AreaLea existing = areaLeas.Find(finder.MatchesAreaIdentity);
                                        // Several curves of one lead would otherwise add that lead
                                        // more than once.
                                        if (!existing.leas.Contains(lea))
                                        {
                                            existing.leas.Add(lea);
                                        }
                                    }
                                }
                            }
                        }

                        // The tree nodes of the chosen areas are collected. In lead mode
                        // SelectedRegions is empty, so the tree is left alone.
                        List<Node> nodes = new List<Node>();
                        foreach (LoopArea area in SelectedRegions)
                        {
                            nodes.Add(area.node);
                        }
                        if (SelectedRegions.Count > 0)
                        {
                            // Select the nodes and scroll to the first one. nodes[0] exists here
                            // because nodes has one entry for each selected region.
                            SelectNodes2(loopTree, ToNodeArray(nodes), true, true);
                            ScrollTo2(nodes[0], 0, (Node.Scroll)0);
                        }

                        // In region mode areaLeas was cleared above and never filled, so this loop
                        // only does work in lead mode. It produces one curve chain for each area.
                        foreach (AreaLea areaLea in areaLeas)
                        {
                            List<Curve> chain = new List<Curve>();
                            // When an area has fewer than 5 picked leads, the cut events of those
                            // leads that have no curve yet are gathered by number and passed to
                            // CreateCut, before the chain is built.
                            if (GetLoopLeaCount(areaLea.leas) < 5)
                            {
                                Dictionary<int, EVENTLINE> cutEvents = new Dictionary<int, EVENTLINE>();
                                foreach (LoopLea lea in areaLea.leas)
                                {
                                    foreach (EVENTLINE line in lea.cuts)
                                    {
                                        if (line.curve == null)
                                        {
                                            cutEvents.Add(line.num, line);
                                        }
                                    }
                                }
                                CreateCut(orientGeometry, cutEvents);
                            }
                            // The chain holds the curves of every lead event line that has a
                            // curve. An event line without a curve adds nothing.
                            foreach (LoopLea lea in areaLea.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    if (line.curve != null)
                                    {
                                        chain.Add(line.curve);
                                    }
                                }
                            }
                            CurveChains.Add(chain);
                        }

                        // Each curve of each chain is highlighted and then redisplayed, so the
                        // highlight shows on screen.
                        foreach (List<Curve> chain in CurveChains)
                        {
                            foreach (Curve curve in chain)
                            {
                                Highlight2(curve);
                                Redisplay(curve);
                            }
                        }
                    }
                }
            }
            else if (block == ModeEnumeration)
            {
                // A mode change discards everything chosen under the old mode and empties the
                // collector, so curves must be picked again under the new mode.
                ClearCurveLists(CurveChains);
                EventLinesById.Clear();
                ClearEventLineMap(endEventLines);
                SelectedRegions.Clear();
                ClearAreaLeaList(areaLeas);
                TaggedObject[] noCurves = new TaggedObject[0];
                SetSelectedObjects2(curveCollector, noCurves);
            }
            else if (block == optionEnum)
            {
                // The distance and count blocks are visible only while the option equals this
                // resource string. The same string selects the divide branch of the first button.
                Boolean flag = AreStringsEqual(GetValueAsString(optionEnum), GetObjectByTag(2742));
                SetBlockVisible(distanceBlock, flag);
                SetBlockVisible(countBlock, flag);
            }
            else if (block == firstButton)
            {
                // The first button applies the chosen option to whatever the curve collector
                // selected.
                string option = optionEnum.ValueAsString;
                // A builder for the stored orientation geometry gives its MCS. The MCS-to-absolute
                // matrix is then passed to every reversal and every retract rewrite below.
                MillOrientGeomBuilder orientBuilder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilder2(GetCamGroups(camSetup), orientGeometry);
                CoordinateSystem mcsCsys = orientBuilder.Mcs;
                Matrix4x4 mcsToAbs = (Matrix4x4)GetMatrixCsToAbs(mcsCsys);

                // Reverse option: leads in each selected area are reversed one by one, in index
                // order.
                if (option == Resources2.StringTable.GetString(2842))
                {
                    List<Node> nodes = new List<Node>();
                    foreach (LoopArea area in SelectedRegions)
                    {
                        List<LoopLea> leas = area.leas;
                        // Leads at even indices always go through Reverse. Each lead at an odd
                        // index chooses between Reverse and Reverse01. With leads 0 to 3, leads 0
                        // and 2 get Reverse, and leads 1 and 3 are tested.
                        for (int i = 0; i < GetLoopLeaCount(leas); i++)
                        {
                            if (i % 2 == 0)
                            {
                                Reverse(mcsToAbs, leas[i], path);
                                continue;
                            }

                            // notClosed stays true unless the lead is closed. An open lead has more than
                            // one cut, and its first cut start and last cut end are at least 1
                            // unit apart in XY. A lead whose ends meet within 1 unit is treated as
                            // closed and always gets Reverse.
                            bool notClosed = true;
                            int lineCount = GetEventLineCount(leas[i].cuts);
                            if (lineCount > 1)
                            {
                                // Both points stay at the default origin if every cut is an engage
                                // or every cut is a retract.
                                Point3d startPoint = default(Point3d);
                                Point3d endPoint = default(Point3d);
                                // The start is the start point of the first cut that is not an
                                // engage, and the end is the end point of the last cut that is not
                                // a retract. For cuts [Engage, A, B, Retract], the distance is
                                // measured from A's start to B's end.
                                foreach (EVENTLINE line in leas[i].cuts)
                                {
                                    if (line.linepoi.type != CamPathMotionType.Engage)
                                    {
                                        startPoint = line.linepoi.starpoint;
                                        break;
                                    }
                                }
                                for (int j = lineCount - 1; j >= 0; j--)
                                {
                                    if (leas[i].cuts[j].linepoi.type != CamPathMotionType.Retract)
                                    {
                                        endPoint = leas[i].cuts[j].linepoi.endpoint;
                                        break;
                                    }
                                }
                                double endsDistance = GetTwoDLength(startPoint, endPoint);
                                if (endsDistance < 1d)
                                {
                                    notClosed = false;
                                }
                            }

                            // Odd indices start at 1, so the i - 1 look-back always stays in
                            // range. Reverse01 is used only for an open lead where the previous
                            // lead's side is false or this lead's side is true.
                            bool useReverse01 = notClosed && (!leas[i - 1].side || leas[i].side);
                            if (useReverse01)
                            {
                                Reverse01(mcsToAbs, leas[i], path);
                            }
                            else
                            {
                                Reverse(mcsToAbs, leas[i], path);
                            }
                        }
                        // Each processed area's node is collected so that all of them can be
                        // deselected once every area is done.
                        nodes.Add(area.node);
                    }

                    // The picked chains are taken out of createdCurves, so that the DeletCurve
                    // call made when another operation is selected no longer reaches them. They
                    // are then hidden and kept in curveArrays.
                    foreach (List<Curve> chain in CurveChains)
                    {
                        foreach (Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        HideCurve(chain);
                        curveArrays.Add((Curve[])ToCurveArray(chain));
                    }
                    // Cut lines are drawn for the event lines gathered by the curve collector.
                    CreateCutLine(orientGeometry, EventLinesById);
                    // The processed nodes are passed with false, where the collector branch passes
                    // true.
                    loopTree.SelectNodes((Node[])ToNodeArray(nodes), false, true);
                }
                else if (option == Resources2.StringTable.GetString(2852))
                {
                    // Reorder option: loop cuts are chained nearest-first by their start points,
                    // and the path events are then moved into that chain's order.
                    CutListHolder ordered = new CutListHolder();
                    // minX drops at each smaller start X, but startIndex moves only when that
                    // cut's Y is also below the lowest Y recorded so far. For starts (5,0), (3,2),
                    // (1,5), minX goes 5, 3, 1 while startIndex stays 0.
                    double minX = double.MaxValue;
                    double minY = double.MaxValue;
                    int startIndex = 0;
                    for (int i = 0; i < loopCuts.Count; i++)
                    {
                        if (loopCuts[i].stapoi.X < minX)
                        {
                            minX = loopCuts[i].stapoi.X;
                            if (minY > loopCuts[i].stapoi.Y)
                            {
                                minY = loopCuts[i].stapoi.Y;
                                startIndex = i;
                            }
                        }
                    }
                    // The chosen cut is moved to the front, so the greedy walk below starts from
                    // it.
                    if (startIndex != 0)
                    {
                        Loopcut first = loopCuts[startIndex];
                        loopCuts.RemoveAt(startIndex);
                        loopCuts.Insert(0, first);
                    }

                    List<int> order = new List<int>();
                    order.Add(0);
                    // The list has n entries in total: index 0, then n - 1 greedy picks. Each pick
                    // scans all cuts and skips any already in order, so the cost is O(n²). With an
                    // empty loopCuts, order still holds index 0, and reading loopCuts[0] below
                    // throws.
                    for (int i = 0; i < GetLoopcutCount(loopCuts) - 1; i++)
                    {
                        // Each step picks the unvisited cut whose start is nearest to the start of
                        // the cut added last, order[i]. For starts (0,0), (10,0), (2,0), order
                        // grows from [0] to [0,2] and then [0,2,1].
                        double nearest = double.MaxValue;
                        int nearestIndex = 0;
                        // The cursor's TargetIndex is the candidate under test. The Exists
                        // predicate reads it, so incrementing it moves the check along to the next
                        // candidate.
                        IndexCursor cursor = new IndexCursor();
                        cursor.TargetIndex = 0;
                        while (cursor.TargetIndex < loopCuts.Count)
                        {
                            if (!order.Exists(cursor.MatchesIndex))
                            {
                                double length = GetLen_PoiToPoi(loopCuts[order[i]].stapoi, loopCuts[cursor.TargetIndex].stapoi);
                                if (length < nearest)
                                {
                                    nearest = length;
                                    nearestIndex = cursor.TargetIndex;
                                }
                            }
                            cursor.TargetIndex++;
                        }
                        // The outer loop runs one step fewer than there are cuts, so at least one
                        // unvisited cut remains at each step.
                        order.Add(nearestIndex);
                    }

                    // ordered holds the cuts in visiting order. loopCuts itself only changes
                    // through the move to the front above.
                    ordered.LoopCuts = new List<Loopcut>();
                    foreach (int index in order)
                    {
                        ordered.LoopCuts.Add(loopCuts[index]);
                    }

                    if (GetLoopcutCount(ordered.LoopCuts) > 3)
                    {
                        Vector3d? ko = null;
                        List<int> kp = new List<int>();
                        for (int kq = 0; kq < ordered.LoopCuts.Count; kq++)
                        {
                            int kr = kq + 1;
                            if (kr < ordered.LoopCuts.Count)
                            {
                                Vector3d kt = GetVectorBetween(ordered.LoopCuts[kq].stapoi, ordered.LoopCuts[kr].stapoi);
                                kt = GetStandardVector(kt);
                                if (ko.HasValue)
                                {
                                    double kv = Get_multiply(kt, ko.Value);
                                    if (kv < -0.7)
                                    {
                                        double kx = double.MinValue;
                                        int? ky = null;
                                        for (int kz = kq - 1; kz >= 0; kz--)
                                        {
                                            Vector3d la = GetVectorBetween(ordered.LoopCuts[kq].stapoi, ordered.LoopCuts[kz].stapoi);
                                            double lb = MultiplyVectors(kt, la);
                                            if (lb > kv)
                                            {
                                                ky = kz;
                                                break;
                                            }
                                            if (lb > kx)
                                            {
                                                kx = lb;
                                            }
                                        }
                                    }
                                }
                                ko = kt;
                            }
                        }

                        foreach (int index in kp)
                        {
                            CutMover lh = new CutMover();
                            lh.CutHolder = ordered;
                            lh.CutIndex = index;
                            Loopcut li = lh.CutHolder.LoopCuts[lh.CutIndex];
                            int lj = lh.CutHolder.LoopCuts.FindIndex(lh.MatchesCut);
                            if (lh.CutIndex < lj)
                            {
                                lh.CutHolder.LoopCuts.Insert(lj, li);
                                RemoveLoopcutAt(lh.CutHolder.LoopCuts, lh.CutIndex);
                            }
                            else
                            {
                                RemoveLoopcutAt(lh.CutHolder.LoopCuts, lh.CutIndex);
                                lh.CutHolder.LoopCuts.Insert(lj, li);
                            }
                        }
                    }

                    // The event lines are flattened into visiting order, nested as cut, then area,
                    // then lead, then event line.
                    List<PathEvent> orderedEvents = new List<PathEvent>();
                    foreach (Loopcut cut in ordered.LoopCuts)
                    {
                        foreach (LoopArea area in cut.areas)
                        {
                            foreach (LoopLea lea in area.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    orderedEvents.Add(line.pathevent);
                                }
                            }
                        }
                    }
                    // For each pair of neighbours in the list, the second event is moved right
                    // after the first unless the path already has it there. Working from the front
                    // means each move anchors on an event that is already in place.
                    for (int i = 0; i < GetPathEventCount(orderedEvents) - 1; i++)
                    {
                        PathEvent following = (PathEvent)GetNextEvent(orderedEvents[i]);
                        if (IsDifferentHandle(GetHandle(following), orderedEvents[i + 1].Handle))
                        {
                            MoveEvent2(path, orderedEvents[i + 1], CamPathToolpathEventLocation.After, orderedEvents[i]);
                        }
                    }
                    // All created curves are hidden and saved in curveArrays, and the work part's
                    // views are refreshed.
                    HideCurve(createdCurves);
                    RefreshViews(((BasePart)workPart).Views);
                    curveArrays.Add((Curve[])ToCurveArray(createdCurves));
                }
                else if (AreStringsEqual(option, Resources2.StringTable.GetString(2860)))
                {
                    // editedLines and addedLines collect the event lines whose retract moves were rewritten, filled
                    // by SetLeaEndMoveHei and SetLeaStrMoveHei. They are drawn again at the end.
                    Dictionary<int, EVENTLINE> addedLines = new Dictionary<int, EVENTLINE>();
                    Dictionary<int, EVENTLINE> editedLines = new Dictionary<int, EVENTLINE>();
                    // Selected areas are grouped by their loop cut, so a cut whose areas are all
                    // selected can be handled as one block.
                    Dictionary<Loopcut, List<LoopArea>> areasByCut = new Dictionary<Loopcut, List<LoopArea>>();
                    foreach (LoopArea area in SelectedRegions)
                    {
                        if (!areasByCut.ContainsKey(area.loopcut))
                        {
                            List<LoopArea> areas = new List<LoopArea>();
                            areas.Add(area);
                            areasByCut.Add(area.loopcut, areas);
                        }
                        else
                        {
                            areasByCut[area.loopcut].Add(area);
                        }
                    }

                    foreach (KeyValuePair<Loopcut, List<LoopArea>> pair in areasByCut)
                    {
                        Loopcut cut = pair.Key;
                        // The whole cut goes only when the number of selected areas equals the
                        // number of areas in the cut. For example, 3 of 3 selected takes this
                        // branch, while 2 of 3 are handled one area at a time.
                        if (pair.Value.Count == GetLoopAreaCount(pair.Key.areas))
                        {
                            LoopArea firstArea = cut.areas[0];
                            LoopArea lastArea = cut.areas[GetLoopAreaCount(cut.areas) - 1];
                            // The four leads around the removed block are the lead before the cut,
                            // the first lead of its first area, the last lead of its last area and
                            // the lead after the cut. GetLeaMoveHei takes all four to produce the
                            // height for the rewritten moves.
                            LoopLea before = GetBeforLea(cut);
                            LoopLea first = GetFistLea(firstArea);
                            LoopLea last = GetLastLea(lastArea);
                            LoopLea after = GetAfterLea(cut);
                            LoopLea[] around = new LoopLea[4];
                            around[0] = before;
                            around[1] = first;
                            around[2] = last;
                            around[3] = after;
                            double moveHeight = GetLeaMoveHei(around);
                            // If the lead before the cut lies outside the first area, its end move
                            // is rewritten to the new height. Otherwise its end point is set to
                            // the start of the lead after.
                            if (!firstArea.leas.Contains(before))
                            {
                                SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);
                            }
                            else
                            {
                                before.endpoi = after.stapoi;
                            }
                            // The start move of the lead after is rewritten only when that lead
                            // lies outside the last area.
                            if (!lastArea.leas.Contains(after))
                            {
                                SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);
                            }
                            // Every area of the cut leaves RegionsById and the tree, and then the
                            // cut leaves loopCuts. The cut's own area list is left as it is.
                            foreach (LoopArea area in cut.areas)
                            {
                                RegionsById.Remove(area.key);
                                DeleteNode2(loopTree, area.node);
                            }
                            loopCuts.Remove(cut);
                        }
                        else
                        {
                            // Only some areas of the cut are selected. They are keyed by their
                            // position within the cut and passed to Sort before they are
                            // processed.
                            Dictionary<int, LoopArea> areasByIndex = new Dictionary<int, LoopArea>();
                            foreach (LoopArea area in pair.Value)
                            {
                                int index = cut.areas.IndexOf(area);
                                areasByIndex.Add(index, area);
                            }
                            Sort(ref areasByIndex);
                            foreach (LoopArea area in areasByIndex.Values)
                            {
                                LoopLea before = GetBeforLea(area);
                                LoopLea first = GetFistLea(area);
                                LoopLea last = GetLastLea(area);
                                LoopLea after = GetAfterLea(area);
                                LoopLea[] around = new LoopLea[4];
                                around[0] = before;
                                around[1] = first;
                                around[2] = last;
                                around[3] = after;
                                double moveHeight = GetLeaMoveHei(around);
                                // The same rule as for a whole cut, applied to this single area
                                // and its neighbouring leads.
                                if (!area.leas.Contains(before))
                                {
                                    SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);
                                }
                                else
                                {
                                    before.endpoi = after.stapoi;
                                }
                                if (!area.leas.Contains(after))
                                {
                                    SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);
                                }
                                // The area leaves its cut. A cut left with no areas leaves
                                // loopCuts as well.
                                area.loopcut.areas.Remove(area);
                                if (area.loopcut.areas.Count == 0)
                                {
                                    loopCuts.Remove(area.loopcut);
                                }
                                RegionsById.Remove(area.key);
                                DeleteNode2(loopTree, area.node);
                            }
                        }
                    }

                    // Lead-mode deletion: the picked leads of each area are split into runs of
                    // neighbouring leads, and each run is removed as one block.
                    foreach (AreaLea areaLea in areaLeas)
                    {
                        LoopArea area = areaLea.Area;
                        List<LeaGroup> groups = new List<LeaGroup>();
                        // The leads are keyed by their index in the area and passed to Sort. The
                        // walk below then groups keys that follow one another.
                        Dictionary<int, LoopLea> leasByIndex = new Dictionary<int, LoopLea>();
                        foreach (LoopLea lea in areaLea.leas)
                        {
                            leasByIndex.Add(area.leas.IndexOf(lea), lea);
                        }
                        Sort(ref leasByIndex);
                        bool started = false;
                        int lastKey = 0;
                        int groupIndex = 0;
                        foreach (KeyValuePair<int, LoopLea> entry in leasByIndex)
                        {
                            // The first entry opens the first group. After that, a key exactly one
                            // above the previous key extends the current group, and any other key
                            // opens a new group. For keys 2, 3, 4, 7, 8 this gives groups 2–4 and
                            // 7–8.
                            if (!started)
                            {
                                LeaGroup group = new LeaGroup { stritm = entry.Key, enditm = entry.Key, leas = new List<LoopLea>() };
                                group.leas.Add(entry.Value);
                                groups.Add(group);
                                lastKey = entry.Key;
                                started = true;
                            }
                            else if (entry.Key - lastKey == 1)
                            {
                                groups[groupIndex].leas.Add(entry.Value);
                                groups[groupIndex].enditm = entry.Key;
                                lastKey = entry.Key;
                            }
                            else
                            {
                                LeaGroup group = new LeaGroup { stritm = entry.Key, enditm = entry.Key, leas = new List<LoopLea>() };
                                group.leas.Add(entry.Value);
                                groups.Add(group);
                                lastKey = entry.Key;
                                // groupIndex always points at the most recently added group, which
                                // the next consecutive key extends.
                                groupIndex++;
                            }
                        }

                        foreach (LeaGroup group in groups)
                        {
                            LoopLea first = group.leas[0];
                            LoopLea last = group.leas[group.leas.Count - 1];
                            // The lead before the group's first lead and the lead after its last
                            // lead surround the block being removed.
                            LoopLea before = GetBeforLea(first);
                            LoopLea after = GetAfterLea(last);
                            LoopLea[] around = new LoopLea[4];
                            around[0] = before;
                            around[1] = first;
                            around[2] = last;
                            around[3] = after;
                            double moveHeight = GetLeaMoveHei(around);
                            // When the lookup returns the first lead itself, its end point gets
                            // the next lead's start XY at the new height. For example, an after
                            // start of (12,5,3) and a height of 20 give an end point of (12,5,20).
                            if (before != first)
                            {
                                SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);
                            }
                            else
                            {
                                Point3d endPoint = default(Point3d);
                                endPoint.X = after.stapoi.X;
                                endPoint.Y = after.stapoi.Y;
                                endPoint.Z = moveHeight;
                                before.endpoi = endPoint;
                            }
                            // The start move of the lead after is rewritten for every group, using
                            // the lead before as the other end.
                            SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref editedLines, ref addedLines);

                            // Entries that belong to leads about to be deleted are removed from editedLines
                            // and addedLines, so no cut lines are drawn for moves that no longer exist.
                            List<int> staleEditKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> entry in editedLines)
                            {
                                if (group.leas.Contains(entry.Value.Lead))
                                {
                                    staleEditKeys.Add(entry.Key);
                                }
                            }
                            foreach (int key in staleEditKeys)
                            {
                                editedLines.Remove(key);
                            }

                            List<int> staleAddKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> entry in addedLines)
                            {
                                if (group.leas.Contains(entry.Value.Lead))
                                {
                                    staleAddKeys.Add(entry.Key);
                                }
                            }
                            foreach (int key in staleAddKeys)
                            {
                                addedLines.Remove(key);
                            }

                            // Only motion events of the group's leads are deleted from the path,
                            // and their point data is cleared. Any other event type stays in the
                            // path.
                            foreach (LoopLea lea in group.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    if (path.GetToolpathEventType(line.pathevent) == CamPathToolpathEventType.Motion)
                                    {
                                        path.DeleteOneEvent(line.pathevent);
                                        line.linepoi = null;
                                    }
                                }
                            }
                            // The leads leave the area's list only after their events are deleted
                            // from the path.
                            foreach (LoopLea lea in group.leas)
                            {
                                area.leas.Remove(lea);
                            }
                        }

                        // An area left with no leads leaves RegionsById, the tree and its loop
                        // cut. An emptied loop cut leaves loopCuts.
                        if (GetLoopLeaCount(area.leas) == 0)
                        {
                            RegionsById.Remove(area.key);
                            DeleteNode2(loopTree, area.node);
                            area.loopcut.areas.Remove(area);
                        }
                        if (GetLoopAreaCount(area.loopcut.areas) == 0)
                        {
                            loopCuts.Remove(area.loopcut);
                        }
                    }

                    List<Curve> removedCurves = new List<Curve>();
                    // Keys are collected and removed after the loop, because removing entries from
                    // a Dictionary while enumerating it throws.
                    List<int> removedKeys = new List<int>();
                    // A rewritten line outside the selected regions and not also in addedLines has its old
                    // curve deleted, so CreateCutLine can redraw it. Lines that are in addedLines or
                    // inside selected regions are left out of editedLines so they aren't drawn twice or
                    // drawn for deleted regions.
                    foreach (KeyValuePair<int, EVENTLINE> entry in editedLines)
                    {
                        // A line in a selected region is dropped from editedLines, because that
                        // region's event lines are deleted below.
                        if (!SelectedRegions.Contains(entry.Value.Lead.area))
                        {
                            if (!addedLines.ContainsKey(entry.Key))
                            {
                                // The old curve leaves createdCurves and is collected for deletion
                                // after the loop. curve is set to null so the line no longer
                                // refers to it.
                                if (entry.Value.curve != null)
                                {
                                    removedCurves.Add(entry.Value.curve);
                                    createdCurves.Remove(entry.Value.curve);
                                    entry.Value.curve = null;
                                }
                            }
                            else
                            {
                                removedKeys.Add(entry.Key);
                            }
                        }
                        else
                        {
                            removedKeys.Add(entry.Key);
                        }
                    }
                    foreach (int key in removedKeys)
                    {
                        editedLines.Remove(key);
                    }
                    DeletCurve(removedCurves);

                    // Added lines that fall inside selected regions join EventLinesById, so their
                    // motion events are deleted in the next loop.
                    foreach (KeyValuePair<int, EVENTLINE> entry in addedLines)
                    {
                        if (SelectedRegions.Contains(entry.Value.Lead.area))
                        {
                            EventLinesById.Add(entry.Value.num, entry.Value);
                        }
                    }
                    // Each motion event of the selected regions is deleted from the path. The
                    // line's point and curve are cleared and the line leaves eventLines, so
                    // curve-name lookups no longer find it.
                    foreach (KeyValuePair<int, EVENTLINE> entry in EventLinesById)
                    {
                        if (GetToolpathEventType2(path, entry.Value.pathevent) == CamPathToolpathEventType.Motion)
                        {
                            DeleteOneEvent2(path, entry.Value.pathevent);
                            entry.Value.linepoi = null;
                            entry.Value.curve = null;
                            eventLines.Remove(entry.Key);
                        }
                    }
                    // The picked curve chains are taken out of createdCurves and then deleted.
                    foreach (List<Curve> chain in CurveChains)
                    {
                        foreach (Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        DeletCurve(chain);
                    }
                    // New cut lines are drawn for the rewritten retract moves that survived the
                    // filtering above.
                    CreateCutLine(orientGeometry, editedLines);
                    CreateCutLine(orientGeometry, addedLines);
                    // The selection state is reset, since the regions and leads it referred to may
                    // no longer exist.
                    ClearLoopAreaList(SelectedRegions);
                    ClearEventLineMap(EventLinesById);
                    areaLeas.Clear();
                }
                else if (option == (string)GetObjectByTag(2742))
                {
                    // Division runs only when the distance is above 2. A value of 2 shows a
                    // warning, and 2.5 passes the distance and count values to DivideNEW.
                    if (GetDoubleValue(distanceBlock) > 2d)
                    {
                        DivideNEW(operation, mcsToAbs, distanceBlock.Value, countBlock.Value);
                    }
                    else
                    {
                        ShowMessage(GetMessageBox(UserInterface), GetObjectByTag(2868), NXMessageBox.DialogType.Warning, GetObjectByTag(2880));
                    }
                }

                // Whatever the option, the collector is emptied and the stored operation's
                // toolpath is redisplayed, so the next pick starts from the edited path.
                TaggedObject[] noCurves = new TaggedObject[0];
                SetSelectedObjects2(curveCollector, noCurves);
                ShowToolPath2(((CAMSession)GetCamSession(session)).PathDisplay, operation);
            }
            else if (block == secondButton)
            {
                // The second button only sets isReady and changes nothing else here.
                isReady = true;
            }
        }
        catch (Exception ex)
        {
            // ex.ToString() puts the exception type, message and stack trace into the error box.
            ShowMessage(GetMessageBox(UserInterface), GetObjectByTag(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // The callback returns 0 both after success and after a reported exception.
        return 0;
    }
}
