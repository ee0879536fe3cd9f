/*
 * Turns a CAM tool path into drawn geometry, sorted by the shape and type of each motion.
 * TranPathLin reads the machining coordinate system from the given orientation geometry and builds
 * matrices both ways between it and absolute space. It then walks the path events once, converting
 * each motion's end point into machining coordinates and pairing it with the previous motion's end
 * point as its start. Each resulting record goes into a list chosen by shape (line, arc, helix),
 * motion type and custom-feed flag. Geometry is created only after the walk ends, so an
 * unsupported motion shape throws before anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.UF;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// mcs is used only to create the builder whose Mcs becomes the working frame. When path is
    /// null the method does nothing beyond clearing stopRequested.
    /// </summary>
    public void TranPathLin(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        // Cleared on every call before the null check, so it is reset even when no path is given.
        stopRequested = false;

        // 检查传入的 path 是否有效
        if (path != null)
        {
            // 使用指定的坐标系创建一个 MillOrientGeomBuilder 对象
            NXOpen.CAM.MillOrientGeomBuilder mcsbulid = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);

            // 获取加工坐标系
            NXOpen.CoordinateSystem mcsCsys = mcsbulid.Mcs;

            // 绝对坐标系到加工坐标系的变换矩阵
            Matrix4x4 XXCS = BSPLINE.CoordinateSystemUtils.GetMat4AbsToMcs(mcsCsys);

            // 加工坐标系到绝对坐标系的变换矩阵
            Matrix4x4 mcsToAbs = GetMcsToAbsMatrix(mcsCsys);

            // 获取刀路的第一个事件
            NXOpen.CAM.PathEvent pathevent = path.GetFirstEvent();

            // Stays null until the first motion event has been read. The first motion therefore
            // yields no segment: it only supplies the start point for the second motion.
            Point3d? starpoint = null; //上一个运动的终点（加工坐标系）
            // Counts every visited event, motion or not, and is stored as num on each record, so
            // it is the event's position along the path rather than a count of segments.
            int number = 0;
            // Upper bound for the walk; the loop compares number against it after each event is
            // handled.
            int eventCount = path.NumberOfToolpathEvents;

            // 圆弧运动的全部事件
            List<EVENTLINE> Arccenterlist = new List<EVENTLINE>();

            // 直线运动，按运动类型和进给分组
            List<EVENTLINE> lineRapid = new List<EVENTLINE>();
            // Engage, Stepover and Traversal each get a feed list and a no-feed list, chosen by
            // IsCustomFeedrate. Rapid, FirstCut and Departure each have only one list.
            List<EVENTLINE> lineTraversalFeed = new List<EVENTLINE>();
            List<EVENTLINE> lineTraversal = new List<EVENTLINE>();
            List<EVENTLINE> lineEngage = new List<EVENTLINE>();
            List<EVENTLINE> lineStepover = new List<EVENTLINE>();
            List<EVENTLINE> lineEngageFeed = new List<EVENTLINE>();
            List<EVENTLINE> lineStepoverFeed = new List<EVENTLINE>();
            List<EVENTLINE> lineFirstCut = new List<EVENTLINE>();
            List<EVENTLINE> lineDeparture = new List<EVENTLINE>();
            List<EVENTLINE> lineOther = new List<EVENTLINE>();

            // 圆弧运动，按运动类型和进给分组
            List<EVENTLINE> arcRapid = new List<EVENTLINE>();
            List<EVENTLINE> arcTraversalFeed = new List<EVENTLINE>();
            List<EVENTLINE> arcTraversal = new List<EVENTLINE>();
            List<EVENTLINE> arcEngage = new List<EVENTLINE>();
            List<EVENTLINE> arcStepover = new List<EVENTLINE>();
            List<EVENTLINE> arcEngageFeed = new List<EVENTLINE>();
            List<EVENTLINE> arcStepoverFeed = new List<EVENTLINE>();
            List<EVENTLINE> arcFirstCut = new List<EVENTLINE>();
            List<EVENTLINE> arcDeparture = new List<EVENTLINE>();
            List<EVENTLINE> arcOther = new List<EVENTLINE>();

            // Helixlist 用于存储与螺旋运动相关的事件行
            List<EVENTLINE> Helixlist = new List<EVENTLINE>();

            // Out parameters filled by IsToolpathEventAMotion and reused on every iteration; they
            // are read only inside the motion branch.
            NXOpen.CAM.CamPathMotionType eventtype;
            NXOpen.CAM.CamPathMotionShapeType eventtypeshape;

            // Leaves only through the event-count break below or through the exception for an
            // unknown shape.
            while (true)
            {
                // Non-motion events skip this whole block, so starpoint is left unchanged. The
                // next motion then starts from the end of the last motion, across any events in
                // between.
                if (path.GetToolpathEventType(pathevent) == NXOpen.CAM.CamPathToolpathEventType.Motion)
                {
                    path.IsToolpathEventAMotion(pathevent, out eventtype, out eventtypeshape);

                    // Stays null for the first motion, so that motion is never added to a list.
                    Linepoint linepoints = null;
                    Point3d endpoint; //本运动的终点（加工坐标系）

                    // Branches on shape: a linear event becomes a Linepoint, a circular one an
                    // Arcpoint, a helical one a Helixpoint, all held in the same Linepoint
                    // variable.
                    if (eventtypeshape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                    {
                        NXOpen.CAM.PathLinearMotion A = path.GetLinearMotion(pathevent); //! motion类型
                        // A.EndPoint is taken through XXCS into machining coordinates, so
                        // starpoint and endpoint share that frame for every shape.
                        endpoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(A.EndPoint, XXCS);

                        if (starpoint.HasValue)
                        {
                            linepoints = new Linepoint()
                            {
                                starpoint = starpoint.Value,
                                endpoint = endpoint,
                                type = eventtype,
                                feed = A.IsCustomFeedrate,
                                shap = eventtypeshape
                            };
                        }
                    }
                    else if (eventtypeshape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                    {
                        NXOpen.CAM.PathCircularMotion A = path.GetCircularMotion(pathevent); //! motion类型
                        // The circular end point goes through TransformPointByMatrix with the same
                        // XXCS matrix used for the other shapes.
                        endpoint = TransformPointByMatrix(A.EndPoint, XXCS);

                        if (starpoint.HasValue)
                        {
                            // CENT and ZVEC come straight from GetArcCenter and A.ArcAxis; only
                            // the end point gets the XXCS conversion here.
                            linepoints = new Arcpoint()
                            {
                                CENT = GetArcCenter(A),
                                Radius = A.ArcRadius,
                                starpoint = starpoint.Value,
                                endpoint = endpoint,
                                DIR = GetArcDirection(A),
                                ZVEC = A.ArcAxis,
                                type = eventtype,
                                feed = A.IsCustomFeedrate,
                                shap = eventtypeshape
                            };
                        }
                    }
                    else if (eventtypeshape == NXOpen.CAM.CamPathMotionShapeType.Helix)
                    {
                        NXOpen.CAM.PathHelixMotion A = path.GetHelixMotion(pathevent); //! motion类型
                        endpoint = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(A.EndPoint, XXCS);

                        if (starpoint.HasValue)
                        {
                            // feed is not set for helices, and NUM comes from
                            // GetNumberOfRevolutions. Helix records are later kept in one list
                            // whatever their motion type.
                            linepoints = new Helixpoint()
                            {
                                CENT = GetArcCenter(A),
                                Radius = A.ArcRadius,
                                starpoint = starpoint.Value,
                                endpoint = endpoint,
                                DIR = GetArcDirection(A),
                                ZVEC = A.ArcAxis,
                                type = eventtype,
                                NUM = GetNumberOfRevolutions(A),
                                shap = eventtypeshape
                            };
                        }
                    }
                    else
                    {
                        // Thrown inside the walk, so no line, arc or helix is created for any part
                        // of the path. The message joins the resolved text for 3010 with the shape
                        // name.
                        throw new Exception((string)ResolveTag(3010) + eventtypeshape.ToString());
                    }

                    // Built for every motion, but added to a list only when linepoints is set. For
                    // the first motion it is dropped.
                    EVENTLINE eventLine = new EVENTLINE()
                    {
                        pathevent = pathevent,
                        linepoi = linepoints,
                        num = number
                    };

                    if (linepoints != null)
                    {
                        if (linepoints.shap == NXOpen.CAM.CamPathMotionShapeType.Linear)
                        {
                            // Example: a linear Engage motion whose IsCustomFeedrate is true goes
                            // to lineEngageFeed, and with false it goes to lineEngage. A linear
                            // Rapid goes to lineRapid whatever its feed flag.
                            switch (linepoints.type)
                            {
                                case NXOpen.CAM.CamPathMotionType.Rapid:
                                    lineRapid.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Engage:
                                    if (linepoints.feed)
                                    {
                                        lineEngageFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        lineEngage.Add(eventLine);
                                    }
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Stepover:
                                    if (linepoints.feed)
                                    {
                                        lineStepoverFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        lineStepover.Add(eventLine);
                                    }
                                    break;

                                case NXOpen.CAM.CamPathMotionType.FirstCut:
                                    lineFirstCut.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Departure:
                                    lineDeparture.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Traversal:
                                    if (linepoints.feed)
                                    {
                                        lineTraversalFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        lineTraversal.Add(eventLine);
                                    }
                                    break;

                                // Catches Cut and every other type not listed above. These are
                                // later drawn with the Cut type.
                                default:
                                    lineOther.Add(eventLine);
                                    break;
                            }
                        }
                        else if (linepoints.shap == NXOpen.CAM.CamPathMotionShapeType.Circular)
                        {
                            // Every arc is also kept in Arccenterlist, in path order, besides the
                            // type list it is sorted into below.
                            Arccenterlist.Add(eventLine);

                            switch (linepoints.type)
                            {
                                case NXOpen.CAM.CamPathMotionType.Rapid:
                                    arcRapid.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Engage:
                                    if (linepoints.feed)
                                    {
                                        arcEngageFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        arcEngage.Add(eventLine);
                                    }
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Stepover:
                                    if (linepoints.feed)
                                    {
                                        arcStepoverFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        arcStepover.Add(eventLine);
                                    }
                                    break;

                                case NXOpen.CAM.CamPathMotionType.FirstCut:
                                    arcFirstCut.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Departure:
                                    arcDeparture.Add(eventLine);
                                    break;

                                case NXOpen.CAM.CamPathMotionType.Traversal:
                                    if (linepoints.feed)
                                    {
                                        arcTraversalFeed.Add(eventLine);
                                    }
                                    else
                                    {
                                        arcTraversal.Add(eventLine);
                                    }
                                    break;

                                default:
                                    arcOther.Add(eventLine);
                                    break;
                            }
                        }
                        else if (linepoints.shap == NXOpen.CAM.CamPathMotionShapeType.Helix)
                        {
                            Helixlist.Add(eventLine);
                        }
                    }

                    // Runs for every motion, whether or not a record was stored, so this end point
                    // becomes the start of the next motion of any shape.
                    starpoint = endpoint;
                }

                // The test follows the handling of the current event. With eventCount 3, events
                // numbered 0, 1, 2 and 3 are handled, and the loop stops before fetching a fifth
                // event.
                if (number >= eventCount)
                {
                    break;
                }

                // Advances to the following event; number is raised to match it.
                pathevent = (NXOpen.CAM.PathEvent)GetNextPathEvent(pathevent);
                number = number + 1;
            }

            // 生成直线
            CreatelineParallel(mcsToAbs, lineRapid, NXOpen.CAM.CamPathMotionType.Rapid, true);
            CreatelineParallel(mcsToAbs, lineTraversalFeed, NXOpen.CAM.CamPathMotionType.Traversal, true);
            CreatelineParallel(mcsToAbs, lineTraversal, NXOpen.CAM.CamPathMotionType.Traversal, false);
            CreatelineParallel(mcsToAbs, lineEngage, NXOpen.CAM.CamPathMotionType.Engage, false);
            CreatelineParallel(mcsToAbs, lineStepover, NXOpen.CAM.CamPathMotionType.Stepover, false);
            CreatelineParallel(mcsToAbs, lineEngageFeed, NXOpen.CAM.CamPathMotionType.Engage, true);
            CreatelineParallel(mcsToAbs, lineStepoverFeed, NXOpen.CAM.CamPathMotionType.Stepover, true);
            CreatelineParallel(mcsToAbs, lineFirstCut, NXOpen.CAM.CamPathMotionType.FirstCut, true);
            CreatelineParallel(mcsToAbs, lineDeparture, NXOpen.CAM.CamPathMotionType.Departure, true);
            // lineOther holds Cut and all other unlisted types and is drawn as Cut with false.
            CreatelineParallel(mcsToAbs, lineOther, NXOpen.CAM.CamPathMotionType.Cut, false);

            // 生成圆弧
            CalcoArcdate(mcsToAbs, mcsCsys, Arccenterlist);
            // Arc lists receive the coordinate system itself instead of the mcsToAbs matrix used
            // for lines. The last argument follows the same pattern as for lines.
            CreateArcBydate(mcsCsys, arcRapid, NXOpen.CAM.CamPathMotionType.Rapid, true);
            CreateArcBydate(mcsCsys, arcTraversalFeed, NXOpen.CAM.CamPathMotionType.Traversal, true);
            CreateArcBydate(mcsCsys, arcTraversal, NXOpen.CAM.CamPathMotionType.Traversal, false);
            CreateArcBydate(mcsCsys, arcEngage, NXOpen.CAM.CamPathMotionType.Engage, false);
            CreateArcBydate(mcsCsys, arcStepover, NXOpen.CAM.CamPathMotionType.Stepover, false);
            CreateArcBydate(mcsCsys, arcEngageFeed, NXOpen.CAM.CamPathMotionType.Engage, true);
            CreateArcBydate(mcsCsys, arcStepoverFeed, NXOpen.CAM.CamPathMotionType.Stepover, true);
            CreateArcBydate(mcsCsys, arcFirstCut, NXOpen.CAM.CamPathMotionType.FirstCut, true);
            CreateArcBydate(mcsCsys, arcDeparture, NXOpen.CAM.CamPathMotionType.Departure, true);
            CreateArcBydate(mcsCsys, arcOther, NXOpen.CAM.CamPathMotionType.Cut, false);

            // 生成螺旋线
            CreateHeix(mcsCsys, Helixlist);
        }
    }
}
