/*
 * Reverses the cutting direction of one lead of an NX CAM path in place, keeping the
 * LoopLea/EVENTLINE model and the path's events in step. Reverse01 first removes the approach of a
 * lead that is not first in its area and the departure of one that is not last. It then re-aims
 * the lead's start rep move at the end of the old cut run, reverses and re-emits the cuts, and
 * chains them after the approach or rep. For the last lead it rebuilds or creates the departure
 * and re-links the first lead of the next area. Points kept in linepoi, stapoi and endpoi stay
 * untransformed, while every point written to a motion first goes through mat4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Windows.Forms;
using System.Management;

public partial class 刀轨编缉FORNX11
{
    //反转以单粗光模式重排轨迹
    public void Reverse01(Matrix4x4 mat4, LoopLea lea, NXOpen.CAM.Path path)
    {
        // holder carries lea so that its instance predicates can be handed to List.FindIndex,
        // which only takes a one-argument predicate.
        LoopLeafHolder holder = new LoopLeafHolder();

        holder.LeafValue = lea;

        // cutnum is lea's position among the leads of its area; a result of -1 leaves le false.
        int cutnum = lea.area.leas.FindIndex(holder.IsLoopLead);

        bool le = cutnum == 0;

        // le marks the first lead and single the last; in an area with one lead both are true.
        bool single = cutnum == GetLoopLeaCount(lea.area.leas) - 1;

        NXOpen.Point3d start, finish;

        // A lead that is not first loses its approach, because the reversed run will begin where
        // the old run ended. The event is deleted from the path and the reference is cleared from
        // the model. start keeps the old first cut's start point.
        if (!le)
        {
            start = lea.cuts[0].linepoi.starpoint;

            if (lea.approach != null)//进刀轨迹
            {
                DeleteOneEvent2(path, lea.approach.pathevent);

                lea.approach.linepoi = null;

                lea.approach = null;
            }
        }
        else
        {
            start = lea.stapoi;
        }

        // A lead that is not last loses its departure in the same way, and finish is the old last
        // cut's end, which is where the reversed run begins.
        if (!single)
        {
            finish = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

            if (lea.departure.Count > 0)//出刀轨迹
            {
                DeleteOneEvent2(path, lea.departure[0].pathevent);

                lea.departure[0].linepoi = null;

                lea.departure.Clear();
            }
        }
        else
        {
            finish = lea.endpoi;
        }

        // The first lead keeps its approach, so the rep and approach are both re-aimed above
        // finish. For example, finish (10,5,-2) with stapoi.Z 3 gives a rep end of (10,5,3) and an
        // approach end of (10,5,start.Z).
        if (le && lea.approach != null)
        {
            List<EVENTLINE> strreps = new List<EVENTLINE>();

            EVENTLINE rep = lea.strreps[0];

            NXOpen.CAM.PathLinearMotion repMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, rep.pathevent);

            NXOpen.Point3d repEnd = new NXOpen.Point3d(finish.X, finish.Y, lea.stapoi.Z);

            repMotion.EndPoint = TransformPoint(repEnd, mat4);

            rep.linepoi.endpoint = repEnd;

            int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsLoopArea);

            // If the area is not first in its loopcut, the rep starts from the previous area's
            // end, and lea and its area adopt that point as their start.
            if (areaIndex > 0)
            {
                rep.linepoi.starpoint = lea.area.loopcut.areas[areaIndex - 1].endpoi;

                lea.stapoi = lea.area.loopcut.areas[areaIndex - 1].endpoi;

                lea.area.stapoi = lea.area.loopcut.areas[areaIndex - 1].endpoi;
            }

            NXOpen.CAM.PathEvent repEvent;

            if (lea.approach == null || !le)
            {
                repEvent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, repMotion, CamPathToolpathEventLocation.Before, lea.cuts[0].pathevent);
            }
            else
            {
                repEvent = path.AddLinearMotion(repMotion, CamPathToolpathEventLocation.Before, lea.approach.pathevent);
            }

            // The new rep event is inserted before the old one is deleted, so the path never lacks
            // the move. The model then points at the new event.
            DeleteOneEvent2(path, rep.pathevent);

            rep.pathevent = repEvent;

            strreps.Add(rep);

            lea.strreps = strreps;

            EVENTLINE approach = lea.approach;

            // The approach is replaced the same way: its motion gets the new end and the FirstCut
            // type, and a new event is inserted before the old one, which is then deleted.
            NXOpen.CAM.PathLinearMotion approachMotion = path.GetLinearMotion(approach.pathevent);

            NXOpen.Point3d approachEnd = new NXOpen.Point3d(finish.X, finish.Y, start.Z);

            SetEndPoint(approachMotion, TransformPoint(approachEnd, mat4));

            SetMotionType(approachMotion, CamPathMotionType.FirstCut);

            approach.linepoi.endpoint = approachEnd;

            approach.linepoi.starpoint = rep.linepoi.endpoint;

            approach.linepoi.type = CamPathMotionType.FirstCut;

            NXOpen.CAM.PathEvent approachEvent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, approachMotion, CamPathToolpathEventLocation.Before, approach.pathevent);

            DeleteOneEvent2(path, approach.pathevent);

            approach.pathevent = approachEvent;

            lea.approach = approach;
        }
        else
        {
            // Otherwise the rep becomes a Traversal ending at the old last cut's end, which is the
            // start of the reversed run.
            List<EVENTLINE> strreps = new List<EVENTLINE>();

            EVENTLINE rep = lea.strreps[0];

            NXOpen.CAM.PathLinearMotion repMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, rep.pathevent);

            SetEndPoint(repMotion, TransformPoint(lea.cuts[lea.cuts.Count - 1].linepoi.endpoint, mat4));

            rep.linepoi.endpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

            int leaIndex = lea.area.leas.FindIndex(holder.IsSameLead);

            // A lead after the first one starts its rep at the end point of the lead before it in
            // the same area.
            if (leaIndex != 0)
            {
                rep.linepoi.starpoint = lea.area.leas[leaIndex - 1].endpoi;

                lea.stapoi = lea.area.leas[leaIndex - 1].endpoi;
            }

            rep.linepoi.type = CamPathMotionType.Traversal;

            repMotion.MotionType = CamPathMotionType.Traversal;

            NXOpen.CAM.PathEvent repEvent;

            if (lea.approach == null || !le)
            {
                repEvent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, repMotion, CamPathToolpathEventLocation.Before, lea.cuts[0].pathevent);
            }
            else
            {
                repEvent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, repMotion, CamPathToolpathEventLocation.Before, lea.approach.pathevent);
            }

            DeleteOneEvent2(path, rep.pathevent);

            rep.pathevent = repEvent;

            strreps.Add(rep);

            lea.strreps = strreps;
        }

        // The cut list is put in reverse order, and then ReaveEvent is applied to each cut in that
        // new order and the results are collected.
        ReverseEventLines(lea.cuts);

        List<EVENTLINE> reversed = new List<EVENTLINE>();

        foreach (EVENTLINE cut in lea.cuts)
        {
            reversed.Add((EVENTLINE)ReaveEvent(cut, mat4, path));
        }

        // The first reversed cut is placed after the kept approach on a first lead, or after the
        // rep otherwise. The loop below then chains each following cut after the one before it, so
        // the run stays contiguous.
        if (lea.approach != null && le)
        {
            MoveEvent2(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, lea.approach.pathevent);
        }
        else
        {
            MoveEvent2(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, lea.strreps[0].pathevent);
        }

        for (int i = 1; i < GetEventLineCount(reversed); i++)
        {
            MoveEvent2(path, reversed[i].pathevent, CamPathToolpathEventLocation.After, reversed[i - 1].pathevent);
        }

        // A last lead that still has a departure gets that departure re-aimed so it starts at the
        // new last cut end.
        if (single && GetEventLineCount(lea.departure) > 0)
        {
            EVENTLINE departure = lea.departure[0];

            // A departure ending below the area's start Z is lifted to that Z. For example, cut
            // end (4,7,-1) with area start Z 5 gives a departure end of (4,7,5). That point also
            // becomes the end of the lead and of the area.
            if (departure.linepoi.endpoint.Z < lea.area.stapoi.Z)
            {
                NXOpen.CAM.PathLinearMotion motion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, departure.pathevent);

                NXOpen.Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

                NXOpen.Point3d departureEnd = new NXOpen.Point3d(cutEnd.X, cutEnd.Y, lea.area.stapoi.Z);

                SetEndPoint(motion, TransformPoint(departureEnd, mat4));

                ADD.ModifyLinearMotion(path, motion, ref departure.pathevent);

                departure.linepoi.endpoint = departureEnd;

                departure.linepoi.starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

                lea.endpoi = departureEnd;

                lea.area.endpoi = departureEnd;

                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsSameArea);

                // If a next area exists, its first lead's rep is moved to end above that area's
                // start at the lifted Z and to start from the departure's end. The lead and area
                // start points follow.
                if (areaIndex < GetLoopAreaCount(lea.area.loopcut.areas) - 1)
                {
                    NXOpen.Point3d nextSta = lea.area.loopcut.areas[areaIndex + 1].stapoi;

                    NXOpen.Point3d nextStart = new NXOpen.Point3d(nextSta.X, nextSta.Y, lea.area.stapoi.Z);

                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];

                    NXOpen.CAM.PathLinearMotion nextMotion = path.GetLinearMotion(nextLea.strreps[0].pathevent);

                    SetEndPoint(nextMotion, TransformPoint(nextStart, mat4));

                    ADD.ModifyLinearMotion(path, nextMotion, ref nextLea.strreps[0].pathevent);

                    nextLea.strreps[0].linepoi.endpoint = nextStart;

                    nextLea.strreps[0].linepoi.starpoint = departure.linepoi.endpoint;

                    nextLea.stapoi = nextStart;

                    lea.area.loopcut.areas[areaIndex + 1].stapoi = nextStart;

                    // The changed rep's curve is added to CurveChains, and its event line is added
                    // to EventLinesById under its num. The ContainsKey check keeps Add from being
                    // called with a key that is already present.
                    List<NXOpen.Curve> chain = new List<NXOpen.Curve>() { nextLea.strreps[0].curve };

                    if (!CurveChains.Contains(chain))
                    {
                        CurveChains.Add(chain);
                    }

                    if (!EventLinesById.ContainsKey(nextLea.strreps[0].num))
                    {
                        EventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
            else
            {
                // A departure that already ends at or above the area's start Z keeps its own Z and
                // only moves to the new cut end's X and Y.
                NXOpen.CAM.PathLinearMotion motion = path.GetLinearMotion(departure.pathevent);

                NXOpen.Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

                NXOpen.Point3d departureEnd = new NXOpen.Point3d(cutEnd.X, cutEnd.Y, departure.linepoi.endpoint.Z);

                motion.EndPoint = TransformPoint(departureEnd, mat4);

                ADD.ModifyLinearMotion(path, motion, ref departure.pathevent);

                departure.linepoi.endpoint = departureEnd;

                departure.linepoi.starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

                lea.endpoi = departureEnd;

                lea.area.endpoi = departureEnd;

                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsAreaMatch);

                // Here only the next area's rep start point is updated in the model; its path
                // motion is left as it is.
                if (areaIndex < lea.area.loopcut.areas.Count - 1)
                {
                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];

                    nextLea.strreps[0].linepoi.starpoint = departureEnd;

                    List<NXOpen.Curve> chain = new List<NXOpen.Curve>() { nextLea.strreps[0].curve };

                    if (!CurveChains.Contains(chain))
                    {
                        CurveChains.Add(chain);
                    }

                    if (!EventLinesById.ContainsKey(nextLea.strreps[0].num))
                    {
                        EventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
        }
        else if (single)
        {
            // A last lead with no departure gets a new Departure motion only when the area starts
            // above start.Z. The new motion lifts from the last cut's end to the area's start Z.
            if (lea.area.stapoi.Z > start.Z)
            {
                int areaIndex = lea.area.loopcut.areas.FindIndex(holder.IsAreaEqual);

                NXOpen.Point3d cutEnd = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

                NXOpen.Point3d departureEnd = new NXOpen.Point3d(cutEnd.X, cutEnd.Y, lea.area.stapoi.Z);

                // In the first area the lift stops 0.01 below the area start. For example, an area
                // start Z of 5 gives a departure end Z of 4.99.
                if (areaIndex == 0)
                {
                    departureEnd.Z -= 0.01;
                }

                NXOpen.CAM.PathLinearMotion motion = (NXOpen.CAM.PathLinearMotion)NewPathLinearMotion2(this.path);

                SetEndPoint(motion, TransformPoint(departureEnd, mat4));

                SetMotionType(motion, CamPathMotionType.Departure);

                SetCustomFeedrate(motion, true);

                // The departure is inserted directly after the last reversed cut, with a custom
                // feedrate, and is recorded in the model as a linear Departure move.
                NXOpen.CAM.PathEvent departureEvent = this.path.AddLinearMotion(motion, CamPathToolpathEventLocation.After, lea.cuts[GetEventLineCount(lea.cuts) - 1].pathevent);

                EVENTLINE departure = new EVENTLINE();

                departure.Lead = lea;

                departure.linepoi = new Linepoint
                {
                    starpoint = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint,
                    endpoint = departureEnd,
                    feed = true,
                    shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    type = NXOpen.CAM.CamPathMotionType.Departure
                };

                departure.pathevent = departureEvent;

                lea.departure.Add(departure);

                lea.endpoi = departureEnd;

                lea.area.endpoi = departureEnd;

                // The new key is one more than the Key of the entry that PickMaxEventE selects
                // through Aggregate. Aggregate without a seed throws when eventLines is empty.
                int key = eventLines.Aggregate(DelegateCache.Instance.PickMaxEventE).Key;

                departure.num = key + 1;

                eventLines.Add(key + 1, departure);

                // This Add has no ContainsKey guard, so key + 1 must not already be in
                // EventLinesById.
                EventLinesById.Add(key + 1, departure);

                // If a next area exists, its first lead is made to start at nextSta's X and Y at
                // the area start Z, both in the model and in its rep motion.
                if (areaIndex < lea.area.loopcut.areas.Count - 1)
                {
                    LoopLea nextLea = lea.area.loopcut.areas[areaIndex + 1].leas[0];

                    NXOpen.Point3d nextSta = nextLea.stapoi;

                    NXOpen.Point3d nextStart = new NXOpen.Point3d(nextSta.X, nextSta.Y, lea.area.stapoi.Z);

                    nextLea.stapoi = nextStart;

                    nextLea.area.stapoi = nextStart;

                    NXOpen.CAM.PathLinearMotion nextMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(this.path, nextLea.strreps[0].pathevent);

                    SetEndPoint(nextMotion, TransformPoint(nextStart, mat4));

                    ADD.ModifyLinearMotion(this.path, nextMotion, ref nextLea.strreps[0].pathevent);

                    nextLea.strreps[0].linepoi.endpoint = nextStart;

                    nextLea.strreps[0].linepoi.starpoint = departureEnd;

                    List<NXOpen.Curve> chain = new List<NXOpen.Curve>() { nextLea.strreps[0].curve };

                    if (!CurveChains.Contains(chain))
                    {
                        CurveChains.Add(chain);
                    }

                    if (!EventLinesById.ContainsKey(nextLea.strreps[0].num))
                    {
                        EventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }

                    // An existing approach on the next lead only has its start point moved to
                    // nextStart.
                    if (nextLea.approach != null)
                    {
                        nextLea.approach.linepoi.starpoint = nextStart;

                        List<NXOpen.Curve> approachChain = new List<NXOpen.Curve>() { nextLea.approach.curve };

                        if (!CurveChains.Contains(approachChain))
                        {
                            CurveChains.Add(approachChain);
                        }

                        if (!EventLinesById.ContainsKey(nextLea.approach.num))
                        {
                            EventLinesById.Add(nextLea.approach.num, nextLea.approach);
                        }
                    }
                    else
                    {
                        // Without an approach, a new FirstCut move from nextStart down to nextSta
                        // is inserted after the next lead's rep. It is attached to that lead and
                        // registered under a fresh key taken the same way as above.
                        NXOpen.CAM.PathLinearMotion approachMotion = (NXOpen.CAM.PathLinearMotion)NewPathLinearMotion2(this.path);

                        SetEndPoint(approachMotion, BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(nextSta, mat4));

                        approachMotion.MotionType = NXOpen.CAM.CamPathMotionType.FirstCut;

                        SetCustomFeedrate(approachMotion, true);

                        NXOpen.CAM.PathEvent approachEvent = (NXOpen.CAM.PathEvent)AddLinearMotion6(this.path, approachMotion, CamPathToolpathEventLocation.After, nextLea.strreps[0].pathevent);

                        EVENTLINE approach = new EVENTLINE();

                        approach.Lead = nextLea;

                        approach.pathevent = approachEvent;

                        approach.linepoi = new Linepoint
                        {
                            starpoint = nextStart,
                            endpoint = nextSta,
                            feed = true,
                            shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                            type = NXOpen.CAM.CamPathMotionType.FirstCut
                        };

                        int nextKey = eventLines.Aggregate(DelegateCache.Instance.PickMaxEventF).Key;

                        approach.num = nextKey + 1;

                        nextLea.approach = approach;

                        eventLines.Add(nextKey + 1, approach);

                        EventLinesById.Add(nextKey + 1, approach);
                    }
                }
            }
            else
            {
                // When the area does not start above start.Z, no departure is added, and the lead
                // and area simply end at the last cut's end.
                NXOpen.Point3d cutEnd = lea.cuts[lea.cuts.Count - 1].linepoi.endpoint;

                lea.endpoi = cutEnd;

                lea.area.endpoi = cutEnd;
            }
        }
        else
        {
            // A lead that is not last ends at its last reversed cut.
            lea.endpoi = lea.cuts[GetEventLineCount(lea.cuts) - 1].linepoi.endpoint;

            lea.area.endpoi = lea.endpoi;
        }

        // side is toggled to record that the lead's cutting direction is now the opposite of
        // before.
        lea.side = !lea.side;
    }
}
