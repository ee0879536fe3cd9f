/*
 * Reads set files whose first line is the marker #set, trying the system default, GB2312 and Big5
 * encodings in turn until that marker shows up, then scans every line for a set! value entry and
 * compares its quoted text with a requested name. GetSetValue stops at the first hit, while the
 * GetSetValues overloads collect every hit, and the filtering overload also keeps each hit's
 * prefix up to the first underscore when it equals a filter string. Results come back only through
 * out parameters, and each method closes its reader before returning.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Looks for the first line whose quoted text equals setname; have and value stay false and
    /// empty when none is found.
    /// </summary>
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        have = false;
        value = "";

        StreamReader MyReader = new StreamReader(file, Encoding.Default);
        // The greedy leading .* makes group 1 the text between the last two quotes on the line,
        // e.g. set! value "x" "T10_R" captures T10_R.
        Regex rx = new Regex("set! value.*\"(.*)\"");

        string instring = MyReader.ReadLine();
        // The header decides the encoding; if Big5 also fails to show #set, scanning still goes
        // ahead with the Big5 reader.
        if (instring != "#set")
        {
            MyReader.Close();
            MyReader = new StreamReader(file, Encoding.GetEncoding("gb2312"));
            instring = MyReader.ReadLine();
            if (instring != "#set")
            {
                MyReader.Close();
                MyReader = new StreamReader(file, Encoding.GetEncoding("big5"));
                instring = MyReader.ReadLine();
            }
        }

        Match my_match;
        // The loop starts from the header line already read, which the regex cannot match, so no
        // line is skipped.
        while (instring != null)
        {
            my_match = rx.Match(instring);//匹配對象
            bool is_have = my_match.Success;//是否存在

            if (is_have)
            {
                string StrValue = my_match.Groups["1"].Value;
                bool equ = StrValue == setname;
                if (equ)
                {
                    // The captured text was just compared equal, so value always ends up equal to
                    // setname.
                    value = my_match.Groups["1"].Value;
                    have = true;
                    break;
                }
            }

            instring = MyReader.ReadLine();
        }

        MyReader.Close();
    }

    /// <summary>
    /// Collects one entry per matching line instead of stopping at the first; a missing file gives
    /// an NX warning and returns with have false and an empty list.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        values = new List<string>();

        bool isfile = File.Exists(file);
        if (!isfile)
        {
            userInterface.NXMessageBox.Show("后处理程式单", NXMessageBox.DialogType.Warning, "错误单位程式\n" + file);
            return;
        }

        StreamReader MyReader = new StreamReader(file, Encoding.Default);
        Regex rx = new Regex("set! value.*\"(.*)\"");

        string instring = MyReader.ReadLine();
        if (instring != "#set")
        {
            MyReader.Close();
            MyReader = new StreamReader(file, Encoding.GetEncoding("gb2312"));
            instring = MyReader.ReadLine();
            if (instring != "#set")
            {
                MyReader.Close();
                MyReader = new StreamReader(file, Encoding.GetEncoding("big5"));
                instring = MyReader.ReadLine();
            }
        }

        Match match;
        string mgStr;
        bool equ;
        bool cg;
        while (instring != null)
        {
            match = rx.Match(instring);//匹配对象

            cg = match.Success;
            if (cg)
            {
                GroupCollection groups = match.Groups;
                mgStr = groups["1"].Value;
                equ = mgStr == toolname;
                if (equ)
                {
                    // Every entry equals toolname, so the list length is the number of matching
                    // lines.
                    values.Add(match.Groups["1"].Value);
                    have = true;
                }
            }

            instring = MyReader.ReadLine();
        }

        MyReader.Close();
    }

    /// <summary>
    /// Same scan as the two-output overload, followed by a prefix filter over the collected values.
    /// </summary>
    public static void GetSetValues(string file, string toolname, string filt,
                                    out bool have, out List<string> values,out List<string> filtvalues)
    {
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();

        bool isfile = File.Exists(file);
        if (!isfile)
        {
            userInterface.NXMessageBox.Show("后处理程式单", NXMessageBox.DialogType.Warning, "错误单位程式\n" + file);
            return;
        }

        StreamReader MyReader = new StreamReader(file, Encoding.Default);
        Regex rx = new Regex("set! value.*\"(.*)\"");

        string instring = MyReader.ReadLine();
        if (instring != "#set")
        {
            MyReader.Close();
            MyReader = new StreamReader(file, Encoding.GetEncoding("gb2312"));
            instring = MyReader.ReadLine();
            if (instring != "#set")
            {
                MyReader.Close();
                MyReader = new StreamReader(file, Encoding.GetEncoding("big5"));
                instring = MyReader.ReadLine();
            }
        }

        Match match;
        string mgStr;
        bool equ;
        bool cg;
        while (instring != null)
        {
            match = rx.Match(instring);//匹配对象

            cg = match.Success;
            if (cg)
            {
                GroupCollection groups = match.Groups;
                mgStr = groups["1"].Value;
                equ = mgStr == toolname;
                if (equ)
                {
                    values.Add(match.Groups["1"].Value);
                    have = true;
                }
            }

            instring = MyReader.ReadLine();
        }

        MyReader.Close();

        if (have)
        {
            // Lazy match up to the first underscore, e.g. T10_ROUGH_2 gives T10_.
            Regex sz = new Regex("^(?<s1>.*?_)");
            foreach (string setValue in values)
            {
                MatchCollection matches = sz.Matches(setValue);
                // Because of the ^ anchor there is at most one match; a value with no underscore
                // yields none and adds nothing.
                if (matches.Count > 0)
                {
                    foreach (Match m in matches)
                        if (m.Groups["s1"].Value == filt)
                            filtvalues.Add(m.Groups["s1"].Value);
                }
            }
        }
    }

}
