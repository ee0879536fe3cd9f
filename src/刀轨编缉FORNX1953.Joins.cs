using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;

/// <summary>
/// Members of 刀轨编缉FORNX1953 that its files call and no file held: the instance constructor as
/// the sibling versions write it, the class's string-table wrapper, the small classes its
/// FindIndex/Exists predicates and the re-order step use, and Reverse01 as 刀轨编缉FORNX11 writes it
/// (its callers here name the lead's members as that version does: area, cuts, side).
/// </summary>
public partial class 刀轨编缉FORNX1953
{
    public 刀轨编缉FORNX1953()
    {
        try
        {
            session = NXOpen.Session.GetSession();
            ufSession = (UFSession)GetUFSession();
            SetJournalState3(ufSession.Ps, 0);
            ui = (UI)GetUI();
            workPart = (Part)GetWorkPart(session.Parts);
            camSetup = (CAMSetup)GetPartCamSetup(workPart);
            listingWindow = (ListingWindow)GetListingWindow(session);
            theDialog = (BlockDialog)ui.CreateDialog((string)ToSnapValue(2594));
            AddDialogApplyHandler(theDialog, new BlockDialog.Apply(apply_cb));
            AddDialogOkHandler(theDialog, new BlockDialog.Ok(Confirm));
            AddDialogUpdateHandler(theDialog, new BlockDialog.Update(update_cb));
            theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            AddDialogShownHandler9(theDialog, new BlockDialog.DialogShown(dialogShown_cb));
            camOperation = null;
            ToolPath = null;
            cutterTool = null;
            orientation = null;
            pathEvents = new List<PathEvent>();
            LoopCuts = new List<Loopcut>();
            loopAreas = new Dictionary<int, LoopArea>();
            eventLines = new Dictionary<int, EVENTLINE>();
            createdCurves = new List<Curve>();
            curveGroups = new List<List<Curve>>();
            curveArrays = new List<Curve[]>();
            eventLines2 = new Dictionary<int, EVENTLINE>();
            selectedEventLines = new Dictionary<int, EVENTLINE>();
            activeAreas = new List<LoopArea>();
            areaItems = new List<AreaLea>();
            isEditing = false;
            selectionMode = GetSelectionRuleType(CreateSelPref5(GetSelPref(workPart)));
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    internal static object ToSnapValue(int key) { return Resources2.StringTable.GetString(key); }

    private sealed class AreaMatcher
    {
        public LoopArea Area2;
        internal bool MatchesArea(AreaLea s) { return s.Area == Area2; }
        internal bool MatchesAreaSecond(AreaLea s) { return s.Area == Area2; }
    }

    private sealed class CountMatcher
    {
        public int Target;
        internal bool MatchesCount(int s) { return s == Target; }
    }

    private sealed class CutContainer
    {
        public List<Loopcut> Cuts;
    }

    private sealed class ProcessingContext
    {
        public LoopLea Target;
        internal bool IsTarget(LoopLea s) { return s == Target; }
        internal bool MatchesTarget(LoopLea s) { return s == Target; }
        internal bool IsTargetArea(LoopArea s) { return s == Target.area; }
    }

    /// <summary>
    /// 反转以单粗光模式重排轨迹: reverses one lead of an alternating area. Its cuts run the other way,
    /// the link before it ends where they now start, an inner lead loses its approach and departure,
    /// and the last lead's departure (made if missing) rises to the area's start height, with the next
    /// area's link re-ended to match. Edited links go to eventLines2 and curveGroups to be redrawn.
    /// </summary>
    public void Reverse01(Matrix4x4 mat4, LoopLea lea, NXOpen.CAM.Path path)
    {
        ProcessingContext holder = new ProcessingContext();
        holder.Target = lea;
        int cutnum = lea.area.leas.FindIndex(holder.IsTarget);
        bool le = cutnum == 0;
        bool single = cutnum == GetLoopLeadCount(lea.area.leas) - 1;
        Point3d start, finish;
        if (!le)
        {
            start = lea.cuts[0].linepoi.starpoint;
            if (lea.approach != null)//进刀轨迹
            {
                DeleteSingleEvent(path, lea.approach.pathevent);
                lea.approach.linepoi = null;
                lea.approach = null;
            }
        }
        else
        {
            start = lea.stapoi;
        }
        if (!single)
        {
            finish = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
            if (lea.departure.Count > 0)//出刀轨迹
            {
                DeleteSingleEvent(path, lea.departure[0].pathevent);
                lea.departure[0].linepoi = null;
                lea.departure.Clear();
            }
        }
        else
        {
            finish = lea.endpoi;
        }
        if (le && lea.approach != null)
        {
            List<EVENTLINE> strreps = new List<EVENTLINE>();
            EVENTLINE rep = lea.strreps[0];
            PathLinearMotion repMotion = (PathLinearMotion)GetPathLinearMotion(path, rep.pathevent);
            Point3d repEnd = new Point3d(finish.X, finish.Y, lea.stapoi.Z);
            repMotion.EndPoint = TransformPoint(repEnd, mat4);
            rep.linepoi.endpoint = repEnd;
            int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsTargetArea);
            if (areaIndex > 0)
            {
                rep.linepoi.starpoint = lea.area.loopcut.areas[areaIndex - 1].endpoi;
                lea.stapoi = lea.area.loopcut.areas[areaIndex - 1].endpoi;
                lea.area.stapoi = lea.area.loopcut.areas[areaIndex - 1].endpoi;
            }
            PathEvent repEvent;
            if (lea.approach == null || !le)
            {
                repEvent = (PathEvent)AddPathLinearMotion(path, repMotion, CamPathToolpathEventLocation.Before, lea.cuts[0].pathevent);
            }
            else
            {
                repEvent = (PathEvent)AddPathLinearMotion(path, repMotion, CamPathToolpathEventLocation.Before, lea.approach.pathevent);
            }
            DeleteSingleEvent(path, rep.pathevent);
            rep.pathevent = repEvent;
            strreps.Add(rep);
            lea.strreps = strreps;
            EVENTLINE approach = lea.approach;
            PathLinearMotion approachMotion = path.GetLinearMotion(approach.pathevent);
            Point3d approachEnd = new Point3d(finish.X, finish.Y, start.Z);
            approachMotion.EndPoint = TransformPoint(approachEnd, mat4);
            SetLinearMotionType(approachMotion, CamPathMotionType.FirstCut);
            approach.linepoi.endpoint = approachEnd;
            approach.linepoi.starpoint = rep.linepoi.endpoint;
            approach.linepoi.type = CamPathMotionType.FirstCut;
            PathEvent approachEvent = (PathEvent)AddPathLinearMotion(path, approachMotion, CamPathToolpathEventLocation.Before, approach.pathevent);
            DeleteSingleEvent(path, approach.pathevent);
            approach.pathevent = approachEvent;
            lea.approach = approach;
        }
        else
        {
            List<EVENTLINE> strreps = new List<EVENTLINE>();
            EVENTLINE rep = lea.strreps[0];
            PathLinearMotion repMotion = (PathLinearMotion)GetPathLinearMotion(path, rep.pathevent);
            repMotion.EndPoint = TransformPoint(lea.cuts[lea.cuts.Count - 1].linepoi.endpoint, mat4);
            rep.linepoi.endpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
            int leaIndex = lea.area.leas.FindIndex(holder.MatchesTarget);
            if (leaIndex != 0)
            {
                rep.linepoi.starpoint = lea.area.leas[leaIndex - 1].endpoi;
                lea.stapoi = lea.area.leas[leaIndex - 1].endpoi;
            }
            rep.linepoi.type = CamPathMotionType.Traversal;
            SetLinearMotionType(repMotion, CamPathMotionType.Traversal);
            PathEvent repEvent;
            if (lea.approach == null || !le)
            {
                repEvent = (PathEvent)AddPathLinearMotion(path, repMotion, CamPathToolpathEventLocation.Before, lea.cuts[0].pathevent);
            }
            else
            {
                repEvent = (PathEvent)AddPathLinearMotion(path, repMotion, CamPathToolpathEventLocation.Before, lea.approach.pathevent);
            }
            DeleteSingleEvent(path, rep.pathevent);
            rep.pathevent = repEvent;
            strreps.Add(rep);
            lea.strreps = strreps;
        }
        //切削反向
        ReverseEventLines(lea.cuts);
        List<EVENTLINE> reversed = new List<EVENTLINE>();
        foreach (EVENTLINE cut in lea.cuts)
        {
            reversed.Add(cut.Reave(mat4, path));
        }
        if (lea.approach != null && le)
        {
            path.MoveEvent(reversed[0].pathevent, CamPathToolpathEventLocation.After, lea.approach.pathevent);
        }
        else
        {
            path.MoveEvent(reversed[0].pathevent, CamPathToolpathEventLocation.After, lea.strreps[0].pathevent);
        }
        for (int i = 1; i < GetEventLineCount(reversed); i++)
        {
            path.MoveEvent(reversed[i].pathevent, CamPathToolpathEventLocation.After, reversed[i - 1].pathevent);
        }
        if (single && GetEventLineCount(lea.departure) > 0)
        {
            EVENTLINE departure = lea.departure[0];
            if (departure.linepoi.endpoint.Z < lea.area.stapoi.Z)
            {
                PathLinearMotion motion = (PathLinearMotion)GetPathLinearMotion(path, departure.pathevent);
                Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
                Point3d departureEnd = new Point3d(cutEnd.X, cutEnd.Y, lea.area.stapoi.Z);
                motion.EndPoint = TransformPoint(departureEnd, mat4);
                ModifyPathLinearMotion(path, motion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
                lea.endpoi = departureEnd;
                lea.area.endpoi = departureEnd;
                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsTargetArea);
                if (areaIndex < GetLoopAreaCount(lea.area.loopcut.areas) - 1)
                {
                    Point3d nextSta = lea.area.loopcut.areas[areaIndex + 1].stapoi;
                    Point3d nextStart = new Point3d(nextSta.X, nextSta.Y, lea.area.stapoi.Z);
                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];
                    PathLinearMotion nextMotion = path.GetLinearMotion(nextLea.strreps[0].pathevent);
                    nextMotion.EndPoint = TransformPoint(nextStart, mat4);
                    ModifyPathLinearMotion(path, nextMotion, nextLea.strreps[0].pathevent);//修改刀位
                    nextLea.strreps[0].linepoi.endpoint = nextStart;
                    nextLea.strreps[0].linepoi.starpoint = departure.linepoi.endpoint;
                    nextLea.stapoi = nextStart;
                    lea.area.loopcut.areas[areaIndex + 1].stapoi = nextStart;
                    List<Curve> chain = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveGroups.Contains(chain))
                    {
                        curveGroups.Add(chain);
                    }
                    if (!eventLines2.ContainsKey(nextLea.strreps[0].num))
                    {
                        eventLines2.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
            else
            {
                PathLinearMotion motion = path.GetLinearMotion(departure.pathevent);
                Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
                Point3d departureEnd = new Point3d(cutEnd.X, cutEnd.Y, departure.linepoi.endpoint.Z);
                motion.EndPoint = TransformPoint(departureEnd, mat4);
                ModifyPathLinearMotion(path, motion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
                lea.endpoi = departureEnd;
                lea.area.endpoi = departureEnd;
                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsTargetArea);
                if (areaIndex < lea.area.loopcut.areas.Count - 1)
                {
                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];
                    nextLea.strreps[0].linepoi.starpoint = departureEnd;
                    List<Curve> chain = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveGroups.Contains(chain))
                    {
                        curveGroups.Add(chain);
                    }
                    if (!eventLines2.ContainsKey(nextLea.strreps[0].num))
                    {
                        eventLines2.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
        }
        else if (single)
        {
            if (lea.area.stapoi.Z > start.Z)
            {
                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsTargetArea);
                Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
                Point3d departureEnd = new Point3d(cutEnd.X, cutEnd.Y, lea.area.stapoi.Z);
                if (areaIndex == 0)
                {
                    departureEnd.Z -= 0.01;
                }
                //新建退刀
                PathLinearMotion motion = (PathLinearMotion)CreateLinearMotion(path);
                motion.EndPoint = TransformPoint(departureEnd, mat4);
                SetLinearMotionType(motion, CamPathMotionType.Departure);
                SetCustomFeedrate(motion, true);
                PathEvent departureEvent = path.AddLinearMotion(motion, CamPathToolpathEventLocation.After, lea.cuts[GetEventLineCount(lea.cuts) - 1].pathevent);
                EVENTLINE departure = new EVENTLINE();
                departure.Loop = lea;
                departure.linepoi = new Linepoint
                {
                    starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint,
                    endpoint = departureEnd,
                    feed = true,
                    shap = CamPathMotionShapeType.Linear,
                    type = CamPathMotionType.Departure
                };
                departure.pathevent = departureEvent;
                lea.departure.Add(departure);
                lea.endpoi = departureEnd;
                lea.area.endpoi = departureEnd;
                int key = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y).Key;
                departure.num = key + 1;
                eventLines.Add(key + 1, departure);
                eventLines2.Add(key + 1, departure);
                if (areaIndex < lea.area.loopcut.areas.Count - 1)
                {
                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];
                    Point3d nextSta = nextLea.stapoi;
                    Point3d nextStart = new Point3d(nextSta.X, nextSta.Y, lea.area.stapoi.Z);
                    nextLea.stapoi = nextStart;
                    nextLea.area.stapoi = nextStart;
                    PathLinearMotion nextMotion = (PathLinearMotion)GetPathLinearMotion(path, nextLea.strreps[0].pathevent);
                    nextMotion.EndPoint = TransformPoint(nextStart, mat4);
                    ModifyPathLinearMotion(path, nextMotion, nextLea.strreps[0].pathevent);//修改刀位
                    nextLea.strreps[0].linepoi.endpoint = nextStart;
                    nextLea.strreps[0].linepoi.starpoint = departureEnd;
                    List<Curve> chain = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveGroups.Contains(chain))
                    {
                        curveGroups.Add(chain);
                    }
                    if (!eventLines2.ContainsKey(nextLea.strreps[0].num))
                    {
                        eventLines2.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                    if (nextLea.approach != null)
                    {
                        nextLea.approach.linepoi.starpoint = nextStart;
                        List<Curve> approachChain = new List<Curve>() { nextLea.approach.curve };
                        if (!curveGroups.Contains(approachChain))
                        {
                            curveGroups.Add(approachChain);
                        }
                        if (!eventLines2.ContainsKey(nextLea.approach.num))
                        {
                            eventLines2.Add(nextLea.approach.num, nextLea.approach);
                        }
                    }
                    else
                    {
                        //新建进刀
                        PathLinearMotion approachMotion = (PathLinearMotion)CreateLinearMotion(path);
                        approachMotion.EndPoint = TransformPoint(nextSta, mat4);
                        SetLinearMotionType(approachMotion, CamPathMotionType.FirstCut);
                        SetCustomFeedrate(approachMotion, true);
                        PathEvent approachEvent = (PathEvent)AddPathLinearMotion(path, approachMotion, CamPathToolpathEventLocation.After, nextLea.strreps[0].pathevent);
                        EVENTLINE approach = new EVENTLINE();
                        approach.Loop = nextLea;
                        approach.pathevent = approachEvent;
                        approach.linepoi = new Linepoint
                        {
                            starpoint = nextStart,
                            endpoint = nextSta,
                            feed = true,
                            shap = CamPathMotionShapeType.Linear,
                            type = CamPathMotionType.FirstCut
                        };
                        int nextKey = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y).Key;
                        approach.num = nextKey + 1;
                        nextLea.approach = approach;
                        eventLines.Add(nextKey + 1, approach);
                        eventLines2.Add(nextKey + 1, approach);
                    }
                }
            }
            else
            {
                Point3d cutEnd = lea.cuts[lea.cuts.Count - 1].linepoi.endpoint;
                lea.endpoi = cutEnd;
                lea.area.endpoi = cutEnd;
            }
        }
        else
        {
            lea.endpoi = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;
            lea.area.endpoi = lea.endpoi;
        }
        lea.side = !lea.side;
    }
}
