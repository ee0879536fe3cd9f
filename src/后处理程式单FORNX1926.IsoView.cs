/*
 * Builds drafting base views of the work part with a caller-chosen orientation and scale, converts
 * NX points and vectors to and from plain double arrays, and scans a text file for the smallest
 * value written after "Z=". The two AddviewIso overloads run the same builder sequence on the
 * class's workPart: start from the FRONT modeling view, override its orientation with two
 * directions built at one origin, set scale and hidden-line style, place the view in the work
 * view, then commit and destroy the builder. They differ only in whether the committed view is
 * handed back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NXOpen;
using NXOpen.Drawings;
using NXOpen.Positioning;
using NXOpen.Preferences;
using NXOpen.Assemblies;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO;
using System.Management;


public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Places an oriented base view whose X axis follows xvec and whose viewing normal follows
    /// nomal, both anchored at origin, at isopoi in the current work view; the created view is not
    /// returned.
    /// </summary>
    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s, NXOpen.Point3d isopoi, bool hideiso)
    {
        NXOpen.Drawings.BaseView nullNXOpen_Drawings_BaseView = null;
        NXOpen.Drawings.BaseViewBuilder BaseViewBuilder1;
        // Passing a null base view asks for a builder that creates a new view rather than editing
        // an existing one.
        BaseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(nullNXOpen_Drawings_BaseView);
        BaseViewBuilder1.Placement.Associative = true;
        NXOpen.ModelingView directedView1;
        // FRONT only seeds the builder with a model view; the custom orientation set further down
        // replaces its direction.
        directedView1 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("FRONT");
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Placement.Associative = false;
        BaseViewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // This denominator is provisional and is overwritten by the value derived from s before
        // commit.
        BaseViewBuilder1.Scale.Denominator = 2.0;
        BaseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        BaseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = null;
        BaseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Three;
        BaseViewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Three;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        NXOpen.Direction nullNXOpen_Direction = null;
        // Orientation directions are cleared here and assigned only after the direction objects
        // exist, so the view takes no orientation from the FRONT view.
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = nullNXOpen_Direction;
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = nullNXOpen_Direction;
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = null;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        BaseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        BaseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        BaseViewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.Two;
        // With hideiso true, hidden edges show as dashed lines and self-hidden edges are computed;
        // with false, hidden edges use the invisible font and are not drawn.
        if (hideiso == true)
        {
            BaseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            BaseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            BaseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            BaseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        NXOpen.Direction direction;
        direction = null;
        // Each direction is a smart object in the work part built from the shared origin, updating
        // after modeling changes.
        direction = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction direction1;
        direction1 = null;
        direction1 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction;
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        // The scale is stored as 1 over s, so s = 0.5 gives denominator 2 (a 1:2 view) and s = 2
        // gives 0.5 (a 2:1 view); s must be non-zero or the division yields infinity.
        BaseViewBuilder1.Scale.Denominator = 1 / s;
        // The view is placed at isopoi, given in the coordinates of the current work view, with no
        // reference object.
        BaseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);

        // Commit creates the view; Destroy must follow so the builder is released.
        BaseViewBuilder1.Commit();
        BaseViewBuilder1.Destroy();
    }
    /// <summary>
    /// Same view creation as the overload above, but the object returned by Commit is passed back
    /// through Iso so the caller can keep working with the new view.
    /// </summary>
    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s, NXOpen.Point3d isopoi, bool hideiso, out NXOpen.View Iso)
    {
        NXOpen.Drawings.BaseView nullNXOpen_Drawings_BaseView = null;
        NXOpen.Drawings.BaseViewBuilder BaseViewBuilder1;
        BaseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(nullNXOpen_Drawings_BaseView);
        BaseViewBuilder1.Placement.Associative = true;
        NXOpen.ModelingView directedView1;
        directedView1 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("FRONT");
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Placement.Associative = false;
        BaseViewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        BaseViewBuilder1.Scale.Denominator = 2.0;
        BaseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        BaseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = null;
        BaseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Three;
        BaseViewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Three;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        NXOpen.Direction nullNXOpen_Direction = null;
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = nullNXOpen_Direction;
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = nullNXOpen_Direction;
        BaseViewBuilder1.SelectModelView.SelectedView = directedView1;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = null;
        BaseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        BaseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        BaseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        BaseViewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.Two;
        if (hideiso)
        {
            BaseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            BaseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            BaseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            BaseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        NXOpen.Direction direction;
        direction = null;
        direction = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction direction1;
        direction1 = null;
        direction1 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction;
        BaseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        BaseViewBuilder1.Scale.Denominator = 1 / s;
        BaseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);

        // Commit returns the created object as a general NX object, so it is cast to View before
        // being handed out; it must be read before Destroy runs.
        Iso = (NXOpen.View)BaseViewBuilder1.Commit();
        BaseViewBuilder1.Destroy();
    }
    /// <summary>
    /// Returns a new three-element array in X, Y, Z order, the layout DouPoi reads back.
    /// </summary>
    public double[] PoiDou(NXOpen.Point3d poi)
    {
        double[] values = new double[3];
        values[0] = poi.X;
        values[1] = poi.Y;
        values[2] = poi.Z;
        double[] result = values;
        return result;
    }

    /// <summary>
    /// Same X, Y, Z layout as PoiDou, applied to a vector.
    /// </summary>
    public double[] VECDou(NXOpen.Vector3d vec)
    {
        double[] values = new double[3];
        values[0] = vec.X;
        values[1] = vec.Y;
        values[2] = vec.Z;
        double[] result = values;
        return result;
    }

    /// <summary>
    /// Keeps only X and Y, dropping Z; Dou2Poi rebuilds a point from this two-element form with Z
    /// set to zero.
    /// </summary>
    public double[] PoiDou2(NXOpen.Point3d poi)
    {
        double[] values = new double[2];
        values[0] = poi.X;
        values[1] = poi.Y;
        double[] result = values;
        return result;
    }
    /// <summary>
    /// Reads indexes 0 to 2 as X, Y, Z, so the array needs at least three elements or an
    /// IndexOutOfRangeException is thrown; extra elements are ignored.
    /// </summary>
    public Point3d DouPoi(double[] doupoi)
    {
        Point3d point = new Point3d();
        Point3d result;
        point.X = doupoi[0];
        point.Y = doupoi[1];
        point.Z = doupoi[2];
        result = point;
        return result;
    }
    /// <summary>
    /// Uses only the first two elements and fixes Z at 0, so a point passed through PoiDou2 and
    /// back loses its original Z.
    /// </summary>
    public Point3d Dou2Poi(double[] doupoi)
    {
        Point3d point = new Point3d();
        Point3d result;
        point.X = doupoi[0];
        point.Y = doupoi[1];
        point.Z = 0;
        result = point;
        return result;
    }
    /// <summary>
    /// Reads the file line by line and returns the smallest number found after "Z=" on any line; a
    /// file with no such number returns double.MaxValue.
    /// </summary>
    public double FindZminInClsf(string file)
    {
        FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader reader = new StreamReader(stream);
        // Starting at double.MaxValue lets the first parsed value always replace it.
        double zMin = double.MaxValue;
        while (true)
        {
            string line = reader.ReadLine();
            // The capture takes everything after "Z=" and any spaces up to the end of the line, so
            // the number must be the last thing on the line for the conversion to parse it; for
            // "Z= -12.5" the capture is "-12.5".
            Regex regex = new Regex("Z=\\s*(?<Z>[^\r\n]*)");
            if (line != null)
            {
                Match match = regex.Match(line);
                if (match.Success)
                {
                    // A line ending in "Z=" with nothing after it gives an empty capture and is
                    // skipped instead of being converted.
                    if (match.Groups["Z"].Value != "")
                    {
                        var zr = Convert.ToDouble(match.Groups["Z"].Value);
                        if (zr < zMin)
                        {
                            zMin = zr;
                        }
                    }

                }
            }
            else
            {
                // ReadLine returns null only at end of file, so the loop ends here, closing the
                // reader and stream before returning the minimum.
                reader.Close();
                stream.Close();
                double result = zMin;
                return result;
            }
        }
    }
}
