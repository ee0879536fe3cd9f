/*
 * Splices lead-in and lead-out events from stored loop leads into an operation's toolpath, and
 * sorts toolpath events by motion shape and type so each group can be drawn. AddLeaToOper copies
 * motions out of the shared path field and inserts every one of them ahead of the target path's
 * original first event. This keeps the order in which they are added. CreateCutLine groups a
 * dictionary of events into linear and circular lists and passes each list to drawing helpers,
 * along with a matrix that maps MCS points to absolute coordinates. CreateAreaMark visits the
 * start point of each area of each loop cut.
 */
using BSPLINE;
using Resources2;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Only the lead at index 0 is treated as the approach; every later lead is copied event by
    /// event without changes. Positions taken from the leads are converted through the
    /// MCS-to-absolute matrix before they become motion end points.
    /// </summary>
    public void AddLeaToOper(OrientGeometry mcs, CAMObject oper, LoopLea[] leas, Point3d fistpoi)
    {
        // The builder comes from the orientGeometry field, and its MCS provides the matrix used
        // for every converted end point below.
        MillOrientGeomBuilder MillOrientGeomBuilder1 = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(orientGeometry);
        CartesianCoordinateSystem CoordinateSystem1 = MillOrientGeomBuilder1.Mcs;
        Matrix4x4 cs = CoordinateSystemUtils.CysGetMat4McsToAbs(CoordinateSystem1);
        Path path1 = oper.GetPath();
        // Only the start Z of this lead is used below: it is the clearance height for the
        // repositioning move of a low approach.
        LoopLea fistLea = GetFistLea(mcs, path1);
        // Every insertion is placed before this same anchor, so the copied motions end up in the
        // order they are added, all ahead of the path's original events.
        PathEvent fistevent = path1.GetFirstEvent();
        for (int i = 0; i < leas.Length; i++)
        {
            bool approach = (i == 0);
            if (approach)
            {
                // This flag is cleared after the first element even when that element has no
                // linepoi. The special first-move handling therefore runs only if the very first
                // element has a point.
                bool firstEvent = true;
                foreach (EVENTLINE et in leas[i].leaevens)
                {
                    if (firstEvent && et.linepoi != null)
                    {
                        PathLinearMotion PathLinearMotion1;
                        // The lead starts lower than fistpoi, so the tool is first moved to the
                        // lead's XY at the height of fistLea's start. Example: stapoi (10,20,-5),
                        // fistpoi.Z 0 and fistLea.stapoi.Z 30 give an intermediate point of
                        // (10,20,30), converted through cs.
                        if (leas[0].stapoi.Z < fistpoi.Z)
                        {
                            Point3d endpoi = new Point3d();
                            endpoi.X = leas[0].stapoi.X; endpoi.Y = leas[0].stapoi.Y; endpoi.Z = fistLea.stapoi.Z;
                            // When the lead has no approach of its own, a second linear move is
                            // added. It is typed as Approach with a custom feedrate and runs from
                            // the raised point down to the lead's real start.
                            if (leas[0].approach == null)
                            {
                                // The repositioning move is a copy of the motion behind the lead's
                                // first strreps event, with its end point replaced. The lead's own
                                // first leaevens event is not copied.
                                PathLinearMotion1 = this.path.GetLinearMotion(leas[0].strreps[0].pathevent);
                                SetLinearMotionEndPoint(PathLinearMotion1, CoordinateSystemUtils.CysPoi3MultMat4(endpoi, cs));
                                path1.AddLinearMotion(PathLinearMotion1, CamPathToolpathEventLocation.Before, fistevent);
                                PathLinearMotion1 = this.path.NewPathLinearMotion();
                                SetMotionType(PathLinearMotion1, CamPathMotionType.Approach);
                                SetCustomFeedrate(PathLinearMotion1, true);
                                PathLinearMotion1.EndPoint = CoordinateSystemUtils.CysPoi3MultMat4(leas[0].stapoi, cs);
                                path1.AddLinearMotion(PathLinearMotion1, CamPathToolpathEventLocation.Before, fistevent);
                            }
                            else
                            {
                                // When the lead already has an approach, only the repositioned
                                // copy is inserted, and the descent is left to the lead's
                                // remaining events.
                                PathLinearMotion1 = this.path.GetLinearMotion(leas[0].strreps[0].pathevent);
                                PathLinearMotion1.EndPoint = CoordinateSystemUtils.CysPoi3MultMat4(endpoi, cs);
                                path1.AddLinearMotion(PathLinearMotion1, CamPathToolpathEventLocation.Before, fistevent);
                            }
                        }
                        else
                        {
                            // The start is not below fistpoi, so the first strreps motion is
                            // inserted with its end point unchanged.
                            PathLinearMotion1 = this.path.GetLinearMotion(leas[0].strreps[0].pathevent);
                            path1.AddLinearMotion(PathLinearMotion1, CamPathToolpathEventLocation.Before, fistevent);
                        }
                    }
                    else if (et.linepoi != null)
                    {
                        // The getter and insert call are chosen by motion shape. Any shape other
                        // than linear, circular or helical is skipped without being inserted.
                        if (et.linepoi.shap == CamPathMotionShapeType.Linear)
                        {
                            PathLinearMotion PathLinearMotion2 = this.path.GetLinearMotion(et.pathevent);
                            path1.AddLinearMotion(PathLinearMotion2, CamPathToolpathEventLocation.Before, fistevent);
                        }
                        else if (et.linepoi.shap == CamPathMotionShapeType.Circular)
                        {
                            PathCircularMotion PathCircularMotion1 = this.path.GetCircularMotion(et.pathevent);
                            path1.AddCircularMotion(PathCircularMotion1, CamPathToolpathEventLocation.Before, fistevent);
                        }
                        else if (et.linepoi.shap == CamPathMotionShapeType.Helical)
                        {
                            PathHelixMotion PathHelixMotion1 = this.path.GetHelixMotion(et.pathevent);
                            path1.AddHelixMotion(PathHelixMotion1, CamPathToolpathEventLocation.Before, fistevent);
                        }
                    }
                    firstEvent = false;
                }
            }
            else
            {
                // Events with no linepoi are skipped. The rest go through the same shape dispatch
                // as the approach lead.
                foreach (EVENTLINE et in leas[i].leaevens)
                {
                    if (et.linepoi != null)
                    {
                        if (et.linepoi.shap == CamPathMotionShapeType.Linear)
                        {
                            PathLinearMotion PathLinearMotion2 = this.path.GetLinearMotion(et.pathevent);
                            path1.AddLinearMotion(PathLinearMotion2, CamPathToolpathEventLocation.Before, fistevent);
                        }
                        else if (et.linepoi.shap == CamPathMotionShapeType.Circular)
                        {
                            PathCircularMotion PathCircularMotion1 = this.path.GetCircularMotion(et.pathevent);
                            path1.AddCircularMotion(PathCircularMotion1, CamPathToolpathEventLocation.Before, fistevent);
                        }
                        else if (et.linepoi.shap == CamPathMotionShapeType.Helical)
                        {
                            PathHelixMotion PathHelixMotion1 = this.path.GetHelixMotion(et.pathevent);
                            path1.AddHelixMotion(PathHelixMotion1, CamPathToolpathEventLocation.Before, fistevent);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Passes the start point of every area in every loop cut to CreateMarkLine, in loopCuts order
    /// and then area order.
    /// </summary>
    public void CreateAreaMark()
    {
        foreach (Loopcut lc in loopCuts)
        {
            foreach (LoopArea area in lc.areas)
            {
                CreateMarkLine(area.stapoi);
            }
        }
    }
    public void CreateMarkLine(Point3d strpoi)
    {

    }
    //刀轨线播放
    public void CreateCutLine(OrientGeometry mcs, Dictionary<int, EVENTLINE> evens)
    {
        // The status button label is taken from string table entry 3080 before any grouping or
        // drawing starts.
        this.statusButton.Label = StringTable.cCl7oumwfb(3080);
        MillOrientGeomBuilder MillOrientGeomBuilder1 = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcs);
        CartesianCoordinateSystem CartesianCoordinateSystem1 = MillOrientGeomBuilder1.Mcs;
        // The matrix is read from the builder's MCS before the builder is destroyed. The linear
        // drawing calls receive the matrix, and the arc calls receive the coordinate system
        // object.
        Matrix4x4 cs = CoordinateSystemUtils.CysGetMat4McsToAbs(CartesianCoordinateSystem1);
        MillOrientGeomBuilder1.Destroy();
        List<EVENTLINE> lineRapid = new List<EVENTLINE>();//平行快速线
        List<EVENTLINE> lineTraversalFeed = new List<EVENTLINE>();
        List<EVENTLINE> lineTraversal = new List<EVENTLINE>();
        List<EVENTLINE> lineEngageFeed = new List<EVENTLINE>();
        List<EVENTLINE> lineEngage = new List<EVENTLINE>();
        List<EVENTLINE> lineRetractFeed = new List<EVENTLINE>();
        List<EVENTLINE> lineRetract = new List<EVENTLINE>();
        List<EVENTLINE> lineDeparture = new List<EVENTLINE>();
        List<EVENTLINE> lineOther = new List<EVENTLINE>();
        List<EVENTLINE> lineApproach = new List<EVENTLINE>();
        List<EVENTLINE> arcAll = new List<EVENTLINE>();
        List<EVENTLINE> arcRapid = new List<EVENTLINE>();

        List<EVENTLINE> arcTraversal = new List<EVENTLINE>();
        List<EVENTLINE> arcEngageFeed = new List<EVENTLINE>();
        List<EVENTLINE> arcTraversalFeed = new List<EVENTLINE>();
        List<EVENTLINE> arcRetractFeed = new List<EVENTLINE>();
        List<EVENTLINE> arcEngage = new List<EVENTLINE>();
        List<EVENTLINE> arcRetract = new List<EVENTLINE>();
        List<EVENTLINE> arcDeparture = new List<EVENTLINE>();
        List<EVENTLINE> arcApproach = new List<EVENTLINE>();
        List<EVENTLINE> arcOther = new List<EVENTLINE>();
        foreach (KeyValuePair<int, EVENTLINE> kv in evens)
        {
            EVENTLINE el = kv.Value;
            // The dictionary key is written into num, so each event placed in a list still carries
            // the number it had in the dictionary.
            el.num = kv.Key;
            // Events with no linepoi are left out of every list. Helical events are also left out,
            // because only linear and circular shapes are grouped.
            if (el.linepoi != null)
            {
                if (el.linepoi.shap == CamPathMotionShapeType.Linear)
                {
                    // Traversal, Engage and Retract are split again by the feed flag. Rapid,
                    // Departure and Approach go into a single list each, whatever the flag is.
                    switch (el.linepoi.type)
                    {
                        case CamPathMotionType.Rapid:
                            lineRapid.Add(el);
                            break;
                        case CamPathMotionType.Traversal:
                            if (el.linepoi.feed)
                                lineTraversalFeed.Add(el);
                            else
                                lineTraversal.Add(el);
                            break;
                        case CamPathMotionType.Engage:
                            if (el.linepoi.feed)
                                lineEngageFeed.Add(el);
                            else
                                lineEngage.Add(el);
                            break;
                        case CamPathMotionType.Retract:
                            if (el.linepoi.feed)
                                lineRetractFeed.Add(el);
                            else
                                lineRetract.Add(el);
                            break;
                        case CamPathMotionType.Departure:
                            lineDeparture.Add(el);
                            break;
                        case CamPathMotionType.Approach:
                            lineApproach.Add(el);
                            break;
                        default:
                            lineOther.Add(el);
                            break;
                    }
                }
                else if (el.linepoi.shap == CamPathMotionShapeType.Circular)
                {
                    // arcAll gets every circular event before it is grouped by type. This lets
                    // CalcoArcdate handle all arcs in one call before the per-type arc calls run.
                    arcAll.Add(el);
                    switch (el.linepoi.type)
                    {
                        case CamPathMotionType.Rapid:
                            arcRapid.Add(el);
                            break;
                        case CamPathMotionType.Traversal:
                            if (el.linepoi.feed)
                                arcTraversalFeed.Add(el);
                            else
                                arcTraversal.Add(el);
                            break;
                        case CamPathMotionType.Engage:
                            if (el.linepoi.feed)
                                arcEngageFeed.Add(el);
                            else
                                arcEngage.Add(el);
                            break;
                        case CamPathMotionType.Retract:
                            if (el.linepoi.feed)
                                arcRetractFeed.Add(el);
                            else
                                arcRetract.Add(el);
                            break;
                        case CamPathMotionType.Departure:
                            arcDeparture.Add(el);
                            break;
                        case CamPathMotionType.Approach:
                            arcApproach.Add(el);
                            break;
                        default:
                            arcOther.Add(el);
                            break;
                    }
                }
            }
        }
        // The boolean passed with each list matches how the list was filled: true or false for the
        // feed-split lists, and true for Rapid, Approach and Departure.
        CreatelineParallel(cs, lineRapid, CamPathMotionType.Rapid, true);
        CreatelineParallel(cs, lineTraversalFeed, CamPathMotionType.Traversal, true);
        CreatelineParallel(cs, lineTraversal, CamPathMotionType.Traversal, false);
        CreatelineParallel(cs, lineEngage, CamPathMotionType.Engage, false);
        CreatelineParallel(cs, lineRetract, CamPathMotionType.Retract, false);
        CreatelineParallel(cs, lineEngageFeed, CamPathMotionType.Engage, true);
        CreatelineParallel(cs, lineRetractFeed, CamPathMotionType.Retract, true);
        CreatelineParallel(cs, lineApproach, CamPathMotionType.Approach, true);
        CreatelineParallel(cs, lineDeparture, CamPathMotionType.Departure, true);
        // CalcoArcdate gets the matrix, the coordinate system and every arc, and it runs before
        // any CreateArcBydate call.
        CalcoArcdate(cs, CartesianCoordinateSystem1, arcAll);
        // The arc lists are drawn in the same type and feed order as the linear lists, with the
        // same boolean convention.
        CreateArcBydate(CartesianCoordinateSystem1, arcRapid, CamPathMotionType.Rapid, true);
        CreateArcBydate(CartesianCoordinateSystem1, arcTraversalFeed, CamPathMotionType.Traversal, true);
        CreateArcBydate(CartesianCoordinateSystem1, arcTraversal, CamPathMotionType.Traversal, false);
        CreateArcBydate(CartesianCoordinateSystem1, arcEngage, CamPathMotionType.Engage, false);
        CreateArcBydate(CartesianCoordinateSystem1, arcRetract, CamPathMotionType.Retract, false);
        CreateArcBydate(CartesianCoordinateSystem1, arcEngageFeed, CamPathMotionType.Engage, true);
        CreateArcBydate(CartesianCoordinateSystem1, arcRetractFeed, CamPathMotionType.Retract, true);
        CreateArcBydate(CartesianCoordinateSystem1, arcApproach, CamPathMotionType.Approach, true);
        CreateArcBydate(CartesianCoordinateSystem1, arcDeparture, CamPathMotionType.Departure, true);
    }
}
