/*
 * Extracts the first cutting loop from an NX CAM tool path. GetFistLea walks the path's events in
 * order and maps each motion endpoint through a matrix derived from the given machine coordinate
 * system. For each motion it builds a segment object that runs from the previous endpoint to the
 * current one. A state machine keyed on each motion's type sorts these segments into the leading
 * rapid/traversal moves, the approach, the cut moves (engage, cut, stepover, retract) and the
 * departure, and records all of them in order in leaevens. Scanning stops once that first loop is
 * closed by a rapid or traversal, or by any motion after a departure.
 */
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

using System;
using System.Management;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Returns an empty LoopLea when path is null; otherwise only events up to the end of the first
    /// loop are read, so later loops in the same path are ignored. Throws on a motion shape other
    /// than linear, circular or helical, or on an unexpected motion type after a retract.
    /// </summary>
    public LoopLea GetFistLea(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        //definition of lead-in and lead-out required variable
        LoopLea loopLea = new LoopLea();
        if (path == null)
        {
            return loopLea;
        }
        // The builder is created only to read back the MCS coordinate system, from which inMaX is
        // derived; every endpoint below passes through inMaX so all stored points share one frame.
        MillOrientGeomBuilder orientGeomBuilder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilder3(camSetup.CAMGroupCollection, mcs);
        CoordinateSystem curMcs = (CoordinateSystem)GetMcs(orientGeomBuilder);
        NXOpen.Matrix4x4 inMaX = GetMatrixAbsToMcs(curMcs);
        int eventCount = path.NumberOfToolpathEvents;
        // state tracks which part of the loop the scan is in, starting in the leading
        // rapid/traversal phase.
        Leastate state = Leastate.strreps;
        // Holds the endpoint of the last motion event; it stays null until the first motion is
        // seen, and each segment built below runs from it to the new endpoint.
        Point3d? prePoi = null;   //pre point

        //traverse path events
        NXOpen.CAM.PathEvent pathEvent = (NXOpen.CAM.PathEvent)GetFirstEvent3(path);
        // Counts every event, motion or not, and is stored on each recorded EVENTLINE as its
        // Number.
        int eveNum = 0;
        while (true)
        {
            CamPathToolpathEventType pathEventType = path.GetToolpathEventType(pathEvent);
            // Non-motion events are skipped without touching prePoi or state, but they still
            // advance eveNum.
            if (pathEventType == CamPathToolpathEventType.Motion)
            {
                CamPathMotionType pathMotionType = default(CamPathMotionType);
                CamPathMotionShapeType motionShapeType = default(CamPathMotionShapeType);
                path.IsToolpathEventAMotion(pathEvent, out pathMotionType, out motionShapeType);
                Linepoint linepoint = null;
                Point3d endpoint;
                if (motionShapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion pathLinearMotion = (PathLinearMotion)GetLinearMotion8(path, pathEvent);
                    endpoint = TransformPoint(pathLinearMotion.EndPoint, inMaX);
                    if (prePoi.HasValue)
                    {
                        linepoint = new Linepoint
                        {
                            starpoint = prePoi.Value,
                            endpoint = endpoint,
                            MotionType = pathMotionType,
                            Feed = pathLinearMotion.IsCustomFeedrate,
                            ShapeType = motionShapeType
                        };
                    }
                }
                else if (motionShapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion pathArc1Plane = (PathCircularMotion)GetCircularMotion6(path, pathEvent);
                    // Circular endpoints are mapped with CysPoi3MultMat4 rather than
                    // TransformPoint, and CENT below is stored as ArcCenter returns it, without
                    // passing through inMaX.
                    endpoint = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(GetEndPoint(pathArc1Plane), inMaX);
                    if (prePoi.HasValue)
                    {
                        linepoint = new Arcpoint
                        {
                            CENT = pathArc1Plane.ArcCenter,
                            Radius = GetArcRadius(pathArc1Plane),
                            starpoint = prePoi.Value,
                            endpoint = endpoint,
                            DIR = GetDirection(pathArc1Plane),
                            ZVEC = GetArcAxis(pathArc1Plane),
                            MotionType = pathMotionType,
                            Feed = IsCustomFeedrate(pathArc1Plane),
                            ShapeType = motionShapeType,
                        };
                    }
                }
                else if (motionShapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion pathThreeArc = (PathHelixMotion)GetHelixMotion7(path, pathEvent);
                    endpoint = TransformPoint(pathThreeArc.EndPoint, inMaX);
                    if (prePoi.HasValue)
                    {
                        linepoint = new Helixpoint
                        {
                            CENT = GetArcCenter(pathThreeArc),
                            Radius = GetArcRadius(pathThreeArc),
                            starpoint = prePoi.Value,
                            endpoint = endpoint,
                            DIR = GetDirection(pathThreeArc),
                            ZVEC = GetArcAxis(pathThreeArc),
                            MotionType = pathMotionType,
                            NUM = GetHelixTurnCount(pathThreeArc),
                            ShapeType = motionShapeType,
                        };
                    }
                }
                else
                {
                    // Any motion shape other than linear, circular or helical aborts the whole
                    // scan.
                    throw new Exception("未考虑到的类型：" + motionShapeType.ToString());
                }

                // The first motion event yields no segment and goes into no list; its endpoint
                // only becomes the loop's start point stapoi.
                if (!prePoi.HasValue)
                {
                    loopLea.stapoi = endpoint;
                    state = Leastate.strreps;
                }
                else
                {
                    EVENTLINE eventLine = new EVENTLINE();
                    eventLine.pathevent = pathEvent;
                    eventLine.linepoi = linepoint;
                    eventLine.Lea = loopLea;
                    eventLine.Number = eveNum;
                    // Example: Rapid, Rapid, Approach, Engage, Cut, Retract, Departure, Rapid. The
                    // first Rapid only sets stapoi, and the second goes to strreps. Approach is
                    // held in approach, and Engage and Cut go to Cuts. Retract goes to Cuts and
                    // sets endpoi, Departure goes to departure and sets endpoi, and the last Rapid
                    // returns.
                    if (state == Leastate.strreps)
                    {
                        // In the leading phase, motion types other than approach, engage, cut,
                        // first cut, rapid or traversal (for example stepover or retract) are
                        // added to no list, though prePoi still moves to their endpoint.
                        if (pathMotionType == CamPathMotionType.Approach)
                        {
                            loopLea.approach = eventLine;
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.approach;
                        }
                        else if (pathMotionType == CamPathMotionType.Engage
                            || pathMotionType == CamPathMotionType.Cut
                            || pathMotionType == CamPathMotionType.FirstCut)
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else if (pathMotionType == CamPathMotionType.Rapid
                            || pathMotionType == CamPathMotionType.Traversal)
                        {
                            state = Leastate.strreps;
                            loopLea.strreps.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                        }
                    }
                    else if (state == Leastate.approach)
                    {
                        if (pathMotionType == CamPathMotionType.Engage
                            || pathMotionType == CamPathMotionType.Cut
                            || pathMotionType == CamPathMotionType.FirstCut
                            || pathMotionType == CamPathMotionType.Stepover)
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else
                        {
                            // Anything other than a cut after an approach demotes the approach: it
                            // and this event go into strreps and approach is cleared. The approach
                            // stays in leaevens, where it was already added.
                            state = Leastate.strreps;
                            loopLea.strreps.Add(loopLea.approach);
                            loopLea.strreps.Add(eventLine);
                            loopLea.approach = null;
                            loopLea.leaevens.Add(eventLine);
                        }
                    }
                    else if (state == Leastate.Cut)
                    {
                        // Retract moves are kept in Cuts, and endpoi follows the latest retract or
                        // departure endpoint; if the scan stops while still cutting, endpoi is
                        // never assigned.
                        if (pathMotionType == CamPathMotionType.Retract)
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.retract;
                            loopLea.endpoi = endpoint;
                        }
                        else if (pathMotionType == CamPathMotionType.Departure)
                        {
                            loopLea.departure.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            loopLea.endpoi = endpoint;
                        }
                        else if (pathMotionType == CamPathMotionType.Traversal
                            || pathMotionType == CamPathMotionType.Rapid)
                        {
                            // A rapid or traversal while cutting closes the loop; this event is
                            // added to no list.
                            return loopLea;
                        }
                        else
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                        }
                    }
                    else if (state == Leastate.retract)
                    {
                        // After a retract, another engage or stepover resumes cutting, so one loop
                        // can contain several retract/engage cycles.
                        if (pathMotionType == CamPathMotionType.Departure)
                        {
                            loopLea.departure.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.departure;
                            loopLea.endpoi = endpoint;
                        }
                        else if (pathMotionType == CamPathMotionType.Retract)
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            loopLea.endpoi = endpoint;
                        }
                        else if (pathMotionType == CamPathMotionType.Stepover
                            || pathMotionType == CamPathMotionType.Engage)
                        {
                            loopLea.Cuts.Add(eventLine);
                            loopLea.leaevens.Add(eventLine);
                            state = Leastate.Cut;
                        }
                        else if (pathMotionType == CamPathMotionType.Traversal
                            || pathMotionType == CamPathMotionType.Rapid)
                        {
                            return loopLea;
                        }
                        else
                        {
                            // Any other motion type after a retract, such as a plain cut or an
                            // approach, throws.
                            throw new Exception("未考虑到的类型：" + pathMotionType.ToString());
                        }
                    }
                    else if (state == Leastate.departure)
                    {
                        // At most one departure event is collected: the next motion after it ends
                        // the scan without being recorded.
                        return loopLea;
                    }
                }
                // prePoi advances even for motions that were not recorded, so the next segment
                // always starts at the previous motion's endpoint.
                prePoi = endpoint;
            }
            // The exit test runs after the current event is handled, so the event numbered
            // eventCount is processed before the loop breaks; with eventCount 3, events 0 through
            // 3 are visited.
            if (eveNum >= eventCount)
            {
                break;
            }
            pathEvent = (NXOpen.CAM.PathEvent)GetNextEvent(pathEvent);
            eveNum++;
        }
        // Reached when the events run out before the loop is closed, returning whatever has been
        // gathered so far.
        return loopLea;
    }
    public void CreateMarkLine(Point3d strpoi)
    {

    }
}
