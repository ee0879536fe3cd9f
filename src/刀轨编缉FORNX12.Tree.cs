/*
 * Holds vector math helpers, NX display and delete helpers, a builder that fills the operation
 * tree from loopCuts, and a machining-time estimator for the tool path. GetPathTime first writes a
 * feed value onto each motion event. It then hands the events to GetLineLen, GetArcLen and
 * GetHeixLen, which divide each motion's length by that stored feed, so those three need feedvalue
 * set beforehand. Computed times are written back at the lea, area and cut levels.
 * FindIntersection is a standalone one-dimensional interval overlap test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// Dot product of the two vectors, e.g. (1,2,3)·(4,5,6) = 4+10+18 = 32.
    /// </summary>
    public static double Get_multiply(Vector3d vec1, Vector3d vec2)
    {
        double result;
        result = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
        return result;
    }
    /// <summary>
    /// Right-handed cross product; for example X cross Y gives (0,0,1).
    /// </summary>
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        Vector3d vec;
        vec = new Vector3d();
        vec.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        vec.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        vec.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        Vector3d result;
        result = vec;
        return result;
    }
    /// <summary>
    /// Divides each component by the length, so the result has unit length; a zero vector gives NaN
    /// components because double division does not throw.
    /// </summary>
    public static Vector3d GetVec_standard(Vector3d vec)
    {
        double a = 0.0;
        a = Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
        vec.X /= a;
        vec.Y /= a;
        vec.Z /= a;
        Vector3d result;
        result = vec;
        return result;
    }
    public void SetSelection(NXOpen.Display.SelPref.SelectionRule rulue)
    {
        NXOpen.Display.SelPref selPref = null;
        // The work part's selection preferences go through CreateSelPref3 to get a builder; the
        // rule is then set, committed and the builder destroyed, in that order.
        selPref = (NXOpen.Display.SelPref)CreateSelPref3(GetSelPref(workPart));
        SetSelectionRule(selPref, rulue);
        CommitBuilder(selPref);
        DestroyBuilder(selPref);
    }
    /// <summary>
    /// Blanks the curves so they are hidden but stay in the part, unlike DeletCurve.
    /// </summary>
    public void HideCurve(List<Curve> curves)
    {
        DisplayManager displayManager1 = session.DisplayManager;
        DisplayableObject[] array = curves.ToArray();
        displayManager1.BlankObjects(array);
    }
    public void DeletCurve(List<Curve> curves)
    {
        // An empty list is skipped, so no update cycle runs.
        if (curves.Count > 0)
        {
            session.UpdateManager.ClearErrorList();
            Session.UndoMarkId undoMarkId;
            Update updateManager = session.UpdateManager;
            TaggedObject[] array = curves.ToArray();
            // Deletion is only queued here; DoUpdate against the newest visible undo mark carries
            // it out.
            updateManager.AddObjectsToDeleteList(array);
            undoMarkId = session.NewestVisibleUndoMark;
            session.UpdateManager.DoUpdate(undoMarkId);
        }
    }
    //节点树
    public void CreatTree()
    {
        int num = 0;
        Node node = null;
        // Column 0 holds the node name and column 1 the loop's start point X,Y, formatted "00.00",
        // so 3.5 shows as "03.50".
        operationTree.InsertColumn(0, "Loop", 180);
        operationTree.InsertColumn(1, "", 600);
        foreach (Loopcut current in this.loopCuts)
        {
            Node node7 = null;
            node7 = (Node)operationTree.CreateNode(num.ToString() + "循环");
            operationTree.InsertNode(node7, null, null, Tree.NodeInsertOption.Last);
            node7.SetColumnDisplayText(1, current.stapoi.X.ToString("00.00") + "," + current.stapoi.Y.ToString("00.00"));
            node7.DisplayIcon = "";
            node7.SelectedIcon = "";
            int areaNum = 0;
            DataContainer dataContainer = null;
            foreach (LoopArea @s in current.areas)
            {
                Node node8 = null;
                // Label combines the area index with its lea count, e.g. the third area with five
                // leas reads "区域2__To__5".
                node8 = (Node)operationTree.CreateNode("区域" + areaNum.ToString() + "__To__" + @s.leas.Count.ToString());
                operationTree.InsertNode(node8, node7, null, Tree.NodeInsertOption.Last);
                node8.DisplayIcon = "";
                node8.SelectedIcon = "";
                dataContainer = (DataContainer)node8.GetNodeData();
                // The area's key is stored in the node data under "LeaderIndex", and the area
                // keeps a reference to its node, so node and area can be matched either way.
                dataContainer.AddInteger("LeaderIndex", @s.key);
                dataContainer.Dispose();
                @s.node = node8;
                node8.Expand(Node.ExpandOption.Expand);
                areaNum++;
            }
            num++;
        }
        node = (Node)operationTree.RootNode;
        node.Expand(Node.ExpandOption.Expand);
        node.ScrollTo(0, Node.Scroll.Center);
    }
    //获得刀轨时间
    public double GetPathTime(double speedvalue,List<Loopcut> cuts)
    {
        double cutstime = 0;
        List<EVENTLINE> liner = null;
        List<EVENTLINE> arclist = null;
        List<EVENTLINE> helixlist = null;  
        double eachtime = 0;
        double begfeedvalue = 0;
        CamPathFeedUnitType camfeeltype = CamPathFeedUnitType.IPM;
        PathLinearMotion pathline = null;
        PathCircularMotion pathcrim = null;
        PathHelixMotion pathhexi = null;
        double begfeedvalue1 = 0;
        CamPathFeedUnitType camfeeltype1 = CamPathFeedUnitType.IPM;
        double begfeedvalue2 = 0;
        CamPathFeedUnitType camfeeltype2 = CamPathFeedUnitType.IPM;
        foreach(Loopcut cut in cuts)
        {
            double cuttim = 0;
            foreach (LoopArea LEA in cut.areas)
            {
                double eachleatime = 0;
                foreach (LoopLea lea in LEA.leas)
                {
                    // The lists are rebuilt for each lea so that lea.time covers only that lea's
                    // own events.
                    liner = new List<EVENTLINE>();
                    arclist = new List<EVENTLINE>();
                    helixlist = new List<EVENTLINE>();
                    eachtime = 0;
                    foreach (EVENTLINE L in lea.leaevens)
                    {
                        // Events without a motion shape add no time.
                        if (L.linepoi != null)
                        {
                            if (L.linepoi.ShapeType == CamPathMotionShapeType.Linear)
                            {
                                pathline = this.toolPath.GetLinearMotion(L.pathevent);
                                pathline.GetFeedrate(out begfeedvalue, out camfeeltype);
                                // Inverse_Time feeds are used as read and IPM feeds are scaled by
                                // speedvalue (feed 100 with speedvalue 1.5 gives 150); any other
                                // unit falls back to a fixed 8000.
                                if (camfeeltype == CamPathFeedUnitType.Inverse_Time)
                                    L.feedvalue = begfeedvalue;
                                else if (camfeeltype == CamPathFeedUnitType.IPM)
                                    L.feedvalue = begfeedvalue * speedvalue;
                                else
                                    L.feedvalue = 8000;
                                liner.Add(L);
                            }
                            else if (L.linepoi.ShapeType == CamPathMotionShapeType.Arc)
                            {
                                pathcrim = this.toolPath.GetCircularMotion(L.pathevent);
                                pathcrim.GetFeedrate(out begfeedvalue1, out camfeeltype1);
                                if (camfeeltype1 == CamPathFeedUnitType.Inverse_Time)
                                    L.feedvalue = begfeedvalue1;
                                else if (camfeeltype1 == CamPathFeedUnitType.IPM)
                                    L.feedvalue = begfeedvalue1 * speedvalue;
                                else
                                    L.feedvalue = 8000;
                                arclist.Add(L);
                            }
                            else if (L.linepoi.ShapeType == CamPathMotionShapeType.Helix)
                            {
                                pathhexi = this.toolPath.GetHelixMotion(L.pathevent);
                                pathhexi.GetFeedrate(out begfeedvalue2, out camfeeltype2);
                                if (camfeeltype2 == CamPathFeedUnitType.Inverse_Time)
                                    L.feedvalue = begfeedvalue2;
                                else if (camfeeltype2 == CamPathFeedUnitType.IPM)
                                    L.feedvalue = begfeedvalue2 * speedvalue;
                                else
                                    L.feedvalue = 8000;
                                helixlist.Add(L);
                            }
                        }
                    }
                    // Each motion adds length divided by feed, so a linear move of 10 at feed 100
                    // adds 0.1.
                    eachtime += GetLineLen(liner);
                    eachtime += GetArcLen(arclist);
                    eachtime += GetHeixLen(helixlist);
                    lea.time = eachtime;
                    eachleatime += eachtime;
                }
                // Area time is the sum of its leas, cut time the sum of its areas, and the return
                // value the sum over all cuts.
                LEA.time = eachleatime;
                cuttim += eachleatime;
            }
            cut.time = cuttim;
            cutstime += cuttim;
        }
        return cutstime;
    }

    public double GetLineLen(List<EVENTLINE> lines)
    {
        double lineadd = 0;
        foreach (EVENTLINE L in lines)
        {
            // Straight-line distance between start and end over the stored feed; a feed of zero
            // gives infinity.
            lineadd += GetLen_PoiToPoi(L.linepoi.starpoint, L.linepoi.endpoint) / L.feedvalue;
        }
        return lineadd;
    }

    public double GetArcLen(List<EVENTLINE> arcs)
    {
        double arcadd = 0;
        double totalang = 0;
        Arcpoint poi = null;
        foreach (EVENTLINE L in arcs)
        {
            poi = (Arcpoint)L.linepoi;
            // When the start angle exceeds the end angle the sweep wraps through zero: start 5.5
            // and end 0.5 give 2π − 5.0 ≈ 1.283 rad. Equal angles give zero length, not a full
            // circle.
            if (poi.date.strang > poi.date.endang)
                totalang = 2 * Math.PI - (poi.date.strang - poi.date.endang);
            else
                totalang = poi.date.endang - poi.date.strang;
            // Sweep in radians times radius is the arc length.
            totalang *= poi.Radius;
            arcadd += totalang / L.feedvalue;
        }
        return arcadd;
    }

    public double GetHeixLen(List<EVENTLINE> heixs)
    {
        double arcaddum = 0;
        Helixpoint helpoi = null;
        foreach (EVENTLINE L in heixs)
        {
            helpoi = (Helixpoint)L.linepoi;
            // Rise per turn is the total Z drop divided by the turn count NUM; its sign does not
            // matter because it is squared next.
            double hizh = (helpoi.starpoint.Z - helpoi.endpoint.Z) / helpoi.NUM;
            // One turn unrolls to a right triangle with base 2πR and height equal to the rise. For
            // R=1, a drop of 2 and NUM=2, rise is 1, one turn ≈ √(39.48+1) ≈ 6.36 and the total ≈
            // 12.72.
            double reHL = Math.Sqrt(Math.Pow(2.0 * Math.PI * helpoi.Radius, 2) + Math.Pow(hizh, 2));
            double perHL = reHL * helpoi.NUM;
            arcaddum += perHL / L.feedvalue;
        }
        return arcaddum;
    }

    public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
    {
        Vector3d vecret;
        // Result is str minus end, so it points from end toward str.
        vecret = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);

        return vecret;
    }

    /// <summary>
    /// Moves the point by the vector.
    /// </summary>
    public static Point3d PoiAddVec(Point3d poi1, Vector3d poi2)
    {
        Point3d poiret = new Point3d();
        poiret.X = poi1.X + poi2.X;
        poiret.Y = poi1.Y + poi2.Y;
        poiret.Z = poi1.Z + poi2.Z;
        return poiret;
    }
    /// <summary>
    /// Overlap of intervals [U0,U1] and [V0,V1], each given low end first. It returns the number of
    /// entries of W that are filled: 0 when the intervals are apart, 1 when they only touch, 2 for
    /// the overlap's ends. For U=[0,5] and V=[3,8], W={3,5} and the result is 2.
    /// </summary>
    public static int FindIntersection(double U0, double U1, double V0, double V1, out double[] W)
    {
        int numIntersections = 0;
        W = new double[2];

        // Disjoint intervals leave W as two zeros and return 0.
        if (U1 < V0 || U0 > V1)
            return numIntersections;
        if (U1 > V0)
        {
            // When U0 equals V1 the intervals meet only at that point, e.g. U=[3,8] and V=[0,3]
            // give W[0]=3.
            if (U0 < V1)
            {
                W[0] = U0 < V0 ? V0 : U0;
                W[1] = U1 > V1 ? V1 : U1;
                numIntersections = 2;
            }
            else
            {
                W[0] = U0;
                numIntersections = 1;
            }
        }
        else
        {
            // Here U1 equals V0, e.g. U=[0,3] and V=[3,8], so the single shared point is U1.
            W[0] = U1;
            numIntersections = 1;
        }

        return numIntersections;
    }
}
