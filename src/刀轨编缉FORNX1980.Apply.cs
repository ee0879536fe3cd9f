/*
 * Applies the dialog's edits to the operation. It turns on non-cutting path display, gathers the
 * curves from every array in curveArrays into createdCurves, and passes them to DeletCurve before
 * calling Gove on the operation. It then reports any gouges found and, if the toggle is set, calls
 * TranPathLin. It returns 0, or 1 after showing any exception.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;

public partial class 刀轨编缉FORNX1980
{
    public int apply_cb()
    {
        //初始化
        int result = 0;

        try
        {
            SetShowNoncutting(GetPathDisplay(GetCamSession(session)), true);

            // Curves are appended after whatever createdCurves already holds, so DeletCurve
            // receives one combined list.
            foreach (Curve[] curves in curveArrays)
            {
                createdCurves.AddRange(curves);
            }

            DeletCurve(createdCurves);
            Gove(operation);

            if (GetGougeCheckStatus(operation))
            {
                GougeCheckResults gougeCheckResults = (GougeCheckResults)GetGougeCheckResults(operation);
                bool hasGouges = GetGougeCount(gougeCheckResults) > 0;


                // This message only informs the user: execution continues to the toggle step, and
                // the result stays 0.
                if (hasGouges)
                {
                    UserInterface.NXMessageBox.Show(
                            "提示", NXMessageBox.DialogType.Error,
                            "*** The path for the operation contains " +
                            GetGougeCount(gougeCheckResults) + " gouges and cannot be applied.");
                }
            }

            if (checkToggle.Value == true)
            {
                TranPathLin(orientGeometry, this.path);
            }
        }
        catch (Exception ex)
        {
            // Any exception from the steps above skips the remaining steps and signals failure to
            // the caller.
            result = 1;
            UserInterface.NXMessageBox.Show("Object Error", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }
}
