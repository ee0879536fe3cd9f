/*
 * Raises the end of a lead's last move to a given height and walks the nested cut → area → lead
 * lists of `loopCuts` to find neighbouring leads and moves. `SetLeaEndMoveHei` either lifts that
 * move or inserts a departure move. It records the change in the caller's `edits`/`adds`
 * dictionaries and in `eventLines2`. It then passes the height on to the following lead. The
 * neighbour lookups fall from lead to area to cut level whenever the index reaches the start or
 * end of its list, so every lead must be present in its area's `leas` list and every area in its
 * cut's `areas` list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpenUI;

public partial class 刀轨编缉FORNX12
{
	/// <summary>
	/// Points are kept in local coordinates and mapped through `mat4` only when written to the tool
	/// path. Returns the lead's end point after the change, or unchanged when it is already high
	/// enough.
	/// </summary>
	public NXOpen.Point3d SetLeaEndMoveHei(刀轨编缉FORNX12.LoopLea lea,double Hight,Matrix4 mat4,
		ref System.Collections.Generic.Dictionary<int,刀轨编缉FORNX12.EVENTLINE> edits,ref System.Collections.Generic.Dictionary<int,
		刀轨编缉FORNX12.EVENTLINE> adds)
	{
		刀轨编缉FORNX12.EVENTLINE line = this.GetLeaLastMove(lea)  ;
		NXOpen.Point3d loc = line.linepoi.endpoint ;
		// Only a point strictly below `Hight` is moved; an end point of (10,20,5) with `Hight` 30
		// becomes (10,20,30), keeping X and Y.
		bool isBelow =  loc.Z < Hight  ;
		
		NXOpen.Point3d po = new NXOpen.Point3d()  ;
		if(isBelow)
		{
			po = new NXOpen.Point3d(loc.X,loc.Y,Hight) ;
		}
		else
		{
			return loc ;
		}
		// Without a departure, a new linear departure move is inserted after the last move instead
		// of editing it, and the function returns before the end points and next lead are updated.
		bool hasdep = lea.departure.Count != 0 ;
		if(!hasdep)
		{
			var newmotion = (NXOpen.CAM.PathLinearMotion)this.NewLinearMotion(this.toolPath) ;
			this.SetLinearMotionEndPoint(newmotion, this.TransformPoint(po, mat4)) ;
			this.SetMotionType(newmotion, NXOpen.CAM.CamPathMotionType.Departure) ;
			newmotion.IsCustomFeedrate = true ;
			// The new event is placed directly after the last move's event, so it runs from `loc`
			// up to `po`.
			var newevent = (NXOpen.CAM.PathEvent)this.AddLinearMotion7(this.toolPath, newmotion, NXOpen.CAM.CamPathToolpathEventLocation.After, line.pathevent) ;
			刀轨编缉FORNX12.EVENTLINE dep = new 刀轨编缉FORNX12.EVENTLINE() ;
			dep.LeadIn = lea ;
			dep.linepoi = new 刀轨编缉FORNX12.Linepoint(){starpoint = loc, endpoint = po, Feed = true, ShapeType = NXOpen.CAM.CamPathMotionShapeType.Linear, MotionType = NXOpen.CAM.CamPathMotionType.Departure} ;
			dep.pathevent = newevent ;
			// `Aggregate` throws on an empty dictionary; the new key is one above the largest,
			// e.g. keys 3, 7, 12 give 13, so it can't clash with an existing key.
			int maxkey = this.eventLines2.Aggregate((x, y) => x.Key > y.Key ? x : y).Key ;
			dep.Number = maxkey + 1 ;
			lea.departure.Add(dep) ;
			lea.leaevens.Add(dep) ;
			this.eventLines2.Add(maxkey + 1, dep) ;
			adds.Add(maxkey + 1, dep) ;
			return po ;
		}
		// 修改刀轨运动  
		var motion = (NXOpen.CAM.PathLinearMotion)this.GetLinearMotion7(this.toolPath, line.pathevent) ;
		this.SetLinearMotionEndPoint(motion, this.TransformPoint(po, mat4)) ;
		// The modify call may replace the event, so it is passed by reference to keep
		// `line.pathevent` current.
		PathMotionExtensions.ModifyLinearMotion(this.toolPath, motion, ref line.pathevent) ;
		line.linepoi.endpoint = po ;
		// A move edited twice is recorded once, keeping its first entry in `edits`.
		if(!edits.ContainsKey(line.Number))
		{
			edits.Add(line.Number, line) ;
		}
		lea.endpoi = po ;
		// 准备下一个提刀前的移动层    
		刀轨编缉FORNX12.LoopLea next = this.GetAfterLea(lea) ;
		// `GetAfterLea` returns the lead itself when it is the last one of the last cut, so this
		// check stops the height from being passed on past the end.
		bool hasNext = next != lea ;
		if(hasNext)
		{
			this.SetLeaStrMoveHei(next, lea, Hight, mat4, ref edits, ref adds) ;
		}
		// The region takes po as its end point only when lea is its last pass, and the cut only
		// when that region is also the cut's last.
		bool nextareaend = lea.area.leas.IndexOf(lea) == lea.area.leas.Count - 1 ;
		if(nextareaend)
		{
			lea.area.endpoi = po ;
		}
		bool nextcutend = nextareaend && lea.area.loopcut.areas.IndexOf(lea.area) == lea.area.loopcut.areas.Count - 1 ;
		if(nextcutend)
		{
			lea.area.loopcut.endpoi = po ;
		}
		return po ;

	}
	
	
	
	
	/// <summary>
	/// Steps back one lead, crossing to the previous area's last lead and then the previous cut's
	/// last lead at list starts.
	/// </summary>
	public 刀轨编缉FORNX12.LoopLea GetBeforLea(刀轨编缉FORNX12.LoopLea lea)
	{
		// 获取 线段 对应的提刀 前一个 
		// 如果 不足则向上移动    
		int num;
		bool flag =  lea.area.leas.IndexOf(lea)  == 0  ;
		刀轨编缉FORNX12.LoopLea r = null ;
		if(flag)
		{
			r = this.GetBeforLea(lea.area) ;
		}
		else
		{
			num =  lea.area.leas.IndexOf(lea) ;
			r = lea.area.leas[num -1] ;
		}
		return r ;
		
	}
	public 刀轨编缉FORNX12.LoopLea GetBeforLea(刀轨编缉FORNX12.LoopArea area)
	{
		int num = area.loopcut.areas.IndexOf(area)  ;
		bool flag =  num  == 0  ;
		刀轨编缉FORNX12.LoopLea r = null ;
		if(flag)
		{
			return this.GetBeforLea(area.loopcut) ;
		}
		else
		{
			int i =  area.loopcut.areas.IndexOf(area)  ;
			num =  area.loopcut.areas[i -1].leas.Count  ;
			r =  area.loopcut.areas[i -1].leas[num -1]  ;
		}
		return r ;
	}
	public 刀轨编缉FORNX12.LoopLea GetBeforLea(刀轨编缉FORNX12.Loopcut cut)
	{
		int num = this.loopCuts.IndexOf(cut)  ;
		bool flag = num  == 0  ;
		刀轨编缉FORNX12.LoopLea r = null  ;
		if(!flag)
		{
			
			num =  this.loopCuts.IndexOf(cut)  ;
			刀轨编缉FORNX12.Loopcut 
				temp = this.loopCuts[num -1] ;
			r =  this.GetLastLea(temp.areas[temp.areas.Count -1]) ;
		}
		else
		{
			 // In the first cut there is no earlier lead, so its first lead is returned, which is
			 // the lead itself when called for the very first lead.
			 r = cut.areas[0].leas[0] ;  
		}
		return r ;

		
	}
	/// <summary>
	/// Mirror of `GetBeforLea`: next lead in the area, else the next area's first lead, else the
	/// next cut's first lead.
	/// </summary>
	public 刀轨编缉FORNX12.LoopLea GetAfterLea(刀轨编缉FORNX12.LoopLea lea)
	{
		int num =  lea.area.leas.IndexOf(lea)  ;
		 bool flag = num ==  lea.area.leas.Count-1   ;
		刀轨编缉FORNX12.LoopLea r = null ;
		if(!flag)
		{
			r = lea.area.leas[num +1] ;
		}
		else
		{
			r = this.GetAfterLea(lea.area) ;
		}
		return r ;
		
	}
	public 刀轨编缉FORNX12.LoopLea GetAfterLea(刀轨编缉FORNX12.LoopArea area)
	{
		刀轨编缉FORNX12.LoopLea r = null ;
		int num =  area.loopcut.areas.IndexOf(area)  ;
		int num2 =  area.loopcut.areas.Count()   ;
		bool flag = num == num2-1  ;
		if(flag)
		{
			r = this.GetAfterLea(area.loopcut) ;
		}
		else
		{
			刀轨编缉FORNX12.LoopArea temp =  area.loopcut.areas[num +1] ;
			r =  temp.leas[0] ;
		}
		return r ;		
	}
	public 刀轨编缉FORNX12.LoopLea GetAfterLea(刀轨编缉FORNX12.Loopcut cut)
	{
		刀轨编缉FORNX12.LoopLea  r = null ;
		int num =  this.loopCuts.IndexOf(cut)  ;
		int num2 =  this.loopCuts.Count  ;
		bool flag =  num  == num2 -1  ;
		if(flag)
		{
			// At the last cut the last lead of that cut is returned, so for the final lead the
			// result equals the argument.
			r = this.GetLastLea(cut.areas[cut.areas.Count -1]) ;
		}
		else
		{
			刀轨编缉FORNX12.Loopcut 
				temp =  this.loopCuts[num +1] ;
			r =  this.GetFistLea(temp.areas[0]) ;
		}
		return r ;
		
	}
	public 刀轨编缉FORNX12.LoopLea GetFistLea(刀轨编缉FORNX12.LoopArea area) 
	{
		刀轨编缉FORNX12.LoopLea r = null ;
		r = area.leas[0]  ;
		return r ;
	}
	/// <summary>
	/// Returns null when the cut has no areas; the area overload instead throws on an empty `leas`
	/// list.
	/// </summary>
	public 刀轨编缉FORNX12.LoopLea GetFistLea(刀轨编缉FORNX12.Loopcut cut)
	{
		刀轨编缉FORNX12.LoopLea r = null ;
		int num =  cut.areas.Count  ;
		bool flag = num > 0 ;
		if(flag)
		{
			刀轨编缉FORNX12.LoopArea 
				temp = cut.areas[0] ;
			r = temp.leas[0] ;
		}
		return r ;

	}
	public 刀轨编缉FORNX12.LoopLea GetLastLea(刀轨编缉FORNX12.LoopArea area)
	{
		刀轨编缉FORNX12.LoopLea r = null ;
		int num =  area.leas.Count  ;
		r =  area.leas[num -1]  ;
		return r ;
		
	}
	/// <summary>
	/// Returns null for a cut with no areas, but throws if its last area has no leads.
	/// </summary>
	public 刀轨编缉FORNX12.LoopLea GetLastLea(刀轨编缉FORNX12.Loopcut cut)
	{
		刀轨编缉FORNX12.LoopLea r =  null  ;
		int num =  cut.areas.Count  ;
		bool flag =  num  > 0  ;
		if(flag)
		{
			刀轨编缉FORNX12.LoopArea 
				temp =  cut.areas[num -1]  ;
			num =  temp.leas.Count  ;
			r =  temp.leas[num   -1] ;
		}
		
		return r ;
		
	}
	/// <summary>
	/// Finds the move just before a lead: the last move of the preceding lead, falling back to area
	/// and then cut level at list starts.
	/// </summary>
	public 刀轨编缉FORNX12.EVENTLINE GetBeforMove(刀轨编缉FORNX12.LoopLea lea)
	{
		刀轨编缉FORNX12.EVENTLINE r = null  ;
		int num =  lea.area.leas.IndexOf(lea) ;
		bool flag =  num  == 0  ;
		if(!flag)
		{
			r = this.GetLeaLastMove(lea.area.leas[num -1]) ;
		}
		else
		{
			r = this.GetBeforMove(lea.area) ;
		}
		return r ;
		
	}
	/// <summary>
	/// Finds the move just after a lead: the first move of the next lead in the area, else the
	/// area-level lookup.
	/// </summary>
	public 刀轨编缉FORNX12.EVENTLINE GetAfterMove(刀轨编缉FORNX12.LoopLea lea)
	{
		int t1 = lea.area.leas.IndexOf(lea);
		int t2 = lea.area.leas.Count;
		bool flag = t1 == t2 - 1;
		if (!flag)
		{
			return this.GetLeaFistMove(lea.area.leas[t1 + 1]);
		}
		else
		{
			return this.GetAfterMove(lea.area);
		}
	 }
	/// <summary>
	/// For an area that isn't first, takes the last move of the last lead of the previous area; a
	/// first area defers to the cut-level lookup.
	/// </summary>
	public 刀轨编缉FORNX12.EVENTLINE GetBeforMove(刀轨编缉FORNX12.LoopArea area)
	{
		刀轨编缉FORNX12.EVENTLINE r = null  ;
		int num =  area.loopcut.areas.IndexOf(area) ;
		bool flag = num  == 0  ;
		if(!flag)
		{
			
			num =  area.loopcut.areas.IndexOf(area)  ;
			刀轨编缉FORNX12.LoopArea temp =  area.loopcut.areas[num -1] ;
			num =  temp.leas.Count  ;
			r =  this.GetLeaLastMove(temp.leas[num -1])  ;
		}
		else
		{
			r  = this.GetBeforMove(area.loopcut) ;
		}
		return r ;
		
		
	}
}
