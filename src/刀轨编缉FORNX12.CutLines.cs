/*
 * Turns a dictionary of numbered tool path events into NX curves in the work part, one line or arc
 * per event. Each curve is named with the event's dictionary key and recorded both on the event
 * and in createdCurves. Each entry point first builds a matrix from the MCS of the given orient
 * geometry. It then sorts events that have a non-null linepoi into lists by shape (linear or
 * circular), motion type and feed flag. Linear lists go to CreatelineParallel or CreatelineQK,
 * while circular lists first get their plane, radius and angles from CalcoArcdate and only then
 * are drawn, so that order must be kept. CreateArcBydate colors, dashes and thickens each group by
 * its motion type and feed flag, and the static vector helpers supply the cross product and frame
 * matrix the arc setup needs.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using NXOpen.Features;
using System.Linq;
using System.Runtime.CompilerServices;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Draws non-cutting motions: linear and circular events are grouped by motion type and feed
    /// flag, and each group is drawn in one call, so every curve in a group gets the same style.
    /// Events that fall into the default case, Cut moves among them, are grouped here but only
    /// CreateCut passes such groups on to be drawn.
    /// </summary>
    public void CreateCutLine(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        actionButton.Label = "刀轨线";
        MillOrientGeomBuilder millOrientGeomBuilder1;
        // The builder is opened on the orient geometry only to read its Mcs; the matrix is
        // computed from that Mcs before Destroy is called on the builder.
        millOrientGeomBuilder1 = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem cart = millOrientGeomBuilder1.Mcs;

        // mat4 is used for the linear groups and for the arc setup; the arc drawing calls take
        // cart directly.
        Matrix4 mat4 = BSPLINE.CoordinateMath.CysGetMat4McsToAbs(cart);
        millOrientGeomBuilder1.Destroy();

        // Collects every circular event whatever its motion type, so CalcoArcdate fills in arc
        // data once before the per-type arc lists, which hold the same EVENTLINE objects, are
        // drawn.
        List<EVENTLINE> arcevens = new List<EVENTLINE>();

        // One list per linear motion category; Traversal, Engage and Retract are split again on
        // the Feed flag so that feed and non-feed moves can be styled apart.
        List<EVENTLINE> rapidstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> rapbyfeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> rapbyrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> backoffrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approfeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> backofffeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approachstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> departurestart_linear = new List<EVENTLINE>();
        List<EVENTLINE> otherstart_linear = new List<EVENTLINE>();

        List<EVENTLINE> rapid_arc = new List<EVENTLINE>();
        List<EVENTLINE> rapbyfeeds_arc = new List<EVENTLINE>();
        List<EVENTLINE> rapbyraps_arc = new List<EVENTLINE>();
        List<EVENTLINE> approrap_arc = new List<EVENTLINE>();
        List<EVENTLINE> backoffrap_arc = new List<EVENTLINE>();
        List<EVENTLINE> approfeed_arc = new List<EVENTLINE>();
        List<EVENTLINE> backofffeed_arc = new List<EVENTLINE>();
        List<EVENTLINE> approach_arc = new List<EVENTLINE>();
        List<EVENTLINE> departure_arc = new List<EVENTLINE>();
        List<EVENTLINE> other_arc = new List<EVENTLINE>();
        // The dictionary is enumerated in its own order, and each group list keeps that order,
        // which is the order its curves are created in.
        foreach (var even in evens)
        {
            EVENTLINE ev = even.Value;
            // Copies the dictionary key onto the event; the curves created later are named with
            // this number, which ties each curve back to its event.
            ev.Number = even.Key;
            // Events without motion data are skipped, as are shapes other than Linear and
            // Circular.
            if (ev.linepoi != null)
            {
                if (ev.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    switch (ev.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid:
                            rapidstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Traversal:
                            if (ev.linepoi.Feed)
                                rapbyfeedstart_linear.Add(ev);
                            else
                                rapbyrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Engage:
                            if (ev.linepoi.Feed)
                                approfeedstart_linear.Add(ev);
                            else
                                approrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Retract:
                            if (ev.linepoi.Feed)
                                backofffeedstart_linear.Add(ev);
                            else
                                backoffrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Departure:
                            departurestart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Approach:
                            approachstart_linear.Add(ev);
                            break;
                        default:
                            otherstart_linear.Add(ev);
                            break;
                    }
                }
                else if (ev.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    arcevens.Add(ev);
                    switch (ev.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid:
                            rapid_arc.Add(ev);
                            break;
                        case CamPathMotionType.Traversal:
                            if (ev.linepoi.Feed)
                                rapbyfeeds_arc.Add(ev);
                            else
                                rapbyraps_arc.Add(ev);
                            break;
                        case CamPathMotionType.Engage:
                            if (ev.linepoi.Feed)
                                approfeed_arc.Add(ev);
                            else
                                approrap_arc.Add(ev);
                            break;
                        case CamPathMotionType.Retract:
                            if (ev.linepoi.Feed)
                                backofffeed_arc.Add(ev);
                            else
                                backoffrap_arc.Add(ev);
                            break;
                        case CamPathMotionType.Departure:
                            departure_arc.Add(ev);
                            break;
                        case CamPathMotionType.Approach:
                            approach_arc.Add(ev);
                            break;
                        default:
                            other_arc.Add(ev);
                            break;
                    }

                }

            }

        }
        // Each group is drawn with its own motion type and feed flag. The flag matches the Feed
        // value used to fill the split lists, while the Rapid, Approach and Departure lists pass
        // true whatever their events' Feed values are.
        CreatelineParallel(mat4, rapidstart_linear, CamPathMotionType.Rapid, true);
        CreatelineParallel(mat4, rapbyfeedstart_linear, CamPathMotionType.Traversal, true);
        CreatelineParallel(mat4, rapbyrapstart_linear, CamPathMotionType.Traversal, false);
        CreatelineParallel(mat4, approrapstart_linear, CamPathMotionType.Engage, false);
        CreatelineParallel(mat4, backoffrapstart_linear, CamPathMotionType.Retract, false);
        CreatelineParallel(mat4, approfeedstart_linear, CamPathMotionType.Engage, true);
        CreatelineParallel(mat4, backofffeedstart_linear, CamPathMotionType.Retract, true);
        CreatelineParallel(mat4, approachstart_linear, CamPathMotionType.Approach, true);
        CreatelineParallel(mat4, departurestart_linear, CamPathMotionType.Departure, true);
        // Must come before the CreateArcBydate calls, because they read the date object this call
        // stores on each Arcpoint.
        CalcoArcdate(mat4, cart, arcevens);
        CreateArcBydate(cart, rapid_arc, CamPathMotionType.Rapid, true);
        CreateArcBydate(cart, rapbyfeeds_arc, CamPathMotionType.Traversal, true);
        CreateArcBydate(cart, rapbyraps_arc, CamPathMotionType.Traversal, false);
        CreateArcBydate(cart, approrap_arc, CamPathMotionType.Engage, false);
        CreateArcBydate(cart, backoffrap_arc, CamPathMotionType.Retract, false);
        CreateArcBydate(cart, approfeed_arc, CamPathMotionType.Engage, true);
        CreateArcBydate(cart, backofffeed_arc, CamPathMotionType.Retract, true);
        CreateArcBydate(cart, approach_arc, CamPathMotionType.Approach, true);
        CreateArcBydate(cart, departure_arc, CamPathMotionType.Departure, true);

    }
    /// <summary>
    /// Uses the same grouping as CreateCutLine, with two differences: the loop stops early once
    /// isBusy is set, and the default-case groups, which include Cut motions, are drawn as well, as
    /// Cut without feed.
    /// </summary>
    public void CreateCut(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        actionButton.Label = "刀轨线";
        MillOrientGeomBuilder millOrientGeomBuilder1;
        millOrientGeomBuilder1 = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem cart = millOrientGeomBuilder1.Mcs;

        Matrix4 mat4 = BSPLINE.CoordinateMath.CysGetMat4McsToAbs(cart);
        millOrientGeomBuilder1.Destroy();

        List<EVENTLINE> arcevens = new List<EVENTLINE>();

        List<EVENTLINE> rapidstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> rapbyfeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> rapbyrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> backoffrapstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approfeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> backofffeedstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> approachstart_linear = new List<EVENTLINE>();
        List<EVENTLINE> departurestart_linear = new List<EVENTLINE>();
        List<EVENTLINE> otherstart_linear = new List<EVENTLINE>();

        List<EVENTLINE> rapid_arc = new List<EVENTLINE>();
        List<EVENTLINE> rapbyfeeds_arc = new List<EVENTLINE>();
        List<EVENTLINE> rapbyraps_arc = new List<EVENTLINE>();
        List<EVENTLINE> approrap_arc = new List<EVENTLINE>();
        List<EVENTLINE> backoffrap_arc = new List<EVENTLINE>();
        List<EVENTLINE> approfeed_arc = new List<EVENTLINE>();
        List<EVENTLINE> backofffeed_arc = new List<EVENTLINE>();
        List<EVENTLINE> approach_arc = new List<EVENTLINE>();
        List<EVENTLINE> departure_arc = new List<EVENTLINE>();
        List<EVENTLINE> other_arc = new List<EVENTLINE>();
        foreach (var even in evens)
        {
            EVENTLINE ev = even.Value;
            ev.Number = even.Key;
            if (ev.linepoi != null)
            {
                if (ev.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    switch (ev.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid:
                            rapidstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Traversal:
                            if (ev.linepoi.Feed)
                                rapbyfeedstart_linear.Add(ev);
                            else
                                rapbyrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Engage:
                            if (ev.linepoi.Feed)
                                approfeedstart_linear.Add(ev);
                            else
                                approrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Retract:
                            if (ev.linepoi.Feed)
                                backofffeedstart_linear.Add(ev);
                            else
                                backoffrapstart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Departure:
                            departurestart_linear.Add(ev);
                            break;
                        case CamPathMotionType.Approach:
                            approachstart_linear.Add(ev);
                            break;
                        default:
                            otherstart_linear.Add(ev);
                            break;
                    }
                }
                else if (ev.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    arcevens.Add(ev);
                    switch (ev.linepoi.MotionType)
                    {
                        case CamPathMotionType.Rapid:
                            rapid_arc.Add(ev);
                            break;
                        case CamPathMotionType.Traversal:
                            if (ev.linepoi.Feed)
                                rapbyfeeds_arc.Add(ev);
                            else
                                rapbyraps_arc.Add(ev);
                            break;
                        case CamPathMotionType.Engage:
                            if (ev.linepoi.Feed)
                                approfeed_arc.Add(ev);
                            else
                                approrap_arc.Add(ev);
                            break;
                        case CamPathMotionType.Retract:
                            if (ev.linepoi.Feed)
                                backofffeed_arc.Add(ev);
                            else
                                backoffrap_arc.Add(ev);
                            break;
                        case CamPathMotionType.Departure:
                            departure_arc.Add(ev);
                            break;
                        case CamPathMotionType.Approach:
                            approach_arc.Add(ev);
                            break;
                        default:
                            other_arc.Add(ev);
                            break;
                    }

                }

            }
            // Checked after the current event has been sorted. On a stop, that event and all
            // earlier ones are still drawn below, while later ones are not.
            if (isBusy)
                break;
        }
        CreatelineParallel(mat4, rapidstart_linear, CamPathMotionType.Rapid, true);
        CreatelineParallel(mat4, rapbyfeedstart_linear, CamPathMotionType.Traversal, true);
        CreatelineParallel(mat4, rapbyrapstart_linear, CamPathMotionType.Traversal, false);
        CreatelineParallel(mat4, approrapstart_linear, CamPathMotionType.Engage, false);
        CreatelineParallel(mat4, backoffrapstart_linear, CamPathMotionType.Retract, false);
        CreatelineParallel(mat4, approfeedstart_linear, CamPathMotionType.Engage, true);
        CreatelineParallel(mat4, backofffeedstart_linear, CamPathMotionType.Retract, true);
        CreatelineParallel(mat4, approachstart_linear, CamPathMotionType.Approach, true);
        CreatelineParallel(mat4, departurestart_linear, CamPathMotionType.Departure, true);

        // Default-case linear events, such as Cut moves and any motion type not matched above, are
        // drawn as Cut with the feed flag false.
        CreatelineParallel(mat4, otherstart_linear, CamPathMotionType.Cut, false);

        CalcoArcdate(mat4, cart, arcevens);
        CreateArcBydate(cart, rapid_arc, CamPathMotionType.Rapid, true);
        CreateArcBydate(cart, rapbyfeeds_arc, CamPathMotionType.Traversal, true);
        CreateArcBydate(cart, rapbyraps_arc, CamPathMotionType.Traversal, false);
        CreateArcBydate(cart, approrap_arc, CamPathMotionType.Engage, false);
        CreateArcBydate(cart, backoffrap_arc, CamPathMotionType.Retract, false);
        CreateArcBydate(cart, approfeed_arc, CamPathMotionType.Engage, true);
        CreateArcBydate(cart, backofffeed_arc, CamPathMotionType.Retract, true);
        CreateArcBydate(cart, approach_arc, CamPathMotionType.Approach, true);
        CreateArcBydate(cart, departure_arc, CamPathMotionType.Departure, true);

        // Styled by the final branch of CreateArcBydate: color 31 and, because feed is false, a
        // solid font.
        CreateArcBydate(cart, other_arc, CamPathMotionType.Cut, false);
    }
    /// <summary>
    /// Draws only non-Cut motions, split by shape and Feed flag into two kinds, and passes Rapid as
    /// the motion type for every group. Like CreateCut, it stops sorting once isBusy is set.
    /// </summary>
    public void CreateCutLineQK(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        actionButton.Label = "刀轨线";
        MillOrientGeomBuilder millOrientGeomBuilder1;
        millOrientGeomBuilder1 = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem cart = millOrientGeomBuilder1.Mcs;
        Matrix4 mat4 = CoordinateMath.CysGetMat4McsToAbs(cart);
        millOrientGeomBuilder1.Destroy();

        List<EVENTLINE> qklinear1_linear = new List<EVENTLINE>();//切线类型1
        List<EVENTLINE> qklinear2_linear = new List<EVENTLINE>();//切线类型2
        List<EVENTLINE> qkarc1_arc = new List<EVENTLINE>();
        List<EVENTLINE> qkarc2_arc = new List<EVENTLINE>();
        foreach (var even in evens)
        {
            EVENTLINE ev = even.Value;
            ev.Number = even.Key;
            if (ev.linepoi != null)
            {
                if (ev.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                {
                    // Cut moves are left out here, so only non-cutting motions reach the lists.
                    if (ev.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        // Feed moves go to the type 2 lists and non-feed moves to type 1; the
                        // circular branch below uses the same split.
                        if (ev.linepoi.Feed)
                            qklinear2_linear.Add(ev);
                        else
                            qklinear1_linear.Add(ev);
                    }
                }
                else if (ev.linepoi.ShapeType == CamPathMotionShapeType.Circular)
                {
                    if (ev.linepoi.MotionType != CamPathMotionType.Cut)
                    {
                        if (ev.linepoi.Feed)
                            qkarc2_arc.Add(ev);
                        else
                            qkarc1_arc.Add(ev);
                    }
                }

            }
            if (isBusy)
                break;
        }
        //qklinear2_linear 切线类型2
        CreatelineQK(mat4, qklinear2_linear, CamPathMotionType.Rapid, true);
        //qklinear1_linear 切线类型1
        CreatelineQK(mat4, qklinear1_linear, CamPathMotionType.Rapid, false);
        //圆弧类型
        CalcoArcdate(mat4, cart, qkarc1_arc);
        // Arc data is stored on both circular groups before either group is drawn, the same order
        // the other entry points keep.
        CalcoArcdate(mat4, cart, qkarc2_arc);
        CreateArcQK(qkarc2_arc, CamPathMotionType.Rapid, true);
        CreateArcQK(qkarc1_arc, CamPathMotionType.Rapid, false);

    }
    /// <summary>
    /// Builds the skew-symmetric matrix of vec2 and multiplies vec1 by it. With the row-vector
    /// product of VecMultMat3 this gives vec1 × vec2: for example, (1,0,0) and (0,1,0) give X = 0,
    /// Y = -vec2.Z = 0 and Z = vec2.Y = 1, that is (0,0,1).
    /// </summary>
    public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
    {

        Matrix3x3 mat = new Matrix3x3();
        mat.Xx = 0;
        mat.Xy = -vec2.Z;
        mat.Xz = vec2.Y;
        mat.Yx = vec2.Z;
        mat.Yy = 0;
        mat.Yz = -vec2.X;
        mat.Zx = -vec2.Y;
        mat.Zy = vec2.X;
        mat.Zz = 0;

        return MultiplyVectorByMatrix(vec1, mat);
    }
    /// <summary>
    /// Treats vec3 as a row vector, so each output component is the dot product of vec3 with one
    /// column of mat3. For example, vec3 = (1,2,0) with Xy = 3 and Yy = 4 gives Y = 1*3 + 2*4 +
    /// 0*Zy = 11.
    /// </summary>
    public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
    {

        Vector3d vec33 = new Vector3d();
        vec33.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
        vec33.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
        vec33.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;

        return vec33;
    }
    /// <summary>
    /// Builds a frame matrix whose rotation columns are the X, Y and Z axes, with Y taken from
    /// CrossVector(Z, X); Xt, Yt and Zt stay zero and Ss is 1.
    /// </summary>
    public static Matrix4 CysGetMat4ByXZ(Vector3d X, Vector3d Z, Point3d cent)
    {
        Vector3d Y = CrossVector(Z, X);
        // The S terms hold the negated projections of cent onto each axis, which places cent at
        // the frame origin. For example, with identity axes and cent (1,2,3) they are -1, -2 and
        // -3.
        Matrix4 mat4 = new Matrix4()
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
            Sx = 0 - (cent.X * X.X + cent.Y * X.Y + cent.Z * X.Z),
            Sy = 0 - (cent.X * Y.X + cent.Y * Y.Y + cent.Z * Y.Z),
            Sz = 0 - (cent.X * Z.X + cent.Y * Z.Y + cent.Z * Z.Z),
            Ss = 1


        };
        return mat4;
    }
    /// <summary>
    /// Fills each circular event's date with what CreateArc needs: the center, in-plane x and y
    /// directions, the radius, and the start and end angles. The x direction is the X axis of cyc
    /// for every arc, and y is the arc normal crossed with it.
    /// </summary>
    public void CalcoArcdate(Matrix4 mat41, NXOpen.CoordinateSystem cyc, List<EVENTLINE> arcs)
    {
        Vector3d x, y;
        // Only the X direction is used below; y0 takes the place of y for each arc.
        cyc.GetDirections(out x, out y);
        foreach (EVENTLINE ev in arcs)
        {
            Arcpoint ar = (Arcpoint)ev.linepoi;
            Vector3d y0 = VecCrossVec(ar.ZVEC, x);
            // Sets up a local frame for measuring angles, with X along the MCS X axis, Z along the
            // arc normal and the origin at the arc center.
            Matrix4 mat42 = CysGetMat4ByXZ(x, ar.ZVEC, ar.CENT);
            double Radnew = ar.Radius;
            double strangnew, endangnew;
            // Start and end points are mapped through mat41 before their angles are taken, while
            // the center is passed to GetAngOnArc as stored.
            Point3d cent1 = CoordinateMath.CysPoi3MultMat4(ar.starpoint, mat41);
            Point3d cent2 = CoordinateMath.CysPoi3MultMat4(ar.endpoint, mat41);


            // The angles always run from strang to endang. For a clockwise move, start and end are
            // swapped, so the same arc is described from its end back to its start.
            if (ar.DIR == CamPathDir.Counterclockwise)
            {
                strangnew = GetAngOnArc(mat42, ar.CENT, cent1);
                endangnew = GetAngOnArc(mat42, ar.CENT, cent2);
            }
            else
            {
                endangnew = GetAngOnArc(mat42, ar.CENT, cent1);
                strangnew = GetAngOnArc(mat42, ar.CENT, cent2);
            }
            // Equal angles mean start and end coincide, which is read as a full circle, so endang
            // gets 2π added; for example, 0.5 becomes about 6.783.
            if (Math.Abs(strangnew - endangnew) < 0.0000000001)
                endangnew = endangnew + Math.PI * 2;
            Arcdate arcdate = new Arcdate()
            {
                CENT = ar.CENT,
                x = x,
                y = y0,
                rader = Radnew,
                strang = strangnew,
                endang = endangnew
            };
            // Stored on the Arcpoint itself, so every list that holds this event sees the data.
            ar.date = arcdate;

        }
    }
    /// <summary>
    /// Creates one curve per event in the work part, then styles the whole group in one display
    /// modification chosen by type and feed. Each event's date must already have been set by
    /// CalcoArcdate.
    /// </summary>
    public void CreateArcBydate(NXOpen.CoordinateSystem cyc, List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        // An empty group creates nothing and skips the display modification.
        if (arcs.Count <= 0)
            return;
        List<DisplayableObject> arcs2 = new List<DisplayableObject>();
        foreach (EVENTLINE ev in arcs)
        {
            Arcpoint ln = (Arcpoint)ev.linepoi;
            // The distance between the stored start and end points, not the angle span, decides
            // the short-chord case below.
            double dist = GetLen_PoiToPoi(ln.starpoint, ln.endpoint);
            // A move whose start and end lie under 0.01 apart is drawn as a line from start to end
            // instead of an arc, unless it is a full circle. For example, a 0.005 chord becomes a
            // line, named, recorded and styled as the arcs are.
            if (Math.Abs(dist) < 0.01 && Math.Abs(ln.date.endang - ln.date.strang - 2 * Math.PI) > 0.000000001)
            {
                Line line = workPart.Curves.CreateLine(ln.starpoint, ln.endpoint);
                line.SetName(ev.Number.ToString());
                ev.curve = line;
                createdCurves.Add(line);
                arcs2.Add(line);
                continue;
            }
            // Draws the arc from the center, axes, radius and angles computed in CalcoArcdate,
            // then names it with the event number and records it on the event and in
            // createdCurves.
            Arc arc = workPart.Curves.CreateArc(ln.date.CENT, ln.date.x, ln.date.y, ln.date.rader, ln.date.strang, ln.date.endang);
            arc.SetName(ev.Number.ToString());
            ev.curve = arc;
            createdCurves.Add(arc);
            arcs2.Add(arc);

        }


        if (arcs2.Count <= 0)
            return;
        int color;
        DisplayableObject.ObjectFont font;
        // Picks the color index and font by motion type. For Traversal, Engage, Retract and the
        // final branch, the feed flag selects dashed when true and solid when false; Rapid,
        // Departure and Approach are always dashed.
        if (type == CamPathMotionType.Rapid)
        {
            color = 186;
            font = DisplayableObject.ObjectFont.Dashed;
        }

        else if (type == CamPathMotionType.Traversal)
        {
            color = 211;
            if (feed)
                font = DisplayableObject.ObjectFont.Dashed;
            else
                font = DisplayableObject.ObjectFont.Solid;
        }
        else if (type == CamPathMotionType.Engage)
        {
            color = 42;
            if (feed)
                font = DisplayableObject.ObjectFont.Dashed;
            else
                font = DisplayableObject.ObjectFont.Solid;
        }
        else if (type == CamPathMotionType.Retract)
        {
            color = 37;
            if (feed)
                font = DisplayableObject.ObjectFont.Dashed;
            else
                font = DisplayableObject.ObjectFont.Solid;
        }
        else if (type == CamPathMotionType.Departure)
        {
            // Departure and Approach share color 211 with Traversal but ignore the feed flag.
            color = 211;
            font = DisplayableObject.ObjectFont.Dashed;
        }
        else if (type == CamPathMotionType.Approach)
        {
            color = 211;
            font = DisplayableObject.ObjectFont.Dashed;
        }
        else// 其余
        {
            // Reached by Cut and by any other type not listed above, which is how the default
            // groups of CreateCut get color 31.
            color = 31;
            if (feed)
                font = DisplayableObject.ObjectFont.Dashed;
            else
                font = DisplayableObject.ObjectFont.Solid;
        }
        DisplayModification displayModification1;
        displayModification1 = session.DisplayManager.NewDisplayModification();
        // Limits the change to the given curves rather than to faces or owning parts.
        displayModification1.ApplyToAllFaces = false;
        displayModification1.ApplyToOwningParts = false;
        displayModification1.NewColor = color;
        displayModification1.NewFont = font;
        // Every curve in the group, arcs and short-chord lines alike, gets width Six plus the
        // chosen color and font in the single Apply call below.
        displayModification1.NewWidth = DisplayableObject.ObjectWidth.Six;
        DisplayableObject[] objects1 = arcs2.ToArray();
        displayModification1.Apply(objects1);
        // Disposed right after Apply, so each call to this method creates and releases its own
        // modification.
        displayModification1.Dispose();
    }
    /// <summary>
    /// Draws each event as a straight line between its start and end points after mapping both
    /// through mat4. Each line is named with the event number and recorded on the event and in
    /// createdCurves; no color, font or width change is applied here.
    /// </summary>
    public void CreatelineQK(Matrix4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {

        // An empty list returns before any curve is created.
        if (evens.Count <= 0)
            return;

        List<NXOpen.Line> lines = new List<NXOpen.Line>();
        foreach (EVENTLINE ev in evens)
        {
            // Both endpoints go through the same mat4, which CreateCutLineQK builds from the MCS
            // of the orient geometry.
            Point3d pp0 = CoordinateMath.CysPoi3MultMat4(ev.linepoi.starpoint, mat4);
            Point3d pp1 = CoordinateMath.CysPoi3MultMat4(ev.linepoi.endpoint, mat4);
            Line line = workPart.Curves.CreateLine(pp0, pp1);
            line.SetName(ev.Number.ToString());
            ev.curve = line;
            createdCurves.Add(line);

            lines.Add(line);

        }

    }
}
