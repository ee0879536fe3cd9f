/*
 * Places single-line drafting notes in the work part through NX's DraftingNoteBuilder. Every
 * overload follows the same sequence: create a builder, set the anchor, the XY plane and inferred
 * placement, register a font and take its index, set color, angle, size and aspect ratio, set
 * origin and text, then commit and destroy. The overloads differ only in where the style values
 * come from (a string dictionary keyed by Resources2.StringTable entries, explicit arguments, or
 * fixed table entries) and in whether the anchor is MidCenter or a caller-given int.
 */
using NXOpen;
using NXOpen.Annotations;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Reads font kind, font name, color id, text size and aspect ratio from dic using table
    /// strings as keys, so dic must hold all five keys. A missing key throws KeyNotFoundException,
    /// and a non-numeric color, size or ratio string makes the Parse calls throw FormatException.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic)
    {

        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        builder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);
        // The string comparison is ordinal and case-sensitive. Only an exact match with table
        // entry 9730 selects the Nx font type, and any other spelling falls to the Standard type.
        if (dic[Resources2.StringTable.GetString(7434)] == Resources2.StringTable.GetString(9730))
        {
            // AddFont registers the named font in the part and returns the index that
            // GeneralTextFont expects.
            int fontindex1 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Nx);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        }
        else

        {
            int fontindex2 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Standard);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;
        }
        // The color is an integer id parsed from dic. For example, a value of "186" leads to
        // Colors.Find(186).
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.GetString(7450)]));
        builder.Style.LetteringStyle.Angle = 0;
        // double.Parse follows the current culture, so a value such as "3.5" can fail to parse
        // where the decimal separator is a comma.
        builder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[Resources2.StringTable.GetString(7246)]);
        builder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic[Resources2.StringTable.GetString(9738)]);
        // The character spacing factor is fixed here rather than read from dic.
        builder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View view = null;

        // Neither an object nor a view is passed, so placement rests on point alone, interpreted
        // on the XY plane set above.
        builder.Origin.Origin.SetValue(null, view, point);
        // The text is wrapped in a one-element array, so the note always has exactly one line.
        builder.Text.TextBlock.SetText(lines);
        // Commit creates the note in workPart, and Destroy then releases the builder. The returned
        // object is not kept, so the caller gets no handle to the new note.
        NXObject nxObject = builder.Commit();
        builder.Destroy();

    }
    /// <summary>
    /// Matches the first dictionary overload except that the text size comes from hight instead of
    /// dic. As a result, dic needs no size key here.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic, double hight)
    {
        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        builder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);
        if (dic[Resources2.StringTable.GetString(7434)] == Resources2.StringTable.GetString(9730))
        {
            int fontindex1 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Nx);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        }
        else

        {
            int fontindex2 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Standard);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;
        }
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.GetString(7450)]));
        builder.Style.LetteringStyle.Angle = 0;
        // The size is used as given, with no parsing and no range check.
        builder.Style.LetteringStyle.GeneralTextSize = hight;
        builder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic[Resources2.StringTable.GetString(9738)]);
        builder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        
        
        NXOpen.View view = null;

        builder.Origin.Origin.SetValue(null, view, point);
        builder.Text.TextBlock.SetText(lines);
        NXObject nxObject = builder.Commit();
        builder.Destroy();

    }
    /// <summary>
    /// Uses the same dictionary-driven style as the first overload, but the anchor position comes
    /// from pos.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic,int pos)
    {
        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;
        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        // pos is cast straight to AlignmentPosition with no range check, so an int outside the
        // enum's defined members reaches NX unchanged.
        builder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);
        if (dic[Resources2.StringTable.GetString(7434)] == Resources2.StringTable.GetString(9730))
        {
            int fontindex1 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Nx);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        }
        else

        {
            int fontindex2 = workPart.Fonts.AddFont(dic[Resources2.StringTable.GetString(7442)], FontCollection.Type.Standard);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;
        }
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.GetString(7450)]));
        builder.Style.LetteringStyle.Angle = 0;
        builder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic[Resources2.StringTable.GetString(7246)]);
        builder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic[Resources2.StringTable.GetString(9738)]);
        builder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View view = null;

        builder.Origin.Origin.SetValue(null, view, point);
        builder.Text.TextBlock.SetText(lines);
        NXObject nxObject = builder.Commit();
        builder.Destroy();

    }
    /// <summary>
    /// 字符注释的助力器
    /// </summary>
    public void AddNote(string text, Point3d point, double size, double ar, string ztku, string font, int clid)
    {
        

        // Takes every style value as an argument, so no dictionary lookup or parsing happens. clid
        // is passed directly as the color id.
        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;

        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        builder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);//注释按（推断相对几何体）方式放置
        // ztku equal to table entry 9730 picks the Nx font type for font, and any other value
        // picks Standard.
        bool iswindowszt = (ztku == Resources2.StringTable.GetString(9730));
        if (iswindowszt)
        {
            //添加指定字体
            int fontindex1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        }
        else
        {
            int fontindex2 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;
        }
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);//颜色id
        builder.Style.LetteringStyle.Angle = 0;//角度0
        // size and ar are applied exactly as passed.
        builder.Style.LetteringStyle.GeneralTextSize = size;
        builder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        builder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View view175 = null;

        builder.Origin.Origin.SetValue(null, view175, point);
        builder.Text.TextBlock.SetText(lines);
        NXObject nxObject177 = builder.Commit();
        builder.Destroy();
    }
    /// <summary>
    /// 字符注释的助力器
    /// </summary>
    public void AddNote(string text, Point3d point, double size, double ar, string ztku, string font, int clid, int pos)
    {


        // Works like the previous argument-driven overload, with the anchor position additionally
        // taken from pos through an unchecked cast.
        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;

        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        builder.Origin.Anchor = (OriginBuilder.AlignmentPosition)pos;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);//注释按（推断相对几何体）方式放置
        bool iswindowszt = (ztku == Resources2.StringTable.GetString(9730));
        if (iswindowszt)
        {
            //添加指定字体
            int fontindex1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        }
        else
        {
            int fontindex2 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;
        }
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);//颜色id
        builder.Style.LetteringStyle.Angle = 0;//角度0
        builder.Style.LetteringStyle.GeneralTextSize = size;
        builder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        builder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View view175 = null;

        builder.Origin.Origin.SetValue(null, view175, point);
        builder.Text.TextBlock.SetText(lines);
        NXObject nxObject177 = builder.Commit();
        builder.Destroy();
    }
    /// <summary>
    /// 字符注释的助力器（用这个因为是比较常用）
    /// </summary>
    public void AddNote(string text, Point3d point, double size, int font,double ar, int pos)
    {


        // The fonts and the color are fixed table entries here. Only the text, point, size, font
        // choice, aspect ratio and pos come from the caller.
        string[] lines = new string[1];
        lines[0] = text;
        NXOpen.Annotations.SimpleDraftingAid draftingAid = null;

        NXOpen.Annotations.DraftingNoteBuilder builder = workPart.Annotations.CreateDraftingNoteBuilder(draftingAid);
        builder.Origin.Anchor = (OriginBuilder.AlignmentPosition)pos;
        builder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        builder.Origin.SetInferRelativeToGeometry(true);//注释按（推断相对几何体）方式放置

        //添加指定字体
        int fontindex1 = workPart.Fonts.AddFont(Resources2.StringTable.GetString(9792), NXOpen.FontCollection.Type.Nx);
        int fontindex2 = workPart.Fonts.AddFont(Resources2.StringTable.GetString(7646), NXOpen.FontCollection.Type.Nx);
        // A font value of 1 selects the first table font. Any other value, for example 0 or 2,
        // selects the second.
        if (font == 1)
            builder.Style.LetteringStyle.GeneralTextFont = fontindex1;
        else
            builder.Style.LetteringStyle.GeneralTextFont = fontindex2;




        // Here the color is looked up by a string from the table rather than by an integer id.
        builder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Resources2.StringTable.GetString(9812));//颜色
        builder.Style.LetteringStyle.Angle = 0;//角度0
        builder.Style.LetteringStyle.GeneralTextSize = size;
        // This overload sets no character spacing factor, so the builder keeps its default instead
        // of the 0.1 that the other overloads apply.
        builder.Style.LetteringStyle.GeneralTextAspectRatio = ar;

        NXOpen.View view175 = null;

        builder.Origin.Origin.SetValue(null, view175, point);
        builder.Text.TextBlock.SetText(lines);
        NXObject nxObject177 = builder.Commit();
        builder.Destroy();
    }
}
