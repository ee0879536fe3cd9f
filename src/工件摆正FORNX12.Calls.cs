public partial class 工件摆正FORNX12
{
    public struct MaxXYZ
    {
        public double xmax;

        public double xmin;

        public double ymax;

        public double ymin;

        public double zmax;

        public double zmin;
    }

    internal static object GetMotionAlongCurveAngle(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).AlongCurveAngle;
    }
    internal static object GetAlongCurve(object alongCurveAngle)
    {
    return ((NXOpen.GeometricUtilities.ModlAlongCurveAngle)alongCurveAngle).AlongCurve;
    }
    internal static void SetExpressionRightHandSide(object expression, object rightHandSide)
    {
        ((NXOpen.Expression)expression).RightHandSide = (string)rightHandSide;
    }
    internal static object GetOnPathExpression(object onPath)
    {
    return ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)onPath).Expression;
    }
    internal static object GetOrientXpress(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).OrientXpress;
    }
    internal static object GetMotionDistanceValue(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceValue;
    }
    internal static object GetDistanceBetweenPoints(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceBetweenPointsDistance;
    }
    internal static object GetRadialDistance(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).RadialDistance;
    }
    internal static object GetMotionAngle(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).Angle;
    }
    internal static object GetDistanceAngleDistance(object distanceAngle)
    {
    return ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).Distance;
    }
    internal static object GetDistanceAngleAngle(object distanceAngle)
    {
    return ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).Angle;
    }
    internal static object GetDeltaYc(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaYc;
    }
    internal static object GetDeltaZc(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaZc;
    }
    internal static object GetAlongCurveAngleValue(object alongCurveAngle)
    {
    return ((NXOpen.GeometricUtilities.ModlAlongCurveAngle)alongCurveAngle).AlongCurveAngle;
    }
    internal static void SetDistanceVector(object motion, object direction)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceVector = (NXOpen.Direction)direction;
    }
    internal static void SetMotionOption(object motion, NXOpen.GeometricUtilities.ModlMotion.Options option)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).Option = option;
    }
    internal static object GetObjectToMove(object builder)
    {
    return ((NXOpen.Features.MoveObjectBuilder)builder).ObjectToMoveObject;
    }
    internal static bool AddToSelectionList(object list, object item)
    {
    return ((NXOpen.SelectNXObjectList)list).Add((NXOpen.NXObject)item);
    }
    internal static void SetFromCsys(object motion, object csys)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).FromCsys = (NXOpen.CoordinateSystem)csys;
    }
    internal static object CommitBuilder(object builder)
    {
    return ((NXOpen.Builder)builder).Commit();
    }
    internal static void SetIsPercentUsed(object onPath, bool value)
    {
        ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)onPath).IsPercentUsed = value;
    }
    internal static void SetDeltaEnum(object motion, NXOpen.GeometricUtilities.ModlMotion.Delta delta)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaEnum = delta;
    }
    internal static object GetDeltaXc(object motion)
    {
    return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaXc;
    }
    internal static object GetDirections(object part)
    {
    return ((NXOpen.BasePart)part).Directions;
    }
    internal static object CreateDirectionFromPoint(object directions, NXOpen.Point3d origin, NXOpen.Vector3d vector, NXOpen.SmartObject.UpdateOption updateOption)
    {
    return ((NXOpen.DirectionCollection)directions).CreateDirection(origin, vector, updateOption);
    }
    internal static bool AddObjectsToSelectionList(object list, object items)
    {
    return ((NXOpen.SelectNXObjectList)list).Add((NXOpen.NXObject[])items);
    }
    internal static object GetUFModl(object session)
    {
    return ((NXOpen.UF.UFSession)session).Modl;
    }
    internal static void AskModlBoundingBox(object modl, NXOpen.Tag obj, NXOpen.Tag csys, object minCorner, object directions, object distances)
    {
        ((NXOpen.UF.UFModl)modl).AskBoundingBoxExact(obj, csys, (double[])minCorner, (double[,])directions, (double[])distances);
    }
    internal static object GetUFMtx4(object session)
    {
    return ((NXOpen.UF.UFSession)session).Mtx4;
    }
    internal static void MultiplyVector3(object mtx4, object vector, object matrix, object result)
    {
        ((NXOpen.UF.UFMtx4)mtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);
    }
    internal static void TransformCsysToCsys(object mtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix)
    {
        ((NXOpen.UF.UFMtx4)mtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);
    }
    internal static double RaiseToPower(double value, double power)
    {
    return global::System.Math.Pow(value, power);
    }
    internal static double SquareRoot(double value)
    {
    return global::System.Math.Sqrt(value);
    }
    internal static object CreateWaveLinkBuilderFor(object features, object feature)
    {
    return ((NXOpen.Features.BaseFeatureCollection)features).CreateWaveLinkBuilder((NXOpen.Features.Feature)feature);
    }
    internal static object GetExtractFaceBuilder(object waveLinkBuilder)
    {
    return ((NXOpen.Features.WaveLinkBuilder)waveLinkBuilder).ExtractFaceBuilder;
    }
    internal static void SetWaveLinkType(object waveLinkBuilder, NXOpen.Features.WaveLinkBuilder.Types type)
    {
        ((NXOpen.Features.WaveLinkBuilder)waveLinkBuilder).Type = type;
    }
    internal static void SetAngleTolerance(object extractBuilder, double tolerance)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).AngleTolerance = tolerance;
    }
    internal static void SetParentPartType(object extractBuilder, NXOpen.Features.ExtractFaceBuilder.ParentPartType parentPart)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).ParentPart = parentPart;
    }
    internal static void SetMakePositionIndependent(object extractBuilder, bool value)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).MakePositionIndependent = value;
    }
    internal static void SetFixAtCurrentTimestamp(object extractBuilder, bool value)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).FixAtCurrentTimestamp = value;
    }
    internal static void SetHideOriginal(object extractBuilder, bool value)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).HideOriginal = value;
    }
    internal static void SetInheritDisplayProperties(object extractBuilder, bool value)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).InheritDisplayProperties = value;
    }
    internal static object GetExtractBodyCollector(object extractBuilder)
    {
    return ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).ExtractBodyCollector;
    }
    internal static void SetCopyThreads(object extractBuilder, bool value)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).CopyThreads = value;
    }
    internal static void SetFeatureOption(object extractBuilder, NXOpen.Features.ExtractFaceBuilder.FeatureOptionType option)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractBuilder).FeatureOption = option;
    }
    internal static object GetScRuleFactory(object part)
    {
    return ((NXOpen.Part)part).ScRuleFactory;
    }
    internal static object CreateRuleFromBodies(object ruleFactory, object bodies, bool includeSheetBodies)
    {
    return ((NXOpen.ScRuleFactory)ruleFactory).CreateRuleBodyDumb((NXOpen.Body[])bodies, includeSheetBodies);
    }
    internal static void ReplaceSelectionRules(object collector, object rules, bool createRulesWoUpdate)
    {
        ((NXOpen.ScCollector)collector).ReplaceRules((NXOpen.SelectionIntentRule[])rules, createRulesWoUpdate);
    }
    internal static void CleanUpFacetedGeometry(object session)
    {
        ((NXOpen.Session)session).CleanUpFacetedFacesAndEdges();
    }
    internal static object LookupObject(int key)
    {
        return Resources2.StringTable.GetString(key);
    }
    internal static object CreateXformFromObject(object xforms, object obj, NXOpen.SmartObject.UpdateOption updateOption)
    {
        return ((NXOpen.XformCollection)xforms).CreateXform((NXOpen.NXObject)obj, updateOption);
    }
    internal static NXOpen.Matrix3x3 GetXformOrientation(object xform)
    {
        return ((NXOpen.Xform)xform).Orientation;
    }
}

public static class DoubleExtensions2
{
    public static bool NearlyEquals(this double value, double other)
    {
        return AbsoluteValue(value - other) < 0.0001;
    }

    internal static double AbsoluteValue(double value) => global::System.Math.Abs(value);
}
