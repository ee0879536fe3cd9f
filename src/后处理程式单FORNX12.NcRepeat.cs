/*
 * Splits an NC program into three temporary files under the folder named by lastFilterText, then
 * writes a new program beside the input that repeats the middle part num times. The head runs up
 * to and including the line matching startnc, the body runs until the line matching endnc, and the
 * tail runs from that line to the end of the file. Each copy of the body gets its own renumbered
 * token, and can have some lines dropped or edited depending on the two option toggles. The method
 * returns 0 when the output is written and 1 after showing an error box when the input does not
 * fit this three-part layout.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using Resources2;

public partial class 后处理程式单FORNX12
{
    // 后处理程式单
    public int ChuanChengXu(string file, string startnc, string endnc, int num, int min)
    {
        // A toggle that is null counts as off, so the filter branches below can use these locals
        // safely.
        bool useDrawing = UseDrawingNames != null && UseDrawingNames.Value;
        bool useSpindle = UseSpindleNames != null && UseSpindleNames.Value;
        // The scratch folder is created only when nothing of that name exists, either as a
        // directory or as a file.
        if (!Directory.Exists(lastFilterText))
        {
            if (!File.Exists(lastFilterText))
            {
                Directory.CreateDirectory(lastFilterText);
            }
        }
        string folder = Path.GetDirectoryName(file);
        string name = Path.GetFileNameWithoutExtension(file);
        string ext = Path.GetExtension(file);
        // The output goes into the input's own folder, with extra text put around the base name
        // and the original extension kept.
        string mypath = string.Concat(new string[] { folder, StringTable.GetString(996), name, StringTable.GetString(9016), ext });

        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        // The three scratch files are recreated empty on every call, so a run never sees pieces
        // left over from an earlier input.
        FileStream fs1f = new FileStream(lastFilterText + StringTable.GetString(9024), FileMode.Create, FileAccess.ReadWrite);
        FileStream fs2f = new FileStream(lastFilterText + StringTable.GetString(9062), FileMode.Create, FileAccess.ReadWrite);
        FileStream fs3f = new FileStream(lastFilterText + StringTable.GetString(9090), FileMode.Create, FileAccess.ReadWrite);
        // Both markers get the same substitution that each scanned line gets before matching, so
        // marker and line are compared in the same normalised form.
        startnc = Regex.Replace(startnc, StringTable.GetString(9118), StringTable.GetString(5654));
        endnc = Regex.Replace(endnc, StringTable.GetString(9118), StringTable.GetString(5654));

        // Counts lines matching pattern 9190 in all three sections. A count above 1 turns off all
        // per-copy line filtering further down.
        int markCount = 0;
        string context;
        byte[] bytes;

        // Head scan: every line is copied to the head file, up to and including the first line
        // that matches startnc. Reaching the end of the file first is treated as an error.
        while (true)
        {
            context = sr.ReadLine();
            if (context == null)
            {
                theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9166));
                fs1f.Close();
                fs2f.Close();
                fs3f.Close();
                return 1;
            }
            // The raw line goes to the head file before normalisation, so the output keeps the
            // original text.
            bytes = Encoding.UTF8.GetBytes(context + StringTable.GetString(9150));
            fs1f.Write(bytes, 0, bytes.Length);
            // Only the normalised copy is used for the mark count and the start-marker test.
            context = Regex.Replace(context, StringTable.GetString(9118), StringTable.GetString(5654));
            if (Regex.IsMatch(context, StringTable.GetString(9190)))
            {
                markCount++;
            }
            if (Regex.IsMatch(context, startnc))
            {
                break;
            }
        }

        // Records whether the body holds at least one line matching 9292. That token is what each
        // copy renumbers later, so a body without it is rejected.
        bool hasToolLine = false;
        while (true)
        {
            context = sr.ReadLine();
            if (context == null)
            {
                theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9304));
                fs1f.Close();
                fs2f.Close();
                fs3f.Close();
                return 1;
            }
            if (Regex.IsMatch(context, StringTable.GetString(9292)))
            {
                hasToolLine = true;
            }
            // The end-marker test uses a normalised copy of the line. On a match the raw line
            // stays in context and becomes the first tail line, and it is not written to the body.
            if (Regex.IsMatch(Regex.Replace(context, StringTable.GetString(9118), StringTable.GetString(5654)), endnc))
            {
                break;
            }
            if (Regex.IsMatch(context, StringTable.GetString(9190)))
            {
                markCount++;
            }
            // Body lines are stored unnormalised, and the end-marker line is excluded.
            bytes = Encoding.UTF8.GetBytes(context + StringTable.GetString(9150));
            fs2f.Write(bytes, 0, bytes.Length);
        }
        if (!hasToolLine)
        {
            theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9328));
            fs1f.Close();
            fs2f.Close();
            fs3f.Close();
            return 1;
        }

        // Tail scan starts with the end-marker line already held in context. Every tail line must
        // match 9348, and the marker line must match it too. A second end-marker anywhere later in
        // the tail is an error.
        do
        {
            if (Regex.IsMatch(context, StringTable.GetString(9190)))
            {
                markCount++;
            }
            if (!Regex.IsMatch(context, StringTable.GetString(9348)))
            {
                theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9358));
                fs1f.Close();
                fs2f.Close();
                fs3f.Close();
                return 1;
            }
            bytes = Encoding.UTF8.GetBytes(context + StringTable.GetString(9150));
            fs3f.Write(bytes, 0, bytes.Length);
            // The line read here is checked against the end marker now, then validated and written
            // on the next pass of the loop. A null here ends the loop.
            context = sr.ReadLine();
            if (context != null && Regex.IsMatch(Regex.Replace(context, StringTable.GetString(9118), StringTable.GetString(5654)), endnc))
            {
                theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Error, StringTable.GetString(9386));
                fs1f.Close();
                fs2f.Close();
                fs3f.Close();
                return 1;
            }
        } while (context != null);

        // The scratch files are closed before reopening them as readers. Otherwise the writers'
        // buffered data might be missing and the files could still be held open.
        fs1f.Close();
        fs2f.Close();
        fs3f.Close();
        // This is only a notice: the copies are still written, but with more than one mark line
        // none of the spindle or drawing filtering is applied.
        if (markCount > 1 & useSpindle)
        {
            theUI.NXMessageBox.Show(StringTable.GetString(9156), NXMessageBox.DialogType.Information, StringTable.GetString(9408));
        }

        FileStream fsOut = new FileStream(mypath, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fsOut);
        StreamReader headReader = new StreamReader(lastFilterText + StringTable.GetString(9024));
        while ((context = headReader.ReadLine()) != null)
        {
            sw.WriteLine(context);
        }
        headReader.Close();

        // At most six copies use the 9292 renumbering. Copies beyond six use the 9516 scheme
        // chosen by min. For example, num = 8 gives firstCount = 6 and extraCount = 2, while num =
        // 0 or less writes only head and tail.
        int extraCount = 0;
        bool hasExtra = false;
        int firstCount;
        if (num > 6)
        {
            firstCount = 6;
            extraCount = num - 6;
            hasExtra = true;
        }
        else
        {
            firstCount = num;
        }

        // pass numbers the copies from 1 across both loops, so pass == num marks the last copy. It
        // only reaches num when the extra copies are actually written.
        int pass = 1;
        for (int i = 0; i < firstCount; i++)
        {
            // The body file is reopened for each copy, so every copy starts from the stored text.
            StreamReader bodyReader = new StreamReader(lastFilterText + StringTable.GetString(9062));
            while ((context = bodyReader.ReadLine()) != null)
            {
                if (Regex.IsMatch(context, StringTable.GetString(9292)))
                {
                    // Copy i gets 9442 followed by 4 + i, so the first six copies carry 4, 5, 6,
                    // 7, 8 and 9.
                    context = Regex.Replace(context, StringTable.GetString(9292), StringTable.GetString(9442) + (4 + i).ToString());
                }
                // Filtering applies only when at most one mark line was found. Otherwise each copy
                // is written as is, apart from the token change.
                if (markCount <= 1)
                {
                    // Copies before the last one: with the drawing option, lines matching 9450 are
                    // dropped. With the spindle option, text matching 9484 is removed from every
                    // copy after the first.
                    if (pass < num)
                    {
                        if (useSpindle | useDrawing)
                        {
                            if (useSpindle & useDrawing)
                            {
                                // With both options on, a line matching 9450 is skipped entirely,
                                // and the 9484 removal applies only to lines that are kept.
                                if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                {
                                    if (pass > 1)
                                    {
                                        context = Regex.Replace(context, StringTable.GetString(9484), "");
                                    }
                                    sw.WriteLine(context);
                                }
                            }
                            else if (useDrawing)
                            {
                                if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                {
                                    sw.WriteLine(context);
                                }
                            }
                            else
                            {
                                // Spindle option only: no lines are dropped, and the 9484 text is
                                // kept in copy 1 but stripped from later copies.
                                if (pass > 1)
                                {
                                    context = Regex.Replace(context, StringTable.GetString(9484), "");
                                }
                                sw.WriteLine(context);
                            }
                        }
                        else
                        {
                            sw.WriteLine(context);
                        }
                    }
                    else
                    {
                        // Last copy: lines matching 9450 are kept whatever the drawing option
                        // says, and only the 9484 removal is applied, to copies after the first.
                        if (pass > 1 && UseSpindleNames.Value)
                        {
                            context = Regex.Replace(context, StringTable.GetString(9484), "");
                        }
                        sw.WriteLine(context);
                    }
                }
                else
                {
                    sw.WriteLine(context);
                }
            }
            bodyReader.Close();
            pass++;
        }

        if (hasExtra)
        {
            // With min == 1, the extra copies replace 9516 with prefix 9526 plus an index
            // formatted by 9542 that restarts at 1. For num = 8 that gives 1 and 2.
            if (min == 1)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(lastFilterText + StringTable.GetString(9062));
                    while ((context = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(context, StringTable.GetString(9516)))
                        {
                            // Uses the 9516 token instead of 9292, so this replacement has nothing
                            // to do with the 4 to 9 numbering of the first six copies.
                            context = Regex.Replace(context, StringTable.GetString(9516), StringTable.GetString(9526) + string.Format(StringTable.GetString(9542), (object)(i + 1)));
                        }
                        // The filtering from here down repeats the first loop's rules. pass
                        // carries on counting from 7, so the last extra copy is the one treated as
                        // the final copy.
                        if (markCount <= 1)
                        {
                            if (pass < num)
                            {
                                if (useSpindle | useDrawing)
                                {
                                    if (useSpindle & useDrawing)
                                    {
                                        if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                        {
                                            if (pass > 1)
                                            {
                                                context = Regex.Replace(context, StringTable.GetString(9484), "");
                                            }
                                            sw.WriteLine(context);
                                        }
                                    }
                                    else if (useDrawing)
                                    {
                                        if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                        {
                                            sw.WriteLine(context);
                                        }
                                    }
                                    else
                                    {
                                        if (pass > 1)
                                        {
                                            context = Regex.Replace(context, StringTable.GetString(9484), "");
                                        }
                                        sw.WriteLine(context);
                                    }
                                }
                                else
                                {
                                    sw.WriteLine(context);
                                }
                            }
                            else
                            {
                                if (pass > 1 && UseSpindleNames.Value)
                                {
                                    context = Regex.Replace(context, StringTable.GetString(9484), "");
                                }
                                sw.WriteLine(context);
                            }
                        }
                        else
                        {
                            sw.WriteLine(context);
                        }
                    }
                    bodyReader.Close();
                    pass++;
                }
            }
            else if (min == 2)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(lastFilterText + StringTable.GetString(9062));
                    while ((context = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(context, StringTable.GetString(9516)))
                        {
                            // i + 7 carries on from the six copies written above, and the same
                            // 9542 format is used as in the min == 1 branch.
                            context = Regex.Replace(context, StringTable.GetString(9516), StringTable.GetString(9558) + string.Format(StringTable.GetString(9542), (object)(i + 7)));
                        }
                        if (markCount <= 1)
                        {
                            if (pass < num)
                            {
                                if (useSpindle | useDrawing)
                                {
                                    if (useSpindle & useDrawing)
                                    {
                                        if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                        {
                                            if (pass > 1)
                                            {
                                                context = Regex.Replace(context, StringTable.GetString(9484), "");
                                            }
                                            sw.WriteLine(context);
                                        }
                                    }
                                    else if (useDrawing)
                                    {
                                        if (!Regex.IsMatch(context, StringTable.GetString(9450)))
                                        {
                                            sw.WriteLine(context);
                                        }
                                    }
                                    else
                                    {
                                        if (pass > 1)
                                        {
                                            context = Regex.Replace(context, StringTable.GetString(9484), "");
                                        }
                                        sw.WriteLine(context);
                                    }
                                }
                                else
                                {
                                    sw.WriteLine(context);
                                }
                            }
                            else
                            {
                                if (pass > 1 && UseSpindleNames.Value)
                                {
                                    context = Regex.Replace(context, StringTable.GetString(9484), "");
                                }
                                sw.WriteLine(context);
                            }
                        }
                        else
                        {
                            sw.WriteLine(context);
                        }
                    }
                    bodyReader.Close();
                    pass++;
                }
            }
        }

        // The tail, starting with the end-marker line, goes out unchanged after all the copies.
        StreamReader tailReader = new StreamReader(lastFilterText + StringTable.GetString(9090));
        while ((context = tailReader.ReadLine()) != null)
        {
            sw.WriteLine(context);
        }
        tailReader.Close();
        // The writer is flushed and closed before its stream, so buffered output reaches the file.
        // The input reader is released only here, after the output is complete.
        sw.Flush();
        sw.Close();
        fsOut.Close();
        sr.Close();
        fs.Close();
        return 0;
    }
}
