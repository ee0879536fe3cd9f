/*
 * Runs the dialog's apply step for a CAM operation: merges the stored curve arrays into one list,
 * passes it to DeletCurve, runs Gove on the operation, warns when the gouge check reports gouges,
 * and calls TranPathLin when the toggle is on.
 */
using NXOpen;
using NXOpen.CAM;
using System;

public partial class 刀轨编缉FORNX11
{
    #region 控件值
    public int apply_cb()
    {
        int errorCode = 0;
        try
        { 
            SetShowNoncutting(session.CAMSession.PathDisplay, true);
            foreach (var item in curveArrays)
            {
                createdCurves.AddRange(item);//曲线添加到列表
            }
            DeletCurve(createdCurves);//删除曲线
            Gove(operation);//生成路径        
            // Gouge results are read only when this status is true.
            bool havPath = GetGougeCheckStatus(operation);
            if (havPath)
            {
                var Goguu = (NXOpen.CAM.GougeCheckResults)GetGougeCheckResults(operation);
                int gougeCount = GetNumberGouges(Goguu);
                // For example, a count of 3 shows the error box with that number; 0 shows nothing.
                bool gouge = gougeCount > 0;//是否有过切
                if (gouge)
                {
                    UserInterface.NXMessageBox.Show((string)GetObjectByTag(716), NXOpen.NXMessageBox.DialogType.Error, "有过切:" + gougeCount + GetObjectByTag(2796));//弹出提示
                }
            }
            bool il = GetToggleValue(enableToggle);
            if (il)
            {
                TranPathLin(orientGeometry, path);
            }
        }
        catch (Exception ex)
        {
            // Any exception from the steps above makes the method return 1 instead of 0.
            errorCode = 1;//赋值错误
            UI.GetUI().NXMessageBox.Show("错误提示", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }       
        return errorCode;//结果1
    }

    #endregion
}
