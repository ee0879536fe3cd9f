/*
 * Reverses single motions of an NX CAM toolpath and keeps a cached per-event record in step with
 * them. Each reversing method takes an EVENTLINE that pairs a PathEvent with cached point data
 * (shape, start, end, motion type, arc direction). It reads the matching motion from the Path,
 * rewrites its end point, direction and motion type, and then swaps the cached start and end
 * points. Reave edits the motion in place, while ReaveToDeparture and ReaveToAppro insert a
 * rebuilt motion after the event, delete the old event and store the new one. The static
 * constructor validates a license before any member can be used.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Linq;
using NXOpen;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.UF;
using System.Management;
using NXOpen.CAM;
using System.Reflection.Emit;

[global::System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing.AppLicenseProvider))]
public static class MotionPathExtensions
{
    static MotionPathExtensions()
    {
        // LicenseManager.Validate throws when no license is granted for this type, so the failure
        // surfaces from the type initializer and every later call into the class fails too.
        global::System.ComponentModel.LicenseManager.Validate(typeof(MotionPathExtensions));
    }

    /// <summary>
    ///  反向当前刀轨运动
    /// </summary>
    /// <param name="evenline"></param>
    /// <param name="mat4"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static 刀轨编缉FORNX1980.EVENTLINE Reave(this 刀轨编缉FORNX1980.EVENTLINE evenline, Matrix4x4 mat4, Path path)
    {
        //直接使用新的点，修改corl
        if (evenline.linepoi !=null) 
        {
            // Both cached ends are saved before anything changes, so the swap at the end of each
            // branch still sees the original values.
            Point3d endpoi = evenline.linepoi.endpoint;
            Point3d starpoi = evenline.linepoi.starpoint;
            if(evenline.linepoi.shap == CamPathMotionShapeType.Linear)
            {
                var corl = (PathLinearMotion)GetLinearMotion5(path, evenline.pathevent);
                // The reversed motion now ends at the cached start point, mapped through mat4 by
                // TransformPoint; the cached points themselves are stored untransformed.
                corl.EndPoint = TransformPoint(evenline.linepoi.starpoint, mat4);
                // Lead moves are mirrored: Approach and Departure swap, and Engage and Retract
                // swap. Any other motion type keeps its value.
                if (corl.MotionType == CamPathMotionType.Approach)
                {
                    corl.MotionType = CamPathMotionType.Departure;
                }
                else if (corl.MotionType == CamPathMotionType.Engage)
                {
                    corl.MotionType = CamPathMotionType.Retract;
                }
                else if (corl.MotionType == CamPathMotionType.Departure)
                {
                    corl.MotionType = CamPathMotionType.Approach;
                }
                else if (corl.MotionType == CamPathMotionType.Retract)
                {
                    corl.MotionType = CamPathMotionType.Engage;
                }

                // Writes the edited motion back onto the same event, so evenline.pathevent needs
                // no update in this method.
                path.ModifyLinearMotion(corl, evenline.pathevent);
                evenline.linepoi.type = corl.MotionType;
                // The cache mirrors the reversal: the old end becomes the start and the old start
                // becomes the end.
                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = starpoi;

            }
            else if(evenline.linepoi.shap == CamPathMotionShapeType.Circular) 
            {
                PathCircularMotion corl = path.GetCircularMotion(evenline.pathevent);

                corl.EndPoint = TransformPoint(evenline.linepoi.starpoint, mat4);

                // Tracing an arc backwards needs the opposite rotation, so clockwise and
                // counter-clockwise swap; any other direction value is left unchanged.
                if (corl.Direction == CamPathDir.Clockwise)
                {
                    SetDirection(corl, CamPathDir.CounterClockwise);
                }
                else if (corl.Direction == CamPathDir.CounterClockwise)
                {
                    corl.Direction = CamPathDir.Clockwise;
                }

                // Same lead-move mirroring as the linear branch, here done through the
                // object-typed helpers.
                if (GetMotionType(corl) == CamPathMotionType.Approach)
                {
                    SetMotionType(corl, CamPathMotionType.Departure);
                }
                else if (GetMotionType(corl) == CamPathMotionType.Engage)
                {
                    corl.MotionType = CamPathMotionType.Retract;
                }
                else if (corl.MotionType == CamPathMotionType.Departure)
                {
                    SetMotionType(corl, CamPathMotionType.Approach);
                }
                else if (GetMotionType(corl) == CamPathMotionType.Retract)
                {
                    SetMotionType(corl, CamPathMotionType.Engage);
                }

                path.ModifyCircularMotion(corl, evenline.pathevent);
                // A circular shape's record is cast to Arcpoint to reach DIR; direction and type
                // are copied from the edited motion so the cache agrees with the path.
                刀轨编缉FORNX1980.Arcpoint fs = (刀轨编缉FORNX1980.Arcpoint)(evenline.linepoi);
                fs.DIR = corl.Direction;
                fs.type = corl.MotionType;
                fs.starpoint = endpoi;
                fs.endpoint = starpoi;
            }
            else if(evenline.linepoi.shap == CamPathMotionShapeType.Helical) 
            {
                // Helical motions get the same treatment as arcs: new end point, flipped rotation,
                // mirrored lead type, then a write back onto the same event.
                PathHelixMotion corl = path.GetHelixMotion(evenline.pathevent);
                corl.EndPoint = TransformPoint(evenline.linepoi.starpoint, mat4);

                if (corl.Direction == CamPathDir.Clockwise)
                {
                    corl.Direction = CamPathDir.CounterClockwise;
                }
                else if (corl.Direction == CamPathDir.CounterClockwise)
                {
                    corl.Direction = CamPathDir.Clockwise;
                }

                if (GetMotionType(corl) == CamPathMotionType.Approach)
                {
                    corl.MotionType = CamPathMotionType.Departure;
                }
                else if (corl.MotionType == CamPathMotionType.Engage)
                {
                    SetMotionType(corl, CamPathMotionType.Retract);
                }
                else if (GetMotionType(corl) == CamPathMotionType.Departure)
                {
                    SetMotionType(corl, CamPathMotionType.Approach);
                }
                else if (GetMotionType(corl) == CamPathMotionType.Retract)
                {
                    SetMotionType(corl, CamPathMotionType.Engage);
                }

                path.ModifyHelixMotion(corl, evenline.pathevent);
                ((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).DIR = corl.Direction;
                ((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).type = corl.MotionType;
                ((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).starpoint = endpoi;
                ((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).endpoint = starpoi;
            }
            else
            {
             // Any other shape is rejected. The message is the string-table entry for key 2572
             // followed by the shape's name.
             throw new Exception((string)ConcatStrings(GetMessage(2572), evenline.linepoi.shap.ToString()));
            }
        }
        // When linepoi is null nothing is touched and the same object is returned.
        return evenline;
    }
    /// <summary>
    ///  从寄存点至退刀
    /// </summary>
    /// <param name="evenline"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static 刀轨编缉FORNX1980.EVENTLINE ReaveToDeparture(this 刀轨编缉FORNX1980.EVENTLINE evenline, Path path)
    {
        if (evenline.linepoi != null)
        {
            // Only the old end is saved here, because the new end point comes straight from the
            // cached start point with no matrix applied, unlike Reave.
            Point3d endpoi = evenline.linepoi.endpoint;
            if(evenline.linepoi.shap == CamPathMotionShapeType.Linear)
            {
                PathLinearMotion corl = path.GetLinearMotion(evenline.pathevent);
                corl.EndPoint = evenline.linepoi.starpoint;
                // The type is forced to Departure whatever it was before, rather than mirrored as
                // in Reave.
                corl.MotionType = CamPathMotionType.Departure;

                // The rebuilt motion is inserted after the current event before that event is
                // deleted, since the insertion point is given relative to it. The returned event
                // then replaces the stale one in evenline.
                var path1event = path.AddLinearMotion(corl, CamPathToolpathEventLocation.After, evenline.pathevent);
                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = path1event;
                //从寄存点至pfpa
                evenline.linepoi.type = corl.MotionType;
                // Cache swap: the old end becomes the start, and the new motion's end (the old
                // start) becomes the end.
                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = corl.EndPoint;

            } 
            else if(evenline.linepoi.shap == CamPathMotionShapeType.Circular) 
			{
                // The arc's direction is flipped so it is retraced the other way, and its type is
                // then forced to Departure.
                PathCircularMotion corl = (PathCircularMotion)GetCircularMotion4(path, evenline.pathevent);

                corl.EndPoint = evenline.linepoi.starpoint;
                if (GetDirection(corl) == CamPathDir.Clockwise)
                {
                    SetDirection(corl, CamPathDir.CounterClockwise);
                }
                else if (GetDirection(corl) == CamPathDir.CounterClockwise)
                {
                    SetDirection(corl, CamPathDir.Clockwise);
                }
                SetMotionType(corl, CamPathMotionType.Departure);

                // Same add-after-then-delete order as the linear branch; the deleted event must
                // not be used again, so pathevent is replaced at once.
                var path1event = path.AddCircularMotion(corl, CamPathToolpathEventLocation.After, evenline.pathevent);
                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = path1event;
                //从寄存点至pfpa
                刀轨编缉FORNX1980.Arcpoint fs = (刀轨编缉FORNX1980.Arcpoint)(evenline.linepoi);
                fs.DIR = corl.Direction;
                fs.type = GetMotionType(corl);
                fs.starpoint = endpoi;
                // The cached end is read back from the motion, which equals the old cached start
                // set above.
                fs.endpoint = GetEndPoint(corl);
            } 
            else if(evenline.linepoi.shap == CamPathMotionShapeType.Helical) 
			{
                //螺旋运动
                PathHelixMotion corl = path.GetHelixMotion(evenline.pathevent);
                // For a helix, the type is set before the direction is flipped; the two settings
                // do not depend on each other.
                corl.EndPoint = evenline.linepoi.starpoint;
                SetMotionType(corl, CamPathMotionType.Departure);

                if (GetDirection(corl) == CamPathDir.Clockwise)
                {
                    corl.Direction = CamPathDir.CounterClockwise;
                }
                else if (GetDirection(corl) == CamPathDir.CounterClockwise)
                {
                    SetDirection(corl, CamPathDir.Clockwise);
                }

                // Inserts the reversed helix after the old event, removes the old one and keeps
                // the new handle.
                var path1event = path.AddHelixMotion(corl, CamPathToolpathEventLocation.After, evenline.pathevent);
                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = path1event;
                //从寄存点至pfpa
                (((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).DIR) = GetDirection(corl);
                (((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).type) = GetMotionType(corl);
                (((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi)).starpoint) = endpoi;
                (((刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi))).endpoint = GetEndPoint(corl);

            }
            else
            {
                throw new Exception((string)ConcatStrings(GetMessage(2572), evenline.linepoi.shap.ToString()));

            }
           
           }
        return evenline;
    }
    /// <summary>
    /// 寄存点自退刀至进刀
    /// </summary>
    /// <param name="evenline"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static 刀轨编缉FORNX1980.EVENTLINE ReaveToAppro(this 刀轨编缉FORNX1980.EVENTLINE evenline,Path path) 
	{
        if (evenline.linepoi!=null) 
        {
            // Mirrors ReaveToDeparture, with Approach as the forced type and the same cache swap
            // afterwards.
            Point3d endpoi = evenline.linepoi.endpoint;
            if(evenline.linepoi.shap == CamPathMotionShapeType.Linear) 
            {
                PathLinearMotion corl = (PathLinearMotion)(GetLinearMotion5(path, evenline.pathevent));
                corl.EndPoint = evenline.linepoi.starpoint;
                corl.MotionType = CamPathMotionType.Approach;

                // The motion is added through the object-typed helper and cast back to PathEvent
                // before the old event is deleted.
                var path1event = (PathEvent)AddLinearMotion5(path, corl, CamPathToolpathEventLocation.After, evenline.pathevent);
                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = path1event;
                evenline.linepoi.type = corl.MotionType;

                evenline.linepoi.starpoint = endpoi;
                evenline.linepoi.endpoint = GetEndPoint(corl);

            } else if(evenline.linepoi.shap == CamPathMotionShapeType.Circular) 
            {
                PathCircularMotion corl = (PathCircularMotion)(GetCircularMotion4(path, evenline.pathevent));
                corl.EndPoint = evenline.linepoi.starpoint;
                // Clockwise and counter-clockwise swap; any other direction is kept.
                if (corl.Direction == CamPathDir.Clockwise)
                {
                    SetDirection(corl, CamPathDir.CounterClockwise);
                }
                else if (GetDirection(corl) == CamPathDir.CounterClockwise) 
                {
                    SetDirection(corl, CamPathDir.Clockwise);
                }
                SetMotionType(corl, CamPathMotionType.Approach);

                // The reversed arc is inserted after the current event, which is then deleted and
                // replaced in evenline.
                var pevent = (PathEvent)AddCircularMotion5(path, corl, CamPathToolpathEventLocation.After, evenline.pathevent);
                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = pevent;

                刀轨编缉FORNX1980.Arcpoint fs = (刀轨编缉FORNX1980.Arcpoint)(evenline.linepoi);
                fs.DIR = GetDirection(corl);
                fs.type = corl.MotionType;
                fs.starpoint = endpoi;
                fs.endpoint = GetEndPoint(corl);

            } else if(evenline.linepoi.shap == CamPathMotionShapeType.Helical) 
            {
                var corl = path.GetHelixMotion(evenline.pathevent);
                corl.EndPoint = evenline.linepoi.starpoint;
                corl.MotionType = CamPathMotionType.Approach;
                // The helix's direction is read through a PathCircularMotion cast here, as
                // GetDirection also does.
                if (GetDirection(corl) == CamPathDir.Clockwise)
                {
                    SetDirection(corl, CamPathDir.CounterClockwise);
                }
                else if (((PathCircularMotion)corl).Direction == CamPathDir.CounterClockwise)
                {
                    SetDirection(corl, CamPathDir.Clockwise);
                }
                SetMotionType(corl, CamPathMotionType.Approach);
                // Same insert, delete and replace sequence as for the other shapes.
                var pevent= path.AddHelixMotion(corl, CamPathToolpathEventLocation.After, evenline.pathevent);

                DeleteEvent(path, evenline.pathevent);
                evenline.pathevent = pevent;

                var fs = (刀轨编缉FORNX1980.Helixpoint)(evenline.linepoi);
                fs.DIR = ((PathCircularMotion)corl).Direction;
                fs.type = GetMotionType(corl);
                fs.starpoint = endpoi;
                fs.endpoint = GetEndPoint(corl);

            }
            else
            {
                throw new Exception((string)ConcatStrings(GetMessage(2572), evenline.linepoi.shap.ToString()));

            }
            }
        return evenline;
    }
    /// <summary>
    /// 点比较
    /// </summary>
    /// <param name="poi"></param>
    /// <returns></returns>
    public static bool Eq(this Point3d poi1, Point3d poi) 
	{
        // Each axis must differ by strictly less than 0.001, checked X then Y then Z. For example,
        // (0,0,0) and (0.0005,0,0) are equal, while a 0.002 gap on Z makes them unequal. The test
        // is per axis rather than by distance, so points about 0.0017 apart on a diagonal still
        // count as equal.
        bool iseq = false;
        if (Math.Abs(poi1.X - poi.X) < 0.001)
        {
            if(Math.Abs(poi1.Y - poi.Y) < 0.001) 
			{
                if(Math.Abs(poi1.Z - poi.Z) < 0.001) 
				{
                    iseq = true;
				
				}
			} 
        }
        return iseq;
	}
    /// <summary>
    /// Fetches the linear motion of event b from path a. The object arguments are cast back, so
    /// passing the wrong types throws InvalidCastException.
    /// </summary>
    internal static object GetLinearMotion5(object a, object b)
    {
        return ((Path)a).GetLinearMotion((PathEvent)b);
    }
    /// <summary>
    /// Delegates to CoordinateSystemUtils.CysPoi3MultMat4 with the point and matrix; Reave uses the
    /// result as the new end point.
    /// </summary>
    internal static Point3d TransformPoint(Point3d poi4, Matrix4x4 mat4)
    {
        return BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(poi4, mat4);
    }
    /// <summary>
    /// Reads MotionType through a PathLinearMotion cast. The methods above also pass circular and
    /// helix motions to it and to SetMotionType.
    /// </summary>
    internal static CamPathMotionType GetMotionType(object a)
    {

        return ((PathLinearMotion)a).MotionType;

    }
    internal static void SetMotionType(object a, CamPathMotionType b)
    {

        ((PathLinearMotion)a).MotionType = b;

    }
    /// <summary>
    /// Reads Direction through a PathCircularMotion cast; arc and helix branches both use it.
    /// </summary>
    internal static CamPathDir GetDirection(object a)
    {

        return (((PathCircularMotion)a).Direction);

    }
    /// <summary>
    /// Writes Direction through the same PathCircularMotion cast that GetDirection uses.
    /// </summary>
    internal static void SetDirection(object a, CamPathDir b)
    {

        (((PathCircularMotion)a).Direction) = b;

    }
    /// <summary>
    /// Both arguments are cast to string; string.Concat treats a null argument as empty.
    /// </summary>
    internal static object ConcatStrings(object a, object b)
    {
        return string.Concat((string)a, (string)b);
    }
    /// <summary>
    /// Inserts linear motion b at location c relative to event e and returns the new event as
    /// object.
    /// </summary>
    internal static object AddLinearMotion5(object a, object b, CamPathToolpathEventLocation c, object e)
    {
        return ((Path)a).AddLinearMotion((PathLinearMotion)b, c, (PathEvent)e);
    }
    /// <summary>
    /// Removes one event. Callers run it only after the replacement motion has been added after
    /// that event.
    /// </summary>
    internal static void DeleteEvent(object a, object b)
    {
        ((Path)a).DeleteOneEvent((PathEvent)b);
    }
    /// <summary>
    /// Reads EndPoint through a PathLinearMotion cast; it is used after the motion has been added
    /// to fill the cached end.
    /// </summary>
    internal static Point3d GetEndPoint(object a)
    {

        return ((PathLinearMotion)a).EndPoint;

    }
    /// <summary>
    /// Fetches the circular motion of event b from path a, returned as object for the caller to
    /// cast.
    /// </summary>
    internal static object GetCircularMotion4(object a, object b)
    {
        return ((Path)a).GetCircularMotion((PathEvent)b);
    }
    /// <summary>
    /// Looks up a message by integer key in the resource string table. It is used only to build the
    /// unsupported-shape exception text.
    /// </summary>
    internal static object GetMessage(int a)
    {
        return global::Resources2.StringTable.cCl7oumwfb(a);
    }
    /// <summary>
    /// Inserts circular motion b at location c relative to event e and returns the new event as
    /// object.
    /// </summary>
    internal static object AddCircularMotion5(object a, object b, CamPathToolpathEventLocation c, object e)
    {
        return ((Path)a).AddCircularMotion((PathCircularMotion)b, c, (PathEvent)e);
    }
}
