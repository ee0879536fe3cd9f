/*
 * Merges several text files into one output file, stamps a number onto a file's first line, and
 * probes a URL. LianChengXu splits each input at a start marker and an end marker into head, body
 * and tail scratch files under configPath. It then appends that input's head and body to one
 * merged writer, so the inputs follow one another, and appends the last input's tail at the very
 * end. AddO copies a file to a scratch file under configPath and writes it back with its first
 * line extended. Both methods use configPath as a shared scratch directory.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using Resources2;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns the merged file's path. It returns the empty string after showing a message box if
    /// any input lacks a start marker, lacks an end marker, or has a tail that breaks the tail
    /// checks. Markers are regular expressions, matched against lines normalized by the same
    /// replacement.
    /// </summary>
    public string LianChengXu(string name, string[] files, string startnc, string endnc)
    {
        string 合并 = "";
        string 程式内容;
        if (!string.IsNullOrEmpty(configPath))
        {
            if (!DirectoryExists(configPath))
            {
                CreateDirectoryPath(configPath);
            }
        }
        // Both markers get the same Regex.Replace that is later applied to each line, so a marker
        // and a line are compared in the same form.
        startnc = Regex.Replace(startnc, (string)DecodeString(9118), (string)DecodeString(5654));
        endnc = Regex.Replace(endnc, StringTable.cCl7oumwfb(9118), (string)DecodeString(5654));
        // FileMode.Create truncates any existing file at this path.
        string oriPath = GetPostNcPath() + (string)DecodeString(996) + name + StringTable.cCl7oumwfb(9570) + infoText.Value;   //合并后的文本的路径
        FileStream targetFile = new FileStream(oriPath, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(targetFile);
        // Counts the inputs whose head has already been written. Every input after the first gets
        // separator text and has certain header lines dropped.
        int mnum = 0;
        string[] fileInputPath = files; //需要合并的文本文件名
        for (int i = 0; i < fileInputPath.Length; i++)
        {
            string filePath = fileInputPath[i];
            // Writes the separator text before each input except the first.
            if (mnum > 0)
            {
                WriteText(sw, DecodeString(9580));
            }
            string dir = Path.GetDirectoryName(filePath);
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            string ext = (string)GetFileExtension(filePath);
            string inputPath = string.Concat(new string[] { dir, (string)DecodeString(996), fileName, StringTable.cCl7oumwfb(9016), ext });
            FileStream inputFile = new FileStream(inputPath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(inputFile);
            // All three scratch files are recreated for each input. After the loop, the tail file
            // therefore holds only the last input's tail.
            FileStream headFile = new FileStream(configPath + (string)DecodeString(9024), FileMode.Create, FileAccess.ReadWrite);
            FileStream bodyFile = new FileStream((string)ConcatTwoStrings(configPath, DecodeString(9062)), FileMode.Create, FileAccess.ReadWrite);
            FileStream tailFile = new FileStream(configPath + StringTable.cCl7oumwfb(9090), FileMode.Create, FileAccess.ReadWrite);

            // 起始标记之前的内容（含起始行）
            while (true)
            {
                程式内容 = (string)ReadLineFromReader(sr);
                // If the input ends before the start marker, the run returns the empty string. The
                // output file stays partly written; its streams are closed.
                if (程式内容 == null)
                {
                    ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9592), NXMessageBox.DialogType.Error, StringTable.cCl7oumwfb(9602));
                    CloseAll(sr, headFile, bodyFile, tailFile, sw);
                    return 合并;
                }
                // The line is written before the marker test, so the start-marker line itself ends
                // up in the head.
                byte[] bp = (byte[])EncodeToBytes(Encoding.UTF8, ConcatTwoStrings(程式内容, DecodeString(9150)));
                headFile.Write(bp, 0, bp.Length);
                程式内容 = Regex.Replace(程式内容, StringTable.cCl7oumwfb(9118), (string)DecodeString(5654));
                if (IsPatternMatch(程式内容, startnc))
                {
                    break;
                }
            }

            // 起始标记与结束标记之间的内容
            while (true)
            {
                程式内容 = (string)ReadLineFromReader(sr);
                if (程式内容 == null)
                {
                    ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9156), NXMessageBox.DialogType.Error, DecodeString(9628));
                    CloseAll(sr, headFile, bodyFile, tailFile, sw);
                    return 合并;
                }
                string 标记行 = Regex.Replace(程式内容, StringTable.cCl7oumwfb(9118), (string)DecodeString(5654));
                // The end-marker line is kept out of the body. It stays in 程式内容 and becomes the
                // first tail line.
                if (!Regex.IsMatch(标记行, endnc))
                {
                    byte[] bp2 = (byte[])EncodeToBytes(Encoding.UTF8, ConcatTwoStrings(程式内容, StringTable.cCl7oumwfb(9150)));
                    WriteStreamBytes(bodyFile, bp2, 0, bp2.Length);
                }
                if (IsPatternMatch(标记行, endnc))
                {
                    break;
                }
            }

            // 结束标记之后的内容
            while (true)
            {
                // Every tail line, starting with the end-marker line, must match this decoded
                // pattern. The first line that fails aborts the merge.
                if (!IsPatternMatch(程式内容, DecodeString(9348)))
                {
                    ShowMessageBox(GetNxMessageBox(userInterface), StringTable.cCl7oumwfb(9592), NXMessageBox.DialogType.Error, DecodeString(9358));
                    CloseAll(sr, headFile, bodyFile, tailFile, sw);
                    return 合并;
                }
                byte[] bp3 = (byte[])EncodeToBytes(Encoding.UTF8, ConcatTwoStrings(程式内容, StringTable.cCl7oumwfb(9150)));
                WriteStreamBytes(tailFile, bp3, 0, bp3.Length);
                程式内容 = (string)ReadLineFromReader(sr);
                if (程式内容 == null)
                {
                    break;
                }
                // A second end-marker match inside the tail aborts the merge.
                if (Regex.IsMatch(Regex.Replace(程式内容, StringTable.cCl7oumwfb(9118), (string)DecodeString(5654)), endnc))
                {
                    ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(9592), NXMessageBox.DialogType.Error, DecodeString(9386));
                    CloseAll(sr, headFile, bodyFile, tailFile, sw);
                    return 合并;
                }
            }

            // The scratch files are closed before they are reopened for reading, so everything
            // written to them is flushed to disk.
            CloseStream(headFile);
            bodyFile.Close();
            tailFile.Close();
            CloseTextReader(sr);
            inputFile.Close();

            StreamReader headReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9024)));
            while ((程式内容 = (string)ReadLineFromReader(headReader)) != null)
            {
                // For example, with three inputs the first keeps all its head lines, while the
                // second and third drop the lines matching this pattern.
                if (mnum > 0 && IsPatternMatch(程式内容, StringTable.cCl7oumwfb(9656)))
                {
                    continue;
                }
                WriteLineText(sw, 程式内容);
            }
            headReader.Close();
            mnum = mnum + 1;

            StreamReader bodyReader = new StreamReader((string)ConcatTwoStrings(configPath, StringTable.cCl7oumwfb(9062)));
            while ((程式内容 = bodyReader.ReadLine()) != null)
            {
                WriteLineText(sw, 程式内容);
            }
            CloseTextReader(bodyReader);
        }

        // The tail is appended once, after all inputs have been processed.
        StreamReader tailReader = new StreamReader((string)ConcatTwoStrings(configPath, DecodeString(9090)));
        while ((程式内容 = (string)ReadLineFromReader(tailReader)) != null)
        {
            WriteLineText(sw, 程式内容);
        }
        CloseTextReader(tailReader);
        // Closing the writer flushes the merged text. The path becomes the result only after this
        // succeeds.
        CloseTextWriter(sw);
        CloseStream(targetFile);
        合并 = oriPath;
        return 合并;
    }

    /// <summary>
    /// Disposes the items in the order given and skips nulls. Callers pass the input reader first
    /// and the merged writer last.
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
    /// Rewrites the file at path in two passes: first it copies the file to a scratch file, then it
    /// writes the file back from that copy. File-open errors propagate as exceptions, and any run
    /// that completes returns 0.
    /// </summary>
    public int AddO(string path, int num)
    {
        string O行;
        FileStream fs1 = new FileStream(path, FileMode.Open, FileAccess.Read);
        StreamReader sr1 = new StreamReader(fs1);
        FileStream fs2 = new FileStream((string)ConcatTwoStrings(configPath, StringTable.cCl7oumwfb(9662)), FileMode.Create, FileAccess.ReadWrite);
        StreamWriter sw1 = new StreamWriter(fs2);
        while ((O行 = (string)ReadLineFromReader(sr1)) != null)
        {
            WriteLineText(sw1, O行);
        }
        CloseTextReader(sr1);
        CloseStream(fs1);
        sw1.Close();
        CloseStream(fs2);

        FileStream fs3 = new FileStream((string)ConcatTwoStrings(configPath, DecodeString(9662)), FileMode.Open, FileAccess.Read);
        StreamReader sr2 = new StreamReader(fs3);
        // Truncates the original file before it is refilled from the scratch copy.
        FileStream fs4 = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
        StreamWriter sw2 = new StreamWriter(fs4);
        O行 = sr2.ReadLine();
        // Only the first line is checked. If it matches, num is formatted with the decoded format
        // string and appended after the decoded separator.
        if (O行 != null && IsPatternMatch(O行, DecodeString(9656)))
        {
            O行 = (string)ConcatThreeStrings(O行, DecodeString(9684), string.Format((string)DecodeString(9690), num));
        }
        // For an empty file, O行 is null, and WriteLine writes a single empty line.
        sw2.WriteLine(O行);
        while ((O行 = sr2.ReadLine()) != null)
        {
            sw2.WriteLine(O行);
        }
        CloseTextReader(sr2);
        fs3.Close();
        CloseTextWriter(sw2);
        CloseStream(fs4);
        return 0;
    }

    /// <summary>
    /// Returns true only when a response arrives with status OK. Any exception yields false,
    /// including a url that is not a string, a null or malformed URI, or a failed request.
    /// </summary>
    private static bool IsUrlReachable(object url)
    {
        bool reachable;
        try
        {
            HttpWebRequest request = (HttpWebRequest)CreateWebRequest(new Uri((string)url));
            SetWebRequestMethod(request, DecodeString(1170));
            // The value 1000 is passed as the request timeout.
            SetWebRequestTimeout(request, 1000);
            using (HttpWebResponse response = (HttpWebResponse)GetWebResponse(request))
            {
                reachable = GetHttpStatusCode(response) == HttpStatusCode.OK;
            }
        }
        catch
        {
            reachable = false;
        }
        return reachable;
    }
}
