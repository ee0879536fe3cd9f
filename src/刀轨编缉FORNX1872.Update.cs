/*
 * Reacts to each value change on a Block Styler dialog that edits the toolpath of a CAM operation.
 * Picking an operation clears the shared collections, caches its path, tool, operation and
 * orientation geometry in fields, draws the path and builds the node tree. Picking curves maps
 * each curve's name, parsed as an integer key into eventLines, back to loop areas or to leas
 * grouped per area, then selects tree nodes and highlights curve chains. The primary button runs
 * one of four modes on that selection against the cached path, then empties the curve collector
 * and redisplays the path. The curve and button branches rely on fields set when an operation was
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1872 {

    //-------------------------------------------------------------------------------
    //This callback is executed whenever any value on block styler dialog changes
    //-------------------------------------------------------------------------------
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        // Any exception from the branches below is caught and its full text shown in an NX error
        // box; the callback returns 0 in both cases.
        try
        {
            // Each branch compares the changed block with one dialog member by reference, so
            // exactly one branch, or none, runs per call.
            if (block == objectSelector)
            {
                // An empty selection, such as after the selector is cleared, leaves all earlier
                // state untouched.
                if (objectSelector.GetSelectedObjects().Length != 0)
                {
                    // State from a previously selected operation is reset before the new one is
                    // read, so loops, event lines and curves from two operations never mix;
                    // DeletCurve gets the list before it is emptied.
                    loopCuts.Clear();
                    eventLines.Clear();
                    DeletCurve(createdCurves);
                    createdCurves.Clear();
                    // Only the first selected object is used; if it is not an operation or has no
                    // generated path, the collections stay cleared and nothing is drawn.
                    TaggedObject selected = objectSelector.GetSelectedObjects()[0];
                    NXOpen.CAM.Operation oper = selected as NXOpen.CAM.Operation;
                    if (oper != null && oper.AskPathExists())
                    {
                        NXOpen.CAM.Path path = oper.GetPath();
                        NXOpen.CAM.Tool tool;
                        GetOperTool(oper, out tool);
                        // Path, tool and operation are kept in fields because the button branch
                        // edits toolPath and redisplays operation without reading the selector
                        // again.
                        toolPath = path;
                        cutTool = tool;
                        operation = oper;
                        NXOpen.CAM.OrientGeometry mcs;
                        // The orient geometry found here is reused by CreateCut, CreateCutLine and
                        // the builder that yields the MCS matrix when the button is pressed.
                        FindMcs(oper, out mcs);
                        orientGeometry = mcs;
                        // ShowPath gets the MCS, tool and path; afterwards the CAM path display is
                        // shown for the operation and CreatTree builds the tree from what was
                        // collected.
                        ShowPath(mcs, tool, path);
                        session.CAMSession.PathDisplay.ShowToolPath(oper);
                        CreatTree();
                    }
                }
            }
            else if (block == curveCollector)
            {
                // Every change to the collector rebuilds the selection from scratch: all five
                // selection collections are emptied first, so deselecting curves also shrinks the
                // selection.
                TaggedObject[] selectedCurves = curveCollector.GetSelectedObjects();
                curveChains.Clear();
                loopAreaList.Clear();
                selectedEventLines.Clear();
                areaLeaItems.Clear();
                activeEventLines.Clear();
                // The path-mode value decides whether named curves resolve to whole loop areas in
                // loopAreaList or to single leas grouped by area in areaLeaItems.
                string pathMode = pathEnumeration.ValueAsString;
                if (selectedCurves.Length != 0)
                {
                    // Selecting at least as many curves as were created counts as selecting
                    // everything: all event lines, all loop areas and every created curve as a
                    // single chain, with no name lookup. Example: 40 created and 40 selected takes
                    // this branch.
                    if (selectedCurves.Length >= createdCurves.Count)
                    {
                        // Entries are copied one by one, so selectedEventLines is filled from
                        // eventLines rather than sharing the same dictionary object.
                        foreach (KeyValuePair<int, EVENTLINE> item in eventLines)
                        {
                            selectedEventLines.Add(item.Key, item.Value);
                        }
                        loopAreaList.AddRange(loopAreas.Values.ToArray());
                        List<Curve> allCurves = new List<Curve>();
                        allCurves.AddRange(createdCurves.ToArray());
                        curveChains.Add(allCurves);
                    }
                    else
                    {
                        // In this mode each matched curve adds its whole loop area.
                        if (pathMode == Resources2.StringTable.cCl7oumwfb(2818))
                        {
                            // A curve name must match the string-table pattern before int.Parse
                            // turns it into an eventLines key; names that fail the match are
                            // skipped.
                            Regex nameRegex = new Regex(Resources2.StringTable.cCl7oumwfb(2826));
                            for (int i = 0; i < selectedCurves.Length; i++)
                            {
                                NXObject curveObject = (NXObject)selectedCurves[i];
                                string name = curveObject.Name;
                                if (nameRegex.Match(name).Success)
                                {
                                    int number = int.Parse(name);
                                    LoopArea area = eventLines[number].Lea.area;
                                    // Several curves can belong to one area, so the Contains check
                                    // keeps each area once in loopAreaList.
                                    if (!loopAreaList.Contains(area))
                                    {
                                        loopAreaList.Add(area);
                                    }
                                }
                            }
                        }
                        else if (pathMode == Resources2.StringTable.cCl7oumwfb(2836))
                        {
                            // In this mode each matched curve's lea is grouped under its area in
                            // areaLeaItems, and a new group is created the first time an area is
                            // seen.
                            Regex nameRegex = new Regex(Resources2.StringTable.cCl7oumwfb(2826));
                            for (int i = 0; i < selectedCurves.Length; i++)
                            {
                                NXObject curveObject = (NXObject)selectedCurves[i];
                                string name = curveObject.Name;
                                if (nameRegex.Match(name).Success)
                                {
                                    // AreaFilter holds area2 so that its MatchArea and
                                    // MatchAreaAgain methods can serve as predicates for Exists
                                    // and Find over areaLeaItems.
                                    AreaFilter filter = new AreaFilter();
                                    int number = int.Parse(name);
                                    LoopLea lea = eventLines[number].Lea;
                                    filter.area2 = eventLines[number].Lea.area;
                                    if (!areaLeaItems.Exists(filter.MatchArea))
                                    {
                                        AreaLea item = new AreaLea();
                                        item.Area = filter.area2;
                                        item.leas = new List<LoopLea>();
                                        item.leas.Add(lea);
                                        areaLeaItems.Add(item);
                                    }
                                    else
                                    {
                                        AreaLea item = areaLeaItems.Find(filter.MatchAreaAgain);
                                        // A lea reached through several curves is added to its
                                        // area's group once.
                                        if (!item.leas.Contains(lea))
                                        {
                                            item.leas.Add(lea);
                                        }
                                    }
                                }
                            }
                        }

                        // In lea mode loopAreaList stays empty, so this block selects and scrolls
                        // tree nodes only when whole areas were chosen.
                        List<Node> selectedNodes = new List<Node>();
                        foreach (LoopArea area in loopAreaList)
                        {
                            selectedNodes.Add(area.node);
                        }
                        if (loopAreaList.Count > 0)
                        {
                            nodeTree.SelectNodes(selectedNodes.ToArray(), true, true);
                            // The tree scrolls so that the first selected area's node is centred.
                            selectedNodes[0].ScrollTo(0, Node.Scroll.Center);
                        }

                        // Each area group becomes one curve chain in curveChains.
                        foreach (AreaLea item in areaLeaItems)
                        {
                            List<Curve> chain = new List<Curve>();
                            // For groups of fewer than five leas, cuts without a curve are
                            // collected by Number and passed to CreateCut before the chain is
                            // built; larger groups skip this, so their missing curves are simply
                            // left out of the chain.
                            if (item.leas.Count < 5)
                            {
                                Dictionary<int, EVENTLINE> missingCuts = new Dictionary<int, EVENTLINE>();
                                foreach (LoopLea lea in item.leas)
                                {
                                    foreach (EVENTLINE cut in lea.Cuts)
                                    {
                                        if (cut.curve == null)
                                        {
                                            missingCuts.Add(cut.Number, cut);
                                        }
                                    }
                                }
                                CreateCut(orientGeometry, missingCuts);
                            }
                            // The chain takes curves from each lea's leaevens in group order and
                            // skips events that have no curve.
                            foreach (LoopLea lea in item.leas)
                            {
                                foreach (EVENTLINE ev in lea.leaevens)
                                {
                                    if (ev.curve != null)
                                    {
                                        chain.Add(ev.curve);
                                    }
                                }
                            }
                            curveChains.Add(chain);
                        }

                        // All chains are highlighted and redisplayed so the chosen portion stands
                        // out in the graphics window.
                        foreach (List<Curve> chain in curveChains)
                        {
                            foreach (Curve curve in chain)
                            {
                                curve.Highlight();
                                curve.RedisplayObject();
                            }
                        }
                    }
                }
            }
            else if (block == pathEnumeration)
            {
                // Changing the path mode makes the current curve selection meaningless, so the
                // selection collections are cleared and the collector is emptied.
                curveChains.Clear();
                selectedEventLines.Clear();
                activeEventLines.Clear();
                loopAreaList.Clear();
                areaLeaItems.Clear();
                TaggedObject[] noObjects = new TaggedObject[0];
                curveCollector.SetSelectedObjects(noObjects);
            }
            else if (block == selectionModeEnum)
            {
                // One selection-mode value shows the tolerance and step-count inputs; the last
                // branch of the button handler, which uses the same string-table entry, is where
                // they are read.
                if (selectionModeEnum.ValueAsString == Resources2.StringTable.cCl7oumwfb(2742))
                {
                    toleranceBlock.Show = true;
                    stepCountBlock.Show = true;
                }
                else
                {
                    toleranceBlock.Show = false;
                    stepCountBlock.Show = false;
                }
            }
            else if (block == primaryButton)
            {
                // The builder from the cached orientGeometry supplies the MCS and the
                // MCS-to-absolute matrix, which the first, third and fourth modes pass on to their
                // path edits.
                string mode = selectionModeEnum.ValueAsString;
                MillOrientGeomBuilder builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(orientGeometry);
                CoordinateSystem mcsCsys = builder.Mcs;
                NXOpen.Matrix4x4 mcsToAbs = BSPLINE.CoordinateSystemMath2.CysGetMat4McsToAbs(mcsCsys);

                // In the first mode, for each selected area, leas at even indices go to Reverse,
                // and leas at odd indices go to Reverse or Reverse01 depending on their end points
                // and side flags.
                if (mode == Resources2.StringTable.cCl7oumwfb(2842))
                {
                    List<Node> reversedNodes = new List<Node>();
                    foreach (LoopArea area in loopAreaList)
                    {
                        List<LoopLea> leas = area.leas;
                        for (int i = 0; i < leas.Count; i++)
                        {
                            if (i % 2 == 0)
                            {
                                Reverse(mcsToAbs, leas[i], toolPath);
                                continue;
                            }
                            // For an odd lea with more than one cut, the start is the first cut
                            // that is not an engage move and the end is the last cut that is not a
                            // stepover; a 2D gap below 1 clears farApart. Example: start (0,0) and
                            // end (0.5,0.5) are about 0.71 apart, so Reverse is used.
                            bool farApart = true;
                            int cutCount = leas[i].Cuts.Count;
                            if (cutCount > 1)
                            {
                                Point3d startPoint = new Point3d();
                                Point3d endPoint = new Point3d();
                                foreach (EVENTLINE cut in leas[i].Cuts)
                                {
                                    if (cut.linepoi.MotionType != CamPathMotionType.Engage)
                                    {
                                        startPoint = cut.linepoi.starpoint;
                                        break;
                                    }
                                }
                                for (int j = cutCount - 1; j >= 0; j--)
                                {
                                    if (leas[i].Cuts[j].linepoi.MotionType != CamPathMotionType.Stepover)
                                    {
                                        endPoint = leas[i].Cuts[j].linepoi.endpoint;
                                        break;
                                    }
                                }
                                if (Get2dLen_PoiToPoi(startPoint, endPoint) < 1d)
                                {
                                    farApart = false;
                                }
                            }
                            // Reverse01 runs when the ends are far apart and either the previous
                            // lea's side is false or this lea's side is true; i is odd here, so
                            // leas[i - 1] always exists.
                            if (farApart && (!leas[i - 1].side || leas[i].side))
                            {
                                Reverse01(mcsToAbs, leas[i], toolPath);
                            }
                            else
                            {
                                Reverse(mcsToAbs, leas[i], toolPath);
                            }
                        }
                        // The node of each processed area is collected and passed to SelectNodes
                        // with false once the edits are done.
                        reversedNodes.Add(area.node);
                    }
                    // The curves of the selected chains leave createdCurves, are hidden and are
                    // stored as one array per chain in curveArrays; CreateCutLine is then called
                    // with selectedEventLines.
                    foreach (List<Curve> chain in curveChains)
                    {
                        foreach (Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        HideCurve(chain);
                        curveArrays.Add(chain.ToArray());
                    }
                    CreateCutLine(orientGeometry, selectedEventLines);
                    nodeTree.SelectNodes(reversedNodes.ToArray(), false, true);
                }
                else if (mode == Resources2.StringTable.cCl7oumwfb(2852))
                {
                    // The second mode reorders whole loops: it chooses a start loop, orders the
                    // rest by nearest start point, then moves path events to match that order.
                    CutList orderedCuts = new CutList();
                    // The scan looks for a start loop with the smallest X. limitY starts at
                    // double.MaxValue, so the first loop with a new smallest X is always taken.
                    double minX = double.MaxValue;
                    double limitY = double.MaxValue;
                    int startIndex = 0;
                    // Example with start points (5,1), (3,4), (3,0), (1,9): index 0 sets minX 5,
                    // limitY 1; index 1 lowers minX to 3 but 4 is not below 1; index 2 is not
                    // below 3; index 3 lowers minX to 1 but 9 is not below 1. So startIndex stays
                    // 0.
                    for (int i = 0; i < loopCuts.Count; i++)
                    {
                        if (loopCuts[i].stapoi.X < minX)
                        {
                            minX = loopCuts[i].stapoi.X;
                            if (limitY > loopCuts[i].stapoi.Y)
                            {
                                limitY = loopCuts[i].stapoi.Y;
                                startIndex = i;
                            }
                        }
                    }
                    // The chosen loop is moved to the front because the ordering below always
                    // starts from index 0.
                    if (startIndex != 0)
                    {
                        Loopcut firstCut = loopCuts[startIndex];
                        loopCuts.RemoveAt(startIndex);
                        loopCuts.Insert(0, firstCut);
                    }

                    List<int> order = new List<int>();
                    order.Add(0);
                    // Each of Count-1 rounds starts from the loop added last, order[k], and
                    // appends the closest loop not yet in order, using GetLen_PoiToPoi between
                    // start points. Example: from A, B at 2 and C at 5 gives A, B, then the loop
                    // nearest B.
                    for (int k = 0; k < loopCuts.Count - 1; k++)
                    {
                        double minDistance = double.MaxValue;
                        int nearest = 0;
                        // CutCursor's Index is the loop variable, so its MatchIndex predicate lets
                        // order.Exists test whether that index is already used.
                        CutCursor cursor = new CutCursor();
                        for (cursor.Index = 0; cursor.Index < loopCuts.Count; cursor.Index++)
                        {
                            if (!order.Exists(cursor.MatchIndex))
                            {
                                double distance = GetLen_PoiToPoi(loopCuts[order[k]].stapoi, loopCuts[cursor.Index].stapoi);
                                if (distance < minDistance)
                                {
                                    minDistance = distance;
                                    nearest = cursor.Index;
                                }
                            }
                        }
                        order.Add(nearest);
                    }
                    orderedCuts.Cuts = new List<Loopcut>();
                    foreach (int index in order)
                    {
                        orderedCuts.Cuts.Add(loopCuts[index]);
                    }

                    // The events of every lea are flattened in the new loop order; every adjacent
                    // pair is then checked, and if the event after events[i] in the path is not
                    // events[i+1], events[i+1] is moved directly after it, so the path follows the
                    // list from front to back.
                    List<PathEvent> events = new List<PathEvent>();
                    foreach (Loopcut cut in orderedCuts.Cuts)
                    {
                        foreach (LoopArea area in cut.areas)
                        {
                            foreach (LoopLea lea in area.leas)
                            {
                                foreach (EVENTLINE ev in lea.leaevens)
                                {
                                    events.Add(ev.pathevent);
                                }
                            }
                        }
                    }
                    for (int i = 0; i < events.Count - 1; i++)
                    {
                        PathEvent nextEvent = events[i].GetNext();
                        // Handles are compared rather than object references to decide whether two
                        // event objects refer to the same path event.
                        if (nextEvent.Handle != events[i + 1].Handle)
                        {
                            toolPath.MoveEvent(events[i + 1], CamPathToolpathEventLocation.After, events[i]);
                        }
                    }
                    // All created curves are hidden and stored in curveArrays, and the views are
                    // refreshed.
                    HideCurve(createdCurves);
                    part.Views.Refresh();
                    curveArrays.Add(createdCurves.ToArray());
                }
                else if (mode == Resources2.StringTable.cCl7oumwfb(2860))
                {
                    // In the third mode these two dictionaries are filled through ref by
                    // SetLeaEndMoveHei and SetLeaStrMoveHei, filtered below, and drawn with
                    // CreateCutLine at the end.
                    Dictionary<int, EVENTLINE> endMoveLines = new Dictionary<int, EVENTLINE>();
                    Dictionary<int, EVENTLINE> startMoveLines = new Dictionary<int, EVENTLINE>();
                    // The selected areas are grouped by their loopcut so that a cut with every
                    // area selected can be handled as one unit.
                    Dictionary<Loopcut, List<LoopArea>> areasByCut = new Dictionary<Loopcut, List<LoopArea>>();
                    foreach (LoopArea area in loopAreaList)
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
                        // Because loopAreaList holds each area once, equal counts mean every area
                        // of the cut is selected. The leas before and after the whole cut and a
                        // height from the four boundary leas are used to bridge around it, then
                        // its areas, nodes and the cut itself are removed.
                        if (pair.Value.Count == pair.Key.areas.Count)
                        {
                            LoopArea firstArea = cut.areas[0];
                            LoopArea lastArea = cut.areas[cut.areas.Count - 1];
                            LoopLea before = GetBeforLea(cut);
                            LoopLea first = GetFistLea(firstArea);
                            LoopLea last = GetLastLea(lastArea);
                            LoopLea after = GetAfterLea(cut);
                            LoopLea[] boundary = new LoopLea[4];
                            boundary[0] = before;
                            boundary[1] = first;
                            boundary[2] = last;
                            boundary[3] = after;
                            double height = GetLeaMoveHei(boundary);
                            // If the lea before the cut lies inside the first area, its end point
                            // is set to the start of the lea after, instead of adding an end move.
                            if (!firstArea.leas.Contains(before))
                            {
                                SetLeaEndMoveHei(before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);
                            }
                            else
                            {
                                before.endpoi = after.stapoi;
                            }
                            if (!lastArea.leas.Contains(after))
                            {
                                SetLeaStrMoveHei(after, before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);
                            }
                            foreach (LoopArea area in cut.areas)
                            {
                                loopAreas.Remove(area.key);
                                nodeTree.DeleteNode(area.node);
                            }
                            loopCuts.Remove(cut);
                        }
                        else
                        {
                            // Otherwise the selected areas are keyed by their index in cut.areas
                            // and passed to Sort. Each area is then bridged and removed on its
                            // own, and the cut is dropped once its area list is empty.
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
                                LoopLea[] boundary = new LoopLea[4];
                                boundary[0] = before;
                                boundary[1] = first;
                                boundary[2] = last;
                                boundary[3] = after;
                                double height = GetLeaMoveHei(boundary);
                                if (!area.leas.Contains(before))
                                {
                                    SetLeaEndMoveHei(before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);
                                }
                                else
                                {
                                    before.endpoi = after.stapoi;
                                }
                                if (!area.leas.Contains(after))
                                {
                                    SetLeaStrMoveHei(after, before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);
                                }
                                area.loopcut.areas.Remove(area);
                                if (area.loopcut.areas.Count == 0)
                                {
                                    loopCuts.Remove(area.loopcut);
                                }
                                loopAreas.Remove(area.key);
                                nodeTree.DeleteNode(area.node);
                            }
                        }
                    }

                    // For lea-level selections, the selected leas of each area are keyed by their
                    // index in area.leas, and runs of consecutive keys become groups. Example:
                    // keys 2, 3, 4, 7, 8 give groups 2 to 4 and 7 to 8, with groupIndex pointing
                    // at the group being extended. This assumes Sort leaves the keys in ascending
                    // order.
                    foreach (AreaLea item in areaLeaItems)
                    {
                        LoopArea area = item.Area;
                        List<LeaGroup> groups = new List<LeaGroup>();
                        Dictionary<int, LoopLea> leasByIndex = new Dictionary<int, LoopLea>();
                        foreach (LoopLea lea in item.leas)
                        {
                            leasByIndex.Add(area.leas.IndexOf(lea), lea);
                        }
                        Sort(ref leasByIndex);
                        bool started = false;
                        int lastIndex = 0;
                        int groupIndex = 0;
                        foreach (KeyValuePair<int, LoopLea> pair in leasByIndex)
                        {
                            if (!started)
                            {
                                LeaGroup group = new LeaGroup() { stritm = pair.Key, enditm = pair.Key, leas = new List<LoopLea>() };
                                group.leas.Add(pair.Value);
                                groups.Add(group);
                                lastIndex = pair.Key;
                                started = true;
                            }
                            else if (pair.Key - lastIndex == 1)
                            {
                                groups[groupIndex].leas.Add(pair.Value);
                                groups[groupIndex].enditm = pair.Key;
                                lastIndex = pair.Key;
                            }
                            else
                            {
                                LeaGroup group = new LeaGroup() { stritm = pair.Key, enditm = pair.Key, leas = new List<LoopLea>() };
                                group.leas.Add(pair.Value);
                                groups.Add(group);
                                lastIndex = pair.Key;
                                groupIndex++;
                            }
                        }

                        foreach (LeaGroup group in groups)
                        {
                            LoopLea first = group.leas[0];
                            LoopLea last = group.leas[group.leas.Count - 1];
                            LoopLea before = GetBeforLea(first);
                            LoopLea after = GetAfterLea(last);
                            LoopLea[] boundary = new LoopLea[4];
                            boundary[0] = before;
                            boundary[1] = first;
                            boundary[2] = last;
                            boundary[3] = after;
                            double height = GetLeaMoveHei(boundary);
                            // When the lea before differs from the group's first lea, an end move
                            // at the computed height is added; when they are the same lea, its end
                            // point becomes the X and Y of the after lea's start at that height.
                            if (before != first)
                            {
                                SetLeaEndMoveHei(before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);
                            }
                            else
                            {
                                Point3d endPoint = new Point3d();
                                endPoint.X = after.stapoi.X;
                                endPoint.Y = after.stapoi.Y;
                                endPoint.Z = height;
                                before.endpoi = endPoint;
                            }
                            // Every group gets a start move on the after lea. Move lines owned by
                            // the group's own leas are then removed from both dictionaries,
                            // because those leas are deleted next.
                            SetLeaStrMoveHei(after, before, height, mcsToAbs, ref startMoveLines, ref endMoveLines);

                            List<int> startKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> line in startMoveLines)
                            {
                                if (group.leas.Contains(line.Value.Lea))
                                {
                                    startKeys.Add(line.Key);
                                }
                            }
                            foreach (int key in startKeys)
                            {
                                startMoveLines.Remove(key);
                            }

                            List<int> endKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> line in endMoveLines)
                            {
                                if (group.leas.Contains(line.Value.Lea))
                                {
                                    endKeys.Add(line.Key);
                                }
                            }
                            foreach (int key in endKeys)
                            {
                                endMoveLines.Remove(key);
                            }

                            // Only motion-type events of the group's leas are deleted from the
                            // toolpath, and their linepoi is cleared; the leas are then removed
                            // from the area.
                            foreach (LoopLea lea in group.leas)
                            {
                                foreach (EVENTLINE ev in lea.leaevens)
                                {
                                    if (toolPath.GetToolpathEventType(ev.pathevent) == CamPathToolpathEventType.Motion)
                                    {
                                        toolPath.DeleteOneEvent(ev.pathevent);
                                        ev.linepoi = null;
                                    }
                                }
                            }
                            foreach (LoopLea lea in group.leas)
                            {
                                area.leas.Remove(lea);
                            }
                        }

                        // An area left with no leas is removed from the tree, from its cut and
                        // from loopAreas, and a cut left with no areas is removed from loopCuts.
                        if (area.leas.Count == 0)
                        {
                            nodeTree.DeleteNode(area.node);
                            area.loopcut.areas.Remove(area);
                            loopAreas.Remove(area.key);
                        }
                        if (area.loopcut.areas.Count == 0)
                        {
                            loopCuts.Remove(area.loopcut);
                        }
                    }

                    // A start move line is kept only when its area is not selected and its key is
                    // absent from endMoveLines. Any curve it already has is deleted and the
                    // reference cleared before CreateCutLine is called with startMoveLines.
                    List<Curve> deletedCurves = new List<Curve>();
                    List<int> removedKeys = new List<int>();
                    foreach (KeyValuePair<int, EVENTLINE> line in startMoveLines)
                    {
                        if (!loopAreaList.Contains(line.Value.Lea.area))
                        {
                            if (!endMoveLines.ContainsKey(line.Key))
                            {
                                if (line.Value.curve != null)
                                {
                                    deletedCurves.Add(line.Value.curve);
                                    createdCurves.Remove(line.Value.curve);
                                    line.Value.curve = null;
                                }
                            }
                            else
                            {
                                removedKeys.Add(line.Key);
                            }
                        }
                        else
                        {
                            removedKeys.Add(line.Key);
                        }
                    }
                    foreach (int key in removedKeys)
                    {
                        startMoveLines.Remove(key);
                    }
                    DeletCurve(deletedCurves);

                    // End move lines whose area is selected join selectedEventLines. Their motion
                    // events are then deleted from the path, the line and curve references are
                    // cleared, and the entries are removed from eventLines.
                    foreach (KeyValuePair<int, EVENTLINE> line in endMoveLines)
                    {
                        if (loopAreaList.Contains(line.Value.Lea.area))
                        {
                            selectedEventLines.Add(line.Value.Number, line.Value);
                        }
                    }
                    foreach (KeyValuePair<int, EVENTLINE> line in selectedEventLines)
                    {
                        if (toolPath.GetToolpathEventType(line.Value.pathevent) == CamPathToolpathEventType.Motion)
                        {
                            toolPath.DeleteOneEvent(line.Value.pathevent);
                            line.Value.linepoi = null;
                            line.Value.curve = null;
                            eventLines.Remove(line.Key);
                        }
                    }
                    // The curves of the selected chains leave createdCurves and are deleted. New
                    // lines are then drawn for both move dictionaries, and the selection lists are
                    // cleared because the areas and leas they referred to have been removed.
                    foreach (List<Curve> chain in curveChains)
                    {
                        foreach (Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        DeletCurve(chain);
                    }
                    CreateCutLine(orientGeometry, startMoveLines);
                    CreateCutLine(orientGeometry, endMoveLines);
                    loopAreaList.Clear();
                    selectedEventLines.Clear();
                    areaLeaItems.Clear();
                }
                else if (mode == Resources2.StringTable.cCl7oumwfb(2742))
                {
                    // This mode calls DivideNEW only when the tolerance is above 2; a value of
                    // exactly 2 or less shows a warning and leaves the path unchanged.
                    if (toleranceBlock.Value > 2d)
                    {
                        DivideNEW(operation, mcsToAbs, toleranceBlock.Value, stepCountBlock.Value);
                    }
                    else
                    {
                        ui.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(2868), NXMessageBox.DialogType.Warning, Resources2.StringTable.cCl7oumwfb(2880));
                    }
                }

                // After any mode the collector is emptied and the path display is refreshed for
                // the cached operation, so the edited path is drawn.
                TaggedObject[] noObjects = new TaggedObject[0];
                curveCollector.SetSelectedObjects(noObjects);
                session.CAMSession.PathDisplay.ShowToolPath(operation);
            }
            else if (block == labelButton)
            {
                // The label button only sets hasPendingChanges; nothing else happens in this
                // callback.
                hasPendingChanges = true;
            }
            return 0;
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716),
                NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
