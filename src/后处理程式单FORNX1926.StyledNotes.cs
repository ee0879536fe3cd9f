/*
 * Copies files and folder trees on disk, and draws lines and text notes in the NX work part.
 * CopyFolder either copies one file into a target folder, or rebuilds a source folder under the
 * target with the same name. In the folder case it copies only the files that match a search
 * pattern and recurses into every subfolder. Createline builds one line per point pair, then
 * restyles all of them in a single display edit. Each AddNote method reads its position and
 * lettering style from a string dictionary, fills a drafting-note builder, commits it and destroys
 * the builder; the methods differ only in which position keys they read and whether size, aspect
 * ratio or anchor come from arguments. All drawing methods act on the class's workPart, so it must
 * be set before they are called.
 */
using System;

using System.Collections.Generic;

using NXOpen;

using NXOpen.Annotations;

using NXOpen.UF;

using System.IO;



using NXOpen.Utilities;



public partial class 后处理程式单FORNX1926

{
    //生成路径

    public void CopyFolder(string srcPath, string tarPath, string pattern)

    {

        // A path naming an existing file takes the single-file branch and returns early. Folders
        // never satisfy File.Exists, so they fall through to the folder copy below.
        bool emterflag = File.Exists(srcPath);



        if (emterflag)
        {

            // Keeps the text after the last backslash. For C:\a\b.txt, LastIndexOf gives 4, so
            // Substring(5, 10 - 4 - 1) yields b.txt. With no backslash, LastIndexOf is -1 and the
            // whole string is kept.
            string emterFile = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);



            // The target folder is created first because File.Copy does not create missing
            // directories and would throw.
            if (!Directory.Exists(tarPath))

            {



                Directory.CreateDirectory(tarPath);



            }



            string savefileName = tarPath + "\\" + emterFile;

            // Overwrite is true, so a same-named file already in the target is replaced instead of
            // raising an IOException.
            File.Copy(srcPath, savefileName, true);

            return;

        }



        // A path that is neither an existing file nor an existing folder is ignored without any
        // error being reported.
        if (!Directory.Exists(srcPath))

        {

            return;

        }



        #region  设定文件夹路径关系



        // The source folder's own name is reused so the copy keeps it: copying D:\src\job into
        // E:\out produces E:\out\job.
        string fileName = srcPath.Substring(srcPath.LastIndexOf("\\") + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);

        string saveName = tarPath + "\\" + fileName;



        #endregion

        #region Copy Directory



        // CreateDirectory builds every missing level of the path, so tarPath itself is created
        // here too when absent.
        if (!Directory.Exists(saveName))

        {



            Directory.CreateDirectory(saveName);



        }



        // TopDirectoryOnly returns matching files from this folder only. Each file is copied
        // into saveName by file name. Subfolders are handled by the recursion below.
        string[] fileList = System.IO.Directory.GetFiles(srcPath, pattern, System.IO.SearchOption.TopDirectoryOnly); //只取当前文件夹下的文件，子文件夹由下方递归处理



        string[] files1 = fileList;



        for (int i = 0; i < files1.Length; i++)

        {

            string file = files1[i];

            string endpath = file.Substring(file.LastIndexOf("\\") + 1, file.Length - file.LastIndexOf("\\") - 1);



            // This is saveName plus the file's bare name, so every matching file lands directly
            // inside the copied folder.
            string foldp = tarPath + "\\" + fileName + "\\" + endpath;



            File.Copy(file, foldp, true);

        }



        System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(srcPath);



        // Subfolders are listed without the pattern, so every folder is walked. A folder holding
        // no matching file is still recreated, empty, because each call creates saveName before
        // filtering.
        System.IO.DirectoryInfo[] subDirs = dirInfo.GetDirectories();





        var subDirs1 = subDirs;



        // Each subfolder is then copied by a recursive call whose target is saveName, so it
        // lands inside the copied folder, using the same pattern.
        for (int j = 0; j < subDirs1.Length; j++)

        {

            var dir = subDirs1[j];



            // In the nested call the subfolder's name becomes fileName, so D:\src\job\sub is
            // copied to E:\out\job\sub.
            CopyFolder(srcPath + "\\" + dir.Name, saveName, pattern);

        }

        #endregion



    }

    //生成线

    public void Createline(List<Linepoint> points)
    {
        // Collects the new lines so that one display modification can restyle all of them after
        // the loop.
        List<NXOpen.Line> lines = new List<NXOpen.Line>();

        foreach (var item in points)
        {

            // Each Linepoint becomes its own line in the work part, from starpoint to endpoint.
            NXOpen.Line line = workPart.Curves.CreateLine(item.starpoint, item.endpoint);

            lines.Add(line);





        }

        NXOpen.DisplayModification displayModification1;

        // Width One and color index 134 are applied to every created line through one Apply call,
        // not set line by line.
        displayModification1 = session.DisplayManager.NewDisplayModification();

        displayModification1.ApplyToAllFaces = true;

        displayModification1.ApplyToOwningParts = false;

        displayModification1.NewWidth = NXOpen.DisplayableObject.ObjectWidth.One;

        displayModification1.NewColor = 134;

        NXOpen.DisplayableObject[] objects1 = new NXOpen.DisplayableObject[0];

        objects1 = lines.ToArray();

        displayModification1.Apply(objects1);

        // Dispose releases only the modification object; the width and color already applied stay
        // on the lines.
        displayModification1.Dispose();

    }

    /// <summary>
    /// Places a one-line note at the YP-X, YP-Y position, styled entirely from dic. A missing key
    /// throws KeyNotFoundException, and a non-numeric value throws FormatException from
    /// Double.Parse or Int32.Parse. Both happen before Commit, so no note is created.
    /// </summary>
    public void AddNoteYPS(string text, Dictionary<string, string> dic)

    {

        // SetText takes the note's lines as an array, so the text is wrapped as a one-element
        // array.
        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        // Double.Parse uses the current culture, so stored numbers must use its decimal separator;
        // 12.5 fails where a comma is the separator.
        origin1.X = Double.Parse(dic["YP-X"]);

        origin1.Y = Double.Parse(dic["YP-Y"]);

        // Z is fixed at 0 so the note lies in the XY plane chosen on the builder below.
        origin1.Z = 0;



        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        // Passing a null drafting aid makes the builder create a new note instead of editing an
        // existing one.
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        // MidCenter puts the middle of the text block on the origin, so the note is centered on
        // YP-X, YP-Y.
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;







        // Only the exact, case-sensitive value TrueType loads the font as Standard; any other
        // value, including truetype, loads it as an NX font. AddFont returns the font's index in
        // the part, which GeneralTextFont takes.
        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }







        // wenzi-color holds a color number; Colors.Find turns it into the part's color object for
        // the lettering.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        // Height and aspect ratio come from wenzi-size and yp-prop; the overload taking gd and ckb
        // replaces only these two.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        // Commit creates the note in the work part. Destroy must come after it, because destroying
        // first discards the builder's settings without producing a note.
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();

    }



    /// <summary>
    /// Same as the two-argument AddNoteYPS, except text height comes from gd and aspect ratio from
    /// ckb instead of wenzi-size and yp-prop. Position, font and color are still read from dic, so
    /// those keys must exist.
    /// </summary>
    public void AddNoteYPS(string text, double gd, double ckb, Dictionary<string, string> dic)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["YP-X"]);

        origin1.Y = Double.Parse(dic["YP-Y"]);

        origin1.Z = 0;



        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        // gd and ckb reach the builder unchanged, with no range check in this method.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = gd;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ckb;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();

    }



    /// <summary>
    /// Same note recipe as AddNoteYPS, but positioned by the XK-X and XK-Y keys with a fixed
    /// MidCenter anchor.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["XK-X"]);

        origin1.Y = Double.Parse(dic["XK-Y"]);

        origin1.Z = 0;



        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        // The aspect ratio is read from the same yp-prop key the YP notes use, so XK text shares
        // that ratio.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();



    }



    /// <summary>
    /// Places the note at YPH-X, YPH-Y with the same style keys as the other notes; the YP, XK and
    /// YPH methods differ only in which position pair they read.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["YPH-X"]);

        origin1.Y = Double.Parse(dic["YPH-Y"]);

        origin1.Z = 0;





        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        // Aspect ratio again comes from yp-prop, shared with the YP and XK notes.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();



    }





    /// <summary>
    /// Adds an anchor choice: cent picks which point of the text block lands on YP-X, YP-Y, instead
    /// of always MidCenter.
    /// </summary>
    public void AddNoteYPS(string text, Dictionary<string, string> dic, int cent)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["YP-X"]);

        origin1.Y = Double.Parse(dic["YP-Y"]);

        origin1.Z = 0;





        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        // The int cast does no range check, so any value is passed to NX as is. Passing
        // (int)OriginBuilder.AlignmentPosition.MidCenter reproduces the two-argument overload
        // exactly.
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)cent; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();

    }



    /// <summary>
    /// XK counterpart of the anchored overload: XK-X, XK-Y position with a caller-chosen anchor,
    /// and the rest styled from dic.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic, int cent)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["XK-X"]);

        origin1.Y = Double.Parse(dic["XK-Y"]);

        origin1.Z = 0;





        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        // As in the YP version, cent is cast straight to the alignment enum without validation.
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)cent; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();



    }



    /// <summary>
    /// YPH counterpart with a caller-chosen anchor; everything else matches the two-argument
    /// AddNoteYPH.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic, int cent)

    {

        string[] str = { text };

        NXOpen.Point3d origin1 = new NXOpen.Point3d();

        origin1.X = Double.Parse(dic["YPH-X"]);

        origin1.Y = Double.Parse(dic["YPH-Y"]);

        origin1.Z = 0;





        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;



        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;

        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);



        // The anchor from cent decides which text point sits on YPH-X, YPH-Y.
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)cent; //锚点对齐



        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;



        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);





        NXOpen.View nullNXOpen_View = null;





        if (dic["wenzi-font"] == "TrueType")

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }

        else

        {

            int font1 = workPart.Fonts.AddFont(dic["wenzi-fontname"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font1;

        }





        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["wenzi-color"]));



        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;



        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["wenzi-size"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["yp-prop"]);

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;



        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, origin1);

        draftingNoteBuilder1.Text.TextBlock.SetText(str);



        NXOpen.NXObject nXObject1;

        nXObject1 = draftingNoteBuilder1.Commit();

        // The builder is destroyed after Commit; the note it produced stays in the work part.
        draftingNoteBuilder1.Destroy();



    }





}
