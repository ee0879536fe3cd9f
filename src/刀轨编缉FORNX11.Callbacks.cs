/*
 * Callback and helper members of a dialog class that share RegionsById, SelectedRegions,
 * CurveChains and EventLinesById. ApplyAndClose wraps apply_cb. The tree selection handler keeps
 * those collections in step with which work-mode nodes are checked, and it highlights or
 * unhighlights their curves. GetOperTool and ResolveMcs walk the CAM parent links from an object
 * to its tool or its orient geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen.UF;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;

public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// If apply_cb throws, the exception text is shown in an NX error box and 1 is returned, so the
    /// caller always gets an int.
    /// </summary>
    public int ApplyAndClose()
    {
        int result = 0;
        try
        {
            result = apply_cb();
        }
        catch (Exception ex)
        {
            result = 1;
            UserInterface.NXMessageBox.Show("evrira!!!MIRAVIA", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return result;
    }
    /// <summary>
    /// Only nodes whose DisplayIcon is "1_workmode" are handled, and the region lookup runs before
    /// the mode check. Nothing shared changes unless ModeEnumeration reads "half". The deselect
    /// branch undoes the select branch step by step.
    /// </summary>
    public void OnSelectcallback(NXOpen.BlockStyler.Tree tree, NXOpen.BlockStyler.Node node,
        int columnID, bool Selected)
    {
        var n1 = Selected;
        if (n1)
        {
            var n2 = node.DisplayIcon == "1_workmode";
            if (!n2)
            {
                return;
            }
            // The integer stored under "列数" is the key into RegionsById. The container is disposed
            // once that key has been read.
            DataContainer x = node.GetNodeData();
            var n4 = x.GetInteger("列数");
            x.Dispose();
            LoopArea i3 = this.RegionsById[n4];
            var n5 = this.ModeEnumeration.ValueAsString;
            if (n5 != "half")
            {
                return;
            }
            // The Contains check means selecting a node again does not list its region twice.
            if (!this.SelectedRegions.Contains(i3))
            {
                this.SelectedRegions.Add(i3);
            }
            foreach (LoopLea lep in i3.leas)
            {
                // Each lea yields one curve list, in the order of its events. Events with no curve
                // are left out of the list but can still be recorded through linepoi.
                List<Curve> lpp = new List<Curve>();
                foreach (EVENTLINE value in lep.leaevens)
                {
                    if (value.curve != null)
                    {
                        lpp.Add(value.curve);
                        // RedisplayObject follows the highlight change so the screen shows the new
                        // state.
                        value.curve.Highlight();
                        value.curve.RedisplayObject();
                    }
                    if (value.linepoi != null)
                    {
                        // Assigning by key replaces any entry already present for the same num.
                        this.EventLinesById[value.num] = value;
                    }
                }
                this.CurveChains.Add(lpp);
            }
        }
        else
        {
            var n2 = node.DisplayIcon == "1_workmode";
            if (!n2)
            {
                return;
            }
            DataContainer x = node.GetNodeData();
            var n4 = x.GetInteger("列数");
            x.Dispose();
            LoopArea i3 = this.RegionsById[n4];
            var n5 = this.ModeEnumeration.ValueAsString;
            if (n5 != "half")
            {
                return;
            }
            this.SelectedRegions.Remove(i3);
            // Builds one list per lea and removes every list in CurveChains with the same curves.
            foreach (LoopLea lep in i3.leas)
            {
                List<Curve> lpp = new List<Curve>();
                foreach (EVENTLINE value in lep.leaevens)
                {
                    if (value.curve != null)
                    {
                        lpp.Add(value.curve);
                        value.curve.Unhighlight();
                        value.curve.RedisplayObject();
                    }
                    if (value.linepoi != null)
                    {
                        // The entry is removed by num, so this also drops an EVENTLINE that
                        // replaced this one under the same key.
                        this.EventLinesById.Remove(value.num);
                    }
                }
                this.CurveChains.RemoveAll(c => c.SequenceEqual(lpp));
            }
        }
    }
    /// <summary>
    /// If the lookup throws, the error is shown and null is returned, so callers must check for
    /// null.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList propertyList1 = null;
        try
        {
            propertyList1 = (NXOpen.BlockStyler.PropertyList)this.Dialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show("evrira!!!MIRAVIA", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return propertyList1;
    }
    /// <summary>
    /// For an Operation, tool is its parent in the machine tool view, cast to Tool. For any other
    /// object it is null.
    /// </summary>
    public void GetOperTool(CAMObject group, out Tool tool)
    {
        Operation operation;
        operation = group as Operation;
        if (!(operation == null)) 
        {
            tool = (Tool)operation.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
        }
        else
        {
            tool = null;
        }
    }
    /// <summary>
    /// Subtype 30 is returned as it stands. Subtype 10 recurses into its parent group. Type 100
    /// recurses into its parent in the geometry view. Anything else, or a null parent, leaves mcs
    /// null. Example: a type-100 object whose geometry parent is subtype 10, whose parent in turn
    /// is subtype 30, takes three calls and ends with that subtype-30 group.
    /// </summary>
    public void ResolveMcs(NXOpen.CAM.CAMObject oper, out NXOpen.CAM.OrientGeometry mcs)
    {
        int objType;
        int objSubtype;
        mcs = null;
        // The subtype tests run before the type test, so subtype 30 or 10 returns before the
        // objType check is reached.
        UfSession.Obj.AskTypeAndSubtype(oper.Tag, out objType, out objSubtype);
        if (objSubtype == 30)
        {
            mcs = (NXOpen.CAM.OrientGeometry)oper;
            return;
        }
        if (objSubtype == 10)
        {
            NXOpen.CAM.NCGroup ncgroup = (NXOpen.CAM.NCGroup)oper;
            NXOpen.CAM.NCGroup parent = ncgroup.GetParent();
            if (parent != null)
            {
                ResolveMcs(parent, out var mcs1);
                mcs = mcs1;
            }
            return;
        }
        if (objType == 100)
        {
            NXOpen.CAM.Operation operation;
            operation = (Operation)oper;
            var ar1 = (NXOpen.CAM.NCGroup)operation.GetParent(NXOpen.CAM.CAMSetup.View.Geometry);
            if (ar1 != null)
            {
                ResolveMcs(ar1, out var mcs2);
                mcs = mcs2;
            }
        }
    }
}
