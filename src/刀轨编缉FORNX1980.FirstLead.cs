/*
 * Splits the opening stretch of an NX CAM toolpath into a LoopLea that holds linking moves, an
 * approach, cuts and a departure. GetFistLea walks the path's events in order and turns each
 * motion's end point into machine-coordinate space. Consecutive motion end points become
 * Linepoint, Arcpoint or Helixpoint segments, each wrapped in an EVENTLINE. A Leastate value
 * carries the walk from linking moves through approach and cutting to departure. The walk stops at
 * the first rapid or traversal after cutting, at the first motion after a departure, or at the end
 * of the events.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Linq;
using NXOpen.CAM;
using System.Windows.Forms;
using NXOpen.Features;
using System.Drawing.Printing;
using NXOpen.BlockStyler;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Returns an empty LoopLea for a null path; otherwise the result's lists hold only the events
    /// classified before one of the stop conditions is reached.
    /// </summary>
    public LoopLea GetFistLea(NXOpen.CAM.OrientGeometry mcs, Path path)
    {
        LoopLea output = new LoopLea();
        if (path == null)
        {
            return output;
        }

        // Points are expressed relative to the MCS of the given orient geometry, so segment ends
        // can be compared with that coordinate system.
        NXOpen.CAM.MillOrientGeomBuilder millGeoms = (NXOpen.CAM.MillOrientGeomBuilder)CreateOrientGeomBuilder(GetCamGroupCollection(camSetup), mcs);
        NXOpen.CoordinateSystem WORKCSYS = (NXOpen.CoordinateSystem)GetMcs(millGeoms);
        Matrix4x4 worldMCSmatrix = GetMatrixAbsToMcs(WORKCSYS);
        // eventCount bounds the walk; index counts every event, motion or not, so non-motion
        // events still use up the count.
        int eventCount = GetToolpathEventCount(path);
        // The walk starts in the linking-move state, so the first segment can only open an
        // approach, begin cutting, or be stored as a linking move.
        Leastate LEAFlag = Leastate.strreps;
        // Null until the first motion is seen; a segment always needs a previous end point, so the
        // first motion yields no segment.
        NXOpen.Point3d? 起点 = null;
        PathEvent ievent = (PathEvent)GetFirstEvent4(path);
        int index = 0;
        CamPathMotionType motionType = default(CamPathMotionType);
        CamPathMotionShapeType shapeType = default(CamPathMotionShapeType);

        while (true)
        {
            // Only motion events are classified; other events are skipped, and the previous end
            // point carries across them.
            CamPathToolpathEventType pathEventType = GetToolpathEventType5(path, ievent);
            if (pathEventType == CamPathToolpathEventType.Motion)
            {
                path.IsToolpathEventAMotion(ievent, out motionType, out shapeType);
                Linepoint LINEdata = null;
                NXOpen.Point3d 终点;

                if (shapeType == CamPathMotionShapeType.Linear)
                {
                    PathLinearMotion linearMotion = (PathLinearMotion)GetLinearMotion9(path, ievent);
                    // End points of every shape are transformed the same way, so segments chain
                    // end to start within MCS space.
                    终点 = TransformPointByMatrix(GetLinearMotionEndPoint(linearMotion), worldMCSmatrix);
                    if (起点.HasValue)
                    {
                        LINEdata = new Linepoint
                        {
                            starpoint = 起点.Value,
                            endpoint = 终点,
                            type = motionType,
                            feed = IsCustomFeedrate(linearMotion),
                            shap = shapeType
                        };
                    }
                }
                else if (shapeType == CamPathMotionShapeType.Circular)
                {
                    PathCircularMotion circularMotion = (PathCircularMotion)GetCircularMotion8(path, ievent);
                    终点 = TransformPointByMatrix(GetLinearMotionEndPoint(circularMotion), worldMCSmatrix);
                    if (起点.HasValue)
                    {
                        LINEdata = new Arcpoint
                        {
                            CENT = circularMotion.ArcCenter,
                            Radius = circularMotion.ArcRadius,
                            starpoint = 起点.Value,
                            endpoint = 终点,
                            DIR = GetArcDirection(circularMotion),
                            ZVEC = GetArcAxis(circularMotion),
                            type = motionType,
                            feed = IsCustomFeedrate(circularMotion),
                            shap = shapeType
                        };
                    }
                }
                else if (shapeType == CamPathMotionShapeType.Helical)
                {
                    PathHelixMotion helixMotion = (PathHelixMotion)GetHelixMotion9(path, ievent);
                    终点 = TransformPointByMatrix(GetLinearMotionEndPoint(helixMotion), worldMCSmatrix);
                    if (起点.HasValue)
                    {
                        LINEdata = new Helixpoint
                        {
                            CENT = GetArcCenter(helixMotion),
                            Radius = GetArcRadius(helixMotion),
                            starpoint = 起点.Value,
                            endpoint = 终点,
                            DIR = helixMotion.Direction,
                            ZVEC = GetArcAxis(helixMotion),
                            type = motionType,
                            NUM = GetNumberOfRevolutions(helixMotion),
                            shap = shapeType
                        };
                    }
                }
                else
                {
                    // Any motion shape other than linear, circular or helical stops the walk with
                    // an exception.
                    throw new Exception(string.Concat(Resources2.StringTable.GetString(3010), shapeType.ToString()));
                }

                // The first motion only records the loop's start point and adds nothing to any
                // list.
                if (!起点.HasValue)
                {
                    output.stapoi = 终点;
                    LEAFlag = Leastate.strreps;
                }
                else
                {
                    // Every event list refers back to the same output object, and num keeps the
                    // event's position in the path.
                    EVENTLINE hk = new EVENTLINE();
                    hk.pathevent = ievent;
                    hk.linepoi = LINEdata;
                    hk.lea = output;
                    hk.num = index;

                    // Example: Rapid, Rapid, FirstCut, Engage, Cut, Departure, Rapid gives a start
                    // point from the first Rapid, then one linking move, then the approach, two
                    // cuts and one departure, and the last Rapid ends the walk.
                    if (LEAFlag == Leastate.strreps)
                    {
                        // In this state, motion types not tested here, such as Approach, Stepover
                        // or Departure, add nothing and leave the state as it is.
                        if (motionType == CamPathMotionType.FirstCut)
                        {
                            output.approach = hk;
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.approach;
                        }
                        else if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Retract)
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.Cut;
                        }
                        else if (motionType == CamPathMotionType.Rapid || motionType == CamPathMotionType.Traversal)
                        {
                            LEAFlag = Leastate.strreps;
                            output.strreps.Add(hk);
                            output.leaevens.Add(hk);
                        }
                    }
                    else if (LEAFlag == Leastate.approach)
                    {
                        // After FirstCut, an Approach or any cutting type confirms the approach
                        // and moves on to cutting.
                        if (motionType == CamPathMotionType.Engage || motionType == CamPathMotionType.Cut || motionType == CamPathMotionType.Retract || motionType == CamPathMotionType.Approach)
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.Cut;
                        }
                        else
                        {
                            // Any other type means the FirstCut did not lead into a cut, so it is
                            // moved to the linking moves and the approach slot is cleared.
                            LEAFlag = Leastate.strreps;
                            output.strreps.Add(output.approach);
                            output.strreps.Add(hk);
                            output.approach = null;
                            output.leaevens.Add(hk);
                        }
                    }
                    else if (LEAFlag == Leastate.Cut)
                    {
                        // Stepover counts as a cut but moves to the retract state; endpoi always
                        // holds the end of the latest Stepover or Departure move.
                        if (motionType == CamPathMotionType.Stepover)
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.retract;
                            output.endpoi = 终点;
                        }
                        else if (motionType == CamPathMotionType.Departure)
                        {
                            output.departure.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.departure;
                            output.endpoi = 终点;
                        }
                        else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
                        {
                            return output;
                        }
                        else
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                        }
                    }
                    else if (LEAFlag == Leastate.retract)
                    {
                        if (motionType == CamPathMotionType.Departure)
                        {
                            output.departure.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.departure;
                            output.endpoi = 终点;
                        }
                        else if (motionType == CamPathMotionType.Stepover)
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                            output.endpoi = 终点;
                        }
                        else if (motionType == CamPathMotionType.Approach || motionType == CamPathMotionType.Engage)
                        {
                            output.cuts.Add(hk);
                            output.leaevens.Add(hk);
                            LEAFlag = Leastate.Cut;
                        }
                        else if (motionType == CamPathMotionType.Traversal || motionType == CamPathMotionType.Rapid)
                        {
                            return output;
                        }
                        else
                        {
                            // Any motion type not handled after a stepover stops the walk with an
                            // exception that names the type.
                            throw new Exception((string)ConcatTwoStrings(ResolveTag(3062), motionType.ToString()));
                        }
                    }
                    else if (LEAFlag == Leastate.departure)
                    {
                        // After a departure, the next motion event returns at once, whatever its
                        // type, so the result holds at most one departure event.
                        return output;
                    }
                }

                // Updated for every motion, including ones that were not added to a list, so the
                // next segment starts where the tool actually is.
                起点 = 终点;
            }

            // This check runs after the event at index has been handled, so the walk also stops
            // here when a path ends without a rapid or departure.
            if (index >= eventCount)
            {
                return output;
            }
            ievent = (PathEvent)GetNextPathEvent(ievent);
            index++;
        }
    }
}
