/*
 * Raises the end of a lead's exit motion to a given height, and walks the ordered hierarchy of
 * cuts, areas and leads that the toolpath is split into. The global order is LoopCuts, then each
 * cut's areas, then each area's Leads. The neighbour lookups step within one list and fall back to
 * the level above at an edge. SetLeaEndMoveHei changes both the NX path and the in-memory
 * EVENTLINE records. It then passes the new point to the following lead so that lead's start
 * matches, and logs changed and created moves in the caller's edits and adds dictionaries.
 */
using NXOpen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1953
{
    public Point3d SetLeaEndMoveHei(LoopLea lea, double Hight, Matrix4x4 mat4, ref Dictionary<int, EVENTLINE> edits, ref Dictionary<int, EVENTLINE> adds)
    {

        //修改ldead.end的高度，修改leadNextMove的 startpoi 修改路径
        //存储修改值
        EVENTLINE leaaftmov = GetLeaLastMove(lea);//lea上最后一个move
        Point3d leaaftlis = leaaftmov.linepoi.endpoint;
        // Only a lead that ends below Hight is lifted. With Hight 10, an end at Z 12 is returned
        // untouched, while an end at (5, 3, 2) becomes (5, 3, 10), keeping X and Y.
        bool cchi = (leaaftlis.Z < (Hight));
        Point3d xiugai = new Point3d();
        if (!cchi)
        {
            return leaaftlis;
        }

        xiugai.X = leaaftlis.X; xiugai.Y = leaaftlis.Y; xiugai.Z = Hight;
        Point3d reser = xiugai;
        // If the lead has departure moves, its last one is stretched upward; otherwise a new
        // feed-rate departure from the old end straight up to the new point is inserted after the
        // last move.
        if (lea.departure.Count != 0)
        {
            leaaftmov.linepoi.endpoint = reser;
            PathLinearMotion leaaft = ToolPath.GetLinearMotion(leaaftmov.pathevent);
            // The EVENTLINE keeps the untransformed point, while the NX motion receives the point
            // mapped through mat4.
            SetLinearMotionEndPoint(leaaft, TransformPoint(reser, mat4));
            ModifyPathLinearMotion(ToolPath, leaaft, leaaftmov.pathevent);
            //判断move是不是已被修改，没修改就存储一条修改条目
            bool cun = !(edits.ContainsKey(leaaftmov.Number));
            // Only the first edit of a move is recorded, so a move touched by several calls
            // appears once in edits.
            if (cun)
            {
                edits.Add(leaaftmov.Number, leaaftmov);//存储之前未被修改过的move
            }
        }
        else
        {
            PathLinearMotion leaaft = (PathLinearMotion)CreateLinearMotion(ToolPath);
            leaaft.EndPoint = TransformPoint(reser, mat4);
            leaaft.MotionType = CamPathMotionType.Departure;
            SetCustomFeedrate(leaaft, true);
            PathEvent newshow = (PathEvent)AddPathLinearMotion(ToolPath, leaaft, CamPathToolpathEventLocation.After, leaaftmov.pathevent);
            EVENTLINE newmove = new EVENTLINE();
            newmove.Loop = lea;
            newmove.linepoi = new Linepoint()
            {
                starpoint = leaaftlis,
                endpoint = reser,
                ShapeType = CamPathMotionShapeType.Line,
                MotionType = CamPathMotionType.Departure,
                Feed = true
            };
            newmove.pathevent = newshow;
            var moves = from v in eventLines
                        select v;
            // The new move number is one above the largest key in eventLines, so a largest key of
            // 40 gives 41; Aggregate needs eventLines to hold at least one entry.
            int graph = (moves.Aggregate((a, b) => a.Key > b.Key ? a : b)).Key;
            newmove.Number = graph + 1;
            // Once the move is in departure, a later call on this lead takes the edit branch
            // instead of inserting again.
            lea.departure.Add(newmove);
            lea.leaevens.Add(newmove);
            eventLines.Add(graph + 1, newmove);
            adds.Add(graph + 1, newmove);//存储新产生的move
        }
        lea.endpoi = reser;
        LoopLea nextlea = GetAfterLea(lea);
        // GetAfterLea returns the lead itself at the very end of the toolpath, so there the start
        // of a following lead is not adjusted.
        if (nextlea != lea)
        {
            SetLeaStrMoveHei(nextlea, lea, Hight, mat4, ref edits, ref adds);//下一个lea
        }
        bool anend = lea == GetLastLea(lea.Area2);
        // The area end is moved only when lea is the last lead of the area.
        if (anend)
        {
            lea.Area2.endpoi = reser;
        }
        bool lastcut = lea == GetLastLea(lea.Area2.loopcut);
        // The cut end is moved only when lea is the last lead of the cut.
        if (lastcut)
        {
            lea.Area2.loopcut.endpoi = reser;
        }
        return reser;
    }
    public LoopLea GetBeforLea(LoopLea lea)
    {
        LoopLea res;

        // The previous lead in the same area, or, for an area's first lead, the last lead before
        // that area.
        int index = lea.Area2.Leads.IndexOf(lea);
        bool Indexfirs = (index == 0);
        if (Indexfirs)
        {
            res = GetBeforLea(lea.Area2);
        }
        else
        {
            res = lea.Area2.Leads[index - 1];
        }
        return res;
    }
    public LoopLea GetBeforLea(LoopArea area)
    {
        LoopLea res;
        int  index = area.loopcut.areas.IndexOf(area);
        bool Indexfirs = (index == 0);
        if (Indexfirs)
        {
            res = GetBeforLea(area.loopcut);
        }
        else
        {
            LoopArea fistarea = area.loopcut.areas[index - 1];
            int lastlea = (fistarea.Leads).Count;
            // This assumes the previous area has at least one lead; an empty Leads list gives
            // index -1 and throws.
            res = fistarea.Leads[lastlea - 1];
        }
        return res;
    }
    public LoopLea GetBeforLea(Loopcut cut)
    {
        LoopLea res;
        int index = LoopCuts.IndexOf(cut);
        bool Indexfirs = (index == 0);
        if (Indexfirs)
        {
            // The first cut has nothing before it, so its first lead is returned; for the very
            // first lead of the toolpath the result is that lead itself.
            res = cut.areas[0].Leads[0];
        }
        else
        {
            Loopcut fistcut = LoopCuts[index - 1];
            int lastarea = fistcut.areas.Count;
            res = GetLastLea(fistcut.areas[lastarea - 1]);
        }
        return res;
    }
    public LoopLea GetAfterLea(LoopLea lea)
    {
        LoopLea res;
        // Mirrors GetBeforLea: the next lead in the area, otherwise the first lead of the next
        // area or cut.
        int index = lea.Area2.Leads.IndexOf(lea);
        int thisleacont = (lea.Area2.Leads).Count - 1;
       
        bool Inlastendlea = index == thisleacont;
        if (Inlastendlea)
            res = GetAfterLea(lea.Area2);
        else
        {
            res = lea.Area2.Leads[index + 1];
        }
        return res;

    }
    public LoopLea GetAfterLea(LoopArea area)
    {
        LoopLea res;
        int index = area.loopcut.areas.IndexOf(area);
        int thiscont = area.loopcut.areas.Count - 1;
        bool lastend = index == thiscont;
        if (lastend)
        {
            res = GetAfterLea(area.loopcut);
        }
        else
        {
            LoopArea nestarea = area.loopcut.areas[index + 1];
            res = nestarea.Leads[0];
        }
        return res;
    }
    public LoopLea GetAfterLea(Loopcut cut)
    {
        LoopLea res;
        int index = LoopCuts.IndexOf(cut);

        bool afterlasboom = ((LoopCuts).Count) - 1 == index;
        if (afterlasboom)
        {
            // At the last cut, the final lead of its last area is returned; for the last lead
            // overall this is the input lead.
            return GetLastLea(cut.areas[(cut.areas).Count - 1]);
        }
        else
        {
            Loopcut ncut = LoopCuts[index + 1];
            res = GetFistLea(ncut.areas[0]);
        }
        return res;

    }
    public LoopLea GetFistLea(LoopArea area)
    {
        LoopLea res;//firstlea
        LoopLea res1 = area.Leads[0];

        res = res1;
        return res;
    }
    public LoopLea GetFistLea(Loopcut cut)
    {
        LoopLea res;
        int count = cut.areas.Count;

        // A cut with no areas yields null; an area with no leads still throws.
        if (count > 0)
        {
            LoopArea area = cut.areas[0];//第一个area
            res = area.Leads[0];
        }
        else
        {
            res = null;
        }
        return res;
    }
    public LoopLea GetLastLea(LoopArea area)
    {
        LoopLea res;
        int count = area.Leads.Count;
        // Throws ArgumentOutOfRangeException when the area has no leads.
        LoopLea endlea = area.Leads[count - 1];
        res = endlea;
        return res;
    }
    public LoopLea GetLastLea(Loopcut cut)
    {
        LoopLea res = null;
        LoopArea area = null;
        int count = cut.areas.Count;
        if (count > 0)
        {
            area = cut.areas[count - 1];
            int count1 = area.Leads.Count;
            LoopLea endlea = area.Leads[count1 - 1];
            res = endlea;
        }
        return res;
    }
    public EVENTLINE GetBeforMove(LoopLea lea)
    {
        EVENTLINE newres;
        // Gives the last move of the preceding lead, moving up to the area overload when lea opens
        // its area.
        int index = lea.Area2.Leads.IndexOf(lea);
        if (index == 0)
        {
            newres = GetBeforMove(lea.Area2);

        }
        else
        {
            newres = GetLeaLastMove(lea.Area2.Leads[index - 1]);
        }
        return newres;
    }
    public EVENTLINE GetAfterMove(LoopLea lea)
    {
        EVENTLINE newres;
        int index = lea.Area2.Leads.IndexOf(lea);
        int count = (lea.Area2.Leads).Count - 1;
        // The first move of the next lead, or the area overload when lea is the last lead of its
        // area.
        if (index == count)
        {
            newres = GetAfterMove(lea.Area2);
        }
        else
        {
            newres = GetLeaFistMove(lea.Area2.Leads[index + 1]);
        }
        return newres;
    }
    public EVENTLINE GetBeforMove(LoopArea area)
    {
        EVENTLINE newres;
        int index = area.loopcut.areas.IndexOf(area);
        if (index == 0)
        {
            newres = GetBeforMove(area.loopcut);
        }
        else
        {
            // The last move of the previous area's final lead.
            LoopArea larea = area.loopcut.areas[index - 1];
            int conut = (larea.Leads).Count;
            newres = GetLeaLastMove(larea.Leads[conut - 1]);
        }
        return newres;
    }
}
