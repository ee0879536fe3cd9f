/*
 * Extension methods that edit an NX CAM tool path in place by replacing single motion events, plus
 * a point-tolerance check. The three Modify methods insert a rebuilt motion next to an existing
 * event, delete the old event, and hand back the new event through ref. Reave uses them to run a
 * linear, circular or helical segment backwards. ReaveToDeparture and ReaveToAppro do the same
 * replacement inline and force the motion type. Each reversing method also rewrites the cached
 * points, motion type and direction on the EVENTLINE's linepoi to match the new path event, and
 * returns the EVENTLINE holding the replacement event.
 */
using System;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using BSPLINE;
using static 刀轨编缉FORNX12;

/// <summary>
/// 模块
/// </summary>
public static class PathMotionExtensions
{
    /// <summary>
    /// 修改直线
    /// </summary>
    /// <param name="path">刀轨</param>
    /// <param name="linmo">直线</param>
    /// <param name="even">事件</param>
    public static void ModifyLinearMotion(this Path path, PathLinearMotion linmo, ref PathEvent even)
    {
        // Adds the rebuilt motion right after the old event and only then deletes the old one,
        // because the old event is the anchor the Add call positions against. Afterwards even
        // refers to the replacement, so any other reference to the old event points at a deleted
        // event.
        PathEvent newEven;
        newEven = (PathEvent)path.AddLinearMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = newEven;
    }
    /// <summary>
    /// 修改圆弧
    /// </summary>
    /// <param name="path">刀轨</param>
    /// <param name="linmo">圆弧</param>
    /// <param name="even">事件</param>
    public static void ModifyCircularMotion(this Path path, PathCircularMotion linmo, ref PathEvent even)
    {
        // Same add-after-then-delete replacement as ModifyLinearMotion, for arcs; the end point,
        // direction and motion type are taken as already set by the caller.
        PathEvent newEven;
        newEven = (PathEvent)path.AddCircularMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = newEven;
    }
    /// <summary>
    /// 修改螺旋线
    /// </summary>
    /// <param name="path">刀轨</param>
    /// <param name="linmo">螺旋线</param>
    /// <param name="even">事件</param>
    public static void ModifyHelixMotion(this Path path, PathHelixMotion linmo, ref PathEvent even)
    {
        // Same replacement for helices; on return even holds the new helix event.
        PathEvent newEven;
        newEven = (PathEvent)path.AddHelixMotion(linmo, CamPathToolpathEventLocation.After, even);
        path.DeleteOneEvent(even);
        even = newEven;
    }

    /// <summary>
    /// 反向刀轨运动
    /// </summary>
    /// <param name="evenline">刀路信息</param>
    /// <param name="mat4">变换矩阵</param>
    /// <param name="path">刀轨</param>
    /// <returns></returns>
    public static EVENTLINE Reave(this EVENTLINE evenline, Matrix4 mat4, Path path)
    {
        // A null linepoi leaves both the path and evenline untouched. An unknown shape throws
        // before any path edit, because the motion is only fetched inside the matching branch.
        if (evenline.linepoi != null)
        {
            // Both ends are captured up front because linepoi.starpoint is overwritten before the
            // old start is needed as the new cached end.
            Point3d endpoint;
            endpoint = evenline.linepoi.endpoint;
            Point3d starpoint;
            starpoint = evenline.linepoi.starpoint;
            if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear)
            {
                PathLinearMotion k;
                k = path.GetLinearMotion(evenline.pathevent);
                // The event's new end is the old start passed with mat4 through
                // CoordinateMath.CysPoi3MultMat4. Example: a motion cached from (0,0,0) to
                // (10,0,0) now ends at the mapped (0,0,0).
                k.EndPoint = CoordinateMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                // Lead motions swap roles when run backwards: Approach and Departure trade places,
                // as do Engage and Retract; any other motion type is kept as it was.
                if (k.MotionType == CamPathMotionType.Approach)
                {
                    k.MotionType = CamPathMotionType.Departure;
                }
                else if (k.MotionType == CamPathMotionType.Engage)
                {
                    k.MotionType = CamPathMotionType.Retract;
                }
                else if (k.MotionType == CamPathMotionType.Departure)
                {
                    k.MotionType = CamPathMotionType.Approach;
                }
                else if (k.MotionType == CamPathMotionType.Retract)
                {
                    k.MotionType = CamPathMotionType.Engage;
                }
                // Replaces the event in the path and moves evenline.pathevent to the new event, so
                // later calls on this evenline act on the replacement.
                ModifyLinearMotion(path, k, ref evenline.pathevent);
                evenline.linepoi.MotionType = k.MotionType;
                // The cached record swaps start and end using the captured, untransformed points,
                // so linepoi.endpoint holds the original start, not the mat4 result written into
                // the event. In the example linepoi now runs from (10,0,0) to (0,0,0).
                evenline.linepoi.starpoint = endpoint;
                evenline.linepoi.endpoint = starpoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular)
            {
                PathCircularMotion k;
                k = path.GetCircularMotion(evenline.pathevent);
                // As in the linear branch, the arc ends at the mat4-mapped old start.
                k.EndPoint = CoordinateMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                // Tracing an arc backwards reverses its sense, so Clockwise and CounterClockwise
                // are swapped; any other direction value is left alone.
                if (k.Direction == CamPathDir.Clockwise)
                {
                    k.Direction = CamPathDir.CounterClockwise;
                }
                else if (k.Direction == CamPathDir.CounterClockwise)
                {
                    k.Direction = CamPathDir.Clockwise;
                }
                // Same lead-type swap as the linear branch.
                if (k.MotionType == CamPathMotionType.Approach)
                {
                    k.MotionType = CamPathMotionType.Departure;
                }
                else if (k.MotionType == CamPathMotionType.Engage)
                {
                    k.MotionType = CamPathMotionType.Retract;
                }
                else if (k.MotionType == CamPathMotionType.Departure)
                {
                    k.MotionType = CamPathMotionType.Approach;
                }
                else if (k.MotionType == CamPathMotionType.Retract)
                {
                    k.MotionType = CamPathMotionType.Engage;
                }
                ModifyCircularMotion(path, k, ref evenline.pathevent);
                Arcpoint arc;
                // For a Circular shape, linepoi must be an Arcpoint. If it is not, the cast throws
                // after the path has already been edited.
                arc = (Arcpoint)evenline.linepoi;
                // Direction and motion type are read back from k after the edit, so the cached arc
                // matches the event now in the path.
                arc.DIR = k.Direction;
                arc.MotionType = k.MotionType;
                arc.starpoint = endpoint;
                arc.endpoint = starpoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Helix)
            {
                //螺旋线
                PathHelixMotion x;
                x = path.GetHelixMotion(evenline.pathevent);
                // The helix is handled like the arc: mapped end, swapped direction and lead type,
                // then the cached fields are updated through the Helixpoint cast.
                x.EndPoint = CoordinateMath.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
                if (x.Direction == CamPathDir.Clockwise)
                {
                    x.Direction = CamPathDir.CounterClockwise;
                }
                else if (x.Direction == CamPathDir.CounterClockwise)
                {
                    x.Direction = CamPathDir.Clockwise;
                }
                if (x.MotionType == CamPathMotionType.Approach)
                {
                    x.MotionType = CamPathMotionType.Departure;
                }
                else if (x.MotionType == CamPathMotionType.Engage)
                {
                    x.MotionType = CamPathMotionType.Retract;
                }
                else if (x.MotionType == CamPathMotionType.Departure)
                {
                    x.MotionType = CamPathMotionType.Approach;
                }
                else if (x.MotionType == CamPathMotionType.Retract)
                {
                    x.MotionType = CamPathMotionType.Engage;
                }
                ModifyHelixMotion(path, x, ref evenline.pathevent);
                Helixpoint pp;
                pp = (Helixpoint)evenline.linepoi;
                pp.DIR = x.Direction;
                pp.MotionType = x.MotionType;
                pp.starpoint = endpoint;
                pp.endpoint = starpoint;
            }
            else
            {
                // Shapes other than linear, circular and helix are rejected, with the shape name
                // in the message.
                throw new Exception("未知" + evenline.linepoi.ShapeType.ToString());
            }
        }

        // Also reached when linepoi is null; otherwise pathevent now names the replacement event.
        return evenline;
    }
    /// <summary>
    /// 转为退刀运动
    /// </summary>
    /// <param name="evenline">刀路信息</param>
    /// <param name="path">刀轨</param>
    /// <returns></returns>
    public static EVENTLINE ReaveToDeparture(this EVENTLINE evenline, Path path)
    {
        // Unlike Reave, no matrix is applied: the event is made to end at the cached start point
        // unchanged. Any motion type becomes Departure instead of being swapped.
        if (evenline.linepoi != null)
        {
            Point3d endpoint;
            // Only the end is captured, because the new cached end is read back from x.EndPoint,
            // which already holds the old start.
            endpoint = evenline.linepoi.endpoint;
            if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear)
            {
                PathLinearMotion x;
                x = path.GetLinearMotion(evenline.pathevent);
                x.EndPoint = evenline.linepoi.starpoint;
                x.MotionType = CamPathMotionType.Departure;
                PathEvent addeven;
                // The replacement goes before the old event, not after as in the Modify helpers,
                // and the old event is deleted afterwards. The old event must still exist when Add
                // runs, since it is the position anchor.
                addeven = (PathEvent)path.AddLinearMotion(x, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = addeven;
                evenline.linepoi.MotionType = x.MotionType;
                evenline.linepoi.starpoint = endpoint;
                // Example: a segment cached from A to B ends up cached from B to A and typed
                // Departure, and the path event now ends at A.
                evenline.linepoi.endpoint = x.EndPoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular)
            {
                PathCircularMotion k;
                k = path.GetCircularMotion(evenline.pathevent);
                k.EndPoint = evenline.linepoi.starpoint;
                // The arc's sense is flipped so that ending at the old start traces the same arc
                // backwards.
                if (k.Direction == CamPathDir.Clockwise)
                {
                    k.Direction = CamPathDir.CounterClockwise;
                }
                else if (k.Direction == CamPathDir.CounterClockwise)
                {
                    k.Direction = CamPathDir.Clockwise;
                }
                k.MotionType = CamPathMotionType.Departure;
                PathEvent addeven;
                addeven = (PathEvent)path.AddCircularMotion(k, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = addeven;
                Arcpoint arc;
                // For a circular shape linepoi is cast to Arcpoint so the direction can be cached
                // along with the points.
                arc = (Arcpoint)evenline.linepoi;
                arc.DIR = k.Direction;
                arc.MotionType = k.MotionType;
                arc.starpoint = endpoint;
                arc.endpoint = k.EndPoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Helix)
            {
                PathHelixMotion x;
                x = path.GetHelixMotion(evenline.pathevent);
                x.EndPoint = evenline.linepoi.starpoint;
                x.MotionType = CamPathMotionType.Departure;
                if (x.Direction == CamPathDir.Clockwise)
                {
                    x.Direction = CamPathDir.CounterClockwise;
                }
                else if (x.Direction == CamPathDir.CounterClockwise)
                {
                    x.Direction = CamPathDir.Clockwise;
                }
                PathEvent addeven;
                // The helix gets the same insert-before, delete and cache rewrite as the linear
                // and arc branches.
                addeven = (PathEvent)path.AddHelixMotion(x, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = addeven;
                Helixpoint pp;
                pp = (Helixpoint)evenline.linepoi;
                pp.DIR = x.Direction;
                pp.MotionType = x.MotionType;
                pp.starpoint = endpoint;
                pp.endpoint = x.EndPoint;
            }
            else
            {
                throw new Exception("未知" + evenline.linepoi.ShapeType.ToString());
            }
        }

        // Returned unchanged when linepoi is null.
        return evenline;

    }

    /// <summary>
    /// 转为进刀运动
    /// </summary>
    /// <param name="evenline">刀路信息</param>
    /// <param name="path">刀轨</param>
    /// <returns></returns>
    public static EVENTLINE ReaveToAppro(this EVENTLINE evenline, Path path)
    {
        // Mirrors ReaveToDeparture: the same unmapped reversal and insert-before replacement, but
        // each shape is forced to Approach.
        if (evenline.linepoi != null)
        {
            Point3d endpoint;
            endpoint = evenline.linepoi.endpoint;
            if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear)
            {
                PathLinearMotion k;
                k = path.GetLinearMotion(evenline.pathevent);
                k.EndPoint = evenline.linepoi.starpoint;
                k.MotionType = CamPathMotionType.Approach;
                PathEvent so;
                // Inserting before the old event and then deleting it leaves the replacement in
                // the old event's place in the path order.
                so = (PathEvent)path.AddLinearMotion(k, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = so;
                evenline.linepoi.MotionType = k.MotionType;
                evenline.linepoi.starpoint = endpoint;
                evenline.linepoi.endpoint = k.EndPoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular)
            {
                PathCircularMotion c;
                c = path.GetCircularMotion(evenline.pathevent);
                c.EndPoint = evenline.linepoi.starpoint;
                // The arc's direction is reversed so that the approach follows the original arc
                // backwards to its start.
                if (c.Direction == CamPathDir.Clockwise)
                {
                    c.Direction = CamPathDir.CounterClockwise;
                }
                else if (c.Direction == CamPathDir.CounterClockwise)
                {
                    c.Direction = CamPathDir.Clockwise;
                }
                c.MotionType = CamPathMotionType.Approach;
                PathEvent so;
                so = (PathEvent)path.AddCircularMotion(c, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = so;
                Arcpoint arc;
                arc = (Arcpoint)evenline.linepoi;
                arc.DIR = c.Direction;
                arc.MotionType = c.MotionType;
                arc.starpoint = endpoint;
                arc.endpoint = c.EndPoint;
            }
            else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Helix)
            {
                PathHelixMotion j;
                j = path.GetHelixMotion(evenline.pathevent);
                // Motion type is set before the direction flip; the two are independent, so the
                // order does not change the result.
                j.EndPoint = evenline.linepoi.starpoint;
                j.MotionType = CamPathMotionType.Approach;
                if (j.Direction == CamPathDir.Clockwise)
                {
                    j.Direction = CamPathDir.CounterClockwise;
                }
                else if (j.Direction == CamPathDir.CounterClockwise)
                {
                    j.Direction = CamPathDir.Clockwise;
                }
                PathEvent so;
                so = (PathEvent)path.AddHelixMotion(j, CamPathToolpathEventLocation.Before, evenline.pathevent);
                path.DeleteOneEvent(evenline.pathevent);
                evenline.pathevent = so;
                Helixpoint t;
                t = (Helixpoint)evenline.linepoi;
                t.DIR = j.Direction;
                t.MotionType = j.MotionType;
                t.starpoint = endpoint;
                t.endpoint = j.EndPoint;
            }
            else
            {
                throw new Exception("未知" + evenline.linepoi.ShapeType.ToString());
            }
        }

        return evenline;
    }

    public static bool IsApproximatelyEqual(this Point3d poi1, Point3d poi)
    {
        // Each axis must differ by strictly less than 0.001, so this is a box test rather than a
        // distance test. (0,0,0) against (0.0005,0.0009,0) counts as equal, while a difference of
        // exactly 0.001 on any one axis does not.
        bool r1 = false, r2=false; 
        if (Math.Abs(poi1.X-poi.X)<0.001)
        {
            if (Math.Abs(poi1.Y - poi.Y) < 0.001)
            {
                if (Math.Abs(poi1.Z - poi.Z) < 0.001)
                {
                    r1 = true;
                }
            }
        }
        r2 = r1;
        return r2;
    }
}
