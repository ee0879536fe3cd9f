/*
 * Handles the dialog's update callback by comparing the changed block with each dialog member and
 * running only the matching branch. Selecting an operation resets the earlier state and then loads
 * its path, tool and orientation geometry into fields, draws the path and builds the tree.
 * Selecting curves turns curve names into event indexes and collects whole areas or per-area
 * groups of leas, then highlights their curves. Changing the mode clears that selection, and
 * changing the type shows or hides the numeric inputs. The add button runs one of four edits on
 * the stored path: reversing leas, reordering loop cuts, deleting areas or leas and rebuilding the
 * linking lines, or dividing. All of these read the fields set by the operation selection, and any
 * exception ends in an error message while the method still returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Positioning;
using NXOpen.Features;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.CAM;
using NXOpen.BlockStyler;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Blocks are compared by reference, in order. A block that matches none of the branches does
    /// nothing, and the result is 0 in every case.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        // The single try covers every branch. A failure anywhere, such as a parsed index with no
        // entry in eventLines2 or an NX call throwing, reaches the error box at the end instead of
        // leaving the callback.
        try
        {
            if (block == targetSelector)
            {
                bool hasSelection = targetSelector.GetSelectedObjects().Length != 0;
                // An empty selection leaves the earlier operation's cuts, curves and fields as
                // they were. Only a non-empty selection resets them.
                if (hasSelection)
                {
                    loopCuts.Clear();
                    ClearEventDictionary(eventLines2);
                    // The curves are deleted from the part before the list is emptied, because
                    // clearing the list first would drop the only references to them.
                    DeletCurve(createdCurves);
                    ClearCurveList(createdCurves);

                    // Only the first selected object is used, and any further selections are
                    // ignored.
                    NXOpen.TaggedObject selected = (NXOpen.TaggedObject)((object[])GetSelectedObjects3(targetSelector))[0];
                    // A selected object that is not an Operation gives null here and is skipped.
                    // The reset above has already run, so the earlier display is gone either way.
                    NXOpen.CAM.Operation oper = selected as NXOpen.CAM.Operation;
                    if (oper != null)
                    {
                        // An operation with no generated path is skipped after the reset.
                        if (AskPathExists2(oper))
                        {
                            NXOpen.CAM.Tool tool;
                            NXOpen.CAM.OrientGeometry mcs;
                            NXOpen.CAM.Path path = (NXOpen.CAM.Path)GetCamObjectPath(oper);
                            GetOperTool(oper, out tool);
                            // These fields are stored before ShowPath, ShowToolPath3 and CreatTree
                            // run. The add-button branches later work on exactly this path, tool,
                            // operation and orientation geometry.
                            toolPath = path;
                            cutTool = tool;
                            operation = oper;
                            CycMcs(oper, out mcs);
                            orientGeometry = mcs;
                            ShowPath(mcs, tool, path);
                            ShowToolPath3(GetPathDisplay(GetCamSession(session)), oper);
                            CreatTree();
                        }
                    }
                }
            }
            else if (block == curveCollector)
            {
                // Each change in the collector rebuilds the selection from scratch. The chains,
                // area list, event lines, area-lea list and endLines are all cleared before the
                // new curves are read.
                NXOpen.TaggedObject[] selectedCurves = (NXOpen.TaggedObject[])GetCurveSelection(curveCollector);
                ClearCurveGroups(curveChains);
                ClearLoopAreas(loopAreaList);
                eventLines.Clear();
                areaLeaves.Clear();
                ClearEventDictionary(endLines);
                // The mode string is read once here and decides how selected curve names are
                // turned into areas or leas below.
                string mode = (string)GetEnumValueAsString(modeEnum);

                if (selectedCurves.Length != 0)
                {
                    // When at least as many curves are selected as were created, the selection
                    // counts as everything. For example, 40 selected with 40 created copies all of
                    // eventLines2, lists every loop area and puts all created curves into one
                    // chain, with no name parsing.
                    if (selectedCurves.Length >= GetCurveCount(createdCurves))
                    {
                        foreach (KeyValuePair<int, EVENTLINE> entry in eventLines2)
                        {
                            // eventLines was cleared above, so copying the uniquely keyed
                            // eventLines2 entries cannot hit duplicate keys.
                            eventLines.Add(entry.Key, entry.Value);
                        }
                        loopAreaList.AddRange(loopAreas.Values.ToArray());
                        List<NXOpen.Curve> chain = new List<NXOpen.Curve>();
                        chain.AddRange((IEnumerable<NXOpen.Curve>)CurveListToArray(createdCurves));
                        curveChains.Add(chain);
                    }
                    else
                    {
                        // In this mode, each selected curve whose name matches the pattern leads
                        // to the area of its event's lead-in. The Contains check keeps an area
                        // listed once even when several of its curves are picked.
                        if (mode == Resources2.StringTable.cCl7oumwfb(2818))
                        {
                            Regex namePattern = new System.Text.RegularExpressions.Regex((string)GetCamEntityById(2826));
                            for (int i = 0; i < selectedCurves.Length; i++)
                            {
                                NXOpen.NXObject curveObject = (NXOpen.NXObject)selectedCurves[i];
                                string curveName = curveObject.Name;
                                if (IsGroupSuccess(RegexMatch(namePattern, curveName)))
                                {
                                    // The event index is parsed from the curve name and used as
                                    // the key into eventLines2. A name that matches the pattern
                                    // but has no entry throws, and the outer handler catches it.
                                    int eventIndex = ParseInt(curveName);
                                    LoopArea area = eventLines2[eventIndex].LeadIn.area;
                                    if (!loopAreaList.Contains(area))
                                    {
                                        loopAreaList.Add(area);
                                    }
                                }
                            }
                        }
                        else if (StringEquals(mode, GetCamEntityById(2836)))
                        {
                            // In this mode the curves are not reduced to areas. They are grouped
                            // per area into AreaLea entries, each holding the distinct leas whose
                            // curves were picked.
                            Regex namePattern = new System.Text.RegularExpressions.Regex((string)GetCamEntityById(2826));
                            for (int i = 0; i < selectedCurves.Length; i++)
                            {
                                NXOpen.NXObject curveObject = (NXOpen.NXObject)selectedCurves[i];
                                string curveName = curveObject.Name;
                                if (IsGroupSuccess(namePattern.Match(curveName)))
                                {
                                    AreaFilter filter = new AreaFilter();
                                    int eventIndex = ParseInt(curveName);
                                    LoopLea lea = eventLines2[eventIndex].LeadIn;
                                    // TargetArea is set before either predicate is made, so both
                                    // MatchesArea and IsSameArea work against this curve's lead-in
                                    // area.
                                    filter.TargetArea = eventLines2[eventIndex].LeadIn.area;
                                    if (!areaLeaves.Exists(new System.Predicate<AreaLea>(filter.MatchesArea)))
                                    {
                                        AreaLea areaLea = new AreaLea();
                                        areaLea.Area = filter.TargetArea;
                                        areaLea.leas = new List<LoopLea>();
                                        areaLea.leas.Add(lea);
                                        areaLeaves.Add(areaLea);
                                    }
                                    else
                                    {
                                        AreaLea existing = areaLeaves.Find(new System.Predicate<AreaLea>(filter.IsSameArea));
                                        // Several curves can belong to one lea, so this check
                                        // keeps the lea listed only once in its area's group.
                                        if (!existing.leas.Contains(lea))
                                        {
                                            existing.leas.Add(lea);
                                        }
                                    }
                                }
                            }
                        }

                        // Only the first mode fills loopAreaList in this branch. In the second
                        // mode the list stays empty after the clear above, so no tree nodes are
                        // selected.
                        List<NXOpen.BlockStyler.Node> nodes = new List<NXOpen.BlockStyler.Node>();
                        foreach (LoopArea area in loopAreaList)
                        {
                            nodes.Add(area.node);
                        }
                        // The Count guard makes sure nodes[0] exists before the tree is scrolled
                        // to it.
                        if (loopAreaList.Count > 0)
                        {
                            SelectTreeNodes(operationTree, NodeListToArray(nodes), true, true);
                            ScrollNodeTo(nodes[0], 0, default(NXOpen.BlockStyler.Node.Scroll));
                        }

                        foreach (AreaLea areaLea in areaLeaves)
                        {
                            List<NXOpen.Curve> chain = new List<NXOpen.Curve>();
                            // When GetLoopEdgeCount reports fewer than 5 for the group's leas, cut
                            // events that still have no curve are gathered and passed to
                            // CreateCut. This happens before the chain is collected, so any curve
                            // CreateCut assigns to these events is included in the chain.
                            if (GetLoopEdgeCount(areaLea.leas) < 5)
                            {
                                Dictionary<int, EVENTLINE> cutEvents = new Dictionary<int, EVENTLINE>();
                                foreach (LoopLea lea in areaLea.leas)
                                {
                                    foreach (EVENTLINE line in lea.Cuts)
                                    {
                                        if (line.curve == null)
                                        {
                                            // The event Number is the dictionary key, so Add
                                            // throws if two leas in the group carry the same
                                            // Number.
                                            cutEvents.Add(line.Number, line);
                                        }
                                    }
                                }
                                CreateCut(orientGeometry, cutEvents);
                            }
                            foreach (LoopLea lea in areaLea.leas)
                            {
                                // The chain is built from leaevens, not from Cuts. Only events
                                // that have a curve contribute.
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

                        // Every chain is highlighted and redisplayed, including the single chain
                        // made by the whole-selection case.
                        foreach (List<NXOpen.Curve> chain in curveChains)
                        {
                            foreach (NXOpen.Curve curve in chain)
                            {
                                HighlightObject(curve);
                                RedisplayObject2(curve);
                            }
                        }
                    }
                }
            }
            else if (block == modeEnum)
            {
                // Changing the mode discards the current selection and empties the collector,
                // because the two modes read the same curve names into different structures.
                ClearCurveGroups(curveChains);
                eventLines.Clear();
                ClearEventDictionary(endLines);
                ClearLoopAreas(loopAreaList);
                areaLeaves.Clear();
                NXOpen.TaggedObject[] noCurves = new NXOpen.TaggedObject[0];
                SetCurveSelection(curveCollector, noCurves);
            }
            else if (block == typeEnum)
            {
                // The numeric inputs are shown only for one type value and hidden for every other
                // value.
                if (typeEnum.ValueAsString == (string)GetCamEntityById(2742))
                {
                    SetBlockVisible(doubleValue, true);
                    SetBlockVisible(integerValue, true);
                }
                else
                {
                    doubleValue.Show = false;
                    SetBlockVisible(integerValue, false);
                }
            }
            else if (block == addButton)
            {
                string type = (string)GetEnumValueAsString(typeEnum);
                // The orientation builder is made from orientGeometry, which only the operation
                // selection sets. An operation must therefore be picked before the add button is
                // used.
                NXOpen.CAM.MillOrientGeomBuilder orientBuilder = ((NXOpen.CAM.NCGroupCollection)GetCamGroupCollection(camSetup)).CreateMillOrientGeomBuilder(orientGeometry);
                NXOpen.CoordinateSystem mcsCsys = (NXOpen.CoordinateSystem)GetOrientMcs(orientBuilder);
                // The MCS-to-absolute matrix is computed once and passed to every edit that needs
                // world coordinates.
                Matrix4 mcsToAbs = (Matrix4)GetMatrixMcsToAbs(mcsCsys);

                // This edit reverses the leas of each listed area. Leas at even positions always
                // go to Reverse, and leas at odd positions choose between Reverse01 and Reverse
                // using the test below.
                if (type == (string)GetCamEntityById(2842))
                {
                    List<NXOpen.BlockStyler.Node> nodes = new List<NXOpen.BlockStyler.Node>();
                    foreach (LoopArea area in loopAreaList)
                    {
                        List<LoopLea> leas = area.leas;
                        for (int i = 0; i < GetLoopEdgeCount(leas); i++)
                        {
                            // For five leas, positions 0, 2 and 4 go to Reverse, while 1 and 3 are
                            // tested. Because odd i is at least 1, leas[i - 1] always exists.
                            if (i % 2 == 0)
                            {
                                Reverse(mcsToAbs, leas[i], toolPath);
                            }
                            else
                            {
                                bool keepSide = true;
                                int lineCount = GetEventLineCount(leas[i].Cuts);
                                // With more than one cut line, the start point is the first
                                // non-engage line's start and the end point is the last
                                // non-retract line's end. If every line is engage or retract, the
                                // matching point stays at the default origin.
                                if (lineCount > 1)
                                {
                                    NXOpen.Point3d startPoint = default(NXOpen.Point3d);
                                    NXOpen.Point3d endPoint = default(NXOpen.Point3d);
                                    foreach (EVENTLINE line in leas[i].Cuts)
                                    {
                                        if (line.linepoi.MotionType != NXOpen.CAM.CamPathMotionType.Engage)
                                        {
                                            startPoint = line.linepoi.starpoint;
                                            break;
                                        }
                                    }
                                    for (int j = lineCount - 1; j >= 0; j--)
                                    {
                                        if (leas[i].Cuts[j].linepoi.MotionType != NXOpen.CAM.CamPathMotionType.Retract)
                                        {
                                            endPoint = leas[i].Cuts[j].linepoi.endpoint;
                                            break;
                                        }
                                    }
                                    // A planar gap under 1 means the lea's cutting ends near where
                                    // it began. For example, (0,0) to (0.5,0.3) is about 0.58,
                                    // which clears keepSide and forces Reverse.
                                    if (Get2dLen_PoiToPoi(startPoint, endPoint) < 1d)
                                    {
                                        keepSide = false;
                                    }
                                }

                                // Reverse01 is used unless the lea is closed, or the previous
                                // lea's side is true while this one's is false. For example,
                                // previous true with current false goes to Reverse, and previous
                                // false with current false goes to Reverse01.
                                if (keepSide && (!leas[i - 1].side || leas[i].side))
                                {
                                    Reverse01(mcsToAbs, leas[i], toolPath);
                                }
                                else
                                {
                                    Reverse(mcsToAbs, leas[i], toolPath);
                                }
                            }
                        }
                        nodes.Add(area.node);
                    }

                    // The chain curves are taken out of createdCurves so later whole-list
                    // operations skip them. They are then hidden and kept in curveArrays.
                    foreach (List<NXOpen.Curve> chain in curveChains)
                    {
                        foreach (NXOpen.Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        HideCurve(chain);
                        curveArrays.Add((NXOpen.Curve[])CurveListToArray(chain));
                    }

                    // New cut lines are built for the stored event lines, and the edited areas'
                    // tree nodes are then deselected.
                    CreateCutLine(orientGeometry, eventLines);
                    SelectTreeNodes(operationTree, NodeListToArray(nodes), false, true);
                }
                else if (StringEquals(type, GetCamEntityById(2852)))
                {
                    LoopCutHolder ordered = new LoopCutHolder();
                    // minX starts at double.MaxValue so the first cut always replaces it, and
                    // boundY starts at double.MaxValue. startIndex changes only when both tests
                    // pass, and it stays 0 when no cut does, so the list keeps its current head.
                    double minX = double.MaxValue;
                    double boundY = double.MaxValue;
                    int startIndex = 0;
                    // Example with start points (5,2), (3,8) and (1,1): i=0 sets minX 5, boundY 2
                    // and start 0. i=1 lowers minX to 3, but 8 is not below 2. i=2 lowers both and
                    // picks start 2. The Y test is reached only when X improves.
                    for (int i = 0; i < GetLoopCutCount(loopCuts); i++)
                    {
                        if (loopCuts[i].stapoi.X < minX)
                        {
                            minX = loopCuts[i].stapoi.X;
                            if (boundY > loopCuts[i].stapoi.Y)
                            {
                                boundY = loopCuts[i].stapoi.Y;
                                startIndex = i;
                            }
                        }
                    }

                    // The chosen cut is taken out and put at the head, so the nearest-neighbour
                    // walk below starts from it.
                    if (startIndex != 0)
                    {
                        Loopcut first = loopCuts[startIndex];
                        RemoveLoopCutAt(loopCuts, startIndex);
                        loopCuts.Insert(0, first);
                    }

                    // This is a greedy ordering. After index 0, each step appends the unvisited
                    // cut whose start point is nearest, by GetLengthPoiToPoi, to the start of the
                    // cut appended last. For example, starts at x=0, x=10 and x=3 give the order
                    // 0, 2, 1.
                    List<int> order = new List<int>();
                    order.Add(0);
                    for (int i = 0; i < loopCuts.Count - 1; i++)
                    {
                        double nearest = double.MaxValue;
                        int nearestIndex = 0;
                        IndexCursor cursor = new IndexCursor();
                        // One cursor object is reused, and the predicate is built on each pass
                        // after Index is set. MatchesIndex therefore tests the index being
                        // considered on that pass.
                        for (cursor.Index = 0; cursor.Index < loopCuts.Count; cursor.Index++)
                        {
                            if (!order.Exists(new System.Predicate<int>(cursor.MatchesIndex)))
                            {
                                // order[i] is always the last appended entry, because order holds
                                // i + 1 items at this point.
                                double length = GetLengthPoiToPoi(loopCuts[order[i]].stapoi, loopCuts[cursor.Index].stapoi);
                                if (length < nearest)
                                {
                                    nearest = length;
                                    nearestIndex = cursor.Index;
                                }
                            }
                        }
                        order.Add(nearestIndex);
                    }

                    ordered.Cuts = new List<Loopcut>();
                    foreach (int index in order)
                    {
                        ordered.Cuts.Add(loopCuts[index]);
                    }

                    // With more than three cuts, each step direction between consecutive start
                    // points is normalized and compared with the previous step. A dot product
                    // below -0.7 marks a turn back of more than about 134 degrees.
                    if (GetLoopCutCount(ordered.Cuts) > 3)
                    {
                        NXOpen.Vector3d? previousDirection = null;
                        List<int> moveIndexes = new List<int>();
                        for (int i = 0; i < GetLoopCutCount(ordered.Cuts); i++)
                        {
                            int next = i + 1;
                            if (next < GetLoopCutCount(ordered.Cuts))
                            {
                                NXOpen.Vector3d direction = GetVectorBetween(ordered.Cuts[i].stapoi, ordered.Cuts[next].stapoi);
                                direction = GetStandardVector(direction);
                                if (previousDirection.HasValue)
                                {
                                    double dot = Get_multiply(direction, previousDirection.Value);
                                    if (dot < -0.7)
                                    {
                                        double bestDot = double.MinValue;
                                        int? matchIndex = null;
                                        // The search walks back from i - 1 and stops at the first
                                        // earlier cut whose dot with the current direction is
                                        // above the reversal value. bestDot tracks the largest
                                        // value seen until then.
                                        for (int back = i - 1; back >= 0; back--)
                                        {
                                            NXOpen.Vector3d toPrevious = GetVectorBetween(ordered.Cuts[i].stapoi, ordered.Cuts[back].stapoi);
                                            double prevDot = MultiplyVectors(direction, toPrevious);
                                            if (prevDot > dot)
                                            {
                                                matchIndex = back;
                                                break;
                                            }
                                            if (prevDot > bestDot)
                                            {
                                                bestDot = prevDot;
                                            }
                                        }
                                    }
                                }
                                previousDirection = direction;
                            }
                        }

                        // The insert and remove order depends on direction. When the target lies
                        // later, inserting first leaves the original index unchanged. When it lies
                        // earlier or at the same place, removing first leaves the target index
                        // valid.
                        foreach (int index in moveIndexes)
                        {
                            CutPointFilter filter = new CutPointFilter();
                            filter.Cuts = ordered;
                            filter.Index = index;
                            Loopcut moved = filter.Cuts.Cuts[filter.Index];
                            int target = filter.Cuts.Cuts.FindIndex(new System.Predicate<Loopcut>(filter.MatchesCutPoint));
                            if (filter.Index < target)
                            {
                                filter.Cuts.Cuts.Insert(target, moved);
                                RemoveLoopCutAt(filter.Cuts.Cuts, filter.Index);
                            }
                            else
                            {
                                RemoveLoopCutAt(filter.Cuts.Cuts, filter.Index);
                                filter.Cuts.Cuts.Insert(target, moved);
                            }
                        }
                    }

                    // The path events are flattened in the new order: cut, then area, then lea,
                    // then each lea's events.
                    List<NXOpen.CAM.PathEvent> pathEvents = new List<NXOpen.CAM.PathEvent>();
                    foreach (Loopcut cut in ordered.Cuts)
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

                    // The list is walked left to right. Whenever the path's next event after i is
                    // not the listed i + 1, compared by transient handle, event i + 1 is moved
                    // right after i. Each step fixes one adjacency, so the path ends in list
                    // order.
                    for (int i = 0; i < GetPathEventCount(pathEvents) - 1; i++)
                    {
                        NXOpen.CAM.PathEvent following = (NXOpen.CAM.PathEvent)GetNextPathEvent(pathEvents[i]);
                        if (IsHandleDifferent(GetTransientHandle(following), GetTransientHandle(pathEvents[i + 1])))
                        {
                            MovePathEvent(toolPath, pathEvents[i + 1], NXOpen.CAM.CamPathToolpathEventLocation.After, pathEvents[i]);
                        }
                    }

                    // All created curves are hidden at once and stored together as a single array.
                    HideCurve(createdCurves);
                    RefreshViews(GetBasePartViews(workPart));
                    curveArrays.Add(createdCurves.ToArray());
                }
                else if (StringEquals(type, GetCamEntityById(2860)))
                {
                    // moveLines and cutLines collect, by ref, the linking lines that
                    // SetLeaEndMoveHei and SetLeaStrMoveHei rebuild around each deleted span. They
                    // are turned into path lines at the end of this branch.
                    Dictionary<int, EVENTLINE> cutLines = new Dictionary<int, EVENTLINE>();
                    Dictionary<int, EVENTLINE> moveLines = new Dictionary<int, EVENTLINE>();
                    Dictionary<Loopcut, List<LoopArea>> areasByCut = new Dictionary<Loopcut, List<LoopArea>>();
                    // The selected areas are grouped by their parent loop cut, so a cut whose
                    // areas are all selected can be handled as one span.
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
                        // When the number of selected areas equals the cut's area count, the whole
                        // cut goes. For example, with 3 of 3 selected, the lea before the cut is
                        // joined to the lea after it at one computed move height.
                        if (GetAreaEdgeCount(pair.Value) == pair.Key.areas.Count)
                        {
                            LoopArea firstArea = cut.areas[0];
                            LoopArea lastArea = cut.areas[GetAreaEdgeCount(cut.areas) - 1];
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
                            // If the before lea lies inside the first area, nothing precedes the
                            // cut. Its end point is then set directly to the after lea's start.
                            if (!firstArea.leas.Contains(before))
                            {
                                SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);
                            }
                            else
                            {
                                before.endpoi = after.stapoi;
                            }
                            if (!lastArea.leas.Contains(after))
                            {
                                SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);
                            }
                            // Each removed area leaves both the keyed dictionary and the tree, and
                            // the cut itself then leaves loopCuts.
                            foreach (LoopArea area in cut.areas)
                            {
                                loopAreas.Remove(area.key);
                                DeleteTreeNode(operationTree, area.node);
                            }
                            loopCuts.Remove(cut);
                        }
                        else
                        {
                            // In the partial case, areas are keyed by their position within the
                            // cut and passed through Sort. Each area is then bridged on its own.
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
                                if (!area.leas.Contains(before))
                                {
                                    SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);
                                }
                                else
                                {
                                    before.endpoi = after.stapoi;
                                }
                                if (!area.leas.Contains(after))
                                {
                                    SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);
                                }
                                // The area is removed from its cut. A cut left with no areas is
                                // removed from loopCuts as well.
                                area.loopcut.areas.Remove(area);
                                if (GetAreaEdgeCount(area.loopcut.areas) == 0)
                                {
                                    loopCuts.Remove(area.loopcut);
                                }
                                loopAreas.Remove(area.key);
                                DeleteTreeNode(operationTree, area.node);
                            }
                        }
                    }

                    // This deletes groups of leas chosen in the second mode. Lea positions within
                    // the area are passed through Sort, and runs of consecutive positions form one
                    // group. For example, 2, 3, 4 and 7 give the groups 2–4 and 7.
                    foreach (AreaLea areaLea in areaLeaves)
                    {
                        LoopArea area = areaLea.Area;
                        List<LeaGroup> groups = new List<LeaGroup>();
                        Dictionary<int, LoopLea> leasByIndex = new Dictionary<int, LoopLea>();
                        foreach (LoopLea lea in areaLea.leas)
                        {
                            leasByIndex.Add(area.leas.IndexOf(lea), lea);
                        }
                        Sort(ref leasByIndex);

                        bool started = false;
                        int lastKey = 0;
                        int groupIndex = 0;
                        // groupIndex always points at the last group added, so a consecutive key
                        // extends that group and any gap starts a new one.
                        foreach (KeyValuePair<int, LoopLea> entry in leasByIndex)
                        {
                            if (!started)
                            {
                                LeaGroup group = new LeaGroup() { stritm = entry.Key, enditm = entry.Key, leas = new List<LoopLea>() };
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
                                LeaGroup group = new LeaGroup() { stritm = entry.Key, enditm = entry.Key, leas = new List<LoopLea>() };
                                group.leas.Add(entry.Value);
                                groups.Add(group);
                                lastKey = entry.Key;
                                groupIndex++;
                            }
                        }

                        foreach (LeaGroup group in groups)
                        {
                            LoopLea first = group.leas[0];
                            LoopLea last = group.leas[group.leas.Count - 1];
                            LoopLea before = GetBeforLea(first);
                            LoopLea after = GetAfterLea(last);
                            LoopLea[] around = new LoopLea[4];
                            around[0] = before;
                            around[1] = first;
                            around[2] = last;
                            around[3] = after;
                            double moveHeight = GetLeaMoveHei(around);
                            // When the lea before the group is the group's own first lea, no
                            // earlier lea exists. Its end point is placed above the after lea's
                            // start, at the move height.
                            if (before != first)
                            {
                                SetLeaEndMoveHei(before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);
                            }
                            else
                            {
                                NXOpen.Point3d endPoint = default(NXOpen.Point3d);
                                endPoint.X = after.stapoi.X;
                                endPoint.Y = after.stapoi.Y;
                                endPoint.Z = moveHeight;
                                before.endpoi = endPoint;
                            }
                            SetLeaStrMoveHei(after, before, moveHeight, mcsToAbs, ref moveLines, ref cutLines);

                            // Move and cut lines whose lead-in belongs to the deleted group are
                            // dropped. Their keys are gathered first because removing from a
                            // Dictionary while enumerating it throws.
                            List<int> staleMoveKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> entry in moveLines)
                            {
                                if (group.leas.Contains(entry.Value.LeadIn))
                                {
                                    staleMoveKeys.Add(entry.Key);
                                }
                            }
                            foreach (int key in staleMoveKeys)
                            {
                                moveLines.Remove(key);
                            }

                            List<int> staleCutKeys = new List<int>();
                            foreach (KeyValuePair<int, EVENTLINE> entry in cutLines)
                            {
                                if (group.leas.Contains(entry.Value.LeadIn))
                                {
                                    staleCutKeys.Add(entry.Key);
                                }
                            }
                            foreach (int key in staleCutKeys)
                            {
                                cutLines.Remove(key);
                            }

                            // Only motion events of the deleted leas are removed from the path,
                            // and their linepoi is cleared so they no longer carry point data.
                            foreach (LoopLea lea in group.leas)
                            {
                                foreach (EVENTLINE line in lea.leaevens)
                                {
                                    if (GetToolpathEventType3(toolPath, line.pathevent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
                                    {
                                        DeleteOneEvent3(toolPath, line.pathevent);
                                        line.linepoi = null;
                                    }
                                }
                            }

                            foreach (LoopLea lea in group.leas)
                            {
                                area.leas.Remove(lea);
                            }
                        }

                        // An area left with no leas leaves the dictionary, the tree and its cut.
                        // The following check removes the cut as well if it has no areas left.
                        if (area.leas.Count == 0)
                        {
                            loopAreas.Remove(area.key);
                            operationTree.DeleteNode(area.node);
                            area.loopcut.areas.Remove(area);
                        }
                        if (GetAreaEdgeCount(area.loopcut.areas) == 0)
                        {
                            loopCuts.Remove(area.loopcut);
                        }
                    }

                    // Move lines whose lead-in area is not selected are dropped, and so are those
                    // that also appear in cutLines. The rest stay, but their curve is detached and
                    // deleted. Keys are removed after the loop ends.
                    List<NXOpen.Curve> removedCurves = new List<NXOpen.Curve>();
                    List<int> removedKeys = new List<int>();
                    foreach (KeyValuePair<int, EVENTLINE> entry in moveLines)
                    {
                        if (!loopAreaList.Contains(entry.Value.LeadIn.area))
                        {
                            removedKeys.Add(entry.Key);
                        }
                        else if (!cutLines.ContainsKey(entry.Key))
                        {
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
                    foreach (int key in removedKeys)
                    {
                        moveLines.Remove(key);
                    }
                    DeletCurve(removedCurves);

                    // Cut lines for selected areas are added to eventLines, keyed by Number, so
                    // the next loop deletes their path events.
                    foreach (KeyValuePair<int, EVENTLINE> entry in cutLines)
                    {
                        if (loopAreaList.Contains(entry.Value.LeadIn.area))
                        {
                            eventLines.Add(entry.Value.Number, entry.Value);
                        }
                    }

                    // Each motion event in eventLines is deleted from the path, its point and
                    // curve are cleared, and it is dropped from eventLines2 so later selections no
                    // longer find it.
                    foreach (KeyValuePair<int, EVENTLINE> entry in eventLines)
                    {
                        if (GetToolpathEventType3(toolPath, entry.Value.pathevent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
                        {
                            DeleteOneEvent3(toolPath, entry.Value.pathevent);
                            entry.Value.linepoi = null;
                            entry.Value.curve = null;
                            eventLines2.Remove(entry.Key);
                        }
                    }

                    // The curves of the selected chains are taken out of createdCurves before they
                    // are deleted, so the list never refers to deleted curves.
                    foreach (List<NXOpen.Curve> chain in curveChains)
                    {
                        foreach (NXOpen.Curve curve in chain)
                        {
                            createdCurves.Remove(curve);
                        }
                        DeletCurve(chain);
                    }

                    // Path lines are built from the surviving move and cut lines, and then every
                    // selection list is emptied for the next edit.
                    CreateCutLine(orientGeometry, moveLines);
                    CreateCutLine(orientGeometry, cutLines);
                    ClearLoopAreas(loopAreaList);
                    ClearEventDictionary(eventLines);
                    ClearAreaEdges(areaLeaves);
                }
                else if (type == Resources2.StringTable.cCl7oumwfb(2742))
                {
                    // Dividing runs only when the double value is above 2. For example, 2.5 calls
                    // DivideNEW, while 2 shows a warning.
                    if (GetDoubleBlockValue(doubleValue) > 2d)
                    {
                        DivideNEW(operation, mcsToAbs, doubleValue.Value, GetIntegerBlockValue(integerValue));
                    }
                    else
                    {
                        ShowMessageBox(GetNXMessageBox(ui), GetCamEntityById(2868), NXOpen.NXMessageBox.DialogType.Warning, GetCamEntityById(2880));
                    }
                }

                // After any add edit the collector is emptied and the stored operation's path is
                // redisplayed.
                NXOpen.TaggedObject[] noCurves = new NXOpen.TaggedObject[0];
                SetCurveSelection(curveCollector, noCurves);
                ShowToolPath3(((NXOpen.CAM.CAMSession)GetCamSession(session)).PathDisplay, operation);
            }
            else if (block == actionButton)
            {
                // The action button only sets isBusy here.
                isBusy = true;
            }
        }
        catch (System.Exception ex)
        {
            // The full exception text goes into an error box, and the callback still returns 0.
            ShowMessageBox(GetNXMessageBox(ui), GetCamEntityById(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
