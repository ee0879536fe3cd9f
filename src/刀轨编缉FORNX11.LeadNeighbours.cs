/*
 * Walks the ordered hierarchy of cuts, areas and leads (loopCuts, then each cut's areas, then each
 * area's leas) to find the lead or move before or after a given one, and raises a lead's final
 * move to a minimum height. Navigation works in three tiers: the lead-level overload looks inside
 * the area and hands off to the area-level overload at an edge, which in turn hands off to the
 * cut-level overload. At the first or last lead of the whole sequence the cut-level lookups return
 * a lead of the same cut rather than null. SetLeaEndMoveHei relies on that: it compares the
 * neighbour with the lead itself and lifts the next lead's start only when they differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Positioning;


public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Lifts the end of the lead's last move to Z = Hight while keeping X and Y, and returns the
    /// resulting end point. Points are kept untransformed here and passed through mat4 only when
    /// written to the path. Every move it changes goes into edits and every move it creates goes
    /// into adds, both keyed by move number.
    /// </summary>
    public Point3d SetLeaEndMoveHei(LoopLea lea, double Hight,Matrix4x4 mat4 ,ref Dictionary<int, EVENTLINE> edits,ref Dictionary<int, EVENTLINE> adds)
    {
        EVENTLINE lastmove = this.GetLeaLastMove(lea);
        Point3d endpoi = lastmove.linepoi.endpoint;
        // Points already at or above the height are returned unchanged. For example, an end at Z
        // 12 with Hight 10 stays put, while Z 5 becomes Z 10.
        if (!(endpoi.Z < Hight))
        {
            return endpoi;
        }
        Point3d newendpoi = new Point3d { X = endpoi.X, Y = endpoi.Y, Z = Hight };

        // A lead that already has departure moves gets its last move stretched in place. Otherwise
        // a new linear departure move is added after the last move to climb from the old end to
        // the new one.
        if (lea.departure.Count != 0)
        {
            PathLinearMotion lastlea = path.GetLinearMotion(lastmove.pathevent);
            lastlea.EndPoint = TransformPoint(newendpoi, mat4);
            ADD.ModifyLinearMotion(path, lastlea,ref lastmove.pathevent);
            lastmove.linepoi.endpoint = newendpoi;

            // One move can be edited by several calls, so it is recorded only once.
            if (!edits.ContainsKey(lastmove.num))
            {
                edits.Add(lastmove.num, lastmove);
            }
        }
        else
        {
            PathLinearMotion newmove = (PathLinearMotion)NewPathLinearMotion2(path);
            newmove.EndPoint = TransformPoint(newendpoi, mat4);
            SetMotionType(newmove, CamPathMotionType.Departure);
            SetCustomFeedrate(newmove, true);
            PathEvent newevent = (PathEvent)AddLinearMotion6(path, newmove, CamPathToolpathEventLocation.After, lastmove.pathevent);

            EVENTLINE move = new EVENTLINE();
            move.Lead = lea;
            move.linepoi = new Linepoint { starpoint = endpoi, endpoint = newendpoi, feed = true, shap = CamPathMotionShapeType.Linear, @type = CamPathMotionType.Departure };
            move.pathevent = newevent;
            // The new move is numbered one past the highest key in eventLines, so it does not
            // collide with any existing move. Aggregate throws if eventLines is empty.
            int maxnum = eventLines.Aggregate((l, r) => l.Key > r.Key ? l : r).Key;
            move.num = maxnum + 1;
            lea.departure.Add(move);
            lea.leaevens.Add(move);
            eventLines.Add(maxnum + 1, move);
            adds.Add(maxnum + 1, move);
        }
        // Lead, area and cut end points must agree with the path, so each one that ends at this
        // lead is updated below.
        lea.endpoi = newendpoi;

        // GetAfterLea returns the lead itself only at the very end of the last cut. In that case
        // there is no following lead whose start needs raising.
        LoopLea afterlea = GetAfterLea(lea);
        if (afterlea != lea)
        {
            SetLeaStrMoveHei(afterlea, lea, Hight, mat4, ref edits, ref adds);
        }

        // The area's end point follows only when this lead is the last one in its area, and the
        // cut's end point only when this lead is the last one in its cut.
        int n = lea.area.loopcut.areas.IndexOf(lea.area);
        if (lea == GetLastLea(lea.area))
        {
            lea.area.endpoi = newendpoi;
        }

        int s = loopCuts.IndexOf(lea.area.loopcut);
        if (n == lea.area.loopcut.areas.Count - 1 && lea == GetLastLea(lea.area))
        {
            lea.area.loopcut.endpoi = newendpoi;
        }
        
        return newendpoi;
    }

    /// <summary>
    /// Finds the previous lead by stepping back within the area. At the area's first lead it moves
    /// to the last lead of the previous area or cut.
    /// </summary>
    public LoopLea GetBeforLea(LoopLea lea)
    {
        LoopLea result;
        LoopLea restleas;
        int n = lea.area.leas.IndexOf(lea);
        if (n == 0)
        {
            restleas = GetBeforLea(lea.area);

        }
        else
       {
            restleas = lea.area.leas[n - 1];      

                   
        }

        result = restleas;
        return result;

    }
    
    /// <summary>
    /// Returns the last lead of the preceding area. For the cut's first area it defers to the
    /// cut-level lookup.
    /// </summary>
    public LoopLea GetBeforLea(LoopArea area)
    {
        
        LoopLea result ,restlea;
        int n = area.loopcut.areas.IndexOf(area);
        bool isfist = n == 0;
        if (isfist)
        {
            restlea = GetBeforLea( area.loopcut);
        }
        else
        {
            LoopArea afa = area.loopcut.areas[n -1];
            int index = afa.leas.Count;

           restlea  = afa.leas[index - 1];
      
        }       
        result = restlea;
        return result;
    }
    
    /// <summary>
    /// Returns the last lead of the previous cut. For the first cut it returns that cut's own first
    /// lead, so the earliest lead in the sequence is its own predecessor.
    /// </summary>
    public LoopLea GetBeforLea(Loopcut cut)
    {
        
        LoopLea result,restlea;
        int n = loopCuts.IndexOf(cut);
        bool isfist = n == 0;
        if (isfist)
        {
            
            restlea = cut.areas[0].leas[0];
        }
        else
        {
            Loopcut bfo = loopCuts[n - 1];                       
            int index = bfo.areas.Count;
            restlea = GetLastLea( bfo.areas[index - 1]);       

        }
        result = restlea;
         return result;

    }
    
    /// <summary>
    /// Mirror of GetBeforLea: returns the next lead in the area, or the first lead of the next area
    /// or cut once the area's last lead is reached.
    /// </summary>
    public LoopLea GetAfterLea(LoopLea lea)
    {
        LoopLea result,restlea;
               
        int n = lea.area.leas.IndexOf(lea);
        int count = lea.area.leas.Count;

        bool isfinal = n == count - 1;
        if (!isfinal)
        {
            restlea = lea.area.leas[n + 1];
        }
        else
        {
           
            
            restlea = GetAfterLea(lea.area);            
            
        }
        
        result = restlea;
        return result;

    }
  
    public LoopLea GetAfterLea(LoopArea area)
    {

        LoopLea result, restlea;
        int n = area.loopcut.areas.IndexOf(area);

        int count = area.loopcut.areas.Count;

        bool isfinal = n == count - 1;
        if (!isfinal)
        {
            LoopArea afa = area.loopcut.areas[n + 1];
            restlea = afa.leas[0];
        }
        else
        {
            restlea = GetAfterLea(area.loopcut);
        }
        result = restlea;
        return result;
    }
    
    /// <summary>
    /// Returns the first lead of the next cut. For the last cut it returns that cut's own last
    /// lead, so the final lead is its own successor.
    /// </summary>
    public LoopLea GetAfterLea(Loopcut cut)
    {

        LoopLea result, restlea,a;
        
        int n = loopCuts.IndexOf(cut);
        int count = loopCuts.Count;

        bool isfinal = n == count - 1;
        if (!isfinal)
        {
            Loopcut bfo = loopCuts[n + 1];

            a= bfo.areas[0].leas[0];
        }
        else
        {
            a = GetLastLea(cut.areas[cut.areas.Count-1]);
                                 
        }
        restlea = a;
        result = restlea;
        return result;

    }
    
    /// <summary>
    /// Throws if the area has no leads.
    /// </summary>
    public LoopLea GetFistLea(LoopArea area)
    {
        
        LoopLea a = area.leas[0];
        LoopLea result = a;
        return result;
    }
    
    /// <summary>
    /// Returns null when the cut has no areas. An area with no leads still throws on the index.
    /// </summary>
    public LoopLea GetFistLea(Loopcut cut)
    {
        LoopLea result ;
        LoopLea restl ;
        int n = cut.areas.Count;
        bool hasarea = n > 0;
        if (hasarea)
        {
            LoopArea a = cut.areas[0];
         
            restl = a.leas[0];
        }
        else
        {
            
            restl = null;
           
        }
        result = restl;
        return result;
    }          
    
    public LoopLea GetLastLea(LoopArea area)
    {
        int n = area.leas.Count;
        LoopLea last = area.leas[n - 1];
        LoopLea result = last;
        return result;
    }
      
    /// <summary>
    /// Returns null when the cut has no areas, like GetFistLea.
    /// </summary>
    public LoopLea GetLastLea(Loopcut cut)
    {
        LoopLea result ;
        LoopLea restl ;
        
        int n = cut.areas.Count;
        bool hasarea = n > 0;
        if (hasarea)
        {
            LoopArea a = cut.areas[n - 1];
            
            int count = a.leas.Count;
            restl = a.leas[count - 1];
        }
        else
        {
            
            restl = null;
        }
        result = restl;
        return result;
    }
    
    /// <summary>
    /// Returns the last move of the previous lead in the same area. For an area's first lead it
    /// uses the area-level overload.
    /// </summary>
    public EVENTLINE GetBeforMove(LoopLea lea)
    {
        EVENTLINE restmove;
        int n = lea.area.leas.IndexOf(lea);
        bool isfist = n == 0;
        if (isfist)
        {
            restmove = GetBeforMove(lea.area) ;

        }
        else
        {
            restmove = GetLeaLastMove(lea.area.leas[n - 1]);

            
        }

        EVENTLINE result = restmove;
        return result;

    }
    
    /// <summary>
    /// Returns the first move of the next lead in the same area. For an area's last lead it uses
    /// the area-level overload.
    /// </summary>
    public EVENTLINE GetAfterMove(LoopLea lea)
    {
        EVENTLINE restmove;
        int count = lea.area.leas.Count;
        int n = lea.area.leas.IndexOf(lea);
        bool isfinal = n == count - 1;
        if (!isfinal)
        {
            restmove = GetLeaFistMove(lea.area.leas[n + 1]);
        }
        else
        {
            restmove = GetAfterMove(lea.area);
        }
       

        EVENTLINE result = restmove;
        return result;

    }
    
    /// <summary>
    /// For a non-first area, returns the last move of the previous area's final lead. For the first
    /// area it defers to the cut-level overload.
    /// </summary>
    public EVENTLINE GetBeforMove(LoopArea area)
    {
        EVENTLINE result ,restmove;
        LoopArea aa;
        int n = area.loopcut.areas.IndexOf(area);
        bool isfist = n == 0;
        if (isfist)
        {
            restmove = GetBeforMove(area.loopcut);

        }
        else
        {
            
            aa = area.loopcut.areas[n - 1];
         
            int index = aa.leas.Count;

            restmove = GetLeaLastMove(aa.leas[index - 1]);
        }
        result = restmove;
        return result;
    }
    
    /// <summary>
    /// For a non-last area, returns the first move of the next area's first lead. For the last area
    /// it defers to the cut-level overload.
    /// </summary>
    public EVENTLINE GetAfterMove(LoopArea area)
    {
        EVENTLINE result ,restmove;
        LoopArea afa;
        int n = area.loopcut.areas.IndexOf(area);

        int count = area.loopcut.areas.Count;

        bool isfinal = n == count - 1;
        if (!isfinal)
        {
            afa = area.loopcut.areas[n + 1];
            
            restmove = GetLeaFistMove(afa.leas[0]);
        }
        else
        {
            restmove = GetAfterMove(area.loopcut);
        }
        result = restmove;
        return result;

    }
}
