/*
 * Handles the dialog's confirm and tree-selection callbacks, and walks CAM object parents to find
 * an operation's tool or orientation geometry. Selecting a tree node whose icon matches a fixed
 * value, while the source enumeration holds one particular value, records that node's LoopArea in
 * activeAreas. It also highlights each lead's curves, caches EVENTLINE entries that carry a point
 * in eventLines2, and appends one curve list per lead to curveGroups; deselecting undoes each of
 * these steps. GetOrientGeometry climbs the parent chain recursively until it reaches an object of
 * one particular subtype.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// 刀轨编缉
/// </summary>
public partial class 刀轨编缉FORNX1953
{
    #region "BlockStyler生成程序"
    /// <summary>
    /// 获取对话框属性并设置对话框中控件状态
    /// </summary>
    /// <param name="blockID">块ID</param>
    /// <returns>块的属性列表</returns>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        // Stays null when the block lookup throws, so callers receive null after the error box has
        // been shown.
        NXOpen.BlockStyler.PropertyList theDialogPropList = null;
        try
        {
            theDialogPropList = this.theDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show((string)ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return theDialogPropList;
    }
    //-------------------------------------------------------------------------
    //Callback Name: Confirm
    public int Confirm()
    {
        int errorCode = 0;
        try
        {
            // The dialog's result is whatever apply_cb returns; an exception is reported and turns
            // the result into 1.
            errorCode = apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            ui.NXMessageBox.Show((string)ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
    #endregion

    /// <summary>
    /// 树节点选中/取消选中时的回调，高亮或取消高亮对应刀轨线组
    /// </summary>
    /// <param name="tree">树控件</param>
    /// <param name="node">节点</param>
    /// <param name="columnID">列号</param>
    /// <param name="Selected">是否选中</param>
    public void OnSelectcallback(NXOpen.BlockStyler.Tree tree, NXOpen.BlockStyler.Node node, int columnID, bool Selected)
    {
        if (Selected)
        {
            bool isNode = AreStringsEqual(node.DisplayIcon, Resources2.StringTable.cCl7oumwfb(2908));
            if (!isNode)
            {
                return;
            }
            // The node's data container holds the index into loopAreas; it is disposed right after
            // the integer is read, so it must not be used after that point.
            DataContainer dataContainer = (DataContainer)GetTreeNodeData(node);
            int id = GetPropertyInteger(dataContainer, ToSnapValue(2962));
            DisposeTransient(dataContainer);
            LoopArea loopArea = loopAreas[id];
            string mode = (string)GetEnumerationValue(sourceEnumeration);
            // Highlighting and bookkeeping only run in one source mode; in any other mode a
            // selection change does nothing.
            bool called = AreStringsEqual(mode, ToSnapValue(2818));
            if (!called)
            {
                return;
            }
            // This guard keeps activeAreas free of duplicates when the same node is selected
            // again.
            if (!activeAreas.Contains(loopArea))
            {
                activeAreas.Add(loopArea);//存入参数
            }
            foreach (LoopLea lea in loopArea.Leads)
            {
                List<NXOpen.Curve> curves = new List<NXOpen.Curve>();//保存刀轨线组
                foreach (EVENTLINE eve in lea.leaevens)
                {
                    if (eve.curve != null)
                    {
                        curves.Add(eve.curve);
                        eve.curve.Highlight();
                        RedisplayDisplayable(eve.curve);
                    }
                    if (eve.linepoi != null)
                    {
                        // The dictionary is keyed by event number, so a repeated number overwrites
                        // the earlier entry instead of throwing.
                        eventLines2[eve.Number] = eve;
                    }
                }
                // One list per lead is appended even when it is empty; the deselect path finds it
                // again by rebuilding the same list in the same order.
                curveGroups.Add(curves);
            }
        }
        else
        {
            bool isNode = (string)GetNodeDisplayIcon(node) == (string)ToSnapValue(2908);
            if (!isNode)
            {
                return;
            }
            DataContainer dataContainer = (DataContainer)GetTreeNodeData(node);
            int id = dataContainer.GetInteger((string)ToSnapValue(2962));
            DisposeTransient(dataContainer);
            LoopArea loopArea = loopAreas[id];
            string mode = (string)GetEnumerationValue(sourceEnumeration);
            bool called = AreStringsEqual(mode, ToSnapValue(2818));
            if (!called)
            {
                return;
            }
            // Remove does nothing when the area was never added.
            activeAreas.Remove(loopArea);
            foreach (LoopLea lea in loopArea.Leads)
            {
                List<NXOpen.Curve> leaCurves = new List<NXOpen.Curve>();
                foreach (EVENTLINE eve in lea.leaevens)
                {
                    if (eve.curve != null)
                    {
                        leaCurves.Add(eve.curve);
                        UnhighlightObject(eve.curve);
                        RedisplayDisplayable(eve.curve);
                    }
                    if (eve.linepoi != null)
                    {
                        // Removing a missing key just returns false, so deselecting still works if
                        // the entry was overwritten or never stored.
                        eventLines2.Remove(eve.Number);
                    }
                }
                // SequenceEqual compares both elements and order, and the lead's curves are walked
                // in the same order as at selection, so the matching group is found. Only the
                // first match is removed, so a lead selected twice leaves one copy in curveGroups.
                int groupIndex = curveGroups.FindIndex(g => g.SequenceEqual(leaCurves));
                if (groupIndex >= 0)
                {
                    curveGroups.RemoveAt(groupIndex);
                }
            }
        }
    }
    /// <summary>
    /// 获取操作的刀具
    /// </summary>
    /// <param name="group"></param>
    /// <param name="tool"></param>
    public void GetOperTool(CAMObject group, out Tool tool)
    {
        Operation oper = group as Operation;
        if (oper == null)
        {
            tool = null;
            return;
        }
        // The parent in the machine tool view is cast to Tool, so a parent of any other type
        // raises InvalidCastException.
        tool = (Tool)oper.GetParent(CAMSetup.View.MachineTool);
    }
    /// <summary>
    /// 递归获取方位几何体(MCS)
    /// </summary>
    /// <param name="oper"></param>
    /// <param name="mcs"></param>
    public void GetOrientGeometry(CAMObject oper, out OrientGeometry mcs)
    {
        mcs = null;
        int obj_type, obj_subtype;
        // Type and subtype pick the branch: subtype 30 ends the walk with the object itself,
        // subtype 10 climbs to the parent group, and type 100 climbs to the operation's
        // geometry-view parent; any other object leaves mcs null.
        ufSession.Obj.AskTypeAndSubtype(oper.Tag, out obj_type, out obj_subtype);
        if (obj_subtype == 30)
        {
            mcs = (OrientGeometry)oper;
            return;
        }
        if (obj_subtype == 10)
        {
            NCGroup grp = (NCGroup)oper;
            NCGroup phaseGrp = grp.GetParent();
            if (phaseGrp != null)
            {
                // Recursion stops at a group with no parent, and mcs then stays null.
                GetOrientGeometry(phaseGrp, out OrientGeometry parentGeometry);
                mcs = parentGeometry;
            }
            return;
        }
        if (obj_type == 100)
        {
            Operation operation = (Operation)oper;
            // Example: an operation whose geometry group has subtype 10, and whose grandparent has
            // subtype 30, resolves to that grandparent after two recursive calls.
            NCGroup geometryGrp = (NCGroup)GetOperationParent(operation, CAMSetup.View.Geometry);
            if (geometryGrp != null)
            {
                GetOrientGeometry(geometryGrp, out OrientGeometry parentGeometry);
                mcs = parentGeometry;
            }
        }
    }
}
