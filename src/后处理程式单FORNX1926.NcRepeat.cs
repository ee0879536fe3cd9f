/*
 * Splits an NC program into head, body and tail scratch files under ConfigFile, then writes a new
 * file whose body is repeated between the head and tail. Three read phases run in order over one
 * reader: head up to the start marker, body up to the end marker, then tail from the end marker
 * on. Any failed check shows an error box, closes every stream and returns 1. Assembly copies the
 * head, writes the body num times through WriteBodyLine (up to six renumbered copies, then
 * optional extras chosen by min), and appends the tail.
 */
using NXOpen;
using NXOpenUI;
using NXOpen.UF;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Returns 0 when the output is written and 1 on any error. num is the total number of body
    /// copies. Copies past six are written only when min is 1 or 2; any other min drops them.
    /// </summary>
    public int ChuanChengXu(String file, String startnc, String endnc, int num, int min)
    {
        String 最终输出filepath;
        String 根MPFfile;
        String 扩展名;
        String 根MPF;

        // Both flags are false whenever ChildToggle is disabled; applyOn is gated by ChildToggle's
        // Enable, not by ApplyToggle's.
        bool childOn = ChildToggle.Enable ? ChildToggle.Value : false;
        bool applyOn = ChildToggle.Enable ? ApplyToggle.Value : false;

        // The head, body and tail scratch files are created under ConfigFile, so the directory
        // must exist before the streams at 52 are opened.
        if (!string.IsNullOrEmpty(ConfigFile) && !Directory.Exists(ConfigFile))
        {
            Directory.CreateDirectory(ConfigFile);
        }

        最终输出filepath = System.IO.Path.GetDirectoryName( file );
        
        根MPFfile = System.IO.Path.GetFileNameWithoutExtension( file );

        扩展名 = System.IO.Path.GetExtension( file );

        // The output path is the input's directory, base name and extension, with two looked-up
        // strings spliced between them.
        根MPF = string.Concat(new string[] { 最终输出filepath, (string)LookupString(996), 根MPFfile, (string)LookupString(9016), 扩展名 });

        string title = (string)LookupString(9156);
        string lineEnd = (string)LookupString(9150);
        string escapePattern = (string)LookupString(9118);
        string escapeReplacement = (string)LookupString(5654);
        string sectionPattern = (string)LookupString(9190);
        string toolPattern = (string)LookupString(9292);
        string skipPattern = (string)LookupString(9450);
        string stripPattern = (string)LookupString(9484);
        string numberPattern = (string)LookupString(9516);
        string headFile = ConfigFile + (string)LookupString(9024);
        string bodyFile = ConfigFile + (string)LookupString(9062);
        string tailFile = ConfigFile + (string)LookupString(9090);

        String curline = null;

        FileStream FileStream0 = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(FileStream0);
        FileStream FileStream1 = new FileStream(headFile, FileMode.Create, FileAccess.ReadWrite);
        FileStream FileStream2 = new FileStream(bodyFile, FileMode.Create, FileAccess.ReadWrite);
        FileStream FileStream3 = new FileStream(tailFile, FileMode.Create, FileAccess.ReadWrite);

        // The markers get the same escaping as each scanned line, so both sides of the match are
        // in the same form.
        startnc = Regex.Replace(startnc, escapePattern, escapeReplacement);
        endnc = Regex.Replace(endnc, escapePattern, escapeReplacement);

        // Counted over all three phases. A count above one makes WriteBodyLine pass every body
        // line through unchanged.
        int sectionCount = 0;

        // header: every line up to and including the start marker
        while (true)
        {
            curline = sr.ReadLine();
            if (curline == null)
            {
                UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9166));
                FileStream1.Close();
                FileStream2.Close();
                FileStream3.Close();
                sr.Close();
                FileStream0.Close();
                return 1;
            }
            // The raw line is stored, and the escaped copy is used only for matching. The
            // start-marker line is written before the break, so the head includes it and the body
            // starts on the next line.
            WriteText(FileStream1, curline + lineEnd);
            curline = Regex.Replace(curline, escapePattern, escapeReplacement);
            if (Regex.IsMatch(curline, sectionPattern))
            {
                sectionCount++;
            }
            if (Regex.IsMatch(curline, startnc))
            {
                break;
            }
        }

        // body: every line between the start and the end marker
        bool hasTool = false;
        while (true)
        {
            curline = sr.ReadLine();
            if (curline == null)
            {
                UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9304));
                FileStream1.Close();
                FileStream2.Close();
                FileStream3.Close();
                sr.Close();
                FileStream0.Close();
                return 1;
            }
            // The tool check runs before the end-marker test, so the end-marker line itself can
            // set hasTool.
            if (Regex.IsMatch(curline, toolPattern))
            {
                hasTool = true;
            }
            // The end marker is not written to the body. The break leaves it in curline, and the
            // tail loop writes it first.
            if (Regex.IsMatch(Regex.Replace(curline, escapePattern, escapeReplacement), endnc))
            {
                break;
            }
            // Body lines are not escaped before the section match, unlike the head lines.
            if (Regex.IsMatch(curline, sectionPattern))
            {
                sectionCount++;
            }
            WriteText(FileStream2, curline + lineEnd);
        }

        if (!hasTool)
        {
            UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9328));
            FileStream1.Close();
            FileStream2.Close();
            FileStream3.Close();
            sr.Close();
            FileStream0.Close();
            return 1;
        }

        // tail: the end marker and everything after it
        string forbiddenPattern = (string)LookupString(9348);
        // A do-while is used so that the end-marker line already held in curline is counted and
        // written before the next read.
        do
        {
            if (Regex.IsMatch(curline, sectionPattern))
            {
                sectionCount++;
            }
            if (Regex.IsMatch(curline, forbiddenPattern))
            {
                UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9358));
                FileStream1.Close();
                FileStream2.Close();
                FileStream3.Close();
                sr.Close();
                FileStream0.Close();
                return 1;
            }
            WriteText(FileStream3, curline + lineEnd);
            curline = sr.ReadLine();
            // A second line matching the end marker is an error. The null test keeps the final
            // read from being matched.
            if (curline != null && Regex.IsMatch(Regex.Replace(curline, escapePattern, escapeReplacement), endnc))
            {
                UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9386));
                FileStream1.Close();
                FileStream2.Close();
                FileStream3.Close();
                sr.Close();
                FileStream0.Close();
                return 1;
            }
        }
        while (curline != null);

        // The scratch files are closed here because they are reopened as readers below. The input
        // reader stays open until the end.
        FileStream1.Close();
        FileStream2.Close();
        FileStream3.Close();

        // This only warns; the output is still written.
        if (sectionCount > 1 & applyOn)
        {
            UserInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Warning, (string)LookupString(9408));
        }

        FileStream FileStream4 = new FileStream(根MPF, FileMode.Create, FileAccess.Write);
        StreamWriter streamWriter4 = new StreamWriter(FileStream4);

        StreamReader headReader = new StreamReader(headFile);
        while ((curline = headReader.ReadLine()) != null)
        {
            streamWriter4.WriteLine(curline);
        }
        headReader.Close();

        int extraCount = 0;
        bool hasExtra = false;
        int repeatCount;
        // For example, num 9 gives six renumbered copies plus three extras, and num 4 gives four
        // copies with no extras. If num is zero or less, no body is written.
        if (num > 6)
        {
            repeatCount = 6;
            extraCount = num - 6;
            hasExtra = true;
        }
        else
        {
            repeatCount = num;
        }

        // part counts copies from 1 and keeps rising through the extra loops, so with num 9 the
        // extras are parts 7 to 9. WriteBodyLine compares part with num to find the last copy.
        int part = 1;
        for (int i = 0; i < repeatCount; i++)
        {
            StreamReader bodyReader = new StreamReader(bodyFile);
            while ((curline = bodyReader.ReadLine()) != null)
            {
                if (Regex.IsMatch(curline, toolPattern))
                {
                    // Copy i replaces the tool match with a looked-up prefix plus 4+i, so the six
                    // copies carry 4 to 9.
                    curline = Regex.Replace(curline, toolPattern, (string)LookupString(9442) + (4 + i).ToString());
                }
                WriteBodyLine(streamWriter4, curline, sectionCount, part, num, childOn, applyOn, skipPattern, stripPattern);
            }
            bodyReader.Close();
            part++;
        }

        if (hasExtra)
        {
            if (min == 1)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(bodyFile);
                    while ((curline = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(curline, numberPattern))
                        {
                            // For min 1 the extras are numbered from 1 (i+1). For min 2 the branch
                            // below numbers them from 7 (i+7), with the same format string and a
                            // different prefix. For example, num 9 with min 2 gives 7, 8 and 9.
                            curline = Regex.Replace(curline, numberPattern, (string)LookupString(9526) + string.Format((string)LookupString(9542), i + 1));
                        }
                        WriteBodyLine(streamWriter4, curline, sectionCount, part, num, childOn, applyOn, skipPattern, stripPattern);
                    }
                    bodyReader.Close();
                    part++;
                }
            }
            else if (min == 2)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(bodyFile);
                    while ((curline = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(curline, numberPattern))
                        {
                            curline = Regex.Replace(curline, numberPattern, (string)LookupString(9558) + string.Format((string)LookupString(9542), i + 7));
                        }
                        WriteBodyLine(streamWriter4, curline, sectionCount, part, num, childOn, applyOn, skipPattern, stripPattern);
                    }
                    bodyReader.Close();
                    part++;
                }
            }
        }

        // The tail, including the end marker, is copied once and unchanged after all body copies.
        StreamReader tailReader = new StreamReader(tailFile);
        while ((curline = tailReader.ReadLine()) != null)
        {
            streamWriter4.WriteLine(curline);
        }
        tailReader.Close();

        streamWriter4.Flush();
        streamWriter4.Close();
        FileStream4.Close();
        sr.Close();
        FileStream0.Close();
        return 0;
    }

    /// <summary>
    /// With more than one section every line is written as-is. Otherwise each copy before the last
    /// follows the toggles: childOn drops lines matching skipPattern, and applyOn removes
    /// stripPattern matches from copies after the first. For example, with num 3 and only applyOn
    /// set, part 1 is untouched and parts 2 and 3 are stripped.
    /// </summary>
    private void WriteBodyLine(StreamWriter writer, string line, int sectionCount, int part, int num, bool childOn, bool applyOn, string skipPattern, string stripPattern)
    {
        if (sectionCount > 1)
        {
            writer.WriteLine(line);
            return;
        }

        if (part < num)
        {
            if (applyOn && childOn)
            {
                if (!Regex.IsMatch(line, skipPattern))
                {
                    if (part > 1)
                    {
                        line = Regex.Replace(line, stripPattern, "");
                    }
                    writer.WriteLine(line);
                }
            }
            else if (childOn)
            {
                if (!Regex.IsMatch(line, skipPattern))
                {
                    writer.WriteLine(line);
                }
            }
            else if (applyOn)
            {
                if (part > 1)
                {
                    line = Regex.Replace(line, stripPattern, "");
                }
                writer.WriteLine(line);
            }
            else
            {
                writer.WriteLine(line);
            }
        }
        else
        {
            // The last copy reads ApplyToggle.Value directly rather than applyOn, so here
            // ChildToggle.Enable has no effect. skipPattern is never applied to the last copy.
            if (part > 1 && ApplyToggle.Value)
            {
                line = Regex.Replace(line, stripPattern, "");
            }
            writer.WriteLine(line);
        }
    }

    private static void WriteText(FileStream stream, string text)
    {
        // UTF-8, as the head, body and tail files are read back.
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        // No flush is done here; the bytes reach the scratch file when its stream is closed at 162
        // or on an error path.
        stream.Write(bytes, 0, bytes.Length);
    }
}
