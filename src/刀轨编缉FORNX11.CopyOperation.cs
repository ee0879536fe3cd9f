/*
 * Copies a CAM operation, strips motion from tool paths and sets up shared flag values. Tran
 * builds an operation transform that translates by zero in copy mode, so the committed result is a
 * duplicate in the same place as the original. Empty walks a path's tool path events from the last
 * back toward the first, deleting motion events and keeping all others. The static constructor
 * nulls the shared session and window fields and gives the snap point, entity type and curve rule
 * fields power-of-two values that combine as bit masks.
 */
using NXOpen;
using NXOpen.CAM;
using SmartObject = NXOpen.SmartObject;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// The builder is given a one-element array holding only oper, so nXObjects[0] is taken as its
    /// copy and returned.
    /// </summary>
    public Operation Tran(Operation oper)
    {
        var objs = new CAMObject[1]; objs[0] = oper;
        OperationTransformBuilder transformBuilder = workPart.CAMSetup.CreateOperationTransformBuilder(objs);
        var xc = new Point3d(0.0, 0.0, 0.0);
        var norm = new Vector3d(0.0, 0.0, 1.0);
        // A plane through the origin with a +Z normal serves as the builder's reference plane.
        var oldplane = workPart.Planes.CreatePlane(xc, norm, SmartObject.UpdateOption.WithinModeling);
        SetTransformPlane(transformBuilder, oldplane);

        // All deltas are zero, so the translate moves nothing; with Copy below it yields a
        // duplicate in place.
        transformBuilder.DeltaXc = 0.0;
        transformBuilder.DeltaYc = 0.0;
        transformBuilder.DeltaZc = 0.0;
        transformBuilder.MotionType = OperationTransformBuilder.Motion.Translate;

        transformBuilder.MoveCopyInstance = OperationTransformBuilder.Result.Copy;
        SetCopyInstanceCount(transformBuilder, 1);
        ((NXOpen.Builder)transformBuilder).Commit(); NXObject[] nXObjects = ((NXOpen.Builder)transformBuilder).GetCommittedObjects();
        Operation newobj = (Operation)nXObjects[0];
        ((NXOpen.Builder)transformBuilder).Destroy();
        return newobj;
    }
    public void Empty(Path path)
    {
        // The loop runs numEvents times, one handle back per pass; with zero events it never
        // starts.
        int numEvents = GetToolpathEventCount(path);
        var eventHandle = (PathEvent)GetLastEvent2(path);
        bool isMotionEvent = false;
        bool next = numEvents > 0;
        while (next)
        {
            var toolpathEventType = (CamPathToolpathEventType)(((Path)path).GetToolpathEventType(eventHandle));
            isMotionEvent = toolpathEventType == CamPathToolpathEventType.Motion;
            // The previous handle is taken before the current event may be deleted; walking
            // backwards keeps earlier handles unaffected by each deletion.
            var previousHandle = (PathEvent)GetPreviousEvent(eventHandle);
            // Only motion events are deleted; every other event type stays in the path.
            if (isMotionEvent)
            {
                ((Path)path).DeleteOneEvent(eventHandle);
            }
            eventHandle = previousHandle;
            numEvents--;
            next = numEvents > 0;

        }
    }

    static 刀轨编缉FORNX11()
    {
        session = null;
        UfSession = null;
        UserInterface = null;
        listingWindow = null;

        // Each value is a distinct power of two, so flags combine with OR, e.g. EndPoint 8 |
        // MidPoint 16 gives 24.
        SnapPointTypesEnabled_UserDefined = 1;
        SnapPointTypesEnabled_Inferred = 2;
        SnapPointTypesEnabled_ScreenPosition = 4;
        SnapPointTypesEnabled_EndPoint = 8;
        SnapPointTypesEnabled_MidPoint = 16;
        SnapPointTypesEnabled_ControlPoint = 32;
        SnapPointTypesEnabled_Intersection = 64;
        SnapPointTypesEnabled_ArcCenter = 128;
        SnapPointTypesEnabled_QuadrantPoint = 256;
        SnapPointTypesEnabled_ExistingPoint = 512;
        SnapPointTypesEnabled_PointonCurve = 1024;
        SnapPointTypesEnabled_PointonSurface = 2048;
        SnapPointTypesEnabled_PointConstructor = 4096;
        SnapPointTypesEnabled_TwocurveIntersection = 8192;
        SnapPointTypesEnabled_TangentPoint = 16384;
        SnapPointTypesEnabled_Poles = 32768;
        SnapPointTypesEnabled_BoundedGridPoint = 65536;
        SnapPointTypesEnabled_FacetVertexPoint = 131072;
        SnapPointTypesEnabled_DefiningPoint = 262144;

        // Each default flag reuses the bit of the Enabled field with the same suffix.
        SnapPointTypesOnByDefault_EndPoint = 8;
        SnapPointTypesOnByDefault_MidPoint = 16;
        SnapPointTypesOnByDefault_ControlPoint = 32;
        SnapPointTypesOnByDefault_Intersection = 64;
        SnapPointTypesOnByDefault_ArcCenter = 128;
        SnapPointTypesOnByDefault_QuadrantPoint = 256;
        SnapPointTypesOnByDefault_ExistingPoint = 512;
        SnapPointTypesOnByDefault_PointonCurve = 1024;
        SnapPointTypesOnByDefault_PointonSurface = 2048;
        SnapPointTypesOnByDefault_PointConstructor = 4096;
        SnapPointTypesOnByDefault_BoundedGridPoint = 65536;
        SnapPointTypesOnByDefault_FacetVertexPoint = 131072;

        EntityType_AllowEdges = 1;
        EntityType_AllowCurves = 4;
        EntityType_AllowPoint = 8;
        EntityType_AllowBodies = 64;

        // The values skip 128, 1024 and 4096, but each one is still a single bit.
        CurveRules_SingleCurve = 1;
        CurveRules_ConnectedCurves = 2;
        CurveRules_TangentCurves = 4;
        CurveRules_FaceEdges = 8;
        CurveRules_BodyEdges = 16;
        CurveRules_SheetEdges = 32;
        CurveRules_FeatureCurves = 64;
        CurveRules_VertexEdges = 256;
        CurveRules_VertexTangentEdges = 512;
        CurveRules_RegionBoundaryCurves = 2048;
        CurveRules_OuterEdgesofFaces = 8192;
        CurveRules_RibTopFaceEdges = 16384;
        CurveRules_FeatureIntersectionEdges = 32768;
    }
}
