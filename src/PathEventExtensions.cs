/*
 * Extension methods that rewrite single motion events of an NX CAM tool path so the tool travels
 * them in the opposite direction, plus a tolerance check for points. Each Reave method takes an
 * EVENTLINE, which pairs a PathEvent with a cached point record (linepoi). It reads the motion
 * behind that event according to the record's shape, edits the motion, writes it back to the Path
 * and then updates the cached record to match. Reave edits the event in place, maps the new end
 * point through a Matrix4x4 and swaps approach with departure and engage with retract.
 * ReaveToDeparture and ReaveToAppro instead insert a replacement event before the old one, delete
 * the old one and point the EVENTLINE at the new event. Arc and helix directions are flipped in
 * all three methods, and the private helpers at the end wrap Path and motion members behind
 * object-typed parameters.
 */
using System;
using BSPLINE;
using static 刀轨编缉FORNX1953;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public static class PathEventExtensions
{

    /// <summary>
    /// Reverses the event in place: the PathEvent keeps its position, and only its end point, its
    /// motion type and, for arcs and helices, its direction change. A null linepoi returns the
    /// argument untouched. The end point written into NX is the old start point mapped through
    /// mat4, while the cached starpoint and endpoint are only swapped, with no matrix applied.
    /// </summary>
    public static EVENTLINE Reave(this EVENTLINE evenline, Matrix4x4 mat4, Path path)
    {
        if (evenline.linepoi != null)
        {
            // Captured before any edit so the cached points can be swapped at the end: the old end
            // becomes the new start and the old start becomes the new end.
            Point3d newStart = evenline.linepoi.endpoint;
            Point3d newEnd = evenline.linepoi.starpoint;
            switch (evenline.linepoi.shap)
            {
                case CamPathMotionShapeType.Linear:
                    {
                        // The shape stored in linepoi decides which Get call is made, so it has to
                        // agree with the kind of motion the event really holds.
                        PathLinearMotion lin = (PathLinearMotion)GetLinearMotion4(path, evenline.pathevent);
                        SetLinearEndPoint(lin, TransformPoint(evenline.linepoi.starpoint, mat4));
                        // Only the four lead types are swapped, and any other motion type keeps
                        // its value. The else-if chain matters because with separate ifs, Approach
                        // would become Departure and then be turned back into Approach by the
                        // Departure test.
                        if (GetLinearMotionType(lin) == CamPathMotionType.Approach)
                        {
                            SetLinearMotionType(lin, CamPathMotionType.Departure);
                        }
                        else if (lin.MotionType == CamPathMotionType.Engage)
                        {
                            lin.MotionType = CamPathMotionType.Retract;
                        }
                        else if (GetLinearMotionType(lin) == CamPathMotionType.Departure)
                        {
                            SetLinearMotionType(lin, CamPathMotionType.Approach);
                        }
                        else if (lin.MotionType == CamPathMotionType.Retract)
                        {
                            SetLinearMotionType(lin, CamPathMotionType.Engage);
                        }
                        // Commits the edited motion to the same event; the cached record is
                        // updated only after this call.
                        ModifyLinearMotion2(path, lin, evenline.pathevent);
                        // Read back from the motion so the cached type reflects the swap just
                        // made, or the unchanged type when no branch matched.
                        evenline.linepoi.type = GetLinearMotionType(lin);
                        evenline.linepoi.starpoint = newStart;
                        evenline.linepoi.endpoint = newEnd;
                        break;
                    }
                case CamPathMotionShapeType.Circular:
                    {
                        PathCircularMotion cic = path.GetCircularMotion(evenline.pathevent);
                        // The end-point helper casts its argument to PathLinearMotion with as, so
                        // this call assumes the circular motion can be used as one.
                        SetLinearEndPoint(cic, TransformPoint(evenline.linepoi.starpoint, mat4));
                        // The direction is flipped because running an arc from its other end
                        // reverses its sense. A direction that is neither Clockwise nor
                        // CounterClockwise is left as it is.
                        if (GetCircularDirection(cic) == CamPathDir.Clockwise)
                        {
                            cic.Direction = CamPathDir.CounterClockwise;
                        }
                        else if (cic.Direction == CamPathDir.CounterClockwise)
                        {
                            cic.Direction = CamPathDir.Clockwise;
                        }
                        if (GetLinearMotionType(cic) == CamPathMotionType.Approach)
                        {
                            SetLinearMotionType(cic, CamPathMotionType.Departure);
                        }
                        else if (cic.MotionType == CamPathMotionType.Engage)
                        {
                            cic.MotionType = CamPathMotionType.Retract;
                        }
                        else if (GetLinearMotionType(cic) == CamPathMotionType.Departure)
                        {
                            SetLinearMotionType(cic, CamPathMotionType.Approach);
                        }
                        else if (GetLinearMotionType(cic) == CamPathMotionType.Retract)
                        {
                            SetLinearMotionType(cic, CamPathMotionType.Engage);
                        }
                        ModifyCircularMotion3(path, cic, evenline.pathevent);
                        // A plain cast, so linepoi has to be an Arcpoint for circular events, or
                        // an InvalidCastException is thrown after the path has already been
                        // modified.
                        Arcpoint poi = (Arcpoint)evenline.linepoi;
                        poi.DIR = GetCircularDirection(cic);
                        poi.type = GetLinearMotionType(cic);
                        poi.starpoint = newStart;
                        poi.endpoint = newEnd;
                        break;
                    }
                case CamPathMotionShapeType.Helical:
                    {
                        PathHelixMotion helix = path.GetHelixMotion(evenline.pathevent);
                        // The same pattern as the arc case; the helix is passed to both the linear
                        // and the circular helpers.
                        SetLinearEndPoint(helix, TransformPoint(evenline.linepoi.starpoint, mat4));
                        if (GetCircularDirection(helix) == CamPathDir.Clockwise)
                        {
                            SetCircularDirection(helix, CamPathDir.CounterClockwise);
                        }
                        else if (GetCircularDirection(helix) == CamPathDir.CounterClockwise)
                        {
                            SetCircularDirection(helix, CamPathDir.Clockwise);
                        }
                        if (GetLinearMotionType(helix) == CamPathMotionType.Approach)
                        {
                            SetLinearMotionType(helix, CamPathMotionType.Departure);
                        }
                        else if (GetLinearMotionType(helix) == CamPathMotionType.Engage)
                        {
                            SetLinearMotionType(helix, CamPathMotionType.Retract);
                        }
                        else if (helix.MotionType == CamPathMotionType.Departure)
                        {
                            SetLinearMotionType(helix, CamPathMotionType.Approach);
                        }
                        else if (GetLinearMotionType(helix) == CamPathMotionType.Retract)
                        {
                            helix.MotionType = CamPathMotionType.Engage;
                        }
                        // Helix changes are committed through Path.ModifyHelixMotion directly,
                        // without an object-typed wrapper.
                        path.ModifyHelixMotion(helix, evenline.pathevent);
                        // linepoi has to be a Helixpoint here, or the cast throws after the path
                        // was modified.
                        Helixpoint poi = (Helixpoint)evenline.linepoi;

                        poi.DIR = helix.Direction;
                        poi.type = helix.MotionType;
                        poi.starpoint = newStart;
                        poi.endpoint = newEnd;
                        break;
                    }
                default:
                    // Reached before any Get or Modify call, so an unrecognised shape aborts the
                    // call with a message naming it and leaves the path and the record unchanged.
                    throw new Exception("不识别的点类型" + evenline.linepoi.shap.ToString());
            }
            return evenline;
        }
        return evenline;
    }
    /// <summary>
    /// Replaces the event with a reversed copy marked Departure, whatever its previous motion type
    /// was. No matrix is applied: the new end point is the cached starpoint as stored. Afterwards
    /// evenline.pathevent names the inserted event, and the old event has been removed from the
    /// path.
    /// </summary>
    public static EVENTLINE ReaveToDeparture(this EVENTLINE evenline, Path path)
    {
        if (evenline.linepoi != null)
        {
            // Only the end is saved: the start is still readable from linepoi.starpoint when it is
            // copied into the motion, and the new cached end is read back from the motion.
            Point3d oldEnd = evenline.linepoi.endpoint;
            switch (evenline.linepoi.shap)
            {
                case CamPathMotionShapeType.Linear:
                    {
                        PathLinearMotion lin = (PathLinearMotion)GetLinearMotion4(path, evenline.pathevent);
                        SetLinearEndPoint(lin, evenline.linepoi.starpoint);
                        SetLinearMotionType(lin, CamPathMotionType.Departure);
                        // Inserted Before the old event so that the replacement takes its place in
                        // the sequence. The old event serves as the anchor for the insert, which
                        // is why it is deleted only afterwards.
                        PathEvent added = (PathEvent)AddLinearMotion4(path, lin, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        // Repoints the line at the live event; without this it would still
                        // reference the deleted one.
                        evenline.pathevent = added;
                        evenline.linepoi.type = GetLinearMotionType(lin);
                        evenline.linepoi.starpoint = oldEnd;
                        // Reads back the end point set above, which is the old start, so the
                        // cached start and end end up swapped.
                        evenline.linepoi.endpoint = GetLinearEndPoint(lin);
                        break;
                    }
                case CamPathMotionShapeType.Circular:
                    {
                        PathCircularMotion cic = path.GetCircularMotion(evenline.pathevent);
                        cic.EndPoint = evenline.linepoi.starpoint;
                        if (GetCircularDirection(cic) == CamPathDir.Clockwise)
                        {
                            SetCircularDirection(cic, CamPathDir.CounterClockwise);
                        }
                        else if (cic.Direction == CamPathDir.CounterClockwise)
                        {
                            SetCircularDirection(cic, CamPathDir.Clockwise);
                        }
                        // Forced to Departure after the direction flip; unlike Reave, the previous
                        // type is not consulted.
                        SetLinearMotionType(cic, CamPathMotionType.Departure);
                        PathEvent added = (PathEvent)AddCircularMotion4(path, cic, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        evenline.pathevent = added;
                        Arcpoint poi = (Arcpoint)evenline.linepoi;
                        poi.DIR = GetCircularDirection(cic);
                        poi.type = GetLinearMotionType(cic);
                        poi.starpoint = oldEnd;
                        poi.endpoint = GetLinearEndPoint(cic);
                        break;
                    }
                case CamPathMotionShapeType.Helical:
                    {
                        PathHelixMotion helix = (PathHelixMotion)GetHelixMotion4(path, evenline.pathevent);
                        SetLinearEndPoint(helix, evenline.linepoi.starpoint);
                        SetLinearMotionType(helix, CamPathMotionType.Departure);
                        if (GetCircularDirection(helix) == CamPathDir.Clockwise)
                        {
                            SetCircularDirection(helix, CamPathDir.CounterClockwise);
                        }
                        else if (GetCircularDirection(helix) == CamPathDir.CounterClockwise)
                        {
                            helix.Direction = CamPathDir.Clockwise;
                        }
                        // Helix insertion calls Path.AddHelixMotion directly here, while
                        // ReaveToAppro uses the object-typed wrapper for the same step.
                        PathEvent added = path.AddHelixMotion(helix, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        evenline.pathevent = added;
                        Helixpoint poi = (Helixpoint)evenline.linepoi;

                        poi.DIR = GetCircularDirection(helix);
                        poi.type = GetLinearMotionType(helix);
                        poi.starpoint = oldEnd;
                        poi.endpoint = GetLinearEndPoint(helix);
                        break;
                    }
                default:
                    throw new Exception("不识别的点类型" + evenline.linepoi.shap.ToString());
            }
            return evenline;
        }
        return evenline;
    }
    /// <summary>
    /// Follows the same add-before, delete and repoint sequence as ReaveToDeparture, with no matrix
    /// applied. The only difference is that the reversed motion is marked Approach instead of
    /// Departure.
    /// </summary>
    public static EVENTLINE ReaveToAppro(this EVENTLINE evenline, Path path)
    {
        if (evenline.linepoi != null)
        {
            Point3d oldEnd = evenline.linepoi.endpoint;
            switch (evenline.linepoi.shap)
            {
                case CamPathMotionShapeType.Linear:
                    {
                        PathLinearMotion lin = (PathLinearMotion)GetLinearMotion4(path, evenline.pathevent);
                        lin.EndPoint = evenline.linepoi.starpoint;
                        SetLinearMotionType(lin, CamPathMotionType.Approach);
                        // Must run while the old event still exists, because that event is the
                        // anchor for Before.
                        PathEvent added = (PathEvent)AddLinearMotion4(path, lin, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        evenline.pathevent = added;
                        evenline.linepoi.type = GetLinearMotionType(lin);
                        evenline.linepoi.starpoint = oldEnd;
                        evenline.linepoi.endpoint = GetLinearEndPoint(lin);
                        break;
                    }
                case CamPathMotionShapeType.Circular:
                    {
                        PathCircularMotion cic = path.GetCircularMotion(evenline.pathevent);
                        SetLinearEndPoint(cic, evenline.linepoi.starpoint);
                        if (GetCircularDirection(cic) == CamPathDir.Clockwise)
                        {
                            SetCircularDirection(cic, CamPathDir.CounterClockwise);
                        }
                        else if (GetCircularDirection(cic) == CamPathDir.CounterClockwise)
                        {
                            cic.Direction = CamPathDir.Clockwise;
                        }
                        SetLinearMotionType(cic, CamPathMotionType.Approach);
                        PathEvent added = (PathEvent)AddCircularMotion4(path, cic, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        evenline.pathevent = added;
                        Arcpoint poi = (Arcpoint)evenline.linepoi;
                        poi.DIR = GetCircularDirection(cic);
                        poi.type = GetLinearMotionType(cic);
                        poi.starpoint = oldEnd;
                        // The motion's end point after the set above, which equals the old cached
                        // start point.
                        poi.endpoint = cic.EndPoint;
                        break;
                    }
                case CamPathMotionShapeType.Helical:
                    {
                        PathHelixMotion helix = (PathHelixMotion)GetHelixMotion4(path, evenline.pathevent);
                        SetLinearEndPoint(helix, evenline.linepoi.starpoint);
                        SetLinearMotionType(helix, CamPathMotionType.Approach);
                        if (GetCircularDirection(helix) == CamPathDir.Clockwise)
                        {
                            SetCircularDirection(helix, CamPathDir.CounterClockwise);
                        }
                        else if (GetCircularDirection(helix) == CamPathDir.CounterClockwise)
                        {
                            SetCircularDirection(helix, CamPathDir.Clockwise);
                        }
                        SetLinearMotionType(helix, CamPathMotionType.Approach);
                        PathEvent added = (PathEvent)AddHelixMotion4(path, helix, CamPathToolpathEventLocation.Before, evenline.pathevent);
                        DeletePathEvent(path, evenline.pathevent);
                        evenline.pathevent = added;
                        Helixpoint poi = (Helixpoint)evenline.linepoi;

                        poi.DIR = helix.Direction;
                        poi.type = GetLinearMotionType(helix);
                        poi.starpoint = oldEnd;
                        poi.endpoint = helix.EndPoint;
                        break;
                    }
                default:
                    throw new Exception("不识别的点类型" + evenline.linepoi.shap.ToString());
            }
            return evenline;
        }
        return evenline;
    }
    /// <summary>
    /// Compares each axis separately with an absolute tolerance of 0.001, so the test is a box
    /// around the point, not a sphere. For example, (0,0,0) and (0.0009,0.0009,0.0009) count as
    /// equal even though they are about 0.00156 apart. A difference of exactly 0.001 fails the
    /// strict less-than check.
    /// </summary>
    public static bool NearlyEquals(this Point3d poi1, Point3d poi)
    {
        if (Math.Abs(poi1.X - poi.X) < 0.001)
        {
            if (Math.Abs(poi1.Y - poi.Y) < 0.001)
            {
                if (Math.Abs(poi1.Z - poi.Z) < 0.001)
                {
                    return true;
                }

            }


        }
        return false;


    }

    /// <summary>
    /// Each object-typed wrapper below casts with as, so an argument of the wrong type becomes null
    /// and the member access then throws a NullReferenceException rather than an
    /// InvalidCastException.
    /// </summary>
    static object GetLinearMotion4(object a, object b)
    {
        return (a as Path).GetLinearMotion(b as PathEvent);
    }
    /// <summary>
    /// Passes the point and the matrix to CoordinateSystemTransforms.CysPoi3MultMat4 and returns
    /// its result. It is internal, unlike the private helpers, so it can be called from outside
    /// this class.
    /// </summary>
    internal static Point3d TransformPoint(Point3d poi44, Matrix4x4 mat44)
    {
        return CoordinateSystemTransforms.CysPoi3MultMat4(poi44, mat44);
    }

    /// <summary>
    /// Called with linear, circular and helix motions alike in the methods above.
    /// </summary>
    static void SetLinearEndPoint(object a, Point3d b)
    {
        (a as PathLinearMotion).EndPoint = b;
    }

    /// <summary>
    /// Also used to read the type of arcs and helices before and after the swaps.
    /// </summary>
    static CamPathMotionType GetLinearMotionType(object a)
    {
        return (a as PathLinearMotion).MotionType;
    }

    static void SetLinearMotionType(object a, CamPathMotionType b)
    {
        (a as PathLinearMotion).MotionType = b;
    }

    /// <summary>
    /// The Modify result is returned as object, and Reave ignores it.
    /// </summary>
    static object ModifyLinearMotion2(object a, object b, object c)
    {
        return (a as Path).ModifyLinearMotion(b as PathLinearMotion, c as PathEvent);
    }

    /// <summary>
    /// Used for both arcs and helices when deciding which way to flip.
    /// </summary>
    static CamPathDir GetCircularDirection(object a)
    {
        return (a as PathCircularMotion).Direction;
    }

    static object ModifyCircularMotion3(object a, object b, object c)
    {
        return (a as Path).ModifyCircularMotion(b as PathCircularMotion, c as PathEvent);
    }

    static void SetCircularDirection(object a, CamPathDir b)
    {
        (a as PathCircularMotion).Direction = b;
    }

    /// <summary>
    /// Returns the PathEvent created by the insertion, and the callers cast it back to PathEvent.
    /// </summary>
    static object AddLinearMotion4(object a, object b, CamPathToolpathEventLocation c, object e)
    {
        return (a as Path).AddLinearMotion(b as PathLinearMotion, c, e as PathEvent);
    }

    /// <summary>
    /// Removes the given event from the path; in this class it is called only after the replacement
    /// event has been inserted.
    /// </summary>
    static void DeletePathEvent(object a, object b)
    {
        (a as Path).DeleteOneEvent(b as PathEvent);
    }

    /// <summary>
    /// Used after an insertion to read the end point back, so the cached endpoint comes from the
    /// motion rather than the record.
    /// </summary>
    static Point3d GetLinearEndPoint(object a)
    {
        return (a as PathLinearMotion).EndPoint;
    }
    static object AddCircularMotion4(object a, object b, CamPathToolpathEventLocation c, object e)
    {
        return (a as Path).AddCircularMotion(b as PathCircularMotion, c, e as PathEvent);
    }
    static object GetHelixMotion4(object a, object b)
    {
        return (a as Path).GetHelixMotion(b as PathEvent);
    }
    static object AddHelixMotion4(object a, object b, CamPathToolpathEventLocation c, object e)
    {
        return (a as Path).AddHelixMotion(b as PathHelixMotion, c, e as PathEvent);
    }

}
