/*
 * Gives NX toolpath-editing code its support routines: point and vector math, building a
 * constant-radius helix feature, setting the selection rule, blanking and deleting curves, filling
 * the block styler tree from loopCuts, and estimating machining time. GetPathTime walks cuts, then
 * areas, then leas, then motion events, and reads each motion's feedrate from toolPath. It sorts
 * the events by shape into lines, arcs and helices and hands each list to GetLineLen, GetArcLen or
 * GetHeixLen, which divide path length by feed. The running sums are stored back on every lea,
 * area and cut.
 */
using System;
using System.Runtime;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Management;
using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.Utilities;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.BlockStyler;
using NXOpen.Display;
using SimpleTimer = System.Timers.Timer;

public partial class 刀轨编缉FORNX1872 
{

	
	public Helix Heix(Point3d CENT, Vector3d xvec, Vector3d y, double rader, double angstr, double angend, double pit, double num)
	{
		NXOpen.Features.Helix Helix = null;
		// Passing a null Helix asks for a builder that creates a new feature rather than editing
		// one.
		NXOpen.Features.HelixBuilder HelixBuilder = part.Features.CreateHelixBuilder(Helix);
		HelixBuilder.OrientationOption = NXOpen.Features.HelixBuilder.OrientationOptions.Specified;
		HelixBuilder.StartAngle.Value = angstr;
		HelixBuilder.SizeOption = NXOpen.Features.HelixBuilder.SizeOptions.Radius;
		// SizeOption is Radius, matching rader, and all three size values are kept equal for a
		// constant size.
		HelixBuilder.SizeLaw.Value.Value = rader;
		HelixBuilder.SizeLaw.StartValue.Value = rader;
		HelixBuilder.SizeLaw.EndValue.Value = rader;
		HelixBuilder.PitchLaw.Value.Value = pit;
		HelixBuilder.PitchLaw.StartValue.Value = pit;
		HelixBuilder.PitchLaw.EndValue.Value = angend;
		// Length comes from num turns, so the helix height follows from pitch times turns.
		HelixBuilder.LengthMethod = NXOpen.Features.HelixBuilder.LengthMethods.NumberofTurns;
		HelixBuilder.Turns.Value = num;
		
		HelixBuilder.Spine.DistanceTolerance = 0.001;
		HelixBuilder.Spine.ChainingTolerance = 0.00095;
		HelixBuilder.SizeLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
		HelixBuilder.SizeLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
		HelixBuilder.SizeLaw.LawCurve.DistanceTolerance = 0.001;
		HelixBuilder.SizeLaw.LawCurve.ChainingTolerance = 0.00095;
		HelixBuilder.PitchLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
		HelixBuilder.PitchLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
		HelixBuilder.PitchLaw.LawCurve.DistanceTolerance = 0.001;
		HelixBuilder.PitchLaw.LawCurve.ChainingTolerance = 0.00095;
		
		HelixBuilder.Spine.AngleTolerance = 0.05;
		HelixBuilder.SizeLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
		HelixBuilder.SizeLaw.LawCurve.AngleTolerance = 0.05;
		HelixBuilder.PitchLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
		HelixBuilder.PitchLaw.LawCurve.AngleTolerance = 0.05;
		
		// The axes come from xvec and y at CENT, so these vectors fix the helix's orientation and
		// centre.
		NXOpen.Xform Xform = (NXOpen.Xform)part.Xforms.CreateXform(CENT, xvec, y, 
														NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
        NXOpen.CartesianCoordinateSystem CartesianCoordinateSystem = (NXOpen.CartesianCoordinateSystem)
															part.CoordinateSystems.CreateCoordinateSystem(Xform, NXOpen.SmartObject.UpdateOption.WithinModeling);
		HelixBuilder.CoordinateSystem = CartesianCoordinateSystem;
		HelixBuilder.TurnDirection = NXOpen.Features.HelixBuilder.TurnDirections.RightHand;
		HelixBuilder.Evaluate();
		
		// The builder is destroyed right after Commit; the committed object is cast to the Helix
		// feature that is returned.
		NXObject nXObject1 = HelixBuilder.Commit();
		((Builder)HelixBuilder).Destroy();
		Helix = (Helix)nXObject1;
		
		return Helix;
	}
	
	public static double GetLen_PoiToPoi(Point3d point01,Point3d point02)
	{
		double len = 0;
		len = Math.Sqrt(Math.Pow((point02.X - point01.X),2) + Math.Pow((point02.Y - point01.Y), 2) + Math.Pow((point02.Z - point01.Z),2));
		return len;
	}
	
	public static double Get2dLen_PoiToPoi(Point3d point01, Point3d point02)
	{
		double len = 0;
		// Ignores Z, so (0,0,0) to (3,4,99) gives 5.
		len = Math.Sqrt(Math.Pow(point02.X - point01.X, 2) + Math.Pow(point02.Y - point01.Y, 2));
		return len;
	}
	
	public static Vector3d GetVector(Point3d str_poi,Point3d end_poi)
	{
		Vector3d vec=new Vector3d();
		// Points from str_poi to end_poi, the opposite direction to VecGetFromPoiToPoi.
		vec = new Vector3d((end_poi.X - str_poi.X), (end_poi.Y - str_poi.Y), (end_poi.Z - str_poi.Z));
		return vec;
	}
	
	public static double Get_multiply(Vector3d vec1,Vector3d vec2)
	{
		double value = 0;
		// Dot product; zero when the two vectors are perpendicular.
		value = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
		return value;
	}
	
	public static Vector3d GetVec_CrossProduct(Vector3d vec1,Vector3d vec2)
	{
		Vector3d vec = new Vector3d();
		// Standard right-handed cross product, so X by Y gives Z.
		vec.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
		vec.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
		vec.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
		return vec;
	}
	
	public static Vector3d GetVec_standard(Vector3d vec)
	{
		// A zero-length input makes len 0, and every component becomes NaN.
		double len = Math.Sqrt(Math.Pow(vec.X,2)+Math.Pow(vec.Y,2)+Math.Pow(vec.Z,2));
		vec.X = vec.X / len;
		vec.Y = vec.Y / len;
		vec.Z = vec.Z / len;
		Vector3d vec1 = vec;
		return vec1;
	}
	public void SetSelection(NXOpen.Display.SelPref.SelectionRule rulue)
	{
		// The preference object is committed and then destroyed, so only the selection rule it
		// applied remains.
		NXOpen.Display.SelPref selPref = part.SelPref.CreateSelPref();
		selPref.SelectionRuleType = rulue;
		selPref.Commit();
		selPref.Destroy();
		return;
	}
	
	public void HideCurve(List<NXOpen.Curve> curves)
	{
		DisplayManager dm = session.DisplayManager;
		dm.BlankObjects(curves.ToArray());
	}
	
	public void DeletCurve(List<NXOpen.Curve> curves)
	{
		// An empty list is skipped, so no update pass runs for nothing.
		if(curves.Count > 0)
		{
			session.UpdateManager.ClearErrorList();
			NXOpen.Update und=session.UpdateManager;
			// Curves are queued on the update manager and only removed when DoUpdate runs against
			// the newest visible undo mark.
			und.AddObjectsToDeleteList(curves.ToArray());
			NXOpen.Session.UndoMarkId number_1=session.NewestVisibleUndoMark;
			session.UpdateManager.DoUpdate(number_1);
		}
	}
	
	public void CreatTree()
	{
		nodeTree.InsertColumn(0, "Loopcut ", 180);
		nodeTree.InsertColumn(1, "", 600);
		Node node_0;
		int i = 0;
		// One top-level node per Loopcut, labelled with its index and showing its start X,Y to two
		// decimals.
		foreach(Loopcut cut in loopCuts)
		{
			Node Snode_0 = nodeTree.CreateNode(i.ToString() + "Cut_");
			nodeTree.InsertNode(Snode_0, null, null, Tree.NodeInsertOption.Last);
			Snode_0.SetColumnDisplayText(1, "Start:"+cut.stapoi.X.ToString("0.00")+"," + cut.stapoi.Y.ToString("0.00"));
			Snode_0.DisplayIcon = "CutcPath";
			Snode_0.SelectedIcon = "CutcPath";
			int i_1 = 0;
			foreach(LoopArea area in cut.areas)
			{
				// The label holds the area index within its cut and the number of leas in that
				// area.
				NXOpen.BlockStyler.Node node = nodeTree.CreateNode("Area_" + i_1.ToString()+"-"+ area.leas.Count.ToString());
				nodeTree.InsertNode(node, Snode_0, null, Tree.NodeInsertOption.Last);
				node.DisplayIcon = "Cpath";
				node.SelectedIcon = "Cpath";
				NXOpen.DataContainer DataContainer1 = node.GetNodeData();
				// area.key is stored in the node data under "AreaCount", and area.node keeps the
				// reverse link from the area to its node.
				DataContainer1.AddInteger("AreaCount", area.key);
				DataContainer1.Dispose();
				area.node = node;
				node.Expand(Node.ExpandOption.Expand);
				i_1++;
			}
			i++;
		}
		
		node_0 = (NXOpen.BlockStyler.Node)nodeTree.RootNode;
		node_0.Expand(Node.ExpandOption.Expand);
		node_0.ScrollTo(0, Node.Scroll.Center);
	}
	
	public double GetPathTime(double speedvalue, List<Loopcut>cuts)
	{
		double time = 0;
		foreach(Loopcut cut in cuts)
		{
			double Cutcpath_utime = 0;
			foreach(LoopArea lleo in cut.areas)
			{
				double Copearea_utime =0;
				foreach(LoopLea llea in lleo.leas)
				{
					// Events are split by motion shape because each shape needs its own length
					// formula; events with a null linepoi or another shape type add no time.
					List<EVENTLINE> linelines = new List<EVENTLINE>();
					List<EVENTLINE> linearcs = new List<EVENTLINE>();
					List<EVENTLINE> lineheixs = new List<EVENTLINE>();
					double Lealen_utime =0;
					foreach(EVENTLINE lle in llea.leaevens)
					{
						if(lle.linepoi != null)
						{
							if(lle.linepoi.ShapeType==CamPathMotionShapeType.Linear)
							{
								
								PathLinearMotion pathline = toolPath.GetLinearMotion(lle.pathevent);
								double value = 0; CamPathFeedUnitType feed = default(CamPathFeedUnitType);
								// A per-minute feed is used as it stands, and a per-revolution
								// feed is multiplied by speedvalue to become per minute; any other
								// unit takes a fixed 8000.
								pathline.GetFeedrate(out value, out feed);
								if (feed == CamPathFeedUnitType.PerMinute) lle.feedvalue = value;
								else if (feed == CamPathFeedUnitType.PerRevolution) lle.feedvalue = value * speedvalue;
								else
								{
									lle.feedvalue = 8000;
								}
								linelines.Add(lle);
							}
							else if (lle.linepoi.ShapeType == CamPathMotionShapeType.Circular)
							{
								PathCircularMotion pathline = toolPath.GetCircularMotion(lle.pathevent);
								double value = 0;CamPathFeedUnitType feed = default(CamPathFeedUnitType);
								pathline.GetFeedrate(out value, out feed);
								if (feed == CamPathFeedUnitType.PerMinute) lle.feedvalue = value;
								else if (feed == CamPathFeedUnitType.PerRevolution) lle.feedvalue = value * speedvalue;
								else
								{
									lle.feedvalue = 8000;
								}
								linearcs.Add(lle);
							}
							else if (lle.linepoi.ShapeType == CamPathMotionShapeType.Helical)
							{
								PathHelixMotion pathline = toolPath.GetHelixMotion(lle.pathevent);
								double value = 0;CamPathFeedUnitType feed = default(CamPathFeedUnitType);
								pathline.GetFeedrate(out value, out feed);
								if (feed == CamPathFeedUnitType.PerMinute) lle.feedvalue = value;
								else if (feed == CamPathFeedUnitType.PerRevolution) lle.feedvalue = value * speedvalue;
								else
								{
									lle.feedvalue = 8000;
								}
								lineheixs.Add(lle);
							}
						}
					}
					// Each helper returns length divided by feed, so with per-minute feeds the sum
					// is in minutes.
					Lealen_utime += GetLineLen(linelines);
					Lealen_utime += GetArcLen(linearcs);
					Lealen_utime += GetHeixLen(lineheixs);
					// The partial times are written back at each level before being added to the
					// level above.
					llea.time = Lealen_utime;
					Copearea_utime += Lealen_utime;
				}
				lleo.time = Copearea_utime;
				Cutcpath_utime += Copearea_utime;
			}
			cut.time = Cutcpath_utime;
			time += Cutcpath_utime;
		}
		return time;
	}
	
	public double GetLineLen(List<EVENTLINE> lines)
	{
		double ulen = 0;
		foreach(EVENTLINE eve in lines)
		{
			ulen += GetLen_PoiToPoi(eve.linepoi.starpoint, eve.linepoi.endpoint)/eve.feedvalue;
		}
		return ulen;
	}
	
	public double GetArcLen(List<EVENTLINE> arcs)
	{
		double ulen = 0;
		foreach(EVENTLINE eve in arcs)
		{
			double angle;
			Arcpoint sar = (Arcpoint)eve.linepoi;
			// The sweep runs from start angle to end angle in radians and wraps past 2π when the
			// start is larger; start 5.5 and end 0.5 give 2π − 5.0 ≈ 1.283.
			if (sar.date.strang > sar.date.endang) angle = Math.PI*2 - (sar.date.strang - sar.date.endang);
			else angle = ( sar.date.endang-sar.date.strang);
			// Arc length is sweep times radius, so 1.283 rad at radius 10 gives about 12.83.
			angle = angle * sar.Radius;
			ulen += angle / eve.feedvalue;
		}
		return ulen;
	}
	
	public double GetHeixLen(List<EVENTLINE> heixs)
	{
		double ulen = 0;
		foreach(EVENTLINE eve in heixs)
		{
			Helixpoint ehe = (Helixpoint)eve.linepoi;
			// zlen is the Z drop per turn; its sign does not matter because it is squared next.
			double zlen =((ehe.starpoint.Z - ehe.endpoint.Z) / ehe.NUM);
			// One turn unrolled is the hypotenuse of the circumference and the drop; radius 5 with
			// a 6 drop over 2 turns gives zlen 3 and about 31.56 per turn, 63.12 in total.
			double lenzy =Math.Sqrt( Math.Pow((Math.PI*2*ehe.Radius),2) + Math.Pow(zlen,2));
			double ussum =lenzy * ehe.NUM;
			ulen += ussum / eve.feedvalue;
		}
		return ulen;
	}
	
	
	public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
	{
		Vector3d vec = new Vector3d();
		// Points from end back to str, the reverse of GetVector for the same arguments.
		vec = new Vector3d((str.X - end.X), (str.Y - end.Y), (str.Z - end.Z));
		return vec;
	}
	
	
	
}
