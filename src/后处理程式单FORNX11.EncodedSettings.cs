/*
 * Holds three static helpers that share no state. The first scans a text file for lines whose
 * TOOL_NUMBER attribute matches a tool number and collects every name="..." value on those lines.
 * The second guesses a file's text encoding from its first two bytes. The third places a drafting
 * custom symbol with a leader in the class's workPart. GetSetValues picks its encoding by
 * reopening the file rather than by calling GetFileEncodeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NXOpen;
using NXOpen.UF;
using NXOpen.Annotations;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using NXOpen.Utilities;



public partial class 后处理程式单FORNX11
{ 
    /// <summary>
    /// The digits after Tool-Number must equal toolname exactly, so toolname "5" matches
    /// Tool-Number5 but not Tool-Number05. names and values receive identical strings, in file
    /// order. If the file is missing, a warning box is shown and have stays false with empty lists.
    /// </summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
    {
        have = false;
        names = new List<string>();
        List<string> tools = new List<string>();
        values = new List<string>();
        bool haveTool = File.Exists(file);
        if (haveTool)
        {
            StreamReader sr = new StreamReader(file, Encoding.Default);
            // Group 1 is \d*, so it can be empty, and an empty toolname then matches "Tool-Number"
            // with no digits.
            Regex r = new Regex("TOOL_NUMBER=\"Tool-Number(\\d*)\"");
            // The reader is reopened as Unicode and then as UTF-8 each time the first line read is
            // not empty. The line already read by the last reader is the first one handed to the
            // loop.
            string line = sr.ReadLine();
            if (line != "")
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.Unicode);
                line = sr.ReadLine();
                if (line != "")
                {
                    sr.Close();
                    sr = new StreamReader(file, Encoding.UTF8);
                    line = sr.ReadLine();
                }
            }
            while (line != null)
            {
                Match m = r.Match(line);
                bool b = m.Success;
                if (b)
                {
                    // Groups["1"] looks up the numbered group 1 by its name.
                    string tn = m.Groups["1"].ToString();
                    if (tn == toolname)
                    {
                        tools.Add(line);
                        have = true;
                    }
                }

                line = sr.ReadLine();

            }
            if (sr != null)
            {
                sr.Close();
            }
            if (have)
            {
                // The lazy .*? stops at the first closing quote, so each name="..." on a line
                // becomes its own match.
                Regex r1 = new Regex("name=\"(.*?)\"");
                foreach (string tool in tools)
                {
                    MatchCollection ms = r1.Matches(tool);
                    if (ms.Count > 0)
                    {
                        foreach (Match m1 in ms)
                        {
                            names.Add(m1.Groups["1"].ToString());
                            values.Add(m1.Groups["1"].ToString());
                        }
                    }
                }
            }
        }
        else
        {
            nxUi.NXMessageBox.Show("提示", NXMessageBox.DialogType.Warning, "请检查" + file);
        }
    }

    /// <summary>
    /// Returns Default when the file is missing, when opening or reading throws, or when the
    /// leading bytes match none of the patterns below.
    /// </summary>
    public static Encoding GetFileEncodeType(string filename)
    {
        Encoding reVal = null;
        bool haveFile = File.Exists(filename);
        if (haveFile)
        {
            FileStream fs = null;
            BinaryReader r = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                r = new BinaryReader(fs);
                byte[] ss = r.ReadBytes(2);
                // Only a first byte of 0xEF or higher is checked against the BOMs. For example, FF
                // FE gives Unicode, while EF 00 falls through to Default. A one-byte file at or
                // above 0xEF reaches ss[1], throws IndexOutOfRangeException, and the catch turns
                // that into Default.
                bool IsBom = ss.Length > 0 && ss[0] >= 0xEF;
                if (IsBom)
                {
                    bool IsUTF8_BOM = (ss[0] == 0xEF && ss[1] == 0xBB);
                    if (IsUTF8_BOM)
                    {
                        reVal = Encoding.UTF8;
                    }
                    else
                    {
                        bool IsBigEndianUnicode = (ss[0] == 0xFE && ss[1] == 0xFF);
                        if (IsBigEndianUnicode)
                        {
                            reVal = Encoding.BigEndianUnicode;
                        }
                        else
                        {
                            bool IsUnicode = (ss[0] == 0xFF && ss[1] == 0xFE);
                            if (IsUnicode)
                            {
                                reVal = Encoding.Unicode;
                            }
                            else
                            {
                                reVal = Encoding.Default;
                            }
                        }
                    }
                }
                else
                {
                    // Without a BOM, only the exact pair E4 BD is taken as UTF-8. An empty file
                    // has Length 0 and gets Default.
                    bool IsUTF8 = ss.Length > 0 && (ss[0] == 0xE4 && ss[1] == 0xBD);
                    if (IsUTF8)
                    {
                        reVal = Encoding.UTF8;
                    }
                    else
                    {
                        reVal = Encoding.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                reVal = Encoding.Default;
            }
            finally
            {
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
        else
        {
            reVal = Encoding.Default;
        }
        return reVal;
    }

    public static void PutCustomSymbol(String symbol,Point3d poi)
    {
        CustomSymbol cusSymbol = null;
        // Passing null makes the builder create a new symbol instead of editing an existing one.
        DraftingCustomSymbolBuilder draftingCustomSymbolBuilder1 = workPart.Annotations.CustomSymbols.CreateDraftingCustomSymbolBuilder(cusSymbol);


        draftingCustomSymbolBuilder1.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;

        draftingCustomSymbolBuilder1.Scale.Value = 1.0;

        draftingCustomSymbolBuilder1.Angle.Value = 0.0;

        draftingCustomSymbolBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;


        draftingCustomSymbolBuilder1.Origin.SetInferRelativeToGeometry(false);


        LeaderData leaderData1 = workPart.Annotations.CreateLeaderData();


        leaderData1.StubSize = 5.0;

        leaderData1.Arrowhead = LeaderData.ArrowheadType.FilledArrow;

        leaderData1.VerticalAttachment = LeaderVerticalAttachment.Center;

        // leaderData1 is the same object after Append, so the StubSide and StubSize assignments
        // below still change it. Its StubSize ends at 0.3.
        draftingCustomSymbolBuilder1.Leader.Leaders.Append(leaderData1);

        leaderData1.StubSide = LeaderSide.Inferred;


        leaderData1.StubSize = 0.3;



        // symbol names the part symbol to use, and "SYMBOL (1)" is passed unchanged as the second
        // argument.
        draftingCustomSymbolBuilder1.SelectPartSymbol(symbol, "SYMBOL (1)");

        NXOpen.View nullView = null;
        // With a null object and a null view, the origin is set from poi's coordinates alone,
        // which matches turning off relative-to-geometry inference above.
        draftingCustomSymbolBuilder1.Origin.OriginPoint.SetValue(null, nullView, poi);
        draftingCustomSymbolBuilder1.Commit();

        // Destroy releases the builder once Commit has created the symbol.
        draftingCustomSymbolBuilder1.Destroy();
    }


}
