/*
 * Splits one CAM toolpath into several operations, each holding a consecutive run of the loop
 * segments in the loopCuts field, so that each piece runs for about a target time. DivideNEW reads
 * the spindle speed, prices the whole path with GetPathTime, groups segments by accumulated time,
 * and prepends a few trailing segments of each group to the next so consecutive pieces overlap.
 * Each group becomes a new operation whose emptied path is refilled with motions and UDE events
 * read from the source path, with a plunge from and a lift to a common safe height added at its
 * ends. The pieces then get their group time and are approved, and the operation field is moved in
 * program order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// time is the target run time per piece, in the units GetPathTime returns, and chong sets the
    /// overlap count; mat4 is applied through TransformPoint only to points this method builds
    /// itself, while motions copied from the source path are appended unchanged.
    /// </summary>
    public void DivideNEW(CAMObject oper, Matrix4x4 mat4, double time, int chong)
    {
        var tran1 = new CAMObject[1] { oper };
        // The feeds builder exists only to read the spindle RPM and is destroyed before any path
        // is edited.
        var creator1 = workPart.CAMSetup.CreateObjectsFeedsBuilder(tran1);
        double rpm = creator1.FeedsBuilder.SpindleRpmBuilder.Value;
        creator1.Destroy();
        // Total time of the whole loopCuts set at this RPM, compared against time to decide
        // whether a split is needed at all.
        double time1 = GetPathTime(rpm, loopCuts);
        var gpl = new List<List<LoopLea>>();
        // A path whose total is not above time is left untouched and nothing is created.
        if (!(time1 > time))
        {
            return;
        }

        double timea = time1 % time;

        // If the leftover after whole pieces is under 30% of time, it is spread over the whole
        // pieces instead of forming a short last piece. Example: total 95 and time 30 give
        // remainder 5, 5/30 ≈ 0.17 < 0.3, floor(95/30) = 3, so time becomes 30 + 5/3 ≈ 31.67.
        bool smallRest = timea / time < 0.3;
        if (smallRest)
        {
            time += timea / Math.Floor(time1 / time);
        }

        // gpl holds the groups of leas and dlFZZ the time summed for each group, kept
        // index-aligned; both start with one empty group at 0.
        double sum = 0d;
        int u = 0;
        gpl.Add(new List<LoopLea>());
        var dlFZZ = new List<double>();
        dlFZZ.Add(sum);
        //自动分组
        foreach (var cut in loopCuts)
        {
            foreach (var area in cut.areas)
            {
                foreach (var lea in area.leas)
                {
                    // A group is closed only once its sum has already passed time, so each closed
                    // group overshoots the target by up to one lea; the next lea then starts a new
                    // group with its own time as the sum.
                    if (sum > time)
                    {
                        List<LoopLea> tmpl = new List<LoopLea>();
                        tmpl.Add(lea);
                        gpl.Add(tmpl);//新建组
                        u++;
                        sum = lea.time;
                        dlFZZ.Add(sum);
                    }
                    else
                    {
                        sum += lea.time;
                        // dlFZZ[u] follows the running total, so it ends as that group's time.
                        dlFZZ[u] = sum;
                        gpl[u].Add(lea);
                    }
                }
            }
        }

        if (gpl.Count > 1)
        {
            // Overlap: leas are taken from the end of the previous group backwards and each
            // inserted at index 0, which keeps their original order ahead of the group's own leas.
            // The break comes once added exceeds chong, so chong + 1 leas are copied when chong is
            // zero or more, fewer if the previous group is shorter. These copied leas are not
            // counted in dlFZZ.
            for (int i2 = 1; i2 < gpl.Count; i2++)
            {
                int added = 0;
                for (int jj = gpl[i2 - 1].Count - 1; jj >= 0; jj--)
                {
                    gpl[i2].Insert(0, gpl[i2 - 1][jj]);
                    added++;
                    if (added > chong)
                    {
                        break;
                    }
                }
            }
        }

        LoopLea area2 = GetFistLea(loopCuts[0]);
        LoopLea area3 = GetLastLea(loopCuts[loopCuts.Count - 1]);
        // The safe height mh comes from the first lea of the first cut and the last lea of the
        // last cut together; every plunge and lift added below uses it.
        double mh = GetLeaMoveHei(new LoopLea[2] { area2, area3 });
        var newOperations = new List<CAMObject>();
        // srcPath stays the original operation's path; every copied motion and UDE is read from it
        // by pathevent.
        Path srcPath = ((Operation)oper).GetPath();
        // One group can still occur when the total exceeds time only through the last lea, and
        // then no pieces are made.
        if (!(gpl.Count > 1))
        {
            return;
        }
        for (int i = 0; i < gpl.Count; i++)
        {
            var hl = gpl[i];
            // Each piece starts from the operation Tran returns for oper, with its path emptied so
            // it holds only what is appended below.
            Operation newOper = Tran((Operation)oper);
            UfSession.UiOnt.Refresh();
            Path path = newOper.GetPath();
            Empty(path);
            for (int he = 0; he < hl.Count; he++)
            {
                // bol marks the group's first lea and bo1 its last; a one-lea group takes the
                // first branch and then the lift check inside it.
                bool bol = (he == 0);
                bool bo1 = (he == hl.Count - 1);
                if (bol)
                {
                    bool first = true;
                    foreach (var item in hl[he].leaevens)
                    {
                        if (item.linepoi != null)
                        {
                            // Only the first motion ending below mh is rewritten; earlier motions
                            // at or above mh are copied unchanged. That motion is sent to the
                            // point above its end at height mh, so the piece enters from the safe
                            // height.
                            if (first && item.linepoi.endpoint.Z < mh)
                            {
                                Point3d end = item.linepoi.endpoint;
                                Point3d kk = new Point3d();
                                kk.X = end.X;
                                kk.Y = end.Y;
                                kk.Z = mh;
                                // For a linear event the source motion object is reused with a new
                                // endpoint; other shapes get a new linear motion.
                                PathLinearMotion motion = item.linepoi.shap == CamPathMotionShapeType.Linear ? srcPath.GetLinearMotion(item.pathevent) : path.NewPathLinearMotion();
                                motion.EndPoint = TransformPoint(kk, mat4);
                                path.AppendLinearMotion(motion);
                                // Without an approach in the lea, the same motion object is
                                // appended again, now ending at the real end point as an Approach
                                // move, going straight down in untransformed coordinates.
                                if (hl[he].approach == null)
                                {
                                    motion.EndPoint = TransformPoint(end, mat4);
                                    motion.MotionType = CamPathMotionType.Approach;
                                    path.AppendLinearMotion(motion);
                                }
                                first = false;
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion line = srcPath.GetLinearMotion(item.pathevent);
                                path.AppendLinearMotion(line);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circle = srcPath.GetCircularMotion(item.pathevent);
                                path.AppendCircularMotion(circle);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion arc5 = srcPath.GetHelixMotion(item.pathevent);
                                path.AppendHelixMotion(arc5);
                            }
                        }
                        else
                        {
                            // Events without linepoi are checked by type; only UDE events are
                            // carried over, rebuilt by name, and other non-motion events are
                            // dropped.
                            CamPathToolpathEventType eutype = srcPath.GetToolpathEventType(item.pathevent);
                            if (eutype == CamPathToolpathEventType.Ude)
                            {
                                Ude eut = srcPath.GetUde(item.pathevent);
                                path.AppendUde(eut.UdeName);
                            }
                        }
                    }
                    // A lea that is both first and last also needs the lift to the safe height.
                    if (bo1)
                    {
                        // The lift is added only when the last move ends below mh: it rises at the
                        // same X and Y to mh as a Departure with the custom feedrate flag.
                        var ppp = GetLeaLastMove(hl[he]);
                        if (ppp != null && ppp.linepoi != null && ppp.linepoi.endpoint.Z < mh)
                        {
                            Point3d kk = new Point3d(ppp.linepoi.endpoint.X, ppp.linepoi.endpoint.Y, mh);
                            PathLinearMotion lift = path.NewPathLinearMotion();
                            lift.EndPoint = TransformPoint(kk, mat4);
                            lift.MotionType = CamPathMotionType.Departure;
                            SetCustomFeedrate(lift, true);
                            path.AppendLinearMotion(lift);
                        }
                    }
                }
                else if (bo1)
                {
                    // ppp is matched by reference, so only that exact event object gets the
                    // safe-height treatment.
                    var ppp = GetLeaLastMove(hl[he]);
                    foreach (var item in hl[he].leaevens)
                    {
                        if (item.linepoi != null)
                        {
                            if (ReferenceEquals(item, ppp) && item.linepoi.endpoint.Z < mh)
                            {
                                Point3d end = item.linepoi.endpoint;
                                Point3d kk = new Point3d();
                                kk.X = end.X;
                                kk.Y = end.Y;
                                kk.Z = mh;
                                // When the lea already has departure moves, the last move itself
                                // is retargeted to end at mh instead of adding a lift; departure
                                // must be non-null here.
                                if (hl[he].departure.Count != 0)
                                {
                                    PathLinearMotion motion = srcPath.GetLinearMotion(item.pathevent);
                                    motion.EndPoint = TransformPoint(kk, mat4);
                                    path.AppendLinearMotion(motion);
                                }
                                else
                                {
                                    if (item.linepoi.shap == CamPathMotionShapeType.Linear)
                                    {
                                        PathLinearMotion line = srcPath.GetLinearMotion(item.pathevent);
                                        path.AppendLinearMotion(line);
                                    }
                                    else if (item.linepoi.shap == CamPathMotionShapeType.Circular)
                                    {
                                        PathCircularMotion circle = srcPath.GetCircularMotion(item.pathevent);
                                        path.AppendCircularMotion(circle);
                                    }
                                    else if (item.linepoi.shap == CamPathMotionShapeType.Helical)
                                    {
                                        PathHelixMotion arc5 = srcPath.GetHelixMotion(item.pathevent);
                                        path.AppendHelixMotion(arc5);
                                    }
                                    // Otherwise the last move is kept as it is and a separate
                                    // Departure lift to mh follows it.
                                    PathLinearMotion lift = path.NewPathLinearMotion();
                                    lift.EndPoint = TransformPoint(kk, mat4);
                                    lift.MotionType = CamPathMotionType.Departure;
                                    SetCustomFeedrate(lift, true);
                                    path.AppendLinearMotion(lift);
                                }
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion line = srcPath.GetLinearMotion(item.pathevent);
                                path.AppendLinearMotion(line);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion arc3 = srcPath.GetCircularMotion(item.pathevent);
                                path.AppendCircularMotion(arc3);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion arc5 = srcPath.GetHelixMotion(item.pathevent);
                                path.AppendHelixMotion(arc5);
                            }
                        }
                        else
                        {
                            CamPathToolpathEventType eutype = srcPath.GetToolpathEventType(item.pathevent);
                            if (eutype == CamPathToolpathEventType.Ude)
                            {
                                Ude eut = srcPath.GetUde(item.pathevent);
                                path.AppendUde(eut.UdeName);
                            }
                        }
                    }
                }
                else
                {
                    // Middle leas are copied event for event with no height changes.
                    foreach (var item in hl[he].leaevens)
                    {
                        if (item.linepoi != null)
                        {
                            if (item.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion line = srcPath.GetLinearMotion(item.pathevent);
                                path.AppendLinearMotion(line);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion arc3 = srcPath.GetCircularMotion(item.pathevent);
                                path.AppendCircularMotion(arc3);
                            }
                            else if (item.linepoi.shap == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion arc5 = srcPath.GetHelixMotion(item.pathevent);
                                path.AppendHelixMotion(arc5);
                            }
                        }
                        else
                        {
                            CamPathToolpathEventType eutype = srcPath.GetToolpathEventType(item.pathevent);
                            if (eutype == CamPathToolpathEventType.Ude)
                            {
                                Ude eut = srcPath.GetUde(item.pathevent);
                                path.AppendUde(eut.UdeName);
                            }
                        }
                    }
                }
            }
            // The time recorded for the piece is dlFZZ[i], its grouped time without the overlap
            // leas prepended to it.
            SetToolpathTime2(newOper, dlFZZ[i]);
            newOperations.Add(newOper);
        }

        // The operation field, not oper, is moved after the group found from a fixed tag in
        // program order.
        var moveObjects = new CAMObject[1] { operation };
        var group = (NCGroup)FindNcGroup(workPart.CAMSetup.CAMGroupCollection, GetObjectByTag(3228));
        workPart.CAMSetup.MoveObjects(CAMSetup.View.ProgramOrder, moveObjects, group, CAMSetup.Paste.After);
        // The new pieces are approved together only after all are built, then the UI is refreshed
        // once more.
        ApproveObjects2(workPart.CAMSetup, newOperations.ToArray());
        UfSession.UiOnt.Refresh();
    }
}
