/*
 * Turns tool-path motion events into curves in the work part. Each entry method reads the
 * orientation's MCS and derives its MCS-to-absolute matrix. It then sorts the keyed events by
 * shape (line or arc), motion type and feed flag into lists, and draws each list with one motion
 * type and feed flag so its curves share one style. Arc events pass through CalcoArcdate before
 * any arc is drawn, because the arc-drawing calls that follow work from the centre, axes, radius
 * and angles it stores on each arc. The static vector and matrix helpers supply the cross product
 * and the local arc frame that CalcoArcdate uses.
 */
using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Draws every sorted motion except those whose type matches none of the listed cases; those
    /// land in num1 or arcj and are not drawn by this method, whereas CreateCut draws them as Cut.
    /// </summary>
    public void CreateCutLine(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)

    {
        secondButton.Label = Resources2.StringTable.cCl7oumwfb(3080);
        // The builder is only a way to reach the orientation's MCS; the coordinate system and its
        // matrix are read before the builder is destroyed.
        MillOrientGeomBuilder millMcs = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem SOcyc = millMcs.Mcs;
        // SOmat4 goes to the line-drawing calls and to CalcoArcdate to map event points, while
        // SOcyc goes to the arc-drawing calls.
        Matrix4x4 SOmat4 = CoordinateSystemMath.CysGetMat4McsToAbs(SOcyc);
        millMcs.Destroy();
        //查看事件类型
        #region 记载事件
        List<EVENTLINE> num1 = new List<EVENTLINE>();


        List<EVENTLINE> lines = new List<EVENTLINE>();
        List<EVENTLINE> lineg = new List<EVENTLINE>();


        List<EVENTLINE> line1 = new List<EVENTLINE>();
        List<EVENTLINE> line3 = new List<EVENTLINE>();
        List<EVENTLINE> line4 = new List<EVENTLINE>();
        List<EVENTLINE> lineb = new List<EVENTLINE>();

        List<EVENTLINE> line1j = new List<EVENTLINE>();
        List<EVENTLINE> line3j = new List<EVENTLINE>();
        List<EVENTLINE> line4j = new List<EVENTLINE>();
        List<EVENTLINE> linebj = new List<EVENTLINE>();

        List<EVENTLINE> arcj = new List<EVENTLINE>();
        List<EVENTLINE> arc = new List<EVENTLINE>();
        List<EVENTLINE> arc1s = new List<EVENTLINE>();
        List<EVENTLINE> arc1j = new List<EVENTLINE>();
        List<EVENTLINE> arc3s = new List<EVENTLINE>();
        List<EVENTLINE> arc3j = new List<EVENTLINE>();
        List<EVENTLINE> arc4s = new List<EVENTLINE>();
        List<EVENTLINE> arc4j = new List<EVENTLINE>();
        List<EVENTLINE> arct = new List<EVENTLINE>();
        List<EVENTLINE> arcb = new List<EVENTLINE>();
        #endregion
        // Events whose linepoi is null, or whose shape is neither Line nor Arc, fall through both
        // branches and get no curve.
        foreach (var item in evens)
        {
            EVENTLINE onedata = item.Value;
            // The dictionary key is kept on the event because each curve made from it is named
            // with this number.
            onedata.num = item.Key;
            if (onedata.linepoi != null)
            {
                if (onedata.linepoi.shap == CamPathMotionShapeType.Line)
                {
                    // Lists ending in j collect moves whose feed flag is true and the plain lists
                    // collect the rest; each list is later drawn with the matching feed argument.
                    switch (onedata.linepoi.type)
                    {
                        // Line rapids are not split by feed and are always drawn with feed true.
                        case CamPathMotionType.Rapid:
                            lines.Add(onedata);
                            break;
                        case CamPathMotionType.Traversal:
                            if (onedata.linepoi.feed)
                            {
                                line1j.Add(onedata);
                            }
                            else
                            {
                                line1.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Engage:
                            if (onedata.linepoi.feed)
                            {
                                line3j.Add(onedata);
                            }
                            else
                            {
                                line3.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Stepover:
                            if (onedata.linepoi.feed)
                            {
                                line4j.Add(onedata);
                            }
                            else
                            {
                                line4.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Departure:
                            lineg.Add(onedata);
                            break;
                        case CamPathMotionType.FirstCut:
                            linebj.Add(onedata);
                            break;
                        // Cut and any other type not listed above end up here.
                        default:
                            num1.Add(onedata);
                            break;
                    }
                }
                else if (onedata.linepoi.shap == CamPathMotionShapeType.Arc)
                {
                    // Every arc, whatever its type, is also added to arc so that CalcoArcdate
                    // computes its data once; the type-specific list only decides how it is
                    // styled.
                    switch (onedata.linepoi.type)
                    {
                        case CamPathMotionType.Rapid:
                            // Arc rapids go into lineb, which is drawn by CreateArcBydate as Rapid
                            // rather than by CreatelineParallel.
                            arc.Add(onedata);
                            lineb.Add(onedata);

                            break;
                        case CamPathMotionType.Traversal:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc1j.Add(onedata);
                            }
                            else
                            {
                                arc1s.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Engage:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc3j.Add(onedata);
                            }
                            else
                            {
                                arc3s.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Stepover:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc4j.Add(onedata);
                            }
                            else
                            {
                                arc4s.Add(onedata);
                            }

                            break;
                        // FirstCut and Departure arcs are not split by feed; both lists are drawn
                        // with feed true.
                        case CamPathMotionType.FirstCut:
                            arc.Add(onedata);
                            arcb.Add(onedata);
                            break;
                        case CamPathMotionType.Departure:
                            arc.Add(onedata);
                            arct.Add(onedata);
                            break;
                        default:
                            arc.Add(onedata);
                            arcj.Add(onedata);
                            break;
                    }
                }
            }
        }


        // Each call gets a fixed motion type and feed flag, so all curves from one list share a
        // style; for example line1j is drawn as Traversal with feed true and line1 as Traversal
        // with feed false.
        CreatelineParallel(SOmat4, lines, CamPathMotionType.Rapid, true);
        CreatelineParallel(SOmat4, line1j, CamPathMotionType.Traversal, true);
        CreatelineParallel(SOmat4, line1, CamPathMotionType.Traversal, false);
        CreatelineParallel(SOmat4, line3, CamPathMotionType.Engage, false);
        CreatelineParallel(SOmat4, line4, CamPathMotionType.Stepover, false);
        CreatelineParallel(SOmat4, line3j, CamPathMotionType.Engage, true);
        CreatelineParallel(SOmat4, line4j, CamPathMotionType.Stepover, true);
        CreatelineParallel(SOmat4, linebj, CamPathMotionType.FirstCut, true);
        CreatelineParallel(SOmat4, lineg, CamPathMotionType.Departure, true);

        // CreateArcBydate builds each arc from ar.date, which is filled in here, so this call must
        // come before any of the arc lists below is drawn.
        CalcoArcdate(SOmat4, SOcyc, arc);
        CreateArcBydate(SOcyc, lineb, CamPathMotionType.Rapid, true);

        CreateArcBydate(SOcyc, arc1j, CamPathMotionType.Traversal, true);
        CreateArcBydate(SOcyc, arc1s, CamPathMotionType.Traversal, false);
        CreateArcBydate(SOcyc, arc3s, CamPathMotionType.Engage, false);
        CreateArcBydate(SOcyc, arc4s, CamPathMotionType.Stepover, false);
        CreateArcBydate(SOcyc, arc3j, CamPathMotionType.Engage, true);
        CreateArcBydate(SOcyc, arc4j, CamPathMotionType.Stepover, true);
        CreateArcBydate(SOcyc, arcb, CamPathMotionType.FirstCut, true);
        CreateArcBydate(SOcyc, arct, CamPathMotionType.Departure, true);
    }

    /// <summary>
    /// Sorts events exactly as CreateCutLine does, but stops early once isReady is true, and also
    /// draws the moves of any unlisted type (num1 and arcj) as Cut with feed false.
    /// </summary>
    public void CreateCut(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        secondButton.Label = Resources2.StringTable.cCl7oumwfb(3080);
        MillOrientGeomBuilder millMcs = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem SOcyc = millMcs.Mcs;
        Matrix4x4 SOmat4 = CoordinateSystemMath.CysGetMat4McsToAbs(SOcyc);
        millMcs.Destroy();
        //查看事件类型
        #region 记载事件
        List<EVENTLINE> num1 = new List<EVENTLINE>();

        List<EVENTLINE> lines = new List<EVENTLINE>();
        List<EVENTLINE> lineg = new List<EVENTLINE>();

        List<EVENTLINE> line1 = new List<EVENTLINE>();
        List<EVENTLINE> line3 = new List<EVENTLINE>();
        List<EVENTLINE> line4 = new List<EVENTLINE>();
        List<EVENTLINE> lineb = new List<EVENTLINE>();

        List<EVENTLINE> line1j = new List<EVENTLINE>();
        List<EVENTLINE> line3j = new List<EVENTLINE>();
        List<EVENTLINE> line4j = new List<EVENTLINE>();
        List<EVENTLINE> linebj = new List<EVENTLINE>();


        List<EVENTLINE> arcj = new List<EVENTLINE>();
        List<EVENTLINE> arc = new List<EVENTLINE>();
        List<EVENTLINE> arc1s = new List<EVENTLINE>();
        List<EVENTLINE> arc1j = new List<EVENTLINE>();
        List<EVENTLINE> arc3s = new List<EVENTLINE>();
        List<EVENTLINE> arc3j = new List<EVENTLINE>();
        List<EVENTLINE> arc4s = new List<EVENTLINE>();
        List<EVENTLINE> arc4j = new List<EVENTLINE>();
        List<EVENTLINE> arct = new List<EVENTLINE>();
        List<EVENTLINE> arcb = new List<EVENTLINE>();
        #endregion
        foreach (var item in evens)
        {
            EVENTLINE onedata = item.Value;
            onedata.num = item.Key;
            if (onedata.linepoi != null)
            {
                if (onedata.linepoi.shap == CamPathMotionShapeType.Line)
                {
                    switch (onedata.linepoi.type)
                    {
                        case CamPathMotionType.Rapid:
                            lines.Add(onedata);
                            break;
                        case CamPathMotionType.Traversal:
                            if (onedata.linepoi.feed)
                            {
                                line1j.Add(onedata);
                            }
                            else
                            {
                                line1.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Engage:
                            if (onedata.linepoi.feed)
                            {
                                line3j.Add(onedata);
                            }
                            else
                            {
                                line3.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Stepover:
                            if (onedata.linepoi.feed)
                            {
                                line4j.Add(onedata);
                            }
                            else
                            {
                                line4.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Departure:
                            lineg.Add(onedata);
                            break;
                        case CamPathMotionType.FirstCut:
                            linebj.Add(onedata);
                            break;
                        default:
                            num1.Add(onedata);
                            break;
                    }
                }
                else if (onedata.linepoi.shap == CamPathMotionShapeType.Arc)
                {
                    switch (onedata.linepoi.type)
                    {
                        case CamPathMotionType.Rapid:
                            arc.Add(onedata);
                            lineb.Add(onedata);

                            break;
                        case CamPathMotionType.Traversal:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc1j.Add(onedata);
                            }
                            else
                            {
                                arc1s.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Engage:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc3j.Add(onedata);
                            }
                            else
                            {
                                arc3s.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.Stepover:
                            arc.Add(onedata);
                            if (onedata.linepoi.feed)
                            {
                                arc4j.Add(onedata);
                            }
                            else
                            {
                                arc4s.Add(onedata);
                            }

                            break;
                        case CamPathMotionType.FirstCut:
                            arc.Add(onedata);
                            arcb.Add(onedata);
                            break;
                        case CamPathMotionType.Departure:
                            arc.Add(onedata);
                            arct.Add(onedata);
                            break;
                        default:
                            arc.Add(onedata);
                            arcj.Add(onedata);
                            break;
                    }
                }
            }

            // The check runs after the current event is sorted, so that event is still drawn;
            // later events are skipped, and curves for everything collected so far are still
            // created below.
            if (isReady) { break; }
        }


        CreatelineParallel(SOmat4, lines, CamPathMotionType.Rapid, true);
        CreatelineParallel(SOmat4, line1j, CamPathMotionType.Traversal, true);
        CreatelineParallel(SOmat4, line1, CamPathMotionType.Traversal, false);
        CreatelineParallel(SOmat4, line3, CamPathMotionType.Engage, false);
        CreatelineParallel(SOmat4, line4, CamPathMotionType.Stepover, false);
        CreatelineParallel(SOmat4, line3j, CamPathMotionType.Engage, true);
        CreatelineParallel(SOmat4, line4j, CamPathMotionType.Stepover, true);
        CreatelineParallel(SOmat4, linebj, CamPathMotionType.FirstCut, true);
        CreatelineParallel(SOmat4, lineg, CamPathMotionType.Departure, true);
        // num1 holds line moves of Cut or any other unlisted type; they are all drawn as Cut with
        // feed false.
        CreatelineParallel(SOmat4, num1, CamPathMotionType.Cut, false);

        CalcoArcdate(SOmat4, SOcyc, arc);
        CreateArcBydate(SOcyc, lineb, CamPathMotionType.Rapid, true);

        CreateArcBydate(SOcyc, arc1j, CamPathMotionType.Traversal, true);
        CreateArcBydate(SOcyc, arc1s, CamPathMotionType.Traversal, false);
        CreateArcBydate(SOcyc, arc3s, CamPathMotionType.Engage, false);
        CreateArcBydate(SOcyc, arc4s, CamPathMotionType.Stepover, false);
        CreateArcBydate(SOcyc, arc3j, CamPathMotionType.Engage, true);
        CreateArcBydate(SOcyc, arc4j, CamPathMotionType.Stepover, true);
        CreateArcBydate(SOcyc, arcb, CamPathMotionType.FirstCut, true);
        CreateArcBydate(SOcyc, arct, CamPathMotionType.Departure, true);
        // For type Cut, CreateArcBydate falls to its last branch, so with feed false these arcs
        // get colour index 31 and a solid font.
        CreateArcBydate(SOcyc, arcj, CamPathMotionType.Cut, false);
    }

    /// <summary>
    /// Draws only the non-Cut moves, split by feed flag alone; lines and arcs alike are passed on
    /// as Rapid, so the feed flag is the only thing that sets their lists apart.
    /// </summary>
    public void CreateCutLineQK(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        secondButton.Label = Resources2.StringTable.cCl7oumwfb(3080);
        MillOrientGeomBuilder millMcs = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem SOcyc = millMcs.Mcs;
        Matrix4x4 SOmat4 = CoordinateSystemMath.CysGetMat4McsToAbs(SOcyc);
        millMcs.Destroy();
        //查看事件类型
        #region 记载事件
        List<EVENTLINE> line1 = new List<EVENTLINE>();
        List<EVENTLINE> line1j = new List<EVENTLINE>();

        List<EVENTLINE> arcj = new List<EVENTLINE>();
        List<EVENTLINE> arc = new List<EVENTLINE>();
        #endregion
        foreach (var item in evens)
        {
            EVENTLINE onedata = item.Value;
            onedata.num = item.Key;
            if (onedata.linepoi != null)
            {
                if (onedata.linepoi.shap == CamPathMotionShapeType.Line)
                {
                    // Cut moves are skipped, while Rapid, Traversal, Engage, Stepover, FirstCut,
                    // Departure and any other type are merged into the same two lists.
                    if (onedata.linepoi.type != CamPathMotionType.Cut)
                    {
                        if (onedata.linepoi.feed)
                        {
                            line1j.Add(onedata);
                        }
                        else
                        {
                            line1.Add(onedata);
                        }
                    }
                }
                else if (onedata.linepoi.shap == CamPathMotionShapeType.Arc)
                {
                    if (onedata.linepoi.type != CamPathMotionType.Cut)
                    {
                        if (onedata.linepoi.feed)
                        {
                            arcj.Add(onedata);
                        }
                        else
                        {
                            arc.Add(onedata);

                        }
                    }
                }
            }

            // Same early stop as in CreateCut: the event just sorted is kept and the loop ends.
            if (isReady) { break; }
        }


        CreatelineQK(SOmat4, line1j, CamPathMotionType.Rapid, true);
        CreatelineQK(SOmat4, line1, CamPathMotionType.Rapid, false);

        // Both arc lists need their arc data computed before CreateArcQK is called on them.
        CalcoArcdate(SOmat4, SOcyc, arc);
        CalcoArcdate(SOmat4, SOcyc, arcj);
        CreateArcQK(arcj, CamPathMotionType.Rapid, true);
        CreateArcQK(arc, CamPathMotionType.Rapid, false);
    }

    /// <summary>
    /// Builds the cross-product matrix of vec2, laid out so that a row vector times it, as
    /// VecMultMat3 computes, gives vec1 × vec2; for vec1 = (1,0,0) and vec2 = (0,1,0) the first row
    /// of the matrix is (0,0,1), so the product is (0,0,1).
    /// </summary>
    public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
    {
        Matrix3x3 mat3 = default;
        Vector3d result = default;

        Matrix3x3 tempmat = default;
        tempmat.Xx = 0;
        tempmat.Xy = -vec2.Z;
        tempmat.Xz = vec2.Y;
        tempmat.Yx = vec2.Z;
        tempmat.Yy = 0;
        tempmat.Yz = -vec2.X;
        tempmat.Zx = -vec2.Y;
        tempmat.Zy = vec2.X;
        tempmat.Zz = 0;
        mat3 = tempmat;

        result = MultiplyVectorByMatrix(vec1, mat3);

        return result;
    }

    /// <summary>
    /// Treats vec3 as a row vector, so each result component is the dot product with one column of
    /// the matrix; with the identity matrix, (1,2,3) comes back unchanged.
    /// </summary>
    public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
    {
        Vector3d pnt = default, result = default;
        pnt.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
        pnt.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
        pnt.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
        result = pnt;
        return result;
    }

    /// <summary>
    /// Places the axes X, Y = Z crossed with X, and Z as the columns of the rotation part, with the
    /// first row holding the x components. Sx, Sy and Sz are the negated dot products of cent with
    /// each axis, while Xt, Yt and Zt stay zero. For cent = (10,0,0), X = (1,0,0) and Z = (0,0,1),
    /// Sx is -10 and Sy and Sz are 0. The frame is orthonormal only when X and Z are unit length
    /// and perpendicular; nothing here normalises them.
    /// </summary>
    public static Matrix4x4 CysGetMat4ByXZ(Vector3d X, Vector3d Z, Point3d cent)
    {
        Vector3d Y = CrossVectors(Z, X);
        Matrix4x4 mat = default(Matrix4x4), result = default(Matrix4x4);
        Matrix4x4 temp = new Matrix4x4
        {
            Rxx = X.X,
            Rxy = Y.X,
            Rxz = Z.X,
            Xt = 0,
            Ryx = X.Y,
            Ryy = Y.Y,
            Ryz = Z.Y,
            Yt = 0,
            Rzx = X.Z,
            Rzy = Y.Z,
            Rzz = Z.Z,
            Zt = 0,
            Sx = -(cent.X * X.X + cent.Y * X.Y + cent.Z * X.Z),
            Sy = -(cent.X * Y.X + cent.Y * Y.Y + cent.Z * Y.Z),
            Sz = -(cent.X * Z.X + cent.Y * Z.Y + cent.Z * Z.Z),
            Ss = 1
        };
        mat = temp;
        result = mat;
        return result;
    }

    /// <summary>
    /// For each arc event, fills ar.date with the centre, the plane directions, the radius and a
    /// start and end angle, measured in a frame built from the MCS X direction and the arc's own
    /// axis. CreateArcBydate turns these values into an arc.
    /// </summary>
    public void CalcoArcdate(Matrix4x4 mat41, CoordinateSystem cyc, List<EVENTLINE> arcs)
    {
        Vector3d X, Y;
        // Only the X direction is used below; the arc's Y direction is derived from its axis
        // instead.
        cyc.GetDirections(out X, out Y);
        foreach (EVENTLINE item in arcs)
        {
            // Every item must carry an Arcpoint; the callers pass only events whose shape is Arc.
            Arcpoint ar = (Arcpoint)item.linepoi;
            // Crosses ZVEC with X in the same order that CysGetMat4ByXZ uses for its Y axis, so
            // the arc's Y direction matches the frame in which the angles are measured.
            Vector3d cros = VecCrossVec(ar.ZVEC, X);
            Matrix4x4 maty = CysGetMat4ByXZ(X, ar.ZVEC, ar.CENT);
            double rad = ar.Radius;
            // The start and end points are mapped through mat41, while the centre is used as
            // stored.
            Point3d p1 = CoordinateSystemMath.CysPoi3MultMat4(ar.starpoint, mat41);
            Point3d p2 = CoordinateSystemMath.CysPoi3MultMat4(ar.endpoint, mat41);
            double ang1;
            double ang2;
            // For a clockwise move the two angles are swapped, so the stored range always runs
            // from the smaller-side end. For example, a counterclockwise move from angle 0 to
            // angle π/2 stores 0 and π/2, while the same points on a clockwise move store π/2 and
            // 0.
            if (ar.DIR == CamPathDir.CounterClockwise)
            {
                ang1 = GetAngOnArc(maty, ar.CENT, p1);
                ang2 = GetAngOnArc(maty, ar.CENT, p2);
            }
            else
            {
                ang2 = GetAngOnArc(maty, ar.CENT, p1);
                ang1 = GetAngOnArc(maty, ar.CENT, p2);
            }

            // Equal start and end angles mean the move returns to its start, so the end angle is
            // raised by a full turn; angles of 1.0 and 1.0 become 1.0 and about 7.283.
            if (Math.Abs(ang1 - ang2) < 0.0000000001) { ang2 = ang2 + 2 * Math.PI; }

            Arcdate dat = new Arcdate
            {
                CENT = ar.CENT,
                XDirection = X,
                YDirection = cros,
                rader = rad,
                strang = ang1,
                endang = ang2
            };

            ar.date = dat;
        }
    }

    /// <summary>
    /// Makes one curve per event, names it with the event number, links it back through item.curve
    /// and adds it to createdCurves. It then restyles all curves of the list in one display
    /// modification whose colour and font depend on type and feed. An empty list creates nothing
    /// and changes no display.
    /// </summary>
    public void CreateArcBydate(CoordinateSystem cyc, List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {

        if (arcs.Count > 0)
        {
            List<DisplayableObject> cur = new List<DisplayableObject>();
            foreach (EVENTLINE item in arcs)
            {
                Arcpoint ar = (Arcpoint)item.linepoi;
                // This is the distance between the raw start and end points, the same points the
                // fallback line is drawn through.
                double lenth = GetLen_PoiToPoi(ar.starpoint, ar.endpoint);
                // A start and end closer than 0.01 cannot define a usable arc unless the move is a
                // full circle, so such a move is drawn as a straight line instead, named, recorded
                // and styled as the arcs are.
                if (Math.Abs(lenth) < 0.01 && Math.Abs(ar.date.endang - ar.date.strang - 2 * Math.PI) > 0.000000001)
                {
                    Line line = workPart.Curves.CreateLine(ar.starpoint, ar.endpoint);
                    line.SetName(item.num.ToString());
                    item.curve = line;
                    createdCurves.Add(line);
                    cur.Add(line);
                    continue;
                }

                // The arc is built from ar.date, so CalcoArcdate must already have run on this
                // event.
                Arc arcli = workPart.Curves.CreateArc(ar.date.CENT, ar.date.XDirection, ar.date.YDirection, ar.date.rader, ar.date.strang, ar.date.endang);
                arcli.SetName(item.num.ToString());
                item.curve = arcli;
                createdCurves.Add(arcli);
                cur.Add(arcli);
            }
            // Display changes are applied only when at least one curve was created.
            if (cur.Count > 0)
            {
                int kk;
                DisplayableObject.ObjectFont fot;
                // Rapid, Departure and FirstCut are always dashed. Traversal, Engage, Stepover and
                // any other type are dashed when feed is true and solid when it is false. Each
                // type passes its own fixed colour index, and Traversal, Departure and FirstCut
                // share one index.
                if (type == CamPathMotionType.Rapid)
                {
                    kk = 186;
                    fot = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Traversal)
                {
                    kk = 211;
                    if (feed) { fot = DisplayableObject.ObjectFont.Dashed; }
                    else { fot = DisplayableObject.ObjectFont.Solid; }
                }
                else if (type == CamPathMotionType.Engage)
                {
                    kk = 42;
                    if (feed) { fot = DisplayableObject.ObjectFont.Dashed; }
                    else { fot = DisplayableObject.ObjectFont.Solid; }
                }
                else if (type == CamPathMotionType.Stepover)
                {
                    kk = 37;
                    if (feed) { fot = DisplayableObject.ObjectFont.Dashed; }
                    else { fot = DisplayableObject.ObjectFont.Solid; }
                }
                else if (type == CamPathMotionType.Departure)
                {
                    kk = 211;
                    fot = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.FirstCut)
                {
                    kk = 211;
                    fot = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    kk = 31;
                    if (feed) { fot = DisplayableObject.ObjectFont.Dashed; }
                    else { fot = DisplayableObject.ObjectFont.Solid; }
                }

                // A single modification restyles the whole list at once, with width Six for every
                // curve, and is disposed once it has been applied.
                DisplayModification displayModification1 = session.DisplayManager.NewDisplayModification();
                displayModification1.ApplyToAllFaces = false;
                displayModification1.ApplyToOwningParts = false;
                displayModification1.NewColor = kk;
                displayModification1.NewFont = fot;
                displayModification1.NewWidth = DisplayableObject.ObjectWidth.Six;
                DisplayableObject[] objects1 = cur.ToArray();
                displayModification1.Apply(objects1);
                displayModification1.Dispose();
            }
        }
    }

    /// <summary>
    /// Maps each event's start and end point through mat4 before creating the line. Each line is
    /// named with the event number, linked back through item.curve and added to createdCurves.
    /// </summary>
    public void CreatelineQK(Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {
        if (evens.Count > 0)
        {
            List<Line> cur = new List<Line>();
            foreach (EVENTLINE item in evens)
            {
                Point3d points = CoordinateSystemMath.CysPoi3MultMat4(item.linepoi.starpoint, mat4);
                Point3d pointe = CoordinateSystemMath.CysPoi3MultMat4(item.linepoi.endpoint, mat4);
                Line line = workPart.Curves.CreateLine(points, pointe);
                line.SetName(item.num.ToString());
                item.curve = line;
                createdCurves.Add(line);
                cur.Add(line);
            }


        }

    }

}
