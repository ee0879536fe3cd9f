/*
 * Reads a text settings file line by line and picks out entries whose key equals a requested name,
 * using a regular expression whose pattern and group names come from resource strings. The
 * encoding is chosen by comparing the first line with an expected header, trying the system
 * default encoding, then UTF-16, then UTF-8. The single-value reader stops at the first match. The
 * two multi-value readers collect every match and show an NX warning when the file is absent, and
 * one of them runs a second pattern over each collected value to keep the parts tagged with a
 * filter.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using NXOpen;
using NXOpen.UF;

using System.Management;
using System.Windows.Forms;
using System.IO;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// 获取SET值
    /// </summary>
    /// <param name="file">文件路径</param>
    /// <param name="setname">SET名</param>
    /// <param name="have">是否拥有SET</param>
    /// <param name="value">值</param>
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        have = false;
        // If no line matches, the caller gets have = false and an empty string rather than null.
        value = "";
        // There is no existence check here, so a missing file makes the StreamReader constructor
        // throw instead of returning have = false.
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex regex = new Regex(GetResourceString(1222));
        string line = sr.ReadLine();
        // UTF-8 is the last fallback and its header is not checked, so a file that matches no
        // encoding is still scanned as UTF-8.
        if (line != GetResourceString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != GetResourceString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        // The header line already read is tested against the pattern too, because the loop starts
        // with it before reading further.
        while (line != null)
        {
            Match match = regex.Match(line);
            if (match.Success)
            {
                string setn = match.Groups[GetResourceString(1626)].Value;
                // The comparison is exact and case-sensitive, and because of the break, the first
                // of any duplicate keys wins.
                if (setn == setname)
                {
                    value = match.Groups[GetResourceString(1638)].Value;
                    have = true;
                    break;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
    }

    /// <summary>
    /// 获取多值SET值
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        // Values is always a non-null list, even on the early return for a missing file.
        values = new List<string>();
        bool exist = File.Exists(file);
        if (!exist)
        {
            nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Warning, GetResourceString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex regex = new Regex(GetResourceString(4494));
        string line = sr.ReadLine();
        if (line != GetResourceString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != GetResourceString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        while (line != null)
        {
            Match match = regex.Match(line);
            if (match.Success)
            {
                string setn = match.Groups[GetResourceString(1626)].Value;
                // Unlike GetSetValue there is no break, so repeated keys accumulate in file order:
                // three matching lines yield three entries.
                if (setn == toolname)
                {
                    values.Add(match.Groups[GetResourceString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
        return;
    }

    /// <summary>
    /// 获取带过滤的多值SET
    /// </summary>
    public static void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> values, out List<string> filtvalues)
    {
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        bool exist = File.Exists(file);
        if (!exist)
        {
            nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Warning, GetResourceString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex regex = new Regex(GetResourceString(4494));
        string line = sr.ReadLine();
        if (line != GetResourceString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != GetResourceString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        while (line != null)
        {
            Match match = regex.Match(line);
            if (match.Success)
            {
                string setn = match.Groups[GetResourceString(1626)].Value;
                if (setn == toolname)
                {
                    values.Add(match.Groups[GetResourceString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
        // Filtering runs only when something was found, so filtvalues stays empty otherwise.
        if (have)
        {
            Regex filtRegex = new Regex(GetResourceString(4908));
            foreach (string value in values)
            {
                // One value can hold several sub-matches, and each one whose tag group equals filt
                // adds its own value, so a single entry may contribute more than one filtered
                // result.
                MatchCollection matches = filtRegex.Matches(value);
                if (matches.Count > 0)
                {
                    foreach (Match matchfilt in matches)
                    {
                        if (matchfilt.Groups[GetResourceString(5286)].Value == filt)
                        {
                            filtvalues.Add(matchfilt.Groups[GetResourceString(1638)].Value);
                        }
                    }
                }
            }
        }
        return;
    }
}
