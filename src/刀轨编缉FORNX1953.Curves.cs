/*
 * Turns tool path events into NX curves in the work part: lines, arcs and helices built from each
 * event's stored points. Curves built from events are tagged with the event number, written back
 * into the event's curve field and added to the shared createdCurves list, which links each curve
 * to its event. The styled builders share one table: rapid 186 dashed, traversal 211, engage 42,
 * stepover 37, departure and first cut 211 dashed, and anything else 31, with the feed flag
 * turning the solid cases dashed. The QK builders skip styling, and CreateHeix hands its short
 * helices to Createline at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.Utilities;
using NXOpen.UF;
using BSPLINE;
using tjj4Y2yFGHokskILVp;


public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Builds one curve per event and casts each event's point data to Arcpoint, so every event in
    /// the list must carry arc data or the cast fails. Every curve in the call gets the same style,
    /// chosen once from type and feed.
    /// </summary>
    public void CreateArcBydate(CoordinateSystem cyc, List<EVENTLINE> arcs, CamPathMotionType type,bool feed)
    {
        if (arcs.Count > 0)
        {
            int color = 1;
            DisplayableObject.ObjectFont font = DisplayableObject.ObjectFont.Solid;
            List<DisplayableObject> tcurves = new List<DisplayableObject>();
            foreach (EVENTLINE line in arcs)
            {
                Arcpoint arcpoint = (Arcpoint)line.linepoi;
                // A full circle has equal start and end points, so the sweep test is what keeps it
                // an arc. For example, start angle 0 and end angle 2π give len 0 but a sweep of
                // 6.28, which is not under π, so CreateArc is used.
                double len = GetLen_PoiToPoi(arcpoint.starpoint, arcpoint.endpoint);
                // An arc whose start and end are under 0.01 apart and whose sweep is under half a
                // turn is drawn as a line, named, recorded and styled as the arcs are.
                if (Math.Abs(len) < 0.01 && Math.Abs(arcpoint.date.endang - arcpoint.date.strang) < Math.PI)
                {
                    Line line1 = workPart.Curves.CreateLine(arcpoint.starpoint, arcpoint.endpoint);
                    line1.SetName(line.num.ToString());
                    line.curve = line1;
                    createdCurves.Add(line1);
                    tcurves.Add(line1);
                }
                else
                {
                    // The arc takes its centre, two in-plane axes, radius (rader) and start and
                    // end angles straight from the date record, with no transform.
                    Arc arc = workPart.Curves.CreateArc(arcpoint.date.CENT, arcpoint.date.XDirection, arcpoint.date.YDirection, arcpoint.date.rader, arcpoint.date.strang, arcpoint.date.endang);
                    arc.SetName(line.num.ToString());
                    line.curve = arc;
                    createdCurves.Add(arc);
                    tcurves.Add(arc);
                }
            }
            // The display is applied to the arcs and to the lines built for short moves.
            if (tcurves.Count > 0)
            {
                // The style is picked only after all curves exist, so one colour and font cover
                // the whole batch.
                if (type == CamPathMotionType.Rapid)
                {
                    color = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Traversal)
                {
                    color = 211;
                    // A true feed flag draws this motion dashed; otherwise it stays solid.
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Engage)
                {
                    color = 42;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Stepover)
                {
                    color = 37;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Departure)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.FirstCut)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                // One modification styles the whole batch at width six. ApplyToAllFaces is false
                // here, while Createline and CreateHeix set it true; Dispose releases the
                // modification after Apply.
                DisplayModification SETDI = session.DisplayManager.NewDisplayModification();
                DisplayableObject[] arcs23 = tcurves.ToArray();
                SETDI.ApplyToAllFaces = false;
                SETDI.ApplyToOwningParts = false;
                SETDI.NewColor = color;
                SETDI.NewFont = font;
                SETDI.NewWidth = DisplayableObject.ObjectWidth.Six;
                SETDI.Apply(arcs23);
                SETDI.Dispose();
            }
            }
    }
    /// <summary>
    /// Maps both endpoints of each event through mat4 before building the line, so the event points
    /// must be in the frame that mat4 converts from. No display modification is applied, so these
    /// lines keep the part's default look.
    /// </summary>
    public void CreatelineQK(Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type,bool feed)
    {
        if (evens.Count > 0)
        {
            List<Line> curves = new List<Line>();
            foreach (EVENTLINE line in evens)
            {
                Point3d poi1 = CoordinateSystemTransforms.CysPoi3MultMat4(line.linepoi.starpoint, mat4);
                Point3d poi2 = CoordinateSystemTransforms.CysPoi3MultMat4(line.linepoi.endpoint, mat4);
                Line line1 = workPart.Curves.CreateLine(poi1, poi2);
                line1.SetName(line.num.ToString());
                line.curve = line1;
                createdCurves.Add(line1);
                curves.Add(line1);
            }
        }
    }
    /// <summary>
    /// Uses the same short-arc rule as CreateArcBydate but applies no display change, and uses
    /// points and arc data exactly as stored.
    /// </summary>
    public void CreateArcQK(List<EVENTLINE> arcs, CamPathMotionType type, bool feed)
    {
        if (arcs.Count > 0)
        {
            List<Arc> tcurves = new List<Arc>();
            foreach (EVENTLINE line in arcs)
            {
                Arcpoint arcpoint = (Arcpoint)line.linepoi;
                double len = GetLen_PoiToPoi(arcpoint.starpoint, arcpoint.endpoint);
                if (Math.Abs(len) < 0.01 && Math.Abs(arcpoint.date.endang - arcpoint.date.strang) < Math.PI)
                {
                    Line line1 = workPart.Curves.CreateLine(arcpoint.starpoint, arcpoint.endpoint);
                    line1.SetName(line.num.ToString());
                    line.curve = line1;
                    createdCurves.Add(line1);
                }
                else
                {
                    Arc arc = workPart.Curves.CreateArc(arcpoint.date.CENT, arcpoint.date.XDirection, arcpoint.date.YDirection, arcpoint.date.rader, arcpoint.date.strang, arcpoint.date.endang);
                    arc.SetName(line.num.ToString());
                    line.curve = arc;
                    createdCurves.Add(arc);
                    tcurves.Add(arc);
                }
            }
        }
    }
    /// <summary>
    /// Works like CreatelineQK, mapping points through mat4, and then styles every new line with
    /// one colour and font chosen from type and feed.
    /// </summary>
    public void CreatelineParallel(Matrix4x4 mat4, List<EVENTLINE> evens, CamPathMotionType type,bool feed)
    {
        if (evens.Count > 0)
        {
            List<Line> curves = new List<Line>();
           
            foreach (EVENTLINE line in evens)
            {
                Point3d poi1 = CoordinateSystemTransforms.CysPoi3MultMat4(line.linepoi.starpoint, mat4);
                Point3d poi2 = CoordinateSystemTransforms.CysPoi3MultMat4(line.linepoi.endpoint, mat4);
                Line line1 = workPart.Curves.CreateLine(poi1, poi2);
                line1.SetName(line.num.ToString());
                line.curve = line1;
                createdCurves.Add(line1);
                curves.Add(line1);
            }

            int color = 1;
            DisplayableObject.ObjectFont font = DisplayableObject.ObjectFont.Solid;
            
             if (type == CamPathMotionType.Rapid)
                {
                    color = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.Traversal)
                {
                    color = 211;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Engage)
                {
                    color = 42;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Stepover)
                {
                    color = 37;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (type == CamPathMotionType.Departure)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (type == CamPathMotionType.FirstCut)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                // Only the lines from this call are styled, since curves holds nothing else.
                DisplayModification SETDI = session.DisplayManager.NewDisplayModification();
                DisplayableObject[] arcs23 = curves.ToArray();
                SETDI.ApplyToAllFaces = false;
                SETDI.ApplyToOwningParts = false;
                SETDI.NewColor = color;
                SETDI.NewFont = font;
                SETDI.NewWidth = DisplayableObject.ObjectWidth.Six;
                SETDI.Apply(arcs23);
                SETDI.Dispose();
        }
    }
    //---------------------------------------------------------------
    // 设置对象属性
    //---------------------------------------------------------------
    public  void SetPerpName(NXObject feature, string name, int value)
    {
        // Attaches one integer attribute titled name to the given object, with its category taken
        // from StringTable. Commit runs before CreateAttribute, and Destroy releases the builder
        // afterwards.
        Session theSession = session;
        AttributePropertiesBuilder attributePropertiesBuilder = theSession.AttributeManager.CreateAttributePropertiesBuilder(workPart, new NXObject[1] { feature }, AttributePropertiesBuilder.OperationType.None);
        //属性的名称
        attributePropertiesBuilder.Title = name;
        attributePropertiesBuilder.Category = StringTable.cCl7oumwfb(3104);
        //属性的类型为整型
        attributePropertiesBuilder.DataType = AttributePropertiesBaseBuilder.DataTypeOptions.Integer;
        //属性的值
        attributePropertiesBuilder.IntegerValue = value;
        attributePropertiesBuilder.Commit();
        attributePropertiesBuilder.CreateAttribute();
        attributePropertiesBuilder.Destroy();
    }
    /// <summary>
    /// Returns the polar angle of poi around cent in radians, from 0 up to but not including 2π.
    /// The angle is measured from the X axis toward the Y axis of the frame that mat4 maps into.
    /// </summary>
    public double GetAngOnArc( Matrix4x4 mat4,Point3d cent, Point3d poi)
    {
        NXOpen.Vector3d zvec = new Vector3d();
        zvec.X = 1;
        zvec.Y = 0;
        zvec.Z = 0;
        cent= CoordinateSystemTransforms.CysPoi3MultMat4(cent, mat4);
        poi = CoordinateSystemTransforms.CysPoi3MultMat4(poi, mat4);
        // Putting poi at cent's height makes the angle depend only on the in-plane direction.
        // Without it, a height difference would shrink X and Y after normalising and skew the
        // angle.
        poi.Z = cent.Z;
        NXOpen.Vector3d vec = NormalizeVector(GetVectorBetween(cent, poi));
        double d = 0;
        // The four axis directions are caught first with a 1e-10 tolerance, so 0, π/2, π and 3π/2
        // come back exactly rather than through Acos rounding.
        bool a1 = Math.Abs(vec.X - 1) < 1E-10;
        if (a1)
        {
            d = 0;
            return d;
        }
        bool a2 = Math.Abs(vec.Y - 1) < 1E-10;
        if (a2)
        {
            d = Math.PI / 2;
            return d;
        }
        bool a7 = Math.Abs(vec.X + 1) < 1E-10;
        if (a7)
        {
            d = Math.PI;
            return d;
        }
        bool a3 = Math.Abs(vec.Y + 1) < 1E-10;
        if (a3)
        {
            d = Math.PI * 3 / 2;
            return d;
        }
        // r is the reference angle to the X axis, between 0 and π/2, because the dot product with
        // (1,0,0) is taken as an absolute value. The quadrant tests below unfold it: for vec
        // (−0.6, 0.8), r = acos 0.6 ≈ 0.927, which is quadrant two, so the result is π − 0.927 ≈
        // 2.214.
        double r = Math.Acos(Math.Abs(DotProduct(zvec, vec)));
        bool a4 = (vec.Y > 0 && vec.X > 0);
        if (a4)
        {
            d = r;
            return d;
        }
        bool a6 = (vec.Y > 0 && vec.X < 0);
        if (a6)
        {
            d = Math.PI - r;
            return d;
        }
        bool a8 = (vec.Y < 0 && vec.X < 0);
        if (a8)
        {
            d = Math.PI + r;
            return d;
        }
        // The remaining case is positive X with negative Y, which lands in the fourth quadrant as
        // 2π − r.
        d = 2 * Math.PI - r;
        return d;
    }
    /// <summary>
    /// Draws each Linepoint as a line styled by its own type and feed, using a separate display
    /// modification per line. These lines are not named, not recorded in any event and not added to
    /// createdCurves.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        if (points.Count > 0)
        {
            foreach (Linepoint wl in points)
            {
                Line line1 = workPart.Curves.CreateLine(wl.starpoint, wl.endpoint);
                DisplayableObject[] curves1 = new DisplayableObject[] { line1 };
                int color = 1;
                DisplayableObject.ObjectFont font = DisplayableObject.ObjectFont.Solid;
                if (wl.type == CamPathMotionType.Rapid)
                {
                    color = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (wl.type == CamPathMotionType.Traversal)
                {
                    color = 211;
                    if (wl.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (wl.type == CamPathMotionType.Engage)
                {
                    color = 42;
                    if (wl.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (wl.type == CamPathMotionType.Stepover)
                {
                    color = 37;
                    if (wl.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (wl.type == CamPathMotionType.Departure)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (wl.type == CamPathMotionType.FirstCut)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (wl.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                DisplayModification SETDI = session.DisplayManager.NewDisplayModification();
                SETDI.ApplyToAllFaces = true;
                SETDI.ApplyToOwningParts = false;
                SETDI.NewColor = color;
                SETDI.NewFont = font;
                SETDI.NewWidth = DisplayableObject.ObjectWidth.Six;
                SETDI.Apply(curves1);
                SETDI.Dispose();
            }
        }
    }
    public void CreateHeix(CoordinateSystem cyc, List<EVENTLINE> heixs)
    {
        List<Linepoint> strline = new List<刀轨编缉FORNX1953.Linepoint>();
        Vector3d vy = new Vector3d();
        Vector3d vx = new Vector3d();
        // vy receives the first direction that GetDirections returns; it feeds the matrix, the
        // cross product and Heix.
        cyc.GetDirections(out vy, out vx);
        int n = 0;
        foreach (EVENTLINE heix in heixs)
        {
            Helixpoint heixn = (Helixpoint)heix.linepoi;
            // vz, the cross product of the helix axis and vy, is the second in-plane axis given to
            // Heix.
            Vector3d vz = GetVec_CrossProduct(heixn.ZVEC, vy);
            // The matrix built from vy and the helix axis sets the frame in which GetAngOnArc
            // measures the start and end angles.
            Matrix4x4 mat4 = CoordinateSystemTransforms.CysGetMat4ByXZ(cyc, vy, heixn.ZVEC);
            // A helix whose start and end lie under 0.01 apart becomes a line instead. Its type
            // and feed are left at their defaults, so Createline styles it from those values
            // rather than from the helix's own motion type.
            if (Math.Abs(GetLen_PoiToPoi(heixn.starpoint, heixn.endpoint)) < 0.01)
            {
                Linepoint linea = new Linepoint();
                linea.starpoint = heixn.starpoint;
                linea.endpoint = heixn.endpoint;
                strline.Add(linea);

            }
            else
            {
                double r = heixn.Radius;
                double angzz, angzj;
                // Clockwise motion takes the start angle from the start point. Otherwise the two
                // angle inputs are swapped, so angzz comes from the end point.
                if (heixn.DIR == NXOpen.CAM.CamPathDir.Clockwise)
                {
                    angzz = GetAngOnArc(mat4,heixn.CENT, heixn.starpoint);
                    angzj = GetAngOnArc(mat4, heixn.CENT, heixn.endpoint);
                }
                else
                {
                    angzj = GetAngOnArc(mat4, heixn.CENT, heixn.starpoint);
                    angzz = GetAngOnArc(mat4, heixn.CENT, heixn.endpoint);
                }
                // Equal angles mean the helix closes on itself, so a full turn is added. For
                // example, 1.0 and 1.0 become 1.0 and 7.283.
                if (Math.Abs(angzz - angzj) < 0.0001)
                    angzj = angzj + Math.PI * 2;
                // The pitch argument is the Z drop from start to end divided by NUM. For example,
                // start Z 10, end Z 4 and NUM 3 give 2.
                Helix heixsd = Heix(heixn.CENT, vy, vz, heixn.Radius, angzz, angzj, (heixn.starpoint.Z - heixn.endpoint.Z) / (heixn.NUM), heixn.NUM);
                // The spline is looked up inside the helix feature by a name from StringTable and
                // cast to Spline, and that spline becomes the event's curve.
                Spline binf = (Spline)heixsd.FindObject(StringTable.cCl7oumwfb(3116));
                // Helices carry the event number as an integer attribute, while lines and arcs
                // carry it as their name.
                SetPerpName(binf, StringTable.cCl7oumwfb(3104), heix.num);
                heix.curve = binf;
                createdCurves.Add(binf);
                List<DisplayableObject> tcurves = new List<DisplayableObject> { binf };
                int color = 1;
                DisplayableObject.ObjectFont font = DisplayableObject.ObjectFont.Solid;
                if (heixn.type == CamPathMotionType.Rapid)
                {
                    color = 186;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (heixn.type == CamPathMotionType.Traversal)
                {
                    color = 211;
                    if (heixn.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (heixn.type == CamPathMotionType.Engage)
                {
                    color = 42;
                    if (heixn.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (heixn.type == CamPathMotionType.Stepover)
                {
                    color = 37;
                    if (heixn.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                else if (heixn.type == CamPathMotionType.Departure)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else if (heixn.type == CamPathMotionType.FirstCut)
                {
                    color = 211;
                    font = DisplayableObject.ObjectFont.Dashed;
                }
                else
                {
                    color = 31;
                    if (heixn.feed == true)
                        font = DisplayableObject.ObjectFont.Dashed;
                    else
                        font = DisplayableObject.ObjectFont.Solid;
                }
                DisplayModification SETDI = session.DisplayManager.NewDisplayModification();
                SETDI.ApplyToAllFaces = true;
                SETDI.ApplyToOwningParts = false;
                SETDI.NewColor = color;
                SETDI.NewFont = font;
                SETDI.NewWidth = DisplayableObject.ObjectWidth.Six;
                SETDI.Apply(tcurves.ToArray());
                SETDI.Dispose();
            }
            n++;
        }
        // Short helices are drawn last, in one Createline call after every helix has been
        // processed.
        if (strline.Count > 0)
            Createline(strline);
    }
}
