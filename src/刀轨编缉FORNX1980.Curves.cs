/*
 * Turns tool-path motion records into NX curves in the work part, most of them styled by motion
 * type. CreateArcQK, CreatelineParallel and the event overload of Createline link each curve to
 * its event, either by name or by an integer attribute written through SetPerpName. They store the
 * curve on the event's curve field and add it to createdCurves. CreateArc and CreateHeix rebuild
 * arcs and helices in a frame made from a coordinate system and each item's ZVEC, get start and
 * end angles from GetAngOnArc, and pass chords shorter than 0.01 to the Linepoint overload of
 * Createline after their loop. Each styling block maps the motion type, and for some types the
 * feed flag, to a colour and font at width Six, applied through a DisplayModification that is
 * disposed after use.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using Line = NXOpen.Line;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Draws each arc event as an NX arc from its stored centre, axes, radius and angles, or as a
    /// line when its ends nearly meet and it is not a full circle. The type and feed parameters are
    /// not read here.
    /// </summary>
    public void CreateArcQK(List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        // When arcs is empty, nothing is created and nothing is added to createdCurves.
        if (arcs.Count > 0)
        {
                List<Arc> arcss = new List<Arc>();
                foreach (EVENTLINE e in arcs)
                {
                        // The cast assumes every event in arcs carries an Arcpoint; any other kind
                        // of linepoi throws InvalidCastException here.
                        Arcpoint arc = (Arcpoint)e.linepoi;
                        double len = GetLen_PoiToPoi(arc.starpoint, arc.endpoint);
                        // Ends closer than 0.01 are drawn as a line instead of an arc, unless the
                        // move is a full circle. Such a line is named and recorded as the arcs are.
                        if (Math.Abs(len) < 0.01 && Math.Abs(arc.date.endang - arc.date.strang - 2 * Math.PI) > 0.000000001)
                        {
                                Line line = workPart.Curves.CreateLine(arc.starpoint, arc.endpoint);
                                // The event number becomes the curve's name and the curve is
                                // stored on the event, so the curve and its event each point to
                                // the other.
                                line.SetName(e.num.ToString());
                                e.curve = line;
                                createdCurves.Add(line);
                        }
                        else
                        {
                                // The arc is built straight from the stored date fields (centre, X
                                // and Y axes, radius, start and end angles); nothing is recomputed
                                // from the end points.
                                Arc a = workPart.Curves.CreateArc(arc.date.CENT, arc.date.x, arc.date.y,
                                              arc.date.rader, arc.date.strang, arc.date.endang);
                                a.SetName(e.num.ToString());
                                e.curve = a;
                                createdCurves.Add(a);
                                arcss.Add(a);
                        }
                }
        }
}
/// <summary>
/// Maps each event's end points through mat4, names each line with its event number and records it.
/// It then styles the whole batch with one display modification chosen by the type and feed
/// parameters, not by each event's own fields.
/// </summary>
public void CreatelineParallel(Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
        {
                // With an empty list, no lines are made and no display modification is created.
                if(evens.Count > 0)
                {
                        List<Line> lines = new List<Line>();
                        foreach(EVENTLINE e in evens)
                        {
                                // Both ends go through the same CysPoi3MultMat4 mapping, so every
                                // line is the event's segment transformed by mat4.
                                Point3d p1 = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(e.linepoi.starpoint,mat4);
                                Point3d p2 = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(e.linepoi.endpoint,mat4);
                                Line line = workPart.Curves.CreateLine(p1,p2);
                                line.SetName(e.num.ToString());
                                e.curve = line;
                                createdCurves.Add(line);
                                lines.Add(line);
                        }
                        int color;
                        DisplayableObject.ObjectFont font;
                        // This is the colour and font table used by every styling block here. Cut
                        // is 186 dashed, and Traversal and Retract are 211 dashed. Approach (211),
                        // Departure (42), Engage (37) and any other type (31) are dashed when feed
                        // is true and solid when it is false.
                        if (type == CamPathMotionType.Cut)
                        {
                                color = 186;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (type == CamPathMotionType.Approach)
                        {
                                color = 211;
                                if (feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (type == CamPathMotionType.Departure)
                        {
                                color = 42;
                                if (feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (type == CamPathMotionType.Engage)
                        {
                                color = 37;
                                if (feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (type == CamPathMotionType.Traversal)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (type == CamPathMotionType.Retract)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else
                        {
                                color = 31;
                                if (feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        // One modification covers every line in the batch. ApplyToAllFaces is
                        // false here, while the other styling blocks set it to true.
                        DisplayModification displayModification = session.DisplayManager.NewDisplayModification();
                        displayModification.ApplyToAllFaces = false;
                        displayModification.ApplyToOwningParts = false;
                        displayModification.NewColor = color;
                        displayModification.NewFont = font;
                        displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                        displayModification.Apply(lines.ToArray());
                        // Dispose comes only after Apply, so the colour, font and width are
                        // applied before the object is released.
                        displayModification.Dispose();
                }
	}
	/// <summary>
	/// Draws each event's segment as an untransformed line, tags it through SetPerpName with the
	/// event number and records it. Each line is styled on its own from the type and feed in its
	/// Linepoint. The status label is refreshed after each line, and stopRequested is checked
	/// before the next one.
	/// </summary>
	public void Createline(List<EVENTLINE> evens)
        {
                // indexline counts finished lines and is read only by the status label. It starts
                // at 0, so the first line shows 0.
                int indexline = 0;
                foreach (EVENTLINE e in evens)
                {
                        Linepoint line = e.linepoi;
                        Line thisLine = workPart.Curves.CreateLine(line.starpoint, line.endpoint);
                        // Here the event number is not set as a name; it is stored as an integer
                        // attribute titled AF_PROJECTION_CURVE_ID_ATTR.
                        SetPerpName(thisLine, "AF_PROJECTION_CURVE_ID_ATTR", e.num);
                        e.curve = thisLine;
                        createdCurves.Add(thisLine);
                        List<Line> lines = new List<Line>() { thisLine };
                        int color;
                        DisplayableObject.ObjectFont font;
                        // Same table as in CreatelineParallel, but it reads line.type and
                        // line.feed, so neighbouring lines can get different colours and fonts.
                        if (line.type == CamPathMotionType.Cut)
                        {
                                color = 186;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (line.type == CamPathMotionType.Approach)
                        {
                                color = 211;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Departure)
                        {
                                color = 42;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Engage)
                        {
                                color = 37;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Traversal)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (line.type == CamPathMotionType.Retract)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else
                        {
                                color = 31;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        // A new modification is made per line so each line gets its own style;
                        // this one sets ApplyToAllFaces to true.
                        DisplayModification displayModification = session.DisplayManager.NewDisplayModification();
                        displayModification.ApplyToAllFaces = true;
                        displayModification.ApplyToOwningParts = false;
                        displayModification.NewColor = color;
                        displayModification.NewFont = font;
                        displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                        displayModification.Apply(lines.ToArray());
                        displayModification.Dispose();
                        // Example: with 5 events, the third pass shows index 2 and a total of 5,
                        // because indexline is incremented only after the label is set.
                        statusButton.Label = "-创建线条中：----" + indexline.ToString() + "--共有：" + evens.Count.ToString() + "线---";
                        // When stopRequested is true the loop stops after the current line, which is
                        // already created and styled. Lines still to come are never made.
                        if (stopRequested) break;
                        indexline++;
                }
        }
/// <summary>
/// Attaches one integer attribute, titled name and in category CAM_OBJECT, to feature. It does this
/// by building an AttributePropertiesBuilder over a one-element object array.
/// </summary>
public void SetPerpName(NXObject feature, string name, int value)
{
        Part workPart = null;
        // The builder takes an array of objects, so the single feature is wrapped in an array of
        // length one.
        NXObject[] objects = new NXObject[1];
        objects[0] = feature;
        NXOpen.AttributePropertiesBuilder attrBuilder = session.AttributeManager.CreateAttributePropertiesBuilder(workPart, objects, NXOpen.AttributePropertiesBuilder.OperationType.None);
        attrBuilder.Title = name;
        attrBuilder.Category = "CAM_OBJECT";
        attrBuilder.DataType = NXOpen.AttributePropertiesBaseBuilder.DataTypeOptions.Integer;
        attrBuilder.IntegerValue = value;
        // Commit writes the attribute and must come before Destroy, which releases the builder.
        attrBuilder.Commit();
        attrBuilder.Destroy();
}
/// <summary>
/// Returns the angle of poi around cent, in the range [0, 2π), measured in the XY plane of the
/// frame given by mat4 and counted from that frame's X axis. Both points are mapped with
/// CysPoi3MultMat4, and poi is moved to cent's Z. The signs of the offset then decide how the acute
/// angle temp becomes a full angle.
/// </summary>
public double GetAngOnArc(Matrix4x4 mat4,Point3d cent,Point3d poi)
        {
        double ang = 0;
        cent = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(cent, mat4);
        poi = BSPLINE.CoordinateSystemUtils.CysPoi3MultMat4(poi, mat4);
        // Setting poi.Z to cent.Z drops any offset along the frame's Z, so points at different
        // heights, such as helix ends, still give a planar angle.
        poi.Z = cent.Z;
        Vector3d zaxis = new Vector3d();
        Vector3d vec = new Vector3d(poi.X - cent.X, poi.Y - cent.Y, poi.Z - cent.Z);
        // Despite its name, zaxis holds (1,0,0), the direction that angle zero is measured from.
        zaxis.X = 1;
        zaxis.Y = 0;
        zaxis.Z = 0;

        vec = GetVec_standard(vec);
        // Acos of an absolute value in [0, 1] gives temp in [0, π/2], the angle to the X axis
        // without its sign; the branches below restore the quadrant.
        double temp = Math.Acos(Math.Abs(Get_multiply(zaxis,vec)));
        // Offsets lying on an axis within 1e-10 return the exact angles 0, π, π/2 or 3π/2. These
        // tests compare a single component with ±1, so they rely on vec being unit length.
        if (Math.Abs(vec.X - 1) < 0.0000000001)
                {
                        return 0;
                }
                else if(Math.Abs(vec.X + 1) < 0.0000000001 )
                {
                        return Math.PI;
                }
                else if (Math.Abs(vec.Y - 1) < 0.0000000001)
                {
                        return Math.PI/2;
                }
                else if (Math.Abs(vec.Y + 1) < 0.0000000001)
                {
                        return 3*Math.PI/2;
                }
        else if (vec.X > 0 && vec.Y > 0)
                {
                        // First quadrant: the acute angle is already the full angle.
                        ang = temp;
                }
                else if(vec.X < 0 && vec.Y > 0)
                {
                        // Example: vec = (-0.6, 0.8) with temp = acos(0.6) ≈ 0.927 lands here and
                        // gives π - 0.927 ≈ 2.214.
                        ang = Math.PI - temp;
                }
                else if(vec.X < 0 && vec.Y < 0)
                {
                        ang = Math.PI + temp;
                }
                else
                {
                        // This branch handles the fourth quadrant, e.g. (0.6, -0.8) gives 2π -
                        // 0.927 ≈ 5.356. It also takes any offset with a zero component that
                        // missed the axis tests.
                        ang = 2*Math.PI - temp;
                }
                return ang;

        }
/// <summary>
/// Creates styled arcs in the plane whose X axis is the first direction of cyc and whose normal is
/// each arc's ZVEC. The arcs are not named, tagged or stored. Near-zero chords, other than full
/// circles in the arc's date from CalcoArcdate, are collected and drawn as lines afterwards.
/// </summary>
public void CreateArc(CoordinateSystem cyc, List<Arcpoint> arcs)
        {
        // lines collects the short chords so they can be drawn in one Createline call after all
        // arcs are made.
        List<Linepoint> lines = new List<Linepoint>();
        Vector3d v1 = new Vector3d();
        Vector3d v2 = new Vector3d();
        // Only the first direction v1 is used, as every arc's X axis; v2 is not read.
        cyc.GetDirections(out v1, out v2);        
        foreach (Arcpoint arc in arcs)
                {
                // v3 is passed to CreateArc as the arc's Y direction, and mat4 is built from the
                // same v1 and ZVEC, so GetAngOnArc measures from the same X axis the arc uses.
                Vector3d v3 = GetVec_CrossProduct(arc.ZVEC ,v1);
                Matrix4x4 mat4 = BSPLINE.CoordinateSystemUtils.CysGetMat4ByXZ(cyc, v1, arc.ZVEC);
                // Same chord test as in CreateArcQK: ends under 0.01 apart, unless date describes
                // a full circle, give a line.
                if (Math.Abs(GetLen_PoiToPoi(arc.starpoint, arc.endpoint)) < 0.01 && Math.Abs(arc.date.endang - arc.date.strang - 2 * Math.PI) > 0.000000001)
                {
                        // Only the end points are copied; type and feed stay as a new Linepoint
                        // holds them, and Createline styles the line from those values, not from
                        // the arc's.
                        Linepoint l = new Linepoint();
                        l.starpoint = arc.starpoint;
                        l.endpoint = arc.endpoint;
                        lines.Add(l);
                }
                else
                {
                // The radius comes from arc.Radius, not from date, and both angles are recomputed
                // from the end points.
                double rad = (double)arc.Radius;
                double ang1 = 0;
                double ang2 = 0;
                // For clockwise arcs the start point gives ang1 and the end point gives ang2;
                // otherwise the roles swap. For example, counterclockwise from angle 0 to π/2 sets
                // ang1 = π/2 and ang2 = 0.
                if (arc.DIR == CamPathDir.Clockwise)
                {
                        ang1 = GetAngOnArc(mat4, arc.CENT, arc.starpoint);
                        ang2 = GetAngOnArc(mat4, arc.CENT, arc.endpoint);
                }
                else
                {
                        ang2 = GetAngOnArc(mat4, arc.CENT, arc.starpoint);
                        ang1 = GetAngOnArc(mat4, arc.CENT, arc.endpoint);
                }
                        // Angles equal within 0.0001 mean the ends coincide in angle, so ang2 is
                        // raised by 2π and a full circle is drawn. For example, ang1 = ang2 = 1.0
                        // becomes 1.0 to about 7.283.
                        if(Math.Abs(ang1 - ang2) < 0.0001)
                        {
                                ang2 = ang2 + 2 * Math.PI;
                        }
                        // The arc is centred on arc.CENT as given; only its angles come from the
                        // transformed frame.
                        Arc Ar = workPart.Curves.CreateArc(arc.CENT, v1, v3, rad, ang1, ang2);
                        List<DisplayableObject> objects = new List<DisplayableObject>() { Ar };
                int color;
                DisplayableObject.ObjectFont font;
                // Same table as in CreatelineParallel, read from this arc's own type and feed.
                if (arc.type == CamPathMotionType.Cut)
                {
                        color = 186;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (arc.type == CamPathMotionType.Approach)
                {
                        color = 211;
                        if (arc.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Departure)
                {
                        color = 42;
                        if (arc.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Engage)
                {
                        color = 37;
                        if (arc.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (arc.type == CamPathMotionType.Traversal)
                {
                        color = 211;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (arc.type == CamPathMotionType.Retract)
                {
                        color = 211;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                        color = 31;
                        if (arc.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                DisplayModification displayModification = session.DisplayManager.NewDisplayModification();
                displayModification.ApplyToAllFaces = true;
                displayModification.ApplyToOwningParts = false;
                displayModification.NewColor = color;
                displayModification.NewFont = font;
                displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayModification.Apply(objects.ToArray());
                displayModification.Dispose();
                }
        }
        // The chord lines are made only after every arc, and only when at least one chord was
        // collected.
        if(lines.Count > 0)
                Createline(lines);
        }
/// <summary>
/// Draws one line per Linepoint and styles it from that point's type and feed. The line is not
/// named, tagged or added to createdCurves, and there is no status update or stop check. An empty
/// list does nothing.
/// </summary>
public void Createline(List<Linepoint> points)
{
        if (points.Count > 0)
        {
                foreach (Linepoint line in points)
                {
                        Line thisLine = workPart.Curves.CreateLine(line.starpoint, line.endpoint);
                        List<Line> lines = new List<Line>() { thisLine };
                        int color;
                        DisplayableObject.ObjectFont font;
                        // Same table as in CreatelineParallel, read per line.
                        if (line.type == CamPathMotionType.Cut)
                        {
                                color = 186;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (line.type == CamPathMotionType.Approach)
                        {
                                color = 211;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Departure)
                        {
                                color = 42;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Engage)
                        {
                                color = 37;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        else if (line.type == CamPathMotionType.Traversal)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else if (line.type == CamPathMotionType.Retract)
                        {
                                color = 211;
                                font = DisplayableObject.ObjectFont.Dashed;
                        }
                        else
                        {
                                color = 31;
                                if (line.feed)
                                        font = DisplayableObject.ObjectFont.Dashed;
                                else
                                        font = DisplayableObject.ObjectFont.Solid;
                        }
                        // Each line gets its own modification, with ApplyToAllFaces set to true.
                        DisplayModification displayModification = session.DisplayManager.NewDisplayModification();
                        displayModification.ApplyToAllFaces = true;
                        displayModification.ApplyToOwningParts = false;
                        displayModification.NewColor = color;
                        displayModification.NewFont = font;
                        displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                        displayModification.Apply(lines.ToArray());
                        displayModification.Dispose();
                }
        }
}
/// <summary>
/// Builds a helix for each event, using the same frame and angle steps as CreateArc, then takes its
/// spline, tags it with the event number, records it and styles it from the Helixpoint's type and
/// feed. Segments whose ends lie within 0.01 become lines drawn after the loop. There is no
/// full-circle exception here, so a helix whose ends coincide is drawn as a line too.
/// </summary>
public void CreateHeix(CoordinateSystem cyc, List<EVENTLINE> heixs)
        {
        List<Linepoint> points = new List<Linepoint>();
        Vector3d v1 = new Vector3d();
        Vector3d v2 = new Vector3d();
        cyc.GetDirections(out v1, out v2);
        int indexline = 0;
        foreach (EVENTLINE evenLine in heixs) {
                // The cast assumes each event carries a Helixpoint; any other kind throws
                // InvalidCastException.
                Helixpoint Helix = (Helixpoint)evenLine.linepoi;
                Vector3d v3 = GetVec_CrossProduct(Helix.ZVEC, v1);
                Matrix4x4 mat4 = BSPLINE.CoordinateSystemUtils.CysGetMat4ByXZ(cyc, v1, Helix.ZVEC);
                if (Math.Abs(GetLen_PoiToPoi(Helix.starpoint, Helix.endpoint)) < 0.01)
                {
                        // Lines collected here are neither tagged nor added to createdCurves,
                        // unlike the helix splines.
                        Linepoint l = new Linepoint();
                        l.starpoint = Helix.starpoint;
                        l.endpoint = Helix.endpoint;
                        points.Add(l);
                }
                else
                {
                double rad = (double)Helix.Radius;
                double ang1 = 0;
                double ang2 = 0;
                if (Helix.DIR == CamPathDir.Clockwise)
                {
                        ang1 = GetAngOnArc(mat4, Helix.CENT, Helix.starpoint);
                        ang2 = GetAngOnArc(mat4, Helix.CENT, Helix.endpoint);
                }
                else
                {
                        ang2 = GetAngOnArc(mat4, Helix.CENT, Helix.starpoint);
                        ang1 = GetAngOnArc(mat4, Helix.CENT, Helix.endpoint);
                }
                        // As in CreateArc, equal angles within 0.0001 become a full turn by adding
                        // 2π to ang2.
                        if (Math.Abs(ang1 - ang2) < 0.0001)
                        {
                                ang2 = ang2 + 2 * Math.PI;
                        }
                        // The seventh argument is the drop in Z from start to end divided by NUM.
                        // For example, start Z 10, end Z 4 and NUM 3 give 2, and a rising segment
                        // gives a negative value. The division is floating point, so a NUM of 0
                        // yields an infinite or NaN value instead of an exception.
                        NXOpen.Features.Helix heil = Heix(Helix.CENT, v1, v3, Helix.Radius, ang1, ang2, (Helix.starpoint.Z - Helix.endpoint.Z) / Helix.NUM, Helix.NUM);
                        // The curve is looked up inside the helix feature by the fixed identifier
                        // passed to FindObject; the cast throws InvalidCastException if that
                        // object is not a Spline.
                        Spline thisLine = (Spline)heil.FindObject("SPLINCURV 9");
                        // The spline is tagged the same way as Createline tags lines, through
                        // SetPerpName with the event number.
                        SetPerpName(thisLine, "AF_PROJECTION_CURVE_ID_ATTR", evenLine.num);
                        evenLine.curve = thisLine;
                        createdCurves.Add(thisLine);
                        List<DisplayableObject> lines = new List<DisplayableObject>() { thisLine };
                int color;
                DisplayableObject.ObjectFont font;
                // Same table as in CreatelineParallel, read from the Helixpoint's type and feed.
                if (Helix.type == CamPathMotionType.Cut)
                {
                        color = 186;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (Helix.type == CamPathMotionType.Approach)
                {
                        color = 211;
                        if (Helix.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (Helix.type == CamPathMotionType.Departure)
                {
                        color = 42;
                        if (Helix.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (Helix.type == CamPathMotionType.Engage)
                {
                        color = 37;
                        if (Helix.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (Helix.type == CamPathMotionType.Traversal)
                {
                        color = 211;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (Helix.type == CamPathMotionType.Retract)
                {
                        color = 211;
                        font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                        color = 31;
                        if (Helix.feed)
                        font = DisplayableObject.ObjectFont.Dashed;
                        else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                // Each spline gets its own modification, with ApplyToAllFaces set to true.
                DisplayModification displayModification = session.DisplayManager.NewDisplayModification();
                displayModification.ApplyToAllFaces = true;
                displayModification.ApplyToOwningParts = false;
                displayModification.NewColor = color;
                displayModification.NewFont = font;
                displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayModification.Apply(lines.ToArray());
                displayModification.Dispose();
                }
                indexline++;
        }

        // Short segments are drawn as lines only after every helix has been built.
        if (points.Count > 0)
        {
                Createline(points);
        }


}



}
