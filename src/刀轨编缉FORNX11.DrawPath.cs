/*
 * Turns a CAM tool path into drawn geometry. It walks the path's events in order and rebuilds each
 * motion as a line, arc or helix segment, whose start point is the end point of the previous
 * motion. It sorts those segments into lists by shape, motion type and feed flag, and then passes
 * each list to a drawing routine. End points are moved from absolute coordinates into the frame of
 * the machine coordinate system read from the given orientation geometry. The reverse matrix and
 * that coordinate system go to the drawing routines. Lines are drawn first, then arc data is
 * prepared over every circular segment before the arcs are drawn, and helices come last.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;



using NXOpen.CAM;
using System.IO;
using NXOpen.UserDefinedObjects;
using BSPLINE;

public partial class 刀轨编缉FORNX11
{
    public void TranPathLin(OrientGeometry mcs,NXOpen.CAM.Path path)
    {
        // The flag is cleared on entry and nothing in this method sets it back. A null path
        // therefore leaves it false and draws nothing.
        isReady = false;
        bool hasPath = path != null;
        if (hasPath)
        {
            // The orientation geometry is opened through a builder only to read its coordinate
            // system. That coordinate system defines the frame every segment point is stored in.
            MillOrientGeomBuilder builder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilder2(camSetup.CAMGroupCollection, mcs);
            NXOpen.CoordinateSystem mCS = (NXOpen.CoordinateSystem)GetMcs(builder);
            // One matrix maps absolute points into the MCS frame while reading events. The other
            // maps back from the coordinate system to absolute, and it is handed to the line and
            // arc-data routines.
            Matrix4x4 absToMcs=CoordinateSystemMath.GetMat4AbsToMcs(mCS);
            Matrix4x4 csToAbs=(Matrix4x4)GetMatrixCsToAbs(mCS);
            PathEvent pathEvent=(PathEvent)GetFirstEvent2(path);
            // Null until the first motion event is seen, so that event only seeds the start point
            // and produces no segment.
            Point3d? previousPoint=null;
            int index=0;
            int eventCount=GetToolpathEventCount(path);
            {
                // Each circular segment goes into this list of all arcs and also into exactly one
                // of the typed arc lists below. Both lists hold the same EVENTLINE object.
                List<EVENTLINE> arcLines=new List<EVENTLINE>();
                List<EVENTLINE> rapidLines=new List<EVENTLINE>();
                List<EVENTLINE> traversalFeedLines=new List<EVENTLINE>();
                List<EVENTLINE> traversalLines=new List<EVENTLINE>();
                List<EVENTLINE> engageLines=new List<EVENTLINE>();
                List<EVENTLINE> retractLines=new List<EVENTLINE>();
                List<EVENTLINE> engageFeedLines=new List<EVENTLINE>();
                List<EVENTLINE> retractFeedLines=new List<EVENTLINE>();
                List<EVENTLINE> approachLines=new List<EVENTLINE>();
                List<EVENTLINE> departureLines=new List<EVENTLINE>();
                List<EVENTLINE> cutLines=new List<EVENTLINE>();
                List<EVENTLINE> rapidArcs=new List<EVENTLINE>();
                List<EVENTLINE> traversalFeedArcs=new List<EVENTLINE>();
                List<EVENTLINE> traversalArcs=new List<EVENTLINE>();
                List<EVENTLINE> engageArcs=new List<EVENTLINE>();
                List<EVENTLINE> retractArcs=new List<EVENTLINE>();
                List<EVENTLINE> engageFeedArcs=new List<EVENTLINE>();
                List<EVENTLINE> retractFeedArcs=new List<EVENTLINE>();
                List<EVENTLINE> approachArcs=new List<EVENTLINE>();
                List<EVENTLINE> departureArcs=new List<EVENTLINE>();
                List<EVENTLINE> cutArcs=new List<EVENTLINE>();
                List<EVENTLINE> helixLines=new List<EVENTLINE>();
                // Filled through out parameters on every motion event, so each value always
                // belongs to the current event.
                CamPathMotionType motionType=default(CamPathMotionType);
                CamPathMotionShapeType shapeType=default(CamPathMotionShapeType);
                while (true)
                {
                    // Events that are not motions are skipped entirely. The previous point carries
                    // over to the next motion unchanged.
                    CamPathToolpathEventType eventType=GetToolpathEventType2(path, pathEvent);
                    if (eventType == CamPathToolpathEventType.Motion)
                    {
                        path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
                        Linepoint point=null;
                        Point3d endPoint;
                        if (shapeType == CamPathMotionShapeType.Linear)
                        {
                            PathLinearMotion linearMotion=(PathLinearMotion)GetLinearMotion6(path, pathEvent);
                            // The end point is converted into the MCS frame. The start point is
                            // the previous converted end, so both ends of a segment share one
                            // frame.
                            endPoint=CoordinateSystemMath.CysPoi3MultMat4(GetLinearEndPoint(linearMotion), absToMcs);
                            if (previousPoint.HasValue)
                            {
                                // For example, a first motion ending at (0,0,10) only sets the
                                // previous point. A following linear move to (0,0,0) then becomes
                                // a segment from (0,0,10) to (0,0,0). The feed flag records
                                // whether the motion carries its own feed rate.
                                point=new Linepoint(){starpoint=previousPoint.Value, endpoint=endPoint, type=motionType, feed=IsCustomFeedrate(linearMotion), shap=shapeType};
                            }
                        }
                        else if (shapeType == CamPathMotionShapeType.Circular)
                        {
                            PathCircularMotion circularMotion=path.GetCircularMotion(pathEvent);
                            endPoint=TransformPoint(GetLinearEndPoint(circularMotion), absToMcs);
                            if (previousPoint.HasValue)
                            {
                                // Only the end point is passed through the absolute-to-MCS matrix
                                // here. Center, radius, direction and axis are taken from the
                                // circular-motion getters as they return them.
                                point=new Arcpoint(){CENT=GetArcCenter(circularMotion), Radius=GetArcRadius(circularMotion), starpoint=previousPoint.Value, endpoint=endPoint, DIR=GetArcDirection(circularMotion), ZVEC=GetArcAxis(circularMotion), type=motionType, feed=IsCustomFeedrate(circularMotion), shap=shapeType};
                            }
                        }
                        else if (shapeType == CamPathMotionShapeType.Helical)
                        {
                            PathHelixMotion helixMotion=(PathHelixMotion)GetHelixMotion6(path, pathEvent);
                            endPoint=TransformPoint(GetLinearEndPoint(helixMotion), absToMcs);
                            if (previousPoint.HasValue)
                            {
                                // Helix segments also store a revolution count. No feed flag is
                                // set, and helices are not split by type later.
                                point=new Helixpoint(){CENT=helixMotion.ArcCenter, Radius=GetArcRadius(helixMotion), starpoint=previousPoint.Value, endpoint=endPoint, DIR=GetArcDirection(helixMotion), ZVEC=GetArcAxis(helixMotion), type=motionType, NUM=GetRevolutionCount(helixMotion), shap=shapeType};
                            }
                        }
                        else
                        {
                            // Any other motion shape throws. That aborts the whole method before
                            // any drawing call runs.
                            throw new Exception(GetObjectByTag(3010) + shapeType.ToString());
                        }
                        // The running event index is kept with the event so each segment can be
                        // traced back to its position in the path.
                        EVENTLINE eventLine=new EVENTLINE(){pathevent=pathEvent, linepoi=point, num=index};
                        // The point is null only for the first motion event, and that entry is
                        // dropped.
                        if (point != null)
                        {
                            if (point.shap == CamPathMotionShapeType.Linear)
                            {
                                // Engage, Retract and Traversal are split by feed flag. Rapid,
                                // Approach and Departure are not. Every other motion type falls
                                // into the cut list.
                                switch (point.type)
                                {
                                    case CamPathMotionType.Rapid:
                                        rapidLines.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Engage:
                                        if (point.feed)
                                        {
                                            engageFeedLines.Add(eventLine);
                                        }
                                        else
                                        {
                                            engageLines.Add(eventLine);
                                        }
                                        break;
                                    case CamPathMotionType.Retract:
                                        if (point.feed)
                                        {
                                            retractFeedLines.Add(eventLine);
                                        }
                                        else
                                        {
                                            retractLines.Add(eventLine);
                                        }
                                        break;
                                    case CamPathMotionType.Approach:
                                        approachLines.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Departure:
                                        departureLines.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Traversal:
                                        if (point.feed)
                                        {
                                            traversalFeedLines.Add(eventLine);
                                        }
                                        else
                                        {
                                            traversalLines.Add(eventLine);
                                        }
                                        break;
                                    default:
                                        cutLines.Add(eventLine);
                                        break;
                                }
                            }
                            else if (point.shap == CamPathMotionShapeType.Circular)
                            {
                                // Added to the list of all arcs before being placed in its typed
                                // arc list.
                                arcLines.Add(eventLine);
                                switch (point.type)
                                {
                                    case CamPathMotionType.Rapid:
                                        rapidArcs.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Engage:
                                        if (point.feed)
                                        {
                                            engageFeedArcs.Add(eventLine);
                                        }
                                        else
                                        {
                                            engageArcs.Add(eventLine);
                                        }
                                        break;
                                    case CamPathMotionType.Retract:
                                        if (point.feed)
                                        {
                                            retractFeedArcs.Add(eventLine);
                                        }
                                        else
                                        {
                                            retractArcs.Add(eventLine);
                                        }
                                        break;
                                    case CamPathMotionType.Approach:
                                        approachArcs.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Departure:
                                        departureArcs.Add(eventLine);
                                        break;
                                    case CamPathMotionType.Traversal:
                                        if (point.feed)
                                        {
                                            traversalFeedArcs.Add(eventLine);
                                        }
                                        else
                                        {
                                            traversalArcs.Add(eventLine);
                                        }
                                        break;
                                    default:
                                        cutArcs.Add(eventLine);
                                        break;
                                }
                            }
                            else if (point.shap == CamPathMotionShapeType.Helical)
                            {
                                // All helical segments share one list, whatever their motion type
                                // or feed.
                                helixLines.Add(eventLine);
                            }
                        }
                        // Updated even when no segment was built, so the next motion always starts
                        // where this one ended.
                        previousPoint=endPoint;
                    }
                    // The check runs after the current event is handled. The event seen when the
                    // index reaches the event count is still processed before the loop stops.
                    if (index >= eventCount)
                    {
                        break;
                    }
                    // Moves to the next event and advances the index that is stored with each
                    // segment.
                    pathEvent=(PathEvent)GetNextEvent(pathEvent);
                    index++;
                }
                // The boolean is fixed per call. For Engage, Retract and Traversal it matches how
                // that list was split by feed flag. Rapid, Approach and Departure always pass
                // true, and Cut passes false.
                CreatelineParallel(csToAbs, rapidLines, CamPathMotionType.Rapid, true);
                CreatelineParallel(csToAbs, traversalFeedLines, CamPathMotionType.Traversal, true);
                CreatelineParallel(csToAbs, traversalLines, CamPathMotionType.Traversal, false);
                CreatelineParallel(csToAbs, engageLines, CamPathMotionType.Engage, false);
                CreatelineParallel(csToAbs, retractLines, CamPathMotionType.Retract, false);
                CreatelineParallel(csToAbs, engageFeedLines, CamPathMotionType.Engage, true);
                CreatelineParallel(csToAbs, retractFeedLines, CamPathMotionType.Retract, true);
                CreatelineParallel(csToAbs, approachLines, CamPathMotionType.Approach, true);
                CreatelineParallel(csToAbs, departureLines, CamPathMotionType.Departure, true);
                CreatelineParallel(csToAbs, cutLines, CamPathMotionType.Cut, false);
                // Runs over all circular segments before the typed arc calls. Because both sets of
                // lists share EVENTLINE objects, anything it sets on them is visible to the calls
                // that follow.
                CalcoArcdate(csToAbs, mCS, arcLines);
                // Arcs are drawn with the machine coordinate system, not the matrix. The boolean
                // follows the same pattern as the line calls.
                CreateArcBydate(mCS, rapidArcs, CamPathMotionType.Rapid, true);
                CreateArcBydate(mCS, traversalFeedArcs, CamPathMotionType.Traversal, true);
                CreateArcBydate(mCS, traversalArcs, CamPathMotionType.Traversal, false);
                CreateArcBydate(mCS, engageArcs, CamPathMotionType.Engage, false);
                CreateArcBydate(mCS, retractArcs, CamPathMotionType.Retract, false);
                CreateArcBydate(mCS, engageFeedArcs, CamPathMotionType.Engage, true);
                CreateArcBydate(mCS, retractFeedArcs, CamPathMotionType.Retract, true);
                CreateArcBydate(mCS, approachArcs, CamPathMotionType.Approach, true);
                CreateArcBydate(mCS, departureArcs, CamPathMotionType.Departure, true);
                CreateArcBydate(mCS, cutArcs, CamPathMotionType.Cut, false);
                // Helices are created last, from the single helix list, using the machine
                // coordinate system.
                CreateHeix(mCS, helixLines);
            }
        }
    }
}
