/*
 * Drives an NX Block Styler dialog whose layout comes from ProcessDialog2.dlx. The constructor
 * loads that layout and registers the callbacks. initialize_cb then binds each named block to a
 * field, and dialogShown_cb fills zhimoshifuEnum, kuhumingchengEnum, gongjianEnum and cailiao from
 * the settings XML file and puts the work part name into lingjian. While the dialog is open,
 * update_cb mirrors each drop-down choice into its paired text block, and apply_cb (also run by
 * ok_cb) copies every block value into SelectedOption, which Show_SubDialog returns. The static
 * flags dialogShown and settingsChanged are shared with DoPerformOK, which waits until the dialog
 * is shown and then triggers OK unless a callback has already set settingsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UIStyler;

/// <summary>
/// Declares the license provider type used by System.ComponentModel licensing for this class.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class ProcessDialog2
{
		/// <summary>
		/// Session, work part, UI and dialog are static, so each new instance overwrites the values
		/// stored by the previous one.
		/// </summary>
		private static NXOpen.Session theSession;
		private static NXOpen.Part workPart;
		private static NXOpen.UI theUI;
		private string theDlxFileName;
		/// <summary>
		/// Static so that DoPerformOK, which has no instance, can call PerformOK on it; Dispose
		/// sets it back to null.
		/// </summary>
		private static NXOpen.BlockStyler.BlockDialog theDialog;
		private NXOpen.BlockStyler.Group top_level;
		/// <summary>
		/// zhimoshifu, kuhumingcheng and gongjian are each paired with an Enumeration: update_cb
		/// copies the chosen member's text into the StringBlock, and apply_cb reads only the
		/// StringBlock.
		/// </summary>
		private NXOpen.BlockStyler.StringBlock zhimoshifu;
		private NXOpen.BlockStyler.Enumeration zhimoshifuEnum;
		private NXOpen.BlockStyler.StringBlock kuhumingcheng;
		private NXOpen.BlockStyler.Enumeration kuhumingchengEnum;
		private NXOpen.BlockStyler.StringBlock gongjian;
		private NXOpen.BlockStyler.Enumeration gongjianEnum;
		private NXOpen.BlockStyler.StringBlock moju;
		private NXOpen.BlockStyler.StringBlock lingjian;
		private NXOpen.BlockStyler.Enumeration cailiao;
		private NXOpen.BlockStyler.StringBlock chicun;
		private NXOpen.BlockStyler.IntegerBlock shulian;
		private NXOpen.BlockStyler.IntegerBlock jiagong;
		private NXOpen.BlockStyler.Enumeration ximo;
		private NXOpen.BlockStyler.Enumeration zhengchang;
		private NXOpen.BlockStyler.Group group1;
		private NXOpen.BlockStyler.Enumeration jinjiagong;
		private NXOpen.BlockStyler.Enumeration cuojiagong;
		private NXOpen.BlockStyler.Group group2;
		private NXOpen.BlockStyler.Toggle huqian;
		private NXOpen.BlockStyler.Toggle citai;
		private NXOpen.BlockStyler.Toggle suoban;
		private NXOpen.BlockStyler.Toggle mazai;
		private NXOpen.BlockStyler.Toggle dian;
		private NXOpen.BlockStyler.DoubleBlock diangao;
		private NXOpen.BlockStyler.Label label0;
		/// <summary>
		/// Starts false and is only ever set to true in this class, by apply_cb, ok_cb, Cancel_cb
		/// and DoPerformOK; DoPerformOK calls PerformOK only while it is still false.
		/// </summary>
		private static bool settingsChanged;
		/// <summary>
		/// Volatile so the polling loop in DoPerformOK rereads the value written by dialogShown_cb
		/// instead of a cached one.
		/// </summary>
		private static volatile bool dialogShown;
		/// <summary>
		/// Receives the block values in apply_cb and is handed out by GetSelectedObject; the
		/// constructor sets it to the type's default.
		/// </summary>
		private IOperationHandler SelectedOption;
		private string eDialogFileName;

		public ProcessDialog2()
		{
			try
			{
				theSession = NXOpen.Session.GetSession();
                theUI = NXOpen.UI.GetUI();
                workPart = theSession.Parts.Work;

                // Every block name looked up in initialize_cb must exist in this layout file.
                theDlxFileName = "ProcessDialog2.dlx";

                theDialog = theUI.CreateDialog(theDlxFileName);

                // All callbacks are registered before Show; NX then calls initialize_cb and
                // dialogShown_cb, and update_cb, apply_cb, ok_cb or Cancel_cb on user actions.
                theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
                theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
                theDialog.AddCancelHandler(new NXOpen.BlockStyler.BlockDialog.Cancel(Cancel_cb));
                theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
                theDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
                theDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));

                SelectedOption = default(IOperationHandler);
                // Reset for each instance because the flag is static and may still be true from an
                // earlier dialog.
                dialogShown = false;
                // With SETTINGS_DIR set to cfg the path becomes cfg\settings.xml; the path is only
                // read later, in dialogShown_cb.
                string settingsDirectory = theSession.GetEnvironmentVariableValue("SETTINGS_DIR");
                eDialogFileName = settingsDirectory + "\\settings.xml";
			}
			catch (Exception)
			{
                // Rethrows unchanged so the caller, such as Show_SubDialog, reports the failure
                // and the dialog is never shown.
                throw;
			}
		}

        /// <summary>
        /// Tells NX to unload the library immediately after it runs, converting the enum value to
        /// the int that NX expects.
        /// </summary>
        public static int GetUnloadOption(string arg)
        {
            int unloadOption = Convert.ToInt32(NXOpen.Session.LibraryUnloadOption.Immediately);
            return unloadOption;
        }
        public static void UnloadLibrary(string arg)
        {
        }
        /// <summary>
        /// Errors are shown in an NX message box instead of propagating, and because dialogResp is
        /// never reassigned, the returned value is always the default DialogResponse.
        /// </summary>
        public NXOpen.UIStyler.DialogResponse Show()
		{
			NXOpen.UIStyler.DialogResponse dialogResp = default(NXOpen.UIStyler.DialogResponse);
			try
			{
				theDialog.Show();
			}
			catch (Exception ex)
			{
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
			}
            return dialogResp;
		}
		/// <summary>
		/// Disposes the static dialog, so disposing any instance releases whichever dialog the
		/// latest constructor created; setting it to null makes a second call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (theDialog != null)
            {
                theDialog.Dispose();
                theDialog = null;
            }
		}

        #region Block Styler Callback Functions

        //------------------------------------------------------------------------------
        //Callback Name: initialize_cb
        //------------------------------------------------------------------------------
        public void initialize_cb()
        {
            try
            {
                // Each FindBlock id must match the .dlx layout. A block of another type throws
                // InvalidCastException, which the catch reports, and every field after it stays
                // unassigned.
                top_level = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("top_level");
                zhimoshifu = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("zhimoshifu");
                zhimoshifuEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("zhimoshifuEnum");
                kuhumingcheng = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("kuhumingcheng");
                kuhumingchengEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("kuhumingchengEnum");
                gongjian = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("gongjian");
                gongjianEnum = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("gongjianEnum");
                moju = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("moju");
                lingjian = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("lingjian");
                cailiao = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("cailiao");
                chicun = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("chicun");
                shulian = (NXOpen.BlockStyler.IntegerBlock)theDialog.TopBlock.FindBlock("shulian");
                jiagong = (NXOpen.BlockStyler.IntegerBlock)theDialog.TopBlock.FindBlock("jiagong");
                ximo = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("ximo");
                zhengchang = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("zhengchang");
                group1 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group1");
                jinjiagong = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("jinjiagong");
                cuojiagong = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("cuojiagong");
                group2 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group2");
                huqian = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("huqian");
                citai = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("citai");
                suoban = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("suoban");
                mazai = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("mazai");
                dian = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("dian");
                diangao = (NXOpen.BlockStyler.DoubleBlock)theDialog.TopBlock.FindBlock("diangao");
                label0 = (NXOpen.BlockStyler.Label)theDialog.TopBlock.FindBlock("label0");
            }
            catch (Exception ex)
            {
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
        }
        //------------------------------------------------------------------------------
        //Callback Name: dialogShown_cb
        //This callback is executed just before the dialog launch. Thus any value set 
        //here will take precedence and dialog will be launched showing that value. 
        //------------------------------------------------------------------------------
        public void dialogShown_cb()
        {
            try
            {
                // items and read_only are overwritten by each call and never read; only the last
                // out list of each call is used.
                List<string> items;
                bool read_only;
                List<string> zhimoshifuValues;
                List<string> kuhumingchengValues;
                List<string> gongjianValues;
                List<string> cailiaoValues;
                // Each call passes the settings path, a section key and "values", and receives
                // that section's strings through the final out parameter.
                后处理程式单FORNX1953.GetSetValues(eDialogFileName, "mold_maker", "values", out read_only, out items, out zhimoshifuValues);
                后处理程式单FORNX1953.GetSetValues(eDialogFileName, "customer_name", "values", out read_only, out items, out kuhumingchengValues);
                后处理程式单FORNX1953.GetSetValues(eDialogFileName, "workpiece_name", "values", out read_only, out items, out gongjianValues);
                后处理程式单FORNX1953.GetSetValues(eDialogFileName, "material", "values", out read_only, out items, out cailiaoValues);
                // Needs the fields bound by initialize_cb; a null list would throw on ToArray and
                // go to the catch, leaving the remaining lists and lingjian unset.
                zhimoshifuEnum.SetEnumMembers(zhimoshifuValues.ToArray());
                kuhumingchengEnum.SetEnumMembers(kuhumingchengValues.ToArray());
                gongjianEnum.SetEnumMembers(gongjianValues.ToArray());
                cailiao.SetEnumMembers(cailiaoValues.ToArray());
                // Prefills lingjian with the name of the work part captured in the constructor.
                lingjian.Value = workPart.Name;
                // Set last; the catch block below also sets it, so DoPerformOK can proceed.
                dialogShown = true;
            }
            catch (Exception ex)
            {
                dialogShown = true;
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
        }
        //------------------------------------------------------------------------------
        //Callback Name: apply_cb
        //------------------------------------------------------------------------------
        public int apply_cb()
        {
            // Enumerations contribute their selected text via ValueAsString; string, integer,
            // toggle and double blocks contribute Value. An exception stops the copy partway,
            // keeps the fields already copied, and returns 1.
            int errorCode = 0;
            try
            {
                SelectedOption.zhimoshifu = zhimoshifu.Value;
                SelectedOption.kuhumingcheng = kuhumingcheng.Value;
                SelectedOption.gongjian = gongjian.Value;
                SelectedOption.moju = moju.Value;
                SelectedOption.lingjian = lingjian.Value;
                SelectedOption.cailiao = cailiao.ValueAsString;
                SelectedOption.chicun = chicun.Value;
                SelectedOption.shulian = shulian.Value;
                SelectedOption.jiagong = jiagong.Value;
                SelectedOption.ximo = ximo.ValueAsString;
                SelectedOption.zhengchang = zhengchang.ValueAsString;
                SelectedOption.jinjiagong = jinjiagong.ValueAsString;
                SelectedOption.cuojiagong = cuojiagong.ValueAsString;
                SelectedOption.huqian = huqian.Value;
                SelectedOption.citai = citai.Value;
                SelectedOption.suoban = suoban.Value;
                SelectedOption.mazai = mazai.Value;
                SelectedOption.dian = dian.Value;
                SelectedOption.diangao = diangao.Value;

                // Reached only when every copy succeeded; it also keeps a later DoPerformOK from
                // calling PerformOK.
                settingsChanged = true;
            }
            catch (Exception ex)
            {
                errorCode = 1;
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
            return errorCode;
        }
        //------------------------------------------------------------------------------
        //Callback Name: update_cb
        //------------------------------------------------------------------------------
        public int update_cb(NXOpen.BlockStyler.UIBlock block)
        {
            try
            {
                // Matches by reference against the bound fields; changes to any other block fall
                // through, and the callback still returns 0.
                if (block == zhimoshifuEnum)
                {
                    zhimoshifu.Value = zhimoshifuEnum.ValueAsString;
                }
                else if (block == kuhumingchengEnum)
                {
                    kuhumingcheng.Value = kuhumingchengEnum.ValueAsString;
                }
                else if (block == gongjianEnum)
                {
                    gongjian.Value = gongjianEnum.ValueAsString;
                }
            }
            catch (Exception ex)
            {
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
            return 0;
        }
        //------------------------------------------------------------------------------
        //Callback Name: ok_cb
        //------------------------------------------------------------------------------
        public int ok_cb()
        {
            int errorCode = 0;
            try
            {
                // Passes on apply_cb's code, so a failed copy returns 1; settingsChanged is set
                // regardless, because apply_cb catches its own exceptions.
                errorCode = apply_cb();

                settingsChanged = true;
            }
            catch (Exception ex)
            {
                errorCode = 1;
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
            return errorCode;
        }
        //------------------------------------------------------------------------------
        //Callback Name: Cancel_cb
        //------------------------------------------------------------------------------
        public int Cancel_cb()
        {
            int errorCode = 0;
            try
            {
                // Cancelling also marks the settings as changed, so DoPerformOK will not trigger
                // OK afterwards.
                settingsChanged = true;
            }
            catch (Exception ex)
            {
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
            return errorCode;
        }

        #endregion
        //BEGIN PREFERENCES SUPPORT
        public IOperationHandler GetSelectedObject()
        {
            IOperationHandler selectedObject = default(IOperationHandler);
            selectedObject = SelectedOption;
            return selectedObject;
        }
        // Shows the dialog and returns the object selected in it.
        public static void Show_SubDialog(ref IOperationHandler selectedObject)
        {
            // This local shadows the static theDialog field, but its Dispose still clears the
            // static field.
            ProcessDialog2 theDialog = null;
            try
            {
                //Creates the dialog every time its called.
                theDialog = new ProcessDialog2();
                theDialog.Show();
                // Receives whatever apply_cb stored; if no apply succeeded, it is the default
                // value set in the constructor.
                selectedObject = theDialog.GetSelectedObject();
            }
            catch (Exception ex)
            {
                theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            }
            finally
            {
                // Runs on both success and failure, so each call creates and releases its own
                // dialog.
                if (theDialog != null)
                {
                    theDialog.Dispose();
                }
                theDialog = null;
            }
        }

        //When user presses OK and NX pref dialog imports the values this method is called
        public static void DoPerformOK()
        {
            try
            {
                // Polls every 100 ms with no timeout; if dialogShown turns true at 250 ms, the
                // checks at 0, 100 and 200 ms fail and the loop exits at 300 ms, after three
                // sleeps.
                while (!dialogShown)
                {
                    System.Threading.Thread.Sleep(100);
                }

                if (settingsChanged == false)
                {
                    // Triggers the OK action on the dialog from the latest constructor, which
                    // invokes the registered ok_cb and through it apply_cb.
                    theDialog.PerformOK();
                }
            }
            catch
            {
            }
            // Set whether PerformOK ran, was skipped or threw, so every later call skips
            // PerformOK.
            settingsChanged = true;
        }
}
