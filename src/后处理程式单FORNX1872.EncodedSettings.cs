/*
 * Reads per-tool settings from a text file, detects a file's text encoding, and supplies static
 * adapters that take plain object arguments, cast them to NXOpen session, part, UI, BlockStyler,
 * UF and drawing types, and make one call or property access each. GetSetValues finds a working
 * encoding by checking the first line against a marker string. It then collects the lines whose
 * tool group equals the requested tool name and splits each into parallel name and value lists
 * with a second pattern. GetFileEncodeType works on its own, from the first two bytes of the file.
 * The adapters share no state, and each throws InvalidCastException if given an object of another
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Resources2;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Every output is assigned before any file access, so a missing file or a tool with no
    /// matching line yields have == false with empty names and values.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
    {
        have = false;
        names = new List<string>();
        // Holds the raw setting text captured from every line whose tool group matched; several
        // lines for the same tool are all kept, in file order.
        List<string> list = new List<string>();
        values = new List<string>();
        bool flag = File.Exists(file);
        if (flag)
        {
            // The encoding is chosen by trial: Default first, then Unicode (UTF-16 little-endian),
            // then UTF-8, moving on each time the first line differs from the marker string. The
            // UTF-8 attempt is used whatever its first line reads.
            StreamReader streamReader = new StreamReader(file, Encoding.Default);
            Regex regex = new Regex(StringTable.cCl7oumwfb(4494));
            string text = streamReader.ReadLine();
            bool flag2 = text != StringTable.cCl7oumwfb(1600);
            if (flag2)
            {
                streamReader.Close();
                streamReader = new StreamReader(file, Encoding.Unicode);
                text = streamReader.ReadLine();
                bool flag3 = text != StringTable.cCl7oumwfb(1600);
                if (flag3)
                {
                    streamReader.Close();
                    streamReader = new StreamReader(file, Encoding.UTF8);
                    text = streamReader.ReadLine();
                }
            }
            // The first line read during the encoding check is tested here like any other line, so
            // the marker line is also matched against the pattern; lines the pattern does not
            // match are skipped.
            while (text != null)
            {
                Match match = regex.Match(text);
                bool flag4 = match.Success;
                if (flag4)
                {
                    // Both group names come from the string table; a line counts only when its
                    // tool group equals toolname exactly, since string == is a case-sensitive
                    // ordinal comparison.
                    string text2 = match.Groups[StringTable.cCl7oumwfb(1626)].Value;
                    bool flag5 = text2 == toolname;
                    if (flag5)
                    {
                        list.Add(match.Groups[StringTable.cCl7oumwfb(1638)].Value);
                        have = true;
                    }
                }
                text = streamReader.ReadLine();
            }
            streamReader.Close();
            if (have)
            {
                // One captured setting text may hold several entries; each match of this second
                // pattern appends one name and one value together, so names[i] and values[i]
                // always come from the same match.
                Regex regex2 = new Regex(StringTable.cCl7oumwfb(4908));
                foreach (string current in list)
                {
                    MatchCollection matchCollection = regex2.Matches(current);
                    bool flag6 = matchCollection.Count > 0;
                    if (flag6)
                    {
                        foreach (Match match2 in matchCollection)
                        {
                            names.Add(match2.Groups[StringTable.cCl7oumwfb(5286)].Value);
                            values.Add(match2.Groups[StringTable.cCl7oumwfb(1638)].Value);
                        }
                    }
                }
            }
        }
        else
        {
            // A missing file is reported in a warning box whose message ends with the file path;
            // nothing is thrown and the outputs stay empty.
            nxUi.NXMessageBox.Show(StringTable.cCl7oumwfb(4882), NXOpen.NXMessageBox.DialogType.Warning, string.Concat(StringTable.cCl7oumwfb(4894), file));
        }
    }

    /// <summary>
    /// Only the first two bytes are examined. A missing file, an empty file, an unrecognised prefix
    /// or any read error all give Encoding.Default.
    /// </summary>
    public static Encoding GetFileEncodeType(string filename)
    {
        bool flag = !File.Exists(filename);
        Encoding result;
        if (flag)
        {
            result = Encoding.Default;
        }
        else
        {
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                binaryReader = new BinaryReader(fileStream);
                byte[] array = binaryReader.ReadBytes(2);
                // Values from 239 up cover the UTF-8 byte order mark (239 187) and the two UTF-16
                // marks (254 255 big-endian, 255 254 little-endian); any other pair in that range
                // falls back to Default. In a one-byte file array[1] is out of range, and the
                // catch below turns that into Default.
                bool flag2 = array.Length != 0 && array[0] >= 239;
                if (flag2)
                {
                    bool flag3 = array[0] == 239 && array[1] == 187;
                    if (flag3)
                    {
                        result = Encoding.UTF8;
                    }
                    else
                    {
                        bool flag4 = array[0] == 254 && array[1] == 255;
                        if (flag4)
                        {
                            result = Encoding.BigEndianUnicode;
                        }
                        else
                        {
                            bool flag5 = array[0] == 255 && array[1] == 254;
                            if (flag5)
                            {
                                result = Encoding.Unicode;
                            }
                            else
                            {
                                result = Encoding.Default;
                            }
                        }
                    }
                }
                else
                {
                    // Below 239, only the pair 228 189 is taken as UTF-8 without a mark; for
                    // example a file starting with bytes 65 66 gives Default.
                    bool flag6 = array.Length != 0 && array[0] == 228 && array[1] == 189;
                    if (flag6)
                    {
                        result = Encoding.UTF8;
                    }
                    else
                    {
                        result = Encoding.Default;
                    }
                }
            }
            catch (Exception)
            {
                result = Encoding.Default;
            }
            finally
            {
                // Runs whether detection returned normally or threw, so the file handle is
                // released on every path.
                bool flag7 = binaryReader != null;
                if (flag7)
                {
                    binaryReader.Close();
                }
                bool flag8 = fileStream != null;
                if (flag8)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }
        return result;
    }

    /// <summary>
    /// These adapters return object, so the caller has to cast each result back to the NXOpen type
    /// it expects.
    /// </summary>
    internal static object GetSession()
    {
        return NXOpen.Session.GetSession();
    }

    internal static object GetCamSetup(object part)
    {
        return ((NXOpen.Part)part).CAMSetup;
    }

    internal static object GetListingWindow(object session)
    {
        return ((NXOpen.Session)session).ListingWindow;
    }

    internal static object GetJournalManager(object session)
    {
        return ((NXOpen.Session)session).JournalManager;
    }

    internal static void SetJournalPaused(object journalManager, bool paused)
    {
        ((NXOpen.JournalManager)journalManager).PauseJournal = paused;
    }

    internal static void ClearSettings() { Resources2.StringTable.Initialize(); }

    internal static void RunStartup() { Resources2.StringTable.tmZ7eFaeQH(); }

    /// <summary>
    /// The same lookup GetSetValues uses for its patterns, group names, marker line and warning
    /// text.
    /// </summary>
    internal static string GetResourceString(int id)
    {
        return StringTable.cCl7oumwfb(id);
    }

    /// <summary>
    /// dialogName must be a string; the returned dialog is the object that the Bind handler methods
    /// and ShowBlockDialog below cast to BlockDialog.
    /// </summary>
    internal static object CreateDialog10(object ui, object dialogName)
    {
        return ((NXOpen.UI)ui).CreateDialog((string)dialogName);
    }

    /// <summary>
    /// Each Bind method casts handler to the matching BlockDialog delegate type, so a delegate of
    /// another type throws InvalidCastException instead of being registered.
    /// </summary>
    internal static void BindApplyHandler(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);
    }

    internal static void BindOkHandler(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)handler);
    }

    internal static void BindUpdateHandler(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)handler);
    }

    internal static void BindFilterHandler(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddFilterHandler((NXOpen.BlockStyler.BlockDialog.Filter)handler);
    }

    internal static void BindDialogShownHandler(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)handler);
    }

    internal static object GetSelectionManager(object ui)
    {
        return ((NXOpen.UI)ui).SelectionManager;
    }

    internal static object GetSelectedItem(object selection, int index)
    {
        return ((NXOpen.Selection)selection).GetSelectedTaggedObject(index);
    }

    internal static int CountSelectedObjects(object selection)
    {
        return ((NXOpen.Selection)selection).GetNumSelectedObjects();
    }

    internal static object GetEnvironmentVariableValue(object session, object variableName)
    {
        return ((NXOpen.Session)session).GetEnvironmentVariableValue((string)variableName);
    }

    internal static object ConcatTwoStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    /// <summary>
    /// Unlike the NXOpen adapters, this method and ApplyPostProcess expect an instance of this
    /// class and call its own Show and apply members.
    /// </summary>
    internal static NXOpen.UIStyler.DialogResponse ShowDialog(object dialog)
    {
        return ((后处理程式单FORNX1872)dialog).Show();
    }

    /// <summary>
    /// Uses the string != operator, an ordinal comparison; two null arguments compare equal, so the
    /// result for them is false.
    /// </summary>
    internal static bool IsDifferent(object first, object second)
    {
        return (string)first != (string)second;
    }

    internal static int ApplyPostProcess(object dialog, DialogParams iof)
    {
        return ((后处理程式单FORNX1872)dialog).apply(iof);
    }

    internal static object GetMessageBox(object ui)
    {
        return ((NXOpen.UI)ui).NXMessageBox;
    }

    /// <summary>
    /// Convert.ToInt32 returns 0 for null and rounds halves to the nearest even integer, so 2.5
    /// gives 2 and 3.5 gives 4.
    /// </summary>
    internal static int ToInt(object value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// title and message must be strings; the response from NXMessageBox.Show is returned unchanged
    /// as an int.
    /// </summary>
    internal static int ShowMessage(object messageBox, object title, NXOpen.NXMessageBox.DialogType type, object message)
    {
        return ((NXOpen.NXMessageBox)messageBox).Show((string)title, type, (string)message);
    }

    internal static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).Show();
    }

    internal static void DisposeObject(object transientObject)
    {
        ((NXOpen.TransientObject)transientObject).Dispose();
    }

    /// <summary>
    /// IsListingWindowOpen, OpenListingWindow and WriteListingLine all act on the same
    /// ListingWindow object from GetListingWindow.
    /// </summary>
    internal static bool IsListingWindowOpen(object listingWindow)
    {
        return ((NXOpen.ListingWindow)listingWindow).IsOpen;
    }

    internal static void OpenListingWindow(object listingWindow)
    {
        ((NXOpen.ListingWindow)listingWindow).Open();
    }

    internal static void WriteListingLine(object listingWindow, object line)
    {
        ((NXOpen.ListingWindow)listingWindow).WriteLine((string)line);
    }

    internal static object GetTopBlock(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;
    }

    internal static object FindBlock12(object compositeBlock, object blockName)
    {
        return ((NXOpen.BlockStyler.CompositeBlock)compositeBlock).FindBlock((string)blockName);
    }

    /// <summary>
    /// type, subtype and detail are passed unchanged to SelectObject.AddFilter.
    /// </summary>
    internal static void AddSelectionFilter(object selectObject, int type, int subtype, int detail)
    {
        ((NXOpen.BlockStyler.SelectObject)selectObject).AddFilter(type, subtype, detail);
    }

    internal static object GetUiOnt(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).UiOnt;
    }

    internal static object GetTaggedObject3(object objectManager, NXOpen.Tag tag)
    {
        return ((NXOpen.Utilities.NXObjectManager)objectManager).GetTaggedObject(tag);
    }

    /// <summary>
    /// List.ToArray copies the elements into a new array, so later changes to the list do not show
    /// in the returned array.
    /// </summary>
    internal static object ToTaggedArray(object taggedObjects)
    {
        return ((List<NXOpen.TaggedObject>)taggedObjects).ToArray();
    }

    internal static object GetSelectedObjects6(object selectObject)
    {
        return ((NXOpen.BlockStyler.SelectObject)selectObject).GetSelectedObjects();
    }

    internal static object GetObjectName(object nxObject)
    {
        return ((NXOpen.NXObject)nxObject).Name;
    }

    internal static object ConcatThreeStrings(object first, object second, object third)
    {
        return string.Concat((string)first, (string)second, (string)third);
    }

    internal static void SetBlockEnabled(object block, bool enabled)
    {
        ((NXOpen.BlockStyler.UIBlock)block).Enable = enabled;
    }

    internal static bool GetToggleValue(object toggle)
    {
        return ((NXOpen.BlockStyler.Toggle)toggle).Value;
    }

    internal static bool IsBlockEnabled(object block)
    {
        return ((NXOpen.BlockStyler.UIBlock)block).Enable;
    }

    internal static void SetPropertyString(object propertyList, object propertyName, object value)
    {
        ((NXOpen.BlockStyler.PropertyList)propertyList).SetString((string)propertyName, (string)value);
    }

    internal static void SetBlockExpanded(object block, bool expanded)
    {
        ((NXOpen.BlockStyler.UIBlock)block).Expanded = expanded;
    }

    internal static object GetCam(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Cam;
    }

    internal static object GetBlockProperties7(object block)
    {
        return ((NXOpen.BlockStyler.UIBlock)block).GetProperties();
    }

    internal static void SetPropertyStrings(object propertyList, object propertyName, object values)
    {
        ((NXOpen.BlockStyler.PropertyList)propertyList).SetStrings((string)propertyName, (string[])values);
    }

    internal static NXOpen.Point3d GetOrigin(object coordinateSystem)
    {
        return ((NXOpen.CoordinateSystem)coordinateSystem).Origin;
    }

    internal static object GetMtx4(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Mtx4;
    }

    /// <summary>
    /// All seven arguments are cast to double[] and passed through in order: source origin, X axis
    /// and Y axis, then target origin, X axis and Y axis, then the matrix array.
    /// </summary>
    internal static void ConvertCsysToCsys(object mtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix)
    {
        ((NXOpen.UF.UFMtx4)mtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);
    }

    /// <summary>
    /// vector, matrix and result are forwarded as double arrays to Vec3Multiply; the result array
    /// is supplied by the caller.
    /// </summary>
    internal static void MultiplyVector(object mtx4, object vector, object matrix, object result)
    {
        ((NXOpen.UF.UFMtx4)mtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);
    }

    internal static object GetBodies(object part)
    {
        return ((NXOpen.Part)part).Bodies;
    }

    internal static object ToBodyArray(object bodies)
    {
        return ((NXOpen.BodyCollection)bodies).ToArray();
    }

    internal static bool IsBlanked(object displayableObject)
    {
        return ((NXOpen.DisplayableObject)displayableObject).IsBlanked;
    }

    internal static int GetLayer(object displayableObject)
    {
        return ((NXOpen.DisplayableObject)displayableObject).Layer;
    }

    internal static object GetModl(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Modl;
    }

    internal static NXOpen.Tag GetTag(object taggedObject)
    {
        return ((NXOpen.TaggedObject)taggedObject).Tag;
    }

    /// <summary>
    /// directions must be a two-dimensional double array, while minCorner and distances are
    /// one-dimensional; the caller allocates all three.
    /// </summary>
    internal static void AskBoundingBoxExact2(object modl, NXOpen.Tag objectTag, NXOpen.Tag csysTag, object minCorner, object directions, object distances)
    {
        ((NXOpen.UF.UFModl)modl).AskBoundingBoxExact(objectTag, csysTag, (double[])minCorner, (double[,])directions, (double[])distances);
    }

    internal static object GetCurves(object part)
    {
        return ((NXOpen.BasePart)part).Curves;
    }

    internal static object ToCurveArray(object curves)
    {
        return ((NXOpen.CurveCollection)curves).ToArray();
    }

    internal static object GetOrientation(object coordinateSystem)
    {
        return ((NXOpen.CoordinateSystem)coordinateSystem).Orientation;
    }

    internal static NXOpen.Matrix3x3 GetMatrixElement(object matrix)
    {
        return ((NXOpen.NXMatrix)matrix).Element;
    }

    internal static object GetLayers(object part)
    {
        return ((NXOpen.BasePart)part).Layers;
    }

    internal static int GetWorkLayer(object layerManager)
    {
        return ((NXOpen.Layer.LayerManager)layerManager).WorkLayer;
    }

    /// <summary>
    /// Writes the part's work layer through the layer manager that GetWorkLayer reads.
    /// </summary>
    internal static void SetWorkLayer(object layerManager, int layer)
    {
        ((NXOpen.Layer.LayerManager)layerManager).WorkLayer = layer;
    }

    internal static object GetCoordinateSystem(object wcs)
    {
        return ((NXOpen.WCS)wcs).CoordinateSystem;
    }

    /// <summary>
    /// applicationName must be a string and is passed to ApplicationSwitchImmediate.
    /// </summary>
    internal static void SwitchApplication(object session, object applicationName)
    {
        ((NXOpen.Session)session).ApplicationSwitchImmediate((string)applicationName);
    }

    internal static object GetDrafting(object part)
    {
        return ((NXOpen.Part)part).Drafting;
    }

    /// <summary>
    /// Ordinal == comparison of the two strings; null against null gives true.
    /// </summary>
    internal static bool AreEqual(object first, object second)
    {
        return (string)first == (string)second;
    }

    internal static object GetSheetTemplates(object drawingSheets)
    {
        return ((NXOpen.Drawings.DrawingSheetCollection)drawingSheets).SheetTemplates;
    }

    /// <summary>
    /// templateName must be a string; the manager comes from GetSheetTemplates on the collection
    /// returned by GetDrawingSheets.
    /// </summary>
    internal static void CreateSheetTemplate(object sheetTemplateManager, object templateName)
    {
        ((NXOpen.Drawings.SheetTemplateManager)sheetTemplateManager).Create((string)templateName);
    }

    internal static object GetDrawingSheets(object part)
    {
        return ((NXOpen.Part)part).DrawingSheets;
    }

    internal static object GetViews(object part)
    {
        return ((NXOpen.BasePart)part).Views;
    }

    internal static object GetWorkView(object views)
    {
        return ((NXOpen.ViewCollection)views).WorkView;
    }

    /// <summary>
    /// Expects a View, such as the one GetWorkView returns from the collection given by GetViews.
    /// </summary>
    internal static void RefreshSymbols(object view)
    {
        ((NXOpen.View)view).UpdateCustomSymbols();
    }

    internal static object GetPreferences(object part)
    {
        return ((NXOpen.BasePart)part).Preferences;
    }
}
