/*
 * Splits one CAM operation's toolpath into several new operations of roughly equal machining time.
 * The leads in LoopCuts are grouped by their accumulated lead time. Each group is extended at its
 * start by trailing leads of the previous group and written into the path of a new operation
 * returned by Tran. Motions and UDEs are copied from the source operation's path by their event
 * handles, and lift-to-height motions are added at a segment's first and last leads, with all new
 * endpoints passed through mat4. LoopCuts must already hold the leads of oper before the call,
 * since both the time estimate and the segmentation read it.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Linq;
public partial class 刀轨编缉FORNX1953
{

    
    /// <summary>
    /// 按时间将oper的刀轨分成多个操作，在分段处插入抬刀引线
    /// </summary>
    /// <param name="oper"></param>
    /// <param name="mat4"></param>
    /// <param name="time">时间</param>
    /// <param name="chong">相邻分段的重叠数量</param>
    public void DivideNEW(CAMObject oper, Matrix4x4 mat4, double time, int chong)
    {
        CAMObject[] objects = new CAMObject[1];
        objects[0] = oper;

        // 获取操作工时
        ObjectsFeedsBuilder objectsFeedsBuilder = workPart.CAMSetup.CreateFeedsBuilder(objects);

        //切削速度（转/分钟）
        double rev = objectsFeedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
        // The builder is used here only to read the spindle speed, so it is destroyed before the
        // path time is computed.
        objectsFeedsBuilder.Destroy();
        // 转换为走刀路线的时间值
        double feed = GetPathTime(rev, LoopCuts);
        //切削时间
        double totalTime = feed;
        // A path that takes no longer than one segment time is left unchanged, and no operation is
        // created.
        bool iffit = totalTime > time;
        if (!iffit)
        {
            return;
        }
        double rest = feed % time;
        // Example: feed 10 and time 4.5 give rest 1 and a ratio of 0.22, which is under 0.3. Time
        // then grows by 1 / floor(10 / 4.5) = 0.5 to 5, so the short tail is absorbed into two
        // segments instead of forming a third. With time 3 the ratio is 0.33 and time stays at 3.
        bool ifrest = (rest / time) < 0.3;
        // 余量较小时分摊到各段
        if (ifrest)
        {
            time += (rest / Math.Floor(feed / time));
        }
        // 按时间将引线分段，并记录每段的时间
        List<List<LoopLea>> loops = new List<List<LoopLea>>();
        // t is the accumulated time of the current segment, and ts1 holds one running total per
        // segment, indexed by n0.
        double t = 0;
        int n0 = 0;
        loops.Add(new List<LoopLea>());
        List<double> ts1 = new List<double>();
        ts1.Add(t);
        foreach (var cut in LoopCuts)
        {
            foreach (var area in cut.areas)
            {
                foreach (var lea in area.Leads)
                {
                    // The limit is checked before the lead is added, so a segment keeps taking
                    // leads until its total already exceeds time. Each segment therefore runs
                    // somewhat past the target, and the lead that opens the next segment becomes
                    // that segment's starting total.
                    if (t > time)
                    {
                        List<LoopLea> ts = new List<LoopLea>();
                        ts.Add(lea);
                        loops.Add(ts);
                        n0++;
                        t = lea.time;
                        ts1.Add(t);
                    }
                    else
                    {
                        t += lea.time;
                        ts1[n0] = t;
                        loops[n0].Add(lea);
                    }
                }
            }
        }

        // 把上一段末尾的引线重叠到下一段的开头
        if (loops.Count > 1)
        {
            for (int i2 = 1; i2 < loops.Count; i2++)
            {
                int n1 = 0;
                // Earlier leads are inserted at index 0 while walking backwards, which keeps their
                // order. Because the outer loop runs forward, the previous segment already
                // contains its own overlap leads when it is copied from.
                for (int i3 = loops[i2 - 1].Count - 1; i3 >= 0; i3--)
                {
                    loops[i2].Insert(0, loops[i2 - 1][i3]);
                    n1++;
                    // n1 is incremented before the test, so up to chong + 1 leads are copied, or
                    // fewer if the previous segment is shorter; chong 0 still overlaps one lead.
                    if (n1 > chong)
                    {
                        break;
                    }
                }
            }
        }

        // 进退刀分刀共用部分的高度
        LoopLea loopLea1 = GetFistLea(LoopCuts[0]);
        LoopLea loopLea2 = GetLastLea(LoopCuts[LoopCuts.Count - 1]);
        LoopLea[] loopLeas = new LoopLea[2];
        loopLeas[0] = loopLea1;
        loopLeas[1] = loopLea2;
        // The lift height is derived from the first lead of the first cut and the last lead of the
        // last cut together.
        double hei = GetLeaMoveHei(loopLeas);

        List<CAMObject> oppoints = new List<CAMObject>();
        Path path = oper.GetPath();
        // A single segment means there is nothing to divide, so no new operations are made.
        if (loops.Count <= 1)
        {
            return;
        }

        //step 3   在分刀处引入引线，形成新的走刀路线
        for (int ha = 0; ha < loops.Count; ha++)
        {
            List<LoopLea> lopps = loops[ha];
            // Each segment gets its own operation from Tran, whose path is emptied before events
            // are appended. All source motions are still read from path, the path of oper.
            Operation oppop = Tran((Operation)oper);
            ufSession.UiOnt.Refresh();
            // 下面进行操作内容的刷新
            Path newpaths = oppop.GetPath();
            Empty(newpaths);
            for (int i5 = 0; i5 < lopps.Count; i5++)
            {
                LoopLea lop = lopps[i5];
                // When a segment has only one lead, only this first-lead branch runs, so it also
                // adds the lift at the lead's end.
                if (i5 == 0)
                {
                    // 第一段：在第一个低于抬刀高度的点前插入抬刀位置
                    bool ifnolead = true;
                    foreach (var leaevent in lop.leaevens)
                    {
                        if (leaevent.linepoi != null)
                        {
                            // Only the first motion event below hei is replaced: its endpoint is
                            // raised to hei so the tool enters the segment from above. Later
                            // events are copied unchanged.
                            if (ifnolead && leaevent.linepoi.endpoint.Z < hei)
                            {
                                Point3d poi1 = leaevent.linepoi.endpoint;
                                Point3d poi2 = new Point3d();
                                poi2.X = poi1.X;
                                poi2.Y = poi1.Y;
                                poi2.Z = hei;
                                // A linear source motion is reused with a new endpoint; for an arc
                                // or helix, a new linear motion is created instead.
                                PathLinearMotion infitlin1 = leaevent.linepoi.ShapeType == CamPathMotionShapeType.Linear ? path.GetLinearMotion(leaevent.pathevent) : (PathLinearMotion)CreateLinearMotion(newpaths);
                                SetLinearMotionEndPoint(infitlin1, TransformPoint(poi2, mat4));
                                newpaths.AppendLinearMotion(infitlin1);
                                // Without an approach, the same motion object is given the
                                // original endpoint and the FirstCut type and appended a second
                                // time, adding the descent from hei to the cut.
                                if (lop.approach == null)
                                {
                                    SetLinearMotionEndPoint(infitlin1, TransformPoint(poi1, mat4));
                                    SetLinearMotionType(infitlin1, CamPathMotionType.FirstCut);
                                    newpaths.AppendLinearMotion(infitlin1);
                                }
                                ifnolead = false;
                            }
                            else
                            {
                                AppendMotion(newpaths, leaevent);
                            }
                        }
                        else
                        {
                            AppendUdeEvent(newpaths, leaevent);
                        }
                    }
                    // A segment of one lead also needs the lift at its end.
                    if (i5 == lopps.Count - 1)
                    {
                        // GetLeaLastMove may return null, in which case no departure is added.
                        EVENTLINE lastevent = GetLeaLastMove(lop);
                        if (lastevent != null && lastevent.linepoi.endpoint.Z < hei)
                        {
                            Point3d poi2 = new Point3d(lastevent.linepoi.endpoint.X, lastevent.linepoi.endpoint.Y, hei);
                            PathLinearMotion outfitline = (PathLinearMotion)CreateLinearMotion(newpaths);
                            SetLinearMotionEndPoint(outfitline, BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(poi2, mat4));
                            SetLinearMotionType(outfitline, CamPathMotionType.Departure);
                            SetCustomFeedrate(outfitline, true);
                            newpaths.AppendLinearMotion(outfitline);
                        }
                    }
                }
                else if (i5 == lopps.Count - 1)
                {
                    // 最后一段：在最后一个运动后抬刀
                    EVENTLINE lastevent = GetLeaLastMove(lop);
                    foreach (var leaevent in lop.leaevens)
                    {
                        if (leaevent.linepoi != null)
                        {
                            // Reference equality picks only the event returned by GetLeaLastMove,
                            // so another motion in the lead with the same coordinates is not
                            // lifted.
                            if (ReferenceEquals(leaevent, lastevent) && leaevent.linepoi.endpoint.Z < hei)
                            {
                                Point3d poi1 = leaevent.linepoi.endpoint;
                                Point3d poi2 = new Point3d();
                                poi2.X = poi1.X;
                                poi2.Y = poi1.Y;
                                poi2.Z = hei;
                                // When departure events exist, the original last move is
                                // redirected to end at hei. Without them, the move is kept and a
                                // new Departure line with custom feedrate climbs to hei.
                                if (GetEventLineCount(lop.departure) != 0)
                                {
                                    PathLinearMotion outfitline = path.GetLinearMotion(leaevent.pathevent);
                                    SetLinearMotionEndPoint(outfitline, TransformPoint(poi2, mat4));
                                    newpaths.AppendLinearMotion(outfitline);
                                }
                                else
                                {
                                    AppendMotion(newpaths, leaevent);
                                    //插入一条新的退刀线
                                    PathLinearMotion outfitline = (PathLinearMotion)CreateLinearMotion(newpaths);
                                    SetLinearMotionEndPoint(outfitline, BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(poi2, mat4));
                                    SetLinearMotionType(outfitline, CamPathMotionType.Departure);
                                    SetCustomFeedrate(outfitline, true);
                                    newpaths.AppendLinearMotion(outfitline);
                                }
                            }
                            else
                            {
                                AppendMotion(newpaths, leaevent);
                            }
                        }
                        else
                        {
                            AppendUdeEvent(newpaths, leaevent);
                        }
                    }
                }
                else
                {
                    // Leads between the first and last of a segment, including overlapped ones,
                    // are copied as they are.
                    foreach (var leaevent in lop.leaevens)
                    {
                        if (leaevent.linepoi != null)
                        {
                            AppendMotion(newpaths, leaevent);
                        }
                        else
                        {
                            AppendUdeEvent(newpaths, leaevent);
                        }
                    }
                }
            }
            // ts1 totals exclude the overlap leads added at the segment start, so the stored time
            // covers only the segment's own leads.
            SetToolpathTime4(oppop, ts1[ha]);
            oppoints.Add(oppop);
        }

        CAMObject[] objects1 = new CAMObject[1];
        objects1[0] = camOperation;
        // camOperation, not oper, is moved in program order view to sit after the group looked up
        // by its string-table name.
        NCGroup nCGroup = (NCGroup)workPart.CAMSetup.CAMGroupCollection.FindObject(Resources2.StringTable.GetString(3228));
        workPart.CAMSetup.MoveObjects(CAMSetup.View.ProgramOrder, objects1, nCGroup, CAMSetup.Paste.After);
        // The new operations are approved together once all their paths are built.
        workPart.CAMSetup.ApproveObjects(oppoints.ToArray());
        //step 6   刷新操作程序
        ufSession.UiOnt.Refresh();

        // 按原刀轨中运动的形状追加运动
        void AppendMotion(Path newpaths, EVENTLINE leaevent)
        {
            // Shapes other than linear, circular and helix are skipped and not copied.
            if (leaevent.linepoi.ShapeType == CamPathMotionShapeType.Linear)
            {
                PathLinearMotion linlin = path.GetLinearMotion(leaevent.pathevent);
                newpaths.AppendLinearMotion(linlin);
            }
            else if (leaevent.linepoi.ShapeType == CamPathMotionShapeType.Circular)
            {
                PathCircularMotion circularlin = path.GetCircularMotion(leaevent.pathevent);
                newpaths.AppendCircularMotion(circularlin);
            }
            else if (leaevent.linepoi.ShapeType == CamPathMotionShapeType.Helix)
            {
                PathHelixMotion helixlin = path.GetHelixMotion(leaevent.pathevent);
                newpaths.AppendHelixMotion(helixlin);
            }
        }

        // 路径中该事件为UDE事件时追加UDE
        void AppendUdeEvent(Path newpaths, EVENTLINE leaevent)
        {
            // Non-motion events that are not UDEs are dropped, and only the UDE name is passed to
            // AppendUde.
            if (path.GetToolpathEventType(leaevent.pathevent) == CamPathToolpathEventType.Ude)
            {
                Ude uuperde = path.GetUde(leaevent.pathevent);
                newpaths.AppendUde(uuperde.UdeName);
            }
        }
    }

}
