/*
 * Reverses single NX CAM toolpath motions (linear, circular or helical) that an EVENTLINE wrapper
 * points at, and keeps the wrapper's cached copy of the motion in step with the path. Each method
 * reads the live motion from the Path through the wrapper's pathevent. It changes the motion's end
 * point, rotation direction and motion type, writes the motion back, and then rewrites the cached
 * start, end, direction and type in linepoi. Reave edits the event in place and maps the new end
 * point through a matrix. ReaveToDeparture and ReaveToAppro insert a new event before the old one,
 * delete the old one and point the wrapper at the new event.
 */
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Positioning;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Runtime.Remoting.Messaging;
using static 刀轨编缉FORNX1872;

/// <summary>
/// Holds no state, so each call works only on the EVENTLINE and Path passed to it.
/// </summary>
public static class PathExtensions
{
	/// <summary>
	/// Turns the motion round in place: the event's new end point is the cached start point
	/// multiplied by mat4, arcs and helices change direction, and lead types swap (Approach with
	/// Departure, Engage with Retract). Any other motion type is kept. A null linepoi leaves both
	/// the path and the wrapper untouched.
	/// </summary>
	public static EVENTLINE Reave(this EVENTLINE evenline, NXOpen.Matrix4x4 mat4, Path path)
	{
		if (evenline.linepoi != null)
		{
			// Both cached points are saved first because linepoi is overwritten at the end of each
			// branch and the swap needs the old values.
			Point3d point3d = evenline.linepoi.endpoint;
			Point3d point3d2 = evenline.linepoi.starpoint;
			if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear)
			{
				PathLinearMotion pathLinearMotion = path.GetLinearMotion(evenline.pathevent);
				// Only the path event gets the mat4 transform; the cached starpoint and endpoint
				// below are swapped without it, so the cache keeps untransformed coordinates.
				pathLinearMotion.EndPoint = CoordinateSystemMath2.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
				if (pathLinearMotion.MotionType == CamPathMotionType.Approach)
				{
					pathLinearMotion.MotionType = CamPathMotionType.Departure;
				}
				else if (pathLinearMotion.MotionType == CamPathMotionType.Engage)
				{
					pathLinearMotion.MotionType = CamPathMotionType.Retract;
				}
				else if (pathLinearMotion.MotionType == CamPathMotionType.Departure)
				{
					pathLinearMotion.MotionType = CamPathMotionType.Approach;
				}
				else if (pathLinearMotion.MotionType == CamPathMotionType.Retract)
				{
					pathLinearMotion.MotionType = CamPathMotionType.Engage;
				}
				// Writes the edited motion back to the same event; nothing is added or removed, so
				// evenline.pathevent stays valid.
				path.ModifyLinearMotion(pathLinearMotion, evenline.pathevent);
				evenline.linepoi.MotionType = pathLinearMotion.MotionType;
				evenline.linepoi.starpoint = point3d;
				evenline.linepoi.endpoint = point3d2;
			}
			else if (evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular)
			{
				PathCircularMotion pathCircularMotion = path.GetCircularMotion(evenline.pathevent);
				pathCircularMotion.EndPoint = CoordinateSystemMath2.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
				// Running the same arc from its other end needs the opposite sense: a clockwise
				// arc from A to B is the counterclockwise arc from B to A.
				if (pathCircularMotion.Direction == CamPathDir.Clockwise)
				{
					pathCircularMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathCircularMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathCircularMotion.Direction = CamPathDir.Clockwise;
				}
				if (pathCircularMotion.MotionType == CamPathMotionType.Approach)
				{
					pathCircularMotion.MotionType = CamPathMotionType.Departure;
				}
				else if (pathCircularMotion.MotionType == CamPathMotionType.Engage)
				{
					pathCircularMotion.MotionType = CamPathMotionType.Retract;
				}
				else if (pathCircularMotion.MotionType == CamPathMotionType.Departure)
				{
					pathCircularMotion.MotionType = CamPathMotionType.Approach;
				}
				else if (pathCircularMotion.MotionType == CamPathMotionType.Retract)
				{
					pathCircularMotion.MotionType = CamPathMotionType.Engage;
				}
				path.ModifyCircularMotion(pathCircularMotion, evenline.pathevent);
				// The cast assumes a Circular shape type always comes with an Arcpoint object; any
				// other runtime type raises InvalidCastException here, after the path event has
				// already been modified.
				Arcpoint arcpoint = (Arcpoint)evenline.linepoi;
				arcpoint.DIR = pathCircularMotion.Direction;
				arcpoint.MotionType = pathCircularMotion.MotionType;
				arcpoint.starpoint = point3d;
				arcpoint.endpoint = point3d2;
			}
			else
			{
				// Any shape type other than Linear, Circular or Helix ends in an exception naming
				// the type, before the path is touched.
				if (evenline.linepoi.ShapeType != CamPathMotionShapeType.Helix)
				{
					throw new Exception("Wrong Shap Type in motion lineline.Reave error: Type: " + evenline.linepoi.ShapeType);
				}
				PathHelixMotion pathHelixMotion = path.GetHelixMotion(evenline.pathevent);
				pathHelixMotion.EndPoint = CoordinateSystemMath2.CysPoi3MultMat4(evenline.linepoi.starpoint, mat4);
				if (pathHelixMotion.Direction == CamPathDir.Clockwise)
				{
					pathHelixMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathHelixMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathHelixMotion.Direction = CamPathDir.Clockwise;
				}
				if (pathHelixMotion.MotionType == CamPathMotionType.Approach)
				{
					pathHelixMotion.MotionType = CamPathMotionType.Departure;
				}
				else if (pathHelixMotion.MotionType == CamPathMotionType.Engage)
				{
					pathHelixMotion.MotionType = CamPathMotionType.Retract;
				}
				else if (pathHelixMotion.MotionType == CamPathMotionType.Departure)
				{
					pathHelixMotion.MotionType = CamPathMotionType.Approach;
				}
				else if (pathHelixMotion.MotionType == CamPathMotionType.Retract)
				{
					pathHelixMotion.MotionType = CamPathMotionType.Engage;
				}
				path.ModifyHelixMotion(pathHelixMotion, evenline.pathevent);
				// Same cast assumption as for arcs, here with Helixpoint for a Helix shape type.
				Helixpoint helixpoint = (Helixpoint)evenline.linepoi;
				helixpoint.DIR = pathHelixMotion.Direction;
				helixpoint.MotionType = pathHelixMotion.MotionType;
				helixpoint.starpoint = point3d;
				helixpoint.endpoint = point3d2;
			}
		}
		// Returns the same argument, so calls can be chained.
		return evenline;
	}

	/// <summary>
	/// Replaces the motion with a reversed copy typed Departure, whatever its old type was. Unlike
	/// Reave, the new end point is the cached start point with no transform. Arc and helix
	/// directions are flipped as in Reave.
	/// </summary>
	public static EVENTLINE ReaveToDeparture(this EVENTLINE evenline, Path path)
	{
		if (evenline.linepoi != null)
		{
			// Only the old end point needs saving; the new cached end is read back from the
			// motion's EndPoint, which now holds the old start.
			Point3d endpoint = evenline.linepoi.endpoint;
			bool flag = evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear;
			bool flag2 = evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular;
			bool flag3 = evenline.linepoi.ShapeType == CamPathMotionShapeType.Helix;
			if (flag)
			{
				PathLinearMotion pathLinearMotion = path.GetLinearMotion(evenline.pathevent);
				// In the linear branch the cached start and end are swapped as in the other
				// branches.
				pathLinearMotion.EndPoint = evenline.linepoi.starpoint;
				pathLinearMotion.MotionType = CamPathMotionType.Departure;
				// The new event goes in just before the old one, with the old event as the anchor,
				// so it has to be added before DeleteOneEvent removes that anchor.
				PathEvent pathevent = path.AddLinearMotion(pathLinearMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				// The wrapper must point at the inserted event because its old event has just been
				// deleted.
				evenline.pathevent = pathevent;
				evenline.linepoi.MotionType = pathLinearMotion.MotionType;
				evenline.linepoi.starpoint = endpoint;
				// Example: a cached move from A to B becomes a cached move from B to A, and the
				// path event now ends at A.
				evenline.linepoi.endpoint = pathLinearMotion.EndPoint;
			}
			else if (flag2)
			{
				PathCircularMotion pathCircularMotion = path.GetCircularMotion(evenline.pathevent);
				pathCircularMotion.EndPoint = evenline.linepoi.starpoint;
				if (pathCircularMotion.Direction == CamPathDir.Clockwise)
				{
					pathCircularMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathCircularMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathCircularMotion.Direction = CamPathDir.Clockwise;
				}
				pathCircularMotion.MotionType = CamPathMotionType.Departure;
				// Same add-then-delete order as the linear branch, for the same reason.
				PathEvent pathevent2 = path.AddCircularMotion(pathCircularMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				evenline.pathevent = pathevent2;
				// Throws InvalidCastException if the cached object is not an Arcpoint, at a point
				// where the old event is already gone.
				Arcpoint arcpoint = (Arcpoint)evenline.linepoi;
				arcpoint.DIR = pathCircularMotion.Direction;
				arcpoint.MotionType = pathCircularMotion.MotionType;
				arcpoint.starpoint = endpoint;
				arcpoint.endpoint = pathCircularMotion.EndPoint;
			}
			else
			{
				// The exception fires before any path call, so an unknown shape leaves the path
				// unchanged.
				if (!flag3)
				{
					throw new Exception("Wrong Shap Type in motion lineline.Reave error: Type: " + evenline.linepoi.ShapeType);
				}
				PathHelixMotion pathHelixMotion = path.GetHelixMotion(evenline.pathevent);
				pathHelixMotion.EndPoint = evenline.linepoi.starpoint;
				pathHelixMotion.MotionType = CamPathMotionType.Departure;
				if (pathHelixMotion.Direction == CamPathDir.Clockwise)
				{
					pathHelixMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathHelixMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathHelixMotion.Direction = CamPathDir.Clockwise;
				}
				PathEvent pathevent3 = path.AddHelixMotion(pathHelixMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				evenline.pathevent = pathevent3;
				Helixpoint helixpoint = (Helixpoint)evenline.linepoi;
				helixpoint.DIR = pathHelixMotion.Direction;
				helixpoint.MotionType = pathHelixMotion.MotionType;
				helixpoint.starpoint = endpoint;
				helixpoint.endpoint = pathHelixMotion.EndPoint;
			}
		}
		return evenline;
	}

	/// <summary>
	/// Same as ReaveToDeparture but marks the new move as Approach.
	/// </summary>
	public static EVENTLINE ReaveToAppro(this EVENTLINE evenline, Path path)
	{
		// Follows ReaveToDeparture step for step; only the motion type set on the new event
		// differs.
		if (evenline.linepoi != null)
		{
			Point3d endpoint = evenline.linepoi.endpoint;
			bool flag = evenline.linepoi.ShapeType == CamPathMotionShapeType.Linear;
			bool flag2 = evenline.linepoi.ShapeType == CamPathMotionShapeType.Circular;
			bool flag3 = evenline.linepoi.ShapeType == CamPathMotionShapeType.Helix;
			if (flag)
			{
				PathLinearMotion pathLinearMotion = path.GetLinearMotion(evenline.pathevent);
				// Example: a linear move cached from A to B becomes an Approach move ending at A,
				// and the cache then reads B to A.
				pathLinearMotion.EndPoint = evenline.linepoi.starpoint;
				pathLinearMotion.MotionType = CamPathMotionType.Approach;
				// Insert first, then delete, then repoint the wrapper; this order keeps the anchor
				// event alive for AddLinearMotion.
				PathEvent pathevent = path.AddLinearMotion(pathLinearMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				evenline.pathevent = pathevent;
				evenline.linepoi.MotionType = pathLinearMotion.MotionType;
				evenline.linepoi.starpoint = endpoint;
				evenline.linepoi.endpoint = pathLinearMotion.EndPoint;
			}
			else if (flag2)
			{
				PathCircularMotion pathCircularMotion = path.GetCircularMotion(evenline.pathevent);
				pathCircularMotion.EndPoint = evenline.linepoi.starpoint;
				if (pathCircularMotion.Direction == CamPathDir.Clockwise)
				{
					pathCircularMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathCircularMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathCircularMotion.Direction = CamPathDir.Clockwise;
				}
				pathCircularMotion.MotionType = CamPathMotionType.Approach;
				PathEvent pathevent2 = path.AddCircularMotion(pathCircularMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				evenline.pathevent = pathevent2;
				Arcpoint obj = (Arcpoint)evenline.linepoi;
				obj.DIR = pathCircularMotion.Direction;
				obj.MotionType = pathCircularMotion.MotionType;
				obj.starpoint = endpoint;
				obj.endpoint = pathCircularMotion.EndPoint;
			}
			else
			{
				if (!flag3)
				{
					throw new Exception("Wrong Shap Type in motion lineline.Reave error: Type: " + evenline.linepoi.ShapeType);
				}
				// The type is set before the direction flip here; the two settings are
				// independent, so the order has no effect.
				PathHelixMotion pathHelixMotion = path.GetHelixMotion(evenline.pathevent);
				pathHelixMotion.EndPoint = evenline.linepoi.starpoint;
				pathHelixMotion.MotionType = CamPathMotionType.Approach;
				if (pathHelixMotion.Direction == CamPathDir.Clockwise)
				{
					pathHelixMotion.Direction = CamPathDir.CounterClockwise;
				}
				else if (pathHelixMotion.Direction == CamPathDir.CounterClockwise)
				{
					pathHelixMotion.Direction = CamPathDir.Clockwise;
				}
				pathHelixMotion.MotionType = CamPathMotionType.Approach;
				PathEvent pathevent3 = path.AddHelixMotion(pathHelixMotion, CamPathToolpathEventLocation.Before, evenline.pathevent);
				path.DeleteOneEvent(evenline.pathevent);
				evenline.pathevent = pathevent3;
				Helixpoint helixpoint = (Helixpoint)evenline.linepoi;
				helixpoint.DIR = pathHelixMotion.Direction;
				helixpoint.MotionType = pathHelixMotion.MotionType;
				helixpoint.starpoint = endpoint;
				helixpoint.endpoint = pathHelixMotion.EndPoint;
			}
		}
		return evenline;
	}

	/// <summary>
	/// True when each coordinate differs by strictly less than 0.001, checked axis by axis.
	/// Example: (0,0,0) and (0.0005,0.0009,0) match, while (0,0,0) and (0.002,0,0) do not. A
	/// difference of exactly 0.001 also fails the strict test.
	/// </summary>
	public static bool IsSamePoint(this Point3d poi1, Point3d poi)
	{
		if (Math.Abs(poi1.X - poi.X) < 0.001)
		{
			if (Math.Abs(poi1.Y - poi.Y) < 0.001)
			{
				return Math.Abs(poi1.Z - poi.Z) < 0.001;
			}
		}
		// Reached as soon as the X or Y test fails; Z is checked only when both pass.
		return false;
	}
}
