/*
 * Joins several NC program files into one output file and edits single NC files in place. For each
 * input, LianChengXu reads a sibling file whose name has an inserted suffix. It splits that file's
 * lines into three temporary files in OutputFilePath: a header ending at the line matching
 * startnc, a body, and a tail starting at the line matching endnc. It then appends the header and
 * body of each input to the combined file, and after the loop it appends the tail of the last
 * input. AddO rewrites a file through a temporary copy to extend its first line, and
 * IsUrlReachable probes a URL.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Returns the combined file's path, or an empty string when any input lacks the start or end
    /// marker or has a bad tail; on those failures a message box is shown first.
    /// </summary>
    public string LianChengXu(string name, string[] files, string startnc, string endnc)
    {
        string a = "";
        string line = null;
        if (!string.IsNullOrEmpty(this.OutputFilePath) && !Directory.Exists(this.OutputFilePath))
        {
            Directory.CreateDirectory(this.OutputFilePath);
        }

        // The same regex replacement is applied to every source line before matching, so the
        // markers and the lines are compared in the same normalized form.
        startnc = Regex.Replace(startnc, (string)GetResourceString(9118), (string)GetResourceString(5654));
        endnc = Regex.Replace(endnc, (string)GetResourceString(9118), (string)GetResourceString(5654));
        // The output file name is the post NC path, a resource separator, name, resource string
        // 9570 and the comment block value; FileMode.Create overwrites an earlier result.
        string path0 = string.Concat(new string[] { GetPostNcPath(), (string)GetResourceString(996), name, (string)GetResourceString(9570), this.commentBlock.Value });
        var outputStream = new FileStream(path0, FileMode.Create, FileAccess.Write);
        var sw = new StreamWriter(outputStream);
        int count = 0;
        var strings = files;
        for (int i = 0; i < strings.Length; i++)
        {
            string file = strings[i];
            // Writes a separator before every file except the first.
            if (count > 0)
            {
                sw.Write((string)GetResourceString(9580));
            }

            // For an input "dir/op1.nc", this opens dir + resource 996 + "op1" + resource 9016 +
            // ".nc" rather than the listed file itself.
            string sourcePath = string.Concat(new string[] { Path.GetDirectoryName(file), (string)GetResourceString(996), Path.GetFileNameWithoutExtension(file), (string)GetResourceString(9016), Path.GetExtension(file) });
            var sourceStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
            var reader = new StreamReader(sourceStream);
            // All three temporary files are recreated for each input, so they only ever hold the
            // current file's sections.
            var startFs = new FileStream(this.OutputFilePath + (string)GetResourceString(9024), FileMode.Create, FileAccess.ReadWrite);
            var middleFs = new FileStream(this.OutputFilePath + (string)GetResourceString(9062), FileMode.Create, FileAccess.ReadWrite);
            var endFs = new FileStream(this.OutputFilePath + (string)GetResourceString(9090), FileMode.Create, FileAccess.ReadWrite);

            do
            {
                line = reader.ReadLine();
                if (line == null)
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(9592), NXMessageBox.DialogType.Error, (string)GetResourceString(9602));
                    CloseAll(reader, startFs, middleFs, endFs, sw);
                    return a;
                }

                // The raw line is stored before normalizing, so the header keeps the original text
                // while the loop test sees the normalized text.
                byte[] startBytes = Encoding.UTF8.GetBytes(line + (string)GetResourceString(9150));
                startFs.Write(startBytes, 0, startBytes.Length);
                line = Regex.Replace(line, (string)GetResourceString(9118), (string)GetResourceString(5654));
            }
            while (!Regex.IsMatch(line, startnc));

            while (true)
            {
                line = reader.ReadLine();
                if (line == null)
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(9156), NXMessageBox.DialogType.Error, (string)GetResourceString(9628));
                    CloseAll(reader, startFs, middleFs, endFs, sw);
                    return a;
                }

                // The line matching endnc is not written to the body; it stays in line and becomes
                // the first tail line.
                if (Regex.IsMatch(Regex.Replace(line, (string)GetResourceString(9118), (string)GetResourceString(5654)), endnc))
                {
                    break;
                }

                byte[] middleBytes = Encoding.UTF8.GetBytes(line + (string)GetResourceString(9150));
                middleFs.Write(middleBytes, 0, middleBytes.Length);
            }

            while (line != null)
            {
                // Any tail line matching resource pattern 9348 aborts the whole join.
                if (Regex.IsMatch(line, (string)GetResourceString(9348)))
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(9592), NXMessageBox.DialogType.Error, (string)GetResourceString(9358));
                    CloseAll(reader, startFs, middleFs, endFs, sw);
                    return a;
                }

                byte[] endBytes = Encoding.UTF8.GetBytes(line + (string)GetResourceString(9150));
                endFs.Write(endBytes, 0, endBytes.Length);
                line = reader.ReadLine();
                // A second endnc match after the first one is rejected as an error.
                if (line != null && Regex.IsMatch(Regex.Replace(line, (string)GetResourceString(9118), (string)GetResourceString(5654)), endnc))
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(9592), NXMessageBox.DialogType.Error, (string)GetResourceString(9386));
                    CloseAll(reader, startFs, middleFs, endFs, sw);
                    return a;
                }
            }

            // The temporary files must be closed before they are reopened by path for reading
            // below.
            startFs.Close();
            middleFs.Close();
            endFs.Close();
            reader.Close();
            sourceStream.Close();

            var startReader = new StreamReader(this.OutputFilePath + (string)GetResourceString(9024));
            line = startReader.ReadLine();
            while (line != null)
            {
                // Header lines matching pattern 9656 are kept only for the first file, because
                // count is still 0 then.
                if (!(count > 0 && Regex.IsMatch(line, (string)GetResourceString(9656))))
                {
                    sw.WriteLine(line);
                }

                line = startReader.ReadLine();
            }

            startReader.Close();
            // Incremented after the first header is written, so later headers drop their 9656
            // lines and later files get a separator.
            count++;

            var middleReader = new StreamReader(this.OutputFilePath + (string)GetResourceString(9062));
            while ((line = middleReader.ReadLine()) != null)
            {
                sw.WriteLine(line);
            }

            middleReader.Close();
        }

        // Only the last input's tail survives, because each iteration overwrote the tail file.
        var endReader = new StreamReader(this.OutputFilePath + (string)GetResourceString(9090));
        while ((line = endReader.ReadLine()) != null)
        {
            sw.WriteLine(line);
        }

        endReader.Close();
        sw.Close();
        outputStream.Close();
        return path0;
    }

    /// <summary>
    /// Disposes each non-null argument; used on early returns so open streams are released.
    /// </summary>
    private static void CloseAll(params IDisposable[] items)
    {
        foreach (IDisposable item in items)
        {
            if (item != null)
            {
                item.Dispose();
            }
        }
    }

    /// <summary>
    /// Copies the file to a temporary file, then recreates the original from that copy. Only the
    /// first line is changed, and only when it matches pattern 9656. Then resource 9684 and num,
    /// formatted with resource 9690, are appended to it. Always returns 0.
    /// </summary>
    public int AddO(string path, int num)
    {
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        StreamReader Sr = new StreamReader(fs);
        FileStream fs1 = new FileStream(this.OutputFilePath + (string)GetResourceString(9662), FileMode.Create, FileAccess.ReadWrite);
        StreamWriter Sw = new StreamWriter(fs1);
        string strLine = Sr.ReadLine();
        while (strLine != null)
        {
            Sw.WriteLine(strLine);
            strLine = Sr.ReadLine();
        }

        Sr.Close();
        fs.Close();
        Sw.Close();
        fs1.Close();

        FileStream fs2 = new FileStream(this.OutputFilePath + (string)GetResourceString(9662), FileMode.Open, FileAccess.Read);
        StreamReader Sr2 = new StreamReader(fs2);
        // FileMode.Create truncates the original, which is safe only because its full content is
        // now in the temporary copy.
        FileStream fs3 = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
        StreamWriter Sw2 = new StreamWriter(fs3);
        strLine = Sr2.ReadLine();
        if (strLine != null && Regex.IsMatch(strLine, (string)GetResourceString(9656)))
        {
            strLine += (string)GetResourceString(9684) + string.Format((string)GetResourceString(9690), num);
        }

        // For an empty file strLine is null, and WriteLine then writes a single empty line.
        Sw2.WriteLine(strLine);
        strLine = Sr2.ReadLine();
        while (strLine != null)
        {
            Sw2.WriteLine(strLine);
            strLine = Sr2.ReadLine();
        }

        Sr2.Close();
        fs2.Close();
        Sw2.Close();
        fs3.Close();
        return 0;
    }

    /// <summary>
    /// The argument must be a URL string; a bad URI, the one-second timeout or any HTTP error all
    /// raise an exception, which yields false.
    /// </summary>
    private static bool IsUrlReachable(object a)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri((string)a));
            request.Method = (string)GetResourceString(1170);
            request.Timeout = 1000;
            return ((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK;
        }
        catch
        {
            return false;
        }
    }
}
