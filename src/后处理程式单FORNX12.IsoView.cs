/*
 * Creates drawing base views from the part's "ISO" modeling view, reoriented by caller-given X and
 * normal vectors, placed at a given point and scaled by s. It also converts between NXOpen points
 * or vectors and plain double arrays, and finds the lowest Z value written in a text file. Both
 * AddviewIso overloads run the same builder setup against the shared workPart field; the second
 * one also hands back the committed view. FindZminInClsf reads its file line by line and keeps a
 * running minimum.
 */
using System.Text.RegularExpressions;
using System.IO;
using NXOpen.UF;
using NXOpen;
using NXOpen.Drawings;
using NXOpen.Assemblies;
using NXOpen.Utilities;
using System;
using NXOpen.Preferences;
using System.Windows.Forms;
using SmartObject = NXOpen.SmartObject;
public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Fills a BaseViewBuilder step by step, then commits it. The lookup and cast need the work
    /// part to have a modeling view named "ISO". Orientation, scale and placement all come from the
    /// arguments.
    /// </summary>
    public void AddviewIso(Point3d origin, Vector3d xvec, Vector3d nomal, double s, Point3d isopoi, bool hideiso)
    {
        BaseView nullBaseView = null;
        BaseViewBuilder testNX5BaseViewBuilder = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        testNX5BaseViewBuilder.Placement.Associative = true;
        ModelingView modelingView = null;
        modelingView = (ModelingView)workPart.ModelingViews.FindObject("ISO");
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        // The last value written wins, so the view is not associative. It sits at the absolute
        // point isopoi rather than being aligned to another view.
        testNX5BaseViewBuilder.Placement.Associative = false;
        testNX5BaseViewBuilder.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // This provisional scale is overwritten by the value derived from s further down.
        testNX5BaseViewBuilder.Scale.Denominator = 2.0;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Part = workPart;
        testNX5BaseViewBuilder.Style.ViewStyleBase.PartName = workPart.Name;
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        Arrangement arrangement = null;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement;
        testNX5BaseViewBuilder.Style.ViewStyleVisibleLines.VisibleWidth = Width.Three;
        testNX5BaseViewBuilder.Style.ViewStyleSmoothEdges.Width = Width.Three;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        Direction nullDirection = null;
        // Both orientation directions are cleared here. They are set again from xvec and nomal
        // once real Direction objects exist.
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        testNX5BaseViewBuilder.Style.ViewStyleGeneral.Centerlines = false;
        testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.HiddenLine = true;
        testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Width = Width.Two;
        // When hideiso is true, hidden edges are drawn dashed, including edges hidden by other
        // edges. When it is false, hidden lines are set to the invisible font.
        if (hideiso)
        {
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }
        Direction xDirection = null;
        // Each call adds two new Direction smart objects to the work part, both anchored at
        // origin. They update after modeling changes.
        xDirection = workPart.Directions.CreateDirection(origin, xvec, SmartObject.UpdateOption.AfterModeling);
        Direction normalDirection = null;
        normalDirection = workPart.Directions.CreateDirection(origin, nomal, SmartObject.UpdateOption.AfterModeling);
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = xDirection;
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = normalDirection;
        // The denominator is the reciprocal of s, so the view scale is s. For example, s = 0.5
        // gives 1.0 / 0.5 = 2, a 1:2 view at half size. An s of zero gives an infinite denominator
        // rather than an exception.
        testNX5BaseViewBuilder.Scale.Denominator = 1.0 / s;
        // Places the view at isopoi, read in the coordinates of the current work view.
        testNX5BaseViewBuilder.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);
        testNX5BaseViewBuilder.Commit();
        // Destroy releases only the builder; the view created by Commit stays in the drawing.
        testNX5BaseViewBuilder.Destroy();
        return;
    }
    /// <summary>
    /// Does the same setup as the overload above, but returns the view created by Commit through
    /// Iso. Callers can then move or edit that view.
    /// </summary>
    public void AddviewIso(Point3d origin, Vector3d xvec, Vector3d nomal, double s, Point3d isopoi, bool hideiso, out NXOpen.View Iso)
    {
        BaseView nullBaseView = null;
        BaseViewBuilder testNX5BaseViewBuilder = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        testNX5BaseViewBuilder.Placement.Associative = true;
        ModelingView modelingView = null;
        modelingView = (ModelingView)workPart.ModelingViews.FindObject("ISO");
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        testNX5BaseViewBuilder.Placement.Associative = false;
        testNX5BaseViewBuilder.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        testNX5BaseViewBuilder.Scale.Denominator = 2.0;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Part = workPart;
        testNX5BaseViewBuilder.Style.ViewStyleBase.PartName = workPart.Name;
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        Arrangement arrangement = null;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement;
        testNX5BaseViewBuilder.Style.ViewStyleVisibleLines.VisibleWidth = Width.Three;
        testNX5BaseViewBuilder.Style.ViewStyleSmoothEdges.Width = Width.Three;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        Direction nullDirection = null;
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        testNX5BaseViewBuilder.SelectModelView.SelectedView = modelingView;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement;
        testNX5BaseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        testNX5BaseViewBuilder.Style.ViewStyleGeneral.Centerlines = false;
        testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.HiddenLine = true;
        testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Width = Width.Two;
        if (hideiso)
        {
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            testNX5BaseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }
        Direction xDirection = null;
        xDirection = workPart.Directions.CreateDirection(origin, xvec, SmartObject.UpdateOption.AfterModeling);
        Direction normalDirection = null;
        normalDirection = workPart.Directions.CreateDirection(origin, nomal, SmartObject.UpdateOption.AfterModeling);
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = xDirection;
        testNX5BaseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = normalDirection;
        testNX5BaseViewBuilder.Scale.Denominator = 1.0 / s;
        testNX5BaseViewBuilder.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);
        NXObject committedObject = testNX5BaseViewBuilder.Commit();
        testNX5BaseViewBuilder.Destroy();
        // Commit returns the created object as an NXObject. It is cast here because a base view
        // builder produces a drafting view.
        Iso = (NXOpen.View)committedObject;
    }
    /// <summary>
    /// Returns a new three-element array in X, Y, Z order. This is the shape that UF-style calls
    /// taking double arrays expect.
    /// </summary>
    public double[] PointToDoubleArray(Point3d poi)
    {
        double[] values = null;
        values = new double[3];
        values[0] = poi.X;
        values[1] = poi.Y;
        values[2] = poi.Z;
        return values;
    }
    /// <summary>
    /// Uses the same X, Y, Z layout as PointToDoubleArray, but takes the components of a vector.
    /// </summary>
    public double[] VectorToDoubleArray(Vector3d vec)
    {
        double[] values = null;
        values = new double[3];
        values[0] = vec.X;
        values[1] = vec.Y;
        values[2] = vec.Z;
        return values;
    }
    /// <summary>
    /// Drops Z and returns a new two-element array of X and Y only. It suits 2D drawing-sheet
    /// coordinates.
    /// </summary>
    public double[] PointToXyDoubleArray(Point3d poi)
    {
        double[] values = null;
        values = new double[2];
        values[0] = poi.X;
        values[1] = poi.Y;
        return values;
    }
    /// <summary>
    /// Reads the first three entries as X, Y and Z. An array shorter than three throws
    /// IndexOutOfRangeException, and any extra entries are ignored.
    /// </summary>
    public Point3d DoubleArrayToPoint(double[] doupoi)
    {
        Point3d point = new Point3d();
        point.X = doupoi[0];
        point.Y = doupoi[1];
        point.Z = doupoi[2];
        Point3d result = point;
        return result;
    }
    /// <summary>
    /// Takes X and Y from the first two entries and forces Z to 0. This is the inverse of
    /// PointToXyDoubleArray.
    /// </summary>
    public Point3d XyDoubleArrayToPoint(double[] doupoi)
    {
        Point3d point = new Point3d();
        point.X = doupoi[0];
        point.Y = doupoi[1];
        point.Z = 0;
        return point;
    }
    /// <summary>
    /// Returns the smallest Z coordinate found in the file. If no line contains a matching Z value,
    /// it returns double.MaxValue, so callers can test for that value.
    /// </summary>
    public double FindZminInClsf(string file)
    {
        FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader reader = new StreamReader(fileStream);
        // Starts at the largest double so that the first parsed Z always replaces it.
        double Zmin = System.Double.MaxValue;
        while (!reader.EndOfStream)
        {
            String strLine = reader.ReadLine();
            if (strLine != null)
            {
                // Matches the letter Z followed by an optional sign, one to four digits, a dot and
                // one to five decimals. Integers such as "Z5" are not matched, and neither is a Z
                // with five or more digits before the dot, such as "Z12345.0". Only the first
                // match on each line is examined.
                Regex regExpr = new Regex(@"Z([\+-]?\d{1,4}\.\d{1,5})");
                Match matchs = regExpr.Match(strLine);
                if (matchs.Success)
                {
                    if (String.IsNullOrEmpty(matchs.Groups[0].Value))
                    {
                        continue;
                    }
                    // Removes the leading "Z" before parsing. For example, the line "X10.0 Y5.0
                    // Z-12.345" yields the match "Z-12.345", which parses to -12.345.
                    double temZmin = Convert.ToDouble(matchs.Groups[0].Value.Substring(1));
                    if (temZmin < Zmin)
                    {
                        Zmin = temZmin;
                    }
                }
            }
        }
        reader.Close();
        fileStream.Close();
        return Zmin;
    }
}
