/*
 * Runs sheel for the dialog and returns 0, or 1 if anything throws; more than two seeldic entries
 * only triggers a warning box first.
 */
using System;
using NXOpen.CAM;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;

using System.Collections.Generic;
public partial class 后处理程式单FORNX1926
{
    public int apply(DialogArgs iof)
    {
        int result = 0;
        try
        {
            var is_mutil_groups = seeldic.Count > 2;

            // The warning does not stop the run, so sheel still executes afterward.
            if (is_mutil_groups)
            {
                UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Warning, "几何组已经被分组,本工具不支持分组输出,请取消分组,否则工具无法正确执行,在操作"); 
            }

            sheel(iof);

        }
        catch (Exception ex)
        {
            // The exception text is shown in an error box rather than rethrown.
            result = 1;
            UserInterface.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }
}
