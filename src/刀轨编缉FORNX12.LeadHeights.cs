/*
 * Raises the entry and exit of a lead loop to a given Z height, both in the NX tool path and in
 * the cached EVENTLINE records. SetLeaMoveHei lifts the loop's first-move end and, if needed,
 * inserts an approach back down; it then lifts the last-move end and, if needed, adds a departure.
 * It passes the loop to SetLeaStrMoveHei so the following loop's entry starts from the new exit.
 * Changed records are collected in edits, and new records in adds and eventLines2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using Plane = NXOpen.Plane;
using Spline = NXOpen.Spline;
using NXOpenUI;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 刀轨编缉FORNX12
{
    // 设置进退刀位置 层深 CL Z层高度
    public void SetLeaMoveHei(LoopLea lea, double Hight, Matrix4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {

            // The first move's end is where the entry is lifted; the last move's end is where the
            // exit is lifted.
            EVENTLINE FristMove = GetLeaFistMove(lea);
            EVENTLINE LastMove = GetLeaLastMove(lea); //退刀最后一条轨迹      

            Point3d endcl = FristMove.linepoi.endpoint; //终点进刀
            Point3d stacl = LastMove.linepoi.endpoint; //退刀终点

            // 进刀部分逻辑
            bool UpOrDown = (endcl.Z < Hight);//判断刀轨是在上方还是在下方
            // Only an end strictly below Hight is raised; at or above it the entry is left
            // untouched. Example: endcl (10,5,-2) with Hight 3 gives curPoint (10,5,3).
            if (UpOrDown)
            {
                Point3d curPoint = new Point3d();
                curPoint.X = endcl.X;
                curPoint.Y = endcl.Y;
                curPoint.Z = Hight;

                // linepoi keeps the untransformed point, while the tool path receives the point
                // multiplied by mat4.
                PathLinearMotion startMotion = (PathLinearMotion)GetLinearMotion7(toolPath, FristMove.pathevent);//查询出一条轨迹
                SetLinearMotionEndPoint(startMotion, BSPLINE.CoordinateMath.CysPoi3MultMat4(curPoint, mat4));   //设置进刀第一条的终点位置为抬刀点
                PathMotionExtensions.ModifyLinearMotion(toolPath, startMotion, ref FristMove.pathevent);
                FristMove.linepoi.endpoint = curPoint;
                //判断lea是否发生了修改
                bool  aFirstMLeaRe = !edits.ContainsKey(FristMove.Number);
                // The ContainsKey check lets a record touched by an earlier call stay listed once,
                // since Dictionary.Add throws on a duplicate key.
                if ( aFirstMLeaRe )
                {
                    edits.Add(FristMove.Number, FristMove);//将进刀第一条信息记入字典
                }

                // An existing approach only needs its start moved up; otherwise a new approach
                // must carry the tool from the raised point back down to the original end.
                if (lea.approach != null)
                {
                    lea.approach.linepoi.starpoint = curPoint;
                    bool approchRes = !edits.ContainsKey(lea.approach.Number);
                    if ( approchRes )
                    {
                        edits.Add(lea.approach.Number, lea.approach);
                    }
                }
                else
                {
                    // The same motion object, already written back at the raised point, is reused:
                    // its end is reset to the original endcl, it becomes FirstCut, and it is
                    // inserted after the first move as a new event.
                    SetLinearMotionEndPoint(startMotion, TransformPoint(endcl, mat4));
                    SetMotionType(startMotion, CamPathMotionType.FirstCut);

                    // In the example, the first move now ends at (10,5,3), and the inserted event
                    // runs from (10,5,3) down to (10,5,-2).
                    PathEvent endEvent1 = (PathEvent)AddLinearMotion7(toolPath, startMotion, CamPathToolpathEventLocation.After, FristMove.pathevent); //插入移动事件
                    //设置进刀后一条
                    EVENTLINE strGeometry = new EVENTLINE();
                    strGeometry.LeadIn = lea;
                    strGeometry.linepoi = new Linepoint() { starpoint = curPoint, endpoint = endcl, Feed = true, ShapeType = CamPathMotionShapeType.Linear, MotionType = CamPathMotionType.FirstCut };
                    //插入到进退刀的数据结构中
                    lea.approach = strGeometry;
                    lea.leaevens.Insert(lea.leaevens.IndexOf(FristMove) + 1, strGeometry);
                    strGeometry.pathevent = endEvent1;
                    // The new number is the largest key plus one; keys {0,1,7} give 8. Aggregate
                    // without a seed throws on an empty dictionary, so eventLines2 must already
                    // hold entries.
                    int key = this.eventLines2.Aggregate((aCurMax, aNext) => aNext.Key > aCurMax.Key ? aNext : aCurMax).Key;
                    strGeometry.Number = key + 1;
                    this.eventLines2.Add(key + 1, strGeometry);
                    adds.Add(key + 1, strGeometry);
                }

                LoopLea beforlea = GetBeforLea(lea);
                // When GetBeforLea returns this same loop, nothing precedes it and the move starts
                // at the raised point. Otherwise the previous loop's exit is raised first and its
                // returned end becomes this move's start.
                Point3d beforEnd = ReferenceEquals(beforlea, lea) ? curPoint : SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
                lea.stapoi = curPoint;
                FristMove.linepoi.starpoint = beforEnd;

                // Start points propagate upward only for the first area of the loopcut and for the
                // first loopcut in loopCuts.
                if (lea.area.loopcut.areas.IndexOf(lea.area) == 0)
                {
                    lea.area.stapoi = curPoint;
                }
                if (loopCuts.IndexOf(lea.area.loopcut) == 0)
                {
                    lea.area.loopcut.stapoi = curPoint;
                }
            }

        // 退刀部分逻辑
        {
            bool sylvia = stacl.Z < Hight;//判断刀轨是在上方还是在下方
            // An exit at or above Hight returns here, so the following loop's entry is not
            // adjusted by this call.
            if (!sylvia)
            {
                return;
            }
            Point3d curPoint = new Point3d();
            curPoint.X = stacl.X;
            curPoint.Y = stacl.Y;
            curPoint.Z = Hight; //抬刀点

            // With departure events present, the last move's end is lifted in place; with none, a
            // separate departure motion is appended.
            if (GetEventLineCount(lea.departure) != 0)
            {
                PathLinearMotion endMotion = (PathLinearMotion)GetLinearMotion7(toolPath, LastMove.pathevent);//查询出一条轨迹
                SetLinearMotionEndPoint(endMotion, TransformPoint(curPoint, mat4));   //设置退刀最后一条的终点位置为抬刀点
                PathMotionExtensions.ModifyLinearMotion(toolPath, endMotion, ref LastMove.pathevent);
                LastMove.linepoi.endpoint = curPoint;
                //判断lea是否发生了修改
                bool cutMValue = !edits.ContainsKey(LastMove.Number);
                if (cutMValue)
                {
                    edits.Add(LastMove.Number, LastMove);
                }
            }
            else
            {
                    // The departure is a new linear motion of type Departure with a custom feed
                    // rate, placed right after the last move, so it climbs from stacl to curPoint.
                    PathLinearMotion departureMotion = (PathLinearMotion)NewLinearMotion(toolPath);
                    SetLinearMotionEndPoint(departureMotion, TransformPoint(curPoint, mat4));
                    departureMotion.MotionType = CamPathMotionType.Departure;
                    departureMotion.IsCustomFeedrate = true;
                    PathEvent endEvent2 = (PathEvent)AddLinearMotion7(toolPath, departureMotion, CamPathToolpathEventLocation.After, LastMove.pathevent); //插入移动事件

                    //设置退刀后一条
                    EVENTLINE departureLine = new EVENTLINE();
                    departureLine.LeadIn = lea;
                    lea.departure.Add(departureLine);
                    lea.leaevens.Add(departureLine);
                    departureLine.linepoi = new Linepoint() { starpoint = stacl, endpoint = curPoint, Feed = true, ShapeType = CamPathMotionShapeType.Linear, MotionType = CamPathMotionType.Departure };
                    departureLine.pathevent = endEvent2;
                    // Numbered the same way as the inserted approach: largest key in eventLines2
                    // plus one.
                    int indexkey = this.eventLines2.Aggregate((aCurMax, aNext) => aNext.Key > aCurMax.Key ? aNext : aCurMax).Key;
                    departureLine.Number = indexkey + 1;
                    this.eventLines2.Add(indexkey + 1, departureLine);
                    adds.Add(indexkey + 1, departureLine);
            }

            // endpoi must be set before the next call, because SetLeaStrMoveHei reads
            // beforlea.endpoi as the start of the next loop's first move.
            lea.endpoi = curPoint;
            LoopLea afterlea = GetAfterLea(lea); //过渡刀轨
            // The current loop is passed as beforlea, so the next loop links to this raised exit
            // instead of searching for its predecessor again.
            SetLeaStrMoveHei(afterlea, lea, Hight, mat4, ref edits, ref adds);

            // The area takes on the new end point only when this loop is its last one, and the
            // loopcut only when that area is also its last.
            if (lea.area.leas.IndexOf(lea) == lea.area.leas.Count - 1)
            {
                lea.area.endpoi = curPoint;
            }
            if (lea.area.leas.IndexOf(lea) == lea.area.leas.Count - 1 && lea.area.loopcut.areas.IndexOf(lea.area) == lea.area.loopcut.areas.Count - 1)
            {
                lea.area.loopcut.endpoi = curPoint;
            }
        }   
    }

    /// <summary>
    /// Raises one loop's entry as in SetLeaMoveHei's entry part, linking its first move to the
    /// preceding loop's end. When beforlea is null, the predecessor is looked up and its exit
    /// raised; when given, its endpoi is taken as already final.
    /// </summary>
    public void SetLeaStrMoveHei(LoopLea lea, LoopLea beforlea, double Hight, Matrix4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {

        EVENTLINE FristMove = GetLeaFistMove(lea);//得到进刀轨第一条刀轨信息
        Point3d firstEnd = FristMove.linepoi.endpoint;

        // The same strict below-Hight test as the entry in SetLeaMoveHei.
        if (firstEnd.Z < Hight)
        {
            Point3d curtPoint = new Point3d();
            curtPoint.X = firstEnd.X;
            curtPoint.Y = firstEnd.Y;
            curtPoint.Z = Hight; //抬刀点

            PathLinearMotion positionMotion = (PathLinearMotion)GetLinearMotion7(toolPath, FristMove.pathevent);
            SetLinearMotionEndPoint(positionMotion, TransformPoint(curtPoint, mat4));
            PathMotionExtensions.ModifyLinearMotion(toolPath, positionMotion, ref FristMove.pathevent);
            FristMove.linepoi.endpoint = curtPoint;
            bool UpOrDateFistMove = !edits.ContainsKey(FristMove.Number);
            if (UpOrDateFistMove)
            {
                edits.Add(FristMove.Number, FristMove);
            }

            // An existing approach only gets its start moved to the raised point, and is recorded
            // in edits once.
            if (lea.approach != null)
            {
                lea.approach.linepoi.starpoint = curtPoint;
                bool CanChepCl = edits.ContainsKey(lea.approach.Number);//判断进刀是否发生过修改
                if (!CanChepCl)
                {
                    edits.Add(lea.approach.Number, lea.approach);
                }
            }
            else
            {
                // The first move's motion is reused: reset to its original end as FirstCut and
                // inserted after the first move, forming the descent.
                SetLinearMotionEndPoint(positionMotion, TransformPoint(firstEnd, mat4));
                SetMotionType(positionMotion, CamPathMotionType.FirstCut);

                PathEvent endEvents = (PathEvent)AddLinearMotion7(toolPath, positionMotion, CamPathToolpathEventLocation.After, FristMove.pathevent); //插入移动事件

                EVENTLINE strGeometry = new EVENTLINE();
                strGeometry.LeadIn = lea;
                strGeometry.linepoi = new Linepoint() { starpoint = curtPoint, endpoint = firstEnd, Feed = true, ShapeType = CamPathMotionShapeType.Linear, MotionType = CamPathMotionType.FirstCut };
                //插入到进退刀的数据结构中
                strGeometry.pathevent = endEvents;
                // The new approach takes the largest key plus one in eventLines2, which must not
                // be empty.
                int key = this.eventLines2.Aggregate((aCurMax, aNext) => aNext.Key > aCurMax.Key ? aNext : aCurMax).Key;
                strGeometry.Number = key + 1;
                lea.approach = strGeometry;
                lea.leaevens.Insert(lea.leaevens.IndexOf(FristMove) + 1, strGeometry);
                this.eventLines2.Add(key + 1, strGeometry);
                adds.Add(key + 1, strGeometry);
            }

            Point3d endpointm;
            // Null means no caller supplied the preceding loop, so it is found here and its exit
            // raised through SetLeaEndMoveHei.
            if (beforlea == null)
            {
                beforlea = GetBeforLea(lea);//得到beforlea
                if (!ReferenceEquals(beforlea, lea))
                {
                    endpointm = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
                }
                else
                {
                    endpointm = curtPoint;
                }
            }
            else
            {
                // A supplied predecessor has already been raised by its caller, so its stored end
                // is used as is.
                endpointm = beforlea.endpoi;
            }
            lea.stapoi = curtPoint;
            FristMove.linepoi.starpoint = endpointm;

            if (lea.area.loopcut.areas.IndexOf(lea.area) == 0)
            {
                lea.area.stapoi = curtPoint;
            }
            if (loopCuts.IndexOf(lea.area.loopcut) == 0)
            {
                lea.area.loopcut.stapoi = curtPoint;
            }
        }
        else
        {
            // With no raise needed, the first move still starts from the predecessor's possibly
            // moved end, so it is recorded as edited.
            FristMove.linepoi.starpoint = beforlea.endpoi;
            bool UpOrDateFistMove = !edits.ContainsKey(FristMove.Number);
            if (UpOrDateFistMove)
            {
                edits.Add(FristMove.Number, FristMove);
            }
        }
    }
}
