/*
 * Turns a dictionary of tool-path events into drawn lines and arcs. Each public entry point gets
 * the machining coordinate system from the given orient geometry through a temporary builder and
 * derives its MCS-to-absolute matrix. It then sorts the events into lists by shape (linear or
 * circular), motion type and the Feed flag. Linear lists go straight to the line-drawing helpers,
 * together with a motion type and a Feed value. Circular events first pass through CalcoArcdate,
 * which attaches an Arcdate (centre, in-plane axes, radius, start and end angles) to each one, and
 * only then reach the arc-drawing helpers. The static vector helpers build the local arc frame
 * that those angles are measured in.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.Routing;
using NXOpen.UF;
using NXOpenUI;
using NXOpen.Assemblies;
using System.Resources;
using NXOpen.Utilities;
using NXOpen.Drawings;
using System.Media;
using System.Management;
using BSPLINE;
#endregion

public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// 以Event为基础生成线
    /// </summary>
    /// <param name="mcs">加工坐标系</param>
    /// <param name="evens">Event信息</param>
    public void CreateCutLine(NXOpen.CAM.OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        secondButton.Label = "生成 Event线 完成";
        // The builder is needed only to reach the group's Mcs. It is destroyed once mat41 is
        // computed, and cyc is still passed on for the arc data afterward.
        NXOpen.CAM.MillOrientGeomBuilder builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        NXOpen.CartesianCoordinateSystem cyc = builder.Mcs;
        Matrix4x4 mat41 = CoordinateSystemTransforms.CysGetMat4McsToAbs(cyc);
        builder.Destroy();

        // levens collects every circular event, whatever its motion type, so that CalcoArcdate
        // covers all arcs. Most other lists pair one motion type with one Feed value, so each one
        // is drawn by its own call.
        List<EVENTLINE> levens = new List<EVENTLINE>();
        List<EVENTLINE> liparals = new List<EVENTLINE>();//平行线Rapid
        List<EVENTLINE> lipfparalr = new List<EVENTLINE>();//平行线
        List<EVENTLINE> lpfparalrr = new List<EVENTLINE>();
        List<EVENTLINE> lpf90paral = new List<EVENTLINE>();
        List<EVENTLINE> lpf90paralfr = new List<EVENTLINE>();
        List<EVENTLINE> lpf270part = new List<EVENTLINE>();
        List<EVENTLINE> lpf270partr = new List<EVENTLINE>();
        List<EVENTLINE> larcpf = new List<EVENTLINE>();
        List<EVENTLINE> larcpr = new List<EVENTLINE>();//圆弧快速
        List<EVENTLINE> larccr = new List<EVENTLINE>();
        List<EVENTLINE> larcclr = new List<EVENTLINE>();
        List<EVENTLINE> larcrr = new List<EVENTLINE>();
        List<EVENTLINE> larc180r = new List<EVENTLINE>();
        List<EVENTLINE> larc180fr = new List<EVENTLINE>();
        List<EVENTLINE> larc90pr = new List<EVENTLINE>();
        List<EVENTLINE> larc90pfr = new List<EVENTLINE>();
        List<EVENTLINE> larc270pr = new List<EVENTLINE>();
        List<EVENTLINE> larc270pfr = new List<EVENTLINE>();
        List<EVENTLINE> larcbug = new List<EVENTLINE>();
        List<EVENTLINE> larcallbug = new List<EVENTLINE>();
        foreach (KeyValuePair<int, EVENTLINE> d in evens)
        {
            EVENTLINE e = d.Value;
            // Copies the dictionary key into the event's Number before the event is sorted.
            e.Number = d.Key;
            // An event with a null linepoi, or with a shape other than Linear or Circular, matches
            // no list and is not drawn.
            if (e.linepoi != null)
            {
                if (e.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    switch (e.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid://平行线 快速
                            liparals.Add(e);
                            break;
                        // Feed true and Feed false motions of the same type go to separate lists,
                        // so each drawing call can pass the matching bool.
                        case CamPathMotionType.FirstCut:
                            {//进给
                                if (e.linepoi.Feed) lpfparalrr.Add(e);
                                else lipfparalr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Engage:
                            {//进给
                                if (e.linepoi.Feed) lpf90paralfr.Add(e);
                                else lpf90paral.Add(e);
                            }
                            break;
                        case CamPathMotionType.Stepover:
                            {//进给
                                if (e.linepoi.Feed) lpf270partr.Add(e);
                                else lpf270part.Add(e);
                            }
                            break;

                        // Approach and Retract lines are not split by Feed; their lists are drawn
                        // with true whatever the Feed flag was.
                        case CamPathMotionType.Approach:
                            larcclr.Add(e);
                            break;
                        case CamPathMotionType.Retract://退刀线
                            larccr.Add(e);
                            break;
                        default:
                            larcallbug.Add(e);
                            break;
                    }
                }
                else if (e.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    // Each circular case adds the event to levens first, so every arc list below
                    // is a subset of levens.
                    switch (e.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid://圆弧快速
                            {
                                levens.Add(e);
                                larcpr.Add(e);
                            }
                            break;
                        case CamPathMotionType.FirstCut:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc90pfr.Add(e);
                                else larc90pr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Engage:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc270pfr.Add(e);
                                else larc270pr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Stepover:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc180fr.Add(e);
                                else larc180r.Add(e);
                            }
                            break;
                        case CamPathMotionType.Approach:
                            {
                                levens.Add(e);
                                larcrr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Retract://退刀线
                            {
                                levens.Add(e);
                                larcpf.Add(e);
                            }
                            break;
                        default:
                            {
                                levens.Add(e);
                                larcbug.Add(e);
                            }
                            break;
                    }
                }
            }
        }
        //创建line
        CreatelineParallel(mat41, liparals, CamPathMotionType.Rapid, true);//平行快速
        CreatelineParallel(mat41, lpfparalrr, CamPathMotionType.FirstCut, true);
        CreatelineParallel(mat41, lipfparalr, CamPathMotionType.FirstCut, false);
        CreatelineParallel(mat41, lpf90paral, CamPathMotionType.Engage, false);
        CreatelineParallel(mat41, lpf270part, CamPathMotionType.Stepover, false);
        CreatelineParallel(mat41, lpf90paralfr, CamPathMotionType.Engage, true);
        CreatelineParallel(mat41, lpf270partr, CamPathMotionType.Stepover, true);
        CreatelineParallel(mat41, larccr, CamPathMotionType.Retract, true);//退刀线
        CreatelineParallel(mat41, larcclr, CamPathMotionType.Approach, true);

        //创建圆弧---计算圆弧的信息
        CalcoArcdate(mat41, cyc, levens);

        CreateArcBydate(cyc, larcpr, CamPathMotionType.Rapid, true);
        CreateArcBydate(cyc, larc90pfr, CamPathMotionType.FirstCut, true);
        CreateArcBydate(cyc, larc90pr, CamPathMotionType.FirstCut, false);
        CreateArcBydate(cyc, larc270pr, CamPathMotionType.Engage, false);
        CreateArcBydate(cyc, larc180r, CamPathMotionType.Stepover, false);
        CreateArcBydate(cyc, larc270pfr, CamPathMotionType.Engage, true);
        CreateArcBydate(cyc, larc180fr, CamPathMotionType.Stepover, true);
        CreateArcBydate(cyc, larcpf, CamPathMotionType.Retract, true);//退刀线 圆弧
        CreateArcBydate(cyc, larcrr, CamPathMotionType.Approach, true);
    }
    /// <summary>
    /// 生成全部line
    /// </summary>
    /// <param name="mcs">加工坐标系</param>
    /// <param name="evens">Event信息</param>
    public void CreateCut(NXOpen.CAM.OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        // Sorts exactly as CreateCutLine does, with two differences: the loop can stop after the
        // first entry when isEditing is set, and motion types that match no case are also drawn,
        // as Cut motion with false.
        secondButton.Label = "生成 Event线 完成";
        NXOpen.CAM.MillOrientGeomBuilder builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        NXOpen.CartesianCoordinateSystem cyc = builder.Mcs;
        Matrix4x4 mat41 = CoordinateSystemTransforms.CysGetMat4McsToAbs(cyc);
        builder.Destroy();

        List<EVENTLINE> levens = new List<EVENTLINE>();
        List<EVENTLINE> liparals = new List<EVENTLINE>();//平行线Rapid
        List<EVENTLINE> lipfparalr = new List<EVENTLINE>();//平行线
        List<EVENTLINE> lpfparalrr = new List<EVENTLINE>();
        List<EVENTLINE> lpf90paral = new List<EVENTLINE>();
        List<EVENTLINE> lpf90paralfr = new List<EVENTLINE>();
        List<EVENTLINE> lpf270part = new List<EVENTLINE>();
        List<EVENTLINE> lpf270partr = new List<EVENTLINE>();
        List<EVENTLINE> larcpf = new List<EVENTLINE>();
        List<EVENTLINE> larcpr = new List<EVENTLINE>();//圆弧快速
        List<EVENTLINE> larccr = new List<EVENTLINE>();
        List<EVENTLINE> larcclr = new List<EVENTLINE>();
        List<EVENTLINE> larcrr = new List<EVENTLINE>();
        List<EVENTLINE> larc180r = new List<EVENTLINE>();
        List<EVENTLINE> larc180fr = new List<EVENTLINE>();
        List<EVENTLINE> larc90pr = new List<EVENTLINE>();
        List<EVENTLINE> larc90pfr = new List<EVENTLINE>();
        List<EVENTLINE> larc270pr = new List<EVENTLINE>();
        List<EVENTLINE> larc270pfr = new List<EVENTLINE>();
        List<EVENTLINE> larcbug = new List<EVENTLINE>();
        List<EVENTLINE> larcallbug = new List<EVENTLINE>();
        foreach (KeyValuePair<int, EVENTLINE> d in evens)
        {
            EVENTLINE e = d.Value;
            e.Number = d.Key;
            if (e.linepoi != null)
            {
                if (e.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    switch (e.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid://平行线 快速
                            liparals.Add(e);
                            break;
                        case CamPathMotionType.FirstCut:
                            {
                                if (e.linepoi.Feed) lpfparalrr.Add(e);
                                else lipfparalr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Engage:
                            {
                                if (e.linepoi.Feed) lpf90paralfr.Add(e);
                                else lpf90paral.Add(e);
                            }
                            break;
                        case CamPathMotionType.Stepover:
                            {
                                if (e.linepoi.Feed) lpf270partr.Add(e);
                                else lpf270part.Add(e);
                            }
                            break;
                        case CamPathMotionType.Approach:
                            larcclr.Add(e);
                            break;
                        case CamPathMotionType.Retract://退刀线
                            larccr.Add(e);
                            break;
                        default:
                            larcallbug.Add(e);
                            break;
                    }
                }
                else if (e.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    switch (e.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid://圆弧快速
                            {
                                levens.Add(e);
                                larcpr.Add(e);
                            }
                            break;
                        case CamPathMotionType.FirstCut:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc90pfr.Add(e);
                                else larc90pr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Engage:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc270pfr.Add(e);
                                else larc270pr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Stepover:
                            {
                                levens.Add(e);
                                if (e.linepoi.Feed) larc180fr.Add(e);
                                else larc180r.Add(e);
                            }
                            break;
                        case CamPathMotionType.Approach:
                            {
                                levens.Add(e);
                                larcrr.Add(e);
                            }
                            break;
                        case CamPathMotionType.Retract://退刀线
                            {
                                levens.Add(e);
                                larcpf.Add(e);
                            }
                            break;
                        default:
                            {
                                levens.Add(e);
                                larcbug.Add(e);
                            }
                            break;
                    }
                }
            }
            // With isEditing set, only the first entry in the dictionary's enumeration order is
            // sorted, so at most one event reaches the drawing calls.
            if (isEditing) break;
        }
        //创建line
        CreatelineParallel(mat41, liparals, CamPathMotionType.Rapid, true);//平行快速
        CreatelineParallel(mat41, lpfparalrr, CamPathMotionType.FirstCut, true);
        CreatelineParallel(mat41, lipfparalr, CamPathMotionType.FirstCut, false);
        CreatelineParallel(mat41, lpf90paral, CamPathMotionType.Engage, false);
        CreatelineParallel(mat41, lpf270part, CamPathMotionType.Stepover, false);
        CreatelineParallel(mat41, lpf90paralfr, CamPathMotionType.Engage, true);
        CreatelineParallel(mat41, lpf270partr, CamPathMotionType.Stepover, true);
        CreatelineParallel(mat41, larccr, CamPathMotionType.Retract, true);//退刀线
        CreatelineParallel(mat41, larcclr, CamPathMotionType.Approach, true);

        // Linear motions whose type matched no case above are drawn here as Cut with false,
        // whatever their Feed flag.
        CreatelineParallel(mat41, larcallbug, CamPathMotionType.Cut, false);
        //创建圆弧---计算圆弧的信息
        CalcoArcdate(mat41, cyc, levens);

        CreateArcBydate(cyc, larcpr, CamPathMotionType.Rapid, true);
        CreateArcBydate(cyc, larc90pfr, CamPathMotionType.FirstCut, true);
        CreateArcBydate(cyc, larc90pr, CamPathMotionType.FirstCut, false);
        CreateArcBydate(cyc, larc270pr, CamPathMotionType.Engage, false);
        CreateArcBydate(cyc, larc180r, CamPathMotionType.Stepover, false);
        CreateArcBydate(cyc, larc270pfr, CamPathMotionType.Engage, true);
        CreateArcBydate(cyc, larc180fr, CamPathMotionType.Stepover, true);
        CreateArcBydate(cyc, larcpf, CamPathMotionType.Retract, true);//退刀线 圆弧
        CreateArcBydate(cyc, larcrr, CamPathMotionType.Approach, true);
        // Circular motions whose type matched no case are drawn as Cut with false. Their date was
        // set by the CalcoArcdate call above, because levens includes them.
        CreateArcBydate(cyc, larcbug, CamPathMotionType.Cut, false);
    }
    /// <summary>
    /// Simplified variant. It skips every Cut motion and splits the rest only by shape and Feed.
    /// Every line is drawn with CreatelineQK and every arc with CreateArcQK, both using the motion
    /// type Rapid, with the bool carrying the Feed value. As in CreateCut, isEditing limits the
    /// work to the first entry.
    /// </summary>
    public void CreateCutLineQK(NXOpen.CAM.OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        secondButton.Label = "生成 Event线 完成";
        NXOpen.CAM.MillOrientGeomBuilder builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        NXOpen.CartesianCoordinateSystem cyc = builder.Mcs;
        Matrix4x4 mat41 = CoordinateSystemTransforms.CysGetMat4McsToAbs(cyc);
        builder.Destroy();

        List<EVENTLINE> liparals = new List<EVENTLINE>();//平行线Rapid
        List<EVENTLINE> lpfparalrr = new List<EVENTLINE>();//平行线
        List<EVENTLINE> larcpfr = new List<EVENTLINE>();//圆弧
        List<EVENTLINE> larcpf = new List<EVENTLINE>();//圆弧
        foreach (KeyValuePair<int, EVENTLINE> d in evens)
        {
            EVENTLINE e = d.Value;
            e.Number = d.Key;
            if (e.linepoi != null)
            {
                if (e.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    // Cut motions are left out; every other linear type, including Approach and
                    // Retract, is drawn as Rapid.
                    if (e.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        if (e.linepoi.Feed) lpfparalrr.Add(e);
                        else liparals.Add(e);
                    }

                }
                else if (e.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    if (e.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        if (e.linepoi.Feed) larcpfr.Add(e);
                        else larcpf.Add(e);
                    }

                }
            }
            if (isEditing) break;
        }
        //创建line
        CreatelineQK(mat41, lpfparalrr, CamPathMotionType.Rapid, true);
        // liparals here holds the non-Feed linear motions of any non-Cut type, drawn with false.
        // The Feed ones were drawn with true just above.
        CreatelineQK(mat41, liparals, CamPathMotionType.Rapid, false);

        //创建圆弧---计算圆弧的信息
        CalcoArcdate(mat41, cyc, larcpf);
        // Both arc lists get their date before either CreateArcQK call. Calling CalcoArcdate on
        // each list covers the same events as one call on their union would.
        CalcoArcdate(mat41, cyc, larcpfr);

        CreateArcQK(larcpfr, CamPathMotionType.Rapid, true);
        CreateArcQK(larcpf, CamPathMotionType.Rapid, false);

    }
    /// <summary>
    /// Returns vec1 × vec2. It builds the skew-symmetric matrix of vec2 and multiplies vec1 by it
    /// as a row vector. For example, (1,0,0) with (0,1,0) gives X = 0·1 − 0·0 = 0, Y = 0·0 − 1·0 =
    /// 0, Z = 1·1 − 0·0 = 1, that is (0,0,1).
    /// </summary>
    public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
    {

        Matrix3x3 mat3 = new Matrix3x3();
        // With this layout, the row product gives vec1.Y·vec2.Z − vec1.Z·vec2.Y for X,
        // vec1.Z·vec2.X − vec1.X·vec2.Z for Y and vec1.X·vec2.Y − vec1.Y·vec2.X for Z, which are
        // the components of the cross product.
        mat3.Xx = 0f; mat3.Xy = -vec2.Z; mat3.Xz = vec2.Y;
        mat3.Yx = vec2.Z; mat3.Yy = 0f; mat3.Yz = -vec2.X;
        mat3.Zx = -vec2.Y; mat3.Zy = vec2.X; mat3.Zz = 0f;
        Vector3d pos3 = VecMultMat3(vec1, mat3);
        return pos3;
    }
    /// <summary>
    /// Treats vec3 as a row vector, so each output component is the dot product of vec3 with one
    /// column of mat3. For example, an identity matrix returns vec3 unchanged.
    /// </summary>
    public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
    {
        Vector3d p3sour = new Vector3d();
        Vector3d pos3 = new Vector3d();
        p3sour.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
        p3sour.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
        p3sour.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
        pos3 = p3sour;
        return pos3;
    }
    /// <summary>
    /// 根据X,Z,cent求得Matrix4x4
    /// </summary>
    /// <param name="X">旋转X轴</param>
    /// <param name="Z">法向量Z轴</param>
    /// <param name="cent">原点位置</param>
    /// <returns>齐次矩阵</returns>
    public static Matrix4x4 CysGetMat4ByXZ(Vector3d X, Vector3d Z, Point3d cent)
    {
        // Y = Z × X completes a right-handed frame. For example, X = (1,0,0) and Z = (0,0,1) give
        // Y = (0,1,0). The frame is orthonormal only when X and Z are perpendicular unit vectors,
        // and nothing here normalises them.
        Vector3d Y = VecCrossVec(Z, X);
        Matrix4x4 umat4 = new Matrix4x4();
        // The rotation part holds X, Y and Z as its columns, so a row vector p multiplied by it
        // gives (p·X, p·Y, p·Z), which are its coordinates along the new axes.
        umat4.Rxx = X.X; umat4.Rxy = Y.X; umat4.Rxz = Z.X; umat4.Xt = 0f;
        umat4.Ryx = X.Y; umat4.Ryy = Y.Y; umat4.Ryz = Z.Y; umat4.Yt = 0f;
        umat4.Rzx = X.Z; umat4.Rzy = Y.Z; umat4.Rzz = Z.Z; umat4.Zt = 0f;
        // The bottom row holds minus the projection of cent on each axis, so under a row-vector
        // product cent maps to the local origin. For example, with the axes above and cent =
        // (10,5,0), Sx = −10, Sy = −5 and Sz = 0, and the point (13,5,0) becomes (3,0,0).
        umat4.Sx = -(cent.X * X.X + cent.Y * X.Y + cent.Z * X.Z);
        umat4.Sy = -(cent.X * Y.X + cent.Y * Y.Y + cent.Z * Y.Z);
        umat4.Sz = -(cent.X * Z.X + cent.Y * Z.Y + cent.Z * Z.Z);
        umat4.Ss = 1.0;
        return umat4;
    }
    /// <summary>
    /// 计算圆弧的信息
    /// </summary>
    /// <param name="mat41">加工坐标系到绝对坐标系的矩阵</param>
    /// <param name="cyc">加工坐标系</param>
    /// <param name="arcs">圆弧Event</param>
    public void CalcoArcdate(Matrix4x4 mat41, CoordinateSystem cyc, List<EVENTLINE> arcs)
    {

        // The X direction of cyc is the zero-angle reference for every arc, so all start and end
        // angles are measured from the same axis.
        Vector3d xlatah, ylatah;
        cyc.GetDirections(out xlatah, out ylatah);//绝对坐标系
        foreach (EVENTLINE arc in arcs)
        {
            // The explicit cast requires every event in arcs to hold an Arcpoint; any other
            // linepoi type throws InvalidCastException and stops the loop.
            刀轨编缉FORNX1953.Arcpoint arcpoi = (刀轨编缉FORNX1953.Arcpoint)arc.linepoi;
            Vector3d ynew = GetVec_CrossProduct(arcpoi.ZVEC, xlatah);//Z和原坐标系X轴叉乘，求出新Y轴
            // Local frame with its origin at the arc centre, Z along the arc normal and X along
            // the MCS X direction. GetAngOnArc measures the start and end angles in this frame.
            Matrix4x4 matt = CysGetMat4ByXZ(xlatah, arcpoi.ZVEC, arcpoi.CENT);//圆心在 坐标系求圆弧的起始点和终点时的齐次矩阵
            double rader = arcpoi.Radius;
            double strang1, endang1;
            // The end points are mapped through mat41 before their angles are measured, while the
            // centre is used as stored.
            Point3d start = CoordinateSystemTransforms.CysPoi3MultMat4(arcpoi.starpoint, mat41);
            Point3d end = CoordinateSystemTransforms.CysPoi3MultMat4(arcpoi.endpoint, mat41);
            // For clockwise arcs the two points are swapped, so the stored pair spans the same arc
            // in the counterclockwise sense used for counterclockwise ones. For example, a
            // clockwise arc from angle 1.0 to 0.2 is stored as strang 0.2 and endang 1.0.
            if (arcpoi.DIR == CamPathDir.Counterclockwise)
            {
                strang1 = GetAngOnArc(matt, arcpoi.CENT, start);
                endang1 = GetAngOnArc(matt, arcpoi.CENT, end);
            }
            else
            {
                endang1 = GetAngOnArc(matt, arcpoi.CENT, start);
                strang1 = GetAngOnArc(matt, arcpoi.CENT, end);

            }
            // Start and end angles equal to within 1e-10 mean the arc closes on itself, so a full
            // turn is added. For example, 0.5 and 0.5 become strang 0.5 and endang 0.5 + 2π ≈
            // 6.783. Other cases where endang is below strang are left unchanged.
            if (Math.Abs(strang1 - endang1) < 0.0000000001) endang1 = endang1 + 2 * Math.PI;
            // YDirection takes ynew, which is computed by GetVec_CrossProduct apart from the frame
            // used for the angles. The finished Arcdate is then stored on the event's Arcpoint as
            // date.
            Arcdate arcdate = new Arcdate() { CENT = arcpoi.CENT, XDirection = xlatah, YDirection = ynew, rader = rader, strang = strang1, endang = endang1 };
            arcpoi.date = arcdate;
        }
    }
}
