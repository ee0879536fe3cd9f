/*
 * Walks a CAM tool path event by event and turns each linear, circular or helical motion into a
 * segment that starts where the previous motion ended. It then draws the segments grouped by
 * motion kind. End points are mapped through the matrix from GetMatrixAbsToMcs while collecting,
 * and the drawing helpers get either the opposite matrix or the coordinate system itself. Segments
 * are buffered in per-kind lists so that each kind is drawn with one call: lines go through
 * CreatelineParallel, arcs through CalcoArcdate and then CreateArcBydate, and helices through
 * CreateHeix.
 */
using System;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using System.Collections.Generic;

public partial class  刀轨编缉FORNX1872
{
    /// <summary>
    /// Builds the coordinate frame from mcs and the setup's groups, collects every motion of path
    /// into typed buckets, then issues the drawing calls bucket by bucket; a null path returns
    /// before any builder or geometry is created.
    /// </summary>
    public void TranPathLin(OrientGeometry mcs, NXOpen.CAM.Path path)
	{
		// Cleared before the null check, so the flag is reset even when there is nothing to draw.
		hasPendingChanges = false;
		if (path == null)
		{
			return;
		}
		MillOrientGeomBuilder millOrientGeomBuilder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilder3(GetCamGroups(camSetup), mcs);
		CoordinateSystem coordinateSystem = (CoordinateSystem)GetMcs(millOrientGeomBuilder);
		// Two matrices are taken from the same coordinate system: the first converts collected end
		// points, the second is given to the line drawing calls below.
		NXOpen.Matrix4x4 rotationMatrix = GetMatrixAbsToMcs(coordinateSystem);
		NXOpen.Matrix4x4 inverseMatrix = GetMatrixMcsToAbs(coordinateSystem);
		PathEvent pathEvent = (PathEvent)GetFirstEvent3(path);
		// Holds the end point of the last motion seen; while it is null, a motion only seeds it
		// and produces no segment.
		Point3d? pstart = null;
		int num = 0;
		// The exit test below compares the running index with this count after each event is
		// handled, so traversal ends once the event whose index equals count has been processed.
		int count = GetToolpathEventCount(path);
		// Receives every circular segment regardless of motion type, in addition to the
		// type-specific arc list below, so the same EVENTLINE objects are shared by both.
		List<EVENTLINE> arcs = new List<EVENTLINE>();
		List<EVENTLINE> rapidLines = new List<EVENTLINE>();
		List<EVENTLINE> traversalFeedLines = new List<EVENTLINE>();
		List<EVENTLINE> traversalLines = new List<EVENTLINE>();
		List<EVENTLINE> engageLines = new List<EVENTLINE>();
		List<EVENTLINE> retractLines = new List<EVENTLINE>();
		List<EVENTLINE> engageFeedLines = new List<EVENTLINE>();
		List<EVENTLINE> retractFeedLines = new List<EVENTLINE>();
		List<EVENTLINE> approachLines = new List<EVENTLINE>();
		List<EVENTLINE> departureLines = new List<EVENTLINE>();
		List<EVENTLINE> cutLines = new List<EVENTLINE>();
		List<EVENTLINE> rapidArcs = new List<EVENTLINE>();
		List<EVENTLINE> traversalFeedArcs = new List<EVENTLINE>();
		List<EVENTLINE> traversalArcs = new List<EVENTLINE>();
		List<EVENTLINE> engageArcs = new List<EVENTLINE>();
		List<EVENTLINE> retractArcs = new List<EVENTLINE>();
		List<EVENTLINE> engageFeedArcs = new List<EVENTLINE>();
		List<EVENTLINE> retractFeedArcs = new List<EVENTLINE>();
		List<EVENTLINE> approachArcs = new List<EVENTLINE>();
		List<EVENTLINE> departureArcs = new List<EVENTLINE>();
		List<EVENTLINE> cutArcs = new List<EVENTLINE>();
		List<EVENTLINE> helics = new List<EVENTLINE>();
		while (true)
		{
			// Events that are not motions skip all segment handling and leave pstart unchanged, so
			// the next motion still connects to the last real motion end.
			CamPathToolpathEventType eventType = GetToolpathEventType4(path, pathEvent);
			bool movemotion = eventType == CamPathToolpathEventType.Motion;
			if (movemotion)
			{
				CamPathMotionType motionType;
				CamPathMotionShapeType motionShapeType;
				path.IsToolpathEventAMotion(pathEvent, out motionType, out motionShapeType);
				Linepoint linepoint = null;
				Point3d endpoint;
				bool lin = motionShapeType == CamPathMotionShapeType.Linear;
				if (lin)
				{
					PathLinearMotion linearMotion = path.GetLinearMotion(pathEvent);
					// Only the end point is converted here; the start point is always the previous
					// motion's converted end, so each segment is expressed in one frame.
					endpoint = TransformPoint(GetEndPoint(linearMotion), rotationMatrix);
					bool flag = pstart.HasValue;
					if (flag)
					{
						linepoint = new Linepoint();
						linepoint.starpoint = pstart.Value;
						linepoint.endpoint = endpoint;
						linepoint.MotionType = motionType;
						linepoint.Feed = IsCustomFeedrate(linearMotion);
						linepoint.ShapeType = motionShapeType;
					}
				}
				else
				{
					bool curcir = motionShapeType == CamPathMotionShapeType.Circular;
					if (curcir)
					{
						NXOpen.CAM.PathCircularMotion circularMotion = (NXOpen.CAM.PathCircularMotion)GetCircularMotion6(path, pathEvent);
						endpoint = TransformPoint(GetEndPoint(circularMotion), rotationMatrix);
						bool flag2 = pstart.HasValue;
						if (flag2)
						{
							Arcpoint  arcpoint  = new Arcpoint();
							arcpoint.CENT = circularMotion.ArcCenter;
							arcpoint.Radius = GetArcRadius(circularMotion);
							arcpoint.starpoint = pstart.Value;
							arcpoint.endpoint = endpoint;
							arcpoint.DIR = circularMotion.Direction;
							arcpoint.ZVEC = GetArcAxis(circularMotion);
							arcpoint.MotionType = motionType;
							arcpoint.Feed = circularMotion.IsCustomFeedrate;
							arcpoint.ShapeType = motionShapeType;
							linepoint = arcpoint;
						}
					}
					else
					{
						bool hel = motionShapeType == CamPathMotionShapeType.Helical;
						if (!hel)
						{
							// Any motion shape other than linear, circular or helical aborts the
							// whole method, and nothing collected so far is drawn.
							throw new Exception(GetSupportObject(3010) + motionShapeType.ToString());
						}
						NXOpen.CAM.PathHelixMotion helixMotion = (NXOpen.CAM.PathHelixMotion)GetHelixMotion7(path, pathEvent);
						endpoint = TransformPoint(GetEndPoint(helixMotion), rotationMatrix);
						bool flag5 = pstart.HasValue;
						if (flag5)
						{
							Helixpoint  helixpoint  = new Helixpoint();
							helixpoint.CENT = GetArcCenter(helixMotion);
							helixpoint.Radius = GetArcRadius(helixMotion);
							helixpoint.starpoint = pstart.Value;
							helixpoint.endpoint = endpoint;
							helixpoint.DIR = GetDirection(helixMotion);
							helixpoint.ZVEC = GetArcAxis(helixMotion);
							helixpoint.MotionType = motionType;
							// Helix segments keep no feed flag, and their motion type is never
							// used for grouping: every helix goes into the single helics list.
							helixpoint.NUM = GetHelixTurnCount(helixMotion);
							helixpoint.ShapeType = motionShapeType;
							linepoint = helixpoint;
						}
					}
				}
				// A wrapper is built even for the first motion, but with a null linepoint it is
				// not added to any list.
				EVENTLINE 属LX = new EVENTLINE();
				属LX.pathevent = pathEvent;
				属LX.linepoi = linepoint;
				属LX.Number = num;
				bool flag3 = linepoint != null;
				if (flag3)
				{
					if (linepoint.ShapeType == CamPathMotionShapeType.Linear)
					{
						// Engage, retract and traversal motions are split by the custom feedrate
						// flag, while rapid, approach and departure are not. The default branch
						// catches Cut and any other motion type, so, for example, a linear motion
						// of an unlisted type is drawn as a cut line.
						switch (linepoint.MotionType)
						{
						case CamPathMotionType.Rapid:
							rapidLines.Add(属LX);
							break;
						case CamPathMotionType.Engage:
							if (linepoint.Feed)
							{
								engageFeedLines.Add(属LX);
							}
							else
							{
								engageLines.Add(属LX);
							}
							break;
						case CamPathMotionType.Retract:
							if (linepoint.Feed)
							{
								retractFeedLines.Add(属LX);
							}
							else
							{
								retractLines.Add(属LX);
							}
							break;
						case CamPathMotionType.Approach:
							approachLines.Add(属LX);
							break;
						case CamPathMotionType.Departure:
							departureLines.Add(属LX);
							break;
						case CamPathMotionType.Traversal:
							if (linepoint.Feed)
							{
								traversalFeedLines.Add(属LX);
							}
							else
							{
								traversalLines.Add(属LX);
							}
							break;
						default:
							cutLines.Add(属LX);
							break;
						}
					}
					else if (linepoint.ShapeType == CamPathMotionShapeType.Circular)
					{
						arcs.Add(属LX);
						switch (linepoint.MotionType)
						{
						case CamPathMotionType.Rapid:
							rapidArcs.Add(属LX);
							break;
						case CamPathMotionType.Engage:
							if (linepoint.Feed)
							{
								engageFeedArcs.Add(属LX);
							}
							else
							{
								engageArcs.Add(属LX);
							}
							break;
						case CamPathMotionType.Retract:
							if (linepoint.Feed)
							{
								retractFeedArcs.Add(属LX);
							}
							else
							{
								retractArcs.Add(属LX);
							}
							break;
						case CamPathMotionType.Approach:
							approachArcs.Add(属LX);
							break;
						case CamPathMotionType.Departure:
							departureArcs.Add(属LX);
							break;
						case CamPathMotionType.Traversal:
							if (linepoint.Feed)
							{
								traversalFeedArcs.Add(属LX);
							}
							else
							{
								traversalArcs.Add(属LX);
							}
							break;
						default:
							cutArcs.Add(属LX);
							break;
						}
					}
					else if (linepoint.ShapeType == CamPathMotionShapeType.Helical)
					{
						helics.Add(属LX);
					}
				}
				// Runs for every motion, including the first and those without a segment, so the
				// chain of start points never breaks.
				pstart = new Point3d?(endpoint);
			}
			if (num >= count)
			{
				break;
			}
			// The loop ends only through the count check above; GetNext is called only while num
			// is below count.
			pathEvent = pathEvent.GetNext();
			num++;
		}
		// Each bucket is drawn in a separate call, with its motion type and a fixed flag. Feed and
		// non-feed buckets of the same type receive opposite flags, for example traversalFeedLines
		// gets true and traversalLines gets false.
		CreatelineParallel(inverseMatrix, rapidLines, CamPathMotionType.Rapid, true);
		CreatelineParallel(inverseMatrix, traversalFeedLines, CamPathMotionType.Traversal, true);
		CreatelineParallel(inverseMatrix, traversalLines, CamPathMotionType.Traversal, false);
		CreatelineParallel(inverseMatrix, engageLines, CamPathMotionType.Engage, false);
		CreatelineParallel(inverseMatrix, retractLines, CamPathMotionType.Retract, false);
		CreatelineParallel(inverseMatrix, engageFeedLines, CamPathMotionType.Engage, true);
		CreatelineParallel(inverseMatrix, retractFeedLines, CamPathMotionType.Retract, true);
		CreatelineParallel(inverseMatrix, approachLines, CamPathMotionType.Approach, true);
		CreatelineParallel(inverseMatrix, departureLines, CamPathMotionType.Departure, true);
		CreatelineParallel(inverseMatrix, cutLines, CamPathMotionType.Cut, false);
		// Receives all circular segments before any grouped arc call; the grouped calls below then
		// reuse the same objects, so this call must stay ahead of them.
		CalcoArcdate(inverseMatrix, coordinateSystem, arcs);
		CreateArcBydate(coordinateSystem, rapidArcs, CamPathMotionType.Rapid, true);
		CreateArcBydate(coordinateSystem, traversalFeedArcs, CamPathMotionType.Traversal, true);
		CreateArcBydate(coordinateSystem, traversalArcs, CamPathMotionType.Traversal, false);
		CreateArcBydate(coordinateSystem, engageArcs, CamPathMotionType.Engage, false);
		CreateArcBydate(coordinateSystem, retractArcs, CamPathMotionType.Retract, false);
		CreateArcBydate(coordinateSystem, engageFeedArcs, CamPathMotionType.Engage, true);
		CreateArcBydate(coordinateSystem, retractFeedArcs, CamPathMotionType.Retract, true);
		CreateArcBydate(coordinateSystem, approachArcs, CamPathMotionType.Approach, true);
		CreateArcBydate(coordinateSystem, departureArcs, CamPathMotionType.Departure, true);
		CreateArcBydate(coordinateSystem, cutArcs, CamPathMotionType.Cut, false);
		// Helices receive only the coordinate system and are drawn last, after all lines and arcs.
		CreateHeix(coordinateSystem, helics);
	}
}
