/*
 * Joins several NC programs into one output file and can stamp a number onto a file's first line.
 * LianChengXu cuts each input into head, body and tail scratch files under ConfigFile, then
 * appends them to the output. AddO copies a file to a scratch file and rewrites it in place.
 * CloseAll disposes the streams that are open when a join is abandoned, and IsUrlReachable probes
 * a URL with a HEAD request.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Annotations;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Management;

public partial class 后处理程式单FORNX1926
{
   
    /// <summary>
    /// Returns the joined file's path, or an empty string after an error box is shown. Output is
    /// head1 + body1, then for each later file a separator, its filtered head and its body, then
    /// only the last file's tail. The tail scratch file is recreated on every pass, so earlier
    /// tails are discarded. With an empty files array the loop is skipped and whatever tail scratch
    /// file already exists is read.
    /// </summary>
    public string LianChengXu(string name, string[] files, string startnc, string endnc)
    {
        string failed = "";
        if (!string.IsNullOrEmpty(ConfigFile))
        {
            if (!Directory.Exists(ConfigFile))
            {
                Directory.CreateDirectory(ConfigFile);
            }
        }
        // Markers get the same pattern replacement as each scanned line, so both sides compare in
        // the same normalised form.
        startnc = (string)ReplaceByPattern(startnc, LookupString(9118), LookupString(5654));
        endnc = (string)ReplaceByPattern(endnc, LookupString(9118), LookupString(5654));

        string nc输出路径 = string.Concat(new string[] { GetPostNcPath(), (string)LookupString(996), name, (string)LookupString(9570), PathText.Value });
        FileStream output = new FileStream(nc输出路径, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(output);
        int count = 0;
        string line;
        for (int i = 0; i < files.Length; i++)
        {
            string nc = files[i];
            // The separator is written with Write, not WriteLine, and only before the second and
            // later files.
            if (count > 0)
            {
                sw.Write((string)LookupString(9580));
            }
            string nc文件路径 = System.IO.Path.GetDirectoryName(nc);
            string nc文件名称 = System.IO.Path.GetFileNameWithoutExtension(nc);
            string nc扩展名 = System.IO.Path.GetExtension(nc);
            // The file that is read is not nc itself but a sibling name built from nc's directory,
            // base name and extension.
            string ncPath = string.Concat(new string[] { nc文件路径, (string)LookupString(996), nc文件名称, (string)LookupString(9016), nc扩展名 });

            FileStream ncFile = new FileStream(ncPath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(ncFile);
            // FileMode.Create truncates all three scratch files for each input, so they only ever
            // hold the current file's pieces.
            FileStream head = new FileStream(ConfigFile + (string)LookupString(9024), FileMode.Create, FileAccess.ReadWrite);
            FileStream body = new FileStream(ConfigFile + (string)LookupString(9062), FileMode.Create, FileAccess.ReadWrite);
            FileStream tail = new FileStream(ConfigFile + (string)LookupString(9090), FileMode.Create, FileAccess.ReadWrite);

            //开始标记之前
            line = sr.ReadLine();
            while (true)
            {
                if (line == null)
                {
                    UserInterface.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9602));
                    CloseAll(head, body, tail, sr, ncFile, sw, output);
                    return failed;
                }
                // The raw line is saved before normalising, so the head keeps the original text
                // including the start-marker line.
                byte[] headBuffer = Encoding.UTF8.GetBytes(line + (string)LookupString(9150));
                head.Write(headBuffer, 0, headBuffer.Length);
                line = (string)ReplaceByPattern(line, LookupString(9118), LookupString(5654));
                if (IsPatternMatch(line, startnc))
                {
                    break;
                }
                line = sr.ReadLine();
            }

            //开始标记到结束标记
            do
            {
                // Reading starts after the start marker, so that line never reaches the body. The
                // end-marker line is also excluded, and it is the first line the tail loop writes.
                line = sr.ReadLine();
                if (line == null)
                {
                    UserInterface.NXMessageBox.Show((string)LookupString(9156), NXMessageBox.DialogType.Error, (string)LookupString(9628));
                    CloseAll(head, body, tail, sr, ncFile, sw, output);
                    return failed;
                }
                if (!IsPatternMatch((string)ReplaceByPattern(line, LookupString(9118), LookupString(5654)), endnc))
                {
                    byte[] bodyBuffer = Encoding.UTF8.GetBytes(line + (string)LookupString(9150));
                    body.Write(bodyBuffer, 0, bodyBuffer.Length);
                }
            }
            while (!IsPatternMatch((string)ReplaceByPattern(line, LookupString(9118), LookupString(5654)), endnc));

            //结束标记之后
            while (line != null)
            {
                // This check uses the raw line, unlike the end-marker checks, which use the
                // normalised text.
                if (IsPatternMatch(line, LookupString(9348)))
                {
                    UserInterface.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9358));
                    CloseAll(head, body, tail, sr, ncFile, sw, output);
                    return failed;
                }
                byte[] tailBuffer = Encoding.UTF8.GetBytes(line + (string)LookupString(9150));
                tail.Write(tailBuffer, 0, tailBuffer.Length);
                line = sr.ReadLine();
                // A second end marker after the first one aborts the join.
                if (line != null && IsPatternMatch((string)ReplaceByPattern(line, LookupString(9118), LookupString(5654)), endnc))
                {
                    UserInterface.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9386));
                    CloseAll(head, body, tail, sr, ncFile, sw, output);
                    return failed;
                }
            }

            // The scratch files must be closed before they are reopened for reading, so their
            // contents are flushed.
            head.Close();
            body.Close();
            tail.Close();
            sr.Close();
            ncFile.Close();

            StreamReader headReader = new StreamReader(ConfigFile + (string)LookupString(9024));
            while ((line = headReader.ReadLine()) != null)
            {
                // For the second and later files, head lines matching this pattern are dropped, so
                // such lines appear only once, from the first file.
                if (count > 0 && Regex.IsMatch(line, (string)LookupString(9656)))
                {
                    continue;
                }
                sw.WriteLine(line);
            }
            headReader.Close();
            // count rises only after a file's head is written, so the first file's head is never
            // filtered.
            count++;

            StreamReader bodyReader = new StreamReader(ConfigFile + (string)LookupString(9062));
            while ((line = bodyReader.ReadLine()) != null)
            {
                sw.WriteLine(line);
            }
            bodyReader.Close();
        }

        StreamReader tailReader = new StreamReader(ConfigFile + (string)LookupString(9090));
        while ((line = tailReader.ReadLine()) != null)
        {
            sw.WriteLine(line);
        }
        tailReader.Close();
        sw.Close();
        output.Close();
        return nc输出路径;
    }

    public int AddO(string path, int num)
    {
        FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read);
        StreamReader from = new StreamReader(source);
        // The source is copied to scratch first, because reopening path with FileMode.Create
        // truncates it before it can be read.
        FileStream buffer = new FileStream(ConfigFile + (string)LookupString(9662), FileMode.Create, FileAccess.ReadWrite);
        StreamWriter toStr = new StreamWriter(buffer);
        string line;
        while ((line = from.ReadLine()) != null)
        {
            toStr.WriteLine(line);
        }
        from.Close();
        source.Close();
        toStr.Close();
        buffer.Close();

        buffer = new FileStream(ConfigFile + (string)LookupString(9662), FileMode.Open, FileAccess.Read);
        from = new StreamReader(buffer);
        FileStream To = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
        StreamWriter tofile = new StreamWriter(To);
        line = from.ReadLine();
        // Only the first line is considered; it is extended with a joining string and num
        // formatted by a template. For example, with num 5 the line becomes line + joiner + the
        // formatted 5.
        if (line != null && IsPatternMatch(line, LookupString(9656)))
        {
            line = (string)ConcatThreeStrings(line, LookupString(9684), FormatText(LookupString(9690), num));
        }
        // For an empty source, line is null here, and the rewritten file gets a single empty line.
        tofile.WriteLine(line);
        while ((line = from.ReadLine()) != null)
        {
            tofile.WriteLine(line);
        }
        from.Close();
        buffer.Close();
        tofile.Close();
        To.Close();
        // Always returns 0.
        return 0;
    }

    /// <summary>
    /// Disposes in argument order and skips null entries, so callers can pass streams that were
    /// never opened.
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
    /// Returns true only when a HEAD request answers 200 within one second. An invalid URI, a
    /// timeout or an error status all throw, and the catch turns that into false.
    /// </summary>
    private static bool IsUrlReachable(object url)
    {
        try
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri((string)url));
            httpWebRequest.Method = "HEAD";
            httpWebRequest.Timeout = 1000;
            return ((HttpWebResponse)httpWebRequest.GetResponse()).StatusCode == HttpStatusCode.OK;
        }
        catch
        {
            return false;
        }
    }
}
