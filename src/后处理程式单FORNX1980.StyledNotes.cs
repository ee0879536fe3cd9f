public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Copies srcPath into tarPath. A single file lands directly in tarPath. A folder is recreated
    /// under tarPath by its own name, its matching top-level files are copied in, and each
    /// subfolder is then handled by a recursive call. Existing target files are overwritten, and a
    /// path that is neither an existing file nor an existing folder is ignored.
    /// </summary>
    public void CopyFolder(string srcPath, string tarPath, string pattern)
    {
        // In the file branch, pattern is not consulted, so a file path is copied whatever its name
        // is.
        if (System.IO.File.Exists(srcPath))
        {
            // Keeps the text after the last backslash. For example, "C:\a\b.txt" has LastIndexOf
            // 4, giving start 5 and length 10-4-1=5, which yields "b.txt". With no backslash,
            // LastIndexOf is -1, so start is 0 and the whole string is kept.
            string srcFileName = srcPath.Substring(srcPath.LastIndexOf("\\") + 1,
                srcPath.Length - srcPath.LastIndexOf("\\") - 1);
            // The target folder is created on demand so File.Copy has a directory to write into.
            // CreateDirectory also makes any missing parent folders.
            if (!(System.IO.Directory.Exists(tarPath)))
                System.IO.Directory.CreateDirectory(tarPath);
            // The overwrite flag is true, so an existing file of the same name is replaced instead
            // of causing an exception.
            System.IO.File.Copy(srcPath, tarPath + "\\" + srcFileName, true);
            // Returning here keeps a file path from falling through to the folder logic below.
            return;
        }
        // A path that is neither an existing file nor an existing folder ends the call without
        // copying or creating anything.
        if (!(System.IO.Directory.Exists(srcPath)))
            return;
        // The folder name is taken the same way as the file name above. With a trailing backslash,
        // as in "C:\a\", start is 5 and length is 0, so the name is empty and the contents go
        // straight into tarPath plus a backslash.
        string folderName = srcPath.Substring(srcPath.LastIndexOf("\\") + 1,
            srcPath.Length - srcPath.LastIndexOf("\\") - 1);
        // For example, srcPath "D:\in\job" and tarPath "E:\out" give "E:\out\job".
        string destfolderdir = tarPath + "\\" + folderName;
        // The destination folder is created before any files are matched, so a folder with no
        // matching files is still recreated, empty, in the copy.
        if (!(System.IO.Directory.Exists(destfolderdir)))
            System.IO.Directory.CreateDirectory(destfolderdir);
        // Pattern filters only the files at this level, for example "*.txt". Subfolders are not
        // matched against it; they are recursed into further down regardless.
        string[] filenames = System.IO.Directory.GetFiles(srcPath, pattern, System.IO.SearchOption.TopDirectoryOnly);
        string srcfile;
        // Each matched file keeps its own name under destfolderdir.
        for (int i = 0; (i < filenames.Length); i = (i + 1))
        {
            srcfile = filenames[i];
            // Same last-backslash extraction as above. GetFiles returns full paths, so this leaves
            // just the file name.
            string fileName = srcfile.Substring(srcfile.LastIndexOf("\\") + 1,
                srcfile.Length - srcfile.LastIndexOf("\\") - 1);
            // Overwrite is true here as well, so running the copy again refreshes the files
            // already in place.
            System.IO.File.Copy(srcfile, ((destfolderdir + "\\") + fileName), true);
        }

        // Subfolders are listed from srcPath itself. Only each one's Name is used below, and its
        // source path is rebuilt from srcPath plus that name.
        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(srcPath);
        System.IO.DirectoryInfo[] subs = dir.GetDirectories();
        // Each subfolder is passed with the copied folder as its target, and the recursive call then
        // appends the subfolder name as folderName.
        foreach (System.IO.DirectoryInfo subdir in subs)
            CopyFolder(((srcPath + "\\") + subdir.Name), destfolderdir, pattern);
    }

    /// <summary>
    /// Creates one line in the work part for each Linepoint, running from starpoint to endpoint.
    /// All the new lines are then restyled together in one display modification.
    /// </summary>
    public void Createline(System.Collections.Generic.List<Linepoint> points)
    {
        // The created lines are collected so the style can be applied in a single Apply call after
        // every line exists.
        System.Collections.Generic.List<NXOpen.Line> linelist = new System.Collections.Generic.List<NXOpen.Line>();
        NXOpen.Line line;
        foreach (Linepoint i in points)
        {
            // The Linepoint coordinates are passed to CreateLine exactly as they are stored.
            line = ((NXOpen.BasePart)workPart).Curves.CreateLine(i.starpoint, i.endpoint);
            linelist.Add(line);
        }

        NXOpen.DisplayModification displayModification1;
        // The display modification comes from the session's display manager and is disposed once
        // it has been applied.
        displayModification1 = session.DisplayManager.NewDisplayModification();

        displayModification1.ApplyToAllFaces = true;
        displayModification1.ApplyToOwningParts = false;
        // Every created line gets width One and color number 134.
        displayModification1.NewWidth = NXOpen.DisplayableObject.ObjectWidth.One;
        displayModification1.NewColor = 134;
        displayModification1.Apply(linelist.ToArray());
        // The modification object is released after Apply, while the lines keep the width and
        // color it set.
        displayModification1.Dispose();
    }
    /// <summary>
    /// Places a one-line drafting note showing text at the X and Y held in YPSPosArray11 and
    /// YPSPosArray12, with Z fixed at 0. The note is centered on that point and styled from the
    /// YPS-prefixed entries. A missing key throws KeyNotFoundException. A value double.Parse cannot
    /// read throws FormatException, and it reads numbers with the current culture's decimal
    /// separator.
    /// </summary>
    public void AddNoteYPS(string text, System.Collections.Generic.Dictionary<string, string> dic)
    {
        // SetText takes an array of lines; this note always has exactly one.
        string[] strArray1 = new string[]{text};
        NXOpen.Point3d point1;
        point1 = default(NXOpen.Point3d);
        // For example, "120.5" and "80" give the origin (120.5, 80, 0).
        point1.X = double.Parse(dic["YPSPosArray11"]);
        point1.Y = double.Parse(dic["YPSPosArray12"]);
        point1.Z = 0;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        // With a null drafting aid, the builder makes a new note instead of editing an existing
        // one.
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // With MidCenter, the middle of the text block sits on point1.
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // When YPSFontTypeArray equals this literal, the font named in YPSFontArray is added as an
        // Nx font; any other value adds it as a Standard font. AddFont returns the font index that
        // the lettering style uses.
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        // YPSColorArray is parsed as an integer color number and looked up in the work part's
        // colors.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        // Text size comes from YPSFontSizeArray and the aspect ratio from YPSBCBArray, while
        // character spacing is fixed at 0.1 and the angle at 0.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        // The null object and null view leave the origin as a plain point, tied to no geometry or
        // view.
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        // Commit creates the note in the work part. Destroy must come after Commit, because
        // destroying first would leave nothing to commit.
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Same as the first AddNoteYPS, except that text height gd and aspect ratio ckb are supplied
    /// by the caller. The position, font and color still come from the YPS entries.
    /// </summary>
    public void AddNoteYPS(string text, double gd, double ckb, System.Collections.Generic.Dictionary<string, string> dic)
    {
        string[] strArray1 = new string[]{text};
        NXOpen.Point3d point1;
        point1 = default(NXOpen.Point3d);
        point1.X = double.Parse(dic["YPSPosArray11"]);
        point1.Y = double.Parse(dic["YPSPosArray12"]);
        point1.Z = 0;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        // Gd and ckb are used as given, so no parsing or key lookup happens for size and aspect
        // ratio.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = gd;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ckb;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Places a note at the point held in XKPosArray11 and XKPosArray12, centered MidCenter. Only
    /// the position keys differ from AddNoteYPS; every style setting is read from the YPS-prefixed
    /// entries.
    /// </summary>
    public void AddNoteXK(string text, System.Collections.Generic.Dictionary<string, string> dic)
    {
        string[] strArray1 = new string[]{text};
        NXOpen.Point3d point1;
        point1 = default(NXOpen.Point3d);
        point1.X = double.Parse(dic["XKPosArray11"]);
        point1.Y = double.Parse(dic["XKPosArray12"]);
        point1.Z = 0;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // The style keys here are the YPS ones, so XK notes share font, color, size and aspect
        // ratio with YPS notes.
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Places a note at the point held in YPHPosArray11 and YPHPosArray12, centered MidCenter, with
    /// all styling taken from the YPS-prefixed entries like the other note methods.
    /// </summary>
    public void AddNoteYPH(string text, System.Collections.Generic.Dictionary<string, string> dic)
    {
        string[] strArray1 = new string[]{text};
        NXOpen.Point3d point1;
        point1 = default(NXOpen.Point3d);
        point1.X = double.Parse(dic["YPHPosArray11"]);
        point1.Y = double.Parse(dic["YPHPosArray12"]);
        point1.Z = 0;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // Font type, font, color, size and aspect ratio are all read from YPS entries, not YPH
        // ones.
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Like the first AddNoteYPS, but the caller chooses the anchor through cent instead of the
    /// fixed MidCenter.
    /// </summary>
    public void AddNoteYPS(string text, System.Collections.Generic.Dictionary<string, string> dic, int cent)
    {
        string[] strArray1 = new string[]{text};
        // The constructor gives the same point as the field-by-field form: X and Y from the YPS
        // position keys, Z at 0.
        NXOpen.Point3d point1 = new NXOpen.Point3d(double.Parse(dic["YPSPosArray11"]),
            double.Parse(dic["YPSPosArray12"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // Cent is cast straight to AlignmentPosition, so the caller passes that enum's numeric
        // value and the note is aligned to point1 by that anchor.
        draftingNoteBuilder1.Origin.Anchor = ((NXOpen.Annotations.OriginBuilder.AlignmentPosition)(cent));
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Like AddNoteXK, with the anchor chosen by cent. The position comes from the XK keys and the
    /// style from the YPS keys.
    /// </summary>
    public void AddNoteXK(string text, System.Collections.Generic.Dictionary<string, string> dic, int cent)
    {
        string[] strArray1 = new string[] {text};
        NXOpen.Point3d point1 = new NXOpen.Point3d(double.Parse(dic["XKPosArray11"]),
            double.Parse(dic["XKPosArray12"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // The same direct cast of cent to the anchor enum as in the YPS overload.
        draftingNoteBuilder1.Origin.Anchor = ((NXOpen.Annotations.OriginBuilder.AlignmentPosition)(cent));
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Like AddNoteYPH, with the anchor chosen by cent. The position comes from the YPH keys and
    /// the style from the YPS keys.
    /// </summary>
    public void AddNoteYPH(string text, System.Collections.Generic.Dictionary<string, string> dic, int cent)
    {
        string[] strArray1 = new string[]{text};
        NXOpen.Point3d point1 = new NXOpen.Point3d(double.Parse(dic["YPHPosArray11"]),
            double.Parse(dic["YPHPosArray12"]), 0);
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = ((NXOpen.BasePart)workPart).Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // The same direct cast of cent to the anchor enum as the other cent overloads.
        draftingNoteBuilder1.Origin.Anchor = ((NXOpen.Annotations.OriginBuilder.AlignmentPosition)(cent));
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["YPSFontTypeArray"] == "明体")
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }
        else
        {
            int font2 = ((NXOpen.BasePart)workPart).Fonts.AddFont(dic["YPSFontArray"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = font2;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = ((NXOpen.BasePart)workPart).Colors.Find(int.Parse(dic["YPSColorArray"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = (double)0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["YPSFontSizeArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["YPSBCBArray"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = (double)0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder1.Origin.Origin.SetValue((NXOpen.DisplayableObject)null, view1, point1);
        draftingNoteBuilder1.Text.TextBlock.SetText(strArray1);
        NXOpen.NXObject nXObject1;
        // As in every note method, the builder is destroyed only after Commit has created the
        // note.
        nXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
}
