/*
 * Helpers for an NX part that build a constant-radius helix, measure points and vectors, set the
 * selection rule, blank or delete curves, and copy or divide a CAM operation. They also fill
 * operationTree with one node per loop cut and one child per area, and tie each area to its node.
 * The instance members share the class's workPart, session, operationTree and loopCuts. Divide and
 * the geometry helpers are static. Divide reaches workPart directly, and the geometry helpers only
 * compute from their arguments.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Builds a left-hand helix whose frame has its origin at CENT and its axes from xvec and y.
    /// rader is applied as the radius. The length comes from num turns, so pit only sets the pitch.
    /// </summary>
    public NXOpen.Features.Helix Heix(Point3d CENT, Vector3d xvec, Vector3d y, double rader, double angstr, double angend, double pit, double num)
    {
        // Distance tolerance; chaining uses the slightly smaller zerod1, and zeroag is the angle
        // tolerance, all applied to every spine and law curve of both laws.
        const double zerodb = 0.001;
        const double zeroag = 0.05;
        const double zerod1 = 0.00095;
        NXOpen.Features.Helix helix = null;
        NXOpen.Features.HelixBuilder helix1 = workPart.Features.CreateHelixBuilder(null);

        helix1.OrientationOption = NXOpen.Features.HelixBuilder.OrientationOptions.Specified;
        helix1.StartAngle.Value = angstr;
        // Value, start and end of the size law all get rader, so the radius stays the same along
        // the helix.
        helix1.SizeOption = NXOpen.Features.HelixBuilder.SizeOptions.Radius;
        helix1.SizeLaw.Value.Value = rader;
        helix1.SizeLaw.StartValue.Value = rader;
        helix1.SizeLaw.EndValue.Value = rader;
        helix1.PitchLaw.Value.Value = pit;
        helix1.PitchLaw.StartValue.Value = pit;
        helix1.PitchLaw.EndValue.Value = angend;
        helix1.LengthMethod = NXOpen.Features.HelixBuilder.LengthMethods.Turns;
        helix1.Turns.Value = num;

        helix1.Spine.DistanceTolerance = zerodb;
        helix1.Spine.ChainingTolerance = zerod1;
        helix1.SizeLaw.AlongSpineData.Spine.DistanceTolerance = zerodb;
        helix1.SizeLaw.AlongSpineData.Spine.ChainingTolerance = zerod1;
        helix1.SizeLaw.LawCurve.DistanceTolerance = zerodb;
        helix1.SizeLaw.LawCurve.ChainingTolerance = zerod1;
        helix1.PitchLaw.AlongSpineData.Spine.DistanceTolerance = zerodb;
        helix1.PitchLaw.AlongSpineData.Spine.ChainingTolerance = zerod1;
        helix1.PitchLaw.LawCurve.DistanceTolerance = zerodb;
        helix1.PitchLaw.LawCurve.ChainingTolerance = zerod1;

        helix1.Spine.AngleTolerance = zeroag;
        helix1.SizeLaw.AlongSpineData.Spine.AngleTolerance = zeroag;
        helix1.SizeLaw.LawCurve.AngleTolerance = zeroag;
        helix1.PitchLaw.AlongSpineData.Spine.AngleTolerance = zeroag;
        helix1.PitchLaw.LawCurve.AngleTolerance = zeroag;

        Xform xform1;
        // The frame's origin is CENT and its axes come from xvec and y, at scale 1; the coordinate
        // system built on it orients the helix.
        xform1 = workPart.Xforms.CreateXform(CENT, xvec, y, SmartObject.UpdateOption.WithinModeling, 1);
        CartesianCoordinateSystem coordinateSystem1;
        coordinateSystem1 = workPart.CoordinateSystems.CreateCoordinateSystem(xform1, SmartObject.UpdateOption.WithinModeling);

        helix1.CoordinateSystem = coordinateSystem1;
        helix1.TurnDirection = NXOpen.Features.HelixBuilder.TurnDirections.LeftHand;
        EvaluateHelix(helix1);

        NXObject nXObject1;
        // Commit yields the feature as an NXObject, which is cast to Helix once the builder has
        // been destroyed.
        nXObject1 = helix1.Commit();

        helix1.Destroy();
        helix = (NXOpen.Features.Helix)nXObject1;

        return helix;
    }

    public static double GetLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        // Straight-line distance in 3D, e.g. (0,0,0) to (3,4,12) gives 13.
        double len = Math.Sqrt(Math.Pow(point02.X - point01.X, 2) + Math.Pow(point02.Y - point01.Y, 2) + Math.Pow(point02.Z - point01.Z, 2));
        return len;
    }

    public static double Get2dLen_PoiToPoi(Point3d point01, Point3d point02)
    {
        // Ignores Z, so the same points (0,0,0) and (3,4,12) give 5, the distance in the XY plane.
        double len = Math.Sqrt(Math.Pow(point02.X - point01.X, 2) + Math.Pow(point02.Y - point01.Y, 2));
        return len;
    }

    public static Vector3d GetVector(Point3d str_poi, Point3d end_poi)
    {
        Vector3d vx = new Vector3d(0, 0, 0);
        // The direction runs from str_poi to end_poi (end minus start) and is not normalised.
        Vector3d new_vec = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        vx = new_vec;
        return vx;

    }

    public static double Get_multiply(Vector3d vec1, Vector3d vec2)//向量vec1与vec2的内积
    {
        double shiji = (vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z);
        return shiji;

    }

    /// <summary>
    /// Right-handed cross product, e.g. X (1,0,0) with Y (0,1,0) gives X = 0, Y = 0, Z = 1·1 − 0·0
    /// = 1.
    /// </summary>
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        Vector3d ve = new Vector3d(0, 0, 0);
        ve.X = (vec1.Y) * (vec2.Z) - (vec1.Z) * (vec2.Y);
        ve.Y = (vec1.Z) * (vec2.X) - (vec1.X) * (vec2.Z);
        ve.Z = (vec1.X) * (vec2.Y) - (vec1.Y) * (vec2.X);
        return ve;
    }

    public static Vector3d GetVec_standard(Vector3d vec)
    {
        Vector3d vecr = new Vector3d(0, 0, 0);
        // A zero-length vector divides 0 by 0 here, so every component comes out NaN.
        double lenth = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        vec.X = vec.X / lenth;
        vec.Y = vec.Y / lenth;
        vec.Z = vec.Z / lenth;
        vecr = vec;
        return vecr;
    }

    public void SetSelection(NXOpen.Display.SelPref.SelectionRule rulue)
    {
        NXOpen.Display.SelPref selpre;
        selpre = workPart.SelPref.CreateSelPref();
        selpre.SelectionRuleType = rulue;
        // Commit applies the rule to the part's selection preferences before the builder is
        // destroyed.
        selpre.Commit();
        selpre.Destroy();
    }

    public void HideCurve(List<Curve> curves)
    {
        // The list becomes an array because BlankObjects takes DisplayableObject[], which a
        // Curve[] can stand in for.
        DisplayableObject[] objects = curves.ToArray();
        session.DisplayManager.BlankObjects(objects);
    }

    public void DeletCurve(List<Curve> curves)
    {
        // An empty list returns before the error list is cleared or any update runs.
        if (curves.Count <= 0) return;
        session.UpdateManager.ClearErrorList();
        Session.UndoMarkId markId1;
        session.UpdateManager.AddObjectsToDeleteList(curves.ToArray());
        markId1 = session.NewestVisibleUndoMark;
        // Queued curves are deleted by an update run against the newest visible undo mark.
        session.UpdateManager.DoUpdate(markId1);
    }

    public void DeletCurve(Curve[] curves)
    {
        if (curves.Length == 0) return;
        session.UpdateManager.ClearErrorList();
        session.UpdateManager.AddObjectsToDeleteList(curves);
    }

    public void CreatTree()
    {
        // Column 0 holds node labels and column 1 holds the per-loop text.
        operationTree.InsertColumn(0, "操作", 180);
        operationTree.InsertColumn(1, "", 600);

        int j = 0;

        foreach (Loopcut loop in loopCuts)
        {
            // j numbers the loop nodes from 0 in loopCuts order.
            Node ln = operationTree.CreateNode(j.ToString() + (string)ResolveTag(3142));
            operationTree.InsertNode(ln, null, null, Tree.NodeInsertOption.Last);
            // Shows the loop's stapoi X and Y formatted to two decimals, e.g. 12.3 becomes 12.30.
            ln.SetColumnDisplayText(1, "出刀：S：" + loop.stapoi.X.ToString("0.00") + "，" + loop.stapoi.Y.ToString("0.00"));
            ln.DisplayIcon = (string)ResolveTag(3158);
            ln.SelectedIcon = (string)ResolveTag(3158);

            // i restarts at 0 for each loop, so area numbers count within their loop, and the
            // label ends with the area's leas count.
            int i = 0;
            Node ccnode;
            foreach (LoopArea area in loop.areas)
            {
                ccnode = operationTree.CreateNode((string)ResolveTag(2818) + i.ToString() + ".刀轨" + area.leas.Count.ToString());

                operationTree.InsertNode(ccnode, ln, null, Tree.NodeInsertOption.Last);
                ccnode.DisplayIcon = (string)ResolveTag(2908);
                ccnode.SelectedIcon = (string)ResolveTag(2908);
                DataContainer dc1 = ccnode.GetNodeData();
                // The area's key is stored on the node under L_ORDER and the area keeps the node
                // reference, so each can be found from the other.
                dc1.AddInteger("L_ORDER", area.key);
                dc1.Dispose();
                area.node = ccnode;
                ccnode.Expand(Node.ExpandOption.Expand);
                i++;
            }
            j++;
        }

        Node root_node = operationTree.RootNode;
        root_node.Expand(Node.ExpandOption.Expand);
        // The root is expanded and scrolled to centre so the new nodes are in view.
        root_node.ScrollTo(0, Node.Scroll.Center);
    }

    public bool AskCross(Point3d strpoi, Point3d endpoi, List<EVENTLINE> evens)
    {
        bool crossed = false;
        foreach (EVENTLINE even1 in evens)
        {
            // Stops at the first event line reported as crossed; an empty list gives false.
            if (AskCrossCurve(strpoi, endpoi, even1.curve))
            {
                crossed = true;
                break;
            }
        }
        return crossed;
    }

    public bool AskCrossCurve(Point3d strpoi, Point3d endpoi, Curve curve)
    {
        bool flag = false;
        return flag;
    }

    public CAMObject CopyOper(CAMObject oper)
    {
        CAMObject[] copy = null;
        CAMObject copy1 = null;
        CAMObject[] objects = new CAMObject[1];
        objects[0] = oper;
        // The operation is buffered, then copied into itself (Paste.Inside with oper as target),
        // and the first copy returned is handed back.
        workPart.CAMSetup.BufferObjects(CAMSetup.View.ProgramOrder, objects);
        copy = workPart.CAMSetup.CopyObjects(CAMSetup.View.ProgramOrder, objects, oper, CAMSetup.Paste.Inside);
        copy1 = copy[0];
        return copy1;
    }

    public static void Divide(CAMObject oper, double time)
    {
        CAMObject[] objects1 = new CAMObject[1];
        objects1[0] = oper;
        ToolPathDivideBuilder divideToolPath1;
        divideToolPath1 = workPart.CAMSetup.CreateToolPathDivideBuilder(objects1);
        // One builder covers the single operation, with linear engage and retract and time passed
        // in as its tolerance; it is destroyed after dividing.
        divideToolPath1.EngageRetractOptions.Method = NcmEngRetBuilder.EngageRetractTypes.Linear;
        divideToolPath1.Tolerance = time;
        CAMObject[] objects2 = new CAMObject[1];
        objects2[0] = oper;
        workPart.CAMSetup.DivideToolPaths(objects2, divideToolPath1);
        divideToolPath1.Destroy();

    }
}
