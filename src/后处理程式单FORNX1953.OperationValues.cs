/*
 * For each CAM operation passed in, gathers values for a program sheet: the machine-tool parent's
 * cleaned name, tool and compensation numbers, two parameter doubles, a cutter-compensation flag,
 * a category label, the first note line, the lowest Z found by writing a CLSF file and scanning
 * it, spindle speed, cut feed and toolpath time. All results are out parameters overwritten on
 * each pass, so apart from minz (a running minimum), time (a running sum) and cutcom (sticky once
 * true), they describe the last operation in the array. Settings read once before the loop decide
 * whether name patterns choose the label. A CLSF output failure shows an error and returns false
 * at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 后处理程式单FORNX1953
{
    public bool CycNcOper(NXOpen.CAM.CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum)
    {
        bool yD;
        string mult;
        List<string> pattern;
        List<string> multPattern;
        bool multEnabled;
        bool patternEnabled;
        bool isgroupp;
        int typeval;
        int subtype;
        // Starting at double.MaxValue lets the first CLSF Z win the comparison below; with an
        // empty array it is returned unchanged.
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
        yD = false;

        GetSetValue(SettingName, (string)GetString(7484), out multEnabled, out mult);
        GetSetValues(SettingName, (string)GetString(8456), out patternEnabled, out pattern, out multPattern);
        // Pattern labelling (yD) is on only when the setting is enabled and its value equals
        // string 8468.
        if (multEnabled)
        {
            isgroupp = mult == (string)GetString(8468);
            if (isgroupp)
            {
                yD = true;
            }
        }

        foreach (CAMObject cmobj in objs)
        {
            ufSession.Obj.AskTypeAndSubtype(cmobj.Tag, out typeval, out subtype);
            Operation oper = cmobj as Operation;
            // An operation with no path gets a placeholder in both methodname and cujin and is
            // skipped. Once minz is null, later lifted comparisons against it are false, so it
            // stays null.
            if (!CamObjectPathExists(oper))
            {
                methodname = (string)GetString(9006);
                cujin = (string)GetString(9006);
                minz = null;
                continue;
            }

            NCGroup rfnode = oper.GetParent(CAMSetup.View.MachineTool);
            methodname = (string)GetName(rfnode);
            methodname = (string)ReplaceText(methodname, GetString(8976), "");
            methodname = methodname.Replace((string)GetString(8990), "");
            ((UFParam)GetUfParam(ufSession)).AskIntValue(GetTag(oper), 1038, out toolnumber);
            ((UFParam)GetUfParam(ufSession)).AskIntValue(GetTag(oper), 1041, out comnum);

            // Each parameter read has its own try, so a failed read nulls ps or fs, or leaves
            // cutcom alone, instead of aborting the loop.
            try
            {
                double feedv;
                ((UFParam)GetUfParam(ufSession)).AskDoubleValue(oper.Tag, 265, out feedv);
                ps = feedv;
            }
            catch (Exception)
            {
                ps = null;
            }

            try
            {
                double opsped;
                ufSession.Param.AskDoubleValue(GetTag(oper), 264, out opsped);
                fs = opsped;
            }
            catch (Exception)
            {
                fs = null;
            }

            try
            {
                int cutComp;
                ((UFParam)GetUfParam(ufSession)).AskIntValue(GetTag(oper), 230, out cutComp);
                if (cutComp != 0)
                {
                    // cutcom is never set back to false, so it ends true if any operation has a
                    // nonzero value for parameter 230.
                    cutcom = true;
                }
            }
            catch (Exception)
            {
            }

            if (yD)
            {
                bool unmatched = true;
                // The first pattern contained in the operation name wins, and multPattern is read
                // at the same index, so it needs at least as many entries as pattern.
                for (int juli = 0; juli < GetStringListCount(pattern); juli++)
                {
                    if (StringContains(cmobj.Name, pattern[juli]))
                    {
                        cujin = multPattern[juli];
                        unmatched = false;
                        break;
                    }
                }
                if (unmatched)
                {
                    // If no listed pattern matches, a regex capture from the name is tried next.
                    Regex reg = new Regex((string)GetString(8558));
                    Match mated = (Match)RegexMatch(reg, cmobj.Name);
                    if (IsGroupSuccessful(mated))
                    {
                        cujin = (string)GetCaptureValue(mated);
                        unmatched = false;
                    }
                }
                if (unmatched)
                {
                    // Fallback labels by subtype, then by ps: ps 0.3 gives string 8608, ps 0.1
                    // gives 8614, and ps 0 or null gives 8622, because comparisons with null are
                    // false.
                    if (subtype == 450 || subtype == 3000)
                    {
                        cujin = Resources2.StringTable.GetString(8602);
                    }
                    else if (ps > 0.2)
                    {
                        cujin = (string)GetString(8608);
                    }
                    else if (ps > 0)
                    {
                        cujin = Resources2.StringTable.GetString(8614);
                    }
                    else
                    {
                        cujin = Resources2.StringTable.GetString(8622);
                    }
                }
            }
            else
            {
                // Same fallback as above, used when pattern labelling is off.
                if (subtype == 450 || subtype == 3000)
                {
                    cujin = (string)GetString(8602);
                }
                else if (ps > 0.2)
                {
                    cujin = (string)GetString(8608);
                }
                else if (ps > 0)
                {
                    cujin = Resources2.StringTable.GetString(8614);
                }
                else
                {
                    cujin = (string)GetString(8622);
                }
            }

            NXOpen.CAM.ObjectNotes notes = ((CAMSetup)GetCamSetup(workPart)).CreateObjectNotes(oper);
            // Only the first note line is kept; an operation without notes leaves the previous
            // operation's text in opernote.
            if (((string[])GetNotesText(GetObjectNotes(notes))).Length != 0)
            {
                opernote = ((string[])GetNotesText(GetObjectNotes(notes)))[0];
            }

            CAMObject[] _operlist = new CAMObject[1];
            _operlist[0] = oper;
            // The directory is created if absent, then the file is created or truncated and closed
            // before CLSF output writes to it. The same path is reused, so each operation
            // overwrites the previous file.
            string template = outputDirectory;
            if (!DirectoryExists(template))
            {
                Directory.CreateDirectory(template);
            }
            template = (string)ConcatStrings(template, GetString(8502));
            FileStream infestream = new FileStream(template, FileMode.Create, FileAccess.ReadWrite);
            CloseStream(infestream);
            try
            {
                WriteClsfOutput(GetCamSetup(workPart), _operlist, GetString(8524), template, CAMSetup.OutputUnits.Metric);
            }
            catch (Exception ex)
            {
                ((NXMessageBox)GetNXMessageBox(nxUi)).Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, (string)ConcatThreeStrings(GetString(8542), GetName(oper), ex.ToString()));
                return false;
            }

            // The lowest Z in this operation's CLSF lowers the running minimum across operations.
            double zmin = FindZminInClsf(template);
            if (zmin < minz)
            {
                minz = zmin;
            }

            CAMObject[] tooloperlist = new CAMObject[1];
            tooloperlist[0] = oper;
            // A feeds builder is made for the single operation, read for spindle RPM and cut feed,
            // and destroyed before the next pass.
            NXOpen.CAM.ObjectsFeedsBuilder feedsBuilder = (NXOpen.CAM.ObjectsFeedsBuilder)CreateFeedsBuilderFor(workPart.CAMSetup, tooloperlist);
            speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
            feedvalue = GetInheritableFeedValue(feedsBuilder.FeedsBuilder.FeedCutBuilder);
            DestroyBuilder(feedsBuilder);
            // Toolpath times of all operations with a path are summed.
            time += oper.GetToolpathTime();
        }
        return true;
    }
}
