/*
 * Copies files or whole folder trees filtered by a search pattern, draws straight lines in the
 * work part with one shared display style, and places single-line drafting notes. The note methods
 * all follow the same sequence: create a DraftingNoteBuilder on workPart, set the anchor and XY
 * plane, choose a font, apply lettering style, set the origin and text, then Commit and Destroy.
 * They differ only in where the origin comes from (the YPS, XK or YPH coordinate keys, or a
 * caller-supplied point), whether the anchor is fixed at MidCenter or given as an int, and whether
 * size and aspect ratio are read from the dictionary or passed as arguments. Every note method
 * takes its font, font type and colour from the YPS style keys, so the dictionary must contain
 * them even for XK and YPH notes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpenUI;
using NXOpen.Annotations;
using NXOpen.Utilities;
using NXOpen.UF;
using System.Management;
using System.Runtime.CompilerServices;
using NXOpen.Features;
using NXOpen.Positioning;
using NXOpen.Drawings;
using NXOpen.CAM;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// 复制文件夹
    /// </summary>
    /// <param name="srcPath">复制文件夹的文件</param>
    /// <param name="tarPath">复制文件夹的所在路径</param>
    /// <param name="pattern">格式化</param>
    public void CopyFolder(string srcPath, string tarPath,string pattern)
    {
        // A file path is copied straight into tarPath, and pattern is not applied in this branch.
        // If srcPath is neither an existing file nor an existing directory, both branches are
        // skipped and the method returns without doing anything.
        bool isexist = File.Exists(srcPath);
        if (isexist)
        {
            // Takes the text after the last backslash. For "D:\a\b.txt" the last backslash is at
            // index 4, so Substring(5, 10 - 4 - 1) gives "b.txt". If there is no backslash,
            // LastIndexOf returns -1 and the whole string is used.
            string filename = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);
            if (!Directory.Exists(tarPath))
            {
                // Directory.CreateDirectory also creates any missing parent folders, so a deep
                // tarPath does not need to exist beforehand.
                Directory.CreateDirectory(tarPath);
            }
            string outtopath = tarPath + "\\" + filename;
            // Overwrite is true, so a file with the same name already in tarPath is replaced
            // instead of raising an IOException.
            File.Copy(srcPath, outtopath, true);
        }
        else if (Directory.Exists(srcPath))
        {
            // The last path segment becomes the name of the new folder under tarPath, so the copy
            // keeps the source folder's own name rather than merging its contents directly into
            // tarPath.
            string folder = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);
            if (!Directory.Exists(tarPath + "\\" + folder))
            {
                // The folder is created before any pattern check, so it appears in the target even
                // when no file in it matches the pattern.
                Directory.CreateDirectory(tarPath + "\\" + folder);
            }
            // TopDirectoryOnly gathers matches from this level only; nested levels are handled by
            // the recursive pass below.
            string[] patterns = Directory.GetFiles(srcPath, pattern,SearchOption.TopDirectoryOnly);
            // Each matched path is a full path. It is used as the copy source here and is also cut
            // down to its file name for the destination.
            for (int j = 0; j < patterns.Length; j++)
            {
                string tarpath = patterns[j];
                // Only the file name is kept from each match, since every match sits directly in
                // srcPath.
                string outtopath = tarPath + "\\" + folder + "\\" + tarpath.Substring(tarpath.LastIndexOf(@"\")+1,tarpath.Length- tarpath.LastIndexOf(@"\") - 1);
                // As in the single-file branch, existing files in the destination are overwritten.
                File.Copy(tarpath, outtopath, true);
            }
            // Subfolders are listed from the source, not the target, so folders created in the
            // target during this call are never walked again.
            DirectoryInfo dir = new DirectoryInfo(srcPath);
            //获得文件夹下的子文件夹列表 
            DirectoryInfo[] dirs = dir.GetDirectories();
            // Each subfolder recursion creates its own folder before filtering, so the whole
            // folder structure is reproduced, including subfolders with no matching files.
            foreach (DirectoryInfo dirinfo in dirs)
            {
                // Each subfolder is copied with the same pattern into the copied folder, which
                // recreates it there under its own name.
                CopyFolder(srcPath + @"\" + dirinfo.Name, tarPath + @"\" + folder,pattern);
            }
        }
    }
    /// <summary>
    /// Creates one line per Linepoint, from starpoint to endpoint, in workPart. All new lines are
    /// collected so they can be restyled together in a single display modification rather than one
    /// at a time.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        List<Line> lines = new List<Line>();
        foreach (var item in points)
        {
            Line line = workPart.Curves.CreateLine(item.starpoint, item.endpoint);
            lines.Add(line);
        }
        // One DisplayModification carries width and colour for the whole batch. Its settings must
        // be assigned before Apply is called, because Apply uses the values that are set at that
        // moment.
        DisplayModification displayModification1 = nxSession.DisplayManager.NewDisplayModification();
        displayModification1.ApplyToAllFaces = true;
        displayModification1.ApplyToOwningParts = false;
        // Each created line gets the same width setting and the fixed colour value 134, whatever
        // display defaults the part has for new curves.
        displayModification1.NewWidth = DisplayableObject.ObjectWidth.One;
        displayModification1.NewColor = 134;
        DisplayableObject[] displayableObjects1 = lines.ToArray();
        // The list is converted to an array because Apply takes an array of DisplayableObject.
        // Line derives from that type, so no per-item conversion is needed.
        displayModification1.Apply(displayableObjects1);
        // Dispose comes after Apply. The modification object is only a carrier for the settings,
        // and the lines keep their new display after it is released.
        displayModification1.Dispose();
    }

    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteYPS(string text, Dictionary<string, string> dic)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // The origin comes from the YPSX and YPSY entries, with Z fixed at 0. double.Parse uses
        // the current culture, so a missing key throws KeyNotFoundException and text that is not a
        // number throws FormatException, both before any builder is created.
        Point3d origin13 = new Point3d(double.Parse(dic["YPSX"]), double.Parse(dic["YPSY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        // A null drafting aid tells the builder to create a new note rather than edit an existing
        // annotation.
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // With MidCenter, the origin point marks the centre of the text block, so the note is
        // centred on (YPSX, YPSY) rather than starting there.
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // The font type is chosen by exact string comparison. Only the value "字体" selects an NX
        // font, and any other value, including an empty string or the same word with spaces around
        // it, falls through to a Standard font.
        if((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font2;
            // AddFont registers the font name in the part's font table and returns its index. That
            // index, not the name, is what the lettering style takes.
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        // YPSCOLOR must parse as an integer. That integer is looked up with Colors.Find to get the
        // colour object the lettering style takes.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse (dic["YPSCOLOR"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        // Text height comes from YPSSIZE. The aspect ratio on the next line comes from the key
        // "YPSW/H", which includes the slash.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        // The angle is fixed at 0 so the text is horizontal, and character spacing is fixed at
        // 0.1. Neither can be changed through the dictionary.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        // Passing a null object and a null view sets the origin as a plain point, so the note is
        // not attached to any geometry or view.
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin13);
        // The text is wrapped in a one-element array, so the note gets exactly one line of text.
        draftingNoteBuilder1.Text.TextBlock.SetText(textline);
        NXObject nXObject2;
        // Commit creates the note in workPart. The returned object is kept only in a local, so
        // callers get no handle to the note.
        nXObject2 = draftingNoteBuilder1.Commit();
        // Destroy frees the builder after Commit. The committed note remains in the part.
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteYPS(string text, double gd, double ckb, Dictionary<string, string> dic)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Same as the two-argument overload, except that gd sets the text height and ckb sets the
        // aspect ratio, so YPSSIZE and YPSW/H are not read.
        Point3d origin13 = new Point3d(double.Parse(dic["YPSX"]), double.Parse(dic["YPSY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        // Height and aspect ratio come from the arguments and are passed through unchecked. The
        // remaining style entries are still read from the dictionary exactly as in the other
        // overload.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = gd;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ckb;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin13);
        draftingNoteBuilder1.Text.TextBlock.SetText(textline);
        NXObject nXObject2;
        nXObject2 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteXK(string text,Dictionary<string, string> dic)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Position comes from the XKX and XKY keys, but the font, font type, colour, size and
        // aspect ratio below all come from the YPS keys, so XK notes share the YPS text style.
        Point3d origin14 = new Point3d(double.Parse(dic["XKX"]), double.Parse(dic["XKY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid2 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder2;
        draftingNoteBuilder2 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid2);
        draftingNoteBuilder2.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder2.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder2.Origin.SetInferRelativeToGeometry(true);
        // The same exact comparison with "字体" chooses between an NX font and a Standard font.
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font4;
            font4 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder2.Style.LetteringStyle.GeneralTextFont = font4;
        }
        else
        {
            int font4;
            font4 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder2.Style.LetteringStyle.GeneralTextFont = font4;
        }

        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder2.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder2.Origin.Origin.SetValue(null, nullNXOpen_View, origin14);
        draftingNoteBuilder2.Text.TextBlock.SetText(textline);
        NXObject nXObject3;
        // The note is committed and the builder destroyed in the same order as in AddNoteYPS, and
        // the note object is again not returned.
        nXObject3 = draftingNoteBuilder2.Commit();
        draftingNoteBuilder2.Destroy();

    }
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteYPH(string text, Dictionary<string, string> dic)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Position comes from YPHX and YPHY. Styling is read from the same YPS keys as the other
        // note methods, so only placement differs.
        Point3d origin15 = new Point3d(double.Parse(dic["YPHX"]), double.Parse(dic["YPHY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid3 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder3;
        draftingNoteBuilder3 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid3);
        draftingNoteBuilder3.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder3.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder3.Origin.SetInferRelativeToGeometry(true);
        // The font type again depends on the exact value "字体" in YPSFONTTYPE, with any other value
        // choosing Standard.
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font6;
            font6 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder3.Style.LetteringStyle.GeneralTextFont = font6;
        }
        else
        {
            int font6;
            font6 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder3.Style.LetteringStyle.GeneralTextFont = font6;
        }

        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder3.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder3.Origin.Origin.SetValue(null, nullNXOpen_View, origin15);
        draftingNoteBuilder3.Text.TextBlock.SetText(textline);
        NXObject nXObject4;
        // Commit creates the note, and Destroy on the next line releases the builder, matching the
        // other note methods.
        nXObject4 = draftingNoteBuilder3.Commit();
        draftingNoteBuilder3.Destroy();


    }
    
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteYPS(string text, Dictionary<string, string> dic, int cent)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Apart from the anchor, this overload reads the same keys and builds the note the same
        // way as the first AddNoteYPS.
        Point3d origin13 = new Point3d(double.Parse(dic["YPSX"]), double.Parse(dic["YPSY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // The int is cast straight to AlignmentPosition. C# does not check an int-to-enum cast, so
        // any value is passed to the builder and the caller must supply one of the enum's defined
        // values. A value equal to MidCenter gives the same placement as the fixed overload.
        draftingNoteBuilder1.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        // As in the fixed-anchor overload, height and aspect ratio are parsed from YPSSIZE and
        // YPSW/H.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin13);
        draftingNoteBuilder1.Text.TextBlock.SetText(textline);
        NXObject nXObject2;
        nXObject2 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteXK(string text, Dictionary<string, string> dic, int cent)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Uses the same XKX and XKY position keys as the fixed-anchor AddNoteXK. The only
        // difference is that the caller chooses the anchor.
        Point3d origin14 = new Point3d(double.Parse(dic["XKX"]), double.Parse(dic["XKY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid2 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder2;
        draftingNoteBuilder2 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid2);
        // The unchecked cast works as in AddNoteYPS with cent, so the chosen anchor decides which
        // point of the text block sits at (XKX, XKY).
        draftingNoteBuilder2.Origin.Anchor =(OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder2.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder2.Origin.SetInferRelativeToGeometry(true);
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font4;
            font4 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder2.Style.LetteringStyle.GeneralTextFont = font4;
        }
        else
        {
            int font4;
            font4 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder2.Style.LetteringStyle.GeneralTextFont = font4;
        }

        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder2.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder2.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder2.Origin.Origin.SetValue(null, nullNXOpen_View, origin14);
        draftingNoteBuilder2.Text.TextBlock.SetText(textline);
        NXObject nXObject3;
        nXObject3 = draftingNoteBuilder2.Commit();
        draftingNoteBuilder2.Destroy();

    }
    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="dic">文字参数</param>
    public void AddNoteYPH(string text, Dictionary<string, string> dic, int cent)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // Uses the same YPHX and YPHY position keys as the fixed-anchor AddNoteYPH, with the
        // anchor supplied by the caller.
        Point3d origin15 = new Point3d(double.Parse(dic["YPHX"]), double.Parse(dic["YPHY"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid3 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder3;
        draftingNoteBuilder3 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid3);
        // The same unchecked cast as the other cent overloads is used. It is set before the
        // origin, which the builder then reads relative to this anchor.
        draftingNoteBuilder3.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder3.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder3.Origin.SetInferRelativeToGeometry(true);
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font6;
            font6 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder3.Style.LetteringStyle.GeneralTextFont = font6;
        }
        else
        {
            int font6;
            font6 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder3.Style.LetteringStyle.GeneralTextFont = font6;
        }

        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder3.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder3.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder3.Origin.Origin.SetValue(null, nullNXOpen_View, origin15);
        draftingNoteBuilder3.Text.TextBlock.SetText(textline);
        NXObject nXObject4;
        nXObject4 = draftingNoteBuilder3.Commit();
        draftingNoteBuilder3.Destroy();


    }

    /// <summary>
    /// 添加文字
    /// </summary>
    /// <param name="text">文字内容</param>
    /// <param name="point">文字起点</param>
    public void AddNote(string text, Point3d point,Dictionary<string, string> dic)
    {
        // ----------------------------------------------
        //   Menu: 插入(S)->注释(A)->注释(O)...
        // ----------------------------------------------
        string[] textline = new string[] { text };
        // The position comes from the point argument, including its Z value, instead of dictionary
        // keys. The dictionary is still needed for YPSFONTTYPE, YPSFONT, YPSCOLOR, YPSSIZE and
        // YPSW/H.
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if ((string)dic["YPSFONTTYPE"] == "字体")
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2;
            font2 = workPart.Fonts.AddFont(dic["YPSFONT"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["YPSCOLOR"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSSIZE"]); ;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSW/H"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        // ----------------------------------------------
        //   Dialog Begin 注释
        // ----------------------------------------------
        NXOpen.View nullNXOpen_View = null;
        // The caller's point is used as given and is centred by the MidCenter anchor, just as the
        // dictionary coordinates are in the other fixed-anchor methods.
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(textline);
        NXObject nXObject2;
        // Commit adds the note to workPart, and Destroy then releases the builder. No reference to
        // the note is returned.
        nXObject2 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
}
