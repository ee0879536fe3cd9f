/*
 * Turns a dictionary of numbered tool-path events into drawn geometry in NX. Each public entry
 * point reads the machine coordinate system from the given orientation group through a temporary
 * builder and derives the MCS-to-absolute matrix. It then sorts the events into lists by shape
 * (linear or circular), motion type and feed flag. Line lists go to CreatelineParallel or
 * CreatelineQK, and arc lists go to CreateArcBydate or CreateArcQK. Arc lists first pass through
 * CalcoArcdate, which stores an Arcdate (center, in-plane axes, radius, start and end angles) on
 * each arc, built with the static vector helpers.
 */
using NXOpen;
using System;
using System.Collections.Generic;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpenUI;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Assemblies;
using BSPLINE;
using System.Management;

public partial class 刀轨编缉FORNX1872
{

    /// <summary>
    /// Files every event that has motion data into per-type lists and draws each list with its
    /// motion type and a boolean. Unlike CreateCut and CreateCutLineQK, it walks the whole
    /// dictionary without checking hasPendingChanges.
    /// </summary>
    public void CreateCutLine(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        // The button label is switched to localized string 3080 before any geometry is made.
        labelButton.Label = Resources2.StringTable.getlangstr(3080);
        MillOrientGeomBuilder orientGeomBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);

        CartesianCoordinateSystem  mcssys = orientGeomBuilder.Mcs;           //加工坐标

        // gylmat maps MCS coordinates to absolute ones; the line creators receive it, and
        // CalcoArcdate uses it to map arc start and end points.
        NXOpen.Matrix4x4 gylmat = CoordinateSystemMath2.CysGetMat4McsToAbs(mcssys);

        // The builder serves only to read Mcs, and it is destroyed before the events are walked.
        orientGeomBuilder.Destroy();
        //创建直线
        List<EVENTLINE> arcall = new List<EVENTLINE>();//全部圆弧
        List<EVENTLINE> linefk = new List<EVENTLINE>();//快速运动
        List<EVENTLINE> lineydF = new List<EVENTLINE>();//移刀(进给)
        List<EVENTLINE> lineyd = new List<EVENTLINE>();//移刀
        List<EVENTLINE> linejx = new List<EVENTLINE>();//进刀
        List<EVENTLINE> linetj = new List<EVENTLINE>();//退刀
        List<EVENTLINE> linejxF = new List<EVENTLINE>();//进刀(进给)
        List<EVENTLINE> linetjF = new List<EVENTLINE>();//退刀(进给)
        List<EVENTLINE> linebj = new List<EVENTLINE>();//逼近
        List<EVENTLINE> linelk = new List<EVENTLINE>();//离开
        List<EVENTLINE> linecyxh = new List<EVENTLINE>();//其他

        List<EVENTLINE> arcfk = new List<EVENTLINE>();//快速运动
        List<EVENTLINE> arcydF = new List<EVENTLINE>();//移刀(进给)
        List<EVENTLINE> arcyd = new List<EVENTLINE>();//移刀
        List<EVENTLINE> arcjx = new List<EVENTLINE>();//进刀
        List<EVENTLINE> arctj = new List<EVENTLINE>();//退刀
        List<EVENTLINE> arcjxF = new List<EVENTLINE>();//进刀(进给)
        List<EVENTLINE> arctjF = new List<EVENTLINE>();//退刀(进给)
        List<EVENTLINE> arcbj = new List<EVENTLINE>();//逼近
        List<EVENTLINE> arclk = new List<EVENTLINE>();//离开
        List<EVENTLINE> arcqt = new List<EVENTLINE>();//其他

        foreach (KeyValuePair<int, EVENTLINE> pairs in evens)
        {
            EVENTLINE line = pairs.Value;
            // The dictionary key is written into Number before the event is filed, so each list
            // entry carries its key.
            line.Number = pairs.Key;
            // Events without motion data are skipped and land in no list.
            if (line.linepoi == null)
                continue;
            // Only Linear and Circular shapes are filed; any other shape type is dropped.
            if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
            {
                switch (line.linepoi.MotionType)
                {
                    case (CamPathMotionType.Rapid):               //快速线
                        linefk.Add(line);
                        break;
                    case (CamPathMotionType.Traversal):           //移刀线
                        // The Feed flag splits traversal, engage and retract moves into two lists
                        // each, so each of these motion types is drawn twice below, once with true
                        // and once with false.
                        if (line.linepoi.Feed)
                            lineydF.Add(line);
                        else
                            lineyd.Add(line);
                        break;
                    case (CamPathMotionType.Engage):              //进刀线
                        if (line.linepoi.Feed)
                            linejxF.Add(line);
                        else
                            linejx.Add(line);
                        break;
                    case (CamPathMotionType.Retract):             //退刀线
                        if (line.linepoi.Feed)
                            linetjF.Add(line);
                        else
                            linetj.Add(line);
                        break;
                    case (CamPathMotionType.Departure):           //离开线
                        linelk.Add(line);
                        break;
                    case (CamPathMotionType.Approach):            //逼近线
                        linebj.Add(line);
                        break;
                    // Linear motion types not named in the cases above, Cut among them, go to
                    // linecyxh.
                    default:
                        linecyxh.Add(line);
                        break;

                }

            }
            else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
            {
                switch (line.linepoi.MotionType)
                {
                    // Every circular case also adds the event to arcall. As a result, arcall holds
                    // all circular events whatever their motion type, while the per-type arc lists
                    // only decide how each arc is drawn.
                    case (CamPathMotionType.Rapid):
                        arcall.Add(line);
                        arcfk.Add(line);
                        break;
                    case (CamPathMotionType.Traversal):
                        arcall.Add(line);
                        if (line.linepoi.Feed)
                            arcydF.Add(line);
                        else
                            arcyd.Add(line);
                        break;
                    case (CamPathMotionType.Engage):
                        arcall.Add(line);
                        if (line.linepoi.Feed)
                            arcjxF.Add(line);
                        else
                            arcjx.Add(line);
                        break;
                    case (CamPathMotionType.Retract):
                        arcall.Add(line);
                        if (line.linepoi.Feed)
                            arctjF.Add(line);
                        else
                            arctj.Add(line);
                        break;
                    case (CamPathMotionType.Departure):
                        arcall.Add(line);
                        arclk.Add(line);
                        break;
                    case (CamPathMotionType.Approach):
                        arcall.Add(line);
                        arcbj.Add(line);
                        break;
                    default:
                        arcall.Add(line);
                        arcqt.Add(line);
                        break;
                }
            }
        }
        // Each linear list goes to CreatelineParallel with the matrix, its motion type and a
        // boolean; empty lists are passed too.
        CreatelineParallel(gylmat, linefk, CamPathMotionType.Rapid, true);
        CreatelineParallel(gylmat, lineydF, CamPathMotionType.Traversal, true);
        CreatelineParallel(gylmat, lineyd, CamPathMotionType.Traversal, false);
        CreatelineParallel(gylmat, linejx, CamPathMotionType.Engage, false);
        CreatelineParallel(gylmat, linetj, CamPathMotionType.Retract, false);
        CreatelineParallel(gylmat, linejxF, CamPathMotionType.Engage, true);
        CreatelineParallel(gylmat, linetjF, CamPathMotionType.Retract, true);
        CreatelineParallel(gylmat, linebj, CamPathMotionType.Approach, true);
        CreatelineParallel(gylmat, linelk, CamPathMotionType.Departure, true);

        // CalcoArcdate runs once on arcall before any CreateArcBydate call, so every arc in the
        // per-type lists has its date set before it is drawn.
        CalcoArcdate(gylmat, mcssys, arcall);
        CreateArcBydate(mcssys, arcfk, CamPathMotionType.Rapid, true);
        CreateArcBydate(mcssys, arcydF, CamPathMotionType.Traversal, true);
        CreateArcBydate(mcssys, arcyd, CamPathMotionType.Traversal, false);
        CreateArcBydate(mcssys, arcjx, CamPathMotionType.Engage, false);
        CreateArcBydate(mcssys, arctj, CamPathMotionType.Retract, false);
        CreateArcBydate(mcssys, arcjxF, CamPathMotionType.Engage, true);
        CreateArcBydate(mcssys, arctjF, CamPathMotionType.Retract, true);
        CreateArcBydate(mcssys, arcbj, CamPathMotionType.Approach, true);
        CreateArcBydate(mcssys, arclk, CamPathMotionType.Departure, true);

    }


    /// <summary>
    /// Same filing as CreateCutLine, with two differences. The loop stops once hasPendingChanges is
    /// set. The linear and circular events with unlisted motion types are also drawn, as Cut with a
    /// false flag.
    /// </summary>
    public void CreateCut(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        labelButton.Label = Resources2.StringTable.getlangstr(3080);
        MillOrientGeomBuilder orientGeomBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);

        CartesianCoordinateSystem mcssys = orientGeomBuilder.Mcs;           //加工坐标

        NXOpen.Matrix4x4 gylmat = CoordinateSystemMath2.CysGetMat4McsToAbs(mcssys);

        orientGeomBuilder.Destroy();
        //创建直线
        List<EVENTLINE> arcall = new List<EVENTLINE>();//全部圆弧
        List<EVENTLINE> linefk = new List<EVENTLINE>();//快速运动
        List<EVENTLINE> lineydF = new List<EVENTLINE>();//移刀(进给)
        List<EVENTLINE> lineyd = new List<EVENTLINE>();//移刀
        List<EVENTLINE> linejx = new List<EVENTLINE>();//进刀
        List<EVENTLINE> linetj = new List<EVENTLINE>();//退刀
        List<EVENTLINE> linejxF = new List<EVENTLINE>();//进刀(进给)
        List<EVENTLINE> linetjF = new List<EVENTLINE>();//退刀(进给)
        List<EVENTLINE> linebj = new List<EVENTLINE>();//逼近
        List<EVENTLINE> linelk = new List<EVENTLINE>();//离开
        List<EVENTLINE> linecyxh = new List<EVENTLINE>();//其他

        List<EVENTLINE> arcfk = new List<EVENTLINE>();//快速运动
        List<EVENTLINE> arcydF = new List<EVENTLINE>();//移刀(进给)
        List<EVENTLINE> arcyd = new List<EVENTLINE>();//移刀
        List<EVENTLINE> arcjx = new List<EVENTLINE>();//进刀
        List<EVENTLINE> arctj = new List<EVENTLINE>();//退刀
        List<EVENTLINE> arcjxF = new List<EVENTLINE>();//进刀(进给)
        List<EVENTLINE> arctjF = new List<EVENTLINE>();//退刀(进给)
        List<EVENTLINE> arcbj = new List<EVENTLINE>();//逼近
        List<EVENTLINE> arclk = new List<EVENTLINE>();//离开
        List<EVENTLINE> arcqt = new List<EVENTLINE>();//其他
        foreach (KeyValuePair<int, EVENTLINE> pairs in evens)
        {
            EVENTLINE line = pairs.Value;
            line.Number = pairs.Key;
            if (line.linepoi != null)
            {
                if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    switch (line.linepoi.MotionType)
                    {
                        case (CamPathMotionType.Rapid):               //快速线
                            linefk.Add(line);
                            break;
                        case (CamPathMotionType.Traversal):           //移刀线
                            if (line.linepoi.Feed)
                                lineydF.Add(line);
                            else
                                lineyd.Add(line);
                            break;
                        case (CamPathMotionType.Engage):              //进刀线
                            if (line.linepoi.Feed)
                                linejxF.Add(line);
                            else
                                linejx.Add(line);

                            break;
                        case (CamPathMotionType.Retract):             //退刀线
                            if (line.linepoi.Feed)
                                linetjF.Add(line);
                            else
                                linetj.Add(line);

                            break;
                        case (CamPathMotionType.Departure):           //离开线
                            linelk.Add(line);
                            break;
                        case (CamPathMotionType.Approach):            //逼近线
                            linebj.Add(line);
                            break;

                        default:
                            linecyxh.Add(line);
                            break;

                    }

                }
                else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    switch (line.linepoi.MotionType)
                    {
                        case (CamPathMotionType.Rapid):
                            arcall.Add(line);
                            arcfk.Add(line);
                            break;
                        case (CamPathMotionType.Traversal):
                            arcall.Add(line);
                            if (line.linepoi.Feed)
                                arcydF.Add(line);
                            else
                                arcyd.Add(line);
                            break;
                        case (CamPathMotionType.Engage):
                            arcall.Add(line);
                            if (line.linepoi.Feed)
                                arcjxF.Add(line);
                            else
                                arcjx.Add(line);
                            break;
                        case (CamPathMotionType.Retract):
                            arcall.Add(line);
                            if (line.linepoi.Feed)
                                arctjF.Add(line);
                            else
                                arctj.Add(line);
                            break;
                        case (CamPathMotionType.Departure):
                            arcall.Add(line);
                            arclk.Add(line);
                            break;
                        case (CamPathMotionType.Approach):
                            arcall.Add(line);
                            arcbj.Add(line);
                            break;
                        default:
                            arcall.Add(line);
                            arcqt.Add(line);
                            break;
                    }
                }
            }
            // The flag is checked after the current event is filed, so that event is kept. Later
            // events are not read, and whatever has been gathered so far is still drawn below.
            if (hasPendingChanges)
            {
                break;
            }
        }
        CreatelineParallel(gylmat, linefk, CamPathMotionType.Rapid, true);
        CreatelineParallel(gylmat, lineydF, CamPathMotionType.Traversal, true);
        CreatelineParallel(gylmat, lineyd, CamPathMotionType.Traversal, false);
        CreatelineParallel(gylmat, linejx, CamPathMotionType.Engage, false);
        CreatelineParallel(gylmat, linetj, CamPathMotionType.Retract, false);
        CreatelineParallel(gylmat, linejxF, CamPathMotionType.Engage, true);
        CreatelineParallel(gylmat, linetjF, CamPathMotionType.Retract, true);
        CreatelineParallel(gylmat, linebj, CamPathMotionType.Approach, true);
        CreatelineParallel(gylmat, linelk, CamPathMotionType.Departure, true);
        // linecyxh holds every linear move not matched by a named case, and the whole list is
        // drawn with Cut as its type.
        CreatelineParallel(gylmat, linecyxh, CamPathMotionType.Cut, false);


        // arcall also includes the arcqt entries, so those arcs get their date before the final
        // Cut call.
        CalcoArcdate(gylmat, mcssys, arcall);
        CreateArcBydate(mcssys, arcfk, CamPathMotionType.Rapid, true);
        CreateArcBydate(mcssys, arcydF, CamPathMotionType.Traversal, true);
        CreateArcBydate(mcssys, arcyd, CamPathMotionType.Traversal, false);
        CreateArcBydate(mcssys, arcjx, CamPathMotionType.Engage, false);
        CreateArcBydate(mcssys, arctj, CamPathMotionType.Retract, false);
        CreateArcBydate(mcssys, arcjxF, CamPathMotionType.Engage, true);
        CreateArcBydate(mcssys, arctjF, CamPathMotionType.Retract, true);
        CreateArcBydate(mcssys, arcbj, CamPathMotionType.Approach, true);
        CreateArcBydate(mcssys, arclk, CamPathMotionType.Departure, true);
        CreateArcBydate(mcssys, arcqt, CamPathMotionType.Cut, false);

    }

    /// <summary>
    /// Gathers only non-Cut moves, split by shape and feed flag, and draws all of them with motion
    /// type Rapid; the boolean is true for the feed lists and false for the rest. For example, an
    /// engage line with Feed set goes to linet and is drawn through CreatelineQK(gylmat, linet,
    /// Rapid, true).
    /// </summary>
    public void CreateCutLineQK(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        labelButton.Label = Resources2.StringTable.getlangstr(3080);
        MillOrientGeomBuilder orientGeomBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);

        CartesianCoordinateSystem mcssys = orientGeomBuilder.Mcs;           //加工坐标

        NXOpen.Matrix4x4 gylmat = CoordinateSystemMath2.CysGetMat4McsToAbs(mcssys);

        orientGeomBuilder.Destroy();
        //创建直线
        List<EVENTLINE> lines = new List<EVENTLINE>();//直线
        List<EVENTLINE> linet = new List<EVENTLINE>();//进给直线
        List<EVENTLINE> arc = new List<EVENTLINE>();//圆弧
        List<EVENTLINE> arct = new List<EVENTLINE>();//进给圆弧


        foreach (KeyValuePair<int, EVENTLINE> pairs in evens)
        {
            EVENTLINE line = pairs.Value;
            line.Number = pairs.Key;
            if (line.linepoi != null)
            {
                if (line.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    // Cut moves are left out entirely, whatever their feed flag.
                    if (line.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        if (line.linepoi.Feed)
                            linet.Add(line);
                        else
                            lines.Add(line);
                    }
                }
                else if (line.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    if (line.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        if (line.linepoi.Feed)
                            arct.Add(line);
                        else
                            arc.Add(line);
                    }
                }
            }
            // As in CreateCut, the walk stops after the event during which hasPendingChanges
            // became true, and the lists gathered so far are still drawn.
            if (hasPendingChanges)
            {
                break;
            }
        }
        CreatelineQK(gylmat, linet, CamPathMotionType.Rapid, true);
        CreatelineQK(gylmat, lines, CamPathMotionType.Rapid, false);



        // Fills ArcDate for the arcs in these lists before CreateArcQK is called.
        CalcoArcdate(gylmat, mcssys, arc);
        CalcoArcdate(gylmat, mcssys, arct);
        CreateArcQK(arct, CamPathMotionType.Rapid, true);
        CreateArcQK(arc, CamPathMotionType.Rapid, false);
    }
    /// <summary>
    /// Returns vec1 × vec2 by multiplying vec1, as a row vector, with the skew-symmetric matrix of
    /// vec2. Example: vec1 = (1,0,0) and vec2 = (0,1,0) give X = 0·0 − 0·1 = 0, Y = 0·0 − 1·0 = 0
    /// and Z = 1·1 − 0·0 = 1, so the result is (0,0,1).
    /// </summary>
    public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
    {
        Matrix3x3 mat3 = new Matrix3x3();
        // The diagonal is zero and each mirrored pair has opposite signs; this sign pattern makes
        // the product equal the cross product rather than its negation.
        mat3.Xx = 0.0;
        mat3.Xy = -vec2.Z;
        mat3.Xz = vec2.Y;

        mat3.Yx = vec2.Z;
        mat3.Yy = 0.0;
        mat3.Yz = -vec2.X;

        mat3.Zx = -vec2.Y;
        mat3.Zy = vec2.X;
        mat3.Zz = 0.0;

        return VecMultMat3(vec1, mat3);
    }

    /// <summary>
    /// Treats vec3 as a row vector: component j of the result is the dot product of vec3 with
    /// column j of mat3 (Xj, Yj, Zj).
    /// </summary>
    public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
    {
        Vector3d vx;
        vx.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
        vx.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
        vx.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
        return vx;
    }

    /// <summary>
    ///由XZ向量构建矩阵 列向量X
    /// </summary>
    public static NXOpen.Matrix4x4 CysGetMat4ByXZ(Vector3d X, Vector3d Z, Point3d cent)
    {
        // Y is Z × X, which completes a right-handed frame: X = (1,0,0) and Z = (0,0,1) give Y =
        // (0,1,0). Y has unit length only when X and Z are perpendicular unit vectors.
        var Y = VecCrossVec(Z, X);
        NXOpen.Matrix4x4 mat = new NXOpen.Matrix4x4();
        // The axes are written as columns of the rotation part: the first column holds X, the
        // second Y and the third Z.
        mat.Rxx = X.X;
        mat.Rxy = Y.X;
        mat.Rxz = Z.X;
        mat.Xt = 0.0;

        mat.Ryx = X.Y;
        mat.Ryy = Y.Y;
        mat.Ryz = Z.Y;
        mat.Yt = 0.0;

        mat.Rzx = X.Z;
        mat.Rzy = Y.Z;
        mat.Rzz = Z.Z;
        mat.Zt = 0.0;

        // The S entries hold minus the projection of cent onto each axis. A point multiplied as a
        // row vector with this layout therefore gets its coordinates relative to cent along X, Y
        // and Z. Example: cent = (10,5,0) with the axes above gives Sx = −10, Sy = −5 and Sz = 0,
        // so the point (12,5,0) maps to (2,0,0).
        mat.Sx = -(cent.X * X.X + cent.Y * X.Y + cent.Z * X.Z);
        mat.Sy = -(cent.X * Y.X + cent.Y * Y.Y + cent.Z * Y.Z);
        mat.Sz = -(cent.X * Z.X + cent.Y * Z.Y + cent.Z * Z.Z);

        mat.Ss = 1.0;
        return mat;
    }

    ///圆弧数据转化
    public void CalcoArcdate(NXOpen.Matrix4x4 mat41, NXOpen.CoordinateSystem cyc, List<EVENTLINE> arcs)
    {
        // The MCS X direction from cyc is the reference axis of every arc's local frame and
        // becomes AxisX of each Arcdate.
        Vector3d Xvec, Yvec;
        cyc.GetDirections(out Xvec, out Yvec);

        foreach (EVENTLINE edate in arcs)
        {
            // The cast needs each entry's linepoi to be an Arcpoint, otherwise it throws; every
            // caller passes only events whose shape is Circular.
            Arcpoint p = (Arcpoint)edate.linepoi;
            // The result of GetVec_CrossProduct on the arc axis ZVEC and the MCS X direction is
            // kept as the arc's AxisY.
            Vector3d XVEC = GetVec_CrossProduct(p.ZVEC, Xvec);

            // cmat41 is the arc-local frame, with MCS X as its X axis, the arc axis ZVEC as Z and
            // the origin at the arc center. It is handed to GetAngOnArc together with the center
            // for each end point.
            NXOpen.Matrix4x4 cmat41 = CysGetMat4ByXZ(Xvec, p.ZVEC, p.CENT);
            double rader = p.Radius;
            double strang, endang;
            // Start and end points go through mat41, the MCS-to-absolute matrix from the caller,
            // before their angles are taken.
            Point3d ist = CoordinateSystemMath2.CysPoi3MultMat4(p.starpoint, mat41);
            Point3d iend = CoordinateSystemMath2.CysPoi3MultMat4(p.endpoint, mat41);
            // For clockwise arcs, strang comes from the start point and endang from the end point.
            // For any other direction the two are swapped, so the stored pair runs from the end
            // point to the start point.
            if (p.DIR == CamPathDir.Clockwise)
            {
                strang = GetAngOnArc(cmat41, p.CENT, ist);
                endang = GetAngOnArc(cmat41, p.CENT, iend);
            }
            else
            {
                endang = GetAngOnArc(cmat41, p.CENT, ist);
                strang = GetAngOnArc(cmat41, p.CENT, iend);
            }
            // Equal angles mean start and end coincide, so the end is pushed a full turn on. For
            // example, strang = endang = 0.5 gives endang ≈ 6.783, a 2π sweep instead of zero.
            if (Math.Abs(strang - endang) < 1e-10)
                endang += 2 * Math.PI;

            // The new Arcdate is stored on the Arcpoint as date, replacing any value set by an
            // earlier call.
            Arcdate arcdate = new Arcdate() { CENT = p.CENT, AxisX = Xvec, AxisY = XVEC, rader = rader, strang = strang, endang = endang };
            p.date = arcdate;
        }

    }
}
