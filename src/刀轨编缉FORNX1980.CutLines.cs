/*
 * Turns a tool path's motion events into curves in the work part, one line or arc per move, named
 * by the event's key and styled by motion type and feed. CreateCut sorts events by shape, motion
 * type and feed flag into separate lists, fills arc geometry for every circular move with
 * CalcoArcdate, then draws each list in one batch. CreateCutLineQK does the same with only feed
 * and rapid groups. The methods share workPart, session, statusButton, stopRequested and
 * createdCurves, and write the created curve back onto each event. CalcoArcdate must run before
 * CreateArcBydate or CreateArc, because both read the arc's stored date.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// NX 1980
public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Draws every sorted move with a colour and font chosen by motion type and by feed versus
    /// rapid. Each group gets its own list because CreateArcBydate applies one display change to a
    /// whole list. An empty dictionary creates nothing, since every drawing call receives empty
    /// lists.
    /// </summary>
    public void CreateCut(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        statusButton.Label = tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3080);
        // The builder is only used to read the MCS coordinate system and the matrix derived from
        // it; it is destroyed once those are taken.
        MillOrientGeomBuilder Builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem mcsCsys = Builder.Mcs;
        Matrix4x4 mcsMat = BSPLINE.CoordinateSystemUtils.CysGetMat4McsToAbs(mcsCsys);
        Builder.Destroy();
        // ArcWorkAll collects every circular move, whatever its type, so one CalcoArcdate pass
        // fills the date that all the per-type arc lists later read. The items are shared
        // references, so filling them once serves every list.
        List<EVENTLINE> ArcWorkAll = new List<EVENTLINE>();
        List<EVENTLINE> LineWorkNomal = new List<EVENTLINE>();
        List<EVENTLINE> LineStepOverNomal = new List<EVENTLINE>();
        List<EVENTLINE> LineStepOverRapid = new List<EVENTLINE>();
        List<EVENTLINE> LineStartRapid = new List<EVENTLINE>();
        List<EVENTLINE> LineDeparRapid = new List<EVENTLINE>();
        List<EVENTLINE> LineStartNomal = new List<EVENTLINE>();
        List<EVENTLINE> LineDeparNomal = new List<EVENTLINE>();
        List<EVENTLINE> LineReturnWork = new List<EVENTLINE>();
        List<EVENTLINE> LineLinkWork = new List<EVENTLINE>();
        List<EVENTLINE> LineOtherWork = new List<EVENTLINE>();
        List<EVENTLINE> ArcWorkNomal = new List<EVENTLINE>();
        List<EVENTLINE> ArcStepOverNomal = new List<EVENTLINE>();
        List<EVENTLINE> ArcStepOverRapid = new List<EVENTLINE>();
        List<EVENTLINE> ArcStartRapid = new List<EVENTLINE>();
        List<EVENTLINE> ArcDeparRapid = new List<EVENTLINE>();
        List<EVENTLINE> ArcStartNomal = new List<EVENTLINE>();
        List<EVENTLINE> ArcDeparNomal = new List<EVENTLINE>();
        List<EVENTLINE> ArcReturnWork = new List<EVENTLINE>();
        List<EVENTLINE> ArcLinkWork = new List<EVENTLINE>();
        List<EVENTLINE> ArcOtherWork = new List<EVENTLINE>();
        foreach (var item in evens)
        {
            var even = item.Value;
            // The dictionary key becomes the event's number, which later names its curve. For
            // example, key 57 gives a curve named "57".
            even.num = item.Key;
            // Events without motion data are skipped. So are moves whose shape is neither Linear
            // nor Circular: they fall through both branches and go into no list.
            if (even.linepoi != null)
                if (even.linepoi.shap == CamPathMotionShapeType.Linear)
                {
                    switch (even.linepoi.type)
                    {
                        case CamPathMotionType.Cut:
                            LineWorkNomal.Add(even);
                            break;
                        case CamPathMotionType.Stepover:
                            // The feed flag splits stepover, approach and departure moves into
                            // feed and rapid lists, so they can be drawn with different fonts.
                            if (even.linepoi.feed)
                                LineStepOverNomal.Add(even);
                            else
                                LineStepOverRapid.Add(even);

                            break;
                        case CamPathMotionType.Approach:
                            if (even.linepoi.feed)
                                LineStartNomal.Add(even);
                            else
                                LineStartRapid.Add(even);
                            break;
                        case CamPathMotionType.Departure:
                            if (even.linepoi.feed)
                                LineDeparNomal.Add(even);
                            else
                                LineDeparRapid.Add(even);
                            break;
                        case CamPathMotionType.Traversal:
                            LineLinkWork.Add(even);
                            break;
                        case CamPathMotionType.Return:
                            LineReturnWork.Add(even);
                            break;
                        default:
                            LineOtherWork.Add(even);
                            break;
                    }
                }
                else if (even.linepoi.shap == CamPathMotionShapeType.Circular)
                {
                    switch (even.linepoi.type)
                    {
                        case CamPathMotionType.Cut:
                            // Every circular case adds to ArcWorkAll as well as to its own list; a
                            // new case that leaves this out would reach CreateArcBydate with no
                            // date set.
                            ArcWorkAll.Add(even);
                            ArcWorkNomal.Add(even);
                            break;
                        case CamPathMotionType.Stepover:
                            ArcWorkAll.Add(even);
                            if (even.linepoi.feed)
                                ArcStepOverNomal.Add(even);
                            else
                                ArcStepOverRapid.Add(even);

                            break;
                        case CamPathMotionType.Approach:
                            ArcWorkAll.Add(even);
                            if (even.linepoi.feed)
                                ArcStartNomal.Add(even);
                            else
                                ArcStartRapid.Add(even);
                            break;
                        case CamPathMotionType.Departure:
                            ArcWorkAll.Add(even);
                            if (even.linepoi.feed)
                                ArcDeparNomal.Add(even);
                            else
                                ArcDeparRapid.Add(even);
                            break;
                        case CamPathMotionType.Traversal:
                            ArcWorkAll.Add(even);
                            ArcLinkWork.Add(even);
                            break;
                        case CamPathMotionType.Return:
                            ArcWorkAll.Add(even);
                            ArcReturnWork.Add(even);
                            break;
                        default:
                            ArcWorkAll.Add(even);
                            ArcOtherWork.Add(even);
                            break;
                    }
                }
            // A stop request ends the sorting early, but the drawing calls below still run on
            // whatever was sorted so far.
            if (stopRequested)
                break;
        }
        // Moves of other kinds are drawn with the Undefined style, as rapid.
        CreatelineParallel(mcsMat, LineWorkNomal, CamPathMotionType.Cut, true);
        CreatelineParallel(mcsMat, LineStepOverNomal, CamPathMotionType.Stepover, true);
        CreatelineParallel(mcsMat, LineStepOverRapid, CamPathMotionType.Stepover, false);
        CreatelineParallel(mcsMat, LineStartRapid, CamPathMotionType.Approach, false);
        CreatelineParallel(mcsMat, LineDeparRapid, CamPathMotionType.Departure, false);
        CreatelineParallel(mcsMat, LineStartNomal, CamPathMotionType.Approach, true);
        CreatelineParallel(mcsMat, LineDeparNomal, CamPathMotionType.Departure, true);
        CreatelineParallel(mcsMat, LineReturnWork, CamPathMotionType.Return, true);
        CreatelineParallel(mcsMat, LineLinkWork, CamPathMotionType.Traversal, true);
        CreatelineParallel(mcsMat, LineOtherWork, CamPathMotionType.Undefined, false);
        // This must come before every CreateArcBydate call below; it sets Arc.date on the shared
        // items in ArcWorkAll.
        CalcoArcdate(mcsMat, mcsCsys, ArcWorkAll);
        // In CreateArcBydate, Cut arcs get colour 186 and a dashed font whatever the feed flag. A
        // rapid stepover gets 211 and a solid font.
        CreateArcBydate(mcsCsys, ArcWorkNomal, CamPathMotionType.Cut, true);
        CreateArcBydate(mcsCsys, ArcStepOverNomal, CamPathMotionType.Stepover, true);
        CreateArcBydate(mcsCsys, ArcStepOverRapid, CamPathMotionType.Stepover, false);
        CreateArcBydate(mcsCsys, ArcStartRapid, CamPathMotionType.Approach, false);
        CreateArcBydate(mcsCsys, ArcDeparRapid, CamPathMotionType.Departure, false);
        CreateArcBydate(mcsCsys, ArcStartNomal, CamPathMotionType.Approach, true);
        CreateArcBydate(mcsCsys, ArcDeparNomal, CamPathMotionType.Departure, true);
        CreateArcBydate(mcsCsys, ArcReturnWork, CamPathMotionType.Return, true);
        CreateArcBydate(mcsCsys, ArcLinkWork, CamPathMotionType.Traversal, true);
        CreateArcBydate(mcsCsys, ArcOtherWork, CamPathMotionType.Undefined, false);
    }
    /// <summary>
    /// Quick mode draws only plain feed and rapid moves, leaving out Undefined events, with one style
    /// per group.
    /// </summary>
    public void CreateCutLineQK(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        statusButton.Label = tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3080);
        MillOrientGeomBuilder Builder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)mcs);
        CartesianCoordinateSystem mcsCsys = Builder.Mcs;
        Matrix4x4 mcsMat = BSPLINE.CoordinateSystemUtils.CysGetMat4McsToAbs(mcsCsys);
        Builder.Destroy();
        // Each list is drawn as a single group. Undefined moves and moves of other shapes reach
        // none of them.
        List<EVENTLINE> LineWorkNormal = new List<EVENTLINE>();
        List<EVENTLINE> ArcWorkNomal = new List<EVENTLINE>();
        List<EVENTLINE> ArcWorkNomalNoCalcoarc = new List<EVENTLINE>();
        List<EVENTLINE> LineWorkNormalNoCalcoarc = new List<EVENTLINE>();

        foreach (var item in evens)
        {
            var even = item.Value;
            even.num = item.Key;
            if (even.linepoi != null)
                if (even.linepoi.shap == CamPathMotionShapeType.Linear)
                {
                    // The list names look swapped: feed moves go to the NoCalcoarc lists and rapid
                    // moves to the others.
                    if (even.linepoi.type != CamPathMotionType.Undefined)
                        if (even.linepoi.feed)
                            LineWorkNormalNoCalcoarc.Add(even);
                        else
                            LineWorkNormal.Add(even);
                }
                else if (even.linepoi.shap == CamPathMotionShapeType.Circular)
                {
                    if (even.linepoi.type != CamPathMotionType.Undefined)
                        if (even.linepoi.feed)
                            ArcWorkNomalNoCalcoarc.Add(even);
                        else
                            ArcWorkNomal.Add(even);
                }
            if (stopRequested)
                break;
        }
        CreatelineQK(mcsMat, LineWorkNormalNoCalcoarc, CamPathMotionType.Cut, true);
        CreatelineQK(mcsMat, LineWorkNormal, CamPathMotionType.Cut, false);
        // Each arc list gets its date before it is drawn. The two calls are independent because
        // the lists share no items.
        CalcoArcdate(mcsMat, mcsCsys, ArcWorkNomal);
        CalcoArcdate(mcsMat, mcsCsys, ArcWorkNomalNoCalcoarc);
        CreateArcQK(ArcWorkNomalNoCalcoarc, CamPathMotionType.Cut, true);
        CreateArcQK(ArcWorkNomal, CamPathMotionType.Cut, false);
    }
    /// <summary>
    /// Builds the skew matrix of vec2 and multiplies vec1 by it as a row vector, which gives the
    /// cross product vec1 × vec2. Worked example: (1,0,0) × (0,1,0) gives X = 0·0 − 0·1 = 0, Y =
    /// 0·0 − 1·0 = 0, Z = 1·1 − 0·0 = 1, so (0,0,1).
    /// </summary>
    public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
    {
        Matrix3x3 tt = new Matrix3x3();
        tt.Xx = 0.0;
        tt.Xy = -vec2.Z;
        tt.Xz = vec2.Y;
        tt.Yx = vec2.Z;
        tt.Yy = 0.0;
        tt.Yz = -vec2.X;
        tt.Zx = -vec2.Y;
        tt.Zy = vec2.X;
        tt.Zz = 0.0;
        return VecMultMat3(vec1, tt);
    }

    /// <summary>
    /// Treats vec3 as a row vector: each output component is the dot product of vec3 with one
    /// column of mat3. For example, X uses Xx, Yx and Zx.
    /// </summary>
    public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
    {
        Vector3d tt = new Vector3d();
        tt.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
        tt.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
        tt.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
        return tt;
    }

    /// <summary>
    /// Builds a matrix from a point to a frame at cent, with axes X, Y = Z × X and Z placed as the
    /// columns of the rotation part. The negated dot products in Sx, Sy and Sz make a row vector
    /// [p, 1] times the matrix give (p − cent)·X, (p − cent)·Y and (p − cent)·Z. Example: X =
    /// (1,0,0), Z = (0,0,1) and cent = (5,0,0) give Y = (0,1,0) and Sx = −5, so p = (7,0,0) maps to
    /// (2,0,0).
    /// </summary>
    public static Matrix4x4 CysGetMat4ByXZ(Vector3d X, Vector3d Z, Point3d cent)
    {
        // Y is unit length only when X and Z are unit vectors and perpendicular; nothing here
        // normalises it.
        Vector3d Y = VecCrossVec(Z, X);
        // Result is not created with new, so every field must be assigned below before it can be
        // returned.
        Matrix4x4 Result;
        Result.Rxx = X.X;
        Result.Rxy = Y.X;
        Result.Rxz = Z.X;
        Result.Ryx = X.Y;
        Result.Ryy = Y.Y;
        Result.Ryz = Z.Y;
        Result.Rzx = X.Z;
        Result.Rzy = Y.Z;
        Result.Rzz = Z.Z;
        Result.Xt = 0.0f;
        Result.Yt = 0.0f;
        Result.Zt = 0.0f;
        Result.Sx = -(cent.X * X.X + cent.Y * X.Y + cent.Z * X.Z);
        Result.Sy = -(cent.X * Y.X + cent.Y * Y.Y + cent.Z * Y.Z);
        Result.Sz = -(cent.X * Z.X + cent.Y * Z.Y + cent.Z * Z.Z);
        Result.Ss = 1.0f;
        return Result;
    }
    /// <summary>
    /// For each circular move, computes the plane axes, radius and start and end angles that
    /// CreateArcBydate passes to CreateArc, and stores them on the move's Arcpoint. The cast
    /// assumes each item carries an Arcpoint, which holds for the Circular moves the callers pass.
    /// </summary>
    public void CalcoArcdate(Matrix4x4 mat41, CoordinateSystem cyc, List<EVENTLINE> arcs)
    {
        Vector3d X, Y;
        cyc.GetDirections(out X, out Y);
        foreach (var arc in arcs)
        {
            Arcpoint Arc = (Arcpoint)arc.linepoi;
            // XX becomes the arc's second in-plane axis; the first is the coordinate system's X
            // direction, taken once for all arcs.
            Vector3d XX = GetVec_CrossProduct(Arc.ZVEC, X);
            // A frame centred on the arc centre, with the arc's normal as Z, so GetAngOnArc can
            // measure each end point's angle in the arc plane.
            Matrix4x4 mcsMat = CysGetMat4ByXZ(X, Arc.ZVEC, Arc.CENT);
            double rad = Arc.Radius;
            double stang, endang;
            // The end points are transformed by mat41 before their angles are measured, while the
            // centre is used as stored.
            Point3d stpoi = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(Arc.starpoint, mat41);
            Point3d padpoi = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(Arc.endpoint, mat41);
            // For clockwise moves the start point gives the start angle. For other directions the
            // two ends swap, so the interval from strang to endang covers the same span from the
            // other side.
            if (Arc.DIR == CamPathDir.Clockwise)
            {
                stang = GetAngOnArc(mcsMat, Arc.CENT, stpoi);
                endang = GetAngOnArc(mcsMat, Arc.CENT, padpoi);
            }
            else
            {
                endang = GetAngOnArc(mcsMat, Arc.CENT, stpoi);
                stang = GetAngOnArc(mcsMat, Arc.CENT, padpoi);
            }
            // Equal start and end angles mean a closed move, so the sweep becomes a full turn. For
            // example, both at 0.5 give endang 0.5 + 2π ≈ 6.783.
            if (Math.Abs(stang - endang) < 0.0000000001)
                endang += 2 * Math.PI;
            var tempArc = new Arcdate()
            {
                CENT = Arc.CENT,
                x = X,
                y = XX,
                rader = rad,
                strang = stang,
                endang = endang
            };
            // Written onto the move itself, so every list holding this event sees the same date.
            Arc.date = tempArc;
        }
    }
    /// <summary>
    /// Builds NX arcs from the stored Arc.date, so CalcoArcdate must already have run on these same
    /// items. Moves with a chord under 0.01, other than full circles, are drawn as lines instead.
    /// </summary>
    public void CreateArcBydate(CoordinateSystem cyc, List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        // An empty list creates nothing and makes no display change.
        if (arcs.Count > 0)
        {
            List<DisplayableObject> ARCs = new List<DisplayableObject>();
            foreach (var ar in arcs)
            {
                Arcpoint arc = (Arcpoint)ar.linepoi;
                // Measured on the raw start and end points. The full-circle test on the next line
                // uses the sweep stored by CalcoArcdate.
                var len = GetLen_PoiToPoi(arc.starpoint, arc.endpoint);
                // A chord this short gives an arc that is badly defined or fails to build, unless
                // the move is a full circle, so a straight line is drawn instead. That line is
                // named, recorded and styled as the arcs are.
                if (Math.Abs(len) < 0.01 && Math.Abs(arc.date.endang - arc.date.strang - 2 * Math.PI) > 0.000000001)
                {
                    NXOpen.Line line = ((NXOpen.BasePart)workPart).Curves.CreateLine(arc.starpoint, arc.endpoint);
                    line.SetName(ar.num.ToString());
                    ar.curve = line;
                    createdCurves.Add(line);
                    ARCs.Add(line);
                }
                else
                {
                    NXOpen.Arc cutarc
                         = ((NXOpen.BasePart)workPart).Curves.CreateArc(arc.date.CENT,
                                                          arc.date.x,
                                                          arc.date.y,
                                                          arc.date.rader,
                                                          arc.date.strang,
                                                          arc.date.endang);
                    cutarc.SetName(ar.num.ToString());
                    ar.curve = cutarc;
                    createdCurves.Add(cutarc);
                    ARCs.Add(cutarc);
                }
            }
            // All curves of the batch share one colour, font and width, chosen from the type and
            // feed arguments rather than from each move.
            if (ARCs.Count > 0)
            {
                int colorindex;
                DisplayableObject.ObjectFont width;

                // The variable named width holds the line font. The actual width is fixed at Six
                // for every type below.
                if (type == CamPathMotionType.Cut)
                {
                    colorindex = 186;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Stepover)
                {
                    colorindex = 211;

                    // For stepover, approach, departure and the fallback case, feed moves are
                    // dashed and rapid moves solid. Traversal and Return are always dashed.
                    if (feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Approach)
                {
                    colorindex = 42;
                    if (feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Departure)
                {
                    colorindex = 37;
                    if (feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Traversal)
                {
                    colorindex = 211;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Return)
                {
                    colorindex = 211;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    colorindex = 31;
                    if (feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }


                // One display change is applied to the whole batch. It stays off faces and owning
                // parts, and is disposed once applied.
                NXOpen.DisplayModification change = session.DisplayManager.NewDisplayModification();
                change.ApplyToAllFaces = false;
                change.ApplyToOwningParts = false;
                change.NewColor = colorindex;
                change.NewFont = width;
                change.NewWidth = DisplayableObject.ObjectWidth.Six;
                DisplayableObject[] cutarcs = ARCs.ToArray();
                change.Apply(cutarcs);
                change.Dispose();
            }

        }
    }
    /// <summary>
    /// Draws arcs one at a time straight from the move data, and updates the status line with
    /// progress as it goes. Short-chord moves, other than full circles in the arc's date from
    /// CalcoArcdate, are gathered and drawn together as lines once the loop ends.
    /// </summary>
    public void CreateArc(CoordinateSystem cyc, List<EVENTLINE> arcs)
    {
        // Short-chord moves are gathered here and drawn together after the loop.
        List<Linepoint> Lines = new List<Linepoint>();

        Vector3d X, Y;
        cyc.GetDirections(out X, out Y);
        int i = 0;

        foreach (EVENTLINE nezilie in arcs)
        {
            Arcpoint arc = (Arcpoint)nezilie.linepoi;
            Vector3d XX = GetVec_CrossProduct(arc.ZVEC, X);

            // Unlike CalcoArcdate, this builds the arc frame through the BSPLINE overload that
            // takes the coordinate system, and it measures angles on the untransformed end points.
            Matrix4x4 mcsMat = BSPLINE.CoordinateSystemUtils.CysGetMat4ByXZ(cyc, X, arc.ZVEC);
            if (Math.Abs(GetLen_PoiToPoi(arc.starpoint, arc.endpoint)) < 0.01 && Math.Abs(arc.date.endang - arc.date.strang - 2 * Math.PI) > 0.000000001)
            {
                Linepoint Line = new Linepoint();
                Line.starpoint = arc.starpoint;
                Line.endpoint = arc.endpoint;
                Lines.Add(Line);
            }
            else
            {
                double rad = arc.Radius;
                double stang, endang;
                if (arc.DIR == CamPathDir.Clockwise)
                {
                    stang = GetAngOnArc(mcsMat, arc.CENT, arc.starpoint);
                    endang = GetAngOnArc(mcsMat, arc.CENT, arc.endpoint);
                }
                else
                {
                    endang = GetAngOnArc(mcsMat, arc.CENT, arc.starpoint);
                    stang = GetAngOnArc(mcsMat, arc.CENT, arc.endpoint);
                }
                // The closed-move tolerance here is 0.0001, far looser than the 1e-10 in
                // CalcoArcdate. Angles that close are treated as a full turn.
                if (Math.Abs(stang - endang) < 0.0001)
                    endang += 2 * Math.PI;

                NXOpen.Arc cutarc
                     = ((NXOpen.BasePart)workPart).Curves.CreateArc(arc.CENT,
                                                      X,
                                                      XX,
                                                      rad,
                                                      stang,
                                                      endang);
                // The curve name comes from SetPerpName with a string-table prefix and the event
                // number, not the bare number used by the batch methods.
                SetPerpName(cutarc, tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3104), nezilie.num);
                nezilie.curve = cutarc;
                createdCurves.Add(cutarc);
                List<DisplayableObject> objects = new List<DisplayableObject>() { cutarc };
                int colorindex;
                DisplayableObject.ObjectFont width;

                if (arc.type == CamPathMotionType.Cut)
                {
                    colorindex = 186;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else if (arc.type == CamPathMotionType.Stepover)
                {
                    colorindex = 211;

                    if (arc.feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Approach)
                {
                    colorindex = 42;
                    if (arc.feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Departure)
                {
                    colorindex = 37;
                    if (arc.feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Traversal)
                {
                    colorindex = 211;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else if (arc.type == CamPathMotionType.Return)
                {
                    colorindex = 211;
                    width = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    colorindex = 31;
                    if (arc.feed)
                        width = DisplayableObject.ObjectFont.Dashed;
                    else
                        width = DisplayableObject.ObjectFont.Solid;
                }

                NXOpen.DisplayModification change = session.DisplayManager.NewDisplayModification();
                // Each arc gets its own display change here, with ApplyToAllFaces set to true,
                // unlike the batch path.
                change.ApplyToAllFaces = true;
                change.ApplyToOwningParts = false;
                change.NewColor = colorindex;
                change.NewFont = width;
                change.NewWidth = DisplayableObject.ObjectWidth.Six;
                change.Apply(objects.ToArray());
                change.Dispose();
            }

            // The counter is read before it is incremented, so the first arc shows 0 of the total.
            statusButton.Label = tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3080) + i.ToString() + tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3346) + arcs.Count.ToString() + tjj4Y2yFGHokskILVp.StringTable.cCl7oumwfb(3352);
            // Stopping returns at once, so the short-chord moves gathered so far are never drawn.
            if (stopRequested)
                return;
            i = i + 1;
        }
        // Lines are created only after every arc has been handled.
        if (Lines.Count > 0)
            Createline(Lines);
    }
    public void CreatelineQK(Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {
        // An empty list creates nothing.
        if (evens.Count > 0)
        {
            List<NXOpen.Line> lines = new List<NXOpen.Line>();
            foreach (var nezilie in evens)
            {
                // Both end points go through mat4 before the line is built, as they do in
                // CalcoArcdate.
                Point3d stpoi = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(nezilie.linepoi.starpoint, mat4);
                Point3d padpoi = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(nezilie.linepoi.endpoint, mat4);
                NXOpen.Line linea = ((NXOpen.BasePart)workPart).Curves.CreateLine(stpoi, padpoi);
                // Named by the event number and stored on the event and in createdCurves, as the
                // arc methods do.
                linea.SetName(nezilie.num.ToString());
                nezilie.curve = linea;
                createdCurves.Add(linea);
                lines.Add(linea);
            }
        }
    }
}
