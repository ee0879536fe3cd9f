/*
 * Converts points between coordinate systems with 4x4 matrices built by the UF Mtx4 routines,
 * gives plain 3D vector arithmetic, and copies a body into the work part as a wave link. The
 * matrix builders return a 16-element array that XFpoint then applies to a point, so a caller
 * builds a matrix with Tan_MAT_ABS_To or Tan_MAT_To_ABS first and passes it with each point. The
 * static helpers are pure arithmetic, while the instance methods use the class's ufSession,
 * nxSession and workPart.
 */
using NXOpen;
using NXOpen.UF;
using NXOpenUI;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NXOpen.BlockStyler;
using System.Resources;
using System.Drawing.Drawing2D;
using NXOpen.Assemblies;
using NXOpen.Features;
using NXOpen.Layer;
using NXOpen.Positioning;
using NXOpen.Utilities;
using NXOpen.Drawings;
using NXOpen.Preferences;
using NXOpen.Annotations;
using System.Management;

public partial class 工件摆正FORNX11
{
    /// <summary>
    /// Packs the point into a 3-element array, multiplies it by the 16-element transform through
    /// Mtx4.Vec3Multiply, and unpacks the product; transform is meant to be one of the matrices
    /// built below.
    /// </summary>
    public global::NXOpen.Point3d XFpoint(global::NXOpen.Point3d input, double[] transform)
    {
        global::NXOpen.Point3d result = default(global::NXOpen.Point3d);
        double[] array = new double[3];
        array[0] = input.X;
        array[1] = input.Y;
        array[2] = input.Z;
        double[] product = new double[3];
        ufSession.Mtx4.Vec3Multiply(array, transform, product);
        result.X = product[0];
        result.Y = product[1];
        result.Z = product[2];
        return result;
    }

    /// <summary>
    /// Builds the matrix from the absolute system (origin 0,0,0, X axis 1,0,0, Y axis 0,1,0) to the
    /// system given by cent, xdir and ydir, so points passed to XFpoint with it come out in that
    /// local system.
    /// </summary>
    public double[] Tan_MAT_ABS_To(global::NXOpen.Point3d cent, global::NXOpen.Vector3d xdir, global::NXOpen.Vector3d ydir)
    {
        double[] mat = new double[16];
        double[] cen = new double[] { cent.X, cent.Y, cent.Z };
        double[] xd = new double[] { xdir.X, xdir.Y, xdir.Z };
        double[] yd = new double[] { ydir.X, ydir.Y, ydir.Z };
        double[] pos = new double[3];
        double[] scl = new double[] { 1.0, 0.0, 0.0 };
        double[] rot = new double[] { 0.0, 1.0, 0.0 };
        // The first three arrays describe the source system and the last three the target;
        // swapping the two groups gives the inverse mapping used by Tan_MAT_To_ABS.
        ufSession.Mtx4.CsysToCsys(pos, scl, rot, cen, xd, yd, mat);
        return mat;
    }

    /// <summary>
    /// Reads the origin and X/Y directions from csys and builds the matrix that maps coordinates in
    /// that system back to absolute.
    /// </summary>
    public double[] Tan_MAT_To_ABS(global::NXOpen.CartesianCoordinateSystem csys)
    {
        global::NXOpen.Vector3d xAxis;
        global::NXOpen.Vector3d yAxis;
        csys.GetDirections(out xAxis, out yAxis);
        global::NXOpen.Point3d origin = csys.Origin;
        double[] mat = new double[16];
        double[] pos = new double[]
        {
            origin.X,
            origin.Y,
            origin.Z
        };
        double[] xd = new double[]
        {
            xAxis.X,
            xAxis.Y,
            xAxis.Z
        };
        double[] yd = new double[]
        {
            yAxis.X,
            yAxis.Y,
            yAxis.Z
        };
        // absPos, scl and rot together describe the absolute system: origin zero, X axis (1,0,0),
        // Y axis (0,1,0).
        double[] absPos = new double[3];
        double[] scl = new double[]
        {
            1.0,
            0.0,
            0.0
        };
        double[] rot = new double[]
        {
            0.0,
            1.0,
            0.0
        };
        // The csys data is the source and the absolute system the target, the reverse order of
        // Tan_MAT_ABS_To.
        ufSession.Mtx4.CsysToCsys(pos, xd, yd, absPos, scl, rot, mat);
        return mat;
    }

    /// <summary>
    /// Same mapping as the csys overload but from an explicit origin and axes; with the same inputs
    /// it is the inverse of Tan_MAT_ABS_To.
    /// </summary>
    public double[] Tan_MAT_To_ABS(global::NXOpen.Point3d cent, global::NXOpen.Vector3d xdir, global::NXOpen.Vector3d ydir)
    {
        double[] mat = new double[16];
        double[] cen = new double[] { cent.X, cent.Y, cent.Z };
        double[] xd = new double[] { xdir.X, xdir.Y, xdir.Z };
        double[] yd = new double[] { ydir.X, ydir.Y, ydir.Z };
        double[] pos = new double[3];
        double[] scl = new double[] { 1.0, 0.0, 0.0 };
        double[] rot = new double[] { 0.0, 1.0, 0.0 };
        ufSession.Mtx4.CsysToCsys(cen, xd, yd, pos, scl, rot, mat);
        return mat;
    }

    public double[] PointToDoubleArray(global::NXOpen.Point3d poi)
    {
        double[] doupoi = new double[3];
        doupoi[0] = poi.X;
        doupoi[1] = poi.Y;
        doupoi[2] = poi.Z;
        return doupoi;
    }

    /// <summary>
    /// Reads the first three elements, so an array shorter than three throws
    /// IndexOutOfRangeException.
    /// </summary>
    public global::NXOpen.Point3d DoubleArrayToPoint(double[] doupoi)
    {
        global::NXOpen.Point3d poi = default(global::NXOpen.Point3d);
        poi.X = doupoi[0];
        poi.Y = doupoi[1];
        poi.Z = doupoi[2];
        return poi;
    }

    /// <summary>
    /// Right-handed cross product; for example (1,0,0) x (0,1,0) gives X = 0*0-0*1 = 0, Y = 0*0-1*0
    /// = 0, Z = 1*1-0*0 = 1, so (0,0,1). Parallel inputs give the zero vector.
    /// </summary>
    public static global::NXOpen.Vector3d GetVec_CrossProduct(global::NXOpen.Vector3d vec1, global::NXOpen.Vector3d vec2)
    {
        global::NXOpen.Vector3d result_vec2 = default(global::NXOpen.Vector3d);
        result_vec2.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        result_vec2.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        result_vec2.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        return result_vec2;
    }

    /// <summary>
    /// Dot product; it is zero for perpendicular vectors and equals the squared length when both
    /// arguments are the same vector.
    /// </summary>
    public static double Get_multiply(global::NXOpen.Vector3d vec1, global::NXOpen.Vector3d vec2)
    {
        return vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
    }

    /// <summary>
    /// Returns the unit direction from str_poi to end_poi, e.g. (0,0,0) to (3,4,0) has length 5 and
    /// gives (0.6,0.8,0). Coincident points give 0/0, so every component becomes NaN.
    /// </summary>
    public static global::NXOpen.Vector3d GetVec_PoiToPoi(global::NXOpen.Point3d str_poi, global::NXOpen.Point3d end_poi)
    {
        global::NXOpen.Vector3d temp = new global::NXOpen.Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        double temp_len = Math.Sqrt(Math.Pow(temp.X, 2.0) + Math.Pow(temp.Y, 2.0) + Math.Pow(temp.Z, 2.0));
        temp.X /= temp_len;
        temp.Y /= temp_len;
        temp.Z /= temp_len;
        return temp;
    }

    /// <summary>
    /// Euclidean length, e.g. (3,4,0) gives sqrt(9+16+0) = 5.
    /// </summary>
    public static double GetMolHei(global::NXOpen.Vector3d vec)
    {
        return Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
    }

    public static global::NXOpen.Vector3d GetVec_reverse(global::NXOpen.Vector3d vec)
    {
        vec.X = -vec.X;
        vec.Y = -vec.Y;
        vec.Z = -vec.Z;
        return vec;
    }

    /// <summary>
    /// Scales vec to unit length; a zero vector yields NaN components rather than an exception,
    /// because double division by zero does not throw.
    /// </summary>
    public static global::NXOpen.Vector3d GetVec_standard(global::NXOpen.Vector3d vec)
    {
        double mol_hei = Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
        vec.X /= mol_hei;
        vec.Y /= mol_hei;
        vec.Z /= mol_hei;
        return vec;
    }

    /// <summary>
    /// Copies body into the work part as a non-associative body-link feature and returns the
    /// committed object.
    /// </summary>
    public global::NXOpen.NXObject WaveLinkBody(global::NXOpen.Body body)
    {
        global::NXOpen.Features.Feature feature = null;
        global::NXOpen.Features.WaveLinkBuilder waveLinkBuilder1 = (global::NXOpen.Features.WaveLinkBuilder)workPart.BaseFeatures.CreateWaveLinkBuilder(feature);
        global::NXOpen.Features.ExtractFaceBuilder extractFaceBuilder = (global::NXOpen.Features.ExtractFaceBuilder)waveLinkBuilder1.ExtractFaceBuilder;
        extractFaceBuilder.FaceOption = global::NXOpen.Features.ExtractFaceBuilder.FaceOptionType.FaceChain;
        waveLinkBuilder1.Type = global::NXOpen.Features.WaveLinkBuilder.Types.BodyLink;
        extractFaceBuilder.AngleTolerance = 45.0;
        waveLinkBuilder1.Associative = false;
        extractFaceBuilder.ParentPart = global::NXOpen.Features.ExtractFaceBuilder.ParentPartType.OtherPart;
        extractFaceBuilder.Associative = false;
        extractFaceBuilder.MakePositionIndependent = false;
        extractFaceBuilder.FixAtCurrentTimestamp = false;
        // The source body is hidden after the copy, and the copy does not take the source's
        // display properties.
        extractFaceBuilder.HideOriginal = true;
        extractFaceBuilder.InheritDisplayProperties = false;
        global::NXOpen.ScCollector collector1 = extractFaceBuilder.ExtractBodyCollector;
        extractFaceBuilder.CopyThreads = true;
        extractFaceBuilder.FeatureOption = global::NXOpen.Features.ExtractFaceBuilder.FeatureOptionType.OneFeatureForAllBodies;
        global::NXOpen.Body[] bodies1 = new global::NXOpen.Body[1] { body };
        // Selects exactly the one body; ReplaceRules discards any earlier rules so nothing else is
        // linked.
        global::NXOpen.BodyDumbRule bodyDumbRule1 = (global::NXOpen.BodyDumbRule)workPart.ScRuleFactory.CreateRuleBodyDumb(bodies1, true);
        global::NXOpen.SelectionIntentRule[] rules1 = new global::NXOpen.SelectionIntentRule[1] { bodyDumbRule1 };
        collector1.ReplaceRules(rules1, false);
        global::NXOpen.NXObject nXObject = waveLinkBuilder1.Commit();
        // Destroy runs only after Commit has created the feature; the session then clears faceted
        // faces and edges.
        waveLinkBuilder1.Destroy();
        nxSession.CleanUpFacetedFacesAndEdges();
        return nXObject;
    }
}
