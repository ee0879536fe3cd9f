/*
 * Rewires the toolpath around one loop of an area so it links straight to its neighbours. Where a
 * neighbour exists, the loop's own approach and departure events are removed. Its first link move
 * is rebuilt as a traversal from the previous loop's end to this loop's start. The NX path and the
 * loop's in-memory records are updated together so they stay in step.
 */
using System;
using System.Collections.Generic;

using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX12 {
    
    public void Reverse(Matrix4 mat4,刀轨编缉FORNX12.LoopLea lea,NXOpen.CAM.Path path) {       
          刀轨编缉FORNX12.LoopLeaGuard loopguard=new 刀轨编缉FORNX12.LoopLeaGuard();
          loopguard.CurrentLoop=lea;
          bool isfirst=false;
          bool islast=false;
          // The loop's position in its area's list decides which lead moves survive: only the
          // first loop keeps its approach, and only the last keeps its departure.
          int indstr=loopguard.CurrentLoop.area.leas.FindIndex(new Predicate<LoopLea>(loopguard.IsCurrentLoop));
          if(indstr==0){
          isfirst=true;
          }
          if(indstr==GetLoopEdgeCount(loopguard.CurrentLoop.area.leas)-1){
          islast=true;
          }
          Point3d stapoi=new Point3d();
          if(!isfirst){
          // With the approach gone, the loop now starts where its first cut starts.
          stapoi=loopguard.CurrentLoop.Cuts[0].linepoi.starpoint;
          bool approach1=loopguard.CurrentLoop.approach!=null;
          if(approach1){
          path.DeleteOneEvent(loopguard.CurrentLoop.approach.pathevent);
          loopguard.CurrentLoop.approach.linepoi=null;
          loopguard.CurrentLoop.approach=null;
          }
          }
          else{
          stapoi=loopguard.CurrentLoop.stapoi;
          }
          if(!islast){
          bool departure1=(loopguard.CurrentLoop.departure.Count>0);
          if(departure1){
          DeleteOneEvent3(path,loopguard.CurrentLoop.departure[0].pathevent);
          loopguard.CurrentLoop.departure[0].linepoi=null;
          loopguard.CurrentLoop.departure.Clear();
          }
          }
          if(!isfirst){
          List<EVENTLINE> pers=new List<EVENTLINE>();
          EVENTLINE strrep=loopguard.CurrentLoop.strreps[0];
          PathLinearMotion pathlinear=(NXOpen.CAM.PathLinearMotion)GetLinearMotion7(path,strrep.pathevent);
          // The path motion needs the point transformed by mat4, while linepoi keeps the
          // untransformed point.
          SetLinearMotionEndPoint(pathlinear,TransformPoint(stapoi,mat4));
          strrep.linepoi.endpoint=stapoi;
          int indfor=loopguard.CurrentLoop.area.leas.FindIndex(new Predicate<LoopLea>(loopguard.MatchesCurrentLoop));
          // The link starts at the preceding loop's end point, giving one move between the two
          // loops.
          strrep.linepoi.starpoint=loopguard.CurrentLoop.area.leas[indfor-1].endpoi;
          loopguard.CurrentLoop.stapoi=loopguard.CurrentLoop.area.leas[indfor-1].endpoi;
          strrep.linepoi.MotionType=CamPathMotionType.Traversal;
          pathlinear.MotionType=NXOpen.CAM.CamPathMotionType.Traversal;
          bool beforecut=loopguard.CurrentLoop.approach==null||!isfirst;
          PathEvent pathevent1;
          if(beforecut){
          // The adjusted motion is added ahead of the first cut before the old event is deleted,
          // so the link sits right before the cut.
          pathevent1=(NXOpen.CAM.PathEvent)AddLinearMotion7(path,pathlinear,NXOpen.CAM.CamPathToolpathEventLocation.Before,loopguard.CurrentLoop.Cuts[0].pathevent);
          }
          else{
          pathevent1=(NXOpen.CAM.PathEvent)AddLinearMotion7(path,pathlinear,NXOpen.CAM.CamPathToolpathEventLocation.Before,loopguard.CurrentLoop.approach.pathevent);
          }
          path.DeleteOneEvent(strrep.pathevent);
          strrep.pathevent=pathevent1;
          pers.Add(strrep);
          // After this, the loop holds exactly one link record.
          loopguard.CurrentLoop.strreps=pers;
          }
          if(!islast){
          // With the departure removed, the loop ends at its last cut's end point.
          loopguard.CurrentLoop.endpoi=loopguard.CurrentLoop.Cuts[GetEventLineCount(loopguard.CurrentLoop.Cuts)-1].linepoi.endpoint;
          }
    }
    public void Print(Point3d poi) {
        // Prints X, Y and Z on separate lines, each after a label from the string table.
        Print(Resources2.StringTable.cCl7oumwfb(2896)+poi.X.ToString());
        Print(Resources2.StringTable.cCl7oumwfb(2902)+poi.Y.ToString());
        Print(Resources2.StringTable.cCl7oumwfb(2042)+poi.Z.ToString());
    }
}
