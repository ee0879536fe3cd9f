/*
 * Shows an NX block-styler dialog that collects job details for a part and hands them back to the
 * caller as a DialogParams value. The constructor loads the dialog layout and registers the
 * callbacks. Once NX runs initialize_cb, each widget handle is bound. When the dialog is shown,
 * dialogShown_cb fills four dropdowns from a settings file and puts the work part's name into the
 * part field. Apply or OK copies every widget into selectedParams, which Show_SubDialog returns
 * after Show. Two static volatile flags record whether the dialog has been shown or has finished,
 * so DoPerformOK can wait on them and close the dialog by pressing OK in code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.UIStyler;
using NXOpen.Utilities;

/// <summary>
/// The static constructor validates this type through LicenseManager with the provider named here.
/// If that check throws, the type cannot be initialised and no dialog can be created.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class PartSettingsDialog
{
    //------------------------------------------------------------------------------
    // NX 导出的全局变量
    //------------------------------------------------------------------------------
    private static Session theSession;
    /// <summary>
    /// These handles are static but are set again by every constructor call. Only one dialog is
    /// meant to exist at a time, and a newer instance replaces the session, part and UI that an
    /// earlier one captured.
    /// </summary>
    private static Part workPart;
    private static UI theUI;

    private String theDlxFileName;

    /// <summary>
    /// The dialog is static so that the static DoPerformOK can reach it. It becomes null after
    /// Dispose.
    /// </summary>
    private static BlockDialog theDialog;

    /// <summary>
    /// Widget handles stay null until initialize_cb finds them by name in the dialog's block tree.
    /// Every later callback depends on them being bound first.
    /// </summary>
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
    /// Both flags are volatile because DoPerformOK polls them in a sleep loop while the dialog
    /// callbacks set them. Without volatile, the loop could keep reading a stale value. The
    /// constructor resets both flags for each new dialog.
    /// </summary>
    private static volatile Boolean isDialogFinished = false;
    private static volatile Boolean isDialogShown = false;


    /// <summary>
    /// This holds all-default values (null strings, zeros, false) until apply_cb runs. A cancelled
    /// dialog therefore returns an all-default struct.
    /// </summary>
    private DialogParams selectedParams;//返回选中值
    private string settingsPath;//存储列表位置

    /// <summary>
    /// The string table must be loaded before anything else, because every file name, block name
    /// and message below is fetched from it by index.
    /// </summary>
    static PartSettingsDialog()
    {
        Resources2.StringTable.LoadData();
        Resources2.StringTable.Initialize();
        LicenseManager.Validate(typeof(PartSettingsDialog));
    }

    //------------------------------------------------------------------------------
    //构造函数
    //------------------------------------------------------------------------------
    public PartSettingsDialog()
    {

        Resources2.StringTable.Initialize();
        try
        {
            theSession = NXOpen.Session.GetSession();
            // The settings path is the environment variable's value with a string-table suffix
            // appended directly. No separator is inserted, so any separator has to come from the
            // table entry.
            string environmentValue = theSession.GetEnvironmentVariableValue(Resources2.StringTable.GetString(652));
            settingsPath = environmentValue + Resources2.StringTable.GetString(678);
            workPart = theSession.Parts.Work;
            theUI = UI.GetUI();
            theDlxFileName = Resources2.StringTable.GetString(10872);



            // The layout is created and every handler is attached before Show is called, so NX can
            // invoke initialize_cb and then dialogShown_cb as the dialog opens.
            theDialog = theUI.CreateDialog(theDlxFileName);
            theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            theDialog.AddCancelHandler(new NXOpen.BlockStyler.BlockDialog.Cancel(Cancel_cb));
            theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(OnOk));
            theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            theDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            theDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
            selectedParams = default(DialogParams);
            isDialogShown = false;
            isDialogFinished = false;
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
    //------------------------------------------------------------------------------

    public static int GetUnloadOption(string arg)
    {
        // Returning the Immediately option tells NX to unload this library as soon as the call
        // into it ends. No state is kept between runs.
        return Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }


    public static void UnloadLibrary(string arg)
    {
    }

    /// <summary>
    /// Show returns only after theDialog.Show returns. A failure is reported in an NX message box
    /// instead of being thrown, so the caller still goes on to read selectedParams.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        NXOpen.UIStyler.DialogResponse dialogResponse = default(NXOpen.UIStyler.DialogResponse);
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return dialogResponse;
    }

    /// <summary>
    /// Dispose releases the NX dialog and clears the static reference. A later DoPerformOK then
    /// fails inside its try block and is ignored there.
    /// </summary>
    public void Dispose()
    {
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }

    //------------------------------------------------------------------------------
    // 可用于将控制功能从对话框的回调中分配到各自的功能上
    // 此方法只调用一次
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each block is looked up by its layout name and cast to the expected widget type. A
            // name that matches a block of another type throws InvalidCastException, which is
            // reported in the message box, and the remaining handles stay unbound.
            group0 = (NXOpen.BlockStyler.Group)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(792));
            zhimoshifuString = (NXOpen.BlockStyler.StringBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(968));
            zhimoshifuEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(1828));
            kuhumingchengString = (NXOpen.BlockStyler.StringBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(1858));
            kuhumingchengEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(1842));
            gongjianString = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(5992));
            gongjianEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(10906));
            mojuString = (NXOpen.BlockStyler.StringBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(6012));
            lingjianString = (NXOpen.BlockStyler.StringBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(10922));
            cailiaoEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(10942));
            chicunString = (NXOpen.BlockStyler.StringBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(10958));
            shulianInteger = (NXOpen.BlockStyler.IntegerBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(1878));
            jiagongInteger = (NXOpen.BlockStyler.IntegerBlock)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(3890));
            ximoEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(10978));
            zhengchangEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(10994));
            group1 = (NXOpen.BlockStyler.Group)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(2728));
            jinjiagongEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(11010));
            cuojiagongEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(11026));
            group2 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(5774));
            huqianToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(830));
            citaiToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(848));
            suobanToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(868));
            mazaiToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(888));
            dianToggle = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(5790));
            diangaoDouble = (NXOpen.BlockStyler.DoubleBlock)theDialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2672));
            label0 = (NXOpen.BlockStyler.Label)((NXOpen.BlockStyler.CompositeBlock)theDialog.TopBlock).FindBlock(Resources2.StringTable.GetString(952));


        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }




    public void dialogShown_cb()
    {
        try
        {
            bool zhimoshifuFound;
            List<string> zhimoshifuKeys;
            List<string> zhimoshifuItems;
            // The four lookups read the same settings file with the same second argument and
            // differ only in the first. Only the returned item lists are used to fill the
            // dropdowns.
            后处理程式单FORNX1872.GetSetValues(settingsPath, Resources2.StringTable.GetString(11042), Resources2.StringTable.GetString(11054), out zhimoshifuFound, out zhimoshifuKeys, out zhimoshifuItems);

            bool kuhumingchengFound;
            List<string> kuhumingchengKeys;
            List<string> kuhumingchengItems;
            后处理程式单FORNX1872.GetSetValues(settingsPath, Resources2.StringTable.GetString(11062), Resources2.StringTable.GetString(11054), out kuhumingchengFound, out kuhumingchengKeys, out kuhumingchengItems);

            bool gongjianFound;
            List<string> gongjianKeys;
            List<string> gongjianItems;
            后处理程式单FORNX1872.GetSetValues(settingsPath, Resources2.StringTable.GetString(11074), Resources2.StringTable.GetString(11054), out gongjianFound, out gongjianKeys, out gongjianItems);

            bool cailiaoFound;
            List<string> cailiaoKeys;
            List<string> cailiaoItems;
            后处理程式单FORNX1872.GetSetValues(settingsPath, Resources2.StringTable.GetString(11086), Resources2.StringTable.GetString(11054), out cailiaoFound, out cailiaoKeys, out cailiaoItems);

            // The dropdown members are replaced here rather than in initialize_cb, because this
            // runs after the widgets exist and are bound.
            this.zhimoshifuEnum.SetEnumMembers(zhimoshifuItems.ToArray());
            this.kuhumingchengEnum.SetEnumMembers(kuhumingchengItems.ToArray());
            this.gongjianEnum.SetEnumMembers(gongjianItems.ToArray());
            this.cailiaoEnum.SetEnumMembers(cailiaoItems.ToArray());

            // The part field is prefilled with the work part's name captured in the constructor.
            lingjianString.Value = workPart.Name;
            // This flag is set only after every step above succeeds. If one of them throws,
            // DoPerformOK keeps waiting until the dialog finishes by some other path.
            isDialogShown = true;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());

        }
    }



    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // Three of these fields are read from the free-text blocks, not from their dropdowns.
            // update_cb copies a dropdown choice into its text block, so the user can pick a
            // listed value or type one. For example, choosing an item in the zhimoshifuEnum
            // dropdown writes that item into zhimoshifuString, and that text is what gets stored
            // here.
            selectedParams.zhimoshifu = zhimoshifuString.Value;
            selectedParams.kuhumingcheng = kuhumingchengString.Value;
            selectedParams.gongjian = gongjianString.Value;
            selectedParams.moju = mojuString.Value;
            selectedParams.lingjian = lingjianString.Value;
            selectedParams.cailiao = cailiaoEnum.ValueAsString;
            selectedParams.chicun = chicunString.Value;
            // Integer and double blocks are stored as their numeric values. Enumerations that have
            // no text block are stored by their selected member's string through ValueAsString.
            selectedParams.shulian = shulianInteger.Value;
            selectedParams.jiagong = jiagongInteger.Value;
            selectedParams.ximo = ximoEnum.ValueAsString;
            selectedParams.zhengchang = zhengchangEnum.ValueAsString;
            selectedParams.jinjiagong = jinjiagongEnum.ValueAsString;
            selectedParams.cuojiagong = cuojiagongEnum.ValueAsString;
            selectedParams.huqian = huqianToggle.Value;
            selectedParams.citai = citaiToggle.Value;
            selectedParams.suoban = suobanToggle.Value;
            selectedParams.mazai = mazaiToggle.Value;
            selectedParams.dian = dianToggle.Value;
            selectedParams.diangao = diangaoDouble.Value;

            // The finished flag is set on Apply as well as on OK, so DoPerformOK stops waiting
            // once values have been captured.
            isDialogFinished = true;
        }
        catch (Exception ex)
        {
            // A nonzero return reports the failure back to the dialog. OnOk passes this same code
            // on to NX.
            errorCode = 1;
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());

        }
        return errorCode;
    }


    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            // Only the three dropdowns that have a matching text block react to changes. Typing in
            // a text block never changes its dropdown, and all other blocks are ignored. The
            // method always returns 0.
            if (block == zhimoshifuString)
            {

            }
            else if (block == zhimoshifuEnum)
            {
                zhimoshifuString.Value = zhimoshifuEnum.ValueAsString;
            }
            else if (block == kuhumingchengString)
            {

            }
            else if (block == kuhumingchengEnum)
            {
                kuhumingchengString.Value = kuhumingchengEnum.ValueAsString;

            }
            else if (block == gongjianString)
            {

            }
            else if (block == gongjianEnum)
            {
                gongjianString.Value = gongjianEnum.ValueAsString;

            }
            else if (block == cailiaoEnum)
            {

            }
            else if (block == label0)
            {

            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }


    public int OnOk()
    {
        int errorCode = 0;
        try
        {
            // OK reuses apply_cb so that both buttons capture the same values. It returns apply's
            // error code while still marking the dialog finished.
            errorCode = apply_cb();
            isDialogFinished = true;
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }


    public int Cancel_cb()
    {
        int num = 0;
        // Cancel captures no values, so selectedParams keeps whatever it last held.
        isDialogFinished = true;
        try
        {
            isDialogFinished = true;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return num;
    }
    public DialogParams GetSelectedObject()
    {
        // Because DialogParams is a struct, the caller receives a copy. Later changes to the
        // dialog's field do not affect it.
        return selectedParams;
    }

    /// <summary>
    /// The ref argument is overwritten with the dialog's result whenever Show returns. After a
    /// cancel, that result is the all-default struct. If the constructor throws, the argument keeps
    /// its incoming value. The dialog is disposed in every case.
    /// </summary>
    public static void Show_SubDialog(ref DialogParams selectedObject)
    {
        PartSettingsDialog dialog = null;
        try
        {
            dialog = new PartSettingsDialog();
            dialog.Show();
            selectedObject = dialog.GetSelectedObject();


        }
        catch (Exception ex)
        {

            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            dialog?.Dispose();
            dialog = null;
        }
    }
    /// <summary>
    /// The wait can only end if another thread runs the callbacks that set the flags. If it were
    /// called on the same thread that must show the dialog, it would never return.
    /// </summary>
    public static void DoPerformOK()
    {
        try
        {
            // There is no timeout on this wait. It returns after dialogShown_cb has completed, or
            // once the dialog has finished.
            while (isDialogShown == false && isDialogFinished == false)
            {
                System.Threading.Thread.Sleep(100);
            }

            // PerformOK is called only when the dialog has been shown but not yet closed. It goes
            // through OnOk, so the values currently on screen, including the prefilled part name,
            // are captured as if the user had pressed OK.
            if (!isDialogFinished)
            {
                theDialog.PerformOK();//关闭对话框
            }
        }
        catch (Exception)
        {

        }
        // Whether PerformOK succeeded or threw, the dialog is marked finished so later waits
        // return at once.
        isDialogFinished = true;
    }
}

/// <summary>The job information the setup sheet prints (filled from the part settings dialog).</summary>
public struct DialogParams
{
    /// <summary>
    /// String fields default to null and numeric and bool fields to zero and false. Callers that
    /// get an unfilled struct must handle null strings.
    /// </summary>
    public string style, zhimoshifu, kuhumingcheng, gongjian, moju, lingjian, cailiao, chicun, ximo, zhengchang, jinjiagong, cuojiagong;
    public int shulian, jiagong;
    public double diangao;
    public bool huqian, citai, suoban, mazai, dian;
}
