/*
 * Gathers NC values for a set of CAM objects: spindle speed, cut feed, lowest Z, two stock values,
 * a cutter-compensation flag, the first note line, tool and another integer parameter, a
 * classification string, and total toolpath time. For each operation with a toolpath, it reads NX
 * parameters through ufSession, picks the classification from name rules or from subtype and
 * stock, writes that operation's CLSF file under configPath, scans the file for its minimum Z, and
 * then reads the feeds builder. Most outputs are overwritten on each pass, so the last operation
 * wins; minz keeps a running minimum and time keeps a running sum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns true when every object is handled, or false as soon as CLSF output fails, with the
    /// outputs holding whatever earlier passes set.
    /// </summary>
    public bool CycNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum)
    {
        bool useNameRules = false;
        speedvalue = 0.0;
        feedvalue = 0.0;
        cutcom = false;
        // Starts at double.MaxValue so the first real Z found in a CLSF file always replaces it.
        minz = double.MaxValue;
        ps = 0.0;
        fs = 0.0;
        time = 0.0;
        opernote = "";
        feanum = 0;
        methodname = "";
        cujin = null;
        toolnumber = 0;
        comnum = 0;
        GetSetValue(ConfigKey, (string)DecodeString(7484), out bool rulesEnabled, out string rulesMode);
        List<string> nameKeys;
        List<string> nameValues;
        GetSetValues(ConfigKey, (string)DecodeString(8456), out bool _, out nameKeys, out nameValues);

        // Name rules are used only when the setting is enabled and its mode matches one particular
        // value.
        if (rulesEnabled && rulesMode == (string)DecodeString(8468))
        {
            useNameRules = true;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            CAMObject camObject = objs[i];
            ufSession.Obj.AskTypeAndSubtype(camObject.Tag, out int type, out int subtype);
            Operation operation = camObject as Operation;

            // An object with no toolpath sets marker strings and a null minz; once minz is null,
            // later "zmin < minz" comparisons are false, so it stays null.
            if (!CamObjectHasPath(operation))
            {
                methodname = (string)DecodeString(9006);
                cujin = (string)DecodeString(9006);
                minz = null;
                continue;
            }

            NCGroup group = operation.GetParent(CAMSetup.View.MachineTool);
            methodname = group.Name;
            methodname = methodname.Replace(Resources2.StringTable.cCl7oumwfb(8976), "");
            methodname = methodname.Replace((string)DecodeString(8990), "");

            ufSession.Param.AskIntValue(operation.Tag, 1038, out toolnumber);
            ufSession.Param.AskIntValue(operation.Tag, 1041, out comnum);
            // A failed read leaves ps null, which then falls to the last branch of the stock-based
            // classification below.
            try
            {
                ufSession.Param.AskDoubleValue(operation.Tag, 265, out double partStock);
                ps = partStock;
            }
            catch (Exception)
            {
                ps = null;
            }

            try
            {
                ufSession.Param.AskDoubleValue(operation.Tag, 264, out double floorStock);
                fs = floorStock;
            }
            catch (Exception)
            {
                fs = null;
            }

            try
            {
                ufSession.Param.AskIntValue(operation.Tag, 230, out int cutterCompensation);
                // Any nonzero value sets cutcom, and nothing clears it, so one compensated
                // operation marks the whole set.
                if (cutterCompensation != 0)
                {
                    cutcom = true;
                }
            }
            catch (Exception)
            {
            }

            bool classify = true;
            if (useNameRules)
            {
                for (int j = 0; j < nameKeys.Count; j++)
                {
                    // The first key contained in the object name wins, so the order of the
                    // configured keys decides ties.
                    if (camObject.Name.Contains(nameKeys[j]))
                    {
                        cujin = nameValues[j];
                        classify = false;
                        break;
                    }
                }

                if (classify)
                {
                    Regex regex = new Regex((string)DecodeString(8558));
                    Match match = regex.Match(camObject.Name);
                    if (match.Success)
                    {
                        // A regex capture from the name is tried only when no configured key
                        // matched.
                        cujin = (string)GetCaptureValue(match);
                        classify = false;
                    }
                }
            }

            if (classify)
            {
                // Subtype 450 or 3000 takes precedence over stock; otherwise ps 0.3 gives the
                // second value, 0.1 the third, and 0 or null the last.
                if (subtype == 450 || subtype == 3000)
                {
                    cujin = (string)DecodeString(8602);
                }
                else if (ps > 0.2)
                {
                    cujin = (string)DecodeString(8608);
                }
                else if (ps > 0.0)
                {
                    cujin = (string)DecodeString(8614);
                }
                else
                {
                    cujin = (string)DecodeString(8622);
                }
            }

            ObjectNotes notes = (ObjectNotes)CreateCamObjectNotes(workPart.CAMSetup, operation);
            if (notes.Notes.GetText().Length != 0)
            {
                // Only the first note line is kept.
                opernote = notes.Notes.GetText()[0];
            }

            CAMObject[] clsfObjects = new CAMObject[1];
            clsfObjects[0] = operation;
            string clsfPath = configPath;
            if (!Directory.Exists(clsfPath))
            {
                Directory.CreateDirectory(clsfPath);
            }

            clsfPath += Resources2.StringTable.cCl7oumwfb(8502);
            // FileMode.Create makes an empty file, or truncates an existing one, before NX writes
            // into it.
            FileStream stream = new FileStream(clsfPath, FileMode.Create, FileAccess.ReadWrite);
            stream.Close();
            try
            {
                workPart.CAMSetup.OutputClsf(clsfObjects, (string)DecodeString(8524), clsfPath, CAMSetup.OutputUnits.Metric);
            }
            catch (Exception ex)
            {
                // Shows the operation name and exception text, then stops without handling the
                // remaining objects.
                userInterface.NXMessageBox.Show((string)DecodeString(716), NXMessageBox.DialogType.Error, string.Concat((string)DecodeString(8542), operation.Name, ex.ToString()));
                return false;
            }

            double zmin = FindZminInClsf(clsfPath);
            if (zmin < minz)
            {
                minz = zmin;
            }

            CAMObject[] feedObjects = new CAMObject[1];
            feedObjects[0] = operation;
            ObjectsFeedsBuilder feedsBuilder = workPart.CAMSetup.CreateFeedsBuilder(feedObjects);
            speedvalue = feedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
            feedvalue = feedsBuilder.FeedsBuilder.FeedCutBuilder.Value;
            // The builder is destroyed once its two values are read.
            feedsBuilder.Destroy();
            time += operation.GetToolpathTime();
        }

        return true;
    }
}
