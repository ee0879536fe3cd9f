/*
 * Finds motion events in the nested loopCuts structure (cuts hold areas, areas hold leas, leas
 * hold leaevens), where an event counts as a move only when its linepoi is set. The neighbour
 * lookups step to the adjacent cut in loopCuts and take the nearest move there, while the height
 * helpers take the highest end-point Z of a lea's first and last moves. Static helpers rebuild
 * keyed dictionaries in key order, and Gove runs a gouge check on one operation in workPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;

using System.Windows.Forms;

public partial class 刀轨编缉FORNX11
{

    /// <summary>
    /// The cut must be in loopCuts. For the first cut this returns the cut's own first move; for a
    /// cut at position 2 it returns the last move of the last area of loopCuts[1].
    /// </summary>
    public EVENTLINE GetBeforMove(Loopcut cut)
    {
        EVENTLINE eve = null;
        int pos = loopCuts.IndexOf(cut);
        bool isFist = pos == 0;
        if (isFist)
            return GetAreaFistMove(cut.areas[0]);
        Loopcut last = loopCuts[pos - 1];
        int index = last.areas.Count;
        eve = GetAreaLastMove(last.areas[index - 1]);
        return eve;

    }

    /// <summary>
    /// Mirrors GetBeforMove: the last cut yields its own last move, any other cut yields the first
    /// move of the next cut's first area.
    /// </summary>
    public EVENTLINE GetAfterMove(Loopcut cut)
    {
        EVENTLINE eve = null;
        int pos = loopCuts.IndexOf(cut);
        int total = loopCuts.Count;
        bool isLast = pos == total - 1;
        if (isLast)
            return GetAreaLastMove(cut.areas[cut.areas.Count - 1]);
        Loopcut next = loopCuts[pos + 1];
        eve = GetAreaFistMove(next.areas[0]);
        return eve;
    }

    /// <summary>
    /// Only the first lea is searched, so this returns null when that lea has no move even if a
    /// later lea does.
    /// </summary>
    public EVENTLINE GetAreaFistMove(LoopArea area)
    {
        EVENTLINE iget = null;
        foreach (EVENTLINE eve in area.leas[0].leaevens)
        {
            bool isMove = eve.linepoi != null;
            if (isMove)
            {
                iget = eve;
                break;
            }
        }
        return iget;
    }
    /// <summary>
    /// Scans backwards so the result is the move nearest the end of the area's last lea.
    /// </summary>
    public EVENTLINE GetAreaLastMove(LoopArea area)
    {
        EVENTLINE iget = null;
        LoopLea alea = area.leas[area.leas.Count - 1];
        int posi = alea.leaevens.Count - 1;
        while (posi >= 0)
        {
            bool isMove = alea.leaevens[posi].linepoi != null;
            if (isMove)
            {
                iget = alea.leaevens[posi];
                break;
            }
            posi--;
        }
        return iget;
    }

    /// <summary>
    /// The lea must contain a move, since a null result from either lookup is dereferenced; with
    /// end points at Z 5 and 12 the result is 12.
    /// </summary>
    public double GetLeaMoveHei(LoopLea lea)
    {
        EVENTLINE move = GetLeaFistMove(lea);
        EVENTLINE eve = GetLeaLastMove(lea);
        double hei = move.linepoi.endpoint.Z > eve.linepoi.endpoint.Z ? move.linepoi.endpoint.Z : eve.linepoi.endpoint.Z;
        return hei;
    }
    public double GetLeaMoveHei(LoopLea[] leas)
    {
        // Starts at double.MinValue so the first lea always raises it, and an empty array returns
        // double.MinValue.
        double hei = double.MinValue;
        LoopLea[] LEs = leas;
        for (int index = 0; index < LEs.Length; index++)
        {
            LoopLea lea = LEs[index];
            EVENTLINE move = GetLeaFistMove(lea);
            EVENTLINE eve = GetLeaLastMove(lea);
            hei = hei > move.linepoi.endpoint.Z ? hei : move.linepoi.endpoint.Z;
            hei = hei > eve.linepoi.endpoint.Z ? hei : eve.linepoi.endpoint.Z;
        }
        return hei;
    }

    public EVENTLINE GetLeaFistMove(LoopLea lea)
    {
        EVENTLINE iget = null;
        foreach (EVENTLINE eve in lea.leaevens)
        {
            bool ismove = eve.linepoi != null;
            if (ismove)
            {
                iget = eve;
                break;
            }
        }
        return iget;
    }

    public EVENTLINE GetLeaLastMove(LoopLea lea)
    {
        EVENTLINE iget = null;
        int posi = lea.leaevens.Count - 1;
        while (posi >= 0)
        {
            bool isMove = lea.leaevens[posi].linepoi != null;
            if (isMove)
            {
                iget = lea.leaevens[posi];
                break;
            }
            posi--;
        }
        return iget;
    }
    /// <summary>
    /// The ref parameter lets the caller's variable receive the new dictionary built from the
    /// ascending key sequence.
    /// </summary>
    public static void Sort(ref Dictionary<int, LoopLea> dic)
    {
        var items = from pair in dic
                    orderby pair.Key ascending
                    select pair;
        dic = items.ToDictionary(pair => pair.Key, pair => pair.Value);
    }
    public static void Sort(ref Dictionary<int, LoopArea> dic)
    {
        var items = from pair in dic
                    orderby pair.Key ascending
                    select pair;
        dic = items.ToDictionary(pair => pair.Key, pair => pair.Value);
    }
    public void Gove(NXOpen.CAM.CAMObject oper)
    {
        NXOpen.CAM.CAMObject[] Opers = new NXOpen.CAM.CAMObject[1];
        Opers[0] = oper;
        NXOpen.CAM.GougeCheckBuilder builder;
        builder = (NXOpen.CAM.GougeCheckBuilder)workPart.CAMSetup.CreateGougeCheckBuilder(Opers);
        // Both flags are cleared so the check runs across the whole tool path without halting.
        builder.StopWhenLimitReached = false;
        builder.PauseOnFirstGouge = false;
        builder.Commit();
        // The builder is destroyed only after Commit, once the check has been applied.
        builder.Destroy();

    }
}
