/*
 * Finds neighbouring tool moves in an ordered hierarchy of loop cuts, their areas and the leas
 * inside each area, where a move is an EVENTLINE with linepoi set and other events are skipped.
 * The before/after lookups climb from an area to the class-level loopCuts list when the area is
 * the last in its cut. At either end of that list they fall back to the cut's own first or last
 * move. Height helpers take the highest endpoint Z of first and last moves, the Sort overloads
 * rebuild dictionaries by key, and Gove runs an NX gouge check on one operation.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Xml.Serialization;
using NXOpen.Annotations;
using NXOpen.Features;
using NXOpenUI;
using System.Linq;
using NXOpen.Facet;
using NXOpen.GeometricUtilities;
using System.Runtime.CompilerServices;
using NXOpen.UIBlock;

//------------------------------------------------------------------------------
//Represents the NX Open program class.
//------------------------------------------------------------------------------
public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Returns the first move of the next area in the same cut. For the last area it defers to the
    /// cut-level overload, so with areas [a0, a1], a1 yields the next cut's first move. The area
    /// must be in its own loopcut's areas list.
    /// </summary>
    public EVENTLINE GetAfterMove(LoopArea area)
    {
        EVENTLINE re = null;
        int thisindex = area.loopcut.areas.IndexOf(area);
        int last = area.loopcut.areas.Count();
        bool islast = thisindex == last - 1;
        if (islast)
        {
            re = GetAfterMove(area.loopcut);
        }
        else
        {
            var nextarea = area.loopcut.areas[thisindex + 1];
            re = GetLeaFistMove(nextarea.leas[0]);
        }


        return re;
    }
    /// <summary>
    /// The first cut in loopCuts has no predecessor, so its own first move is returned. Any other
    /// cut gets the last move of the previous cut's last area.
    /// </summary>
    public EVENTLINE GetBeforMove(Loopcut cut)
    {
        EVENTLINE re = null;
        int thisindex = loopCuts.IndexOf(cut);
        bool isfist = thisindex == 0;
        if (isfist)
        {
            re = GetAreaFistMove(cut.areas[0]);
        }
        else
        {
            var lastcut = loopCuts[thisindex - 1];
            int lastindex = lastcut.areas.Count();
            re = GetAreaLastMove(lastcut.areas[lastindex - 1]);
        }
        return re;
    }
    /// <summary>
    /// With cuts A, B, C, B yields C's first move, and C, being last, yields its own final move.
    /// </summary>
    public EVENTLINE GetAfterMove(Loopcut cut)
    {
        EVENTLINE re = null;
        int thisindex = loopCuts.IndexOf(cut);
        int last = loopCuts.Count();
        bool islast = thisindex == last - 1;
        if (islast)
        {
            re = GetAreaLastMove(cut.areas[cut.areas.Count - 1]);
        }
        else
        {
            var nextcut = loopCuts[thisindex + 1];
            re = GetAreaFistMove(nextcut.areas[0]);
        }
        return re;
    }
    public EVENTLINE GetAreaFistMove(LoopArea area)
    {
        EVENTLINE re = null;
        // Only the first lea is searched, and the result is null if none of its events has a
        // linepoi.
        foreach (var ev in area.leas[0].leaevens)
        {
            if (ev.linepoi != null)
            {
                re = ev;
                break;
            }
        }
        return re;
    }
    public EVENTLINE GetAreaLastMove(LoopArea area)
    {
        EVENTLINE re = null;
        int leatc = area.leas.Count();
        var lastlea = area.leas[leatc - 1];
        var lastlene = lastlea.leaevens.Count;
        int cou = lastlene - 1;
        // Scans backward, so the latest move in the last lea wins, and the result is null if there
        // is none.
        while (cou >= 0)
        {
            if (lastlea.leaevens[cou].linepoi != null)
            {
                re = lastlea.leaevens[cou];
                break;
            }
            cou--;
        }
        return re;
    }
    public double GetLeaMoveHei(LoopLea lea)
    {
        double re = 0;
        var fist = GetLeaFistMove(lea);
        var last = GetLeaLastMove(lea);
        // Keeps the higher endpoint Z, e.g. a first move at Z 5 and a last move at Z 12 give 12.
        if (fist.linepoi.endpoint.Z > last.linepoi.endpoint.Z)
        {
            re = fist.linepoi.endpoint.Z;
        }
        else
        {
            re = last.linepoi.endpoint.Z;
        }
        return re;
    }
    public double GetLeaMoveHei(LoopLea[] leas)
    {
        // Starting at double.MinValue lets any real Z replace it, and an empty array returns
        // double.MinValue.
        double re = double.MinValue;
        foreach (var lea in leas)
        {
            var lastmove = GetLeaLastMove(lea);
            var fistmove = GetLeaFistMove(lea);
            // Keeps a running maximum over the last and first move endpoints of every lea.
            if (re > lastmove.linepoi.endpoint.Z)
            {
                re = re;
            }
            else
            {
                re = lastmove.linepoi.endpoint.Z;
            }
            if (re > fistmove.linepoi.endpoint.Z)
            {
                re = re;
            }
            else
            {
                re = fistmove.linepoi.endpoint.Z;
            }
        }


        return re;
    }
    public EVENTLINE GetLeaFistMove(LoopLea lea)
    {
        EVENTLINE re = null;
        foreach (var ev in lea.leaevens)
        {
            if (ev.linepoi != null)
            {

                re = ev;
                break;
            }
        }
        return re;
    }
    public EVENTLINE GetLeaLastMove(LoopLea lea)
    {
        EVENTLINE re = null;
        int ln = lea.leaevens.Count;
        int cou = ln - 1;
        // Walks from the end so the last event carrying a linepoi is found first.
        while (cou >= 0)
        {
            if (lea.leaevens[cou].linepoi != null)
            {
                re = lea.leaevens[cou];
                break;
            }
            cou--;
        }
        return re;
    }
    public static void Sort(ref Dictionary<int, LoopLea> dic)
    {
        // Inserts the entries into a new dictionary in ascending key order. Through ref it
        // replaces the caller's reference and leaves the old dictionary object as it was.
        var dicsort = from objDic in dic orderby objDic.Key select objDic;
        dic = dicsort.ToDictionary(pair => pair.Key, pair => pair.Value);
    }
    public static void Sort(ref Dictionary<int, LoopArea> dic)
    {
        var dicsort = from objDic in dic orderby objDic.Key select objDic;
        dic = dicsort.ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    public void Gove(CAMObject oper)
    {
        CAMObject[] gougeInput = new CAMObject[1];
        gougeInput[0] = oper;
        GougeCheckBuilder gougeCheckBuilder1;
        gougeCheckBuilder1 = workPart.CAMSetup.CreateGougeCheckBuilder(gougeInput);
        // With both flags off, the check runs over every gouge without stopping or pausing.
        gougeCheckBuilder1.StopWhenLimitReached = false;
        gougeCheckBuilder1.PauseOnFirstGouge = false;
        // Commit performs the check, and Destroy then frees the builder.
        gougeCheckBuilder1.Commit();
        gougeCheckBuilder1.Destroy();
    }
}
