/*
 * Reverses the cutting direction of one loop inside a toolpath and rebuilds the moves that link it
 * to its neighbours. Reverse01 finds where the loop sits in its area, which decides what it
 * removes and rebuilds. Loops that are not first lose their approach, and loops that are not last
 * lose their departure. The entry move is then re-aimed at the old exit point. The cuts are
 * reversed and chained behind the entry move. For a last loop, the exit is rebuilt and the next
 * area's entry is adjusted. Point records in linepoi are kept in local coordinates, while every
 * motion written to the path gets the point multiplied through mat4.
 */
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen.Features;

public partial class 刀轨编缉FORNX12
{
    //抬刀反转
    public void Reverse01(Matrix4 mat4, LoopLea lea, Path path)
    {
        // The guard carries lea so its predicate methods can be handed to FindIndex to locate this
        // loop and its area. Every later access goes through bb.CurrentLoop.
        LoopAreaGuard bb = new LoopAreaGuard();
        bb.CurrentLoop = lea;
        bool b = false;
        bool c = false;
        // b marks the first loop of the area and c the last; a loop alone in its area sets both.
        // If lea is not in the list, FindIndex gives -1 and neither flag is set.
        int leaIndex = bb.CurrentLoop.area.leas.FindIndex(bb.IsCurrentLoop);
        if (leaIndex == 0)
        {
            b = true;
        }
        if (leaIndex == bb.CurrentLoop.area.leas.Count - 1)
        {
            c = true;
        }

        // point3d keeps the old entry point, whose Z later sets the height of the rebuilt approach
        // and the new-departure test.
        Point3d point3d;
        if (b)
        {
            point3d = bb.CurrentLoop.stapoi;
        }
        else
        {
            // An inner loop keeps no approach of its own, because after reversal it is entered at
            // its old exit. The path event is deleted before the references are cleared so no
            // motion is left orphaned.
            point3d = bb.CurrentLoop.Cuts[0].linepoi.starpoint;
            if (bb.CurrentLoop.approach != null)
            {
                this.DeleteOneEvent3(path, bb.CurrentLoop.approach.pathevent);
                bb.CurrentLoop.approach.linepoi = null;
                bb.CurrentLoop.approach = null;
            }
        }

        // point3d2 is the old exit, which becomes the new entry after reversal.
        Point3d point3d2;
        if (!c)
        {
            point3d2 = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint;
            if (this.GetEventLineCount(bb.CurrentLoop.departure) > 0)
            {
                // A loop that is not last drops its departure, both from the path and from the
                // departure list. The reversed loop's exit is then handled only by the branches
                // near the end.
                this.DeleteOneEvent3(path, bb.CurrentLoop.departure[0].pathevent);
                bb.CurrentLoop.departure[0].linepoi = null;
                this.ClearEventLines(bb.CurrentLoop.departure);
            }
        }
        else
        {
            point3d2 = bb.CurrentLoop.endpoi;
        }

        // The first loop with an approach keeps that approach, turned around, and its entry move
        // rises to the area's start height.
        bool flag7 = b ? bb.CurrentLoop.approach != null : false;
        if (flag7)
        {
            List<EVENTLINE> list = new List<EVENTLINE>();
            EVENTLINE strrep = bb.CurrentLoop.strreps[0];
            PathLinearMotion strrepMotion = (PathLinearMotion)this.GetLinearMotion7(path, strrep.pathevent);
            // Example: old exit (20,30,5) and loop start Z 50 give a strrep end of (20,30,50),
            // directly above the new entry.
            Point3d point3d3 = new Point3d(point3d2.X, point3d2.Y, bb.CurrentLoop.stapoi.Z);
            this.SetLinearMotionEndPoint(strrepMotion, CoordinateMath.CysPoi3MultMat4(point3d3, mat4));
            strrep.linepoi.endpoint = point3d3;
            int areaIndex = bb.CurrentLoop.area.loopcut.areas.FindIndex(bb.IsCurrentArea);
            // Only an area after the first has a predecessor whose end point can start this move;
            // the loop's and area's start points follow it so the records stay continuous.
            if (areaIndex > 0)
            {
                strrep.linepoi.starpoint = bb.CurrentLoop.area.loopcut.areas[areaIndex - 1].endpoi;
                bb.CurrentLoop.stapoi = bb.CurrentLoop.area.loopcut.areas[areaIndex - 1].endpoi;
                bb.CurrentLoop.area.stapoi = bb.CurrentLoop.area.loopcut.areas[areaIndex - 1].endpoi;
            }
            PathEvent strrepEvent;
            // The replacement event is anchored at the start of either the approach or the first
            // cut. Old linear events are replaced by inserting a copy at the start of the old
            // event and then deleting the old one. The order matters, because the old event is the
            // insertion anchor.
            bool flag8 = bb.CurrentLoop.approach != null ? !b : true;
            if (flag8)
            {
                strrepEvent = (PathEvent)this.AddLinearMotion7(path, strrepMotion, CamPathToolpathEventLocation.Startpoint, bb.CurrentLoop.Cuts[0].pathevent);
            }
            else
            {
                strrepEvent = (PathEvent)this.AddLinearMotion7(path, strrepMotion, CamPathToolpathEventLocation.Startpoint, bb.CurrentLoop.approach.pathevent);
            }
            this.DeleteOneEvent3(path, strrep.pathevent);
            strrep.pathevent = strrepEvent;
            list.Add(strrep);
            // strreps is reduced to the single rebuilt move.
            bb.CurrentLoop.strreps = list;

            // 进刀对调
            EVENTLINE approach = bb.CurrentLoop.approach;
            PathLinearMotion approachMotion = (PathLinearMotion)this.GetLinearMotion7(path, approach.pathevent);
            // The approach now descends over the old exit to the old entry height. Example: with
            // point3d.Z 5 it ends at (20,30,5), starting from the strrep end (20,30,50).
            Point3d point3d4 = new Point3d(point3d2.X, point3d2.Y, point3d.Z);
            this.SetLinearMotionEndPoint(approachMotion, CoordinateMath.CysPoi3MultMat4(point3d4, mat4));
            this.SetMotionType(approachMotion, CamPathMotionType.Approach);
            approach.linepoi.endpoint = point3d4;
            approach.linepoi.starpoint = strrep.linepoi.endpoint;
            approach.linepoi.MotionType = CamPathMotionType.Approach;
            PathEvent approachEvent = (PathEvent)this.AddLinearMotion7(path, approachMotion, CamPathToolpathEventLocation.Startpoint, approach.pathevent);
            this.DeleteOneEvent3(path, approach.pathevent);
            approach.pathevent = approachEvent;
            bb.CurrentLoop.approach = approach;
        }
        else
        {
            // Without a kept approach, the entry move is turned into a traverse that ends exactly
            // at the last cut's end point, which is the old exit.
            List<EVENTLINE> list2 = new List<EVENTLINE>();
            EVENTLINE strrep2 = bb.CurrentLoop.strreps[0];
            PathLinearMotion strrepMotion2 = path.GetLinearMotion(strrep2.pathevent);
            this.SetLinearMotionEndPoint(strrepMotion2, this.TransformPoint(bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint, mat4));
            strrep2.linepoi.endpoint = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint;
            // For a loop after the first, the traverse starts where the previous loop in the same
            // area ended, and the loop's start point is updated to match.
            int leaIndex2 = bb.CurrentLoop.area.leas.FindIndex(bb.IsSameLoop);
            if (leaIndex2 != 0)
            {
                strrep2.linepoi.starpoint = bb.CurrentLoop.area.leas[leaIndex2 - 1].endpoi;
                bb.CurrentLoop.stapoi = bb.CurrentLoop.area.leas[leaIndex2 - 1].endpoi;
            }
            strrep2.linepoi.MotionType = CamPathMotionType.Traverse;
            this.SetMotionType(strrepMotion2, CamPathMotionType.Traverse);
            PathEvent strrepEvent2;
            bool flag9 = bb.CurrentLoop.approach != null ? !b : true;
            if (flag9)
            {
                strrepEvent2 = (PathEvent)this.AddLinearMotion7(path, strrepMotion2, CamPathToolpathEventLocation.Startpoint, bb.CurrentLoop.Cuts[0].pathevent);
            }
            else
            {
                strrepEvent2 = (PathEvent)this.AddLinearMotion7(path, strrepMotion2, CamPathToolpathEventLocation.Startpoint, bb.CurrentLoop.approach.pathevent);
            }
            this.DeleteOneEvent3(path, strrep2.pathevent);
            strrep2.pathevent = strrepEvent2;
            list2.Add(strrep2);
            bb.CurrentLoop.strreps = list2;
        }

        // 切削对调
        bb.CurrentLoop.Cuts.Reverse();
        List<EVENTLINE> reversedCuts = new List<EVENTLINE>();
        using (List<EVENTLINE>.Enumerator enumerator = bb.CurrentLoop.Cuts.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                EVENTLINE eventline = enumerator.Current;
                // Each cut is rebuilt through ReaveEvent into a new list. Only reversedCuts drives
                // the event moves below.
                reversedCuts.Add((EVENTLINE)this.ReaveEvent(eventline, mat4, path));
            }
        }
        // The first reversed cut is hung behind the approach when one was kept, otherwise behind
        // the entry move.
        bool flag10 = bb.CurrentLoop.approach != null & b;
        if (flag10)
        {
            this.MovePathEvent(path, reversedCuts[0].pathevent, CamPathToolpathEventLocation.Endpoint, bb.CurrentLoop.approach.pathevent);
        }
        else
        {
            path.MoveEvent(reversedCuts[0].pathevent, CamPathToolpathEventLocation.Endpoint, bb.CurrentLoop.strreps[0].pathevent);
        }
        // Each following cut is moved to the end of the one before it, so the path order matches
        // the reversed list.
        for (int i = 1; i < this.GetEventLineCount(reversedCuts); i++)
        {
            this.MovePathEvent(path, reversedCuts[i].pathevent, CamPathToolpathEventLocation.Endpoint, reversedCuts[i - 1].pathevent);
        }

        //退刀对调
        bool flag11 = c ? this.GetEventLineCount(bb.CurrentLoop.departure) > 0 : false;
        if (flag11)
        {
            EVENTLINE departure = bb.CurrentLoop.departure[0];
            // A departure that ends below the area's start height is lifted to that height so the
            // exit clears the part.
            bool flag12 = departure.linepoi.endpoint.Z < bb.CurrentLoop.area.stapoi.Z;
            if (flag12)
            {
                // 如果是压底刀，那么压底的点避让
                PathLinearMotion departureMotion = (PathLinearMotion)this.GetLinearMotion7(path, departure.pathevent);
                // Example: a last cut ending at (20,30,5) with area start Z 10 gives a departure
                // end of (20,30,10). The loop's and area's end points take that value.
                Point3d point3d5 = new Point3d(bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint.X, bb.CurrentLoop.Cuts[bb.CurrentLoop.Cuts.Count - 1].linepoi.endpoint.Y, bb.CurrentLoop.area.stapoi.Z);
                departureMotion.EndPoint = this.TransformPoint(point3d5, mat4);
                // ModifyLinearMotion updates the event by ref, so departure.pathevent refers to
                // the modified event afterwards.
                PathMotionExtensions.ModifyLinearMotion(path, departureMotion, ref departure.pathevent);
                departure.linepoi.endpoint = point3d5;
                departure.linepoi.starpoint = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint;
                bb.CurrentLoop.endpoi = point3d5;
                bb.CurrentLoop.area.endpoi = point3d5;
                int num = bb.CurrentLoop.area.loopcut.areas.FindIndex(bb.IsSameArea);
                // If another area follows, its first loop's entry move is lowered or raised to the
                // same height over its own start XY. It is then linked to the new departure end,
                // which keeps the transition level.
                bool flag13 = num < this.GetAreaEdgeCount(bb.CurrentLoop.area.loopcut.areas) - 1;
                if (flag13)
                {
                    Point3d nextStart = bb.CurrentLoop.area.loopcut.areas[num + 1].stapoi;
                    Point3d point3d6 = new Point3d(nextStart.X, nextStart.Y, bb.CurrentLoop.area.stapoi.Z);
                    LoopLea loopLea = bb.CurrentLoop.area.loopcut.areas[num + 1].leas[0];
                    PathLinearMotion pathLinearMotion = (PathLinearMotion)this.GetLinearMotion7(path, loopLea.strreps[0].pathevent);
                    this.SetLinearMotionEndPoint(pathLinearMotion, this.TransformPoint(point3d6, mat4));
                    PathMotionExtensions.ModifyLinearMotion(path, pathLinearMotion, ref loopLea.strreps[0].pathevent);
                    loopLea.strreps[0].linepoi.endpoint = point3d6;
                    loopLea.strreps[0].linepoi.starpoint = departure.linepoi.endpoint;
                    loopLea.stapoi = point3d6;
                    bb.CurrentLoop.area.loopcut.areas[num + 1].stapoi = point3d6;
                    List<Curve> curves = new List<Curve>() { loopLea.strreps[0].curve };
                    // The changed entry move is registered in curveChains and eventLines; the key
                    // check avoids a duplicate Add for a number already present.
                    if (!this.curveChains.Contains(curves))
                    {
                        this.curveChains.Add(curves);
                    }
                    if (!this.eventLines.ContainsKey(loopLea.strreps[0].Number))
                    {
                        this.eventLines.Add(loopLea.strreps[0].Number, loopLea.strreps[0]);
                    }
                }
            }
            else
            {
                // The departure keeps its own height and only slides in XY to the new last-cut
                // end.
                PathLinearMotion departureMotion2 = (PathLinearMotion)this.GetLinearMotion7(path, departure.pathevent);
                Point3d point3d7 = new Point3d(bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint.X, bb.CurrentLoop.Cuts[bb.CurrentLoop.Cuts.Count - 1].linepoi.endpoint.Y, departure.linepoi.endpoint.Z);
                this.SetLinearMotionEndPoint(departureMotion2, this.TransformPoint(point3d7, mat4));
                PathMotionExtensions.ModifyLinearMotion(path, departureMotion2, ref departure.pathevent);
                departure.linepoi.endpoint = point3d7;
                departure.linepoi.starpoint = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint;
                bb.CurrentLoop.endpoi = point3d7;
                bb.CurrentLoop.area.endpoi = point3d7;
                int num2 = bb.CurrentLoop.area.loopcut.areas.FindIndex(bb.IsAreaOfLoop);
                bool flag14 = num2 < this.GetAreaEdgeCount(bb.CurrentLoop.area.loopcut.areas) - 1;
                if (flag14)
                {
                    LoopLea loopLea2 = bb.CurrentLoop.area.loopcut.areas[num2 + 1].leas[0];
                    // Only the start record of the next area's entry move is updated here; its
                    // path motion is left unchanged.
                    loopLea2.strreps[0].linepoi.starpoint = point3d7;
                    List<Curve> curves2 = new List<Curve>() { loopLea2.strreps[0].curve };
                    if (!this.curveChains.Contains(curves2))
                    {
                        this.curveChains.Add(curves2);
                    }
                    if (!this.eventLines.ContainsKey(loopLea2.strreps[0].Number))
                    {
                        this.eventLines.Add(loopLea2.strreps[0].Number, loopLea2.strreps[0]);
                    }
                }
            }
        }
        else if (c)
        {
            // A last loop with no departure gets one only when the area start sits above the
            // loop's old entry.
            bool flag15 = bb.CurrentLoop.area.stapoi.Z > point3d.Z;
            if (flag15)
            {
                int num3 = bb.CurrentLoop.area.loopcut.areas.FindIndex(bb.MatchesArea);
                Point3d point3d8 = new Point3d(bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint.X, bb.CurrentLoop.Cuts[bb.CurrentLoop.Cuts.Count - 1].linepoi.endpoint.Y, bb.CurrentLoop.area.stapoi.Z);
                if (num3 == 0)
                {
                    // Example: in the first area, an exit at (20,30,10) becomes (20,30,9.99).
                    point3d8.Z -= 0.01;
                }
                // The new motion is built on this.toolPath, not on the path argument, and is
                // inserted after the last cut's event.
                PathLinearMotion newDepartureMotion = (PathLinearMotion)this.NewLinearMotion(this.toolPath);
                this.SetLinearMotionEndPoint(newDepartureMotion, this.TransformPoint(point3d8, mat4));
                this.SetMotionType(newDepartureMotion, CamPathMotionType.Departure);
                this.SetCustomFeedrate(newDepartureMotion, true);
                PathEvent newDepartureEvent = (PathEvent)this.AddLinearMotion7(this.toolPath, newDepartureMotion, CamPathToolpathEventLocation.Endpoint, bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].pathevent);
                EVENTLINE newDeparture = new EVENTLINE();
                newDeparture.LeadIn = bb.CurrentLoop;
                newDeparture.linepoi = new Linepoint
                {
                    starpoint = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint,
                    endpoint = point3d8,
                    Feed = true,
                    ShapeType = CamPathMotionShapeType.Line,
                    MotionType = CamPathMotionType.Departure
                };
                newDeparture.pathevent = newDepartureEvent;
                bb.CurrentLoop.departure.Add(newDeparture);
                bb.CurrentLoop.endpoi = point3d8;
                bb.CurrentLoop.area.endpoi = point3d8;
                // The new number is the key of the entry eventLines2 reduces to, plus one. The
                // same number goes into both eventLines2 and eventLines. Aggregate with no seed
                // throws on an empty sequence, so eventLines2 needs at least one entry.
                KeyValuePair<int, EVENTLINE> lastEntry = this.eventLines2.Aggregate(DelegateCache.Default.PickHigherEntry5);
                int lastKey = lastEntry.Key;
                newDeparture.Number = lastKey + 1;
                this.eventLines2.Add(lastKey + 1, newDeparture);
                this.eventLines.Add(lastKey + 1, newDeparture);
                bool flag16 = num3 < this.GetAreaEdgeCount(bb.CurrentLoop.area.loopcut.areas) - 1;
                if (flag16)
                {
                    // The next area's first loop is raised or lowered to the area start height
                    // over its own start. Example: a start at (40,50,5) with area start Z 10
                    // becomes (40,50,10).
                    LoopLea loopLea3 = bb.CurrentLoop.area.loopcut.areas[num3 + 1].leas[0];
                    Point3d nextStart2 = loopLea3.stapoi;
                    Point3d point3d9 = new Point3d(nextStart2.X, nextStart2.Y, bb.CurrentLoop.area.stapoi.Z);
                    loopLea3.stapoi = point3d9;
                    loopLea3.area.stapoi = point3d9;
                    PathLinearMotion pathLinearMotion2 = (PathLinearMotion)this.GetLinearMotion7(this.toolPath, loopLea3.strreps[0].pathevent);
                    this.SetLinearMotionEndPoint(pathLinearMotion2, this.TransformPoint(point3d9, mat4));
                    PathMotionExtensions.ModifyLinearMotion(this.toolPath, pathLinearMotion2, ref loopLea3.strreps[0].pathevent);
                    loopLea3.strreps[0].linepoi.endpoint = point3d9;
                    loopLea3.strreps[0].linepoi.starpoint = point3d8;
                    List<Curve> curves3 = new List<Curve>() { loopLea3.strreps[0].curve };
                    if (!this.curveChains.Contains(curves3))
                    {
                        this.curveChains.Add(curves3);
                    }
                    if (!this.eventLines.ContainsKey(loopLea3.strreps[0].Number))
                    {
                        this.eventLines.Add(loopLea3.strreps[0].Number, loopLea3.strreps[0]);
                    }
                    // An existing approach only has its start record moved to the raised point.
                    if (loopLea3.approach != null)
                    {
                        loopLea3.approach.linepoi.starpoint = point3d9;
                        List<Curve> curves4 = new List<Curve>() { loopLea3.approach.curve };
                        if (!this.curveChains.Contains(curves4))
                        {
                            this.curveChains.Add(curves4);
                        }
                        if (!this.eventLines.ContainsKey(loopLea3.approach.Number))
                        {
                            this.eventLines.Add(loopLea3.approach.Number, loopLea3.approach);
                        }
                    }
                    else
                    {
                        // Without an approach, a new one is created that descends from point3d9 to
                        // the original start, e.g. (40,50,10) to (40,50,5). It is inserted after
                        // the entry move and numbered the same way as the new departure.
                        PathLinearMotion newApproachMotion = (PathLinearMotion)this.NewLinearMotion(this.toolPath);
                        this.SetLinearMotionEndPoint(newApproachMotion, this.TransformPoint(nextStart2, mat4));
                        newApproachMotion.MotionType = CamPathMotionType.Approach;
                        this.SetCustomFeedrate(newApproachMotion, true);
                        PathEvent newApproachEvent = (PathEvent)this.AddLinearMotion7(this.toolPath, newApproachMotion, CamPathToolpathEventLocation.Endpoint, loopLea3.strreps[0].pathevent);
                        EVENTLINE newApproach = new EVENTLINE();
                        newApproach.LeadIn = loopLea3;
                        newApproach.pathevent = newApproachEvent;
                        newApproach.linepoi = new Linepoint
                        {
                            starpoint = point3d9,
                            endpoint = nextStart2,
                            Feed = true,
                            ShapeType = CamPathMotionShapeType.Line,
                            MotionType = CamPathMotionType.Approach
                        };
                        KeyValuePair<int, EVENTLINE> lastEntry2 = this.eventLines2.Aggregate(DelegateCache.Default.PickHigherEntry6);
                        int lastKey2 = lastEntry2.Key;
                        newApproach.Number = lastKey2 + 1;
                        loopLea3.approach = newApproach;
                        this.eventLines2.Add(lastKey2 + 1, newApproach);
                        this.eventLines.Add(lastKey2 + 1, newApproach);
                    }
                }
            }
            else
            {
                // When the area start is not above the loop entry, the loop simply ends at the
                // last cut's end point.
                Point3d point3d10 = bb.CurrentLoop.Cuts[bb.CurrentLoop.Cuts.Count - 1].linepoi.endpoint;
                bb.CurrentLoop.endpoi = point3d10;
                bb.CurrentLoop.area.endpoi = point3d10;
            }
        }
        else
        {
            // A loop that is not last ends at its last cut's end point; the next loop's entry was
            // already linked to this by the traverse start logic.
            bb.CurrentLoop.endpoi = bb.CurrentLoop.Cuts[this.GetEventLineCount(bb.CurrentLoop.Cuts) - 1].linepoi.endpoint;
            bb.CurrentLoop.area.endpoi = bb.CurrentLoop.endpoi;
        }

        // side records the loop's direction and is flipped on every call, so reversing a loop
        // twice restores it.
        bool side = bb.CurrentLoop.side;
        if (side)
        {
            bb.CurrentLoop.side = false;
        }
        else
        {
            bb.CurrentLoop.side = true;
        }
    }
}
