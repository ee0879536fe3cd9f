/*
 * Most methods here take and return object, cast their arguments to NXOpen or UF types and forward
 * to a single NXOpen call or property. The rest of this partial class uses them to reach the
 * session, UI, block dialogs, work part, assemblies, feature builders, bounding boxes and matrices
 * through untyped values. A few forward instead to other helpers of the class, to string.Concat,
 * to Math or to a string table. Calls chain by passing one result into the next: for example
 * GetNXSession, GetParts, GetWorkPart, then GetBaseFeatures and CreateMoveObjectBuilder4. A wrong
 * argument type throws InvalidCastException at the cast, while a null mostly passes the cast and
 * then fails on the member access.
 */
using System;
using NXOpen;
using System.Collections.Generic;
using System.Linq;
using NXOpen.UF;
using System.Windows.Forms;
using NXOpen.BlockStyler;
using System.Runtime.ConstrainedExecution;
using System.ComponentModel;


public partial class 工件摆正FORNX1872
{
    /// <summary>
    /// Gives the NXMessageBox of a UI object from GetUI; ShowMessageBox takes this result as its
    /// first argument.
    /// </summary>
    internal static object GetNxMessageBox(object ui)
    {
        return ((NXOpen.UI)ui).NXMessageBox;
    }

    /// <summary>
    /// Title and message must be strings, or null, or the cast throws; the int returned is whatever
    /// NXMessageBox.Show reports for the button pressed.
    /// </summary>
    internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType dialogType, object message)
    {
        return ((NXOpen.NXMessageBox)messageBox).Show((string)title, dialogType, (string)message);
    }

    /// <summary>
    /// Convert.ToInt32 returns 0 for null and rounds halves to even (2.5 gives 2, 3.5 gives 4). It
    /// throws on non-numeric strings or values outside the int range.
    /// </summary>
    internal static int ConvertToInt(object value)
    {
        return System.Convert.ToInt32(value);
    }

    /// <summary>
    /// Returns the DialogResponse from BlockDialog.Show. The Add...Handler wrappers below register
    /// their callbacks on this same BlockDialog object.
    /// </summary>
    internal static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).Show();
    }

    /// <summary>
    /// Searches a CompositeBlock, typically the one from GetTopBlock, for the child block with the
    /// given string name.
    /// </summary>
    internal static object FindBlock17(object compositeBlock, object blockName)
    {
        return ((NXOpen.BlockStyler.CompositeBlock)compositeBlock).FindBlock((string)blockName);
    }

    internal static object GetTopBlock(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;
    }

    /// <summary>
    /// GetSelectedObjects yields TaggedObject entries, so each must be cast to Face before it is
    /// passed to GetFaceBody or GetFaceEdges.
    /// </summary>
    internal static object GetSelectedFaces(object faceCollector)
    {
        return ((NXOpen.BlockStyler.FaceCollector)faceCollector).GetSelectedObjects();
    }

    internal static object GetFaceBody(object face)
    {
        return ((NXOpen.Face)face).GetBody();
    }

    internal static object GetPartFeatures(object part)
    {
        return ((NXOpen.BasePart)part).Features;
    }

    /// <summary>
    /// Used after GetPartFeatures to get every feature of the part as an array, which can then be
    /// walked with GetFeatureType.
    /// </summary>
    internal static object FeatureCollectionToArray(object features)
    {
        return ((NXOpen.Features.FeatureCollection)features).ToArray();
    }

    internal static object GetBodyFeatures(object body)
    {
        return ((NXOpen.Body)body).GetFeatures();
    }

    /// <summary>
    /// FeatureType is a string, returned here boxed as object, so callers compare it as text.
    /// </summary>
    internal static object GetFeatureType(object feature)
    {
        return ((NXOpen.Features.Feature)feature).FeatureType;
    }

    internal static object GetComponentAssembly(object part)
    {
        return ((NXOpen.BasePart)part).ComponentAssembly;
    }

    /// <summary>
    /// RootComponent is null for a part that is not an assembly, and GetChildComponents then throws
    /// on that null.
    /// </summary>
    internal static object GetRootComponent(object componentAssembly)
    {
        return ((NXOpen.Assemblies.ComponentAssembly)componentAssembly).RootComponent;
    }

    internal static object GetChildComponents(object component)
    {
        return ((NXOpen.Assemblies.Component)component).GetChildren();
    }

    /// <summary>
    /// The index argument picks an element when the attribute is an array; the type argument
    /// selects which attribute kind is read.
    /// </summary>
    internal static object GetUserAttributeString(object nxObject, object title, NXOpen.NXObject.AttributeType attributeType, int index)
    {
        return ((NXOpen.NXObject)nxObject).GetUserAttributeAsString((string)title, attributeType, index);
    }

    internal static object GetObjectName(object nxObject)
    {
        return ((NXOpen.NXObject)nxObject).Name;
    }

    internal static object GetUfAssem(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Assem;
    }

    internal static NXOpen.Tag GetTag(object taggedObject)
    {
        return ((NXOpen.TaggedObject)taggedObject).Tag;
    }

    /// <summary>
    /// Maps an occurrence tag to its prototype tag. The usual chain is GetTag, then this, then
    /// GetObjectByTag(Tag) to get the prototype object back.
    /// </summary>
    internal static NXOpen.Tag AskPrototypeOfOcc4(object ufAssem, NXOpen.Tag occurrence)
    {
        return ((NXOpen.UF.UFAssem)ufAssem).AskPrototypeOfOcc(occurrence);
    }

    /// <summary>
    /// Resolves a Tag to its live NX object through NXObjectManager.
    /// </summary>
    internal static object GetObjectByTag(NXOpen.Tag tag)
    {
        return NXOpen.Utilities.NXObjectManager.Get(tag);
    }

    /// <summary>
    /// The same name with a string id is the class's string-table lookup.
    /// </summary>
    internal static object GetObjectByTag(int key)
    {
        // An int argument binds to this overload and not to the Tag one, even the literal 0, which
        // could otherwise convert to the enum.
        return Resources2.StringTable.GetString(key);
    }

    internal static void ClearSessionCache()
    {
        Resources2.StringTable.tmZ7eFaeQH();
    }

    internal static object GetNXSession()
    {
        return NXOpen.Session.GetSession();
    }

    internal static object GetUFSession()
    {
        return NXOpen.UF.UFSession.GetUFSession();
    }

    internal static object GetUFPs(object ufSession)
    {
        // Gives the UFPs interface that SetJournalState5 needs.
        return ((NXOpen.UF.UFSession)ufSession).Ps;
    }

    internal static void SetJournalState5(object ufPs, int state)
    {
        ((NXOpen.UF.UFPs)ufPs).SetJournalState(state);
    }

    internal static object GetUI()
    {
        return NXOpen.UI.GetUI();
    }

    internal static object GetParts(object session)
    {
        return ((NXOpen.Session)session).Parts;
    }

    /// <summary>
    /// Work is the current work part of the session, taken from the PartCollection that GetParts
    /// returns.
    /// </summary>
    internal static object GetWorkPart(object parts)
    {
        return ((NXOpen.PartCollection)parts).Work;
    }

    internal static object CreateDialog13(object ui, object dialogName)
    {
        // dialogName is passed as a string to UI.CreateDialog; the BlockDialog it returns is what
        // the handler wrappers and ShowBlockDialog expect.
        return ((NXOpen.UI)ui).CreateDialog((string)dialogName);
    }

    internal static void AddApplyHandler13(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);
    }

    internal static void AddUpdateHandler9(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)handler);
    }

    internal static void AddInitializeHandler9(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddInitializeHandler((NXOpen.BlockStyler.BlockDialog.Initialize)handler);
    }

    internal static void AddDialogShownHandler12(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)handler);
    }

    internal static object GetPartBodies(object part)
    {
        // Casts to NXOpen.Part, not BasePart, so a BasePart of another kind throws here.
        return ((NXOpen.Part)part).Bodies;
    }

    internal static object BodyCollectionToArray(object bodies)
    {
        return ((NXOpen.BodyCollection)bodies).ToArray();
    }

    internal static object GetFeatureBodies(object bodyFeature)
    {
        // Returns the bodies made by one body feature, for example a feature found through
        // FeatureCollectionToArray.
        return ((NXOpen.Features.BodyFeature)bodyFeature).GetBodies();
    }

    internal static object CreateXformFromObject(object xforms, object nxObject, NXOpen.SmartObject.UpdateOption updateOption)
    {
        return ((NXOpen.XformCollection)xforms).CreateXform((NXOpen.NXObject)nxObject, updateOption);
    }

    internal static object ConcatStrings(object first, object second)
    {
        // string.Concat treats null as empty, so ConcatStrings("A", null) gives "A"; non-string
        // arguments throw at the cast.
        return string.Concat((string)first, (string)second);
    }

    internal static object GetCoordinateSystems(object part)
    {
        return ((NXOpen.BasePart)part).CoordinateSystems;
    }

    internal static object CreateCoordinateSystem6(object coordinateSystems, object xform, NXOpen.SmartObject.UpdateOption updateOption)
    {
        // Together with GetPartXforms and one of the CreateXform wrappers, this builds a
        // CoordinateSystem whose Orientation and Origin can then be read.
        return ((NXOpen.CoordinateSystemCollection)coordinateSystems).CreateCoordinateSystem((NXOpen.Xform)xform, updateOption);
    }

    internal static object GetCsysOrientation(object coordinateSystem)
    {
        return ((NXOpen.CoordinateSystem)coordinateSystem).Orientation;
    }

    internal static NXOpen.Matrix3x3 GetMatrixElement(object matrix)
    {
        // Converts the NXMatrix from GetCsysOrientation into a Matrix3x3 value that callers can
        // read element by element.
        return ((NXOpen.NXMatrix)matrix).Element;
    }

    internal static NXOpen.Vector3d CrossProductVector(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        // Forwards to GetVec_CrossProduct of this class; GetVectorPointToPoint, GetStandardVector
        // and GetReverseVector forward the same way to their GetVec_ counterparts.
        return GetVec_CrossProduct(vec1, vec2);
    }

    internal static NXOpen.Face.FaceType GetSolidFaceType(object face)
    {
        return ((NXOpen.Face)face).SolidFaceType;
    }

    internal static object GetPartXforms(object part)
    {
        return ((NXOpen.BasePart)part).Xforms;
    }

    internal static NXOpen.Matrix3x3 GetXformOrientation(object xform)
    {
        return ((NXOpen.Xform)xform).Orientation;
    }

    internal static double MultiplyVectors(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        return Get_multiply(vec1, vec2);
    }

    internal static bool AreNearlyEqual(double a, double b)
    {
        // Delegates to DoubleExtensions2.NearlyEquals, not to IsNearlyEqual of DoubleExtensions3,
        // so the tolerance here is set by that other class.
        return DoubleExtensions2.NearlyEquals(a, b);
    }

    internal static object GetFaceEdges(object face)
    {
        return ((NXOpen.Face)face).GetEdges();
    }

    internal static double GetEdgeLength(object edge)
    {
        // Returns the length of one edge, typically one of the edges from GetFaceEdges, so lengths
        // can be compared across a face.
        return ((NXOpen.Edge)edge).GetLength();
    }

    internal static NXOpen.Edge.EdgeType GetSolidEdgeType(object edge)
    {
        return ((NXOpen.Edge)edge).SolidEdgeType;
    }

    internal static NXOpen.Vector3d GetVectorPointToPoint(NXOpen.Point3d str_poi, NXOpen.Point3d end_poi)
    {
        return GetVec_PoiToPoi(str_poi, end_poi);
    }

    internal static NXOpen.Vector3d GetStandardVector(NXOpen.Vector3d vec)
    {
        return GetVec_standard(vec);
    }

    internal static NXOpen.Vector3d GetReverseVector(NXOpen.Vector3d vec)
    {
        return GetVec_reverse(vec);
    }

    internal static NXOpen.Point3d GetCsysOrigin(object coordinateSystem)
    {
        return ((NXOpen.CoordinateSystem)coordinateSystem).Origin;
    }

    internal static object GetModelingViews(object part)
    {
        return ((NXOpen.BasePart)part).ModelingViews;
    }

    internal static object GetWorkView(object modelingViews)
    {
        return ((NXOpen.ModelingViewCollection)modelingViews).WorkView;
    }

    /// <summary>
    /// Turns the view to a canned orientation, and scaleAdjustment decides how the view is scaled
    /// after the turn.
    /// </summary>
    internal static void OrientView(object view, NXOpen.View.Canned canned, NXOpen.View.ScaleAdjustment scaleAdjustment)
    {
        ((NXOpen.View)view).Orient(canned, scaleAdjustment);
    }

    internal static void ZoomViewAboutPoint(object view, double scale, NXOpen.Point3d scaleAboutPoint, NXOpen.Point3d modelCenter)
    {
        ((NXOpen.View)view).ZoomAboutPoint(scale, scaleAboutPoint, modelCenter);
    }

    internal static void RefreshViews(object views)
    {
        ((NXOpen.ViewCollection)views).Refresh();
    }

    internal static int GetDisplayLayer(object displayableObject)
    {
        return ((NXOpen.DisplayableObject)displayableObject).Layer;
    }

    /// <summary>
    /// Paired with GetDisplayLayer: read the object's layer number, then ask the layer manager for
    /// that layer's State.
    /// </summary>
    internal static NXOpen.Layer.State GetLayerState(object layerManager, int layer)
    {
        return ((NXOpen.Layer.LayerManager)layerManager).GetState(layer);
    }

    internal static int GetBodyCount(object bodies)
    {
        // Casts to List<Body> exactly, so passing an array such as the one from
        // BodyCollectionToArray throws InvalidCastException.
        return ((List<NXOpen.Body>)bodies).Count;
    }

    internal static void RedisplayObject5(object displayableObject)
    {
        ((NXOpen.DisplayableObject)displayableObject).RedisplayObject();
    }

    internal static object CreateXformScaled(object xforms, NXOpen.SmartObject.UpdateOption updateOption, double scale)
    {
        return ((NXOpen.XformCollection)xforms).CreateXform(updateOption, scale);
    }

    /// <summary>
    /// Builds an Xform from an explicit origin, orientation and scale; CreateXformScaled takes only
    /// an update option and a scale.
    /// </summary>
    internal static object CreateXformFromPoseAndScale(object xforms, NXOpen.Point3d origin, NXOpen.Matrix3x3 orientation, NXOpen.SmartObject.UpdateOption updateOption, double scale)
    {
        return ((NXOpen.XformCollection)xforms).CreateXform(origin, orientation, updateOption, scale);
    }

    internal static object GetPartViews(object part)
    {
        return ((NXOpen.BasePart)part).Views;
    }

    internal static object NXObjectListToArray(object objects)
    {
        // ToArray copies the list, so later changes to the list do not reach the returned array.
        return ((List<NXOpen.NXObject>)objects).ToArray();
    }

    internal static object CreateMoveObjectBuilder4(object baseFeatures, object moveObject)
    {
        // A null moveObject gives a builder for a new Move Object feature; passing an existing
        // MoveObject edits that feature instead.
        return ((NXOpen.Features.BaseFeatureCollection)baseFeatures).CreateMoveObjectBuilder((NXOpen.Features.MoveObject)moveObject);
    }

    internal static object GetMotionDistanceAngle(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceAngle;
    }

    internal static object GetOrientXpress(object distanceAngle)
    {
        return ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).OrientXpress;
    }

    internal static void SetAxisOption(object orientXpress, NXOpen.GeometricUtilities.OrientXpressBuilder.Axis axis)
    {
        ((NXOpen.GeometricUtilities.OrientXpressBuilder)orientXpress).AxisOption = axis;
    }

    internal static void SetPlaneOption(object orientXpress, NXOpen.GeometricUtilities.OrientXpressBuilder.Plane plane)
    {
        ((NXOpen.GeometricUtilities.OrientXpressBuilder)orientXpress).PlaneOption = plane;
    }

    internal static object GetTransformMotion(object moveObjectBuilder)
    {
        // The ModlMotion from here is the object the motion wrappers act on. SetMotionOption picks
        // which part of it (DistanceAngle, DeltaXc and so on, or the From and To CSYS) applies.
        return ((NXOpen.Features.MoveObjectBuilder)moveObjectBuilder).TransformMotion;
    }

    internal static object GetAlongCurve(object alongCurveAngle)
    {
        return ((NXOpen.GeometricUtilities.ModlAlongCurveAngle)alongCurveAngle).AlongCurve;
    }

    internal static void SetPercentUsed(object onPathDimension, bool isPercentUsed)
    {
        ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)onPathDimension).IsPercentUsed = isPercentUsed;
    }

    internal static object GetAlongCurveAngle(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).AlongCurveAngle;
    }

    internal static object GetDimensionExpression(object onPathDimension)
    {
        return ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)onPathDimension).Expression;
    }

    internal static void SetExpressionFormula(object expression, object formula)
    {
        ((NXOpen.Expression)expression).SetFormula((string)formula);
    }

    internal static object GetMotionOrientXpress(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).OrientXpress;
    }

    internal static void SetDeltaEnum(object motion, NXOpen.GeometricUtilities.ModlMotion.Delta delta)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaEnum = delta;
    }

    internal static object GetRadialDistance(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).RadialDistance;
    }

    internal static object GetMotionAngle(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).Angle;
    }

    internal static object GetDistance(object distanceAngle)
    {
        return ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).Distance;
    }

    internal static object GetDeltaYc(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaYc;
    }

    internal static object GetDeltaZc(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaZc;
    }

    internal static object GetPartDirections(object part)
    {
        return ((NXOpen.BasePart)part).Directions;
    }

    internal static object CreateDirection6(object directions, NXOpen.Point3d origin, NXOpen.Vector3d vector, NXOpen.SmartObject.UpdateOption updateOption)
    {
        // Creates a Direction from a point and a vector; SetDistanceVector then assigns it to a
        // motion for distance moves.
        return ((NXOpen.DirectionCollection)directions).CreateDirection(origin, vector, updateOption);
    }

    internal static void SetDistanceVector(object motion, object direction)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceVector = (NXOpen.Direction)direction;
    }

    internal static bool AddToSelectionList(object selectionList, object nxObject)
    {
        // Adds one object to a SelectNXObjectList such as the one from GetObjectToMove, and passes
        // back the bool result of Add.
        return ((NXOpen.SelectNXObjectList)selectionList).Add((NXOpen.NXObject)nxObject);
    }

    internal static void SetFromCsys(object motion, object coordinateSystem)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).FromCsys = (NXOpen.CoordinateSystem)coordinateSystem;
    }

    internal static void SetToCsys(object motion, object coordinateSystem)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).ToCsys = (NXOpen.CoordinateSystem)coordinateSystem;
    }

    internal static object CommitBuilder(object builder)
    {
        // Commits any NXOpen Builder, for example a move object or wave link builder, and returns
        // the NXObject that Commit reports.
        return ((NXOpen.Builder)builder).Commit();
    }

    internal static object GetBaseFeatures(object part)
    {
        return ((NXOpen.BasePart)part).BaseFeatures;
    }

    internal static object GetDistanceValue(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceValue;
    }

    internal static object GetAngle(object distanceAngle)
    {
        return ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).Angle;
    }

    internal static object GetDeltaXc(object motion)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)motion).DeltaXc;
    }

    internal static void SetMotionOption(object motion, NXOpen.GeometricUtilities.ModlMotion.Options option)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)motion).Option = option;
    }

    internal static object GetObjectToMove(object moveObjectBuilder)
    {
        return ((NXOpen.Features.MoveObjectBuilder)moveObjectBuilder).ObjectToMoveObject;
    }

    internal static object GetUfModl(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Modl;
    }

    internal static void AskBoundingBoxExact7(object ufModl, NXOpen.Tag objectTag, NXOpen.Tag csysTag, object minCorner, object directions, object distances)
    {
        ((NXOpen.UF.UFModl)ufModl).AskBoundingBoxExact(objectTag, csysTag, (double[])minCorner, (double[,])directions, (double[])distances);
    }

    internal static object GetUfMtx4(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Mtx4;
    }

    internal static void CsysToCsysTransform(object ufMtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix)
    {
        ((NXOpen.UF.UFMtx4)ufMtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);
    }

    internal static void MultiplyVec3(object ufMtx4, object vector, object matrix, object result)
    {
        ((NXOpen.UF.UFMtx4)ufMtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);
    }

    internal static double PowerOf(double value, double power)
    {
        // Used with SquareRoot for lengths: SquareRoot(PowerOf(3, 2) + PowerOf(4, 2)) gives 5; a
        // negative input to Math.Sqrt gives NaN.
        return Math.Pow(value, power);
    }

    internal static double SquareRoot(double value)
    {
        return Math.Sqrt(value);
    }

    internal static object CreateWaveLinkBuilder2(object baseFeatures, object feature)
    {
        // A null feature gives a builder for a new WAVE link feature; the ExtractFaceBuilder
        // setters below are applied to the extract builder it holds.
        return ((NXOpen.Features.BaseFeatureCollection)baseFeatures).CreateWaveLinkBuilder((NXOpen.Features.Feature)feature);
    }

    internal static void SetFaceOption(object extractFaceBuilder, NXOpen.Features.ExtractFaceBuilder.FaceOptionType faceOption)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).FaceOption = faceOption;
    }

    internal static void SetWaveLinkType(object waveLinkBuilder, NXOpen.Features.WaveLinkBuilder.Types type)
    {
        ((NXOpen.Features.WaveLinkBuilder)waveLinkBuilder).Type = type;
    }

    internal static void SetAngleTolerance(object extractFaceBuilder, double angleTolerance)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).AngleTolerance = angleTolerance;
    }

    internal static void SetWaveLinkAssociative(object waveLinkBuilder, bool associative)
    {
        ((NXOpen.Features.WaveLinkBuilder)waveLinkBuilder).Associative = associative;
    }

    internal static void SetParentPart(object extractFaceBuilder, NXOpen.Features.ExtractFaceBuilder.ParentPartType parentPart)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).ParentPart = parentPart;
    }

    internal static void SetExtractAssociative(object extractFaceBuilder, bool associative)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).Associative = associative;
    }

    internal static void SetMakePositionIndependent(object extractFaceBuilder, bool makePositionIndependent)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).MakePositionIndependent = makePositionIndependent;
    }

    internal static void SetHideOriginal(object extractFaceBuilder, bool hideOriginal)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).HideOriginal = hideOriginal;
    }

    internal static void SetInheritDisplayProperties(object extractFaceBuilder, bool inheritDisplayProperties)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).InheritDisplayProperties = inheritDisplayProperties;
    }

    internal static object GetExtractBodyCollector(object extractFaceBuilder)
    {
        // The collector from here receives a rule built by CreateBodyRule through ReplaceRules2,
        // which chooses the bodies to extract.
        return ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).ExtractBodyCollector;
    }

    internal static void SetCopyThreads(object extractFaceBuilder, bool copyThreads)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).CopyThreads = copyThreads;
    }

    internal static void SetFeatureOption(object extractFaceBuilder, NXOpen.Features.ExtractFaceBuilder.FeatureOptionType featureOption)
    {
        ((NXOpen.Features.ExtractFaceBuilder)extractFaceBuilder).FeatureOption = featureOption;
    }

    internal static object GetScRuleFactory(object part)
    {
        return ((NXOpen.BasePart)part).ScRuleFactory;
    }

    internal static object CreateBodyRule(object ruleFactory, object bodies, bool includeSheetBodies)
    {
        // bodies must be a Body[] array (a List<Body> throws at the cast); the bool decides
        // whether sheet bodies are taken as well as solids.
        return ((NXOpen.ScRuleFactory)ruleFactory).CreateRuleBodyDumb((NXOpen.Body[])bodies, includeSheetBodies);
    }

    internal static void ReplaceRules2(object collector, object rules, bool createRulesWoUpdate)
    {
        ((NXOpen.ScCollector)collector).ReplaceRules((NXOpen.SelectionIntentRule[])rules, createRulesWoUpdate);
    }

    /// <summary>
    /// Holds minimum and maximum limits along X, Y and Z. As a struct, all six fields start at 0
    /// until they are set.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double YMax;
        public double ymin;
        public double ZMax;
        public double zmin;
    }
}
