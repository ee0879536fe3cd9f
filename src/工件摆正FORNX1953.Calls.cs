/*
 * Thin static wrappers over NXOpen and UF calls: each method takes loosely typed object arguments,
 * casts them to the concrete NXOpen type and forwards to a single property, method or setter,
 * returning the result boxed as object where it is a reference type. Callers therefore pair these
 * methods in chains, for example GetBaseFeatures then CreateMoveObjectBuilder5 then
 * GetTransformMotion, and GetUfAssem with GetTag then GetPrototypeTag. A wrong argument type
 * throws InvalidCastException at the cast, and a null target throws NullReferenceException when
 * its member is used. No state is kept between calls; the MaxXYZ struct only carries six bounds
 * for callers.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using System.Collections.Generic;
using NXOpen.Assemblies;
using NXOpen.Positioning;
using System.Windows.Forms;
using System.ComponentModel;

public partial class 工件摆正FORNX1953
{
    /// <summary>
    /// Returns the assembly's root component; the caller casts it back to Component before passing
    /// it to GetChildComponents.
    /// </summary>
    internal static object GetRootComponent(object assembly)
    {
        return ((ComponentAssembly)assembly).RootComponent;
    }

    /// <summary>
    /// Returns the direct children of a component as a Component array; recursion over deeper
    /// levels, if any, is left to the caller.
    /// </summary>
    internal static object GetChildComponents(object component)
    {
        return ((NXOpen.Assemblies.Component)component).GetChildren();
    }

    /// <summary>
    /// Reads a user attribute by title, type and index and returns its string form boxed as object,
    /// so the caller casts it back to string.
    /// </summary>
    internal static object GetUserAttributeString(object obj, object title, NXObject.AttributeType type, int index)
    {
        return ((NXObject)obj).GetUserAttributeAsString((string)title, type, index);
    }

    internal static object GetObjectName(object obj)
    {
        return ((NXObject)obj).Name;
    }

    /// <summary>
    /// Returns the UF assembly interface from a UFSession; its result is the first argument
    /// GetPrototypeTag expects.
    /// </summary>
    internal static object GetUfAssem(object ufSession)
    {
        return ((UFSession)ufSession).Assem;
    }

    /// <summary>
    /// The Tag is the handle the UF layer works with; GetPrototypeTag and GetBoundingBoxExact take
    /// tags rather than NXOpen objects.
    /// </summary>
    internal static Tag GetTag(object obj)
    {
        return ((TaggedObject)obj).Tag;
    }

    /// <summary>
    /// Maps an occurrence tag to the tag of its prototype through the assembly interface from
    /// GetUfAssem.
    /// </summary>
    internal static Tag GetPrototypeTag(object ufAssem, Tag occurrence)
    {
        return ((UFAssem)ufAssem).AskPrototypeOfOcc(occurrence);
    }

    internal static object GetBodies3(object part)
    {
        return ((Part)part).Bodies;
    }

    /// <summary>
    /// Copies the body collection into a new Body array, so later changes to the part's bodies do
    /// not change the returned array.
    /// </summary>
    internal static object ToBodyArray(object bodies)
    {
        return ((BodyCollection)bodies).ToArray();
    }

    internal static object GetXforms(object part)
    {
        return ((BasePart)part).Xforms;
    }

    /// <summary>
    /// One of three CreateXform overloads here: this one derives the xform from an existing
    /// NXObject, while CreateXformFromPoint takes an explicit origin, orientation and scale, and
    /// CreateXformFromOption takes only the update option and scale.
    /// </summary>
    internal static object CreateXformFromObject(object xforms, object obj, SmartObject.UpdateOption updateOption)
    {
        return ((XformCollection)xforms).CreateXform((NXObject)obj, updateOption);
    }

    /// <summary>
    /// Uses string.Concat, which treats a null argument as empty, so ConcatStrings(null, "A") gives
    /// "A"; a non-string argument throws at the cast.
    /// </summary>
    internal static object ConcatStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    internal static object GetCoordinateSystems(object part)
    {
        return ((BasePart)part).CoordinateSystems;
    }

    /// <summary>
    /// Builds a coordinate system from an xform, typically one returned by one of the CreateXform
    /// wrappers.
    /// </summary>
    internal static object CreateCoordinateSystemFromXform(object coordinateSystems, object xform, SmartObject.UpdateOption updateOption)
    {
        return ((CoordinateSystemCollection)coordinateSystems).CreateCoordinateSystem((Xform)xform, updateOption);
    }

    internal static object GetCsysOrientation(object csys)
    {
        return ((CoordinateSystem)csys).Orientation;
    }

    /// <summary>
    /// Matrix3x3 is a struct, so the caller gets a copy and editing it does not change the
    /// NXMatrix.
    /// </summary>
    internal static Matrix3x3 GetMatrixElement(object matrix)
    {
        return ((NXMatrix)matrix).Element;
    }

    /// <summary>
    /// Delegates to GetVec_CrossProduct, so the result's direction follows the argument order vec1
    /// then vec2.
    /// </summary>
    internal static Vector3d CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        return GetVec_CrossProduct(vec1, vec2);
    }

    internal static object GetBodyFaces(object body)
    {
        return ((Body)body).GetFaces();
    }

    internal static Matrix3x3 GetXformOrientation(object xform)
    {
        return ((Xform)xform).Orientation;
    }

    /// <summary>
    /// Delegates to Get_multiply, taking two vectors and returning a scalar.
    /// </summary>
    internal static double MultiplyVectors(Vector3d vec1, Vector3d vec2)
    {
        return Get_multiply(vec1, vec2);
    }

    /// <summary>
    /// Delegates to DoubleExtensions3.IsNearlyEqual rather than comparing with ==, so
    /// floating-point noise does not decide the result.
    /// </summary>
    internal static bool AreEqual(double a, double b)
    {
        return DoubleExtensions3.IsNearlyEqual(a, b);
    }

    internal static double GetEdgeLength(object edge)
    {
        return ((Edge)edge).GetLength();
    }

    internal static Edge.EdgeType GetEdgeType(object edge)
    {
        return ((Edge)edge).SolidEdgeType;
    }

    /// <summary>
    /// Delegates to GetVec_PoiToPoi; the vector runs from str_poi toward end_poi.
    /// </summary>
    internal static Vector3d GetVectorBetweenPoints(Point3d str_poi, Point3d end_poi)
    {
        return GetVec_PoiToPoi(str_poi, end_poi);
    }

    internal static Vector3d GetStandardVector(Vector3d vec)
    {
        return GetVec_standard(vec);
    }

    internal static Vector3d GetReverseVector(Vector3d vec)
    {
        return GetVec_reverse(vec);
    }

    internal static object CreateXformFromPoint(object xforms, Point3d origin, Matrix3x3 orientation, SmartObject.UpdateOption updateOption, double scale)
    {
        return ((XformCollection)xforms).CreateXform(origin, orientation, updateOption, scale);
    }

    internal static Point3d GetCsysOrigin(object csys)
    {
        return ((CoordinateSystem)csys).Origin;
    }

    internal static object GetModelingViews(object part)
    {
        return ((BasePart)part).ModelingViews;
    }

    internal static object GetWorkView(object modelingViews)
    {
        return ((ModelingViewCollection)modelingViews).WorkView;
    }

    /// <summary>
    /// Orients the view to a canned direction such as top or front, adjusting scale as
    /// scaleAdjustment says.
    /// </summary>
    internal static void OrientView(object view, NXOpen.View.Canned canned, NXOpen.View.ScaleAdjustment scaleAdjustment)
    {
        ((NXOpen.View)view).Orient(canned, scaleAdjustment);
    }

    /// <summary>
    /// Zooms by scale about scalePoint, with viewCenter as the view's center.
    /// </summary>
    internal static void ZoomViewAboutPoint(object view, double scale, Point3d scalePoint, Point3d viewCenter)
    {
        ((NXOpen.View)view).ZoomAboutPoint(scale, scalePoint, viewCenter);
    }

    internal static void RefreshViews(object views)
    {
        ((ViewCollection)views).Refresh();
    }

    internal static int GetObjectLayer(object obj)
    {
        return ((DisplayableObject)obj).Layer;
    }

    internal static object GetLayers(object part)
    {
        return ((BasePart)part).Layers;
    }

    /// <summary>
    /// Reads the state of one layer number from the part's layer manager, which GetLayers supplies.
    /// </summary>
    internal static NXOpen.Layer.State GetLayerState(object layerManager, int layer)
    {
        return ((NXOpen.Layer.LayerManager)layerManager).GetState(layer);
    }

    /// <summary>
    /// Accepts only a List&lt;Body&gt;; a Body array or other collection throws
    /// InvalidCastException here.
    /// </summary>
    internal static int GetBodyCount(object bodies)
    {
        return ((List<Body>)bodies).Count;
    }

    internal static void HighlightObject(object obj)
    {
        ((DisplayableObject)obj).Highlight();
    }

    /// <summary>
    /// Redraws the object in the display, for example after HighlightObject or a geometry change.
    /// </summary>
    internal static void RedisplayObject6(object obj)
    {
        ((DisplayableObject)obj).RedisplayObject();
    }

    internal static object CreateXformFromOption(object xforms, SmartObject.UpdateOption updateOption, double scale)
    {
        return ((XformCollection)xforms).CreateXform(updateOption, scale);
    }

    internal static object GetViews(object part)
    {
        return ((BasePart)part).Views;
    }

    /// <summary>
    /// Accepts only a List&lt;NXObject&gt; and copies it into a new array.
    /// </summary>
    internal static object ToNxObjectArray(object objects)
    {
        return ((List<NXObject>)objects).ToArray();
    }

    /// <summary>
    /// Source of CreateMoveObjectBuilder5: the BaseFeatureCollection supplies the move-object
    /// builder.
    /// </summary>
    internal static object GetBaseFeatures(object part)
    {
        return ((BasePart)part).BaseFeatures;
    }

    /// <summary>
    /// Several getters below read sub-builders off the ModlMotion from GetTransformMotion;
    /// DistanceAngle leads on to GetOrientXpress, GetDistance and GetAngle.
    /// </summary>
    internal static object GetDistanceAngle(object motion)
    {
        return ((ModlMotion)motion).DistanceAngle;
    }

    internal static object GetOrientXpress(object distanceAngle)
    {
        return ((ModlDistanceAngle)distanceAngle).OrientXpress;
    }

    /// <summary>
    /// Sets which axis the OrientXpress builder uses; SetPlaneOption sets its plane the same way.
    /// </summary>
    internal static void SetAxisOption(object orientXpress, OrientXpressBuilder.Axis axis)
    {
        ((OrientXpressBuilder)orientXpress).AxisOption = axis;
    }

    internal static object GetTransformMotion(object moveObjectBuilder)
    {
        return ((MoveObjectBuilder)moveObjectBuilder).TransformMotion;
    }

    /// <summary>
    /// Chooses whether the on-path dimension is read as a percentage of the path or as an absolute
    /// value.
    /// </summary>
    internal static void SetIsPercentUsed(object onPathDimension, bool isPercentUsed)
    {
        ((OnPathDimensionBuilder)onPathDimension).IsPercentUsed = isPercentUsed;
    }

    internal static object GetAlongCurveAngle(object motion)
    {
        return ((ModlMotion)motion).AlongCurveAngle;
    }

    internal static object GetAlongCurve(object alongCurveAngle)
    {
        return ((ModlAlongCurveAngle)alongCurveAngle).AlongCurve;
    }

    internal static object GetExpression(object onPathDimension)
    {
        return ((OnPathDimensionBuilder)onPathDimension).Expression;
    }

    /// <summary>
    /// Sets the expression's formula text, such as "10", after casting it to string.
    /// </summary>
    internal static void SetExpressionFormula(object expression, object formula)
    {
        ((NXOpen.Expression)expression).SetFormula((string)formula);
    }

    internal static object GetMotionOrientXpress(object motion)
    {
        return ((ModlMotion)motion).OrientXpress;
    }

    internal static object GetDistanceValue(object motion)
    {
        return ((ModlMotion)motion).DistanceValue;
    }

    internal static object GetDistanceBetweenPointsDistance(object motion)
    {
        return ((ModlMotion)motion).DistanceBetweenPointsDistance;
    }

    internal static object GetDistance(object distanceAngle)
    {
        return ((ModlDistanceAngle)distanceAngle).Distance;
    }

    internal static object GetAngle(object distanceAngle)
    {
        return ((ModlDistanceAngle)distanceAngle).Angle;
    }

    internal static object GetDeltaZc(object motion)
    {
        return ((ModlMotion)motion).DeltaZc;
    }

    internal static object CreateDirection7(object directions, Point3d origin, Vector3d vector, SmartObject.UpdateOption updateOption)
    {
        return ((DirectionCollection)directions).CreateDirection(origin, vector, updateOption);
    }

    /// <summary>
    /// Passing null for moveObject creates a builder for a new Move Object feature rather than
    /// editing an existing one.
    /// </summary>
    internal static object CreateMoveObjectBuilder5(object baseFeatures, object moveObject)
    {
        return ((BaseFeatureCollection)baseFeatures).CreateMoveObjectBuilder((MoveObject)moveObject);
    }

    internal static void SetPlaneOption(object orientXpress, OrientXpressBuilder.Plane plane)
    {
        ((OrientXpressBuilder)orientXpress).PlaneOption = plane;
    }

    /// <summary>
    /// Selects the delta reference for the motion, whose DeltaXc and DeltaZc values are read by
    /// GetDeltaXc and GetDeltaZc.
    /// </summary>
    internal static void SetDeltaEnum(object motion, ModlMotion.Delta delta)
    {
        ((ModlMotion)motion).DeltaEnum = delta;
    }

    internal static object GetRadialDistance(object motion)
    {
        return ((ModlMotion)motion).RadialDistance;
    }

    internal static object GetMotionAngle(object motion)
    {
        return ((ModlMotion)motion).Angle;
    }

    internal static object GetDeltaXc(object motion)
    {
        return ((ModlMotion)motion).DeltaXc;
    }

    internal static object GetCurveAngle(object alongCurveAngle)
    {
        return ((ModlAlongCurveAngle)alongCurveAngle).AlongCurveAngle;
    }

    internal static object GetDirections6(object part)
    {
        return ((BasePart)part).Directions;
    }

    /// <summary>
    /// Assigns the direction, for example one from CreateDirection7, as the motion's distance
    /// vector.
    /// </summary>
    internal static void SetDistanceVector(object motion, object direction)
    {
        ((ModlMotion)motion).DistanceVector = (Direction)direction;
    }

    /// <summary>
    /// Sets the motion option; it decides which motion sub-builders, such as ToCsys or
    /// DistanceVector, take effect at commit.
    /// </summary>
    internal static void SetOption(object motion, ModlMotion.Options option)
    {
        ((ModlMotion)motion).Option = option;
    }

    internal static object GetObjectToMoveObject(object moveObjectBuilder)
    {
        return ((MoveObjectBuilder)moveObjectBuilder).ObjectToMoveObject;
    }

    internal static void SetToCsys(object motion, object csys)
    {
        ((ModlMotion)motion).ToCsys = (CoordinateSystem)csys;
    }

    internal static object GetModl(object ufSession)
    {
        return ((UFSession)ufSession).Modl;
    }

    /// <summary>
    /// Exact bounding box of obj measured in csys: the caller allocates minCorner as double[3],
    /// directions as double[3,3] and distances as double[3], and the call fills them in place.
    /// </summary>
    internal static void GetBoundingBoxExact(object ufModl, Tag obj, Tag csys, object minCorner, object directions, object distances)
    {
        ((UFModl)ufModl).AskBoundingBoxExact(obj, csys, (double[])minCorner, (double[,])directions, (double[])distances);
    }

    /// <summary>
    /// Fills matrix, a caller-allocated double[16], with the 4x4 transform from the first
    /// coordinate system, given as origin and X and Y axes, to the second.
    /// </summary>
    internal static void CsysToCsys(object ufMtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix)
    {
        ((UFMtx4)ufMtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);
    }

    internal static object GetMtx4(object ufSession)
    {
        return ((UFSession)ufSession).Mtx4;
    }

    /// <summary>
    /// Transforms a 3-vector by a 4x4 matrix such as the one from CsysToCsys, writing into the
    /// caller's result array.
    /// </summary>
    internal static void MultiplyVec3(object ufMtx4, object vector, object matrix, object result)
    {
        ((UFMtx4)ufMtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);
    }

    /// <summary>
    /// Math.Pow, for example Power(2, 3) returns 8.
    /// </summary>
    internal static double Power(double value, double exponent)
    {
        return Math.Pow(value, exponent);
    }

    /// <summary>
    /// Math.Sqrt returns NaN for negative input, so SquareRoot(-1) gives NaN rather than throwing.
    /// </summary>
    internal static double SquareRoot(double value)
    {
        return Math.Sqrt(value);
    }

    /// <summary>
    /// The extract-face builder of a WaveLinkBuilder; the setters below configure it before
    /// CommitBuilder.
    /// </summary>
    internal static object GetExtractFaceBuilder(object waveLinkBuilder)
    {
        return ((WaveLinkBuilder)waveLinkBuilder).ExtractFaceBuilder;
    }

    internal static void SetFaceOption(object extractFaceBuilder, ExtractFaceBuilder.FaceOptionType faceOption)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).FaceOption = faceOption;
    }

    internal static void SetWaveLinkType(object waveLinkBuilder, WaveLinkBuilder.Types type)
    {
        ((WaveLinkBuilder)waveLinkBuilder).Type = type;
    }

    internal static void SetAngleTolerance(object extractFaceBuilder, double angleTolerance)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).AngleTolerance = angleTolerance;
    }

    internal static void SetWaveLinkAssociative(object waveLinkBuilder, bool associative)
    {
        ((WaveLinkBuilder)waveLinkBuilder).Associative = associative;
    }

    internal static void SetParentPart(object extractFaceBuilder, ExtractFaceBuilder.ParentPartType parentPart)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).ParentPart = parentPart;
    }

    internal static void SetExtractFaceAssociative(object extractFaceBuilder, bool associative)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).Associative = associative;
    }

    /// <summary>
    /// Controls whether the extracted geometry stays tied to its source position.
    /// </summary>
    internal static void SetMakePositionIndependent(object extractFaceBuilder, bool makePositionIndependent)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).MakePositionIndependent = makePositionIndependent;
    }

    internal static void SetFixAtCurrentTimestamp(object extractFaceBuilder, bool fixAtCurrentTimestamp)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).FixAtCurrentTimestamp = fixAtCurrentTimestamp;
    }

    internal static void SetHideOriginal(object extractFaceBuilder, bool hideOriginal)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).HideOriginal = hideOriginal;
    }

    internal static void SetInheritDisplayProperties(object extractFaceBuilder, bool inheritDisplayProperties)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).InheritDisplayProperties = inheritDisplayProperties;
    }

    internal static void SetCopyThreads(object extractFaceBuilder, bool copyThreads)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).CopyThreads = copyThreads;
    }

    internal static void SetFeatureOption(object extractFaceBuilder, ExtractFaceBuilder.FeatureOptionType featureOption)
    {
        ((ExtractFaceBuilder)extractFaceBuilder).FeatureOption = featureOption;
    }

    internal static object GetScRuleFactory(object part)
    {
        return ((BasePart)part).ScRuleFactory;
    }

    /// <summary>
    /// Creates a body rule over an explicit Body array; includeSheetBodies decides whether sheet
    /// bodies count.
    /// </summary>
    internal static object CreateBodyRule(object ruleFactory, object bodies, bool includeSheetBodies)
    {
        return ((ScRuleFactory)ruleFactory).CreateRuleBodyDumb((Body[])bodies, includeSheetBodies);
    }

    /// <summary>
    /// Replaces any rules already in the collector with the given array; createRuleDescriptors is
    /// passed straight through.
    /// </summary>
    internal static void ReplaceRules3(object collector, object rules, bool createRuleDescriptors)
    {
        ((ScCollector)collector).ReplaceRules((SelectionIntentRule[])rules, createRuleDescriptors);
    }

    /// <summary>
    /// Commits the builder and returns the object it created.
    /// </summary>
    internal static object CommitBuilder(object builder)
    {
        return ((Builder)builder).Commit();
    }

    /// <summary>
    /// Clears faceted faces and edges held by the session.
    /// </summary>
    internal static void CleanUpFacetedFaces(object session)
    {
        ((Session)session).CleanUpFacetedFacesAndEdges();
    }

    /// <summary>
    /// Holds the maximum and minimum X, Y and Z values of an extent; every field starts at zero
    /// until a caller assigns it.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double ymax;
        public double ymin;
        public double zmax;
        public double zmin;        
    }
}
