/*
 * Raises the entry and exit of a lead to a given height by editing NX CAM linear motions in the
 * toolpath, or by inserting new approach and departure motions where the lead has none.
 * SetLeaMoveHei handles both ends of one lead. It lifts the neighbouring lead's end through
 * SetLeaEndMoveHei and the next lead's start through SetLeaStrMoveHei, so the links between leads
 * stay joined. Points stored on EVENTLINE objects stay untransformed, and every point written to
 * the NX path first goes through mat4. Changed lines are recorded in edits; new lines go into adds
 * and eventLines under a key one above the current largest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Security.Cryptography;
using BSPLINE;
using NXOpen.Positioning;
using System.Runtime.CompilerServices;

public partial class 刀轨编缉FORNX11   
{
    public void SetLeaMoveHei(刀轨编缉FORNX11.LoopLea lea, double Hight,Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        // The start height is read from the end of the first move and the exit height from the end
        // of the last move. Both are captured before any edits are made.
        EVENTLINE temelr = GetLeaFistMove(lea);
        EVENTLINE lastelr = GetLeaLastMove(lea);
        Point3d stapoi = temelr.linepoi.endpoint;
        Point3d endpoi = lastelr.linepoi.endpoint;

        // Only a point below Hight is raised, keeping X and Y. For example, with stapoi (10,5,-2)
        // and Hight 3, the first move is retargeted to (10,5,3). A start at or above Hight is left
        // alone.
        if (stapoi.Z < Hight)
        {
            NXOpen.Point3d upmov = new Point3d();
            upmov.X = stapoi.X;
            upmov.Y = stapoi.Y;
            upmov.Z = Hight;

            NXOpen.Point3d movepoi = upmov;
            NXOpen.CAM.PathLinearMotion movepth = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, temelr.pathevent);
            SetEndPoint(movepth, TransformPoint(movepoi, mat4));
            // temelr.pathevent is passed by ref, so the stored event follows whatever
            // ModifyLinearMotion leaves there.
            ADD.ModifyLinearMotion(path, movepth, ref temelr.pathevent);

            temelr.linepoi.endpoint = movepoi;

            // Dictionary.Add throws on a duplicate key, so a line already edited by another call
            // is not added twice.
            if (!edits.ContainsKey(temelr.num))
            {
                edits.Add(temelr.num, temelr);
            }

            // An existing approach is kept and now starts from the raised point instead of the old
            // one.
            if (lea.approach != null)
            {
                lea.approach.linepoi.starpoint = movepoi;

                if (!edits.ContainsKey(lea.approach.num))
                {
                    edits.Add(lea.approach.num, lea.approach);
                }
            }
            else
            {
                // The motion object already retargeted above is reused as a template. Its end is
                // set back to the original low point and it is marked as an approach, then added
                // as a new event after the first move, so the tool descends from the raised point
                // to where it used to arrive.
                SetEndPoint(movepth, BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(stapoi, mat4));
                SetMotionType(movepth, NXOpen.CAM.CamPathMotionType.Approach);
                NXOpen.CAM.PathEvent movevent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, movepth, NXOpen.CAM.CamPathToolpathEventLocation.After, temelr.pathevent);

                EVENTLINE aLine = new EVENTLINE();
                aLine.Lead = lea;
                aLine.linepoi = new Linepoint()
                {
                    starpoint = movepoi,
                    endpoint = stapoi,
                    feed = true,
                    shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    type = NXOpen.CAM.CamPathMotionType.Approach
                };

                lea.approach = aLine;
                // Inserting right after the first move keeps leaevens in the same order as the
                // events in the path.
                lea.leaevens.Insert(lea.leaevens.IndexOf(temelr) + 1, aLine);
                aLine.pathevent = movevent;

                // The Aggregate call picks the largest key, so with keys 1 to 40 the new line gets
                // 41. It needs eventLines to be non-empty, because Aggregate without a seed throws
                // on an empty sequence.
                int num = eventLines.Aggregate((ss0, ss1) => ss0.Key > ss1.Key ? ss0 : ss1).Key;
                aLine.num = num + 1;
                eventLines.Add(num + 1, aLine);
                adds.Add(num + 1, aLine);
            }

            刀轨编缉FORNX11.LoopLea beforlea = GetBeforLea(lea);
            // When GetBeforLea gives back this same lead, there is no earlier exit to lift, and
            // the raised point itself serves as the link start.
            NXOpen.Point3d beforpoi = beforlea != lea ? SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds) : movepoi;
            lea.stapoi = movepoi;
            // The first move now starts from the previous lead's possibly raised exit, so the
            // connecting move joins the two heights.
            temelr.linepoi.starpoint = beforpoi;

            // The area's start follows only when the area is first in its loop cut, and the loop
            // cut's start follows only when it is first in loopCuts.
            int cirnum = lea.area.loopcut.areas.IndexOf(lea.area);
            bool movyz = cirnum == 0;

            if (movyz)
            {
                lea.area.stapoi = movepoi;
            }

            int indx = this.loopCuts.IndexOf(lea.area.loopcut);
            bool movxz = indx == 0;

            if (movxz)
            {
                lea.area.loopcut.stapoi = movepoi;
            }
        }

        if (endpoi.Z < Hight)
        {
            NXOpen.Point3d upend = new Point3d();
            upend.X = endpoi.X;
            upend.Y = endpoi.Y;
            upend.Z = Hight;

            NXOpen.Point3d endmov = upend;

            // If the lead already has departure lines, its last move is lifted in place. Otherwise
            // a new custom-feed departure is added after the last move, rising vertically from
            // endpoi to the raised point.
            if (GetEventLineCount(lea.departure) != 0)
            {
                NXOpen.CAM.PathLinearMotion endpth = path.GetLinearMotion(lastelr.pathevent);
                endpth.EndPoint = TransformPoint(endmov, mat4);
                ADD.ModifyLinearMotion(path, endpth, ref lastelr.pathevent);

                lastelr.linepoi.endpoint = endmov;

                if (!edits.ContainsKey(lastelr.num))
                {
                    edits.Add(lastelr.num, lastelr);
                }
            }
            else
            {
                NXOpen.CAM.PathLinearMotion newpth = (NXOpen.CAM.PathLinearMotion)NewPathLinearMotion2(path);
                SetEndPoint(newpth, TransformPoint(endmov, mat4));
                SetMotionType(newpth, NXOpen.CAM.CamPathMotionType.Departure);
                newpth.IsCustomFeedrate = true;
                NXOpen.CAM.PathEvent newevent = path.AddLinearMotion(newpth, NXOpen.CAM.CamPathToolpathEventLocation.After, lastelr.pathevent);

                EVENTLINE dLine = new EVENTLINE();
                dLine.Lead = lea;
                // The new departure is appended both to the departure list and to the end of
                // leaevens.
                lea.departure.Add(dLine);
                lea.leaevens.Add(dLine);
                dLine.linepoi = new Linepoint()
                {
                    starpoint = endpoi,
                    endpoint = endmov,
                    feed = true,
                    shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    type = NXOpen.CAM.CamPathMotionType.Departure
                };
                dLine.pathevent = newevent;

                int num = eventLines.Aggregate((ss0, ss1) => ss0.Key > ss1.Key ? ss0 : ss1).Key;
                dLine.num = num + 1;
                eventLines.Add(num + 1, dLine);
                adds.Add(num + 1, dLine);
            }

            // This must be set before SetLeaStrMoveHei runs, because that method links the next
            // lead's first move to beforlea.endpoi.
            lea.endpoi = endmov;

            刀轨编缉FORNX11.LoopLea afterlea = GetAfterLea(lea);
            // Passing this lead as beforlea makes the next lead start from this raised exit
            // instead of looking up its own predecessor.
            SetLeaStrMoveHei(afterlea, lea, Hight, mat4, ref edits, ref adds);

            int cirnum = lea.area.loopcut.areas.IndexOf(lea.area);
            // The area takes over the new end point only when this lead is its last one, and the
            // loop cut only when that area is also its last.
            if (lea == GetLastLea(lea.area))
            {
                lea.area.endpoi = endmov;
            }

            int indx = this.loopCuts.IndexOf(lea.area.loopcut);
            if (cirnum == GetLoopAreaCount(lea.area.loopcut.areas) - 1 && lea == GetLastLea(lea.area))
            {
                lea.area.loopcut.endpoi = endmov;
            }
        }
    }

    /// <summary>
    /// Raises only the start of a lead, with the same in-place edit or approach insertion as
    /// SetLeaMoveHei. With a null beforlea, the earlier lead is looked up and its end is lifted;
    /// otherwise beforlea.endpoi is taken as already final. When the start is already high enough,
    /// only the first move's start is relinked, which needs beforlea to be non-null.
    /// </summary>
    public void SetLeaStrMoveHei(刀轨编缉FORNX11.LoopLea lea, 刀轨编缉FORNX11.LoopLea beforlea, double Hight, Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE temelr = GetLeaFistMove(lea);
        NXOpen.Point3d stapoi = temelr.linepoi.endpoint;

        if (stapoi.Z < Hight)
        {
            NXOpen.Point3d upmov = new Point3d();
            upmov.X = stapoi.X;
            upmov.Y = stapoi.Y;
            upmov.Z = Hight;

            NXOpen.Point3d ppaoi = upmov;

            NXOpen.CAM.PathLinearMotion pth = (NXOpen.CAM.PathLinearMotion)GetLinearMotion6(path, temelr.pathevent);
            SetEndPoint(pth, TransformPoint(ppaoi, mat4));
            ADD.ModifyLinearMotion(path, pth, ref temelr.pathevent);
            temelr.linepoi.endpoint = ppaoi;

            if (!edits.ContainsKey(temelr.num))
            {
                edits.Add(temelr.num, temelr);
            }

            if (lea.approach != null)
            {
                lea.approach.linepoi.starpoint = ppaoi;

                if (!edits.ContainsKey(lea.approach.num))
                {
                    edits.Add(lea.approach.num, lea.approach);
                }
            }
            else
            {
                // As in SetLeaMoveHei, the retargeted motion is reused as the template for the new
                // approach that descends back to the original point.
                SetEndPoint(pth, BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(stapoi, mat4));
                pth.MotionType = NXOpen.CAM.CamPathMotionType.Approach;
                NXOpen.CAM.PathEvent pevent = (NXOpen.CAM.PathEvent)AddLinearMotion6(path, pth, NXOpen.CAM.CamPathToolpathEventLocation.After, temelr.pathevent);

                EVENTLINE newtemelr = new EVENTLINE();
                newtemelr.Lead = lea;
                newtemelr.linepoi = new Linepoint()
                {
                    starpoint = ppaoi,
                    endpoint = stapoi,
                    feed = true,
                    shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    type = NXOpen.CAM.CamPathMotionType.Approach
                };
                newtemelr.pathevent = pevent;

                // The new key is one above the largest in eventLines, and it is assigned before
                // the line is inserted into leaevens and the dictionaries.
                int newnum = eventLines.Aggregate((ss0, ss1) => ss0.Key > ss1.Key ? ss0 : ss1).Key;
                newtemelr.num = newnum + 1;

                lea.approach = newtemelr;
                lea.leaevens.Insert(lea.leaevens.IndexOf(temelr) + 1, newtemelr);

                eventLines.Add(newnum + 1, newtemelr);
                adds.Add(newnum + 1, newtemelr);
            }

            NXOpen.Point3d pp;

            if (beforlea == null)
            {
                beforlea = GetBeforLea(lea);

                if (beforlea != lea)
                {
                    pp = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
                }
                else
                {
                    pp = ppaoi;
                }
            }
            else
            {
                // A caller that passes beforlea has already raised that lead's exit, so its stored
                // end point is used without further edits.
                pp = beforlea.endpoi;
            }

            lea.stapoi = ppaoi;
            temelr.linepoi.starpoint = pp;

            int cirnum = lea.area.loopcut.areas.IndexOf(lea.area);
            bool movyz = cirnum == 0;

            if (movyz)
            {
                lea.area.stapoi = ppaoi;
            }

            int indx = this.loopCuts.IndexOf(lea.area.loopcut);
            bool movxz = indx == 0;

            if (movxz)
            {
                lea.area.loopcut.stapoi = ppaoi;
            }
        }
        else
        {
            // Even without raising, the first move is relinked to the previous exit and recorded
            // as edited, since that exit may have moved.
            temelr.linepoi.starpoint = beforlea.endpoi;

            if (!edits.ContainsKey(temelr.num))
            {
                edits.Add(temelr.num, temelr);
            }
        }
    }
}
