/*
 * Lifts the entry and exit of a lea in an NX CAM tool path to a given height, editing the NX
 * motions and the in-memory EVENTLINE model together. SetLeaMoveHei handles both ends of one lea.
 * A low entry is raised and bridged back down with an approach move. A low exit is raised either
 * by moving lastMove's end or by appending a new departure move. Each raised end also relinks the
 * neighbouring lea, through SetLeaEndMoveHei for the previous one and SetLeaStrMoveHei for the
 * next, so consecutive moves stay joined. Model points stay in the local frame and are converted
 * with mat4 only when written to NX; edited events are collected in edits, and created ones go
 * into eventLines and adds under a new Number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Linq;
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.Features;
using NXOpen.Assemblies;
using NXOpen.GeometricUtilities;
using BSPLINE;//使用bsp项目的样条插值算法工具类曲线、曲面类
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Xml.Linq;
using NXOpen.BlockStyler.UI;

using System.Management;


public partial class 刀轨编缉FORNX1953
{
      /// <summary>
      /// Raises the entry and the exit of lea to Hight independently, each only when its point lies
      /// below Hight, and records every touched EVENTLINE in edits or adds.
      /// </summary>
      public void SetLeaMoveHei(LoopLea lea, double Hight, Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
        {
            EVENTLINE firstMove = GetLeaFistMove(lea);
            EVENTLINE lastMove = GetLeaLastMove(lea);
            Point3d kaiqinEndPoi = firstMove.linepoi.endpoint;
            Point3d qieruEndPoi = lastMove.linepoi.endpoint;

            // Example: a first move ending at (10, 20, -5) with Hight 2 is shortened to end at
            // (10, 20, 2), and an approach from there to (10, 20, -5) supplies the descent.
            if (kaiqinEndPoi.Z < Hight)
            {
                Point3d startpoi = new Point3d(kaiqinEndPoi.X, kaiqinEndPoi.Y, Hight);
                PathLinearMotion motion = ToolPath.GetLinearMotion(firstMove.pathevent);
                motion.EndPoint = CoordinateSystemTransforms.CysPoi3MultMat4(startpoi, mat4);
                ToolPath.ModifyLinearMotion(motion, firstMove.pathevent);
                firstMove.linepoi.endpoint = startpoi;
                if (!edits.ContainsKey(firstMove.Number))
                {
                    edits.Add(firstMove.Number, firstMove);
                }

                // An existing approach only has its model start point moved; the NX motion of that
                // approach is left as it is.
                if (lea.approach != null)
                {
                    lea.approach.linepoi.starpoint = startpoi;
                    if (!edits.ContainsKey(lea.approach.Number))
                    {
                        edits.Add(lea.approach.Number, lea.approach);
                    }
                }
                else
                {
                    // The motion already written to the first move is reused as the template for
                    // the new approach; resetting its end to the original low point makes the
                    // added event descend after the raised first move.
                    motion.EndPoint = CoordinateSystemTransforms.CysPoi3MultMat4(kaiqinEndPoi, mat4);
                    SetLinearMotionType(motion, CamPathMotionType.Approach);
                    PathEvent pathEvent = ToolPath.AddLinearMotion(motion, NXOpen.CAM.CamPathToolpathEventLocation.After, firstMove.pathevent);
                    EVENTLINE e = new EVENTLINE() { Loop = lea, linepoi = new Linepoint() { starpoint = startpoi, endpoint = kaiqinEndPoi, Feed = true, MotionType = CamPathMotionType.Approach, ShapeType = CamPathMotionShapeType.Linear } };
                    lea.approach = e;
                    lea.leaevens.Insert(lea.leaevens.IndexOf(firstMove) + 1, e);
                    e.pathevent = pathEvent;
                    // New events get a Number one above the largest key in eventLines, so they
                    // cannot collide with existing keys; Aggregate throws if eventLines is empty.
                    var kp = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b);
                    e.Number = kp.Key + 1;
                    eventLines.Add(kp.Key + 1, e);
                    adds.Add(kp.Key + 1, e);
                }

                // The previous lea's exit is raised too, and the point it returns becomes the
                // start of this lea's first move, keeping the path continuous.
                LoopLea beforlea = GetBeforLea(lea);
                Point3d beforEndPoi = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
                lea.stapoi = startpoi;
                firstMove.linepoi.starpoint = beforEndPoi;
                // The area takes the raised point as its start only if it is the first area of its
                // loop cut; the loop cut likewise only if it is first in LoopCuts.
                if (lea.Area2.loopcut.areas.IndexOf(lea.Area2) == 0)
                {
                    lea.Area2.stapoi = startpoi;
                }
                if (LoopCuts.IndexOf(lea.Area2.loopcut) == 0)
                {
                    lea.Area2.loopcut.stapoi = startpoi;
                }
            }

            //出刀点
            if (qieruEndPoi.Z < Hight)
            {
                Point3d endpoi = new Point3d(qieruEndPoi.X, qieruEndPoi.Y, Hight);
                // With departures present, lastMove's own end is raised in place; otherwise a new
                // departure is appended that climbs straight up from the old exit at the same X
                // and Y.
                if (lea.departure.Count() != 0)
                {
                    PathLinearMotion motion = ToolPath.GetLinearMotion(lastMove.pathevent);
                    motion.EndPoint = CoordinateSystemTransforms.CysPoi3MultMat4(endpoi, mat4);
                    ToolPath.ModifyLinearMotion(motion, lastMove.pathevent);
                    lastMove.linepoi.endpoint = endpoi;
                    if (!edits.ContainsKey(lastMove.Number))
                    {
                        edits.Add(lastMove.Number, lastMove);
                    }
                }
                else
                {
                    // Unlike the approach branch, the departure is built from a fresh motion, with
                    // custom feed set on it.
                    PathLinearMotion motion = (PathLinearMotion)CreateLinearMotion(ToolPath);
                    motion.EndPoint = CoordinateSystemTransforms.CysPoi3MultMat4(endpoi, mat4);
                    SetLinearMotionType(motion, CamPathMotionType.Departure);
                    SetCustomFeedrate(motion, true);
                    PathEvent pathEvent = ToolPath.AddLinearMotion(motion, NXOpen.CAM.CamPathToolpathEventLocation.After, lastMove.pathevent);
                    EVENTLINE e = new EVENTLINE() { Loop = lea };
                    lea.departure.Add(e);
                    lea.leaevens.Add(e);
                    e.linepoi = new Linepoint() { starpoint = qieruEndPoi, endpoint = endpoi, Feed = true, MotionType = CamPathMotionType.Departure, ShapeType = CamPathMotionShapeType.Linear };
                    e.pathevent = pathEvent;
                    var kp = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b);
                    e.Number = kp.Key + 1;
                    eventLines.Add(kp.Key + 1, e);
                    adds.Add(kp.Key + 1, e);
                }

                // endpoi must be stored before the next call, because SetLeaStrMoveHei reads it
                // from lea as the previous exit.
                lea.endpoi = endpoi;

                // Only the entry of the next lea is relinked here; passing lea as its previous lea
                // stops SetLeaStrMoveHei from looking it up and raising it a second time.
                LoopLea afterlea = GetAfterLea(lea);
                SetLeaStrMoveHei(afterlea, lea, Hight, mat4, ref edits, ref adds);
                // Only the area and the loop cut that this lea ends take this exit as their end
                // point.
                if (lea == GetLastLea(lea.Area2))
                {
                    lea.Area2.endpoi = endpoi;
                }
                if (lea == GetLastLea(lea.Area2.loopcut))
                {
                    lea.Area2.loopcut.endpoi = endpoi;
                }
            }
        }
        /// <summary>
        /// Raises only the entry of lea to Hight, in the same way as SetLeaMoveHei. beforlea, when
        /// given, is the lea whose stored endpoi becomes this entry's start. When it is null, the
        /// previous lea is looked up and its exit raised through SetLeaEndMoveHei.
        /// </summary>
        public void SetLeaStrMoveHei(LoopLea lea, LoopLea beforlea, double Hight, Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
        {
            EVENTLINE firstMove = GetLeaFistMove(lea);
            Point3d fengepoi2 = firstMove.linepoi.endpoint;

            if (fengepoi2.Z < Hight)
            {
                Point3d fengepoi = new Point3d(fengepoi2.X, fengepoi2.Y, Hight);
                PathLinearMotion Motion = ToolPath.GetLinearMotion(firstMove.pathevent);
                Motion.EndPoint = TransformPoint(fengepoi, mat4);
                ToolPath.ModifyLinearMotion(Motion, firstMove.pathevent);
                firstMove.linepoi.endpoint = fengepoi;
                if (!edits.ContainsKey(firstMove.Number))
                {
                    edits.Add(firstMove.Number, firstMove);
                }

                if (lea.approach != null)
                {
                    lea.approach.linepoi.starpoint = fengepoi;
                    if (!edits.ContainsKey(lea.approach.Number))
                    {
                        edits.Add(lea.approach.Number, lea.approach);
                    }
                }
                else
                {
                    // As in SetLeaMoveHei, the edited motion is reused with its end reset to the
                    // original low point fengepoi2 for the new approach.
                    Motion.EndPoint = TransformPoint(fengepoi2, mat4);
                    SetLinearMotionType(Motion, CamPathMotionType.Approach);
                    PathEvent pathEvent = ToolPath.AddLinearMotion(Motion, CamPathToolpathEventLocation.After, firstMove.pathevent);
                    EVENTLINE e = new EVENTLINE() { Loop = lea, linepoi = new Linepoint() { starpoint = fengepoi, endpoint = fengepoi2, Feed = true, MotionType = CamPathMotionType.Approach, ShapeType = CamPathMotionShapeType.Linear }, pathevent = pathEvent };
                    var kp = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b);
                    e.Number = kp.Key + 1;
                    lea.approach = e;
                    lea.leaevens.Insert(lea.leaevens.IndexOf(firstMove) + 1, e);
                    eventLines.Add(kp.Key + 1, e);
                    adds.Add(kp.Key + 1, e);
                }

                Point3d startpoi;
                if (beforlea == null)
                {
                    beforlea = GetBeforLea(lea);
                    // When the lookup returns lea itself there is no other lea to link to, so the
                    // first move's start is set to the raised point.
                    if (beforlea != lea)
                    {
                        startpoi = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
                    }
                    else
                    {
                        startpoi = fengepoi;
                    }
                }
                else
                {
                    // A supplied beforlea is not raised again; its endpoi is taken as final, which
                    // is why SetLeaMoveHei stores endpoi before calling here.
                    startpoi = beforlea.endpoi;
                }

                lea.stapoi = fengepoi;
                firstMove.linepoi.starpoint = startpoi;
                if (lea.Area2.loopcut.areas.IndexOf(lea.Area2) == 0)
                {
                    lea.Area2.stapoi = fengepoi;
                }
                if (LoopCuts.IndexOf(lea.Area2.loopcut) == 0)
                {
                    lea.Area2.loopcut.stapoi = fengepoi;
                }
            }
            else
            {
                // When the entry is already at or above Hight, only the start point is relinked to
                // the previous exit, looked up as above when beforlea is not given. The move is
                // still recorded as edited because its start point changed.
                if (beforlea == null)
                {
                    beforlea = GetBeforLea(lea);
                    if (beforlea == lea)
                    {
                        return;
                    }
                }
                // No area or loop cut start point is changed in this branch, and nothing is
                // recorded when the early return above is taken.
                firstMove.linepoi.starpoint = beforlea.endpoi;
                if (!edits.ContainsKey(firstMove.Number))
                {
                    edits.Add(firstMove.Number, firstMove);
                }
            }
        }
}
