/*
 * Walks a CAM tool path event by event and turns each motion into a segment. Each segment runs
 * from the previous motion's end point to its own end point, both expressed in MCS coordinates.
 * The segments are sorted by shape (line, arc or helix), by motion kind and by the custom-feed
 * flag, and each group is then handed to a creation routine. TranPathLin is the only method here.
 * It clears the shared isEditing flag, gets the MCS from an orientation builder made from
 * camSetup's group collection, and computes both direction matrices once before the walk. The walk
 * keeps state only in the previous end point and the event counter. All drawing happens after the
 * walk: line groups first, then one preparation pass over all arcs, then arc groups, then helices.
 */
using System;
using System.Security.Policy;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Positioning;
using System.Collections.Generic;
using BSPLINE;
using NXOpen.CAM;
using System.IO;
using System.Management;
using NXOpen.Features;
using System.Xml.Serialization;

public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Takes the orientation group whose MCS defines the local frame, and the path whose events are
    /// converted; a null path does nothing beyond resetting isEditing.
    /// </summary>
    public void TranPathLin(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        // Cleared unconditionally, before the null check, so the flag is reset even when no path
        // is given.
        isEditing = false;
        bool hasPath = path != null;
        if (hasPath)
        {
            // The cast fails with InvalidCastException if CreateMillOrientBuilder returns any
            // other builder type, so mcs must be an orientation group that yields a mill
            // orientation builder.
            MillOrientGeomBuilder builder = (MillOrientGeomBuilder)CreateMillOrientBuilder(GetCamGroupCollection(camSetup), mcs);
            CoordinateSystem Mcs = (CoordinateSystem)GetOrientMcs(builder);

            // Matrix from absolute space into the MCS; every motion end point is multiplied by it,
            // so all stored start and end points are MCS coordinates.
            Matrix4x4 MWCS2GPMCS = GetAbsToMcsMatrix(Mcs);
            // Inverse direction, MCS to absolute; it is passed to the line creation calls and the
            // arc preparation pass, which receive the MCS-based points gathered below.
            Matrix4x4 MCS2WCS = BSPLINE.CoordinateSystemTransforms.CysGetMat4McsToAbs(Mcs);
            PathEvent pathEvent = path.GetFirstEvent();

            // End point of the last motion event seen, in MCS coordinates. It stays null until the
            // first motion, so that first motion produces no segment because it has no known
            // start.
            Point3d? oldend = null;


            int i = 0;
            // Upper bound for the counter i; the walk stops after handling the event whose counter
            // equals this value.
            int MaxNum = GetToolpathEventCount(path);

            // Collects every circular segment regardless of motion kind, for the single
            // preparation pass, in addition to the per-category arc list each arc also goes into.
            List<EVENTLINE> arcList = new List<EVENTLINE>();
            List<EVENTLINE> rapidLineList = new List<EVENTLINE>();
            List<EVENTLINE> traversalFeedLineList = new List<EVENTLINE>();
            List<EVENTLINE> traversalLineList = new List<EVENTLINE>();
            List<EVENTLINE> engageLineList = new List<EVENTLINE>();
            List<EVENTLINE> retractLineList = new List<EVENTLINE>();
            List<EVENTLINE> engageFeedLineList = new List<EVENTLINE>();
            List<EVENTLINE> retractFeedLineList = new List<EVENTLINE>();
            List<EVENTLINE> approachLineList = new List<EVENTLINE>();
            List<EVENTLINE> departureLineList = new List<EVENTLINE>();
            List<EVENTLINE> cutLineList = new List<EVENTLINE>();
            List<EVENTLINE> rapidArcList = new List<EVENTLINE>();
            List<EVENTLINE> traversalFeedArcList = new List<EVENTLINE>();
            List<EVENTLINE> traversalArcList = new List<EVENTLINE>();
            List<EVENTLINE> engageArcList = new List<EVENTLINE>();
            List<EVENTLINE> retractArcList = new List<EVENTLINE>();
            List<EVENTLINE> engageFeedArcList = new List<EVENTLINE>();
            List<EVENTLINE> retractFeedArcList = new List<EVENTLINE>();
            List<EVENTLINE> approachArcList = new List<EVENTLINE>();
            List<EVENTLINE> departureArcList = new List<EVENTLINE>();
            List<EVENTLINE> cutArcList = new List<EVENTLINE>();
            List<EVENTLINE> helixList = new List<EVENTLINE>();
            EVENTLINE eventline;
            while (true)
            {
                // Only motion events produce segments; other event kinds are skipped but still
                // advance the counter, so Number reflects the position among all events, not among
                // motions.
                CamPathToolpathEventType type = GetEventToolpathType(path, pathEvent);
                if (type == CamPathToolpathEventType.Motion)
                {
                    CamPathMotionType type1;
                    CamPathMotionShapeType type2;
                    // type1 gives the motion kind (rapid, engage, cut and so on) used for sorting;
                    // type2 gives the geometric shape that decides which motion object is fetched.
                    path.IsToolpathEventAMotion(pathEvent, out type1, out type2);
                    bool v2;
                    bool v;
                    Linepoint linepoint = null;
                    Point3d centpoint;
                    v = type2 == CamPathMotionShapeType.Linear;
                    v2 = type2 == CamPathMotionShapeType.Circular;
                    if (v)
                    {
                        PathLinearMotion pathLinearMotion;
                        pathLinearMotion = (PathLinearMotion)GetPathLinearMotion(path, pathEvent);
                        // Linear and helical end points use CysPoi3MultMat4 and circular ones use
                        // TransformPoint, but all three apply the same absolute-to-MCS matrix.
                        centpoint = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(pathLinearMotion.EndPoint, MWCS2GPMCS);
                        // Start comes from the previous motion's end, so a segment's start equals
                        // exactly the end of the segment before it, even when non-motion events
                        // lie between them.
                        if (oldend.HasValue)
                        {
                            linepoint = new Linepoint
                            {
                                starpoint = (Point3d)oldend,
                                endpoint = centpoint,
                                MotionType = type1,
                                Feed = pathLinearMotion.IsCustomFeedrate,
                                ShapeType = type2
                            };
                        }
                    }
                    else if (v2)
                    {
                        PathCircularMotion pathCircularMotion;
                        pathCircularMotion = (PathCircularMotion)GetCircularMotion7(path, pathEvent);
                        // Only the end point is transformed here; ArcCenter and ArcAxis are copied
                        // below exactly as the motion object returns them.
                        centpoint = TransformPoint(pathCircularMotion.EndPoint, MWCS2GPMCS);
                        if (oldend.HasValue)
                        {
                            // Arcpoint sets ShapeKind and Feed, while the sorting below reads
                            // linepoint.ShapeType, so which arc list an arc lands in depends on
                            // how those members relate in the Arcpoint type.
                            linepoint = new Arcpoint
                            {
                                CENT = pathCircularMotion.ArcCenter,
                                Radius = pathCircularMotion.ArcRadius,
                                starpoint = (Point3d)oldend,
                                endpoint = centpoint,
                                DIR = pathCircularMotion.Direction,
                                ZVEC = pathCircularMotion.ArcAxis,
                                MotionType = type1,
                                Feed = pathCircularMotion.IsCustomFeedrate,
                                ShapeKind = type2
                            };
                        }
                    }
                    else
                    {
                        // Any shape other than linear, circular or helical stops the whole
                        // conversion with an exception whose message carries the shape type;
                        // nothing collected so far gets drawn.
                        if (type2 != CamPathMotionShapeType.Helical)
                        {
                            throw new Exception("样条线！" + type2);
                        }
                        PathHelixMotion pathHelixMotion;
                        pathHelixMotion = (PathHelixMotion)GetHelixMotion8(path, pathEvent);
                        centpoint = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(pathHelixMotion.EndPoint, MWCS2GPMCS);
                        if (oldend.HasValue)
                        {
                            // No Feed value is set for helices; they are later gathered into one
                            // list without any split by motion kind or feed.
                            linepoint = new Helixpoint
                            {
                                CENT = pathHelixMotion.ArcCenter,
                                Radius = pathHelixMotion.ArcRadius,
                                starpoint = (Point3d)oldend,
                                endpoint = centpoint,
                                DIR = pathHelixMotion.Direction,
                                ZVEC = pathHelixMotion.ArcAxis,
                                MotionType = type1,
                                NUM = pathHelixMotion.NumberOfRevolutions,
                                ShapeKind = type2
                            };
                        }
                    }

                    // An EVENTLINE is built for every motion event, including the first one whose
                    // linepoi is null, but only those with a segment are added to a list.
                    eventline = new EVENTLINE
                    {
                        pathevent = pathEvent,
                        linepoi = linepoint,
                        Number = i
                    };

                    if (linepoint != null)
                    {
                        if (linepoint.ShapeType == CamPathMotionShapeType.Linear)
                        {
                            // Engage, Retract and Traversal are split further by the custom-feed
                            // flag. Rapid, Approach and Departure are not split. Every other
                            // motion kind, Cut included, falls to the default cut list.
                            switch (linepoint.MotionType)
                            {
                                case CamPathMotionType.Rapid:
                                    rapidLineList.Add(eventline);
                                    break;
                                case CamPathMotionType.Engage:
                                    // Feed holds IsCustomFeedrate, so for example an engage move
                                    // with a custom feedrate goes to engageFeedLineList and one
                                    // without goes to engageLineList.
                                    if (linepoint.Feed)
                                    {
                                        engageFeedLineList.Add(eventline);
                                    }
                                    else
                                    {
                                        engageLineList.Add(eventline);
                                    }
                                    break;
                                case CamPathMotionType.Retract:
                                    if (linepoint.Feed)
                                    {
                                        retractFeedLineList.Add(eventline);
                                    }
                                    else
                                    {
                                        retractLineList.Add(eventline);
                                    }
                                    break;
                                case CamPathMotionType.Approach:
                                    approachLineList.Add(eventline);
                                    break;
                                case CamPathMotionType.Departure:
                                    departureLineList.Add(eventline);
                                    break;
                                case CamPathMotionType.Traversal:
                                    if (linepoint.Feed)
                                    {
                                        traversalFeedLineList.Add(eventline);
                                    }
                                    else
                                    {
                                        traversalLineList.Add(eventline);
                                    }
                                    break;
                                default:
                                    cutLineList.Add(eventline);
                                    break;
                            }
                        }
                        else if (linepoint.ShapeType == CamPathMotionShapeType.Circular)
                        {
                            // Added to arcList before the switch, so each circular segment appears
                            // in arcList and in exactly one category list.
                            arcList.Add(eventline);
                            switch (linepoint.MotionType)
                            {
                                case CamPathMotionType.Rapid:
                                    rapidArcList.Add(eventline);
                                    break;
                                case CamPathMotionType.Engage:
                                    if (linepoint.Feed)
                                    {
                                        engageFeedArcList.Add(eventline);
                                    }
                                    else
                                    {
                                        engageArcList.Add(eventline);
                                    }
                                    break;
                                case CamPathMotionType.Retract:
                                    if (linepoint.Feed)
                                    {
                                        retractFeedArcList.Add(eventline);
                                    }
                                    else
                                    {
                                        retractArcList.Add(eventline);
                                    }
                                    break;
                                case CamPathMotionType.Approach:
                                    approachArcList.Add(eventline);
                                    break;
                                case CamPathMotionType.Departure:
                                    departureArcList.Add(eventline);
                                    break;
                                case CamPathMotionType.Traversal:
                                    if (linepoint.Feed)
                                    {
                                        traversalFeedArcList.Add(eventline);
                                    }
                                    else
                                    {
                                        traversalArcList.Add(eventline);
                                    }
                                    break;
                                default:
                                    cutArcList.Add(eventline);
                                    break;
                            }
                        }
                        else if (linepoint.ShapeType == CamPathMotionShapeType.Helical)
                        {
                            helixList.Add(eventline);
                        }
                    }

                    // Updated for every motion event, including the first one, which produced no
                    // segment, so the chain of starts stays continuous.
                    oldend = centpoint;
                }

                // Checked after handling the current event and before advancing. With MaxNum = 3,
                // events numbered 0, 1, 2 and 3 are handled, which is four events, before the loop
                // ends.
                if (i >= MaxNum)
                {
                    break;
                }

                // The next event is fetched only after the bound check, so no event beyond the one
                // numbered MaxNum is requested.
                pathEvent = pathEvent.GetNext();

                i++;

            }

            // The last argument is true for rapid, traversal-feed, engage-feed, retract-feed,
            // approach and departure lines, and false for plain traversal, engage, retract and cut
            // lines.
            CreatelineParallel(MCS2WCS, rapidLineList, CamPathMotionType.Rapid, true);
            CreatelineParallel(MCS2WCS, traversalFeedLineList, CamPathMotionType.Traversal, true);
            CreatelineParallel(MCS2WCS, traversalLineList, CamPathMotionType.Traversal, false);
            CreatelineParallel(MCS2WCS, engageLineList, CamPathMotionType.Engage, false);
            CreatelineParallel(MCS2WCS, retractLineList, CamPathMotionType.Retract, false);
            CreatelineParallel(MCS2WCS, engageFeedLineList, CamPathMotionType.Engage, true);
            CreatelineParallel(MCS2WCS, retractFeedLineList, CamPathMotionType.Retract, true);
            CreatelineParallel(MCS2WCS, approachLineList, CamPathMotionType.Approach, true);
            CreatelineParallel(MCS2WCS, departureLineList, CamPathMotionType.Departure, true);
            // Cut is passed as the motion type for the whole default list, so motion kinds that
            // fell into the default case are created as cut lines.
            CreatelineParallel(MCS2WCS, cutLineList, CamPathMotionType.Cut, false);

            // Runs over every circular segment together, with both the MCS-to-absolute matrix and
            // the MCS, before any per-category arc creation below.
            CalcoArcdate(MCS2WCS, Mcs, arcList);

            // Arc creation receives the coordinate system itself rather than the matrix that line
            // creation receives; the boolean follows the same pattern as in the line calls.
            CreateArcBydate(Mcs, rapidArcList, CamPathMotionType.Rapid, true);
            CreateArcBydate(Mcs, traversalFeedArcList, CamPathMotionType.Traversal, true);
            CreateArcBydate(Mcs, traversalArcList, CamPathMotionType.Traversal, false);
            CreateArcBydate(Mcs, engageArcList, CamPathMotionType.Engage, false);
            CreateArcBydate(Mcs, retractArcList, CamPathMotionType.Retract, false);
            CreateArcBydate(Mcs, engageFeedArcList, CamPathMotionType.Engage, true);
            CreateArcBydate(Mcs, retractFeedArcList, CamPathMotionType.Retract, true);
            CreateArcBydate(Mcs, approachArcList, CamPathMotionType.Approach, true);
            CreateArcBydate(Mcs, departureArcList, CamPathMotionType.Departure, true);
            CreateArcBydate(Mcs, cutArcList, CamPathMotionType.Cut, false);

            // Helices come last and get the MCS, with every helical segment in one call.
            CreateHeix(Mcs, helixList);
        }
    }

}
