/*
 * Navigates a hierarchy of loop cuts, their areas and the leads within each area, where each lead
 * holds event lines and only those with a non-null linepoi count as moves. Given an area or cut,
 * the lookups find the nearest such move before or after it, using positions in LoopCuts and in
 * each cut's areas list. The height helpers take the highest end Z of leads' boundary moves. The
 * file also has key-ordered dictionary rebuilds, a gouge check run on one operation, and a printer
 * that dumps a path's events.
 */
using NXOpen.CAM;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class 刀轨编缉FORNX1953
{
    public EVENTLINE GetAfterMove(LoopArea area)
    {
        EVENTLINE move;
        // Position of the area within its own cut; the area is expected to be found in that list.
        int num = area.loopcut.areas.IndexOf(area);
        int num2 = GetLoopAreaCount(area.loopcut.areas);
        bool flag = (num == num2 - 1);
        // For the cut's final area the search moves up a level, so the result comes from the next
        // cut, or from the cut's own end when it is the last cut.
        if (flag)
        {
            move = GetAfterMove(area.loopcut);
        }
        else
        {
            LoopArea area2 = area.loopcut.areas[num + 1];
            // Otherwise the answer is the first real move in the first lead of the following area.
            move = GetLeaFistMove(area2.Leads[0]);
        }
        return move;
    }

    public EVENTLINE GetBeforMove(Loopcut cut)
    {
        EVENTLINE move;
        int num = LoopCuts.IndexOf(cut);
        // The first cut has nothing before it, so its own first move is returned instead.
        bool flag = num == 0;
        if (flag)
        {
            move = GetAreaFistMove(cut.areas[0]);
        }
        else
        {
            Loopcut loopcut = LoopCuts[num - 1];
            int num2 = GetLoopAreaCount(loopcut.areas);
            move = GetAreaLastMove(loopcut.areas[num2 - 1]);
        }
        return move;
    }

    public EVENTLINE GetAfterMove(Loopcut cut)
    {
        EVENTLINE move;
        int num = LoopCuts.IndexOf(cut);
        int num2 = GetLoopCutCount(LoopCuts);
        // For the last cut there is no following cut, so its own last move is returned instead of
        // a move from another cut.
        bool flag = (num == num2 - 1);
        if (flag)
        {
            move = GetAreaLastMove(cut.areas[GetLoopAreaCount(cut.areas) - 1]);
        }
        else
        {
            Loopcut loopcut = LoopCuts[num + 1];
            move = GetAreaFistMove(loopcut.areas[0]);
        }
        return move;
    }

    public EVENTLINE GetAreaFistMove(LoopArea area)
    {
        EVENTLINE move = null;
        // Only the area's first lead is scanned, so a first lead with no moves yields null even if
        // later leads have some.
        foreach (EVENTLINE current in area.Leads[0].leaevens)
        {
            bool flag = (current.linepoi != null);
            if (flag)
            {
                move = current;
                break;
            }
        }
        return move;
    }

    public EVENTLINE GetAreaLastMove(LoopArea area)
    {
        EVENTLINE move = null;
        int num = GetLoopLeadCount(area.Leads);
        LoopLea loopLea = area.Leads[num - 1];
        // Scans the final lead backwards, so the result is the latest event line with a point, or
        // null if there is none.
        for (int num2 = loopLea.leaevens.Count - 1; num2 >= 0; num2--)
        {
            bool flag = loopLea.leaevens[num2].linepoi != null;
            if (flag)
            {
                move = loopLea.leaevens[num2];
                break;
            }
        }
        return move;
    }

    public double GetLeaMoveHei(LoopLea lea)
    {
        EVENTLINE firstMove = GetLeaFistMove(lea);
        EVENTLINE lastMove = GetLeaLastMove(lea);
        // Example: first move ending at Z 5 and last at Z 12 gives 12. Both moves must exist,
        // because a lead with no point-bearing event yields null here.
        double num = (firstMove.linepoi.endpoint.Z > lastMove.linepoi.endpoint.Z) ? firstMove.linepoi.endpoint.Z : lastMove.linepoi.endpoint.Z;
        return num;
    }

    public double GetLeaMoveHei(LoopLea[] leas)
    {
        // Starts at the lowest double, so an empty array returns double.MinValue rather than zero.
        double num2 = double.MinValue;
        LoopLea[] array = leas;
        for (int num = 0; num < array.Length; num++)
        {
            LoopLea lea = array[num];
            EVENTLINE firstMove = GetLeaFistMove(lea);
            EVENTLINE lastMove = GetLeaLastMove(lea);
            // Each lead raises the running maximum with both its last and first move's end Z. For
            // example, leads ending at Z 3 and 8 with starts at 10 and 2 give 10.
            num2 = (num2 > lastMove.linepoi.endpoint.Z) ? num2 : lastMove.linepoi.endpoint.Z;
            num2 = (num2 > firstMove.linepoi.endpoint.Z) ? num2 : firstMove.linepoi.endpoint.Z;
        }
        return num2;
    }

    public EVENTLINE GetLeaFistMove(LoopLea lea)
    {
        EVENTLINE move = null;
        foreach (EVENTLINE current in lea.leaevens)
        {
            bool flag = (current.linepoi != null);
            if (flag)
            {
                move = current;
                break;
            }
        }
        return move;
    }

    public EVENTLINE GetLeaLastMove(LoopLea lea)
    {
        EVENTLINE move = null;
        for (int num = GetEventLineCount(lea.leaevens) - 1; num >= 0; num--)
        {
            bool flag = (lea.leaevens[num].linepoi != null);
            if (flag)
            {
                move = lea.leaevens[num];
                break;
            }
        }
        return move;
    }

    public static void Sort(ref Dictionary<int, LoopLea> dic)
    {
        IOrderedEnumerable<KeyValuePair<int, LoopLea>> orderedEnumerable = dic.OrderBy((KeyValuePair<int, LoopLea> p) => p.Key);
        // Builds a new dictionary by inserting entries in ascending key order and assigns it to
        // the caller's variable. The dictionary object the caller passed in is not modified.
        dic = orderedEnumerable.ToDictionary((KeyValuePair<int, LoopLea> p) => p.Key, (KeyValuePair<int, LoopLea> p) => p.Value);
    }

    public static void Sort(ref Dictionary<int, LoopArea> dic)
    {
        IOrderedEnumerable<KeyValuePair<int, LoopArea>> orderedEnumerable = dic.OrderBy((KeyValuePair<int, LoopArea> p) => p.Key);
        dic = orderedEnumerable.ToDictionary((KeyValuePair<int, LoopArea> p) => p.Key, (KeyValuePair<int, LoopArea> p) => p.Value);
    }

    public void Gove(CAMObject oper)
    {
        CAMObject[] array = new CAMObject[1];
        array[0] = oper;
        // The builder checks only this single operation within the part's CAM setup.
        GougeCheckBuilder gougeCheckBuilder = (GougeCheckBuilder)CreateGougeBuilder(GetPartCamSetup(workPart), array);
        SetStopWhenLimitReached(gougeCheckBuilder, false);
        // Both the limit stop and the first-gouge pause are turned off, so the check runs across
        // the whole path.
        gougeCheckBuilder.PauseOnFirstGougeOrCollision = false;
        CommitBuilder(gougeCheckBuilder);
        // Destroyed right after commit, so the builder is not reused.
        DestroyBuilder(gougeCheckBuilder);
    }

    public void printpath(Path path)
    {
        CamPathMotionShapeType camPathMotionShapeType;
        CamPathMotionType camPathMotionType;
        Print(Resources2.StringTable.cCl7oumwfb(3240));
        int numberOfToolpathEvents = path.NumberOfToolpathEvents;
        Print(numberOfToolpathEvents.ToString());
        PathEvent pathEvent = path.GetFirstEvent();
        IntPtr intPtr = GetTransientHandle(pathEvent);
        Print(intPtr.ToString());
        while (true)
        {
            // The first event's handle was already printed before the loop, so it appears twice.
            intPtr = GetTransientHandle(pathEvent);
            Print(intPtr.ToString());
            CamPathToolpathEventType camPathToolpathEventType = GetEventToolpathType(path, pathEvent);
            bool flag = (camPathToolpathEventType == CamPathToolpathEventType.Motion);
            if (flag)
            {
                path.IsToolpathEventAMotion(pathEvent, out camPathMotionType, out camPathMotionShapeType);
                Print(camPathMotionType.ToString());
            }
            else
            {
                // Events that are not motions print a fixed text instead of a motion type.
                Print((string)ToSnapValue(3288));
            }
            pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
            // The check is made on the event just advanced to, and the loop stops before printing
            // that event.
            bool flag2 = !IsLastPathEvent(path, pathEvent);
            if (!flag2)
            {
                break;
            }
        }
        Print((string)ToSnapValue(3300));
    }
}
