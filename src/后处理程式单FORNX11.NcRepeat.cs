/*
 * Splits an NC program file into a head, a body and a tail, and writes a new file in the same
 * folder with the head, then the body repeated num times, then the tail. The head runs from the
 * start of the file up to and including the first line matching startnc. The body holds the lines
 * between that line and the first line matching endnc. The tail runs from that end line to the end
 * of the file. The three parts are first written to files under clsfPath and then read back while
 * building the output. Each body copy gets renumbered marker or load lines, and some copies are
 * filtered according to the toggles and to how many counter lines the input holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Assemblies;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Returns 0 when the output file is written, and 1 after showing an error box if the file has
    /// no start line, no end line, no marker line, a bad tail line or a repeated end line. num is
    /// the number of body copies wanted.
    /// </summary>
    public int ChuanChengXu(string file, string startnc, string endnc, int num, int numbering)
    {
        // skipLinesOn is true only when the block is enabled and the toggle is set.
        bool skipLinesOn = IsBlockEnabled(SkipLinesToggle) ? SkipLinesToggle.Value : false;
        // stripTextOn is gated on SkipLinesToggle being enabled, not StripTextToggle, so when SkipLinesToggle is
        // disabled every stripTextOn branch below is skipped even if StripTextToggle is set.
        bool stripTextOn = IsBlockEnabled(SkipLinesToggle) ? GetToggleValue(StripTextToggle) : false;

        // The head, body and tail files below are opened with FileMode.Create, which needs their
        // folder to exist. An empty clsfPath skips this step, and the three part paths are then
        // just the looked-up names.
        if (!string.IsNullOrEmpty(clsfPath) && !Directory.Exists(clsfPath))
        {
            Directory.CreateDirectory(clsfPath);
        }

        #region 获取路径
        string dirpath = Path.GetDirectoryName(file);//获取文件夹目录路径
        string fileallname = System.IO.Path.GetFileNameWithoutExtension(file);
        string extension = Path.GetExtension(file);
        // The output goes beside the input and keeps its extension; only a looked-up suffix is
        // added to the base name.
        string outputpath = string.Concat(new string[] { dirpath, (string)LookupString(996), fileallname, (string)LookupString(9016), extension });
        string headpath = clsfPath + (string)LookupString(9024);
        string bodypath = clsfPath + (string)LookupString(9062);
        string tailpath = clsfPath + (string)LookupString(9090);
        #endregion

        string lineEnd = (string)LookupString(9150);
        string counterPattern = (string)LookupString(9190);
        string markerPattern = (string)LookupString(9292);
        string skipPattern = (string)LookupString(9450);
        string removePattern = (string)LookupString(9484);
        string loadPattern = (string)LookupString(9516);
        string title = (string)LookupString(9156);

        #region 读取数据
        string line;
        FileStream fsread = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fsread);
        FileStream headStream = new FileStream(headpath, FileMode.Create, FileAccess.ReadWrite);
        FileStream bodyStream = new FileStream(bodypath, FileMode.Create, FileAccess.ReadWrite);
        FileStream tailStream = new FileStream(tailpath, FileMode.Create, FileAccess.ReadWrite);
        // startnc and endnc get the same regex replacement that is applied to each file line
        // before matching, so both sides are compared in the same normalized form. Both strings
        // are then used as regex patterns, not literal text.
        startnc = Regex.Replace(startnc, (string)LookupString(9118), (string)LookupString(5654));
        endnc = Regex.Replace(endnc, (string)LookupString(9118), (string)LookupString(5654));
        int count = 0;

        // Each line is written to the head raw, before it is normalized, so the line matching
        // startnc is itself the last head line. Lines matching counterPattern are counted in the
        // normalized form.
        while ((line = sr.ReadLine()) != null)
        {
            byte[] data = Encoding.UTF8.GetBytes(line + lineEnd);
            headStream.Write(data, 0, data.Length);
            line = Regex.Replace(line, (string)LookupString(9118), (string)LookupString(5654));
            if (Regex.IsMatch(line, counterPattern))
            {
                count++;
            }
            if (Regex.IsMatch(line, startnc))//找到开头G代码
            {
                break;
            }
        }
        // A null line here means the whole file was read without any line matching startnc.
        if (line == null)
        {
            nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9166));
            headStream.Close();
            bodyStream.Close();
            tailStream.Close();
            sr.Close();
            return 1;
        }

        bool found = false;
        // Reaching the end of the file inside this loop means no end line exists. The end line is
        // not written to the body or counted here; the loop breaks with it still in line, and the
        // tail loop writes and counts it first.
        while (true)
        {
            line = sr.ReadLine();
            if (line == null)
            {
                nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9304));
                headStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                return 1;
            }
            // markerPattern is tested on the raw line, not the normalized one.
            if (Regex.IsMatch(line, markerPattern))
            {
                found = true;
            }
            if (Regex.IsMatch(Regex.Replace(line, (string)LookupString(9118), (string)LookupString(5654)), endnc))
            {
                break;
            }
            if (Regex.IsMatch(line, counterPattern))
            {
                count++;
            }
            byte[] data = Encoding.UTF8.GetBytes(line + lineEnd);
            bodyStream.Write(data, 0, data.Length);
        }
        // At least one body line must match markerPattern, because the copy loop renumbers those
        // lines.
        if (!found)
        {
            nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9328));
            headStream.Close();
            bodyStream.Close();
            tailStream.Close();
            sr.Close();
            return 1;
        }

        // Every tail line, starting with the end line, must match the looked-up pattern or the
        // whole run fails. Counter lines in the tail are counted as well, so count covers the
        // whole file.
        while (line != null)
        {
            if (Regex.IsMatch(line, counterPattern))
            {
                count++;
            }
            if (!Regex.IsMatch(line, (string)LookupString(9348)))
            {
                nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9358));
                headStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                return 1;
            }
            byte[] data = Encoding.UTF8.GetBytes(line + lineEnd);
            tailStream.Write(data, 0, data.Length);
            line = sr.ReadLine();
            // The next line is checked before it is written. A second line matching endnc after
            // the first one fails the run, so endnc must occur only once after the start.
            if (line != null && Regex.IsMatch(Regex.Replace(line, (string)LookupString(9118), (string)LookupString(5654)), endnc))
            {
                nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)LookupString(9386));
                headStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                return 1;
            }
        }
        // The part files are closed here so they can be reopened for reading below.
        headStream.Close();
        bodyStream.Close();
        tailStream.Close();
        #endregion

        // When count is above 1, every body copy is written unfiltered (see the copy loop), so
        // stripping would have no effect; the warning is shown but the run goes on.
        if (count > 1 && stripTextOn)
        {
            nxUi.NXMessageBox.Show(title, NXMessageBox.DialogType.Warning, (string)LookupString(9408));
        }

        FileStream output = new FileStream(outputpath, FileMode.Create, FileAccess.Write);
        StreamWriter sw_output = new StreamWriter(output);

        // The head is copied as it is. Output line endings come from the StreamWriter's default
        // NewLine, not from lineEnd.
        StreamReader sr_head = new StreamReader(headpath);
        while ((line = sr_head.ReadLine()) != null)
        {
            sw_output.WriteLine(line);
        }
        sr_head.Close();

        int extraCount = 0;
        bool hasExtra = false;
        int copyCount;
        // At most six copies are made in the first loop; the rest go to the numbered extra passes.
        // Example: num = 9 gives copyCount = 6 and extraCount = 3. With num = 0 or less, copyCount
        // is num, the loop does not run and no body copy is written.
        if (num > 6)
        {
            copyCount = 6;
            extraCount = num - 6;
            hasExtra = true;
        }
        else
        {
            copyCount = num;
        }

        // pass is the 1-based index of the copy being written and runs on through the extra
        // passes. pass < num holds for every copy except the last, so only the last copy takes the
        // final else branch.
        int pass = 1;
        for (int i = 0; i < copyCount; i++)
        {
            StreamReader sr_body = new StreamReader(bodypath);
            while ((line = sr_body.ReadLine()) != null)
            {
                if (Regex.IsMatch(line, markerPattern))
                {
                    // Marker matches become the looked-up prefix followed by 4 + i, so copies 1 to
                    // 6 get the numbers 4 to 9.
                    line = Regex.Replace(line, markerPattern, (string)LookupString(9442) + (4 + i).ToString());
                }
                // With more than one counter line every copy is written as it is. Otherwise each
                // copy but the last is filtered: skipPattern lines are dropped when skipping is
                // on, and removePattern text is cut from copies after the first when stripping is
                // on. Example with num = 3 and both on: copy 1 drops skip lines, copy 2 drops them
                // and strips text, and copy 3 keeps skip lines and strips only if StripTextToggle
                // is set.
                if (count > 1)
                {
                    sw_output.WriteLine(line);
                }
                else if (pass < num)
                {
                    if (stripTextOn || skipLinesOn)
                    {
                        // Both flags can be true only when SkipLinesToggle is enabled, since
                        // stripTextOn depends on it; stripTextOn alone happens when the block is
                        // enabled but its value is not set.
                        if (stripTextOn && skipLinesOn)
                        {
                            if (!Regex.IsMatch(line, skipPattern))
                            {
                                if (pass > 1)
                                {
                                    line = Regex.Replace(line, removePattern, "");
                                }
                                sw_output.WriteLine(line);
                            }
                        }
                        else if (skipLinesOn)
                        {
                            if (!Regex.IsMatch(line, skipPattern))
                            {
                                sw_output.WriteLine(line);
                            }
                        }
                        else
                        {
                            if (pass > 1)
                            {
                                line = Regex.Replace(line, removePattern, "");
                            }
                            sw_output.WriteLine(line);
                        }
                    }
                    else
                    {
                        sw_output.WriteLine(line);
                    }
                }
                else
                {
                    // Unlike the branches above, this reads StripTextToggle directly rather than
                    // stripTextOn, so it can apply even when SkipLinesToggle is disabled.
                    if (pass > 1 && GetToggleValue(StripTextToggle))
                    {
                        line = Regex.Replace(line, removePattern, "");
                    }
                    sw_output.WriteLine(line);
                }
            }
            // The body file is reopened for each copy, so every pass starts from its first line.
            sr_body.Close();
            pass++;
        }

        if (hasExtra)
        {
            // numbering selects the numbering for extra passes: 1 numbers them from 1 with the 9526
            // prefix, 2 numbers them from 7 with the 9558 prefix. Any other value writes no extra
            // passes, so the output then has fewer than num bodies.
            if (numbering == 1)
            {
                // In extra passes only loadPattern lines are rewritten; marker lines keep the text
                // they have in the body file. Here the extra passes are numbered 1 to extraCount
                // through the format string.
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader sr_body = new StreamReader(bodypath);
                    while ((line = sr_body.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(line, loadPattern))
                        {
                            // The filtering below matches the first loop, keyed on the same shared
                            // pass counter.
                            line = Regex.Replace(line, loadPattern, (string)LookupString(9526) + string.Format((string)LookupString(9542), i + 1));
                        }
                        if (count > 1)
                        {
                            sw_output.WriteLine(line);
                        }
                        else if (pass < num)
                        {
                            if (stripTextOn || skipLinesOn)
                            {
                                if (stripTextOn && skipLinesOn)
                                {
                                    if (!Regex.IsMatch(line, skipPattern))
                                    {
                                        if (pass > 1)
                                        {
                                            line = Regex.Replace(line, removePattern, "");
                                        }
                                        sw_output.WriteLine(line);
                                    }
                                }
                                else if (skipLinesOn)
                                {
                                    if (!Regex.IsMatch(line, skipPattern))
                                    {
                                        sw_output.WriteLine(line);
                                    }
                                }
                                else
                                {
                                    if (pass > 1)
                                    {
                                        line = Regex.Replace(line, removePattern, "");
                                    }
                                    sw_output.WriteLine(line);
                                }
                            }
                            else
                            {
                                sw_output.WriteLine(line);
                            }
                        }
                        else
                        {
                            if (pass > 1 && GetToggleValue(StripTextToggle))
                            {
                                line = Regex.Replace(line, removePattern, "");
                            }
                            sw_output.WriteLine(line);
                        }
                    }
                    sr_body.Close();
                    pass++;
                }
            }
            else if (numbering == 2)
            {
                // Numbering starts at 7, so it carries on after the six earlier copies. Example:
                // num = 9 numbers the extra passes 7, 8 and 9.
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader sr_body = new StreamReader(bodypath);
                    while ((line = sr_body.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(line, loadPattern))
                        {
                            // Same format string as in the other mode, but with a different
                            // looked-up prefix.
                            line = Regex.Replace(line, loadPattern, (string)LookupString(9558) + string.Format((string)LookupString(9542), i + 7));
                        }
                        if (count > 1)
                        {
                            sw_output.WriteLine(line);
                        }
                        else if (pass < num)
                        {
                            if (stripTextOn || skipLinesOn)
                            {
                                if (stripTextOn && skipLinesOn)
                                {
                                    if (!Regex.IsMatch(line, skipPattern))
                                    {
                                        if (pass > 1)
                                        {
                                            line = Regex.Replace(line, removePattern, "");
                                        }
                                        sw_output.WriteLine(line);
                                    }
                                }
                                else if (skipLinesOn)
                                {
                                    if (!Regex.IsMatch(line, skipPattern))
                                    {
                                        sw_output.WriteLine(line);
                                    }
                                }
                                else
                                {
                                    if (pass > 1)
                                    {
                                        line = Regex.Replace(line, removePattern, "");
                                    }
                                    sw_output.WriteLine(line);
                                }
                            }
                            else
                            {
                                sw_output.WriteLine(line);
                            }
                        }
                        else
                        {
                            if (pass > 1 && GetToggleValue(StripTextToggle))
                            {
                                line = Regex.Replace(line, removePattern, "");
                            }
                            sw_output.WriteLine(line);
                        }
                    }
                    sr_body.Close();
                    pass++;
                }
            }
        }

        // The tail, which starts with the end line, is copied as it is after all body copies.
        StreamReader sr_tail = new StreamReader(tailpath);
        while ((line = sr_tail.ReadLine()) != null)
        {
            sw_output.WriteLine(line);
        }
        sr_tail.Close();
        // The writer is flushed and closed before its underlying stream, so buffered text reaches
        // the output file.
        sw_output.Flush();
        sw_output.Close();
        output.Close();
        // The input reader is closed here at the end, as on the early returns above.
        sr.Close();
        fsread.Close();
        return 0;
    }
}
