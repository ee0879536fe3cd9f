/*
 * Splits an NC program into a lead-in, a machining block and a closing part, then writes a new
 * program that repeats the block several times. ChuanChengXu reads the source once, sending lines
 * up to the start marker to one scratch file in configPath, the lines between the markers to a
 * second and the rest to a third. It aborts with an NX error box and returns 1 when a marker, a
 * required pattern or the single-end-marker rule fails. With the scratch files closed, it reopens
 * them by path: the lead-in once, the block once per copy with a per-copy substitution and
 * optional filtering, then the closing part.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns 0 once the output file is written and 1 on any error, after showing an error box.
    /// num is the total number of block copies. min picks how copies beyond the sixth are
    /// renumbered; only 1 and 2 produce them.
    /// </summary>
    public int ChuanChengXu(string file, string startnc, string endnc, int num, int min)
    {
        // Both flags require the block of pageBreakToggle to be enabled, so headerOn is false
        // whenever that block is disabled, whatever headerToggle holds.
        bool pageBreakOn = IsBlockEnabled(pageBreakToggle) && GetToggleValue(pageBreakToggle);
        bool headerOn = IsBlockEnabled(pageBreakToggle) && headerToggle.Value;

        // The scratch files below are created under configPath, so the directory must exist before
        // they are opened.
        if (!IsNullOrEmptyString(configPath) && !Directory.Exists(configPath))
        {
            CreateDirectoryPath(configPath);
        }

        string directory = (string)GetDirectoryOfPath(file);
        string stem = (string)GetFileStemName(file);
        string extension = (string)GetFileExtension(file);
        // The output name is built from the source's directory, stem and extension, with two
        // decoded pieces inserted between them.
        string outputPath = (string)ConcatStringArray(new string[] { directory, (string)DecodeString(996), stem, (string)DecodeString(9016), extension });

        FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader reader = new StreamReader(source);
        // FileMode.Create truncates scratch files left by an earlier run. They are written during
        // the split and reopened later by path for reading, so they must be closed first.
        FileStream headerStream = new FileStream((string)ConcatTwoStrings(configPath, DecodeString(9024)), FileMode.Create, FileAccess.ReadWrite);
        FileStream bodyStream = new FileStream(string.Concat(configPath, (string)DecodeString(9062)), FileMode.Create, FileAccess.ReadWrite);
        FileStream footerStream = new FileStream(string.Concat(configPath, (string)DecodeString(9090)), FileMode.Create, FileAccess.ReadWrite);

        // The markers get the same replacement that is applied to each line before matching, so
        // both sides are compared in the same form.
        startnc = (string)ReplacePattern(startnc, DecodeString(9118), DecodeString(5654));
        endnc = (string)ReplacePattern(endnc, DecodeString(9118), DecodeString(5654));

        int markerCount = 0;
        string line;

        // Lead-in up to and including the start marker
        while (true)
        {
            line = (string)ReadLineFromReader(reader);
            if (line == null)
            {
                ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(9156), NXMessageBox.DialogType.Error, (string)DecodeString(9166));
                // No output file exists yet on this path, so only the scratch streams and the
                // reader need closing. Closing the StreamReader also releases the source
                // FileStream it wraps.
                CloseStream(headerStream);
                bodyStream.Close();
                CloseStream(footerStream);
                CloseTextReader(reader);
                return 1;
            }
            // The raw line goes to the lead-in file with a decoded terminator appended. The
            // normalized form is used only for the matching below.
            byte[] bytes = (byte[])EncodeToBytes(Encoding.UTF8, ConcatTwoStrings(line, DecodeString(9150)));
            headerStream.Write(bytes, 0, bytes.Length);
            line = (string)ReplacePattern(line, DecodeString(9118), DecodeString(5654));
            if (IsPatternMatch(line, DecodeString(9190)))
            {
                markerCount++;
            }
            // The write happens before this check, so the start-marker line itself ends up in the
            // lead-in.
            if (IsPatternMatch(line, startnc))
            {
                break;
            }
        }

        // Machining block up to the end marker
        bool hasOffset = false;
        while (true)
        {
            line = (string)ReadLineFromReader(reader);
            if (line == null)
            {
                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9156), NXMessageBox.DialogType.Error, DecodeString(9304));
                CloseStream(headerStream);
                bodyStream.Close();
                CloseStream(footerStream);
                CloseTextReader(reader);
                return 1;
            }
            // The copy loop rewrites this pattern in every one of the first six copies. A block
            // that never contains it is rejected after the loop.
            if (IsPatternMatch(line, DecodeString(9292)))
            {
                hasOffset = true;
            }
            // The end-marker line is not written to the block file. The loop leaves it in line,
            // and the closing-part loop writes it first. Because the break comes before the count
            // below, the same line is counted only once, in that loop.
            if (IsPatternMatch(ReplacePattern(line, DecodeString(9118), DecodeString(5654)), endnc))
            {
                break;
            }
            if (IsPatternMatch(line, DecodeString(9190)))
            {
                markerCount++;
            }
            byte[] bytes = (byte[])EncodeToBytes(Encoding.UTF8, ConcatTwoStrings(line, DecodeString(9150)));
            bodyStream.Write(bytes, 0, bytes.Length);
        }

        // Reached only after the end marker was found, so this error means only that the block
        // lacks the pattern checked above.
        if (!hasOffset)
        {
            ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9156), NXMessageBox.DialogType.Error, DecodeString(9328));
            CloseStream(headerStream);
            bodyStream.Close();
            CloseStream(footerStream);
            CloseTextReader(reader);
            return 1;
        }

        // Closing part from the end marker on
        do
        {
            // The first pass handles the end-marker line kept from the previous loop. Later passes
            // handle the lines read at the bottom of this loop.
            if (IsPatternMatch(line, DecodeString(9190)))
            {
                markerCount++;
            }
            // Any closing-part line matching this pattern, including the end-marker line, aborts
            // the whole run.
            if (IsPatternMatch(line, DecodeString(9348)))
            {
                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9156), NXMessageBox.DialogType.Error, DecodeString(9358));
                CloseStream(headerStream);
                CloseStream(bodyStream);
                footerStream.Close();
                CloseTextReader(reader);
                return 1;
            }
            byte[] bytes = Encoding.UTF8.GetBytes((string)ConcatTwoStrings(line, DecodeString(9150)));
            footerStream.Write(bytes, 0, bytes.Length);
            line = (string)ReadLineFromReader(reader);
            // A second line matching the end marker aborts the run, so the end marker may occur
            // only once after the start marker.
            if (line != null && IsPatternMatch(ReplacePattern(line, DecodeString(9118), DecodeString(5654)), endnc))
            {
                ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(9156), NXMessageBox.DialogType.Error, (string)DecodeString(9386));
                CloseStream(headerStream);
                CloseStream(bodyStream);
                CloseStream(footerStream);
                CloseTextReader(reader);
                return 1;
            }
        }
        while (line != null);

        // The scratch files must be closed here so their contents are complete before they are
        // reopened by path below.
        CloseStream(headerStream);
        CloseStream(bodyStream);
        CloseStream(footerStream);

        // This only warns and processing continues. While markerCount stays above 1, the copy
        // loops write every block line unchanged.
        if (markerCount > 1 & headerOn)
        {
            ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9156), NXMessageBox.DialogType.Warning, DecodeString(9408));
        }

        FileStream output = new FileStream(outputPath, FileMode.Create, FileAccess.Write);
        StreamWriter writer = new StreamWriter(output);

        // The lead-in is copied line by line with no changes.
        StreamReader headerReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9024)));
        while ((line = (string)ReadLineFromReader(headerReader)) != null)
        {
            WriteLineText(writer, line);
        }
        CloseTextReader(headerReader);

        // The first copies, at most six, get the numbered substitution; the rest become extras.
        // For num = 8: baseCount = 6, extraCount = 2, hasExtra = true. For num = 3: baseCount = 3.
        // With num at 0 or below, no copy is written and the output holds only the lead-in and the
        // closing part.
        int extraCount = 0;
        bool hasExtra = false;
        int baseCount;
        if (num > 6)
        {
            baseCount = 6;
            extraCount = num - 6;
            hasExtra = true;
        }
        else
        {
            baseCount = num;
        }

        // copyIndex counts copies from 1 across both loops. copyIndex < num means the current copy
        // is not the last one.
        int copyIndex = 1;

        for (int offset = 0; offset < baseCount; offset++)
        {
            // The block file is reopened for each copy so every copy starts from its first line.
            StreamReader bodyReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9062)));
            while ((line = (string)ReadLineFromReader(bodyReader)) != null)
            {
                if (IsPatternMatch(line, DecodeString(9292)))
                {
                    // The matched text becomes the decoded prefix followed by 4 + offset. For num
                    // = 3, the three copies get 4, 5 and 6; six copies run from 4 to 9.
                    line = Regex.Replace(line, (string)DecodeString(9292), (string)ConcatTwoStrings(DecodeString(9442), (4 + offset).ToString()));
                }
                if (markerCount <= 1)
                {
                    if (copyIndex < num)
                    {
                        // In every copy but the last, lines matching 9450 are dropped when
                        // pageBreakOn is set. From the second copy on, text matching 9484 is
                        // removed when headerOn is set. With both flags off, lines pass unchanged.
                        if (headerOn | pageBreakOn)
                        {
                            if (headerOn & pageBreakOn)
                            {
                                if (!IsPatternMatch(line, DecodeString(9450)))
                                {
                                    if (copyIndex > 1)
                                    {
                                        line = (string)ReplacePattern(line, DecodeString(9484), "");
                                    }
                                    WriteLineText(writer, line);
                                }
                            }
                            else if (pageBreakOn)
                            {
                                if (!IsPatternMatch(line, DecodeString(9450)))
                                {
                                    WriteLineText(writer, line);
                                }
                            }
                            else if (copyIndex > 1)
                            {
                                line = Regex.Replace(line, (string)DecodeString(9484), "");
                                writer.WriteLine(line);
                            }
                            else
                            {
                                WriteLineText(writer, line);
                            }
                        }
                        else
                        {
                            WriteLineText(writer, line);
                        }
                    }
                    else
                    {
                        // The last copy keeps lines matching 9450. Here 9484 text is removed using
                        // headerToggle's own value, which is not gated by the block-enabled check
                        // that headerOn uses.
                        if (copyIndex > 1 && headerToggle.Value)
                        {
                            line = (string)ReplacePattern(line, DecodeString(9484), "");
                        }
                        WriteLineText(writer, line);
                    }
                }
                else
                {
                    WriteLineText(writer, line);
                }
            }
            CloseTextReader(bodyReader);
            copyIndex++;
        }

        if (hasExtra)
        {
            // Extra copies skip the 9292 substitution and rewrite pattern 9516 instead. With min
            // == 1, they are numbered from extra + 1, so num = 8 gives 1 and 2.
            if (min == 1)
            {
                for (int extra = 0; extra < extraCount; extra++)
                {
                    StreamReader bodyReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9062)));
                    while ((line = (string)ReadLineFromReader(bodyReader)) != null)
                    {
                        if (IsPatternMatch(line, DecodeString(9516)))
                        {
                            line = (string)ReplacePattern(line, DecodeString(9516), string.Concat((string)DecodeString(9526), (string)FormatText(DecodeString(9542), extra + 1)));
                        }
                        if (markerCount <= 1)
                        {
                            // The filtering rules match the first loop's, keyed on copyIndex,
                            // which continues from the value it reached there.
                            if (copyIndex < num)
                            {
                                if (headerOn | pageBreakOn)
                                {
                                    if (headerOn & pageBreakOn)
                                    {
                                        if (!IsPatternMatch(line, DecodeString(9450)))
                                        {
                                            if (copyIndex > 1)
                                            {
                                                line = (string)ReplacePattern(line, DecodeString(9484), "");
                                            }
                                            WriteLineText(writer, line);
                                        }
                                    }
                                    else if (pageBreakOn)
                                    {
                                        if (!IsPatternMatch(line, DecodeString(9450)))
                                        {
                                            WriteLineText(writer, line);
                                        }
                                    }
                                    else
                                    {
                                        if (copyIndex > 1)
                                        {
                                            line = (string)ReplacePattern(line, DecodeString(9484), "");
                                        }
                                        WriteLineText(writer, line);
                                    }
                                }
                                else
                                {
                                    WriteLineText(writer, line);
                                }
                            }
                            else
                            {
                                if (copyIndex > 1 && GetToggleValue(headerToggle))
                                {
                                    line = (string)ReplacePattern(line, DecodeString(9484), "");
                                }
                                WriteLineText(writer, line);
                            }
                        }
                        else
                        {
                            writer.WriteLine(line);
                        }
                    }
                    bodyReader.Close();
                    copyIndex++;
                }
            }
            else if (min == 2)
            {
                // With min == 2, numbering starts at extra + 7 with a different decoded prefix, so
                // num = 8 gives 7 and 8. Any other min writes no extra copies.
                for (int extra = 0; extra < extraCount; extra++)
                {
                    StreamReader bodyReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9062)));
                    while ((line = (string)ReadLineFromReader(bodyReader)) != null)
                    {
                        if (IsPatternMatch(line, DecodeString(9516)))
                        {
                            line = (string)ReplacePattern(line, DecodeString(9516), string.Concat((string)DecodeString(9558), (string)FormatText(DecodeString(9542), extra + 7)));
                        }
                        // The filtering mirrors the min == 1 branch line for line.
                        if (markerCount <= 1)
                        {
                            if (copyIndex < num)
                            {
                                if (headerOn | pageBreakOn)
                                {
                                    if (headerOn & pageBreakOn)
                                    {
                                        if (!IsPatternMatch(line, DecodeString(9450)))
                                        {
                                            if (copyIndex > 1)
                                            {
                                                line = (string)ReplacePattern(line, DecodeString(9484), "");
                                                writer.WriteLine(line);
                                            }
                                            else
                                            {
                                                WriteLineText(writer, line);
                                            }
                                        }
                                    }
                                    else if (pageBreakOn)
                                    {
                                        if (!Regex.IsMatch(line, (string)DecodeString(9450)))
                                        {
                                            WriteLineText(writer, line);
                                        }
                                    }
                                    else if (copyIndex > 1)
                                    {
                                        line = Regex.Replace(line, (string)DecodeString(9484), "");
                                        writer.WriteLine(line);
                                    }
                                    else
                                    {
                                        writer.WriteLine(line);
                                    }
                                }
                                else
                                {
                                    WriteLineText(writer, line);
                                }
                            }
                            else
                            {
                                if (copyIndex > 1 && GetToggleValue(headerToggle))
                                {
                                    line = (string)ReplacePattern(line, DecodeString(9484), "");
                                    WriteLineText(writer, line);
                                }
                                else
                                {
                                    writer.WriteLine(line);
                                }
                            }
                        }
                        else
                        {
                            writer.WriteLine(line);
                        }
                    }
                    CloseTextReader(bodyReader);
                    copyIndex++;
                }
            }
        }

        // The closing part, starting with the end-marker line, is copied after the last copy.
        StreamReader footerReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9090)));
        while ((line = footerReader.ReadLine()) != null)
        {
            WriteLineText(writer, line);
        }
        CloseTextReader(footerReader);
        // The writer is flushed and closed before its stream; on success the source reader is
        // released here, after all writing is done.
        writer.Flush();
        CloseTextWriter(writer);
        CloseStream(output);
        CloseTextReader(reader);
        source.Close();
        // 0 is returned only on this path, after the output and source have both been closed.
        return 0;
    }
}
