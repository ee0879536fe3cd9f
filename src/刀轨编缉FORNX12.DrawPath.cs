/*
 * Turns an NX CAM tool path into line, arc and helix records grouped by motion type, then hands
 * each group to a builder. It walks the path's events from the first one. For each motion event it
 * transforms the end point by a matrix taken from the given MCS and pairs it with the previous
 * motion end point to form a segment. Engage, stepover and traversal segments are further split by
 * their custom feed rate flag. Only after the walk ends are the lists passed to
 * CreatelineParallel, CalcoArcdate, CreateArcBydate and CreateHeix, so an exception during the
 * walk leaves nothing built.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.IO;
using System;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Takes the MCS orient group and its tool path. Both matrices and the coordinate system come
    /// from that MCS, so segment coordinates and the later geometry calls share one frame.
    /// </summary>
    public void TranPathLin(NXOpen.CAM.OrientGeometry mcs, NXOpen.CAM.Path path)
    {
        // Cleared on entry, including when path is null and the method does nothing else.
        isBusy = false;
        bool Mac = path != null;
        if (Mac == true)
        {
            // The builder is made from the camSetup group collection, and the MCS coordinate
            // system is read from it. The two matrices below are derived from that coordinate
            // system.
            NXOpen.CAM.MillOrientGeomBuilder mmcsbuil = (NXOpen.CAM.MillOrientGeomBuilder)MakeMillOrientGeomBuilder(camSetup.CAMGroupCollection, mcs);

            //获取局部坐标系MCS
            NXOpen.CoordinateSystem mmcs = (NXOpen.CoordinateSystem)GetOrientMcs(mmcsbuil);

            //点坐标变换矩阵
            Matrix4 mbdl = (Matrix4)GetAbsToMcsMatrix(mmcs);

            //MCS到绝对坐标的矩阵
            Matrix4 mabs = (Matrix4)GetMatrixMcsToAbs(mmcs);

            //获取路径中第一个事件
            NXOpen.CAM.PathEvent mthpath = (NXOpen.CAM.PathEvent)GetFirstPathEvent(path);

            //初始化开始点
            System.Nullable<NXOpen.Point3d> starpoint = null;

            //事件记录
            int NUM = 0;

            //事件线路数量
            int PACOUNT = GetToolpathEventCount(path);

            //全部圆弧
            List<EVENTLINE> MARCALL = new List<EVENTLINE>();

            //直线
            List<EVENTLINE> MLINERAPID = new List<EVENTLINE>();
            // Lists ending in F hold segments whose Feed flag is true; the matching lists without
            // F hold the rest. Only engage, stepover and traversal get this split.
            List<EVENTLINE> MLINETRAVF = new List<EVENTLINE>();
            List<EVENTLINE> MLINETRAV = new List<EVENTLINE>();
            List<EVENTLINE> MLINEENG = new List<EVENTLINE>();
            List<EVENTLINE> MLINESTEP = new List<EVENTLINE>();
            List<EVENTLINE> MLINEENGF = new List<EVENTLINE>();
            List<EVENTLINE> MLINESTEPF = new List<EVENTLINE>();
            List<EVENTLINE> MLINEFIRST = new List<EVENTLINE>();
            List<EVENTLINE> MLINEDEPART = new List<EVENTLINE>();
            List<EVENTLINE> MLINECUT = new List<EVENTLINE>();

            //圆弧
            List<EVENTLINE> MARCRAPID = new List<EVENTLINE>();
            List<EVENTLINE> MARCTRAVF = new List<EVENTLINE>();
            List<EVENTLINE> MARCTRAV = new List<EVENTLINE>();
            List<EVENTLINE> MARCENG = new List<EVENTLINE>();
            List<EVENTLINE> MARCSTEP = new List<EVENTLINE>();
            List<EVENTLINE> MARCENGF = new List<EVENTLINE>();
            List<EVENTLINE> MARCSTEPF = new List<EVENTLINE>();
            List<EVENTLINE> MARCFIRST = new List<EVENTLINE>();
            List<EVENTLINE> MARCDEPART = new List<EVENTLINE>();
            List<EVENTLINE> MARCCUT = new List<EVENTLINE>();

            //螺旋线
            List<EVENTLINE> MHELIX = new List<EVENTLINE>();

            // Runs until NUM reaches PACOUNT. The check comes after the current event is handled,
            // so NUM is checked against PACOUNT once per event.
            while (true)
            {
                //获取当前事件
                NXOpen.CAM.CamPathToolpathEventType mesty = GetToolpathEventType3(path, mthpath);

                //如果是动作
                if (mesty == NXOpen.CAM.CamPathToolpathEventType.Motion)
                {

                    //声明当前是动作事件类型及该类型动作形状方式
                    CamPathMotionType type; CamPathMotionShapeType shap;

                    //确定动作类型和动作形状方式
                    path.IsToolpathEventAMotion(mthpath, out type, out shap);

                    //用来存储当前图素
                    Linepoint mPoint2 = null;

                    //当前图素终点
                    NXOpen.Point3d mEndPoint;

                    // Each branch sets mEndPoint before any segment is built. This lets the end
                    // point become the next start even when no segment is made.
                    switch (shap)
                    {
                        //判定运动类型是否为线性
                        case NXOpen.CAM.CamPathMotionShapeType.Linear:

                            //记录当前点的属性
                            NXOpen.CAM.PathLinearMotion mline = (NXOpen.CAM.PathLinearMotion)GetLinearMotion7(path, mthpath);

                            //计算线段终点位置
                            mEndPoint = BSPLINE.CoordinateMath.CysPoi3MultMat4(GetLinearMotionEnd(mline), mbdl);

                            //单独记录线段图素
                            if (starpoint.HasValue)
                            {
                                // No segment is made for the first motion event, because there is
                                // no start point yet. For example, motions A, B and C give only
                                // the segments A to B and B to C.
                                mPoint2 = new Linepoint()
                                {
                                    starpoint = starpoint.Value,
                                    endpoint = mEndPoint,
                                    MotionType = type,
                                    Feed = mline.IsCustomFeedrate,
                                    ShapeType = shap
                                };
                            }
                            break;

                        //判定运动类型是否为圆弧
                        case NXOpen.CAM.CamPathMotionShapeType.Circular:

                            //获取圆弧path事件属性
                            NXOpen.CAM.PathCircularMotion marc = (NXOpen.CAM.PathCircularMotion)ReadCircularMotion(path, mthpath);

                            //计算圆弧结束点绝对位置
                            mEndPoint = TransformPoint(GetLinearMotionEnd(marc), mbdl);

                            //单独记录圆弧图素
                            if (starpoint.HasValue)
                            {
                                // Unlike the end point, the center and axis are stored as read
                                // from the event and are not multiplied by mbdl. The arc builders
                                // later receive mmcs rather than a matrix.
                                mPoint2 = new Arcpoint()
                                {
                                    CENT = GetArcCenter(marc),
                                    Radius = GetArcRadius(marc),
                                    starpoint = starpoint.Value,
                                    endpoint = mEndPoint,
                                    DIR = GetArcDirection(marc),
                                    ZVEC = marc.ArcAxis,
                                    MotionType = type,
                                    Feed = HasCustomFeedrate(marc),
                                    ShapeType = shap
                                };
                            }
                            break;

                        //判定运动类型是否为螺旋线
                        case NXOpen.CAM.CamPathMotionShapeType.Helical:
                            // The helix event is read through two casts: its end point through the
                            // linear-motion view, and its center and axis through the
                            // circular-motion view.
                            NXOpen.CAM.PathHelixMotion mheix = (NXOpen.CAM.PathHelixMotion)ReadHelixMotion(path, mthpath);

                            //计算螺旋线结束点绝对位置
                            mEndPoint = TransformPoint(((NXOpen.CAM.PathLinearMotion)mheix).EndPoint, mbdl);

                            //单独记录螺旋线图素
                            if (starpoint.HasValue)
                            {
                                // Helix records set no Feed value and also keep the untransformed
                                // center and axis. NUM holds the revolution count from
                                // GetRevolutionCount.
                                mPoint2 = new Helixpoint()
                                {
                                    CENT = ((NXOpen.CAM.PathCircularMotion)mheix).ArcCenter,
                                    Radius = GetArcRadius(mheix),
                                    starpoint = starpoint.Value,
                                    endpoint = mEndPoint,
                                    DIR = GetArcDirection(mheix),
                                    ZVEC = ((NXOpen.CAM.PathCircularMotion)mheix).ArcAxis,
                                    MotionType = type,
                                    NUM = GetRevolutionCount(mheix),
                                    ShapeType = shap
                                };
                            }
                            break;

                        default:
                            // Any other shape type aborts the whole method. Because nothing is
                            // built until after the loop, no geometry is created for this path.
                            throw new Exception("不是因为" + shap.ToString());
                    }

                    // mPoint2 is null only for the first motion event, which only seeds starpoint.
                    if (mPoint2 != null)
                    {
                        // Number is the event index counted over all events, including non-motion
                        // ones, so the numbers of recorded segments can have gaps.
                        EVENTLINE mevent = new EVENTLINE() { pathevent = mthpath, linepoi = mPoint2, Number = NUM };

                        // Each segment goes into exactly one list for its shape. Arcs are also
                        // added to MARCALL.
                        switch (mPoint2.ShapeType)
                        {
                            //直线判定
                            case NXOpen.CAM.CamPathMotionShapeType.Linear:
                                switch (mPoint2.MotionType)
                                {
                                    //快速移刀；
                                    case NXOpen.CAM.CamPathMotionType.Rapid:
                                        MLINERAPID.Add(mevent);
                                        break;

                                    // Engage, stepover and traversal segments are split on Feed.
                                    // Rapid, first cut and departure segments go into a single
                                    // list each, whatever their Feed value.
                                    case NXOpen.CAM.CamPathMotionType.Engage:
                                        if (mPoint2.Feed == true)
                                            MLINEENGF.Add(mevent);
                                        else
                                            MLINEENG.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Stepover:
                                        if (mPoint2.Feed == true)
                                            MLINESTEPF.Add(mevent);
                                        else
                                            MLINESTEP.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.FirstCut:
                                        MLINEFIRST.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Departure:
                                        MLINEDEPART.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Traversal:
                                        if (mPoint2.Feed == true)
                                            MLINETRAVF.Add(mevent);
                                        else
                                            MLINETRAV.Add(mevent);
                                        break;

                                    // Every linear motion type not listed above goes into the cut
                                    // list.
                                    default:
                                        MLINECUT.Add(mevent);
                                        break;
                                }
                                break;

                            case NXOpen.CAM.CamPathMotionShapeType.Circular:
                                // The same EVENTLINE entry is placed both here and in its
                                // motion-type list. CalcoArcdate then sees every arc in one call.
                                MARCALL.Add(mevent);
                                switch (mPoint2.MotionType)
                                {
                                    //快速移刀；
                                    case NXOpen.CAM.CamPathMotionType.Rapid:
                                        MARCRAPID.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Engage:
                                        if (mPoint2.Feed == true)
                                            MARCENGF.Add(mevent);
                                        else
                                            MARCENG.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Stepover:
                                        if (mPoint2.Feed == true)
                                            MARCSTEPF.Add(mevent);
                                        else
                                            MARCSTEP.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.FirstCut:
                                        MARCFIRST.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Departure:
                                        MARCDEPART.Add(mevent);
                                        break;

                                    case NXOpen.CAM.CamPathMotionType.Traversal:
                                        if (mPoint2.Feed == true)
                                            MARCTRAVF.Add(mevent);
                                        else
                                            MARCTRAV.Add(mevent);
                                        break;

                                    default:
                                        MARCCUT.Add(mevent);
                                        break;
                                }
                                break;

                            //判定运动类型是否为螺旋线
                            case NXOpen.CAM.CamPathMotionShapeType.Helical:
                                // Helices are collected into one list regardless of motion type.
                                MHELIX.Add(mevent);
                                break;
                        }
                    }

                    //终点赋值给下一个图素的起始点
                    starpoint = new Nullable<Point3d>(mEndPoint);
                }

                // Handles PACOUNT of zero or less by stopping after the first event.
                if (NUM >= PACOUNT) break;

                //下一个事件
                mthpath = (NXOpen.CAM.PathEvent)GetNextPathEvent(mthpath);
                //累计数量
                NUM++;
            }

            //直线
            CreatelineParallel(mabs, MLINERAPID, NXOpen.CAM.CamPathMotionType.Rapid, true);
            // The boolean matches the list's feed split: true for F lists, false for the others.
            // Rapid, first cut and departure pass true, and cut passes false.
            CreatelineParallel(mabs, MLINETRAVF, NXOpen.CAM.CamPathMotionType.Traversal, true);
            CreatelineParallel(mabs, MLINETRAV, NXOpen.CAM.CamPathMotionType.Traversal, false);
            CreatelineParallel(mabs, MLINEENG, NXOpen.CAM.CamPathMotionType.Engage, false);
            CreatelineParallel(mabs, MLINESTEP, NXOpen.CAM.CamPathMotionType.Stepover, false);
            CreatelineParallel(mabs, MLINEENGF, NXOpen.CAM.CamPathMotionType.Engage, true);
            CreatelineParallel(mabs, MLINESTEPF, NXOpen.CAM.CamPathMotionType.Stepover, true);
            CreatelineParallel(mabs, MLINEFIRST, NXOpen.CAM.CamPathMotionType.FirstCut, true);
            CreatelineParallel(mabs, MLINEDEPART, NXOpen.CAM.CamPathMotionType.Departure, true);
            CreatelineParallel(mabs, MLINECUT, NXOpen.CAM.CamPathMotionType.Cut, false);

            //圆弧
            CalcoArcdate(mabs, mmcs, MARCALL);
            // CalcoArcdate is called with all arcs before any per-type arc creation. Arc creation
            // receives the coordinate system mmcs, whereas line creation received the matrix mabs.
            CreateArcBydate(mmcs, MARCRAPID, NXOpen.CAM.CamPathMotionType.Rapid, true);
            CreateArcBydate(mmcs, MARCTRAVF, NXOpen.CAM.CamPathMotionType.Traversal, true);
            CreateArcBydate(mmcs, MARCTRAV, NXOpen.CAM.CamPathMotionType.Traversal, false);
            CreateArcBydate(mmcs, MARCENG, NXOpen.CAM.CamPathMotionType.Engage, false);
            CreateArcBydate(mmcs, MARCSTEP, NXOpen.CAM.CamPathMotionType.Stepover, false);
            CreateArcBydate(mmcs, MARCENGF, NXOpen.CAM.CamPathMotionType.Engage, true);
            CreateArcBydate(mmcs, MARCSTEPF, NXOpen.CAM.CamPathMotionType.Stepover, true);
            CreateArcBydate(mmcs, MARCFIRST, NXOpen.CAM.CamPathMotionType.FirstCut, true);
            CreateArcBydate(mmcs, MARCDEPART, NXOpen.CAM.CamPathMotionType.Departure, true);
            CreateArcBydate(mmcs, MARCCUT, NXOpen.CAM.CamPathMotionType.Cut, false);

            //螺旋线
            CreateHeix(mmcs, MHELIX);
        }
    }
}
