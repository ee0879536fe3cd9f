/*
 * Finds the tool moves that bound a cut, area or lea in the loopCuts hierarchy, works out heights
 * from their end points, reorders keyed dictionaries, runs a gouge check on an operation and
 * prints a toolpath's events. Each lookup goes down from loopCuts to areas to leas to leaevens,
 * and counts an event as a move only when its linepoi is non-null. The cut lookups build on the
 * area lookups, and the height methods build on the lea lookups, so every list they index must be
 * non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System.Management;

public partial class 刀轨编缉FORNX1872
{
    public EVENTLINE GetBeforMove(Loopcut cut)
    {
        EVENTLINE evenmove = null;
        // The cut must be in loopCuts. At index 0 there is no earlier cut, so the first move of
        // its own first area is returned instead.
        int indext = loopCuts.IndexOf(cut);
        bool IsGetMoveAfter = indext == 0;
        if (IsGetMoveAfter)
        {
            //找当前的第一个区域的第一条线的移动代码并返回
            evenmove = GetAreaFistMove(cut.areas[0]);
            return (evenmove);
        }

        // Otherwise the move before this cut is the last move of the previous cut's last area. For
        // example, at index 3 it reads loopCuts[2].
        Loopcut cutLast = this.loopCuts[indext - 1];
        int count = cutLast.areas.Count;
        evenmove = GetAreaLastMove(cutLast.areas[count - 1]);
        return (evenmove);
    }

    public EVENTLINE GetAfterMove(Loopcut cut)
    {
        EVENTLINE evenmove = null;
        int indext = this.loopCuts.IndexOf(cut);
        int count = this.loopCuts.Count;
        // The last cut has no following cut, so the method returns the last move of this cut's own
        // last area instead.
        bool IsGetMoveAfter = indext == count - 1;
        if (!IsGetMoveAfter)
        {
            //找下一次切削代码的第一个区域的第一条线的移动代码并返回
            Loopcut cutLast = this.loopCuts[indext + 1];
            evenmove = GetAreaFistMove(cutLast.areas[0]);
            return (evenmove);
        }
        //找当前的最后一个区域最后一条线的移动代码并返回
        evenmove = GetAreaLastMove(cut.areas[cut.areas.Count - 1]);
        return (evenmove);
    }

    public EVENTLINE GetAreaFistMove(LoopArea area)
    {
        EVENTLINE evenmove = null;
        // Only the first lea of the area is scanned, so null is returned when that lea has no
        // event with linepoi, even if later leas have moves.
        foreach (EVENTLINE EVENTLINE in area.leas[0].leaevens)
        {
            bool isReax = EVENTLINE.linepoi != null;
            if (isReax)
            {
                evenmove = EVENTLINE;
                break;
            }
        }
        return (evenmove);
    }

    public EVENTLINE GetAreaLastMove(LoopArea area)
    {
        EVENTLINE evenmove = null;

        int j = area.leas.Count;
        // Scans the last lea's events from the end so the latest move is found first, and returns
        // null if that lea has no move.
        for (int i = area.leas[j - 1].leaevens.Count - 1; i >= 0; i--)
        {
            if ((area.leas[j - 1].leaevens[i]).linepoi != null)
            {
                evenmove = area.leas[j - 1].leaevens[i];
                break;
            }
        }
        return (evenmove);
    }

    public double GetLeaMoveHei(LoopLea lea)
    {
        double cxx = 0;
        EVENTLINE first = GetLeaFistMove(lea);
        EVENTLINE end = GetLeaLastMove(lea);
        // Both lookups must find a move, or linepoi is read on null. For example, a first Z of 5
        // and a last Z of 12 return 12, and on equal Z values the last move's value is returned,
        // which is the same number.
        if (first.linepoi.endpoint.Z > end.linepoi.endpoint.Z)
            cxx = first.linepoi.endpoint.Z;
        else
            cxx = end.linepoi.endpoint.Z;
        return (cxx);
    }

    public double GetLeaMoveHei(LoopLea[] leas)
    {
        // Starting at double.MinValue lets any real Z replace it, so an empty array returns
        // double.MinValue. For example, leas with first/last Z values of (3, 8) and (10, 4) give
        // 10.
        double cxx = double.MinValue;
        LoopLea[] leas2 = leas;
        int xn = 0;

        while (xn < leas2.Length)
        {
            LoopLea lea = leas2[xn];
            EVENTLINE first = GetLeaFistMove(lea);
            EVENTLINE end = GetLeaLastMove(lea);

            if (cxx < end.linepoi.endpoint.Z)
            {
                cxx = end.linepoi.endpoint.Z;
            }
            if (cxx < first.linepoi.endpoint.Z)
            {
                cxx = first.linepoi.endpoint.Z;
            }
            ++xn;
        }
        return (cxx);
    }

    public EVENTLINE GetLeaFistMove(LoopLea lea)
    {
        EVENTLINE evenmove = null;
        foreach (EVENTLINE EVENTLINE in lea.leaevens)
        {
            bool isReax = EVENTLINE.linepoi != null;
            if (isReax)
            {
                evenmove = EVENTLINE;
                break;
            }
        }
        return (evenmove);
    }

    public EVENTLINE GetLeaLastMove(LoopLea lea)
    {
        EVENTLINE evenmove = null;

        for (int i = lea.leaevens.Count - 1; i >= 0; i--)
        {
            if (lea.leaevens[i].linepoi != null)
            {
                evenmove = lea.leaevens[i];
                break;
            }
        }
        return (evenmove);
    }

    public static void Sort(ref Dictionary<int, LoopLea> dic)
    {
        //将字典按key升序排序
        var items = from pair in dic orderby pair.Key ascending select pair;
        // ToDictionary builds a new dictionary filled in ascending key order, and the ref
        // parameter assigns it to the caller's variable, so other references still point to the
        // old dictionary.
        dic = items.ToDictionary(k => k.Key, v => v.Value);
    }

    public static void Sort(ref Dictionary<int, LoopArea> dic)
    {
        //将字典按key升序排序
        var items = from pair in dic orderby pair.Key ascending select pair;
        dic = items.ToDictionary(k => k.Key, v => v.Value);
    }

    public void Gove(NXOpen.CAM.CAMObject oper)
    {
        CAMObject[] instanceSet = new CAMObject[1];

        # region 过切检查
        instanceSet[0] = oper;

        // The builder takes an array, which here holds only the one operation.
        NXOpen.CAM.GougeCheckBuilder objects = (NXOpen.CAM.GougeCheckBuilder)part.CAMSetup.CreateGougeCheckBuilder(instanceSet);

        objects.StopWhenLimitReached = false;
        SetPauseOnFirstGouge(objects, false);

        objects.Commit();

        // Destroy runs after Commit so the builder is released only once the check has run.
        objects.Destroy();

        #endregion
    }


    /// <summary>
    /// 打印程序的所有信息
    /// </summary>
    public void printpath(NXOpen.CAM.Path path)
    {

        PathEvent pathevent = null;
        Print(Resources2.StringTable.cCl7oumwfb(3240));
        Print(path.NumberOfToolpathEvents.ToString());
        // The first event's handle is printed here and again at the top of the loop's first pass.
        pathevent = (PathEvent)path.GetFirstEvent();
        Print(pathevent.Handle.ToString());

        while (true)
        {
            Print(pathevent.Handle.ToString());
            CamPathToolpathEventType eventType = path.GetToolpathEventType(pathevent);
            bool isMotionType = eventType == CamPathToolpathEventType.Motion;
            if (isMotionType)
            {
                CamPathMotionShapeType motionShapeType;
                NXOpen.CAM.CamPathMotionType TYpe;

                path.IsToolpathEventAMotion(pathevent, out TYpe, out motionShapeType);
                Print(TYpe.ToString());
            }
            else
            {
                Print("----------------------------------------------------next----");
            }

            // The loop moves to the next event before testing it and stops as soon as that event
            // is the last one, so the final event's handle and type are not printed.
            pathevent = (PathEvent)pathevent.GetNext();
            if (path.IsLastEvent(pathevent))
            {
                break;
            }
        }
        Print("----------------------------------------------------break----");
    }
}
