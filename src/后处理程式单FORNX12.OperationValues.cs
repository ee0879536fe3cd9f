/*
 * Collects machining data for a set of CAM objects by querying each operation in turn and
 * returning the results through out parameters. Config settings decide whether the entry label
 * comes from name rules. For each operation the loop reads the tool name, tool and compensation
 * numbers, step values, a compensation flag, an entry label, its first note, feed and speed, and a
 * minimum Z found by writing and scanning a CLSF file. Most outputs are overwritten per object and
 * end with the last one's values, while minimum Z, the compensation flag and time build up across
 * all objects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpen.UF;
using Resources2;


public partial class 后处理程式单FORNX12
{
    /// <summary><para>读取工序的信息</para></summary>
    /// <param name="objs">要读取的工序</param>
    /// <param name="speedvalue">主轴转速</param>
    /// <param name="feedvalue">进给率</param>
    /// <param name="minz">最小Z值</param>
    /// <param name="cujin">程序出进刀点</param>
    ///<param name="ps">深度切削的下刀量</param>
    ///<param name="fs">深度切削的上刀量</param>
    ///<param name="time">加工时间</param>
    ///<param name="methodname">刀具名</param>
    ///<param name="cutcom">刀补</param>
    ///<param name="opernote">信息注释</param>
    ///<param name="feanum">进给倍率</param>
    ///<param name="toolnumber">刀具号</param>
    ///<param name="comnum">补偿位置号</param>
    /// <returns>返回获取情况，成功：true，失败：false</returns>
    public bool CycNcOper(NXOpen.CAM.CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps,out double? fs, out double time,out string methodname, out bool cutcom, out string opernote,out int feanum,out string cujin,out int toolnumber,out int comnum)
    {
        //初始化Z的最小值
        minz=new double?(double.MaxValue);
        feedvalue = 0;
        speedvalue = 0;

        //初始化深度切削的下刀量和上刀量
        ps=new double?(0);
        fs=new double?(0);
        //读取加工时间
        time = 0;
        methodname = "";
        //刀补
        cutcom = false;
        //信息注释
        opernote = "";
        //初始化进给倍率
        feanum = 0;
        //路径名
        cujin = null;
        //刀具号
        toolnumber = 0;
        //补偿位置号
        comnum = 0;

        // Name-based entry rules apply only when the setting read next exists and equals one
        // specific config string; otherwise the subtype and step fallbacks below choose the label.
        bool useNameRules = false;
        bool isSet;
        string setValue;
        GetSetValue(ConfigPath, StringTable.cCl7oumwfb(7484), out isSet, out setValue);

        bool hasNames;
        List<string> operNames;
        List<string> operValues;
        // Names and values come back as parallel lists, so a name found in an operation's name
        // selects the value at the same index.
        GetSetValues(ConfigPath, StringTable.cCl7oumwfb(8456), out hasNames, out operNames, out operValues);

        if (isSet)
        {
            if (setValue == StringTable.cCl7oumwfb(8468))
            {
                useNameRules = true;
            }
        }

        for (int i = 0; i < objs.Length; i++)
        {
            NXOpen.CAM.CAMObject nXObject1 = objs[i];
            int type;
            int subType;
            UfSession.Obj.AskTypeAndSubtype(nXObject1.Tag, out type, out subType);
            NXOpen.CAM.Operation oper = nXObject1 as NXOpen.CAM.Operation;

            // A non-operation object sets tool name and entry label to a fixed string and clears
            // minimum Z. Because a null compares false against any number, minimum Z then stays
            // null for every later object.
            if (oper == null)
            {
                methodname = StringTable.cCl7oumwfb(9006);
                cujin = StringTable.cCl7oumwfb(9006);
                minz = null;
                continue;
            }

            NXOpen.CAM.NCGroup nCGroup1 = oper.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);

            //读取每个工序的刀具名
            methodname = nCGroup1.Name;
            methodname = methodname.Replace(StringTable.cCl7oumwfb(8976), "");
            methodname = methodname.Replace(StringTable.cCl7oumwfb(8990), "");

            //刀具号
            UfSession.Param.AskIntValue(oper.Tag, 1038, out toolnumber);

            //补偿位置号
            UfSession.Param.AskIntValue(oper.Tag, 1041, out comnum);

            #region 读取切削参数
            // If the parameter query throws, the step stays null. A null ps compares false against
            // both 0.2 and 0, so the entry label falls through to the last default.
            try
            {
                double dblValue;
                UfSession.Param.AskDoubleValue(oper.Tag, 265, out dblValue);
                ps=new double?(dblValue);
            }
            catch (System.Exception)
            {
                ps = null;
            }

            try
            {
                double dblValue;
                UfSession.Param.AskDoubleValue(oper.Tag, 264, out dblValue);
                fs=new double?(dblValue);
            }
            catch (Exception)
            {
                fs = null;
            }

            // The flag is only ever set to true, so one operation with a nonzero value marks the
            // whole set. A failed query leaves the flag as it was.
            try
            {
                int Number;
                UfSession.Param.AskIntValue(oper.Tag, 230, out Number);
                if (Number != 0)
                {
                    cutcom = true;
                }
            }
            catch (Exception)
            {
            }
            #endregion

            #region 读取进刀点
            bool matched = false;
            if (useNameRules)
            {
                for (int j = 0; j < operNames.Count; j++)
                {
                    // The first configured name that is a substring of the object name wins, in
                    // list order.
                    if (nXObject1.Name.Contains(operNames[j]))
                    {
                        cujin = operValues[j];
                        matched = true;
                        break;
                    }
                }

                if (!matched)
                {
                    // When no configured name matches, the text the pattern finds in the object
                    // name becomes the label.
                    Regex regex = new Regex(StringTable.cCl7oumwfb(8558));
                    Match match = regex.Match(nXObject1.Name);
                    if (match.Success)
                    {
                        cujin = match.Value;
                        matched = true;
                    }
                }
            }

            if (!matched)
            {
                // The fallback checks the two subtypes first and then the step. For example, ps
                // 0.5 picks the second label, ps 0.1 the third, and 0 or null the last.
                if (subType == 450 || subType == 3000)
                {
                    cujin = StringTable.cCl7oumwfb(8602);
                }
                else if (ps > 0.2)
                {
                    cujin = StringTable.cCl7oumwfb(8608);
                }
                else if (ps > 0)
                {
                    cujin = StringTable.cCl7oumwfb(8614);
                }
                else
                {
                    cujin = StringTable.cCl7oumwfb(8622);
                }
            }
            #endregion

            NXOpen.CAM.ObjectNotes objectNotes = workPart.CAMSetup.CreateObjectNotes(oper);
            // Only the first note line is kept. An operation without notes leaves the previous
            // operation's note in place.
            if (objectNotes.Notes.GetText().Length != 0)
            {
                opernote = objectNotes.Notes.GetText()[0];
            }

            #region 读取最小Z值
            NXOpen.CAM.CAMObject[] clsfObjects = new NXOpen.CAM.CAMObject[1];
            clsfObjects[0] = oper;

            // The folder is created if absent. FileMode.Create truncates any file left by the
            // previous operation before the new output is written.
            string clsfPath = lastFilterText;
            if (!Directory.Exists(clsfPath))
            {
                Directory.CreateDirectory(clsfPath);
            }
            clsfPath = System.IO.Path.Combine(clsfPath, StringTable.cCl7oumwfb(8502));

            FileStream fileStream = new FileStream(clsfPath, FileMode.Create, FileAccess.ReadWrite);
            fileStream.Close();

            try
            {
                workPart.CAMSetup.OutputClsf(clsfObjects, StringTable.cCl7oumwfb(8524), clsfPath, NXOpen.CAM.CAMSetup.OutputUnits.Metric);
            }
            catch (Exception ex)
            {
                // On failure the method returns false, and the out values keep whatever the loop
                // had set so far.
                theUI.NXMessageBox.Show(StringTable.cCl7oumwfb(716), NXOpen.NXMessageBox.DialogType.Error, StringTable.cCl7oumwfb(8542) + oper.Name + ex.ToString());
                return false;
            }

            double clsfMinZ = FindZminInClsf(clsfPath);
            // Keeps the smaller value; for example, minz 5.0 and clsfMinZ -2.5 gives -2.5. The
            // double.MaxValue start lets the first result replace it.
            if (clsfMinZ < minz)
            {
                minz = new double?(clsfMinZ);
            }
            #endregion

            NXOpen.CAM.CAMObject[] nXObjects = new NXOpen.CAM.CAMObject[1];
            nXObjects[0] = oper;

            NXOpen.CAM.ObjectsFeedsBuilder objectsFeedsBuilder1;
            objectsFeedsBuilder1 = workPart.CAMSetup.CreateObjectsFeedsBuilder(nXObjects);

            //读取每个工序的主轴转速
            speedvalue = objectsFeedsBuilder1.FeedsBuilder.SpindleRpmBuilder.Value;

            //读取每个工序的进给值
            feedvalue = objectsFeedsBuilder1.FeedsBuilder.FeedCutBuilder.Value;

            // The builder is destroyed only after speed and feed have been copied out. Time
            // accumulates each operation's toolpath time.
            objectsFeedsBuilder1.Destroy();
            time = time + oper.GetToolpathTime();
        }

        return true;
    }
}
