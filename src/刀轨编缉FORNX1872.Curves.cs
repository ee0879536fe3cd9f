/*
 * Turns tool-path events into NX curves in the work part and styles them by motion type. Most
 * builders walk a list of EVENTLINE items and create a line, arc or helix spline for each. They
 * tag it with the event's number, store it back in the item's curve field and append it to the
 * shared createdCurves list, so geometry can later be traced back to events. CreateArcBydate,
 * CreatelineParallel, Createline and CreateHeix then apply a DisplayModification whose colour and
 * font come from the motion type and feed flag. The QK variants leave display as created.
 * GetAngOnArc supplies helix start and end angles, and very short helix moves are gathered and
 * drawn as plain lines through Createline after the helix loop.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Features;
using static NXOpen.DisplayableObject;

public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Creates one curve per arc event and restyles the whole batch at once with a single
    /// DisplayModification at width Six. Each item's linepoi must be an Arcpoint or the cast
    /// throws. An empty list creates nothing and builds no modification.
    /// </summary>
    public void CreateArcBydate(CoordinateSystem cyc, List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        if (arcs.Count > 0)
        {
            List<DisplayableObject> curves = new List<DisplayableObject>();
            foreach (EVENTLINE item in arcs)
            {
                Arcpoint arcpoint = (Arcpoint)item.linepoi;
                double value = GetLen_PoiToPoi(arcpoint.starpoint, arcpoint.endpoint);
                // When the chord between start and end is under 0.01 and the sweep is under half
                // a turn, the move is drawn as a straight line instead of an arc.
                if (Math.Abs(value) < 0.01 && Math.Abs(arcpoint.date.endang - arcpoint.date.strang) < Math.PI)
                {
                    Linepoint ki = new Linepoint();
                    ki.starpoint = arcpoint.starpoint;
                    ki.endpoint = arcpoint.endpoint;
                    NXOpen.Line line = part.Curves.CreateLine(ki.starpoint, ki.endpoint);
                    line.SetName(item.Number.ToString());
                    // Keeping the curve on the event and using the event number as its name is
                    // what links the geometry back to the event.
                    item.curve = line;
                    // createdCurves is shared by every builder here, so it accumulates across
                    // calls.
                    createdCurves.Add(line);
                    curves.Add(line);
                }
                else
                {
                    // NX builds the arc in the plane spanned by the stored X and Y axes around
                    // CENT, so strang and endang are read as angles in that plane.
                    Arc arc = part.Curves.CreateArc(arcpoint.date.CENT, arcpoint.date.AxisX, arcpoint.date.AxisY, arcpoint.date.rader, arcpoint.date.strang, arcpoint.date.endang);
                    arc.SetName(item.Number.ToString());
                    item.curve = arc;
                    createdCurves.Add(arc);
                    curves.Add(arc);
                }

            }
            // Skipped when there are no curves to restyle.
            if (curves.Count > 0)
            {
                int subc;
                ObjectFont subf;
                // Colour and font come from the motion type. Feed decides between dashed and solid
                // only for Engage, Cut, Stepover and the default case.
                if (type == CamPathMotionType.Rapid)
                {
                    subc = 186;
                    subf = ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Engage)
                {
                    subc = 211;
                    if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Cut)
                {
                    subc = 42;
                    if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Stepover)
                {
                    subc = 37;
                    if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Departure)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Traversal)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else
                {
                    subc = 31;
                    if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                // One modification object is set up, applied to the collected curves and disposed.
                // ApplyToAllFaces is false here, while Createline and CreateHeix set it true.
                DisplayModification Modc;
                Modc = session.DisplayManager.NewDisplayModification();
                Modc.ApplyToAllFaces = false;
                Modc.ApplyToOwningParts = false;
                Modc.NewColor = subc;
                Modc.NewFont = subf;
                Modc.NewWidth = ObjectWidth.Six;
                Modc.Apply(curves.ToArray());
                Modc.Dispose();
            }
        }

    }
    /// <summary>
    /// Maps each event's endpoints through mat4 before creating the line, so coordinates stored
    /// with the event end up in the frame mat4 targets. The lines are named, linked to their events
    /// and recorded, but no display modification is applied.
    /// </summary>
    public void CreatelineQK(NXOpen.Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {
        if (evens.Count > 0)
        {
            List<NXOpen.Line> curves = new List<NXOpen.Line>();
            foreach (EVENTLINE item in evens)
            {
                Point3d start = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(item.linepoi.starpoint, mat4);
                Point3d end = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(item.linepoi.endpoint, mat4);

                NXOpen.Line litem = part.Curves.CreateLine(start, end);
                litem.SetName(item.Number.ToString());
                item.curve = litem;
                createdCurves.Add(litem);
                curves.Add(litem);

            }
        }
    }
    /// <summary>
    /// Uses the same line-or-arc choice as CreateArcBydate, a chord under 0.01 together with a
    /// sweep under π, but applies no restyling afterwards.
    /// </summary>
    public void CreateArcQK(List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        if (arcs.Count > 0)
        {
            List<Arc> curves = new List<Arc>();
            foreach (EVENTLINE item in arcs)
            {
                Arcpoint arcpoint = (Arcpoint)item.linepoi;
                double value = GetLen_PoiToPoi(arcpoint.starpoint, arcpoint.endpoint);
                if (Math.Abs(value) < 0.01 && Math.Abs(arcpoint.date.endang - arcpoint.date.strang) < Math.PI)
                {
                    Linepoint ki = new Linepoint();
                    ki.starpoint = arcpoint.starpoint;
                    ki.endpoint = arcpoint.endpoint;
                    NXOpen.Line line = part.Curves.CreateLine(ki.starpoint, ki.endpoint);
                    line.SetName(item.Number.ToString());
                    item.curve = line;
                    createdCurves.Add(line);
                }
                else
                {
                    Arc arc = part.Curves.CreateArc(arcpoint.date.CENT, arcpoint.date.AxisX, arcpoint.date.AxisY, arcpoint.date.rader, arcpoint.date.strang, arcpoint.date.endang);
                    arc.SetName(item.Number.ToString());
                    item.curve = arc;
                    createdCurves.Add(arc);
                    curves.Add(arc);
                }

            }
        }

    }
    /// <summary>
    /// Transforms and creates lines the same way as CreatelineQK, then styles them all together
    /// with the motion-type table. The styling sits inside the count check, so an empty list
    /// creates no DisplayModification.
    /// </summary>
    public void CreatelineParallel(NXOpen.Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {
        if (evens.Count > 0)
        {
            List<NXOpen.Line> curves = new List<NXOpen.Line>();
            foreach (EVENTLINE item in evens)
            {
                Point3d start = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(item.linepoi.starpoint, mat4);
                Point3d end = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(item.linepoi.endpoint, mat4);
                NXOpen.Line litem = part.Curves.CreateLine(start, end);
                litem.SetName(item.Number.ToString());
                item.curve = litem;
                createdCurves.Add(litem);
                curves.Add(litem);

            }
            int subc;
            ObjectFont subf;
            if (type == CamPathMotionType.Rapid)
            {
                subc = 186;
                subf = ObjectFont.Dashed;
            }
            else if (type == CamPathMotionType.Engage)
            {
                subc = 211;
                if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.Cut)
            {
                subc = 42;
                if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.Stepover)
            {
                subc = 37;
                if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.Departure)
            {
                subc = 211;
                subf = ObjectFont.Dashed;
            }
            else if (type == CamPathMotionType.Traversal)
            {
                subc = 211;
                subf = ObjectFont.Dashed;
            }
            else
            {
                subc = 31;
                if (feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
            }
            DisplayModification Modc;
            Modc = session.DisplayManager.NewDisplayModification();
            Modc.ApplyToAllFaces = false;
            Modc.ApplyToOwningParts = false;
            Modc.NewColor = subc;
            Modc.NewFont = subf;
            Modc.NewWidth = ObjectWidth.Six;
            Modc.Apply(curves.ToArray());
            Modc.Dispose();
        }

    }
    /// <summary>
    /// Attaches an integer user attribute with title name and category "num_", holding value, to
    /// the given object.
    /// </summary>
    public void SetPerpName(NXObject feature, string name, int value)
    {


        // The part stays null, so the target is given only by the objects array.
        NXOpen.BasePart basePart1 = null;

        NXOpen.NXObject[] objects = new NXOpen.NXObject[1];

        objects[0] = feature;
        NXOpen.AttributePropertiesBuilder attributePropertiesBuilder1;
        attributePropertiesBuilder1 = session.AttributeManager.CreateAttributePropertiesBuilder(basePart1, objects, NXOpen.AttributePropertiesBuilder.OperationType.None);

        attributePropertiesBuilder1.Title = name;

        attributePropertiesBuilder1.Category = "num_";

        attributePropertiesBuilder1.DataType = NXOpen.AttributePropertiesBaseBuilder.DataTypeOptions.Integer;

        attributePropertiesBuilder1.IntegerValue = value;

        // Commit writes the attribute, and Destroy then releases the builder.
        attributePropertiesBuilder1.Commit();

        attributePropertiesBuilder1.Destroy();

    }
    /// <summary>
    /// Returns the angle of poi around cent in the range 0 to 2π, measured from the X axis of the
    /// frame that mat4 maps into.
    /// </summary>
    public double GetAngOnArc(NXOpen.Matrix4x4 mat4, Point3d cent, Point3d poi)
    {
        cent = TransformPoint(cent, mat4);
        poi = BSPLINE.CoordinateSystemMath2.CysPoi3MultMat4(poi, mat4);
        // Copying cent's Z onto poi removes the height difference, so a point on a helix at
        // another level still yields its angle in the plane.
        poi.Z = cent.Z;
        Vector3d vplane = new Vector3d();
        vplane.X = 1;
        vplane.Y = 0;
        vplane.Z = 0;
        Vector3d vec = GetVector(cent, poi);
        Vector3d v = GetVec_standard(vec);
        // When v lies within 1e-10 of an axis direction, the exact values 0, π/2, π or 3π/2 are
        // returned, which keeps the quadrant tests below away from near-zero components.
        bool flag1 = Math.Abs(v.X - 1) < 0.0000000001;
        bool flag7 = Math.Abs(v.Y - 1) < 0.0000000001;
        bool flag2 = Math.Abs(v.X + 1) < 0.0000000001;
        bool flag8 = Math.Abs(v.Y + 1) < 0.0000000001;
        if (flag1)
        {
            return 0;
        }
        else if (flag7)
        {
            return Math.PI / 2;
        }
        else if (flag2)
        {
            return Math.PI;
        }
        else if (flag8)
        {
            return Math.PI * 3 / 2;
        }
        // Taking the absolute value makes ang the acute angle to the X axis, between 0 and π/2,
        // and the branches below turn it into the full angle. For example, ang = π/3 gives π/3,
        // 2π/3, 4π/3 or 5π/3 in quadrants one to four.
        double ang = Math.Acos(Math.Abs(Get_multiply(vplane, v)));
        bool flag3 = (v.Y > 0) && (v.X > 0);
        bool flag4 = (v.Y > 0) && (v.X < 0);
        bool flag6 = (v.Y < 0) && (v.X < 0);
        if (flag3)//第一象限
        {
            return ang;
        }
        else if (flag4)//第二象限
        {
            return Math.PI - ang;
        }
        else if (flag6)//第三象限
        {
            double value = ang + Math.PI;
            return value;
        }
        else
        {
            // The fourth quadrant is handled here, as are any remaining sign combinations.
            return 2 * Math.PI - ang;
        }
    }
    /// <summary>
    /// Draws each Linepoint as a line and styles it individually from its own MotionType and Feed,
    /// so points in one list can end up with different styles. These lines are not named and are
    /// not added to createdCurves.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        if (points.Count > 0)
        {
            foreach (var item in points)
            {
                NXOpen.Line curve1;
                curve1 = part.Curves.CreateLine(item.starpoint, item.endpoint);
                // The list holds only this line, because Apply takes an array of objects.
                List<NXOpen.Line> pp = new List<NXOpen.Line>() { curve1 };
                int subc;
                ObjectFont subf;
                if (item.MotionType == CamPathMotionType.Rapid)
                {
                    subc = 186;
                    subf = ObjectFont.Dashed;
                }
                else if (item.MotionType == CamPathMotionType.Engage)
                {
                    subc = 211;
                    if (item.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (item.MotionType == CamPathMotionType.Cut)
                {
                    subc = 42;
                    if (item.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (item.MotionType == CamPathMotionType.Stepover)
                {
                    subc = 37;
                    if (item.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (item.MotionType == CamPathMotionType.Departure)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else if (item.MotionType == CamPathMotionType.Traversal)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else
                {
                    subc = 31;
                    if (item.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                DisplayModification Modc;
                Modc = session.DisplayManager.NewDisplayModification();
                Modc.ApplyToAllFaces = true;
                Modc.ApplyToOwningParts = false;
                Modc.NewColor = subc;
                Modc.NewFont = subf;
                Modc.NewWidth = ObjectWidth.Six;
                Modc.Apply(pp.ToArray());
                Modc.Dispose();
            }

        }
    }

    /// <summary>
    /// For each helix event, builds a helix frame from the coordinate system's X direction and the
    /// event's axis, finds the start and end angles, creates the helix, and tags, links and styles
    /// its spline. Moves that barely go anywhere are collected and drawn as lines once the loop
    /// ends.
    /// </summary>
    public void CreateHeix(CoordinateSystem cyc, List<EVENTLINE> heixs)
    {
        List<Linepoint> li = new List<Linepoint>();
        Vector3d XC, YC;
        cyc.GetDirections(out XC, out YC);
        int kkk = 0;
        foreach (EVENTLINE item in heixs)
        {
            Helixpoint helixpoint = (Helixpoint)item.linepoi;
            // XL is the cross product of ZVEC and XC, which gives the second axis in the plane, so
            // XC, XL and ZVEC form the frame passed to Heix.
            Vector3d XL = GetVec_CrossProduct(helixpoint.ZVEC, XC);
            // mat4 comes from cyc with XC and the helix axis, and here it is used only to measure
            // the start and end angles.
            NXOpen.Matrix4x4 mat4 = BSPLINE.CoordinateSystemMath2.CysGetMat4ByXZ(cyc, XC, helixpoint.ZVEC);
            // A start-to-end distance under 0.01 is treated as no sweep, and the move is queued in
            // li as a straight line instead of a helix.
            double LENEGTH = GetLen_PoiToPoi(helixpoint.starpoint, helixpoint.endpoint);
            if ((Math.Abs(LENEGTH) < 0.01))
            {//也可能头和尾去不在同一个Z上,弄个线
                Linepoint ki = new Linepoint();
                ki.starpoint = helixpoint.starpoint;
                ki.endpoint = helixpoint.endpoint;
                li.Add(ki);
            }
            else
            {
                double rad = helixpoint.Radius;
                double star_Ang;
                double end_Ang;
                // For clockwise moves the angles come from the start and end points in order, and
                // otherwise the two points swap roles.
                if (helixpoint.DIR == CamPathDir.Clockwise)
                {
                    star_Ang = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.starpoint);
                    end_Ang = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.endpoint);
                }
                else
                {
                    end_Ang = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.starpoint);
                    star_Ang = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.endpoint);
                }
                // Equal angles mean the start and end sit at the same angle, so a full turn is
                // added. For example, both at π/2 gives a range from π/2 to 5π/2.
                if (Math.Abs(star_Ang - end_Ang) < 0.0001)
                {
                    end_Ang = end_Ang + 2 * Math.PI;
                }
                // The seventh argument is the height per turn. For a start Z of 10, an end Z of 4
                // and a NUM of 3, it is (10 − 4) / 3 = 2.
                Helix helix = Heix(helixpoint.CENT, XC, XL, helixpoint.Radius, star_Ang, end_Ang, (helixpoint.starpoint.Z - helixpoint.endpoint.Z) / helixpoint.NUM, helixpoint.NUM);
                // The spline is looked up inside the helix by its journal name, and it is the
                // spline, not the helix itself, that gets tagged, linked and styled.
                Spline pard = (Spline)helix.FindObject("SIMULATED_SPLINE_2");

                // Unlike the lines and arcs, which carry the event number as their name, the
                // spline carries it as an integer attribute.
                SetPerpName(pard, "num_", item.Number);//信息编号
                item.curve = pard;
                createdCurves.Add(pard);
                List<DisplayableObject> pp = new List<DisplayableObject>() { pard };
                int subc;
                ObjectFont subf;

                // Same style table as the line and arc builders. Rapid, Departure and Traversal are
                // always dashed. The other types are dashed only when feed is set and solid
                // otherwise.
                if (helixpoint.MotionType == CamPathMotionType.Rapid)
                {
                    subc = 186;
                    subf = ObjectFont.Dashed;
                }
                else if (helixpoint.MotionType == CamPathMotionType.Engage)
                {
                    subc = 211;
                    if (helixpoint.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (helixpoint.MotionType == CamPathMotionType.Cut)
                {
                    subc = 42;
                    if (helixpoint.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (helixpoint.MotionType == CamPathMotionType.Stepover)
                {
                    subc = 37;
                    if (helixpoint.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                else if (helixpoint.MotionType == CamPathMotionType.Departure)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else if (helixpoint.MotionType == CamPathMotionType.Traversal)
                {
                    subc = 211;
                    subf = ObjectFont.Dashed;
                }
                else
                {
                    subc = 31;
                    if (helixpoint.Feed) subf = ObjectFont.Dashed; else subf = ObjectFont.Solid;
                }
                DisplayModification Modc;
                Modc = session.DisplayManager.NewDisplayModification();
                Modc.ApplyToAllFaces = true;
                Modc.ApplyToOwningParts = false;
                Modc.NewColor = subc;
                Modc.NewFont = subf;
                Modc.NewWidth = ObjectWidth.Six;
                Modc.Apply(pp.ToArray());
                Modc.Dispose();
            }

            kkk++;
        }
        // All short helix moves are drawn together in one Createline call after every helix has
        // been built.
        if (li.Count > 0) Createline(li);
    }
}
