/*
 * Extension methods for editing an NX CAM tool path one event at a time. The Modify methods
 * replace an event with an edited copy of its motion. The Reave methods reverse one recorded move,
 * either through a Modify method or by inserting the new event before the old one and deleting the
 * old one. Each Reave method reads the motion from the record's path event, points its end at the
 * record's start, changes the motion type and, for arcs and helices, flips the direction. It then
 * swaps the start and end points stored in the EVENTLINE record so the record describes the new
 * event. A record with no linepoi leaves both path and record unchanged, and shapes other than
 * linear, circular and helical throw. IsNearlyEqual compares points axis by axis with a fixed
 * tolerance.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpenUI;

/// <summary>
/// Static, so every method can be called as an extension on Path, EVENTLINE or Point3d.
/// </summary>
public static class ADD
{
    /// <summary>
    /// Replaces an event in place: the edited motion is inserted right after the old event, the old
    /// event is deleted, and the caller's reference is moved to the new event. Insertion comes
    /// before deletion, so the old event is still there to anchor the After position.
    /// </summary>
    public static void ModifyLinearMotion(this Path path, PathLinearMotion linmo, ref PathEvent even)
    {
        PathEvent pevent = path.AddLinearMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = pevent;
    }
    /// <summary>
    /// Uses the same insert-after-then-delete replacement as ModifyLinearMotion, for a circular
    /// motion; ModifyHelixMotion below does the same for a helix, and even is the insertion anchor
    /// before it is deleted.
    /// </summary>
    public static void ModifyCircularMotion(this Path path, PathCircularMotion linmo, ref PathEvent even)
    {
        PathEvent pevent = path.AddCircularMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = pevent;
    }
    public static void ModifyHelixMotion(this Path path, PathHelixMotion linmo, ref PathEvent even)
    {
        PathEvent pevent = path.AddHelixMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = pevent;
    }
    /// <summary>
    /// Reverses the move recorded in evenline. The motion's new end is the record's start point
    /// mapped through mat4, its motion type is mirrored and arc or helix direction is flipped, and
    /// the matching Modify method puts the new event after the old one. Use the returned record,
    /// which holds the new path event.
    /// </summary>
    public static 刀轨编缉FORNX11.EVENTLINE Reave(this 刀轨编缉FORNX11.EVENTLINE evenline, Matrix4x4 mat4, Path path)
    {
        // A record with no linepoi is returned as is, and the path is not touched.
        if (evenline.linepoi != null)
        {
            if (evenline.linepoi.shap == CamPathMotionShapeType.Linear)
            {
                // Both points are captured first because the swap at the end overwrites each one
                // with the other.
                NXOpen.Point3d starpoi = evenline.linepoi.starpoint;
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                PathLinearMotion linmo = path.GetLinearMotion(evenline.pathevent);
                // Only the motion's end point goes through mat4; with an identity matrix it is
                // exactly the record's start point. The record's own points below are swapped
                // without the transform.
                linmo.EndPoint = BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                // Motion types are mirrored in pairs: Approach and Departure swap, Engage and
                // Retract swap, and any other type, such as a cutting move, is kept.
                if (linmo.MotionType == CamPathMotionType.Approach)
                {
                    linmo.MotionType = CamPathMotionType.Departure;
                }
                else if (linmo.MotionType == CamPathMotionType.Engage)
                {
                    linmo.MotionType = CamPathMotionType.Retract;
                }
                else if (linmo.MotionType == CamPathMotionType.Departure)
                {
                    linmo.MotionType = CamPathMotionType.Approach;
                }
                else if (linmo.MotionType == CamPathMotionType.Retract)
                {
                    linmo.MotionType = CamPathMotionType.Engage;
                }
                // The ref argument moves evenline.pathevent to the new event, so the record no
                // longer points at the deleted one.
                ModifyLinearMotion(path, linmo, ref evenline.pathevent);
                // The record is updated after the path edit so it matches the new event: a move
                // recorded from A to B now reads from B to A.
                evenline.linepoi.type = linmo.MotionType;
                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = starpoi;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Circular)
            {
                // The cast assumes that a record whose shape is Circular was built as an Arcpoint. Any
                // other record type with this shape throws InvalidCastException.
                刀轨编缉FORNX11.Arcpoint arcpoint = (刀轨编缉FORNX11.Arcpoint)evenline.linepoi;
                NXOpen.Point3d starpoi = arcpoint.starpoint;
                NXOpen.Point3d endpoi = arcpoint.endpoint;
                PathCircularMotion circmo = path.GetCircularMotion(evenline.pathevent);
                circmo.EndPoint = BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                // Running the same arc backwards needs the opposite sense, so an arc that went
                // clockwise from A to B goes counter-clockwise from B to A. Any other direction
                // value is left unchanged.
                if (circmo.Direction == CamPathDir.Clockwise)
                {
                    circmo.Direction = CamPathDir.CounterClockwise;
                }
                else if (circmo.Direction == CamPathDir.CounterClockwise)
                {
                    circmo.Direction = CamPathDir.Clockwise;
                }
                if (circmo.MotionType == CamPathMotionType.Approach)
                {
                    circmo.MotionType = CamPathMotionType.Departure;
                }
                else if (circmo.MotionType == CamPathMotionType.Engage)
                {
                    circmo.MotionType = CamPathMotionType.Retract;
                }
                else if (circmo.MotionType == CamPathMotionType.Departure)
                {
                    circmo.MotionType = CamPathMotionType.Approach;
                }
                else if (circmo.MotionType == CamPathMotionType.Retract)
                {
                    circmo.MotionType = CamPathMotionType.Engage;
                }
                // The cast to Arcpoint has already succeeded at this point, so a record of the
                // wrong type throws before the path is edited.
                ModifyCircularMotion(path, circmo, ref evenline.pathevent);
                arcpoint.DIR = circmo.Direction;
                arcpoint.type = circmo.MotionType;
                arcpoint.starpoint = endpoi;
                arcpoint.endpoint = starpoi;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Helical)
            {
                // The cast assumes that a record whose shape is Helical is a Helixpoint.
                刀轨编缉FORNX11.Helixpoint helixpoint = (刀轨编缉FORNX11.Helixpoint)evenline.linepoi;
                NXOpen.Point3d starpoi = helixpoint.starpoint;
                NXOpen.Point3d endpoi = helixpoint.endpoint;
                // The helix branch follows the arc branch step for step: transformed end point,
                // flipped direction, mirrored type, insert after, delete, then swap the record's
                // points.
                PathHelixMotion pathhelixmotion = path.GetHelixMotion(evenline.pathevent);
                pathhelixmotion.EndPoint = BSPLINE.CoordinateSystemMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                if (pathhelixmotion.Direction == CamPathDir.Clockwise)
                {
                    pathhelixmotion.Direction = CamPathDir.CounterClockwise;
                }
                else if (pathhelixmotion.Direction == CamPathDir.CounterClockwise)
                {
                    pathhelixmotion.Direction = CamPathDir.Clockwise;
                }
                if (pathhelixmotion.MotionType == CamPathMotionType.Approach)
                {
                    pathhelixmotion.MotionType = CamPathMotionType.Departure;
                }
                else if (pathhelixmotion.MotionType == CamPathMotionType.Engage)
                {
                    pathhelixmotion.MotionType = CamPathMotionType.Retract;
                }
                else if (pathhelixmotion.MotionType == CamPathMotionType.Departure)
                {
                    pathhelixmotion.MotionType = CamPathMotionType.Approach;
                }
                else if (pathhelixmotion.MotionType == CamPathMotionType.Retract)
                {
                    pathhelixmotion.MotionType = CamPathMotionType.Engage;
                }
                ModifyHelixMotion(path, pathhelixmotion, ref evenline.pathevent);
                helixpoint.DIR = pathhelixmotion.Direction;
                helixpoint.type = pathhelixmotion.MotionType;
                helixpoint.starpoint = endpoi;
                helixpoint.endpoint = starpoi;
            }
            else
            {
                // Any other shape throws with the shape name in the message, and the path has not
                // been changed at that point.
                throw new System.Exception("类型错误" + evenline.linepoi.shap.ToString());
            }
        }
        return evenline;
    }
    /// <summary>
    /// Reverses the recorded move like Reave but without a transform. The end point becomes the
    /// record's start as stored, and the motion type is forced to Departure whatever it was instead
    /// of being mirrored. Arcs and helices have their direction flipped, and the record's start and
    /// end are swapped to match the new event.
    /// </summary>
    public static 刀轨编缉FORNX11.EVENTLINE ReaveToDeparture(this 刀轨编缉FORNX11.EVENTLINE evenline, Path path)
    {
        if (evenline.linepoi != null)
        {
            if (evenline.linepoi.shap == CamPathMotionShapeType.Linear)
            {
                // Only the end is saved because the new end is read back from lin.EndPoint, which
                // already holds the old start point.
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                PathLinearMotion lin = path.GetLinearMotion(evenline.pathevent);
                lin.EndPoint = evenline.linepoi.starpoint;
                lin.MotionType = CamPathMotionType.Departure;
                // Here the new event is inserted Before, so it takes the old event's slot from
                // the front side, before the old event is deleted.
                PathEvent pevent = (path.AddLinearMotion(lin, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                // The arc and helix branches also set the direction.
                evenline.linepoi.type = lin.MotionType;
                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = lin.EndPoint;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Circular)
            {
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                // EndPoint and MotionType are written and read back through a PathLinearMotion
                // cast of this motion, while Direction is set on the circular motion itself.
                PathCircularMotion pathcircularmotion = path.GetCircularMotion(evenline.pathevent);
                ((PathLinearMotion)pathcircularmotion).EndPoint = evenline.linepoi.starpoint;
                if (pathcircularmotion.Direction == CamPathDir.Clockwise)
                {
                    pathcircularmotion.Direction = CamPathDir.CounterClockwise;
                }
                else if (pathcircularmotion.Direction == CamPathDir.CounterClockwise)
                {
                    pathcircularmotion.Direction = CamPathDir.Clockwise;
                }
                ((PathLinearMotion)pathcircularmotion).MotionType = CamPathMotionType.Departure;
                PathEvent pevent = (path.AddCircularMotion(pathcircularmotion, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                // This cast runs only after the old event is deleted and evenline.pathevent has
                // moved. A record of another type therefore throws with the path already changed.
                刀轨编缉FORNX11.Arcpoint arcpoint = (刀轨编缉FORNX11.Arcpoint)evenline.linepoi;
                arcpoint.DIR = pathcircularmotion.Direction;
                arcpoint.type = ((PathLinearMotion)pathcircularmotion).MotionType;
                arcpoint.starpoint = endpoi;
                arcpoint.endpoint = ((PathLinearMotion)pathcircularmotion).EndPoint;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Helical)
            {
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                var helix = path.GetHelixMotion(evenline.pathevent);
                helix.EndPoint = evenline.linepoi.starpoint;
                // The motion type is set before the direction flip here; the two settings are
                // independent, so the order does not change the result.
                helix.MotionType = CamPathMotionType.Departure;
                if (helix.Direction == CamPathDir.Clockwise)
                {
                    helix.Direction = CamPathDir.CounterClockwise;
                }
                else if (helix.Direction == CamPathDir.CounterClockwise)
                {
                    helix.Direction = CamPathDir.Clockwise;
                }
                PathEvent pevent = (path.AddHelixMotion(helix, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                // As in the arc branch, this cast comes after the path edit.
                刀轨编缉FORNX11.Helixpoint helixpoint = (刀轨编缉FORNX11.Helixpoint)evenline.linepoi;
                helixpoint.DIR = helix.Direction;
                helixpoint.type = helix.MotionType;
                helixpoint.starpoint = endpoi;
                helixpoint.endpoint = helix.EndPoint;
            }
            else
            {
                // Any other shape throws before the path is touched.
                throw new System.Exception("类型错误" + evenline.linepoi.shap.ToString());
            }
        }
        return evenline;
    }
    /// <summary>
    /// This mirrors ReaveToDeparture, but it sets the motion type to Approach.
    /// </summary>
    public static 刀轨编缉FORNX11.EVENTLINE ReaveToAppro(this 刀轨编缉FORNX11.EVENTLINE evenline, Path path)
    {
        if (evenline.linepoi != null)
        {
            if (evenline.linepoi.shap == CamPathMotionShapeType.Linear)
            {
                // The old end is saved before any field is rewritten because it becomes the
                // record's new start once the points are swapped.
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                PathLinearMotion lin = path.GetLinearMotion(evenline.pathevent);
                lin.EndPoint = evenline.linepoi.starpoint;
                // Any prior type, including Departure or a cutting move, becomes Approach.
                lin.MotionType = CamPathMotionType.Approach;
                PathEvent pevent = (path.AddLinearMotion(lin, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                evenline.linepoi.type = lin.MotionType;
                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = lin.EndPoint;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Circular)
            {
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                PathCircularMotion pathcircularmotion = path.GetCircularMotion(evenline.pathevent);
                ((PathLinearMotion)pathcircularmotion).EndPoint = evenline.linepoi.starpoint;
                if (pathcircularmotion.Direction == CamPathDir.Clockwise)
                {
                    pathcircularmotion.Direction = CamPathDir.CounterClockwise;
                }
                else if (pathcircularmotion.Direction == CamPathDir.CounterClockwise)
                {
                    pathcircularmotion.Direction = CamPathDir.Clockwise;
                }
                ((PathLinearMotion)pathcircularmotion).MotionType = CamPathMotionType.Approach;
                PathEvent pevent = (path.AddCircularMotion(pathcircularmotion, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                // This cast follows the deletion, so a record of another type throws with the path
                // already edited.
                刀轨编缉FORNX11.Arcpoint arcpoint = (刀轨编缉FORNX11.Arcpoint)evenline.linepoi;
                arcpoint.DIR = pathcircularmotion.Direction;
                arcpoint.type = ((PathLinearMotion)pathcircularmotion).MotionType;
                arcpoint.starpoint = endpoi;
                arcpoint.endpoint = ((PathLinearMotion)pathcircularmotion).EndPoint;
            }
            else if (evenline.linepoi.shap == CamPathMotionShapeType.Helical)
            {
                NXOpen.Point3d endpoi = evenline.linepoi.endpoint;
                var helix = path.GetHelixMotion(evenline.pathevent);
                helix.EndPoint = evenline.linepoi.starpoint;
                // Only the motion type differs from the ReaveToDeparture helix branch; the
                // direction flip and the Before insertion are the same.
                helix.MotionType = CamPathMotionType.Approach;
                if (helix.Direction == CamPathDir.Clockwise)
                {
                    helix.Direction = CamPathDir.CounterClockwise;
                }
                else if (helix.Direction == CamPathDir.CounterClockwise)
                {
                    helix.Direction = CamPathDir.Clockwise;
                }
                PathEvent pevent = (path.AddHelixMotion(helix, CamPathToolpathEventLocation.Before, evenline.pathevent));
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = pevent;
                刀轨编缉FORNX11.Helixpoint helixpoint = (刀轨编缉FORNX11.Helixpoint)evenline.linepoi;
                helixpoint.DIR = helix.Direction;
                helixpoint.type = helix.MotionType;
                helixpoint.starpoint = endpoi;
                helixpoint.endpoint = helix.EndPoint;
            }
            else
            {
                // Any other shape throws before the path is touched.
                throw new System.Exception("类型错误" + evenline.linepoi.shap.ToString());
            }
        }
        return evenline;
    }
    /// <summary>
    /// Compares each axis separately with a strict 0.001 tolerance, so the match region is a box,
    /// not a sphere. (0,0,0) and (0.0009,0.0009,0.0009) match although they are about 0.00156
    /// apart, while a difference of exactly 0.001 on one axis does not. A NaN coordinate fails
    /// every comparison, so the result is false.
    /// </summary>
    public static bool IsNearlyEqual(this NXOpen.Point3d poi1, NXOpen.Point3d poi)
    {
        bool judge = false;
        if (System.Math.Abs(poi1.X - poi.X) < 0.001)
        {
            if (System.Math.Abs(poi1.Y - poi.Y) < 0.001)
            {
                if (System.Math.Abs(poi1.Z - poi.Z) < 0.001)
                {
                    judge = true;
                }
            }
        }
        // Stays false unless all three nested checks pass.
        return judge;
    }
}
