/*
 * Handles the dialog's OK button, tree ticks and CAM lookups for a toolpath-editing NX plugin.
 * When a loop-line node is ticked or unticked while the mode enum reads "接刀环切", its loop area is
 * added to or removed from three shared collections: loopAreaList, curveChains and eventLines. Its
 * curves are highlighted or unhighlighted at the same time. CycMcs climbs the CAM parent chain
 * recursively to find an OrientGeometry. GetOperTool reads an operation's machine-tool parent.
 */
#pragma warning disable CS0108 // 成员隐藏继承的成员;缺少新关键字
using System;
using NXOpen;
using NXOpen.BlockStyler;
using System.Collections.Generic;
using System.Resources;
using System.Management;
using NXOpen.CAM;
using System.Windows.Forms;
using System.Linq;
using NXOpen.Utilities;
using NXOpen.UF;
using System.Reflection.Emit;
using NXOpenUI;
/// <summary>
///    刀轨编缉UG NX插件程序 Block UI Styler application
/// </summary>
public partial class 刀轨编缉FORNX12
{
    #region Apply Callback Method
    /// <summary>
    /// Runs apply_cb and returns its code. If apply_cb throws, the exception text is shown in an
    /// error box and 1 is returned instead.
    /// </summary>
    public int ok_cb()
    {
        int errorCode=0;
        try
        {
            errorCode= apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            ui.NXMessageBox.Show("Block UI", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
    #endregion

    public void OnSelectcallback(NXOpen.BlockStyler.Tree tree, NXOpen.BlockStyler.Node node, int columnID, bool Selected)
    {
        bool click=Selected; 
        if (click)//如果勾选
        {
            // Only loop-line nodes carry a rowID into loopAreas; other nodes are ignored.
            if (node.DisplayIcon == "LoopLine.jpg") 
            {
                // The node's data container holds the rowID that indexes loopAreas. It is disposed
                // once the integer has been read.
                DataContainer currentnode = node.GetNodeData();
                int thisid = currentnode.GetInteger("rowID");
                currentnode.Dispose();
                LoopArea thearea = loopAreas[thisid];
                string selectdi = modeEnum.ValueAsString;
                if (selectdi == "接刀环切")//这是接刀环切    
                {
                    // Keeps each area in loopAreaList at most once when its node is ticked again.
                    bool conios = !loopAreaList.Contains(thearea);
                    if (conios)
                    {
                        loopAreaList.Add(thearea);
                    }
                    // Each lead gathers its non-null curves into a list, highlighting them on the
                    // way, and appends that list to curveChains as one chain. Unlike the
                    // loopAreaList add, this append has no Contains check.
                    foreach (LoopLea les in thearea.leas)
                    {
                        List<Curve> reseveareacur = new List<Curve>();
                        foreach (EVENTLINE eventline in les.leaevens)
                        {
                            if (eventline.curve != null)
                            {
                                reseveareacur.Add(eventline.curve);
                                eventline.curve.Highlight();
                                eventline.curve.RedisplayObject();
                            }
                            // Only event lines with a linepoi are recorded in eventLines, keyed by
                            // their Number.
                            if (eventline.linepoi != null)
                            {
                                // Assigning by key replaces any entry already recorded for this Number.
                                eventLines[eventline.Number] = eventline;
                            }
                        }
                        curveChains.Add(reseveareacur);
                    }
                }
            }
        }
        else//如果取消勾选
        {
            if (node.DisplayIcon == "LoopLine.jpg")
            {
                // Unticking looks up the area the same way as ticking and reverses each of its
                // effects.
                DataContainer currentnode = node.GetNodeData();
                int thisid = currentnode.GetInteger("rowID");
                currentnode.Dispose();
                LoopArea thearea = loopAreas[thisid];
                string selectdi = modeEnum.ValueAsString;
                if (selectdi == "接刀环切")//这是接刀环切    
                {
                    loopAreaList.Remove(thearea);
                    // One list per lead; every list in curveChains with the same curves is removed.
                    foreach (LoopLea les in thearea.leas)
                    {
                        // The list is rebuilt in the same order as when the node was ticked,
                        // because SequenceEqual compares in order and would otherwise miss the
                        // stored chain.
                        List<Curve> ressarea = new List<Curve>();
                        foreach (EVENTLINE eventline in les.leaevens)
                        {
                            if (eventline.curve != null)
                            {
                                ressarea.Add(eventline.curve);
                                eventline.curve.Unhighlight();
                                eventline.curve.RedisplayObject();
                            }
                            if (eventline.linepoi != null)
                            {
                                // Event lines are dropped by Number, matching the key used when
                                // they were recorded.
                                eventLines.Remove(eventline.Number);
                            }
                        }
                        curveChains.RemoveAll(c => c.SequenceEqual(ressarea));
                    }
                }
            }
        }        
    }

    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList proplis = null;
        try
        {
            // On failure the error is shown and null is returned, so callers must handle a null
            // property list.
            proplis =(NXOpen.BlockStyler.PropertyList)blockDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block UI", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return proplis;
    }
    /// <summary>
    /// mcs starts as null and stays null when the chain ends without a match or the object has no
    /// recognised type.
    /// </summary>
    public void CycMcs(NXOpen.CAM.CAMObject oper, out NXOpen.CAM.OrientGeometry mcs)
    {
            int subtype;
            int type;
            bool isgroupoper;
            mcs=null;
        ufSession.Obj.AskTypeAndSubtype(oper.Tag, out type, out subtype);
        // An object whose subtype is 30 is cast directly to OrientGeometry and ends the recursion.
        bool isorient = subtype == 30;
        if (isorient)
        {
            mcs =(NXOpen.CAM.OrientGeometry)oper;
            return;
        }
        // An object whose subtype is 10 is treated as an NCGroup and the search continues from its
        // parent. A null parent leaves mcs null.
        isgroupoper = subtype == 10;
        if (isgroupoper)
        {
            NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)oper;
            NXOpen.CAM.NCGroup parent = group.GetParent();
            if(parent !=null)
            {
                CycMcs(parent, out mcs);
            }
        }
        else 
        {
            bool isoperation = type == 100;
            if (isoperation)
            {
                NXOpen.CAM.Operation oper2 =(NXOpen.CAM.Operation)oper;
                // An object whose type is 100 is treated as an operation and climbs through its
                // parent in the geometry view, since the MCS sits in that hierarchy.
                NXOpen.CAM.NCGroup parent = oper2.GetParent(NXOpen.CAM.CAMSetup.View.Geometry);
                if (parent != null)
                {
                    CycMcs(parent, out mcs);
                }
            }
        }
    }

    /// <summary>
    /// Returns the operation's parent in the machine-tool view as its tool. Any CAMObject that is
    /// not an Operation yields null.
    /// </summary>
    public void GetOperTool(NXOpen.CAM.CAMObject group, out NXOpen.CAM.Tool tool )
    {
        NXOpen.CAM.Operation child=group as NXOpen.CAM.Operation;
        tool = null;
        if (child != null)
        {
            tool = (NXOpen.CAM.Tool)child.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
            return;
        }
    }
}
