/*
 * Splits a CAM toolpath into a tree of loop cuts, areas and segments (LoopLea), then returns the
 * trailing segments of that tree. GetLastLea walks the path twice. The first walk takes the Z of
 * the first motion as the start height. The second walk goes event by event and decides when a
 * segment opens, closes, or moves to a new area or cut. It uses that height, a per-segment state
 * (Leastate), and distances compared against a value read from the tool. The tree is kept in the
 * instance fields loopCuts and loopAreas, and the visited events in pathEvents, so each call
 * replaces the previous call's data.
 */
using System;
using System.Collections.Generic;
using Resources2;
using BSPLINE;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX12
{
	/// <summary>
	/// Returns, in path order, the trailing segments of the path, counting back until leacount
	/// segments holding cut events are included. A null path gives an empty array. Motion shapes
	/// other than linear, circular or helical throw, as do unexpected motion types in the approach
	/// and retract states.
	/// </summary>
	public LoopLea[] GetLastLea(OrientGeometry mcs, Tool tool, NXOpen.CAM.Path path, int leacount)
	{
		List<LoopLea> result = new List<LoopLea>();
		if (path != null)
		{
			// Every motion end point below is transformed by matrix, built from the MCS of an
			// orientation builder for mcs. The Z comparisons and distances therefore work in that
			// frame.
			MillOrientGeomBuilder millOrientGeomBuilder = (MillOrientGeomBuilder)MakeMillOrientGeomBuilder(GetCamGroupCollection(camSetup), mcs);
			CoordinateSystem orientMcs = (CoordinateSystem)GetOrientMcs(millOrientGeomBuilder);
			Matrix4 matrix = CoordinateMath.GetMat4AbsToMcs(orientMcs);
			// loopCuts, loopAreas and pathEvents are instance state. The first two are cleared
			// here and pathEvents before its walk, so the results of the previous call on this
			// instance are dropped.
			ClearLoopCuts(loopCuts);
			loopAreas.Clear();
			double toolDiameter;
			// toolDiameter is read from tool parameter 1000. It is used only as the distance
			// threshold for joining segments, choosing their side and splitting areas or cuts.
			ufSession.Param.AskDoubleValue(GetTag(tool), 1000, out toolDiameter);
			PathEvent pathEvent = (PathEvent)GetFirstPathEvent(path);
			// Stays 0 if the first walk finds no motion event.
			double startZ = 0d;
			int eventCount = GetToolpathEventCount(path);
			int eventIndex = 0;

			// Height of the first motion of the path.
			while (true)
			{
				// The walk stops at the first motion or after visiting the event with index
				// eventCount. It sets startZ from that motion's transformed end point.
				if (path.GetToolpathEventType(pathEvent) == CamPathToolpathEventType.Motion)
				{
					CamPathMotionType firstMotionType;
					CamPathMotionShapeType firstShapeType;
					path.IsToolpathEventAMotion(pathEvent, out firstMotionType, out firstShapeType);
					Point3d firstPoint;
					if (firstShapeType == CamPathMotionShapeType.Linear)
					{
						PathLinearMotion firstLinear = (PathLinearMotion)GetLinearMotion7(path, pathEvent);
						firstPoint = firstLinear.EndPoint;
					}
					else if (firstShapeType == CamPathMotionShapeType.Circular)
					{
						PathCircularMotion firstCircular = path.GetCircularMotion(pathEvent);
						firstPoint = GetLinearMotionEnd(firstCircular);
					}
					else if (firstShapeType == CamPathMotionShapeType.Helical)
					{
						PathHelixMotion firstHelix = path.GetHelixMotion(pathEvent);
						firstPoint = GetLinearMotionEnd(firstHelix);
					}
					else
					{
						// Only linear, circular and helical motions are handled. The message joins
						// a text looked up by id with the shape name.
						throw new Exception((string)Concat2(GetCamEntityById(2998), firstShapeType.ToString()));
					}
					firstPoint = TransformPoint(firstPoint, matrix);
					startZ = firstPoint.Z;
					break;
				}
				if (eventIndex >= eventCount)
				{
					break;
				}
				pathEvent = pathEvent.GetNext();
				eventIndex++;
			}

			// cutIndex, areaIndex and leaIndex select the current Loopcut, its LoopArea and its
			// LoopLea, with -1 meaning none yet. openLoop is 1 while a segment opened at the start
			// height waits for its closing start-height point. areaKey numbers areas across the
			// whole path and is their key in loopAreas.
			int cutIndex = -1;
			int openLoop = 0;
			int areaIndex = -1;
			int leaIndex = -1;
			int areaKey = -1;
			// leastate tracks which phase the current segment is in: leading moves (strreps),
			// approach, Cut, retract or departure.
			Leastate leastate = Leastate.strreps;
			Point3d? lastPoint = null;
			pathEvent = (PathEvent)GetFirstPathEvent(path);
			eventIndex = 0;
			// pathEvents is rebuilt so that entry i is the event visited at eventIndex i, which is
			// also the Number stored on each EVENTLINE.
			pathEvents.Clear();
			pathEvents.Add(pathEvent);
			while (true)
			{
				CamPathToolpathEventType eventType = GetToolpathEventType3(path, pathEvent);
				if (eventType == CamPathToolpathEventType.Motion)
				{
					CamPathMotionType motionType;
					CamPathMotionShapeType shapeType;
					path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
					// point stays null for the first motion, because there is no previous end
					// point to start a segment shape from.
					Linepoint point = null;
					Point3d currentPoint;
					if (shapeType == CamPathMotionShapeType.Linear)
					{
						PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion7(path, pathEvent);
						currentPoint = TransformPoint(linearMotion.EndPoint, matrix);
						if (lastPoint.HasValue)
						{
							point = new Linepoint
							{
								starpoint = lastPoint.Value,
								endpoint = currentPoint,
								MotionType = motionType,
								Feed = HasCustomFeedrate(linearMotion),
								ShapeType = shapeType
							};
						}
					}
					else if (shapeType == CamPathMotionShapeType.Circular)
					{
						PathCircularMotion circularMotion = path.GetCircularMotion(pathEvent);
						currentPoint = CoordinateMath.CysPoi3MultMat4(GetLinearMotionEnd(circularMotion), matrix);
						if (lastPoint.HasValue)
						{
							point = new Arcpoint
							{
								CENT = GetArcCenter(circularMotion),
								Radius = GetArcRadius(circularMotion),
								starpoint = lastPoint.Value,
								endpoint = currentPoint,
								DIR = circularMotion.Direction,
								ZVEC = circularMotion.ArcAxis,
								MotionType = motionType,
								Feed = circularMotion.IsCustomFeedrate,
								ShapeType = shapeType
							};
						}
					}
					else if (shapeType == CamPathMotionShapeType.Helical)
					{
						PathHelixMotion helixMotion = (PathHelixMotion)ReadHelixMotion(path, pathEvent);
						currentPoint = TransformPoint(helixMotion.EndPoint, matrix);
						if (lastPoint.HasValue)
						{
							point = new Helixpoint
							{
								CENT = helixMotion.ArcCenter,
								Radius = GetArcRadius(helixMotion),
								starpoint = lastPoint.Value,
								endpoint = currentPoint,
								DIR = GetArcDirection(helixMotion),
								ZVEC = helixMotion.ArcAxis,
								MotionType = motionType,
								NUM = GetRevolutionCount(helixMotion),
								ShapeType = shapeType
							};
						}
					}
					else
					{
						throw new Exception((string)Concat2(GetCamEntityById(3010), shapeType.ToString()));
					}

					// A motion ending where the previous one ended is left out of the grouping,
					// but lastPoint is still updated below.
					bool samePoint = lastPoint.HasValue && PointsEqual(lastPoint.Value, currentPoint);
					if (!samePoint)
					{
						// Motions ending at the start height within 0.001 open or close segments;
						// for example, startZ 5.0 and Z 5.0004 count as that height. All other
						// motions go through the leastate state machine.
						if (AbsoluteValue(currentPoint.Z - startZ) < 0.001)
						{
							// No segment is open, so this point starts one. It joins the current
							// area if it lies near the previous segment; otherwise it starts a new
							// loop cut.
							if (openLoop == 0)
							{
								bool startNewCut = true;
								if (lastPoint.HasValue)
								{
									LoopArea area = loopCuts[cutIndex].areas[areaIndex];
									double toStart;
									double toEnd;
									// The first segment of an area is compared with the area's
									// start and end. Later segments use the previous segment's
									// ends, swapped when previous.side is false, so toStart then
									// measures to its endpoi.
									if (leaIndex == 0)
									{
										toStart = Distance2d(currentPoint, area.stapoi);
										toEnd = Get2dLen_PoiToPoi(currentPoint, area.endpoi);
									}
									else
									{
										LoopLea previous = area.leas[leaIndex - 1];
										if (previous.side)
										{
											toStart = Distance2d(currentPoint, previous.stapoi);
											toEnd = Distance2d(currentPoint, previous.endpoi);
										}
										else
										{
											toStart = Distance2d(currentPoint, previous.endpoi);
											toEnd = Distance2d(currentPoint, previous.stapoi);
										}
									}
									// Within toolDiameter of either reference, the point starts
									// the next segment of the same area. side is true when it is
									// near the start reference. Example: toolDiameter 10, toStart
									// 4 and toEnd 12 give a new segment with side true.
									if (toStart < toolDiameter || toEnd < toolDiameter)
									{
										LoopLea nextLea = new LoopLea();
										leaIndex++;
										nextLea.area = loopCuts[cutIndex].areas[areaIndex];
										if (point != null)
										{
											EVENTLINE startLine = new EVENTLINE
											{
												pathevent = pathEvent,
												linepoi = point,
												LeadIn = nextLea,
												Number = eventIndex
											};
											nextLea.strreps.Add(startLine);
											nextLea.leaevens.Add(startLine);
										}
										nextLea.stapoi = currentPoint;
										nextLea.side = toStart < toolDiameter;
										leastate = Leastate.strreps;
										loopCuts[cutIndex].areas[areaIndex].leas.Add(nextLea);
										openLoop = 1;
										startNewCut = false;
									}
								}
								// Reached when there is no previous point or when the point is far
								// from both references. A fresh Loopcut is built holding one area
								// with one segment, all starting here.
								if (startNewCut)
								{
									Loopcut loopcut = new Loopcut();
									cutIndex++;
									loopcut.tooldia = toolDiameter;
									loopCuts.Add(loopcut);
									openLoop = 1;
									LoopArea newArea = new LoopArea();
									areaIndex = 0;
									areaKey++;
									newArea.key = areaKey;
									loopAreas.Add(areaKey, newArea);
									newArea.stapoi = currentPoint;
									LoopLea firstLea = new LoopLea();
									leaIndex = 0;
									firstLea.area = newArea;
									EVENTLINE firstLine = new EVENTLINE
									{
										pathevent = pathEvent,
										linepoi = point,
										LeadIn = firstLea,
										Number = eventIndex
									};
									firstLea.strreps.Add(firstLine);
									firstLea.leaevens.Add(firstLine);
									firstLea.stapoi = currentPoint;
									firstLea.side = true;
									leastate = Leastate.strreps;
									newArea.leas.Add(firstLea);
									loopCuts[cutIndex].areas.Add(newArea);
									newArea.loopcut = loopCuts[cutIndex];
									loopCuts[cutIndex].stapoi = currentPoint;
								}
							}
							else if (openLoop == 1)
							{
								// A segment is open, so this start-height point closes it.
								LoopArea area = loopCuts[cutIndex].areas[areaIndex];
								LoopLea lea = area.leas[leaIndex];
								bool splitLoop = false;
								// This check applies only from the third segment of an area on. A
								// closing point whose segment end is a tool diameter or more away
								// from the matching end of the previous segment moves the segment
								// into a new loop cut. The segment end is this closing point.
								if (leaIndex > 1)
								{
									LoopLea previous = area.leas[leaIndex - 1];
									Point3d leaEnd = currentPoint;
									double gap;
									if (lea.side == previous.side)
									{
										gap = Distance2d(leaEnd, previous.endpoi);
									}
									else
									{
										gap = Distance2d(leaEnd, previous.stapoi);
									}
									// Here a gap equal to toolDiameter already splits, whereas the
									// jump handling below splits only when the gap exceeds it.
									splitLoop = !(gap < toolDiameter);
								}
								EVENTLINE endLine = new EVENTLINE
								{
									pathevent = pathEvent,
									linepoi = point,
									LeadIn = lea,
									Number = eventIndex
								};
								// Normal close: the segment, its area and its loop cut all end at
								// this point. The next start-height point will open a new segment.
								if (!splitLoop)
								{
									lea.endpoi = currentPoint;
									lea.departure.Add(endLine);
									lea.leaevens.Add(endLine);
									leastate = Leastate.departure;
									area.endpoi = currentPoint;
									loopCuts[cutIndex].endpoi = currentPoint;
									openLoop = 0;
								}
								else
								{
									// Split: the closing segment leaves its area and becomes the
									// only segment of a new area in a new loop cut. That cut
									// starts at the segment's start and ends here, and areaIndex
									// and leaIndex reset to 0.
									leastate = Leastate.departure;
									lea.endpoi = currentPoint;
									lea.departure.Add(endLine);
									lea.leaevens.Add(endLine);
									area.leas.Remove(lea);
									Loopcut loopcut = new Loopcut();
									cutIndex++;
									loopcut.tooldia = toolDiameter;
									loopCuts.Add(loopcut);
									loopCuts[cutIndex].stapoi = lea.stapoi;
									leaIndex = 0;
									LoopArea newArea = new LoopArea();
									areaIndex = 0;
									areaKey++;
									newArea.key = areaKey;
									loopAreas.Add(areaKey, newArea);
									newArea.stapoi = lea.stapoi;
									newArea.leas.Add(lea);
									lea.area = newArea;
									newArea.loopcut = loopCuts[cutIndex];
									loopCuts[cutIndex].areas.Add(newArea);
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
									loopCuts[cutIndex].endpoi = currentPoint;
									openLoop = 0;
								}
							}
						}
						else
						{
							// Off the start height, the event is filed into the current segment
							// according to leastate. line.LeadIn is repointed below when the event
							// begins a new segment.
							EVENTLINE line = new EVENTLINE();
							line.pathevent = pathEvent;
							line.linepoi = point;
							line.LeadIn = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
							line.Number = eventIndex;
							// From leading moves, an approach moves to approach and engage, cut or
							// first cut move to Cut. Rapids and traversals stay as leading moves,
							// and any other motion type is not recorded.
							if (leastate == Leastate.strreps)
							{
								LoopLea lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
								if (motionType == CamPathMotionType.Approach)
								{
									lea.approach = line;
									lea.leaevens.Add(line);
									leastate = Leastate.approach;
								}
								else if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Firstcut)
								{
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.Cut;
								}
								else if (motionType == CamPathMotionType.Rapid || motionType == CamPathMotionType.Traversal)
								{
									lea.strreps.Add(line);
									lea.leaevens.Add(line);
								}
							}
							else if (leastate == Leastate.approach)
							{
								LoopLea lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
								if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Firstcut || motionType == CamPathMotionType.Departure)
								{
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.Cut;
								}
								else
								{
									throw new Exception(string.Concat(Resources2Strings(3044), motionType.ToString()));
								}
							}
							else if (leastate == Leastate.Cut)
							{
								LoopLea lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
								// A stepover ends the cut phase but is kept with the cuts. The
								// segment and area ends move to this point.
								if (motionType == CamPathMotionType.Stepover)
								{
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.retract;
									lea.endpoi = currentPoint;
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
								}
								else if (motionType == CamPathMotionType.Retract)
								{
									lea.departure.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.departure;
									lea.endpoi = currentPoint;
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
								}
								else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
								{
									LoopArea area = loopCuts[cutIndex].areas[areaIndex];
									double toStart;
									double toEnd;
									double gap = 0d;
									lea.endpoi = lastPoint.Value;
									area.endpoi = lastPoint.Value;
									// toStart and toEnd use the same references as the
									// start-height case. gap measures how far this segment's end
									// lies from the matching end of the previous segment: its
									// endpoi when both share a side, else its stapoi. gap stays 0
									// for an area's first segment, so no split happens there.
									if (leaIndex == 0)
									{
										toStart = Distance2d(currentPoint, area.stapoi);
										toEnd = Distance2d(currentPoint, area.endpoi);
									}
									else
									{
										LoopLea previous = area.leas[leaIndex - 1];
										if (previous.side)
										{
											toStart = Get2dLen_PoiToPoi(currentPoint, previous.stapoi);
											toEnd = Get2dLen_PoiToPoi(currentPoint, previous.endpoi);
										}
										else
										{
											toStart = Get2dLen_PoiToPoi(currentPoint, previous.endpoi);
											toEnd = Distance2d(currentPoint, previous.stapoi);
										}
										Point3d leaEnd = area.leas[leaIndex].endpoi;
										if (area.leas[leaIndex].side == previous.side)
										{
											gap = Distance2d(leaEnd, previous.endpoi);
										}
										else
										{
											gap = Distance2d(leaEnd, previous.stapoi);
										}
									}
									// A gap over toolDiameter moves the current segment into a new
									// area appended to the cut, with its side reset to true. The
									// old area now ends where its previous segment ends, and
									// areaIndex advances by one.
									if (gap > toolDiameter)
									{
										LoopArea splitArea = new LoopArea();
										loopCuts[cutIndex].areas.Add(splitArea);
										LoopLea movedLea = area.leas[leaIndex];
										movedLea.side = true;
										movedLea.area = splitArea;
										splitArea.leas.Add(movedLea);
										area.endpoi = area.leas[leaIndex - 1].endpoi;
										area.leas.Remove(movedLea);
										areaIndex++;
										areaKey++;
										splitArea.key = areaKey;
										loopAreas.Add(areaKey, splitArea);
										splitArea.stapoi = movedLea.stapoi;
										splitArea.endpoi = movedLea.endpoi;
										splitArea.loopcut = loopCuts[cutIndex];
										// If the landing point is near the moved segment's start,
										// a second segment of the split area starts with this
										// event (leaIndex 1). Otherwise a further new area starts
										// with it.
										if (Distance2d(currentPoint, movedLea.stapoi) < toolDiameter)
										{
											LoopLea nextLea = new LoopLea();
											leaIndex = 1;
											nextLea.area = splitArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											splitArea.leas.Add(nextLea);
										}
										else
										{
											LoopArea nextArea = new LoopArea();
											areaIndex++;
											areaKey++;
											nextArea.key = areaKey;
											loopAreas.Add(areaKey, nextArea);
											nextArea.stapoi = currentPoint;
											LoopLea nextLea = new LoopLea();
											leaIndex = 0;
											nextLea.area = nextArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											nextArea.leas.Add(nextLea);
											loopCuts[cutIndex].areas.Add(nextArea);
											nextArea.loopcut = loopCuts[cutIndex];
										}
									}
									else if (toStart < toolDiameter || toEnd < toolDiameter)
									{
										LoopLea nextLea = new LoopLea();
										leaIndex++;
										nextLea.area = loopCuts[cutIndex].areas[areaIndex];
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										leastate = Leastate.strreps;
										nextLea.side = toStart < toolDiameter;
										loopCuts[cutIndex].areas[areaIndex].leas.Add(nextLea);
									}
									else
									{
										LoopArea nextArea = new LoopArea();
										areaIndex++;
										areaKey++;
										nextArea.key = areaKey;
										loopAreas.Add(areaKey, nextArea);
										nextArea.stapoi = currentPoint;
										LoopLea nextLea = new LoopLea();
										leaIndex = 0;
										nextLea.area = nextArea;
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										nextLea.side = true;
										leastate = Leastate.strreps;
										nextArea.leas.Add(nextLea);
										loopCuts[cutIndex].areas.Add(nextArea);
										nextArea.loopcut = loopCuts[cutIndex];
									}
								}
								else
								{
									// Any other motion type keeps the segment in its cut phase.
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
								}
							}
							else if (leastate == Leastate.retract)
							{
								LoopLea lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
								if (motionType == CamPathMotionType.Retract)
								{
									lea.departure.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.departure;
									lea.endpoi = currentPoint;
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
								}
								else if (motionType == CamPathMotionType.Stepover)
								{
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
									lea.endpoi = currentPoint;
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
								}
								else if (motionType == CamPathMotionType.Departure || motionType == CamPathMotionType.Engage)
								{
									lea.Cuts.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.Cut;
								}
								else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
								{
									// Same jump handling as in the Cut state, except the segment
									// end is not reset to the previous point. It keeps the end set
									// by the last stepover.
									LoopArea area = loopCuts[cutIndex].areas[areaIndex];
									double toStart;
									double toEnd;
									double gap = 0d;
									if (leaIndex == 0)
									{
										toStart = Distance2d(currentPoint, area.stapoi);
										toEnd = Distance2d(currentPoint, area.endpoi);
									}
									else
									{
										LoopLea previous = area.leas[leaIndex - 1];
										if (previous.side)
										{
											toStart = Get2dLen_PoiToPoi(currentPoint, previous.stapoi);
											toEnd = Distance2d(currentPoint, previous.endpoi);
										}
										else
										{
											toStart = Distance2d(currentPoint, previous.endpoi);
											toEnd = Get2dLen_PoiToPoi(currentPoint, previous.stapoi);
										}
										Point3d leaEnd = area.leas[leaIndex].endpoi;
										// These four cases pick the same reference end as the side
										// comparison used in the other states.
										if (area.leas[leaIndex].side)
										{
											if (previous.side)
											{
												gap = Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
											}
											else
											{
												gap = Distance2d(leaEnd, previous.stapoi);
											}
										}
										else if (previous.side)
										{
											gap = Distance2d(leaEnd, previous.stapoi);
										}
										else
										{
											gap = Distance2d(leaEnd, previous.endpoi);
										}
									}
									if (gap > toolDiameter)
									{
										LoopArea splitArea = new LoopArea();
										loopCuts[cutIndex].areas.Add(splitArea);
										LoopLea movedLea = area.leas[leaIndex];
										movedLea.side = true;
										movedLea.area = splitArea;
										splitArea.leas.Add(movedLea);
										area.endpoi = area.leas[leaIndex - 1].endpoi;
										area.leas.Remove(movedLea);
										areaIndex++;
										areaKey++;
										splitArea.key = areaKey;
										loopAreas.Add(areaKey, splitArea);
										splitArea.stapoi = movedLea.stapoi;
										splitArea.endpoi = movedLea.endpoi;
										splitArea.loopcut = loopCuts[cutIndex];
										if (Distance2d(currentPoint, movedLea.stapoi) < toolDiameter)
										{
											LoopLea nextLea = new LoopLea();
											leaIndex = 1;
											nextLea.area = splitArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											splitArea.leas.Add(nextLea);
										}
										else
										{
											LoopArea nextArea = new LoopArea();
											areaIndex++;
											areaKey++;
											nextArea.key = areaKey;
											loopAreas.Add(areaKey, nextArea);
											nextArea.stapoi = currentPoint;
											LoopLea nextLea = new LoopLea();
											leaIndex = 0;
											nextLea.area = nextArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											nextArea.leas.Add(nextLea);
											loopCuts[cutIndex].areas.Add(nextArea);
											nextArea.loopcut = loopCuts[cutIndex];
										}
									}
									else if (toStart < toolDiameter || toEnd < toolDiameter)
									{
										LoopLea nextLea = new LoopLea();
										leaIndex++;
										nextLea.area = loopCuts[cutIndex].areas[areaIndex];
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										leastate = Leastate.strreps;
										nextLea.side = toStart < toolDiameter;
										loopCuts[cutIndex].areas[areaIndex].leas.Add(nextLea);
									}
									else
									{
										LoopArea nextArea = new LoopArea();
										areaIndex++;
										areaKey++;
										nextArea.key = areaKey;
										loopAreas.Add(areaKey, nextArea);
										nextArea.stapoi = currentPoint;
										LoopLea nextLea = new LoopLea();
										leaIndex = 0;
										nextLea.area = nextArea;
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										nextLea.side = true;
										leastate = Leastate.strreps;
										nextArea.leas.Add(nextLea);
										loopCuts[cutIndex].areas.Add(nextArea);
										nextArea.loopcut = loopCuts[cutIndex];
									}
								}
								else
								{
									throw new Exception(string.Concat((string)GetCamEntityById(3062), motionType.ToString()));
								}
							}
							else if (leastate == Leastate.departure)
							{
								// In departure, retracts and stepovers extend the segment end.
								// Every other motion type runs the jump handling, with no
								// exception thrown.
								if (motionType == CamPathMotionType.Retract || motionType == CamPathMotionType.Stepover)
								{
									LoopLea lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
									lea.departure.Add(line);
									lea.leaevens.Add(line);
									leastate = Leastate.departure;
									lea.endpoi = currentPoint;
									loopCuts[cutIndex].areas[areaIndex].endpoi = currentPoint;
								}
								else
								{
									LoopArea area = loopCuts[cutIndex].areas[areaIndex];
									double toStart;
									double toEnd;
									double gap = 0d;
									if (leaIndex == 0)
									{
										toStart = Distance2d(currentPoint, area.stapoi);
										toEnd = Distance2d(currentPoint, area.endpoi);
									}
									else
									{
										LoopLea previous = area.leas[leaIndex - 1];
										if (previous.side)
										{
											toStart = Distance2d(currentPoint, previous.stapoi);
											toEnd = Distance2d(currentPoint, previous.endpoi);
										}
										else
										{
											toStart = Get2dLen_PoiToPoi(currentPoint, previous.endpoi);
											toEnd = Distance2d(currentPoint, previous.stapoi);
										}
										Point3d leaEnd = area.leas[leaIndex].endpoi;
										if (area.leas[leaIndex].side == previous.side)
										{
											gap = Distance2d(leaEnd, previous.endpoi);
										}
										else
										{
											gap = Distance2d(leaEnd, previous.stapoi);
										}
									}
									if (gap > toolDiameter)
									{
										LoopArea splitArea = new LoopArea();
										loopCuts[cutIndex].areas.Add(splitArea);
										LoopLea movedLea = area.leas[leaIndex];
										movedLea.side = true;
										movedLea.area = splitArea;
										splitArea.leas.Add(movedLea);
										area.endpoi = area.leas[leaIndex - 1].endpoi;
										area.leas.Remove(movedLea);
										areaIndex++;
										areaKey++;
										splitArea.key = areaKey;
										loopAreas.Add(areaKey, splitArea);
										splitArea.stapoi = movedLea.stapoi;
										splitArea.endpoi = movedLea.endpoi;
										splitArea.loopcut = loopCuts[cutIndex];
										if (Get2dLen_PoiToPoi(currentPoint, movedLea.stapoi) < toolDiameter)
										{
											LoopLea nextLea = new LoopLea();
											leaIndex = 1;
											nextLea.area = splitArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											splitArea.leas.Add(nextLea);
										}
										else
										{
											LoopArea nextArea = new LoopArea();
											areaIndex++;
											areaKey++;
											nextArea.key = areaKey;
											loopAreas.Add(areaKey, nextArea);
											nextArea.stapoi = currentPoint;
											LoopLea nextLea = new LoopLea();
											leaIndex = 0;
											nextLea.area = nextArea;
											line.LeadIn = nextLea;
											nextLea.strreps.Add(line);
											nextLea.leaevens.Add(line);
											nextLea.stapoi = currentPoint;
											nextLea.side = true;
											leastate = Leastate.strreps;
											nextArea.leas.Add(nextLea);
											loopCuts[cutIndex].areas.Add(nextArea);
											nextArea.loopcut = loopCuts[cutIndex];
										}
									}
									else if (toStart < toolDiameter || toEnd < toolDiameter)
									{
										LoopLea nextLea = new LoopLea();
										leaIndex++;
										nextLea.area = loopCuts[cutIndex].areas[areaIndex];
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										leastate = Leastate.strreps;
										nextLea.side = toStart < toolDiameter;
										loopCuts[cutIndex].areas[areaIndex].leas.Add(nextLea);
									}
									else
									{
										LoopArea nextArea = new LoopArea();
										areaIndex++;
										areaKey++;
										nextArea.key = areaKey;
										loopAreas.Add(areaKey, nextArea);
										nextArea.stapoi = currentPoint;
										LoopLea nextLea = new LoopLea();
										leaIndex = 0;
										nextLea.area = nextArea;
										line.LeadIn = nextLea;
										nextLea.strreps.Add(line);
										nextLea.leaevens.Add(line);
										nextLea.stapoi = currentPoint;
										nextLea.side = true;
										leastate = Leastate.strreps;
										nextArea.leas.Add(nextLea);
										loopCuts[cutIndex].areas.Add(nextArea);
										nextArea.loopcut = loopCuts[cutIndex];
									}
								}
							}
						}
					}
					// Updated even for skipped same-point motions, so the next segment shape
					// starts from this point.
					lastPoint = currentPoint;
				}
				else if (cutIndex >= 0)
				{
					// Events that are not motions are attached to the current segment's leaevens
					// with a null linepoi, if a loop is open yet. This keeps the event order
					// complete.
					EVENTLINE otherLine = new EVENTLINE
					{
						pathevent = pathEvent,
						linepoi = null,
						LeadIn = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex],
						Number = eventIndex
					};
					loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(otherLine);
				}
				// The event with index eventCount is still visited before the loop stops.
				if (eventIndex >= eventCount)
				{
					break;
				}
				pathEvent = pathEvent.GetNext();
				eventIndex++;
				pathEvents.Add(pathEvent);
			}

			// Segments are gathered area by area in loopAreas enumeration order. A segment moved
			// by a split therefore appears under its new area.
			List<LoopLea> allLeas = new List<LoopLea>();
			foreach (KeyValuePair<int, LoopArea> pair in loopAreas)
			{
				foreach (LoopLea lea in pair.Value.leas)
				{
					allLeas.Add(lea);
				}
			}
			// Walks backward through the gathered segments. leacount counts only segments with at
			// least one cut event, and segments without cuts in between are still added. Example:
			// A (cuts), B (none), C (cuts) with leacount 2 add C, B, A. A leacount of 0 or less
			// never reaches 0 here, so every segment is returned.
			for (int i = GetLoopEdgeCount(allLeas) - 1; i >= 0; i--)
			{
				result.Add(allLeas[i]);
				if (GetEventLineCount(allLeas[i].Cuts) > 0)
				{
					leacount--;
				}
				if (leacount == 0 && GetEventLineCount(allLeas[i].Cuts) > 0)
				{
					break;
				}
			}
		}
		// Restores path order for the returned array.
		result.Reverse();
		return result.ToArray();
	}

	/// <summary>
	/// Looks up a message text by numeric id, used for the exception thrown in the approach state.
	/// </summary>
	private static string Resources2Strings(int id)
	{
		return StringTable.cCl7oumwfb(id);
	}
}
