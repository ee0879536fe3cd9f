/*
 * Binds the BlockStyler dialog's blocks to typed fields when the dialog initialises. Each block is
 * fetched by a name from the dialog's top block and cast to its expected block type. The selection
 * block then gets a bitmap and an object filter. Any exception is shown to the user as an error
 * box instead of being raised.
 */
using System;
using System.Drawing;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using NXOpen.UF;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// The try covers every lookup, so the first failing lookup or cast stops the binding. The
    /// fields after it keep their earlier values, and the filter on the next-to-last line is not
    /// added.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            // Block names come from string-table indices, not literals, so a changed table entry
            // changes which block is bound. A block of another type makes the cast throw
            // InvalidCastException.
            SettingsGroup = (NXOpen.BlockStyler.Group)FindNamedBlock(GetTopBlock(blockDialog), Resources2.StringTable.GetString(792));
            OutputList = (NXOpen.BlockStyler.ListBox)FindNamedBlock(GetTopBlock(blockDialog), Resources2.StringTable.GetString(808));
            PreviewGroup = (NXOpen.BlockStyler.Group)FindNamedBlock(GetTopBlock(blockDialog), LookupString(2728));
            // This field is dereferenced on the next line, so it must be bound here. If the lookup
            // returns null, the next line throws and ends the binding early.
            objectSelector = (NXOpen.BlockStyler.SelectObject)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock(LookupString(1804));
            // The bitmap name comes from the same index, 2728, as the preview group's block name.
            objectSelector.Bitmap = LookupString(2728);
            NcFolderText = (NXOpen.BlockStyler.StringBlock)FindNamedBlock(GetTopBlock(blockDialog), LookupString(968));
            // Some lookups call FindBlock on blockDialog.TopBlock directly, while most go through
            // FindNamedBlock or a cast of GetTopBlock to CompositeBlock. All three start from the
            // same dialog.
            ExtensionText = (NXOpen.BlockStyler.StringBlock)blockDialog.TopBlock.FindBlock(LookupString(1858));
            TopSeparator = (NXOpen.BlockStyler.Separator)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5702));
            BottomSeparator = (NXOpen.BlockStyler.Separator)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5726));
            SplitGroupsToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock(LookupString(888));
            CombinedFileToggle = (NXOpen.BlockStyler.Toggle)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock(Resources2.StringTable.GetString(5752));
            CopyToFolderToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(830));
            OutputFolder = (NXOpen.BlockStyler.FolderSelection)FindNamedBlock(blockDialog.TopBlock, LookupString(908));
            OptionsGroup = (NXOpen.BlockStyler.Group)FindNamedBlock(GetTopBlock(blockDialog), Resources2.StringTable.GetString(5774));
            EchoNcToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(848));
            LimitCheckToggle = (NXOpen.BlockStyler.Toggle)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock(Resources2.StringTable.GetString(5790));
            FolderGroup = (NXOpen.BlockStyler.Group)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock(LookupString(5810));
            RepeatToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), Resources2.StringTable.GetString(868));
            GroupOutputToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5826));
            CheckToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5846));
            ToolNumberCheckToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5866));
            SetupSheetToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5886));
            StyleChoice = (NXOpen.BlockStyler.Enumeration)FindNamedBlock(GetTopBlock(blockDialog), LookupString(1842));
            ProcessTableButton = (NXOpen.BlockStyler.Button)FindNamedBlock(GetTopBlock(blockDialog), LookupString(2690));
            ExportToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5906));
            SkipLinesToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5926));
            StripTextToggle = (NXOpen.BlockStyler.Toggle)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5948));
            CopyPartToggle = (NXOpen.BlockStyler.Toggle)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock(LookupString(5970));
            CountBlock = (NXOpen.BlockStyler.IntegerBlock)FindNamedBlock(blockDialog.TopBlock, LookupString(1878));
            FormatMode = (NXOpen.BlockStyler.Enumeration)FindNamedBlock(GetTopBlock(blockDialog), LookupString(1828));
            StartNcText = (NXOpen.BlockStyler.StringBlock)FindNamedBlock(GetTopBlock(blockDialog), LookupString(5992));
            EndNcText = (NXOpen.BlockStyler.StringBlock)FindNamedBlock(GetTopBlock(blockDialog), LookupString(6012));
            // The filter is added only after every block above has been bound. The three arguments
            // are passed unchanged to AddFilter.
            objectSelector.AddFilter(121, 160, -1);
        }
        catch (System.Exception ex)
        {
            // ex.ToString() puts the exception type, message and stack trace in the box. Nothing
            // is rethrown, so initialisation ends here with some fields possibly unbound.
            ShowMessageBox(nxUi.NXMessageBox, LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
