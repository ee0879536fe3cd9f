/*
 * Reverses the cutting direction of one loop lea inside a CAM tool path, keeping the path's events
 * and the in-memory EVENTLINE and Linepoint records in step. Reverse01 first works out whether the
 * lea is first or last in its area. It drops the approach or departure events that a middle
 * position no longer needs, and aims the lead-in link at the point where the old last cut ended.
 * It then reverses the cuts, moves their events after the link or approach, and repairs the exit
 * by adjusting or creating a departure and re-pointing the next area's link and approach. Changed
 * records go into the shared eventLines, selectedEventLines and curveChains collections.
 */
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Reverses the cut order of one loop segment in place and rebuilds its link, approach and
    /// departure events around the new order. The segment's position among its area's leas decides
    /// which of these are rebuilt. It then repoints the next area's link start, records touched
    /// events in selectedEventLines and curveChains, and flips side at the end.
    /// </summary>
    public void Reverse01(NXOpen.Matrix4x4 mat4, LoopLea lea, Path path)
    {
        // LoopContext carries the lea as Edge; its MatchEdgeRef and MatchAreaRef predicates are
        // used below to find the lea in its area's leas and the area in its loopcut's areas.
        LoopContext context = new LoopContext();

        context.Edge = lea;

        bool isFirst = false;
        bool isLast = false;

        // A lea missing from a non-empty leas list gives -1, which sets neither flag, so it is
        // handled like a middle lea.
        int leaIndex = context.Edge.area.leas.FindIndex(context.MatchEdgeRef);
        if (leaIndex == 0)
        {
            isFirst = true;
        }
        if (leaIndex == context.Edge.area.leas.Count - 1)
        {
            isLast = true;
        }

        // startPoint and endPoint are read before anything is reversed: endPoint, the old exit,
        // becomes the new entry the link is aimed at, and startPoint's Z is used for the approach
        // height and for the final exit test.
        Point3d startPoint;
        // A lea that is not first gets no approach after reversal, so its approach event is
        // deleted from the path and the record unlinked; its start is then the first cut's start.
        if (!isFirst)
        {
            startPoint = context.Edge.Cuts[0].linepoi.starpoint;
            if (context.Edge.approach != null)
            {
                path.DeleteOneEvent(context.Edge.approach.pathevent);
                context.Edge.approach.linepoi = null;
                context.Edge.approach = null;
            }
        }
        else
        {
            startPoint = context.Edge.stapoi;
        }

        Point3d endPoint;
        // Likewise a lea that is not last loses its departure; only departure[0] is deleted from
        // the path before the list is cleared.
        if (!isLast)
        {
            endPoint = context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint;
            if (context.Edge.departure.Count > 0)
            {
                path.DeleteOneEvent(context.Edge.departure[0].pathevent);
                context.Edge.departure[0].linepoi = null;
                context.Edge.departure.Clear();
            }
        }
        else
        {
            endPoint = context.Edge.endpoi;
        }

        // For a first lea with an approach, both the link and the approach are rebuilt by
        // replacement: the modified motion is inserted as a new event before the old one, the old
        // event is deleted, and the record takes the new event, so its place in the path is kept.
        if (isFirst && context.Edge.approach != null)
        {
            List<EVENTLINE> links = new List<EVENTLINE>();
            EVENTLINE link = context.Edge.strreps[0];
            PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion8(path, link.pathevent);
            // The link keeps the lea's current start height but moves in X and Y to the old exit;
            // linepoi stores the untransformed point, and only the motion gets the point mapped
            // through mat4.
            Point3d linkEnd = new Point3d(endPoint.X, endPoint.Y, context.Edge.stapoi.Z);
            linkMotion.EndPoint = TransformPoint(linkEnd, mat4);
            link.linepoi.endpoint = linkEnd;

            int areaIndex = context.Edge.area.loopcut.areas.FindIndex(context.MatchAreaRef);
            // Only when this area is not the first in its loopcut do the link start and the lea
            // and area starts move to the previous area's end.
            if (areaIndex > 0)
            {
                link.linepoi.starpoint = context.Edge.area.loopcut.areas[areaIndex - 1].endpoi;
                context.Edge.stapoi = context.Edge.area.loopcut.areas[areaIndex - 1].endpoi;
                context.Edge.area.stapoi = context.Edge.area.loopcut.areas[areaIndex - 1].endpoi;
            }

            PathEvent newLink;
            // Within this branch the approach exists and isFirst is true, so the new link is
            // placed before the approach event.
            if (context.Edge.approach == null || !isFirst)
            {
                newLink = (PathEvent)AddLinearMotion8(path, linkMotion, CamPathToolpathEventLocation.Before, context.Edge.Cuts[0].pathevent);
            }
            else
            {
                newLink = (PathEvent)AddLinearMotion8(path, linkMotion, CamPathToolpathEventLocation.Before, context.Edge.approach.pathevent);
            }
            path.DeleteOneEvent(link.pathevent);
            link.pathevent = newLink;
            links.Add(link);
            context.Edge.strreps = links;

            EVENTLINE approach = context.Edge.approach;
            PathLinearMotion approachMotion = (PathLinearMotion)GetLinearMotion8(path, approach.pathevent);
            // The approach now runs from the link's new end to the old exit XY at startPoint's Z,
            // and both the motion and its record get motion type 6.
            Point3d approachEnd = new Point3d(endPoint.X, endPoint.Y, startPoint.Z);
            approachMotion.EndPoint = TransformPoint(approachEnd, mat4);
            approachMotion.MotionType = (CamPathMotionType)6;
            approach.linepoi.endpoint = approachEnd;
            approach.linepoi.starpoint = link.linepoi.endpoint;
            approach.linepoi.MotionType = (CamPathMotionType)6;
            PathEvent newApproach = (PathEvent)AddLinearMotion8(path, approachMotion, CamPathToolpathEventLocation.Before, approach.pathevent);
            path.DeleteOneEvent(approach.pathevent);
            approach.pathevent = newApproach;
            context.Edge.approach = approach;
        }
        else
        {
            // Otherwise only the link is rebuilt: it ends at the last cut's end (the new entry),
            // starts at the previous lea's end when there is one, and gets motion type 10 in both
            // the motion and its record.
            List<EVENTLINE> links = new List<EVENTLINE>();
            EVENTLINE link = context.Edge.strreps[0];
            PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion8(path, link.pathevent);
            linkMotion.EndPoint = TransformPoint(context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint, mat4);
            link.linepoi.endpoint = context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint;

            int leaPosition = context.Edge.area.leas.FindIndex(context.MatchEdgeRef);
            if (leaPosition != 0)
            {
                link.linepoi.starpoint = context.Edge.area.leas[leaPosition - 1].endpoi;
                context.Edge.stapoi = context.Edge.area.leas[leaPosition - 1].endpoi;
            }
            link.linepoi.MotionType = (CamPathMotionType)10;
            linkMotion.MotionType = (CamPathMotionType)10;

            PathEvent newLink;
            // Every case reaching this branch either is not first or has no approach, so the new
            // link goes before the first cut's event.
            if (context.Edge.approach == null || !isFirst)
            {
                newLink = (PathEvent)AddLinearMotion8(path, linkMotion, CamPathToolpathEventLocation.Before, context.Edge.Cuts[0].pathevent);
            }
            else
            {
                newLink = (PathEvent)AddLinearMotion8(path, linkMotion, CamPathToolpathEventLocation.Before, context.Edge.approach.pathevent);
            }
            path.DeleteOneEvent(link.pathevent);
            link.pathevent = newLink;
            links.Add(link);
            context.Edge.strreps = links;
        }

        //切削反向
        context.Edge.Cuts.Reverse();
        // Each cut, taken in reversed order, is passed through ReaveEventLine and the returned
        // EVENTLINEs are collected, so reversed[0] comes from the old last cut.
        List<EVENTLINE> reversed = new List<EVENTLINE>();
        foreach (EVENTLINE cut in context.Edge.Cuts)
        {
            reversed.Add((EVENTLINE)ReaveEventLine(cut, mat4, path));
        }

        // The first reversed cut is moved right after the approach for a first lea that has one,
        // otherwise after the rebuilt link; each later cut is then moved after its predecessor, so
        // the path order matches the reversed list.
        if (context.Edge.approach != null && isFirst)
        {
            MoveEvent3(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, context.Edge.approach.pathevent);
        }
        else
        {
            MoveEvent3(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, context.Edge.strreps[0].pathevent);
        }
        for (int i1 = 1; i1 < reversed.Count; i1++)
        {
            MoveEvent3(path, reversed[i1].pathevent, CamPathToolpathEventLocation.After, reversed[i1 - 1].pathevent);
        }

        // The exit cases below use areas to reach the area after this lea's area.
        List<LoopArea> areas = context.Edge.area.loopcut.areas;

        // For a last lea that kept its departure, the departure is re-aimed from the new last cut
        // end, and the lea's and area's end follow it.
        if (isLast && context.Edge.departure.Count > 0)
        {
            EVENTLINE departure = context.Edge.departure[0];
            Point3d lastCutEnd = context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint;

            // A departure ending below the area's start height is raised to that height. The next
            // area's link then starts there and ends above the next area's start at the same
            // height; e.g. area start Z 50 and next start (10,20,5) give a link end of (10,20,50),
            // which also becomes the next lea and area start.
            if (departure.linepoi.endpoint.Z < context.Edge.area.stapoi.Z)
            {
                PathLinearMotion departureMotion = (PathLinearMotion)GetLinearMotion8(path, departure.pathevent);
                Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, context.Edge.area.stapoi.Z);
                departureMotion.EndPoint = TransformPoint(departureEnd, mat4);
                ModifyLinearMotion3(path, departureMotion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lastCutEnd;
                context.Edge.endpoi = departureEnd;
                context.Edge.area.endpoi = departureEnd;

                // Here the next area's link is edited in place with ModifyLinearMotion3, not
                // replaced and deleted as at the start of the method.
                int areaIndex = areas.FindIndex(context.MatchAreaRef);
                if (areaIndex < areas.Count - 1)
                {
                    Point3d nextStart = areas[areaIndex + 1].stapoi;
                    Point3d linkEnd = new Point3d(nextStart.X, nextStart.Y, context.Edge.area.stapoi.Z);
                    LoopLea nextLea = areas[areaIndex + 1].leas[0];
                    PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion8(path, nextLea.strreps[0].pathevent);
                    linkMotion.EndPoint = TransformPoint(linkEnd, mat4);
                    ModifyLinearMotion3(path, linkMotion, nextLea.strreps[0].pathevent);//修改刀位
                    nextLea.strreps[0].linepoi.endpoint = linkEnd;
                    nextLea.strreps[0].linepoi.starpoint = departure.linepoi.endpoint;
                    nextLea.stapoi = linkEnd;
                    areas[areaIndex + 1].stapoi = linkEnd;

                    // The changed link's curve and EVENTLINE are registered; the Number check
                    // keeps selectedEventLines.Add from throwing on a key already present.
                    List<Curve> curf = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveChains.Contains(curf))
                    {
                        curveChains.Add(curf);
                    }
                    if (!selectedEventLines.ContainsKey(nextLea.strreps[0].Number))
                    {
                        selectedEventLines.Add(nextLea.strreps[0].Number, nextLea.strreps[0]);
                    }
                }
            }
            else
            {
                // A departure already at or above the area's start height takes the new last cut
                // end's X and Y but keeps its Z, and the next area's link only has its recorded
                // start updated; its path event is left unchanged.
                PathLinearMotion departureMotion = (PathLinearMotion)GetLinearMotion8(path, departure.pathevent);
                Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, departure.linepoi.endpoint.Z);
                departureMotion.EndPoint = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(departureEnd, mat4);
                ModifyLinearMotion3(path, departureMotion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lastCutEnd;
                context.Edge.endpoi = departureEnd;
                context.Edge.area.endpoi = departureEnd;

                int areaIndex = areas.FindIndex(context.MatchAreaRef);
                if (areaIndex < areas.Count - 1)
                {
                    LoopLea nextLea = areas[areaIndex + 1].leas[0];
                    nextLea.strreps[0].linepoi.starpoint = departureEnd;

                    List<Curve> curf = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveChains.Contains(curf))
                    {
                        curveChains.Add(curf);
                    }
                    if (!selectedEventLines.ContainsKey(nextLea.strreps[0].Number))
                    {
                        selectedEventLines.Add(nextLea.strreps[0].Number, nextLea.strreps[0]);
                    }
                }
            }
        }
        else if (!isLast)
        {
            // A lea that is not last had its departure deleted earlier, so the lea and area simply
            // end at the last cut.
            context.Edge.endpoi = context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint;
            context.Edge.area.endpoi = context.Edge.endpoi;
        }
        else if (context.Edge.area.stapoi.Z > startPoint.Z)
        {
            // This is a last lea with no departure whose area starts above startPoint, so a
            // departure is created up to the area's start height and the next area is linked from
            // there.
            EVENTLINE lastCut = context.Edge.Cuts[context.Edge.Cuts.Count - 1];
            Point3d lastCutEnd = lastCut.linepoi.endpoint;

            int areaIndex = areas.FindIndex(context.MatchAreaRef);
            Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, context.Edge.area.stapoi.Z);
            // When the area is first in its loopcut, the departure ends 0.01 below the area start;
            // e.g. start Z 50 gives 49.99.
            if (areaIndex == 0)
            {
                departureEnd.Z -= 0.01;
            }

            //新建退刀
            PathLinearMotion departureMotion = toolPath.NewPathLinearMotion();
            departureMotion.EndPoint = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(departureEnd, mat4);
            departureMotion.MotionType = (CamPathMotionType)8;
            SetCustomFeedrate(departureMotion, true);
            // The new motion is added after the last cut's event on toolPath and recorded as an
            // EVENTLINE owned by this lea, with motion type 8 and feed set.
            PathEvent departureEvent = (PathEvent)AddLinearMotion8(toolPath, departureMotion, CamPathToolpathEventLocation.After, lastCut.pathevent);

            EVENTLINE departureLine = new EVENTLINE();
            departureLine.Lea = context.Edge;
            departureLine.linepoi = new Linepoint() { starpoint = lastCutEnd, endpoint = departureEnd, Feed = true, ShapeType = (CamPathMotionShapeType)1, MotionType = (CamPathMotionType)8 };
            departureLine.pathevent = departureEvent;
            context.Edge.departure.Add(departureLine);
            context.Edge.endpoi = departureEnd;
            context.Edge.area.endpoi = departureEnd;

            // The new Number is one past the largest key in eventLines, e.g. keys 3, 7 and 12 give
            // 13. Aggregate without a seed throws on an empty dictionary, so eventLines must hold
            // at least one entry.
            int lastKey = eventLines.Aggregate((left, right) => left.Key > right.Key ? left : right).Key;
            departureLine.Number = lastKey + 1;
            eventLines.Add(lastKey + 1, departureLine);
            // Add is used here without a guard. The key is new, so this cannot collide unless
            // selectedEventLines already holds keys beyond eventLines.
            selectedEventLines.Add(lastKey + 1, departureLine);

            if (areaIndex < areas.Count - 1)
            {
                LoopLea nextLea = areas[areaIndex + 1].leas[0];
                // nextStart is copied before the next lea's start is moved to linkEnd, so it still
                // holds the original start that a new approach must reach.
                Point3d nextStart = nextLea.stapoi;
                Point3d linkEnd = new Point3d(nextStart.X, nextStart.Y, context.Edge.area.stapoi.Z);
                nextLea.stapoi = linkEnd;
                nextLea.area.stapoi = linkEnd;

                PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion8(toolPath, nextLea.strreps[0].pathevent);
                linkMotion.EndPoint = TransformPoint(linkEnd, mat4);
                ModifyLinearMotion3(toolPath, linkMotion, nextLea.strreps[0].pathevent);//修改刀位
                nextLea.strreps[0].linepoi.endpoint = linkEnd;
                nextLea.strreps[0].linepoi.starpoint = departureEnd;

                List<Curve> curf01 = new List<Curve>() { nextLea.strreps[0].curve };
                if (!curveChains.Contains(curf01))
                {
                    curveChains.Add(curf01);
                }
                if (!selectedEventLines.ContainsKey(nextLea.strreps[0].Number))
                {
                    selectedEventLines.Add(nextLea.strreps[0].Number, nextLea.strreps[0]);
                }

                if (nextLea.approach != null)
                {
                    // An existing approach only has its recorded start moved to linkEnd and its
                    // path event is left as is, but the record is still registered in curveChains
                    // and selectedEventLines.
                    nextLea.approach.linepoi.starpoint = linkEnd;

                    List<Curve> curf02 = new List<Curve>() { nextLea.approach.curve };
                    if (!curveChains.Contains(curf02))
                    {
                        curveChains.Add(curf02);
                    }
                    if (!selectedEventLines.ContainsKey(nextLea.approach.Number))
                    {
                        selectedEventLines.Add(nextLea.approach.Number, nextLea.approach);
                    }
                }
                else
                {
                    //新建进刀
                    PathLinearMotion approachMotion = toolPath.NewPathLinearMotion();
                    // The missing approach is created after the next link's event and runs from
                    // linkEnd to the original next start.
                    approachMotion.EndPoint = TransformPoint(nextStart, mat4);
                    approachMotion.MotionType = (CamPathMotionType)6;
                    SetCustomFeedrate(approachMotion, true);
                    PathEvent approachEvent = (PathEvent)AddLinearMotion8(toolPath, approachMotion, CamPathToolpathEventLocation.After, nextLea.strreps[0].pathevent);

                    EVENTLINE approachLine = new EVENTLINE();
                    approachLine.Lea = nextLea;
                    approachLine.pathevent = approachEvent;
                    approachLine.linepoi = new Linepoint() { starpoint = linkEnd, endpoint = nextStart, Feed = true, ShapeType = (CamPathMotionShapeType)1, MotionType = (CamPathMotionType)6 };

                    // The maximum key is recomputed after the departure was added, so with the
                    // earlier example this gives 14.
                    int maxKey = eventLines.Aggregate((left, right) => left.Key > right.Key ? left : right).Key;
                    approachLine.Number = maxKey + 1;
                    nextLea.approach = approachLine;
                    eventLines.Add(maxKey + 1, approachLine);
                    selectedEventLines.Add(maxKey + 1, approachLine);
                }
            }
        }
        else
        {
            // This is a last lea with no departure that needs no raising, so the lea and area end
            // at the last cut.
            Point3d lastCutEnd = context.Edge.Cuts[context.Edge.Cuts.Count - 1].linepoi.endpoint;
            context.Edge.endpoi = lastCutEnd;
            context.Edge.area.endpoi = lastCutEnd;
        }

        // side is toggled once per call, so two calls on the same lea restore it.
        context.Edge.side = !context.Edge.side;
    }
}
