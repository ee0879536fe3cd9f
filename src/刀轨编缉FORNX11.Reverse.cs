/*
 * Rewires the path events around one leaf of its area's ordered leaf list so that the leaf joins
 * its neighbours directly. Reverse finds the leaf's position in that list. It removes the approach
 * and departure events unless the leaf sits at that end of the list. It then replaces the first
 * strreps event with a traversal from the previous leaf's end point. The leaf's stapoi, endpoi and
 * strreps fields are updated along with the path.
 */
using NXOpen;
using System.Collections.Generic;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using NXOpen.CAM;
using NXOpen.Features;
using System.Management;

public partial class 刀轨编缉FORNX11
{
    public void Reverse(Matrix4x4 mat4, LoopLea lea, Path path)
    {
        Point3d poi; int ix; bool isSt, isEnd;
        List<EVENTLINE> strreps; EVENTLINE eventline;
        PathLinearMotion linearMove;
        PathEvent ss; int ix1;
        CutContext context = new CutContext();
        context.TargetLeaf = lea;
        isSt = false;
        isEnd = false;
        // The position decides the end cases: index 0 keeps the leaf's own start and approach, and
        // the last index keeps its departure; a one-leaf list is both.
        ix = lea.area.leas.FindIndex(context.MatchesLeaf);
        if (ix == 0)
        {
            isSt = true;
        }

        if (ix == lea.area.leas.Count - 1)
        {
            isEnd = true;
        }

        if (isSt)
        {
            poi = lea.stapoi;
        }
        else
        {
            poi = lea.cuts[0].linepoi.starpoint;
            if (lea.approach != null)
            {
                path.DeleteOneEvent(lea.approach.pathevent);
                lea.approach.linepoi = null;
                lea.approach = null;
            }
        }

        if (!isEnd && lea.departure.Count > 0)
        {
            path.DeleteOneEvent(lea.departure[0].pathevent);
            lea.departure[0].linepoi = null;
            lea.departure.Clear();
        }

        if (!isSt)
        {
            strreps = new List<EVENTLINE>();
            eventline = lea.strreps[0];
            linearMove = (PathLinearMotion)GetLinearMotion6(path, eventline.pathevent);
            // The path gets the point mapped through mat4, while linepoi keeps the untransformed
            // poi.
            SetEndPoint(linearMove, TransformPoint(poi, mat4));
            eventline.linepoi.endpoint = poi;
            ix1 = lea.area.leas.FindIndex(context.MatchesLeafIdentity);
            eventline.linepoi.starpoint = lea.area.leas[ix1 - 1].endpoi;
            lea.stapoi = lea.area.leas[ix1 - 1].endpoi;
            eventline.linepoi.type = CamPathMotionType.Traversal;
            linearMove.MotionType = CamPathMotionType.Traversal;
            // The new traversal goes in ahead of the first cut; the old event is then deleted, and
            // strreps points to the new event instead.
            ss = (PathEvent)AddLinearMotion6(path, linearMove, CamPathToolpathEventLocation.Before, lea.cuts[0].pathevent);
            path.DeleteOneEvent(eventline.pathevent);
            eventline.pathevent = ss;
            strreps.Add(eventline);
            lea.strreps = strreps;
        }

        if (!isEnd)
        {
            lea.endpoi = lea.cuts[lea.cuts.Count - 1].linepoi.endpoint;
        }
    }

    public void Print(Point3d poi)
    {
        Print("X=" + poi.X);
        Print("Y=" + poi.Y);
        Print("Z=" + poi.Z);
    }
}
