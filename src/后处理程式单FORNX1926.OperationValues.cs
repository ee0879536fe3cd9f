/*
 * Collects program-sheet values for a set of CAM operations by reading each operation's
 * parameters, notes, feeds and toolpath time, and by posting it to a CLSF file whose lowest Z is
 * then searched. Operations without a generated path are marked and skipped. An optional name-rule
 * table from the configuration decides the cujin label before a fallback based on subtype and part
 * stock. Most outputs are overwritten per operation, while minz keeps the lowest Z and time sums
 * over all operations.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using NXOpen.Utilities;
using System.Management;




public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Returns false only when writing the CLSF for an operation throws. Otherwise it returns true
    /// after the loop, with per-operation outputs holding the last processed operation's values.
    /// </summary>
    public bool CycNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum)
    {
        CAMObject[] opers = objs;

        bool useNameRules = false;
        bool ruleEnabled;
        string ruleMode;
        bool rulesLoaded;
        List<string> nameKeys;
        List<string> nameValues;
        int com;

        // minz starts at double.MaxValue so the first Z found replaces it; with an empty objs
        // array it comes back as double.MaxValue.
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

        // Name rules apply only when the setting is enabled and its mode string equals one
        // specific value. nameKeys and nameValues are paired by index.
        GetSetValue(ConfigKey, Resources2.StringTable.cCl7oumwfb(7484), out ruleEnabled, out ruleMode);
        GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(8456), out rulesLoaded, out nameKeys, out nameValues);
        if (ruleEnabled)
        {
            if (ruleMode == Resources2.StringTable.cCl7oumwfb(8468))
            {
                useNameRules = true;
            }
        }

        foreach (CAMObject O in opers)
        {
            int styleCode = 0;
            int subTypeCode = 0;
            UfSession.Obj.AskTypeAndSubtype(O.Tag, out styleCode, out subTypeCode);

            NXOpen.CAM.Operation op = O as NXOpen.CAM.Operation ;
            bool isExist = AskPathExists5(op);

            // An operation without a path sets methodname and cujin to the same marker and minz to
            // null. It then skips all further reads, so its tool, stock, feed and time are not
            // taken.
            if (isExist  == false)
            {
                methodname = Resources2.StringTable.cCl7oumwfb(9006);
                cujin = Resources2.StringTable.cCl7oumwfb(9006);
                minz = null;
                continue;
            }

            NCGroup toolGroup = op.GetParent(CAMSetup.View.MachineTool);
            methodname = toolGroup.Name;
            // Two substrings are stripped from the machine-tool group name before it is returned
            // as methodname.
            methodname = methodname.Replace(Resources2.StringTable.cCl7oumwfb(8976), "");
            methodname = methodname.Replace(Resources2.StringTable.cCl7oumwfb(8990), "");

            //检查刀号，补偿号，余量
            #region 

            UfSession.Param.AskIntValue(op.Tag, 1038, out toolnumber);
            UfSession.Param.AskIntValue(op.Tag, 1041, out comnum);
            // Each stock read has its own try block, so a failing read leaves only that value null
            // instead of stopping the operation.
            try
            {
                double partStock;
                UfSession.Param.AskDoubleValue(op.Tag, 265, out partStock);
                ps = partStock;
            }
            catch (Exception)
            {
                ps = null;
            }
            try
            {
                double floorStock;
                UfSession.Param.AskDoubleValue(op.Tag, 264, out floorStock);
                fs = floorStock;
            }
            catch (Exception)
            {
                fs = null;
            }
            #endregion

            //检查是否有补偿
            #region
            try
            {
                // Any nonzero value sets cutcom. It is never reset, so one compensated operation
                // makes the result true.
                UfSession.Param.AskIntValue(op.Tag, 230, out com);
                if (com != 0)
                {
                    cutcom = true;
                }
            }
            catch (Exception)
            {
            }
            #endregion

            // The label is chosen in order: first key contained in the operation name (list order
            // decides when several match), then a regex match on the name, then the fallback
            // below. Example fallback: ps = 0.3 gives the second string, ps = 0.1 the third, ps =
            // 0 or null the last.
            bool notMatched = true;
            if (useNameRules)
            {
                for (int i = 0; i < nameKeys.Count; i++)
                {
                    if (O.Name.Contains(nameKeys[i]))
                    {
                        cujin = nameValues[i];
                        notMatched = false;
                        break;
                    }
                }
                if (notMatched)
                {
                    Regex regex = new Regex(Resources2.StringTable.cCl7oumwfb(8558));
                    Match match = regex.Match(O.Name);
                    if (match.Success)
                    {
                        cujin = match.Value;
                        notMatched = false;
                    }
                }
            }
            if (notMatched)
            {
                if (subTypeCode == 450 || subTypeCode == 3000)
                {
                    cujin = Resources2.StringTable.cCl7oumwfb(8602);
                }
                else if (ps > 0.2)
                {
                    cujin = Resources2.StringTable.cCl7oumwfb(8608);
                }
                else if (ps > 0)
                {
                    cujin = Resources2.StringTable.cCl7oumwfb(8614);
                }
                else
                {
                    cujin = Resources2.StringTable.cCl7oumwfb(8622);
                }
            }

            NXOpen.CAM.ObjectNotes opernotes = (NXOpen.CAM.ObjectNotes)CreateObjectNotes3(workPart.CAMSetup, op);
            // Only the first line of the note text is kept, and only when the note has any text.
            if (((NXOpen.CAM.Notes)GetObjectNotes(opernotes)).GetText().Length > 0)
            {
                opernote = ((NXOpen.CAM.Notes)GetObjectNotes(opernotes)).GetText()[0];
            }

            //处理G代码程序文件
            CAMObject[] outputObjs = new CAMObject[1];
            outputObjs[0] = op;
            // ConfigFile is used as a directory. A fixed file name is appended, and the file is
            // created or truncated and closed before output, so every operation reuses the same
            // file.
            string fileName = ConfigFile;
            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }
            fileName = fileName + Resources2.StringTable.cCl7oumwfb(8502);

            FileStream fs2 = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            fs2.Close();
            try
            {
                OutputClsfFile(workPart.CAMSetup, outputObjs, Resources2.StringTable.cCl7oumwfb(8524), fileName, CAMSetup.OutputUnits.Metric);
            }
            catch (Exception ex)
            {
                UserInterface.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(8542) + op.Name + ex.ToString());
                return false;
            }

            // The Z read from the file that was just written replaces minz only when it is lower.
            double zMin = FindZminInClsf(fileName);
            if (zMin < minz)
            {
                minz = zMin;
            }

            //进给率
            #region
            CAMObject[] objsFeeds = new CAMObject[1];
            objsFeeds[0] = op;
            // Spindle speed and cut feed are read from a temporary builder, which is destroyed
            // right after.
            ObjectsFeedsBuilder objsFeedsBuilder = (ObjectsFeedsBuilder)workPart.CAMSetup.CreateFeedsBuilder(objsFeeds);
            speedvalue = objsFeedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
            feedvalue = objsFeedsBuilder.FeedsBuilder.FeedCutBuilder.Value;
            objsFeedsBuilder.Destroy();
            #endregion
            //toolpath运行时间
            #region
            time = time + op.GetToolpathTime();
            #endregion
        }
        // Reached only when every operation with a path was posted without an exception.
        return true;
    }

}
