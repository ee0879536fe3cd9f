/*
 * Creates drafting base views of the work part's "WORK" modeling view and converts between NX
 * points or vectors and plain double arrays. It also scans a text file for the smallest Z value.
 * Both AddviewIso overloads run the same builder sequence on the shared workPart: set the style,
 * create the orientation directions from the caller's vectors, set the scale, place the view at a
 * point, then commit and destroy the builder. They differ only in whether the committed view is
 * handed back to the caller.
 */
using SmartObject = NXOpen.SmartObject;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using NXOpenUI;

public partial class 后处理程式单FORNX11
{
    //创建图纸基本视图(轴测视图)
    public void AddviewIso(Point3d origin, Vector3d xvec, Vector3d nomal, double s, Point3d isopoi, bool hideiso)
    {
        // Passing a null BaseView to CreateBaseViewBuilder makes the builder create a new view
        // instead of editing an existing one.
        BaseView b1 = null;
        BaseViewBuilder b2;
        //添加视图
        b2 = workPart.DraftingViews.CreateBaseViewBuilder(b1);
        b2.Placement.Associative = true;
        // The view is looked up by the literal name "WORK" and assigned to SelectedView again
        // after later style changes, so those changes apply with the same source view selected.
        ModelingView t1 = workPart.ModelingViews.FindObject("WORK");
        b2.SelectModelView.SelectedView = t1;
        b2.Placement.Associative = false;
        b2.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        b2.Scale.Denominator = 2.0;
        b2.Style.ViewStyleBase.Part = workPart;
        b2.Style.ViewStyleBase.PartName = workPart.Name;
        b2.SelectModelView.SelectedView = t1;
        Arrangement a1 = null;
        b2.Style.ViewStyleBase.Arrangement.SelectedArrangement = a1;
        // Visible lines and smooth edges get width Two, while hidden lines below get the thinner
        // width One.
        SetVisibleLinesWidth(b2.Style.ViewStyleVisibleLines, NXOpen.Preferences.Width.Two);
        SetSmoothEdgesWidth(b2.Style.ViewStyleSmoothEdges, NXOpen.Preferences.Width.Two);
        b2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        Direction k1 = null;
        b2.Style.ViewStyleOrientation.Ovt.NormalDirection = k1;
        b2.Style.ViewStyleOrientation.Ovt.XDirection = k1;
        b2.SelectModelView.SelectedView = t1;
        b2.Style.ViewStyleBase.Arrangement.SelectedArrangement = a1;
        b2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        b2.Style.ViewStyleGeneral.Centerlines = false;
        SetHiddenLinesVisible(b2.Style.ViewStyleHiddenLines, true);
        SetHiddenLinesWidth(b2.Style.ViewStyleHiddenLines, NXOpen.Preferences.Width.One);
        // When hideiso is true, hidden lines show as dashed and self-hidden. When it is false,
        // their font is Invisible, so they are not drawn even though hidden lines were switched on
        // just above.
        if (hideiso)
        {
            b2.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            SetHiddenLinesSelfHidden(b2.Style.ViewStyleHiddenLines, true);
        }
        else
        {
            b2.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            SetHiddenLinesSelfHidden(b2.Style.ViewStyleHiddenLines, false);
        }
        // Both directions are anchored at origin and update after modeling. They replace the null
        // directions assigned earlier and set the view's X axis and its viewing normal.
        Direction xvec1 = workPart.Directions.CreateDirection(origin, xvec, SmartObject.UpdateOption.AfterModeling);
        Direction nomal1 = workPart.Directions.CreateDirection(origin, nomal, SmartObject.UpdateOption.AfterModeling);
        b2.Style.ViewStyleOrientation.Ovt.XDirection = xvec1;
        b2.Style.ViewStyleOrientation.Ovt.NormalDirection = nomal1;
        // This overwrites the earlier denominator of 2.0. For example, s = 0.5 gives 1 / 0.5 = 2,
        // a 1:2 view, and s = 2 gives 0.5, a 2:1 view. s must be nonzero, because s = 0 gives an
        // infinite denominator.
        b2.Scale.Denominator = 1 / s;
        //添加视图中心点
        NXObject nullObject = null;
        // isopoi is taken as the view's center in the current work view, with no associated
        // object.
        b2.Placement.Placement.SetValue(nullObject, workPart.Views.WorkView, isopoi);
        // The builder must be committed before Destroy, otherwise the view is not created.
        b2.Commit();
        b2.Destroy();
    }

    //创建图纸基本视图(轴测视图),返回视图对像
    public void AddviewIso(Point3d origin, Vector3d xvec, Vector3d nomal, double s, Point3d isopoi, bool hideiso, out NXOpen.View Iso)
    {
        //添加视图
        BaseViewBuilder b2;
        ModelingView t1;
        BaseView b11 = null;
        b2 = workPart.DraftingViews.CreateBaseViewBuilder(b11);
        b2.Placement.Associative = true;
        t1 = workPart.ModelingViews.FindObject("WORK");
        b2.SelectModelView.SelectedView = t1;
        b2.Placement.Associative = false;
        b2.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        b2.Scale.Denominator = 2.0;
        b2.Style.ViewStyleBase.Part = workPart;
        b2.Style.ViewStyleBase.PartName = workPart.Name;
        b2.SelectModelView.SelectedView = t1;
        Arrangement a1 = null;
        b2.Style.ViewStyleBase.Arrangement.SelectedArrangement = a1;
        //特性
        SetVisibleLinesWidth(b2.Style.ViewStyleVisibleLines, NXOpen.Preferences.Width.Two);
        SetSmoothEdgesWidth(b2.Style.ViewStyleSmoothEdges, NXOpen.Preferences.Width.Two);
        b2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        Direction k1 = null;
        b2.Style.ViewStyleOrientation.Ovt.NormalDirection = k1;
        b2.Style.ViewStyleOrientation.Ovt.XDirection = k1;
        b2.SelectModelView.SelectedView = t1;
        b2.Style.ViewStyleBase.Arrangement.SelectedArrangement = a1;
        b2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        b2.Style.ViewStyleGeneral.Centerlines = false;
        SetHiddenLinesVisible(b2.Style.ViewStyleHiddenLines, true);
        SetHiddenLinesWidth(b2.Style.ViewStyleHiddenLines, NXOpen.Preferences.Width.One);
        if(hideiso)
        {
            b2.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            SetHiddenLinesSelfHidden(b2.Style.ViewStyleHiddenLines, true);
        }
        else
        {
            b2.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            SetHiddenLinesSelfHidden(b2.Style.ViewStyleHiddenLines, false);
        }
        Direction xvec1 = workPart.Directions.CreateDirection(origin, xvec, SmartObject.UpdateOption.AfterModeling);
        Direction nomal1 = workPart.Directions.CreateDirection(origin, nomal, SmartObject.UpdateOption.AfterModeling);
        b2.Style.ViewStyleOrientation.Ovt.XDirection = xvec1;
        b2.Style.ViewStyleOrientation.Ovt.NormalDirection = nomal1;
        b2.Scale.Denominator = 1 / s;
        //添加视图中心点
        NXObject nullObject = null;
        b2.Placement.Placement.SetValue(nullObject, workPart.Views.WorkView, isopoi);
        //获得视图对像
        NXObject nXObject1;
        // Commit returns the created object, which is then cast to View for the out parameter.
        // Destroy does not remove the committed view.
        nXObject1 = b2.Commit();
        b2.Destroy();
        Iso = (NXOpen.View)nXObject1;
    }

    /// <summary>
    /// Returns a new three-element array in X, Y, Z order, the layout DoublesToPoint reads back.
    /// </summary>
    public double[] PointToDoubles(Point3d poi)
    {
        double[] c = new double[3];
        c[0] = poi.X;
        c[1] = poi.Y;
        c[2] = poi.Z;
        return c;
    }

    public double[] VectorToDoubles(Vector3d vec)
    {
        double[] c = new double[3];
        c[0] = vec.X;
        c[1] = vec.Y;
        c[2] = vec.Z;
        return c;
    }

    /// <summary>
    /// Only X and Y are copied, so Z is dropped.
    /// </summary>
    public double[] PointToDoublesXY(Point3d poi)
    {
        double[] c = new double[2];
        c[0] = poi.X;
        c[1] = poi.Y;
        return c;
    }

    /// <summary>
    /// The array needs at least three elements, otherwise indexing throws IndexOutOfRangeException.
    /// Extra elements are ignored.
    /// </summary>
    public Point3d DoublesToPoint(double[] doupoi)
    {
        Point3d c1 = new Point3d();
        c1.X = doupoi[0];
        c1.Y = doupoi[1];
        c1.Z = doupoi[2];
        return c1;
    }

    /// <summary>
    /// Z is forced to 0.0, so a round trip through PointToDoublesXY puts the point on the XY plane.
    /// </summary>
    public Point3d DoublesToPointXY(double[] doupoi)
    {
        Point3d c1 = new Point3d();
        c1.X = doupoi[0];
        c1.Y = doupoi[1];
        c1.Z = 0.0;
        return c1;
    }

    /// <summary>
    /// Reads the file line by line and keeps the smallest number that follows a lowercase "z". Only
    /// the first match on each line counts.
    /// </summary>
    public double FindZminInClsf(string file)
    {
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader d = new StreamReader(fs);
        double Zmin = double.MaxValue;
        string str = null;
        Regex reg;
        while ((str = d.ReadLine()) != null)
        {
            reg = new Regex("z(?<z>(-|-)?\\d+(.)?\\d+(E(-|\\+)\\d+)?)");
            Match match = reg.Match(str);
            if (match.Success)
            {
                // For lines "X1 Y2 z10.5" and "z-3.25", Zmin goes from MaxValue to 10.5 and then
                // to -3.25. double.Parse uses the current culture's number format.
                var Zdou = match.Groups["z"].Value != "" ? double.Parse(match.Groups["z"].Value) : double.MaxValue;
                Zmin = Zdou < Zmin ? Zdou : Zmin;
            }
        }
        d.Close();
        fs.Close();

        // If no line matches, double.MaxValue is returned, so callers must treat that value as "no
        // Z found".
        return Zmin;
    }
}
