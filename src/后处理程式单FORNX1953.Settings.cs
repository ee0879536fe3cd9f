/*
 * Looks up named entries in a line-based text settings file. Each method opens the file and picks
 * a text encoding by checking whether the first line equals a fixed marker string. It then matches
 * every line against a pattern fetched through GetString, compares one captured group with the
 * requested name and takes another group as the value. GetSetValue stops at the first match, while
 * the GetSetValues overloads collect every match in file order. Results come back through out
 * parameters, so callers check have before using value or values.
 */
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.IO;
using NXOpen.Features;
using NXOpen.Assemblies;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Returns the value of the first line whose name group equals setname exactly
    /// (case-sensitive); have stays false and value stays empty when no line matches.
    /// </summary>
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        have = false;
        value = "";
        // The system default encoding is tried first, then UTF-16 (Encoding.Unicode), then UTF8.
        // Each retry reopens the file from the start, and if no attempt yields the marker the UTF8
        // reader is kept anyway.
        StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex Regex1 = new Regex((string)GetString(1222));
        string a = sr.ReadLine();
        if (a != (string)GetString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            a = sr.ReadLine();
            if (a != (string)GetString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                a = sr.ReadLine();
            }
        }
        Match m;
        // The first line already read is matched too, so the marker line is tested like any other
        // line.
        while (a != null)
        {
            m = Regex1.Match(a);
            bool b = m.Success; string c;
            if (b)
            {
                c = m.Groups[(string)GetString(1626)].Value;
                bool d = (c == setname);
                if (d)
                {
                    value = m.Groups[(string)GetString(1638)].Value;
                    have = true;
                    // Returning here skips the remaining lines, so later lines with the same name
                    // are ignored.
                    sr.Close(); return;
                }
            }
            a = sr.ReadLine();

        }
        sr.Close();
    }
    /// <summary>
    /// Uses a different line pattern from GetSetValue and keeps every line whose name group equals
    /// toolname, so a repeated name yields several values in file order.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        values = new List<string>();
        // A missing file shows a warning box with the path appended and leaves have false and the
        // list empty.
        if (!File.Exists(file))
        {
            nxUi.NXMessageBox.Show((string)GetString(4882), NXMessageBox.DialogType.Warning, (string)GetString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex Regex1 = new Regex((string)GetString(4494));
        string a = sr.ReadLine();
        if (a != (string)GetString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            a = sr.ReadLine();
            if (a != (string)GetString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                a = sr.ReadLine();
            }
        }
        Match m;
        while (a != null)
        {
            m = Regex1.Match(a);
            bool b = m.Success; string c;
            if (b)
            {
                c = m.Groups[(string)GetString(1626)].Value;
                bool e = (c == toolname);
                if (e)
                {
                    values.Add(m.Groups[(string)GetString(1638)].Value);
                    have = true;
                }
            }
            a = sr.ReadLine();

        }
        sr.Close();
    }
    /// <summary>
    /// Runs the same scan as the two-output overload, then a second pass that fills filtvalues.
    /// </summary>
    public static void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> values, out List<string> filtvalues)
    {
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        if (!File.Exists(file))
        {
            nxUi.NXMessageBox.Show((string)GetString(4882), NXMessageBox.DialogType.Warning, (string)GetString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex Regex1 = new Regex((string)GetString(4494));
        string a = sr.ReadLine();
        if (a != (string)GetString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            a = sr.ReadLine();
            if (a != (string)GetString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                a = sr.ReadLine();
            }
        }
        Match m;
        while (a != null)
        {
            m = Regex1.Match(a);
            bool b = m.Success; string c;
            if (b)
            {
                c = m.Groups[(string)GetString(1626)].Value;
                bool e = (c == toolname);
                if (e)
                {
                    values.Add(m.Groups[(string)GetString(1638)].Value);
                    have = true;
                }
            }
            a = sr.ReadLine();

        }
        sr.Close();
        // The second pass runs after the file is closed and only when at least one value was
        // found, so filtvalues is empty whenever have is false.
        if (have)
        {
            Regex t2 = new Regex((string)GetString(10462));
            foreach (string v in values)
            {
                // One value can hold several sub-matches. Each sub-match whose key group equals
                // filt adds its value group, so one line may add zero, one or several entries to
                // filtvalues.
                MatchCollection mc1 = t2.Matches(v); bool avc;
                if ((avc = mc1.Count > 0))
                {
                    foreach (Match mt in mc1)
                    {
                        bool bvc = mt.Groups[(string)GetString(5286)].Value == filt;
                        if (bvc)
                        {
                            filtvalues.Add(mt.Groups[(string)GetString(1638)].Value);
                        }
                    }
                }
            }
        }
    }
}
