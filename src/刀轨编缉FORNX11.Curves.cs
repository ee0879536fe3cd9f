/*
 * Turns tool-path events into NX curves in the work part. Arc events become arcs, or lines when
 * degenerate. Line events become lines after a matrix transform. Helix events become helix
 * features whose spline is tagged with the event number through an integer attribute. Each named
 * or tagged curve is stored back on its EVENTLINE and appended to the shared createdCurves list,
 * using the partial class's workPart and session. Motion type and feed flag choose a colour number
 * and font, with width Six. CreateHeix measures start and end angles with GetAngOnArc, builds the
 * helix with Heix, and hands near-zero-length helices to Createline as plain lines.
 */
using BSPLINE;
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Features;
using Point3d = NXOpen.Point3d;
using SmartObject = NXOpen.SmartObject;


public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Creates one curve per event, in list order, from the Arcpoint held in linepoi; an event
    /// carrying any other point type makes the cast throw, and an empty list creates nothing.
    /// </summary>
    public void CreateArcQK(List<EVENTLINE> arcs,CamPathMotionType type,bool feed)
    {
        if (arcs.Count > 0)
        {
            List<Arc> Arcs = new List<Arc>();
            foreach (var arco in arcs)
            {
                Arcpoint arc = (Arcpoint)arco.linepoi;
                double len = GetLen_PoiToPoi(arc.starpoint, arc.endpoint);
                // An arc whose end points lie within 0.01 of each other is drawn as a line, unless
                // it is a full circle, because its chord gives no usable arc. That line is named
                // and recorded as the arcs are.
                if (Math.Abs(len) < 0.01 && Math.Abs(arc.date.endang - arc.date.strang - 2 * Math.PI) > 0.000000001)
                {
                    Line line = workPart.Curves.CreateLine(arc.starpoint, arc.endpoint);
                    // The curve name is the event number as text, so event 17 yields a curve named
                    // "17"; the arc branch below names its curve the same way.
                    line.SetName(arco.num.ToString());
                    arco.curve = line;
                    createdCurves.Add(line);
                }
                else
                {
                    // Start and end angles are radians about CENT, measured from XDirection
                    // towards YDirection, and are used as stored.
                    Arc arcc = workPart.Curves.CreateArc(arc.date.CENT, arc.date.XDirection, arc.date.YDirection, arc.date.rader, arc.date.strang, arc.date.endang);
                    arcc.SetName(arco.num.ToString());
                    arco.curve = arcc;
                    createdCurves.Add(arcc);
                    Arcs.Add(arcc);
                }                
            }
            
        }
    }

    /// <summary>
    /// 根据EVENTLINE行数据来聪线上按转化矩阵生成线曲线
    /// </summary>
    public void CreatelineParallel(Matrix4x4 mat4,List<EVENTLINE> evens,CamPathMotionType type,bool feed)
    {
        if (evens.Count > 0)
        {
            List<Line> Lines = new List<Line>();

            foreach (var even in evens)
            {
                // Both end points go through mat4 before the line is built, so the curve lies
                // where the matrix maps the event's stored coordinates.
                Point3d str1 = (CoordinateSystemMath.CysPoi3MultMat4(even.linepoi.starpoint, mat4));
                Point3d end1 = (CoordinateSystemMath.CysPoi3MultMat4(even.linepoi.endpoint, mat4));             

                Line line = workPart.Curves.CreateLine(str1,end1);
                line.SetName(even.num.ToString());
                even.curve = line;
                createdCurves.Add(line);
                Lines.Add(line);
            }
            // RAPID, DEPARTED and ONTRAVERSAL are always dashed; RETRACT, CUT, APPROACH and any
            // other type are dashed when feed is true and solid otherwise. Each type has its own
            // colour number, with 211 shared by RETRACT, DEPARTED and ONTRAVERSAL.
            int tcolor;
            DisplayableObject.ObjectFont font;
            if (type == CamPathMotionType.RAPID)//快速运动 
            {
                tcolor = 186;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else if (type == CamPathMotionType.RETRACT) //退刀
            {
                tcolor = 211;
                if (feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.CUT)//切削
            {
                tcolor = 42;
                if (feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.APPROACH)//接近
            {
                tcolor = 37;
                if (feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
            }
            else if (type == CamPathMotionType.DEPARTED)//离开
            {
                tcolor = 211;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else if (type == CamPathMotionType.ONTRAVERSAL)//横越
            {
                tcolor = 211;
                font = DisplayableObject.ObjectFont.Dashed;
            }
            else
            {
                tcolor = 31;
                if (feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
            }

            // A single display modification restyles every line of this call at once, with
            // ApplyToAllFaces false, unlike Createline and CreateHeix; Dispose releases it after
            // Apply.
            DisplayModification displayM = session.DisplayManager.NewDisplayModification();
            displayM.ApplyToAllFaces = false;
            displayM.ApplyToOwningParts = false;
            displayM.NewColor = tcolor;
            displayM.NewFont = font;
            displayM.NewWidth = DisplayableObject.ObjectWidth.Six;
            displayM.Apply(Lines.ToArray());
            displayM.Dispose();
        }        
    }    

    /// <summary>
    /// Attaches an integer attribute titled name with value value to the one object given, under a
    /// fixed category; the builder is destroyed once the attribute exists.
    /// </summary>
    public void SetPerpName(NXObject feature,string name,int value)
    {
        NXObject[] geomObj = new NXObject[1];
        geomObj[0] = feature;

        AttributePropertiesBuilder attributePropertiesBuilder1;
        attributePropertiesBuilder1 = session.AttributeManager.CreateAttributePropertiesBuilder(null, geomObj, AttributePropertiesBuilder.OperationType.None);

        attributePropertiesBuilder1.Title = name;

        attributePropertiesBuilder1.Category = "螺旋线曲线";

        attributePropertiesBuilder1.DataType = AttributePropertiesBaseBuilder.DataTypeOptions.Integer;

        attributePropertiesBuilder1.IntegerValue = value;

        attributePropertiesBuilder1.CreateAttribute();
        attributePropertiesBuilder1.Destroy();
    }

    /// <summary>
    /// 重载求取圆弧上起始点依变换矩阵转换后与中心角度
    /// </summary>
    public double GetAngOnArc(Matrix4x4 mat4, Point3d cent, Point3d poi)
    {
        // Both points are mapped through mat4 first, so the angle is measured in the frame the
        // matrix gives, with the result in the range 0 to 2π.
        cent = TransformPoint(cent, mat4);
        poi = TransformPoint(poi, mat4);
        double ang = 0;
        // Levelling poi to the centre's Z leaves only the X and Y offset, so a point above or
        // below the centre still gets its polar angle.
        poi.Z = cent.Z;
        Vector3d vec = new Vector3d();
        vec.X = 1;
        vec.Y = 0;
        vec.Z = 0;
        Vector3d vc1 = (GetVector(cent, poi));
        Vector3d vc2 = GetStandardVector(vc1);
        // Directions within 1e-10 of an axis get an exact angle: +X 0, +Y π/2, -X π, -Y 3π/2. The
        // component tests treat vc2 as having length 1.
        if (Math.Abs(vc2.X - 1) < 0.0000000001) ang = 0;
        else if (Math.Abs(vc2.Y - 1) < 0.0000000001) ang = Math.PI / 2;
        else if (Math.Abs(vc2.X + 1) < 0.0000000001) ang = Math.PI;
        else if (Math.Abs(vc2.Y + 1) < 0.0000000001) ang = Math.PI * 3 / 2.0;
        else
        {
            // d is the acute angle to the X axis, taken from the absolute value of
            // MultiplyVectors; if that value is 0.6, d = acos(0.6) ≈ 0.927.
            double d = Math.Acos(Math.Abs(MultiplyVectors(vec, vc2)));//  余弦定理
            if (vc2.Y > 0)
            {
                if (vc2.X > 0) ang = d;
                else if (vc2.X < 0) ang = Math.PI - d;
                else ang = Math.PI * 2 - d;
            }
            else
            {
                // For Y and X both negative the angle is π + d; for example (-0.6, -0.8) with d ≈
                // 0.927 gives ≈ 4.069. Negative Y with positive X gives 2π - d.
                bool issy = vc2.Y < 0 && vc2.X < 0;
                if (issy) ang = Math.PI + d;
                else ang = Math.PI * 2 - d;
            }
        }

        return ang;
    }

    /// <summary>
    /// Draws each Linepoint as its own line and restyles it at once with a one-element display
    /// modification, using that point's type and feed. These lines get no name and are not added to
    /// createdCurves.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        if (points.Count > 0)
        {
            foreach(var po in points)
            {
                Line lineca = workPart.Curves.CreateLine(po.starpoint, po.endpoint);

                Line[] lines1 = new Line[1];
                lines1[0] = lineca;

                int tcolor;
                DisplayableObject.ObjectFont font;
                if (po.type == CamPathMotionType.RAPID)//快速运动 
                {
                    tcolor = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (po.type == CamPathMotionType.RETRACT) //退刀
                {
                    tcolor = 211;
                    if (po.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (po.type == CamPathMotionType.CUT)//切削
                {
                    tcolor = 42;
                    if (po.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (po.type == CamPathMotionType.APPROACH)//接近
                {
                    tcolor = 37;
                    if (po.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (po.type == CamPathMotionType.DEPARTED)//离开
                {
                    tcolor = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (po.type == CamPathMotionType.ONTRAVERSAL)//横越
                {
                    tcolor = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    tcolor = 31;
                    if (po.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }

                DisplayModification displayM = session.DisplayManager.NewDisplayModification();
                displayM.ApplyToAllFaces = true;
                displayM.ApplyToOwningParts = false;
                displayM.NewColor = tcolor;
                displayM.NewFont = font;
                displayM.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayM.Apply(lines1);
                displayM.Dispose();
            }
        }
    }

    public void CreateHeix(CoordinateSystem cyc,List<EVENTLINE> heixs)
    {
        List<Linepoint> vs = new List<Linepoint>();
        cyc.GetDirections(out Vector3d vx, out Vector3d vy);
        int num = 0;
        foreach(var con in heixs)
        {
            Helixpoint helixpoint  = (Helixpoint)con.linepoi;
            // vvy, from GetVec_CrossProduct of the helix axis ZVEC and vx, becomes the helix Y
            // axis in Heix. mat4, built from the same vx and ZVEC, sets the frame that GetAngOnArc
            // measures in.
            Vector3d vvy = GetVec_CrossProduct(helixpoint.ZVEC, vx);
            Matrix4x4 mat4 = CoordinateSystemMath.CysGetMat4ByXZ(cyc, vx, helixpoint.ZVEC);
            // Helices whose end points lie within 0.01 of each other are gathered as plain
            // segments and drawn after the loop; no curve is set on their events here.
            if (Math.Abs(GetLen_PoiToPoi(helixpoint.starpoint,helixpoint.endpoint))<0.01)
            {
                Linepoint linepoint = new Linepoint();
                linepoint.starpoint = helixpoint.starpoint;
                linepoint.endpoint = helixpoint.endpoint;
                vs.Add(linepoint);
            }
            else
            {
                double rader = helixpoint.Radius;
                double ang1,ang2;
                // For any direction other than FORWARD the angles swap roles, so ang1 is measured
                // at the end point and ang2 at the start point.
                if (helixpoint.DIR == CamPathDir.FORWARD)
                {
                    ang1 = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.starpoint);
                    ang2 = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.endpoint);
                }
                else
                {
                    ang2 = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.starpoint);
                    ang1 = GetAngOnArc(mat4, helixpoint.CENT, helixpoint.endpoint);
                }
                // Equal angles mean a whole number of turns, so a full turn is added; both at 1.2
                // gives ang2 = 1.2 + 6.283 ≈ 7.483.
                if (Math.Abs(ang1 - ang2) < 0.0001) ang2 += Math.PI * 2;
                // Pitch is the world Z drop divided by NUM: start Z 10, end Z 4 and NUM 3 give a
                // pitch of 2 per turn.
                Helix helix = Heix(helixpoint.CENT, vx, vvy, helixpoint.Radius, ang1, ang2,
                    (helixpoint.starpoint.Z - helixpoint.endpoint.Z) / helixpoint.NUM,
                    helixpoint.NUM);
                //返回螺旋线Splines曲线
                Spline sp1 = (Spline)helix.FindObject("SPLINE 1");
                // The event number is stored as an integer attribute, not as the curve name used
                // for lines and arcs.
                SetPerpName(sp1, "螺旋线曲线", con.num);
                con.curve = sp1;
                createdCurves.Add(sp1);
                DisplayableObject[] objects1 = new DisplayableObject[1];
                objects1[0] = sp1;
                int tcolor;
                DisplayableObject.ObjectFont font;
                if (helixpoint.type == CamPathMotionType.RAPID)//快速运动 
                {
                    tcolor = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (helixpoint.type == CamPathMotionType.RETRACT) //退刀
                {
                    tcolor = 211;
                    if (helixpoint.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (helixpoint.type == CamPathMotionType.CUT)//切削
                {
                    tcolor = 42;
                    if (helixpoint.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (helixpoint.type == CamPathMotionType.APPROACH)//接近
                {
                    tcolor = 37;
                    if (helixpoint.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }
                else if (helixpoint.type == CamPathMotionType.DEPARTED)//离开
                {
                    tcolor = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (helixpoint.type == CamPathMotionType.ONTRAVERSAL)//横越
                {
                    tcolor = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    tcolor = 31;
                    if (helixpoint.feed) font = DisplayableObject.ObjectFont.Dashed; else font = DisplayableObject.ObjectFont.Solid;
                }

                DisplayModification displayM = session.DisplayManager.NewDisplayModification();
                displayM.ApplyToAllFaces = true;
                displayM.ApplyToOwningParts = false;
                displayM.NewColor = tcolor;
                displayM.NewFont = font;
                displayM.NewWidth = DisplayableObject.ObjectWidth.Six;
                displayM.Apply(objects1);
                displayM.Dispose();
            }
            num++;
        }
        // Short helices are drawn together only after every helix has been built.
        if (vs.Count > 0) Createline(vs);
    }

    /// <summary>
    /// Builds a fixed-radius, left-hand helix feature in a new coordinate system at CENT with the
    /// given X and Y axes. The size option is Radius, matching the value passed in.
    /// </summary>
    public Helix Heix(Point3d CENT, Vector3d xvec, Vector3d y, double rader, double angstr, double angend, double pit, double num)
    {
        // Passing a null Helix to CreateHelixBuilder makes the builder create a new feature
        // instead of editing one.
        Helix nullNXOpen_Features_Helix = null;
        Helix helix1 = nullNXOpen_Features_Helix;
        HelixBuilder helixBuilder1;
        helixBuilder1 = workPart.Features.CreateHelixBuilder(helix1);

        helixBuilder1.OrientationOption = HelixBuilder.OrientationOptions.AlignWithSpine;
        helixBuilder1.StartAngle.Value = angstr;

        helixBuilder1.SizeOption = HelixBuilder.SizeOptions.Radius;
        // Value, start and end of the size law are all rader, so the radius stays constant along
        // the helix.
        helixBuilder1.SizeLaw.Value.Value = rader;
        helixBuilder1.SizeLaw.StartValue.Value = rader;
        helixBuilder1.SizeLaw.EndValue.Value = rader;
        helixBuilder1.PitchLaw.Value.Value = pit;
        helixBuilder1.PitchLaw.StartValue.Value = pit;
        helixBuilder1.PitchLaw.EndValue.Value = angend;

        // With NumberofTurns the helix length comes from num, passed as text through ToString, so
        // a fractional count is written in the current culture's number format.
        helixBuilder1.LengthMethod = HelixBuilder.LengthMethods.NumberofTurns;

        helixBuilder1.NumberOfTurns = num.ToString();

        helixBuilder1.Spine.DistanceTolerance = 0.001;
        helixBuilder1.Spine.ChainingTolerance = 0.00095;
        helixBuilder1.SizeLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        helixBuilder1.SizeLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        helixBuilder1.SizeLaw.LawCurve.DistanceTolerance = 0.001;
        helixBuilder1.SizeLaw.LawCurve.ChainingTolerance = 0.00095;
        helixBuilder1.PitchLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        helixBuilder1.PitchLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        helixBuilder1.PitchLaw.LawCurve.DistanceTolerance = 0.001;
        helixBuilder1.PitchLaw.LawCurve.ChainingTolerance = 0.00095;

        helixBuilder1.Spine.AngleTolerance = 0.05;
        helixBuilder1.SizeLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        helixBuilder1.SizeLaw.LawCurve.AngleTolerance = 0.05;
        helixBuilder1.PitchLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        helixBuilder1.PitchLaw.LawCurve.AngleTolerance = 0.05;

        // Every call adds a new Xform and coordinate system at CENT, with xvec as X, y as Y and
        // scale 1.0, and the helix is placed in that system.
        Xform xform1 = (Xform)workPart.Xforms.CreateXform(CENT, xvec, y, SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem cartesianCoordinateSystem1 = (CartesianCoordinateSystem)workPart.CoordinateSystems.CreateCoordinateSystem(xform1, SmartObject.UpdateOption.WithinModeling);

        helixBuilder1.CoordinateSystem = cartesianCoordinateSystem1;

        helixBuilder1.TurnDirection = HelixBuilder.TurnDirections.LeftHand;

        // Evaluate runs before Commit, and the builder is destroyed only after Commit has produced
        // the feature, which is then cast to Helix.
        helixBuilder1.Evaluate();
        NXObject nXObject1 = helixBuilder1.Commit();
        helixBuilder1.Destroy();


        return (Helix)nXObject1;
    }

    /// <summary>
    /// Straight-line distance in 3D, never negative; (0,0,0) to (3,4,0) gives 5.
    /// </summary>
    public static double GetLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        double len = Math.Sqrt(Math.Pow(point02.X - point01.X, 2) + Math.Pow(point02.Y - point01.Y, 2) + Math.Pow(point02.Z - point01.Z, 2));
        return len;
    }

    /// <summary>
    /// Like GetLen_PoiToPoi but ignores Z; (0,0,5) to (3,4,9) gives 5.
    /// </summary>
    public static double Get2dLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        double len = Math.Sqrt(Math.Pow(point02.X - point01.X, 2) + Math.Pow(point02.Y - point01.Y, 2));
        return len;
    }

    /// <summary>
    /// Returns end minus start, not normalised; (1,2,3) to (4,6,3) gives (3,4,0).
    /// </summary>
    public static Vector3d GetVector(Point3d str_poi, Point3d end_poi)
    {
        Vector3d vec = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        return vec;
    }
}
