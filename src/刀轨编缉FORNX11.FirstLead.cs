/*
 * Pulls the first complete lead-in-to-lead-out section out of an NX CAM tool path and returns it
 * as a LoopLea. GetFistLea reads the MCS of the given orient geometry and then walks the path's
 * toolpath events in order. Each motion becomes a Linepoint, Arcpoint or Helixpoint in MCS
 * coordinates, starting where the previous motion ended. A small state machine, keyed on the
 * motion type, files each segment into the loop's approach, strreps, cuts or departure buckets and
 * into the ordered leaevens list. The walk stops as soon as the first section is closed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;

public partial class 刀轨编缉FORNX11
{
    //*****得到一个切削操作的刀轨结构****
    public LoopLea GetFistLea(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        int NumberOfToolpathEvents;
        // A null path returns this empty LoopLea rather than throwing.
        LoopLea loop = new LoopLea();
        //检查路径是否为空
        if (path == null)
            return loop;

        NXOpen.CAM.MillOrientGeomBuilder mcsbuilder = (NXOpen.CAM.MillOrientGeomBuilder)CreateMillOrientGeomBuilder2(camSetup.CAMGroupCollection, mcs);
        NXOpen.CoordinateSystem coors = mcsbuilder.Mcs;
        // rm maps absolute coordinates into the MCS, and every motion endpoint below is passed
        // through it, so start, end and segment points stored in the loop are MCS-relative.
        Matrix4x4 rm = (Matrix4x4)GetMatrixAbsToMcs(coors);
        NumberOfToolpathEvents = path.NumberOfToolpathEvents;
        // The walk starts in the strreps state, which collects rapids and traversals seen before
        // any approach or cut.
        Leastate leastate = Leastate.strreps;
        // spoint holds the previous motion's end point and stays null until the first motion, so
        // that motion yields no segment and only fixes the loop's start point.
        NXOpen.Point3d? spoint = null;
        NXOpen.CAM.PathEvent tevent = (NXOpen.CAM.PathEvent)GetFirstEvent2(path);
        // num counts every event visited, motion or not, and is stored on each EVENTLINE as its
        // position from the start of the path.
        int num = 0;
        while (true)
        {
            NXOpen.CAM.CamPathToolpathEventType type = GetToolpathEventType2(path, tevent);
            if (type == NXOpen.CAM.CamPathToolpathEventType.Motion)
            {
                NXOpen.CAM.CamPathMotionType tytpe;
                NXOpen.CAM.CamPathMotionShapeType shape;
                NXOpen.Point3d endpoi;
                Linepoint linepoi = null;
                // tytpe (the motion type) drives the state machine below, while shape chooses
                // which segment class is built.
                path.IsToolpathEventAMotion(tevent, out tytpe, out shape);
                //判断该路径点是线性路径点，弧形路径点，还是螺旋路径点
                if (shape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                {
                    NXOpen.CAM.PathLinearMotion linemot = path.GetLinearMotion(tevent);
                    endpoi = TransformPoint(GetLinearEndPoint(linemot), rm);
                    // A segment is built only once a start point exists; for the first motion
                    // linepoi stays null.
                    if (spoint.HasValue)
                        linepoi = new Linepoint() { starpoint = spoint.Value, endpoint = endpoi, type = tytpe, feed = IsCustomFeedrate(linemot), shap = shape };
                }
                else if (shape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                {
                    NXOpen.CAM.PathCircularMotion cmot = (NXOpen.CAM.PathCircularMotion)GetCircularMotion5(path, tevent);
                    endpoi = TransformPoint(GetLinearEndPoint(cmot), rm);
                    // Besides the chained start and end points, an arc keeps the centre, radius,
                    // direction and axis of the circular motion.
                    if (spoint.HasValue)
                        linepoi = new Arcpoint() { CENT = GetArcCenter(cmot), Radius = GetArcRadius(cmot), starpoint = spoint.Value, endpoint = endpoi, DIR = cmot.Direction, ZVEC = GetArcAxis(cmot), type = tytpe, feed = IsCustomFeedrate(cmot), shap = shape };
                }
                else if (shape == NXOpen.CAM.CamPathMotionShapeType.Helical)
                {
                    NXOpen.CAM.PathHelixMotion helixmot = path.GetHelixMotion(tevent);
                    endpoi = TransformPoint(GetLinearEndPoint(helixmot), rm);
                    // A helix also records its revolution count in NUM; no feed flag is set for it
                    // here.
                    if (spoint.HasValue)
                        linepoi = new Helixpoint() { CENT = GetArcCenter(helixmot), Radius = GetArcRadius(helixmot), starpoint = spoint.Value, endpoint = endpoi, DIR = GetArcDirection(helixmot), ZVEC = GetArcAxis(helixmot), type = tytpe, NUM = GetRevolutionCount(helixmot), shap = shape };
                }
                else
                    throw new System.Exception("此操作路径点为" + shape.ToString() + "无法判断！");

                // Any shape other than linear, circular or helical has already thrown, so endpoi
                // is always assigned by this point.
                if (!spoint.HasValue)
                {
                    //第一个路径点作为刀轨起点
                    loop.stapoi = endpoi;
                    leastate = Leastate.strreps;
                }
                else
                {
                    // Each EVENTLINE keeps the raw PathEvent and a back reference to the loop it
                    // belongs to.
                    EVENTLINE event_line = new EVENTLINE();
                    event_line.pathevent = tevent;
                    event_line.linepoi = linepoi;
                    event_line.Lead = loop;
                    event_line.num = num;
                    switch (leastate)
                    {
                        // In this state, motion types not named below (for example Stepover,
                        // Retract or Departure) match no branch, so the event is dropped from
                        // every list.
                        case Leastate.strreps:
                            {
                                //过度区
                                if (tytpe == NXOpen.CAM.CamPathMotionType.Approach)
                                {
                                    loop.approach = event_line;
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.approach;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Engage || tytpe == NXOpen.CAM.CamPathMotionType.Cut || tytpe == NXOpen.CAM.CamPathMotionType.FirstCut)
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.cut;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Rapid || tytpe == NXOpen.CAM.CamPathMotionType.Traversal)
                                {
                                    leastate = Leastate.strreps;
                                    loop.strreps.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                }
                                break;
                            }
                        // An approach is kept only if a cutting-type motion follows it. Otherwise
                        // it is demoted: for Rapid, Approach, Rapid, both the approach and the
                        // second rapid land in strreps, approach is reset to null and the state
                        // returns to strreps.
                        case Leastate.approach:
                            {
                                //进刀
                                if (tytpe == NXOpen.CAM.CamPathMotionType.Engage || tytpe == NXOpen.CAM.CamPathMotionType.Cut || tytpe == NXOpen.CAM.CamPathMotionType.FirstCut || tytpe == NXOpen.CAM.CamPathMotionType.Stepover)
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.cut;
                                }
                                else
                                {
                                    leastate = Leastate.strreps;
                                    // The approach event already went into leaevens when it was
                                    // recorded, so only the new event is appended there.
                                    loop.strreps.Add(loop.approach);
                                    loop.strreps.Add(event_line);
                                    loop.approach = null;
                                    loop.leaevens.Add(event_line);
                                }
                                break;
                            }
                        // A Retract is still filed under cuts but switches to the retract state;
                        // loop.endpoi tracks the latest retract or departure end.
                        case Leastate.cut:
                            {
                                //切削区
                                if (tytpe == NXOpen.CAM.CamPathMotionType.Retract)
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.retract;
                                    loop.endpoi = endpoi;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Departure)
                                {
                                    loop.departure.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.departure;
                                    loop.endpoi = endpoi;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Traversal || tytpe == NXOpen.CAM.CamPathMotionType.Rapid)
                                    return loop;
                                else
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                }
                                break;
                            }
                        case Leastate.departure:
                            // The first motion after a departure ends the walk unrecorded, so the
                            // departure list holds a single event.
                            return loop;
                        default:
                            {
                                // Only the retract state reaches this handling. There, any motion
                                // type other than those listed throws an exception that includes
                                // the type name.
                                if (leastate != Leastate.retract)
                                    break;
                                //退刀状态
                                if (tytpe == NXOpen.CAM.CamPathMotionType.Departure)
                                {
                                    loop.departure.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.departure;
                                    loop.endpoi = endpoi;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Retract)
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    loop.endpoi = endpoi;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Stepover || tytpe == NXOpen.CAM.CamPathMotionType.Engage)
                                {
                                    loop.cuts.Add(event_line);
                                    loop.leaevens.Add(event_line);
                                    leastate = Leastate.cut;
                                }
                                else if (tytpe == NXOpen.CAM.CamPathMotionType.Traversal || tytpe == NXOpen.CAM.CamPathMotionType.Rapid)
                                    return loop;
                                else
                                    throw new System.Exception(GetObjectByTag(3062) + tytpe.ToString());
                                break;
                            }
                    }
                }
                // Every motion, recorded or not, becomes the start of the next segment; non-motion
                // events leave spoint unchanged.
                spoint = endpoi;
            }

            // The counter is checked after the event is handled. Once it reaches the path's event
            // count, the loop is returned as built so far, even if no closing motion was seen.
            if (num >= NumberOfToolpathEvents)
                return loop;

            tevent = tevent.GetNext();
            num++;
        }
    }
    public void CreateMarkLine(Point3d strpoi)
    {

    }
}
