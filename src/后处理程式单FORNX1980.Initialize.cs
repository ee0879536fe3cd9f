/*
 * Binds each named Block Styler block of the dialog to a field by looking its block ID up in the
 * dialog's top block and casting it to the expected block type. The object selector's filter is
 * then narrowed. The callback runs before the dialog is shown, so later callbacks can read the
 * fields, and any exception raised while binding is shown in an error box rather than passed on.
 */
using System;
using NXOpen;

public partial class 后处理程式单FORNX1980
{
    //------------------------------------------------------------------------------
    // This callback is executed just before the dialog launch. Thus any value set 
    // here will take precedence and dialog will be launched showing that value. 
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        // Every lookup shares one try block, so the first failure stops the rest: blocks bound
        // before it keep their new values, and the fields after it are not assigned in this call.
        try
        {
            // Each explicit cast throws InvalidCastException if the block found under that ID is
            // of another type, which ends the binding and reaches the catch below.
            mainGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("group12_NS_PAGE1");
            alignToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle26");
            selectionGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("group1_修改属性");
            listBox = (NXOpen.BlockStyler.ListBox)BlockDialog.TopBlock.FindBlock("listBox1_操作列表");
            optionsGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("group5_点属性");
            // These two IDs are not literals; the object returned by DecodeString is cast to
            // string, and the lookup succeeds only if that text matches a block ID.
            folderGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock((string)DecodeString(5810));
            outputFolder = (NXOpen.BlockStyler.FolderSelection)BlockDialog.TopBlock.FindBlock((string)DecodeString(908));
            saveToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle12");
            expandOptionsToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle23");
            eighthToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle17");
            autoToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle16");
            sixthToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle18");
            clearToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle20");
            fourthToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle21");
            rapidToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle25");
            footerToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle2_言语翻译");
            pageBreakToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle27");
            headerToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle24");
            checkToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle13");
            eleventhToggle = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("toggle28");
            firstEnumeration = (NXOpen.BlockStyler.Enumeration)BlockDialog.TopBlock.FindBlock("enumeration2");
            actionButton = (NXOpen.BlockStyler.Button)BlockDialog.TopBlock.FindBlock("button0");
            firstStringBlock = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("stringBlock5_名称");
            bottomSeparator = (NXOpen.BlockStyler.Separator)BlockDialog.TopBlock.FindBlock("separator");
            objectSelector = (NXOpen.BlockStyler.SelectObject)BlockDialog.TopBlock.FindBlock("selectObject0_后处理文件名");
            infoText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("stringBlock4_名称");
            firstSeparator = (NXOpen.BlockStyler.Separator)BlockDialog.TopBlock.FindBlock("separator0");
            integerBlock = (NXOpen.BlockStyler.IntegerBlock)BlockDialog.TopBlock.FindBlock("integerBlock_指令输出格式");
            modeSelector = (NXOpen.BlockStyler.Enumeration)BlockDialog.TopBlock.FindBlock("enumeration1");
            outputNameText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("stringBlock2");
            fourthStringBlock = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("stringBlock");
            // This must come after objectSelector is assigned above; otherwise the field would
            // still be unset and the call would throw, ending up in the catch.
            objectSelector.AddFilter(121, 160, -1);
        }
        catch (Exception ex)
        {
            // ex.ToString() shows the exception type, message and stack trace, and the callback
            // then returns normally instead of rethrowing.
            userInterface.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
