/*
 * Responds to value changes on the dialog's blocks in one callback, choosing a branch by which
 * block fired. Picking an operation loads its path, tool and orientation into shared fields, shows
 * the path and rebuilds the tree. Picking curves maps their names back to entries in eventLines.
 * From those entries it collects whole loop areas or per-area leads, selects their tree nodes and
 * highlights their curves. The first button then applies the chosen mode to that collected state:
 * Reverse or Reverse01 on leads, reordering loop cuts and their path events, deleting selected
 * motions and rejoining neighbouring leads at a computed height, or DivideNEW. Any exception is
 * shown in an error box, and the callback returns 0 either way.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.CAM;
using NXOpen.Drawings;
using NXOpen.BlockStyler;    
using NXOpenUI;
using NXOpen.UF;  
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.Positioning;
using NXOpen.Preferences;
using NXOpen.Utilities;
using System.IO;
using System.Runtime;
using System.Management;
using NXOpen.Assemblies;

public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Each branch compares block by reference against one of the dialog's block fields, so at most
    /// one branch runs per call, and the method returns 0 on every path, including after an
    /// exception.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block
)
    {

         try
         {
            if(block==pathSelect)
            {
            // An empty selection does nothing, so clearing the operation pick leaves the
            // previously loaded path and state in place.
            bool b=((System.Array)GetSelectedObjectArray(pathSelect)).Length!=0;
            if(b==true)
            {
            // Earlier loop cuts, event lines and generated curves are cleared before a new
            // operation is loaded, so state from a previous pick never mixes with the new one. The
            // curves are deleted from the part before their list is emptied.
            ClearLoopCuts(LoopCuts);
            ClearEventLineDictionary(eventLines);
            DeletCurve(createdCurves);
            ClearCurves(createdCurves);
            TaggedObject dwg;
            // Only the first selected object is used, even if the block returns several.
            dwg=pathSelect.GetSelectedObjects()[0];
            Operation sheji;
            sheji=dwg as Operation;
            // A non-operation pick, or an operation with no generated path, leaves everything
            // cleared and loads nothing.
            if(sheji!=null && DoesPathExist(sheji))
            {
            NXOpen.CAM.Path path=(NXOpen.CAM.Path)GetCamObjectPath(sheji);
            Tool tool;
            GetOperTool(sheji, out tool);
            // These fields are shared with the other branches: the first button later reads
            // ToolPath, cutterTool's operation, camOperation and orientation, so curves and modes
            // only make sense after this branch has run.
            ToolPath=path;
            cutterTool=tool;
            camOperation=sheji;
            OrientGeometry geometry;
            GetOrientGeometry(sheji,out geometry);
            orientation=geometry;
            ShowPath(geometry,tool,path);
            ShowToolPathFor(GetPathDisplay(GetCamSession(session)),sheji);
            CreatTree();
            }
            }
            }
            else if(block==curveInput)
            {
            // Every selection-derived collection is reset on each change, so curveGroups,
            // activeAreas, eventLines2 and areaItems always reflect only the current collector
            // contents.
            TaggedObject[] selectedCurves=(TaggedObject[])GetCollectorSelectedObjects(curveInput);
            ClearCurveLists(curveGroups);
            ClearLoopAreas(activeAreas);
            ClearEventLineDictionary(eventLines2);
            ClearAreaLeads(areaItems);
            ClearEventLineDictionary(selectedEventLines);
            string source=sourceEnumeration.ValueAsString;
            if(selectedCurves.Length!=0)
            {
            // When at least as many curves are selected as were created, the whole set is taken
            // without looking at names: every event line, every loop area and all created curves
            // as one group. With 10 created curves, picking 10 or more takes this path. Only the
            // count is compared, not which curves were picked.
            if(selectedCurves.Length>=createdCurves.Count)
            {
            foreach (KeyValuePair<int, EVENTLINE> pair in eventLines)
            {
                eventLines2.Add(pair.Key, pair.Value);
            }
            activeAreas.AddRange(loopAreas.Values.ToArray());
            List<Curve> allCurves=new List<Curve>();
            allCurves.AddRange((IEnumerable<Curve>)ToCurveArray(createdCurves));
            curveGroups.Add(allCurves);
            }
            else
            {
            // With fewer curves, the source enumeration decides how names are used: one value
            // collects whole loop areas, the other collects individual leads grouped per area.
            if(AreStringsEqual(source,ToSnapValue(2818)))
            {
            Regex namePattern=new Regex((string)ToSnapValue(2826));
            TaggedObject[] objects=selectedCurves;
            for (int i = 0; i < objects.Length; i++)
            {
                NXObject curveObject = (NXObject)objects[i];
                string name = (string)GetObjectName(curveObject);
                bool matched = IsGroupSuccess(namePattern.Match(name));
                if (matched)
                {
                    // A name matching the pattern is parsed as an integer key into eventLines. The
                    // area of that line's loop is added only once, so several curves from the same
                    // area don't duplicate it.
                    int number = ParseInt(name);
                    LoopArea area = eventLines[number].Loop.area;
                    if (!activeAreas.Contains(area))
                    {
                        activeAreas.Add(area);
                    }
                }
            }
            }
            else if(AreStringsEqual(source,ToSnapValue(2836)))
            {
            Regex namePattern=new Regex((string)ToSnapValue(2826));
            TaggedObject[] objects=selectedCurves;
            for (int i = 0; i < objects.Length; i++)
            {
                NXObject curveObject = (NXObject)objects[i];
                string name = curveObject.Name;
                bool matched = ((System.Text.RegularExpressions.Group)MatchRegex(namePattern, name)).Success;
                if (matched)
                {
                    // AreaMatcher carries the area for the predicates passed to Exists and Find.
                    // The first curve of an area creates a new AreaLea holding its lead. Later
                    // curves of the same area add their lead to the existing entry only if it
                    // isn't there yet.
                    AreaMatcher matcher = new AreaMatcher();
                    int number = int.Parse(name);
                    LoopLea lead = eventLines[number].Loop;
                    matcher.Area2 = eventLines[number].Loop.area;
                    if (!areaItems.Exists(matcher.MatchesArea))
                    {
                        AreaLea item = new AreaLea();
                        item.Area = matcher.Area2;
                        item.leas = new List<LoopLea>();
                        item.leas.Add(lead);
                        areaItems.Add(item);
                    }
                    else
                    {
                        AreaLea found = areaItems.Find(matcher.MatchesAreaSecond);
                        if (!found.leas.Contains(lead))
                        {
                            found.leas.Add(lead);
                        }
                    }
                }
            }
            }
            List<NXOpen.BlockStyler.Node> nodes=new List<NXOpen.BlockStyler.Node>();
            foreach (LoopArea area in activeAreas)
            {
                nodes.Add(area.node);
            }
            // Tree selection and scrolling run only when at least one area was collected, which
            // keeps nodes[0] valid.
            if(activeAreas.Count>0)
            {
            SelectTreeNodes(TreeControl,ToNodeArray(nodes),true,true);
            ScrollNodeTo(nodes[0], 0, NXOpen.BlockStyler.Node.Scroll.Center);
            }
            foreach (AreaLea item in areaItems)
            {
                List<Curve> curves = new List<Curve>();
                // For an area with fewer than 5 leads, cut lines whose curve is still null are
                // gathered and built by CreateCut before curves are collected. With 5 or more
                // leads nothing is created here.
                if (GetLoopLeadCount(item.leas) < 5)
                {
                    Dictionary<int, EVENTLINE> missingLines = new Dictionary<int, EVENTLINE>();
                    foreach (LoopLea lead in item.leas)
                    {
                        foreach (EVENTLINE line in lead.cuts)
                        {
                            if (line.curve == null)
                            {
                                missingLines.Add(line.num, line);
                            }
                        }
                    }
                    CreateCut(orientation, missingLines);
                }
                foreach (LoopLea lead in item.leas)
                {
                    // Only event lines that already have a curve are gathered. Each AreaLea
                    // contributes one group to curveGroups, alongside any area groups added above.
                    foreach (EVENTLINE line in lead.leaevens)
                    {
                        if (line.curve != null)
                        {
                            curves.Add(line.curve);
                        }
                    }
                }
                curveGroups.Add(curves);
            }
            // Every collected curve is highlighted and redisplayed so the current selection shows
            // in the graphics window.
            foreach (List<Curve> group in curveGroups)
            {
                foreach (Curve curve in group)
                {
                    HighlightObject(curve);
                    curve.RedisplayObject();
                }
            }
            }
            }
            }
            else if(block==sourceEnumeration)
            {
            // Changing the source empties all selection-derived collections and the curve
            // collector. Curves collected under one source fill different collections than under
            // the other.
            curveGroups.Clear();
            ClearEventLineDictionary(eventLines2);
            ClearEventLineDictionary(selectedEventLines);
            activeAreas.Clear();
            ClearAreaLeads(areaItems);
            TaggedObject[] noObjects=new TaggedObject[0];
            SetCollectorSelectedObjects(curveInput,noObjects);
            }
            else if(block==modeEnum)
            {
            // The length and count blocks are shown only for the same mode value that the first
            // button later routes to DivideNEW, and hidden for every other mode.
            if(AreStringsEqual(modeEnum.ValueAsString,ToSnapValue(2742)))
            {
            SetBlockShown(lengthBlock, true);
            SetBlockShown(countBlock, true);
            }
            else
            {
            lengthBlock.Show=false;
            countBlock.Show=false;
            }
            }
            else if(block==firstButton)
            {
            string mode=modeEnum.ValueAsString;
            // The MCS of the stored orientation is read through a builder, and its matrix is
            // passed to the Reverse, height and DivideNEW calls below. The reordering mode does
            // not use it.
            MillOrientGeomBuilder orientBuilder=(MillOrientGeomBuilder)CreateMillOrientBuilder(GetCamGroupCollection(camSetup),orientation);
            CoordinateSystem mcs=(CoordinateSystem)GetOrientMcs(orientBuilder);
            Matrix4x4 mcsMatrix=GetMcsToAbsMatrix(mcs);
            if(mode==(string)ToSnapValue(2842))
            {
            List<NXOpen.BlockStyler.Node> doneNodes=new List<NXOpen.BlockStyler.Node>();
            foreach (LoopArea area in activeAreas)
            {
                List<LoopLea> leads = area.leas;
                for (int i = 0; i < leads.Count; i++)
                {
                    // Leads of each area alternate: even indexes always go through Reverse, and
                    // odd indexes choose between Reverse01 and Reverse. For leads 0, 1 and 2,
                    // leads 0 and 2 use Reverse and lead 1 depends on the test below.
                    if (i % 2 == 0)
                    {
                        Reverse(mcsMatrix, leads[i], ToolPath);
                    }
                    else
                    {
                        // connected starts true and becomes false only when the lead has more than
                        // one cut and two points lie less than 1 apart in GetPointDistance2d.
                        // These are the start of its first non-engage cut and the end of its last
                        // non-stepover cut. A lead with a single cut stays connected.
                        bool connected = true;
                        int cutCount = leads[i].cuts.Count;
                        if (cutCount > 1)
                        {
                            Point3d start = new Point3d();
                            Point3d end = new Point3d();
                            foreach (EVENTLINE line in leads[i].cuts)
                            {
                                if (line.linepoi.type != CamPathMotionType.Engage)
                                {
                                    start = line.linepoi.starpoint;
                                    break;
                                }
                            }
                            for (int k = cutCount - 1; k >= 0; k--)
                            {
                                if (leads[i].cuts[k].linepoi.type != CamPathMotionType.Stepover)
                                {
                                    end = leads[i].cuts[k].linepoi.endpoint;
                                    break;
                                }
                            }
                            double distance = GetPointDistance2d(start, end);
                            if (distance < 1d)
                            {
                                connected = false;
                            }
                        }
                        // Reverse01 is chosen only for a connected lead where the previous lead's
                        // side is false or this lead's side is true. A previous side of true with
                        // this side false falls back to Reverse. i - 1 is always valid here
                        // because odd i is at least 1.
                        bool upperSide = connected && (!leads[i - 1].side || leads[i].side);
                        if (upperSide)
                        {
                            Reverse01(mcsMatrix, leads[i], ToolPath);
                        }
                        else
                        {
                            Reverse(mcsMatrix, leads[i], ToolPath);
                        }
                    }
                }
                doneNodes.Add(area.node);
            }
            // Curves of the processed groups leave createdCurves and are hidden rather than
            // deleted. Their arrays are kept in curveArrays.
            foreach (List<Curve> group in curveGroups)
            {
                foreach (Curve curve in group)
                {
                    createdCurves.Remove(curve);
                }
                HideCurve(group);
                curveArrays.Add(group.ToArray());
            }
            CreateCutLine(orientation, eventLines2);
            SelectTreeNodes(TreeControl,ToNodeArray(doneNodes),false,true);
            }
            else if(AreStringsEqual(mode,ToSnapValue(2852)))
            {
            CutContainer ordered=new CutContainer();
            // maxY starts at double.MaxValue and holds the smallest Y among the accepted start
            // candidates, as the comment below describes.
            double minX=double.MaxValue;
            double maxY=double.MaxValue;
            int startIndex=0;
            for (int i = 0; i < GetLoopCutCount(LoopCuts); i++)
            {
                // A cut replaces the start candidate only when its X is a new minimum and its Y is
                // below the lowest Y kept so far. maxY begins at double.MaxValue, so the first
                // cut with a new minimum X is always taken.
                if (LoopCuts[i].stapoi.X < minX)
                {
                    minX = LoopCuts[i].stapoi.X;
                    if (maxY > LoopCuts[i].stapoi.Y)
                    {
                        maxY = LoopCuts[i].stapoi.Y;
                        startIndex = i;
                    }
                }
            }
            // The chosen start cut is moved to index 0 because the ordering walk below always
            // begins at index 0.
            if(startIndex!=0)
            {
            Loopcut firstCut=LoopCuts[startIndex];
            RemoveLoopCutAt(LoopCuts,startIndex);
            LoopCuts.Insert(0,firstCut);
            }
            // Greedy nearest-neighbour ordering: from the last cut placed, the cut whose start
            // point is closest and not yet used is appended, until all cuts are listed. Starts at
            // (0,0), (5,0) and (1,0) give the order 0, 2, 1.
            List<int> order=new List<int>();
            order.Add(0);
            for (int i = 0; i < GetLoopCutCount(LoopCuts) - 1; i++)
            {
                double nearestLength = double.MaxValue;
                int nearest = 0;
                // The matcher's Target is the loop variable itself, so
                // order.Exists(matcher.MatchesCount) tests whether the candidate index is already
                // used.
                CountMatcher matcher = new CountMatcher();
                for (matcher.Target = 0; matcher.Target < LoopCuts.Count; matcher.Target++)
                {
                    if (!order.Exists(matcher.MatchesCount))
                    {
                        double length = GetLen_PoiToPoi(LoopCuts[order[i]].stapoi, LoopCuts[matcher.Target].stapoi);
                        if (length < nearestLength)
                        {
                            nearestLength = length;
                            nearest = matcher.Target;
                        }
                    }
                }
                order.Add(nearest);
            }
            ordered.Cuts=new List<Loopcut>();
            foreach (int index in order)
            {
                ordered.Cuts.Add(LoopCuts[index]);
            }
            if(GetLoopCutCount(ordered.Cuts)>3)
            {
            Vector3d? lastDirection=null;
            for (int i = 0; i < GetLoopCutCount(ordered.Cuts); i++)
            {
                int next = i + 1;
                if (next < GetLoopCutCount(ordered.Cuts))
                {
                    Vector3d direction = GetVectorBetween(ordered.Cuts[i].stapoi, ordered.Cuts[next].stapoi);
                    direction = NormalizeVector(direction);
                    if (lastDirection.HasValue)
                    {
                        double turn = Get_multiply(direction, lastDirection.Value);
                        // Both vectors are normalized, so a dot product below -0.7 means the
                        // direction turns by more than about 134 degrees between consecutive cuts.
                        if (turn < -0.7)
                        {
                            for (int k = i - 1; k >= 0; k--)
                            {
                                Vector3d back = GetVectorBetween(ordered.Cuts[i].stapoi, ordered.Cuts[k].stapoi);
                                if (DotProduct(direction, back) > turn)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    lastDirection = direction;
                }
            }
            }
            // Path events of every lead are collected in the new cut order. Consecutive pairs are
            // then checked: when the event following events[i] in the path isn't events[i + 1],
            // events[i + 1] is moved directly after events[i]. This way the path ends up in the
            // collected order.
            List<PathEvent> events=new List<PathEvent>();
            foreach (Loopcut cut in ordered.Cuts)
            {
                foreach (LoopArea area in cut.areas)
                {
                    foreach (LoopLea lead in area.leas)
                    {
                        foreach (EVENTLINE line in lead.leaevens)
                        {
                            events.Add(line.pathevent);
                        }
                    }
                }
            }
            for (int i = 0; i < GetPathEventCount(events) - 1; i++)
            {
                PathEvent following = (PathEvent)GetNextPathEvent(events[i]);
                if (AreHandlesDifferent(GetTransientHandle(following), GetTransientHandle(events[i + 1])))
                {
                    ToolPath.MoveEvent(events[i + 1], CamPathToolpathEventLocation.After, events[i]);
                }
            }
            // All created curves are hidden, the views refreshed, and the curves kept in
            // curveArrays.
            HideCurve(createdCurves);
            ((ViewCollection)GetPartViews(workPart)).Refresh();
            curveArrays.Add(createdCurves.ToArray());
            }
            else if(mode==(string)ToSnapValue(2860))
            {
            // cutLines and moveLines are filled through ref by the SetLea calls below and turned
            // into curves by CreateCutLine at the end of this mode.
            Dictionary<int, EVENTLINE> moveLines=new Dictionary<int, EVENTLINE>();
            Dictionary<int, EVENTLINE> cutLines=new Dictionary<int, EVENTLINE>();
            // Selected areas are grouped by their loop cut so that a cut whose areas are all
            // selected can be removed as a whole.
            Dictionary<Loopcut, List<LoopArea>> areasByCut=new Dictionary<Loopcut, List<LoopArea>>();
            foreach (LoopArea area in activeAreas)
            {
                if (!areasByCut.ContainsKey(area.loopcut))
                {
                    List<LoopArea> areaList = new List<LoopArea>();
                    areaList.Add(area);
                    areasByCut.Add(area.loopcut, areaList);
                }
                else
                {
                    areasByCut[area.loopcut].Add(area);
                }
            }
            foreach (KeyValuePair<Loopcut, List<LoopArea>> pair in areasByCut)
            {
                Loopcut cut = pair.Key;
                // When every area of the cut is selected, the lead before the cut and the lead
                // after it are joined at one height. GetLeaMoveHei computes that height from the
                // four surrounding leads. The cut, its areas and their tree nodes are then
                // removed.
                if (GetLoopAreaCount(pair.Value) == GetLoopAreaCount(pair.Key.areas))
                {
                    LoopArea firstArea = cut.areas[0];
                    LoopArea lastArea = cut.areas[GetLoopAreaCount(cut.areas) - 1];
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
                        SetLeaEndMoveHei(before, height, mcsMatrix, ref cutLines, ref moveLines);
                    }
                    else
                    {
                        // When the lead before the cut already belongs to the first area, its end
                        // point is set straight to the after lead's start instead of going through
                        // SetLeaEndMoveHei.
                        before.endpoi = after.stapoi;
                    }
                    if (!lastArea.leas.Contains(after))
                    {
                        SetLeaStrMoveHei(after, before, height, mcsMatrix, ref cutLines, ref moveLines);
                    }
                    foreach (LoopArea area in cut.areas)
                    {
                        loopAreas.Remove(area.key);
                        DeleteTreeNode(TreeControl, area.node);
                    }
                    LoopCuts.Remove(cut);
                }
                else
                {
                    // Otherwise the selected areas are keyed by their index in the cut, sorted,
                    // and removed one at a time with their neighbours joined. The cut itself is
                    // dropped once it has no areas left.
                    Dictionary<int, LoopArea> orderedAreas = new Dictionary<int, LoopArea>();
                    foreach (LoopArea area in pair.Value)
                    {
                        int index = cut.areas.IndexOf(area);
                        orderedAreas.Add(index, area);
                    }
                    Sort(ref orderedAreas);
                    foreach (LoopArea area in orderedAreas.Values)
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
                            SetLeaEndMoveHei(before, height, mcsMatrix, ref cutLines, ref moveLines);
                        }
                        else
                        {
                            before.endpoi = after.stapoi;
                        }
                        if (!area.leas.Contains(after))
                        {
                            SetLeaStrMoveHei(after, before, height, mcsMatrix, ref cutLines, ref moveLines);
                        }
                        area.loopcut.areas.Remove(area);
                        if (GetLoopAreaCount(area.loopcut.areas) == 0)
                        {
                            LoopCuts.Remove(area.loopcut);
                        }
                        loopAreas.Remove(area.key);
                        DeleteTreeNode(TreeControl, area.node);
                    }
                }
            }
            // Selected leads of each area are split into runs of consecutive indexes within the
            // area. Indexes 2, 3, 4 and 7 give the groups 2–4 and 7, each joined and removed on
            // its own.
            foreach (AreaLea item in areaItems)
            {
                LoopArea area = item.Area;
                List<LeaGroup> groups = new List<LeaGroup>();
                Dictionary<int, LoopLea> leadsByIndex = new Dictionary<int, LoopLea>();
                foreach (LoopLea lead in item.leas)
                {
                    leadsByIndex.Add(area.leas.IndexOf(lead), lead);
                }
                Sort(ref leadsByIndex);
                bool started = false;
                int lastIndex = 0;
                // groupIndex always points at the last group added, which is the one a consecutive
                // index extends.
                int groupIndex = 0;
                foreach (KeyValuePair<int, LoopLea> pair in leadsByIndex)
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
                    LoopLea[] around = new LoopLea[4];
                    around[0] = before;
                    around[1] = first;
                    around[2] = last;
                    around[3] = after;
                    double height = GetLeaMoveHei(around);
                    // When the lead before the group is the group's first lead, only its end point
                    // moves: it takes the after lead's start X and Y, with Z set to the computed
                    // height.
                    if (before != first)
                    {
                        SetLeaEndMoveHei(before, height, mcsMatrix, ref cutLines, ref moveLines);
                    }
                    else
                    {
                        Point3d endPoint = new Point3d(after.stapoi.X, after.stapoi.Y, height);
                        before.endpoi = endPoint;
                    }
                    SetLeaStrMoveHei(after, before, height, mcsMatrix, ref cutLines, ref moveLines);
                    // Cut and move lines that belong to the group's own leads are dropped, because
                    // those leads' motion events are deleted just below.
                    List<int> cutKeys = new List<int>();
                    foreach (KeyValuePair<int, EVENTLINE> line in cutLines)
                    {
                        if (group.leas.Contains(line.Value.Loop))
                        {
                            cutKeys.Add(line.Key);
                        }
                    }
                    foreach (int key in cutKeys)
                    {
                        cutLines.Remove(key);
                    }
                    List<int> moveKeys = new List<int>();
                    foreach (KeyValuePair<int, EVENTLINE> line in moveLines)
                    {
                        if (group.leas.Contains(line.Value.Loop))
                        {
                            moveKeys.Add(line.Key);
                        }
                    }
                    foreach (int key in moveKeys)
                    {
                        moveLines.Remove(key);
                    }
                    foreach (LoopLea lead in group.leas)
                    {
                        foreach (EVENTLINE line in lead.leaevens)
                        {
                            CamPathToolpathEventType eventType = GetEventToolpathType(ToolPath, line.pathevent);
                            // Only motion events are deleted; other event types stay in the path.
                            // linepoi is cleared on each deleted line.
                            if (eventType == CamPathToolpathEventType.Motion)
                            {
                                DeleteSingleEvent(ToolPath, line.pathevent);
                                line.linepoi = null;
                            }
                        }
                    }
                    foreach (LoopLea lead in group.leas)
                    {
                        area.leas.Remove(lead);
                    }
                }
                // An area left without leads loses its tree node and its entries. A loop cut left
                // without areas is removed as well.
                if (area.leas.Count == 0)
                {
                    TreeControl.DeleteNode(area.node);
                    area.loopcut.areas.Remove(area);
                    loopAreas.Remove(area.key);
                }
                if (GetLoopAreaCount(area.loopcut.areas) == 0)
                {
                    LoopCuts.Remove(area.loopcut);
                }
            }
            List<Curve> removedCurves=new List<Curve>();
            List<int> staleKeys=new List<int>();
            // A cut line outside the selected areas that isn't also a move line has its curve
            // deleted and its curve field cleared. All other cut lines are removed from cutLines,
            // so CreateCutLine does not rebuild them.
            foreach (KeyValuePair<int, EVENTLINE> pair in cutLines)
            {
                if (!activeAreas.Contains(pair.Value.Loop.area) && !moveLines.ContainsKey(pair.Key))
                {
                    if (pair.Value.curve != null)
                    {
                        removedCurves.Add(pair.Value.curve);
                        createdCurves.Remove(pair.Value.curve);
                        pair.Value.curve = null;
                    }
                }
                else
                {
                    staleKeys.Add(pair.Key);
                }
            }
            foreach (int key in staleKeys)
            {
                cutLines.Remove(key);
            }
            DeletCurve(removedCurves);
            // Move lines inside selected areas are added to eventLines2, so the loop below deletes
            // their motion events too.
            foreach (KeyValuePair<int, EVENTLINE> pair in moveLines)
            {
                if (activeAreas.Contains(pair.Value.Loop.area))
                {
                    eventLines2.Add(pair.Value.num, pair.Value);
                }
            }
            // Each motion event in eventLines2 is deleted from the path. Its line loses its point
            // data and curve, and is removed from eventLines.
            foreach (KeyValuePair<int, EVENTLINE> pair in eventLines2)
            {
                CamPathToolpathEventType eventType = GetEventToolpathType(ToolPath, pair.Value.pathevent);
                if (eventType == CamPathToolpathEventType.Motion)
                {
                    DeleteSingleEvent(ToolPath, pair.Value.pathevent);
                    pair.Value.linepoi = null;
                    pair.Value.curve = null;
                    eventLines.Remove(pair.Key);
                }
            }
            // In this mode the selected curve groups are deleted from the part rather than hidden.
            foreach (List<Curve> group in curveGroups)
            {
                foreach (Curve curve in group)
                {
                    createdCurves.Remove(curve);
                }
                DeletCurve(group);
            }
            CreateCutLine(orientation, cutLines);
            CreateCutLine(orientation, moveLines);
            ClearLoopAreas(activeAreas);
            ClearEventLineDictionary(eventLines2);
            ClearAreaLeads(areaItems);
            }
            else if(AreStringsEqual(mode,ToSnapValue(2742)))
            {
            // DivideNEW runs only when the length value is greater than 2. A smaller value shows a
            // warning and leaves the path unchanged.
            if(GetDoubleBlockValue(lengthBlock)>2d)
            {
            DivideNEW(camOperation,mcsMatrix,GetDoubleBlockValue(lengthBlock),countBlock.Value);
            }
            else
            {
            NXMessageBox.DialogType dialogType=NXMessageBox.DialogType.Warning;
            ((NXMessageBox)GetNXMessageBox(ui)).Show((string)ToSnapValue(2868), dialogType, (string)ToSnapValue(2880));
            }
            }
            // After any mode the curve collector is emptied and the operation's path is
            // redisplayed.
            TaggedObject[] emptySelection=new TaggedObject[0];
            SetCollectorSelectedObjects(curveInput,emptySelection);
            ShowToolPathFor(GetPathDisplay(session.CAMSession),camOperation);
            }
            else if(block==secondButton)
            {
            // This button only sets isEditing; it changes no path data.
            isEditing=true;
            }
         }
         catch (Exception ex)
         {
// Exceptions from any branch end up here and their full text is shown in an error box, so the
// callback still returns 0.
NXMessageBox.DialogType dialogType=NXMessageBox.DialogType.Error;
ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(716), dialogType, ex.ToString());

         }

        
        return 0;
    
    }
   
}
