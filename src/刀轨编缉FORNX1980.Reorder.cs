using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;

// Reverse01 as the sibling version (刀轨编缉FORNX1872) writes it: the re-order of one lea kept on its side.
public partial class 刀轨编缉FORNX1980
{
    public void Reverse01(Matrix4x4 mat4, LoopLea lea, Path path)
    {
        LoopLeaMatcher context = new LoopLeaMatcher();

        context.Target = lea;

        bool isFirst = false;
        bool isLast = false;

        // The position in area.leas decides the role of the segment. A single-lea area is both
        // first and last. An index of -1 makes it neither.
        int leaIndex = context.Target.area.leas.FindIndex(context.IsTarget);
        if (leaIndex == 0)
        {
            isFirst = true;
        }
        if (leaIndex == context.Target.area.leas.Count - 1)
        {
            isLast = true;
        }

        Point3d startPoint;
        // An inner segment loses its approach, because after reversal it is entered directly from
        // the link. The first segment keeps its approach and is rebuilt below.
        if (!isFirst)
        {
            startPoint = context.Target.cuts[0].linepoi.starpoint;
            if (context.Target.approach != null)
            {
                path.DeleteOneEvent(context.Target.approach.pathevent);
                context.Target.approach.linepoi = null;
                context.Target.approach = null;
            }
        }
        else
        {
            startPoint = context.Target.stapoi;
        }

        Point3d endPoint;
        // An inner segment's departure is deleted for the same reason. The last segment keeps its
        // departure and re-ends it at the new last cut below.
        if (!isLast)
        {
            endPoint = context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint;
            if (context.Target.departure.Count > 0)
            {
                path.DeleteOneEvent(context.Target.departure[0].pathevent);
                context.Target.departure[0].linepoi = null;
                context.Target.departure.Clear();
            }
        }
        else
        {
            endPoint = context.Target.endpoi;
        }

        // For a first segment with an approach, the link now ends above the old end point, at the
        // area's start height. The approach then descends vertically from there to the old start's
        // Z.
        if (isFirst && context.Target.approach != null)
        {
            List<EVENTLINE> links = new List<EVENTLINE>();
            EVENTLINE link = context.Target.strreps[0];
            PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion9(path, link.pathevent);
            Point3d linkEnd = new Point3d(endPoint.X, endPoint.Y, context.Target.stapoi.Z);
            linkMotion.EndPoint = TransformPointByMatrix(linkEnd, mat4);
            link.linepoi.endpoint = linkEnd;

            int areaIndex = context.Target.area.loopcut.areas.FindIndex(context.IsTargetArea);
            // The link start and the area start are chained to the previous area's end, so
            // consecutive areas stay continuous. The first area keeps its own start.
            if (areaIndex > 0)
            {
                link.linepoi.starpoint = context.Target.area.loopcut.areas[areaIndex - 1].endpoi;
                context.Target.stapoi = context.Target.area.loopcut.areas[areaIndex - 1].endpoi;
                context.Target.area.stapoi = context.Target.area.loopcut.areas[areaIndex - 1].endpoi;
            }

            PathEvent newLink;
            // In this branch approach is non-null and isFirst is true, so the link is always
            // placed before the approach.
            if (context.Target.approach == null || !isFirst)
            {
                newLink = (PathEvent)AddLinearMotion9(path, linkMotion, CamPathToolpathEventLocation.Before, context.Target.cuts[0].pathevent);
            }
            else
            {
                newLink = (PathEvent)AddLinearMotion9(path, linkMotion, CamPathToolpathEventLocation.Before, context.Target.approach.pathevent);
            }
            // A modified motion is re-added as a new event and the old one is deleted. The
            // EVENTLINE must then be repointed to the new event, or later moves would target a
            // deleted event.
            path.DeleteOneEvent(link.pathevent);
            link.pathevent = newLink;
            links.Add(link);
            context.Target.strreps = links;

            EVENTLINE approach = context.Target.approach;
            PathLinearMotion approachMotion = (PathLinearMotion)GetLinearMotion9(path, approach.pathevent);
            Point3d approachEnd = new Point3d(endPoint.X, endPoint.Y, startPoint.Z);
            approachMotion.EndPoint = TransformPointByMatrix(approachEnd, mat4);
            approachMotion.MotionType = (CamPathMotionType)6;
            approach.linepoi.endpoint = approachEnd;
            approach.linepoi.starpoint = link.linepoi.endpoint;
            approach.linepoi.type = (CamPathMotionType)6;
            PathEvent newApproach = (PathEvent)AddLinearMotion9(path, approachMotion, CamPathToolpathEventLocation.Before, approach.pathevent);
            path.DeleteOneEvent(approach.pathevent);
            approach.pathevent = newApproach;
            context.Target.approach = approach;
        }
        else
        {
            List<EVENTLINE> links = new List<EVENTLINE>();
            EVENTLINE link = context.Target.strreps[0];
            PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion9(path, link.pathevent);
            // Without an approach, the link goes straight to the current last cut's end. After
            // reversal that point becomes the first cut's start.
            linkMotion.EndPoint = TransformPointByMatrix(context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint, mat4);
            link.linepoi.endpoint = context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint;

            int leaPosition = context.Target.area.leas.FindIndex(context.SameAsTarget);
            // Here the link start follows the previous lea in the same area rather than the
            // previous area.
            if (leaPosition != 0)
            {
                link.linepoi.starpoint = context.Target.area.leas[leaPosition - 1].endpoi;
                context.Target.stapoi = context.Target.area.leas[leaPosition - 1].endpoi;
            }
            link.linepoi.type = (CamPathMotionType)10;
            linkMotion.MotionType = (CamPathMotionType)10;

            PathEvent newLink;
            if (context.Target.approach == null || !isFirst)
            {
                newLink = (PathEvent)AddLinearMotion9(path, linkMotion, CamPathToolpathEventLocation.Before, context.Target.cuts[0].pathevent);
            }
            else
            {
                newLink = (PathEvent)AddLinearMotion9(path, linkMotion, CamPathToolpathEventLocation.Before, context.Target.approach.pathevent);
            }
            path.DeleteOneEvent(link.pathevent);
            link.pathevent = newLink;
            links.Add(link);
            context.Target.strreps = links;
        }

        //切削反向
        context.Target.cuts.Reverse();
        List<EVENTLINE> reversed = new List<EVENTLINE>();
        foreach (EVENTLINE cut in context.Target.cuts)
        {
            reversed.Add(cut.Reave(mat4, path));
        }

        // The reversed cuts are chained after the approach when it was kept, and otherwise after
        // the link. Each later cut is moved after its predecessor so the path order matches the
        // list order.
        if (context.Target.approach != null && isFirst)
        {
            MovePathEvent(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, context.Target.approach.pathevent);
        }
        else
        {
            MovePathEvent(path, reversed[0].pathevent, CamPathToolpathEventLocation.After, context.Target.strreps[0].pathevent);
        }
        for (int i1 = 1; i1 < reversed.Count; i1++)
        {
            MovePathEvent(path, reversed[i1].pathevent, CamPathToolpathEventLocation.After, reversed[i1 - 1].pathevent);
        }

        List<LoopArea> areas = context.Target.area.loopcut.areas;

        if (isLast && context.Target.departure.Count > 0)
        {
            EVENTLINE departure = context.Target.departure[0];
            Point3d lastCutEnd = context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint;

            // A departure ending below the area start height is lifted to that height. The next
            // area's link is then re-ended at the same height above its start, so the traverse
            // between areas is level.
            if (departure.linepoi.endpoint.Z < context.Target.area.stapoi.Z)
            {
                PathLinearMotion departureMotion = (PathLinearMotion)GetLinearMotion9(path, departure.pathevent);
                Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, context.Target.area.stapoi.Z);
                departureMotion.EndPoint = TransformPointByMatrix(departureEnd, mat4);
                ModifyLinearMotion4(path, departureMotion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lastCutEnd;
                context.Target.endpoi = departureEnd;
                context.Target.area.endpoi = departureEnd;

                int areaIndex = areas.FindIndex(context.IsTargetArea);
                if (areaIndex < areas.Count - 1)
                {
                    Point3d nextStart = areas[areaIndex + 1].stapoi;
                    Point3d linkEnd = new Point3d(nextStart.X, nextStart.Y, context.Target.area.stapoi.Z);
                    LoopLea nextLea = areas[areaIndex + 1].leas[0];
                    PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion9(path, nextLea.strreps[0].pathevent);
                    linkMotion.EndPoint = TransformPointByMatrix(linkEnd, mat4);
                    ModifyLinearMotion4(path, linkMotion, nextLea.strreps[0].pathevent);//修改刀位
                    nextLea.strreps[0].linepoi.endpoint = linkEnd;
                    nextLea.strreps[0].linepoi.starpoint = departure.linepoi.endpoint;
                    nextLea.stapoi = linkEnd;
                    areas[areaIndex + 1].stapoi = linkEnd;

                    // A fresh single-element list is passed to Contains. On a List<List<Curve>>
                    // that compares references, so the add happens every time.
                    List<Curve> curf = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveChains.Contains(curf))
                    {
                        curveChains.Add(curf);
                    }
                    // The ContainsKey guard keeps the add from throwing when the same link was
                    // already recorded.
                    if (!eventLinesById.ContainsKey(nextLea.strreps[0].num))
                    {
                        eventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
            else
            {
                // A departure at or above the area start height keeps its Z and only moves in XY.
                // The next link then only needs its start updated.
                PathLinearMotion departureMotion = (PathLinearMotion)GetLinearMotion9(path, departure.pathevent);
                Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, departure.linepoi.endpoint.Z);
                departureMotion.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(departureEnd, mat4);
                ModifyLinearMotion4(path, departureMotion, departure.pathevent);//修改刀位
                departure.linepoi.endpoint = departureEnd;
                departure.linepoi.starpoint = lastCutEnd;
                context.Target.endpoi = departureEnd;
                context.Target.area.endpoi = departureEnd;

                int areaIndex = areas.FindIndex(context.IsTargetArea);
                if (areaIndex < areas.Count - 1)
                {
                    LoopLea nextLea = areas[areaIndex + 1].leas[0];
                    nextLea.strreps[0].linepoi.starpoint = departureEnd;

                    List<Curve> curf = new List<Curve>() { nextLea.strreps[0].curve };
                    if (!curveChains.Contains(curf))
                    {
                        curveChains.Add(curf);
                    }
                    if (!eventLinesById.ContainsKey(nextLea.strreps[0].num))
                    {
                        eventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                    }
                }
            }
        }
        else if (!isLast)
        {
            context.Target.endpoi = context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint;
            context.Target.area.endpoi = context.Target.endpoi;
        }
        else if (context.Target.area.stapoi.Z > startPoint.Z)
        {
            EVENTLINE lastCut = context.Target.cuts[context.Target.cuts.Count - 1];
            Point3d lastCutEnd = lastCut.linepoi.endpoint;

            int areaIndex = areas.FindIndex(context.IsTargetArea);
            Point3d departureEnd = new Point3d(lastCutEnd.X, lastCutEnd.Y, context.Target.area.stapoi.Z);
            if (areaIndex == 0)
            {
                // Only the first area gets its retract end lowered by 0.01 below the area start
                // height. This keeps the new departure end from coinciding exactly with that
                // height.
                departureEnd.Z -= 0.01;
            }

            //新建退刀
            PathLinearMotion departureMotion = path.NewPathLinearMotion();
            departureMotion.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(departureEnd, mat4);
            departureMotion.MotionType = (CamPathMotionType)8;
            SetCustomFeedrate(departureMotion, true);
            PathEvent departureEvent = (PathEvent)AddLinearMotion9(path, departureMotion, CamPathToolpathEventLocation.After, lastCut.pathevent);

            EVENTLINE departureLine = new EVENTLINE();
            departureLine.lea = context.Target;
            departureLine.linepoi = new Linepoint() { starpoint = lastCutEnd, endpoint = departureEnd, feed = true, shap = (CamPathMotionShapeType)1, type = (CamPathMotionType)8 };
            departureLine.pathevent = departureEvent;
            context.Target.departure.Add(departureLine);
            context.Target.endpoi = departureEnd;
            context.Target.area.endpoi = departureEnd;

            // New events take the key one past the current maximum in eventLines. Aggregate throws
            // on an empty dictionary, so eventLines must hold at least one entry.
            int lastKey = eventLines.Aggregate((left, right) => left.Key > right.Key ? left : right).Key;
            departureLine.num = lastKey + 1;
            eventLines.Add(lastKey + 1, departureLine);
            // Add is used here without a guard. The key is new, so this cannot collide unless
            // eventLinesById already holds keys beyond eventLines.
            eventLinesById.Add(lastKey + 1, departureLine);

            if (areaIndex < areas.Count - 1)
            {
                LoopLea nextLea = areas[areaIndex + 1].leas[0];
                Point3d nextStart = nextLea.stapoi;
                Point3d linkEnd = new Point3d(nextStart.X, nextStart.Y, context.Target.area.stapoi.Z);
                nextLea.stapoi = linkEnd;
                nextLea.area.stapoi = linkEnd;

                // The next area's link is re-ended at the retract height above its start. Its
                // start is set to the new departure end, so the path stays continuous.
                PathLinearMotion linkMotion = (PathLinearMotion)GetLinearMotion9(path, nextLea.strreps[0].pathevent);
                linkMotion.EndPoint = TransformPointByMatrix(linkEnd, mat4);
                ModifyLinearMotion4(path, linkMotion, nextLea.strreps[0].pathevent);//修改刀位
                nextLea.strreps[0].linepoi.endpoint = linkEnd;
                nextLea.strreps[0].linepoi.starpoint = departureEnd;

                List<Curve> curf01 = new List<Curve>() { nextLea.strreps[0].curve };
                if (!curveChains.Contains(curf01))
                {
                    curveChains.Add(curf01);
                }
                if (!eventLinesById.ContainsKey(nextLea.strreps[0].num))
                {
                    eventLinesById.Add(nextLea.strreps[0].num, nextLea.strreps[0]);
                }

                // An existing approach only needs its start moved to the link end. Otherwise a new
                // approach is created after the link and descends from linkEnd to the original
                // nextStart.
                if (nextLea.approach != null)
                {
                    nextLea.approach.linepoi.starpoint = linkEnd;

                    List<Curve> curf02 = new List<Curve>() { nextLea.approach.curve };
                    if (!curveChains.Contains(curf02))
                    {
                        curveChains.Add(curf02);
                    }
                    if (!eventLinesById.ContainsKey(nextLea.approach.num))
                    {
                        eventLinesById.Add(nextLea.approach.num, nextLea.approach);
                    }
                }
                else
                {
                    //新建进刀
                    PathLinearMotion approachMotion = path.NewPathLinearMotion();
                    approachMotion.EndPoint = TransformPointByMatrix(nextStart, mat4);
                    approachMotion.MotionType = (CamPathMotionType)6;
                    SetCustomFeedrate(approachMotion, true);
                    PathEvent approachEvent = (PathEvent)AddLinearMotion9(path, approachMotion, CamPathToolpathEventLocation.After, nextLea.strreps[0].pathevent);

                    EVENTLINE approachLine = new EVENTLINE();
                    approachLine.lea = nextLea;
                    approachLine.pathevent = approachEvent;
                    approachLine.linepoi = new Linepoint() { starpoint = linkEnd, endpoint = nextStart, feed = true, shap = (CamPathMotionShapeType)1, type = (CamPathMotionType)6 };

                    // The maximum key is recomputed because the departure added a key above.
                    // Reusing lastKey + 1 would throw on the duplicate key.
                    int maxKey = eventLines.Aggregate((left, right) => left.Key > right.Key ? left : right).Key;
                    approachLine.num = maxKey + 1;
                    nextLea.approach = approachLine;
                    eventLines.Add(maxKey + 1, approachLine);
                    eventLinesById.Add(maxKey + 1, approachLine);
                }
            }
        }
        else
        {
            Point3d lastCutEnd = context.Target.cuts[context.Target.cuts.Count - 1].linepoi.endpoint;
            context.Target.endpoi = lastCutEnd;
            context.Target.area.endpoi = lastCutEnd;
        }

        // side records the cutting direction, so it is toggled once per reversal. Calling this
        // twice restores the original value.
        context.Target.side = !context.Target.side;
    }
}
