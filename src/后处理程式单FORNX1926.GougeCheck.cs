/*
 * Places and explodes drafting custom symbols, reorders a name-to-count dictionary, and
 * gouge-checks CAM operations, followed by a long run of thin static wrappers that cast `object`
 * arguments to NXOpen, BlockStyler, UF or BCL types and forward a single property or call. The
 * drafting and CAM methods all work on the shared static workPart, and PutSymbol also uses
 * session, so these must be set before any of them runs. GoveCheck calls Gove once per operation,
 * then reads back that operation's gouge results and stops with an exception at the first one that
 * reports gouges. The static constructor runs its initialization and license steps once, before
 * the class is first used.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Drawings;
using NXOpen.Features;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public partial class 后处理程式单FORNX1926
{
	/// <summary>
	/// Copies the given custom symbol and moves the copy by the X and Y of poi; the Z of poi is
	/// ignored, so the copy stays in the drawing plane.
	/// </summary>
	public static void PutSymbol(Point3d poi, NXOpen.Annotations.CustomSymbol name)
	{
		// Both the destination view and the leader destination view are the work view, so the copy
		// lands where the original is displayed.
		NXOpen.Drafting.CutCopyPasteBuilder cutCopyPasteBuilder = (NXOpen.Drafting.CutCopyPasteBuilder)CreateCutCopyPasteBuilder3(GetDraftingManager(workPart));
		SetDestinationView(cutCopyPasteBuilder, GetWorkView(workPart.Views));
		SetLeaderDestinationView(cutCopyPasteBuilder.CutCopyPasteLeader, GetWorkView(workPart.Views));
		Point3d pasteAnchor = new Point3d(0.0, 0.0, 0.0);
		SetDefaultToPoint3(cutCopyPasteBuilder, pasteAnchor);
		SetOriginals(cutCopyPasteBuilder, NXOpen.Drafting.CutCopyPasteBuilder.TypeOperation.Copy);
		TaggedObject[] source = new TaggedObject[1];
		source[0] = name;
		// The builder's copy list holds only this one symbol; the Add result is not checked.
		bool flag = ((SelectTaggedObjectList)GetObjectsToCopy(cutCopyPasteBuilder)).Add(source);
		Point3d origin = new Point3d(0.0, 0.0, 0.0);
		Vector3d vector3d = new Vector3d(0.0, 0.0, 1.0);
		// Creates a plane through the origin with normal +Z and uses it to restrict motion, which
		// keeps the paste in XY.
		NXOpen.Plane plane = (NXOpen.Plane)CreatePlane6(GetPlanes(workPart), origin, vector3d, SmartObject.UpdateOption.AfterModeling);
		cutCopyPasteBuilder.PlaneToRestrictMotion = plane;
		// Sets the axis and plane options on every transform sub-builder, not only the one used,
		// so the builder is left fully configured whichever motion type is read.
		SetAxisOption(GetOrientXpress(GetDistanceAngle(cutCopyPasteBuilder.Transform)), NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive);
		((NXOpen.GeometricUtilities.ModlDistanceAngle)GetDistanceAngle(GetTransform(cutCopyPasteBuilder))).OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive;
		SetIsPercentUsed(((NXOpen.GeometricUtilities.ModlAlongCurveAngle)GetAlongCurveAngle(GetTransform(cutCopyPasteBuilder))).AlongCurve, true);
		SetFormula2(GetExpression(GetAlongCurve(GetAlongCurveAngle(cutCopyPasteBuilder.Transform))), LookupString(5654));
		SetFormula2(GetExpression(((NXOpen.GeometricUtilities.ModlAlongCurveAngle)GetAlongCurveAngle(GetTransform(cutCopyPasteBuilder))).AlongCurve), LookupString(5654));
		SetAxisOption(GetMotionOrientXpress(cutCopyPasteBuilder.Transform), NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive);
		SetPlaneOption(((NXOpen.GeometricUtilities.ModlMotion)GetTransform(cutCopyPasteBuilder)).OrientXpress, NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive);
		// DistanceBetweenPoints is the motion used, and Move paste type means the copy is
		// displaced rather than left in place.
		SetMotionOption(GetTransform(cutCopyPasteBuilder), NXOpen.GeometricUtilities.ModlMotion.Options.DistanceBetweenPoints);
		SetPasteType(cutCopyPasteBuilder, NXOpen.Drafting.CutCopyPasteBuilder.TypePaste.Move);
		SetUpdateOption2(cutCopyPasteBuilder.Transform, SmartObject.UpdateOption.AfterModeling);
		// Limits the motion to the plane created above; this must come before InitPaste so the
		// paste is set up with the 2D restriction.
		SetMotionToTwoDimensions2(GetTransform(cutCopyPasteBuilder), plane);
		cutCopyPasteBuilder.InitPaste();
		SetIsLeaderSelection(GetCutCopyPasteLeader(cutCopyPasteBuilder), false);
		// Identity matrix, so the copy is translated with no rotation.
		Matrix3x3 rotationMatrix = default(Matrix3x3);
		rotationMatrix.Xx = 1.0;
		rotationMatrix.Xy = 0.0;
		rotationMatrix.Xz = 0.0;
		rotationMatrix.Yx = 0.0;
		rotationMatrix.Yy = 1.0;
		rotationMatrix.Yz = 0.0;
		rotationMatrix.Zx = 0.0;
		rotationMatrix.Zy = 0.0;
		rotationMatrix.Zz = 1.0;
		// Example: poi (10, 20, 5) gives a move of (10, 20, 0) from wherever the original sits.
		Vector3d direction = new Vector3d(poi.X, poi.Y, 0.0);
		SetMoveOnCommit3(GetCutCopyPasteLeader(cutCopyPasteBuilder), rotationMatrix, direction);
		// Commit performs the copy and move, and the builder is destroyed afterwards. The faceted
		// cleanup on the session runs last.
		CommitBuilder(cutCopyPasteBuilder);
		DestroyBuilder(cutCopyPasteBuilder);
		CleanUpFacetedFacesAndEdges2(session);
	}

	/// <summary>
	/// Explodes the custom symbol in the work view, picked at its own annotation origin, through a
	/// single commit-and-destroy of the smash builder.
	/// </summary>
	public void Smart(NXOpen.Annotations.CustomSymbol name)
	{
		NXOpen.Annotations.SmashCustomSymbolBuilder smashCustomSymbolBuilder = (NXOpen.Annotations.SmashCustomSymbolBuilder)CreateSmashCustomSymbolBuilder3(((NXOpen.Annotations.AnnotationManager)GetPartAnnotations(workPart)).CustomSymbols);
		((SelectDisplayableObjectList)GetSmashSymbol(smashCustomSymbolBuilder)).Add((DisplayableObject)name, (View)GetWorkView(GetViews(workPart)), GetAnnotationOrigin(name));
		((Builder)smashCustomSymbolBuilder).Commit();
		((Builder)smashCustomSymbolBuilder).Destroy();
	}

	/// <summary>
	/// Replaces the caller's dictionary with a new one built in ascending value order. The old
	/// dictionary object is left unchanged. Example: {"a":3, "b":1} is rebuilt by inserting "b"
	/// first, then "a".
	/// </summary>
	public static void Sort(ref Dictionary<string, int> dic)
	{
		// OrderBy is stable, so keys with equal values keep their original relative order. Keys
		// are already unique, so ToDictionary cannot hit a duplicate key.
		IOrderedEnumerable<KeyValuePair<string, int>> ordered = dic.OrderBy((KeyValuePair<string, int> kvp) => kvp.Value);
		dic = ordered.ToDictionary((KeyValuePair<string, int> kvp) => kvp.Key, (KeyValuePair<string, int> kvp) => kvp.Value);
	}

	/// <summary>
	/// Gouge-checks every operation in every array. It returns true only when none report gouges;
	/// otherwise it throws at the first gouging operation, so the false return is never reached by
	/// a caller.
	/// </summary>
	public bool GoveCheck(List<CAMObject[]> operlist)
	{
		bool result = true;
		foreach (CAMObject[] oper2 in operlist)
		{
			CAMObject[] array = oper2;
			foreach (CAMObject cAMObject in array)
			{
				// Every element must be an Operation, or this cast throws InvalidCastException
				// before any check runs.
				NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)cAMObject;
				Gove(operation);
				if (operation.GougeCheckStatus)
				{
					GougeCheckResults gougeCheckResults = operation.GougeCheckResults;
					// Results are read only when GougeCheckStatus is true. The message holds the
					// operation name and its gouge count, and the exception ends the whole scan.
					if (gougeCheckResults.NumberGouges > 0)
					{
						result = false;
						throw new Exception(operation.Name + " 存在" + gougeCheckResults.NumberGouges + "个筹覆盖。");
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Same checks as the array overload for a flat list: true when no operation has gouges, an
	/// exception at the first that does.
	/// </summary>
	public bool GoveCheck(List<CAMObject> opers)
	{
		bool result = true;
		foreach (CAMObject oper in opers)
		{
			NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)oper;
			Gove(operation);
			if (operation.GougeCheckStatus)
			{
				GougeCheckResults gougeCheckResults = operation.GougeCheckResults;
				if (gougeCheckResults.NumberGouges > 0)
				{
					result = false;
					throw new Exception(operation.Name + " 存在" + gougeCheckResults.NumberGouges + "个筹覆盖。");
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Runs one gouge check on a single CAM object, without stopping at the limit or pausing at the
	/// first gouge. The results are left on the operation for the caller to read.
	/// </summary>
	public void Gove(CAMObject oper)
	{
		CAMObject[] objects = new CAMObject[1];
		objects[0] = oper;
		// The builder takes an array, so the single object is wrapped in a one-element array.
		GougeCheckBuilder gougeCheckBuilder = (GougeCheckBuilder)CreateGougeCheckBuilder6(GetCamSetup(workPart), objects);
		SetStopWhenLimitReached(gougeCheckBuilder, false);
		SetPauseOnFirstGouge(gougeCheckBuilder, false);
		CommitBuilder(gougeCheckBuilder);
		((Builder)gougeCheckBuilder).Destroy();
	}

	/// <summary>
	/// Runs once, before the first use of the class. An exception thrown here makes the whole type
	/// unusable for the rest of the process.
	/// </summary>
	static 后处理程式单FORNX1926()
	{
		InitializeLicenseA();
		InitializeHelpers();
		InitializeLicenseB();
		// Validation runs only after both license steps and the helper setup have finished, in
		// this order.
		ValidateLicense(Type.GetTypeFromHandle(GetTypeHandleFromToken(33554677)));
	}

	internal static void InitializeHelpers()
	{
		Resources2.StringTable.tmZ7eFaeQH();
	}

	internal static void InvokeSecondaryInit()
	{
		ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
	}

	/// <summary>
	/// Each wrapper from here on casts its object arguments and forwards one call. Passing an
	/// object of the wrong type throws InvalidCastException at the cast.
	/// </summary>
	internal static object GetParts(object obj) => ((NXOpen.Session)obj).Parts;

	internal static object GetWorkPart(object parts) => ((NXOpen.PartCollection)parts).Work;

	internal static object GetUI()
	{
		return NXOpen.UI.GetUI();
	}

	internal static object GetJournalManager(object obj) => ((NXOpen.Session)obj).JournalManager;

	internal static void SetPauseJournal(object journalManager, bool value) => ((NXOpen.JournalManager)journalManager).PauseJournal = value;

	internal static object CreateDialog11(object ui, object dialogName) => ((NXOpen.UI)ui).CreateDialog((string)dialogName);

	internal static void AddApplyHandler10(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);

	internal static void AddOkHandler10(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)handler);

	internal static void AddFilterHandler2(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddFilterHandler((NXOpen.BlockStyler.BlockDialog.Filter)handler);

	/// <summary>
	/// Returns the entry for the given id from the string table, cast to string.
	/// </summary>
	internal static string LookupString(int id)
	{
		return (string)Resources2.StringTable.cCl7oumwfb(id);
	}

	internal static object GetEnvironmentVariable(object variable)
	{
		return System.Environment.GetEnvironmentVariable((string)variable);
	}

	internal static object ConcatStrings(object first, object second)
	{
		return string.Concat((string)first, (string)second);
	}

	/// <summary>
	/// Reports whether the shared Instance has been set, so callers can tell before using
	/// GetInstance.
	/// </summary>
	internal static bool IsInstanceNull() => Instance == null;

	internal static 后处理程式单FORNX1926 GetInstance() => Instance;

	internal static NXOpen.UIStyler.DialogResponse ShowDialog(object dialog) => ((后处理程式单FORNX1926)dialog).Show();

	internal static int ApplyDialog(object dialog, DialogArgs args) => ((后处理程式单FORNX1926)dialog).apply(args);

	internal static object GetNXMessageBox(object ui) => ((NXOpen.UI)ui).NXMessageBox;

	internal static void DisposeDialog(object dialog) => ((后处理程式单FORNX1926)dialog).Dispose();

	internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType type, object message) => ((NXOpen.NXMessageBox)messageBox).Show((string)title, type, (string)message);

	/// <summary>
	/// Disposing ends the transient object, so the wrapped reference must not be used afterwards.
	/// </summary>
	internal static void DisposeObject2(object obj) => ((NXOpen.TransientObject)obj).Dispose();

	internal static void WriteListingLine(object listingWindow, object line) => ((NXOpen.ListingWindow)listingWindow).WriteLine((string)line);

	internal static object GetTopBlock(object dialog) => ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;

	internal static object FindBlock13(object block, object blockName) => ((NXOpen.BlockStyler.CompositeBlock)block).FindBlock((string)blockName);

	internal static void AddSelectFilter(object selectObject, int type, int subtype, int detail) => ((NXOpen.BlockStyler.SelectObject)selectObject).AddFilter(type, subtype, detail);

	internal static object GetUiOnt(object ufSession) => ((NXOpen.UF.UFSession)ufSession).UiOnt;

	internal static object GetObjectManager4(object baseSession) => ((NXOpen.Utilities.BaseSession)baseSession).GetObjectManager();

	internal static object ToNcGroupArray(object list) => ((List<NXOpen.CAM.NCGroup>)list).ToArray();

	internal static void SetSelectedObjects4(object selectObject, object objects) => ((NXOpen.BlockStyler.SelectObject)selectObject).SetSelectedObjects((NXOpen.TaggedObject[])objects);

	internal static object GetName(object obj) => ((NXOpen.NXObject)obj).Name;

	/// <summary>
	/// Uses the string equality operator, which compares ordinally; two nulls count as equal here.
	/// </summary>
	internal static bool NotEqualStrings(object first, object second)
	{
		return (string)first != (string)second;
	}

	internal static object GetParentGroup(object group) => ((NXOpen.CAM.NCGroup)group).GetParent();

	internal static int GetDictionaryCount(object dictionary) => ((Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>)dictionary).Count;

	internal static int GetListCount(object list) => ((List<NXOpen.CAM.NCGroup>)list).Count;

	internal static bool GetToggleValue(object toggle) => ((NXOpen.BlockStyler.Toggle)toggle).Value;

	internal static void SetBlockEnable(object block, bool value) => ((NXOpen.BlockStyler.UIBlock)block).Enable = value;

	internal static void SetEnumerationValue(object enumeration, object value) => ((NXOpen.BlockStyler.Enumeration)enumeration).ValueAsString = (string)value;

	internal static void SetExpanded(object block, bool value) => ((NXOpen.BlockStyler.UIBlock)block).Expanded = value;

	internal static void SetListSelectedItems(object listBox, object items) => ((NXOpen.BlockStyler.ListBox)listBox).SetSelectedItems((int[])items);

	internal static void SetBlockShow(object block, bool value) => ((NXOpen.BlockStyler.UIBlock)block).Show = value;

	internal static Point3d GetOrigin(object csys) => ((NXOpen.CoordinateSystem)csys).Origin;

	/// <summary>
	/// All array arguments must be allocated by the caller. The UF call writes the 4x4 transform
	/// between the two coordinate systems into matrix.
	/// </summary>
	internal static void TransformCsys(object mtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix) => ((NXOpen.UF.UFMtx4)mtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);

	internal static object GetMtx4(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Mtx4;

	internal static void Vec3Multiply2(object mtx4, object vector, object matrix, object result) => ((NXOpen.UF.UFMtx4)mtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);

	/// <summary>
	/// Fills the array from the data of the given static field; the array's element type and length
	/// must match that data.
	/// </summary>
	internal static void InitializeArray(object array, RuntimeFieldHandle field)
	{
		System.Runtime.CompilerServices.RuntimeHelpers.InitializeArray((Array)array, field);
	}

	internal static object ToBodyArray(object bodies) => ((NXOpen.BodyCollection)bodies).ToArray();

	internal static bool IsBlanked(object obj) => ((NXOpen.DisplayableObject)obj).IsBlanked;

	internal static object GetLayers(object part) => ((NXOpen.BasePart)part).Layers;

	internal static object GetModl(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Modl;

	internal static Tag GetTag(object obj) => ((NXOpen.TaggedObject)obj).Tag;

	/// <summary>
	/// The UF call writes into caller-allocated arrays: the minimum corner, a 3x3 array of box
	/// directions and the three extents along them.
	/// </summary>
	internal static void AskBoundingBoxExact3(object modl, Tag objectTag, Tag csysTag, object minCorner, object directions, object distances) => ((NXOpen.UF.UFModl)modl).AskBoundingBoxExact(objectTag, csysTag, (double[])minCorner, (double[,])directions, (double[])distances);

	internal static object GetCurves(object part) => ((NXOpen.BasePart)part).Curves;

	internal static object ToCurveArray(object curves) => ((NXOpen.CurveCollection)curves).ToArray();

	internal static object GetBodies(object part) => ((NXOpen.Part)part).Bodies;

	internal static Matrix3x3 GetMatrixElement(object matrix) => ((NXOpen.NXMatrix)matrix).Element;

	internal static object GetOrientation(object csys) => ((NXOpen.CoordinateSystem)csys).Orientation;

	internal static int GetLayer(object obj) => ((NXOpen.DisplayableObject)obj).Layer;

	internal static int GetOrientGeometryCount(object dictionary) => ((Dictionary<NXOpen.CAM.OrientGeometry, List<OrientGroup>>)dictionary).Count;

	internal static int GetOrientGroupCount(object list) => ((List<OrientGroup>)list).Count;

	internal static object GetDraftingSheets(object part) => ((NXOpen.Part)part).DraftingDrawingSheets;

	internal static object GetCurrentSheet(object sheets) => ((NXOpen.Drawings.DraftingDrawingSheetCollection)sheets).CurrentDrawingSheet;

	internal static object GetSheetDraftingViews(object sheet) => ((NXOpen.Drawings.DrawingSheet)sheet).GetDraftingViews();

	internal static object GetDraw(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Draw;

	/// <summary>
	/// Sets a manual bounding rectangle on the drafting view with the given tag, using the values
	/// in rect.
	/// </summary>
	internal static void DefineViewRect(object draw, Tag viewTag, object rect) => ((NXOpen.UF.UFDraw)draw).DefineViewManualRect(viewTag, (double[])rect);

	internal static object GetDraftingViews2(object part) => ((NXOpen.Part)part).DraftingViews;

	internal static void UpdateSheetsAndViews(object views, object objects) => ((NXOpen.Drawings.DraftingViewCollection)views).UpdateSheetsAndViews((NXOpen.NXObject[])objects);

	internal static object GetFeatures(object part) => ((NXOpen.BasePart)part).Features;

	internal static object GetCoordinateSystems(object part) => ((NXOpen.BasePart)part).CoordinateSystems;

	internal static object ToCsysArray(object csyses) => ((NXOpen.CoordinateSystemCollection)csyses).ToArray();

	internal static object GetFeatureType(object feature) => ((NXOpen.Features.Feature)feature).FeatureType;

	/// <summary>
	/// Same operator comparison as NotEqualStrings, with the opposite result.
	/// </summary>
	internal static bool EqualStrings(object first, object second)
	{
		return (string)first == (string)second;
	}

	internal static object CreateDatumCsysBuilder3(object features, object feature) => ((NXOpen.Features.FeatureCollection)features).CreateDatumCsysBuilder((NXOpen.Features.Feature)feature);

	internal static object GetCsys(object builder) => ((NXOpen.Features.DatumCsysBuilder)builder).Csys;

	internal static void Blank2(object obj) => ((NXOpen.DisplayableObject)obj).Blank();

	internal static bool GetEnable(object block) => ((NXOpen.BlockStyler.UIBlock)block).Enable;

	internal static object GetSelectedItemString(object listBox) => ((NXOpen.BlockStyler.ListBox)listBox).SelectedItemString;

	internal static object GetListItems2(object listBox) => ((NXOpen.BlockStyler.ListBox)listBox).GetListItems();

	internal static object GetMembers2(object group) => ((NXOpen.CAM.NCGroup)group).GetMembers();

	internal static object ToCamObjectArray(object list) => ((List<NXOpen.CAM.CAMObject>)list).ToArray();

	internal static object GetStringValue(object block) => ((NXOpen.BlockStyler.StringBlock)block).Value;

	internal static object ConcatStringArray(object values)
	{
		return string.Concat((string[])values);
	}

	internal static void SetOutputBallCenter(object setup, bool value) => ((NXOpen.CAM.CAMSetup)setup).OutputBallCenter = value;

	internal static object GetCamSetup(object part) => ((NXOpen.Part)part).CAMSetup;

	/// <summary>
	/// Posts the given CAM objects with the named postprocessor to outputFile, passing through the
	/// units, warning and review-tool settings.
	/// </summary>
	internal static void PostprocessWithSetting2(object setup, object objects, object postName, object outputFile, NXOpen.CAM.CAMSetup.OutputUnits units, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning outputWarning, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool reviewTool) => ((NXOpen.CAM.CAMSetup)setup).PostprocessWithSetting((NXOpen.CAM.CAMObject[])objects, (string)postName, (string)outputFile, units, outputWarning, reviewTool);

	/// <summary>
	/// The result depends on the runtime: the system ANSI code page on .NET Framework, UTF-8 on
	/// .NET Core.
	/// </summary>
	internal static object GetDefaultEncoding()
	{
		return Encoding.Default;
	}

	internal static object ReadLine5(object reader) => ((TextReader)reader).ReadLine();

	internal static int GetIntegerValue(object block) => ((NXOpen.BlockStyler.IntegerBlock)block).Value;

	internal static object GetValueAsString(object enumeration) => ((NXOpen.BlockStyler.Enumeration)enumeration).ValueAsString;
}
