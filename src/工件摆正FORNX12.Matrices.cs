/*
 * Builds 4x4 transform matrices between the absolute coordinate system and a system given by an
 * origin plus X and Y directions, converts points to and from three-element arrays, does plain
 * vector arithmetic, and copies a body into the work part as a non-associative WAVE link. The
 * matrix methods rely on the class's ufSession member, and the link method relies on workPart and
 * session. Each matrix method fills a 16-element array through Mtx4.CsysToCsys, where the first
 * origin/X/Y triple is the source system and the second is the target.
 */
using System;
 
using System.Windows.Forms;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;//此项目必须添加对NXOpen.Utilities.dll的引用
using System.Management;
using NXOpen.BlockStyler;
using NXOpen.Drawings;
using NXOpen.Features;

public partial class 工件摆正FORNX12
{
    //******************************************************
    // 矩阵转换函数
    //******************************************************

    //矩阵转换
    public Double[] Tan_MAT_ABS_To(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {

        Double[] mt = new Double[16];
        double[] cc = new double[3] { cent.X, cent.Y, cent.Z };
        double[] xdd = new double[3] { xdir.X, xdir.Y, xdir.Z };
        double[] ydd = new double[3] { ydir.X, ydir.Y, ydir.Z };
        double[] sxc = new double[3];
        double[] zxc = new double[3] { 1, 0, 0 };
        double[] yxc = new double[3] { 0, 1, 0 };
        // The source is the absolute system (zero origin, X=(1,0,0), Y=(0,1,0)) and the target is
        // the given system, so mt maps absolute coordinates into it.
        ufSession.Mtx4.CsysToCsys(sxc, zxc, yxc, cc, xdd, ydd, mt);
        return mt;

    }

    //矩阵转换
    public Double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
    {
        NXOpen.Vector3d vx, vy;
        // The Z axis is not read because CsysToCsys takes only the origin and the X and Y axes.
        csys.GetDirections(out vx, out vy);
        NXOpen.Point3d cent = csys.Origin;

        double[] mt = new Double[16];
        double[] cc = { cent.X, cent.Y, cent.Z };
        double[] xc = { vx.X, vx.Y, vx.Z };
        double[] yc = { vy.X, vy.Y, vy.Z };
        double[] sxc = new double[3];
        double[] zxc = { 1, 0, 0 };
        double[] yxc = { 0, 1, 0 };
        // The argument order is the reverse of Tan_MAT_ABS_To, so this matrix maps coordinates
        // from the coordinate system back to absolute.
        ufSession.Mtx4.CsysToCsys(cc, xc, yc, sxc, zxc, yxc, mt);
        double[] reMat = mt;


        return reMat;
    }


    //矩阵转换
    public Double[] Tan_MAT_To_ABS(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {

        Double[] mt = new Double[16];
        double[] cc = new double[3] { cent.X, cent.Y, cent.Z };
        double[] xdd = new double[3] { xdir.X, xdir.Y, xdir.Z };
        double[] ydd = new double[3] { ydir.X, ydir.Y, ydir.Z };
        double[] sxc = new double[3];
        double[] zxc = new double[3] { 1, 0, 0 };
        double[] yxc = new double[3] { 0, 1, 0 };
        // This does the same mapping as the coordinate-system overload, but it takes the origin
        // and axes directly instead of reading them from an object.
        ufSession.Mtx4.CsysToCsys(cc, xdd, ydd, sxc, zxc, yxc, mt);
        double[] reMat = mt;

        return reMat;
    }



    public double[] PoiDou(Point3d poi)
    {
        double[] p = new double[3];
        p[0] = poi.X;
        p[1] = poi.Y;
        p[2] = poi.Z;
        return p;
    }


    public Point3d DouPoi(double[] doupoi)
    {
        Point3d poi = new Point3d();
        // Only indices 0 to 2 are read; an array shorter than three throws
        // IndexOutOfRangeException.
        poi.X = doupoi[0];
        poi.Y = doupoi[1];
        poi.Z = doupoi[2];
        return poi;
    }
    //******************************************************
    // 向量数学函数
    //******************************************************
    //向量积
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
    {
        Vector3d vResult = new Vector3d();
        // Example: (1,0,0)×(0,1,0) gives X=0·0−0·1=0, Y=0·0−1·0=0, Z=1·1−0·0=1, so the result is
        // (0,0,1); swapping the operands flips the sign.
        vResult.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        vResult.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        vResult.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        return vResult;
    }
    //向量点积
    public static double Get_multiply(Vector3d vec1, Vector3d vec2)
    {
        double dResult;
        dResult = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
        return dResult;
    }
    //创建一个从str_poi指向end_poi的单位向量
    public static Vector3d GetVec_PoiToPoi(Point3d str_poi, Point3d end_poi)
    {
        Vector3d nVec = new Vector3d(end_poi.X - str_poi.X, end_poi.Y - str_poi.Y,end_poi.Z - str_poi.Z);

        // Example: from (0,0,0) to (3,0,4) the length is 5, so the result is (0.6,0,0.8).
        // Coincident points give a length of 0, and every component becomes NaN.
        double a = Math.Sqrt ( Math.Pow(nVec.X, 2) + Math.Pow(nVec.Y, 2) + Math.Pow(nVec.Z, 2));
        nVec.X = nVec.X / a;
        nVec.Y = nVec.Y / a;
        nVec.Z = nVec.Z / a;

        return nVec;
    }
    //求向量的模
    public static Double GetMolHei(Vector3d vec)
    {
        double dResult;
        dResult = Math.Sqrt(Math.Pow(vec.X, 2) +
        System.Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
        return dResult;
    }
    //求向量的反方向向量
    public static Vector3d GetVec_reverse(Vector3d vec)
    {
        Vector3d vResult = new Vector3d();
        // Vector3d is a struct, so only the local copy is negated and the caller's vector is
        // unchanged.
        vec.X = -vec.X;
        vec.Y = -vec.Y;
        vec.Z = -vec.Z;
        vResult = vec;
        return vResult;
    }
    //标准化向量（与原向量方向相同）
    public static Vector3d GetVec_standard(Vector3d vec)
    {
        Vector3d vResult = new Vector3d();
        // A zero-length vector makes dd 0, so every component becomes NaN.
        double dd = Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + System.Math.Pow(vec.Z, 2));//计算向量模
        vec.X = vec.X / dd;
        vec.Y = vec.Y / dd;
        vec.Z = vec.Z / dd;
        vResult = vec;
        return vResult;
    }

    public NXObject WaveLinkBody(Body body)
    {
        Feature nullFeat = null;
        WaveLinkBuilder waveLinkBuilder;
        // Passing a null feature makes the builder create a new link feature instead of editing an
        // existing one.
        waveLinkBuilder = workPart.BaseFeatures.CreateWaveLinkBuilder(nullFeat);

        ExtractFaceBuilder extractFaceBuilder1;
        extractFaceBuilder1 = waveLinkBuilder.ExtractFaceBuilder;

        extractFaceBuilder1.FaceOption = ExtractFaceBuilder.FaceOptionType.FaceChain;
        waveLinkBuilder.Type = WaveLinkBuilder.Types.BodyLink;
        extractFaceBuilder1.AngleTolerance = 45.0;
        // The builder and its face extractor are both set non-associative, so the copy does not
        // update when the source body changes.
        waveLinkBuilder.Associative = false;
        extractFaceBuilder1.ParentPart = ExtractFaceBuilder.ParentPartType.OtherPart;
        extractFaceBuilder1.Associative = false;
        extractFaceBuilder1.MakePositionIndependent = false;
        extractFaceBuilder1.FixAtCurrentTimestamp = false;
        // The source body is hidden once the copy is created.
        extractFaceBuilder1.HideOriginal = true;
        extractFaceBuilder1.InheritDisplayProperties = false;

        ScCollector scCollector1;
        scCollector1 = extractFaceBuilder1.ExtractBodyCollector;

        extractFaceBuilder1.CopyThreads = true;
        extractFaceBuilder1.FeatureOption = ExtractFaceBuilder.FeatureOptionType.OneFeatureForAllBodies;

        Body[] dumbRule1Objects1;
        dumbRule1Objects1 = new Body[1];

        BodyDumbRule dumbRule1;

        dumbRule1Objects1[0] = body;
        // The selection holds exactly the one body passed in.
        dumbRule1 = workPart.ScRuleFactory.CreateRuleBodyDumb(dumbRule1Objects1, true);

        SelectionIntentRule[] rules1;
        rules1 = new SelectionIntentRule[1];

        rules1[0] = dumbRule1;
        // ReplaceRules discards whatever selection the collector held before, so only this body is
        // linked.
        scCollector1.ReplaceRules(rules1, false);

        NXObject xNXObject;
        xNXObject = waveLinkBuilder.Commit();
        // The builder is destroyed only after Commit; the committed object stays valid and is
        // returned.
        waveLinkBuilder.Destroy();
        session.CleanUpFacetedFacesAndEdges();

        return xNXObject;
    }

    
}
