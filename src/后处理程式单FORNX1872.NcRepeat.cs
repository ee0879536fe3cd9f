/*
 * Splits a text file into a head, a body between a start pattern and an end pattern, and a tail,
 * writing each part to its own scratch file in OutputFilePath. It then rebuilds a new file next to
 * the source from the head, several copies of the body and the tail. While splitting, it counts
 * lines that match one resource pattern across all three parts, and it checks each part for
 * required or forbidden lines. The scratch files are fully written and closed before they are read
 * back, so the split has to finish before the rebuild starts. Failures show an NX error box and
 * return 1, and success returns 0.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.Features;
using Resources2;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Returns 1 when the markers or required lines are missing or out of place, and 0 after the
    /// output is written. num is how many copies of the body to emit, and min chooses how copies
    /// past the sixth are renumbered.
    /// </summary>
    public int ChuanChengXu(string file, String startnc, String endnc, int num, int min)
    {
        // Flag1 drives the dropping of lines that match pattern 9450 in non-final body copies. It
        // is false whenever includeToolsToggle is disabled.
        bool Flag1 = includeToolsToggle.Enable ? includeToolsToggle.Value : false;
        // Flag2 takes includeTimeToggle's value, but only when includeToolsToggle is enabled. It
        // drives the stripping of pattern 9484 from later copies and the warning after the split.
        bool Flag2 = includeToolsToggle.Enable ? includeTimeToggle.Value : false;
        // The scratch files below are opened under OutputFilePath, so its folder must exist before
        // the FileStreams are created.
        if (!string.IsNullOrEmpty(OutputFilePath) && !System.IO.Directory.Exists(OutputFilePath))
        {
            System.IO.Directory.CreateDirectory(OutputFilePath);
        }
        string FilePath = System.IO.Path.GetDirectoryName(file);
        string ProgPath = System.IO.Path.GetFileNameWithoutExtension(file);
        string ExtName = System.IO.Path.GetExtension(file);
        // The output goes in the source file's directory, named from the source's base name plus
        // resource 9016, and it keeps the source extension.
        string MyPath = FilePath + StringTable.GetString(996) + ProgPath + StringTable.GetString(9016) + ExtName;
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        // FileMode.Create truncates scratch files left from an earlier run, so each section starts
        // empty.
        FileStream fsHead = new FileStream(OutputFilePath + StringTable.GetString(9024), FileMode.Create, FileAccess.ReadWrite);
        FileStream fsBody = new FileStream(OutputFilePath + StringTable.GetString(9062), FileMode.Create, FileAccess.ReadWrite);
        FileStream fsEnd = new FileStream(OutputFilePath + (string)GetResourceString(9090), FileMode.Create, FileAccess.ReadWrite);
        // The markers are rewritten with the same 9118→5654 replacement that is applied to file
        // lines before they are compared. This lets a marker and a line match even when they
        // differ only in the text that the replacement changes.
        startnc = Regex.Replace(startnc, (string)GetResourceString(9118), (string)GetResourceString(5654));
        endnc = Regex.Replace(endnc, StringTable.GetString(9118), (string)GetResourceString(5654));
        int toolCount = 0;
        string lineText;
        byte[] bytTemp;

        // The head pass copies lines up to and including the first line that matches startnc.
        // Reaching end of file first means no start marker was found.
        while (true)
        {
            lineText = sr.ReadLine();
            // ReadLine returning null means the start marker never appeared. All streams are
            // closed before returning 1.
            if (lineText == null)
            {
                nxUi.NXMessageBox.Show((string)GetResourceString(9156), NXMessageBox.DialogType.Error, (string)GetResourceString(9166));
                fsHead.Close();
                fsBody.Close();
                fsEnd.Close();
                sr.Close();
                return 1;
            }
            // The raw line is written before normalization, so the head keeps the source text
            // unchanged. Resource 9150 is appended as the line ending.
            bytTemp = Encoding.UTF8.GetBytes(lineText + StringTable.GetString(9150));
            fsHead.Write(bytTemp, 0, bytTemp.Length);
            // The normalized copy is used only for the pattern tests below. It is never written
            // out.
            lineText = Regex.Replace(lineText, StringTable.GetString(9118), (string)GetResourceString(5654));
            if (Regex.IsMatch(lineText, StringTable.GetString(9190)))
            {
                toolCount++;
            }
            // Breaking after the write puts the start-marker line itself into the head, not the
            // body.
            if (Regex.IsMatch(lineText, startnc))
            {
                break;
            }
        }

        // Flag records whether the body contains at least one line that matches pattern 9292.
        // Without one, the per-copy renumbering has nothing to act on, and the split is rejected
        // at the check after this loop.
        bool Flag = false;
        while (true)
        {
            lineText = sr.ReadLine();
            if (lineText == null)
            {
                nxUi.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, (string)GetResourceString(9304));
                fsHead.Close();
                fsBody.Close();
                fsEnd.Close();
                sr.Close();
                return 1;
            }
            // Patterns 9292 and 9190 are tested against the raw line, while the end marker is
            // tested against the normalized line.
            if (Regex.IsMatch(lineText, (string)GetResourceString(9292)))
            {
                Flag = true;
            }
            // The end-marker line is not written to the body. Its text stays in lineText and
            // becomes the first line that the tail loop writes.
            if (Regex.IsMatch(Regex.Replace(lineText, StringTable.GetString(9118), (string)GetResourceString(5654)), endnc))
            {
                break;
            }
            if (Regex.IsMatch(lineText, (string)GetResourceString(9190)))
            {
                toolCount++;
            }
            bytTemp = Encoding.UTF8.GetBytes(lineText + StringTable.GetString(9150));
            fsBody.Write(bytTemp, 0, bytTemp.Length);
        }

        // Returns 1 when no body line matched pattern 9292.
        if (!Flag)
        {
            nxUi.NXMessageBox.Show((string)GetResourceString(9156), NXMessageBox.DialogType.Error, (string)GetResourceString(9328));
            fsHead.Close();
            fsBody.Close();
            fsEnd.Close();
            sr.Close();
            return 1;
        }

        // The tail starts with the end-marker line and runs to end of file. Because this is a
        // do-while, the marker line is counted, checked and written before the first read.
        do
        {
            if (Regex.IsMatch(lineText, (string)GetResourceString(9190)))
            {
                toolCount++;
            }
            // A tail line that matches pattern 9348 fails the whole run, including the end-marker
            // line.
            if (Regex.IsMatch(lineText, (string)GetResourceString(9348)))
            {
                nxUi.NXMessageBox.Show((string)GetResourceString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9358));
                fsHead.Close();
                fsBody.Close();
                fsEnd.Close();
                sr.Close();
                return 1;
            }
            bytTemp = Encoding.UTF8.GetBytes(lineText + (string)GetResourceString(9150));
            fsEnd.Write(bytTemp, 0, bytTemp.Length);
            // A second line that matches endnc after the first one is rejected. The test is
            // skipped on null so that end of file simply ends the loop.
            lineText = sr.ReadLine();
            if (lineText != null && Regex.IsMatch(Regex.Replace(lineText, StringTable.GetString(9118), (string)GetResourceString(5654)), endnc))
            {
                nxUi.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, (string)GetResourceString(9386));
                fsHead.Close();
                fsBody.Close();
                fsEnd.Close();
                sr.Close();
                return 1;
            }
        }
        while (lineText != null);
        // The scratch files are closed here so their contents are flushed to disk before they are
        // reopened for reading below.
        fsHead.Close();
        fsBody.Close();
        fsEnd.Close();

        // More than one match of pattern 9190 only warns. The run goes on, and later every body
        // copy is written unfiltered.
        if (toolCount > 1 && Flag2)
        {
            nxUi.NXMessageBox.Show((string)GetResourceString(9156), NXMessageBox.DialogType.Warning, (string)GetResourceString(9408));
        }

        // FileMode.Create replaces any existing output file of the same name.
        FileStream fsw = new FileStream(MyPath, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fsw);
        StreamReader headReader = new StreamReader(OutputFilePath + (string)GetResourceString(9024));
        while ((lineText = headReader.ReadLine()) != null)
        {
            sw.WriteLine(lineText);
        }
        headReader.Close();

        // The first loop writes at most six copies. For example, num = 8 gives repeatCount = 6,
        // extraCount = 2 and hasExtra = true, while num = 3 gives three copies and no extras. When
        // num is zero or negative, no body copy is written.
        int extraCount = 0;
        bool hasExtra = false;
        int repeatCount;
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

        // pass is the 1-based number of the copy being written, and it carries on across both
        // loops. For example, with num = 8 the extra copies are passes 7 and 8, and pass 8 is
        // treated as the final copy.
        int pass = 1;
        for (int i = 0; i < repeatCount; i++)
        {
            StreamReader bodyReader = new StreamReader(OutputFilePath + (string)GetResourceString(9062));
            while ((lineText = bodyReader.ReadLine()) != null)
            {
                // In copy i, each match of 9292 is replaced by resource 9442 followed by 4 + i.
                // For example, the six copies get the numbers 4, 5, 6, 7, 8 and 9.
                if (Regex.IsMatch(lineText, (string)GetResourceString(9292)))
                {
                    lineText = Regex.Replace(lineText, (string)GetResourceString(9292), (string)GetResourceString(9442) + (4 + i).ToString());
                }
                // With a toolCount above 1, the line is written unchanged and the toggles are
                // ignored.
                if (toolCount > 1)
                {
                    sw.WriteLine(lineText);
                }
                else if (pass < num)
                {
                    // This branch handles every copy except the last. Both toggles on means
                    // dropping 9450 lines and stripping 9484 after the first copy. Flag1 alone
                    // only drops lines. Flag2 alone only strips. With neither, lines are copied as
                    // they are.
                    if (Flag2 || Flag1)
                    {
                        if (Flag2 && Flag1)
                        {
                            if (!Regex.IsMatch(lineText, (string)GetResourceString(9450)))
                            {
                                if (pass > 1)
                                {
                                    // Copy 1 keeps its 9484 text, and only the later copies lose
                                    // it.
                                    lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                                }
                                sw.WriteLine(lineText);
                            }
                        }
                        else if (Flag1)
                        {
                            if (!Regex.IsMatch(lineText, (string)GetResourceString(9450)))
                            {
                                sw.WriteLine(lineText);
                            }
                        }
                        else
                        {
                            if (pass > 1)
                            {
                                lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                            }
                            sw.WriteLine(lineText);
                        }
                    }
                    else
                    {
                        sw.WriteLine(lineText);
                    }
                }
                else
                {
                    // On the final copy (pass ≥ num), lines that match 9450 are kept. The 9484
                    // text is stripped only when this is not the first copy and includeTimeToggle
                    // is on. That toggle's value is read directly here, without the enable check
                    // used for Flag2.
                    if (pass > 1 && includeTimeToggle.Value)
                    {
                        lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                    }
                    sw.WriteLine(lineText);
                }
            }
            bodyReader.Close();
            pass++;
        }

        // The extra copies are written only when min is 1 or 2. For any other min, the output
        // holds just six copies, and the sixth is filtered as a non-final copy because pass stays
        // below num.
        if (hasExtra)
        {
            // When min is 1, each match of pattern 9516 becomes resource 9526 followed by j + 1
            // formatted with 9542. For num = 8, the two extra copies are numbered 1 and 2.
            if (min == 1)
            {
                for (int j = 0; j < extraCount; j++)
                {
                    StreamReader bodyReader = new StreamReader(OutputFilePath + (string)GetResourceString(9062));
                    while ((lineText = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(lineText, (string)GetResourceString(9516)))
                        {
                            lineText = Regex.Replace(lineText, (string)GetResourceString(9516), (string)GetResourceString(9526) + string.Format((string)GetResourceString(9542), j + 1));
                        }
                        if (toolCount > 1)
                        {
                            sw.WriteLine(lineText);
                        }
                        else if (pass < num)
                        {
                            if (Flag2 || Flag1)
                            {
                                if (Flag2 && Flag1)
                                {
                                    if (!Regex.IsMatch(lineText, (string)GetResourceString(9450)))
                                    {
                                        if (pass > 1)
                                        {
                                            lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                                        }
                                        sw.WriteLine(lineText);
                                    }
                                }
                                else if (Flag1)
                                {
                                    if (!Regex.IsMatch(lineText, (string)GetResourceString(9450)))
                                    {
                                        sw.WriteLine(lineText);
                                    }
                                }
                                else
                                {
                                    if (pass > 1)
                                    {
                                        lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                                    }
                                    sw.WriteLine(lineText);
                                }
                            }
                            else
                            {
                                sw.WriteLine(lineText);
                            }
                        }
                        else
                        {
                            if (pass > 1 && includeTimeToggle.Value)
                            {
                                lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                            }
                            sw.WriteLine(lineText);
                        }
                    }
                    bodyReader.Close();
                    pass++;
                }
            }
            else if (min == 2)
            {
                // When min is 2, each match of pattern 9516 becomes resource 9558 followed by j +
                // 7 formatted with 9542. This continues the count after six copies, so num = 8
                // gives 7 and 8.
                for (int j = 0; j < extraCount; j++)
                {
                    StreamReader bodyReader = new StreamReader(OutputFilePath + StringTable.GetString(9062));
                    while ((lineText = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(lineText, (string)GetResourceString(9516)))
                        {
                            lineText = Regex.Replace(lineText, (string)GetResourceString(9516), (string)GetResourceString(9558) + string.Format((string)GetResourceString(9542), j + 7));
                        }
                        if (toolCount > 1)
                        {
                            sw.WriteLine(lineText);
                        }
                        else if (pass < num)
                        {
                            if (Flag2 || Flag1)
                            {
                                if (Flag2 && Flag1)
                                {
                                    if (!Regex.IsMatch(lineText, (string)GetResourceString(9450)))
                                    {
                                        if (pass > 1)
                                        {
                                            lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                                        }
                                        sw.WriteLine(lineText);
                                    }
                                }
                                else if (Flag1)
                                {
                                    if (!Regex.IsMatch(lineText, StringTable.GetString(9450)))
                                    {
                                        sw.WriteLine(lineText);
                                    }
                                }
                                else
                                {
                                    if (pass > 1)
                                    {
                                        lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                                    }
                                    sw.WriteLine(lineText);
                                }
                            }
                            else
                            {
                                sw.WriteLine(lineText);
                            }
                        }
                        else
                        {
                            if (pass > 1 && includeTimeToggle.Value)
                            {
                                lineText = Regex.Replace(lineText, (string)GetResourceString(9484), "");
                            }
                            sw.WriteLine(lineText);
                        }
                    }
                    bodyReader.Close();
                    pass++;
                }
            }
        }

        // The tail, which starts with the end-marker line, is written once after every body copy.
        StreamReader endReader = new StreamReader(OutputFilePath + (string)GetResourceString(9090));
        while ((lineText = endReader.ReadLine()) != null)
        {
            sw.WriteLine(lineText);
        }
        endReader.Close();
        // Flushing and closing the writer before the FileStream makes sure that buffered text
        // reaches the output file.
        sw.Flush();
        sw.Close();
        fsw.Close();
        // The source reader stays open through the whole rebuild; the early returns of 1 close it
        // too.
        sr.Close();
        fs.Close();
        return 0;
    }
}
