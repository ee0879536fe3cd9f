/*
 * Reads tool settings from a text file, works out a file's text encoding from its first bytes, and
 * places a custom symbol on a drawing. GetSetValues picks an encoding by checking the file's first
 * line against a fixed marker. It collects the lines that belong to one tool and splits them into
 * parallel name and value lists. GetFileEncodeType looks only at byte-order marks and one two-byte
 * prefix, and falls back to the default encoding. PutCustomSymbol sets up an NX drafting builder,
 * commits it at the given point, then destroys it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;
using NXOpen;
using NXOpen.UF;
using System.Management;


public partial class 后处理程式单FORNX1980 {

/// <summary>
/// 从指定文件中获取特定工具的参数名称和值
/// </summary>
/// <param name="file">文件路径，指定要读取的文件</param>
/// <param name="toolname">工具名称，用于匹配特定工具</param>
/// <param name="have">是否找到指定工具的标志，返回值为布尔类型</param>
/// <param name="names">参数名称列表，包含从文件中读取的所有参数名称</param>
/// <param name="values">参数值列表，与参数名称列表对应的值</param>
/// <remarks>
/// 通过正则表达式匹配文件内容中的工具及其参数，并将参数名称和值提取到相应的列表中
/// </remarks>
public static void GetSetValues(string file, string toolname, out bool have, out List<string> names, out List<string> values)
{
	// All out parameters are assigned before any early return, so a caller always gets non-null
	// lists and have is false when the file is missing.
	have = false;
	names = new List<string>();
	List<string> list = new List<string>();
	values = new List<string>();
	bool flag3 = FileExists(file);
	if (!flag3)
	{
		// A missing file only shows a warning; the method returns with empty lists.
		ShowMessageBox(GetNxMessageBox(userInterface), Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Warning, ConcatTwoStrings(DecodeString(4894), file));
		return;
	}
	StreamReader streamReader = new StreamReader(file, (Encoding)GetDefaultEncoding());
	Regex regex = new Regex((string)DecodeString(4494));
	string text = (string)ReadLineFromReader(streamReader);
	// The encoding is tried in order: default first, then UTF-8 if the first line is not the
	// marker. UTF-16 little-endian is the last attempt.
	flag3 = IsStringNotEqual(text, DecodeString(1600));
	if (flag3)
	{
		CloseTextReader(streamReader);
		streamReader = new StreamReader(file, (Encoding)GetUtf8Encoding());
		text = (string)ReadLineFromReader(streamReader);
		flag3 = IsStringNotEqual(text, DecodeString(1600));
		if (flag3)
		{
			CloseTextReader(streamReader);
			streamReader = new StreamReader(file, (Encoding)GetUnicodeEncoding());
			// The third attempt is used without checking the marker again.
			text = streamReader.ReadLine();
		}
	}
	// The first line already read also goes through the pattern. A line counts only when its named
	// group equals toolname exactly, which is case-sensitive. Several matching lines add up in
	// list.
	while (text != null)
	{
		Match match = (Match)MatchPattern(regex, text);
		if (GroupSucceeded(match))
		{
			string text4 = (string)GetCaptureValue(GetGroupByName(GetMatchGroups(match), DecodeString(1626)));
			flag3 = text4 == toolname;
			if (flag3)
			{
				list.Add((string)GetCaptureValue(((GroupCollection)GetMatchGroups(match))[(string)DecodeString(1638)]));
				have = true;
			}
		}
		text = (string)ReadLineFromReader(streamReader);
	}
	CloseTextReader(streamReader);
	if (have)
	{
		// Each collected string may yield many pairs. names and values are appended together, so
		// index i in both lists belongs to the same pair, and duplicates are kept.
		Regex regex2 = new Regex((string)DecodeString(10462));
		foreach (string input in list)
		{
			MatchCollection matchCollection = regex2.Matches(input);
			bool flag4 = GetMatchCount(matchCollection) > 0;
			if (flag4)
			{
				foreach (Match match4 in matchCollection)
				{
					names.Add(((Capture)GetGroupByName(GetMatchGroups(match4), DecodeString(5286))).Value);
					values.Add(((Capture)GetGroupByName(GetMatchGroups(match4), DecodeString(1638))).Value);
				}
			}
		}
	}
}

/// <summary>
/// 获取指定文件的编码方式
/// </summary>
/// <param name="filename">文件名（包含路径）</param>
/// <returns>文件的编码方式，若无法获取则返回默认编码</returns>
public static Encoding GetFileEncodeType(string filename)
{
	Encoding result;
	// When the file is missing, this returns Encoding.Default rather than the helper's default
	// encoding.
	bool flag = !FileExists(filename);
	if (flag)
	{
		result = Encoding.Default;
		return result;
	}
	Encoding encoding = null;
	FileStream fileStream = null;
	BinaryReader binaryReader = null;
	try
	{
		fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
		binaryReader = new BinaryReader(fileStream);
		byte[] array = (byte[])ReadBytes(binaryReader, 2);
		// Bytes 239 (0xEF) and above mark a possible byte-order mark. For example, a file starting
		// FF FE gives UTF-16 little-endian, FE FF gives big-endian, and EF BB gives UTF-8. Any
		// other high first byte gives the default encoding.
		bool flag2 = array.Length != 0 && array[0] >= 239;
		if (flag2)
		{
			bool flag3 = array[0] == 239 && array[1] == 187;
			if (flag3)
			{
				encoding = (Encoding)GetUtf8Encoding();
			}
			else
			{
				bool flag4 = array[0] == 254 && array[1] == 255;
				if (flag4)
				{
					encoding = Encoding.BigEndianUnicode;
				}
				else
				{
					bool flag5 = array[0] == 255 && array[1] == 254;
					if (flag5)
					{
						encoding = (Encoding)GetUnicodeEncoding();
					}
					else
					{
						encoding = (Encoding)GetDefaultEncoding();
					}
				}
			}
		}
		else
		{
			// With no byte-order mark, only the prefix E4 BD is taken as UTF-8; all other files
			// get the default encoding.
			bool flag6 = array.Length != 0 && array[0] == 228 && array[1] == 189;
			if (flag6)
			{
				encoding = (Encoding)GetUtf8Encoding();
			}
			else
			{
				encoding = (Encoding)GetDefaultEncoding();
			}
		}
	}
	catch (Exception)
	{
		// Any I/O error while sniffing gives the default encoding instead of throwing.
		encoding = (Encoding)GetDefaultEncoding();
	}
	finally
	{
		// The reader and stream are closed here whether detection succeeded or failed.
		bool flag11 = binaryReader != null;
		if (flag11)
		{
			binaryReader.Close();
		}
		bool flag12 = fileStream != null;
		if (flag12)
		{
			CloseStream(fileStream);
			DisposeStream(fileStream);
		}
	}
	result = encoding;
	return result;
}

/// <summary>
/// 在图纸上注释指定位置放置用户定义的符号。
/// </summary>
/// <param name="symbol">- 符号名</param>
/// <param name="poi">- 符号插入位置坐标</param>
public static void PutCustomSymbol(string symbol, Point3d poi)
{
	NXOpen.Annotations.CustomSymbol customSymbol = null;
	// Passing a null symbol makes the builder create a new custom symbol rather than edit one.
	NXOpen.Annotations.DraftingCustomSymbolBuilder draftingCustomSymbolBuilder = (NXOpen.Annotations.DraftingCustomSymbolBuilder)CreateCustomSymbolBuilder(GetCustomSymbols(GetPartAnnotations(workPart)), customSymbol);
	// MidCenter anchoring centres the symbol on poi instead of placing a corner there.
	SetOriginAnchor(GetOriginBuilder(draftingCustomSymbolBuilder), NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter);
	((NXOpen.Expression)GetAngleExpression(draftingCustomSymbolBuilder)).SetFormula((string)DecodeString(11276));
	((NXOpen.Expression)GetScaleExpression(draftingCustomSymbolBuilder)).SetFormula((string)DecodeString(5654));
	((NXOpen.Annotations.PlaneBuilder)GetOriginPlane(((NXOpen.Annotations.BaseCustomSymbolBuilder)draftingCustomSymbolBuilder).Origin)).PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
	// Turning off associativity keeps the symbol at poi without tying it to any geometry.
	SetAssociative(GetOriginBuilder(draftingCustomSymbolBuilder), false);
	NXOpen.Annotations.LeaderData leaderData = ((NXOpen.Annotations.AnnotationManager)GetPartAnnotations(workPart)).CreateLeaderData();
	leaderData.StubSize = 5.0;
	leaderData.Arrowhead = NXOpen.Annotations.LeaderData.ArrowheadType.CrossArrow;
	leaderData.VerticalAttachment = NXOpen.Annotations.LeaderVerticalAttachment.Center;
	AppendLeader(GetLeaderList(GetLeaderBuilder(draftingCustomSymbolBuilder)), leaderData);
	leaderData.StubSide = NXOpen.Annotations.LeaderSide.Right;
	leaderData.StubSize = 0.3;
	SelectSymbol(draftingCustomSymbolBuilder, symbol, DecodeString(10844));
	SetInferRelativeToGeometry(((NXOpen.Annotations.BaseCustomSymbolBuilder)draftingCustomSymbolBuilder).Origin, false);
	NXOpen.View view = null;
	// The origin comes straight from poi, with no selected object and no view.
	SetDisplayableSelectionValue(GetOriginBuilderOrigin(GetOriginBuilder(draftingCustomSymbolBuilder)), null, view, poi);
	NXObject nXObject = (NXObject)CommitBuilder(draftingCustomSymbolBuilder);
	// The builder is destroyed after the commit to release it.
	DestroyBuilder(draftingCustomSymbolBuilder);
}

}
