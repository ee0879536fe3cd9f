/*
 * Collects the values a program sheet needs from a set of NX CAM operations, one operation at a
 * time. For each operation it reads the parent group name, the tool and compensation numbers, the
 * spindle and feed parameters and the cutter-compensation flag. It also picks a cut-type label,
 * reads the first note and exports a CLSF file to find the lowest Z. Most outputs are overwritten
 * on every pass, so they describe the last operation processed, while minz and time build up
 * across all operations. The method returns false as soon as a CLSF export fails.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Get values of each opration.
    /// </summary>
    public bool CycNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue
            , out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin
            , out int toolnumber, out int comnum)
    {
        bool returnValue = false;

        // Starting at MaxValue lets the first CLSF minimum replace it. With an empty array it
        // stays at MaxValue and the method still returns true.
        minz = double.MaxValue;
        feedvalue = 0;
        speedvalue = 0;
        ps = 0;
        fs = 0;
        time = 0;
        methodname = "";
        cutcom = false;
        opernote = "";
        feanum = 0;
        cujin = null;
        toolnumber = 0;
        comnum = 0;

        //读取外部设置
        bool useNameList = false;
        // The name list is used only when the Text1 setting is switched on and its text equals
        // LookupString(8468).
        GetSetValue(bookmarksPath, "Text1", out bool bCachange2, out string strCA);
        GetSetValues(bookmarksPath, "CAlistNames", out bool listFound, out List<string> FindFileNameLst, out List<string> ChangeCAValueLst);
        if (bCachange2 && strCA == (string)LookupString(8468))
        {
            useNameList = true;
        }

        CAMObject[] operations = objs;
        for (var i = 0; i < operations.Length; i++)
        {
            CAMObject @operation = operations[i];
            // The subtype is used only later, to choose the fallback label at 148.
            ufSession.Obj.AskTypeAndSubtype(@operation.Tag, out int type, out int subtype);
            Operation operation1 = @operation as Operation;

            //判断当前工序是否生成刀路
            bool pathexists = operation1.AskPathExists();
            if (!pathexists)
            {
                // An operation with no toolpath sets both labels to the same marker string and
                // skips everything else. Once minz is null, the comparison at 198 is always false,
                // so minz stays null for the rest of the loop.
                methodname = (string)LookupString(9006);
                cujin = (string)LookupString(9006);
                minz = null;
                continue;
            }

            //获取设置视图中的工序
            NCGroup nc1 = (NCGroup)operation1.GetParent(CAMSetup.View.MachineTool);
            // This takes the name of the operation's parent in the machine-tool view, then strips
            // LookupString(8976) and every space from it.
            methodname = nc1.Name; //当前工序加工方法
            methodname = methodname.Replace((string)LookupString(8976), "");

            //检查加工方法名称的空格
            methodname = methodname.Replace(" ", "");

            //获取刀具号与补偿号
            ufSession.Param.AskIntValue(operation1.Tag, 1038, out toolnumber);
            // These two values go straight into the outputs. Unlike the queries below, they are
            // not wrapped in a try.
            ufSession.Param.AskIntValue(operation1.Tag, 1041, out comnum);

            //获取主轴转速
            try
            {
                double value2 = 0;
                NXOpen.UF.UFParam uFParam2 = ufSession.Param;
                Tag tag2 = operation1.Tag;
                uFParam2.AskDoubleValue(tag2, 265, out value2);
                ps = value2;
            }
            catch (System.Exception)
            {
                // If ps is null here, both ps comparisons at 148 onward are false, so the label
                // falls through to LookupString(8622).
                ps = null;
            }

            //获取进给率
            try
            {
                double value3 = 0;
                NXOpen.UF.UFParam uFParam21 = ufSession.Param;
                Tag tag21 = operation1.Tag;
                uFParam21.AskDoubleValue(tag21, 264, out value3);
                fs = value3;
            }
            catch (System.Exception)
            {
                fs = null;
            }

            //获取当前工序的刀补信息
            try
            {
                int value1 = 0;
                NXOpen.UF.UFParam uFParam3 = ufSession.Param;
                Tag tag1 = operation1.Tag;
                uFParam3.AskIntValue(tag1, 230, out value1);
                if (value1 != 0)
                {
                    // cutcom is never reset inside the loop, so one compensated operation leaves
                    // it true for all later ones.
                    cutcom = true;
                }
            }
            catch (System.Exception)
            {
            }

            //根据工序名称确定加工类型
            bool notFound = true;
            if (useNameList)
            {
                for (int j = 0; j < FindFileNameLst.Count; j++)
                {
                    // The first list entry found in the operation name wins. Its index picks the
                    // value from ChangeCAValueLst, so the two lists are paired by position.
                    if (@operation.Name.Contains(FindFileNameLst[j]))
                    {
                        cujin = ChangeCAValueLst[j];
                        notFound = false;
                        break;
                    }
                }

                if (notFound)
                {
                    string pattern = "\\d+\\.?\\d*";
                    Regex r = new Regex(pattern);
                    // The first number in the name becomes the label. For example, "D10_0.3"
                    // yields "10", because the underscore stops the match.
                    Match m = r.Match(@operation.Name);
                    if (m.Success)
                    {
                        cujin = m.Value;
                        notFound = false;
                    }
                }
            }

            if (notFound)
            {
                // Subtypes 450 and 3000 get their own label. Otherwise ps decides: ps 0.3 gives
                // 8608, ps 0.1 gives 8614, and ps 0 gives 8622.
                if (subtype == 450 || subtype == 3000)
                {
                    cujin = (string)LookupString(8602);
                }
                else if (ps > 0.2)
                {
                    cujin = (string)LookupString(8608);
                }
                else if (ps > 0)
                {
                    cujin = (string)LookupString(8614);
                }
                else
                {
                    cujin = (string)LookupString(8622);
                }
            }

            //获取当前工序备注
            ObjectNotes ObjectsNotes = (ObjectNotes)CreateObjectNotesFor(workPart.CAMSetup, operation1);
            // Only the first note text is kept.
            if (((Array)GetNotesText(ObjectsNotes.Notes)).Length > 0)
                opernote = (string)((object[])GetNotesText(GetObjectNotes(ObjectsNotes)))[0];

            //获取CLSF文件路径
            CAMObject[] clsfObjects = new CAMObject[1];
            clsfObjects[0] = operation1;
            string clsffilepath2 = clsfPath;

            if (!Directory.Exists(clsffilepath2)) //如果不存在就创建file 文件夹
                Directory.CreateDirectory(clsffilepath2);

            clsffilepath2 = clsffilepath2 + (string)LookupString(8502);
            // Creating and closing the file empties it first. Every operation writes to the same
            // path, so each export replaces the previous one.
            FileStream FS3 = new FileStream(clsffilepath2, FileMode.Create, FileAccess.ReadWrite);
            FS3.Close();

            //输出CLSF
            try
            {
                workPart.CAMSetup.OutputClsf(clsfObjects, "ug_cycle_clsf", clsffilepath2,
                    CAMSetup.OutputUnits.Metric);
            }
            catch (Exception e)
            {
                // The error message names the failing operation. The method then returns false,
                // and the outputs keep whatever values they held at that point.
                nxUi.NXMessageBox.Show("生成结果：False", NXMessageBox.DialogType.Error, (string)LookupString(8542) + operation1.Name + e);
                returnValue = false;
                return returnValue;
            }

            //获取Clsf中的Z值最小值
            double minZ = FindZminInClsf(clsffilepath2);
            // Only a smaller Z replaces the running minimum, so minz ends as the lowest Z across
            // all exported operations.
            if (minZ < minz)
                minz = minZ;

            //获取主轴转速与切削进给
            CAMObject[] feedObjects = new CAMObject[1];
            feedObjects[0] = operation1;
            ObjectsFeedsBuilder feedsBuilder = workPart.CAMSetup.CreateFeedsBuilder(feedObjects);
            speedvalue = feedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
            feedvalue = feedsBuilder.FeedsBuilder.FeedCutBuilder.Value;
            // The builder is destroyed only after both values have been copied out of it.
            feedsBuilder.Destroy();

            //时间类输出
            time += operation1.GetToolpathTime();
        }

        // Operations skipped for having no toolpath do not stop a true result.
        returnValue = true;
        return returnValue;
    }
}
