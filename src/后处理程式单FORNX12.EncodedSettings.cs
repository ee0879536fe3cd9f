/*
 * Reads parameter lines from a text file and places drafting symbols in the work part.
 * GetSetValues keeps the lines whose leading name equals the requested tool name, then splits each
 * one at its first '=' and returns the pairs as two parallel lists. GetFileEncodeType guesses a
 * file's encoding from its first two bytes. PutCustomSymbol configures, commits and destroys a
 * custom symbol builder at a given point.
 */
using NXOpen;
using NXOpen.Annotations;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NXOpen.CAM;
using System.IO;
using System.Text;
using System.Windows.Forms;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// 读取程式单文档
    /// </summary>
    /// <param name="file">读取的文档文件地址</param>
    /// <param name="names">读取的参数名列表</param>
    /// <param name="values">读取的参数值列表</param>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
    {
        string s;

        have = false;
        names = new List<string>();
        List<string> STRs = new List<string>();
        values = new List<string>();

        // When checkfileencodetype rejects the file, a warning is shown and the method returns
        // with have false and both lists empty.
        if (!checkfileencodetype(file))
        {
            theUI.NXMessageBox.Show("文件读取类型错误", NXMessageBox.DialogType.Warning, "程式单文件编码类型错误\n     " + file);
            return;
        }

        StreamReader sr = new StreamReader(file, Encoding.Default);
        // Group 1 is the leading name, which must start with a word character, dot or hyphen and
        // be followed by '=' or whitespace; group 2 is the rest of the line after an optional '('
        // or ':', without a closing ')'.
        Regex r = new Regex("^([\\w\\.\\-][^\\(，：、；，：]*(?=[=\\s]))[(\\:]?([^\\)]*)\\)?$");
        s = sr.ReadLine();
        if (s != null && s.Contains("/*"))
        {
            sr.Dispose();
            sr = new StreamReader(file, Encoding.Unicode);
            s = sr.ReadLine();
            if (s != null && s.Contains("/*"))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                s = sr.ReadLine();
            }
        }

        for (; s != null; s = sr.ReadLine())
        {
            var bs2 = r.Match(s);
            if (bs2.Success)
            {
                string name = bs2.Groups[1].Value;
                // Names are compared exactly and case-sensitively. Every matching line is kept, so
                // a tool named on several lines yields several entries.
                if (name == toolname)
                {
                    STRs.Add(bs2.Groups[2].Value);
                    have = true;
                }
            }
        }
        sr.Dispose();

        if (have)
        {
            // Splits at the first '=' and takes the rest to the end of the string, so "D=10" gives
            // D and 10, and "A=B=C" gives A and B=C. Items without '=' add nothing, which keeps
            // names and values the same length.
            Regex r3 = new Regex(@"(.+?)=(.+?)$");
            foreach (var item in STRs)
            {
                MatchCollection bs3s = r3.Matches(item);
                if (bs3s.Count > 0)
                {
                    foreach (Match bs3 in bs3s)
                    {
                        names.Add(bs3.Groups[1].Value);
                        values.Add(bs3.Groups[2].Value);
                    }
                }
            }
        }
    }


    public static Encoding GetFileEncodeType(string filename)
    {
        Encoding encodetype;


        // Files rejected by checkfileencodetype are reported as UTF-8 without being opened.
        if (!checkfileencodetype(filename))
        {
            encodetype = Encoding.UTF8;
            return encodetype;
        }




        BinaryReader br = null;
        FileStream fs = null;

        try
        {


            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            br = new BinaryReader(fs);

            byte[] buffer;
            buffer = br.ReadBytes(2);

            // Checks the byte-order marks EF BB (UTF-8), FE FF (UTF-16 big-endian) and FF FE
            // (UTF-16 little-endian). Any other first byte of 0xEF or higher falls back to the
            // system default encoding.
            if (buffer.Length != 0 && buffer[0] >= 0xEF)
            {
                if (buffer[0] == 0xEF && buffer[1] == 0xBB)
                {
                    encodetype = Encoding.UTF8;
                }

                else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                {
                    encodetype = Encoding.BigEndianUnicode;
                }

                else if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                {
                    encodetype = Encoding.Unicode;
                }

                else
                {
                    encodetype = Encoding.Default;
                }
            }
            else if (buffer.Length != 0 && buffer[0] == 0xE4 && buffer[1] == 0xBD)
            {
                encodetype = Encoding.UTF8;
            }
            else
            {
                encodetype = Encoding.Default;
            }
        }
        catch (Exception)
        {
            // Any exception while opening or reading gives UTF-8, including a one-byte file that
            // fails the second-byte check.
            encodetype = Encoding.UTF8;
        }
        finally
        {
            if (br != null)
            {
                br.Close();

            }
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
        }
        return encodetype;

    }

    /// <summary>
    /// Places the named custom symbol centred on poi in the XY plane, at scale 1 and angle 0, with
    /// one dot-headed leader. The builder is committed and then destroyed, so each call creates one
    /// symbol.
    /// </summary>
    public static void PutCustomSymbol(string symbol, Point3d poi)
    {
        CustomSymbol symbol2 = null;
        DraftingCustomSymbolBuilder customSymbolBuilder1 = workPart.Annotations.CustomSymbols.CreateDraftingCustomSymbolBuilder(symbol2);
        customSymbolBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        ((BaseCustomSymbolBuilder)customSymbolBuilder1).Scale.Value = 1.0;
        ((BaseCustomSymbolBuilder)customSymbolBuilder1).Angle.Value = 0.0;
        customSymbolBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        customSymbolBuilder1.Origin.SetInferRelativeToGeometry(false);
        LeaderData leaderData1 = workPart.Annotations.CreateLeaderData();
        leaderData1.StubSize = 5.0;
        leaderData1.Arrowhead = LeaderData.ArrowheadType.Dot;
        leaderData1.VerticalAttachment = NXOpen.Annotations.LeaderVerticalAttachment.Center;
        customSymbolBuilder1.Leader.Leaders.Append(leaderData1);
        leaderData1.StubSide = NXOpen.Annotations.LeaderSide.Right;
        // The stub size is set again after the leader is appended, and 0.3 is the value the leader
        // holds at commit.
        leaderData1.StubSize = 0.3;
        customSymbolBuilder1.SelectSymbol(symbol, "");
        customSymbolBuilder1.Origin.SetInferRelativeToGeometryFromLeader(false);
        NXOpen.View view = null;
        // With no object and no view given, the origin is the absolute point poi.
        customSymbolBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view, poi);
        customSymbolBuilder1.Commit();
        ((NXOpen.Builder)customSymbolBuilder1).Destroy();
    }
}
