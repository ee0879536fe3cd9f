/*
 * Responds to events from an NX Block Styler dialog that picks CAM groups for post-processing.
 * When the selection changes, update_cb rebuilds the shared collections selobjs, selgroups,
 * selopers and selgroupdic. It then sets the enabled state of the toggles that depend on them. The
 * other branches keep ChildToggle and ApplyToggle in step with OutputToggle and OperationToggle,
 * store the sort mode, or open a sub-dialog. ok_cb hands off to apply_cb, and both callbacks
 * report exceptions in an error message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 后处理程式单FORNX1926 
{
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
        {
            try
            {
              if (block == GeometrySelector) //选择操作
              {
                  // All four collections are rebuilt from scratch on every selection change, so
                  // groups that were deselected do not linger in them.
                  selobjs.Clear();
                  selopers.Clear();
                  selgroups.Clear();
                  selgroupdic.Clear();
                  NXOpen.TaggedObject[] m_objs = GeometrySelector.GetSelectedObjects();
                  int n = 0;
                  // 遍历 所有选择的对象，并把所有的CAM对象转成，并添加到结果中
                  for (n = 0; n < m_objs.Length; n++)
                  {
                      // A selected object that is not an NCGroup makes this cast throw, which ends
                      // in the catch block below.
                      selobjs.Add((NXOpen.CAM.NCGroup)m_objs[n]);
                  }
                  foreach (NXOpen.CAM.NCGroup m_obj in selobjs)
                  {
                      // The group named by LookupString(1928) is never treated as a selection, and
                      // the ancestor walk below also stops at it.
                      if (m_obj.Name == LookupString(1928))
                          continue;
                      if (selgroups.Contains(m_obj))
                          continue;
                      selgroups.Add(m_obj);
                      NXOpen.CAM.NCGroup parentg = null;
                      bool found = false;
                      NXOpen.CAM.NCGroup ancestor = m_obj.GetParent();
                      // This walks up at most nine levels. If several ancestors were selected,
                      // parentg ends as the highest one reached. Example: select A and its
                      // grandchild C. Processing A finds no selected ancestor, so A becomes a key.
                      // Processing C reaches A through B, so parentg is A and the check below
                      // skips it.
                      for (int depth = 0; ancestor != null && ancestor.Name != LookupString(1928) && depth < 9; depth++)
                      {
                          if (selobjs.Contains(ancestor))
                          {
                              parentg = ancestor;
                              selgroups.Add(ancestor);
                              found = true;
                          }
                          ancestor = ancestor.GetParent();
                      }
                      if (!found)
                          parentg = m_obj;
                      if (selgroupdic.ContainsKey(parentg))
                          continue;
                      NXOpen.CAM.NCGroup[] parents; NXOpen.CAM.CAMObject[] operations;
                      CycNcMembers(parentg, out operations, out parents);
                      // A group with no operations under it gets no dictionary entry.
                      if (operations.Length == 0)
                          continue;
                      selopers.Add(operations);
                      List<NCGroup> childrenlist = new List<NCGroup>();
                      NCGroup[] childrenarray = parents;
                      for (int j = 0; j < childrenarray.Length; j++)
                      {
                          NCGroup childg = childrenarray[j];
                          selgroups.Add(childg);
                          // Only member groups for which HaveOper is true are recorded as children
                          // of parentg.
                          if (HaveOper(childg))
                              childrenlist.Add(childg);
                      }
                      selgroupdic.Add(parentg, childrenlist.ToArray());
                  }
                  // Stays null when nothing was collected, so InfoText is emptied.
                  string e = null;
                  if (selgroupdic.Count > 0)
                  {
                      e = GetPostNcPath();
                      // With fewer than two groups there is nothing to choose between, so
                      // OperationToggle is disabled.
                      if (selgroups.Count < 2)
                      {
                          OperationToggle.Enable = false;
                      }
                      else if (!GetToggleValue(OutputToggle))
                      {
                          SetBlockEnable(OperationToggle, true);
                      }
                      // ChildToggle and ApplyToggle are enabled only when OperationToggle is both
                      // enabled and switched on.
                      bool flag = GetEnable(OperationToggle) && OperationToggle.Value;
                      if (flag)
                      {
                          SetBlockEnable(ChildToggle, true);
                          SetBlockEnable(ApplyToggle, true);
                      }
                      else
                      {
                          SetBlockEnable(ChildToggle, false);
                          SetBlockEnable(ApplyToggle, false);
                      }
                  }
                  InfoText.Value = e;
                  return 0;
              }
              if (block == OutputToggle)
              {
                  NXOpen.TaggedObject[] m_objs = GeometrySelector.GetSelectedObjects();
                  // Turning output on disables the per-operation toggles and reveals
                  // GroupSplitToggle.
                  if (OutputToggle.Value)
                  {
                      SetBlockEnable(OperationToggle, false);
                      SetBlockEnable(ChildToggle, false);
                      ApplyToggle.Enable = false;
                      GroupSplitToggle.Show = true;
                  }
                  else if (m_objs.Length != 0)
                  {
                      SetBlockShow(GroupSplitToggle, false);
                      // Only the first selected object is checked here. OperationToggle is enabled
                      // when it has at least two member groups.
                      NXOpen.CAM.NCGroup parentg = (NXOpen.CAM.NCGroup)m_objs[0];
                      NXOpen.CAM.NCGroup[] parents; NXOpen.CAM.CAMObject[] operations;
                      CycNcMembers(parentg, out operations, out parents);
                      if (parents.Length < 2)
                      {
                          SetBlockEnable(OperationToggle, false);
                          SetBlockEnable(ChildToggle, false);
                          SetBlockEnable(ApplyToggle, false);
                      }
                      else
                      {
                          OperationToggle.Enable = true;
                          bool flag = OperationToggle.Enable && OperationToggle.Value;
                          if (flag)
                          {
                              ChildToggle.Enable = true;
                              SetBlockEnable(ApplyToggle, true);
                          }
                          else
                          {
                              ChildToggle.Enable = false;
                              ApplyToggle.Enable = false;
                          }
                      }
                  }
                  return 0;
              }
              if (block == OperationToggle)  //选择刀轨
              {
                  bool flag = false;
                  // A disabled toggle counts as off, whatever its stored value.
                  if (OperationToggle.Enable)
                      flag = GetToggleValue(OperationToggle);
                  if (flag)
                  {
                      ChildToggle.Enable = true;
                      SetBlockEnable(ApplyToggle, true);
                  }
                  else
                  {
                      ChildToggle.Enable = false;
                      ApplyToggle.Enable = false;
                  }
                  return 0;
              }
              if (block == SortMode)
              {
                  // The chosen sort mode is kept as text in the shared field style.
                  style = SortMode.ValueAsString;
                  return 0;
              }
              if (block == SubDialogButton)
              {
                  // This branch falls through to the final return 0.
                  Sheel2D();
              }
}
catch (System.Exception ex)
{
   // Any exception in the handlers above is shown in an error box, and the callback still returns
   // 0.
   ShowMessageBox(GetNXMessageBox(UserInterface), LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
}
  return 0;   
}

    public int ok_cb()
    {
        int termresponse;
        try
        {
            // The OK button runs the same work as Apply and returns its result.
            termresponse = apply_cb();
        }
        catch (System.Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(UserInterface), LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
            // After an exception is shown, 1 is returned instead of apply_cb's result.
            termresponse = 1;
        }
        return termresponse;
    }

    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
        {
            // Returns 1 for every block and object, without looking at either argument.
            return 1;
        }
    }
