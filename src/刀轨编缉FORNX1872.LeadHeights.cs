/*
 * Lifts the entry and exit points of a lead segment (LoopLea) of an NX CAM tool path to a given
 * height, editing the NX path motions and this program's EVENTLINE records together. SetLeaMoveHei
 * handles both ends of one segment. It raises the first move's end point and makes sure an
 * approach move drops back to the original point. It then raises the last move's end, or appends a
 * departure move, and carries the change to neighbouring segments through SetLeaEndMoveHei and
 * SetLeaStrMoveHei. Record points are local and are passed through mat4 before being written into
 * NX motions; changed records go into edits, new ones into eventLines and adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.CAM;
using BSPLINE;
public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Hight is the target Z in local coordinates, and an end is moved only when its Z lies below
    /// it. For example, a first move ending at Z 2 with Hight 10 ends at (x, y, 10) afterwards; a
    /// second call with the same height finds Z equal, not lower, and raises nothing more.
    /// </summary>
    public void SetLeaMoveHei(LoopLea lea, double Hight, NXOpen.Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE afterevent = GetLeaFistMove(lea);//入刀动作的刀路运动
        EVENTLINE beforevent = GetLeaLastMove(lea);
        Point3d ptstepom = afterevent.linepoi.endpoint;
        Point3d ptlaeomed = beforevent.linepoi.endpoint;//离开动作结束点
        bool morehei = ptstepom.Z < Hight;
        //升刀点位
        if (morehei)
        {
            Point3d ptleasom = ptstepom;
            ptleasom.Z = Hight;
            // The NX motion is fetched, given the raised end point converted through mat4, and
            // written back, so the path and the EVENTLINE record hold the same point.
            NXOpen.CAM.PathLinearMotion movelinear = (NXOpen.CAM.PathLinearMotion)GetLinearMotion8(toolPath, afterevent.pathevent);
            movelinear.EndPoint = CoordinateSystemMath2.CysPoi3MultMat4(ptleasom, mat4);
            ModifyLinearMotion3(toolPath, movelinear, afterevent.pathevent);
            afterevent.linepoi.endpoint = ptleasom;
            if (!edits.ContainsKey(afterevent.Number))
            {
                edits.Add(afterevent.Number, afterevent);
            }
            //入刀运动
            if (lea.approach != null)
            {
                lea.approach.linepoi.starpoint = ptleasom;
                if (!edits.ContainsKey(lea.approach.Number))
                {
                    edits.Add(lea.approach.Number, lea.approach);
                }
            }
            else
            {
                // With no approach, the same motion object is reset to the original low point,
                // typed FirstCut and inserted after the raised move. This creates a feed move
                // straight down from ptleasom to ptstepom.
                SetEndPoint(movelinear, CoordinateSystemMath2.CysPoi3MultMat4(ptstepom, mat4));
                SetMotionType(movelinear, NXOpen.CAM.CamPathMotionType.FirstCut);
                NXOpen.CAM.PathEvent movelinearevent = toolPath.AddLinearMotion(movelinear, CamPathToolpathEventLocation.After, afterevent.pathevent);
                //添加刀路事件
                EVENTLINE evett = new EVENTLINE();
                evett.Lea = lea;
                evett.linepoi = new Linepoint
                {
                    starpoint = ptleasom,
                    endpoint = ptstepom,
                    Feed = true,
                    ShapeType = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    MotionType = NXOpen.CAM.CamPathMotionType.FirstCut
                };
                lea.approach = evett;//添加入刀的事件管理
                // The new record is placed right after afterevent in leaevens, so the segment's
                // list keeps path order.
                lea.leaevens.Insert(lea.leaevens.IndexOf(afterevent) + 1, evett);
                evett.pathevent = movelinearevent;
                // The new number is the largest existing key plus one; for keys 3, 7 and 12 it is
                // 13. Aggregate throws on an empty dictionary, so eventLines must already hold a
                // record.
                int nums = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y).Key;
                evett.Number = nums + 1;
                eventLines.Add(nums + 1, evett);
                adds.Add(nums + 1, evett);
            }
            // The previous segment's exit is raised too. Its returned end point becomes the start
            // of the raised first move, so the link between the two segments runs at height.
            LoopLea beforlea = GetBeforLea(lea);
            Point3d bPoiMo = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
            lea.stapoi = ptleasom;
            afterevent.linepoi.starpoint = bPoiMo;
            // Only the first area of its loop cut, and only the first loop cut, take the raised
            // point as their start.
            if (lea.area.loopcut.areas.IndexOf(lea.area) == 0)
            {
                lea.area.stapoi = ptleasom;
            }
            if (loopCuts.IndexOf(lea.area.loopcut) == 0)
            {
                lea.area.loopcut.stapoi = ptleasom;
            }
        }
        //避让运动处理
        bool endmorehei = ptlaeomed.Z < Hight;
        // Exit handling does not depend on whether the entry was raised. Returning here skips only
        // the exit and the link to the next segment.
        if (!endmorehei)
        {
            return;
        }
        Point3d ptleaend = ptlaeomed;
        ptleaend.Z = Hight;
        // When departure moves exist, the last move's end is lifted in place. Otherwise a new
        // Departure move with custom feed is appended after it, running from the old exit up to
        // the raised point.
        if (lea.departure.Count != 0)
        {
            NXOpen.CAM.PathLinearMotion lastlinear = (NXOpen.CAM.PathLinearMotion)GetLinearMotion8(toolPath, beforevent.pathevent);
            SetEndPoint(lastlinear, TransformPoint(ptleaend, mat4));
            ModifyLinearMotion3(toolPath, lastlinear, beforevent.pathevent);
            beforevent.linepoi.endpoint = ptleaend;
            if (!edits.ContainsKey(beforevent.Number))
            {
                edits.Add(beforevent.Number, beforevent);
            }
        }
        else
        {
            //添加提刀点
            NXOpen.CAM.PathLinearMotion moveLinear = toolPath.NewPathLinearMotion();
            moveLinear.EndPoint = TransformPoint(ptleaend, mat4);
            SetMotionType(moveLinear, NXOpen.CAM.CamPathMotionType.Departure);
            SetCustomFeedrate(moveLinear, true);
            NXOpen.CAM.PathEvent movelinearevent = (NXOpen.CAM.PathEvent)AddLinearMotion8(toolPath, moveLinear, CamPathToolpathEventLocation.After, beforevent.pathevent);
            //添加刀路事件
            EVENTLINE evett = new EVENTLINE();
            evett.Lea = lea;
            lea.departure.Add(evett);
            // Add appends because the departure is the segment's last event.
            lea.leaevens.Add(evett);
            evett.linepoi = new Linepoint
            {
                starpoint = ptlaeomed,
                endpoint = ptleaend,
                Feed = true,
                ShapeType = NXOpen.CAM.CamPathMotionShapeType.Linear,
                MotionType = NXOpen.CAM.CamPathMotionType.Departure
            };
            evett.pathevent = movelinearevent;
            int nums = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y).Key;
            evett.Number = nums + 1;
            eventLines.Add(nums + 1, evett);
            adds.Add(nums + 1, evett);
        }
        lea.endpoi = ptleaend;
        LoopLea nextlea = GetAfterLea(lea);
        // Passing lea lets the next segment start from this segment's new endpoi without looking
        // it up again.
        SetLeaStrMoveHei(nextlea, lea, Hight, mat4, ref edits, ref adds);
        // Only the area, and the loop cut, that this lea ends take this as their end point.
        if (ReferenceEquals(GetLastLea(lea.area), lea))
        {
            lea.area.endpoi = ptleaend;
        }
        if (ReferenceEquals(GetLastLea(lea.area.loopcut), lea))
        {
            lea.area.loopcut.endpoi = ptleaend;
        }
    }
    /// <summary>
    /// Raises only the entry of lea. When beforlea is given, its endpoi is where the first move
    /// starts; when it is null, the previous segment is found and its exit raised through
    /// SetLeaEndMoveHei.
    /// </summary>
    public void SetLeaStrMoveHei(LoopLea lea, LoopLea beforlea,double Hight, NXOpen.Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits,ref Dictionary<int,EVENTLINE> adds)
    {
        EVENTLINE stepom = GetLeaFistMove(lea);
        Point3d ptstepom = stepom.linepoi.endpoint;//开始动作前结束点
        bool morehei = ptstepom.Z < Hight;
        if (!morehei)
        {
            // Without beforlea the previous segment is looked up, as below; a single-segment loop
            // has none to link to.
            if (beforlea == null)
            {
                beforlea = GetBeforLea(lea);
                if (beforlea == lea)
                {
                    return;
                }
            }
            // The entry is not raised here, but the first move is still re-linked to start at the
            // previous segment's end point, which may have just been raised.
            stepom.linepoi.starpoint = beforlea.endpoi;
            if (!edits.ContainsKey(stepom.Number))
            {
                edits.Add(stepom.Number, stepom);
            }
            return;
        }

        Point3d ptleasom = ptstepom;
        ptleasom.Z = Hight;

        NXOpen.CAM.PathLinearMotion movelinearold = (NXOpen.CAM.PathLinearMotion)GetLinearMotion8(toolPath, stepom.pathevent);
        SetEndPoint(movelinearold, TransformPoint(ptleasom, mat4));
        ModifyLinearMotion3(toolPath, movelinearold, stepom.pathevent);
        stepom.linepoi.endpoint = ptleasom;
        if (!edits.ContainsKey(stepom.Number))
        {
            edits.Add(stepom.Number, stepom);
        }
        if (lea.approach != null)
        {
            lea.approach.linepoi.starpoint = ptleasom;
            if (!edits.ContainsKey(lea.approach.Number))
            {
                edits.Add(lea.approach.Number, lea.approach);
            }
        }
        else
        {
            // Same approach insertion as in SetLeaMoveHei: the motion is reset to the low point,
            // typed FirstCut and added after the raised first move.
            SetEndPoint(movelinearold, TransformPoint(ptstepom, mat4));
            SetMotionType(movelinearold, NXOpen.CAM.CamPathMotionType.FirstCut);
            NXOpen.CAM.PathEvent movelinearevent = (NXOpen.CAM.PathEvent)AddLinearMotion8(toolPath, movelinearold, CamPathToolpathEventLocation.After, stepom.pathevent);

            //添加刀路事件
            EVENTLINE evett = new EVENTLINE();
            evett.Lea = lea;
            evett.linepoi = new Linepoint
            {
                starpoint = ptleasom,
                endpoint = ptstepom,
                Feed = true,
                ShapeType = NXOpen.CAM.CamPathMotionShapeType.Linear,
                MotionType = NXOpen.CAM.CamPathMotionType.FirstCut
            };
            evett.pathevent = movelinearevent;
            int nums = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y).Key;
            evett.Number = nums + 1;
            lea.approach = evett;
            lea.leaevens.Insert(lea.leaevens.IndexOf(stepom) + 1, evett);
            eventLines.Add(nums + 1, evett);
            adds.Add(nums + 1, evett);
        }

        Point3d bPoiMo;
        if (beforlea == null)
        {
            beforlea = GetBeforLea(lea);
            // GetBeforLea returning lea itself means the loop has one segment, so the first move
            // starts from its own raised point.
            if (beforlea != lea)
            {
                bPoiMo = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
            }
            else
            {
                bPoiMo = ptleasom;
            }
        }
        else
        {
            bPoiMo = beforlea.endpoi;
        }
        lea.stapoi = ptleasom;
        stepom.linepoi.starpoint = bPoiMo;
        if (lea.area.loopcut.areas.IndexOf(lea.area) == 0)
        {
            lea.area.stapoi = ptleasom;
        }
        if (loopCuts.IndexOf(lea.area.loopcut) == 0)
        {
            lea.area.loopcut.stapoi = ptleasom;
        }
    }
}
