/*
 * Handles changes from the dialog's blocks and branches on which block changed. Picking an
 * operation clears the previous loop cuts, event lines and created curves. It then stores that
 * operation's path, tool and MCS in fields, displays the path and rebuilds the tree. Picking
 * curves maps curve names back to event lines to fill loopAreaList or areaRecordList, then selects
 * the matching tree nodes and highlights the curve chains. The primary button acts on those lists
 * according to the mode enumeration by reversing, reordering, deleting or dividing path events, so
 * it depends on state built by both earlier selections. Any exception is shown in an error message
 * box, and the callback still returns 0.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using System.Linq;
using System.Text.RegularExpressions;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// The block argument is compared by reference with the dialog's block fields, so at most one
    /// branch runs per call. Every branch, including the catch, ends in returning 0.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        // One try covers all branches, so a failure in any action ends in the error message box
        // instead of escaping the callback.
        try
        {
            if (block == selectionBlock)
            {
                #region 选择操作
                // Nothing is reset when the selection becomes empty; earlier state is discarded
                // only once something new is picked.
                bool hasSelection = ((Array)FetchSelectedObjects(selectionBlock)).Length != 0;
                if (hasSelection)
                {
                    // Clearing happens before the operation cast, so picking something that is not
                    // an operation still discards the previous loop cuts, event lines and curves.
                    // DeletCurve runs before ClearCurves because deletion needs the references
                    // that clearing removes.
                    ClearLoopCuts(loopCuts);
                    ClearEventLines2(eventLines);
                    DeletCurve(createdCurves);
                    ClearCurves(createdCurves);
                    // Only the first selected object is used.
                    TaggedObject selected = selectionBlock.GetSelectedObjects()[0];
                    NXOpen.CAM.Operation oper = selected as NXOpen.CAM.Operation;//输入的操作
                    if (oper != null)
                    {
                        // An operation without a generated path leaves the path, tool and
                        // operation fields at their old values, although the derived lists were
                        // already cleared above.
                        bool hasPath = HasPath(oper);
                        if (hasPath)
                        {
                            NXOpen.CAM.Path path = ((NXOpen.CAM.CAMObject)oper).GetPath();
                            NXOpen.CAM.Tool operTool;
                            GetOperTool(oper, out operTool);
                            // The primary button branch reads these fields later: path for
                            // reversing, moving and deleting events, orientGeometry for the MCS
                            // matrix and cut lines, and operation for DivideNEW and for the
                            // display refresh.
                            this.path = path;
                            tool = operTool;
                            operation = oper;
                            FindCycleMcs(oper, out NXOpen.CAM.OrientGeometry mcs);
                            orientGeometry = mcs;
                            ShowPath(mcs, operTool, path);
                            ((NXOpen.CAM.PathDisplay)GetPathDisplay(GetCamSession(session))).ShowToolPath((NXOpen.CAM.CAMObject)oper);
                            // The tree is rebuilt only after the path, tool and MCS fields are
                            // set.
                            CreatTree();
                        }
                    }
                }
                #endregion
            }
            else if (block == curveCollector)
            {
                // Each change to the curve collector starts again from nothing: curve groups,
                // selected areas, copied event lines and per-area records from the previous pick
                // are all cleared first.
                NXOpen.TaggedObject[] curves = (NXOpen.TaggedObject[])FetchSelectedCurves(curveCollector);
                ClearCurveGroups(curveChains);
                ClearLoopAreas(loopAreaList);
                ClearEventLines2(eventLinesById);
                areaRecordList.Clear();
                rightEventLines.Clear();
                // The option enumeration decides how the names of the picked curves are
                // interpreted.
                string option = (string)GetEnumerationValue(enumSelector);
                if (curves.Length != 0)
                {
                    // Picking at least as many curves as createdCurves holds is treated as picking
                    // everything. Every event line is copied into eventLinesById, every loop area
                    // goes into loopAreaList, and all created curves form one chain. For example,
                    // with 40 created curves, 40 picks take this path and 39 take the name-based
                    // path. This path neither selects tree nodes nor highlights curves, because
                    // those steps sit in the else part.
                    if (curves.Length >= GetCurveCount(createdCurves))
                    {
                        foreach (var item in eventLines)
                        {
                            eventLinesById.Add(item.Key, item.Value);
                        }
                        loopAreaList.AddRange(loopAreas.Values.ToArray());
                        List<NXOpen.Curve> allCurves = new List<NXOpen.Curve>();
                        allCurves.AddRange((IEnumerable<NXOpen.Curve>)ToCurveArray(createdCurves));
                        curveChains.Add(allCurves);
                    }
                    else
                    {
                        // With the option resolved from tag 2818, each curve whose name matches
                        // the pattern from tag 2826 is parsed as an integer key into eventLines.
                        // The area owning that event line's lea is added only once. A matching
                        // name that does not parse, or an id missing from eventLines, throws and
                        // ends in the catch below.
                        if (AreStringsEqual(option, ResolveTag(2818)))
                        {
                            Regex namePattern = new Regex((string)ResolveTag(2826));
                            foreach (NXOpen.TaggedObject item in curves)
                            {
                                string name = (string)GetObjectName((NXOpen.NXObject)item);
                                if (IsGroupSuccessful(MatchPattern(namePattern, name)))
                                {
                                    LoopArea area = eventLines[int.Parse(name)].lea.area;
                                    if (!loopAreaList.Contains(area))
                                    {
                                        loopAreaList.Add(area);
                                    }
                                }
                            }
                        }
                        else if (AreStringsEqual(option, ResolveTag(2836)))
                        {
                            Regex namePattern = new Regex((string)ResolveTag(2826));
                            foreach (NXOpen.TaggedObject item in curves)
                            {
                                string name = (string)GetObjectName((NXOpen.NXObject)item);
                                if (((System.Text.RegularExpressions.Group)MatchPattern(namePattern, name)).Success)
                                {
                                    int id = ParseInt(name);
                                    LoopLea lea = eventLines[id].lea;
                                    LoopArea area = eventLines[id].lea.area;
                                    // Records are matched by area reference. The first pick in an
                                    // area creates its record, and later picks only append leas
                                    // that are not yet listed.
                                    if (!areaRecordList.Exists(record => record.Area == area))
                                    {
                                        AreaLea record = new AreaLea();
                                        record.Area = area;
                                        record.leas = new List<LoopLea>();
                                        record.leas.Add(lea);
                                        areaRecordList.Add(record);
                                    }
                                    else
                                    {
                                        AreaLea record = areaRecordList.Find(found => found.Area == area);
                                        if (!record.leas.Contains(lea))
                                        {
                                            record.leas.Add(lea);
                                        }
                                    }
                                }
                            }
                        }

                        // Only the tag 2818 option and the pick-everything path fill loopAreaList.
                        // With the tag 2836 option the list stays empty, so no tree nodes are
                        // selected.
                        List<NXOpen.BlockStyler.Node> nodes = new List<NXOpen.BlockStyler.Node>();
                        foreach (var area in loopAreaList)
                        {
                            nodes.Add(area.node);
                        }
                        if (loopAreaList.Count > 0)
                        {
                            // Selects every selected area's node at once and centres the view on
                            // the first area in loopAreaList.
                            SelectTreeNodes(operationTree, nodes.ToArray(), true, true);
                            ScrollNodeTo(nodes[0], 0, NXOpen.BlockStyler.Node.Scroll.Center);
                        }
                        foreach (AreaLea record in areaRecordList)
                        {
                            List<NXOpen.Curve> chain = new List<NXOpen.Curve>();
                            // For a record with fewer than 5 picked leas, the cuts of those leas
                            // that still have no curve are collected by cut.num and handed to
                            // CreateCut. A num repeated across the record's leas makes
                            // Dictionary.Add throw.
                            if (GetLoopLeafCount(record.leas) < 5)
                            {
                                Dictionary<int, EVENTLINE> openLines = new Dictionary<int, EVENTLINE>();
                                foreach (LoopLea lea in record.leas)
                                {
                                    foreach (EVENTLINE cut in lea.cuts)
                                    {
                                        if (cut.curve == null)
                                        {
                                            openLines.Add(cut.num, cut);
                                        }
                                    }
                                }
                                CreateCut(orientGeometry, openLines);
                            }
                            // The chain is built from each lea's leaevens list, not from its cuts,
                            // and skips lines without a curve. Its order follows record.leas and
                            // then leaevens.
                            foreach (LoopLea lea in record.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    if (line.curve != null)
                                    {
                                        chain.Add(line.curve);
                                    }
                                }
                            }
                            curveChains.Add(chain);
                        }
                        // Every chain built above is highlighted, including the single all-curves
                        // chain from the pick-everything path.
                        foreach (List<NXOpen.Curve> chain in curveChains)
                        {
                            foreach (NXOpen.Curve curve in chain)
                            {
                                HighlightObject(curve);
                                RefreshDisplayObject(curve);
                            }
                        }
                    }
                }
            }
            else if (block == enumSelector)
            {
                // Changing the option discards everything the curve collector built. The collector
                // selection is emptied so that it matches the now-empty lists.
                curveChains.Clear();
                ClearEventLines2(eventLinesById);
                ClearEventLines2(rightEventLines);
                ClearLoopAreas(loopAreaList);
                areaRecordList.Clear();
                curveCollector.SetSelectedObjects(new NXOpen.TaggedObject[0]);
            }
            else if (block == modeEnumeration)
            {
                // The distance and count inputs are shown only for the mode resolved from tag
                // 2742. The primary button uses the same value to choose DivideNEW.
                bool divideMode = AreStringsEqual(GetEnumerationValue(modeEnumeration), ResolveTag(2742));
                if (divideMode)
                {
                    SetBlockVisible(distanceBlock, true);
                    SetBlockVisible(countBlock, true);
                }
                else
                {
                    distanceBlock.Show = false;
                    SetBlockVisible(countBlock, false);
                }
            }
            else if (block == primaryButton)
            {
                // All modes share one MCS-to-absolute matrix, built from the MCS of a
                // MillOrientGeomBuilder created on the orientGeometry stored when the operation
                // was picked.
                string mode = modeEnumeration.ValueAsString;
                NXOpen.CAM.MillOrientGeomBuilder builder = (NXOpen.CAM.MillOrientGeomBuilder)CreateOrientGeomBuilder(GetCamGroupCollection(camSetup), orientGeometry);
                CoordinateSystem mcsCsys = (CoordinateSystem)GetMcs(builder);//提取加工坐标系
                Matrix4x4 matrix = GetMcsToAbsMatrix(mcsCsys);//创建转换矩阵
                // In the mode resolved from tag 2842, each selected area's leas are processed by
                // position. Leas at even positions (0, 2, 4…) always go to Reverse, and leas at
                // odd positions choose between Reverse01 and Reverse below.
                if (AreStringsEqual(mode, ResolveTag(2842)))
                {
                    List<NXOpen.BlockStyler.Node> reversedNodes = new List<NXOpen.BlockStyler.Node>();
                    foreach (LoopArea area in loopAreaList)
                    {
                        List<LoopLea> leas = area.leas;
                        for (int index = 0; index < leas.Count; index++)
                        {
                            if (index % 2 == 0)
                            {
                                Reverse(matrix, leas[index], this.path);
                                continue;
                            }
                            // A lea counts as closed only when it has more than one cut and the 2D
                            // distance is under 1. That distance runs from the start of its first
                            // non-rapid cut to the end of its last non-retract cut. For example,
                            // start (0,0) and end (0.3,0.4) give 0.5, so the lea is closed. With
                            // zero or one cut it stays open. A point that no cut supplies stays at
                            // default (0,0,0).
                            bool isOpen = true;
                            int cutCount = leas[index].cuts.Count;
                            if (cutCount > 1)
                            {
                                Point3d startPoint = default(Point3d);
                                Point3d endPoint = default(Point3d);
                                foreach (EVENTLINE cut in leas[index].cuts)
                                {
                                    if (cut.linepoi.type != NXOpen.CAM.CamPathMotionType.Rapid)
                                    {
                                        startPoint = cut.linepoi.starpoint;
                                        break;
                                    }
                                }
                                for (int last = cutCount - 1; last >= 0; last--)
                                {
                                    if (leas[index].cuts[last].linepoi.type != NXOpen.CAM.CamPathMotionType.Retract)
                                    {
                                        endPoint = leas[index].cuts[last].linepoi.endpoint;
                                        break;
                                    }
                                }
                                if (Get2dLen_PoiToPoi(startPoint, endPoint) < 1d)
                                {
                                    isOpen = false;
                                }
                            }
                            // index-1 is always valid here, because index 0 took the even branch.
                            // An open lea gets Reverse01 unless the previous lea's side is true
                            // and its own side is false. For example, previous true and current
                            // false give keepSide false, so Reverse is used. A closed lea always
                            // gets Reverse.
                            bool keepSide = isOpen && (!leas[index - 1].side || leas[index].side);
                            if (keepSide)
                            {
                                Reverse01(matrix, leas[index], this.path);
                            }
                            else
                            {
                                Reverse(matrix, leas[index], this.path);
                            }
                        }
                        reversedNodes.Add(area.node);
                    }
                    // Curves of the picked chains leave createdCurves and are hidden and archived
                    // in curveArrays. This lowers the count that later curve picks are compared
                    // against.
                    foreach (List<NXOpen.Curve> chain in curveChains)
                    {
                        foreach (NXOpen.Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        HideCurve(chain);
                        curveArrays.Add((NXOpen.Curve[])ToCurveArray(chain));
                    }
                    // eventLinesById is filled only by the pick-everything path, so cut lines are
                    // rebuilt here only after a full pick.
                    CreateCutLine(orientGeometry, eventLinesById);
                    operationTree.SelectNodes((NXOpen.BlockStyler.Node[])ToNodeArray(reversedNodes), false, true);
                }
                else if (AreStringsEqual(mode, ResolveTag(2852)))
                {
                    // The mode resolved from tag 2852 picks a start cut. A cut replaces the X
                    // minimum only when its X is below every earlier X. It becomes the start only
                    // if its Y is also below the smallest Y recorded so far. Trace for start
                    // points (5,1), (3,4), (1,2): minX goes 5, then 3, then 1, but minY stays 1,
                    // so index 0 remains the start.
                    double minX = double.MaxValue;
                    double minY = double.MaxValue;
                    int startIndex = 0;
                    for (int i = 0; i < GetLoopcutCount(loopCuts); i++)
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
                    if (startIndex != 0)
                    {
                        Loopcut first = loopCuts[startIndex];
                        RemoveLoopCutAt(loopCuts, startIndex);
                        loopCuts.Insert(0, first);
                    }
                    // Greedy nearest-neighbour ordering. order[step] is always the last index
                    // added, and each step appends the nearest unvisited start point by 3D
                    // distance. Because the comparison is strict, a tie keeps the lower index.
                    // With n cuts, n-1 steps give a permutation of all n indices.
                    List<int> order = new List<int>();
                    order.Add(0);
                    for (int step = 0; step < GetLoopcutCount(loopCuts) - 1; step++)
                    {
                        double nearest = double.MaxValue;
                        int nearestIndex = 0;
                        for (int target = 0; target < GetLoopcutCount(loopCuts); target++)
                        {
                            if (!order.Exists(item => item == target))
                            {
                                double distance = GetLen_PoiToPoi(loopCuts[order[step]].stapoi, loopCuts[target].stapoi);
                                if (distance < nearest)
                                {
                                    nearest = distance;
                                    nearestIndex = target;
                                }
                            }
                        }
                        order.Add(nearestIndex);
                    }
                    List<Loopcut> orderedCuts = new List<Loopcut>();
                    foreach (int index in order)
                    {
                        orderedCuts.Add(loopCuts[index]);
                    }
                    // The path events of every lea line are flattened in the new cut order: cut,
                    // then area, then lea, then leaevens.
                    List<NXOpen.CAM.PathEvent> pathEvents = new List<NXOpen.CAM.PathEvent>();
                    foreach (Loopcut cut in orderedCuts)
                    {
                        foreach (LoopArea area in cut.areas)
                        {
                            foreach (LoopLea lea in area.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    pathEvents.Add(line.pathevent);
                                }
                            }
                        }
                    }
                    // Walks the flattened list and compares NX handles. Whenever the path's next
                    // event after event i is not event i+1, event i+1 is moved directly after
                    // event i. Each step fixes one adjacency, so afterwards the listed events
                    // follow one another in the path in list order.
                    for (int i = 0; i < GetPathEventCount(pathEvents) - 1; i++)
                    {
                        NXOpen.CAM.PathEvent next = (NXOpen.CAM.PathEvent)GetNextPathEvent(pathEvents[i]);
                        if ((IntPtr)GetHandle(next) != (IntPtr)GetHandle(pathEvents[i + 1]))
                        {
                            MovePathEvent(this.path, pathEvents[i + 1], NXOpen.CAM.CamPathToolpathEventLocation.After, pathEvents[i]);
                        }
                    }
                    // All created curves are hidden and archived, but they stay in createdCurves.
                    HideCurve(createdCurves);
                    RefreshViews(GetViews(workPart));
                    curveArrays.Add((NXOpen.Curve[])ToCurveArray(createdCurves));
                }
                else if (AreStringsEqual(mode, ResolveTag(2860)))
                {
                    // The mode resolved from tag 2860 deletes selections. SetLeaEndMoveHei and
                    // SetLeaStrMoveHei fill lineEvents and moveLines through ref. areasByCut
                    // groups the selected areas by their owning Loopcut.
                    Dictionary<int, EVENTLINE> moveLines = new Dictionary<int, EVENTLINE>();
                    Dictionary<int, EVENTLINE> lineEvents = new Dictionary<int, EVENTLINE>();
                    Dictionary<Loopcut, List<LoopArea>> areasByCut = new Dictionary<Loopcut, List<LoopArea>>();
                    foreach (LoopArea area in loopAreaList)
                    {
                        if (!areasByCut.ContainsKey(area.loopcut))
                        {
                            List<LoopArea> group = new List<LoopArea>();
                            group.Add(area);
                            areasByCut.Add(area.loopcut, group);
                        }
                        else
                        {
                            areasByCut[area.loopcut].Add(area);
                        }
                    }
                    foreach (var pair in areasByCut)
                    {
                        Loopcut cut = pair.Key;
                        // When every area of a loop cut is selected, the whole cut is handled at
                        // once. The height comes from the lea before the cut, the first lea of its
                        // first area, the last lea of its last area and the lea after the cut. If
                        // the lea before belongs to the first area, only its end point is moved to
                        // the start of the lea after. All the cut's areas then leave loopAreas and
                        // the tree, and the cut leaves loopCuts.
                        if (pair.Value.Count == CountLoopAreas(pair.Key.areas))
                        {
                            LoopArea firstArea = cut.areas[0];
                            LoopArea lastArea = cut.areas[CountLoopAreas(cut.areas) - 1];
                            LoopLea before = GetBeforLea(cut);
                            LoopLea first = GetFistLea(firstArea);
                            LoopLea last = GetLastLea(lastArea);
                            LoopLea after = GetAfterLea(cut);
                            LoopLea[] around = new LoopLea[4];
                            around[0] = before;
                            around[1] = first;
                            around[2] = last;
                            around[3] = after;
                            double height = GetLeaMoveHei(around);
                            if (!firstArea.leas.Contains(before))
                            {
                                SetLeaEndMoveHei(before, height, matrix, ref lineEvents, ref moveLines);
                            }
                            else
                            {
                                before.endpoi = after.stapoi;
                            }
                            if (!lastArea.leas.Contains(after))
                            {
                                SetLeaStrMoveHei(after, before, height, matrix, ref lineEvents, ref moveLines);
                            }
                            foreach (LoopArea area in cut.areas)
                            {
                                loopAreas.Remove(area.key);
                                DeleteTreeNode(operationTree, area.node);
                            }
                            loopCuts.Remove(cut);
                        }
                        else
                        {
                            // When only some areas of a cut are selected, they are keyed by their
                            // index in the cut and sorted, then handled one at a time in ascending
                            // order. Each area is removed from its cut, and a cut left with no
                            // areas is removed from loopCuts.
                            Dictionary<int, LoopArea> areasByIndex = new Dictionary<int, LoopArea>();
                            foreach (LoopArea area in pair.Value)
                            {
                                areasByIndex.Add(cut.areas.IndexOf(area), area);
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
                                double height = GetLeaMoveHei(around);
                                if (!area.leas.Contains(before))
                                {
                                    SetLeaEndMoveHei(before, height, matrix, ref lineEvents, ref moveLines);
                                }
                                else
                                {
                                    before.endpoi = after.stapoi;
                                }
                                if (!area.leas.Contains(after))
                                {
                                    SetLeaStrMoveHei(after, before, height, matrix, ref lineEvents, ref moveLines);
                                }
                                area.loopcut.areas.Remove(area);
                                if (area.loopcut.areas.Count == 0)
                                {
                                    loopCuts.Remove(area.loopcut);
                                }
                                loopAreas.Remove(area.key);
                                DeleteTreeNode(operationTree, area.node);
                            }
                        }
                    }
                    // Per-lea deletion for the records built by the tag 2836 option. Picked leas
                    // are keyed by their index in the area, sorted, and split into runs of
                    // consecutive indices. For example, indices 2, 3, 4 and 7 give the groups 2–4
                    // and 7–7. groupIndex always points at the last group created.
                    foreach (AreaLea record in areaRecordList)
                    {
                        LoopArea area = record.Area;
                        List<LeaGroup> groups = new List<LeaGroup>();
                        Dictionary<int, LoopLea> leasByIndex = new Dictionary<int, LoopLea>();
                        foreach (LoopLea lea in record.leas)
                        {
                            leasByIndex.Add(area.leas.IndexOf(lea), lea);
                        }
                        Sort(ref leasByIndex);
                        bool started = false;
                        int lastKey = 0;
                        int groupIndex = 0;
                        foreach (var item in leasByIndex)
                        {
                            if (!started)
                            {
                                LeaGroup group = new LeaGroup() { stritm = item.Key, enditm = item.Key, leas = new List<LoopLea>() };
                                group.leas.Add(item.Value);
                                groups.Add(group);
                                lastKey = item.Key;
                                started = true;
                            }
                            else if (item.Key - lastKey == 1)
                            {
                                groups[groupIndex].leas.Add(item.Value);
                                groups[groupIndex].enditm = item.Key;
                                lastKey = item.Key;
                            }
                            else
                            {
                                LeaGroup group = new LeaGroup() { stritm = item.Key, enditm = item.Key, leas = new List<LoopLea>() };
                                group.leas.Add(item.Value);
                                groups.Add(group);
                                lastKey = item.Key;
                                groupIndex++;
                            }
                        }
                        foreach (LeaGroup group in groups)
                        {
                            LoopLea first = group.leas[0];
                            LoopLea last = group.leas[GetLoopLeafCount(group.leas) - 1];
                            LoopLea before = GetBeforLea(first);
                            LoopLea after = GetAfterLea(last);
                            LoopLea[] around = new LoopLea[4];
                            around[0] = before;
                            around[1] = first;
                            around[2] = last;
                            around[3] = after;
                            double height = GetLeaMoveHei(around);
                            // When GetBeforLea returns the run's first lea itself, no end move is
                            // created. Instead that lea's end point becomes the X and Y of the
                            // after lea's start at the computed height.
                            if (before != first)
                            {
                                SetLeaEndMoveHei(before, height, matrix, ref lineEvents, ref moveLines);
                            }
                            else
                            {
                                before.endpoi = new Point3d(after.stapoi.X, after.stapoi.Y, height);
                            }
                            SetLeaStrMoveHei(after, before, height, matrix, ref lineEvents, ref moveLines);
                            // Entries created for leas of the deleted run are dropped from both
                            // dictionaries, so no cut lines are later built for them. Keys are
                            // collected first because a Dictionary cannot be changed while it is
                            // being enumerated.
                            List<int> removedLines = new List<int>();
                            foreach (var line in lineEvents)
                            {
                                if (group.leas.Contains(line.Value.lea))
                                {
                                    removedLines.Add(line.Key);
                                }
                            }
                            foreach (int key in removedLines)
                            {
                                lineEvents.Remove(key);
                            }
                            List<int> removedMoves = new List<int>();
                            foreach (var line in moveLines)
                            {
                                if (group.leas.Contains(line.Value.lea))
                                {
                                    removedMoves.Add(line.Key);
                                }
                            }
                            foreach (int key in removedMoves)
                            {
                                moveLines.Remove(key);
                            }
                            foreach (LoopLea lea in group.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    // Only motion events of the removed leas are deleted from the
                                    // path; other events stay.
                                    NXOpen.CAM.CamPathToolpathEventType eventType = GetToolpathEventType5(this.path, line.pathevent);
                                    if (eventType == NXOpen.CAM.CamPathToolpathEventType.Motion)
                                    {
                                        DeletePathEvent(this.path, line.pathevent);
                                        // A null linepoi marks this line's motion as removed from
                                        // the path.
                                        line.linepoi = null;
                                    }
                                }
                            }
                            foreach (LoopLea lea in group.leas)
                            {
                                area.leas.Remove(lea);
                            }
                        }
                        // An area left with no leas is removed from loopAreas, the tree and its
                        // cut. The cut is dropped only if it then has no areas left.
                        if (GetLoopLeafCount(area.leas) == 0)
                        {
                            loopAreas.Remove(area.key);
                            DeleteTreeNode(operationTree, area.node);
                            area.loopcut.areas.Remove(area);
                        }
                        if (CountLoopAreas(area.loopcut.areas) == 0)
                        {
                            loopCuts.Remove(area.loopcut);
                        }
                    }
                    // Drops from lineEvents every entry that belongs to a still-selected area or
                    // also appears in moveLines. Each remaining entry keeps its key, but its curve
                    // is deleted and set to null before CreateCutLine runs.
                    List<NXOpen.Curve> removedCurves = new List<NXOpen.Curve>();
                    List<int> skippedKeys = new List<int>();
                    foreach (var line in lineEvents)
                    {
                        if (!loopAreaList.Contains(line.Value.lea.area))
                        {
                            if (!moveLines.ContainsKey(line.Key))
                            {
                                if (line.Value.curve != null)
                                {
                                    removedCurves.Add(line.Value.curve);
                                    createdCurves.Remove(line.Value.curve);
                                    line.Value.curve = null;
                                }
                            }
                            else
                            {
                                skippedKeys.Add(line.Key);
                            }
                        }
                        else
                        {
                            skippedKeys.Add(line.Key);
                        }
                    }
                    foreach (int key in skippedKeys)
                    {
                        lineEvents.Remove(key);
                    }
                    DeletCurve(removedCurves);
                    // Move lines that belong to selected areas join eventLinesById, so their
                    // motion events are deleted in the next loop.
                    foreach (var line in moveLines)
                    {
                        if (loopAreaList.Contains(line.Value.lea.area))
                        {
                            eventLinesById.Add(line.Value.num, line.Value);
                        }
                    }
                    // Only motion events are removed from the path and from eventLines. Other
                    // event types stay in both.
                    foreach (var line in eventLinesById)
                    {
                        NXOpen.CAM.CamPathToolpathEventType eventType = GetToolpathEventType5(this.path, line.Value.pathevent);
                        if (eventType == NXOpen.CAM.CamPathToolpathEventType.Motion)
                        {
                            DeletePathEvent(this.path, line.Value.pathevent);
                            line.Value.linepoi = null;
                            line.Value.curve = null;
                            eventLines.Remove(line.Key);
                        }
                    }
                    // The picked curve chains leave createdCurves and are deleted from the part.
                    foreach (List<NXOpen.Curve> chain in curveChains)
                    {
                        foreach (NXOpen.Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        DeletCurve(chain);
                    }
                    // Cut lines are rebuilt from what is left in both dictionaries. The selection
                    // lists are then cleared so that a later press does not act on areas that were
                    // already removed.
                    CreateCutLine(orientGeometry, lineEvents);
                    CreateCutLine(orientGeometry, moveLines);
                    ClearLoopAreas(loopAreaList);
                    ClearEventLines2(eventLinesById);
                    ClearAreaLeaves(areaRecordList);
                }
                else if (AreStringsEqual(mode, ResolveTag(2742)))
                {
                    // Dividing requires a distance strictly greater than 2, so exactly 2.0 shows
                    // the warning. The check reads distanceBlock.Value, while DivideNEW receives
                    // GetDoubleBlockValue(distanceBlock).
                    if (distanceBlock.Value > 2d)
                    {
                        DivideNEW(operation, matrix, GetDoubleBlockValue(distanceBlock), countBlock.Value);
                    }
                    else
                    {
                        ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(2868), NXOpen.NXMessageBox.DialogType.Warning, ResolveTag(2880));
                    }
                }
                // After every mode, the curve collector is emptied and the NX tool path display is
                // refreshed for the stored operation.
                curveCollector.SetSelectedObjects(new NXOpen.TaggedObject[0]);
                ((NXOpen.CAM.CAMSession)GetCamSession(session)).PathDisplay.ShowToolPath((NXOpen.CAM.CAMObject)operation);
            }
            else if (block == statusButton)
            {
                // This branch only sets the stopRequested field; path and selection state stay as
                // they are.
                stopRequested = true;
            }
        }
        catch (System.Exception ex)
        {
            // The title comes from tag 716, and the body is the full exception text including its
            // stack trace.
            ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
