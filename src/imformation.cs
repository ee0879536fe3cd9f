/*
 * Builds and runs an NX block-styler dialog that fills dropdown lists from a configuration file,
 * lets the user pick or type values, and hands them back as a DialogData. Show_SubDialog is the
 * entry point: it constructs an instance, which creates the dialog and binds six callbacks, then
 * shows the dialog and copies out selectedData before disposing it. NX calls initialize_cb to find
 * the blocks, dialogShown_cb to load the list members and the work part name, update_cb to copy a
 * chosen list entry into its text field, and apply_cb or ok_cb to capture every value. Session,
 * UI, work part, dialog and the two flags are static, so all instances share them and each new
 * instance overwrites them. DoPerformOK waits on isDialogShown and then sets isDone.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using NXOpenUI;

/// <summary>
/// LicenseManager reads this attribute to find the provider type for the class; the attribute alone
/// performs no check.
/// </summary>
[System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class imformation {
    /// <summary>
    /// The constructor calls this first, before ConfigurationHost.ModuleInitializer.igV5nIZzpluND
    /// and before any GetResourceString lookup.
    /// </summary>
    private static void InitializeLibrary() {
         Resources2.StringTable.tmZ7eFaeQH() ; 
    }
    /// <summary>
    /// Session, work part and UI are static and reassigned by every constructor call, so every
    /// instance sees the values from the latest one.
    /// </summary>
    private static NXOpen.Session theSession ;
    private static NXOpen.Part workPart ;
    private static NXOpen.UI theUI ;
    private string theDlxFileName ;
    /// <summary>
    /// Static, so constructing a second instance replaces the dialog that the first one would show
    /// and dispose.
    /// </summary>
    private static NXOpen.BlockStyler.BlockDialog theDialog ;
    /// <summary>
    /// These block fields stay null until initialize_cb finds them by name in the dialog's top
    /// block, and every later callback depends on them.
    /// </summary>
    private NXOpen.BlockStyler.Group group0 ;
    private NXOpen.BlockStyler.StringBlock zhimoshifuString ;
    private NXOpen.BlockStyler.Enumeration zhimoshifuEnum ;
    private NXOpen.BlockStyler.StringBlock kuhumingchengString ;
    private NXOpen.BlockStyler.Enumeration kuhumingchengEnum ;
    private NXOpen.BlockStyler.StringBlock gongjianString ;
    private NXOpen.BlockStyler.Enumeration gongjianEnum ;
    private NXOpen.BlockStyler.StringBlock mojuString ;
    private NXOpen.BlockStyler.StringBlock lingjianString ;
    private NXOpen.BlockStyler.Enumeration cailiaoEnum ;
    private NXOpen.BlockStyler.StringBlock chicunString ;
    private NXOpen.BlockStyler.IntegerBlock shulianInteger ;
    private NXOpen.BlockStyler.IntegerBlock jiagongInteger ;
    private NXOpen.BlockStyler.Enumeration ximoEnum ;
    private NXOpen.BlockStyler.Enumeration zhengchangEnum ;
    private NXOpen.BlockStyler.Group group1 ;
    private NXOpen.BlockStyler.Enumeration jinjiagongEnum ;
    private NXOpen.BlockStyler.Enumeration cuojiagongEnum ;
    private NXOpen.BlockStyler.Group group2 ;
    private NXOpen.BlockStyler.Toggle huqianToggle ;
    private NXOpen.BlockStyler.Toggle citaiToggle ;
    private NXOpen.BlockStyler.Toggle suobanToggle ;
    private NXOpen.BlockStyler.Toggle mazaiToggle ;
    private NXOpen.BlockStyler.Toggle dianToggle ;
    private NXOpen.BlockStyler.DoubleBlock diangaoDouble ;
    private NXOpen.BlockStyler.Label label0 ;
    /// <summary>
    /// Set by apply_cb, ok_cb, Cancel_cb and DoPerformOK, and read only by DoPerformOK; the
    /// constructor does not reset it.
    /// </summary>
    private static bool isDone ;
    /// <summary>
    /// Cleared by the constructor and set when dialogShown_cb finishes, whether or not loading
    /// succeeded; DoPerformOK waits on it.
    /// </summary>
    private static bool isDialogShown ;
    /// <summary>
    /// Holds the values captured by apply_cb; if an exception stops the capture partway, the fields
    /// copied before it keep their new values.
    /// </summary>
    private DialogData selectedData ;
    /// <summary>
    /// Built from an environment variable plus a fixed suffix and read by dialogShown_cb.
    /// </summary>
    private string configFilePath ;
    public imformation()
    {
        InitializeLibrary() ; 
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND() ; 
        theSession = NXOpen.Session.GetSession();
        theUI = (NXOpen.UI)GetUserInterface();
        workPart = (NXOpen.Part)GetWorkPart(GetParts(theSession));
        theDlxFileName = (string)GetResourceString(10872);
        // CreateDialog loads the layout named by the resource string, and the handlers are bound
        // on the returned object before Show runs, because NX invokes them while the dialog is
        // shown.
        theDialog = (NXOpen.BlockStyler.BlockDialog)CreateDialog6(theUI, theDlxFileName);
        BindApplyHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
        BindOkHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
        BindCancelHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.Cancel(Cancel_cb));
        BindUpdateHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
        BindInitializeHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
        BindDialogShownHandler(theDialog, new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
        // Resetting these here gives a fresh dialog empty results and makes DoPerformOK wait for
        // this dialog's shown callback.
        selectedData = default(DialogData);
        isDialogShown = false;
        // string.Concat treats a null argument as empty, so if the variable yields null, the path
        // becomes just the resource suffix.
        string environmentValue = theSession.GetEnvironmentVariableValue((string)GetResourceString(652));
        configFilePath = (string)ConcatStrings(environmentValue, GetResourceString(678));
    }

    /// <summary>
    /// The static helpers from here down to Sleep take and return object and cast inside, so a
    /// wrong argument type fails at run time with InvalidCastException rather than at compile time.
    /// </summary>
    static object GetUserInterface()
    {
        return NXOpen.UI.GetUI();
    }

    static object GetParts(object a)
    {
        return ((NXOpen.Session)a).Parts;
    }

    static object GetWorkPart(object a)
    {
        return ((NXOpen.PartCollection)a).Work;
    }

    static object GetResourceString(int a)
    {
        return Resources2.StringTable.cCl7oumwfb(a);
    }

    static object CreateDialog6(object a, object b)
    {
        return ((NXOpen.UI)a).CreateDialog((string)b);
    }

    static void BindApplyHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)b);
    }

    static void BindOkHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)b);
    }

    static void BindCancelHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddCancelHandler((NXOpen.BlockStyler.BlockDialog.Cancel)b);
    }

    static void BindUpdateHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)b);
    }

    static void BindInitializeHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddInitializeHandler((NXOpen.BlockStyler.BlockDialog.Initialize)b);
    }

    static void BindDialogShownHandler(object a, object b)
    {
        ((NXOpen.BlockStyler.BlockDialog)a).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)b);
    }

    static object ConcatStrings(object a, object b)
    {
        return string.Concat((string)a, (string)b);
    }

    /// <summary>
    /// Given a boxed enum, Convert.ToInt32 returns its underlying integer value.
    /// </summary>
    static int ToInt(object a)
    {
        return System.Convert.ToInt32(a);
    }

    static int ShowMessage(object a, object b, NXOpen.NXMessageBox.DialogType c, object e)
    {
        return ((NXOpen.NXMessageBox)a).Show((string)b, c, (string)e);
    }

    static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object a)
    {
        return ((NXOpen.BlockStyler.BlockDialog)a).Show();
    }

    /// <summary>
    /// Disposing frees the NX dialog, so the managed wrapper must not be used afterwards.
    /// </summary>
    static void DisposeObject(object a)
    {
        ((NXOpen.TransientObject)a).Dispose();
    }

    static object GetTopBlock(object a)
    {
        return ((NXOpen.BlockStyler.BlockDialog)a).TopBlock;
    }

    static object FindBlock7(object a, object b)
    {
        return ((NXOpen.BlockStyler.CompositeBlock)a).FindBlock((string)b);
    }

    /// <summary>
    /// A null list makes this throw NullReferenceException, which the caller's catch reports.
    /// </summary>
    static object ToStringArray(object a)
    {
        return ((System.Collections.Generic.List<string>)a).ToArray();
    }

    static void SetEnumMembers5(object a, object b)
    {
        ((NXOpen.BlockStyler.Enumeration)a).SetEnumMembers((string[])b);
    }

    /// <summary>
    /// A null object here throws NullReferenceException rather than returning an empty name.
    /// </summary>
    static object GetObjectName(object a)
    {
        return ((NXOpen.NXObject)a).Name;
    }

    static void SetStringValue(object a, object b)
    {
        ((NXOpen.BlockStyler.StringBlock)a).Value = (string)b;
    }

    static object GetMessageBox(object a)
    {
        return ((NXOpen.UI)a).NXMessageBox;
    }

    static object GetStringValue(object a)
    {
        return ((NXOpen.BlockStyler.StringBlock)a).Value;
    }

    static object GetEnumValue(object a)
    {
        return ((NXOpen.BlockStyler.Enumeration)a).ValueAsString;
    }

    static int GetIntegerValue(object a)
    {
        return ((NXOpen.BlockStyler.IntegerBlock)a).Value;
    }

    static bool GetToggleValue(object a)
    {
        return ((NXOpen.BlockStyler.Toggle)a).Value;
    }

    /// <summary>
    /// These three wrap instance members so that Show_SubDialog can call them through object.
    /// </summary>
    static NXOpen.UIStyler.DialogResponse ShowDialog(object a)
    {
        return ((imformation)a).Show();
    }

    static DialogData GetSelectedObjectOf(object a)
    {
        return ((imformation)a).GetSelectedObject();
    }

    static void DisposeDialog(object a)
    {
        ((imformation)a).Dispose();
    }

    /// <summary>
    /// Blocks the calling thread for the given number of milliseconds; DoPerformOK passes 100.
    /// </summary>
    static void Sleep(int a)
    {
        System.Threading.Thread.Sleep(a);
    }

    /// <summary>
    /// NX reads this option to decide when to unload the library; Explicitly keeps it loaded until
    /// an explicit unload request.
    /// </summary>
    public static int GetUnloadOption( string arg )
    {
        return ToInt(NXOpen.Session.LibraryUnloadOption.Explicitly);
    }

    /// <summary>
    /// NX calls this on unload; it releases nothing.
    /// </summary>
    public static void UnloadLibrary( string arg )
    {
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // Show blocks until the user closes the dialog; its DialogResponse is discarded, and
            // the method returns 0 whatever the outcome.
            ShowBlockDialog(theDialog);
        }
        catch (Exception ex)
        {
            // Any exception, including one raised inside the NX dialog, is shown in an error box
            // instead of reaching the caller.
            ShowMessage(theUI.NXMessageBox, GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    public void Dispose()
    {
        // The null check makes a second Dispose do nothing, and clearing the static field keeps
        // later code from reusing the freed dialog.
        if (theDialog != null)
        {
            DisposeObject(theDialog);
            theDialog = null;
        }
    }

    /// <summary>
    /// Each lookup reads TopBlock again and finds its block by a resource-string name. A block of
    /// the wrong type throws InvalidCastException, which skips every later lookup and leaves those
    /// fields null.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            group0 = (NXOpen.BlockStyler.Group)FindBlock7(GetTopBlock(theDialog), GetResourceString(792));
            zhimoshifuString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(968));
            zhimoshifuEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(1828));
            kuhumingchengString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(1858));
            kuhumingchengEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(1842));
            gongjianString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(5992));
            gongjianEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(10906));
            mojuString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(6012));
            lingjianString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(10922));
            cailiaoEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(10942));
            chicunString = (NXOpen.BlockStyler.StringBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(10958));
            shulianInteger = (NXOpen.BlockStyler.IntegerBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(1878));
            jiagongInteger = (NXOpen.BlockStyler.IntegerBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(3890));
            ximoEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(10978));
            zhengchangEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(10994));
            group1 = (NXOpen.BlockStyler.Group)FindBlock7(GetTopBlock(theDialog), GetResourceString(2728));
            jinjiagongEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(11010));
            cuojiagongEnum = (NXOpen.BlockStyler.Enumeration)FindBlock7(GetTopBlock(theDialog), GetResourceString(11026));
            group2 = (NXOpen.BlockStyler.Group)FindBlock7(GetTopBlock(theDialog), GetResourceString(5774));
            huqianToggle = (NXOpen.BlockStyler.Toggle)FindBlock7(GetTopBlock(theDialog), GetResourceString(830));
            citaiToggle = (NXOpen.BlockStyler.Toggle)FindBlock7(GetTopBlock(theDialog), GetResourceString(848));
            suobanToggle = (NXOpen.BlockStyler.Toggle)FindBlock7(GetTopBlock(theDialog), GetResourceString(868));
            mazaiToggle = (NXOpen.BlockStyler.Toggle)FindBlock7(GetTopBlock(theDialog), GetResourceString(888));
            dianToggle = (NXOpen.BlockStyler.Toggle)FindBlock7(GetTopBlock(theDialog), GetResourceString(5790));
            diangaoDouble = (NXOpen.BlockStyler.DoubleBlock)FindBlock7(GetTopBlock(theDialog), GetResourceString(2672));
            label0 = (NXOpen.BlockStyler.Label)FindBlock7(GetTopBlock(theDialog), GetResourceString(952));
        }
        catch (Exception ex)
        {
            ShowMessage(theUI.NXMessageBox, GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public void dialogShown_cb()
    {
        try
        {
            bool zhimoshifuFound;
            List<string> zhimoshifuKeys;
            List<string> zhimoshifuValues;
            // Each call reads one set from the config file by a section name, all with the same
            // second argument (resource 11054). The found flag and the key list are ignored; only
            // the values become list members.
            后处理程式单FORNX12.GetSetValues(configFilePath, (string)GetResourceString(11042), (string)GetResourceString(11054), out zhimoshifuFound, out zhimoshifuKeys, out zhimoshifuValues);
            bool kuhumingchengFound;
            List<string> kuhumingchengKeys;
            List<string> kuhumingchengValues;
            后处理程式单FORNX12.GetSetValues(configFilePath, (string)GetResourceString(11062), (string)GetResourceString(11054), out kuhumingchengFound, out kuhumingchengKeys, out kuhumingchengValues);
            bool gongjianFound;
            List<string> gongjianKeys;
            List<string> gongjianValues;
            后处理程式单FORNX12.GetSetValues(configFilePath, (string)GetResourceString(11074), (string)GetResourceString(11054), out gongjianFound, out gongjianKeys, out gongjianValues);
            bool cailiaoFound;
            List<string> cailiaoKeys;
            List<string> cailiaoValues;
            后处理程式单FORNX12.GetSetValues(configFilePath, (string)GetResourceString(11086), (string)GetResourceString(11054), out cailiaoFound, out cailiaoKeys, out cailiaoValues);
            // If any value list comes back null, ToStringArray throws here, the remaining lists
            // and the part name stay unfilled, and the catch still sets isDialogShown.
            SetEnumMembers5(zhimoshifuEnum, ToStringArray(zhimoshifuValues));
            SetEnumMembers5(kuhumingchengEnum, ToStringArray(kuhumingchengValues));
            SetEnumMembers5(gongjianEnum, ToStringArray(gongjianValues));
            SetEnumMembers5(cailiaoEnum, ToStringArray(cailiaoValues));
            // lingjianString starts with the Name of the work part captured in the constructor;
            // with no work part this throws, and the catch reports it.
            SetStringValue(lingjianString, GetObjectName(workPart));
            // DoPerformOK polls this flag, so it must be set only after the lists and part name
            // are filled in; the catch below also sets it if anything above throws.
            isDialogShown = true;
        }
        catch (Exception ex)
        {
            isDialogShown = true;
            ShowMessage(GetMessageBox(theUI), GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // The first three fields are read from their string blocks, not their enumerations, so
            // typed text is kept and a list choice arrives only after update_cb copies it over.
            // cailiao, ximo, zhengchang, jinjiagong and cuojiagong come straight from their
            // enumerations as the selected member's text.
            selectedData.zhimoshifu = zhimoshifuString.Value;
            selectedData.kuhumingcheng = (string)GetStringValue(kuhumingchengString);
            selectedData.gongjian = (string)GetStringValue(gongjianString);
            selectedData.moju = (string)GetStringValue(mojuString);
            selectedData.lingjian = (string)GetStringValue(lingjianString);
            selectedData.cailiao = (string)GetEnumValue(cailiaoEnum);
            selectedData.chicun = chicunString.Value;
            selectedData.shulian = GetIntegerValue(shulianInteger);
            selectedData.jiagong = GetIntegerValue(jiagongInteger);
            selectedData.ximo = (string)GetEnumValue(ximoEnum);
            selectedData.zhengchang = zhengchangEnum.ValueAsString;
            selectedData.jinjiagong = (string)GetEnumValue(jinjiagongEnum);
            selectedData.cuojiagong = (string)GetEnumValue(cuojiagongEnum);
            selectedData.huqian = GetToggleValue(huqianToggle);
            selectedData.citai = GetToggleValue(citaiToggle);
            selectedData.suoban = GetToggleValue(suobanToggle);
            selectedData.mazai = GetToggleValue(mazaiToggle);
            selectedData.dian = dianToggle.Value;
            selectedData.diangao = diangaoDouble.Value;
            // Reached only when every block was read, so isDone here marks a complete capture.
            isDone = true;
        }
        catch (Exception ex)
        {
            errorCode = 1;
            ((NXOpen.NXMessageBox)GetMessageBox(theUI)).Show((string)GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        // 0 after a full capture, 1 after an exception.
        return errorCode;
    }

    /// <summary>
    /// NX calls this when a block changes. Only three enumerations are copied into their paired
    /// string blocks; cailiaoEnum has no text field, and changes to any other block do nothing. For
    /// example, choosing an entry in gongjianEnum writes that entry's text into gongjianString,
    /// which apply_cb later reads.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            if (block == zhimoshifuEnum)
            {
                SetStringValue(zhimoshifuString, GetEnumValue(zhimoshifuEnum));
            }
            else if (block == kuhumingchengEnum)
            {
                SetStringValue(kuhumingchengString, GetEnumValue(kuhumingchengEnum));
            }
            else if (block == gongjianEnum)
            {
                gongjianString.Value = (string)GetEnumValue(gongjianEnum);
            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show((string)GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// OK reuses apply_cb, so the result is apply_cb's own: 0, or 1 if the capture threw. apply_cb
    /// catches its own exceptions, so the catch here sees only failures outside it.
    /// </summary>
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
            isDone = true;
        }
        catch (Exception ex)
        {
            errorCode = 1;
            ShowMessage(GetMessageBox(theUI), GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    /// <summary>
    /// Cancel only sets the flag and leaves selectedData unchanged, so values captured by an
    /// earlier Apply are still returned by Show_SubDialog.
    /// </summary>
    public int Cancel_cb()
    {
        isDone = true;
        try
        {
            isDone = true;
        }
        catch (Exception ex)
        {
            ShowMessage(GetMessageBox(theUI), GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// Show_SubDialog reads this after Show returns.
    /// </summary>
    public DialogData GetSelectedObject()
    {
        return selectedData;
    }

    /// <summary>
    /// Builds a new instance, shows it, and writes its captured values into selectedObject. If
    /// construction or Show throws, selectedObject keeps the caller's value and the error is shown
    /// through the static theUI. The finally block disposes the dialog on every path where an
    /// instance exists.
    /// </summary>
    public static void Show_SubDialog(ref DialogData selectedObject)
    {
        imformation dialog = null;
        try
        {
            dialog = new imformation();
            ShowDialog(dialog);
            selectedObject = GetSelectedObjectOf(dialog);
        }
        catch (Exception ex)
        {
            ((NXOpen.NXMessageBox)GetMessageBox(theUI)).Show((string)GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (dialog != null)
            {
                DisposeDialog(dialog);
            }
        }
    }

    /// <summary>
    /// Checks isDialogShown every 100 ms and returns only after some dialog has reached
    /// dialogShown_cb, then sets isDone. Any exception is swallowed silently.
    /// </summary>
    public static void DoPerformOK()
    {
        try
        {
            while (!isDialogShown)
            {
                Sleep(100);
            }
            if (!isDone)
            {
                isDone = true;
            }
        }
        catch (Exception)
        {
        }
    }

}
