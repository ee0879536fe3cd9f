/*
 * Turns tool-path events into curves in the work part and gives them display styles. CreateArcQK,
 * CreatelineParallel and CreateHeix each walk a list of EVENTLINE records, build curves for them,
 * mark each curve with the event number, store it in the event's curve field and append it to the
 * shared createdCurves list. Helices whose ends lie within 0.01 are collected as plain segments
 * and handed to Createline at the end, which draws and styles them but neither marks nor records
 * them. GetAngOnArc supplies helix start and end angles, Heix builds the helix feature, and the
 * static point and vector helpers are plain arithmetic.
 */
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Features;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Each event's linepoi must be an Arcpoint or the cast throws. The event gets an arc built
    /// from the stored centre, direction vectors, radius and angles, or a line in the degenerate
    /// case. An empty list does nothing, and no colour, font or width is applied here.
    /// </summary>
    public void CreateArcQK(List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        if (arcs.Count > 0)
        {
            List<Arc> list = new List<Arc>();
            foreach (EVENTLINE ar in arcs)
            {
                Arcpoint arcpoint = (Arcpoint)ar.linepoi;
                // Worked cases for the test below: ends coinciding with strang 0 and endang 2π
                // still give an arc, because the sweep matches a full turn within 1e-9. Ends
                // coinciding with strang 1.0 and endang 1.000001 give a line.
                double len_PoiToPoi = 刀轨编缉FORNX12.GetLen_PoiToPoi(arcpoint.starpoint, arcpoint.endpoint);
                // Arcs whose start and end lie within 0.01 of each other are drawn as one straight
                // line, unless they are a full circle. Such a line is named, linked to the event
                // and added to createdCurves as the arcs are.
                if (Math.Abs(len_PoiToPoi) < 0.01 && Math.Abs(arcpoint.date.endang - arcpoint.date.strang - 2 * Math.PI) > 0.000000001)
                {
                    Line line = 刀轨编缉FORNX12.workPart.Curves.CreateLine(arcpoint.starpoint, arcpoint.endpoint);
                    line.SetName(ar.Number.ToString());
                    ar.curve = line;
                    this.createdCurves.Add(line);
                }
                else
                {
                    // CreateArc measures the start and end angles, in radians, in the plane
                    // spanned by the x and y vectors around CENT.
                    Arc arc = 刀轨编缉FORNX12.workPart.Curves.CreateArc(arcpoint.date.CENT, arcpoint.date.x, arcpoint.date.y, arcpoint.date.rader, arcpoint.date.strang, arcpoint.date.endang);
                    arc.SetName(ar.Number.ToString());
                    ar.curve = arc;
                    this.createdCurves.Add(arc);
                    list.Add(arc);
                }
            }
        }
    }

    /// <summary>
    /// Both endpoints are mapped through mat4 before drawing, so the lines land in the frame that
    /// mat4 maps into. The whole batch then gets a single colour and font chosen from type and
    /// feed. An empty list creates nothing and applies no style.
    /// </summary>
    public void CreatelineParallel(Matrix4 mat4, List<EVENTLINE> evens, CamPathMotionType type, bool feed)
    {
        if (evens.Count > 0)
        {
            List<Line> list = new List<Line>();
            foreach (EVENTLINE eventline in evens)
            {
                Point3d point3d = BSPLINE.CoordinateMath.CysPoi3MultMat4(eventline.linepoi.starpoint, mat4);
                Point3d point3d2 = BSPLINE.CoordinateMath.CysPoi3MultMat4(eventline.linepoi.endpoint, mat4);
                Line line = 刀轨编缉FORNX12.workPart.Curves.CreateLine(point3d, point3d2);
                line.SetName(eventline.Number.ToString());
                eventline.curve = line;
                this.createdCurves.Add(line);
                list.Add(line);
            }
            // Style table: motion types 1, 8 and 6 are always dashed. Types 10, 2, 4 and any other
            // value are dashed when feed is true and solid when it is false. Colours are 186 for
            // type 1, 211 for types 10, 8 and 6, 42 for type 2, 37 for type 4 and 31 otherwise.
            // The same table is repeated in Createline and CreateHeix, so a change must be made in
            // all three to keep the curves consistent.
            int color;
            DisplayableObject.ObjectFont font;
            if (type == (CamPathMotionType)1)
            {
                color = 186;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else if (type == (CamPathMotionType)10)
            {
                color = 211;
                if (feed)
                {
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    font = DisplayableObject.ObjectFont.Solid;
                }
            }
            else if (type == (CamPathMotionType)2)
            {
                color = 42;
                if (feed)
                {
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    font = DisplayableObject.ObjectFont.Solid;
                }
            }
            else if (type == (CamPathMotionType)4)
            {
                color = 37;
                if (feed)
                {
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    font = DisplayableObject.ObjectFont.Solid;
                }
            }
            else if (type == (CamPathMotionType)8)
            {
                color = 211;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else if (type == (CamPathMotionType)6)
            {
                color = 211;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else
            {
                color = 31;
                if (feed)
                {
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    font = DisplayableObject.ObjectFont.Solid;
                }
            }
            // One modification styles every line of the batch at width Six and is disposed after
            // Apply. Faces and owning parts are left out.
            DisplayModification displayModification = 刀轨编缉FORNX12.session.DisplayManager.NewDisplayModification();
            displayModification.ApplyToAllFaces = false;
            displayModification.ApplyToOwningParts = false;
            displayModification.NewColor = color;
            displayModification.NewFont = font;
            displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
            displayModification.Apply(list.ToArray<DisplayableObject>());
            displayModification.Dispose();
        }
    }

    /// <summary>
    /// Attaches one integer attribute to a single object. The title comes from name, the value from
    /// value, and the category from a string-table entry. The builder is destroyed after Commit so
    /// it is not left open.
    /// </summary>
    public void SetPerpName(NXObject feature, string name, int value)
    {
        BasePart owner = null;
        NXObject[] objects = new NXObject[]
        {
            feature
        };
        AttributePropertiesBuilder attributePropertiesBuilder = 刀轨编缉FORNX12.session.AttributeManager.CreateAttributePropertiesBuilder(owner, objects, AttributePropertiesBuilder.OperationType.None);
        attributePropertiesBuilder.Title = name;
        attributePropertiesBuilder.Category = Resources2.StringTable.cCl7oumwfb(3104);
        attributePropertiesBuilder.DataType = (AttributePropertiesBaseBuilder.DataTypeOptions)2;
        attributePropertiesBuilder.IntegerValue = value;
        attributePropertiesBuilder.Commit();
        attributePropertiesBuilder.Destroy();
    }

    /// <summary>
    /// Returns the angle of poi around cent in the range [0, 2π), measured from +X after both
    /// points are mapped through mat4. Setting poi.Z to cent.Z after mapping keeps any height
    /// difference out of the direction, which matters for helix points at different levels.
    /// </summary>
    public double GetAngOnArc(Matrix4 mat4, Point3d cent, Point3d poi)
    {
        Vector3d vec = default(Vector3d);
        vec.X = 1.0;
        vec.Y = 0.0;
        vec.Z = 0.0;
        cent = BSPLINE.CoordinateMath.CysPoi3MultMat4(cent, mat4);
        poi = BSPLINE.CoordinateMath.CysPoi3MultMat4(poi, mat4);
        poi.Z = cent.Z;
        Vector3d p0 = GetVector(cent, poi);
        p0 = GetStandardVector(p0);
        // The axis directions return exact multiples of π/2 first. These tests compare components
        // with ±1, so they only fire when the vector from GetStandardVector has unit length.
        if (Math.Abs(p0.X - 1.0) < 1E-10)
        {
            return 0.0;
        }
        else if (Math.Abs(p0.Y - 1.0) < 1E-10)
        {
            return 1.5707963267948966;
        }
        else if (Math.Abs(p0.X + 1.0) < 1E-10)
        {
            return 3.141592653589793;
        }
        else if (Math.Abs(p0.Y + 1.0) < 1E-10)
        {
            return 4.71238898038469;
        }
        // The absolute value going into Acos gives an angle in [0, π/2], and the sign tests below
        // place it in its quadrant. Example: p0 = (-0.6, 0.8) gives Acos(0.6) ≈ 0.9273, and the
        // second branch returns π − 0.9273 ≈ 2.2143.
        double jiaodu = Math.Acos(Math.Abs(Get_multiply(vec, p0)));
        if (p0.Y > 0.0 && p0.X > 0.0)
        {
            return jiaodu;
        }
        else if (p0.Y > 0.0 && p0.X < 0.0)
        {
            return 3.141592653589793 - jiaodu;
        }
        else if (p0.Y < 0.0 && p0.X < 0.0)
        {
            return jiaodu + 3.141592653589793;
        }
        // The fourth quadrant and any remaining sign combination end here. Example: p0 = (0.6,
        // -0.8) gives 2π − 0.9273 ≈ 5.3559.
        return 6.283185307179586 - jiaodu;
    }

    /// <summary>
    /// Each segment is drawn and styled on its own, using that segment's MotionType and Feed with
    /// the same colour and font table as CreatelineParallel. These lines are not named, not linked
    /// to any event and not added to createdCurves. An empty list does nothing.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        if (points.Count > 0)
        {
            foreach (Linepoint linepoint in points)
            {
                Line item = 刀轨编缉FORNX12.workPart.Curves.CreateLine(linepoint.starpoint, linepoint.endpoint);
                List<Line> lineList = new List<Line> { item };

                int color;
                DisplayableObject.ObjectFont objectFont;
                if (linepoint.MotionType == (CamPathMotionType)1)
                {
                    color = 186;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else if (linepoint.MotionType == (CamPathMotionType)10)
                {
                    color = 211;
                    if (linepoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (linepoint.MotionType == (CamPathMotionType)2)
                {
                    color = 42;
                    if (linepoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (linepoint.MotionType == (CamPathMotionType)4)
                {
                    color = 37;
                    if (linepoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (linepoint.MotionType == (CamPathMotionType)8)
                {
                    color = 211;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else if (linepoint.MotionType == (CamPathMotionType)6)
                {
                    color = 211;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (linepoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }

                DisplayModification displayModification = 刀轨编缉FORNX12.session.DisplayManager.NewDisplayModification();
                displayModification.ApplyToAllFaces = true;
                displayModification.ApplyToOwningParts = false;
                displayModification.NewColor = color;
                displayModification.NewFont = objectFont;
                displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayModification.Apply(lineList.ToArray<DisplayableObject>());
                displayModification.Dispose();
            }
        }
    }

    /// <summary>
    /// The X direction of cyc serves as the helix X axis for every event. Each event then gets its
    /// own matrix, built from cyc, that X direction and the event's ZVEC.
    /// </summary>
    public void CreateHeix(CoordinateSystem cyc, List<EVENTLINE> heixs)
    {
        List<Linepoint> points = new List<Linepoint>();
        Vector3d vector, vector2;
        // GetDirections yields the X and Y directions of cyc. Only the X direction, vector, is
        // used below.
        cyc.GetDirections(out vector, out vector2);
        foreach (EVENTLINE eventline in heixs)
        {
            Helixpoint helixpoint = (Helixpoint)eventline.linepoi;
            // The result of GetVec_CrossProduct on ZVEC and the X direction becomes the second
            // axis that Heix uses to build the helix coordinate system.
            Vector3d vect = GetVec_CrossProduct(helixpoint.ZVEC, vector);
            Matrix4 mat = BSPLINE.CoordinateMath.CysGetMat4ByXZ(cyc, vector, helixpoint.ZVEC);

            // A helix whose ends lie within 0.01 is deferred as a plain segment for Createline.
            // Such events get no curve assigned and nothing is added to createdCurves for them.
            if (Math.Abs(GetLen_PoiToPoi(helixpoint.starpoint, helixpoint.endpoint)) < 0.01)
            {
                Linepoint linepoint = new Linepoint
                {
                    starpoint = helixpoint.starpoint,
                    endpoint = helixpoint.endpoint
                };
                points.Add(linepoint);
            }
            else
            {
                double angstr;
                double angend;
                // DIR value 1 keeps the stored order. Any other value swaps start and end, so Heix
                // always sweeps from angstr to angend.
                if (helixpoint.DIR == (CamPathDir)1)
                {
                    angstr = this.GetAngOnArc(mat, helixpoint.CENT, helixpoint.starpoint);
                    angend = this.GetAngOnArc(mat, helixpoint.CENT, helixpoint.endpoint);
                }
                else
                {
                    angend = this.GetAngOnArc(mat, helixpoint.CENT, helixpoint.starpoint);
                    angstr = this.GetAngOnArc(mat, helixpoint.CENT, helixpoint.endpoint);
                }

                // Example: if both ends sit at angle 1.2, angend becomes 1.2 + 2π ≈ 7.483, so the
                // helix spans one whole turn instead of none.
                if (Math.Abs(angstr - angend) < 0.0001)
                {//当差距极小时 可能是一个整圆
                    angend += Math.PI * 2;
                }

                // Pitch per turn is the raw, untransformed Z drop divided by NUM. For example,
                // start Z 10, end Z 4 and NUM 3 give 2. A NUM of zero gives an infinite or NaN
                // pitch rather than an exception.
                Helix helix = this.Heix(helixpoint.CENT, vector, vect, helixpoint.Radius, angstr, angend, (helixpoint.starpoint.Z - helixpoint.endpoint.Z) / helixpoint.NUM, helixpoint.NUM);
                // The curve is fetched from the helix feature by a string-table name. The cast
                // throws if the object found is not a Spline.
                Spline spline = (Spline)helix.FindObject(Resources2.StringTable.cCl7oumwfb(3116));
                // Instead of SetName, the spline is tagged with the event number as an integer
                // attribute. Its title and category both come from the same string-table entry.
                this.SetPerpName(spline, Resources2.StringTable.cCl7oumwfb(3104), eventline.Number);
                eventline.curve = spline;
                this.createdCurves.Add(spline);

                List<DisplayableObject> objects = new List<DisplayableObject> { spline };

                int color;
                DisplayableObject.ObjectFont objectFont;
                if (helixpoint.MotionType == (CamPathMotionType)1)
                {
                    color = 186;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else if (helixpoint.MotionType == (CamPathMotionType)10)
                {
                    color = 211;
                    if (helixpoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (helixpoint.MotionType == (CamPathMotionType)2)
                {
                    color = 42;
                    if (helixpoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (helixpoint.MotionType == (CamPathMotionType)4)
                {
                    color = 37;
                    if (helixpoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }
                else if (helixpoint.MotionType == (CamPathMotionType)8)
                {
                    color = 211;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else if (helixpoint.MotionType == (CamPathMotionType)6)
                {
                    color = 211;
                    objectFont = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (helixpoint.Feed)
                    {
                        objectFont = DisplayableObject.ObjectFont.Dashed;
                    }
                    else
                    {
                        objectFont = DisplayableObject.ObjectFont.Solid;
                    }
                }

                // Each spline gets its own modification, disposed right after Apply.
                DisplayModification displayModification = 刀轨编缉FORNX12.session.DisplayManager.NewDisplayModification();
                displayModification.ApplyToAllFaces = true;
                displayModification.ApplyToOwningParts = false;
                displayModification.NewColor = color;
                displayModification.NewFont = objectFont;
                displayModification.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayModification.Apply(objects.ToArray<DisplayableObject>());
                displayModification.Dispose();
            }
        }
        // The deferred short segments are drawn last, in a single call.
        if (points.Count > 0)
        {
            this.Createline(points);
        }
    }

    /// <summary>
    /// Builds a helix feature with constant radius, because the size law's value, start and end are
    /// all set to rader. Pitch comes from pit, the number of turns from num and the start angle
    /// from angstr. It lies in a coordinate system at CENT with axes xvec and y. Distance tolerance
    /// 0.001, chaining tolerance 0.00095 and angle tolerance 0.05 are set on every spine and law
    /// curve.
    /// </summary>
    public Helix Heix(Point3d CENT, Vector3d xvec, Vector3d y, double rader, double angstr, double angend, double pit, double num)
    {
        // Passing a null feature to CreateHelixBuilder makes the builder create a new helix rather
        // than edit one.
        Helix helix = null;
        HelixBuilder helixBuilder = 刀轨编缉FORNX12.workPart.Features.CreateHelixBuilder(helix);
        helixBuilder.OrientationOption = (HelixBuilder.OrientationOptions)1;
        helixBuilder.StartAngle.Value = angstr;
        helixBuilder.SizeOption = (HelixBuilder.SizeOptions)0;
        helixBuilder.SizeLaw.Value.Value = rader;
        helixBuilder.SizeLaw.StartValue.Value = rader;
        helixBuilder.SizeLaw.EndValue.Value = rader;
        helixBuilder.PitchLaw.Value.Value = pit;
        helixBuilder.PitchLaw.StartValue.Value = pit;
        helixBuilder.PitchLaw.EndValue.Value = angend;
        helixBuilder.LengthMethod = (HelixBuilder.LengthMethods)1;
        helixBuilder.Turns.Value = num;
        helixBuilder.Spine.DistanceTolerance = 0.001;
        helixBuilder.Spine.ChainingTolerance = 0.00095;
        helixBuilder.SizeLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        helixBuilder.SizeLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        helixBuilder.SizeLaw.LawCurve.DistanceTolerance = 0.001;
        helixBuilder.SizeLaw.LawCurve.ChainingTolerance = 0.00095;
        helixBuilder.PitchLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        helixBuilder.PitchLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        helixBuilder.PitchLaw.LawCurve.DistanceTolerance = 0.001;
        helixBuilder.PitchLaw.LawCurve.ChainingTolerance = 0.00095;
        helixBuilder.Spine.AngleTolerance = 0.05;
        helixBuilder.SizeLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        helixBuilder.SizeLaw.LawCurve.AngleTolerance = 0.05;
        helixBuilder.PitchLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        helixBuilder.PitchLaw.LawCurve.AngleTolerance = 0.05;
        // Each call creates a new Xform and coordinate system in the work part, one pair per
        // helix.
        Xform xform = 刀轨编缉FORNX12.workPart.Xforms.CreateXform(CENT, xvec, y, SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem coordinateSystem = 刀轨编缉FORNX12.workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
        helixBuilder.CoordinateSystem = coordinateSystem;
        helixBuilder.TurnDirection = (HelixBuilder.TurnDirections)1;
        // Evaluate runs before Commit. The committed object is cast to Helix once the builder is
        // destroyed.
        helixBuilder.Evaluate();
        NXObject nXObject = helixBuilder.Commit();
        helixBuilder.Destroy();
        helix = (Helix)nXObject;
        return helix;
    }

    public static double GetLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        double result = Math.Sqrt(Math.Pow(point02.X - point01.X, 2.0) + Math.Pow(point02.Y - point01.Y, 2.0) + Math.Pow(point02.Z - point01.Z, 2.0));
        return result;
    }

    /// <summary>
    /// Distance in the XY plane only, with Z ignored. Example: (0,0,5) to (3,4,-2) gives 5.
    /// </summary>
    public static double Get2dLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        double result = Math.Sqrt(Math.Pow(point02.X - point01.X, 2.0) + Math.Pow(point02.Y - point01.Y, 2.0));
        return result;
    }

    /// <summary>
    /// End minus start, so the order matters: GetVector(cent, poi) points from the centre out to
    /// the point.
    /// </summary>
    public static Vector3d GetVector(Point3d str_poi, Point3d end_poi)
    {
        Vector3d vector = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        return vector;
    }
}
