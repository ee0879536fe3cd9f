/*
 * Walks the events of a CAM tool path twice and groups its motions into a three-level hierarchy of
 * Loopcut, LoopArea and LoopLea objects kept in the form's shared fields, then passes the
 * collected event lines to CreateCutLine. The first pass only finds the Z of the first motion's
 * end point after transformation by the coordinate-system matrix; that Z becomes the reference top
 * height. The second pass turns every motion into a Linepoint, Arcpoint or Helixpoint record and
 * wraps it in an EVENTLINE keyed by its event number. It then drives a per-lead state machine
 * (strreps, approach, Cut, retract, departure) that decides whether each rapid or traversal opens
 * a new lead, a new area or a new cut, using the tool value tooldia as the distance threshold.
 * eventLines2, loopCuts, loopAreas, createdCurves and pathEvents are cleared at the start of each
 * non-null call, so a new path replaces the earlier results instead of merging with them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX12
{
    #region ShowPath
    /// <summary>
    /// Rebuilds all grouping state for one path and returns early on a null path. If a motion's
    /// shape is not linear, circular or helical, or the current lead phase does not accept a motion
    /// type, the walk stops with an exception. The shared collections are then left partly filled
    /// and the hide call at the end is never reached.
    /// </summary>
    public void ShowPath(OrientGeometry mcs, Tool tool, Path path)
    {
        //OrientGeometry mcs: 设定的坐标系
        //Tool tool: 当前使用的刀具
        //Path path: 当前使用的刀路(注意:不是Method而是Path)

        isBusy = false;

        if (path == null)
        {
            // On a null path nothing else is touched: loopCuts, loopAreas, eventLines2 and the
            // action button keep their state from the previous call.
            return;
        }

        // The builder is used here only to reach the Mcs coordinate system of the given
        // orientation group within the setup's group collection.
        MillOrientGeomBuilder orientGeomBuilder = (MillOrientGeomBuilder)MakeMillOrientGeomBuilder(GetCamGroupCollection(camSetup), mcs);

        CoordinateSystem wcsCoordinateSystem = orientGeomBuilder.Mcs;

        // Every end point below is multiplied by this matrix. topZ, all distance tests and every
        // stored stapoi/endpoi value are therefore in the frame this matrix maps to, not in the
        // MCS frame itself.
        Matrix4 ascsPoiten = (Matrix4)GetAbsToMcsMatrix(wcsCoordinateSystem);

        // The button gets a resource-string label and stays visible while the events are walked;
        // it is hidden again only after CreateCutLine returns.
        SetBlockLabel(actionButton, GetCamEntityById(2974));

        SetBlockVisible(actionButton, true);

        // These collections are reset together because EVENTLINE, LoopLea, LoopArea and Loopcut
        // objects reference each other, and the keys of eventLines2 and loopAreas restart from 0
        // below. Stale entries would mix groups from two paths and clash on those keys.
        eventLines2.Clear();

        ClearLoopCuts(loopCuts);

        loopAreas.Clear();

        createdCurves.Clear();

        double tooldia;

        // Reads the tool's double parameter with index 1000 into tooldia. This one value is the
        // threshold for every join, split and keep test below; two points count as belonging
        // together only when their distance is strictly less than it.
        ufSession.Param.AskDoubleValue(GetTag(tool), 1000, out tooldia);

        #region Initial Variable(Path)(Tool Path Events)
        // First pass: scan forward only as far as the first motion event, to learn the reference
        // top height.
        PathEvent currentPathEvent = (PathEvent)GetFirstPathEvent(path);

        // Stays 0.0 when the scan finds no motion event, so the top-height test then compares end
        // points against Z = 0.
        double topZ = 0.0;

        int eventCount = GetToolpathEventCount(path);

        // Counts the events visited so far; the scan ends once it reaches eventCount.
        int eventTag = 0;

        while (true)
        {
            // Non-motion events are skipped in this pass; only the first motion's end point
            // matters.
            if (GetToolpathEventType3(path, currentPathEvent) == CamPathToolpathEventType.Motion)
            {
                CamPathMotionType firstMotionType;
                CamPathMotionShapeType firstShapeType;
                path.IsToolpathEventAMotion(currentPathEvent, out firstMotionType, out firstShapeType);

                Point3d firstPoint;

                // Each shape has its own reader, but only the end point is kept, because the start
                // of the first motion plays no part in the top height.
                if (firstShapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion7(path, currentPathEvent);
                    firstPoint = GetLinearMotionEnd(linearMotion);
                }
                else if (firstShapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = (PathCircularMotion)ReadCircularMotion(path, currentPathEvent);
                    firstPoint = GetLinearMotionEnd(circularMotion);
                }
                else if (firstShapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion helixMotion = (PathHelixMotion)ReadHelixMotion(path, currentPathEvent);
                    firstPoint = GetLinearMotionEnd(helixMotion);
                }
                else
                {
                    // Any other shape type stops ShowPath with a message built from a resource
                    // string and the enum name.
                    throw new Exception((string)Concat2(GetCamEntityById(2998), firstShapeType.ToString()));
                }

                // 起始高度(绝对坐标)
                topZ = TransformPoint(firstPoint, ascsPoiten).Z;
                // Only the first motion counts. For example, if it ends at Z = 50 after
                // transformation, every later end point within 0.001 of 50 is treated as lying at
                // top height.
                break;
            }

            // For a path with no motion event, this stops the scan once eventTag reaches
            // eventCount instead of asking for further events.
            if (eventTag >= eventCount)
            {
                break;
            }

            currentPathEvent = (PathEvent)GetNextPathEvent(currentPathEvent);
            eventTag++;
        }
        #endregion

        // cutIndex, areaIndex and leaIndex together address the lead being filled,
        // loopCuts[cutIndex].areas[areaIndex].leas[leaIndex]; a cutIndex of -1 means no cut has
        // been opened yet.
        int cutIndex = -1;

        int areaIndex = -1;

        int leaIndex = -1;

        // Running key for loopAreas. Unlike areaIndex it never resets within a call, so the areas
        // created here get distinct keys 0, 1, 2 and so on, in creation order.
        int areaKey = -1;

        // Phase of the current lead. strreps means a rapid or traversal has just opened the lead;
        // the phase then moves through approach, Cut, retract and departure as matching motion
        // types arrive.
        Leastate loopLeaStateName = Leastate.strreps;

        // Transformed end point of the previous motion, which becomes the start of the next
        // record. It is null only until the first motion has been handled.
        Point3d? startPoint = null;

        //解析当前位置刀轨
        currentPathEvent = (PathEvent)GetFirstPathEvent(path);

        // The second pass restarts at the first event. eventTag is reused as the event number
        // stored in each EVENTLINE and as its eventLines2 key.
        eventTag = 0;

        // pathEvents receives every event visited, motion or not, in path order, starting with the
        // first.
        pathEvents.Clear();
        pathEvents.Add(currentPathEvent);

        while (true)
        {
            CamPathToolpathEventType camPathToolpathEventType = GetToolpathEventType3(path, currentPathEvent);

            #region 运动类型(Motion)
            if (camPathToolpathEventType == CamPathToolpathEventType.Motion)
            {
                CamPathMotionType linearCamPathMotionType;
                CamPathMotionShapeType camPathMotionShapeType;
                path.IsToolpathEventAMotion(currentPathEvent, out linearCamPathMotionType, out camPathMotionShapeType);

                // Set by every shape branch that does not throw, so it is never null when used
                // further down.
                Linepoint currentCode = null;

                Point3d absoluteEndpoint;

                if (camPathMotionShapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion currentPathLinearMotion = (PathLinearMotion)GetLinearMotion7(path, currentPathEvent);

                    // The end point is transformed straight away, so the top-height test and all
                    // distance checks use the same frame as topZ.
                    absoluteEndpoint = BSPLINE.CoordinateMath.CysPoi3MultMat4(GetLinearMotionEnd(currentPathLinearMotion), ascsPoiten);

                    // With a previous end point, the record spans from that point to this motion's
                    // end, which chains the records end to start.
                    if (startPoint.HasValue)
                    {
                        currentCode = new Linepoint()
                        {
                            starpoint = startPoint.Value,
                            endpoint = absoluteEndpoint,
                            MotionType = linearCamPathMotionType,
                            Feed = HasCustomFeedrate(currentPathLinearMotion),
                            ShapeType = camPathMotionShapeType
                        };
                    }
                    else
                    {
                        // For the very first motion there is no previous point, so a zero-length
                        // Linepoint is stored with start equal to end.
                        currentCode = new Linepoint()
                        {
                            starpoint = absoluteEndpoint,
                            endpoint = absoluteEndpoint,
                            MotionType = linearCamPathMotionType,
                            Feed = currentPathLinearMotion.IsCustomFeedrate,
                            ShapeType = camPathMotionShapeType
                        };
                    }
                }
                else if (camPathMotionShapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion currentPathCircularMotion = path.GetCircularMotion(currentPathEvent);

                    absoluteEndpoint = BSPLINE.CoordinateMath.CysPoi3MultMat4(GetLinearMotionEnd(currentPathCircularMotion), ascsPoiten);

                    if (startPoint.HasValue)
                    {
                        // Centre, radius, direction and axis are read from the motion object
                        // without ascsPoiten being applied here, while the start and end come from
                        // the transformed chain of end points.
                        currentCode = new Arcpoint()
                        {
                            CENT = GetArcCenter(currentPathCircularMotion),
                            Radius = GetArcRadius(currentPathCircularMotion),
                            starpoint = startPoint.Value,
                            endpoint = absoluteEndpoint,
                            DIR = GetArcDirection(currentPathCircularMotion),
                            ZVEC = GetArcAxis(currentPathCircularMotion),
                            MotionType = linearCamPathMotionType,
                            Feed = HasCustomFeedrate(currentPathCircularMotion),
                            ShapeType = camPathMotionShapeType
                        };
                    }
                    else
                    {
                        // A first motion that is circular gets the same zero-length Linepoint
                        // fallback, so its centre and radius are not recorded.
                        currentCode = new Linepoint()
                        {
                            starpoint = absoluteEndpoint,
                            endpoint = absoluteEndpoint,
                            MotionType = linearCamPathMotionType,
                            Feed = HasCustomFeedrate(currentPathCircularMotion),
                            ShapeType = camPathMotionShapeType
                        };
                    }
                }
                else if (camPathMotionShapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion currentPathHelixMotion = (PathHelixMotion)ReadHelixMotion(path, currentPathEvent);

                    absoluteEndpoint = TransformPoint(currentPathHelixMotion.EndPoint, ascsPoiten);

                    if (startPoint.HasValue)
                    {
                        // Helix records carry the same arc fields as Arcpoint plus the revolution
                        // count in NUM.
                        currentCode = new Helixpoint()
                        {
                            CENT = GetArcCenter(currentPathHelixMotion),
                            Radius = GetArcRadius(currentPathHelixMotion),
                            starpoint = startPoint.Value,
                            endpoint = absoluteEndpoint,
                            DIR = GetArcDirection(currentPathHelixMotion),
                            ZVEC = GetArcAxis(currentPathHelixMotion),
                            MotionType = linearCamPathMotionType,
                            Feed = HasCustomFeedrate(currentPathHelixMotion),
                            NUM = GetRevolutionCount(currentPathHelixMotion),
                            ShapeType = camPathMotionShapeType
                        };
                    }
                    else
                    {
                        // A first motion that is helical also falls back to a zero-length
                        // Linepoint without helix data.
                        currentCode = new Linepoint()
                        {
                            starpoint = absoluteEndpoint,
                            endpoint = absoluteEndpoint,
                            MotionType = linearCamPathMotionType,
                            Feed = HasCustomFeedrate(currentPathHelixMotion),
                            ShapeType = camPathMotionShapeType
                        };
                    }
                }
                else
                {
                    // Unknown shape types abort the walk; the message joins a resource string with
                    // the enum name.
                    throw new Exception((string)Concat2(Resources2.StringTable.GetString(3010), camPathMotionShapeType.ToString()));
                }

                //判断是否位于起始高度
                bool atTopHeight = AbsoluteValue(absoluteEndpoint.Z - topZ) < 0.001;

                // Example with topZ = 50: an end point at Z = 50.0004 is at top height (difference
                // 0.0004 < 0.001), while one at Z = 49.99 is not and goes to the lower-level state
                // machine.
                if (atTopHeight)
                {
                    // A rapid at top height always opens a new lead: inside the current area when
                    // it lands near the reference lead, otherwise as the first lead of a brand-new
                    // Loopcut.
                    if (linearCamPathMotionType == CamPathMotionType.Rapid)
                    {
                        bool joinArea = false;

                        double startDistance = 0.0;

                        // On the first motion startPoint is null, so joinArea stays false and a
                        // new cut is created.
                        if (startPoint.HasValue)
                        {
                            double endDistance;

                            // With leaIndex 0 the reference is the area's own start and end.
                            // Otherwise it is the lead before the current one, and its side flag
                            // decides which of its two ends counts as the start, so stapoi and
                            // endpoi swap roles when side is false.
                            if (leaIndex == 0)
                            {
                                startDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].stapoi);
                                endDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].endpoi);
                            }
                            else if (loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].side)
                            {
                                startDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].stapoi);
                                endDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].endpoi);
                            }
                            else
                            {
                                startDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].endpoi);
                                endDistance = Distance2d(absoluteEndpoint, loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1].stapoi);
                            }

                            // Example with tooldia = 10: a startDistance of 4 and an endDistance
                            // of 30 join the area, while 12 and 15 do not, and a new cut starts
                            // instead.
                            joinArea = startDistance < tooldia || endDistance < tooldia;
                        }

                        if (joinArea)
                        {
                            LoopLea nextLea = new LoopLea();

                            // leaIndex is advanced before the lead is appended to the end of leas,
                            // so it equals the new lead's position only if leas held exactly
                            // leaIndex entries beforehand.
                            leaIndex++;

                            nextLea.area = loopCuts[cutIndex].areas[areaIndex];

                            if (currentCode != null)
                            {
                                EVENTLINE rapidLine = new EVENTLINE()
                                {
                                    pathevent = currentPathEvent,
                                    linepoi = currentCode,
                                    LeadIn = nextLea,
                                    Number = eventTag
                                };

                                // Keyed by event number. Each eventTag is used at most once
                                // because it grows by one per event, so this Add does not hit an
                                // existing key.
                                eventLines2.Add(eventTag, rapidLine);

                                // The opening rapid is stored both in the lead's strreps list and
                                // in leaevens, the lead's full ordered event list.
                                nextLea.strreps.Add(rapidLine);

                                nextLea.leaevens.Add(rapidLine);
                            }

                            nextLea.stapoi = absoluteEndpoint;

                            // Records whether the new lead began near the reference start (true)
                            // or near its end (false). Later tests read this lead's ends in
                            // swapped order when the flag is false.
                            nextLea.side = startDistance < tooldia;

                            loopLeaStateName = Leastate.strreps;

                            loopCuts[cutIndex].areas[areaIndex].leas.Add(nextLea);
                        }
                        else
                        {
                            //新的加工区域
                            Loopcut newCut = new Loopcut();

                            // A new Loopcut starts with one fresh area and one fresh lead, and all
                            // three indices are set to point at them.
                            cutIndex++;

                            // Each cut keeps the tool value used for its grouping decisions.
                            newCut.tooldia = tooldia;

                            loopCuts.Add(newCut);

                            LoopArea newArea = new LoopArea();

                            areaIndex = 0;

                            areaKey++;

                            newArea.key = areaKey;

                            // The area is registered under its running key before it is filled;
                            // the same object is also placed in the cut's areas list further down.
                            loopAreas.Add(areaKey, newArea);

                            newArea.stapoi = absoluteEndpoint;

                            LoopLea newLea = new LoopLea();

                            leaIndex = 0;

                            newLea.area = newArea;

                            EVENTLINE rapidLine = new EVENTLINE()
                            {
                                pathevent = currentPathEvent,
                                linepoi = currentCode,
                                LeadIn = newLea,
                                Number = eventTag
                            };

                            eventLines2.Add(eventTag, rapidLine);

                            newLea.strreps.Add(rapidLine);

                            newLea.leaevens.Add(rapidLine);

                            newLea.stapoi = absoluteEndpoint;

                            // The opening lead of a new area always has side true, so its stapoi
                            // is read as its start in later comparisons.
                            newLea.side = true;

                            loopLeaStateName = Leastate.strreps;

                            newArea.leas.Add(newLea);

                            loopCuts[cutIndex].areas.Add(newArea);

                            newArea.loopcut = loopCuts[cutIndex];

                            // The cut's start is this rapid's end point; its endpoi is set later
                            // by departures at top height.
                            loopCuts[cutIndex].stapoi = absoluteEndpoint;
                        }
                    }
                    else
                    {
                        // A non-rapid motion ending at top height closes the current lead as a
                        // departure. keepInCut stays true unless the current lead has at least two
                        // earlier leads in its area (leaIndex > 1), and only then is the gap
                        // re-tested.
                        bool keepInCut = true;

                        if (leaIndex > 1)
                        {
                            Point3d leaEndPoint = absoluteEndpoint;

                            LoopLea previousLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex - 1];

                            double retractDistance;

                            // The side flags pick which end of the previous lead to compare with:
                            // its endpoi when both leads have the same side value, and its stapoi
                            // when they differ.
                            if (loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].side)
                            {
                                if (previousLea.side)
                                {
                                    retractDistance = Get2dLen_PoiToPoi(leaEndPoint, previousLea.endpoi);
                                }
                                else
                                {
                                    retractDistance = Get2dLen_PoiToPoi(leaEndPoint, previousLea.stapoi);
                                }
                            }
                            else
                            {
                                if (previousLea.side)
                                {
                                    retractDistance = Distance2d(leaEndPoint, previousLea.stapoi);
                                }
                                else
                                {
                                    retractDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                }
                            }

                            // Example with tooldia = 10: a departure ending 7 from the chosen end
                            // keeps the lead in this cut, while one ending 14 away moves it out
                            // into a cut of its own.
                            keepInCut = retractDistance < tooldia;
                        }

                        LoopLea currentLea = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];

                        EVENTLINE departLine = new EVENTLINE()
                        {
                            pathevent = currentPathEvent,
                            linepoi = currentCode,
                            LeadIn = currentLea,
                            Number = eventTag
                        };

                        // The departure EVENTLINE is registered in eventLines2 in both branches;
                        // only where the lead ends up differs.
                        eventLines2.Add(eventTag, departLine);

                        if (keepInCut)
                        {
                            currentLea.endpoi = absoluteEndpoint;

                            currentLea.departure.Add(departLine);

                            currentLea.leaevens.Add(departLine);

                            loopLeaStateName = Leastate.departure;

                            // The area and cut ends follow the latest departure that stays in the
                            // cut.
                            loopCuts[cutIndex].areas[areaIndex].endpoi = absoluteEndpoint;

                            loopCuts[cutIndex].endpoi = absoluteEndpoint;
                        }
                        else
                        {
                            // The lead is closed the same way as in the keep branch before it is
                            // moved.
                            loopLeaStateName = Leastate.departure;

                            currentLea.endpoi = absoluteEndpoint;

                            currentLea.departure.Add(departLine);

                            currentLea.leaevens.Add(departLine);

                            //移至新的加工区域
                            loopCuts[cutIndex].areas[areaIndex].leas.Remove(currentLea);

                            // The lead is detached from its old area and becomes the only lead of
                            // a new cut and area. Its stapoi becomes their start and this end
                            // point their end, while the old area keeps its other leads and its
                            // earlier endpoi.
                            Loopcut newCut = new Loopcut();

                            cutIndex++;

                            newCut.tooldia = tooldia;

                            loopCuts.Add(newCut);

                            loopCuts[cutIndex].stapoi = currentLea.stapoi;

                            // The moved lead sits at index 0 of its new area, so leaIndex and
                            // areaIndex are both reset.
                            leaIndex = 0;

                            LoopArea newArea = new LoopArea();

                            areaIndex = 0;

                            areaKey++;

                            newArea.key = areaKey;

                            loopAreas.Add(areaKey, newArea);

                            newArea.stapoi = currentLea.stapoi;

                            newArea.leas.Add(currentLea);

                            // The lead's back reference is repointed so that it names its new area
                            // rather than the one it was removed from.
                            currentLea.area = newArea;

                            newArea.loopcut = loopCuts[cutIndex];

                            loopCuts[cutIndex].areas.Add(newArea);

                            loopCuts[cutIndex].areas[areaIndex].endpoi = absoluteEndpoint;

                            loopCuts[cutIndex].endpoi = absoluteEndpoint;
                        }
                    }
                }
                else
                {
                    // Below top height every motion gets an EVENTLINE tied to the open lead. The
                    // grouping branches below may repoint its LeadIn to a lead they open for this
                    // same event.
                    EVENTLINE currentEventLine = new EVENTLINE();

                    currentEventLine.pathevent = currentPathEvent;

                    currentEventLine.linepoi = currentCode;

                    // This indexing requires an open lead, that is, an earlier motion that reached
                    // top height and opened a cut.
                    currentEventLine.LeadIn = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex];

                    currentEventLine.Number = eventTag;

                    eventLines2.Add(eventTag, currentEventLine);

                    LoopArea currentArea = loopCuts[cutIndex].areas[areaIndex];

                    LoopLea currentLea = currentArea.leas[leaIndex];

                    // Right after a lead opens, only an approach or a cut-like motion is accepted.
                    if (loopLeaStateName == Leastate.strreps)
                    {
                        if (linearCamPathMotionType == CamPathMotionType.Approach)
                        {
                            // approach holds a single EVENTLINE, not a list, and is kept out of
                            // Cuts. Once the phase is approach, a second approach motion is
                            // refused by the branch below.
                            currentLea.approach = currentEventLine;

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.approach;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Cut || linearCamPathMotionType == CamPathMotionType.Firstcut || linearCamPathMotionType == CamPathMotionType.Stepover)
                        {
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.Cut;
                        }
                        else
                        {
                            // Any other motion type directly after the opening rapid aborts the
                            // walk.
                            throw new Exception((string)Concat2(GetCamEntityById(3028), linearCamPathMotionType.ToString()));
                        }
                    }
                    else if (loopLeaStateName == Leastate.approach)
                    {
                        // Unlike the strreps phase, Engage is accepted here as the start of
                        // cutting.
                        if (linearCamPathMotionType == CamPathMotionType.Cut || linearCamPathMotionType == CamPathMotionType.Firstcut || linearCamPathMotionType == CamPathMotionType.Stepover || linearCamPathMotionType == CamPathMotionType.Engage)
                        {
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.Cut;
                        }
                        else
                        {
                            throw new Exception((string)Concat2(Resources2.StringTable.GetString(3044), linearCamPathMotionType.ToString()));
                        }
                    }
                    else if (loopLeaStateName == Leastate.Cut)
                    {
                        // While cutting, Retract and Departure close the cutting phase, Traversal
                        // and Rapid below top height hop to the next lead, and everything else
                        // extends the cut.
                        if (linearCamPathMotionType == CamPathMotionType.Retract)
                        {
                            // Retract motions are stored in Cuts rather than in departure, but
                            // they do move the lead and area end to this point.
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.retract;

                            currentLea.endpoi = absoluteEndpoint;

                            currentArea.endpoi = absoluteEndpoint;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Departure)
                        {
                            // A departure moves the lead and area end to this point; the next
                            // motion below top height starts the next lead.
                            currentLea.departure.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.departure;

                            currentLea.endpoi = absoluteEndpoint;

                            currentArea.endpoi = absoluteEndpoint;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Traversal || linearCamPathMotionType == CamPathMotionType.Rapid)
                        {
                            // The lead ends where the last cut ended.
                            currentLea.endpoi = startPoint.Value;

                            // The area end is pulled back to the same point, so with leaIndex 0
                            // the endDistance below measures from where the last cut ended.
                            currentArea.endpoi = startPoint.Value;

                            double startDistance;

                            double endDistance;

                            // Stays 0 for the area's first lead, so for a non-negative tooldia the
                            // split below runs only when leas[leaIndex - 1] exists, which it
                            // reads.
                            double separateDistance = 0.0;

                            // Example with leaIndex 0 and tooldia = 10: a startDistance of 37 and
                            // an endDistance of 3 open a second lead in this area with side false.
                            if (leaIndex == 0)
                            {
                                startDistance = Get2dLen_PoiToPoi(absoluteEndpoint, currentArea.stapoi);
                                endDistance = Get2dLen_PoiToPoi(absoluteEndpoint, currentArea.endpoi);
                            }
                            else
                            {
                                LoopLea previousLea = currentArea.leas[leaIndex - 1];

                                if (previousLea.side)
                                {
                                    startDistance = Distance2d(absoluteEndpoint, previousLea.stapoi);
                                    endDistance = Get2dLen_PoiToPoi(absoluteEndpoint, previousLea.endpoi);
                                }
                                else
                                {
                                    startDistance = Distance2d(absoluteEndpoint, previousLea.endpoi);
                                    endDistance = Get2dLen_PoiToPoi(absoluteEndpoint, previousLea.stapoi);
                                }

                                // Gap between where this lead ended and the chosen end of the
                                // previous lead. A gap wider than tooldia means this lead is not
                                // adjacent to its predecessor and is split out.
                                Point3d leaEndPoint = currentLea.endpoi;

                                if (currentLea.side)
                                {
                                    if (previousLea.side)
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                    }
                                    else
                                    {
                                        separateDistance = Get2dLen_PoiToPoi(leaEndPoint, previousLea.stapoi);
                                    }
                                }
                                else
                                {
                                    if (previousLea.side)
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.stapoi);
                                    }
                                    else
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                    }
                                }
                            }

                            if (separateDistance > tooldia)
                            {
                                //当前段独立为新区域
                                LoopArea splitArea = new LoopArea();

                                // splitArea is appended after currentArea and areaIndex is then
                                // raised by one, which keeps areaIndex on splitArea only while
                                // currentArea was the last area of the cut.
                                loopCuts[cutIndex].areas.Add(splitArea);

                                LoopLea splitLea = currentArea.leas[leaIndex];

                                // The split lead becomes the first lead of its new area, so its
                                // side is forced to true like any opening lead.
                                splitLea.side = true;

                                splitLea.area = splitArea;

                                splitArea.leas.Add(splitLea);

                                // The old area's end falls back to the end of the lead that now
                                // closes it.
                                currentArea.endpoi = currentArea.leas[leaIndex - 1].endpoi;

                                currentArea.leas.Remove(splitLea);

                                areaIndex++;

                                areaKey++;

                                splitArea.key = areaKey;

                                loopAreas.Add(areaKey, splitArea);

                                splitArea.stapoi = splitLea.stapoi;

                                splitArea.endpoi = splitLea.endpoi;

                                splitArea.loopcut = loopCuts[cutIndex];

                                // If the hop lands back near the split lead's start, the new lead
                                // continues splitArea as its second lead (leaIndex 1). Otherwise a
                                // further area is opened after it, and areaIndex moves past
                                // splitArea.
                                double returnDistance = Get2dLen_PoiToPoi(absoluteEndpoint, splitLea.stapoi);

                                if (returnDistance < tooldia)
                                {
                                    LoopLea returnLea = new LoopLea();

                                    leaIndex = 1;

                                    returnLea.area = splitArea;

                                    // The EVENTLINE made for this motion is repointed from the old
                                    // lead to the lead it opens.
                                    currentEventLine.LeadIn = returnLea;

                                    returnLea.strreps.Add(currentEventLine);

                                    returnLea.leaevens.Add(currentEventLine);

                                    returnLea.stapoi = absoluteEndpoint;

                                    returnLea.side = true;

                                    loopLeaStateName = Leastate.strreps;

                                    splitArea.leas.Add(returnLea);
                                }
                                else
                                {
                                    // Not near the split lead either: the hop opens a third area
                                    // in the same cut, holding only the new lead.
                                    LoopArea nextArea = new LoopArea();

                                    areaIndex++;

                                    areaKey++;

                                    nextArea.key = areaKey;

                                    loopAreas.Add(areaKey, nextArea);

                                    nextArea.stapoi = absoluteEndpoint;

                                    LoopLea nextLea = new LoopLea();

                                    leaIndex = 0;

                                    nextLea.area = nextArea;

                                    currentEventLine.LeadIn = nextLea;

                                    nextLea.strreps.Add(currentEventLine);

                                    nextLea.leaevens.Add(currentEventLine);

                                    nextLea.stapoi = absoluteEndpoint;

                                    nextLea.side = true;

                                    loopLeaStateName = Leastate.strreps;

                                    nextArea.leas.Add(nextLea);

                                    loopCuts[cutIndex].areas.Add(nextArea);

                                    nextArea.loopcut = loopCuts[cutIndex];
                                }
                            }
                            else if (startDistance < tooldia || endDistance < tooldia)
                            {
                                // Close to the previous reference point, so the new lead joins the
                                // current area. side is true when the landing point is near the
                                // reference start; with a tie inside the threshold for both, start
                                // wins.
                                LoopLea nextLea = new LoopLea();

                                leaIndex++;

                                nextLea.area = currentArea;

                                currentEventLine.LeadIn = nextLea;

                                nextLea.strreps.Add(currentEventLine);

                                nextLea.leaevens.Add(currentEventLine);

                                nextLea.stapoi = absoluteEndpoint;

                                loopLeaStateName = Leastate.strreps;

                                nextLea.side = startDistance < tooldia;

                                currentArea.leas.Add(nextLea);
                            }
                            else
                            {
                                // Far from both reference points: a new area is opened in the same
                                // cut. Within this method, new cuts come only from top-height
                                // rapids and a failed keepInCut test.
                                LoopArea nextArea = new LoopArea();

                                areaIndex++;

                                areaKey++;

                                nextArea.key = areaKey;

                                loopAreas.Add(areaKey, nextArea);

                                nextArea.stapoi = absoluteEndpoint;

                                LoopLea nextLea = new LoopLea();

                                leaIndex = 0;

                                nextLea.area = nextArea;

                                currentEventLine.LeadIn = nextLea;

                                nextLea.strreps.Add(currentEventLine);

                                nextLea.leaevens.Add(currentEventLine);

                                nextLea.stapoi = absoluteEndpoint;

                                nextLea.side = true;

                                loopLeaStateName = Leastate.strreps;

                                nextArea.leas.Add(nextLea);

                                loopCuts[cutIndex].areas.Add(nextArea);

                                nextArea.loopcut = loopCuts[cutIndex];
                            }
                        }
                        else
                        {
                            // All other motion types in the Cut phase extend the lead's Cuts and
                            // do not change its end point.
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);
                        }
                    }
                    else if (loopLeaStateName == Leastate.retract)
                    {
                        // After a retract, a departure closes the lead, further retracts move its
                        // end, and Engage or Cut resumes cutting.
                        if (linearCamPathMotionType == CamPathMotionType.Departure)
                        {
                            currentLea.departure.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.departure;

                            currentLea.endpoi = absoluteEndpoint;

                            currentArea.endpoi = absoluteEndpoint;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Retract)
                        {
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            currentLea.endpoi = absoluteEndpoint;

                            currentArea.endpoi = absoluteEndpoint;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Engage || linearCamPathMotionType == CamPathMotionType.Cut)
                        {
                            // Cutting resumes without opening a new lead; the lead's end stays at
                            // the last retract point until another retract or departure updates
                            // it.
                            currentLea.Cuts.Add(currentEventLine);

                            currentLea.leaevens.Add(currentEventLine);

                            loopLeaStateName = Leastate.Cut;
                        }
                        else if (linearCamPathMotionType == CamPathMotionType.Traversal || linearCamPathMotionType == CamPathMotionType.Rapid)
                        {
                            // Same grouping as in the Cut phase, except that the lead and area
                            // ends are not reset to startPoint first. They already hold the point
                            // set by the last retract.
                            double separateDistance = 0.0;

                            double startDistance;

                            double endDistance;

                            if (leaIndex == 0)
                            {
                                startDistance = Distance2d(absoluteEndpoint, currentArea.stapoi);
                                endDistance = Distance2d(absoluteEndpoint, currentArea.endpoi);
                            }
                            else
                            {
                                LoopLea previousLea = currentArea.leas[leaIndex - 1];

                                if (previousLea.side)
                                {
                                    startDistance = Distance2d(absoluteEndpoint, previousLea.stapoi);
                                    endDistance = Distance2d(absoluteEndpoint, previousLea.endpoi);
                                }
                                else
                                {
                                    startDistance = Distance2d(absoluteEndpoint, previousLea.endpoi);
                                    endDistance = Distance2d(absoluteEndpoint, previousLea.stapoi);
                                }

                                Point3d leaEndPoint = currentLea.endpoi;

                                if (currentLea.side)
                                {
                                    if (previousLea.side)
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                    }
                                    else
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.stapoi);
                                    }
                                }
                                else
                                {
                                    if (previousLea.side)
                                    {
                                        separateDistance = Get2dLen_PoiToPoi(leaEndPoint, previousLea.stapoi);
                                    }
                                    else
                                    {
                                        separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                    }
                                }
                            }

                            // Split rule as in the Cut phase: a gap wider than tooldia moves the
                            // current lead into its own area.
                            if (separateDistance > tooldia)
                            {
                                //当前段独立为新区域
                                LoopArea splitArea = new LoopArea();

                                loopCuts[cutIndex].areas.Add(splitArea);

                                LoopLea splitLea = currentArea.leas[leaIndex];

                                splitLea.side = true;

                                splitLea.area = splitArea;

                                splitArea.leas.Add(splitLea);

                                currentArea.endpoi = currentArea.leas[leaIndex - 1].endpoi;

                                currentArea.leas.Remove(splitLea);

                                areaIndex++;

                                areaKey++;

                                splitArea.key = areaKey;

                                loopAreas.Add(areaKey, splitArea);

                                splitArea.stapoi = splitLea.stapoi;

                                splitArea.endpoi = splitLea.endpoi;

                                splitArea.loopcut = loopCuts[cutIndex];

                                double returnDistance = Distance2d(absoluteEndpoint, splitLea.stapoi);

                                // Returning near the split lead's start keeps the new lead in
                                // splitArea as its second entry.
                                if (returnDistance < tooldia)
                                {
                                    LoopLea returnLea = new LoopLea();

                                    leaIndex = 1;

                                    returnLea.area = splitArea;

                                    currentEventLine.LeadIn = returnLea;

                                    returnLea.strreps.Add(currentEventLine);

                                    returnLea.leaevens.Add(currentEventLine);

                                    returnLea.stapoi = absoluteEndpoint;

                                    returnLea.side = true;

                                    loopLeaStateName = Leastate.strreps;

                                    splitArea.leas.Add(returnLea);
                                }
                                else
                                {
                                    LoopArea nextArea = new LoopArea();

                                    areaIndex++;

                                    areaKey++;

                                    nextArea.key = areaKey;

                                    loopAreas.Add(areaKey, nextArea);

                                    nextArea.stapoi = absoluteEndpoint;

                                    LoopLea nextLea = new LoopLea();

                                    leaIndex = 0;

                                    nextLea.area = nextArea;

                                    currentEventLine.LeadIn = nextLea;

                                    nextLea.strreps.Add(currentEventLine);

                                    nextLea.leaevens.Add(currentEventLine);

                                    nextLea.stapoi = absoluteEndpoint;

                                    nextLea.side = true;

                                    loopLeaStateName = Leastate.strreps;

                                    nextArea.leas.Add(nextLea);

                                    loopCuts[cutIndex].areas.Add(nextArea);

                                    nextArea.loopcut = loopCuts[cutIndex];
                                }
                            }
                            else if (startDistance < tooldia || endDistance < tooldia)
                            {
                                // Near the previous reference point: a new lead in the same area,
                                // oriented by which end it landed closer to.
                                LoopLea nextLea = new LoopLea();

                                leaIndex++;

                                nextLea.area = currentArea;

                                currentEventLine.LeadIn = nextLea;

                                nextLea.strreps.Add(currentEventLine);

                                nextLea.leaevens.Add(currentEventLine);

                                nextLea.stapoi = absoluteEndpoint;

                                loopLeaStateName = Leastate.strreps;

                                nextLea.side = startDistance < tooldia;

                                currentArea.leas.Add(nextLea);
                            }
                            else
                            {
                                // Far from both ends: a new area in the same cut.
                                LoopArea nextArea = new LoopArea();

                                areaIndex++;

                                areaKey++;

                                nextArea.key = areaKey;

                                loopAreas.Add(areaKey, nextArea);

                                nextArea.stapoi = absoluteEndpoint;

                                LoopLea nextLea = new LoopLea();

                                leaIndex = 0;

                                nextLea.area = nextArea;

                                currentEventLine.LeadIn = nextLea;

                                nextLea.strreps.Add(currentEventLine);

                                nextLea.leaevens.Add(currentEventLine);

                                nextLea.stapoi = absoluteEndpoint;

                                nextLea.side = true;

                                loopLeaStateName = Leastate.strreps;

                                nextArea.leas.Add(nextLea);

                                loopCuts[cutIndex].areas.Add(nextArea);

                                nextArea.loopcut = loopCuts[cutIndex];
                            }
                        }
                        else
                        {
                            // Any other motion type during retract aborts the walk.
                            throw new Exception(string.Concat((string)GetCamEntityById(3062), linearCamPathMotionType.ToString()));
                        }
                    }
                    else if (loopLeaStateName == Leastate.departure)
                    {
                        // After a departure, any motion below top height, whatever its type, is
                        // treated as the hop to the next lead and goes through the same tests. The
                        // lead's end is the last departure point.
                        double separateDistance = 0.0;

                        double startDistance;

                        double endDistance;

                        if (leaIndex == 0)
                        {
                            startDistance = Get2dLen_PoiToPoi(absoluteEndpoint, currentArea.stapoi);
                            // With leaIndex 0 the area's endpoi was set by the departure, so this
                            // measures from where the tool left the material.
                            endDistance = Distance2d(absoluteEndpoint, currentArea.endpoi);
                        }
                        else
                        {
                            LoopLea previousLea = currentArea.leas[leaIndex - 1];

                            if (previousLea.side)
                            {
                                startDistance = Distance2d(absoluteEndpoint, previousLea.stapoi);
                                endDistance = Distance2d(absoluteEndpoint, previousLea.endpoi);
                            }
                            else
                            {
                                startDistance = Distance2d(absoluteEndpoint, previousLea.endpoi);
                                endDistance = Get2dLen_PoiToPoi(absoluteEndpoint, previousLea.stapoi);
                            }

                            Point3d leaEndPoint = currentLea.endpoi;

                            if (currentLea.side)
                            {
                                if (previousLea.side)
                                {
                                    separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                }
                                else
                                {
                                    separateDistance = Distance2d(leaEndPoint, previousLea.stapoi);
                                }
                            }
                            else
                            {
                                if (previousLea.side)
                                {
                                    separateDistance = Distance2d(leaEndPoint, previousLea.stapoi);
                                }
                                else
                                {
                                    separateDistance = Distance2d(leaEndPoint, previousLea.endpoi);
                                }
                            }
                        }

                        // A gap wider than tooldia between this lead and its predecessor moves it
                        // into its own area.
                        if (separateDistance > tooldia)
                        {
                            //当前段独立为新区域
                            LoopArea splitArea = new LoopArea();

                            loopCuts[cutIndex].areas.Add(splitArea);

                            LoopLea splitLea = currentArea.leas[leaIndex];

                            splitLea.side = true;

                            splitLea.area = splitArea;

                            splitArea.leas.Add(splitLea);

                            currentArea.endpoi = currentArea.leas[leaIndex - 1].endpoi;

                            currentArea.leas.Remove(splitLea);

                            areaIndex++;

                            areaKey++;

                            splitArea.key = areaKey;

                            loopAreas.Add(areaKey, splitArea);

                            splitArea.stapoi = splitLea.stapoi;

                            splitArea.endpoi = splitLea.endpoi;

                            splitArea.loopcut = loopCuts[cutIndex];

                            double returnDistance = Distance2d(absoluteEndpoint, splitLea.stapoi);

                            // Back near the split lead's start: continue splitArea with a second
                            // lead.
                            if (returnDistance < tooldia)
                            {
                                LoopLea returnLea = new LoopLea();

                                leaIndex = 1;

                                returnLea.area = splitArea;

                                currentEventLine.LeadIn = returnLea;

                                returnLea.strreps.Add(currentEventLine);

                                returnLea.leaevens.Add(currentEventLine);

                                returnLea.stapoi = absoluteEndpoint;

                                returnLea.side = true;

                                loopLeaStateName = Leastate.strreps;

                                splitArea.leas.Add(returnLea);
                            }
                            else
                            {
                                // Otherwise a third area is opened after splitArea for the new
                                // lead.
                                LoopArea nextArea = new LoopArea();

                                areaIndex++;

                                areaKey++;

                                nextArea.key = areaKey;

                                loopAreas.Add(areaKey, nextArea);

                                nextArea.stapoi = absoluteEndpoint;

                                LoopLea nextLea = new LoopLea();

                                leaIndex = 0;

                                nextLea.area = nextArea;

                                currentEventLine.LeadIn = nextLea;

                                nextLea.strreps.Add(currentEventLine);

                                nextLea.leaevens.Add(currentEventLine);

                                nextLea.stapoi = absoluteEndpoint;

                                nextLea.side = true;

                                loopLeaStateName = Leastate.strreps;

                                nextArea.leas.Add(nextLea);

                                loopCuts[cutIndex].areas.Add(nextArea);

                                nextArea.loopcut = loopCuts[cutIndex];
                            }
                        }
                        else if (startDistance < tooldia || endDistance < tooldia)
                        {
                            // Near the previous reference point: a new lead in the current area,
                            // with side true when it landed near the reference start.
                            LoopLea nextLea = new LoopLea();

                            leaIndex++;

                            nextLea.area = currentArea;

                            currentEventLine.LeadIn = nextLea;

                            nextLea.strreps.Add(currentEventLine);

                            nextLea.leaevens.Add(currentEventLine);

                            nextLea.stapoi = absoluteEndpoint;

                            loopLeaStateName = Leastate.strreps;

                            nextLea.side = startDistance < tooldia;

                            currentArea.leas.Add(nextLea);
                        }
                        else
                        {
                            // Far from both ends: the new lead opens a new area in the same cut.
                            LoopArea nextArea = new LoopArea();

                            areaIndex++;

                            areaKey++;

                            nextArea.key = areaKey;

                            loopAreas.Add(areaKey, nextArea);

                            nextArea.stapoi = absoluteEndpoint;

                            LoopLea nextLea = new LoopLea();

                            leaIndex = 0;

                            nextLea.area = nextArea;

                            currentEventLine.LeadIn = nextLea;

                            nextLea.strreps.Add(currentEventLine);

                            nextLea.leaevens.Add(currentEventLine);

                            nextLea.stapoi = absoluteEndpoint;

                            nextLea.side = true;

                            loopLeaStateName = Leastate.strreps;

                            nextArea.leas.Add(nextLea);

                            loopCuts[cutIndex].areas.Add(nextArea);

                            nextArea.loopcut = loopCuts[cutIndex];
                        }
                    }
                }

                // Updated after every motion, at top height or below, so the next record starts
                // where this one ended.
                startPoint = absoluteEndpoint;
            }
            #endregion

            #region 参数(Tool Path Events)
            else if (cutIndex >= 0)
            {
                // Non-motion events are attached to the lead that is open at that moment, if any. They are
                // not added to eventLines2, so its keys skip their event numbers.
                EVENTLINE paramLine = new EVENTLINE()
                {
                    pathevent = currentPathEvent,
                    linepoi = null,
                    LeadIn = loopCuts[cutIndex].areas[areaIndex].leas[leaIndex],
                    Number = eventTag
                };

                // Non-motion events that come before the first cut is opened are recorded only in
                // pathEvents.
                loopCuts[cutIndex].areas[areaIndex].leas[leaIndex].leaevens.Add(paramLine);
            }
            #endregion

            // Same end condition as the first pass: the walk stops once eventTag reaches
            // eventCount.
            if (eventTag >= eventCount)
            {
                break;
            }

            // 获取下一条程序
            currentPathEvent = (PathEvent)GetNextPathEvent(currentPathEvent);

            eventTag++;

            // The event is added before it is processed on the next pass through the loop, so
            // pathEvents stays in step with eventTag.
            pathEvents.Add(currentPathEvent);
        }

        // Only motion EVENTLINEs are passed. Each one carries its lead through LeadIn, and the
        // cut, area and lead groups remain available in loopCuts and loopAreas.
        CreateCutLine(mcs, eventLines2);

        // Reached only when the walk finishes without an exception; the button shown at the start
        // is hidden here.
        SetBlockVisible(actionButton, false);

        // Focus moves to the curve collector once the path has been parsed.
        curveCollector.Focus();
    }
    #endregion
}
