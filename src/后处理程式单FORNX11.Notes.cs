/*
 * Creates single drafting notes in workPart through overloads of AddNote that share one sequence:
 * make a new DraftingNoteBuilder, set its anchor and XY plane, choose a font, color, size and
 * aspect ratio, place it at the given point, set the text, commit and destroy the builder. The
 * overloads differ only in where the style comes from: a string dictionary, explicit arguments, or
 * fixed fonts and color. Some fix the anchor at MidCenter and others cast an int pos to the
 * alignment enum. Every call adds one note and returns nothing.
 */
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Assemblies;
using NXOpen.Features;
using NXOpen.Annotations;
using NXOpen.Positioning;
using NXOpen.Drawings;
using Path = System.IO.Path;
using Line = System.IO.File;
using System.Drawing;
using System.Collections.Generic;
using NXOpen.Utilities;
using Brushes = System.Drawing.Brushes;
using System.Management;

public partial class 后处理程式单FORNX11
{
    //------------------------------------------------------标注注释
    public void AddNote(string text, NXOpen.Point3d point, Dictionary<string, string> dic, double hight)
    {
        // SetText takes an array of lines, so the whole string goes in as the array's single
        // element.
        string[] txt = new string[1];
        txt[0] = text;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        // Passing a null drafting aid makes the builder create a new note rather than edit an
        // existing one.
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        // ----Menu: Insert->Annotation->Note...
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        NXOpen.View nullNXOpen_View = null;
        // The dictionary must hold the keys "font", "ftext", "colorid" and "ar", or a
        // KeyNotFoundException is thrown before anything is committed. The comparison is exact and
        // case sensitive: "FONT_MILS" picks an NX font, and any other value, such as "font_mils",
        // picks a Standard font.
        if (dic["font"] == "FONT_MILS")
        {
            // AddFont registers the named font in the part's font table and returns its index,
            // which is what GeneralTextFont expects.
            int Index = workPart.Fonts.AddFont(dic["ftext"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index;
        }
        else
        {
            int Index1 = workPart.Fonts.AddFont(dic["ftext"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index1;
        }
        // colorid must parse as an integer color number. Text such as "red" throws FormatException
        // here, so no note is created.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["colorid"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        // In this overload the size comes from the hight argument. Any "ar_size" entry in the
        // dictionary is ignored.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = hight;
        // Double.Parse uses the current culture's number format, so the "ar" text must be written
        // in that format.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["ar"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        // The null view places the point directly as the note origin in the XY plane chosen above.
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(txt);


        NXOpen.NXObject draftingNoteBuildernXObject1;
        // Commit is the step that actually adds the note to the part. The returned object is not
        // used.
        draftingNoteBuildernXObject1 = draftingNoteBuilder1.Commit();

        // Destroy runs only after Commit, so it frees the builder while the committed note stays
        // in the part.
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// This overload behaves like the dictionary version above, except that pos sets the anchor and
    /// the text size is read from dic["ar_size"].
    /// </summary>
    public void AddNote(string text, NXOpen.Point3d point, Dictionary<string, string> dic, int pos)
    {
        string[] txt = new string[1];
        txt[0] = text;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        // The int is cast straight to AlignmentPosition without a range check. pos must equal one
        // of that enum's defined values.
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        NXOpen.View nullNXOpen_View = null;
        if (dic["font"] == "FONT_MILS")
        {
            int Index = workPart.Fonts.AddFont(dic["ftext"], FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index;
        }
        else
        {
            int Index1 = workPart.Fonts.AddFont(dic["ftext"], FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index1;
        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["colorid"]));
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        // The size comes from the dictionary here, so "ar_size" becomes a required key alongside
        // "font", "ftext", "colorid" and "ar".
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["ar_size"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["ar"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(txt);
        NXOpen.NXObject draftingNoteBuildernXObject1;
        draftingNoteBuildernXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// This overload takes the style as plain arguments. ztku chooses the font type the same way
    /// dic["font"] does, font names the font, and clid is used directly as the color number, with
    /// no parsing.
    /// </summary>
    public void AddNote(string text, NXOpen.Point3d point, double size, double ar, string ztku, string font, int clid)
    {
        string[] txt = new string[1];
        txt[0] = text;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        // ----Menu: Insert->Annotation->Note...
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        //------对笔记更改LetteringStyle属性-------
        if (ztku == "FONT_MILS")
        {
            int Index = workPart.Fonts.AddFont(font, FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index;
        }
        else
        {
            int Index1 = workPart.Fonts.AddFont(font, FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index1;
        }
        // clid is handed to Find unchanged.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(txt);
        NXOpen.NXObject draftingNoteBuildernXObject1;
        draftingNoteBuildernXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Same as the previous overload, except that pos sets the anchor instead of the fixed
    /// MidCenter.
    /// </summary>
    public void AddNote(string text, NXOpen.Point3d point, double size, double ar, string ztku, string font, int clid, int pos)
    {
        string[] txt = new string[1];
        txt[0] = text;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        // ----Menu: Insert->Annotation->Note...
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;  //设置注释的对齐位置
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane; //注释的平面方法设置为XyPlane
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true); //启用注释的相对几何引用
        //------对笔记更改LetteringStyle属性-------

        if (ztku == "FONT_MILS")
        {
            int Index = workPart.Fonts.AddFont(font, FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index; //设置注释设置字体的不同类型
        }
        else
        {
            int Index1 = workPart.Fonts.AddFont(font, FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index1; //设置注释设置字体的不同类型
        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid); //设置注释的文本颜色
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0; //设置注解字母的角度
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size; //设置文本大小
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;  //设置文字的纵横比
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;  //设置字距增大或缩小相隔的字母。
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point); //设置要创建的笔记的坐标值
        draftingNoteBuilder1.Text.TextBlock.SetText(txt);
        NXOpen.NXObject draftingNoteBuildernXObject1;
        draftingNoteBuildernXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// The font and color are fixed in this overload. font only chooses between two built-in NX
    /// font names, and the color is looked up by name.
    /// </summary>
    public void AddNote(string text, NXOpen.Point3d point, double size, int font, double ar, int pos)
    {
        string[] txt = new string[1]; txt[0] = text;
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);
        draftingNoteBuilder1.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // Both fonts are added to the part's font table on every call, whichever one font selects.
        int Index = workPart.Fonts.AddFont("MotionPicture A", NXOpen.FontCollection.Type.Nx);
        int Index1 = workPart.Fonts.AddFont("Number_0_Width_2_1.4", NXOpen.FontCollection.Type.Nx);
        // Only the value 1 selects "MotionPicture A". Any other value, for example 0 or 2, selects
        // "Number_0_Width_2_1.4".
        if (font == 1)
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index;
        }
        else
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = Index1;
        }
        // The color is found by the name "RED2" rather than by a number.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find("RED2");
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        // Unlike the other overloads, this one leaves GeneralTextCharSpaceFactor at the builder's
        // value instead of setting it to 0.1.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);
        draftingNoteBuilder1.Text.TextBlock.SetText(txt);
        // Commit adds the note, and the builder is destroyed right after it.
        NXOpen.NXObject draftingNoteBuildernXObject1 = draftingNoteBuilder1.Commit();
        draftingNoteBuilder1.Destroy();
    }
}
