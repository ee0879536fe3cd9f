/*
 * Builds an NX drafting base view from the part's "ISO" modeling view, re-oriented by a
 * caller-supplied X direction and normal anchored at one origin, scaled by s and placed at a point
 * in the work view. Both builder methods run the same steps and use the same workPart; the second
 * also hands back the created view. Small helpers convert Point3d and Vector3d values to and from
 * double arrays. FindZminInClsf scans a text file for "Z:" values and returns the lowest one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

public partial class 后处理程式单FORNX1980
{
    //------------------------------------------------------------------------------
    //工件种视图
    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s, NXOpen.Point3d isopoi, bool hideiso)
    {
        // Passing a null view asks for a builder that makes a new base view on commit rather than
        // edits an existing one.
        NXOpen.Drawings.BaseView draftingview = null;
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(draftingview);
        baseViewBuilder1.Placement.Associative = true;
        // The part must contain a modeling view named "ISO"; it only seeds the view, because its
        // orientation is overridden below.
        NXOpen.ModelingView view0133 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("ISO");
        baseViewBuilder1.SelectModelView.SelectedView = view0133;
        baseViewBuilder1.Placement.Associative = false;
        baseViewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // This denominator is provisional; it is replaced by the reciprocal of s just before
        // placement.
        baseViewBuilder1.Scale.Denominator = 2.0;
        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        baseViewBuilder1.SelectModelView.SelectedView = view0133;
        NXOpen.Assemblies.Arrangement arrangement1 = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Three;
        baseViewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Three;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        // Both orientation directions are cleared to null here and filled with the caller's
        // directions further down.
        NXOpen.Direction direction1 = null;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction1;
        baseViewBuilder1.SelectModelView.SelectedView = view0133;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        baseViewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.Two;
        // True draws hidden edges dashed and self-hidden; false keeps hidden-line processing on
        // but makes those edges invisible.
        if (hideiso == true)
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        // Both directions start at the same origin, so xvec and nomal together define the view
        // frame; AfterModeling makes them update after model changes.
        NXOpen.Direction direction2 = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction direction3 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction2;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction3;
        // The denominator is the reciprocal of s: s = 0.5 gives a denominator of 2, s = 2 gives
        // 0.5.
        baseViewBuilder1.Scale.Denominator = 1 / s;
        // isopoi is taken in work-view coordinates as the sheet location of the new view.
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);
        baseViewBuilder1.Commit();
        // The builder is destroyed only after Commit, since committing needs its settings intact.
        baseViewBuilder1.Destroy();
    }
    /// <summary>
    /// Same build as the first overload, but it returns the committed object through Iso so the
    /// caller can use the new view afterwards.
    /// </summary>
    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s, NXOpen.Point3d isopoi, bool hideiso, out NXOpen.View Iso)
    {
        NXOpen.Drawings.BaseView draftingview = null;
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(draftingview);
        baseViewBuilder1.Placement.Associative = true;
        NXOpen.ModelingView view01339 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("ISO");
        baseViewBuilder1.SelectModelView.SelectedView = view01339;
        baseViewBuilder1.Placement.Associative = false;
        baseViewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        baseViewBuilder1.Scale.Denominator = 2.0;
        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        baseViewBuilder1.SelectModelView.SelectedView = view01339;
        NXOpen.Assemblies.Arrangement tt2 = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = tt2;
        baseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Three;
        baseViewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Three;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        NXOpen.Direction direction1 = null;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction1;
        baseViewBuilder1.SelectModelView.SelectedView = view01339;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = tt2;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        baseViewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.Two;
        if (hideiso == true)
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        NXOpen.Direction direction2 = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction direction3 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction2;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction3;
        baseViewBuilder1.Scale.Denominator = 1 / s;
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);
        NXOpen.NXObject nXObject4;
        // Commit returns the created base view, kept here so it can be handed back after the
        // builder is destroyed.
        nXObject4 = baseViewBuilder1.Commit();
        baseViewBuilder1.Destroy();
        Iso = (NXOpen.View)nXObject4;
    }

    /// <summary>
    /// Copies X, Y and Z into a new three-element array in that order.
    /// </summary>
    public double[] PoiDou(NXOpen.Point3d poi)
    {
        double[] doupoi = new double[3];
        doupoi[0] = poi.X;
        doupoi[1] = poi.Y;
        doupoi[2] = poi.Z;
        return doupoi;

    }
    /// <summary>
    /// Same layout as the point version: index 0 is X, 1 is Y, 2 is Z.
    /// </summary>
    public double[] VECDou(NXOpen.Vector3d vec)
    {
        double[] doupoi = new double[3];
        doupoi[0] = vec.X;
        doupoi[1] = vec.Y;
        doupoi[2] = vec.Z;
        return doupoi;

    }
    /// <summary>
    /// Keeps only X and Y, so the Z value is lost.
    /// </summary>
    public double[] PoiDou2(NXOpen.Point3d poi)
    {
        double[] doupoi = new double[2];
        doupoi[0] = poi.X;
        doupoi[1] = poi.Y;
        return doupoi;

    }
    /// <summary>
    /// The array needs at least three elements, or the indexing throws IndexOutOfRangeException;
    /// any elements after the third are ignored.
    /// </summary>
    public NXOpen.Point3d DouPoi(double[] doupoi)
    {
        NXOpen.Point3d poi = new NXOpen.Point3d();
        poi.X = doupoi[0];
        poi.Y = doupoi[1];
        poi.Z = doupoi[2];
        return poi;

    }
    /// <summary>
    /// Reads only the first two elements and sets Z to 0, so it reverses PoiDou2 for points that
    /// lie in the XY plane.
    /// </summary>
    public NXOpen.Point3d Dou2Poi(double[] doupoi)
    {
        NXOpen.Point3d poi = new NXOpen.Point3d();
        poi.X = doupoi[0];
        poi.Y = doupoi[1];
        poi.Z = 0;
        return poi;

    }
    /// <summary>
    /// The file is opened read-only. If no line yields a value, double.MaxValue comes back, so
    /// callers must treat that value as "nothing found".
    /// </summary>
    public double FindZminInClsf(string file)
    {
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        // Starting at MaxValue makes the first parsed value always become the minimum.
        double min = double.MaxValue;
        string line;
        while ((line = sr.ReadLine()) != null)
        {
            // The number must contain a decimal point to match, so a "Z: 12" line is skipped while
            // "Z: 12.5" and "Z: .5" are read. Group 1 holds the optional minus, the digits and the
            // point.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"Z: *([-]?[0-9]*[.][0-9]*)");
            // Only the first "Z:" match on each line is considered.
            System.Text.RegularExpressions.Match match = regex.Match(line);
            if (match.Success)
            {
                double z;
                if (match.Groups[1].Value != "")

                    z = System.Convert.ToDouble(match.Groups[1].Value);
                else
                    z = double.MaxValue;

                // Example: the lines "Z: 5.0", "Z: -2.5" and "Z: 3." leave min at -2.5.
                if (z < min)
                    min = z;
            }

        }
        // The reader is closed before the stream it wraps.
        sr.Close();
        fs.Close();
        return min;
    }

}
