/*
 * Walks a CAM toolpath's events in order and collects the first lead-in, cut and lead-out sequence
 * into a LoopLea. Each motion's end point is passed through a matrix built from the MCS of the
 * given orient geometry. A Leastate state machine decides which LoopLea list receives each motion:
 * strreps for rapid and traversal, approach, cuts, or departure. The walk ends at a rapid or
 * traversal after cutting, at the first motion after a departure, or when the event counter
 * reaches the event count. CreateMarkLine has an empty body.
 */
using System;
using System.Windows.Forms;
using NXOpenUI;
using NXOpen;
using NXOpen.CAM;
using BSPLINE;
using NXOpen.Utilities;
using NXOpen.UF;

public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Returns an empty LoopLea when path is null. The first motion event only supplies a start
    /// point. Each later recorded motion becomes an EVENTLINE whose num is the counter index, and
    /// index counts every event, motion or not.
    /// </summary>
    public LoopLea GetFistLea(OrientGeometry mcs, Path path)
    {
        LoopLea loopLea = new LoopLea();
        if (path == null)
        {
            return loopLea;
        }

        // The builder is used only to read the Mcs coordinate system. The mx derived from it is
        // applied to every stored end point, so all points share one frame.
        NXOpen.CAM.MillOrientGeomBuilder mcsmill;
        mcsmill = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CoordinateSystem cs = mcsmill.Mcs;
        Matrix4x4 mx = GetAbsToMcsMatrix(cs);

        // num bounds the walk: the loop returns once index reaches num, even if no state
        // transition has ended it.
        int num = GetToolpathEventCount(path);
        Leastate state = Leastate.strreps;
        // A null startpoi means no motion has been seen yet, so no segment can be built.
        Point3d? startpoi = null;
        PathEvent pathEvent = (PathEvent)GetFirstPathEvent(path);
        CamPathMotionType type = default(CamPathMotionType);
        CamPathMotionShapeType shape = default(CamPathMotionShapeType);
        int index = 0;
        while (true)
        {
            // Non-motion events are not classified, but they still advance index and count toward
            // num.
            if (path.GetToolpathEventType(pathEvent) == CamPathToolpathEventType.Motion)
            {
                path.IsToolpathEventAMotion(pathEvent, out type, out shape);
                Linepoint linepoi = null;
                Point3d endpoi;
                // Each branch builds a segment from the previous end point to this one. On the
                // first motion, endpoi is still set but no segment is built.
                switch (shape)
                {
                    case CamPathMotionShapeType.Linear:
                        PathLinearMotion linear = path.GetLinearMotion(pathEvent);
                        endpoi = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(linear.EndPoint, mx);
                        if (startpoi.HasValue)
                        {
                            linepoi = new Linepoint() { starpoint = startpoi.Value, endpoint = endpoi, type = type, feed = IsCustomFeedrate(linear), shap = shape };
                        }
                        break;
                    case CamPathMotionShapeType.Circular:
                        PathCircularMotion circ = (PathCircularMotion)(GetCircularMotion7(path, pathEvent));
                        endpoi = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(circ.EndPoint, mx);
                        if (startpoi.HasValue)
                        {
                            linepoi = new Arcpoint() { CENT = GetArcCenter(circ), Radius = GetArcRadius(circ), starpoint = startpoi.Value, endpoint = endpoi, DIR = circ.Direction, ZVEC = GetArcAxis(circ), type = type, feed = IsCustomFeedrate(circ), shap = shape };
                        }
                        break;
                    case CamPathMotionShapeType.Helical:
                        PathHelixMotion helix = (PathHelixMotion)(GetHelixMotion8(path, pathEvent));

                        endpoi = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(helix.EndPoint, mx);
                        if (startpoi.HasValue)
                        {
                            linepoi = new Helixpoint() { CENT = GetArcCenter(helix), Radius = helix.ArcRadius, starpoint = startpoi.Value, endpoint = endpoi, DIR = GetArcDirection(helix), ZVEC = GetArcAxis(helix), type = type, NUM = GetHelixRevolutions(helix), shap = shape };
                        }
                        break;
                    // Any shape other than linear, circular or helical aborts the whole walk with
                    // an exception.
                    default:
                        throw new Exception("遇到未定义的轨迹类型" + shape);
                }

                // The first motion's end becomes stapoi, the loop's start. No EVENTLINE is created
                // for it.
                if (!startpoi.HasValue)
                {
                    loopLea.stapoi = endpoi;
                    state = Leastate.strreps;
                }
                else
                {
                    EVENTLINE eventline = new EVENTLINE();
                    eventline.pathevent = pathEvent;
                    eventline.linepoi = linepoi;
                    eventline.Loop = loopLea;
                    eventline.num = index;

                    // From strreps, approach moves to the approach state and cut, stepover or
                    // first cut goes straight to Cut. Rapid and traversal stay in strreps. Other
                    // types, such as engage, are recorded in no list, but they still move
                    // startpoi.
                    if (state == Leastate.strreps)
                    {
                        if (type == CamPathMotionType.Approach)
                        {
                            loopLea.approach = eventline;
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.approach;
                        }
                        else if (type == CamPathMotionType.Cut || type == CamPathMotionType.Stepover || type == CamPathMotionType.FirstCut)
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.Cut;
                        }
                        else if (type == CamPathMotionType.Rapid || type == CamPathMotionType.Traversal)
                        {
                            state = Leastate.strreps;
                            loopLea.strreps.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                        }
                    }
                    else if (state == Leastate.approach)
                    {
                        // A cut-like or engage move after an approach confirms the lead-in.
                        // Anything else means the approach was not followed by cutting, so the
                        // stored approach and this event are both filed under strreps, and
                        // approach is cleared.
                        if (type == CamPathMotionType.Cut || type == CamPathMotionType.Stepover || type == CamPathMotionType.FirstCut || type == CamPathMotionType.Engage)
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.Cut;
                        }
                        else
                        {
                            state = Leastate.strreps;
                            loopLea.strreps.Add(loopLea.approach);
                            loopLea.strreps.Add(eventline);
                            loopLea.approach = null;
                            loopLea.leaevens.Add(eventline);
                        }
                    }
                    else if (state == Leastate.Cut)
                    {
                        // In Cut, both retract and departure set endpoi as the loop end. A retract
                        // stays in cuts while a departure goes to departure. A rapid or traversal
                        // ends the walk without recording the event. Every other type is appended
                        // to cuts.
                        if (type == CamPathMotionType.Retract)
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.retract;
                            loopLea.endpoi = endpoi;
                        }
                        else if (type == CamPathMotionType.Departure)
                        {
                            loopLea.departure.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.departure;
                            loopLea.endpoi = endpoi;
                        }
                        else if (type == CamPathMotionType.Traversal || type == CamPathMotionType.Rapid)
                        {
                            return loopLea;
                        }
                        else
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                        }
                    }
                    else if (state == Leastate.retract)
                    {
                        // After a retract, another retract extends the cut list and moves endpoi.
                        // An engage or cut re-enters Cut, and a rapid or traversal ends the walk.
                        // Any other type throws, with a message built from ToSnapValue(3062) and
                        // the type name.
                        if (type == CamPathMotionType.Departure)
                        {
                            loopLea.departure.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.departure;
                            loopLea.endpoi = endpoi;
                        }
                        else if (type == CamPathMotionType.Retract)
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            loopLea.endpoi = endpoi;
                        }
                        else if (type == CamPathMotionType.Engage || type == CamPathMotionType.Cut)
                        {
                            loopLea.cuts.Add(eventline);
                            loopLea.leaevens.Add(eventline);
                            state = Leastate.Cut;
                        }
                        else if (type == CamPathMotionType.Traversal || type == CamPathMotionType.Rapid)
                        {
                            return loopLea;
                        }
                        else
                        {
                            throw new Exception(ToSnapValue(3062) + type.ToString());
                        }
                    }
                    else if (state == Leastate.departure)
                    {
                        // A departure closes the loop: the next motion event ends the walk and is
                        // not recorded.
                        return loopLea;
                    }
                }
                // Every motion's end becomes the next segment's start, including motions that were
                // not recorded in any list.
                startpoi = endpoi;
            }

            // The check runs after processing, so with num = 5 the events at index 0 through 5 are
            // handled, and the walk returns after the sixth.
            if (index >= num)
            {
                return loopLea;
            }
            pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
            index++;
        }
    }
    /// <summary>
    /// The body is empty, so calls have no effect.
    /// </summary>
    public void CreateMarkLine(Point3d strpoi)
    {
    }


}
