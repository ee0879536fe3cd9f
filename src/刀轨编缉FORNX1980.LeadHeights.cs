/*
 * Lifts the entry and exit moves of a cutting region (LoopLea) to a given height and keeps the NX
 * toolpath and the in-memory event records in step. SetLeaMoveHei raises a region's first-move end
 * and, if needed, its last-move end. It then chains to the neighbouring regions so that the moves
 * between regions meet at the raised points. SetLeaStrMoveHei handles only a region's start and is
 * called for the following region. Stored points stay in the local frame, while every point
 * written to the path is first multiplied by mat4. Changed records are collected in edits and
 * newly inserted ones in adds, both keyed by event number, and new records are also added to
 * eventLines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Raises the start of lea when its first move ends below Hight, and raises its end when its
    /// last move ends below Hight. The two sides are handled independently, and a side already at
    /// or above Hight is left unchanged.
    /// </summary>
    public void SetLeaMoveHei(LoopLea lea, double Hight, Matrix4x4 mat4
        , ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE fistmove = new EVENTLINE();
        EVENTLINE lastmove;
        Point3d fistEndpoi, lastEndpoi;
        {
            fistmove = GetLeaFistMove(lea);
            lastmove = GetLeaLastMove(lea);
            fistEndpoi = fistmove.linepoi.endpoint;
            lastEndpoi = lastmove.linepoi.endpoint;
        }
        bool isdown = fistEndpoi.Z < Hight;
        if (isdown)
        {
            Point3d starpoi;
            {
                starpoi = fistEndpoi;
                starpoi.Z = Hight;
            }
            // The first move is shortened so it stops above the plunge point. For example, a move
            // ending at (10,5,-2) with Hight 3 now ends at (10,5,3), converted to path coordinates
            // by mat4.
            PathLinearMotion startmovelinear = (PathLinearMotion)this.path.GetLinearMotion(fistmove.pathevent);
            startmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(starpoi, mat4);
            this.path.ModifyLinearMotion(startmovelinear, fistmove.pathevent);
            fistmove.linepoi.endpoint = starpoi;
            // ContainsKey guards keep edits free of duplicate keys when the same move is touched
            // by more than one call.
            if (!edits.ContainsKey(fistmove.num))
            {
                edits.Add(fistmove.num, fistmove);
            }
            // With an existing approach, only its stored start is moved up to meet the raised
            // first move; its path event is not rewritten here.
            if (lea.approach != null)
            {
                lea.approach.linepoi.starpoint = starpoi;
                if (!edits.ContainsKey(lea.approach.num))
                {
                    edits.Add(lea.approach.num, lea.approach);
                }
            }
            else
            {
                // The same motion object, reset to the original end point and typed FirstCut, is
                // added as a new event after the first move. This gives the descent from (10,5,3)
                // back down to (10,5,-2).
                startmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(fistEndpoi, mat4);
                startmovelinear.MotionType = NXOpen.CAM.CamPathMotionType.FirstCut;
                PathEvent bseventlyar = this.path.AddLinearMotion(startmovelinear, NXOpen.CAM.CamPathToolpathEventLocation.After, fistmove.pathevent);
                EVENTLINE addline = new EVENTLINE();
                {
                    addline.lea = lea;
                    addline.linepoi = new Linepoint
                    {
                        starpoint = starpoi,
                        endpoint = fistEndpoi,
                        feed = true,
                        shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                        type = NXOpen.CAM.CamPathMotionType.FirstCut
                    };
                    lea.approach = addline;
                    // The new record goes right after the first move so leaevens keeps path order.
                    // It also becomes the region's approach, so later calls take the branch above.
                    lea.leaevens.Insert(lea.leaevens.IndexOf(fistmove) + 1, addline);
                    addline.pathevent = bseventlyar;
                    // New numbers are one above the largest key in eventLines; Aggregate without a
                    // seed needs eventLines to hold at least one entry.
                    int maxnum = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b).Key;
                    addline.num = maxnum + 1;
                    eventLines.Add(maxnum + 1, addline);
                    adds.Add(maxnum + 1, addline);
                }
            }
            LoopLea beforleaa = GetBeforLea(lea);
            // A result equal to lea is taken as no earlier region, so the first move starts at the
            // raised point itself. Otherwise the earlier region's end is raised, and its new end
            // becomes this move's start.
            Point3d beforendpoi = beforleaa != lea ? SetLeaEndMoveHei(beforleaa, Hight, mat4, ref edits, ref adds) : starpoi;
            lea.stapoi = starpoi;
            fistmove.linepoi.starpoint = beforendpoi;
            // Area and loop start points change only when this area is the first of its loop and
            // the loop is the first in loopCuts.
            var fleaindex = lea.area.loopcut.areas.IndexOf(lea.area);
            if (fleaindex == 0)
            {
                lea.area.stapoi = starpoi;
            }
            var x = loopCuts.IndexOf(lea.area.loopcut);
            if (x == 0)
            {
                lea.area.loopcut.stapoi = starpoi;
            }
        }
        if (lastEndpoi.Z < Hight)
        {
            Point3d endpoi;
            {
                endpoi = lastEndpoi;
                endpoi.Z = Hight;
            }
            var enpoint = endpoi;
            // When a departure already exists, the last move itself is lifted. Otherwise a new
            // upward Departure move is appended, running from the old end to the raised point.
            if (lea.departure.Count != 0)
            {
                PathLinearMotion endmovelinear = (PathLinearMotion)this.path.GetLinearMotion(lastmove.pathevent);
                endmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(enpoint, mat4);
                this.path.ModifyLinearMotion(endmovelinear, lastmove.pathevent);
                lastmove.linepoi.endpoint = enpoint;
                if (!edits.ContainsKey(lastmove.num))
                {
                    edits.Add(lastmove.num, lastmove);
                }
            }
            else
            {
                PathLinearMotion hightmovelinear = (PathLinearMotion)CreateLinearMotion(this.path);
                hightmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(enpoint, mat4);
                hightmovelinear.MotionType = NXOpen.CAM.CamPathMotionType.Departure;
                hightmovelinear.IsCustomFeedrate = true;
                PathEvent hightevent = this.path.AddLinearMotion(hightmovelinear, NXOpen.CAM.CamPathToolpathEventLocation.After, lastmove.pathevent);
                EVENTLINE hightmove = new EVENTLINE();
                hightmove.lea = lea;
                // The new move is appended at the end of both departure and leaevens, since it
                // follows the former last move.
                lea.departure.Add(hightmove);
                lea.leaevens.Add(hightmove);
                {
                    hightmove.linepoi = new Linepoint
                    {
                        starpoint = lastEndpoi,
                        endpoint = enpoint,
                        feed = true,
                        shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                        type = NXOpen.CAM.CamPathMotionType.Departure
                    };
                }
                hightmove.pathevent = hightevent;
                int maxnum = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b).Key;
                hightmove.num = maxnum + 1;
                eventLines.Add(maxnum + 1, hightmove);
                adds.Add(maxnum + 1, hightmove);
            }
            // endpoi must be updated before the next region is processed, because SetLeaStrMoveHei
            // reads beforlea.endpoi as that region's first-move start.
            lea.endpoi = enpoint;
            LoopLea afterlea = GetAfterLea(lea);
            if (afterlea != lea)
            {
                SetLeaStrMoveHei(afterlea, lea, Hight, mat4, ref edits, ref adds);
            }
            // Only the area, and the loop, that this region ends take their end point from it.
            if (GetLastLea(lea.area) == lea)
            {
                lea.area.endpoi = enpoint;
            }
            if (GetLastLea(lea.area.loopcut) == lea)
            {
                lea.area.loopcut.endpoi = enpoint;
            }
        }
    }
    /// <summary>
    /// Raises only the start of lea and links its first move to the previous region's end. Passing
    /// beforlea means the caller has already set that region's endpoi; passing null makes this
    /// method find the previous region and raise its end itself.
    /// </summary>
    public void SetLeaStrMoveHei(LoopLea lea, LoopLea beforlea, double Hight, Matrix4x4 mat4
        , ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE fistmove = new EVENTLINE();
        Point3d fistEndpoi;
        {
            fistmove = GetLeaFistMove(lea);
            fistEndpoi = fistmove.linepoi.endpoint;
        }
        bool isdown = fistEndpoi.Z < Hight;
        // Nothing to raise, so the first move is only re-pointed to start at the previous region's
        // end. Only the stored record changes, not the path event.
        if (!isdown)
        {
            if (beforlea == null)
            {
                beforlea = GetBeforLea(lea);
            }
            // No earlier region exists, so the start is left as it is.
            if (beforlea == lea)
            {
                return;
            }
            fistmove.linepoi.starpoint = beforlea.endpoi;
            if (!edits.ContainsKey(fistmove.num))
            {
                edits.Add(fistmove.num, fistmove);
            }
            return;
        }
        Point3d firststamove;
        {
            firststamove = fistEndpoi;
            firststamove.Z = Hight;
        }
        // Same lift as in SetLeaMoveHei: the first move stops at Hight above its old end, and an
        // approach is either re-pointed or created.
        PathLinearMotion fmovelinear = (PathLinearMotion)this.path.GetLinearMotion(fistmove.pathevent);
        fmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(firststamove, mat4);
        this.path.ModifyLinearMotion(fmovelinear, fistmove.pathevent);
        fistmove.linepoi.endpoint = firststamove;
        if (!edits.ContainsKey(fistmove.num))
        {
            edits.Add(fistmove.num, fistmove);
        }
        if (lea.approach != null)
        {
            lea.approach.linepoi.starpoint = firststamove;
            if (!edits.ContainsKey(lea.approach.num))
            {
                edits.Add(lea.approach.num, lea.approach);
            }
        }
        else
        {
            fmovelinear.EndPoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(fistEndpoi, mat4);
            fmovelinear.MotionType = NXOpen.CAM.CamPathMotionType.FirstCut;
            PathEvent pathevent = this.path.AddLinearMotion(fmovelinear, NXOpen.CAM.CamPathToolpathEventLocation.After, fistmove.pathevent);

            EVENTLINE eventline = new EVENTLINE();
            eventline.lea = lea;
            {
                eventline.linepoi = new Linepoint
                {
                    starpoint = firststamove,
                    endpoint = fistEndpoi,
                    feed = true,
                    shap = NXOpen.CAM.CamPathMotionShapeType.Linear,
                    type = NXOpen.CAM.CamPathMotionType.FirstCut
                };
            }
            eventline.pathevent = pathevent;
            {
                // The new number follows the same max-key-plus-one rule, so eventLines must not be
                // empty here.
                var x = eventLines.Aggregate((a, b) => a.Key > b.Key ? a : b).Key;
                eventline.num = x + 1;
                lea.approach = eventline;
                lea.leaevens.Insert(lea.leaevens.IndexOf(fistmove) + 1, eventline);
                eventLines.Add(x + 1, eventline);
                adds.Add(x + 1, eventline);
            }
        }
        Point3d beforendpoi;
        if (beforlea == null)
        {
            beforlea = GetBeforLea(lea);
            if (beforlea != lea)
            {
                beforendpoi = SetLeaEndMoveHei(beforlea, Hight, mat4, ref edits, ref adds);
            }
            else
            {
                beforendpoi = firststamove;
            }
        }
        else
        {
            // The given region's endpoi is used as it stands, without raising that region again.
            beforendpoi = beforlea.endpoi;
        }
        lea.stapoi = firststamove;
        fistmove.linepoi.starpoint = beforendpoi;
        // Same first-area and first-loop rule as in SetLeaMoveHei.
        int index1 = lea.area.loopcut.areas.IndexOf(lea.area);
        bool isfisareat = index1 == 0;
        if (isfisareat)
        {
            lea.area.stapoi = firststamove;
        }
        int x1 = loopCuts.IndexOf(lea.area.loopcut);
        bool isfislope = x1 == 0;
        if (isfislope)
        {
            lea.area.loopcut.stapoi = firststamove;
        }
    }

}
