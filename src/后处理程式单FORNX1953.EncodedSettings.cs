/*
 * Holds three independent static helpers: one reads a text file, keeps the lines for a given tool
 * path and splits them into name and value pairs; one guesses a file's text encoding from its
 * first two bytes; one places a drafting custom symbol in the work part at a given point. The
 * first two use only the file system, and the third uses the shared workPart and GetString.
 */
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using NXOpenUI;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Linq;
using NXOpen.Annotations;

public partial class 后处理程式单FORNX1953
{
    //参数file   对应文件名     输出names  正则表达式匹配到的名称数组   输出values  正则表达式匹配到的数值数组  
    //输出参数have表示是否有匹配
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
    {
        // Outputs are set before any early return, so callers always get non-null lists, and have
        // is false unless a line matched.
        have = false;
        names = new List<string>();
        List<string> toolPathLines = new List<string>();
        values = new List<string>();
        if (!File.Exists(file))
        {
            // If the file is missing, a warning naming the path is shown and the method returns
            // with empty results.
            nxUi.NXMessageBox.Show(GetString(4882), NXMessageBox.DialogType.Warning, GetString(4894) + file);
            return;
        }
        StreamReader file1 = new StreamReader(file, Encoding.Default);
        Regex regex1 = new Regex(GetString(4494));
        // The first line is read with the system default encoding. If it differs from the expected
        // header text, the file is reopened as UTF-16 and then as UTF-8. The UTF-8 result is not
        // checked, and scanning continues from whatever line was read.
        string s1 = file1.ReadLine();
        if (s1 != GetString(1600))
        {
            file1.Close();
            file1 = new StreamReader(file, Encoding.Unicode);
            s1 = file1.ReadLine();
            if (s1 != GetString(1600))
            {
                file1.Close();
                file1 = new StreamReader(file, Encoding.UTF8);
                s1 = file1.ReadLine();
            }
        }
        while (s1 != null)
        {
            // Every line, including that first one, is tested. A line counts only when its
            // captured tool path name equals toolname exactly, and then only its second capture is
            // kept.
            Match row = regex1.Match(s1);
            if (row.Success)
            {
                string toolpathname = row.Groups[GetString(1626)].Value;
                if (toolpathname == toolname)
                {
                    toolPathLines.Add(row.Groups[GetString(1638)].Value);
                    have = true;
                }
            }
            s1 = file1.ReadLine();
        }
        file1.Close();
        // With no matching lines, the second regex pass is skipped.
        if (!have)
            return;
        Regex regex2 = new Regex(GetString(10462));
        foreach (string line in toolPathLines)
        {
            // One kept segment can yield several matches. Names and values are appended together,
            // so names[i] pairs with values[i].
            MatchCollection matches = regex2.Matches(line);
            if (matches.Count > 0)
            {
                foreach (Match r1 in matches)
                {
                    names.Add(r1.Groups[GetString(5286)].Value);
                    values.Add(r1.Groups[GetString(1638)].Value);
                }
            }
        }
    }
    //获取文件编码类型
    public static Encoding GetFileEncodeType(string filename)
    {
        if (!File.Exists(filename))
            return Encoding.Default;
        FileStream fs = null;
        BinaryReader r = null;
        try
        {
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            r = new BinaryReader(fs);
            // ReadBytes returns fewer than two bytes for short files. An empty file is handled on
            // the next line.
            byte[] ss = r.ReadBytes(2);
            if (ss.Length == 0)  //当文件为空时，默认ANSI编码
                return Encoding.Default;
            // This branch compares the bytes with the UTF-8, big-endian UTF-16 and little-endian
            // UTF-16 byte order marks. Any other high first byte falls back to the default
            // encoding.
            if (ss[0] >= 0xEF)
            {
                if (ss[0] == 0xEF && ss[1] == 0xBB)
                {
                    return Encoding.UTF8;
                }
                else if (ss[0] == 0xFE && ss[1] == 0xFF)
                {
                    return Encoding.BigEndianUnicode;
                }
                else if (ss[0] == 0xFF && ss[1] == 0xFE)
                {
                    return Encoding.Unicode;
                }
                else
                {
                    return Encoding.Default;
                }
            }
            else if (ss[0] == 0xE4 && ss[1] == 0xBD)  //无BOM的UTF8
            {
                return Encoding.UTF8;
            }
            else
            {
                return Encoding.Default;
            }
        }
        catch (Exception)
        {
            return Encoding.Default;
        }
        finally
        {
            // The finally block closes the reader and the stream on every return path, including
            // the early returns inside try.
            if (r != null)
            {
                r.Close();
            }
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
        }
    }

    public static void PutCustomSymbol(string symbol, Point3d poi)
    {
        CustomSymbol originTag = null;
        DraftingCustomSymbolBuilder draftingCustomSymbolBuilder = null;
        // Passing a null tag makes the builder create a new symbol rather than edit an existing
        // one.
        draftingCustomSymbolBuilder = workPart.Annotations.CustomSymbols.CreateDraftingCustomSymbolBuilder(originTag);
        draftingCustomSymbolBuilder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingCustomSymbolBuilder.Scale.SetFormula(GetString(11276));
        draftingCustomSymbolBuilder.Angle.SetFormula(GetString(5654));
        draftingCustomSymbolBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingCustomSymbolBuilder.Origin.SetInferRelativeToGeometry(false);
        LeaderData leaderData = workPart.Annotations.CreateLeaderData();
        leaderData.StubSize = 5;
        leaderData.Arrowhead = LeaderData.ArrowheadType.CrossArrow;
        leaderData.VerticalAttachment = LeaderVerticalAttachment.Center;
        draftingCustomSymbolBuilder.Leader.Leaders.Append(leaderData);
        leaderData.StubSide = NXOpen.Annotations.LeaderSide.Right;
        leaderData.StubSize = 0.3;
        draftingCustomSymbolBuilder.SelectPartSymbol(symbol, GetString(10844));
        draftingCustomSymbolBuilder.Origin.SetInferRelativeToGeometryFromLeader(false);
        NXOpen.View view = null;
        ((SelectDisplayableObject)(draftingCustomSymbolBuilder.Origin.Origin)).SetValue(null, view, poi);
        NXObject nXObject3;
        // Commit creates the symbol, whose returned object is not used. Destroy then releases the
        // builder.
        nXObject3 = draftingCustomSymbolBuilder.Commit();
        draftingCustomSymbolBuilder.Destroy();
    }
}
