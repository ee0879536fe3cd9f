/*
 * Splits one CAM operation's toolpath into several copies of that operation, each covering a run
 * of leas whose summed run time reaches a target time. The spindle speed is read first, and the
 * total time is then taken from the shared loopCuts data. That data is grouped into parts, and
 * each part after the first is prefixed with the tail of the part before it. For each part, a copy
 * of the operation gets its path emptied and refilled with events read from the original path. The
 * first move and the last move are lifted or retracted to a safe height, the part's time is stored
 * on the copy, and the new operations are approved.
 */
using NXOpen;
using NXOpen.CAM;
using System.Collections.Generic;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// time is the target run time per part and chong sets the overlap; nothing is created when the
    /// total time does not exceed time or when grouping yields only one part.
    /// </summary>
    public void DivideNEW(CAMObject oper, Matrix4x4 mat4, double time, int chong)
    {
        CAMObject[] objects = new CAMObject[] { oper };
        // The feeds builder is used only to read the inheritable spindle speed and is destroyed
        // straight after.
        ObjectsFeedsBuilder feedsBuilder = (ObjectsFeedsBuilder)CreateFeedsBuilder5(workPart.CAMSetup, objects);
        double spindleSpeed = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
        DestroyBuilder(feedsBuilder);

        // loopCuts is shared state filled elsewhere; its time depends on the spindle speed just
        // read.
        double totaltime = GetPathTime(spindleSpeed, loopCuts);
        List<List<LoopLea>> loopcut_list = new List<List<LoopLea>>();

        if (totaltime > time)
        {
            // 处理剩余
            double over_double = totaltime % time;

            // Example: totaltime 95 and time 30 leave 5, and 5/30 ≈ 0.17 is below 0.3, so time
            // grows by 5 divided by FloorValue(95/30) and the leftover is spread over the parts.
            bool areSmall = over_double / time < 0.3;
            if (areSmall)
            {
                time += over_double / FloorValue(totaltime / time);
            }

            double partTime = 0;
            int partIndex = 0;
            loopcut_list.Add(new List<LoopLea>());
            List<double> partTimes = new List<double>();
            // partTimes[n] holds the run time of part n, summed before any overlap is copied in. It is
            // later written to each new operation.
            partTimes.Add(partTime);

            // Leas are taken in loopcut, area and lea order, so every part is a contiguous run.
            // Example with time 10 and leas of 4, 4, 4, 4: the third lea still joins part 0 (8 ≤
            // 10, sum 12), and the fourth starts part 1.
            foreach (Loopcut loopcut in loopCuts)
            {
                foreach (LoopArea loopArea in loopcut.areas)
                {
                    foreach (LoopLea loopLea in loopArea.leas)
                    {
                        // The test comes before the lea is added, so a part can exceed time by up
                        // to one lea's time.
                        if (partTime > time)
                        {
                            List<LoopLea> lists2 = new List<LoopLea>();
                            lists2.Add(loopLea);
                            loopcut_list.Add(lists2);
                            partIndex++;
                            // The new part's running time restarts from the lea that opened it.
                            partTime = loopLea.time;
                            partTimes.Add(partTime);
                        }
                        else
                        {
                            partTime += loopLea.time;
                            partTimes[partIndex] = partTime;
                            loopcut_list[partIndex].Add(loopLea);
                        }
                    }
                }
            }

            if (loopcut_list.Count > 1)
            {
                // Each part is prefixed with the last leas of the part before, in their original
                // order, because inserting at 0 while walking backwards keeps the sequence.
                for (int index = 1; index < loopcut_list.Count; index++)
                {
                    int overlap = 0;
                    for (int i = loopcut_list[index - 1].Count - 1; i >= 0; i--)
                    {
                        loopcut_list[index].Insert(0, loopcut_list[index - 1][i]);
                        overlap++;
                        // The break is checked after the insert, so up to chong + 1 leas are
                        // copied. For example, chong 1 copies two, or fewer if the previous part
                        // is shorter.
                        if (overlap > chong)
                        {
                            break;
                        }
                    }
                }
            }

            LoopLea firstLea = GetFistLea(loopCuts[0]);
            LoopLea lastLea = GetLastLea(loopCuts[loopCuts.Count - 1]);
            LoopLea[] bounds = new LoopLea[2];
            bounds[0] = firstLea;
            bounds[1] = lastLea;
            // The safe height comes from the very first and very last lea of the whole toolpath
            // and is shared by every part.
            double safeHeight = GetLeaMoveHei(bounds);

            List<CAMObject> newOperations = new List<CAMObject>();
            // Every event copied below is read from this original path through its pathevent, so
            // the original must stay intact until all parts are built.
            Path path = oper.GetPath(); // 原始刀轨

            if (loopcut_list.Count > 1)
            {
                for (int index2 = 0; index2 < loopcut_list.Count; index2++)
                {
                    List<LoopLea> leas = loopcut_list[index2];
                    // Each part starts from a copy of the source operation whose path is emptied
                    // before events are appended.
                    Operation newOperation = Tran((Operation)oper);
                    UfSession.UiOnt.Refresh();
                    Path newPath = newOperation.GetPath();
                    Empty(newPath);

                    for (int leaIndex = 0; leaIndex < leas.Count; leaIndex++)
                    {
                        // The first lea of a part gets the approach, and the last gets the
                        // retract. A part holding a single lea takes only the first branch, which
                        // then adds the retract too.
                        if (leaIndex == 0)
                        {
                            // Only the first event with a point below the safe height is
                            // rewritten; later events are copied unchanged.
                            bool aboveFirst = true;
                            foreach (EVENTLINE eventLine in leas[leaIndex].leaevens)
                            {
                                if (eventLine.linepoi != null)
                                {
                                    // That motion is first appended ending at the same XY but at
                                    // the safe height, with the point mapped through mat4.
                                    if (aboveFirst && eventLine.linepoi.endpoint.Z < safeHeight)
                                    {
                                        Point3d endpoint = eventLine.linepoi.endpoint;
                                        Point3d safePoint = new Point3d(endpoint.X, endpoint.Y, safeHeight);
                                        PathLinearMotion motion = path.GetLinearMotion(eventLine.pathevent);
                                        motion.EndPoint = TransformPointByMatrix(safePoint, mat4);
                                        newPath.AppendLinearMotion(motion);
                                        // Without an approach on this lea, the same motion is then
                                        // sent down to the real end point as a FirstCut, so the
                                        // part starts by plunging from the safe height.
                                        if (leas[leaIndex].approach == null)
                                        {
                                            motion.EndPoint = TransformPointByMatrix(endpoint, mat4);
                                            motion.MotionType = CamPathMotionType.FirstCut;
                                            newPath.AppendLinearMotion(motion);
                                        }
                                        aboveFirst = false;
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Linear)
                                    {
                                        newPath.AppendLinearMotion(path.GetLinearMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Circular)
                                    {
                                        newPath.AppendCircularMotion(path.GetCircularMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Helical)
                                    {
                                        newPath.AppendHelixMotion(path.GetHelixMotion(eventLine.pathevent));
                                    }
                                }
                                else if (path.GetToolpathEventType(eventLine.pathevent) == CamPathToolpathEventType.Ude)
                                {
                                    // Events without a point are kept only when they are UDEs,
                                    // which are re-added by name; other pointless events are
                                    // dropped.
                                    Ude ude = (Ude)GetUde2(path, eventLine.pathevent);
                                    AppendUde5(newPath, ude.UdeName);
                                }
                            }
                            // A part of one lea also needs the retract to the safe height.
                            if (leas.Count == 1)
                            {
                                // The retract is a new linear Departure from above the lea's last
                                // move, with a custom feedrate flag, and is added only when that
                                // move ends below the safe height.
                                EVENTLINE lastMove = GetLeaLastMove(leas[leaIndex]);
                                if (lastMove != null && lastMove.linepoi != null && lastMove.linepoi.endpoint.Z < safeHeight)
                                {
                                    Point3d safePoint = new Point3d(lastMove.linepoi.endpoint.X, lastMove.linepoi.endpoint.Y, safeHeight);
                                    PathLinearMotion retract = newPath.NewPathLinearMotion();
                                    retract.EndPoint = TransformPointByMatrix(safePoint, mat4);
                                    retract.MotionType = CamPathMotionType.Departure;
                                    SetCustomFeedrate(retract, true);
                                    newPath.AppendLinearMotion(retract);
                                }
                            }
                        }
                        else if (leaIndex == leas.Count - 1)
                        {
                            // The last move is found first so that the loop can match it by
                            // reference and treat only that event specially.
                            EVENTLINE lastMove = GetLeaLastMove(leas[leaIndex]);
                            foreach (EVENTLINE eventLine in leas[leaIndex].leaevens)
                            {
                                if (eventLine.linepoi != null)
                                {
                                    if (object.ReferenceEquals(eventLine, lastMove) && eventLine.linepoi.endpoint.Z < safeHeight)
                                    {
                                        Point3d endpoint = eventLine.linepoi.endpoint;
                                        Point3d safePoint = new Point3d(endpoint.X, endpoint.Y, safeHeight);
                                        // When the lea has departure events, the last move itself
                                        // is redirected to the safe point. Otherwise the move is
                                        // copied as is and a separate Departure retract to the
                                        // safe point follows it.
                                        if (CountEventLines(leas[leaIndex].departure) != 0)
                                        {
                                            PathLinearMotion motion = path.GetLinearMotion(eventLine.pathevent);
                                            motion.EndPoint = TransformPointByMatrix(safePoint, mat4);
                                            newPath.AppendLinearMotion(motion);
                                        }
                                        else
                                        {
                                            if (eventLine.linepoi.shap == CamPathMotionShapeType.Linear)
                                            {
                                                newPath.AppendLinearMotion(path.GetLinearMotion(eventLine.pathevent));
                                            }
                                            else if (eventLine.linepoi.shap == CamPathMotionShapeType.Circular)
                                            {
                                                newPath.AppendCircularMotion(path.GetCircularMotion(eventLine.pathevent));
                                            }
                                            else if (eventLine.linepoi.shap == CamPathMotionShapeType.Helical)
                                            {
                                                newPath.AppendHelixMotion(path.GetHelixMotion(eventLine.pathevent));
                                            }
                                            PathLinearMotion retract = newPath.NewPathLinearMotion();
                                            retract.EndPoint = TransformPointByMatrix(safePoint, mat4);
                                            retract.MotionType = CamPathMotionType.Departure;
                                            SetCustomFeedrate(retract, true);
                                            newPath.AppendLinearMotion(retract);
                                        }
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Linear)
                                    {
                                        newPath.AppendLinearMotion(path.GetLinearMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Circular)
                                    {
                                        newPath.AppendCircularMotion(path.GetCircularMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Helical)
                                    {
                                        newPath.AppendHelixMotion(path.GetHelixMotion(eventLine.pathevent));
                                    }
                                }
                                else if (path.GetToolpathEventType(eventLine.pathevent) == CamPathToolpathEventType.Ude)
                                {
                                    Ude ude = (Ude)GetUde2(path, eventLine.pathevent);
                                    AppendUde5(newPath, ude.UdeName);
                                }
                            }
                        }
                        else
                        {
                            // Middle leas are copied event by event with no height change.
                            foreach (EVENTLINE eventLine in leas[leaIndex].leaevens)
                            {
                                if (eventLine.linepoi != null)
                                {
                                    if (eventLine.linepoi.shap == CamPathMotionShapeType.Linear)
                                    {
                                        newPath.AppendLinearMotion(path.GetLinearMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Circular)
                                    {
                                        newPath.AppendCircularMotion(path.GetCircularMotion(eventLine.pathevent));
                                    }
                                    else if (eventLine.linepoi.shap == CamPathMotionShapeType.Helical)
                                    {
                                        newPath.AppendHelixMotion(path.GetHelixMotion(eventLine.pathevent));
                                    }
                                }
                                else if (path.GetToolpathEventType(eventLine.pathevent) == CamPathToolpathEventType.Ude)
                                {
                                    Ude ude = (Ude)GetUde2(path, eventLine.pathevent);
                                    AppendUde5(newPath, ude.UdeName);
                                }
                            }
                        }
                    }

                    // The stored time is the part's own sum from partTimes and leaves out the time
                    // of the overlap leas copied in.
                    SetOperationToolpathTime(newOperation, partTimes[index2]);
                    newOperations.Add(newOperation);
                }

                // The moved object is the operation field, not the oper argument; it is placed
                // after the NC_PROGRAM group in program order.
                CAMObject[] slect = new CAMObject[] { operation };
                NCGroup nCGroup = (NCGroup)FindNcGroupObject(workPart.CAMSetup.CAMGroupCollection, "NC_PROGRAM");
                workPart.CAMSetup.MoveObjects(CAMSetup.View.ProgramOrder, slect, nCGroup, CAMSetup.Paste.After);
                // Approval covers only the newly built operations, and the UI is then refreshed to
                // show them.
                ApproveCamObjects(workPart.CAMSetup, newOperations.ToArray());
                UfSession.UiOnt.Refresh();
            }
        }
    }
}
