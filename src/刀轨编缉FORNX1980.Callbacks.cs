/*
 * Dialog callbacks that keep a selection of loop areas in step with a tree. Selecting a node marks
 * its loop area, highlights its curves and records its curve chains and point-bearing event lines;
 * deselecting undoes the same bookkeeping. The loopAreaList, curveChains and eventLinesById
 * collections are shared by both paths and must stay consistent with each other. HandleOk runs
 * apply_cb and turns any exception into an error box and a result of 1. Helpers climb the CAM
 * hierarchy to find an object's orientation geometry or an operation's tool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using Resources2;


public partial class 刀轨编缉FORNX1980
{ 
    public int HandleOk()
    {
        // The result is whatever apply_cb returns, or 1 when it throws, after the exception text
        // is shown in an error box.
        int num = 0;
        try
        {
            num = apply_cb();
        }
        catch (Exception ex)
        {
            num = 1;
            ((NXMessageBox)GetMessageBox(UserInterface)).Show(StringTable.GetString(0x2cc), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return num;
    }

    public void OnSelectcallback(Tree tree, Node node, int columnID, bool Selected)
    {
        
        bool flag = Selected;
        if (flag)
        {
            // Only nodes carrying this particular icon stand for loop areas; other selected nodes
            // change nothing.
            bool flag2 = AreStringsEqual(node.DisplayIcon, ResolveTag(0xb5c));
            if (flag2)
            {
                DataContainer dataContainer = (DataContainer)GetNodeData5(node);
                // The node data holds an integer index into loopAreas, and the container is
                // disposed as soon as that index has been read.
                int integer = dataContainer.GetInteger(StringTable.GetString(0xb92));
                DisposeTransientObject(dataContainer);
                LoopArea loopArea = loopAreas[integer];
                string mode = (string)GetEnumerationValue(enumSelector);
                // Selection bookkeeping happens only in one enumeration mode; in any other mode
                // selecting a node has no effect here.
                bool flag3 = mode == StringTable.GetString(0xb02);
                if (flag3)
                {
                    // The Contains check keeps a reselected area from adding its chains and event
                    // lines a second time.
                    bool flag4 = !loopAreaList.Contains(loopArea);
                    if (flag4)
                    {
                        loopAreaList.Add(loopArea);
                        foreach (LoopLea loopLea in loopArea.leas)
                        {
                            // One list per lea, filled in leaevens order, so that deselection can
                            // rebuild an identical list and find this chain again.
                            List<Curve> list = new List<Curve>();
                            foreach (EVENTLINE eventLine in loopLea.leaevens)
                            {
                                bool flag5 = eventLine.curve != null;
                                if (flag5)
                                {
                                    list.Add(eventLine.curve);
                                    HighlightObject(eventLine.curve);
                                    eventLine.curve.RedisplayObject();
                                }
                                // Only event lines that carry a linepoi are recorded, keyed by
                                // num; lines with only a curve are highlighted but not recorded.
                                bool flag6 = eventLine.linepoi != null;
                                if (flag6)
                                {
                                    eventLinesById.Add(eventLine.num, eventLine);
                                }
                            }
                            curveChains.Add(list);
                        }
                    }
                }
            }
            // A selected node never falls through to the deselection code below.
            return;
        }
        bool flag13 = AreStringsEqual(GetNodeDisplayIcon(node), StringTable.GetString(0xb5c));
        if (flag13)
        {
            DataContainer dataContainer2 = (DataContainer)GetNodeData5(node);
            int integer2 = GetPropertyInteger(dataContainer2, StringTable.GetString(0xb92));
            dataContainer2.Dispose();
            LoopArea loopArea2 = loopAreas[integer2];
            string mode2 = (string)GetEnumerationValue(enumSelector);
            bool flag14 = AreStringsEqual(mode2, StringTable.GetString(0xb02));
            if (flag14)
            {
                // Deselection mirrors the selection branch step by step; Remove leaves the list
                // unchanged if the area was never added.
                loopAreaList.Remove(loopArea2);
                foreach (LoopLea loopLea2 in loopArea2.leas)
                {
                    List<Curve> list2 = new List<Curve>();
                    foreach (EVENTLINE eventLine2 in loopLea2.leaevens)
                    {
                        bool flag15 = eventLine2.curve != null;
                        if (flag15)
                        {
                            list2.Add(eventLine2.curve);
                            eventLine2.curve.Unhighlight();
                            eventLine2.curve.RedisplayObject();
                        }
                        bool flag16 = eventLine2.linepoi != null;
                        if (flag16)
                        {
                            eventLinesById.Remove(eventLine2.num);
                        }
                    }
                    // Chains are matched element by element by reference, which works because the
                    // list was rebuilt in the same curve order as at selection; with no match,
                    // FindIndex gives -1 and nothing is removed.
                    int chainIndex = curveChains.FindIndex(c => IsSameChain(c, list2));
                    if (chainIndex >= 0)
                    {
                        curveChains.RemoveAt(chainIndex);
                    }
                }
            }
        }
    }


    public PropertyList GetBlockProperties(string blockID)
    {
        PropertyList p = null;
        try
        {
            p = (PropertyList)GetBlockProperties5(dialog, blockID);
        }
        catch (Exception value)
        {
            ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(0x2cc), NXMessageBox.DialogType.Error, value.ToString());
        }
        return p;
    }

    /// <summary>
    /// Walks upward until it reaches the orientation geometry. An object of subtype 30 is itself
    /// the answer, an object of subtype 10 recurses into its parent group, and an object of type
    /// 100 recurses into its parent in the geometry view. Any other object, or a missing parent,
    /// leaves mcs null.
    /// </summary>
    public void FindCycleMcs(CAMObject oper, out OrientGeometry mcs)
    {
        mcs = null;
        int type;
        int subtype;
        ((UFObj)GetUfSessionObj(UfSession)).AskTypeAndSubtype(GetTaggedObjectTag(oper), out type, out subtype);
        bool flag = subtype == 30;
        if (flag)
        {
            mcs = (OrientGeometry)oper;
            return;
        }
        bool flag2 = subtype == 10;
        if (flag2)
        {
            NCGroup ncGroup = (NCGroup)oper;
            NCGroup ncGroup2 = (NCGroup)GetNcGroupParent(ncGroup);
            bool flag3 = ncGroup2 != null;
            if (flag3)
            {
                FindCycleMcs(ncGroup2, out OrientGeometry mcs2);
                mcs = mcs2;
            }
            return;
        }
        bool flag4 = type == 100;
        if (flag4)
        {
            Operation operation = (Operation)oper;
            NCGroup ncGroup3 = (NCGroup)GetOperationParent(operation, CAMSetup.View.Geometry);
            bool flag5 = ncGroup3 != null;
            if (flag5)
            {
                FindCycleMcs(ncGroup3, out OrientGeometry mcs3);
                mcs = mcs3;
            }
        }
    }

    /// <summary>
    /// tool stays null unless group is an Operation; otherwise it is the operation's parent in the
    /// machine tool view, cast to Tool.
    /// </summary>
    public void GetOperTool(CAMObject group, out Tool tool)
    {
        tool = null;
        Operation operation = (group as Operation);
        bool flag = operation != null;
        if (flag)
        {
            tool = (Tool)operation.GetParent(CAMSetup.View.MachineTool);
        }
    }

    /// <summary>
    /// Two chains match only if they have the same length and hold the very same curve objects in
    /// the same positions, so two empty lists match.
    /// </summary>
    private static bool IsSameChain(List<Curve> a, List<Curve> b)
    {
        if (a.Count != b.Count)
        {
            return false;
        }
        for (int i = 0; i < a.Count; i++)
        {
            if (!ReferenceEquals(a[i], b[i]))
            {
                return false;
            }
        }
        return true;
    }
}
