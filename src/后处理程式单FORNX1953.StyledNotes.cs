/*
 * Copies files and folder trees on disk, draws straight lines in the work part, and places
 * drafting notes on the XY plane. All the note methods follow the same sequence: they read an
 * origin and style settings from a string dictionary, then create, configure, commit and destroy a
 * DraftingNoteBuilder. The note methods and Createline depend on the class's workPart field, and
 * Createline also uses NxSession. Settings are parsed on every call, so a missing key or an
 * unparsable number throws before the builder is created.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Annotations;
using System.Management;
using System.Collections.Generic;
using System.IO;





public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// If srcPath is a file, it is copied straight into tarPath, and tarPath is created first if
    /// needed. If srcPath is a directory, a folder with the same last name is made under tarPath.
    /// Every file matching pattern directly in srcPath is copied into that folder. Then each
    /// direct subfolder is handled again against that folder. For example, "D:\a" with child "b"
    /// and tarPath "E:\t" copies the files of a into "E:\t\a", then recurses with "D:\a\b" and
    /// "E:\t\a". If the path is neither a file nor a directory, nothing happens.
    /// </summary>
    public void CopyFolder(string srcPath, string tarPath, string pattern)
    {
		bool flag = File.Exists(srcPath);
		if (flag)
		{
			// If there is no backslash, LastIndexOf returns -1 and the whole string is kept. For
			// example, "D:\a\b.txt" has its last backslash at index 4, so Substring(5, 10-4-1)
			// gives "b.txt".
			string fileName = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);
			bool flag2 = !Directory.Exists(tarPath);
			if (flag2)
			{
                Directory.CreateDirectory(tarPath);
			}
			string filename = tarPath + "\\" + fileName;
			// Passing true as the overwrite flag replaces any file already at the target instead
			// of throwing.
			File.Copy(srcPath, filename, true);
			return;
		}
		bool flag3 = Directory.Exists(srcPath);
		if (!flag3)
		{
			return;
		}
		// When srcPath ends with a backslash, this name is empty, so the files go straight into
		// tarPath instead of a named subfolder.
		string text = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);
		bool flag4 = !Directory.Exists(tarPath + "\\" + text);
		if (flag4)
		{
            // The folder is created before any file is copied, so a source folder with no matching
            // files still produces an empty folder at the target.
            Directory.CreateDirectory(tarPath + "\\" + text);
		}
		// SearchOption.TopDirectoryOnly takes the files of this level only; nested levels are
		// handled by the recursive pass below.
		string[] array = Directory.GetFiles(srcPath, pattern, SearchOption.TopDirectoryOnly);
		string[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			string str = array2[i];
			string str2 = str.Substring(str.LastIndexOf("\\") + 1, str.Length - str.LastIndexOf("\\") - 1);
			string path = tarPath + "\\" + text + "\\" + str2;
			// The copy keeps the file name and overwrites any existing file, so running the copy
			// again refreshes the target tree.
			File.Copy(str, path, true);
		}
		DirectoryInfo directoryInfo = new DirectoryInfo(srcPath);
		DirectoryInfo[] directories = directoryInfo.GetDirectories();
		DirectoryInfo[] array3 = directories;
		int j = 0;
		while (j < array3.Length)
		{
			DirectoryInfo directoryInfo2 = array3[j];
			// Every subfolder is recursed into, whatever the pattern, because the pattern filters
			// only files. The new target folder becomes the parent, so the target mirrors the
			// source nesting.
			CopyFolder(srcPath + "\\" + directoryInfo2.Name, tarPath + "\\" + text, pattern);
			j++;
		}
    }
    /// <summary>
    /// Creates one line per Linepoint, from starpoint to endpoint, in the work part. All the new
    /// lines are then restyled together in a single display modification.
    /// </summary>
    public void Createline(List<后处理程式单FORNX1953.Linepoint> points)
    {
        List<NXOpen.Line> list = new List<NXOpen.Line>();
        foreach (后处理程式单FORNX1953.Linepoint item in points)
        {
            NXOpen.Line line = workPart.Curves.CreateLine(item.starpoint, item.endpoint);
            list.Add(line);
        }
        // The modification is applied once to the whole array, not once per line. Width One and
        // color index 134 are fixed here and do not come from any setting.
        DisplayModification displayModfication1 = NxSession.DisplayManager.NewDisplayModification();
        displayModfication1.ApplyToAllFaces = true;
        displayModfication1.ApplyToOwningParts = false;
        displayModfication1.NewWidth = DisplayableObject.ObjectWidth.One;
        displayModfication1.NewColor = 134;
        displayModfication1.Apply(list.ToArray());
        // Disposing after Apply releases the modification object; the styling already applied to
        // the lines stays.
        displayModfication1.Dispose();
    }
	/// <summary>
	/// Places one single-line note at the point read from "YPSj点X" and "YPSj点Y", with font, color,
	/// size and aspect ratio taken from the dictionary.
	/// </summary>
	public void AddNoteYPS(string text, Dictionary<string, string> dic)
	{
		string[] lines = new string[] { text };
		Point3d Point = default(Point3d);

			// double.Parse uses the current culture. A missing key throws KeyNotFoundException,
			// and a value that is not a number throws FormatException, in both cases before any
			// builder exists.
			Point.X = double.Parse(dic["YPSj点X"]);
			Point.Y = double.Parse(dic["YPSj点Y"]);
			Point.Z = 0.0;

		NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
		NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder_03 = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
		// MidCenter centers the text block on Point, so the note's middle sits at the given
		// coordinates.
		DraftingNoteBuilder_03.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		DraftingNoteBuilder_03.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		DraftingNoteBuilder_03.Origin.SetInferRelativeToGeometry(true);
		// Only the exact string "默认字体" selects FontCollection.Type.Nx; any other value registers
		// the same font name as Type.Standard. AddFont returns the font's index in the part's font
		// table, and the builder needs that index.
		bool flag = dic["字体类型"] == "默认字体";
		if (flag)
		{
			int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx); 
			DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextFont = font_index_00;
		}
		else
		{
			int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard); 
			DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextFont = font_index;
		}
		// The setting is parsed as an integer color index and looked up in the part's color table.
		DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
		DraftingNoteBuilder_03.Style.LetteringStyle.Angle = 0.0;
		DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
		DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
		// The character spacing factor is fixed at 0.1 in every note method.
		DraftingNoteBuilder_03.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		View View = null;
		// Passing a null view means the origin is taken as the model-space point.
		DraftingNoteBuilder_03.Origin.Origin.SetValue(null, View, Point);
		DraftingNoteBuilder_03.Text.TextBlock.SetText(lines);
		// Commit creates the note; Destroy must follow to free the builder, and it is reached only
		// if Commit does not throw.
		NXObject NXObject = DraftingNoteBuilder_03.Commit();
		DraftingNoteBuilder_03.Destroy();
	}
    /// <summary>
    /// Same as the dictionary-only overload, except that text size and aspect ratio come from
    /// YPSizi and YPSzikuanb instead of "ypsN字大小" and "yps字体宽". Position, font and color are still
    /// read from dic.
    /// </summary>
    public void AddNoteYPS(string text, double YPSizi, double YPSzikuanb, Dictionary<string, string> dic)
    {
        string[] lines = new string[] { text };
        Point3d Point = default(Point3d);
        Point.X = double.Parse(dic["YPSj点X"]);
        Point.Y = double.Parse(dic["YPSj点Y"]);
        Point.Z = 0.0;
        NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
        DraftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        DraftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        DraftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        bool flag = dic["字体类型"] == "默认字体";
        if (flag)
        {
            int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index_00;
        }
        else
        {
            int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index;
        }
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
        DraftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        // The caller's values are applied as they are, with no parsing or range check.
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = YPSizi;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = YPSzikuanb;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View View = null;
        DraftingNoteBuilder.Origin.Origin.SetValue(null, View, Point);
        DraftingNoteBuilder.Text.TextBlock.SetText(lines);
        NXObject NXObject = DraftingNoteBuilder.Commit();
        DraftingNoteBuilder.Destroy();
    }
    /// <summary>
    /// Places a note at the point read from "xkj点X" and "xkJ点Y", using the same style keys as the
    /// YPS notes.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic)
    {
        string[] lines = new string[] { text };
        Point3d Point = default(Point3d);
        Point.X = double.Parse(dic["xkj点X"]);
        // The Y key is written with a capital J while the X key uses a lowercase j. Both strings
        // must match the dictionary's keys as written here.
        Point.Y = double.Parse(dic["xkJ点Y"]);
        Point.Z = 0.0;
        NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
        DraftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        DraftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        DraftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        bool flag = dic["字体类型"] == "默认字体";
        if (flag)
        {
            int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index_00;
        }
        else
        {
            int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index;
        }
        // Color, size and aspect ratio come from the same "yps…" keys the YPS notes use, so all
        // note kinds share one style.
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
        DraftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View View = null;
        DraftingNoteBuilder.Origin.Origin.SetValue(null, View, Point);
        DraftingNoteBuilder.Text.TextBlock.SetText(lines);
        NXObject NXObject = DraftingNoteBuilder.Commit();
        DraftingNoteBuilder.Destroy();
    }
    /// <summary>
    /// Places a note at the point read from "yph点X" and "yph点Y"; the rest of the steps match the
    /// YPS notes.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic)
	{
		string[] lines = new string[] { text };
		Point3d Point = default(Point3d);

			Point.X = double.Parse(dic["yph点X"]);
			Point.Y = double.Parse(dic["yph点Y"]);
			Point.Z = 0.0;

		NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
		NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder_02 = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
		DraftingNoteBuilder_02.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		DraftingNoteBuilder_02.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		DraftingNoteBuilder_02.Origin.SetInferRelativeToGeometry(true);
		bool flag = dic["字体类型"] == "默认字体";
		if (flag)
		{
			int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
			DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextFont = font_index_00;
		}
		else
		{
			int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
			DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextFont = font_index;
		}
		DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
		DraftingNoteBuilder_02.Style.LetteringStyle.Angle = 0.0;
		DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
		DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
		DraftingNoteBuilder_02.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		View View = null;
		DraftingNoteBuilder_02.Origin.Origin.SetValue(null, View, Point);
		DraftingNoteBuilder_02.Text.TextBlock.SetText(lines);
		NXObject NXObject = DraftingNoteBuilder_02.Commit();
		DraftingNoteBuilder_02.Destroy();
	}
    /// <summary>
    /// This overload takes the anchor from cent instead of always using MidCenter; everything else
    /// matches the dictionary-only YPS overload.
    /// </summary>
    public void AddNoteYPS(string text, Dictionary<string, string> dic, int cent)
    {
        string[] lines = new string[] { text };
        Point3d Point = new Point3d
        {
            X = double.Parse(dic["YPSj点X"]),
            Y = double.Parse(dic["YPSj点Y"]),
            Z = 0.0
        };
        NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
        // The integer is cast directly to the enum with no range check, so the caller must pass a
        // value that names a real AlignmentPosition.
        DraftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        DraftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        DraftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        bool flag = dic["字体类型"] == "默认字体";
        if (flag)
        {
            int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index_00;
        }
        else
        {
            int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index;
        }
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
        DraftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View View = null;
        DraftingNoteBuilder.Origin.Origin.SetValue(null, View, Point);
        DraftingNoteBuilder.Text.TextBlock.SetText(lines);
        NXObject NXObject = DraftingNoteBuilder.Commit();
        DraftingNoteBuilder.Destroy();
    }
    /// <summary>
    /// XK note with a caller-chosen anchor; the position keys are the same as in the other
    /// AddNoteXK, including the capital J in the Y key.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic, int cent)
    {
        string[] lines = new string[] { text };
        Point3d Point = new Point3d
        {
            X = double.Parse(dic["xkj点X"]),
            Y = double.Parse(dic["xkJ点Y"]),
            Z = 0.0
        };
        NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
        // As in the other anchored overloads, cent is cast to AlignmentPosition without
        // validation.
        DraftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        DraftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        DraftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        bool flag = dic["字体类型"] == "默认字体";
        if (flag)
        {
            int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index_00;
        }
        else
        {
            int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index;
        }
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
        DraftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View View = null;
        DraftingNoteBuilder.Origin.Origin.SetValue(null, View, Point);
        DraftingNoteBuilder.Text.TextBlock.SetText(lines);
        NXObject NXObject = DraftingNoteBuilder.Commit();
        DraftingNoteBuilder.Destroy();
    }
    /// <summary>
    /// YPH note with a caller-chosen anchor; the position keys and style keys are the same as in
    /// the other AddNoteYPH.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic, int cent)
    {
        string[] lines = new string[] { text };
        Point3d Point = new Point3d
        {
            X = double.Parse(dic["yph点X"]),
            Y = double.Parse(dic["yph点Y"]),
            Z = 0.0
        };
        NXOpen.Annotations.SimpleDraftingAid SimpleDraftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder DraftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(SimpleDraftingAid);
        // The cent value is cast unchecked, exactly as in the YPS and XK anchored overloads.
        DraftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        DraftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        DraftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        bool flag = dic["字体类型"] == "默认字体";
        if (flag)
        {
            int font_index_00 = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Nx);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index_00;
        }
        else
        {
            int font_index = workPart.Fonts.AddFont(dic["英文或数字"], FontCollection.Type.Standard);
            DraftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = font_index;
        }
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["yps字颜色"]));
        DraftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["ypsN字大小"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["yps字体宽"]);
        DraftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View View = null;
        DraftingNoteBuilder.Origin.Origin.SetValue(null, View, Point);
        DraftingNoteBuilder.Text.TextBlock.SetText(lines);
        // Commit then Destroy, in that order, as in every other note method here.
        NXObject NXObject = DraftingNoteBuilder.Commit();
        DraftingNoteBuilder.Destroy();
    }
}
