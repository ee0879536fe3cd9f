/*
 * Geometry and toolpath helpers for an NX toolpath-editing dialog. Heix builds a helix feature,
 * and the static methods do point and vector math. Other methods change selection rules, blank
 * curves or delete them, and fill a BlockStyler tree from LoopCuts, keeping each area's tree node
 * on the LoopArea so the area can be found from the tree later. GetPathTime walks the Loopcut,
 * LoopArea, LoopLea and event hierarchy and sums motion length divided by feed for every event. It
 * writes each subtotal back onto its level.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using System.Management;

public partial class 刀轨编缉FORNX1953
{
    public NXOpen.Features.Helix Heix//螺旋线
    (
    Point3d CENT,
    Vector3d xvec,
    Vector3d y,
    double rader,
    double angstr,
    double angend,
    double pit,
    double num
    )
    {
        // Passing a null helix to CreateHelixBuilder gives a builder for a new feature rather than
        // one that edits an existing helix.
        NXOpen.Features.Helix helix = null;
        NXOpen.Features.HelixBuilder simpleHelixBuilder1 = workPart.Features.CreateHelixBuilder(helix);
        simpleHelixBuilder1.OrientationOption = NXOpen.Features.HelixBuilder.OrientationOptions.Specified;
        simpleHelixBuilder1.StartAngle.Value = angstr;
        simpleHelixBuilder1.SizeOption = NXOpen.Features.HelixBuilder.SizeOptions.Radius;
        // The size option is Radius, matching the value passed as rader.
        simpleHelixBuilder1.SizeLaw.Value.Value = rader;
        // Setting the start and end values to the same rader keeps the radius constant along the
        // helix.
        simpleHelixBuilder1.SizeLaw.StartValue.Value = rader;
        simpleHelixBuilder1.SizeLaw.EndValue.Value = rader;
        simpleHelixBuilder1.PitchLaw.Value.Value = pit;
        simpleHelixBuilder1.PitchLaw.StartValue.Value = pit;
        simpleHelixBuilder1.PitchLaw.EndValue.Value = angend;
        // The helix length is given by turn count, so num sets how many revolutions are built, and
        // Turns holds that value.
        simpleHelixBuilder1.LengthMethod = NXOpen.Features.HelixBuilder.LengthMethods.NumberOfTurns;
        simpleHelixBuilder1.Turns.Value = num;
        simpleHelixBuilder1.Spine.DistanceTolerance = 0.001;
        simpleHelixBuilder1.Spine.ChainingTolerance = 0.00095;
        simpleHelixBuilder1.SizeLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        simpleHelixBuilder1.SizeLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        simpleHelixBuilder1.SizeLaw.LawCurve.DistanceTolerance = 0.001;
        simpleHelixBuilder1.SizeLaw.LawCurve.ChainingTolerance = 0.00095;
        simpleHelixBuilder1.PitchLaw.AlongSpineData.Spine.DistanceTolerance = 0.001;
        simpleHelixBuilder1.PitchLaw.AlongSpineData.Spine.ChainingTolerance = 0.00095;
        simpleHelixBuilder1.PitchLaw.LawCurve.DistanceTolerance = 0.001;
        simpleHelixBuilder1.PitchLaw.LawCurve.ChainingTolerance = 0.00095;
        simpleHelixBuilder1.Spine.AngleTolerance = 0.05;
        simpleHelixBuilder1.SizeLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        simpleHelixBuilder1.SizeLaw.LawCurve.AngleTolerance = 0.05;
        simpleHelixBuilder1.PitchLaw.AlongSpineData.Spine.AngleTolerance = 0.05;
        simpleHelixBuilder1.PitchLaw.LawCurve.AngleTolerance = 0.05;
        // The helix is placed in a coordinate system with its origin at CENT and its axes from
        // xvec and y, at scale 1.
        Xform xform1 = workPart.Xforms.CreateXform(CENT, xvec, y, NXOpen.SmartObject.UpdateOption.WithinModeling, 1d);
        CartesianCoordinateSystem coordinates = workPart.CoordinateSystems.CreateCoordinateSystem(xform1, NXOpen.SmartObject.UpdateOption.WithinModeling);
        simpleHelixBuilder1.CoordinateSystem = coordinates;
        simpleHelixBuilder1.TurnDirection = NXOpen.Features.HelixBuilder.TurnDirections.LeftHand;
        // The builder is evaluated before Commit, which returns the new object as an NXObject.
        // That object is cast to Helix. Destroy runs only after Commit, so the feature already
        // exists when the builder is freed.
        simpleHelixBuilder1.Evaluate();

        NXObject helix_s = simpleHelixBuilder1.Commit();
        simpleHelixBuilder1.Destroy();

        helix = (NXOpen.Features.Helix)helix_s;

        return helix;
    }
    public static double GetLen_PoiToPoi(Point3d point01,Point3d point02)
    {
        // This is the 3D Euclidean distance. For example, (0,0,0) to (3,4,12) gives sqrt(9+16+144)
        // = 13.
        double lend =  Math.Sqrt(Math.Pow((point02.X - point01.X), 2) + Math.Pow((point02.Y - point01.Y), 2) + Math.Pow((point02.Z - point01.Z), 2));
        double len = lend;
        return len;
    }
    public static double Get2dLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        // Z is ignored, so only the XY distance is returned. For example, (0,0,5) to (3,4,0) gives
        // 5.
        double lend = Math.Sqrt(Math.Pow((point02.X - point01.X), 2) + Math.Pow((point02.Y - point01.Y), 2));
        double len = lend;
        return len;
    }
    public static Vector3d GetVector(NXOpen.Point3d str_poi , NXOpen.Point3d end_poi)
    {
        // The vector points from str_poi to end_poi (end minus start). VecGetFromPoiToPoi gives
        // the opposite direction.
        Vector3d vec01 = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        return vec01;
    }
    public static double Get_multiply(Vector3d vec1, Vector3d vec2)
    {
        // This is the dot product. For example, (1,2,3)·(4,5,6) = 4+10+18 = 32, and perpendicular
        // vectors give 0.
        double muld = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;

        return muld;
    }
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {

        Vector3d vec3 = new Vector3d();
        // These lines are the right-handed cross product. For example, (1,0,0)×(0,1,0) gives
        // (0,0,1).
        vec3.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        vec3.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        vec3.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        return vec3;
    }
    public static Vector3d GetVec_standard(Vector3d vec)
    {

         // c is the vector's length. For (3,0,4), c = 5 and the result is (0.6,0,0.8). A zero
         // vector divides 0 by 0, so every component becomes NaN.
         double c = Math.Sqrt(Math.Pow(vec.X,2) + Math.Pow(vec.Y , 2) + Math.Pow(vec.Z , 2));

         // Vector3d is a struct, so vec is the caller's copy. Changing it here does not affect the
         // argument.
         vec.X = vec.X / c;
         vec.Y = vec.Y / c;
         vec.Z = vec.Z / c;
        return vec;
    }

    public void SetSelection(NXOpen.Display.SelPref.SelectionRule rulue)
    {
        // The selection preferences come from the work part and are changed by the rule. Commit
        // must come before Destroy, or the rule would not be applied.
        NXOpen.Display.SelPref selPref1 = (NXOpen.Display.SelPref)CreateSelPref5(GetSelPref(workPart));
        SetSelectionRuleType(selPref1, rulue);
        selPref1.Commit();
        selPref1.Destroy();
    }
    public void HideCurve(List<Curve> curves)
    {
        // Blanking only hides the curves in the display; they stay in the part.
        session.DisplayManager.BlankObjects(curves.ToArray());
    }
    public void DeletCurve(List<Curve> curves)
    {
        // An empty list is skipped, so no update cycle runs.
        if (curves.Count > 0)
        {
            // The error list is cleared, the curves are queued for deletion, and the update runs
            // against the newest visible undo mark. That mark lets the deletion be undone with it.
            session.UpdateManager.ClearErrorList();
            session.UpdateManager.AddObjectsToDeleteList(curves.ToArray());
            session.UpdateManager.DoUpdate(session.NewestVisibleUndoMark);
        }
    }

    public void CreatTree()
    {
        // Column 0 holds the node labels and column 1 holds the start-point text set below.
        this.TreeControl.InsertColumn(0, "刀轨相关参数", 180);
        this.TreeControl.InsertColumn(1, "", 600);
        int num = 0;

        // Each Loopcut becomes a top-level node labeled by its index, for example "0Loop",
        // "1Loop".
        foreach (Loopcut loopcut in this.LoopCuts)
        {
            //创建tree刀轨节点
            NXOpen.BlockStyler.Node loopNode = this.TreeControl.CreateNode(num.ToString() + "Loop");
            // With a null parent and Last, the node is appended at the top level in LoopCuts
            // order.
            this.TreeControl.InsertNode(loopNode, (NXOpen.BlockStyler.Node)null, (NXOpen.BlockStyler.Node)null, NXOpen.BlockStyler.Tree.NodeInsertOption.Last);
            loopNode.SetColumnDisplayText(1, "起点坐标X" + loopcut.stapoi.X.ToString("%.3f") + ",Y" + loopcut.stapoi.Y.ToString("%.3f"));
            loopNode.DisplayIcon = "_ToolBarRibbonNew_Medium Icon";
            loopNode.SelectedIcon = "_ToolBarRibbonNew_Medium Icon";
            int num1 = 0;
            foreach (LoopArea loopArea1 in loopcut.areas)
            {
                //创建tree刀轨区域节点
                NXOpen.BlockStyler.Node loopAreaNode = this.TreeControl.CreateNode("Area" + num1.ToString() + ",速度=" + loopArea1.leas.Count.ToString());
                this.TreeControl.InsertNode(loopAreaNode, loopNode, (NXOpen.BlockStyler.Node)null, NXOpen.BlockStyler.Tree.NodeInsertOption.Last);
                loopAreaNode.DisplayIcon = "_MenuBarCollapsed Icon";
                loopAreaNode.SelectedIcon = "_MenuBarCollapsed Icon";
                // The area's key is stored as the integer "PATHNAME" in the node data, so a
                // selected node can be traced back to its area. The container is disposed once the
                // value is added.
                NXOpen.DataContainer userData1 = loopAreaNode.GetNodeData();
                userData1.AddInteger("PATHNAME", loopArea1.key);
                userData1.Dispose();
                // The node reference is kept on the LoopArea so code can go from an area to its
                // tree node.
                loopArea1.node = loopAreaNode;
                loopAreaNode.Expand(NXOpen.BlockStyler.Node.ExpandOption.Expand);
                num1++;
            }
            num++;
        }
        // The root is expanded and scrolled so the new loop nodes are visible once the tree is
        // built.
        NXOpen.BlockStyler.Node rootNode = this.TreeControl.RootNode;
        rootNode.Expand(NXOpen.BlockStyler.Node.ExpandOption.Expand);
        rootNode.ScrollTo(0, NXOpen.BlockStyler.Node.Scroll.Center);
        return;
    }
    /// <summary>
    /// 获取刀轨时间
    /// </summary>
    public double GetPathTime(double speedvalue, List<Loopcut> cuts)
    {
        // Totals are built bottom-up: each LoopLea gets its own time, and each area and cut gets
        // the sum of its children. The method returns the sum over all cuts.
        double PathTime = 0;

        foreach (Loopcut loopcuts in cuts)
        {
            double CutTime = 0;
            foreach (LoopArea loopArea in loopcuts.areas)
            {
                double AreaTime = 0;
                foreach (LoopLea loopLea in loopArea.leas)
                {
                    // These lists are rebuilt for each LoopLea, so each lea's time counts only its
                    // own events.
                    List<EVENTLINE> linelist = new List<EVENTLINE>();
                    List<EVENTLINE> arclist = new List<EVENTLINE>();
                    List<EVENTLINE> heixlist = new List<EVENTLINE>();
                    double LeaTime = 0;
                    foreach (EVENTLINE loopLeaEvent in loopLea.leaevens)
                    {
                        // Events with no linepoi, or with a shape other than linear, circular or
                        // helical, add nothing to the time.
                        if (loopLeaEvent.linepoi != null)
                        {
                            if (loopLeaEvent.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion linearMotion = ToolPath.GetLinearMotion(loopLeaEvent.pathevent);
                                double feedrate;
                                CamPathFeedUnitType camFeedUnit;
                                linearMotion.GetFeedrate(out feedrate, out camFeedUnit);
                                // A PerMinute feed is used as is. A PerRev feed is multiplied by
                                // speedvalue, so 0.1 at 3000 gives 300. Any other unit falls back
                                // to a fixed 8000.
                                if (camFeedUnit == CamPathFeedUnitType.PerMinute)
                                    loopLeaEvent.feedvalue = feedrate;
                                else if (camFeedUnit == CamPathFeedUnitType.PerRev)
                                    loopLeaEvent.feedvalue = feedrate * speedvalue;
                                else
                                    loopLeaEvent.feedvalue = 8000;
                                linelist.Add(loopLeaEvent);
                            }
                            else if (loopLeaEvent.linepoi.shap == CamPathMotionShapeType.CircularIJK)
                            {
                                PathCircularMotion circularMotion = ToolPath.GetCircularMotion(loopLeaEvent.pathevent);
                                double feedrate;
                                CamPathFeedUnitType camFeedUnit;
                                circularMotion.GetFeedrate(out feedrate, out camFeedUnit);
                                // Circular moves convert their feed the same way as linear ones.
                                if (camFeedUnit == CamPathFeedUnitType.PerMinute)
                                    loopLeaEvent.feedvalue = feedrate;
                                else if (camFeedUnit == CamPathFeedUnitType.PerRev)
                                    loopLeaEvent.feedvalue = feedrate * speedvalue;
                                else
                                    loopLeaEvent.feedvalue = 8000;
                                arclist.Add(loopLeaEvent);
                            }
                            else if (loopLeaEvent.linepoi.shap == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion motion = ToolPath.GetHelixMotion(loopLeaEvent.pathevent);
                                double feedrate;
                                CamPathFeedUnitType camFeedUnit;
                                motion.GetFeedrate(out feedrate, out camFeedUnit);
                                // Helical moves convert their feed the same way as linear ones.
                                if (camFeedUnit == CamPathFeedUnitType.PerMinute)
                                    loopLeaEvent.feedvalue = feedrate;
                                else if (camFeedUnit == CamPathFeedUnitType.PerRev)
                                    loopLeaEvent.feedvalue = feedrate * speedvalue;
                                else
                                    loopLeaEvent.feedvalue = 8000;
                                heixlist.Add(loopLeaEvent);
                            }
                        }
                    }
                    // Each helper returns the sum of length divided by feed, which is time and not
                    // length. A feedvalue of 0 makes that sum Infinity.
                    LeaTime += GetLineLen(linelist);
                    LeaTime += GetArcLen(arclist);
                    LeaTime += GetHeixLen(heixlist);
                    loopLea.time = LeaTime;
                    AreaTime += LeaTime;
                }
                loopArea.time = AreaTime;
                CutTime += AreaTime;
            }
            loopcuts.time = CutTime;
            PathTime += CutTime;
        }
        return PathTime;

    }
    public double GetLineLen(List<EVENTLINE> lines)
    {
        double len = 0;
        foreach (EVENTLINE line in lines)
        {
            // For example, a 100-long line at feed 500 adds 0.2.
            len += GetLen_PoiToPoi(line.linepoi.starpoint, line.linepoi.endpoint) / line.feedvalue;
        }
        return len;
    }
    public double GetArcLen(List<EVENTLINE> arcs)//圆弧长度
    {
        double len = 0;
        foreach (EVENTLINE arc in arcs)
        {
            double arclen;
            // The cast relies on only CircularIJK events being passed in, so linepoi is an
            // Arcpoint. Any other type throws InvalidCastException.
            Arcpoint arcpoi = (Arcpoint)arc.linepoi;
            // The sweep runs from strang up to endang in radians and wraps through 2π when the
            // start angle is larger. For example, strang 5.5 and endang 0.5 give 2π − 5.0 ≈ 1.283.
            // Equal angles give 0.
            if (arcpoi.date.strang > arcpoi.date.endang)
                arclen = 2 * Math.PI - (arcpoi.date.strang - arcpoi.date.endang);
            else
                arclen = arcpoi.date.endang - arcpoi.date.strang;
            // Sweep angle times radius gives the arc length; that length divided by feed is the
            // time.
            arclen =arclen*arcpoi.Radius;
            len += arclen / arc.feedvalue;
        }
        return len;
    }
    public double GetHeixLen(List<EVENTLINE> heixs)//螺线长度
    {
        double len = 0;
        foreach (EVENTLINE heix in heixs)
        {
            double heixlen;
            Helixpoint heixpoi = (Helixpoint)heix.linepoi;
            // num is the Z drop per turn. Its sign does not matter because it is squared next.
            double num = (heixpoi.starpoint.Z - heixpoi.endpoint.Z)/heixpoi.NUM;
            // c is the length of one unrolled turn, the hypotenuse of the circumference and the
            // drop. For example, R=5, NUM=2 and Z from 10 to 0 give a drop of 5 and c =
            // sqrt(31.416² + 25) ≈ 31.81, so heixlen is about 63.62.
            double c = Math.Sqrt(Math.Pow((2 * Math.PI * heixpoi.Radius), 2) + Math.Pow(num, 2));
            heixlen = c * heixpoi.NUM;
            len += heixlen / heix.feedvalue;
        }
        return len;
    }
    public static Vector3d VecGetFromPoiToPoi(Point3d str , Point3d end)
    {
        // This is start minus end, so the vector points from end back to str, the reverse of
        // GetVector.
        Vector3d vec3d = new Vector3d(str.X-end.X, str.Y - end.Y, str.Z - end.Z);
        return vec3d;
    }

}
