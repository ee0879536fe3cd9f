/*
 * Splits an NC program file into three temporary files under outputDirectory: a header up to and
 * including the start-marker line, a body up to the end-marker line, and a tail from the end
 * marker to the end of the file. It then writes a new file next to the input that contains the
 * header, num copies of the body with per-copy text substitutions, and the tail. WriteBlockLine
 * decides, for each body line, whether it is written and what is stripped from it. Any failed
 * check shows an error box, closes the open streams and returns 1; success returns 0.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using NXOpen;

public partial class 后处理程式单FORNX1953
{
    public int ChuanChengXu(string file, string startnc, string endnc, int num, int min)
    {
        // secondaryOn is true only when SecondaryToggle is enabled and its value is set.
        bool secondaryOn = SecondaryToggle.Enable ? SecondaryToggle.Value : false;
        // The confirm value is only honoured when SecondaryToggle, not ConfirmToggle, is enabled.
        bool confirmOn = SecondaryToggle.Enable ? ConfirmToggle.Value : false;

        if (!string.IsNullOrEmpty(outputDirectory) && !Directory.Exists(outputDirectory))
        {
            Directory.CreateDirectory(outputDirectory);
        }

        string directory = Path.GetDirectoryName(file);
        string name = Path.GetFileNameWithoutExtension(file);
        string extension = Path.GetExtension(file);
        string outputPath = string.Concat(new string[] { directory, (string)GetString(996), name, (string)GetString(9016), extension });

        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        FileStream headerStream = new FileStream(outputDirectory + (string)GetString(9024), FileMode.Create, FileAccess.ReadWrite);
        FileStream bodyStream = new FileStream(outputDirectory + (string)GetString(9062), FileMode.Create, FileAccess.ReadWrite);
        FileStream tailStream = new FileStream(outputDirectory + (string)GetString(9090), FileMode.Create, FileAccess.ReadWrite);

        // Both markers get the same replacement that each read line gets, so the comparisons see
        // the same text; the results are then used as regex patterns.
        startnc = Regex.Replace(startnc, (string)GetString(9118), (string)GetString(5654));
        endnc = Regex.Replace(endnc, (string)GetString(9118), (string)GetString(5654));

        int markerCount = 0;
        string temp;
        byte[] bytes;

        // Header phase: every line, including the start-marker line, goes to the header file
        // unchanged, and matching uses only the replaced copy.
        while (true)
        {
            temp = sr.ReadLine();
            if (temp == null)
            {
                // The file ended before the start marker was found.
                nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Error, (string)GetString(9166));
                headerStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                fs.Close();
                return 1;
            }

            bytes = Encoding.UTF8.GetBytes(temp + (string)GetString(9150));
            headerStream.Write(bytes, 0, bytes.Length);

            temp = Regex.Replace(temp, (string)GetString(9118), (string)GetString(5654));
            if (Regex.IsMatch(temp, (string)GetString(9190)))
            {
                markerCount++;
            }
            if (Regex.IsMatch(temp, startnc))
            {
                break;
            }
        }

        bool hasOffset = false;
        // Body phase: the end-marker line breaks out before it is written, so it stays in temp and
        // becomes the first tail line.
        while (true)
        {
            temp = sr.ReadLine();
            if (temp == null)
            {
                nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Error, (string)GetString(9304));
                headerStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                fs.Close();
                return 1;
            }

            // This check runs before the end-marker check, so a match on the end-marker line
            // itself also sets hasOffset.
            if (Regex.IsMatch(temp, (string)GetString(9292)))
            {
                hasOffset = true;
            }
            if (Regex.IsMatch(Regex.Replace(temp, (string)GetString(9118), (string)GetString(5654)), endnc))
            {
                break;
            }
            // This comes after the end-marker break, so the end-marker line is counted in the tail
            // loop instead.
            if (Regex.IsMatch(temp, (string)GetString(9190)))
            {
                markerCount++;
            }

            bytes = Encoding.UTF8.GetBytes(temp + (string)GetString(9150));
            bodyStream.Write(bytes, 0, bytes.Length);
        }

        // Between the start marker and the end marker inclusive, at least one line must match the
        // GetString(9292) pattern.
        if (!hasOffset)
        {
            nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Error, (string)GetString(9328));
            headerStream.Close();
            bodyStream.Close();
            tailStream.Close();
            sr.Close();
            fs.Close();
            return 1;
        }

        // Tail phase: starts with the end-marker line left in temp, and every tail line must match
        // the GetString(9348) pattern.
        while (temp != null)
        {
            if (Regex.IsMatch(temp, (string)GetString(9190)))
            {
                markerCount++;
            }
            if (!Regex.IsMatch(temp, (string)GetString(9348)))
            {
                nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Error, (string)GetString(9358));
                headerStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                fs.Close();
                return 1;
            }

            bytes = Encoding.UTF8.GetBytes(temp + (string)GetString(9150));
            tailStream.Write(bytes, 0, bytes.Length);

            temp = sr.ReadLine();
            // A second end-marker line after the first one is rejected.
            if (temp != null && Regex.IsMatch(Regex.Replace(temp, (string)GetString(9118), (string)GetString(5654)), endnc))
            {
                nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Error, (string)GetString(9386));
                headerStream.Close();
                bodyStream.Close();
                tailStream.Close();
                sr.Close();
                fs.Close();
                return 1;
            }
        }

        // Closing flushes the buffered bytes before these same files are reopened for reading
        // below.
        headerStream.Close();
        bodyStream.Close();
        tailStream.Close();

        // Only a warning; the output is still built.
        if (markerCount > 1 && confirmOn)
        {
            nxUi.NXMessageBox.Show((string)GetString(9156), NXMessageBox.DialogType.Warning, (string)GetString(9408));
        }

        // FileMode.Create overwrites an output file that already exists.
        FileStream outputStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write);
        StreamWriter mync = new StreamWriter(outputStream);

        StreamReader headerReader = new StreamReader(outputDirectory + (string)GetString(9024));
        while ((temp = headerReader.ReadLine()) != null)
        {
            mync.WriteLine(temp);
        }
        headerReader.Close();

        int repeatCount;
        int extraCount = 0;
        bool hasExtra = false;
        // Only six copies get the numbered substitution below. For example, num = 9 gives
        // repeatCount 6 and extraCount 3, and num = 4 gives repeatCount 4.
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

        // partIndex counts copies across both loops, starting at 1, and WriteBlockLine compares it
        // with num.
        int partIndex = 1;

        for (int i = 0; i < repeatCount; i++)
        {
            // The body file is read again from disk for each copy.
            StreamReader bodyReader = new StreamReader(outputDirectory + (string)GetString(9062));
            while ((temp = bodyReader.ReadLine()) != null)
            {
                if (Regex.IsMatch(temp, (string)GetString(9292)))
                {
                    // Copy i gets 4 + i after the GetString(9442) text, so the six copies get 4
                    // through 9.
                    temp = Regex.Replace(temp, (string)GetString(9292), (string)GetString(9442) + (4 + i).ToString());
                }
                WriteBlockLine(mync, temp, markerCount, partIndex, num, secondaryOn, confirmOn);
            }
            bodyReader.Close();
            partIndex++;
        }

        if (hasExtra)
        {
            // Extra copies are written only when min is 1 or 2; for any other value, output stops
            // after six copies.
            if (min == 1)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(outputDirectory + (string)GetString(9062));
                    while ((temp = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(temp, (string)GetString(9516)))
                        {
                            // With num = 9 and min = 1, the three extra copies are formatted with
                            // 1, 2 and 3.
                            temp = Regex.Replace(temp, (string)GetString(9516), (string)GetString(9526) + string.Format((string)GetString(9542), i + 1));
                        }
                        WriteBlockLine(mync, temp, markerCount, partIndex, num, secondaryOn, confirmOn);
                    }
                    bodyReader.Close();
                    partIndex++;
                }
            }
            else if (min == 2)
            {
                for (int i = 0; i < extraCount; i++)
                {
                    StreamReader bodyReader = new StreamReader(outputDirectory + (string)GetString(9062));
                    while ((temp = bodyReader.ReadLine()) != null)
                    {
                        if (Regex.IsMatch(temp, (string)GetString(9516)))
                        {
                            // With num = 9 and min = 2, the three extra copies are formatted with
                            // 7, 8 and 9, carrying on from the six copies above.
                            temp = Regex.Replace(temp, (string)GetString(9516), (string)GetString(9558) + string.Format((string)GetString(9542), i + 7));
                        }
                        WriteBlockLine(mync, temp, markerCount, partIndex, num, secondaryOn, confirmOn);
                    }
                    bodyReader.Close();
                    partIndex++;
                }
            }
        }

        StreamReader tailReader = new StreamReader(outputDirectory + (string)GetString(9090));
        while ((temp = tailReader.ReadLine()) != null)
        {
            mync.WriteLine(temp);
        }
        tailReader.Close();

        mync.Flush();
        mync.Close();
        outputStream.Close();
        // The input reader is only closed here on the success path, after the output is finished.
        sr.Close();
        fs.Close();

        return 0;
    }

    /// <summary>
    /// Filters one body line for part partIndex of partLimit. If markerCount is above 1, every line
    /// is written unchanged. For the last part, lines are always kept, and the GetString(9484) text
    /// is stripped when confirmOn is set and there is more than one part. For earlier parts,
    /// secondaryOn drops lines matching GetString(9450), and confirmOn strips the GetString(9484)
    /// text from every part after the first. Example: num = 3 with both toggles: parts 1 and 2 drop
    /// the matching lines, part 2 is also stripped, and part 3 keeps those lines but is stripped.
    /// </summary>
    private void WriteBlockLine(StreamWriter writer, string temp, int markerCount, int partIndex, int partLimit, bool secondaryOn, bool confirmOn)
    {
        if (markerCount > 1)
        {
            writer.WriteLine(temp);
        }
        else if (partIndex >= partLimit)
        {
            if (partIndex > 1 && confirmOn)
            {
                temp = Regex.Replace(temp, (string)GetString(9484), "");
            }
            writer.WriteLine(temp);
        }
        else if (!(confirmOn || secondaryOn))
        {
            writer.WriteLine(temp);
        }
        else if (confirmOn && secondaryOn)
        {
            if (!Regex.IsMatch(temp, (string)GetString(9450)))
            {
                if (partIndex > 1)
                {
                    temp = Regex.Replace(temp, (string)GetString(9484), "");
                }
                writer.WriteLine(temp);
            }
        }
        else if (secondaryOn)
        {
            if (!Regex.IsMatch(temp, (string)GetString(9450)))
            {
                writer.WriteLine(temp);
            }
        }
        else
        {
            if (partIndex > 1)
            {
                temp = Regex.Replace(temp, (string)GetString(9484), "");
            }
            writer.WriteLine(temp);
        }
    }
}
