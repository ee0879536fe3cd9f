/*
 * Splits one CAM operation's toolpath into several operations by machining time. DivideNEW reads
 * the spindle speed through a temporary feeds builder and totals the time of the shared loopCuts
 * field. It then packs the leads greedily into groups of about the given time and prefixes each
 * later group with the tail leads of the group before it. For each group it takes the operation
 * Tran returns, empties that operation's path and re-appends the group's motions and UDE events
 * from the source path, adding a descent from and a lift to one common clearance height. Finally
 * it moves the operation field's object after the MILL group and passes every created operation to
 * ApproveCamObjects.
 */
using BSPLINE;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System.Management;

using NXOpen.Utilities;

public partial class 刀轨编缉FORNX12
{
    // class members
    public void DivideNEW(NXOpen.CAM.CAMObject oper, Matrix4 mat4, double time, int chong)
    {
        // The feeds builder takes an array of objects, so the single operation is wrapped in a
        // one-element array.
        CAMObject[] camobjects = new NXOpen.CAM.CAMObject[1];
        camobjects[0] = oper;

        NXOpen.CAM.ObjectsFeedsBuilder objectsFeedsBuilder1;
        objectsFeedsBuilder1 = (NXOpen.CAM.ObjectsFeedsBuilder)MakeFeedsBuilder(workPart.CAMSetup, camobjects);

        // Spindle speed is read through the builder chain and is the only argument besides
        // loopCuts that GetPathTime uses to total the path time.
        double spindleRpm = GetInheritableValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(objectsFeedsBuilder1)));

        // The builder is destroyed as soon as the speed is read, and nothing below uses it.
        objectsFeedsBuilder1.Destroy();

        // loopCuts is the class field holding the analysed path. Its pathevent values are used
        // below as indices into oper's path, so it has to have been built from that same path.
        double leatime = GetPathTime(spindleRpm, loopCuts);

        List<List<LoopLea>> alp = new List<List<LoopLea>>();

        // Nothing is split when the total time does not exceed the limit, and an equal time counts
        // as fitting.
        if (!(leatime > time))
        {
            return;
        }

        double leatimemod = leatime % time;
        // A leftover under 30% of one segment is spread over the whole segments instead of
        // becoming a short last segment. With leatime 95 and time 30, the remainder is 5 and the
        // ratio 0.17; taking RoundDown(3.17) as 3, time becomes 30 + 5/3 ≈ 31.67. A remainder of
        // 10 gives a ratio of 0.33 and leaves time unchanged.
        if (leatimemod / time < 0.3)
        {
            //余量较小时平均分配到各段
            time = time + (leatimemod / RoundDown(leatime / time));
        }

        // s is the running time of the current group and conut1 its index. js[i] keeps group i's
        // accumulated time and alp[i] its leads, so the two lists grow together.
        double s = 0;
        int conut1 = 0;
        alp.Add(new List<LoopLea>());

        List<double> js = new List<double>();
        js.Add(s);

        //各个区域分开计算
        foreach (Loopcut areaall in loopCuts)
        {
            foreach (LoopArea leass in areaall.areas)
            {
                foreach (LoopLea key in leass.leas)
                {
                    // The test runs before the lead is added, so the lead that pushes s past time
                    // still joins the current group, and a group can exceed time by one lead. With
                    // time 10 and four leads of 4, the sums are 4, 8 and 12 in one group; the
                    // fourth lead opens a new group with s = 4, giving js = [12, 4].
                    if (!(s > time))
                    {
                        s = s + key.time;
                        js[conut1] = s;
                        alp[conut1].Add(key);
                    }
                    else
                    {
                        List<LoopLea> areasnew = new List<LoopLea>();
                        areasnew.Add(key);
                        alp.Add(areasnew);
                        conut1++;
                        // The new group's time restarts from the lead that opened it.
                        s = key.time;
                        js.Add(s);
                    }
                }
            }
        }

        //每段前面加上上一段末尾的重叠刀路
        if (GetLeadGroupCount(alp) > 1)
        {
            for (int g = 1; g < GetLeadGroupCount(alp); g++)
            {
                int added = 0;
                // Walking the previous group backwards and inserting each lead at index 0 keeps
                // those leads in their original order at the front of group g. The break comes
                // after the insert, so chong + 1 leads are copied, or the whole previous group if
                // it is shorter; with chong 1, the last two leads are copied.
                for (int p = alp[g - 1].Count - 1; p >= 0; p--)
                {
                    alp[g].Insert(0, alp[g - 1][p]);
                    added++;
                    if (added > chong)
                    {
                        break;
                    }
                }
            }
        }

        //寻找最后移刀线的高度
        LoopLea leafirst = GetFistLea(loopCuts[0]);

        LoopLea lealast = GetLastLea(loopCuts[GetLoopCutCount(loopCuts) - 1]);

        LoopLea[] lealast1 = new LoopLea[2];
        lealast1[0] = leafirst;
        lealast1[1] = lealast;

        // The clearance height comes from the first lead of the first loop cut and the last lead
        // of the last one. Every group's entry and exit use it.
        double leahei = GetLeaMoveHei(lealast1);

        List<CAMObject> created = new List<CAMObject>();

        // path11 is the source path. Every group reads its motions from here by pathevent and
        // writes only to its own operation's path.
        NXOpen.CAM.Path path11 = (NXOpen.CAM.Path)GetCamObjectPath(oper);

        // One group is still possible here because a group keeps the lead that crosses the limit.
        // For example, leads of 30 and 5 against time 30 stay together, and in that case nothing
        // is created.
        if (!(GetLeadGroupCount(alp) > 1))
        {
            return;
        }

        for (int i = 0; i < GetLeadGroupCount(alp); i++)
        {
            List<LoopLea> change11 = alp[i];

            Operation cope = Tran((Operation)oper);

            // The UiOnt refresh runs after each Tran call, before the new operation's path is
            // read.
            ufSession.UiOnt.Refresh();

            NXOpen.CAM.Path path1 = (NXOpen.CAM.Path)GetCamObjectPath(cope);
            // The target path is emptied so that it holds only this group's events.
            Empty(path1);

            for (int j = 0; j < change11.Count; j++)
            {
                // The first lead of a group gets the descent from clearance height and the last
                // lead gets the lift back to it. Leads in between are copied as they are.
                if (j == 0)
                {
                    //第一段进刀，从安全高度下刀
                    bool first = true;
                    foreach (EVENTLINE line in change11[j].leaevens)
                    {
                        if (line.linepoi != null)
                        {
                            // first stays true until a motion ending below leahei is met. Motions
                            // before it are copied unchanged, and only that one motion is replaced
                            // by the entry moves.
                            if (first && line.linepoi.endpoint.Z < leahei)
                            {
                                Point3d lines1 = line.linepoi.endpoint;
                                Point3d lines = default(Point3d);
                                lines.X = lines1.X;
                                lines.Y = lines1.Y;
                                lines.Z = leahei;
                                Point3d raised = lines;

                                // A linear source motion is reused and re-pointed, while any other
                                // shape gets a fresh linear motion on path1. An arc or helix at
                                // that position is therefore not copied.
                                PathLinearMotion linear = line.linepoi.ShapeType == CamPathMotionShapeType.Linear ? (PathLinearMotion)GetLinearMotion7(path11, line.pathevent) : (PathLinearMotion)NewLinearMotion(path1);
                                // The raised point keeps the motion's X and Y with Z set to
                                // leahei, and like every written point it is mapped through mat4.
                                SetLinearMotionEndPoint(linear, TransformPoint(raised, mat4));
                                AppendLinearMove(path1, linear);

                                // When the lead has no approach, the same motion object is pointed
                                // back at its true end point and appended again as an Approach
                                // move. This gives the descent from clearance height.
                                if (change11[j].approach == null)
                                {
                                    SetLinearMotionEndPoint(linear, CoordinateMath.CysPoi3MultMat4(lines1, mat4));
                                    SetMotionType(linear, CamPathMotionType.Approach);
                                    AppendLinearMove(path1, linear);
                                }
                                first = false;
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion linear = (PathLinearMotion)GetLinearMotion7(path11, line.pathevent);
                                AppendLinearMove(path1, linear);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circular = (PathCircularMotion)ReadCircularMotion(path11, line.pathevent);
                                AppendCircularMove(path1, circular);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion helix = (PathHelixMotion)ReadHelixMotion(path11, line.pathevent);
                                AppendHelixMove(path1, helix);
                            }
                        }
                        else if (GetToolpathEventType3(path11, line.pathevent) == CamPathToolpathEventType.Ude)
                        {
                            NXOpen.CAM.Ude ude = (NXOpen.CAM.Ude)GetUdeForEvent(path11, line.pathevent);
                            path1.AppendUde((string)GetUdeName(ude));
                        }
                    }
                    // A group of one lead also needs the lift to clearance height.
                    if (j == GetLoopEdgeCount(change11) - 1)
                    {
                        // The lift goes straight up from the end of the lead's last move at a
                        // custom feed rate. It is skipped if that move already ends at or above
                        // leahei or if the lead has no final move.
                        EVENTLINE lastMove = GetLeaLastMove(change11[j]);
                        if (lastMove != null && lastMove.linepoi != null && lastMove.linepoi.endpoint.Z < leahei)
                        {
                            Point3d raised = new Point3d(lastMove.linepoi.endpoint.X, lastMove.linepoi.endpoint.Y, leahei);
                            PathLinearMotion departure = (PathLinearMotion)NewLinearMotion(path1);
                            SetLinearMotionEndPoint(departure, TransformPoint(raised, mat4));
                            departure.MotionType = CamPathMotionType.Departure;
                            SetCustomFeedrate(departure, true);
                            AppendLinearMove(path1, departure);
                        }
                    }
                }
                else if (j == GetLoopEdgeCount(change11) - 1)
                {
                    //最后一段退刀，抬到安全高度
                    EVENTLINE lastMove = GetLeaLastMove(change11[j]);
                    foreach (EVENTLINE line in change11[j].leaevens)
                    {
                        if (line.linepoi != null)
                        {
                            // Only the lead's final move, matched by reference, is changed, and
                            // only when it ends below leahei. Every other event is copied as in
                            // the middle leads.
                            if (ReferenceEquals(line, lastMove) && line.linepoi.endpoint.Z < leahei)
                            {
                                Point3d lines1 = line.linepoi.endpoint;
                                Point3d lines = default(Point3d);
                                lines.X = lines1.X;
                                lines.Y = lines1.Y;
                                lines.Z = leahei;
                                Point3d raised = lines;

                                // When the lead already has departure events, its final move is
                                // re-pointed to the raised point, so the lift replaces that move's
                                // original end. Otherwise the move is copied as is and a separate
                                // Departure move to the raised point follows.
                                if (GetEventLineCount(change11[j].departure) != 0)
                                {
                                    PathLinearMotion linear = path11.GetLinearMotion(line.pathevent);
                                    SetLinearMotionEndPoint(linear, TransformPoint(raised, mat4));
                                    AppendLinearMove(path1, linear);
                                }
                                else
                                {
                                    if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                                    {
                                        PathLinearMotion linear = (PathLinearMotion)GetLinearMotion7(path11, line.pathevent);
                                        AppendLinearMove(path1, linear);
                                    }
                                    else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                                    {
                                        PathCircularMotion circular = (PathCircularMotion)ReadCircularMotion(path11, line.pathevent);
                                        path1.AppendCircularMotion(circular);
                                    }
                                    else if (line.linepoi.ShapeType == CamPathMotionShapeType.Helical)
                                    {
                                        PathHelixMotion helix = (PathHelixMotion)ReadHelixMotion(path11, line.pathevent);
                                        path1.AppendHelixMotion(helix);
                                    }

                                    PathLinearMotion departure = (PathLinearMotion)NewLinearMotion(path1);
                                    SetLinearMotionEndPoint(departure, TransformPoint(raised, mat4));
                                    departure.MotionType = CamPathMotionType.Departure;
                                    SetCustomFeedrate(departure, true);
                                    AppendLinearMove(path1, departure);
                                }
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion linear = (PathLinearMotion)GetLinearMotion7(path11, line.pathevent);
                                AppendLinearMove(path1, linear);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circular = path11.GetCircularMotion(line.pathevent);
                                path1.AppendCircularMotion(circular);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion helix = (PathHelixMotion)ReadHelixMotion(path11, line.pathevent);
                                AppendHelixMove(path1, helix);
                            }
                        }
                        else if (GetToolpathEventType3(path11, line.pathevent) == CamPathToolpathEventType.Ude)
                        {
                            NXOpen.CAM.Ude ude = (NXOpen.CAM.Ude)GetUdeForEvent(path11, line.pathevent);
                            AppendUdeName(path1, GetUdeName(ude));
                        }
                    }
                }
                else
                {
                    // Middle leads, including overlap leads copied from the previous group, are
                    // replayed unchanged.
                    foreach (EVENTLINE line in change11[j].leaevens)
                    {
                        if (line.linepoi != null)
                        {
                            if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion linear = (PathLinearMotion)GetLinearMotion7(path11, line.pathevent);
                                AppendLinearMove(path1, linear);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circular = (PathCircularMotion)ReadCircularMotion(path11, line.pathevent);
                                AppendCircularMove(path1, circular);
                            }
                            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion helix = (PathHelixMotion)ReadHelixMotion(path11, line.pathevent);
                                AppendHelixMove(path1, helix);
                            }
                        }
                        else if (GetToolpathEventType3(path11, line.pathevent) == CamPathToolpathEventType.Ude)
                        {
                            string udename = path11.GetUde(line.pathevent).UdeName;//英文的事件
                            AppendUdeName(path1, udename);
                        }
                    }
                }
            }

            // js[i] is the time accumulated during grouping, so it leaves out the overlap leads
            // prefixed to this group.
            SetOperationTime(cope, js[i]);
            created.Add(cope);
        }

        CAMObject[] moved = new NXOpen.CAM.CAMObject[1];
        // The object moved is the class field operation, not the oper parameter. It is pasted
        // after the MILL group in program order view.
        moved[0] = operation;

        NXOpen.CAM.NCGroupCollection nCGroupCollection1;
        nCGroupCollection1 = (NXOpen.CAM.NCGroupCollection)GetCamGroupCollection(GetCamSetup(workPart));
        NXOpen.CAM.NCGroup group1;
        group1 = nCGroupCollection1.FindObject("MILL");
        MoveCamObjects(workPart.CAMSetup, NXOpen.CAM.CAMSetup.View.ProgramOrder, moved, group1, NXOpen.CAM.CAMSetup.Paste.After);

        //最后合成NC程序
        ApproveCamObjects(workPart.CAMSetup, ToCamObjectArray(created));

        RefreshUfUi(ufSession.UiOnt);
    }
}
