/*
 * Builds drafting base views in NX whose orientation comes from a caller-given origin, X direction
 * and normal, converts points and vectors to and from plain double arrays, measures the work
 * part's bodies in a chosen coordinate system, and reads the lowest Z from GOTO records in a CLSF
 * text file. The two AddviewIso overloads run the same builder steps; only the second hands back
 * the committed view. Both read the model view named by the shared plfl field from workPart, and
 * AskBodyMax also relies on the shared ufSession, so those must be set before any of these are
 * called.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Drawings;
using NXOpen.Preferences;
using NXOpen.Assemblies;

public partial class 后处理程式单FORNX1953
{
    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s,Point3d isopoi,bool hideiso)  //加等轴测图
    {
        NXOpen.Drawings.BaseView nullBaseView = null;
        // Passing a null view makes the builder create a new base view rather than edit an
        // existing one.
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        baseViewBuilder1.Placement.Associative = true;
        // The cast assumes the object found under this name is a ModelingView; it only seeds the
        // builder, since the orientation is overridden further down.
        NXOpen.ModelingView v2 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("FRONT@" + plfl);
        baseViewBuilder1.SelectModelView.SelectedView = v2;
        baseViewBuilder1.Placement.Associative = false;
        baseViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // This denominator is temporary and is replaced by 1 / s before the commit.
        baseViewBuilder1.Scale.Denominator = 2;
        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        baseViewBuilder1.SelectModelView.SelectedView = v2;

        Arrangement arr = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arr;
        baseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = Width.Three;
        baseViewBuilder1.Style.ViewStyleSmoothEdges.Width = Width.Three;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        NXOpen.Direction nullDirection = null;
        // The orientation directions are cleared here and then filled with the caller's vectors
        // once the hidden-line style is set.
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        baseViewBuilder1.SelectModelView.SelectedView = v2;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arr;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;

        baseViewBuilder1.Style.ViewStyleHiddenLines.Hiddenline = true;
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineWidth = Width.Two;
        // When true, hidden edges are drawn dashed and self-hidden edges are processed; otherwise
        // hidden edges use the invisible font.
        if (hideiso == true)
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineFont = NXOpen.Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineFont = NXOpen.Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }

        // Both directions start at origin; xvec becomes the view's horizontal axis and nomal the
        // viewing normal, so the two should not be parallel.
        NXOpen.Direction v1 = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction v0 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = v1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = v0;
        // s is the wanted scale factor, for example s = 0.5 gives a denominator of 2, and s = 0
        // would make the denominator infinite.
        baseViewBuilder1.Scale.Denominator = 1 / s;
        // isopoi is taken in the current work view, which is expected to be the drawing sheet
        // where the view is placed.
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);

        baseViewBuilder1.Commit();

        // The builder is destroyed only after Commit, because the commit result is what creates
        // the view.
        baseViewBuilder1.Destroy();
    }

    public void AddviewIso(NXOpen.Point3d origin, NXOpen.Vector3d xvec, NXOpen.Vector3d nomal, double s, Point3d isopoi, bool hideiso,out NXOpen.View Iso)  //加等轴测图带返回值
    {
        NXOpen.Drawings.BaseView nullBaseView = null;
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        baseViewBuilder1.Placement.Associative = true;
        NXOpen.ModelingView v2 = (NXOpen.ModelingView)workPart.ModelingViews.FindObject("FRONT@" + plfl);
        baseViewBuilder1.SelectModelView.SelectedView = v2;
        baseViewBuilder1.Placement.Associative = false;
        //背景
        baseViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        //基本视图大小
        baseViewBuilder1.Scale.Denominator = 2;
        //加载部件
        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        baseViewBuilder1.SelectModelView.SelectedView = v2;
        Arrangement arr = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arr;
        baseViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = Width.Three;
        baseViewBuilder1.Style.ViewStyleSmoothEdges.Width = Width.Three;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        NXOpen.Direction nullDirection = null;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        baseViewBuilder1.SelectModelView.SelectedView = v2;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arr;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;

        //隐藏线
        baseViewBuilder1.Style.ViewStyleHiddenLines.Hiddenline = true;

        //隐藏线宽度
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineWidth = Width.Two;
        // Same hidden-line choice as the first overload.
        Boolean pointerhideiso = hideiso;
        if (pointerhideiso)
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineFont = NXOpen.Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenlineFont = NXOpen.Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }

        //以下是 等轴角线条坐标设置
        NXOpen.Direction v1 = workPart.Directions.CreateDirection(origin, xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.Direction v0 = workPart.Directions.CreateDirection(origin, nomal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = v1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = v0;
        // Same scale rule as the first overload: the denominator is 1 / s.
        baseViewBuilder1.Scale.Denominator = 1 / s;
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, isopoi);

        NXObject nXObject1;
        nXObject1 = baseViewBuilder1.Commit();

        baseViewBuilder1.Destroy();
        // The committed object is the new drafting view; callers get it through Iso to place or
        // edit it further.
        Iso = (NXOpen.View)nXObject1;
    }
    /// <summary>
    /// Returns a new three-element array in X, Y, Z order, so changing it does not affect poi.
    /// </summary>
    public double[] PoiDou(Point3d poi)   //点数组转换坐标
    {
        double[] pointdou=new double[3];
        double[] dou;
        pointdou[0] = poi.X;
        pointdou[1] = poi.Y;
        pointdou[2] = poi.Z;
        dou = pointdou;
        return dou;
    }
    /// <summary>
    /// Same layout as PoiDou, but for a vector's components.
    /// </summary>
    public double[] VECDou(Vector3d vec)    //向量转换数组
    {
        double[] vecdou = new double[3];
        double[] dou;
        vecdou[0] = vec.X;
        vecdou[1] = vec.Y;
        vecdou[2] = vec.Z;
        dou = vecdou;
        return dou;
    }
    /// <summary>
    /// Drops Z and keeps only X and Y, for calls that take 2D coordinates.
    /// </summary>
    public double[] PoiDou2(Point3d poi)   //2D点数组转换坐标
    {
        double[] pointdou = new double[2];
        double[] dou;
        pointdou[0] = poi.X;
        pointdou[1] = poi.Y;

        dou = pointdou;
        return dou;
    }
    /// <summary>
    /// Reads the first three elements as X, Y, Z; an array shorter than three throws
    /// IndexOutOfRangeException.
    /// </summary>
    public Point3d DouPoi(double[] doupoi) //坐标转换点
    {
        Point3d p ;
        Point3d P;
        p = new Point3d();
        p.X = doupoi[0];
        p.Y = doupoi[1];
        p.Z = doupoi[2];
        P = p;
        return P;
    }

    /// <summary>
    /// Reads only X and Y and sets Z to 0, so it is the inverse of PoiDou2.
    /// </summary>
    public Point3d Dou2Poi(double[] doupoi) //坐标转换点2D
    {
        Point3d p;
        Point3d P;
        p = new Point3d();
        p.X = doupoi[0];
        p.Y = doupoi[1];
        p.Z = 0;
        P = p;
        return P;
    }
    /// <summary>
    /// The box of the work part's bodies in csys: min and max corners in csys coordinates.
    /// </summary>
    public void AskBodyMax(out double[] min, out double[] max, NXOpen.CoordinateSystem csys)
    {
        // Both outputs stay null when the work part has no bodies, so callers must check before
        // indexing.
        min = null;
        max = null;
        Matrix3x3 m = csys.Orientation.Element;
        // Each row of the orientation matrix is one axis of csys, used below to project points
        // onto that axis.
        double[][] axes = { new double[] { m.Xx, m.Xy, m.Xz }, new double[] { m.Yx, m.Yy, m.Yz }, new double[] { m.Zx, m.Zy, m.Zz } };
        foreach (NXOpen.Body body in workPart.Bodies)
        {
            double[] corner = new double[3];
            double[,] directions = new double[3, 3];
            double[] distances = new double[3];
            // The corner is moved by the csys origin and projected onto each axis, and the extents
            // along each axis are added to get the far side.
            ufSession.Modl.AskBoundingBoxExact(body.Tag, csys.Tag, corner, directions, distances);
            double[] rel = { corner[0] - csys.Origin.X, corner[1] - csys.Origin.Y, corner[2] - csys.Origin.Z };
            // The bounds start at the widest range when the first body is met, so each later body
            // can only widen them.
            if (min == null) { min = new double[] { double.MaxValue, double.MaxValue, double.MaxValue }; max = new double[] { double.MinValue, double.MinValue, double.MinValue }; }
            for (int i = 0; i < 3; i++)
            {
                // Example: origin (10,0,0), identity axes, corner (12,3,4), distances (5,6,7)
                // gives min (2,3,4) and max (7,9,11); a second body only lowers min or raises max.
                double lo = axes[i][0] * rel[0] + axes[i][1] * rel[1] + axes[i][2] * rel[2];
                min[i] = Math.Min(min[i], lo);
                max[i] = Math.Max(max[i], lo + distances[i]);
            }
        }
    }

    /// <summary>
    /// The comparers and the reducer the sheet pages pass to Sort and Aggregate.
    /// </summary>
    private sealed class DelegateCache
    {
        /// <summary>
        /// One shared instance, so the same method groups can be passed as delegates without a new
        /// owner object each time.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        /// <summary>
        /// Of two rows keeps the one whose group has the longer name; a null group counts as 0.
        /// </summary>
        internal OperationGroup SelectLargerNamedGroup(OperationGroup a, OperationGroup b)
        {
            int lengthA = a.group == null ? 0 : a.group.Name.Length;
            int lengthB = b.group == null ? 0 : b.group.Name.Length;
            // With equal lengths b is returned, so in a left-to-right Aggregate the later row wins
            // a tie; for names "AB" and "ABC" the second row is kept.
            return lengthA > lengthB ? a : b;
        }

        internal int CompareFirstNumber(IntAndDouble ea, IntAndDouble eb)
        {
            // Orders ascending by num through double/int CompareTo, suitable for List.Sort.
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Also orders ascending by num.
        /// </summary>
        internal int CompareSecondNumber(IntAndDouble ea, IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        internal int CompareThirdNumber(IntAndDouble ea, IntAndDouble eb)
        {
            // Also orders ascending by num.
            return ea.num.CompareTo(eb.num);
        }
    }

    public double FindZminInClsf(string file)
    {
        double ZminInClsf;
        // The file is opened read-only; the reader and stream are closed after the loop.
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        // Starts at Double.MaxValue, which is also what the method returns when no line matches.
        double dZmin = Double.MaxValue;
        string sLine;
        sLine = null;
        // Each of the three numbers must have a decimal point and a trailing comma, so
        // "GOTO/1.0,2.0,-3.5,0.0,0.0,1.0" matches but a line that ends right after its third
        // number does not.
        Regex reg_Point = new Regex(@"\s*GOTO/\s*(-?\d+\.\d+,)\s*(-?\d+\.\d+,)\s*(-?\d+\.\d+,)");
        while ((sLine = sr.ReadLine()) != null)
        {
            if (sLine != null)
            {
                Match m_Point = reg_Point.Match(sLine);
                if (m_Point.Success)
                {
                    // Group 3 is the third number of the record, read without the comma that the
                    // pattern requires after it.
                    if (m_Point.Groups["3"].Value != "")
                    {
                        // Example: group 3 "-3.500," becomes -3.5 after the comma is trimmed.
                        double dZ = Convert.ToDouble(m_Point.Groups["3"].Value.TrimEnd(','));
                        if (dZ < dZmin)
                            dZmin = dZ;
                    }
                }
            }

        }
        sr.Close();
        fs.Close();
        ZminInClsf = dZmin;
        return ZminInClsf;
    }
}
