/*
 * Creates one drafting note in the work part through NXOpen's DraftingNoteBuilder. Every AddNote
 * overload runs the same sequence: create a builder with a null drafting aid, set the anchor and
 * an inferred plane, choose a font, colour, size and aspect ratio, place the origin at the given
 * point, set the text, commit and destroy the builder. The overloads differ only in where the
 * style values come from: a string dictionary parsed at call time, explicit arguments, or fixed
 * font names. All of them reach the part through workPart, so it must refer to an open part before
 * any call, and none of them returns the committed note.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Annotations;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Takes all style values from dic, so the keys 文字FONT, 文字FONTSIZE, 文字colors, 文字SIZE1 and 文字ar
    /// must all be present. A missing key throws KeyNotFoundException, and a value that is not a
    /// number makes Int32.Parse or Double.Parse throw FormatException.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic)
    {
        // TextBlock.SetText takes one string per line, so this one-element array makes a
        // single-line note.
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        // ----------------------------------------------
        //   Menu: Insert->Annotation->Note...
        // ----------------------------------------------


        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        // Passing a null drafting aid makes the builder create a new note rather than edit an
        // existing one.
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        // With MidCenter, the point passed in becomes the centre of the note's text box, not its
        // corner.
        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        // The note's plane and origin are inferred relative to the surrounding geometry instead of
        // being fixed to a view.
        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        // The comparison is exact and case-sensitive. Only "gb" selects the NX font type; any
        // other value, including "GB", falls back to the Standard type. The font name itself is
        // read from key 文字FONTSIZE.
        if (dic["文字FONT"] == "gb")
        {
            // AddFont returns the font's index in the part's font collection, which is the value
            // GeneralTextFont expects.
            int gb = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = gb;
        }
        else
        {
            int us = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = us;

        }
        // The value under 文字colors is parsed as an integer colour number and looked up in the
        // part's colour table.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["文字colors"]));

        //Angle
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;

        // Double.Parse uses the current culture, so the decimal separator in 文字SIZE1 and 文字ar must
        // match it. For example, "3.5" read under a comma-decimal culture does not give 3.5.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["文字SIZE1"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["文字ar"]);
        // The character spacing factor is fixed at 0.1 and is not taken from dic.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View nullNXOpen_View = null;
        // No associated object and no view are given, so the origin is simply the point passed in.
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        // Commit is what creates the note in the part. The returned object is kept only in this
        // local variable.
        nXObject1 = draftingNoteBuilder1.Commit();

        // Destroy frees the builder and must come after Commit, or the note is never created.
        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Identical to the dictionary overload, except that the text height comes from hight instead
    /// of 文字SIZE1, so that key is not read here.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic, double hight)
    {
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        // ----------------------------------------------
        //   Menu: Insert->Annotation->Note...
        // ----------------------------------------------


        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["文字FONT"] == "gb")
        {
            int gb = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = gb;
        }
        else
        {
            int us = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = us;

        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["文字colors"]));

        //Angle
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;

        // hight is used as given, with no check for zero or negative values.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = hight;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["文字ar"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Same as the first dictionary overload, but pos chooses the anchor. The caller must pass the
    /// integer value of an OriginBuilder.AlignmentPosition member, for example
    /// (int)AlignmentPosition.MidCenter.
    /// </summary>
    public void AddNote(string text, Point3d point, Dictionary<string, string> dic, int pos)
    {
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        // ----------------------------------------------
        //   Menu: Insert->Annotation->Note...
        // ----------------------------------------------


        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        // The cast performs no range check: any integer is accepted and passed to the builder as
        // an anchor.
        draftingNoteBuilder1.Origin.Anchor = ((NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos);
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);
        if (dic["文字FONT"] == "gb")
        {
            int gb = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = gb;
        }
        else
        {
            int us = workPart.Fonts.AddFont(dic["文字FONTSIZE"], NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = us;

        }
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(Int32.Parse(dic["文字colors"]));

        //Angle
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = Double.Parse(dic["文字SIZE1"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = Double.Parse(dic["文字ar"]);
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }


    /// <summary>
    /// Takes the style directly instead of from a dictionary. ztku chooses the font type, font is
    /// the font name, clid is a colour number, and size and ar set the height and aspect ratio. The
    /// anchor is fixed at MidCenter.
    /// </summary>
    public void AddNote(string text, Point3d point,
        double size, double ar, string ztku, string font, int clid)
    {
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;

        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        draftingNoteBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        draftingNoteBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);

        // As in the dictionary overloads, only the exact string "gb" selects the NX font type;
        // anything else uses Standard.
        bool isztku = (ztku == "gb");
        if (isztku)
        {

            int gb1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = gb1;
        }
        else
        {

            int us1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = us1;
        }

        // clid goes straight to Colors.Find with no parsing, so the caller supplies the colour
        // number as an integer.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor =
         workPart.Colors.Find(clid);


        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }

    /// <summary>
    /// Same as the explicit-argument overload, plus pos, which is cast to an alignment position and
    /// used as the anchor.
    /// </summary>
    public void AddNote(string text, Point3d point,
       double size, double ar, string ztku, string font, int clid, int pos)
    {
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;

        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);


        draftingNoteBuilder1.Origin.Anchor =
            (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;

        draftingNoteBuilder1.Origin.Plane.PlaneMethod =
            NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);

        bool isztku = (ztku == "gb");
        if (isztku)
        {

            int gb1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Nx);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = gb1;
        }
        else
        {

            int us1 = workPart.Fonts.AddFont(font, NXOpen.FontCollection.Type.Standard);
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = us1;
        }

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor =
         workPart.Colors.Find(clid);


        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;

        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;


        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }
    /// <summary>
    /// Forwards to the next overload with the anchor set to MidCenter. Here font is an integer
    /// selector, not a font name.
    /// </summary>
    public void AddNote(string text, Point3d point, double size, int font, double ar)
    {
        AddNote(text, point, size, font, ar, (int)NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter);
    }
    /// <summary>
    /// Uses two built-in font names instead of caller-supplied ones, always colours the note White,
    /// and never sets the character spacing factor, so the builder's default spacing applies.
    /// </summary>
    public void AddNote(string text, Point3d point, double size, int font, double ar, int pos)
    {
        string[] Text = new string[1];
        Text[0] = text;

        NXOpen.Annotations.SimpleDraftingAid simpleDraftingAid1 = null;
        // ----------------------------------------------
        //   Menu: Insert->Annotation->Note...
        // ----------------------------------------------

        NXOpen.Annotations.DraftingNoteBuilder draftingNoteBuilder1;
        draftingNoteBuilder1 = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid1);

        draftingNoteBuilder1.Origin.Anchor =
            (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;

        draftingNoteBuilder1.Origin.Plane.PlaneMethod =
            NXOpen.Annotations.PlaneBuilder.PlaneMethodType.InferFromContext;

        draftingNoteBuilder1.Origin.SetInferRelativeToGeometry(true);

        int sts1;
        // Both gb_word and gb_abcd are added to the part's font list on every call, even though
        // only one of them is used.
        sts1 = workPart.Fonts.AddFont("gb_word", NXOpen.FontCollection.Type.Nx);

        int sts2;
        sts2 = workPart.Fonts.AddFont("gb_abcd", NXOpen.FontCollection.Type.Nx);

        // Only the value 1 selects gb_word; 0, 2 and every other value select gb_abcd.
        if (font == 1)
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = sts1;
        }
        else
        {
            draftingNoteBuilder1.Style.LetteringStyle.GeneralTextFont = sts2;
        }

        // The colour is looked up by its name rather than by number.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find("White");

        //Angle
        draftingNoteBuilder1.Style.LetteringStyle.Angle = 0.0;


        //Adjusting the size
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextSize = size;
        // ar is applied as given, with no check for zero or negative values.
        draftingNoteBuilder1.Style.LetteringStyle.GeneralTextAspectRatio = ar;

        NXOpen.View nullNXOpen_View = null;
        draftingNoteBuilder1.Origin.Origin.SetValue(null, nullNXOpen_View, point);

        draftingNoteBuilder1.Text.TextBlock.SetText(Text);

        NXOpen.NXObject nXObject1;
        // As in the other overloads, the note exists once Commit returns, and the returned object
        // is not passed back to the caller.
        nXObject1 = draftingNoteBuilder1.Commit();

        draftingNoteBuilder1.Destroy();
    }
}
