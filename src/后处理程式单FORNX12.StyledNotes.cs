/*
 * Copies files or folder trees on disk, and creates lines and drafting notes in the NX work part.
 * CopyFolder walks a source folder recursively and copies each file that matches a pattern into a
 * matching target tree. Createline turns a list of start/end point pairs into lines and restyles
 * all of them with one display modification. Every AddNote method builds a one-line drafting note
 * in the same fixed order: create a builder, set the origin, plane, font, colour and lettering
 * from a string dictionary, set the text, Commit, then Destroy. The variants differ only in where
 * the origin, text size, aspect ratio and anchor come from, and all of them rely on the shared
 * workPart field.
 */
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Annotations;
using System.Security;
using NXOpen.UF;
using System.Collections.Generic;
using Microsoft.Win32;
using NXOpen.Utilities;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using Resources2;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Copies srcPath into tarPath. A file is copied straight into tarPath. A folder is recreated
    /// as tarPath\name together with its whole subtree. The pattern filters only files found inside
    /// folders, and existing target files are overwritten.
    /// </summary>
    public void CopyFolder(string srcPath, string tarPath, string pattern)
    {
        // The file check comes first, so a path that names a file never reaches the folder branch.
        // A path that is neither a file nor a folder falls through both branches, and nothing
        // happens.
        bool isfile_s = File.Exists(srcPath);
        string dpath = "";
        string spath = "";
        if (isfile_s)
        {
            // Takes the text after the last backslash. For example, "D:\cfg\post.txt" gives
            // "post.txt". A path with no backslash makes LastIndexOf return -1, so the whole
            // string is used as the name.
            dpath = srcPath.Substring(srcPath.LastIndexOf('\\') + 1, srcPath.Length - srcPath.LastIndexOf('\\') - 1);
            // File.Copy fails if the target folder does not exist, so the folder is created first.
            if (!Directory.Exists(tarPath))
            {
                Directory.CreateDirectory(tarPath);
            }
            // The third argument, true, overwrites a file of the same name. The pattern is not
            // applied on this path.
            File.Copy(srcPath, tarPath + '\\' + dpath,true);
        }
        else if (Directory.Exists(srcPath))
        {
            // Takes the folder's own name. For example, "D:\post\cfg" gives "cfg", so the contents
            // go to tarPath\cfg rather than straight into tarPath.
            spath = srcPath.Substring(srcPath.LastIndexOf('\\') + 1, srcPath.Length - srcPath.LastIndexOf("\\") - 1);
            // CreateDirectory also creates any missing parent folders. The target folder is
            // therefore created even when no file in the source matches the pattern.
            if (!Directory.Exists(tarPath + '\\' + spath))
            {
                Directory.CreateDirectory(tarPath + '\\' + spath);
            }

            string[] files;
            // TopDirectoryOnly returns files from this level only. Each one is copied into
            // tarPath\spath below; subfolders are handled by the recursion.
            files = Directory.GetFiles(srcPath, pattern, SearchOption.TopDirectoryOnly);

            foreach (string i in files)
            {
                // Takes the bare file name, which is appended to the target folder below.
                string name = i.Substring(i.LastIndexOf(@"\") + 1, i.Length - i.LastIndexOf(@"\") - 1);
                string tar_file_path = tarPath + '\\' + spath;
                // Overwrite is on, so running the copy again replaces earlier copies instead of
                // throwing.
                File.Copy(i, tar_file_path + '\\' + name, true);
            }

            // Subfolders are listed without the pattern, so every subfolder is visited and
            // recreated, even if it holds no matching file.
            DirectoryInfo dir_s = new DirectoryInfo(srcPath);
            DirectoryInfo[] dir = dir_s.GetDirectories();
            DirectoryInfo[] array = dir;
            foreach (DirectoryInfo info in array)
            {
                // The recursion target is tarPath\spath. The recursive call then appends the
                // subfolder's own name, so a subfolder sub lands at tarPath\spath\sub, and its
                // files are copied there once.
                CopyFolder(srcPath + '\\' + info.Name, tarPath + '\\' + spath, pattern);
            }
        }
    }

    /// <summary>
    /// Creates one line in workPart for each Linepoint, from starpoint to endpoint, then gives all
    /// new lines width One and colour 134. The lines are created in list order.
    /// </summary>
    public void Createline(List<Linepoint> points)
    {
        var list = new List<Line>();
        foreach (Linepoint point in points)
        {
            // Each line is created and added to the work part before any styling happens. If a
            // later creation throws, the lines already made stay unstyled.
            Line line = workPart.Curves.CreateLine(point.starpoint, point.endpoint);
            list.Add(line);
        }

        // A single DisplayModification covers the whole batch. One Apply call then restyles every
        // line, instead of one call per line.
        DisplayModification displayModification = NxSession.DisplayManager.NewDisplayModification();
        displayModification.ApplyToAllFaces = true;
        // ApplyToOwningParts is false, so the change is made only to the objects passed to Apply.
        displayModification.ApplyToOwningParts = false;
        displayModification.NewWidth = DisplayableObject.ObjectWidth.One;
        displayModification.NewColor = 134;
        // The Line objects are stored as DisplayableObject, which is the array type that Apply
        // takes.
        DisplayableObject[] objects = list.ToArray();
        displayModification.Apply(objects);
        // The modification object is released after it is used and is not kept for later calls.
        displayModification.Dispose();
    }

    /// <summary>
    /// Places the note text at an X/Y position read from the dictionary, with Z set to zero and the
    /// anchor at the middle centre. Font, colour, size and aspect ratio also come from the
    /// dictionary. Any missing key throws KeyNotFoundException before the builder is committed.
    /// </summary>
    public void AddNoteYPS(string text, Dictionary<string, string> dic)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = default(Point3d);
        // double.Parse uses the current culture, so a value such as "12.5" may fail or be read
        // differently where the comma is the decimal separator. Text that is not a number throws
        // FormatException.
        point3d.X = double.Parse(dic[StringTable.cCl7oumwfb(9706)]);
        point3d.Y = double.Parse(dic[StringTable.cCl7oumwfb(9718)]);
        point3d.Z = 0.0;
        var simpleDraftingAid = (SimpleDraftingAid)null;
        // Passing a null drafting aid makes the builder create a new note instead of editing an
        // existing one.
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        draftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        // When the dictionary entry equals the compared value, the font is registered as an NX
        // font. Any other value, including an empty one, uses a Standard font. In both cases the
        // same dictionary entry gives the font name.
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            // AddFont returns the font's index in the part's font table, and the lettering style
            // uses that index.
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        // The colour comes from parsing the dictionary value as an integer and looking it up in
        // the part's colour table. A value that is not an integer throws FormatException.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        // A fixed spacing factor of 0.1 is used; it is not read from the dictionary.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        // No object and no view are given, so the origin is the plain point built above on the XY
        // plane.
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        // The text is wrapped in a one-element array, so the note always has a single line.
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        // Commit creates the note in the work part. The returned object is not used afterwards.
        var nxobject = draftingNoteBuilder.Commit();
        // The builder is destroyed only after Commit. Destroying it earlier would drop the note
        // before it is created.
        draftingNoteBuilder.Destroy();
    }

    /// <summary>
    /// Same as the first AddNoteYPS, except that the text size is gd and the aspect ratio is ckb,
    /// taken from the arguments. Position, font and colour are still read from the dictionary.
    /// </summary>
    public void AddNoteYPS(string text, double gd, double ckb, Dictionary<string, string> dic)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = default(Point3d);
        point3d.X = double.Parse(dic[StringTable.cCl7oumwfb(9706)]);
        point3d.Y = double.Parse(dic[StringTable.cCl7oumwfb(9718)]);
        point3d.Z = 0.0;
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        draftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        // gd is passed straight through without any range check, so the caller must supply a size
        // the builder accepts.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = gd;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ckb;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// Builds the note the same way as AddNoteYPS but reads its X and Y from a different pair of
    /// dictionary keys. The two note types can therefore sit at different positions while sharing
    /// font, colour and size settings.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = default(Point3d);
        point3d.X = double.Parse(dic[StringTable.cCl7oumwfb(9748)]);
        point3d.Y = double.Parse(dic[StringTable.cCl7oumwfb(9758)]);
        point3d.Z = 0.0;
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        draftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// Same sequence as AddNoteXK, but X and Y come from a third pair of dictionary keys. All other
    /// lettering settings come from the same keys the other note methods use.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = default(Point3d);
        point3d.X = double.Parse(dic[StringTable.cCl7oumwfb(9768)]);
        point3d.Y = double.Parse(dic[StringTable.cCl7oumwfb(9780)]);
        point3d.Z = 0.0;
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        draftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// Same as the first AddNoteYPS, except that the caller chooses the anchor. The integer cent
    /// sets which point of the text box is placed at the dictionary position.
    /// </summary>
    public void AddNoteYPS(string text, Dictionary<string, string> dic, int cent)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = new Point3d
        {
            X = double.Parse(dic[StringTable.cCl7oumwfb(9706)]),
            Y = double.Parse(dic[StringTable.cCl7oumwfb(9718)]),
            Z = 0.0
        };
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        // Casting an int to an enum in C# does no range check. Any integer is accepted here, and
        // what an out-of-range value does is left to the builder.
        draftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// AddNoteXK with a caller-chosen anchor. The position keys match the two-argument AddNoteXK,
    /// and cent is cast to the alignment enum without any check.
    /// </summary>
    public void AddNoteXK(string text, Dictionary<string, string> dic, int cent)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = new Point3d
        {
            X = double.Parse(dic[StringTable.cCl7oumwfb(9748)]),
            Y = double.Parse(dic[StringTable.cCl7oumwfb(9758)]),
            Z = 0.0
        };
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        // This is the only difference from the two-argument AddNoteXK: the anchor comes from cent
        // instead of being fixed at MidCenter.
        draftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// AddNoteYPH with a caller-chosen anchor. It reads the same position keys as the two-argument
    /// AddNoteYPH, and all other settings come from the dictionary.
    /// </summary>
    public void AddNoteYPH(string text, Dictionary<string, string> dic, int cent)
    {
        var array = new string[1];
        array[0] = text;
        var point3d = new Point3d
        {
            X = double.Parse(dic[StringTable.cCl7oumwfb(9768)]),
            Y = double.Parse(dic[StringTable.cCl7oumwfb(9780)]),
            Z = 0.0
        };
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        // As in the other anchor overloads, cent is cast straight to AlignmentPosition without
        // validation.
        draftingNoteBuilder.Origin.Anchor = (OriginBuilder.AlignmentPosition)cent;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point3d);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }


    /// <summary>
    /// Places the note at a point supplied by the caller instead of one read from the dictionary.
    /// The point's Z is used as given, while the other overloads always set Z to zero. Font,
    /// colour, size and aspect ratio still come from the dictionary.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic)
    {
        var array = new string[1];
        array[0] = text;
        var simpleDraftingAid = (SimpleDraftingAid)null;
        DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
        draftingNoteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic[StringTable.cCl7oumwfb(7434)] == StringTable.cCl7oumwfb(9730))
        {
            int fontTag = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag;
        }
        else
        {
            int fontTag2 = workPart.Fonts.AddFont(dic[StringTable.cCl7oumwfb(7442)], FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = fontTag2;
        }

        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor =
            workPart.Colors.Find(int.Parse(dic[StringTable.cCl7oumwfb(7450)]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[StringTable.cCl7oumwfb(7246)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio =
            double.Parse(dic[StringTable.cCl7oumwfb(9738)]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        var nullView = (NXOpen.View)null;
        // The caller's point is passed straight to the origin, with no parsing step that could
        // fail.
        draftingNoteBuilder.Origin.Origin.SetValue(null, nullView, point);
        draftingNoteBuilder.Text.TextBlock.SetText(array);
        var nxobject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }
}
