/*
 * Reads a text file to collect name/value pairs for one tool, detects a file's text encoding from
 * its first bytes, and places a custom drafting symbol at a point in the work part. GetSetValues
 * scans the file line by line and keeps a captured group from each line whose tool field equals
 * the requested name. It then splits each kept string with a second pattern into parallel names
 * and values lists. GetFileEncodeType works on its own, and PutCustomSymbol drives an NX builder
 * from setup through commit to destroy. Patterns, group names and formulas all come from
 * LookupString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.UF;
using NXOpen.Utilities;
using View = NXOpen.View;

public partial class 后处理程式单FORNX1926
{
    #region 读文件头参数
    /// <summary>
    /// have is true only when at least one line matched toolname, and names and values grow
    /// together so names[i] pairs with values[i]; if the file is missing a warning box is shown and
    /// all outputs stay empty.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
    {
        have = false;
        names = new List<string>();
        List<string> nameList = new List<string>();//将来用于存储set名
        values = new List<string>();
        if (!File.Exists(file))
        {
            UserInterface.NXMessageBox.Show((string)LookupString(4882), NXMessageBox.DialogType.Warning, (string)LookupString(4894) + file);
            return;
        }
        StreamReader sr;
        string line;

        #region 判断文件编码
        // The first line is compared with an expected header under the default encoding, then
        // Unicode, then UTF8, and the first reader that matches is kept; if none match, the UTF8
        // reader is used anyway, and its first line still goes through the pattern below.
        sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex regexr = new Regex((string)LookupString(4494));
        line = sr.ReadLine();
        if (line != (string)LookupString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != (string)LookupString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        #endregion

        #region 读取刀具的set行
        while (line != null)  //读取行
        {
            // Every line for the same tool adds its captured group to nameList, so several set
            // lines are kept in file order.
            Match mc = regexr.Match(line);
            if (mc.Success)
            {
                string valuestring = mc.Groups[(string)LookupString(1626)].Value;
                if (valuestring == toolname)
                {
                    nameList.Add(mc.Groups[(string)LookupString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
        #endregion

        if (!have)
        {
            return;
        }

        Regex regexr2 = new Regex((string)LookupString(10462));
        // Each match inside a stored string yields one name and one value, so a single line can
        // add several pairs.
        foreach (string santi in nameList)
        {
            MatchCollection mc_ = regexr2.Matches(santi);   //正则匹配
            if (mc_.Count > 0)
            {
                foreach (Match mc in mc_)
                {
                    names.Add(mc.Groups[(string)LookupString(5286)].Value);
                    values.Add(mc.Groups[(string)LookupString(1638)].Value);
                }
            }
        }
    }
    #endregion

    #region 读文件编码

    /// <summary>
    /// Returns Default when the file is missing or unreadable, or when its first two bytes fit no
    /// case below; for example FF FE gives Unicode, FE FF gives BigEndianUnicode and EF BB gives
    /// UTF8.
    /// </summary>
    public static System.Text.Encoding GetFileEncodeType(String filename)
    {
        if (!File.Exists(filename))
        {
            return System.Text.Encoding.Default;
        }
        System.Text.Encoding targetEncoding = System.Text.Encoding.Default;
        FileStream fs = null;
        BinaryReader r = null;
        try
        {
            fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            r = new System.IO.BinaryReader(fs);
            byte[] buffer = r.ReadBytes(2);     //判断前两位
            // For a one-byte file, reading buffer[1] throws, and the catch turns that into
            // Default.
            if (buffer.Length != 0 && buffer[0] >= 0xEF)
            {
                bool isUnicode8;
                if (buffer[0] == 0xEF && buffer[1] == 0xBB)    //utf8:ef bb bf
                {
                    isUnicode8 = true;
                }
                else
                {
                    isUnicode8 = false;
                }
                if (isUnicode8)
                {
                    targetEncoding = System.Text.Encoding.UTF8;
                }
                else if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                {
                    targetEncoding = System.Text.Encoding.Unicode;
                }
                else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                {
                    targetEncoding = System.Text.Encoding.BigEndianUnicode;
                }
            }
            else if (buffer.Length != 0 && buffer[0] == 0xE4 && buffer[1] == 0xBD)
            {
                targetEncoding = System.Text.Encoding.UTF8;
            }
        }
        catch (Exception)
        {
            targetEncoding = System.Text.Encoding.Default;
        }
        finally
        {
            // The reader and stream are closed here whether or not detection threw.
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
        return targetEncoding;
    }
    #endregion

    #region 换行注释部分
    //换行注释刀具名称
    public static void PutCustomSymbol(string symbol, Point3d poi)
    {
        CustomSymbol symbol1 = null;
        DraftingCustomSymbolBuilder annotationBuilder1;
        // Passing a null symbol makes the builder create a new symbol instead of editing an
        // existing one.
        annotationBuilder1 = workPart.Annotations.CustomSymbols.CreateDraftingCustomSymbolBuilder(symbol1);
        annotationBuilder1.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        annotationBuilder1.Scale.SetFormula((string)LookupString(11276));
        annotationBuilder1.Angle.SetFormula((string)LookupString(5654));
        annotationBuilder1.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        annotationBuilder1.Origin.SetInferRelativeToGeometry(false);
        LeaderData leaderData1;
        leaderData1 = workPart.Annotations.CreateLeaderData();
        leaderData1.StubSize = 5;
        leaderData1.Arrowhead = LeaderData.ArrowheadType.CrossArrow;
        leaderData1.VerticalAttachment = LeaderVerticalAttachment.Center;
        annotationBuilder1.Leader.Leaders.Append(leaderData1);
        // StubSize is assigned again after the leader is appended, so 0.3 is the last value set.
        leaderData1.StubSide = NXOpen.Annotations.LeaderSide.Right;
        leaderData1.StubSize = 0.3;
        SelectPartSymbol2(annotationBuilder1, symbol, LookupString(10844));
        annotationBuilder1.Origin.SetInferRelativeToGeometryFromLeader(false);
        View nullView = null;
        // The origin is set directly at poi with no view or object, and the mid-center anchor
        // centres the symbol on that point.
        annotationBuilder1.Origin.Origin.SetValue(null, nullView, poi);
        NXObject nXObject1;
        // Commit creates the annotation in the work part, and the builder is destroyed afterwards
        // so it is not left open.
        nXObject1 = annotationBuilder1.Commit();
        annotationBuilder1.Destroy();
    }
    #endregion
}
