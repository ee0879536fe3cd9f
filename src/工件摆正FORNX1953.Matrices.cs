/*
 * Provides coordinate-system matrices, vector arithmetic, a body-linking routine and thin wrappers
 * over NXOpen calls for the partial class 工件摆正FORNX1953. The matrix methods pack an origin and two
 * axis vectors into three-element arrays and pass them to UFMtx4.CsysToCsys, which fills a
 * 16-element 4x4 matrix; which frame is passed as source and which as target sets the direction of
 * the mapping. The static vector helpers work on NXOpen Vector3d and Point3d values, which are
 * structs, so arguments arrive as copies. WaveLinkBody configures a WaveLinkBuilder created from
 * the work part's base features, commits it and destroys it. The static constructor runs setup
 * calls before filling the selection and snap flag fields, and the internal methods below it each
 * cast object arguments to NX types and forward a single call.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Features;

public partial class 工件摆正FORNX1953
{
    public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir)
    {
        //由世界绝对坐标系原点位置和新坐标系轴向量得出一个转换矩阵
        double[] trans_mat = new double[16];
        double[] cen_doupoi = new double[3] { cent.X, cent.Y, cent.Z };
        double[] x_dou = new double[3] { xdir.X, xdir.Y, xdir.Z };
        double[] y_dou = new double[3] { ydir.X, ydir.Y, ydir.Z };
        // A new double[3] is all zeros, so the source origin is the absolute origin; with the unit
        // X and Y axes below, the source frame is the absolute coordinate system.
        double[] source = new double[3];
        double[] abs_x = new double[3] { 1, 0, 0 };
        double[] abs_y = new double[3] { 0, 1, 0 };

        // The absolute frame is passed first and the given frame second, so the matrix maps from
        // absolute to the given frame. Tan_MAT_To_ABS(Point3d, ...) passes the same two frames in
        // the opposite order and gives the reverse mapping.
        CsysToCsysTransform(GetMtx4(UfSession), source, abs_x, abs_y, cen_doupoi, x_dou, y_dou, trans_mat);

        return trans_mat;
    }
    public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
    {
        //通过局部坐标系得出从局部坐标系到绝对坐标系的一个转换矩阵         
        Point3d origin;
        Vector3d x_vec;
        Vector3d y_vec;
        // GetDirections returns only the X and Y axes. CsysToCsys takes an origin and two axes per
        // frame, so the Z axis is not needed here.
        csys.GetDirections(out x_vec, out y_vec);
        origin = csys.Origin;
        double[] csy_mat = new double[16];
        double[] orign = new double[3] { origin.X, origin.Y, origin.Z };
        double[] x_dou = new double[3] { x_vec.X, x_vec.Y, x_vec.Z };
        double[] y_dou = new double[3] { y_vec.X, y_vec.Y, y_vec.Z };
        // All zeros, so the target origin is the absolute origin, making the target frame the
        // absolute system.
        double[] master = new double[3];
        double[] abs_x = new double[3] { 1, 0, 0 };
        double[] abs_y = new double[3] { 0, 1, 0 };
        ((UFMtx4)GetMtx4(UfSession)).CsysToCsys(orign, x_dou, y_dou, master, abs_x, abs_y, csy_mat);
        return csy_mat;
    }
    public double[] Tan_MAT_To_ABS(Point3d cent, Vector3d xdir, Vector3d ydir)
    {
        //由世界绝对坐标系原点位置和新坐标系轴向量得出一个转换矩阵
        double[] trans_mat = new double[16];
        double[] cen_doupoi = new double[3] { cent.X, cent.Y, cent.Z };
        double[] x_dou = new double[3] { xdir.X, xdir.Y, xdir.Z };
        double[] y_dou = new double[3] { ydir.X, ydir.Y, ydir.Z };
        double[] source = new double[3];
        double[] abs_x = new double[3] { 1, 0, 0 };
        double[] abs_y = new double[3] { 0, 1, 0 };

        // Same arrays as Tan_MAT_ABS_To but with the roles swapped: the given frame is the source
        // and the absolute frame the target.
        CsysToCsysTransform(GetMtx4(UfSession), cen_doupoi, x_dou, y_dou, source, abs_x, abs_y, trans_mat);

        return trans_mat;
    }
    public double[] PoiDou(Point3d poi)
    {
        //点转化为双精度数组格式
        double[] poi_dou = new double[3];
        poi_dou[0] = poi.X;
        poi_dou[1] = poi.Y;
        poi_dou[2] = poi.Z;
        return poi_dou;
    }
    public Point3d DouPoi(double[] doupoi)
    {
        //双精度转化为点格式
        Point3d poi_pon = new Point3d();
        // Only indices 0 to 2 are read. A longer array is accepted and its extra entries are
        // ignored, while a shorter array throws IndexOutOfRangeException.
        poi_pon.X = doupoi[0];
        poi_pon.Y = doupoi[1];
        poi_pon.Z = doupoi[2];
        return poi_pon;
    }
    public static Vector3d GetVec_CrossProduct(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        //矢量的叉积
        Vector3d result = new Vector3d();
        Vector3d cross_vec = new Vector3d();
        // Standard right-handed component formula, so the result is perpendicular to both inputs.
        // For example, (1,0,0) × (0,1,0) gives X = 0·0 − 0·1 = 0, Y = 0·0 − 1·0 = 0 and Z = 1·1 −
        // 0·0 = 1, that is (0,0,1). Swapping the arguments negates the result.
        cross_vec.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        cross_vec.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        cross_vec.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        result = cross_vec;
        return result;
    }
    public static Double Get_multiply(Vector3d vec1, Vector3d vec2)
    {
        //矢量的点积
        Double multi = 0;
        // Returns the sum of the products of matching components. The result is zero for
        // perpendicular vectors, and equals the cosine of the angle between them when both are
        // unit length.
        multi = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
        return multi;
    }
    public static Vector3d GetVec_PoiToPoi(NXOpen.Point3d str_poi, NXOpen.Point3d end_poi)
    {
        //通过两点的坐标计算出矢量
        Vector3d vec = new Vector3d();
        Double length = 0;
        // Subtracts the start from the end, so the vector points from str_poi toward end_poi. It
        // is then divided by its length, so only the direction is returned and the distance is
        // lost.
        vec = new NXOpen.Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y, end_poi.Z - str_poi.Z);
        // For example, (0,0,0) to (3,4,0) gives the difference (3,4,0) with length 5, so the
        // returned unit vector is (0.6,0.8,0). If the two points coincide the length is 0, and
        // each component becomes 0/0, which is NaN.
        length = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        vec.X = vec.X / length;
        vec.Y = vec.Y / length;
        vec.Z = vec.Z / length;
        return vec;
    }
    public static Double GetMolHei(NXOpen.Vector3d vec)
    {
        //求取一个矢量的模
        Double mol = 0;
        // Euclidean length, the square root of the sum of squared components. For example, (3,4,0)
        // gives 5.
        mol = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        return mol;
    }
    public static Vector3d GetVec_reverse(Vector3d vec)
    {
        //矢量取反
        vec.X = -vec.X;
        vec.Y = -vec.Y;
        vec.Z = -vec.Z;
        return vec;
    }
    public static Vector3d GetVec_standard(NXOpen.Vector3d vec)
    {
        //矢量单位化
        Vector3d vec_cln = new Vector3d();
        Double vec_mol = 0;
        // The divisions below scale the vector to length 1. For example, (0,0,2) gives length 2
        // and becomes (0,0,1). A zero vector divides 0 by 0, so every component becomes NaN.
        vec_mol = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        vec.X = vec.X / vec_mol;
        vec.Y = vec.Y / vec_mol;
        vec.Z = vec.Z / vec_mol;
        vec_cln = vec;
        return vec_cln;
    }
    public NXOpen.NXObject WaveLinkBody(Body body)
    {
        // Passing a null feature to CreateWaveLinkBuilder gives a builder for a new link rather
        // than one that edits an existing link.
        Feature feat = null;
        WaveLinkBuilder waveLinkBuilder1;
        waveLinkBuilder1 = ((BaseFeatureCollection)GetBaseFeatures(WorkPart)).CreateWaveLinkBuilder(feat);
        ExtractFaceBuilder extractFaceBuilder1;
        extractFaceBuilder1 = (ExtractFaceBuilder)GetExtractFaceBuilder(waveLinkBuilder1);
        // All of the options below are set on the extract-face builder obtained from the wave-link
        // builder. They must be in place before CommitBuilder, which creates the result from
        // whatever the builder holds at that moment.
        SetFaceOption(extractFaceBuilder1, ExtractFaceBuilder.FaceOptionType.FaceChain);
        SetWaveLinkType(waveLinkBuilder1, WaveLinkBuilder.Types.BodyLink);
        SetAngleTolerance(extractFaceBuilder1, 45.0);
        SetWaveLinkAssociative(waveLinkBuilder1, false);
        SetParentPart(extractFaceBuilder1, ExtractFaceBuilder.ParentPartType.OtherPart);
        SetExtractFaceAssociative(extractFaceBuilder1, false);
        SetMakePositionIndependent(extractFaceBuilder1, false);
        SetFixAtCurrentTimestamp(extractFaceBuilder1, false);
        SetHideOriginal(extractFaceBuilder1, true);
        SetInheritDisplayProperties(extractFaceBuilder1, false);
        // The collector comes from the same extract-face builder, so the rule placed in it below
        // is what selects the body to be linked.
        ScCollector scCollector1 = extractFaceBuilder1.ExtractBodyCollector;
        SetCopyThreads(extractFaceBuilder1, true);
        SetFeatureOption(extractFaceBuilder1, ExtractFaceBuilder.FeatureOptionType.OneFeatureForAllBodies);
        Body[] bodies1 = new Body[1];
        bodies1[0] = body;
        BodyDumbRule bodyDumbRule1;
        // The selection rule wraps a one-element array, so exactly the body argument is selected.
        bodyDumbRule1 = (BodyDumbRule)CreateBodyRule(GetScRuleFactory(WorkPart), bodies1, true);
        SelectionIntentRule[] rules1 = new SelectionIntentRule[1];
        rules1[0] = bodyDumbRule1;
        // Replaces the collector's rules with the single body rule before commit, which keeps the
        // commit from using any earlier selection.
        ReplaceRules3(scCollector1, rules1, false);
        NXObject nXObject = (NXObject)CommitBuilder(waveLinkBuilder1);
        ((Builder)waveLinkBuilder1).Destroy();
        CleanUpFacetedFaces(Session);
        return nXObject;
    }
    static 工件摆正FORNX1953()
    {
        // These setup and license calls run before any static field below is assigned.
        Resources2.StringTable.xy17n3DDMt();
        Resources2.StringTable.tmZ7eFaeQH();
        A3AgbJb5BxiTIfwnGDdd();
        // System.ComponentModel.LicenseManager.Validate throws LicenseException when no valid
        // license can be granted for the resolved type. In that case the rest of the static
        // constructor does not run and the type fails to initialize.
        ValidateLicense(Type.GetTypeFromHandle(GetTypeHandle(33554627)));
        RunModuleInit();
        // The session and UI references start as null, so code that needs them must assign them
        // after the type is initialized.
        Session = null;
        UfSession = null;
        UserInterface = null;
        // Each flag value is a distinct power of two, so several flags can be combined with
        // bitwise OR into one filter mask without overlapping.
        EntityType_AllowFaces = 16;
        EntityType_AllowDatums = 32;
        EntityType_AllowBodies = 64;
        FaceRules_SingleFace = 1;
        FaceRules_RegionFaces = 2;
        FaceRules_TangentFaces = 4;
        FaceRules_TangentRegionFaces = 8;
        FaceRules_BodyFaces = 16;
        FaceRules_FeatureFaces = 32;
        FaceRules_AdjacentFaces = 64;
        FaceRules_ConnectedBlendFaces = 128;
        FaceRules_AllBlendFaces = 256;
        FaceRules_RibFaces = 512;
        FaceRules_SlotFaces = 1024;
        FaceRules_BossandPocketFaces = 2048;
        FaceRules_MergedRibFaces = 4096;
        FaceRules_RegionBoundaryFaces = 8192;
        FaceRules_FaceandAdjacentFaces = 16384;
        SnapPointTypesEnabled_UserDefined = 1;
        SnapPointTypesEnabled_Inferred = 2;
        SnapPointTypesEnabled_ScreenPosition = 4;
        SnapPointTypesEnabled_EndPoint = 8;
        SnapPointTypesEnabled_MidPoint = 16;
        SnapPointTypesEnabled_ControlPoint = 32;
        SnapPointTypesEnabled_Intersection = 64;
        SnapPointTypesEnabled_ArcCenter = 128;
        SnapPointTypesEnabled_QuadrantPoint = 256;
        SnapPointTypesEnabled_ExistingPoint = 512;
        SnapPointTypesEnabled_PointonCurve = 1024;
        SnapPointTypesEnabled_PointonSurface = 2048;
        SnapPointTypesEnabled_PointConstructor = 4096;
        SnapPointTypesEnabled_TwocurveIntersection = 8192;
        SnapPointTypesEnabled_TangentPoint = 16384;
        SnapPointTypesEnabled_Poles = 32768;
        SnapPointTypesEnabled_BoundedGridPoint = 65536;
        SnapPointTypesEnabled_FacetVertexPoint = 131072;
        SnapPointTypesEnabled_DefiningPoint = 262144;
        // Each on-by-default value equals the enabled value of the same name. The on-by-default
        // set leaves out UserDefined, Inferred, ScreenPosition, TwocurveIntersection,
        // TangentPoint, Poles and DefiningPoint.
        SnapPointTypesOnByDefault_EndPoint = 8;
        SnapPointTypesOnByDefault_MidPoint = 16;
        SnapPointTypesOnByDefault_ControlPoint = 32;
        SnapPointTypesOnByDefault_Intersection = 64;
        SnapPointTypesOnByDefault_ArcCenter = 128;
        SnapPointTypesOnByDefault_QuadrantPoint = 256;
        SnapPointTypesOnByDefault_ExistingPoint = 512;
        SnapPointTypesOnByDefault_PointonCurve = 1024;
        SnapPointTypesOnByDefault_PointonSurface = 2048;
        SnapPointTypesOnByDefault_PointConstructor = 4096;
        SnapPointTypesOnByDefault_BoundedGridPoint = 65536;
        SnapPointTypesOnByDefault_FacetVertexPoint = 131072;
    }
    internal static void InitializeSession()
    {
        Resources2.StringTable.tmZ7eFaeQH();
    }
    internal static void A3AgbJb5BxiTIfwnGDdd()
    {
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
    }
    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
        return Constants.TokenResolver.BOH5nICkW3Rhd(token);
    }
    internal static void ValidateLicense(Type type)
    {
        System.ComponentModel.LicenseManager.Validate(type);
    }
    internal static void RunModuleInit()
    {
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
    }
    /// <summary>
    /// Copies the source frame (fromOrigin, fromXAxis, fromYAxis) onto the target frame (toOrigin,
    /// toXAxis, toYAxis) and writes the 4x4 result into matrix, which must already have 16
    /// elements. An object that is not a UFMtx4 throws InvalidCastException.
    /// </summary>
    internal static void CsysToCsysTransform(object mtx4, double[] fromOrigin, double[] fromXAxis, double[] fromYAxis, double[] toOrigin, double[] toXAxis, double[] toYAxis, double[] matrix)
    {
        ((UFMtx4)mtx4).CsysToCsys(fromOrigin, fromXAxis, fromYAxis, toOrigin, toXAxis, toYAxis, matrix);
    }
    /// <summary>
    /// This and the other wrappers below take object parameters and cast them on entry. A
    /// mismatched argument fails at run time with InvalidCastException rather than at compile time.
    /// </summary>
    internal static void AddUpdateHandler11(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)handler);
    }
    internal static object GetNXSession()
    {
        return NXOpen.Session.GetSession();
    }
    internal static object GetUFSession()
    {
        return UFSession.GetUFSession();
    }
    internal static object GetUFPs(object ufSession)
    {
        return ((UFSession)ufSession).Ps;
    }
    internal static void SetJournalState6(object ufPs, int state)
    {
        ((UFPs)ufPs).SetJournalState(state);
    }
    internal static object GetParts(object session)
    {
        return ((NXOpen.Session)session).Parts;
    }
    internal static object GetWorkPart(object parts)
    {
        return ((PartCollection)parts).Work;
    }
    internal static object GetHostObject(int value)
    {
        return Resources2.StringTable.cCl7oumwfb(value);
    }
    internal static void AddApplyHandler14(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);
    }
    internal static void AddOkHandler12(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)handler);
    }
    internal static void AddInitializeHandler10(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddInitializeHandler((NXOpen.BlockStyler.BlockDialog.Initialize)handler);
    }
    internal static void AddDialogShownHandler13(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)handler);
    }
    /// <summary>
    /// Reads the static Instance field, so it returns true until something assigns a host instance.
    /// </summary>
    internal static bool IsHostNull()
    {
        return Instance == null;
    }
    internal static 工件摆正FORNX1953 GetHostInstance()
    {
        return Instance;
    }
    internal static NXOpen.UIStyler.DialogResponse ShowDialog(object dialog)
    {
        return ((工件摆正FORNX1953)dialog).Show();
    }
    internal static object GetMessageBox(object ui)
    {
        return ((NXOpen.UI)ui).NXMessageBox;
    }
    internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType dialogType, object message)
    {
        // The title and message are cast to string, so they must be strings or null, and the call
        // returns the button code that NXMessageBox.Show reports.
        return ((NXOpen.NXMessageBox)messageBox).Show((string)title, dialogType, (string)message);
    }
    internal static void DisposeDialog(object dialog)
    {
        ((工件摆正FORNX1953)dialog).Dispose();
    }
    /// <summary>
    /// Convert.ToInt32 returns 0 for null, rounds fractional numbers to the nearest integer with
    /// ties to even, and throws for values that cannot be converted.
    /// </summary>
    internal static int ToInt32(object value)
    {
        return Convert.ToInt32(value);
    }
    internal static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).Show();
    }
    internal static object GetTopBlock(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;
    }
    internal static object FindBlock18(object compositeBlock, object blockId)
    {
        // The block id is cast to string and looked up in the composite block, usually the top
        // block that GetTopBlock returns.
        return ((NXOpen.BlockStyler.CompositeBlock)compositeBlock).FindBlock((string)blockId);
    }
    internal static void UnhighlightObject(object displayable)
    {
        ((DisplayableObject)displayable).Unhighlight();
    }
    internal static object GetSelectedFaces(object faceCollector)
    {
        // The selected faces are returned boxed as object, so callers cast the result back to an
        // array before using it.
        return ((NXOpen.BlockStyler.FaceCollector)faceCollector).GetSelectedObjects();
    }
    internal static object GetFaceBody(object face)
    {
        return ((NXOpen.Face)face).GetBody();
    }
    internal static object ToFeatureArray(object features)
    {
        // Converts the collection to an array, a snapshot that later changes to the collection do
        // not affect.
        return ((FeatureCollection)features).ToArray();
    }
    internal static object GetBodyFeatures(object body)
    {
        return ((Body)body).GetFeatures();
    }
    internal static object GetFeatureType(object feature)
    {
        return ((Feature)feature).FeatureType;
    }
    internal static object GetComponentAssembly(object part)
    {
        return ((BasePart)part).ComponentAssembly;
    }
}
