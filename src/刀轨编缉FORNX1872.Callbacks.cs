/*
 * Handles the dialog's OK button, tree check-box changes and CAM lookups for a geometry parent and
 * a tool. Ticking or unticking a tree node maps that node to a LoopArea and keeps three shared
 * collections in step: loopAreaList, curveChains and selectedEventLines. The curves of that area
 * are highlighted on tick and unhighlighted on untick. FindMcs climbs the CAM parent chain
 * recursively, and GetOperTool reads the machine-tool parent of an operation.
 */
using NXOpen;
using NXOpen.BlockStyler;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class 刀轨编缉FORNX1872
{
    /// <summary>
    /// Returns apply_cb's code; if apply_cb throws, the full exception text is shown in an error
    /// box and 1 is returned instead.
    /// </summary>
    public int OkCallback()
    {
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
        }
        catch (System.Exception ex)
        {
           
                ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
                errorCode = 1;
           
        }
        return errorCode;
    }

    /// <summary>
    /// Selected picks the add branch or the remove branch. Both branches do nothing unless the
    /// node's icon matches the same string and pathEnumeration holds the same value.
    /// </summary>
    public void OnSelectcallback(NXOpen.BlockStyler.Tree tree, NXOpen.BlockStyler.Node node, int columnID, bool Selected)
    {
        bool IsChecked = Selected;
        LoopArea LoopArealeft;
        LoopArea LoopArea底面;

        if (IsChecked)
        {
            if (!StringEquals(node.DisplayIcon, Resources2.StringTable.cCl7oumwfb(2908)))
            {
                return;
            }

            // The node's data carries an integer index into loopAreas, read before the container
            // is disposed; an index outside loopAreas throws.
            DataContainer GVdata = (DataContainer)GetNodeData4(node);
            int lpnum = ((PropertyContainer)GVdata).GetInteger(Resources2.StringTable.cCl7oumwfb(2962));
            DisposeObject(GVdata);
            LoopArealeft = loopAreas[lpnum];

            string radiax = pathEnumeration.ValueAsString;

            bool ISdia = StringEquals(radiax, Resources2.StringTable.cCl7oumwfb(2818));
            if (!ISdia)
            {
                return;
            }

            // The guard keeps loopAreaList free of duplicate areas.
            if (!loopAreaList.Contains(LoopArealeft))
            {
                loopAreaList.Add(LoopArealeft);
            }

            foreach (LoopLea ll1 in LoopArealeft.leas)
            {
                
                // One chain is built per LoopLea, holding only its non-null curves in event-line
                // order.
                List<Curve> curves2 = new List<Curve>();

                foreach (EVENTLINE ell in ll1.leaevens)
                {
                    if (ell.curve != null)
                    {
                        curves2.Add(ell.curve);
                        Highlight3(ell.curve);
                        ell.curve.RedisplayObject();
                    }

                    // Keyed by Number, so ticking the same area again replaces its entries.
                    if (ell.linepoi != null)
                        selectedEventLines[ell.Number] = ell;


                }
                curveChains.Add(curves2);
            }

            return;
        }
        else
        {
            if (!StringEquals(GetDisplayIcon(node), Resources2.StringTable.cCl7oumwfb(2908)))
            {
                return;
            }

            DataContainer GVdata = (DataContainer)GetNodeData4(node);
            int lpnum = ((PropertyContainer)GVdata).GetInteger(Resources2.StringTable.cCl7oumwfb(2962));
            DisposeObject(GVdata);
            LoopArea底面 = loopAreas[lpnum];

            string radiax = pathEnumeration.ValueAsString;

            bool ISdia = StringEquals(radiax, Resources2.StringTable.cCl7oumwfb(2818));
            if (!ISdia)
            {
                return;
            }

            if (loopAreaList.Contains(LoopArea底面))
            {
                loopAreaList.Remove(LoopArea底面);
            }

            foreach (LoopLea ll1 in LoopArea底面.leas)
            {
                // Rebuilt in the same order as on the select path, so the comparison below can
                // match the stored chain; a LoopLea with no curves gives an empty list, which
                // removes every empty chain.
                List<Curve> curves2 = new List<Curve>();
                foreach (EVENTLINE ell in ll1.leaevens)
                {
                    if (ell.curve != null)
                    {
                        curves2.Add(ell.curve);
                        Unhighlight3(ell.curve);
                        RedisplayObject3(ell.curve);
                    }

                    // Removing a key that is not present leaves the dictionary unchanged and does
                    // not throw.
                    if (ell.linepoi != null)
                        selectedEventLines.Remove(ell.Number);


                }
                // The chain of each LoopLea added on the select path is found by its curves.
                curveChains.RemoveAll(c => c.SequenceEqual(curves2));
            }

            return;
        }

    }
    /// <summary>
    /// Yields null when the block lookup throws, after the error box is shown, so callers must
    /// handle null.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        PropertyList theDlxBlockProperties = null;
        try
        {
            theDlxBlockProperties = blockDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return theDlxBlockProperties;
    }
    /// <summary>
    /// 查找操作的MCS
    /// </summary>
    /// <param name="oper"></param>
    /// <param name="mcs"></param>
    public void FindMcs(NXOpen.CAM.CAMObject oper, out NXOpen.CAM.OrientGeometry mcs)
    {
        // Subtype is tested before type, so an object whose subtype is 30 is returned itself,
        // whatever its type. If nothing matches, or a parent is null, mcs stays null. For example,
        // a type 100 object whose geometry parent has subtype 10 and whose grandparent has subtype
        // 30 resolves to that grandparent.
        int type, subtype;
        mcs = null;
        ufSession.Obj.AskTypeAndSubtype(oper.Tag, out type, out subtype);
        if (subtype == 30)
        {
            mcs = (NXOpen.CAM.OrientGeometry)oper;
        }
        else
        {
            bool flag0 = subtype == 10;
            if (flag0)
            {
                NXOpen.CAM.NCGroup go = (NXOpen.CAM.NCGroup)oper;
                NXOpen.CAM.NCGroup Goup = go.GetParent();
                bool flag = Goup != null;
                if (flag)
                {
                    NXOpen.CAM.OrientGeometry m;
                    FindMcs(Goup, out m);
                    mcs = m;
                }
            }
            else if (type == 100)
            {
                NXOpen.CAM.Operation op = (NXOpen.CAM.Operation)oper;
                NXOpen.CAM.NCGroup group = op.GetParent(NXOpen.CAM.CAMSetup.View.Geometry);
                bool flag1 = group != null;
                if (flag1)
                {
                    NXOpen.CAM.OrientGeometry m;
                    FindMcs(group, out m);
                    mcs = m;
                }
            }
        }
    }
    /// <summary>
    /// 寻找当前铣削程序的刀具
    /// </summary>
    /// <param name="group"></param>
    /// <param name="tool"></param>
    public void GetOperTool(NXOpen.CAM.CAMObject group, out NXOpen.CAM.Tool tool)
    {
        // The as-cast gives a null tool for anything that is not an Operation, instead of
        // throwing.
        NXOpen.CAM.Operation op = group as NXOpen.CAM.Operation;
        bool flag = op != null;
        if (flag)
            tool =(NXOpen.CAM.Tool) op.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
        else
            tool = null;

    }
}
