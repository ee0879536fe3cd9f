/*
 * Geometry and NX session helpers for the toolpath editor, followed by code that builds the
 * cut/area tree and estimates machining time. The vector helpers work on NXOpen Vector3d and
 * Point3d values without touching the session. CreatTree reads loopCuts and fills loopTree, and it
 * stores each area's tree node back on the area. GetPathTime walks the same cut → area → level →
 * event hierarchy. It reads each event's feedrate from path and writes the time at every level, so
 * it must run after loopCuts is built from that path. FindIntersection is a standalone overlap
 * test for two 1D ranges.
 */
using NXOpen;
using System;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Preferences;
using NXOpen.CAM;
using System.Collections.Generic;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using System.Windows.Forms;
using NXOpen.BlockStyler;
using Tree = NXOpen.BlockStyler.Tree;
using NXOpenUI;
using System.Management;
public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Sums the component products, so (1,2,3)·(4,5,6) = 4+10+18 = 32; perpendicular vectors give
    /// 0.
    /// </summary>
    public static double Get_multiply(Vector3d vec1, Vector3d vec2)//向量点积
    {
        double vec3 = 0;
        vec3 = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
        return vec3;
    }
    /// <summary>
    /// Right-handed cross product: X axis (1,0,0) × Y axis (0,1,0) gives X=0, Y=0, Z=1·1−0·0=1, the
    /// Z axis.
    /// </summary>
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        Vector3d vec = new Vector3d(0, 0, 0);
        vec.X = (vec1.Y * vec2.Z - vec1.Z * vec2.Y);
        vec.Y = (vec1.Z * vec2.X - vec1.X * vec2.Z);
        vec.Z = (vec1.X * vec2.Y - vec1.Y * vec2.X);
        return vec;
    }
    /// <summary>
    /// Divides each component by the Euclidean length, so (3,0,4) with length 5 becomes
    /// (0.6,0,0.8); a zero vector gives NaN components because 0/0 is NaN for double.
    /// </summary>
    public static Vector3d GetVec_standard(Vector3d vec)
    {
        Vector3d vec2;
        double num;
        num = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        vec.X = vec.X / num;
        vec.Y = vec.Y / num;
        vec.Z = vec.Z / num;
        vec2 = vec;
        return vec2;
    }
    /// <summary>
    /// The rule is applied through a selection-preference builder on the work part, which is
    /// committed before it is destroyed so the setting takes effect.
    /// </summary>
    public void SetSelection(NXOpen.Display.SelPref.SelectionRule rulue)
    {
        NXOpen.Display.SelPref selPref1 = workPart.SelPref.CreateSelPref();
        SetSelectionRuleType(selPref1, rulue);
        CommitBuilder(selPref1);
        DestroyBuilder(selPref1);
    }
    public void HideCurve(List<Curve> curves)
    {
        // Blanking only hides the curves from display; they stay in the part, unlike DeletCurve.
        session.DisplayManager.BlankObjects(curves.ToArray());
    }
    public void DeletCurve(List<Curve> curves)
    {
        // An empty list skips the update entirely.
        if (curves.Count > 0)
        {
            // Clearing the error list first means any errors left afterwards come from this
            // deletion only.
            session.UpdateManager.ClearErrorList();
            session.UpdateManager.AddObjectsToDeleteList(curves.ToArray());
            Session.UndoMarkId undoMarkId = session.NewestVisibleUndoMark;
            // Deletion happens only when the update runs, tied to the newest visible undo mark.
            session.UpdateManager.DoUpdate(undoMarkId);
        }
    }
    public void CreatTree()
    {
        InsertTreeColumn(loopTree, 0, GetObjectByTag(3134), 180);
        InsertTreeColumn(loopTree, 1, "", 600);
        // tid numbers cuts from 0 in loopCuts order.
        int tid = 0; //初始化
        foreach (var cut in loopCuts)
        {
            NXOpen.BlockStyler.Node cutNode = (NXOpen.BlockStyler.Node)CreateTreeNode(loopTree, ConcatTwoStrings(tid.ToString(), GetObjectByTag(3142)));
            // Inserting with NodeInsertOption.First puts each new cut at the top, so the tree
            // lists cuts in reverse of loopCuts order while the labels keep the original
            // numbering.
            InsertTreeNode(loopTree, cutNode, null, null, Tree.NodeInsertOption.First);
            // The second column shows the cut's start point X and Y, both formatted with the same
            // format string.
            SetNodeColumnText(cutNode, 1, ConcatStrings(GetObjectByTag(2896), cut.stapoi.X.ToString((string)GetObjectByTag(3148)), GetObjectByTag(2902), cut.stapoi.Y.ToString((string)GetObjectByTag(3148))));
            SetNodeIcon(cutNode, GetObjectByTag(3158));
            cutNode.SelectedIcon = (string)GetObjectByTag(3158);
            int areaId = 0;
            foreach (var are in cut.areas)
            {
                // The area label carries its index within the cut and the number of entries in its
                // leas list.
                NXOpen.BlockStyler.Node tmepareaNode = loopTree.CreateNode((string)ConcatStrings(GetObjectByTag(2818), areaId.ToString(), GetObjectByTag(3220), are.leas.Count.ToString()));
                // Areas are also inserted First under their cut, so they too appear in reverse
                // order.
                InsertTreeNode(loopTree, tmepareaNode, cutNode, null, Tree.NodeInsertOption.First);
                tmepareaNode.DisplayIcon = (string)GetObjectByTag(2908);
                tmepareaNode.SelectedIcon = (string)GetObjectByTag(2908);
                NXOpen.DataContainer dataContainer = (NXOpen.DataContainer)GetNodeData2(tmepareaNode);
                // The area key is stored in the node's data so a selected node can be mapped back
                // to its area; the container is disposed once the value is added.
                dataContainer.AddInteger((string)GetObjectByTag(2962), are.key);
                dataContainer.Dispose();
                // Keeping the node on the area lets later code reach the area's tree entry
                // directly.
                are.node = tmepareaNode;
                ExpandNode(tmepareaNode, NXOpen.BlockStyler.Node.ExpandOption.Expand);
                areaId++;
            }
            tid++;
        }
        NXOpen.BlockStyler.Node rootNode = (NXOpen.BlockStyler.Node)GetTreeRootNode(loopTree);
        ExpandNode(rootNode, NXOpen.BlockStyler.Node.ExpandOption.Expand);
        ScrollTo2(rootNode, 0, NXOpen.BlockStyler.Node.Scroll.Center);
    }
    /// <summary>
    /// Returns total time as the sum of segment length ÷ feedrate, and stores subtotals on each
    /// level, area and cut. A per-revolution feed is scaled by speedvalue: 0.2 × 3000 = 600, so a
    /// 60-long line takes 0.1. Any other feed unit falls back to 8000.
    /// </summary>
    public double GetPathTime(double speedvalue, List<Loopcut> cuts)
    {
        double timevalue = 0;
        foreach (var item in cuts)
        {
            double areavale = 0;
            foreach (var item1 in item.areas)
            {
                double levavale = 0;
                foreach (var item2 in item1.leas)
                {
                    // Events are sorted by motion shape because lines, arcs and helices each need
                    // their own length formula.
                    List<EVENTLINE> lines = new List<EVENTLINE>(), Cires = new List<EVENTLINE>(), heixs = new List<EVENTLINE>();
                    double levtime = 0;
                    // Events with no linepoi, and shapes other than linear, circular or helical,
                    // add no time.
                    foreach (var item3 in item2.leaevens) if (item3.linepoi != null)
                        {
                            if (item3.linepoi.shap == CamPathMotionShapeType.Linear)
                            {
                                PathLinearMotion sss = path.GetLinearMotion(item3.pathevent);
                                double value; CamPathFeedUnitType type;
                                sss.GetFeedrate(out value, out type);
                                if (type == CamPathFeedUnitType.PerMinute)
                                    item3.feedvalue = (value);
                                else if (type == CamPathFeedUnitType.PerRevolution)
                                    item3.feedvalue = (value) * speedvalue;
                                else item3.feedvalue = 8000;//默认速度
                                lines.Add(item3);
                            }
                            else if (item3.linepoi.shap == CamPathMotionShapeType.Circular)
                            {
                                PathCircularMotion circularMotion = path.GetCircularMotion(item3.pathevent);
                                double value; CamPathFeedUnitType type;
                                circularMotion.GetFeedrate(out value, out type);
                                if (type == CamPathFeedUnitType.PerMinute)
                                    item3.feedvalue = (value);
                                else if (type == CamPathFeedUnitType.PerRevolution)
                                    item3.feedvalue = (value) * speedvalue;
                                else item3.feedvalue = 8000;//默认速度
                                Cires.Add(item3);
                            }
                            else if (item3.linepoi.shap == CamPathMotionShapeType.Helical)
                            {
                                PathHelixMotion circularMotion = path.GetHelixMotion(item3.pathevent);
                                double value; CamPathFeedUnitType type;
                                circularMotion.GetFeedrate(out value, out type);
                                if (type == CamPathFeedUnitType.PerMinute)
                                    item3.feedvalue = (value);
                                else if (type == CamPathFeedUnitType.PerRevolution)
                                    item3.feedvalue = (value) * speedvalue;
                                else item3.feedvalue = 8000;//默认速度
                                heixs.Add(item3);
                            }
                        }
                    // The three shape totals make up this level's time.
                    levtime += GetLineLen(lines); levtime += GetArcLen(Cires); levtime += GetHeixLen(heixs);
                    item2.time = levtime;
                    levavale += levtime;
                }
                item1.time = levavale;
                areavale += levavale;
            }
            item.time = areavale;
            timevalue += areavale;
        }
        return timevalue;
    }
    public double GetLineLen(List<EVENTLINE> lines)
    {
        double vale = 0;
        foreach (var item in lines)
        {
            // Each line contributes the GetLen_PoiToPoi value for its start and end points divided
            // by its feedrate.
            vale += GetLen_PoiToPoi(item.linepoi.starpoint, item.linepoi.endpoint) / item.feedvalue;
        }
        return vale;
    }
    public double GetArcLen(List<EVENTLINE> arcs)
    {
        double vale = 0;
        foreach (var item in arcs)
        {
            double i;
            // The cast through object throws InvalidCastException at runtime unless linepoi really
            // is an Arcpoint.
            Arcpoint i1 = (Arcpoint)(object)item.linepoi;
            // When the start angle exceeds the end angle, the sweep wraps through 2π. For example,
            // start 5.5 and end 0.5 give 2π−5.0 ≈ 1.283 rad, and radius 10 makes the arc length
            // about 12.83.
            if (i1.date.strang > i1.date.endang)
                i = Math.PI * 2 - (i1.date.strang - i1.date.endang); else i = i1.date.endang - i1.date.strang;
            i *= i1.Radius;
            vale += i / item.feedvalue;
        }
        return vale;
    }
    public double GetHeixLen(List<EVENTLINE> heixs)
    {
        double vale = 0;
        foreach (var item in heixs)
        {
            Helixpoint i = (Helixpoint)(object)item.linepoi;
            // heixh is the drop per turn over NUM turns; its sign does not matter because it is
            // squared next.
            double  heixh = (i.starpoint.Z - i.endpoint.Z) / i.NUM, h;
            // One turn unrolls into a right triangle with base 2πR and height heixh. With R=5,
            // NUM=2 and a total drop of 4, each turn is √(31.416²+2²) ≈ 31.48, so the helix totals
            // ≈ 62.96.
            h = Math.Sqrt(Math.Pow(Math.PI * 2 * i.Radius, 2) + Math.Pow(heixh, 2));
            h = h * i.NUM;
            vale += h / item.feedvalue;
        }
        return vale;
    }
    public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
    {
        Vector3d vec;
        // The result is str − end, pointing from end toward str: str (5,0,0) and end (1,0,0) give
        // (4,0,0).
        vec = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
        return vec;
    }
    public static Point3d PoiAddVec(Point3d poi1, Vector3d poi2)
    {
        Point3d poi = new Point3d(0, 0, 0);
        poi.X = poi1.X + poi2.X;
        poi.Y = poi1.Y + poi2.Y;
        poi.Z = poi1.Z + poi2.Z;
        return poi;
    }
    /// <summary>
    /// Classifies how [U0,U1] meets [V0,V1], given U0≤U1 and V0≤V1. It returns 0 when the ranges
    /// are disjoint. It returns 2 with W as the overlap, so [1,4] and [3,6] give W=[3,4]. It
    /// returns 1 when they share one endpoint, with W[0] as that point, so [1,3] and [3,6] give 3.
    /// </summary>
    public static int FindIntersection(double U0, double U1, double V0, double V1, out double[] W)
    {
        bool separate;
        int type;
        // W is always allocated, so unset entries read as 0 when the result is 0 or 1.
        W = new double[2];
        if (U1 < V0)
        {
            separate = true;
        }
        else
        {
            separate = (U0 > V1);
        }
        if (!separate)
        {
            bool inside;
            if (U1 > V0)
                inside = U0 < V1;
            else inside = false;
            if (inside)
            {
                type = 2;
                W[0] = (U0 < V0) ? V0 : U0;
                W[1] = (U1 > V1) ? V1 : U1;
            }
            else
            {
                // Reaching here means the ranges touch without overlapping: U1>V0 leaves U0==V1 as
                // the shared point, otherwise U1==V0.
                if (U1 > V0)
                {
                    type = 1;
                    W[0] = U0;
                }
                else
                {
                    type = 1;
                    W[0] = U1;
                }
            }
        }
        else
        {
            type = 0;
        }
        return type;
    }
}
