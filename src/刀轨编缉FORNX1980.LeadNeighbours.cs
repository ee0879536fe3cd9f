/*
 * Raises the closing move of a toolpath segment ("lea") to a given height, and finds the segments
 * and moves next to a lea in the nested loopCuts → areas → leas structure. Lookups step through
 * the lea's own area first, then the neighbouring area in its loopcut, then the neighbouring
 * loopcut in loopCuts. SetLeaEndMoveHei changes the live path and the local records in eventLines.
 * It also hands the raised point to the next lea through SetLeaStrMoveHei. It reports every
 * changed or inserted move through the edits and adds dictionaries, keyed by move number.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Returns the lea's end after the change. The end is raised only when its Z is below Hight,
    /// keeping X and Y; otherwise the old end comes back unchanged. Example: end (10, 5, 2) with
    /// Hight 20 becomes (10, 5, 20).
    /// </summary>
    public Point3d SetLeaEndMoveHei(LoopLea lea, double Hight, Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE eVENTLINE = GetLeaLastMove(lea);
        Point3d point3d = eVENTLINE.linepoi.endpoint;
        bool flag = point3d.Z < Hight;
        Point3d point3d2 = default(Point3d);
        if (flag)
        {
            Point3d point3d3 = default(Point3d);
            point3d3.X = point3d.X;
            point3d3.Y = point3d.Y;
            point3d3.Z = Hight;
            // With departure moves present, the last move's end is lifted in place. Without any, a
            // new custom-feed linear departure move is inserted after the last move, so the tool
            // climbs vertically from the old end.
            if (lea.departure.Count != 0)
            {
                PathLinearMotion linearMotion = this.path.GetLinearMotion(eVENTLINE.pathevent);
                // The path takes coordinates transformed by mat4, while linepoi keeps the
                // untransformed point. Both must be updated to stay in step.
                SetLinearMotionEndPoint(linearMotion, TransformPointByMatrix(point3d3, mat4));
                ModifyLinearMotion4(this.path, linearMotion, eVENTLINE.pathevent);
                eVENTLINE.linepoi.endpoint = point3d3;
                // A move already recorded as edited is not added again.
                if (!edits.ContainsKey(eVENTLINE.num))
                {
                    edits.Add(eVENTLINE.num, eVENTLINE);
                }
            }
            else
            {
                PathLinearMotion pathLinearMotion = (PathLinearMotion)CreateLinearMotion(this.path);
                pathLinearMotion.EndPoint = TransformPointByMatrix(point3d3, mat4);
                SetMotionType(pathLinearMotion, CamPathMotionType.Departure);
                SetCustomFeedrate(pathLinearMotion, true);
                PathEvent pathEvent = (PathEvent)AddLinearMotion9(this.path, pathLinearMotion, CamPathToolpathEventLocation.After, eVENTLINE.pathevent);
                EVENTLINE newLine = new EVENTLINE();
                newLine.lea = lea;
                newLine.linepoi = new Linepoint
                {
                    starpoint = point3d,
                    endpoint = point3d3,
                    feed = true,
                    shap = CamPathMotionShapeType.Linear,
                    type = CamPathMotionType.Departure
                };
                newLine.pathevent = pathEvent;
                // The new move number is one above the highest key in eventLines. With keys 3, 7
                // and 12, the new move gets 13. An empty eventLines makes Aggregate throw.
                KeyValuePair<int, EVENTLINE> lastLine = eventLines.Aggregate((x, y) => x.Key > y.Key ? x : y);
                int num3 = lastLine.Key;
                newLine.num = num3 + 1;
                // The new move is registered in the lea's departure and event lists, in the global
                // table and in adds, so later lookups find it.
                lea.departure.Add(newLine);
                lea.leaevens.Add(newLine);
                eventLines.Add(num3 + 1, newLine);
                adds.Add(num3 + 1, newLine);
            }
            lea.endpoi = point3d3;
            LoopLea afterLea = GetAfterLea(lea);
            // GetAfterLea returns the lea itself when it is the very last lea of the last loopcut.
            // Then there is no following start to adjust.
            if (afterLea != lea)
            {
                SetLeaStrMoveHei(afterLea, lea, Hight, mat4, ref edits, ref adds);
            }
            // The area end is updated only when this lea is the last in its area, and the loopcut
            // end only when it is the last in its loopcut.
            if (GetLastLea(lea.area) == lea)
            {
                lea.area.endpoi = point3d3;
            }
            if (GetLastLea(lea.area.loopcut) == lea)
            {
                lea.area.loopcut.endpoi = point3d3;
            }
            point3d2 = point3d3;
        }
        else
        {
            point3d2 = point3d;
        }
        return point3d2;
    }

    public LoopLea GetBeforLea(LoopLea lea)
    {
        LoopLea result = null;
        // Steps back within the area. The first lea of an area falls through to the previous area
        // or loopcut.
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

    public LoopLea GetBeforLea(LoopArea area)
    {
        LoopLea result = null;
        LoopLea loopLea = null;
        Loopcut loopcut = area.loopcut;
        int num = loopcut.areas.IndexOf(area);
        bool flag = num == 0;
        if (flag)
        {
            // The first area of a loopcut defers to the previous loopcut.
            loopLea = GetBeforLea(loopcut);
        }
        else
        {
            LoopArea loopArea = loopcut.areas[num - 1];
            int num2 = loopArea.leas.Count;
            loopLea = loopArea.leas[num2 - 1];
        }
        result = loopLea;
        return result;
    }

    public LoopLea GetBeforLea(Loopcut cut)
    {
        LoopLea result = null;
        int num = loopCuts.IndexOf(cut);
        bool flag = num == 0;
        if (flag)
        {
            // The first loopcut has no predecessor, so its own first lea is returned. For the
            // first lea overall, the result is that lea itself.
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

    public LoopLea GetAfterLea(LoopLea lea)
    {
        LoopLea loopLea = null;
        // Mirrors GetBeforLea. The last lea of an area moves on to the next area or loopcut.
        int num = lea.area.leas.IndexOf(lea);
        int count = lea.area.leas.Count;
        LoopLea result;
        if (num != count - 1)
        {
           loopLea = lea.area.leas[num + 1];
    result = loopLea;
}
else
{
   result = GetAfterLea(lea.area);
}
return result;
}

public LoopLea GetAfterLea(LoopArea area)
{
LoopLea result = null;
LoopLea loopLea = null;
Loopcut loopcut = area.loopcut;
int num = loopcut.areas.IndexOf(area);
int count = loopcut.areas.Count;
bool flag = num == count - 1;
if (flag)
{
   loopLea = GetAfterLea(loopcut);
}
else
{
   LoopArea loopArea = loopcut.areas[num + 1];
   loopLea = loopArea.leas[0];
}
result = loopLea;
return result;
}

public LoopLea GetAfterLea(Loopcut cut)
{
LoopLea result = null;
LoopLea loopLea = null;
int num = loopCuts.IndexOf(cut);
int count = loopCuts.Count;
bool flag = num == count - 1;
if (flag)
{
   // The last loopcut has no successor, so its own final lea is returned. For the very last lea
   // this is the lea itself.
   loopLea = GetLastLea(cut.areas[cut.areas.Count - 1]);
}
else
{
   Loopcut loopcut = loopCuts[num + 1];
   loopLea = GetFistLea(loopcut.areas[0]);
}
result = loopLea;
return result;
}

public LoopLea GetFistLea(LoopArea area)
{
LoopLea result = null;
LoopLea loopLea = area.leas[0];
result = loopLea;
return result;
}

public LoopLea GetFistLea(Loopcut cut)
{
LoopLea result = null;
LoopLea loopLea = null;
int num = cut.areas.Count;
// A loopcut with no areas yields null rather than throwing. An area with no leas still throws on
// the index.
bool flag = num > 0;
if (flag)
{
   LoopArea area = cut.areas[0];
   loopLea = area.leas[0];
}
result = loopLea;
return result;
}

public LoopLea GetLastLea(LoopArea area)
{
LoopLea result = null;
int num = area.leas.Count;
// An empty leas list throws here. The Loopcut overload only checks for empty areas.
LoopLea loopLea = area.leas[num - 1];
result = loopLea;
return result;
}

public LoopLea GetLastLea(Loopcut cut)
{
LoopLea result = null;
LoopLea loopLea = null;
int num = cut.areas.Count;
bool flag = num > 0;
if (flag)
{
   LoopArea area = cut.areas[num - 1];
   loopLea = area.leas[area.leas.Count - 1];
}
result = loopLea;
return result;
}

/// <summary>
/// Gives the last move of the lea before this one. Area and loopcut boundaries are crossed through
/// the overloads.
/// </summary>
public EVENTLINE GetBeforMove(LoopLea lea)
{
EVENTLINE eVENTLINE = null;
int num = lea.area.leas.IndexOf(lea);
bool flag = num == 0;
EVENTLINE result;
if (flag)
{
   eVENTLINE= GetBeforMove(lea.area);
    result = eVENTLINE;
}
else
{
   eVENTLINE= GetLeaLastMove(lea.area.leas[num - 1]);
    result = eVENTLINE;
}
return result;
}

/// <summary>
/// Gives the first move of the next lea. The last lea of an area defers to GetAfterMove for the
/// area.
/// </summary>
public EVENTLINE GetAfterMove(LoopLea lea)
{
int num = lea.area.leas.IndexOf(lea);
int count = lea.area.leas.Count;

EVENTLINE result;
if (num == count - 1)
{
    result = GetAfterMove(lea.area);

}
else


{

    result = GetLeaFistMove(lea.area.leas[num + 1]);


}
return result;
}

public EVENTLINE GetBeforMove(LoopArea area)
{
EVENTLINE eVENTLINE = null;
int num = area.loopcut.areas.IndexOf(area);
bool flag = num == 0;
EVENTLINE result;
if (flag)
{
   eVENTLINE = GetBeforMove(area.loopcut);
   result = eVENTLINE;
}
else
{
   // The previous area's final lea supplies the move, taken as its last move.
   LoopArea area2 = area.loopcut.areas[num - 1];
   int num3 = area2.leas.Count;
   eVENTLINE = GetLeaLastMove(area2.leas[num3 - 1]);
   result = eVENTLINE;
}
return result;
}
}
