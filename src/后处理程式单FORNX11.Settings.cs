/*
 * Reads text files line by line and pulls out statements shaped like set(name, "text"). It returns
 * either the first match for a given first argument, or every match whose quoted second argument
 * equals a given name. Each method picks an encoding by probing the first line, then scans every
 * line with a regular expression. The filter overload then splits each found value with a second
 * looked-up pattern. Results come back through out parameters, and have is set once anything
 * matched.
 */
using NXOpen;
using NXOpen.UF;

using NXOpenUI;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using NXOpen.Utilities;



public partial class 后处理程式单FORNX11

{
    /// <summary>
    /// Stops at the first line whose first argument equals setname exactly and case-sensitively, so
    /// later duplicates are ignored. If nothing matches, have stays false and value stays empty.
    /// </summary>
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        StreamReader sr;
        // Group nn holds the first argument. The second argument must be a double-quoted string,
        // and any trailing semicolon or // comment after the closing parenthesis is accepted.
        Regex re = new Regex(@"^\s*set\s*\(\s*(?<nn>\S+)\s*,\s*("".*"")\s*\)\s*;?\s*(?://)?.*");
        string line;
        int i = 0;
        have = false;
        value = "";

        sr = new StreamReader(file, Encoding.Default);
        line = sr.ReadLine(); //读出第一行
        // If the first line reads as "" under the system default encoding, that reader is kept.
        // Otherwise the file is reopened as UTF-16, and unless that first line is "", it is
        // reopened again as UTF-8. The line already read becomes the first line scanned, so none
        // is skipped. An empty file gives null here, which counts as non-empty.
        bool notempty = line != "";
        if (notempty == true)
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            line = sr.ReadLine(); //读出第一行
            bool notemptyu = line != "";
            if (notemptyu == true)
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                line = sr.ReadLine(); //读出第一行
            }
        }
        i = 0;
        while (line != null)
        {
            Match m = re.Match(line);
            bool success = m.Success;
            if (success == true)
            {
                string nname = m.Groups["nn"].Value;
                bool xl = nname == setname;
                if (xl == true)
                {
                    // The value comes from the group named by a looked-up string, and the reader
                    // is closed before the early return.
                    value = m.Groups[(string)LookupString(1638)].Value;
                    have = true;
                    sr.Close();
                    return;
                }
            }
            line = sr.ReadLine();
            i++;
        }
        sr.Close();
        return;
    }
    /// <summary>
    /// Unlike GetSetValue, this first checks that the file exists. If it doesn't, it warns the user
    /// and returns with have false and an empty list. It also collects every match instead of
    /// stopping at the first.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        values = new List<string>();
        bool fileexist = System.IO.File.Exists(file);
        if (!fileexist)
        {
            nxUi.NXMessageBox.Show("错误", NXMessageBox.DialogType.Warning, (string)LookupString(4894) + file);
            return;
        }
        StreamReader sr;
        // Here nn is the text inside the quotes of the second argument, without the quotes, so
        // lines are selected by their quoted string rather than by their first argument.
        Regex re = new Regex(@"^\s*set\s*\(\s*\S+\s*,\s*(""(?<nn>.*)"")\s*\)\s*;?\s*(?://)?.*");
        string line;
        int i = 0;

        sr = new StreamReader(file, Encoding.Default);
        line = sr.ReadLine(); //读出第一行
        bool notempty = line != "";
        if (notempty == true)
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            line = sr.ReadLine(); //读出第一行
            bool notemptyu = line != "";
            if (notemptyu == true)
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                line = sr.ReadLine(); //读出第一行
            }
        }
        i = 0;
        while (line != null)
        {
            Match m = re.Match(line);
            bool success = m.Success;
            if (success == true)
            {
                string nname = m.Groups["nn"].Value;
                bool xl = nname == toolname;
                if (xl == true)
                {
                    // Every matching line adds one entry in file order, so duplicates are kept.
                    values.Add(m.Groups[(string)LookupString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
            i++;
        }
        sr.Close();

        return;
    }
    public static void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> values, out List<string> filtvalues)
    {
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        bool fileexist = System.IO.File.Exists(file);
        if (!fileexist)
        {
            nxUi.NXMessageBox.Show("错误", NXMessageBox.DialogType.Warning, (string)LookupString(4894) + file);
            return;
        }
        StreamReader sr;
        Regex re = new Regex(@"^\s*set\s*\(\s*\S+\s*,\s*(""(?<nn>.*)"")\s*\)\s*;?\s*(?://)?.*");
        string line;
        int i = 0;

        sr = new StreamReader(file, Encoding.Default);
        line = sr.ReadLine(); //读出第一行
        bool notempty = line != "";
        if (notempty == true)
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            line = sr.ReadLine(); //读出第一行
            bool notemptyu = line != "";
            if (notemptyu == true)
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                line = sr.ReadLine(); //读出第一行
            }
        }
        i = 0;
        while (line != null)
        {
            Match m = re.Match(line);
            bool success = m.Success;
            if (success == true)
            {
                string nname = m.Groups["nn"].Value;
                bool xl = nname == toolname;
                if (xl == true)
                {
                    values.Add(m.Groups[(string)LookupString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
            i++;
        }
        sr.Close();

        // When nothing matched, filtvalues is returned empty without running the second pattern.
        if (have == false) return;

        // One collected value can hold several matches of this pattern. A match is kept only when
        // its looked-up group equals filt exactly, and its other looked-up group is then appended.
        // So each value can add zero, one or many entries to filtvalues.
        Regex rep = new Regex((string)LookupString(10462));
        foreach (string poststart in values)
        {
            MatchCollection mc = rep.Matches(poststart);
            bool hasmatch = mc.Count > 0;
            if (hasmatch == true)
            {
                foreach (Match mp in mc)
                {
                    bool fd = mp.Groups[(string)LookupString(5286)].Value == filt;
                    if (fd == true)
                    {
                        filtvalues.Add(mp.Groups[(string)LookupString(1638)].Value);
                    }
                }
            }
        }
        return;
    }
}
