/*
 * Splits one NX toolpath into nested groups (Loopcut holding LoopArea holding LoopLea) and returns
 * the trailing leads that cover a requested number of cutting leads. GetLastLea reads a tool value
 * used as toolDiameter and finds the Z of the first motion event. It then walks every event once,
 * feeding motions through two state machines: topState pairs successive moves that land at that
 * top Z, and leastate sorts lower moves into the current lead's start, approach, cut and departure
 * lists. Rapid or traversal moves after cutting go to AddRapidLea, which uses 2D distances against
 * toolDiameter to decide where the next lead belongs. LoopCuts and pathEvents are cleared and
 * refilled on each call, and loopAreas is passed to ClearLoopAreas2 before being refilled.
 */
using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using Resources2;

public partial class 刀轨编缉FORNX1953
{
	/// <summary>
	/// Returns an empty array when path is null. leacount counts only leads whose Cuts list is
	/// non-empty, and leads without cuts that lie after the cut-off are returned too. With leacount
	/// zero or negative the counter never reaches zero, so every lead is returned.
	/// </summary>
	public LoopLea[] GetLastLea(OrientGeometry mcs, Tool tool, Path path, int leacount)
	{
		List<LoopLea> list = new List<LoopLea>();
		if (path != null)
		{
			// The matrix from GetMat4AbsToMcs on this orientation's coordinate system is applied
			// to every motion end point, so all distance and Z comparisons below use transformed
			// coordinates.
			MillOrientGeomBuilder builder = (MillOrientGeomBuilder)CreateMillOrientBuilder(GetCamGroupCollection(camSetup), mcs);
			CoordinateSystem csys = (CoordinateSystem)GetOrientMcs(builder);
			Matrix4x4 mcstoAbs = CoordinateSystemTransforms.GetMat4AbsToMcs(csys);
			// LoopCuts is indexed by cutIndex, which restarts at -1 below, so it has to be emptied
			// first.
			LoopCuts.Clear();
			ClearLoopAreas2(loopAreas);
			// toolDiameter is the threshold for every proximity test below: points closer than it
			// in 2D count as belonging to the same area or side.
			double toolDiameter;
			((UFParam)GetUfParam(ufSession)).AskDoubleValue(tool.Tag, 1000, out toolDiameter);

			// First pass: find the first motion event and take the Z of its transformed end point
			// as topZ, the level that marks lead boundaries. If no motion event is found, topZ
			// stays 0.
			PathEvent pathEvent = (PathEvent)GetFirstPathEvent(path);
			double topZ = 0d;
			int eventCount = GetToolpathEventCount(path);
			int eventIndex = 0;
			while (true)
			{
				// End points of linear, circular and helix motions are all read through
				// GetLinearMotionEndPoint; any other shape aborts the whole call.
				if (GetEventToolpathType(path, pathEvent) == CamPathToolpathEventType.Motion)
				{
					CamPathMotionType firstMotionType;
					CamPathMotionShapeType firstShapeType;
					path.IsToolpathEventAMotion(pathEvent, out firstMotionType, out firstShapeType);
					Point3d firstPoint;
					if (firstShapeType == CamPathMotionShapeType.Linear)
					{
						firstPoint = GetLinearMotionEndPoint((PathLinearMotion)GetPathLinearMotion(path, pathEvent));
					}
					else if (firstShapeType == CamPathMotionShapeType.Circular)
					{
						firstPoint = GetLinearMotionEndPoint(path.GetCircularMotion(pathEvent));
					}
					else if (firstShapeType == CamPathMotionShapeType.Helix)
					{
						firstPoint = GetLinearMotionEndPoint(path.GetHelixMotion(pathEvent));
					}
					else
					{
						throw new Exception(string.Concat(StringTable.GetString(2998), firstShapeType.ToString()));
					}
					firstPoint = TransformPoint(firstPoint, mcstoAbs);
					topZ = firstPoint.Z;
					break;
				}
				if (eventIndex >= eventCount)
				{
					break;
				}
				pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
				eventIndex++;
			}

			// cutIndex, areaIndex and leaIndex address the current lead as
			// LoopCuts[cutIndex].areas[areaIndex].Leads[leaIndex], and areaKey is the last key
			// used in loopAreas. topState is 0 when the next top-Z point opens a lead and 1 when
			// it closes one.
			int cutIndex = -1;
			int topState = 0;
			int areaIndex = -1;
			int leaIndex = -1;
			int areaKey = -1;
			Leastate leastate = Leastate.strreps;
			// lastPoint is the previous motion end point. The first motion has none, so no segment
			// object is built for it.
			Point3d? lastPoint = null;
			pathEvent = (PathEvent)GetFirstPathEvent(path);
			eventIndex = 0;
			// pathEvents is cleared first, so it holds only this path's events.
			pathEvents.Clear();
			pathEvents.Add(pathEvent);
			while (true)
			{
				if (GetEventToolpathType(path, pathEvent) != CamPathToolpathEventType.Motion)
				{
					// Non-motion events are attached to the current segment. A non-motion event
					// before the first cut is created has no segment and is not attached.
					EVENTLINE otherEvent = new EVENTLINE
					{
						pathevent = pathEvent,
						linepoi = null,
						Loop = cutIndex >= 0 ? LoopCuts[cutIndex].areas[areaIndex].Leads[leaIndex] : null,
						Number = eventIndex
					};
					if (cutIndex >= 0)
					{
						LoopCuts[cutIndex].areas[areaIndex].Leads[leaIndex].leaevens.Add(otherEvent);
					}
				}
				else
				{
					CamPathMotionType motionType;
					CamPathMotionShapeType shapeType;
					path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
					// linePoint records the segment from lastPoint to this end point with its
					// motion and shape data; it stays null for the first motion.
					Linepoint linePoint = null;
					Point3d point;
					if (shapeType == CamPathMotionShapeType.Linear)
					{
						PathLinearMotion linearMotion = (PathLinearMotion)GetPathLinearMotion(path, pathEvent);
						point = CoordinateSystemTransforms.CysPoi3MultMat4(GetLinearMotionEndPoint(linearMotion), mcstoAbs);
						if (lastPoint.HasValue)
						{
							linePoint = new Linepoint
							{
								starpoint = lastPoint.Value,
								endpoint = point,
								MotionType = motionType,
								Feed = IsCustomFeedrate(linearMotion),
								ShapeType = shapeType
							};
						}
					}
					else if (shapeType == CamPathMotionShapeType.Circular)
					{
						PathCircularMotion circularMotion = path.GetCircularMotion(pathEvent);
						point = TransformPoint(GetLinearMotionEndPoint(circularMotion), mcstoAbs);
						if (lastPoint.HasValue)
						{
							linePoint = new Arcpoint
							{
								CENT = circularMotion.ArcCenter,
								Radius = GetArcRadius(circularMotion),
								starpoint = lastPoint.Value,
								endpoint = point,
								DIR = GetArcDirection(circularMotion),
								ZVEC = circularMotion.ArcAxis,
								MotionType = motionType,
								Feed = IsCustomFeedrate(circularMotion),
								ShapeKind = shapeType
							};
						}
					}
					else if (shapeType == CamPathMotionShapeType.Helix)
					{
						PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion8(path, pathEvent);
						point = TransformPoint(helixMotion.EndPoint, mcstoAbs);
						if (lastPoint.HasValue)
						{
							linePoint = new Helixpoint
							{
								CENT = GetArcCenter(helixMotion),
								Radius = GetArcRadius(helixMotion),
								starpoint = lastPoint.Value,
								endpoint = point,
								DIR = GetArcDirection(helixMotion),
								ZVEC = GetArcAxis(helixMotion),
								MotionType = motionType,
								NUM = helixMotion.NumberOfRevolutions,
								ShapeKind = shapeType
							};
						}
					}
					else
					{
						throw new Exception((string)ConcatStrings(StringTable.GetString(3010), shapeType.ToString()));
					}

					// A motion that ends where the previous one ended (per NearlyEquals) is not
					// classified at all; only lastPoint is updated.
					if (!lastPoint.HasValue || !PathEventExtensions.NearlyEquals(lastPoint.Value, point))
					{
						// Points within 0.001 of topZ are lead boundaries. Because topZ came from
						// the first motion, that motion normally opens the first cut here. The
						// lower branches rely on this, since they index LoopCuts[cutIndex].
						if (AbsoluteValue(point.Z - topZ) < 0.001)
						{
							// Opening a lead: 2D distances from the new point are taken to the
							// area's start and end when the current lead is the area's first.
							// Otherwise they are taken to the ends of the lead before it, swapped
							// when that lead is not a side cut.
							if (topState == 0)
							{
								bool nearArea = false;
								double startDistance = 0d;
								if (lastPoint.HasValue)
								{
									LoopArea currentArea = LoopCuts[cutIndex].areas[areaIndex];
									double endDistance;
									if (leaIndex == 0)
									{
										startDistance = GetPointDistance2d(point, currentArea.stapoi);
										endDistance = GetPointDistance2d(point, currentArea.endpoi);
									}
									else if (currentArea.Leads[leaIndex - 1].IsSideCut)
									{
										startDistance = GetPointDistance2d(point, currentArea.Leads[leaIndex - 1].stapoi);
										endDistance = GetPointDistance2d(point, currentArea.Leads[leaIndex - 1].endpoi);
									}
									else
									{
										startDistance = GetPointDistance2d(point, currentArea.Leads[leaIndex - 1].endpoi);
										endDistance = GetPointDistance2d(point, currentArea.Leads[leaIndex - 1].stapoi);
									}
									// Example with toolDiameter 10: startDistance 4 and
									// endDistance 20 give a side-cut lead in the same area. Start
									// 20 and end 4 give a non-side lead in the same area. Both at
									// 20 start a new Loopcut.
									nearArea = startDistance < toolDiameter || endDistance < toolDiameter;
								}
								if (nearArea)
								{
									LoopLea sideLea = new LoopLea();
									leaIndex++;
									sideLea.Area2 = LoopCuts[cutIndex].areas[areaIndex];
									if (linePoint != null)
									{
										EVENTLINE sideEvent = new EVENTLINE
										{
											pathevent = pathEvent,
											linepoi = linePoint,
											Loop = sideLea,
											Number = eventIndex
										};
										sideLea.strreps.Add(sideEvent);
										sideLea.leaevens.Add(sideEvent);
									}
									sideLea.stapoi = point;
									sideLea.IsSideCut = startDistance < toolDiameter;
									leastate = Leastate.strreps;
									LoopCuts[cutIndex].areas[areaIndex].Leads.Add(sideLea);
									topState = 1;
								}
								else
								{
									// Far from the current area, or with no earlier point: a new
									// Loopcut with one LoopArea and one side-cut lead starts here,
									// and the area is registered in loopAreas under the next
									// areaKey.
									Loopcut loopcut = new Loopcut();
									cutIndex++;
									loopcut.tooldia = toolDiameter;
									LoopCuts.Add(loopcut);
									topState = 1;
									LoopArea loopArea = new LoopArea();
									areaIndex = 0;
									areaKey++;
									loopArea.key = areaKey;
									loopAreas.Add(areaKey, loopArea);
									loopArea.stapoi = point;
									LoopLea loopLea = new LoopLea();
									leaIndex = 0;
									loopLea.Area2 = loopArea;
									EVENTLINE startEvent = new EVENTLINE
									{
										pathevent = pathEvent,
										linepoi = linePoint,
										Loop = loopLea,
										Number = eventIndex
									};
									loopLea.strreps.Add(startEvent);
									loopLea.leaevens.Add(startEvent);
									loopLea.stapoi = point;
									loopLea.IsSideCut = true;
									leastate = Leastate.strreps;
									loopArea.Leads.Add(loopLea);
									LoopCuts[cutIndex].areas.Add(loopArea);
									loopArea.loopcut = LoopCuts[cutIndex];
									LoopCuts[cutIndex].stapoi = point;
								}
							}
							else if (topState == 1)
							{
								// Closing a lead: this top-Z point becomes its endpoi and a
								// departure event. From the third lead of an area on (leaIndex >
								// 1), if the point is at least toolDiameter from the matching end
								// of the previous lead, the lead is moved into a brand-new Loopcut
								// with its own area.
								LoopLea lea = LoopCuts[cutIndex].areas[areaIndex].Leads[leaIndex];
								bool startNewCut = false;
								if (leaIndex > 1)
								{
									LoopLea previous = LoopCuts[cutIndex].areas[areaIndex].Leads[leaIndex - 1];
									Point3d leaEnd = point;
									double distance;
									if (lea.IsSideCut)
									{
										distance = GetPointDistance2d(leaEnd, previous.IsSideCut ? previous.endpoi : previous.stapoi);
									}
									else
									{
										distance = GetPointDistance2d(leaEnd, previous.IsSideCut ? previous.stapoi : previous.endpoi);
									}
									startNewCut = !(distance < toolDiameter);
								}
								EVENTLINE departureEvent = new EVENTLINE
								{
									pathevent = pathEvent,
									linepoi = linePoint,
									Loop = lea,
									Number = eventIndex
								};
								lea.endpoi = point;
								lea.departure.Add(departureEvent);
								lea.leaevens.Add(departureEvent);
								leastate = Leastate.departure;
								if (startNewCut)
								{
									LoopCuts[cutIndex].areas[areaIndex].Leads.Remove(lea);
									Loopcut loopcut = new Loopcut();
									cutIndex++;
									loopcut.tooldia = toolDiameter;
									LoopCuts.Add(loopcut);
									LoopCuts[cutIndex].stapoi = lea.stapoi;
									leaIndex = 0;
									LoopArea loopArea = new LoopArea();
									areaIndex = 0;
									areaKey++;
									loopArea.key = areaKey;
									loopAreas.Add(areaKey, loopArea);
									loopArea.stapoi = lea.stapoi;
									loopArea.Leads.Add(lea);
									lea.Area2 = loopArea;
									loopArea.loopcut = LoopCuts[cutIndex];
									LoopCuts[cutIndex].areas.Add(loopArea);
								}
								// Area and cut end points are set on whichever cut holds the lead
								// after any move above.
								LoopCuts[cutIndex].areas[areaIndex].endpoi = point;
								LoopCuts[cutIndex].endpoi = point;
								topState = 0;
							}
						}
						else
						{
							// Below topZ the motion belongs to the current lead, and leastate
							// decides which list (strreps, approach, Cuts, departure) receives it.
							// Every accepted event also goes into leaevens, which keeps the lead's
							// events in path order.
							LoopArea area = LoopCuts[cutIndex].areas[areaIndex];
							LoopLea lea = area.Leads[leaIndex];
							EVENTLINE eventLine = new EVENTLINE
							{
								pathevent = pathEvent,
								linepoi = linePoint,
								Loop = lea,
								Number = eventIndex
							};
							if (leastate == Leastate.strreps)
							{
								// Firstcut is accepted only here, right after the start moves. In
								// the approach state that follows, only an engaging or cutting
								// type is allowed; anything else aborts.
								if (motionType == CamPathMotionType.Firstcut)
								{
									lea.approach = eventLine;
									lea.leaevens.Add(eventLine);
									leastate = Leastate.approach;
								}
								else if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Retract || motionType == CamPathMotionType.Approach)
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.Cut;
								}
								else if (motionType == CamPathMotionType.Rapid || motionType == CamPathMotionType.Traversal)
								{
									lea.strreps.Add(eventLine);
									lea.leaevens.Add(eventLine);
								}
							}
							else if (leastate == Leastate.approach)
							{
								if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Retract || motionType == CamPathMotionType.Approach)
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.Cut;
								}
								else
								{
									throw new Exception((string)ConcatStrings(StringTable.GetString(3044), motionType.ToString()));
								}
							}
							else if (leastate == Leastate.Cut)
							{
								// Stepover ends the cutting span (retract state) and moves the
								// lead's and the area's end to this point. Departure does the same
								// but enters the departure state.
								if (motionType == CamPathMotionType.Stepover)
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.retract;
									lea.endpoi = point;
									area.endpoi = point;
								}
								else if (motionType == CamPathMotionType.Departure)
								{
									lea.departure.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.departure;
									lea.endpoi = point;
									area.endpoi = point;
								}
								else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
								{
									// A rapid or traversal after cutting starts the next lead.
									// backDistance measures from the current lead's end to the
									// previous lead's matching end. It stays 0 for an area's first
									// lead, so AddRapidLea never splits off a side area in that
									// case.
									double startDistance;
									double endDistance;
									double backDistance = 0d;
									if (leaIndex == 0)
									{
										startDistance = Get2dLen_PoiToPoi(point, area.stapoi);
										endDistance = Get2dLen_PoiToPoi(point, area.endpoi);
									}
									else
									{
										LoopLea previous = area.Leads[leaIndex - 1];
										if (previous.IsSideCut)
										{
											startDistance = GetPointDistance2d(point, previous.stapoi);
											endDistance = GetPointDistance2d(point, previous.endpoi);
										}
										else
										{
											startDistance = Get2dLen_PoiToPoi(point, previous.endpoi);
											endDistance = GetPointDistance2d(point, previous.stapoi);
										}
										Point3d leaEnd = lea.endpoi;
										if (lea.IsSideCut)
										{
											backDistance = previous.IsSideCut ? GetPointDistance2d(leaEnd, previous.endpoi) : Get2dLen_PoiToPoi(leaEnd, previous.stapoi);
										}
										else
										{
											backDistance = previous.IsSideCut ? Get2dLen_PoiToPoi(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
										}
									}
									// AddRapidLea may change areaIndex, leaIndex and areaKey, and
									// it redirects eventLine to the new lead.
									AddRapidLea(cutIndex, ref areaIndex, ref leaIndex, ref areaKey, point, eventLine, toolDiameter, backDistance, startDistance, endDistance);
									leastate = Leastate.strreps;
								}
								else
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
								}
							}
							else if (leastate == Leastate.retract)
							{
								// In the retract state, more Stepover moves extend the end,
								// Approach or Engage resumes cutting, and rapid or traversal hands
								// over to AddRapidLea as in the Cut state. Any other type aborts.
								if (motionType == CamPathMotionType.Departure)
								{
									lea.departure.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.departure;
									lea.endpoi = point;
									area.endpoi = point;
								}
								else if (motionType == CamPathMotionType.Stepover)
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
									lea.endpoi = point;
									area.endpoi = point;
								}
								else if (motionType == CamPathMotionType.Approach || motionType == CamPathMotionType.Engage)
								{
									lea.Cuts.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.Cut;
								}
								else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
								{
									double startDistance;
									double endDistance;
									double backDistance = 0d;
									if (leaIndex == 0)
									{
										startDistance = GetPointDistance2d(point, area.stapoi);
										endDistance = GetPointDistance2d(point, area.endpoi);
									}
									else
									{
										LoopLea previous = area.Leads[leaIndex - 1];
										if (previous.IsSideCut)
										{
											startDistance = GetPointDistance2d(point, previous.stapoi);
											endDistance = Get2dLen_PoiToPoi(point, previous.endpoi);
										}
										else
										{
											startDistance = GetPointDistance2d(point, previous.endpoi);
											endDistance = GetPointDistance2d(point, previous.stapoi);
										}
										Point3d leaEnd = lea.endpoi;
										if (lea.IsSideCut)
										{
											backDistance = previous.IsSideCut ? Get2dLen_PoiToPoi(leaEnd, previous.endpoi) : GetPointDistance2d(leaEnd, previous.stapoi);
										}
										else
										{
											backDistance = previous.IsSideCut ? GetPointDistance2d(leaEnd, previous.stapoi) : Get2dLen_PoiToPoi(leaEnd, previous.endpoi);
										}
									}
									AddRapidLea(cutIndex, ref areaIndex, ref leaIndex, ref areaKey, point, eventLine, toolDiameter, backDistance, startDistance, endDistance);
									leastate = Leastate.strreps;
								}
								else
								{
									throw new Exception((string)ConcatStrings(ToSnapValue(3062), motionType.ToString()));
								}
							}
							else if (leastate == Leastate.departure)
							{
								// In the departure state, any motion other than Departure or
								// Stepover starts the next lead through AddRapidLea.
								if (motionType == CamPathMotionType.Departure || motionType == CamPathMotionType.Stepover)
								{
									lea.departure.Add(eventLine);
									lea.leaevens.Add(eventLine);
									leastate = Leastate.departure;
									lea.endpoi = point;
									area.endpoi = point;
								}
								else
								{
									double startDistance;
									double endDistance;
									double backDistance = 0d;
									if (leaIndex == 0)
									{
										startDistance = Get2dLen_PoiToPoi(point, area.stapoi);
										endDistance = GetPointDistance2d(point, area.endpoi);
									}
									else
									{
										LoopLea previous = area.Leads[leaIndex - 1];
										if (previous.IsSideCut)
										{
											startDistance = GetPointDistance2d(point, previous.stapoi);
											endDistance = Get2dLen_PoiToPoi(point, previous.endpoi);
										}
										else
										{
											startDistance = GetPointDistance2d(point, previous.endpoi);
											endDistance = Get2dLen_PoiToPoi(point, previous.stapoi);
										}
										Point3d leaEnd = lea.endpoi;
										if (lea.IsSideCut)
										{
											backDistance = GetPointDistance2d(leaEnd, previous.IsSideCut ? previous.endpoi : previous.stapoi);
										}
										else
										{
											backDistance = GetPointDistance2d(leaEnd, previous.IsSideCut ? previous.stapoi : previous.endpoi);
										}
									}
									AddRapidLea(cutIndex, ref areaIndex, ref leaIndex, ref areaKey, point, eventLine, toolDiameter, backDistance, startDistance, endDistance);
									leastate = Leastate.strreps;
								}
							}
						}
					}
					// lastPoint is updated for every motion, including repeated points, so the
					// next segment starts here.
					lastPoint = point;
				}
				if (eventIndex >= eventCount)
				{
					break;
				}
				pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
				eventIndex++;
				pathEvents.Add(pathEvent);
			}

			// Leads are gathered area by area in loopAreas' enumeration order and then read from
			// the back. Example with leacount 2 and leads A(cuts), B(no cuts), C(cuts), D(cuts): D
			// brings the count to 1, C brings it to 0 and stops, giving [D, C].
			List<LoopLea> items = new List<LoopLea>();
			foreach (KeyValuePair<int, LoopArea> entry in loopAreas)
			{
				foreach (LoopLea loopLea in entry.Value.Leads)
				{
					items.Add(loopLea);
				}
			}
			for (int num = GetLoopLeadCount(items) - 1; num >= 0; num--)
			{
				list.Add(items[num]);
				if (GetEventLineCount(items[num].Cuts) > 0)
				{
					leacount--;
				}
				if (leacount == 0 && GetEventLineCount(items[num].Cuts) > 0)
				{
					break;
				}
			}
		}
		// Reversal puts the collected leads back into forward order, [C, D] in the example above.
		ReverseLoopLeads(list);
		return (LoopLea[])ToLoopLeadArray(list);
	}

	/// <summary>
	/// Called when a rapid or traversal starts a new lead. The outcomes are checked in order: split
	/// the current lead into a side area when backDistance &gt; toolDiameter, add a lead to the
	/// current area when the point is within toolDiameter of either reference, or open a new area
	/// in the same Loopcut. The new lead always gets eventLine as its first strreps event.
	/// </summary>
	private void AddRapidLea(int cutIndex, ref int areaIndex, ref int leaIndex, ref int areaKey, Point3d point, EVENTLINE eventLine, double toolDiameter, double backDistance, double startDistance, double endDistance)
	{
		Loopcut loopcut = LoopCuts[cutIndex];
		// Split: the current lead leaves its area and becomes the only lead of a new side area
		// appended to the cut, and the old area's end falls back to the previous lead's end. This
		// needs leaIndex >= 1, which holds because callers leave backDistance at 0 for an area's
		// first lead.
		if (backDistance > toolDiameter)
		{
			LoopArea area = loopcut.areas[areaIndex];
			LoopArea sideArea = new LoopArea();
			loopcut.areas.Add(sideArea);
			LoopLea sideLea = area.Leads[leaIndex];
			sideLea.IsSideCut = true;
			sideLea.Area2 = sideArea;
			sideArea.Leads.Add(sideLea);
			area.endpoi = area.Leads[leaIndex - 1].endpoi;
			area.Leads.Remove(sideLea);
			areaIndex++;
			areaKey++;
			sideArea.key = areaKey;
			loopAreas.Add(areaKey, sideArea);
			sideArea.stapoi = sideLea.stapoi;
			sideArea.endpoi = sideLea.endpoi;
			sideArea.loopcut = loopcut;
			// If the rapid lands within toolDiameter of the moved lead's start, the next lead
			// joins the side area at index 1. Otherwise control falls through, and a further new
			// area is opened after the side area.
			if (GetPointDistance2d(point, sideLea.stapoi) < toolDiameter)
			{
				LoopLea nextLea = new LoopLea();
				leaIndex = 1;
				nextLea.Area2 = sideArea;
				eventLine.Loop = nextLea;
				nextLea.strreps.Add(eventLine);
				nextLea.leaevens.Add(eventLine);
				nextLea.stapoi = point;
				nextLea.IsSideCut = true;
				sideArea.Leads.Add(nextLea);
				return;
			}
		}
		else if (startDistance < toolDiameter || endDistance < toolDiameter)
		{
			// IsSideCut is true when the point is near the start reference and false when it is
			// only near the end.
			LoopLea nearLea = new LoopLea();
			leaIndex++;
			nearLea.Area2 = loopcut.areas[areaIndex];
			eventLine.Loop = nearLea;
			nearLea.strreps.Add(eventLine);
			nearLea.leaevens.Add(eventLine);
			nearLea.stapoi = point;
			nearLea.IsSideCut = startDistance < toolDiameter;
			loopcut.areas[areaIndex].Leads.Add(nearLea);
			return;
		}
		// A new area with a single side-cut lead starting at the rapid's end point, keyed by the
		// next areaKey.
		LoopArea newArea = new LoopArea();
		areaIndex++;
		areaKey++;
		newArea.key = areaKey;
		loopAreas.Add(areaKey, newArea);
		newArea.stapoi = point;
		LoopLea newLea = new LoopLea();
		leaIndex = 0;
		newLea.Area2 = newArea;
		eventLine.Loop = newLea;
		newLea.strreps.Add(eventLine);
		newLea.leaevens.Add(eventLine);
		newLea.stapoi = point;
		newLea.IsSideCut = true;
		newArea.Leads.Add(newLea);
		loopcut.areas.Add(newArea);
		newArea.loopcut = loopcut;
	}
}
