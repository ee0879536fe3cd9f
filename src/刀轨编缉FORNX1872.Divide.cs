/*
 * Splits one CAM operation's toolpath into several operations whose estimated run times are near a
 * target time. DivideNEW reads the spindle speed and estimates the total time from the loopCuts
 * member, which must already hold the operation's cuts, areas and leas. If the total exceeds the
 * target, it packs the leas in order into groups and overlaps each group with the tail of the
 * group before it. It then builds one operation per group by copying that group's events from the
 * source path, adding rises to a safe height where a group starts or ends below it. Finally it
 * moves the operation member into a group and approves the new operations.
 */
using BSPLINE;
using System;
using System.Collections.Generic;

public partial class 刀轨编缉FORNX1872
{

    public void DivideNEW(NXOpen.CAM.CAMObject oper, NXOpen.Matrix4x4 mat4, double time, int chong)
    {
        NXOpen.CAM.CAMObject[] LIST = new NXOpen.CAM.CAMObject[1];
        LIST[0] = oper;
        // The feeds builder is created only to read the spindle speed, and is destroyed straight
        // away once the value is read.
        NXOpen.CAM.ObjectsFeedsBuilder feedsBuilder = (NXOpen.CAM.ObjectsFeedsBuilder)CreateFeedsBuilder3(GetCamSetup(part), LIST);
        double spindleValue = ((NXOpen.CAM.InheritableDoubleBuilder)GetSpindleRpmBuilder(GetFeedsBuilder(feedsBuilder))).Value;
        DestroyBuilder(feedsBuilder);

        // The total comes from the loopCuts member, not from oper, so loopCuts must describe the
        // same path that oper holds.
        double LL = GetPathTime(spindleValue, loopCuts);
        List<List<LoopLea>> groups = new List<List<LoopLea>>();
        // When the total is not above the target, the method returns with nothing created; this
        // also happens when the two are equal.
        if (!(LL > time))
        {
            return;
        }
        // A small leftover is spread over the full slices so the last group is not tiny. For
        // example, LL 95 and time 30 give META 5; 5/30 is about 0.17, below 0.3, so time becomes
        // 30 + 5/3, about 31.67. With LL 100, META 10 gives 0.33, and time stays 30.
        double META = LL % time;
        if (META / time < 0.3)
        {
            time += META / Math.Floor(LL / time);
        }

        double groupTime = 0;
        int groupIndex = 0;
        groups.Add(new List<LoopLea>());
        List<double> groupTimes = new List<double>();
        groupTimes.Add(groupTime);
        // The check comes before the add, so a group closes only after its total has gone past
        // time. With time 10 and leas of 4, 4, 4 and 4, the first group holds three leas (12) and
        // the second holds one (4).
        foreach (Loopcut cut in loopCuts)
        {
            foreach (LoopArea area in cut.areas)
            {
                foreach (LoopLea lea in area.leas)
                {
                    if (!(groupTime > time))
                    {
                        groupTime += lea.time;
                        // groupTimes keeps each group's total from before the overlap below, and
                        // that total is what later sets the new operation's time.
                        groupTimes[groupIndex] = groupTime;
                        groups[groupIndex].Add(lea);
                    }
                    else
                    {
                        List<LoopLea> newGroup = new List<LoopLea>();
                        newGroup.Add(lea);
                        groups.Add(newGroup);
                        groupIndex++;
                        groupTime = lea.time;
                        groupTimes.Add(groupTime);
                    }
                }
            }
        }

        if (groups.Count > 1)
        {
            // Each later group gets leas from the end of the group before it, put at its front in
            // their original order. Because the loop breaks only when added exceeds chong, chong +
            // 1 leas are copied, or fewer if the earlier group is shorter.
            for (int gr = 1; gr < groups.Count; gr++)
            {
                int added = 0;
                for (int gt = groups[gr - 1].Count - 1; gt >= 0; gt--)
                {
                    groups[gr].Insert(0, groups[gr - 1][gt]);
                    added++;
                    if (added > chong)
                    {
                        break;
                    }
                }
            }
        }

        // loopCuts must not be empty here. The safe height comes from the first lea of the first
        // cut and the last lea of the last cut.
        LoopLea firstLea = GetFistLea(loopCuts[0]);
        LoopLea lastLea = GetLastLea(loopCuts[loopCuts.Count - 1]);
        LoopLea[] EEE = new LoopLea[2];
        EEE[0] = firstLea;
        EEE[1] = lastLea;
        double LEAMOVEHEIGHT = GetLeaMoveHei(EEE);

        List<NXOpen.CAM.CAMObject> newOpers = new List<NXOpen.CAM.CAMObject>();
        // sourcePath belongs to the original operation. Each event is read from it by its
        // ev.pathevent index and then appended to the new path.
        NXOpen.CAM.Path sourcePath = (NXOpen.CAM.Path)GetPath3(oper);
        if (groups.Count > 1)
        {
            for (int jw = 0; jw < groups.Count; jw++)
            {
                List<LoopLea> group = groups[jw];
                // Each group gets its own operation built from oper. Its path is passed to Empty
                // before this group's events are appended.
                NXOpen.CAM.Operation FOPER = Tran((NXOpen.CAM.Operation)oper);
                RefreshUi(GetUiOnt(ufSession));
                NXOpen.CAM.Path FOPERpath = FOPER.GetPath();
                Empty(FOPERpath);
                for (int jv = 0; jv < group.Count; jv++)
                {
                    // A group of one lea takes only this branch, so it gets the approach handling
                    // and, at its end, the rise to the safe height.
                    if (jv == 0)
                    {
                        bool firstMove = true;
                        foreach (EVENTLINE ev in group[jv].leaevens)
                        {
                            if (ev.linepoi != null)
                            {
                                // Only the first motion of the first lea is tested. If it ends
                                // below the safe height, a move to the point above it at that
                                // height is added first.
                                bool below = firstMove ? ev.linepoi.endpoint.Z < LEAMOVEHEIGHT : false;
                                if (below)
                                {
                                    NXOpen.Point3d endPoint = ev.linepoi.endpoint;
                                    NXOpen.Point3d abovePoint = default(NXOpen.Point3d);
                                    abovePoint.X = endPoint.X;
                                    abovePoint.Y = endPoint.Y;
                                    abovePoint.Z = LEAMOVEHEIGHT;
                                    // A linear first move reuses the source motion object. Any
                                    // other shape gets a new linear motion on the new path.
                                    NXOpen.CAM.PathLinearMotion motion = ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Linear ? sourcePath.GetLinearMotion(ev.pathevent) : (NXOpen.CAM.PathLinearMotion)NewLinearMotion(FOPERpath);
                                    motion.EndPoint = TransformPoint(abovePoint, mat4);
                                    FOPERpath.AppendLinearMotion(motion);
                                    // With no approach on the lea, the same motion object is
                                    // changed to end at the real point and appended again with
                                    // motion type 6. This gives a straight descent from the safe
                                    // height.
                                    if (group[jv].approach == null)
                                    {
                                        motion.EndPoint = CoordinateSystemMath2.CysPoi3MultMat4(endPoint, mat4);
                                        SetMotionType(motion, (NXOpen.CAM.CamPathMotionType)6);
                                        FOPERpath.AppendLinearMotion(motion);
                                    }
                                    firstMove = false;
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Linear)
                                {
                                    FOPERpath.AppendLinearMotion(sourcePath.GetLinearMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Circular)
                                {
                                    FOPERpath.AppendCircularMotion(sourcePath.GetCircularMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Helical)
                                {
                                    FOPERpath.AppendHelixMotion(sourcePath.GetHelixMotion(ev.pathevent));
                                }
                            }
                            else if (GetToolpathEventType4(sourcePath, ev.pathevent) == (NXOpen.CAM.CamPathToolpathEventType)1)
                            {
                                NXOpen.CAM.Ude ude = (NXOpen.CAM.Ude)GetPathUde(sourcePath, ev.pathevent);
                                FOPERpath.AppendUde(ude.UdeName);
                            }
                        }
                        // A group of one lea also needs the rise to the safe height at its end.
                        if (jv == group.Count - 1)
                        {
                            // If the lea's last move ends below the safe height, a linear move of
                            // type 8 with a custom feedrate lifts the tool straight up to it.
                            EVENTLINE lastMove = GetLeaLastMove(group[jv]);
                            if (lastMove != null && lastMove.linepoi.endpoint.Z < LEAMOVEHEIGHT)
                            {
                                NXOpen.Point3d abovePoint = new NXOpen.Point3d(lastMove.linepoi.endpoint.X, lastMove.linepoi.endpoint.Y, LEAMOVEHEIGHT);
                                NXOpen.CAM.PathLinearMotion departMotion = (NXOpen.CAM.PathLinearMotion)NewLinearMotion(FOPERpath);
                                departMotion.EndPoint = TransformPoint(abovePoint, mat4);
                                SetMotionType(departMotion, (NXOpen.CAM.CamPathMotionType)8);
                                departMotion.IsCustomFeedrate = true;
                                FOPERpath.AppendLinearMotion(departMotion);
                            }
                        }
                    }
                    else if (jv == group.Count - 1)
                    {
                        EVENTLINE lastMove = GetLeaLastMove(group[jv]);
                        foreach (EVENTLINE ev in group[jv].leaevens)
                        {
                            if (ev.linepoi != null)
                            {
                                // In the last lea of a group, only the event that is the lea's
                                // last move is tested against the safe height.
                                bool below = ReferenceEquals(ev, lastMove) ? ev.linepoi.endpoint.Z < LEAMOVEHEIGHT : false;
                                if (below)
                                {
                                    NXOpen.Point3d endPoint = ev.linepoi.endpoint;
                                    NXOpen.Point3d abovePoint = default(NXOpen.Point3d);
                                    abovePoint.X = endPoint.X;
                                    abovePoint.Y = endPoint.Y;
                                    abovePoint.Z = LEAMOVEHEIGHT;
                                    // When the lea has departure entries, the last move's own
                                    // linear motion is sent to the point above instead of its real
                                    // end. Otherwise the move is copied as it is, and a separate
                                    // type 8 rise is added after it.
                                    if (group[jv].departure.Count != 0)
                                    {
                                        NXOpen.CAM.PathLinearMotion motion = sourcePath.GetLinearMotion(ev.pathevent);
                                        motion.EndPoint = TransformPoint(abovePoint, mat4);
                                        FOPERpath.AppendLinearMotion(motion);
                                    }
                                    else
                                    {
                                        if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Linear)
                                        {
                                            FOPERpath.AppendLinearMotion(sourcePath.GetLinearMotion(ev.pathevent));
                                        }
                                        else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Circular)
                                        {
                                            FOPERpath.AppendCircularMotion(sourcePath.GetCircularMotion(ev.pathevent));
                                        }
                                        else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Helical)
                                        {
                                            FOPERpath.AppendHelixMotion(sourcePath.GetHelixMotion(ev.pathevent));
                                        }
                                        NXOpen.CAM.PathLinearMotion departMotion = (NXOpen.CAM.PathLinearMotion)NewLinearMotion(FOPERpath);
                                        departMotion.EndPoint = TransformPoint(abovePoint, mat4);
                                        SetMotionType(departMotion, (NXOpen.CAM.CamPathMotionType)8);
                                        departMotion.IsCustomFeedrate = true;
                                        FOPERpath.AppendLinearMotion(departMotion);
                                    }
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Linear)
                                {
                                    FOPERpath.AppendLinearMotion(sourcePath.GetLinearMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Circular)
                                {
                                    FOPERpath.AppendCircularMotion(sourcePath.GetCircularMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Helical)
                                {
                                    FOPERpath.AppendHelixMotion(sourcePath.GetHelixMotion(ev.pathevent));
                                }
                            }
                            else if (GetToolpathEventType4(sourcePath, ev.pathevent) == (NXOpen.CAM.CamPathToolpathEventType)1)
                            {
                                NXOpen.CAM.Ude ude = (NXOpen.CAM.Ude)GetPathUde(sourcePath, ev.pathevent);
                                FOPERpath.AppendUde(ude.UdeName);
                            }
                        }
                    }
                    else
                    {
                        // Leas in the middle of a group are copied event by event with no height
                        // handling.
                        foreach (EVENTLINE ev in group[jv].leaevens)
                        {
                            if (ev.linepoi != null)
                            {
                                if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Linear)
                                {
                                    FOPERpath.AppendLinearMotion(sourcePath.GetLinearMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Circular)
                                {
                                    FOPERpath.AppendCircularMotion(sourcePath.GetCircularMotion(ev.pathevent));
                                }
                                else if (ev.linepoi.ShapeType == NXOpen.CAM.CamPathMotionShapeType.Helical)
                                {
                                    FOPERpath.AppendHelixMotion(sourcePath.GetHelixMotion(ev.pathevent));
                                }
                            }
                            else if (GetToolpathEventType4(sourcePath, ev.pathevent) == (NXOpen.CAM.CamPathToolpathEventType)1)
                            {
                                NXOpen.CAM.Ude ude = (NXOpen.CAM.Ude)GetPathUde(sourcePath, ev.pathevent);
                                FOPERpath.AppendUde(ude.UdeName);
                            }
                        }
                    }
                }
                // The time set on the operation is the group total from before the overlap, so it
                // does not include the copied leas.
                SetToolpathTime3(FOPER, groupTimes[jw]);
                newOpers.Add(FOPER);
            }

            NXOpen.CAM.CAMObject[] objArray = new NXOpen.CAM.CAMObject[1];
            // The object moved is the operation member, not oper. It goes into the group found by
            // name through support object 3228, in program order view.
            objArray[0] = operation;
            NXOpen.CAM.NCGroup XUANORPRO = ((NXOpen.CAM.NCGroupCollection)GetCamGroups(part.CAMSetup)).FindObject((string)GetSupportObject(3228));
            MoveCamObjects(part.CAMSetup, NXOpen.CAM.CAMSetup.View.ProgramOrder, objArray, XUANORPRO, (NXOpen.CAM.CAMSetup.Paste)1);
            ((NXOpen.CAM.CAMSetup)GetCamSetup(part)).ApproveObjects(newOpers.ToArray());
            RefreshUi(GetUiOnt(ufSession));
        }
    }
}
