/*
 * Rewires one lead of a loop's lead list inside an NX toolpath, according to its position in
 * Area2.Leads. Any lead but the first loses its approach and gets its first start move rebuilt as
 * a traversal from the previous lead's end point to its first cut. Any lead but the last loses its
 * first departure and takes its end point from its last cut. Path events and EVENTLINE records are
 * edited together, so each record keeps pointing at a live event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.CAM; 

public partial class 刀轨编缉FORNX1953
{
    
     
    public void Reverse(Matrix4x4 mat4, LoopLea lea, Path path )
    {
         
            ProcessingContext a = new ProcessingContext();
            a.Target = lea;
            Boolean isFirst = false;
            Boolean isLast = false;

            int leaIndex = a.Target.Area2.Leads.FindIndex(a.IsTarget);
            if (leaIndex == 0)
            {
                isFirst = true;
            }
            if (leaIndex == GetLoopLeadCount(a.Target.Area2.Leads) - 1)
            {
                isLast = true;
            }

            // Only the first lead keeps stapoi here; every other lead uses the start of its first
            // cut as the traversal target.
            Point3d linepoi = a.Target.stapoi;
            if (!isFirst)
            {
                linepoi = a.Target.Cuts[0].linepoi.starpoint;
                if (a.Target.approach != null)
                {
                    DeleteSingleEvent(path, a.Target.approach.pathevent);
                    a.Target.approach.linepoi = null;
                    a.Target.approach = null;
                }
            }

            if (!isLast)
            {
                if (GetEventLineCount(a.Target.departure) > 0)
                {
                    DeleteSingleEvent(path, a.Target.departure[0].pathevent);
                    a.Target.departure[0].linepoi = null;
                    ClearEventLineList(a.Target.departure);
                }
            }

            if (!isFirst)
            {
                List<EVENTLINE> neweventlis = new List<EVENTLINE>();
                EVENTLINE econt00 = a.Target.strreps[0];

                PathLinearMotion linelinelaf11 = path.GetLinearMotion(econt00.pathevent);
                // The path motion gets the point mapped through mat4, while the stored EVENTLINE
                // keeps the untransformed point.
                linelinelaf11.EndPoint = BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(linepoi, mat4);
                econt00.linepoi.endpoint = linepoi;

                int prevIndex = a.Target.Area2.Leads.FindIndex(a.MatchesTarget);
                // The matched index must be at least 1; the previous lead's end point becomes both
                // this move's start and the lead's stapoi.
                econt00.linepoi.starpoint = a.Target.Area2.Leads[prevIndex - 1].endpoi;
                a.Target.stapoi = a.Target.Area2.Leads[prevIndex - 1].endpoi;

                econt00.linepoi.MotionType = CamPathMotionType.Traversal;
                SetLinearMotionType(linelinelaf11, CamPathMotionType.Traversal);

                // The replacement is added before the first cut before the old event is deleted.
                // The record is then repointed to it, so later edits don't touch the deleted
                // event.
                PathEvent newEvent = (PathEvent)AddPathLinearMotion(path, linelinelaf11, CamPathToolpathEventLocation.Before, a.Target.Cuts[0].pathevent);
                DeleteSingleEvent(path, econt00.pathevent);
                econt00.pathevent = newEvent;
                neweventlis.Add(econt00);

                a.Target.strreps = neweventlis;
            }

            if (!isLast)
            {
                a.Target.endpoi = a.Target.Cuts[GetEventLineCount(a.Target.Cuts) - 1].linepoi.endpoint;
            }
    }

    public void Print( Point3d poi)
    {

        // Writes each coordinate on its own line through the string overload.
        Print("X:" + poi.X.ToString());
        Print("Y:" + poi.Y.ToString());
        Print("Z:" + poi.Z.ToString());
    }

}
