/*
 * Runs an NX BlockStyler dialog that gathers job fields from its blocks into a DialogArgs value
 * for the caller. The constructor loads the dialog definition and registers the callbacks. NX then
 * calls initialize_cb to bind block references and dialogShown_cb to fill four enumerations and
 * the part-name block, then update_cb, apply_cb, ok_cb or Cancel_cb as the user acts.
 * Show_SubDialog wraps the create, show, read and dispose sequence. The static flags isShown and
 * isFinished let DoPerformOK, from other code, wait for the dialog and then press OK on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NXOpen;

[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class ProcessDialog
{
    /// <summary>
    /// These are static, so every instance shares them; a new instance replaces theDialog, and the
    /// static DoPerformOK acts on whichever dialog was created last.
    /// </summary>
    private static Session theSession;
    private static Part workPart;
    private static UI theUI;
    private string theDlxFileName;
    private static NXOpen.BlockStyler.BlockDialog theDialog;
    private NXOpen.BlockStyler.Group group0;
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
    private NXOpen.BlockStyler.Group group1;
    private NXOpen.BlockStyler.Enumeration jinjiagongEnum;
    private NXOpen.BlockStyler.Enumeration cuojiagongEnum;
    private NXOpen.BlockStyler.Group group2;
    private NXOpen.BlockStyler.Toggle huqianToggle;
    private NXOpen.BlockStyler.Toggle citaiToggle;
    private NXOpen.BlockStyler.Toggle suobanToggle;
    private NXOpen.BlockStyler.Toggle mazaiToggle;
    private NXOpen.BlockStyler.Toggle dianToggle;
    private NXOpen.BlockStyler.DoubleBlock diangaoDouble;
    private NXOpen.BlockStyler.Label label0;
    /// <summary>
    /// Set by apply_cb, ok_cb, Cancel_cb and DoPerformOK; DoPerformOK reads it so it does not press
    /// OK on a dialog that has already been closed or applied.
    /// </summary>
    private static bool isFinished;
    /// <summary>
    /// Becomes true only at the end of a successful dialogShown_cb, after the enumerations are
    /// filled; DoPerformOK waits on it.
    /// </summary>
    private static bool isShown;
    /// <summary>
    /// Holds the last applied values; it stays at its default (null strings, zeros, false) until
    /// apply_cb runs.
    /// </summary>
    private DialogArgs dialogArgs;
    /// <summary>
    /// Built in the constructor from an environment variable value plus a fixed suffix, and passed
    /// to each GetSetValues call.
    /// </summary>
    private string settingsFilePath;

    /// <summary>
    /// LicenseManager.Validate throws when no valid license is granted, and because this is the
    /// type initializer, any first use of ProcessDialog then fails.
    /// </summary>
    static ProcessDialog()
    {
        LicenseManager.Validate(typeof(ProcessDialog));
    }

    public ProcessDialog()
    {
        theSession = Session.GetSession();
        theUI = UI.GetUI();
        workPart = theSession.Parts.Work;
        theDlxFileName = ResolveString(10872);
        theDialog = theUI.CreateDialog(theDlxFileName);
        theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
        theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
        theDialog.AddCancelHandler(new NXOpen.BlockStyler.BlockDialog.Cancel(Cancel_cb));
        theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
        theDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
        theDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
        // Resetting here means a cancelled dialog hands back defaults, not values from an earlier
        // instance.
        dialogArgs = default(DialogArgs);
        isShown = false;
        string environmentValue = theSession.GetEnvironmentVariableValue(ResolveString(652));
        settingsFilePath = environmentValue + ResolveString(678);
    }

    /// <summary>
    /// Tells NX to unload this library as soon as execution ends.
    /// </summary>
    public static int GetUnloadOption(string arg)
    {
        return Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }

    public static void UnloadLibrary(string arg)
    {
    }

    /// <summary>
    /// The call to theDialog.Show returns only after the dialog is dismissed; a failure is reported
    /// in a message box rather than thrown.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // The result is 0 however the dialog closed, so callers read the outcome through
        // GetSelectedObject, not this return value.
        return 0;
    }

    /// <summary>
    /// Nulling the field makes a second call do nothing.
    /// </summary>
    public void Dispose()
    {
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }

    /// <summary>
    /// Binds each field to its block by name; each cast throws if the block found has a different
    /// type, and the error is shown instead of thrown. The other callbacks use these fields, so
    /// they depend on this lookup having run first.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            NXOpen.BlockStyler.CompositeBlock topBlock = theDialog.TopBlock;
            group0 = (NXOpen.BlockStyler.Group)topBlock.FindBlock(ResolveString(792));
            zhimoshifuString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(968));
            zhimoshifuEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(1828));
            kuhumingchengString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(1858));
            kuhumingchengEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(1842));
            gongjianString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(5992));
            gongjianEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(10906));
            mojuString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(6012));
            lingjianString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(10922));
            cailiaoEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(10942));
            chicunString = (NXOpen.BlockStyler.StringBlock)topBlock.FindBlock(ResolveString(10958));
            shulianInteger = (NXOpen.BlockStyler.IntegerBlock)topBlock.FindBlock(ResolveString(1878));
            jiagongInteger = (NXOpen.BlockStyler.IntegerBlock)topBlock.FindBlock(ResolveString(3890));
            ximoEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(10978));
            zhengchangEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(10994));
            group1 = (NXOpen.BlockStyler.Group)topBlock.FindBlock(ResolveString(2728));
            jinjiagongEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(11010));
            cuojiagongEnum = (NXOpen.BlockStyler.Enumeration)topBlock.FindBlock(ResolveString(11026));
            group2 = (NXOpen.BlockStyler.Group)topBlock.FindBlock(ResolveString(5774));
            huqianToggle = (NXOpen.BlockStyler.Toggle)topBlock.FindBlock(ResolveString(830));
            citaiToggle = (NXOpen.BlockStyler.Toggle)topBlock.FindBlock(ResolveString(848));
            suobanToggle = (NXOpen.BlockStyler.Toggle)topBlock.FindBlock(ResolveString(868));
            mazaiToggle = (NXOpen.BlockStyler.Toggle)topBlock.FindBlock(ResolveString(888));
            dianToggle = (NXOpen.BlockStyler.Toggle)topBlock.FindBlock(ResolveString(5790));
            diangaoDouble = (NXOpen.BlockStyler.DoubleBlock)topBlock.FindBlock(ResolveString(2672));
            label0 = (NXOpen.BlockStyler.Label)topBlock.FindBlock(ResolveString(952));
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public void dialogShown_cb()
    {
        try
        {
            bool zhimoshifuFound;
            List<string> zhimoshifuKeys;
            List<string> zhimoshifuValues;
            // Only the values list is used below; the found flag and keys list are not read.
            后处理程式单FORNX1926.GetSetValues(settingsFilePath, ResolveString(11042), ResolveString(11054), out zhimoshifuFound, out zhimoshifuKeys, out zhimoshifuValues);

            bool kuhumingchengFound;
            List<string> kuhumingchengKeys;
            List<string> kuhumingchengValues;
            后处理程式单FORNX1926.GetSetValues(settingsFilePath, ResolveString(11062), ResolveString(11054), out kuhumingchengFound, out kuhumingchengKeys, out kuhumingchengValues);

            bool gongjianFound;
            List<string> gongjianKeys;
            List<string> gongjianValues;
            后处理程式单FORNX1926.GetSetValues(settingsFilePath, ResolveString(11074), ResolveString(11054), out gongjianFound, out gongjianKeys, out gongjianValues);

            bool cailiaoFound;
            List<string> cailiaoKeys;
            List<string> cailiaoValues;
            后处理程式单FORNX1926.GetSetValues(settingsFilePath, ResolveString(11086), ResolveString(11054), out cailiaoFound, out cailiaoKeys, out cailiaoValues);

            // Each list becomes that enumeration's choices; for three of them update_cb copies the
            // chosen item into the paired string block.
            zhimoshifuEnum.SetEnumMembers(zhimoshifuValues.ToArray());
            kuhumingchengEnum.SetEnumMembers(kuhumingchengValues.ToArray());
            gongjianEnum.SetEnumMembers(gongjianValues.ToArray());
            cailiaoEnum.SetEnumMembers(cailiaoValues.ToArray());
            // Prefills the block with the work part's name, which the user can still edit before
            // applying.
            lingjianString.Value = workPart.Name;
            // Setting this last means DoPerformOK waits until all four lists and the part name are
            // in place.
            isShown = true;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Copies every block value into dialogArgs and returns 0, or 1 if reading any block throws.
    /// The three fields fed by enumerations are read from their string blocks, so typed text wins
    /// over the list choice.
    /// </summary>
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            dialogArgs.zhimoshifu = zhimoshifuString.Value;
            dialogArgs.kuhumingcheng = kuhumingchengString.Value;
            dialogArgs.gongjian = gongjianString.Value;
            dialogArgs.moju = mojuString.Value;
            dialogArgs.lingjian = lingjianString.Value;
            // This enumeration has no string block, so its selected item is read directly.
            dialogArgs.cailiao = cailiaoEnum.ValueAsString;
            dialogArgs.chicun = chicunString.Value;
            dialogArgs.shulian = shulianInteger.Value;
            dialogArgs.jiagong = jiagongInteger.Value;
            dialogArgs.ximo = ximoEnum.ValueAsString;
            dialogArgs.zhengchang = zhengchangEnum.ValueAsString;
            dialogArgs.jinjiagong = jinjiagongEnum.ValueAsString;
            dialogArgs.cuojiagong = cuojiagongEnum.ValueAsString;
            dialogArgs.huqian = huqianToggle.Value;
            dialogArgs.citai = citaiToggle.Value;
            dialogArgs.suoban = suobanToggle.Value;
            dialogArgs.mazai = mazaiToggle.Value;
            dialogArgs.dian = dianToggle.Value;
            dialogArgs.diangao = diangaoDouble.Value;
            // Marking the dialog finished here also stops DoPerformOK from pressing OK after an
            // Apply.
            isFinished = true;
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    /// <summary>
    /// Mirrors the chosen item of the first three enumerations into their string blocks. For
    /// example, picking the second entry of zhimoshifuEnum overwrites zhimoshifuString with that
    /// entry's text; changes to any other block are ignored.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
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
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// Delegates to apply_cb, so an OK fills dialogArgs exactly as Apply does and returns
    /// apply_cb's error code.
    /// </summary>
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
            isFinished = true;
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    /// <summary>
    /// Leaves dialogArgs untouched, so after Apply then Cancel the caller still receives the
    /// applied values.
    /// </summary>
    public int Cancel_cb()
    {
        try
        {
            isFinished = true;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    public DialogArgs GetSelectedObject()
    {
        return dialogArgs;
    }

    /// <summary>
    /// Writes into selectedObject only if Show returns without throwing; otherwise the caller's
    /// value is left as it was. The finally block disposes the dialog on both paths.
    /// </summary>
    public static void Show_SubDialog(ref DialogArgs selectedObject)
    {
        ProcessDialog dialog = null;
        try
        {
            try
            {
                dialog = new ProcessDialog();
                dialog.Show();
                // Read after Show returns, so it reflects the last Apply or OK, or defaults when
                // the dialog was only cancelled.
                selectedObject = dialog.GetSelectedObject();
            }
            catch (Exception ex)
            {
                theUI.NXMessageBox.Show(ResolveString(716), NXMessageBox.DialogType.Error, ex.ToString());
            }
        }
        finally
        {
            if (dialog != null)
            {
                dialog.Dispose();
            }
            dialog = null;
        }
    }

    /// <summary>
    /// Blocks the calling thread, checking every 100 ms, until dialogShown_cb has finished; there
    /// is no timeout. PerformOK then runs ok_cb unless the dialog is already finished, and any
    /// exception is discarded.
    /// </summary>
    public static void DoPerformOK()
    {
        try
        {
            while (!isShown)
            {
                Thread.Sleep(100);
            }
            if (!isFinished)
            {
                theDialog.PerformOK();
            }
        }
        catch (Exception)
        {
        }
        // Set whether or not PerformOK ran or threw, so a second call does not press OK again.
        isFinished = true;
    }

    /// <summary>
    /// Every message text, block name and file name in this class is looked up by number through
    /// this method.
    /// </summary>
    private static string ResolveString(int id)
    {
        return Resources2.StringTable.cCl7oumwfb(id);
    }
}

/// <summary>The job information ProcessDialog hands to the program sheet; style is the sheet layout chosen there.</summary>
public struct DialogArgs
{
    public string style, zhimoshifu, kuhumingcheng, gongjian, moju, lingjian, cailiao, chicun, ximo, zhengchang, jinjiagong, cuojiagong;
    public int shulian, jiagong;
    public bool huqian, citai, suoban, mazai, dian;
    public double diangao;
}
