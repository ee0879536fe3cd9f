//------------------------------------------------------------------------------
//  NC code 操作
//------------------------------------------------------------------------------
using System;
using System.IO;
using System.Collections.Generic;

using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 后处理程式单FORNX1953
{
    //---------------------Block Styler回调----------------------------
    #region Callback Methods
    //------------------------------------------------------------------------------
    //  此回调由按钮的回调调用。
    //------------------------------------------------------------------------------
    public int ok_cb()
    {
        // Zero is the success code; it stays zero only if apply_cb returns zero and throws
        // nothing.
        int errorCode = 0;
        try
        {
            // The result of apply_cb is passed back unchanged, so OK succeeds or fails exactly as
            // Apply does.
            errorCode = apply_cb();
        }
        catch (System.Exception ex)
        {
            // Any exception from apply_cb becomes error code 1 and is shown in full, so it never
            // escapes into the dialog framework.
            errorCode = 1;
            nxUi.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }

    //------------------------------------------------------------------------------
    //  在选择操作期间针对对象调用此回调函数。
    //------------------------------------------------------------------------------
    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
    {
        // Every selected object is accepted, because this callback does no filtering of its own.
        int filterResult = NXOpen.UF.UFConstants.UF_UI_SEL_ACCEPT;
        //要让对象通过，请设置返回值：
        //   对于UF_UI_SEL_ACCEPT：接受选择
        //UF_UI_SEL_REJECT：丢弃选择
        return filterResult;
    }

    /// <summary>
    /// Looks up the property list of one dialog block by its ID; on failure the error is shown and
    /// null is returned, so callers must check for null.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList thePropertyList = null;
        try
        {
            thePropertyList = (NXOpen.BlockStyler.PropertyList)GetDialogBlockProperties(blockDialog, blockID);
        }
        catch (System.Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return thePropertyList;
    }
    //得到后处理NC文件的输出路径
    public string GetPostNcPath()
    {
        // flag and ifo come from the saved setting; one of three roots is chosen, and a subfolder
        // is then built under it from GetString(996) and the value GetName returns for workPart.
        bool flag;
        string ifo;
        string path;
        GetSetValue(this.SettingName, "Dialog", out flag, out ifo);
        // A saved directory is used only when the read succeeded and IsNotEqualString reports that
        // it differs from "PostProcessor"; otherwise the fallbacks below apply.
        if (flag && IsNotEqualString(ifo, "PostProcessor"))
        {
            path = ifo;
            //检查是否存在路径，如果不存在，建立路径
            if (!DirectoryExists(path))
            {
                CreateDirectoryPath(path);
            }
            // The root is created before the subfolder is built on it, so both levels exist by the
            // time the path is returned.
            path = (string)ConcatThreeStrings(ifo, GetString(996), GetName(workPart));
            if (!DirectoryExists(path))
            {
                CreateDirectoryPath(path);
            }
        }
        else if (DirectoryExists((string)GetString(744)))
        {
            // This branch uses the relative folder name "PostProcessor", so where it lands depends
            // on the process's current directory.
            path = "PostProcessor";
            if (!DirectoryExists(path))
            {
                CreateDirectoryPath(path);
            }
            path = (string)ConcatThreeStrings(path, GetString(996), GetName(workPart));
            if (!DirectoryExists(path))
            {
                CreateDirectoryPath(path);
            }
        }
        else
        {
            // This is the last fallback: the GetString(1208) root is used only when the
            // GetString(768) directory exists; if it does not, the GetString(768) string itself is
            // returned and nothing is created.
            path = (string)GetString(768);
            if (DirectoryExists(path))
            {
                path = (string)GetString(1208);
                if (!DirectoryExists(path))
                {
                    // Directory.CreateDirectory also creates missing parent folders and does
                    // nothing if the folder already exists.
                    System.IO.Directory.CreateDirectory(path);
                }
                path = (string)ConcatThreeStrings(path, GetString(996), GetName(workPart));
                if (!DirectoryExists(path))
                {
                    CreateDirectoryPath(path);
                }
            }
        }
        return path;
    }

    //NCCODE全部遍历
    public void CycNcMembers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.CAMObject[] groups)
    {
        // Collects operations and groups at every depth below obj, depth first, so each group's
        // descendants come before its later siblings. Example: op1, G1(op2), op3 gives opers op1,
        // op2, op3 and groups G1.
        List<NXOpen.CAM.CAMObject> operList = new List<NXOpen.CAM.CAMObject>();
        List<NXOpen.CAM.CAMObject> groupList = new List<NXOpen.CAM.CAMObject>();
        // obj must be an NCGroup; any other CAMObject makes this cast throw InvalidCastException.
        NXOpen.CAM.NCGroup tmpGroup = (NXOpen.CAM.NCGroup)obj;
        //遍历操作
        NXOpen.CAM.CAMObject[] objArr = tmpGroup.GetMembers();
        for (int i = 0; i < objArr.Length; i++)
        {
            NXOpen.CAM.CAMObject tmpObj = objArr[i];
            bool isOper = CamSetup.IsOperation(tmpObj);
            bool isGroup = CamSetup.IsGroup(tmpObj);
            if (isOper) operList.Add(tmpObj);
            if (isGroup)
            {
                groupList.Add(tmpObj);
                //递归子节点
                NXOpen.CAM.CAMObject[] oper;
                NXOpen.CAM.CAMObject[] group;
                // The recursion goes as deep as the groups are nested.
                CycNcMembers(tmpObj, out oper, out group);
                operList.AddRange(oper);
                groupList.AddRange(group);
            }
        }
        opers = operList.ToArray();
        groups = groupList.ToArray();
    }

    /// <summary>
    /// This is the same traversal as the overload above, but groups come back typed as NCGroup so
    /// callers need no cast. Which overload runs depends on the declared type of the groups out
    /// argument.
    /// </summary>
    public void CycNcMembers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.NCGroup[] groups)
    {
        NXOpen.CAM.NCGroup tmpGroup = (NXOpen.CAM.NCGroup)obj;
        List<NXOpen.CAM.NCGroup> groupList = new List<NXOpen.CAM.NCGroup>();
        List<NXOpen.CAM.CAMObject> operList = new List<NXOpen.CAM.CAMObject>();
        //遍历操作
        NXOpen.CAM.CAMObject[] objArr = tmpGroup.GetMembers();
        foreach (NXOpen.CAM.CAMObject tmpObj in objArr)
        {
            bool isOper = CamSetup.IsOperation(tmpObj);
            bool isGroup = CamSetup.IsGroup(tmpObj);
            if (isOper) operList.Add(tmpObj);
            if (isGroup)
            {
                groupList.Add((NXOpen.CAM.NCGroup)tmpObj);
                //递归子节点
                NXOpen.CAM.CAMObject[] oper;
                NXOpen.CAM.NCGroup[] group;
                CycNcMembers(tmpObj, out oper, out group);
                operList.AddRange(oper);
                groupList.AddRange(group);
            }
        }
        opers = operList.ToArray();
        groups = groupList.ToArray();
    }

    //寻找OPER,或含有OPER
    public bool HaveOper(NXOpen.CAM.CAMObject obj)
    {
        // Only direct members are checked, so an operation nested inside a subgroup does not
        // count, and a group holding only subgroups returns false.
        bool isHave = false;
        NXOpen.CAM.NCGroup tmpGroup = (NXOpen.CAM.NCGroup)obj;
        //遍历操作
        NXOpen.CAM.CAMObject[] objArr = tmpGroup.GetMembers();
        foreach (NXOpen.CAM.CAMObject tmpObj in objArr)
        {
            bool isOper = CamSetup.IsOperation(tmpObj);
            if (isOper)
            {
                isHave = true;
                break;
            }
        }
        return isHave;
    }
    //寻找GROUP下是否有GROUP
    public bool HaveGroup(NXOpen.CAM.CAMObject obj)
    {
        // This also looks one level deep only and stops at the first member that is a group.
        bool isHave = false;
        NXOpen.CAM.NCGroup tmpGroup = (NXOpen.CAM.NCGroup)obj;
        //遍历对象
        NXOpen.CAM.CAMObject[] objArr = tmpGroup.GetMembers();
        foreach (NXOpen.CAM.CAMObject tmpObj in objArr)
        {
            //是否为GROUP
            bool isGrp = CamSetup.IsGroup(tmpObj);
            if (isGrp)
            {
                isHave = true;
                break;
            }
        }
        return isHave;
    }

    //NCCODE全部遍历
    public void CycNcOpers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers)
    {
        
        // Collects every operation below obj at any depth, in tree order, without returning the
        // groups.
        NXOpen.CAM.NCGroup tmpGroup = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] objArr = tmpGroup.GetMembers();
        List<NXOpen.CAM.CAMObject> objList = new List<NXOpen.CAM.CAMObject>();
        //遍历对象
        for (int i = 0; i < objArr.Length; i++)
        {
            NXOpen.CAM.CAMObject tmpObj = objArr[i];
            bool isOper = CamSetup.IsOperation(tmpObj);
            // Members that are neither operations nor groups are skipped.
            if (isOper) objList.Add(tmpObj);
            else
            {
                bool isGroup = CamSetup.IsGroup(tmpObj);
                if (isGroup)
                {
                    //递归
                    NXOpen.CAM.CAMObject[] s;
                    NXOpen.CAM.CAMObject[] g;
                    // Because g is declared as CAMObject[], this calls the first CycNcMembers
                    // overload; its group results are ignored.
                    CycNcMembers(tmpObj, out s, out g);
                    objList.AddRange(s);
                }
            }
        }
        opers = objList.ToArray();
    }

    public void CycTools(NXOpen.CAM.CAMObject group, out NXOpen.CAM.Tool[] tools)
    {
        // Yields one entry per operation, so a tool shared by three operations appears three
        // times; the order follows CycNcOpers.
        List<NXOpen.CAM.Tool> toolList = new List<NXOpen.CAM.Tool>();
        
        //挨层遍历
        NXOpen.CAM.CAMObject[] objArr;
        CycNcOpers(group,out objArr);
        for (int i = 0; i < objArr.Length; i++)
        {
            NXOpen.CAM.CAMObject tmpObj = objArr[i];
            //操作是否为Operation
            NXOpen.CAM.Operation oper = tmpObj as NXOpen.CAM.Operation;
            if (oper != null)
            {
                // The operation's parent in the machine tool view is taken as its tool; operations
                // with no such parent are skipped.
                NXOpen.CAM.NCGroup opTool = oper.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool) as NXOpen.CAM.NCGroup;
                if (opTool != null)
                {
                    // The parent must be a Tool; otherwise this cast throws InvalidCastException.
                    toolList.Add((NXOpen.CAM.Tool)opTool);
                }
            }
        }
        tools = toolList.ToArray();
    }
    #endregion
}
