/*
 * Reads a CAM toolpath event by event and gathers its first lead sequence into a LoopLea. That
 * sequence holds the opening rapid or approach moves, the cut, retract and departure moves, and
 * the start and end points. GetFistLea builds an absolute-to-MCS matrix once, then walks the
 * events with GetFirstPathEvent and GetNextPathEvent. Each linear, circular or helical motion
 * becomes a segment from the previous motion's end to its own. A Leastate state machine then
 * decides which LoopLea list the segment joins and when reading stops. The LoopLea returned is
 * also the LeadIn of every EVENTLINE created here.
 */
using System;
using NXOpen;
using BSPLINE;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Returns an empty LoopLea for a null path; otherwise returns as soon as the state machine
    /// sees the lead end or the event count is reached.
    /// </summary>
    public 刀轨编缉FORNX12.LoopLea GetFistLea(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        刀轨编缉FORNX12.LoopLea lea = new 刀轨编缉FORNX12.LoopLea();
        if ((object)path == null)
        {
            return lea;
        }
        // The MCS group's builder supplies its coordinate system, from which the matrix that maps
        // absolute points into MCS coordinates is built.
        NXOpen.CAM.MillOrientGeomBuilder builder = (NXOpen.CAM.MillOrientGeomBuilder)MakeMillOrientGeomBuilder(GetCamGroupCollection(camSetup), mcs);
        NXOpen.CoordinateSystem csys = (NXOpen.CoordinateSystem)GetOrientMcs(builder);
        Matrix4 jMat4 = (Matrix4)GetAbsToMcsMatrix(csys);
        // Event count used only as the exit bound checked after each event.
        int count = GetToolpathEventCount(path);
        // strreps is the starting state, so leading rapid or traversal moves collect in
        // lea.strreps until an approach or cut appears.
        刀轨编缉FORNX12.Leastate state = 刀轨编缉FORNX12.Leastate.strreps;
        // Null until the first motion event; segments need a start, so the first motion only
        // supplies a point.
        NXOpen.Point3d? startpoint = null;
        NXOpen.CAM.PathEvent pathEvent = (NXOpen.CAM.PathEvent)GetFirstPathEvent(path);
        int num = 0;
        while (true)
        {
            // Non-motion events leave startpoint and state untouched but still advance num.
            if (GetToolpathEventType3(path, pathEvent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
            {
                NXOpen.CAM.CamPathMotionType motiontype = default;
                NXOpen.CAM.CamPathMotionShapeType mathshape = default;
                // motiontype drives the state machine; mathshape picks which segment class is
                // built.
                path.IsToolpathEventAMotion(pathEvent, out motiontype, out mathshape);
                刀轨编缉FORNX12.Linepoint linepoi = null;
                NXOpen.Point3d endpoint;
                if (mathshape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                {
                    NXOpen.CAM.PathLinearMotion linearMotion = (NXOpen.CAM.PathLinearMotion)GetLinearMotion7(path, pathEvent);
                    endpoint = TransformPoint(GetLinearMotionEnd(linearMotion), jMat4);
                    // Example: for motions A then B, A only sets startpoint, and B yields a
                    // segment from A's end to B's end.
                    if (startpoint.HasValue)
                    {
                        linepoi = new 刀轨编缉FORNX12.Linepoint
                        {
                            starpoint = startpoint.Value,
                            endpoint = endpoint,
                            MotionType = motiontype,
                            Feed = HasCustomFeedrate(linearMotion),
                            ShapeType = mathshape
                        };
                    }
                }
                else if (mathshape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                {
                    NXOpen.CAM.PathCircularMotion circularMotion = (NXOpen.CAM.PathCircularMotion)ReadCircularMotion(path, pathEvent);
                    // Circular and linear ends go through TransformPoint, while the helix end
                    // below goes through CoordinateMath.CysPoi3MultMat4 with the same matrix.
                    endpoint = TransformPoint(GetLinearMotionEnd(circularMotion), jMat4);
                    if (startpoint.HasValue)
                    {
                        linepoi = new 刀轨编缉FORNX12.Arcpoint
                        {
                            CENT = GetArcCenter(circularMotion),
                            Radius = GetArcRadius(circularMotion),
                            starpoint = startpoint.Value,
                            endpoint = endpoint,
                            DIR = GetArcDirection(circularMotion),
                            ZVEC = GetArcAxis(circularMotion),
                            MotionType = motiontype,
                            Feed = circularMotion.IsCustomFeedrate,
                            ShapeType = mathshape
                        };
                    }
                }
                else if (mathshape == NXOpen.CAM.CamPathMotionShapeType.Helical)
                {
                    NXOpen.CAM.PathHelixMotion helixMotion = (NXOpen.CAM.PathHelixMotion)ReadHelixMotion(path, pathEvent);
                    endpoint = CoordinateMath.CysPoi3MultMat4(helixMotion.EndPoint, jMat4);
                    if (startpoint.HasValue)
                    {
                        linepoi = new 刀轨编缉FORNX12.Helixpoint
                        {
                            CENT = GetArcCenter(helixMotion),
                            Radius = GetArcRadius(helixMotion),
                            starpoint = startpoint.Value,
                            endpoint = endpoint,
                            DIR = GetArcDirection(helixMotion),
                            ZVEC = GetArcAxis(helixMotion),
                            MotionType = motiontype,
                            NUM = GetRevolutionCount(helixMotion),
                            ShapeType = mathshape
                        };
                    }
                }
                else
                {
                    // Any shape other than linear, circular or helical stops the whole read with
                    // an exception whose text ends in the shape name.
                    throw new Exception((string)Concat2(GetCamEntityById(3010), mathshape.ToString()));
                }

                // The first motion's transformed end becomes the lead start point, and no
                // EVENTLINE is recorded for it.
                if (!startpoint.HasValue)
                {
                    lea.stapoi = endpoint;
                    state = 刀轨编缉FORNX12.Leastate.strreps;
                }
                else
                {
                    刀轨编缉FORNX12.EVENTLINE eVENTLINE = new 刀轨编缉FORNX12.EVENTLINE();
                    eVENTLINE.pathevent = pathEvent;
                    eVENTLINE.linepoi = linepoi;
                    eVENTLINE.LeadIn = lea;
                    // num counts every event visited, motion or not, so Number is the event's
                    // position in the whole path.
                    eVENTLINE.Number = num;
                    switch (state)
                    {
                        case 刀轨编缉FORNX12.Leastate.strreps:
                            // In this state, motion types not tested here, such as Retract or
                            // Stepover, join no list, though their end still becomes the next
                            // startpoint.
                            if (motiontype == NXOpen.CAM.CamPathMotionType.Approach)
                            {
                                lea.approach = eVENTLINE;
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.approach;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Engage
                                || motiontype == NXOpen.CAM.CamPathMotionType.Cut
                                || motiontype == NXOpen.CAM.CamPathMotionType.FirstCut)
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.Cut;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Rapid
                                || motiontype == NXOpen.CAM.CamPathMotionType.Traversal)
                            {
                                state = 刀轨编缉FORNX12.Leastate.strreps;
                                lea.strreps.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                            }
                            break;
                        case 刀轨编缉FORNX12.Leastate.approach:
                            // Stepover is accepted as a cut only after an approach, not from the
                            // starting state.
                            if (motiontype == NXOpen.CAM.CamPathMotionType.Engage
                                || motiontype == NXOpen.CAM.CamPathMotionType.Cut
                                || motiontype == NXOpen.CAM.CamPathMotionType.FirstCut
                                || motiontype == NXOpen.CAM.CamPathMotionType.Stepover)
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.Cut;
                            }
                            else
                            {
                                // An approach not followed by cutting is demoted: it moves into
                                // strreps with the current event, and the search for a real
                                // approach restarts.
                                state = 刀轨编缉FORNX12.Leastate.strreps;
                                lea.strreps.Add(lea.approach);
                                lea.strreps.Add(eVENTLINE);
                                lea.approach = null;
                                lea.leaevens.Add(eVENTLINE);
                            }
                            break;
                        case 刀轨编缉FORNX12.Leastate.Cut:
                            // Example: rapid, approach, engage, cut, retract, departure leads to
                            // approach, Cuts holding engage, cut and retract, departure holding
                            // departure, and endpoi at the departure end.
                            if (motiontype == NXOpen.CAM.CamPathMotionType.Retract)
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.retract;
                                lea.endpoi = endpoint;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Departure)
                            {
                                lea.departure.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.departure;
                                lea.endpoi = endpoint;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Traversal
                                || motiontype == NXOpen.CAM.CamPathMotionType.Rapid)
                            {
                                return lea;
                            }
                            else
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                            }
                            break;
                        case 刀轨编缉FORNX12.Leastate.retract:
                            // Repeated retracts stay in Cuts and keep moving endpoi forward.
                            if (motiontype == NXOpen.CAM.CamPathMotionType.Departure)
                            {
                                lea.departure.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.departure;
                                lea.endpoi = endpoint;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Retract)
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                lea.endpoi = endpoint;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Stepover
                                || motiontype == NXOpen.CAM.CamPathMotionType.Engage)
                            {
                                lea.Cuts.Add(eVENTLINE);
                                lea.leaevens.Add(eVENTLINE);
                                state = 刀轨编缉FORNX12.Leastate.Cut;
                            }
                            else if (motiontype == NXOpen.CAM.CamPathMotionType.Traversal
                                || motiontype == NXOpen.CAM.CamPathMotionType.Rapid)
                            {
                                return lea;
                            }
                            else
                            {
                                throw new Exception((string)GetCamEntityById(3062) + motiontype.ToString());
                            }
                            break;
                        // The first motion after a departure is not recorded; reading stops there
                        // with endpoi left at the departure end.
                        case 刀轨编缉FORNX12.Leastate.departure:
                            return lea;
                    }
                }
                // Set only for motion events, so the next segment starts where this motion ended
                // even across skipped non-motion events.
                startpoint = endpoint;
            }
            // The test runs after handling the current event, so reading stops once num has
            // reached the reported event count.
            if (num >= count)
            {
                return lea;
            }
            pathEvent = (NXOpen.CAM.PathEvent)GetNextPathEvent(pathEvent);
            num++;
        }
    }

    public void CreateMarkLine(NXOpen.Point3d strpoi)
    {
    }
}
