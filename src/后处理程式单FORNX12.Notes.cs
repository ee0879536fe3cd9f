/*
 * Five AddNote overloads each place one single-line drafting note in workPart at a given point on
 * the XY plane. They differ only in where the style comes from: a settings dictionary or explicit
 * arguments, and whether the anchor is fixed at MidCenter or passed in as pos. All five follow the
 * same order: create a builder, set anchor, plane and inference, register a font with
 * workPart.Fonts and use the returned index, set colour, angle, size and aspect ratio, set the
 * origin and text, then commit and destroy the builder.
 */
using System;
using System.Collections.Generic;
using NXOpen;

public partial class 后处理程式单FORNX12
{
    //添加文字
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic, double hight)
    {
        // SetText takes an array of lines, so the note always gets exactly this one entry.
        string[] note_text = new string[1]
        {
            text
        };
        // Passing null asks for a new note rather than editing an existing one.
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(null);
        draftingNoteBuilder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);

        // The font kind is chosen by an exact string match, and any other value takes the Standard
        // branch. A dictionary missing "FONT", "FONTNAME", "COLOR" or "ztbl" throws
        // KeyNotFoundException before the note is committed.
        if (dic["FONT"] == "NX字体(font file)")
        {
            // AddFont returns an index into the part's font table, and that index is what
            // GeneralTextFont takes.
            int gbk = workPart.Fonts.AddFont(dic["FONTNAME"], NXOpen.FontCollection.Type.Nx);

            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        else
        {
            int gbk = workPart.Fonts.AddFont(dic["FONTNAME"], NXOpen.FontCollection.Type.Standard);

            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }

        // "COLOR" must hold an integer colour number. For example, "186" parses to 186 and is
        // looked up, while "Black" throws FormatException.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["COLOR"]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0;

        // Here the size comes from the hight argument. The pos overload below reads it from "ZTGD"
        // instead.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = hight;
        // double.Parse uses the current culture, so the decimal separator stored in "ztbl" must
        // match it.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["ztbl"]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;

        // With no associated object and no view, the note is placed at the absolute point.
        draftingNoteBuilder.Origin.Origin.SetValue(null, null, point);
        draftingNoteBuilder.Text.TextBlock.SetText(note_text);
        NXOpen.NXObject nXObject = draftingNoteBuilder.Commit();
        // Commit has already created the note, so destroying the builder here only releases the
        // builder.
        draftingNoteBuilder.Destroy();
    }
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic, int pos)
    {
        string[] note_text = new string[1]
        {
            text
        };
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(null);
        // The cast does not check pos, so C# accepts an int that matches no AlignmentPosition
        // member.
        draftingNoteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        if (dic["FONT"] == "NX字体(font file)")
        {
            int gbk = workPart.Fonts.AddFont(dic["FONTNAME"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        else
        {
            int gbk = workPart.Fonts.AddFont(dic["FONTNAME"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["COLOR"]));
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0;
        // Unlike the hight overload, the text size here comes from "ZTGD" and must parse as a
        // double.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize =double.Parse( dic["ZTGD"]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["ztbl"]);
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
         
        draftingNoteBuilder.Origin.Origin.SetValue(null, null, point);
        draftingNoteBuilder.Text.TextBlock.SetText(note_text);
        NXOpen.NXObject nXObject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }

    public  void AddNote(string text, Point3d point, double size,double ar,string ztku,string font,int clid)
    {
        string[] note_text = new string[1]
        {
            text
        };
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(null);
        draftingNoteBuilder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        // This uses the same exact literal match as the dictionary overloads. The kind comes from
        // ztku and the font name from font.
        bool isGbk = ztku == "NX字体(font file)";
        if (isGbk)
        {
            int gbk = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        else
        {
            int gbk = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        // clid is used directly as the colour number, with no parsing.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0;
        
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
     
        NXOpen.View view5 = null;
        // view5 is null, so this call behaves the same as passing null directly.
        draftingNoteBuilder.Origin.Origin.SetValue(null, view5, point);
        draftingNoteBuilder.Text.TextBlock.SetText(note_text);
        NXOpen.NXObject nXObject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }

    public void AddNote(string text, Point3d point, double size,double ar ,string ztku, string font, int clid, int pos)
    {
        string[] note_text = new string[1]
        {
            text
        };
        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(null);
        draftingNoteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);
        // This overload is the pos-anchored twin of the one above. Only the anchor differs.
        bool isGbk = ztku == "NX字体(font file)";
        if (isGbk)
        {
            int gbk = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        else
        {
            int gbk = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
        NXOpen.View view1 = null;
        draftingNoteBuilder.Origin.Origin.SetValue(null, view1, point);
        draftingNoteBuilder.Text.TextBlock.SetText(note_text);
        NXOpen.NXObject nXObject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }

    public void AddNote(string text, Point3d point, double size, int font, double ar, int pos)
    {
        string[] note_text = new string[1]
        {
            text
        };

        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(null);

        draftingNoteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
        draftingNoteBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        draftingNoteBuilder.Origin.SetInferRelativeToGeometry(true);

        // Both fonts are registered on every call, even though only one of them is used.
        int gbk = workPart.Fonts.AddFont("宋体", NXOpen.FontCollection.Type.Standard);
        int windows = workPart.Fonts.AddFont("黑体", NXOpen.FontCollection.Type.Standard);
        // Only the value 1 selects the first font. Any other value, such as 0 or 2, selects the
        // second.
        bool isGbk=font==1;
        if (isGbk)
        {
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = gbk;
        }
        else
        {
            draftingNoteBuilder.Style.LetteringStyle.GeneralTextFont = windows;
        }

         // The colour is looked up by name and cannot be changed by the caller.
         draftingNoteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find("Black");
        draftingNoteBuilder.Style.LetteringStyle.Angle = 0;
    
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextSize = size;
        // GeneralTextCharSpaceFactor is not set here, so this note keeps the builder's own spacing
        // rather than the 0.1 used by the other overloads.
        draftingNoteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;


        draftingNoteBuilder.Origin.Origin.SetValue(null, null, point);
        draftingNoteBuilder.Text.TextBlock.SetText(note_text);
        NXOpen.NXObject nXObject = draftingNoteBuilder.Commit();
        draftingNoteBuilder.Destroy();
    }
}
