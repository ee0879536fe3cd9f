/*
 * Creates one drafting note in the work part at a given point, using NX's drafting note builder.
 * Every overload follows the same steps: create a builder, set the origin anchor on the XY plane,
 * register a font, set the lettering style, place the origin, set the text, commit, then destroy
 * the builder. The overloads differ only in where the style values come from: a string dictionary,
 * explicit arguments, or fixed fonts with a colour looked up by name. Each call reads workPart,
 * which must refer to the part that receives the note.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpenUI;
using System.Windows.Forms;


public partial class 后处理程式单FORNX1926
{
	/// <summary>
	/// Takes all style from dic, which needs the keys font, fontname, colorid, size and ar; a
	/// missing key throws KeyNotFoundException. colorid is read with int.Parse, and size and ar
	/// with double.Parse, using the current culture's number format, so non-numeric text throws
	/// FormatException.
	/// </summary>
	public void AddNote(string text, Point3d point, Dictionary<string, string> dic)
	{
		// SetText takes an array of lines, so the text is wrapped as a single element and becomes
		// a one-line note.
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		// MidCenter anchoring puts the middle of the text block on the given point.
		noteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		// The comparison is exact and case-sensitive: only "Simplex" registers the font as an NX
		// font, and any other value, including "simplex", registers it as a standard font.
		if (dic["font"] == "Simplex")
		{
			// AddFont returns the font's index in the part's font table, and that index is what
			// GeneralTextFont expects.
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Nx);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		else
		{
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Standard);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		// colorid is a numeric colour index looked up in the part's colour table.
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["colorid"]));
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["size"]);
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["ar"]);
		// Character spacing is fixed at 0.1 in every overload and cannot be set by callers.
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		// Passing null for both the object and the view places the origin from the point alone.
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		// The committed note is not returned, so callers have no handle to the created object.
		var nXObject = noteBuilder.Commit();
		// Destroy releases only the builder; the note created by Commit stays in the part.
		noteBuilder.Destroy();
	}
	/// <summary>
	/// Same as the first overload, except that hight sets the text size, so dic["size"] is not read
	/// or parsed.
	/// </summary>
	public void AddNote(string text, Point3d point, Dictionary<string, string> dic,double hight)
	{
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		noteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		if (dic["font"] == "Simplex")
		{
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Nx);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		else
		{
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Standard);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["colorid"]));
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = hight;
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["ar"]);
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		var nXObject = noteBuilder.Commit();
		noteBuilder.Destroy();
	}
	/// <summary>
	/// Same as the first overload, except that pos chooses the anchor instead of MidCenter.
	/// </summary>
	public void AddNote(string text, Point3d point, Dictionary<string, string> dic,int pos)
	{
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		// The cast has no range check, so pos must be a valid AlignmentPosition value; any integer
		// is passed to the builder as it is.
		noteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		if (dic["font"] == "Simplex")
		{
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Nx);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		else
		{
			int font = workPart.Fonts.AddFont(dic["fontname"], FontCollection.Type.Standard);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font;
		}
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["colorid"]));
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = double.Parse(dic["size"]);
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = double.Parse(dic["ar"]);
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		var nXObject = noteBuilder.Commit();
		noteBuilder.Destroy();
	}
	/// <summary>
	/// Takes the style from arguments instead of a dictionary: ztku picks the font type by the same
	/// exact "Simplex" test, font is the font name, and clid is the colour index. Because nothing
	/// is parsed, no FormatException can occur here.
	/// </summary>
	public void AddNote(string text, Point3d point, double size, double ar, string ztku, string font, int clid)
	{
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		noteBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		if (ztku == "Simplex")
		{
			int fonta = workPart.Fonts.AddFont(font, FontCollection.Type.Nx);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = fonta;
		}
		else
		{
			int fonta = workPart.Fonts.AddFont(font, FontCollection.Type.Standard);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = fonta;
		}
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = size;
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		var nXObject = noteBuilder.Commit();
		noteBuilder.Destroy();
	}
	/// <summary>
	/// The same as the previous overload, with pos cast to the anchor position in the same way as
	/// the dictionary overload that takes pos.
	/// </summary>
	public void AddNote(string text, Point3d point, double size, double ar, string ztku, string font, int clid,int pos)
	{
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		noteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		if (ztku == "Simplex")
		{
			int fonta = workPart.Fonts.AddFont(font, FontCollection.Type.Nx);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = fonta;
		}
		else
		{
			int fonta = workPart.Fonts.AddFont(font, FontCollection.Type.Standard);
			noteBuilder.Style.LetteringStyle.GeneralTextFont = fonta;
		}
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(clid);
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = size;
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		var nXObject = noteBuilder.Commit();
		noteBuilder.Destroy();
	}
	/// <summary>
	/// Uses fixed fonts and a fixed colour name: font equal to 1 selects simplex.shx, and any other
	/// value, such as 0 or 2, selects geneva.shx.
	/// </summary>
	public void AddNote(string text, Point3d point, double size,int font,double ar, int pos)
	{
		var editString = new string[1];
		editString[0] = text;
		SimpleDraftingAid simpleDraftingAid = null;
		var noteBuilder = workPart.Annotations.CreateDraftingNoteBuilder(simpleDraftingAid);
		noteBuilder.Origin.Anchor = (NXOpen.Annotations.OriginBuilder.AlignmentPosition)pos;
		noteBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		noteBuilder.Origin.SetInferRelativeToGeometry(true);
		// Both fonts are added to the part on every call, before the branch decides which index to
		// use.
		int font1 = workPart.Fonts.AddFont("simplex.shx", FontCollection.Type.Nx);
		int font2 = workPart.Fonts.AddFont("geneva.shx", FontCollection.Type.Nx);
		if (font ==1)
		{
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font1;
		}
		else
		{
			noteBuilder.Style.LetteringStyle.GeneralTextFont = font2;
		}
		// The colour is found by its name in the part's colour table, not by an index.
		noteBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find("_黑色_");
		noteBuilder.Style.LetteringStyle.Angle = 0.0;
		noteBuilder.Style.LetteringStyle.GeneralTextSize = size;
		noteBuilder.Style.LetteringStyle.GeneralTextAspectRatio = ar;
		noteBuilder.Style.LetteringStyle.GeneralTextCharSpaceFactor = 0.1;
		NXOpen.View view1 = null;
		noteBuilder.Origin.Origin.SetValue(null, view1, point);
		noteBuilder.Text.TextBlock.SetText(editString);
		var nXObject = noteBuilder.Commit();
		noteBuilder.Destroy();
	}
}
