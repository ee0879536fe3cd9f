/*
 * Builds and applies NX 4x4 transforms, offers small vector helpers, makes an unlinked body copy,
 * and sets the bitmask constants for the class. Tan_MAT_To_ABS and Tan_MAT_ABS_To call
 * Mtx4.CsysToCsys to make a 16-value matrix between a given frame and the absolute frame, and
 * XFpoint then applies such a matrix to a point. The instance methods use the class's ufSession,
 * nxSession and workPart fields, which must be set before these methods run, since the static
 * constructor leaves the session fields null. The static vector helpers work on Vector3d values
 * only and touch no shared state.
 */
using System; 
using NXOpen;
using NXOpen.Features;
using NXOpen.UF;
using NXOpen.BlockStyler;
using System.Windows.Forms;
using System.Management;
using NXOpen.Gateway;


public partial class 工件摆正FORNX1872
{
    /// <summary>
    /// Applies a 4x4 transform from Tan_MAT_To_ABS or Tan_MAT_ABS_To to one point; the matrix must
    /// hold 16 values or Mtx4.Vec3Multiply reads past it.
    /// </summary>
    public NXOpen.Point3d XFpoint(NXOpen.Point3d input, double[] transform)
    {
        // Mtx4.Vec3Multiply works on plain arrays, so the point is unpacked into gridpoint and
        // packed back into ret after the call.
        NXOpen.Point3d ret = new NXOpen.Point3d();
        double[] gridpoint = new double[3];

        gridpoint[0] = input.X;
        gridpoint[1] = input.Y;
        gridpoint[2] = input.Z;

        double[] gridpoint1 = new double[3];
        // Mtx4.Vec3Multiply takes the point as a 3-element array and writes the transformed point into
        // gridpoint1, so input is left unchanged.
        ufSession.Mtx4.Vec3Multiply(gridpoint, transform, gridpoint1);

        ret.X = gridpoint1[0];
        ret.Y = gridpoint1[1];
        ret.Z = gridpoint1[2];
        NXOpen.Point3d ret1 = new NXOpen.Point3d();
        ret1 = ret;
        return ret1;
    }

    /// <summary>
    /// Returns a matrix that maps absolute coordinates into the frame given by cent, xdir and ydir,
    /// the reverse of the three-argument Tan_MAT_To_ABS with the same inputs.
    /// </summary>
    public double[] Tan_MAT_ABS_To(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {
        double[] matrix = new double[16];
        double[] org = { cent.X, cent.Y, cent.Z };
        double[] xaxis = { xdir.X, xdir.Y, xdir.Z };
        double[] yaxis = { ydir.X, ydir.Y, ydir.Z };
        double[] princ;  // main axis 
        double[] tx = { 1.0, 0.0, 0.0 };
        double[] ty = { 0.0, 1.0, 0.0 };

        // A new double[3] is all zeros, so princ with tx and ty is the absolute frame: origin
        // (0,0,0), X (1,0,0), Y (0,1,0).
        princ = new double[3];

        // The absolute frame is passed first as the source and the given frame second as the
        // target; swapping the two groups gives the inverse transform.
        ufSession.Mtx4.CsysToCsys(princ, tx, ty, org, xaxis, yaxis, matrix);
        double[] ret1;
        ret1 = matrix;
        return ret1;
    }
    // 坐标到坐标
    public double[] Tan_MAT_To_ABS(NXOpen.CartesianCoordinateSystem csys)
    {
        double[] matrix = new double[16];
        NXOpen.Point3d org = csys.Origin;
        double[] org1 = { org.X, org.Y, org.Z };
        NXOpen.Vector3d xdir;
        NXOpen.Vector3d ydir;
        // Only the X and Y directions are read from the csys, because CsysToCsys takes the frame
        // as an origin plus two axes.
        csys.GetDirections(out xdir, out ydir);

        double[] xaxis = { xdir.X, xdir.Y, xdir.Z };
        double[] yaxis = { ydir.X, ydir.Y, ydir.Z };
        double[] princ;
        double[] tx = { 1.0, 0.0, 0.0 };
        double[] ty = { 0.0, 1.0, 0.0 };

        princ = new double[3];

        // The given csys is the source and the zero-origin unit axes are the target, so the matrix
        // maps coordinates in csys into absolute ones.
        ufSession.Mtx4.CsysToCsys(org1, xaxis, yaxis, princ, tx, ty, matrix);
        double[] ret;
        ret = matrix;
        return ret;
    }

    /// <summary>
    /// Same as the csys overload, but the frame comes from a raw origin and two directions, which
    /// lets callers use a frame that is not a CartesianCoordinateSystem object.
    /// </summary>
    public double[] Tan_MAT_To_ABS(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {
        double[] matrix = new double[16];
        double[] org = { cent.X, cent.Y, cent.Z };
        double[] xaxis = { xdir.X, xdir.Y, xdir.Z };
        double[] yaxis = { ydir.X, ydir.Y, ydir.Z };
        double[] princ;  // main axis 
        double[] tx = { 1.0, 0.0, 0.0 };
        double[] ty = { 0.0, 1.0, 0.0 };

        princ = new double[3];

        ufSession.Mtx4.CsysToCsys(org, xaxis, yaxis, princ, tx, ty, matrix);
        double[] ret1;
        ret1 = matrix;
        return ret1;

    }
    // 点到double数组
    public double[] PoiDou(NXOpen.Point3d poi)
    {
        double[] doupoi = new double[3];
        doupoi[0] = poi.X;
        doupoi[1] = poi.Y;
        doupoi[2] = poi.Z;
        double[] ret;
        ret = doupoi;
        return ret;
    }

    //double数组到点
    public Point3d DouPoi(double[] doupoi)
    {
        // doupoi must hold at least three values; only the first three are read.
        Point3d poi = new Point3d();
        poi.X = doupoi[0];
        poi.Y = doupoi[1];
        poi.Z = doupoi[2];
        NXOpen.Point3d ret1 = new NXOpen.Point3d();
        ret1 = poi;
        return ret1;
    }

    //两向量叉积
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        // 结果等于 [v1.Y*v2.Z-v1.Z*v2.Y,v1.Z*v2.X-v1.X*v2.Z, v1.X*v2.Y-v1.Y*v2.X]
        Vector3d result = new Vector3d();

        // Example: (1,0,0) x (0,1,0) gives X = 0*0-0*1 = 0, Y = 0*0-1*0 = 0, Z = 1*1-0*0 = 1, so
        // (0,0,1); swapping the inputs gives (0,0,-1).
        result.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        result.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        result.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;

        Vector3d ret;
        ret = result;
        return ret;
    }

    //两向量点乘
    public static double Get_multiply(Vector3d vec1, Vector3d vec2)
    {
        // 结果等于 v1.X*v2.X+v1.Y*v2.Y+v1.Z*v2.Z
        double result = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;

        double ret;
        ret = result;
        return ret;
    }

    public static Vector3d GetVec_PoiToPoi(Point3d str_poi, Point3d end_poi)
    {
        // The difference is divided by its own length to give a unit direction: from (0,0,0) to
        // (3,4,0), tt is 5 and the result is (0.6,0.8,0). When the two points are equal, tt is 0
        // and every component becomes NaN.
        Vector3d result = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        Double tt = Math.Sqrt(Math.Pow(result.X, 2) + Math.Pow(result.Y, 2) + Math.Pow(result.Z, 2));
        result.X = result.X / tt;
        result.Y = result.Y / tt;
        result.Z = result.Z / tt;

        Vector3d ret;
        ret = result;
        return ret;
    }
    public static double GetMolHei(Vector3d vec)
    {
        // Euclidean length, for example 5 for (3,4,0).
        Double tt = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        double ret;
        ret = tt;
        return ret;
    }

    public static Vector3d GetVec_reverse(Vector3d vec)
    {
        // Vector3d is a struct, so vec is a copy here and the caller's vector keeps its sign.
        vec.X = -vec.X;
        vec.Y = -vec.Y;
        vec.Z = -vec.Z;


        Vector3d ret;
        ret = vec;
        return ret;
    }

    public static Vector3d GetVec_standard(Vector3d vec)
    {
        // Scales vec to length 1, so (0,0,2) becomes (0,0,1); a zero vector gives tt of 0 and NaN
        // components.
        Double tt = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        vec.X = vec.X / tt;
        vec.Y = vec.Y / tt;
        vec.Z = vec.Z / tt;

        Vector3d ret;
        ret = vec;
        return ret;
    }

    public NXOpen.NXObject WaveLinkBody(NXOpen.Body body)
        {
            NXOpen.Features.Feature nullNXOpen_Features_Feature = null;
            NXOpen.Features.WaveLinkBuilder waveLinkBuilder1;
            // Passing a null feature makes the builder create a new link feature in workPart
            // instead of editing an existing one.
            waveLinkBuilder1 = workPart.BaseFeatures.CreateWaveLinkBuilder(nullNXOpen_Features_Feature);
            NXOpen.NXObject nXObject1 = default(NXOpen.NXObject);

            NXOpen.Features.ExtractFaceBuilder extractFaceBuilder1;
            extractFaceBuilder1 = waveLinkBuilder1.ExtractFaceBuilder;

            extractFaceBuilder1.FaceOption = NXOpen.Features.ExtractFaceBuilder.FaceOptionType.AllFaces;

            // BodyLink together with AllFaces copies the whole body, not a chosen set of faces.
            waveLinkBuilder1.Type = NXOpen.Features.WaveLinkBuilder.Types.BodyLink;

            extractFaceBuilder1.AngleTolerance = 45;

            // Both the builder and the extract step are non-associative, so the copy does not
            // follow later changes to the source body.
            waveLinkBuilder1.Associative = false;

            extractFaceBuilder1.ParentPart = NXOpen.Features.ExtractFaceBuilder.ParentPartType.OtherPart;

            extractFaceBuilder1.Associative = false;

            extractFaceBuilder1.MakePositionIndependent = false;

            extractFaceBuilder1.FixAtCurrentTimestamp = false;

            // HideOriginal hides the source body once the copy exists, so only the copy stays
            // visible.
            extractFaceBuilder1.HideOriginal = true;

            extractFaceBuilder1.InheritDisplayProperties = false;

            NXOpen.ScCollector scCollector;
            scCollector = extractFaceBuilder1.ExtractBodyCollector;

            extractFaceBuilder1.CopyThreads = true;

            extractFaceBuilder1.FeatureOption = NXOpen.Features.ExtractFaceBuilder.FeatureOptionType.OneFeatureForAllBodies;

            NXOpen.SelectionIntentRule[] rules1;
            rules1 = new NXOpen.SelectionIntentRule[1];
            NXOpen.Body[] bodies1;
            bodies1 = new NXOpen.Body[1];
            bodies1[0] = body;

            NXOpen.BodyDumbRule bodyDumbRule1;
            // The dumb rule selects exactly the bodies in bodies1, which here is the single body
            // passed in.
            bodyDumbRule1 = workPart.ScRuleFactory.CreateRuleBodyDumb(bodies1, true);

            rules1[0] = bodyDumbRule1;
            scCollector.ReplaceRules(rules1, false);

            // Commit returns the created object, which is kept before Destroy frees the builder;
            // Destroy must come after Commit.
            nXObject1 = waveLinkBuilder1.Commit();
            waveLinkBuilder1.Destroy();

        nxSession.CleanUpFacetedFacesAndEdges();
        return nXObject1;
        
    }

    static 工件摆正FORNX1872()
    {
        // The session and UI handles start as null and must be assigned before any instance method
        // above is used.
        nxSession = null;
        ufSession = null;
        nxUi = null;

        // Each constant is one distinct bit, so options combine with bitwise OR: faces plus bodies
        // is 16 | 64 = 80.
        EntityType_AllowFaces = 1 << 4;
        EntityType_AllowDatums = 1 << 5;
        EntityType_AllowBodies = 1 << 6;

        FaceRules_SingleFace = 1 << 0;
        FaceRules_RegionFaces = 1 << 1;
        FaceRules_TangentFaces = 1 << 2;
        FaceRules_TangentRegionFaces = 1 << 3;
        FaceRules_BodyFaces = 1 << 4;
        FaceRules_FeatureFaces = 1 << 5;
        FaceRules_AdjacentFaces = 1 << 6;
        FaceRules_ConnectedBlendFaces = 1 << 7;
        FaceRules_AllBlendFaces = 1 << 8;
        FaceRules_RibFaces = 1 << 9;
        FaceRules_SlotFaces = 1 << 10;
        FaceRules_BossandPocketFaces = 1 << 11;
        FaceRules_MergedRibFaces = 1 << 12;
        FaceRules_RegionBoundaryFaces = 1 << 13;
        FaceRules_FaceandAdjacentFaces = 1 << 14;

        SnapPointTypesEnabled_UserDefined = 1 << 0;
        SnapPointTypesEnabled_Inferred = 1 << 1;
        SnapPointTypesEnabled_ScreenPosition = 1 << 2;
        SnapPointTypesEnabled_EndPoint = 1 << 3;
        SnapPointTypesEnabled_MidPoint = 1 << 4;
        SnapPointTypesEnabled_ControlPoint = 1 << 5;
        SnapPointTypesEnabled_Intersection = 1 << 6;
        SnapPointTypesEnabled_ArcCenter = 1 << 7;
        SnapPointTypesEnabled_QuadrantPoint = 1 << 8;
        SnapPointTypesEnabled_ExistingPoint = 1 << 9;
        SnapPointTypesEnabled_PointonCurve = 1 << 10;
        SnapPointTypesEnabled_PointonSurface = 1 << 11;
        SnapPointTypesEnabled_PointConstructor = 1 << 12;
        SnapPointTypesEnabled_TwocurveIntersection = 1 << 13;
        SnapPointTypesEnabled_TangentPoint = 1 << 14;
        SnapPointTypesEnabled_Poles = 1 << 15;
        SnapPointTypesEnabled_BoundedGridPoint = 1 << 16;
        SnapPointTypesEnabled_FacetVertexPoint = 1 << 17;
        SnapPointTypesEnabled_DefiningPoint = 1 << 18;

        // Each on-by-default flag has the same bit as the enabled flag of the same name, so the
        // default set is a subset of the enabled set. UserDefined, Inferred, ScreenPosition,
        // TwocurveIntersection, TangentPoint, Poles and DefiningPoint have no default entry.
        SnapPointTypesOnByDefault_EndPoint = 1 << 3;
        SnapPointTypesOnByDefault_MidPoint = 1 << 4;
        SnapPointTypesOnByDefault_ControlPoint = 1 << 5;
        SnapPointTypesOnByDefault_Intersection = 1 << 6;
        SnapPointTypesOnByDefault_ArcCenter = 1 << 7;
        SnapPointTypesOnByDefault_QuadrantPoint = 1 << 8;
        SnapPointTypesOnByDefault_ExistingPoint = 1 << 9;
        SnapPointTypesOnByDefault_PointonCurve = 1 << 10;
        SnapPointTypesOnByDefault_PointonSurface = 1 << 11;
        SnapPointTypesOnByDefault_PointConstructor = 1 << 12;
        SnapPointTypesOnByDefault_BoundedGridPoint = 1 << 16;
        SnapPointTypesOnByDefault_FacetVertexPoint = 1 << 17;
    }
}
