/*
 * Wraps NX Open, UF, CAM, BlockStyler, regex, file and collection operations behind static methods
 * that take loosely typed object arguments. Most methods cast each argument to the concrete type
 * they need and then make one call or one property access, returning the result boxed as object or
 * as a value type. A getter's result is usually the input of another wrapper here, so callers
 * chain them: session to module, part to collection, builder to sub-builder to setter. The class
 * holds no state of its own, so any order comes from the NX calls themselves, such as builder
 * commit before destroy or MoveNext before Current. A wrong argument type throws
 * InvalidCastException at the cast, and a null gets through a reference cast only to fail when its
 * member is used.
 */
using System;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System.Collections.Generic;
using System.IO;

using NXOpen.Utilities;
using NXOpen.BlockStyler;

using NXOpen.Features;


using System.Text.RegularExpressions;
using NXOpen.Annotations;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Windows.Forms;
using NXOpen.Drafting;
using DraftingManager = NXOpen.Drawings.DraftingManager;
using System.Management;
using System.Collections;
using System.Runtime.CompilerServices;

public partial class 后处理程式单FORNX1872

 {

    /// <summary>
    /// Returns the part's color visualization settings as object, so callers never name the
    /// NXOpen.Preferences type.
    /// </summary>
    internal static object GetColorSettingVisualization(object preferences)
    {
        NXOpen.Preferences.PartPreferences partPreferences = (NXOpen.Preferences.PartPreferences)preferences;
        return partPreferences.ColorSettingVisualization;
    }

    /// <summary>
    /// Returns the UF display module, which SetDispColor and LoadDispColorTable take as their first
    /// argument.
    /// </summary>
    internal static object GetUfDisp(object session)
    {
        UFSession ufSession = (UFSession)session;
        return ufSession.Disp;
    }

    internal static void SetDispColor(object disp, int colorNumber, int model, object name, object values)
    {
        UFDisp ufDisp = (UFDisp)disp;
        ufDisp.SetColor(colorNumber, model, (string)name, (double[])values);
    }

    /// <summary>
    /// Loads the color table, so entries changed through SetDispColor are put into effect from this
    /// call on.
    /// </summary>
    internal static void LoadDispColorTable(object disp)
    {
        UFDisp ufDisp = (UFDisp)disp;
        ufDisp.LoadColorTable();
    }

    /// <summary>
    /// Math.Abs on a double cannot overflow: -2.5 gives 2.5, and NaN stays NaN.
    /// </summary>
    internal static double AbsoluteValue(double value)
    {
        return Math.Abs(value);
    }

    /// <summary>
    /// The argument must be exactly a List&lt;GroupInfo&gt;; any other collection of GroupInfo
    /// fails the cast.
    /// </summary>
    internal static int GetGroupCount(object groups)
    {
        List<GroupInfo> list = (List<GroupInfo>)groups;
        return list.Count;
    }

    /// <summary>
    /// Math.Pow rules apply: (2, 3) gives 8 and (9, 0.5) gives 3, but a negative base with a
    /// fractional exponent, such as (-8, 1.0/3), gives NaN rather than -2.
    /// </summary>
    internal static double RaiseToPower(double value, double exponent)
    {
        return Math.Pow(value, exponent);
    }

    /// <summary>
    /// Passes both vectors unchanged and in the same order to GetVec_CrossProduct and returns its
    /// result as is.
    /// </summary>
    internal static Vector3d CrossProductVector(Vector3d vec1, Vector3d vec2)
    {
        return GetVec_CrossProduct(vec1, vec2);
    }

    /// <summary>
    /// Returns the part's drawing sheet collection, the input GetCurrentDrawingSheet expects.
    /// </summary>
    internal static object GetDraftingDrawingSheets(object part)
    {
        Part workPart = (Part)part;
        return workPart.DraftingDrawingSheets;
    }

    /// <summary>
    /// Reads the collection's current sheet; that result is what GetSheetDraftingViews takes.
    /// </summary>
    internal static object GetCurrentDrawingSheet(object sheets)
    {
        NXOpen.Drawings.DraftingDrawingSheetCollection sheetCollection = (NXOpen.Drawings.DraftingDrawingSheetCollection)sheets;
        return sheetCollection.CurrentDrawingSheet;
    }

    /// <summary>
    /// Accepts any TaggedObjectCollection, such as the sheets, views or dimensions returned by
    /// getters here. Drive the result with MoveNextEnumerator and read items with
    /// GetEnumeratorCurrent.
    /// </summary>
    internal static object GetTaggedObjectEnumerator(object collection)
    {
        TaggedObjectCollection taggedObjects = (TaggedObjectCollection)collection;
        return taggedObjects.GetEnumerator();
    }

    /// <summary>
    /// The returned id is what DoUpdate2 and DeleteSessionUndoMark take; a non-string name fails at
    /// the cast before NX is called.
    /// </summary>
    internal static Session.UndoMarkId SetSessionUndoMark(object session, Session.MarkVisibility visibility, object name)
    {
        Session theSession = (Session)session;
        return theSession.SetUndoMark(visibility, (string)name);
    }

    /// <summary>
    /// Returns the update manager that DoUpdate2 and AddObjectsToDeleteList3 cast to Update.
    /// </summary>
    internal static object GetUpdateManager(object session)
    {
        Session theSession = (Session)session;
        return theSession.UpdateManager;
    }

    /// <summary>
    /// Runs the update for the given mark and returns DoUpdate's integer result unchanged. The
    /// usual order is: set a mark, queue deletions with AddObjectsToDeleteList3, update with that
    /// mark, then delete the mark.
    /// </summary>
    internal static int DoUpdate2(object updateManager, Session.UndoMarkId markId)
    {
        Update update = (Update)updateManager;
        return update.DoUpdate(markId);
    }

    /// <summary>
    /// Deletes the undo mark with this id; name is cast to string and passed along with it.
    /// </summary>
    internal static void DeleteSessionUndoMark(object session, Session.UndoMarkId markId, object name)
    {
        Session theSession = (Session)session;
        theSession.DeleteUndoMark(markId, (string)name);
    }

    /// <summary>
    /// Must be called, and must return true, before GetEnumeratorCurrent reads an item; false means
    /// the sequence is finished.
    /// </summary>
    internal static bool MoveNextEnumerator(object enumerator)
    {
        IEnumerator items = (IEnumerator)enumerator;
        return items.MoveNext();
    }

    /// <summary>
    /// Accepts any IDisposable; an argument that is not disposable throws InvalidCastException
    /// instead of being skipped.
    /// </summary>
    internal static void DisposeObject2(object disposable)
    {
        IDisposable item = (IDisposable)disposable;
        item.Dispose();
    }

    /// <summary>
    /// Replaces every occurrence: ("a.b.c", ".", "_") gives "a_b_c". A null or empty oldValue
    /// throws, and a null newValue removes the matches.
    /// </summary>
    internal static object ReplaceText(object text, object oldValue, object newValue)
    {
        string source = (string)text;
        return source.Replace((string)oldValue, (string)newValue);
    }

    internal static void SetObjectName(object nxObject, object name)
    {
        NXObject item = (NXObject)nxObject;
        item.SetName((string)name);
    }

    /// <summary>
    /// Returns only the views placed on this one sheet, unlike GetPartDraftingViews, which returns
    /// the view collection of the whole part.
    /// </summary>
    internal static object GetSheetDraftingViews(object sheet)
    {
        NXOpen.Drawings.DrawingSheet drawingSheet = (NXOpen.Drawings.DrawingSheet)sheet;
        return drawingSheet.GetDraftingViews();
    }

    /// <summary>
    /// Returns the UF view module that MapModelToDrawing2 casts.
    /// </summary>
    internal static object GetUfView(object session)
    {
        UFSession ufSession = (UFSession)session;
        return ufSession.View;
    }

    /// <summary>
    /// Both point arguments must be double[]. The mapped drawing coordinates are written into
    /// drawingPoint, which the caller allocates beforehand; nothing is returned.
    /// </summary>
    internal static void MapModelToDrawing2(object view, Tag viewTag, object modelPoint, object drawingPoint)
    {
        UFView ufView = (UFView)view;
        ufView.MapModelToDrawing(viewTag, (double[])modelPoint, (double[])drawingPoint);
    }

    /// <summary>
    /// Returns the UF drafting module that SetBorderDisplay2 and AskViewBorders2 cast.
    /// </summary>
    internal static object GetUfDraw(object session)
    {
        UFSession ufSession = (UFSession)session;
        return ufSession.Draw;
    }

    /// <summary>
    /// Takes no view or sheet argument, so the border display setting is not tied to one view.
    /// </summary>
    internal static void SetBorderDisplay2(object draw, bool display)
    {
        UFDraw ufDraw = (UFDraw)draw;
        ufDraw.SetBorderDisplay(display);
    }

    /// <summary>
    /// Fills the caller's preallocated double[] with the border of the given view instead of
    /// returning a new array.
    /// </summary>
    internal static void AskViewBorders2(object draw, Tag viewTag, object borders)
    {
        UFDraw ufDraw = (UFDraw)draw;
        ufDraw.AskViewBorders(viewTag, (double[])borders);
    }

    /// <summary>
    /// Returns the part's file path as recorded by NX.
    /// </summary>
    internal static object GetFullPath(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.FullPath;
    }

    /// <summary>
    /// Null elements count as empty, so {"a", null, "b"} gives "ab"; a null array throws
    /// ArgumentNullException.
    /// </summary>
    internal static object ConcatStrings(object values)
    {
        return string.Concat((string[])values);
    }

    /// <summary>
    /// List&lt;T&gt;.ToArray copies, so later changes to the list do not reach the returned
    /// double[], which is the form SetDispColor and similar casts need.
    /// </summary>
    internal static object ToDoubleArray(object values)
    {
        List<double> list = (List<double>)values;
        return list.ToArray();
    }

    /// <summary>
    /// Sets the drafting manager's template instantiation complete flag to the given value.
    /// </summary>
    internal static void SetTemplateInstantiationComplete(object manager, bool complete)
    {
        DraftingManager draftingManager = (DraftingManager)manager;
        draftingManager.SetTemplateInstantiationIsComplete(complete);
    }

    /// <summary>
    /// Current of a non-generic IEnumerator is object, so callers cast it themselves. Reading it
    /// before a successful MoveNextEnumerator, or after one returned false, is invalid.
    /// </summary>
    internal static object GetEnumeratorCurrent(object enumerator)
    {
        IEnumerator items = (IEnumerator)enumerator;
        return items.Current;
    }

    /// <summary>
    /// objects must be a TaggedObject[], not a list. The objects are only queued here; the deletion
    /// is carried out by a following DoUpdate2.
    /// </summary>
    internal static int AddObjectsToDeleteList3(object updateManager, object objects)
    {
        Update update = (Update)updateManager;
        return update.AddObjectsToDeleteList((TaggedObject[])objects);
    }

    /// <summary>
    /// Returns local time, not UTC.
    /// </summary>
    internal static DateTime GetCurrentTime()
    {
        return DateTime.Now;
    }

    internal static void EnterDraftingApplication2(object manager)
    {
        DraftingManager draftingManager = (DraftingManager)manager;
        draftingManager.EnterDraftingApplication();
    }

    /// <summary>
    /// Gives an existing mark id that can be used with DoUpdate2 in place of a newly created one.
    /// </summary>
    internal static Session.UndoMarkId GetNewestVisibleUndoMark(object session)
    {
        Session theSession = (Session)session;
        return theSession.NewestVisibleUndoMark;
    }

    /// <summary>
    /// Returns the UI object for the running NX session.
    /// </summary>
    internal static object GetUserInterface()
    {
        return UI.GetUI();
    }

    /// <summary>
    /// Keeps only the message text; the stack trace and any inner exception are dropped.
    /// </summary>
    internal static object GetExceptionMessage(object exception)
    {
        Exception error = (Exception)exception;
        return error.Message;
    }

    /// <summary>
    /// Uses a single argument: ("Sheet {0}", 3) gives "Sheet 3", while a placeholder such as {1}
    /// throws FormatException.
    /// </summary>
    internal static object FormatString(object format, object argument)
    {
        return string.Format((string)format, argument);
    }

    internal static int GetDoubleListCount(object values)
    {
        List<double> list = (List<double>)values;
        return list.Count;
    }

    /// <summary>
    /// Returns the whole part's drafting views, as opposed to the views of one sheet.
    /// </summary>
    internal static object GetPartDraftingViews(object part)
    {
        Part workPart = (Part)part;
        return workPart.DraftingViews;
    }

    /// <summary>
    /// Returns the part's dimension collection, which can be walked with GetTaggedObjectEnumerator.
    /// </summary>
    internal static object GetPartDimensions(object part)
    {
        Part workPart = (Part)part;
        return workPart.Dimensions;
    }

    /// <summary>
    /// Acts on the baseline sub-builder returned by GetBaseOrdinateBaseline, not on the ordinate
    /// builder itself.
    /// </summary>
    internal static void SetOrdinateActivateBaseline(object builder, bool activate)
    {
        OrdinateBaselineBuilder baselineBuilder = (OrdinateBaselineBuilder)builder;
        baselineBuilder.ActivateBaseline = activate;
    }

    /// <summary>
    /// The result is what SetOrdinateActivateBaseline and SetActivatePerpendicular cast to
    /// OrdinateBaselineBuilder.
    /// </summary>
    internal static object GetBaseOrdinateBaseline(object builder)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        return ordinateBuilder.Baseline;
    }

    internal static void SetActivatePerpendicular(object builder, bool activate)
    {
        OrdinateBaselineBuilder baselineBuilder = (OrdinateBaselineBuilder)builder;
        baselineBuilder.ActivatePerpendicular = activate;
    }

    /// <summary>
    /// The result feeds SetInferRelativeToGeometry2, GetOriginPlane and GetOriginBuilderOrigin.
    /// </summary>
    internal static object GetBaseOrdinateOrigin(object builder)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        return ordinateBuilder.Origin;
    }

    internal static void SetInferRelativeToGeometry2(object builder, bool infer)
    {
        OriginBuilder originBuilder = (OriginBuilder)builder;
        originBuilder.SetInferRelativeToGeometry(infer);
    }

    /// <summary>
    /// Returns the plane sub-builder whose method SetPlaneMethod sets.
    /// </summary>
    internal static object GetOriginPlane(object builder)
    {
        OriginBuilder originBuilder = (OriginBuilder)builder;
        return originBuilder.Plane;
    }

    internal static void SetPlaneMethod(object builder, NXOpen.Annotations.PlaneBuilder.PlaneMethodType method)
    {
        NXOpen.Annotations.PlaneBuilder planeBuilder = (NXOpen.Annotations.PlaneBuilder)builder;
        planeBuilder.PlaneMethod = method;
    }

    /// <summary>
    /// Returns the style hub; GetDimensionStyle, GetLineArrowStyle, GetLetteringStyle and
    /// GetOrdinateStyleSettings each take this result.
    /// </summary>
    internal static object GetBaseOrdinateStyle(object builder)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        return ordinateBuilder.Style;
    }

    internal static object GetDimensionStyle(object builder)
    {
        StyleBuilder styleBuilder = (StyleBuilder)builder;
        return styleBuilder.DimensionStyle;
    }

    internal static object GetLineArrowStyle(object builder)
    {
        StyleBuilder styleBuilder = (StyleBuilder)builder;
        return styleBuilder.LineArrowStyle;
    }

    /// <summary>
    /// Returns the part's color manager, the input FindColor casts.
    /// </summary>
    internal static object GetPartColors(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.Colors;
    }

    /// <summary>
    /// Looks up a color by name. The result is what the color setters below cast to NXColor.
    /// </summary>
    internal static object FindColor(object colorManager, object name)
    {
        ColorManager colors = (ColorManager)colorManager;
        return colors.Find((string)name);
    }

    /// <summary>
    /// Like the other setters here, this changes only the builder's pending values; nothing reaches
    /// the part until CommitBuilder.
    /// </summary>
    internal static void SetFirstArrowLineColor(object builder, object color)
    {
        LineArrowStyleBuilder lineArrowBuilder = (LineArrowStyleBuilder)builder;
        lineArrowBuilder.FirstArrowLineColor = (NXColor)color;
    }

    internal static void SetFirstExtensionLineColor(object builder, object color)
    {
        LineArrowStyleBuilder lineArrowBuilder = (LineArrowStyleBuilder)builder;
        lineArrowBuilder.FirstExtensionLineColor = (NXColor)color;
    }

    internal static void SetSecondExtensionLineColor(object builder, object color)
    {
        LineArrowStyleBuilder lineArrowBuilder = (LineArrowStyleBuilder)builder;
        lineArrowBuilder.SecondExtensionLineColor = (NXColor)color;
    }

    /// <summary>
    /// Returns the font's index in the collection; that int is what the three lettering font
    /// setters take.
    /// </summary>
    internal static int AddFontToCollection(object fonts, object fontName, NXOpen.FontCollection.Type fontType)
    {
        FontCollection fontCollection = (FontCollection)fonts;
        return fontCollection.AddFont((string)fontName, fontType);
    }

    /// <summary>
    /// Expects a font index as returned by AddFontToCollection, not a font name.
    /// </summary>
    internal static void SetDimensionTextFont(object builder, int font)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.DimensionTextFont = font;
    }

    /// <summary>
    /// Returns the lettering sub-builder that the text font, color and factor setters cast.
    /// </summary>
    internal static object GetLetteringStyle(object builder)
    {
        StyleBuilder styleBuilder = (StyleBuilder)builder;
        return styleBuilder.LetteringStyle;
    }

    internal static void SetAppendedTextFont(object builder, int font)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.AppendedTextFont = font;
    }

    internal static void SetToleranceTextFont(object builder, int font)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.ToleranceTextFont = font;
    }

    /// <summary>
    /// color must already be an NXColor object, for example the one FindColor returns.
    /// </summary>
    internal static void SetAppendedTextColor(object builder, object color)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.AppendedTextColor = (NXColor)color;
    }

    internal static void SetGeneralTextColor(object builder, object color)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.GeneralTextColor = (NXColor)color;
    }

    internal static void SetToleranceTextColor(object builder, object color)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.ToleranceTextColor = (NXColor)color;
    }

    /// <summary>
    /// Writes the factor as given; this wrapper does not check its range.
    /// </summary>
    internal static void SetDimensionTextCharSpaceFactor(object builder, double factor)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.DimensionTextCharSpaceFactor = factor;
    }

    internal static void SetDimensionTextAspectRatio(object builder, double ratio)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.DimensionTextAspectRatio = ratio;
    }

    internal static void SetDimLineSpaceFactor(object builder, double factor)
    {
        LetteringStyleBuilder letteringBuilder = (LetteringStyleBuilder)builder;
        letteringBuilder.DimLineSpaceFactor = factor;
    }

    /// <summary>
    /// Returns the ordinate style sub-builder used by the display, name style, orientation and
    /// dogleg setters.
    /// </summary>
    internal static object GetOrdinateStyleSettings(object builder)
    {
        StyleBuilder styleBuilder = (StyleBuilder)builder;
        return styleBuilder.OrdinateStyle;
    }

    internal static void SetDisplayDimensionLine(object builder, NXOpen.Annotations.OrdinateLineArrowDisplayOption option)
    {
        OrdinateStyleBuilder ordinateStyle = (OrdinateStyleBuilder)builder;
        ordinateStyle.DisplayDimensionLine = option;
    }

    internal static void SetDisplayZeroAtBaseline(object builder, bool display)
    {
        OrdinateStyleBuilder ordinateStyle = (OrdinateStyleBuilder)builder;
        ordinateStyle.DisplayZeroAtBaseline = display;
    }

    /// <summary>
    /// Sets the number of decimal places shown for angular values, for example 2 for two places.
    /// </summary>
    internal static void SetAngularDimensionValuePrecision(object builder, int precision)
    {
        DimensionStyleBuilder dimensionStyle = (DimensionStyleBuilder)builder;
        dimensionStyle.AngularDimensionValuePrecision = precision;
    }

    /// <summary>
    /// Sets the decimal places for linear dimension values, separate from the angular setting
    /// above.
    /// </summary>
    internal static void SetDimensionValuePrecision(object builder, int precision)
    {
        DimensionStyleBuilder dimensionStyle = (DimensionStyleBuilder)builder;
        dimensionStyle.DimensionValuePrecision = precision;
    }

    internal static void SetDisplayNameStyle(object builder, NXOpen.Annotations.OrdinateOriginDisplayOption option)
    {
        OrdinateStyleBuilder ordinateStyle = (OrdinateStyleBuilder)builder;
        ordinateStyle.DisplayNameStyle = option;
    }

    internal static void SetOrdinateTextOrientation(object builder, NXOpen.Annotations.TextOrientation orientation)
    {
        OrdinateStyleBuilder ordinateStyle = (OrdinateStyleBuilder)builder;
        ordinateStyle.OrdinateTextOrientation = orientation;
    }

    internal static void SetDoglegCreationOption(object builder, NXOpen.Annotations.OrdinateDoglegCreationOption option)
    {
        OrdinateStyleBuilder ordinateStyle = (OrdinateStyleBuilder)builder;
        ordinateStyle.DoglegCreationOption = option;
    }

    internal static object GetPartPoints(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.Points;
    }

    /// <summary>
    /// Creates a point at the given coordinates in the part's point collection and returns it.
    /// </summary>
    internal static object CreatePoint4(object points, Point3d coordinates)
    {
        PointCollection pointCollection = (PointCollection)points;
        return pointCollection.CreatePoint(coordinates);
    }

    /// <summary>
    /// Removes the object's view dependency, so it is no longer tied to one view.
    /// </summary>
    internal static void RemoveViewDependency3(object displayable)
    {
        DisplayableObject displayableObject = (DisplayableObject)displayable;
        displayableObject.RemoveViewDependency();
    }

    /// <summary>
    /// Returns the selection object for the ordinate origin, which SetSelectionValue or
    /// SetSelectionValueInView fills.
    /// </summary>
    internal static object GetOrdinateOriginPoint(object builder)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        return ordinateBuilder.OrdinateOrigin;
    }

    /// <summary>
    /// Full snap form: the selected object, view and point come first, then the snap object, view
    /// and point. Both view arguments are cast to NXOpen.View.
    /// </summary>
    internal static void SetSelectionValue(object selection, InferSnapType.SnapType snapType, object selectedObject, object selectedView, Point3d point, object snapObject, object snapView, Point3d snapPoint)
    {
        SelectDisplayableObject selectObject = (SelectDisplayableObject)selection;
        selectObject.SetValue(snapType, (DisplayableObject)selectedObject, (NXOpen.View)selectedView, point, (DisplayableObject)snapObject, (NXOpen.View)snapView, snapPoint);
    }

    /// <summary>
    /// margin must be an OrdinateMargin object; the builder takes it as its active horizontal
    /// margin.
    /// </summary>
    internal static void SetActiveHorizontalMargin(object builder, object margin)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        ordinateBuilder.ActiveHorizontalMargin = (OrdinateMargin)margin;
    }

    /// <summary>
    /// Returns the builder's list of associativities for its second object.
    /// </summary>
    internal static object GetSecondAssociativities(object builder)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        return ordinateBuilder.SecondAssociativities;
    }

    internal static object GetOriginBuilderOrigin(object builder)
    {
        OriginBuilder originBuilder = (OriginBuilder)builder;
        return originBuilder.Origin;
    }

    /// <summary>
    /// Gives the point where NX places the inferred vertical margin;
    /// SetHorizontalInferredMarginLocation does the same for the horizontal margin.
    /// </summary>
    internal static void SetVerticalInferredMarginLocation(object builder, Point3d location)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        ordinateBuilder.VerticalInferredMarginLocation = location;
    }

    internal static void SetLeaderOrientation(object builder, LeaderSide side)
    {
        LineArrowStyleBuilder lineArrowBuilder = (LineArrowStyleBuilder)builder;
        lineArrowBuilder.LeaderOrientation = side;
    }

    /// <summary>
    /// Short form without snap data: it sets only the object, the view and the pick point.
    /// </summary>
    internal static void SetSelectionValueInView(object selection, object selectedObject, object selectedView, Point3d point)
    {
        SelectDisplayableObject selectObject = (SelectDisplayableObject)selection;
        selectObject.SetValue((DisplayableObject)selectedObject, (NXOpen.View)selectedView, point);
    }

    internal static void SetHorizontalInferredMarginLocation(object builder, Point3d location)
    {
        BaseOrdinateDimensionBuilder ordinateBuilder = (BaseOrdinateDimensionBuilder)builder;
        ordinateBuilder.HorizontalInferredMarginLocation = location;
    }

    /// <summary>
    /// Commits the builder's pending values and returns the object NX creates. Read anything needed
    /// from the builder before DestroyBuilder.
    /// </summary>
    internal static object CommitBuilder(object builder)
    {
        Builder nxBuilder = (Builder)builder;
        return nxBuilder.Commit();
    }

    /// <summary>
    /// After this call the builder must not be used again, including through any sub-builders taken
    /// from it.
    /// </summary>
    internal static void DestroyBuilder(object builder)
    {
        Builder nxBuilder = (Builder)builder;
        nxBuilder.Destroy();
    }

    /// <summary>
    /// Empties the list in place, so every other reference to this same list sees it empty as well.
    /// </summary>
    internal static void ClearNcGroups(object groups)
    {
        List<GroupInfo> list = (List<GroupInfo>)groups;
        list.Clear();
    }

    internal static int GetTaggedObjectCount(object objects)
    {
        List<TaggedObject> list = (List<TaggedObject>)objects;
        return list.Count;
    }

    internal static object GetPartCoordinateSystems(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.CoordinateSystems;
    }

    /// <summary>
    /// Copies the collection into an array, a fixed snapshot that can be indexed.
    /// </summary>
    internal static object ToCoordinateSystemArray(object coordinateSystems)
    {
        CoordinateSystemCollection collection = (CoordinateSystemCollection)coordinateSystems;
        return collection.ToArray();
    }

    /// <summary>
    /// Opens an editing builder on the existing group passed in; the builder must be destroyed when
    /// done.
    /// </summary>
    internal static object CreateMillOrientGeomBuilder4(object groups, object group)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateMillOrientGeomBuilder((CAMObject)group);
    }

    /// <summary>
    /// Returns the MCS held by the orient geometry builder.
    /// </summary>
    internal static object GetOrientGeomMcs(object builder)
    {
        OrientGeomBuilder orientBuilder = (OrientGeomBuilder)builder;
        return orientBuilder.Mcs;
    }

    internal static object GetPartWcs(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.WCS;
    }

    /// <summary>
    /// Moves the work coordinate system to the given origin and orientation matrix at once.
    /// </summary>
    internal static void SetWcsOriginAndMatrix(object wcs, Point3d origin, Matrix3x3 matrix)
    {
        NXOpen.WCS workCoordinateSystem = (NXOpen.WCS)wcs;
        workCoordinateSystem.SetOriginAndMatrix(origin, matrix);
    }

    /// <summary>
    /// Returns the part's features as an array snapshot, in the collection's order.
    /// </summary>
    internal static object ToFeatureArray(object features)
    {
        FeatureCollection featureCollection = (FeatureCollection)features;
        return featureCollection.ToArray();
    }

    internal static object GetFeatureType(object feature)
    {
        Feature partFeature = (Feature)feature;
        return partFeature.FeatureType;
    }

    internal static object GetPartFeatures(object part)
    {
        BasePart basePart = (BasePart)part;
        return basePart.Features;
    }

    /// <summary>
    /// Opens a datum CSYS builder on the given feature; GetDatumCsys reads its coordinate system.
    /// </summary>
    internal static object CreateDatumCsysBuilder2(object features, object feature)
    {
        FeatureCollection featureCollection = (FeatureCollection)features;
        return featureCollection.CreateDatumCsysBuilder((Feature)feature);
    }

    internal static object GetDatumCsys(object builder)
    {
        DatumCsysBuilder datumBuilder = (DatumCsysBuilder)builder;
        return datumBuilder.Csys;
    }

    /// <summary>
    /// Hides the object from display without deleting it.
    /// </summary>
    internal static void BlankObject(object displayable)
    {
        DisplayableObject displayableObject = (DisplayableObject)displayable;
        displayableObject.Blank();
    }

    /// <summary>
    /// Returns the identifier NX uses for this object in journals.
    /// </summary>
    internal static object GetJournalIdentifier(object nxObject)
    {
        NXObject item = (NXObject)nxObject;
        return item.JournalIdentifier;
    }

    /// <summary>
    /// Matches anywhere unless the pattern is anchored: ("T12", @"\d+") is true. An invalid pattern
    /// throws ArgumentException.
    /// </summary>
    internal static bool IsRegexMatch(object input, object pattern)
    {
        return Regex.IsMatch((string)input, (string)pattern);
    }

    /// <summary>
    /// Same copy to array as the other list wrappers; the returned array does not follow later list
    /// changes.
    /// </summary>
    internal static object ToCoordinateSystemList(object coordinateSystems)
    {
        List<CoordinateSystem> list = (List<CoordinateSystem>)coordinateSystems;
        return list.ToArray();
    }

    /// <summary>
    /// Saves the current WCS as a coordinate system object and returns it; the WCS itself is not
    /// changed.
    /// </summary>
    internal static object SaveWcs(object wcs)
    {
        NXOpen.WCS workCoordinateSystem = (NXOpen.WCS)wcs;
        return workCoordinateSystem.Save();
    }

    /// <summary>
    /// Returns the group's direct members as returned by NX.
    /// </summary>
    internal static object GetNcGroupMembers(object group)
    {
        NCGroup ncGroup = (NCGroup)group;
        return ncGroup.GetMembers();
    }

    internal static object ToCamObjectArray(object camObjects)
    {
        List<CAMObject> list = (List<CAMObject>)camObjects;
        return list.ToArray();
    }

    internal static int GetCamObjectCount(object camObjects)
    {
        List<CAMObject> list = (List<CAMObject>)camObjects;
        return list.Count;
    }

    internal static void SetOutputBallCenter(object setup, bool outputBallCenter)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        camSetup.OutputBallCenter = outputBallCenter;
    }

    /// <summary>
    /// objects must be a CAMObject[]; machineType names the postprocessor and outputFile is the
    /// target path. The units, warning and review options are passed on unchanged.
    /// </summary>
    internal static void PostprocessWithSettings(object setup, object objects, object machineType, object outputFile, CAMSetup.OutputUnits units, CAMSetup.PostprocessSettingsOutputWarning outputWarning, CAMSetup.PostprocessSettingsReviewTool reviewTool)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        camSetup.PostprocessWithSetting((CAMObject[])objects, (string)machineType, (string)outputFile, units, outputWarning, reviewTool);
    }

    /// <summary>
    /// Returns the dialog string block's current text.
    /// </summary>
    internal static object GetStringBlockValue(object block)
    {
        StringBlock stringBlock = (StringBlock)block;
        return stringBlock.Value;
    }

    /// <summary>
    /// Returns null at end of input, so a reading loop stops when the result is null rather than
    /// empty.
    /// </summary>
    internal static object ReadLine4(object reader)
    {
        TextReader textReader = (TextReader)reader;
        return textReader.ReadLine();
    }

    internal static object ToStringArray(object values)
    {
        List<string> list = (List<string>)values;
        return list.ToArray();
    }

    internal static object GetFolderSelectionPath(object block)
    {
        FolderSelection folderSelection = (FolderSelection)block;
        return folderSelection.Path;
    }

    /// <summary>
    /// Returns false for null, empty or invalid paths and for missing permission instead of
    /// throwing.
    /// </summary>
    internal static bool DirectoryExists(object path)
    {
        return Directory.Exists((string)path);
    }

    /// <summary>
    /// Passes url unchanged to IsUrlReachable and returns its result.
    /// </summary>
    internal static bool InvokeHelperCheck(object url)
    {
        return IsUrlReachable(url);
    }

    internal static void ClearTaggedObjects(object objects)
    {
        List<TaggedObject> list = (List<TaggedObject>)objects;
        list.Clear();
    }

    /// <summary>
    /// Returns the selected item of the enumeration block as text.
    /// </summary>
    internal static object GetEnumerationValueString(object block)
    {
        Enumeration enumeration = (Enumeration)block;
        return enumeration.ValueAsString;
    }

    /// <summary>
    /// Also creates missing parent folders and does not fail if the folder already exists; returns
    /// the DirectoryInfo.
    /// </summary>
    internal static object CreateDirectory(object path)
    {
        return Directory.CreateDirectory((string)path);
    }

    /// <summary>
    /// Asks the setup whether the object is an operation; IsGroup2 asks the same for groups.
    /// </summary>
    internal static bool IsOperation2(object setup, object camObject)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.IsOperation((CAMObject)camObject);
    }

    internal static bool IsGroup2(object setup, object camObject)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.IsGroup((CAMObject)camObject);
    }

    /// <summary>
    /// The view argument picks which hierarchy the parent is taken from, so one operation can give
    /// different parents.
    /// </summary>
    internal static object GetOperationParent(object operation, CAMSetup.View view)
    {
        Operation camOperation = (Operation)operation;
        return camOperation.GetParent(view);
    }

    internal static object GetNcGroupParent(object group)
    {
        NCGroup ncGroup = (NCGroup)group;
        return ncGroup.GetParent();
    }

    internal static object ToOrientGeometryArray(object geometries)
    {
        List<OrientGeometry> list = (List<OrientGeometry>)geometries;
        return list.ToArray();
    }

    /// <summary>
    /// A failed match is returned too, with Success false; its named groups can then be read
    /// through GetNamedGroup.
    /// </summary>
    internal static object MatchRegex(object regex, object input)
    {
        Regex expression = (Regex)regex;
        return expression.Match((string)input);
    }

    internal static bool IsGroupSuccess(object group)
    {
        System.Text.RegularExpressions.Group matchGroup = (System.Text.RegularExpressions.Group)group;
        return matchGroup.Success;
    }

    /// <summary>
    /// An unknown group name does not throw; it returns a group with Success false, so test
    /// IsGroupSuccess before trusting GetCaptureValue.
    /// </summary>
    internal static object GetNamedGroup(object groups, object name)
    {
        System.Text.RegularExpressions.GroupCollection groupCollection = (System.Text.RegularExpressions.GroupCollection)groups;
        return groupCollection[(string)name];
    }

    /// <summary>
    /// Returns an empty string for a group that did not match.
    /// </summary>
    internal static object GetCaptureValue(object capture)
    {
        System.Text.RegularExpressions.Capture matchCapture = (System.Text.RegularExpressions.Capture)capture;
        return matchCapture.Value;
    }

    /// <summary>
    /// Convert rules: "42" gives 42 and null gives 0, while "4.2" or "" throw FormatException and
    /// values beyond the int range throw OverflowException.
    /// </summary>
    internal static int ParseInt(object text)
    {
        return Convert.ToInt32((string)text);
    }

    /// <summary>
    /// Returns the setup's group collection, the NCGroupCollection that the tool and orient builder
    /// wrappers cast.
    /// </summary>
    internal static object GetCamGroupCollection(object setup)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.CAMGroupCollection;
    }

    /// <summary>
    /// Returns the fixture offset sub-builder of the orient geometry builder.
    /// </summary>
    internal static object GetFixtureOffsetBuilder(object builder)
    {
        OrientGeomBuilder orientBuilder = (OrientGeomBuilder)builder;
        return orientBuilder.FixtureOffsetBuilder;
    }

    internal static int GetInheritableIntValue(object builder)
    {
        InheritableIntBuilder intBuilder = (InheritableIntBuilder)builder;
        return intBuilder.Value;
    }

    /// <summary>
    /// Writes the value into the inheritable int builder; it is applied to the object only when the
    /// owning builder commits.
    /// </summary>
    internal static void SetInheritableIntValue(object builder, int value)
    {
        InheritableIntBuilder intBuilder = (InheritableIntBuilder)builder;
        intBuilder.Value = value;
    }

    /// <summary>
    /// Opens an editing builder for an existing milling tool; each tool builder created here must
    /// later be passed to DestroyBuilder.
    /// </summary>
    internal static object CreateMillToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateMillToolBuilder((CAMObject)tool);
    }

    internal static object GetTlDiameterBuilder(object builder)
    {
        MillingToolBuilder toolBuilder = (MillingToolBuilder)builder;
        return toolBuilder.TlDiameterBuilder;
    }

    internal static object GetTlAdjRegBuilder(object builder)
    {
        MillingToolBuilder toolBuilder = (MillingToolBuilder)builder;
        return toolBuilder.TlAdjRegBuilder;
    }

    internal static object GetTlCutcomRegBuilder(object builder)
    {
        MillingToolBuilder toolBuilder = (MillingToolBuilder)builder;
        return toolBuilder.TlCutcomRegBuilder;
    }

    internal static object CreateDrillStdToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateDrillStdToolBuilder((CAMObject)tool);
    }

    internal static double GetInheritableDoubleValue(object builder)
    {
        InheritableDoubleBuilder doubleBuilder = (InheritableDoubleBuilder)builder;
        return doubleBuilder.Value;
    }

    /// <summary>
    /// Casts to the ToolBuilder type, so it can take any tool builder of that type, not only
    /// milling ones.
    /// </summary>
    internal static object GetTlNumberBuilder(object builder)
    {
        ToolBuilder toolBuilder = (ToolBuilder)builder;
        return toolBuilder.TlNumberBuilder;
    }

    internal static object CreateDrillCoreToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateDrillCoreToolBuilder((CAMObject)tool);
    }

    internal static object CreateDrillTapToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateDrillTapToolBuilder((CAMObject)tool);
    }

    internal static object CreateDrillCtskToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateDrillCtskToolBuilder((CAMObject)tool);
    }

    /// <summary>
    /// Null arguments count as empty strings, so ("T", null, "1", "") gives "T1".
    /// </summary>
    internal static object ConcatFourStrings(object first, object second, object third, object fourth)
    {
        return string.Concat((string)first, (string)second, (string)third, (string)fourth);
    }

    internal static object CreateMillFormToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateMillFormToolBuilder((CAMObject)tool);
    }

    internal static object CreateTToolBuilder2(object groups, object tool)
    {
        NCGroupCollection groupCollection = (NCGroupCollection)groups;
        return groupCollection.CreateTToolBuilder((CAMObject)tool);
    }

    /// <summary>
    /// Returns the operation collection whose builder factories the wrappers below call.
    /// </summary>
    internal static object GetCamOperationCollection(object setup)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.CAMOperationCollection;
    }

    internal static object GetUfObj(object session)
    {
        UFSession ufSession = (UFSession)session;
        return ufSession.Obj;
    }

    /// <summary>
    /// Each create wrapper here opens an editing builder for an existing operation of the matching
    /// kind; the wrong kind of operation makes the NX call fail.
    /// </summary>
    internal static object CreatePointToPointBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreatePointToPointBuilder((CAMObject)operation);
    }

    internal static object CreateVazlMillingBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreateVazlMillingBuilder((CAMObject)operation);
    }

    internal static object CreateSurfaceContourBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreateSurfaceContourBuilder((CAMObject)operation);
    }

    internal static object CreatePlungeMillingBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreatePlungeMillingBuilder((CAMObject)operation);
    }

    internal static object CreateMillUserDefinedBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreateMillUserDefinedBuilder((CAMObject)operation);
    }

    internal static object CreateThreadMillingBuilder2(object operations, object operation)
    {
        OperationCollection operationCollection = (OperationCollection)operations;
        return operationCollection.CreateThreadMillingBuilder((CAMObject)operation);
    }

    /// <summary>
    /// Returns the feature geometry of the hole machining builder; GetGeometryList then reads its
    /// list.
    /// </summary>
    internal static object GetHoleFeatureGeometry(object builder)
    {
        HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
        return holeBuilder.GetFeatureGeometry();
    }

    internal static object GetGeometryList(object geometry)
    {
        NXOpen.CAM.Geometry camGeometry = (NXOpen.CAM.Geometry)geometry;
        return camGeometry.GeometryList;
    }

    /// <summary>
    /// Returns the geometry sets as an array, from which GetFeatureSetFeature takes each set's
    /// feature.
    /// </summary>
    internal static object GetGeometrySetContents(object geometrySets)
    {
        GeometrySetList setList = (GeometrySetList)geometrySets;
        return setList.GetContents();
    }

    internal static object GetFeatureSetFeature(object featureSet)
    {
        NXOpen.CAM.FBM.FeatureSet set = (NXOpen.CAM.FBM.FeatureSet)featureSet;
        return set.GetFeature();
    }

    /// <summary>
    /// Reads a numeric attribute of the machining feature by name.
    /// </summary>
    internal static double GetAttributeDoubleValue2(object feature, object attributeName)
    {
        NXOpen.CAM.FBM.Feature machiningFeature = (NXOpen.CAM.FBM.Feature)feature;
        return machiningFeature.GetAttributeDoubleValue((string)attributeName);
    }

    internal static object ToVectorArray(object vectors)
    {
        List<Vector3d> list = (List<Vector3d>)vectors;
        return list.ToArray();
    }

    internal static object GetHoleTopOffset(object cutParameters)
    {
        HoleMachiningCutParameters holeParameters = (HoleMachiningCutParameters)cutParameters;
        return holeParameters.TopOffset;
    }

    internal static double GetVerticalPositionDistance(object position)
    {
        VerticalPosition verticalPosition = (VerticalPosition)position;
        return verticalPosition.Distance;
    }

    internal static object GetHoleCuttingParameters(object builder)
    {
        HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
        return holeBuilder.CuttingParameters;
    }

    /// <summary>
    /// Casts to the narrower HoleDrillingCutParameters, so cut parameters of another hole machining
    /// type fail here even though GetHoleTopOffset accepts them.
    /// </summary>
    internal static object GetHoleBottomOffset(object cutParameters)
    {
        HoleDrillingCutParameters drillingParameters = (HoleDrillingCutParameters)cutParameters;
        return drillingParameters.BottomOffset;
    }

    /// <summary>
    /// Check this before GetCamObjectPath, since an object without a generated tool path has no
    /// path to walk.
    /// </summary>
    internal static bool AskPathExists4(object camObject)
    {
        CAMObject item = (CAMObject)camObject;
        return item.AskPathExists();
    }

    internal static object GetCamObjectPath(object camObject)
    {
        CAMObject item = (CAMObject)camObject;
        return item.GetPath();
    }

    /// <summary>
    /// Creates a notes builder for the object; read it through GetObjectNotes and GetNotesText,
    /// then destroy it.
    /// </summary>
    internal static object CreateObjectNotes2(object setup, object camObject)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.CreateObjectNotes((CAMObject)camObject);
    }

    internal static object GetNotesText(object notes)
    {
        Notes camNotes = (Notes)notes;
        return camNotes.GetText();
    }

    internal static object GetObjectNotes(object builder)
    {
        ObjectNotes objectNotes = (ObjectNotes)builder;
        return objectNotes.Notes;
    }

    /// <summary>
    /// Starts a walk over the path's events; step along with GetNextPathEvent and use the motion
    /// getters to read each event.
    /// </summary>
    internal static object GetFirstPathEvent(object path)
    {
        NXOpen.CAM.Path toolPath = (NXOpen.CAM.Path)path;
        return toolPath.GetFirstEvent();
    }

    /// <summary>
    /// Reads the event as linear motion; circular and helix events have their own getters below.
    /// </summary>
    internal static object GetLinearMotion10(object path, object pathEvent)
    {
        NXOpen.CAM.Path toolPath = (NXOpen.CAM.Path)path;
        return toolPath.GetLinearMotion((PathEvent)pathEvent);
    }

    internal static object GetCircularMotion9(object path, object pathEvent)
    {
        NXOpen.CAM.Path toolPath = (NXOpen.CAM.Path)path;
        return toolPath.GetCircularMotion((PathEvent)pathEvent);
    }

    internal static Point3d GetLinearMotionEndPoint(object motion)
    {
        PathLinearMotion linearMotion = (PathLinearMotion)motion;
        return linearMotion.EndPoint;
    }

    internal static object GetHelixMotion10(object path, object pathEvent)
    {
        NXOpen.CAM.Path toolPath = (NXOpen.CAM.Path)path;
        return toolPath.GetHelixMotion((PathEvent)pathEvent);
    }

    /// <summary>
    /// Closing a stream also disposes it; it cannot be read or written afterwards.
    /// </summary>
    internal static void CloseStream(object stream)
    {
        Stream dataStream = (Stream)stream;
        dataStream.Close();
    }

    /// <summary>
    /// objects must be a CAMObject[]; writes the tool path in the named CLSF format to outputFile
    /// in the given units.
    /// </summary>
    internal static void OutputClsf2(object setup, object objects, object format, object outputFile, CAMSetup.OutputUnits units)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        camSetup.OutputClsf((CAMObject[])objects, (string)format, (string)outputFile, units);
    }

    internal static object GetNextPathEvent(object pathEvent)
    {
        PathEvent currentEvent = (PathEvent)pathEvent;
        return currentEvent.GetNext();
    }

    internal static object GetHoleFeedsBuilder(object builder)
    {
        HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
        return holeBuilder.FeedsBuilder;
    }

    internal static object GetFeedCutBuilder(object builder)
    {
        FeedsBuilder feedsBuilder = (FeedsBuilder)builder;
        return feedsBuilder.FeedCutBuilder;
    }

    /// <summary>
    /// Returns the feed value held by the inheritable feed builder, such as the one
    /// GetFeedCutBuilder returns.
    /// </summary>
    internal static double GetInheritableFeedValue(object builder)
    {
        InheritableFeedBuilder feedBuilder = (InheritableFeedBuilder)builder;
        return feedBuilder.Value;
    }

    internal static object GetSpindleRpmBuilder(object builder)
    {
        FeedsBuilder feedsBuilder = (FeedsBuilder)builder;
        return feedsBuilder.SpindleRpmBuilder;
    }

    /// <summary>
    /// Returns the cycle table of the parameter builder; its cycle is what GetCycleAxialStepover
    /// casts.
    /// </summary>
    internal static object GetCycleTable(object builder)
    {
        ParamBuilder paramBuilder = (ParamBuilder)builder;
        return paramBuilder.CycleTable;
    }

    internal static object GetCycleAxialStepover(object cycle)
    {
        Cycle drillCycle = (Cycle)cycle;
        return drillCycle.AxialStepover;
    }

    internal static object GetStepoverDistanceBuilder(object builder)
    {
        StepoverBuilder stepoverBuilder = (StepoverBuilder)builder;
        return stepoverBuilder.DistanceBuilder;
    }

    internal static int GetStringListCount(object values)
    {
        List<string> list = (List<string>)values;
        return list.Count;
    }

    internal static object GetCutPartStock(object cutParameters)
    {
        CutParameters parameters = (CutParameters)cutParameters;
        return parameters.PartStock;
    }

    /// <summary>
    /// Ordinal and case-sensitive: ("T12 DRILL", "drill") is false, and a null value throws
    /// ArgumentNullException.
    /// </summary>
    internal static bool ContainsText(object text, object value)
    {
        string source = (string)text;
        return source.Contains((string)value);
    }

    internal static object GetHoleNonCuttingBuilder(object builder)
    {
        HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
        return holeBuilder.NonCuttingBuilder;
    }

    /// <summary>
    /// Casts the argument to NcmHoleMachining, for example the result of GetHoleNonCuttingBuilder,
    /// and reads its cutter compensation type.
    /// </summary>
    internal static NcmHoleMachining.CutcomTypes GetNcmCutcomType(object builder)
    {
        NcmHoleMachining holeMachining = (NcmHoleMachining)builder;
        return holeMachining.CutcomType;
    }

    /// <summary>
    /// Creates one feeds builder shared by all objects in the array; GetObjectsFeedsBuilder reaches
    /// its FeedsBuilder.
    /// </summary>
    internal static object CreateFeedsBuilder6(object setup, object objects)
    {
        CAMSetup camSetup = (CAMSetup)setup;
        return camSetup.CreateFeedsBuilder((CAMObject[])objects);
    }

    internal static object GetObjectsFeedsBuilder(object builder)
    {
        ObjectsFeedsBuilder objectsFeedsBuilder = (ObjectsFeedsBuilder)builder;
        return objectsFeedsBuilder.FeedsBuilder;
    }

    /// <summary>
    /// Same non-cutting access as the hole version, but for planar operation builders.
    /// </summary>
    internal static object GetPlanarNonCuttingBuilder(object builder)
    {
        PlanarOperationBuilder planarBuilder = (PlanarOperationBuilder)builder;
        return planarBuilder.NonCuttingBuilder;
    }
}
