/*
 * Tran makes one copy of a CAM operation with an operation transform builder set to a zero
 * translation, then frees the builder and returns the copy. Empty walks a tool path backward from
 * its last event and deletes motion events, stopping after as many steps as the path had events at
 * the start.
 */
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX1872
{
    #region body
    /// <summary>
    // 转移刀轨
    /// </summary>
    /// <param name="oper">刀轨</param>
    /// <returns></returns>
    public Operation Tran(Operation oper)
    {
        CAMObject[] myOperChain = new CAMObject[1];
        OperationTransformBuilder moveCopy;
        Point3d AxisPoint;
        Vector3d AxisDir;
        Plane myPlane;

        myOperChain[0] = oper;
        moveCopy = part.CAMSetup.CreateOperationTransformBuilder(myOperChain);

        AxisPoint = new Point3d(0, 0, 0);
        AxisDir = new Vector3d(0, 0, 1);
        myPlane = (Plane)part.Planes.CreatePlane(AxisPoint, AxisDir, SmartObject.UpdateOption.WithinModeling);
        moveCopy.Plane = myPlane;
        // With zero deltas and a translate motion, the copy stays at the original position.
        moveCopy.DeltaXc = 0.0;
        moveCopy.DeltaYc = 0.0;
        moveCopy.DeltaZc = 0.0;
        moveCopy.MotionType = OperationTransformBuilder.Motion.Translate;
        moveCopy.MoveCopyInstance = OperationTransformBuilder.Result.Copy;
        moveCopy.NumOfCopyInstance = 1;

        NXObject nXobj = moveCopy.Commit();
        NXOpen.NXObject[] transformedObjects = (NXOpen.NXObject[])moveCopy.GetCommittedObjects();
        // The first committed object is cast to Operation and returned as the copy.
        Operation transformedOper = (Operation)transformedObjects[0];

        // The builder is destroyed only after its committed objects have been read.
        moveCopy.Destroy();

        return transformedOper;
    }

    public void Empty(Path path)
    {
        int PathEVENT_count = path.NumberOfToolpathEvents;

        PathEvent event1 = (PathEvent)path.GetLastEvent();

        for (; ; )
        {
            CamPathToolpathEventType event_type = path.GetToolpathEventType(event1);
            // The previous event is fetched before any deletion, so the walk can still step back
            // after the current event is removed.
            PathEvent previous = (PathEvent)event1.GetPrevious();
            if (event_type == CamPathToolpathEventType.Motion)
                path.DeleteOneEvent(event1);

            event1 = previous;
            // The starting count limits the loop; a path with three events gets three steps back
            // from its last event.
            PathEVENT_count--;
            if (PathEVENT_count <= 0)
                return;
        }
    }
    #endregion
}
