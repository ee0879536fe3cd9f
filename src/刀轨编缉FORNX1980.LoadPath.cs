/*
 * Rebuilds an NX CAM toolpath as a structure of cuts, areas and passes, then hands the collected
 * motion lines to curve creation. ShowPath walks the path's events twice. The first walk finds the
 * height of the first motion in the machine coordinate system. The second walk records every event
 * in order. Moves at that height mark pass boundaries: a rapid there opens a new pass (LoopLea) in
 * the current area or a new Loopcut, and any other move there closes the pass. Lower moves go
 * through a small Leastate state machine into the current pass's approach, cut and departure
 * lists. Whenever the tool leaves a pass, local helpers compare distances against a tool value to
 * decide whether the next pass continues the area, splits it or starts a new one. Results build up
 * in the shared eventLines, loopCuts, loopAreas and pathEvents fields, which are cleared at the
 * start of each call.
 */
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;

public partial class 刀轨编缉FORNX1980
{
	/// <summary>
	/// mcs sets the frame that all points are converted into and is also passed to CreateCutLine,
	/// tool supplies the distance threshold, and path is walked event by event. A null path returns
	/// before any collection is cleared, so earlier results stay in place.
	/// </summary>
	public void ShowPath(OrientGeometry mcs, Tool tool, Path path)
	{
		// Reset before the early return, so even a null path clears a pending stop request.
		stopRequested = false;
		if (path == null)
		{
			return;
		}
		MillOrientGeomBuilder orientBuilder = (MillOrientGeomBuilder)CreateOrientGeomBuilder(GetCamGroupCollection(camSetup), mcs);
		CoordinateSystem mcsCsys = (CoordinateSystem)GetMcs(orientBuilder);
		// Every event end point below is multiplied by this matrix, so heights and distances are
		// compared in the machine coordinate system, not in absolute coordinates.
		Matrix4x4 absToMcs = GetMatrixAbsToMcs(mcsCsys);
		SetUiBlockLabel(statusButton, Resources2.StringTable.cCl7oumwfb(2974));
		SetBlockVisible(statusButton, true);
		// The result collections are emptied before the walk; eventLines and loopAreas are filled
		// with Add, which would throw on a key left over from an earlier call.
		ClearEventLines2(eventLines);
		ClearLoopCuts(loopCuts);
		ClearLoopAreaDictionary(loopAreas);
		ClearCurves(createdCurves);
		// The double read from the tool under parameter 1000 becomes the single threshold for
		// every grouping test: a point within it of a previous pass counts as adjacent, and a
		// larger gap separates areas.
		double toolDiameter;
		((UFParam)GetUfSessionParam(UfSession)).AskDoubleValue(GetTaggedObjectTag(tool), 1000, out toolDiameter);

		// First walk: it stops at the first motion event and takes that event's end point Z in MCS
		// as the top height. Non-motion events before it are skipped, and if no motion is found
		// startZ stays 0.
		PathEvent pathEvent = (PathEvent)GetFirstEvent4(path);
		double startZ = 0.0;
		int eventCount = GetToolpathEventCount(path);
		int eventIndex = 0;
		CamPathMotionType motionType;
		CamPathMotionShapeType shapeType;
		while (true)
		{
			if (GetToolpathEventType5(path, pathEvent) == CamPathToolpathEventType.Motion)
			{
				path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
				Point3d firstPoint;
				if (shapeType == CamPathMotionShapeType.Linear)
				{
					PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion9(path, pathEvent);
					firstPoint = linearMotion.EndPoint;
				}
				else if (shapeType == CamPathMotionShapeType.Circular)
				{
					PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion8(path, pathEvent);
					firstPoint = GetLinearMotionEndPoint(circularMotion);
				}
				else if (shapeType == CamPathMotionShapeType.Helical)
				{
					PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion9(path, pathEvent);
					firstPoint = GetLinearMotionEndPoint(helixMotion);
				}
				else
				{
					// Only linear, circular and helical shapes are handled; any other shape aborts
					// the whole method before any pass is built.
					throw new Exception((string)ConcatTwoStrings(ResolveTag(2998), shapeType.ToString()));
				}
				firstPoint = TransformPointByMatrix(firstPoint, absToMcs);
				// For example, if the first motion ends at Z 50 in MCS, every later move whose Z
				// lies within 0.001 of 50 is treated as a top-level move.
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

		// Cursors into the structure being built: cutIndex into loopCuts, areaIndex into the
		// current cut's areas, leaIndex into the current area's leas. They start at -1, so nothing
		// exists until the first top-Z rapid opens a Loopcut. areaKey counts up across all cuts,
		// so each area gets a distinct key in loopAreas.
		int cutIndex = -1;
		int areaIndex = -1;
		int leaIndex = -1;
		int areaKey = -1;
		// Tracks where the current pass is in its sequence; every helper that opens a pass resets
		// it to strreps.
		Leastate state = Leastate.strreps;
		// End point of the previous motion; each new segment runs from it.
		Point3d? lastPoint = null;

		// Opens another pass in the current area after the current one. side records which
		// reference end of the previous pass the new one starts near (true for its start), and
		// later distance tests use it to swap that pass's start and end. The triggering line is
		// reassigned from the old pass to the new one.
		void AppendLea(EVENTLINE line, Point3d point, bool side)
		{
			LoopLea lea = new LoopLea();
			leaIndex++;
			lea.area = loopCuts[cutIndex].areas[areaIndex];
			line.lea = lea;
			lea.strreps.Add(line);
			lea.leaevens.Add(line);
			lea.stapoi = point;
			state = Leastate.strreps;
			lea.side = side;
			loopCuts[cutIndex].areas[areaIndex].leas.Add(lea);
		}

		// Opens a fresh area in the current Loopcut whose first pass starts at point. Appending
		// the area and then incrementing areaIndex relies on the current area always being the
		// last in the cut's list. The area's endpoi stays unset until a stepover, retract or top-Z
		// move writes it.
		void StartNewArea(EVENTLINE line, Point3d point)
		{
			LoopArea area = new LoopArea();
			areaIndex++;
			areaKey++;
			area.key = areaKey;
			loopAreas.Add(areaKey, area);
			area.stapoi = point;
			LoopLea lea = new LoopLea();
			leaIndex = 0;
			lea.area = area;
			line.lea = lea;
			lea.strreps.Add(line);
			lea.leaevens.Add(line);
			lea.stapoi = point;
			// The first pass of an area has no previous pass to compare against, so its side is
			// fixed to true.
			lea.side = true;
			state = Leastate.strreps;
			area.leas.Add(lea);
			loopCuts[cutIndex].areas.Add(area);
			area.loopcut = loopCuts[cutIndex];
		}

		// Runs when the pass that just ended lies more than one threshold from the pass before it.
		// That pass moves out of the current area into a new one, and the old area's end is
		// rewound to the pass before it. The triggering line then either continues the new area as
		// its second pass or, if it is too far from the moved pass's start, opens yet another
		// area.
		void SplitArea(EVENTLINE line, Point3d point)
		{
			LoopArea area = new LoopArea();
			loopCuts[cutIndex].areas.Add(area);
			LoopLea movedLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
			movedLea.side = true;
			movedLea.area = area;
			area.leas.Add(movedLea);
			// leaIndex - 1 is valid here because callers compute a nonzero gap only when leaIndex
			// is at least 1.
			loopCuts[cutIndex].areas[areaIndex].endpoi = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].endpoi;
			loopCuts[cutIndex].areas[areaIndex].leas.Remove(movedLea);
			areaIndex++;
			areaKey++;
			area.key = areaKey;
			loopAreas.Add(areaKey, area);
			area.stapoi = movedLea.stapoi;
			area.endpoi = movedLea.endpoi;
			area.loopcut = loopCuts[cutIndex];
			// Example with a threshold of 10: a new point 4 from the moved pass's start becomes
			// leas[1] of the new area; at 15 away, StartNewArea opens a third area and leaves the
			// moved pass alone in the split one.
			if (GetDistance2d(point, movedLea.stapoi) < toolDiameter)
			{
				LoopLea lea = new LoopLea();
				leaIndex = 1;
				lea.area = area;
				line.lea = lea;
				lea.strreps.Add(line);
				lea.leaevens.Add(line);
				lea.stapoi = point;
				lea.side = true;
				state = Leastate.strreps;
				area.leas.Add(lea);
			}
			else
			{
				StartNewArea(line, point);
			}
		}

		// Decides where the next pass goes once the tool leaves the current one. A gap over the
		// threshold splits the area. Otherwise a start within the threshold of either reference
		// end of the previous pass appends to the same area, and failing both a new area starts.
		// Example with threshold 10: gap 6, startDistance 4, endDistance 30 gives AppendLea with
		// side true; gap 12 splits; gap 6 with both distances 20 starts a new area.
		void PlaceAfterMove(EVENTLINE line, Point3d point, double leaGap, double startDistance, double endDistance)
		{
			if (leaGap > toolDiameter)
			{
				SplitArea(line, point);
			}
			else if (startDistance < toolDiameter || endDistance < toolDiameter)
			{
				AppendLea(line, point, startDistance < toolDiameter);
			}
			else
			{
				StartNewArea(line, point);
			}
		}

		// Second walk from the first event; pathEvents receives every visited event in order, so
		// pathEvents[i] is the event with index i.
		pathEvent = (PathEvent)GetFirstEvent4(path);
		eventIndex = 0;
		pathEvents.Clear();
		pathEvents.Add(pathEvent);
		while (true)
		{
			if (GetToolpathEventType5(path, pathEvent) == CamPathToolpathEventType.Motion)
			{
				path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
				Point3d point;
				Linepoint linePoint;
				if (shapeType == CamPathMotionShapeType.Linear)
				{
					PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion9(path, pathEvent);
					point = CoordinateSystemUtils.CysPoi3MultMat4(GetLinearMotionEndPoint(linearMotion), absToMcs);
					// With a previous point the segment runs from it to here; the first motion has
					// no start, so it becomes a zero-length Linepoint at its own end.
					if (lastPoint.HasValue)
					{
						linePoint = new Linepoint
						{
							starpoint = lastPoint.Value,
							endpoint = point,
							type = motionType,
							feed = IsCustomFeedrate(linearMotion),
							shap = shapeType
						};
					}
					else
					{
						linePoint = new Linepoint
						{
							starpoint = point,
							endpoint = point,
							type = motionType,
							feed = IsCustomFeedrate(linearMotion),
							shap = shapeType
						};
					}
				}
				else if (shapeType == CamPathMotionShapeType.Circular)
				{
					PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion8(path, pathEvent);
					point = CoordinateSystemUtils.CysPoi3MultMat4(GetLinearMotionEndPoint(circularMotion), absToMcs);
					if (lastPoint.HasValue)
					{
						linePoint = new Arcpoint
						{
							CENT = GetArcCenter(circularMotion),
							Radius = circularMotion.ArcRadius,
							starpoint = lastPoint.Value,
							endpoint = point,
							DIR = GetArcDirection(circularMotion),
							ZVEC = GetArcAxis(circularMotion),
							type = motionType,
							feed = IsCustomFeedrate(circularMotion),
							shap = shapeType
						};
					}
					else
					{
						// An arc that is the very first motion is stored as a plain zero-length
						// Linepoint without center or radius, since it has no start point.
						linePoint = new Linepoint
						{
							starpoint = point,
							endpoint = point,
							type = motionType,
							feed = IsCustomFeedrate(circularMotion),
							shap = shapeType
						};
					}
				}
				else if (shapeType == CamPathMotionShapeType.Helical)
				{
					PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion9(path, pathEvent);
					point = TransformPointByMatrix(GetLinearMotionEndPoint(helixMotion), absToMcs);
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
							type = motionType,
							feed = helixMotion.IsCustomFeedrate,
							NUM = GetNumberOfRevolutions(helixMotion),
							shap = shapeType
						};
					}
					else
					{
						linePoint = new Linepoint
						{
							starpoint = point,
							endpoint = point,
							type = motionType,
							feed = IsCustomFeedrate(helixMotion),
							shap = shapeType
						};
					}
				}
				else
				{
					throw new Exception(string.Concat((string)ResolveTag(3010), shapeType.ToString()));
				}

				// Moves at the top height mark pass boundaries; all lower moves belong to the
				// current pass.
				if (AbsoluteValue(point.Z - startZ) < 0.001)
				{
					// A rapid at top height starts a pass. It joins the current area if it lands
					// within the threshold of the area's start or end (when the area has one pass)
					// or of the pass before the current one. Otherwise it opens a whole new
					// Loopcut.
					if (motionType == CamPathMotionType.Rapid)
					{
						bool nearPrevious = false;
						double startDistance = 0.0;
						// Without a previous point this is the first motion, so nearPrevious stays
						// false and a new Loopcut is opened.
						if (lastPoint.HasValue)
						{
							LoopArea currentArea = loopCuts[cutIndex].areas[areaIndex];
							double endDistance;
							if (leaIndex == 0)
							{
								startDistance = GetDistance2d(point, currentArea.stapoi);
								endDistance = Get2dLen_PoiToPoi(point, currentArea.endpoi);
							}
							else if (currentArea.leas[leaIndex - 1].side)
							{
								startDistance = GetDistance2d(point, currentArea.leas[leaIndex - 1].stapoi);
								endDistance = GetDistance2d(point, currentArea.leas[leaIndex - 1].endpoi);
							}
							else
							{
								startDistance = Get2dLen_PoiToPoi(point, currentArea.leas[leaIndex - 1].endpoi);
								endDistance = GetDistance2d(point, currentArea.leas[leaIndex - 1].stapoi);
							}
							nearPrevious = startDistance < toolDiameter || endDistance < toolDiameter;
						}
						if (nearPrevious)
						{
							LoopLea lea = new LoopLea();
							leaIndex++;
							lea.area = loopCuts[cutIndex].areas[areaIndex];
							if (linePoint != null)
							{
								EVENTLINE eventLine = new EVENTLINE
								{
									pathevent = pathEvent,
									linepoi = linePoint,
									lea = lea,
									num = eventIndex
								};
								eventLines.Add(eventIndex, eventLine);
								lea.strreps.Add(eventLine);
								lea.leaevens.Add(eventLine);
							}
							lea.stapoi = point;
							// side is true when the rapid lands near the reference start, and
							// false when it is only near the reference end.
							lea.side = startDistance < toolDiameter;
							state = Leastate.strreps;
							loopCuts[cutIndex].areas[areaIndex].leas.Add(lea);
						}
						else
						{
							// Opens a Loopcut with one area and one pass, and each cursor then
							// points at index 0 of its new list. The first top-Z rapid of the path
							// always takes this branch, and every later branch that indexes
							// loopCuts[cutIndex] depends on it having run.
							Loopcut loopCut = new Loopcut();
							cutIndex++;
							loopCut.tooldia = toolDiameter;
							loopCuts.Add(loopCut);
							LoopArea area = new LoopArea();
							areaIndex = 0;
							areaKey++;
							area.key = areaKey;
							loopAreas.Add(areaKey, area);
							area.stapoi = point;
							LoopLea lea = new LoopLea();
							leaIndex = 0;
							lea.area = area;
							EVENTLINE eventLine = new EVENTLINE
							{
								pathevent = pathEvent,
								linepoi = linePoint,
								lea = lea,
								num = eventIndex
							};
							eventLines.Add(eventIndex, eventLine);
							lea.strreps.Add(eventLine);
							lea.leaevens.Add(eventLine);
							lea.stapoi = point;
							lea.side = true;
							state = Leastate.strreps;
							area.leas.Add(lea);
							loopCuts[cutIndex].areas.Add(area);
							area.loopcut = loopCuts[cutIndex];
							loopCuts[cutIndex].stapoi = point;
						}
					}
					else
					{
						bool keepLea = true;
						// A non-rapid move at top Z closes the current pass. From the third pass
						// on, it checks whether this pass, which ends at this move, still lies
						// within one diameter of the pass before it.
						if (leaIndex > 1)
						{
							// leas[leaIndex] is the pass being closed and leas[leaIndex - 1] is
							// the one before it; the two side flags pick which of their ends are
							// compared.
							LoopLea lastLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
							LoopLea previousLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1];
							Point3d leaEnd = point;
							double leaGap;
							if (lastLea.side)
							{
								leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.endpoi) : GetDistance2d(leaEnd, previousLea.stapoi);
							}
							else
							{
								leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.stapoi) : GetDistance2d(leaEnd, previousLea.endpoi);
							}
							// With a threshold of 10, a gap of 8 keeps the pass, while a gap of 10
							// or more moves it out; here the equal case separates, unlike the
							// strict greater-than test in PlaceAfterMove.
							keepLea = leaGap < toolDiameter;
						}
						LoopLea currentLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
						EVENTLINE departureLine = new EVENTLINE
						{
							pathevent = pathEvent,
							linepoi = linePoint,
							lea = currentLea,
							num = eventIndex
						};
						eventLines.Add(eventIndex, departureLine);
						// The closing move becomes a departure of the current pass and sets its
						// end, so later distance tests measure from this point.
						currentLea.endpoi = point;
						currentLea.departure.Add(departureLine);
						currentLea.leaevens.Add(departureLine);
						state = Leastate.departure;
						if (keepLea)
						{
							loopCuts[cutIndex].areas[areaIndex].endpoi = point;
							loopCuts[cutIndex].endpoi = point;
						}
						else
						{
							// The closed pass leaves its area and becomes the only pass of a new
							// Loopcut, whose start is the pass's start and whose end is this
							// point.
							loopCuts[cutIndex].areas[areaIndex].leas.Remove(currentLea);
							Loopcut loopCut = new Loopcut();
							cutIndex++;
							loopCut.tooldia = toolDiameter;
							loopCuts.Add(loopCut);
							loopCuts[cutIndex].stapoi = currentLea.stapoi;
							leaIndex = 0;
							LoopArea area = new LoopArea();
							areaIndex = 0;
							areaKey++;
							area.key = areaKey;
							loopAreas.Add(areaKey, area);
							area.stapoi = currentLea.stapoi;
							area.leas.Add(currentLea);
							currentLea.area = area;
							area.loopcut = loopCuts[cutIndex];
							loopCuts[cutIndex].areas.Add(area);
							loopCuts[cutIndex].areas[areaIndex].endpoi = point;
							loopCuts[cutIndex].endpoi = point;
						}
					}
				}
				else
				{
					// Below top height every motion joins the current pass. Its lea field is set
					// to that pass first, but when PlaceAfterMove runs, the helper it calls
					// reassigns it to the pass it opens.
					EVENTLINE motionLine = new EVENTLINE();
					motionLine.pathevent = pathEvent;
					motionLine.linepoi = linePoint;
					motionLine.lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];
					motionLine.num = eventIndex;
					eventLines.Add(eventIndex, motionLine);
					LoopArea currentArea = loopCuts[cutIndex].areas[areaIndex];
					LoopLea currentLea = currentArea.leas[leaIndex];
					// In strreps a pass expects an approach or a first cut, and after an approach
					// it expects a cut or departure. A motion type that does not fit the current
					// state throws and aborts the whole walk.
					if (state == Leastate.strreps)
					{
						if (motionType == CamPathMotionType.Approach)
						{
							currentLea.approach = motionLine;
							currentLea.leaevens.Add(motionLine);
							state = Leastate.approach;
						}
						else if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.FirstCut)
						{
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.Cut;
						}
						else
						{
							throw new Exception((string)ConcatTwoStrings(ResolveTag(3028), motionType.ToString()));
						}
					}
					else if (state == Leastate.approach)
					{
						if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.FirstCut || motionType == CamPathMotionType.Departure)
						{
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.Cut;
						}
						else
						{
							throw new Exception((string)ConcatTwoStrings(ResolveTag(3044), motionType.ToString()));
						}
					}
					else if (state == Leastate.Cut)
					{
						if (motionType == CamPathMotionType.Stepover)
						{
							// A stepover ends this pass's cutting and updates the pass and area
							// ends, but the stepover itself stays in cuts. The retract state then
							// waits for a retract, more stepovers, or a new engage.
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.retract;
							currentLea.endpoi = point;
							currentArea.endpoi = point;
						}
						else if (motionType == CamPathMotionType.Retract)
						{
							currentLea.departure.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.departure;
							currentLea.endpoi = point;
							currentArea.endpoi = point;
						}
						else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
						{
							// A traversal or rapid straight out of cutting leaves the pass without
							// a retract, and the distances measured here choose where the next
							// pass goes.
							double leaGap = 0.0;
							double startDistance;
							double endDistance;
							// With a single pass in the area, distances are measured from the
							// area's start and end and leaGap stays 0, so the area cannot be
							// split.
							if (leaIndex == 0)
							{
								startDistance = Get2dLen_PoiToPoi(point, currentArea.stapoi);
								endDistance = GetDistance2d(point, currentArea.endpoi);
							}
							else
							{
								LoopLea previousLea = currentArea.leas[leaIndex - 1];
								// For a previous pass with side false, its end stands in for its
								// start and vice versa, so the comparison follows the direction
								// recorded by side.
								if (previousLea.side)
								{
									startDistance = GetDistance2d(point, previousLea.stapoi);
									endDistance = GetDistance2d(point, previousLea.endpoi);
								}
								else
								{
									startDistance = GetDistance2d(point, previousLea.endpoi);
									endDistance = GetDistance2d(point, previousLea.stapoi);
								}
								Point3d leaEnd = currentLea.endpoi;
								if (currentLea.side)
								{
									leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.endpoi) : GetDistance2d(leaEnd, previousLea.stapoi);
								}
								else
								{
									leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.stapoi) : GetDistance2d(leaEnd, previousLea.endpoi);
								}
							}
							PlaceAfterMove(motionLine, point, leaGap, startDistance, endDistance);
						}
						else
						{
							// Any other motion type while cutting is kept in cuts without changing
							// state.
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
						}
					}
					else if (state == Leastate.retract)
					{
						if (motionType == CamPathMotionType.Retract)
						{
							currentLea.departure.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.departure;
							currentLea.endpoi = point;
							currentArea.endpoi = point;
						}
						else if (motionType == CamPathMotionType.Stepover)
						{
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							currentLea.endpoi = point;
							currentArea.endpoi = point;
						}
						else if (motionType == CamPathMotionType.Departure || motionType == CamPathMotionType.Engage)
						{
							// A departure or engage after stepovers returns to cutting within the
							// same pass.
							currentLea.cuts.Add(motionLine);
							currentLea.leaevens.Add(motionLine);
							state = Leastate.Cut;
						}
						else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
						{
							double leaGap = 0.0;
							double startDistance;
							double endDistance;
							if (leaIndex == 0)
							{
								startDistance = GetDistance2d(point, currentArea.stapoi);
								endDistance = Get2dLen_PoiToPoi(point, currentArea.endpoi);
							}
							else
							{
								LoopLea previousLea = currentArea.leas[leaIndex - 1];
								if (previousLea.side)
								{
									startDistance = Get2dLen_PoiToPoi(point, previousLea.stapoi);
									endDistance = GetDistance2d(point, previousLea.endpoi);
								}
								else
								{
									startDistance = GetDistance2d(point, previousLea.endpoi);
									endDistance = GetDistance2d(point, previousLea.stapoi);
								}
								Point3d leaEnd = currentLea.endpoi;
								if (currentLea.side)
								{
									leaGap = previousLea.side ? Get2dLen_PoiToPoi(leaEnd, previousLea.endpoi) : Get2dLen_PoiToPoi(leaEnd, previousLea.stapoi);
								}
								else
								{
									leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.stapoi) : GetDistance2d(leaEnd, previousLea.endpoi);
								}
							}
							PlaceAfterMove(motionLine, point, leaGap, startDistance, endDistance);
						}
						else
						{
							throw new Exception((string)ConcatTwoStrings(ResolveTag(3062), motionType.ToString()));
						}
					}
					else if (state == Leastate.departure)
					{
						// After a departure the next motion below top height goes through
						// PlaceAfterMove whatever its type, and it becomes the first line of the
						// next pass.
						double leaGap = 0.0;
						double startDistance;
						double endDistance;
						if (leaIndex == 0)
						{
							startDistance = Get2dLen_PoiToPoi(point, currentArea.stapoi);
							endDistance = GetDistance2d(point, currentArea.endpoi);
						}
						else
						{
							LoopLea previousLea = currentArea.leas[leaIndex - 1];
							if (previousLea.side)
							{
								startDistance = GetDistance2d(point, previousLea.stapoi);
								endDistance = Get2dLen_PoiToPoi(point, previousLea.endpoi);
							}
							else
							{
								startDistance = GetDistance2d(point, previousLea.endpoi);
								endDistance = GetDistance2d(point, previousLea.stapoi);
							}
							Point3d leaEnd = currentLea.endpoi;
							if (currentLea.side)
							{
								leaGap = previousLea.side ? GetDistance2d(leaEnd, previousLea.endpoi) : GetDistance2d(leaEnd, previousLea.stapoi);
							}
							else
							{
								leaGap = previousLea.side ? Get2dLen_PoiToPoi(leaEnd, previousLea.stapoi) : GetDistance2d(leaEnd, previousLea.endpoi);
							}
						}
						PlaceAfterMove(motionLine, point, leaGap, startDistance, endDistance);
					}
				}
				// Only motion events update lastPoint, so a segment spans any non-motion events in
				// between.
				lastPoint = point;
			}
			else if (cutIndex >= 0)
			{
				// Events that are not motions, such as tool changes or commands, go to the current
				// pass's event list but never to eventLines, so eventLines keys have gaps. Events
				// that come before any motion has opened a pass are not attached.
				EVENTLINE eventLine = new EVENTLINE
				{
					pathevent = pathEvent,
					linepoi = null,
					lea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex],
					num = eventIndex
				};
				loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(eventLine);
			}
			if (eventIndex >= eventCount)
			{
				break;
			}
			pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
			eventIndex++;
			pathEvents.Add(pathEvent);
		}
		// Only eventLines goes to CreateCutLine: the motion lines, the top-Z rapids and the
		// closing moves. The pass structure stays in the loopCuts and loopAreas fields.
		CreateCutLine(mcs, eventLines);
		SetBlockVisible(statusButton, false);
		FocusUiBlock(curveCollector);
	}
}
