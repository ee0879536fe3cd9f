/*
 * Copies files or whole folder trees filtered by a search pattern, draws NX line curves with one
 * shared display style, and places text notes in the work part. CopyFolder calls itself for each
 * subfolder so the source tree is rebuilt under the target. Createline creates every line first
 * and then restyles them all in one pass. Both AddNote overloads set up a DraftingNoteBuilder,
 * commit it and destroy it; they differ in how the anchor and fonts are chosen.
 */
using NXOpen;
using NXOpen.Annotations;
using System;
using System.Collections.Generic;
using System.IO;

public partial class 后处理程式单FORNX1872
{

    /// <summary>
    /// A file path is copied straight into tarPath; a folder is rebuilt as tarPath\&lt;folder
    /// name&gt; holding only files that match pattern; a path that is neither returns with nothing
    /// done.
    /// </summary>
    public void CopyFolder(string srcPath, string tarPath, string pattern)
    {
        if (File.Exists(srcPath))
        {
            // Keeps the text after the last backslash, so "C:\a\b.txt" gives "b.txt"; with no
            // backslash LastIndexOf returns -1 and the whole string is kept.
            string name = srcPath.Substring(srcPath.LastIndexOf('\\') + 1, srcPath.Length - srcPath.LastIndexOf('\\') - 1);
            //　创建目标文件夹　　     
            if (!Directory.Exists(tarPath))
            {
                Directory.CreateDirectory(tarPath);
            }
            string tp = tarPath + '\\' + name;
            // Overwrite is true, so an existing file of the same name is replaced.
            File.Copy(srcPath, tp, true);
            return;
        }
        if (!Directory.Exists(srcPath))
        {
            return;
        }
        string folderName = srcPath.Substring(srcPath.LastIndexOf('\\') + 1, srcPath.Length - srcPath.LastIndexOf('\\') - 1);
        // This folder is created before any file is matched, so every source subfolder gets a
        // target folder even when none of its files match.
        if (!Directory.Exists(tarPath + '\\' + folderName))
        {
            Directory.CreateDirectory(tarPath + '\\' + folderName);
        }

        // 拷贝指定类型的文件
        string[] files = Directory.GetFiles(srcPath, pattern,
                SearchOption.TopDirectoryOnly);
        // Only matches directly in srcPath are collected and copied into tarPath\folderName;
        // subfolders are handled by the recursion below.
        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i];
            string name1 = file.Substring(file.LastIndexOf('\\') + 1, file.Length - file.LastIndexOf('\\') - 1);
            String tarFile = tarPath + '\\' + folderName + '\\' + name1;
            // Overwrite is true here too, so running the copy again replaces earlier copies.
            File.Copy(file, tarFile, true);
        }

        // 子文件夹处理
        DirectoryInfo di = new DirectoryInfo(srcPath);
        DirectoryInfo[] dirSons = di.GetDirectories();
        foreach (DirectoryInfo dir in dirSons)
        {
            // The recursion targets tarPath\folderName, so each subfolder lands inside the copied
            // folder under its own name.
            this.CopyFolder(srcPath + '\\' + dir.Name, tarPath + '\\' + folderName, pattern);
        }
    }

    #region 生曲线
    /// <summary>
    /// Each Linepoint gives one line from starpoint to endpoint; an empty list creates no lines.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        List<Line> lineArray = new List<Line>();

        foreach (var item in points)
        {
            Line createLine = WorkPart.Curves.CreateLine(item.starpoint, item.endpoint);
            lineArray.Add(createLine);
        }

        // The lines get their style afterwards from a single display modification: width One and
        // colour index 134. It applies only to these objects, not to the parts that own them.
        DisplayModification displayModification1;
        displayModification1 = nxSession.DisplayManager.NewDisplayModification();
        displayModification1.ApplyToAllFaces = true;
        displayModification1.ApplyToOwningParts = false;
        displayModification1.NewWidth = NXOpen.DisplayableObject.ObjectWidth.One;
        displayModification1.NewColor = 134;
        DisplayableObject[] objects1 = lineArray.ToArray();
        displayModification1.Apply(objects1);
        // Dispose runs after Apply and frees the modification object; the lines keep the new width
        // and colour.
        displayModification1.Dispose();


    }
    #endregion
    #region 注释
    /// <summary>
    /// Places a single-line note centred on point in the XY plane. A font value of 1 selects
    /// Gothic421BT-Roman and any other value selects century_gothic; only the chosen font is added
    /// to the part.
    /// </summary>
    public void AddNote(string text, Point3d point, double size, int font, double ar)
    {

        string[] fd = new string[1];
        fd[0] = text;
        SimpleDraftingAid nullNXOpen_Annotations_SimpleDraftingAid = null;
        DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = WorkPart.Annotations.CreateDraftingNoteBuilder(nullNXOpen_Annotations_SimpleDraftingAid);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        bool boldtext = font == 1;
        if (boldtext)
        {
            int boldfontnumber = WorkPart.Fonts.AddFont("Gothic421BT-Roman", NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = boldfontnumber;
        }
        else
        {
            int fontnumber = WorkPart.Fonts.AddFont("century_gothic", NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = fontnumber;
        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = WorkPart.Colors.Find("White");
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        // Only this overload sets the character spacing, to 0.1; the other keeps the builder
        // default.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        View nullNXOpen_View = null;
        // No view is passed, so the origin comes from point alone.
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(fd);
        NXOpen.NXObject nXObject1;
        // Commit creates the note and the returned object is not used; Destroy then frees the
        // builder, and it must come after Commit.
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();


    }
    /// <summary>
    /// Works like the first overload, but the anchor is pos cast to AlignmentPosition, so pos must
    /// be a defined value of that enum.
    /// </summary>
    public void AddNote(string text, Point3d point, double size, int font, double ar, int pos)
    {

        string[] fd = new string[1];
        fd[0] = text;
        SimpleDraftingAid nullNXOpen_Annotations_SimpleDraftingAid = null;
        DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = WorkPart.Annotations.CreateDraftingNoteBuilder(nullNXOpen_Annotations_SimpleDraftingAid);
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // Both fonts are added to the part on every call, even though only one is used.
        int boldfontnumber = WorkPart.Fonts.AddFont("Gothic421BT-Roman", NXOpen.FontCollection.Type.Nx);
        int fontnumber = WorkPart.Fonts.AddFont("century_gothic", NXOpen.FontCollection.Type.Nx);
        bool boldtext = font == 1;
        if (boldtext)
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = boldfontnumber;
        }
        else
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = fontnumber;
        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = WorkPart.Colors.Find("White");
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(fd);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();


    }
    #endregion
}
