using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using System;
using System.Management;
using System.Windows.Forms;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Entry point for applying the program list update
    /// </summary>
    /// <param name="iof">Dialog state handed on to the sheet builder</param>
    /// <returns>0 if success, 1 if failed</returns>
    public int apply(DialogState iof)
    {
        try
        {
            // Warn when the operations span more than two orientations
            if (seeldic.Count > 2)
            {
                // This is a warning only. It does not block the build, so the sheet is still
                // produced after the user closes the box.
                userInterface.NXMessageBox.Show(
                    "More than 2 orientations found",
                    NXOpen.NXMessageBox.DialogType.Warning,
                    "The program list spans more than 2 orientations");
            }
            // Process the program list
            Sheel(iof);
            // 0 is returned only when Sheel finished without throwing.
            return 0;
        }
        catch (Exception ex)
        {
            // Error handling with detailed message
            userInterface.NXMessageBox.Show(
                "Error",
                NXOpen.NXMessageBox.DialogType.Error,
                ex.ToString());
            // Any exception from the build ends up here after its full text is shown, so callers
            // see only the status code 1.
            return 1;
        }
    }

    /// <summary>Hands the dialog state on to apply, which builds the sheet.</summary>
    internal static int ApplyOperationFilter(后处理程式单FORNX1980 dialog, DialogState state) => dialog.apply(state);
}
