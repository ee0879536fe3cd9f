/*
 * Finds the lea or move just before or after a given lea in a tool path laid out as cuts in
 * loopCuts, areas in each cut and leas in each area, and raises a lea's final move to a set
 * height. SetLeaEndMoveHei either rewrites the lea's last departure motion or inserts a new one,
 * and records the change in edits or adds. It then passes the height on to the next lea through
 * SetLeaStrMoveHei and updates the area and cut end points it closes. The neighbour lookups search
 * the lea list first, then the neighbouring area, then the neighbouring cut. At the very first or
 * last cut they return a boundary lea of that same cut, not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 刀轨编缉FORNX1872
{
    public Point3d SetLeaEndMoveHei(LoopLea lea, double Hight, NXOpen.Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        // The event to raise is the lea's last move, and its end point is the height being
        // checked.
        EVENTLINE eventline = GetLeaLastMove(lea);
        Point3d starpoint = eventline.linepoi.endpoint;
        // This only ever raises a move. If the end Z is already at or above Hight, nothing changes
        // and the original point is returned. For example, an end Z of 5 with Hight 20 gives v =
        // (x, y, 20).
        bool flag = starpoint.Z < Hight;
        if (!flag)
        {
            return starpoint;
        }

        Point3d v = default(Point3d);
        v.X = starpoint.X;
        v.Y = starpoint.Y;
        v.Z = Hight;
        // If the lea already has departure moves, its last move is moved in place. Otherwise a new
        // departure move is added to reach the height.
        bool flag2 = lea.departure.Count != 0;
        if (flag2)
        {
            NXOpen.CAM.PathLinearMotion pathLinearMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion8(toolPath, eventline.pathevent);
            // The NX motion gets v passed through TransformPoint with mat4, while linepoi keeps
            // the untransformed v.
            SetEndPoint(pathLinearMotion, TransformPoint(v, mat4));
            ModifyLinearMotion3(toolPath, pathLinearMotion, eventline.pathevent);
            eventline.linepoi.endpoint = v;
            // edits is keyed by event number, so a second raise of the same event is not added
            // twice.
            if (!edits.ContainsKey(eventline.Number))
            {
                edits.Add(eventline.Number, eventline);
            }
        }
        else
        {
            NXOpen.CAM.PathLinearMotion pathLinearMotion2 = (NXOpen.CAM.PathLinearMotion)NewLinearMotion(toolPath);
            pathLinearMotion2.EndPoint = TransformPoint(v, mat4);
            pathLinearMotion2.MotionType = NXOpen.CAM.CamPathMotionType.Departure;
            SetCustomFeedrate(pathLinearMotion2, true);
            // The new departure is inserted right after the lea's last event, so it starts where
            // that move ended.
            NXOpen.CAM.PathEvent pathEvent = (NXOpen.CAM.PathEvent)AddLinearMotion8(toolPath, pathLinearMotion2, NXOpen.CAM.CamPathToolpathEventLocation.After, eventline.pathevent);
            EVENTLINE eVENTLINE = new EVENTLINE();
            eVENTLINE.Lea = lea;
            eVENTLINE.linepoi = new Linepoint
            {
                starpoint = starpoint, endpoint = v,
                Feed = true, ShapeType = CamPathMotionShapeType.Linear, MotionType = CamPathMotionType.Departure
            };
            eVENTLINE.pathevent = pathEvent;
            // The new event number is one more than the largest key in eventLines; for example,
            // keys up to 40 give 41. Aggregate without a seed throws if eventLines is empty.
            KeyValuePair<int, EVENTLINE> enevline4 = eventLines.Aggregate((KeyValuePair<int, EVENTLINE> o, KeyValuePair<int, EVENTLINE> p) => o.Key > p.Key ? o : p);
            int key = enevline4.Key;
            eVENTLINE.Number = key + 1;
            lea.departure.Add(eVENTLINE);
            lea.leaevens.Add(eVENTLINE);
            eventLines.Add(key + 1, eVENTLINE);
            adds.Add(key + 1, eVENTLINE);
        }

        lea.endpoi = v;
        LoopLea afterLea = GetAfterLea(lea);
        // At the last lea of the last cut, GetAfterLea returns the lea itself, and the following
        // lea is then not adjusted.
        if (!ReferenceEquals(afterLea, lea))
        {
            SetLeaStrMoveHei(afterLea, lea, Hight, mat4, ref edits, ref adds);
        }

        // The area's and cut's end points follow the lea only when it is the last lea of that area
        // or of that cut.
        int num = lea.area.leas.IndexOf(lea);
        int num2 = GetLoopLeafCount(lea.area.leas);
        if (num == num2 - 1)
        {
            lea.area.endpoi = v;
        }

        if (ReferenceEquals(GetLastLea(lea.area.loopcut), lea))
        {
            lea.area.loopcut.endpoi = v;
        }

        return v;
    }

    /// <summary>
    /// Returns the lea before this one, stepping back to the previous area and then the previous
    /// cut when this lea is first in its list.
    /// </summary>
    public LoopLea GetBeforLea(LoopLea lea)
    {
        LoopLea result = null;
        int num = lea.area.leas.IndexOf(lea);
        bool flag = num == 0;
        if (flag)
        {
            result = GetBeforLea(lea.area);
        }
        else
        {
            result = lea.area.leas[num - 1];
        }

        return result;
    }

    /// <summary>
    /// When the area is not first in its cut, the result is the last lea of the area before it.
    /// </summary>
    public LoopLea GetBeforLea(LoopArea area)
    {
        LoopLea result = null;
        int num = area.loopcut.areas.IndexOf(area);
        bool flag = num == 0;
        if (flag)
        {
            result = GetBeforLea(area.loopcut);
        }
        else
        {
            LoopArea loopArea = area.loopcut.areas[num - 1];
            int num2 = GetLoopLeafCount(loopArea.leas);
            result = loopArea.leas[num2 - 1];
        }

        return result;
    }

    public LoopLea GetBeforLea(Loopcut cut)
    {
        LoopLea result = null;
        int num = loopCuts.IndexOf(cut);
        bool flag = num == 0;
        if (flag)
        {
            // For the first cut there is no earlier cut, so the cut's own first lea is returned. A
            // lea that is first overall therefore gets itself back.
            result = cut.areas[0].leas[0];
        }
        else
        {
            Loopcut loopcut = loopCuts[num - 1];
            int num2 = loopcut.areas.Count;
            result = GetLastLea(loopcut.areas[num2 - 1]);
        }

        return result;
    }

    /// <summary>
    /// Mirrors GetBeforLea going forward: the next lea in the area, then the first lea of the next
    /// area, then the first lea of the next cut.
    /// </summary>
    public LoopLea GetAfterLea(LoopLea lea)
    {
        LoopLea result = null;
        int num = lea.area.leas.IndexOf(lea);
        int num2 = GetLoopLeafCount(lea.area.leas);
        bool flag = num == num2 - 1;
        if (flag)
        {
            result = GetAfterLea(lea.area);
        }
        else
        {
            result = lea.area.leas[num + 1];
        }

        return result;
    }

    public LoopLea GetAfterLea(LoopArea area)
    {
        LoopLea result = null;
        int num = area.loopcut.areas.IndexOf(area);
        int num2 = GetLoopAreaCount(area.loopcut.areas);
        bool flag = num == num2 - 1;
        if (flag)
        {
            result = GetAfterLea(area.loopcut);
        }
        else
        {
            LoopArea loopArea = area.loopcut.areas[num + 1];
            result = loopArea.leas[0];
        }

        return result;
    }

    public LoopLea GetAfterLea(Loopcut cut)
    {
        LoopLea result = null;
        int num = loopCuts.IndexOf(cut);
        int num2 = loopCuts.Count;
        bool flag = num == num2 - 1;
        if (flag)
        {
            // For the last cut there is no later cut, so the last lea of its last area is
            // returned.
            LoopArea loopArea = cut.areas[GetLoopAreaCount(cut.areas) - 1];
            result = GetLastLea(loopArea);
        }
        else
        {
            Loopcut loopcut = loopCuts[num + 1];
            result = GetFistLea(loopcut.areas[0]);
        }

        return result;
    }

    /// <summary>
    /// There is no empty check, so an area with no leas throws on the index.
    /// </summary>
    public LoopLea GetFistLea(LoopArea area)
    {
        LoopLea result = null;
        result = area.leas[0];
        return result;
    }

    public LoopLea GetFistLea(Loopcut cut)
    {
        LoopLea result = null;
        // Returns null when the cut has no areas.
        int num = GetLoopAreaCount(cut.areas);
        bool flag = num > 0;
        if (flag)
        {
            LoopArea area = cut.areas[0];
            result = area.leas[0];
        }

        return result;
    }

    public LoopLea GetLastLea(LoopArea area)
    {
        LoopLea result = null;
        int num = GetLoopLeafCount(area.leas);
        // As in GetFistLea, an empty lea list throws.
        result = area.leas[num - 1];
        return result;
    }

    public LoopLea GetLastLea(Loopcut cut)
    {
        LoopLea loopLea = null;
        // Returns null when the cut has no areas. Otherwise it gives the last lea of the last
        // area.
        int num = GetLoopAreaCount(cut.areas);
        bool flag = num > 0;
        if (flag)
        {
            LoopArea loopArea = cut.areas[num - 1];
            int num2 = loopArea.leas.Count;
            loopLea = loopArea.leas[num2 - 1];
        }

        return loopLea;
    }

    /// <summary>
    /// Gives the last move of the lea before this one, moving up to the area level when this lea is
    /// first in its area.
    /// </summary>
    public EVENTLINE GetBeforMove(LoopLea lea)
    {
        int num = lea.area.leas.IndexOf(lea);
        bool flag = num == 0;
        EVENTLINE result;
        if (flag)
        {
            result = GetBeforMove(lea.area);
        }
        else
        {
            result = GetLeaLastMove(lea.area.leas[num - 1]);
        }

        return result;
    }

    /// <summary>
    /// Gives the first move of the lea after this one, moving up to the area level when this lea is
    /// last in its area.
    /// </summary>
    public EVENTLINE GetAfterMove(LoopLea lea)
    {
        EVENTLINE result = null;
        int num = lea.area.leas.IndexOf(lea);
        int num2 = GetLoopLeafCount(lea.area.leas);
        bool flag = num == num2 - 1;
        if (flag)
        {
            result = GetAfterMove(lea.area);
        }
        else
        {
            result = GetLeaFistMove(lea.area.leas[num + 1]);
        }

        return result;
    }

    /// <summary>
    /// At the first area the search moves to the cut level. Otherwise it gives the last move of the
    /// previous area's last lea.
    /// </summary>
    public EVENTLINE GetBeforMove(LoopArea area)
    {
        EVENTLINE result = null;
        int num = area.loopcut.areas.IndexOf(area);
        bool flag = num == 0;
        if (flag)
        {
            result = GetBeforMove(area.loopcut);
        }
        else
        {
            LoopArea loopArea = area.loopcut.areas[num - 1];
            int num2 = GetLoopLeafCount(loopArea.leas);
            result = GetLeaLastMove(loopArea.leas[num2 - 1]);
        }

        return result;
    }

    /// <summary>
    /// At the last area the search moves to the cut level. Otherwise it gives the first move of the
    /// next area's first lea.
    /// </summary>
    public EVENTLINE GetAfterMove(LoopArea area)
    {
        EVENTLINE result = null;
        int num = area.loopcut.areas.IndexOf(area);
        int num2 = GetLoopAreaCount(area.loopcut.areas);
        bool flag = num == num2 - 1;
        if (flag)
        {
            result = GetAfterMove(area.loopcut);
        }
        else
        {
            LoopArea loopArea = area.loopcut.areas[num + 1];
            result = GetLeaFistMove(loopArea.leas[0]);
        }

        return result;
    }
}
