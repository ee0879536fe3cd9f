/*
 * Runs an NX Block Styler dialog loaded from SubDialogHost.dlx and collects job details into a
 * DialogState value. Show_SubDialog builds the host, and the constructor registers the callbacks.
 * NX then calls initialize_cb to bind the block fields and dialogShown_cb to fill four
 * enumerations from the settings file and the work part name. update_cb copies enum picks into
 * their paired string blocks, and apply_cb or ok_cb copies the block values into dialogState. The
 * dialog and the two progress flags are static, so DoPerformOK can press OK without an instance
 * once dialogShown_cb has run.
 */
using NXOpen;
using NXOpen.BlockStyler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

/// <summary>
/// The static constructor validates against this provider before any member is used. A failed
/// LicenseManager.Validate makes type initialization fail, so nothing in the class runs.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class SubDialogHost
{
    /// <summary>
    /// These static fields are reassigned by every constructor call, so the most recently built
    /// host owns the session, work part, UI and dialog that the static methods use.
    /// </summary>
    private static Session theSession;
    private static Part workPart;
    private static UI theUI;
    private string theDlxFileName;
    private static BlockDialog theDialog;

    private NXOpen.BlockStyler.Group group;
    private NXOpen.BlockStyler.StringBlock zhimoshifuString;
    private NXOpen.BlockStyler.Enumeration zhimoshifuEnum;
    private NXOpen.BlockStyler.StringBlock kuhumingchengString;
    private NXOpen.BlockStyler.Enumeration kuhumingchengEnum;
    private NXOpen.BlockStyler.StringBlock gongjianString;
    private NXOpen.BlockStyler.Enumeration gongjianEnum;
    private NXOpen.BlockStyler.StringBlock mojuString;
    private NXOpen.BlockStyler.StringBlock lingjianString;
    private NXOpen.BlockStyler.Enumeration cailiaoEnum;
    private NXOpen.BlockStyler.StringBlock chicunString;
    private NXOpen.BlockStyler.IntegerBlock shulianInteger;
    private NXOpen.BlockStyler.IntegerBlock jiagongInteger;
    private NXOpen.BlockStyler.Enumeration ximoEnum;
    private NXOpen.BlockStyler.Enumeration zhengchangEnum;
    private NXOpen.BlockStyler.Group radioGroup;
    private NXOpen.BlockStyler.Enumeration jinjiagongEnum;
    private NXOpen.BlockStyler.Enumeration cuojiagongEnum;
    private NXOpen.BlockStyler.Group checkGroup;
    private NXOpen.BlockStyler.Toggle huqianToggle;
    private NXOpen.BlockStyler.Toggle citaiToggle;
    private NXOpen.BlockStyler.Toggle suobanToggle;
    private NXOpen.BlockStyler.Toggle mazaiToggle;
    private NXOpen.BlockStyler.Toggle dianToggle;
    private NXOpen.BlockStyler.DoubleBlock diangaoDouble;
    private NXOpen.BlockStyler.Label label;

    /// <summary>
    /// isDialogFinished is set by apply, OK and cancel, and DoPerformOK reads it to skip pressing
    /// OK. isDialogShown only becomes true after dialogShown_cb has filled its lists. The
    /// constructor resets isDialogShown but not isDialogFinished.
    /// </summary>
    private static bool isDialogFinished;
    private static bool isDialogShown = false;
    /// <summary>
    /// A struct field, so before Apply or OK runs all its members hold defaults: null strings, zero
    /// numbers and false toggles.
    /// </summary>
    private DialogState dialogState;
    private string settingsPath;

    static SubDialogHost()
    {
        LicenseManager.Validate(typeof(SubDialogHost));
    }

    public SubDialogHost()
    {
        theSession = Session.GetSession();
        theUI = UI.GetUI();
        workPart = theSession.Parts.Work;
        theDlxFileName = "SubDialogHost.dlx";
        // The handlers must be registered before Show, because NX calls them in order: initialize,
        // dialog shown, then update, apply, OK or cancel.
        theDialog = theUI.CreateDialog(theDlxFileName);
        theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
        theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
        theDialog.AddCancelHandler(new NXOpen.BlockStyler.BlockDialog.Cancel(Cancel_cb));
        theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
        theDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
        theDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
        isDialogShown = false;
        // The path is built by plain concatenation. For example, a SETTINGS_DIR of D:\cfg gives
        // D:\cfg\settings.xml.
        settingsPath = theSession.GetEnvironmentVariableValue("SETTINGS_DIR") + "\\settings.xml";
    }

    public static int GetUnloadOption(string arg)
    {
        // NX reads this value to decide when to unload the library, and Immediately unloads it as
        // soon as execution ends.
        return Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }

    public static void UnloadLibrary(string arg)
    {
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // Exceptions are reported in a message box rather than rethrown, and the method
            // returns 0 whatever happened.
            theDialog.Show();
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    public void Dispose()
    {
        if (theDialog != null)
            theDialog.Dispose();
        theDialog = null;
    }

    public void initialize_cb()
    {
        try
        {
            // Each id string must match a block id in the .dlx file. A block of another type makes
            // the cast throw, which is caught below, and the later blocks are then left unbound.
            group = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group");
            zhimoshifuString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("pfxn");
            zhimoshifuEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("sixhf");
            kuhumingchengString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("qdnfkvscpg");
            kuhumingchengEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("enjoy222");
            gongjianString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("apple5");
            gongjianEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("enjioy66");
            mojuString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("nvfjvstjwq");
            lingjianString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("qgdba");
            cailiaoEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("renjioy");
            chicunString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("eninjoy");
            shulianInteger = (NXOpen.BlockStyler.IntegerBlock)theDialog.TopBlock.FindBlock("jinyaoqweef");
            jiagongInteger = (NXOpen.BlockStyler.IntegerBlock)theDialog.TopBlock.FindBlock("jinennny");
            ximoEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("is666");
            zhengchangEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("changeSS");
            radioGroup = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("radiogroup");
            jinjiagongEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("radiobutton");
            cuojiagongEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("uuuu");
            checkGroup = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("checkbox");
            huqianToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("checkbutton");
            citaiToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("laadddd");
            suobanToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("CheckBoxx");
            mazaiToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("hhhhhh");
            dianToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("zvsdnip9");
            diangaoDouble = (NXOpen.BlockStyler.DoubleBlock)theDialog.TopBlock.FindBlock("fvra");
            label = (NXOpen.BlockStyler.Label)theDialog.TopBlock.FindBlock("NIACviO");
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public void dialogShown_cb()
    {
        try
        {
            List<string> zhimoshifuItems;
            List<string> kuhumingchengItems;
            List<string> gongjianItems;
            List<string> cailiaoItems;

            // Only the last out parameter, the item list, is kept. The keys do not follow the
            // variable names: the "cailiao" list fills gongjianEnum and the "mojuleixin" list
            // fills cailiaoEnum.
            后处理程式单FORNX1980.GetSetValues(settingsPath, "mazai", "is666", out _, out _, out zhimoshifuItems);
            后处理程式单FORNX1980.GetSetValues(settingsPath, "sdan", "is666", out _, out _, out kuhumingchengItems);
            后处理程式单FORNX1980.GetSetValues(settingsPath, "cailiao", "is666", out _, out _, out gongjianItems);
            后处理程式单FORNX1980.GetSetValues(settingsPath, "mojuleixin", "is666", out _, out _, out cailiaoItems);

            zhimoshifuEnum.SetEnumMembers(zhimoshifuItems.ToArray());
            kuhumingchengEnum.SetEnumMembers(kuhumingchengItems.ToArray());
            gongjianEnum.SetEnumMembers(gongjianItems.ToArray());
            cailiaoEnum.SetEnumMembers(cailiaoItems.ToArray());
            // Seeds the string block with the work part name as the default value, which the user
            // can overwrite before Apply.
            lingjianString.Value = workPart.Name;
            // Set last, so if any list fails to load, the flag stays false and a waiting
            // DoPerformOK keeps polling.
            isDialogShown = true;
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public int apply_cb()
    {
        int result = 0;
        try
        {
            // Free-text blocks are read here rather than their enumerations, so a pick from a list
            // only counts once update_cb has copied it into the string.
            dialogState.zhimoshifu = zhimoshifuString.Value;
            dialogState.kuhumingcheng = kuhumingchengString.Value;
            dialogState.gongjian = gongjianString.Value;
            dialogState.moju = mojuString.Value;
            dialogState.lingjian = lingjianString.Value;
            // cailiaoEnum has no paired string block, so its selected item text is stored
            // directly.
            dialogState.cailiao = cailiaoEnum.ValueAsString;
            dialogState.chicun = chicunString.Value;
            dialogState.shulian = shulianInteger.Value;
            dialogState.jiagong = jiagongInteger.Value;
            dialogState.ximo = ximoEnum.ValueAsString;
            dialogState.zhengchang = zhengchangEnum.ValueAsString;
            dialogState.jinjiagong = jinjiagongEnum.ValueAsString;
            dialogState.cuojiagong = cuojiagongEnum.ValueAsString;
            dialogState.huqian = huqianToggle.Value;
            dialogState.citai = citaiToggle.Value;
            dialogState.suoban = suobanToggle.Value;
            dialogState.mazai = mazaiToggle.Value;
            dialogState.dian = dianToggle.Value;
            dialogState.diangao = diangaoDouble.Value;
            // Marks the run as finished, so a later DoPerformOK returns without pressing OK again.
            isDialogFinished = true;
        }
        catch (System.Exception ex)
        {
            result = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }

    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            // Compares block references: only these three enumerations have string partners, and
            // changes to any other block fall through with no action.
            if (block == zhimoshifuEnum)
            {
                zhimoshifuString.Value = zhimoshifuEnum.ValueAsString;
            }
            else if (block == kuhumingchengEnum)
            {
                kuhumingchengString.Value = kuhumingchengEnum.ValueAsString;
            }
            else if (block == gongjianEnum)
            {
                gongjianString.Value = gongjianEnum.ValueAsString;
            }
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    public int ok_cb()
    {
        int result;
        try
        {
            // OK reuses apply_cb, so both buttons store the same values, and a failure inside
            // apply comes back here as result 1.
            result = apply_cb();
            isDialogFinished = true;
        }
        catch (System.Exception ex)
        {
            result = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }

    public int Cancel_cb()
    {
        // The flag is set before the try as well as inside it, so cancel always marks the run
        // finished.
        isDialogFinished = true;
        try
        {
            isDialogFinished = true;
            return 0;
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
            return 0;
        }
    }

    public DialogState GetSelectedObject()
    {
        // DialogState is a value type, so the caller gets a copy of the state as last written by
        // apply_cb.
        return dialogState;
    }
   
    public static void Show_SubDialog(ref DialogState selectedObject)
    {
        SubDialogHost theDialogHost = null;
        try
        {
            // Show only returns once the dialog has closed, so the state read next reflects the
            // last Apply or OK.
            theDialogHost = new SubDialogHost();
            theDialogHost.Show();
            selectedObject = theDialogHost.GetSelectedObject();
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // Dispose runs even after an error so the dialog's native resources are released. It
            // also nulls the static dialog, which a later DoPerformOK would then find empty.
            theDialogHost.Dispose();
            theDialogHost = null;
        }
    }

    public static void DoPerformOK()
    {
        try
        {
            // Polls every 100 ms until dialogShown_cb sets the flag. For example, if the flag is
            // set 250 ms after the call, the loop sleeps three times.
            while (!isDialogShown)
            {
                Thread.Sleep(100);
            }
            if (isDialogFinished)
            {
                return;
            }
            // Acts as pressing OK, which goes through ok_cb and therefore apply_cb before the
            // dialog closes.
            theDialog.PerformOK();
        }
        catch (System.Exception)
        {
        }
        // Set even when PerformOK throws, since the empty catch swallows the error.
        isDialogFinished = true;
    }
}

/// <summary>The job information the sub-dialog hands to the setup sheet.</summary>
public struct DialogState
{
    /// <summary>
    /// Apply fills every string here except style, taking either a string block value or the text
    /// of the selected enum item.
    /// </summary>
    public string style, zhimoshifu, kuhumingcheng, gongjian, moju, lingjian, cailiao, chicun, ximo, zhengchang, jinjiagong, cuojiagong;
    public int shulian, jiagong;
    public bool huqian, citai, suoban, mazai, dian;
    public double diangao;
}
