/*
 * Rewires one loop's connecting moves in a toolpath: it finds the loop among its area's loops,
 * deletes approach and departure events where neighbours exist, and rebuilds the first stored
 * repositioning move as a traversal from the previous loop's end to the first cut. The loop's
 * recorded start and end points are updated to match.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using Matrix = global::Matrix4x4;


public partial class 刀轨编缉FORNX1980

{
	public void Reverse(Matrix mat4, 刀轨编缉FORNX1980.LoopLea lea, NXOpen.CAM.Path path)
	{
		刀轨编缉FORNX1980.LoopLeaMatcher loopLea = new 刀轨编缉FORNX1980.LoopLeaMatcher();
		loopLea.Target = lea;
		bool flag = false;
		bool flag2 = false;
		// The loop's position decides which links change: a first loop keeps its entry moves and a
		// last loop keeps its exit moves.
		int num = loopLea.Target.area.leas.FindIndex(new Predicate<刀轨编缉FORNX1980.LoopLea>(loopLea.IsTarget));
		if (num == 0)
		{
			flag = true;
		}
		if (num == GetLoopLeafCount(loopLea.Target.area.leas) - 1)
		{
			flag2 = true;
		}
		Point3d endpoi;
		if (!flag)
		{
			endpoi = loopLea.Target.cuts[0].linepoi.starpoint;
			if (loopLea.Target.approach != null)
			{
				path.DeleteOneEvent(loopLea.Target.approach.pathevent);
				loopLea.Target.approach.linepoi = null;
				loopLea.Target.approach = null;
			}
		}
		else
		{
			endpoi = loopLea.Target.stapoi;
		}
		if (!flag2)
		{
			if (CountEventLines(loopLea.Target.departure) > 0)
			{
				DeletePathEvent(path, loopLea.Target.departure[0].pathevent);
				loopLea.Target.departure[0].linepoi = null;
				ClearEventLines(loopLea.Target.departure);
			}
		}
		if (!flag)
		{
			List<刀轨编缉FORNX1980.EVENTLINE> list = new List<刀轨编缉FORNX1980.EVENTLINE>();
			刀轨编缉FORNX1980.EVENTLINE item = loopLea.Target.strreps[0];
			PathLinearMotion pathLinearMotion = path.GetLinearMotion(item.pathevent);
			// The path event receives the point mapped through mat4, while linepoi keeps the
			// untransformed point.
			pathLinearMotion.EndPoint = TransformPointByMatrix(endpoi, mat4);
			item.linepoi.endpoint = endpoi;
			int num3 = loopLea.Target.area.leas.FindIndex(new Predicate<刀轨编缉FORNX1980.LoopLea>(loopLea.SameAsTarget));
			item.linepoi.starpoint = loopLea.Target.area.leas[num3 - 1].endpoi;
			loopLea.Target.stapoi = loopLea.Target.area.leas[num3 - 1].endpoi;
			item.linepoi.type = CamPathMotionType.Traversal;
			SetMotionType(pathLinearMotion, CamPathMotionType.Traversal);
			// The new traversal goes in ahead of the first cut, and only then is the old event
			// deleted.
			NXOpen.CAM.PathEvent pathEvent2 = (NXOpen.CAM.PathEvent)AddLinearMotion9(path, pathLinearMotion, CamPathToolpathEventLocation.Before, loopLea.Target.cuts[0].pathevent);
			DeletePathEvent(path, item.pathevent);
			item.pathevent = pathEvent2;
			list.Add(item);
			// strreps is left holding just this rebuilt move.
			loopLea.Target.strreps = list;
		}
		if (!flag2)
		{
			loopLea.Target.endpoi = loopLea.Target.cuts[loopLea.Target.cuts.Count - 1].linepoi.endpoint;
		}
	}
	public void Print(Point3d poi)
	{
		// Each coordinate is printed by a separate call, after a label taken from the string
		// table.
		this.Print((string)ConcatTwoStrings(Resources2.StringTable.cCl7oumwfb(2896), poi.X.ToString()));
		this.Print(string.Concat((string)ResolveTag(2902), poi.Y.ToString()));
		this.Print((string)ConcatTwoStrings(ResolveTag(2042), poi.Z.ToString()));
	}
}
