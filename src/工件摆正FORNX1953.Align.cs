/*
 * Aligns a workpiece by moving objects from a chosen coordinate system onto one built from a new
 * Xform, and supplies the bounding-box and matrix helpers that go with it. ok_cb wraps apply_cb so
 * that any exception becomes an error box and a return of 1 instead of escaping. AskBodyBoxInCys
 * measures a body's exact box against a coordinate system and reports it twice: once as returned,
 * and once after mapping through matrices. The Transfrom overloads record the source csys in
 * AlignmentCsys and commit a CSYS-to-CSYS move feature. Tan_MAT_ABS_To and the XFpoint overloads
 * build and apply the 4x4 matrices.
 */
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.Management;

public partial class 工件摆正FORNX1953
{

    /// <summary>
    /// Passes apply_cb's return value through unchanged; an exception is shown with its full text
    /// (type, message and stack trace) and turned into 1.
    /// </summary>
    public int ok_cb()
    {
        int retValue = 0;
        try
        {
            retValue = apply_cb();
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, ex.ToString());
            retValue = 1;
        }

        return (retValue);
    }


    /// <summary>
    /// 实体和坐标系
    /// </summary>
    /// <param name="body"></param>
    /// <param name="cys"></param>
    /// <param name="boxInWcs"></param>
    /// <param name="boxInMcs"></param>
    /// <param name="distances"></param>
    public void AskBodyBoxInCys(Body body, CartesianCoordinateSystem cys, out MaxXYZ boxInWcs, out MaxXYZ boxInMcs, out double[] distances)
    {
        boxInMcs = new MaxXYZ(); //定义实体在自定义mcs体系中的包围盒
        Vector3d csX, csY;
        cys.GetDirections(out csX, out csY);
        Point3d origin = new Point3d(0, 0, 0);
        // zero is built from the csys axes with the origin forced to (0,0,0), and the code applies
        // it only to the direction rows; tanMAT below comes from the whole csys and is applied to
        // the corner point.
        double[] zero = Tan_MAT_To_ABS(origin, csX, csY);

        double[] tanMAT = Tan_MAT_To_ABS(cys); //获取从坐标系A到B的变换矩阵。

        MaxXYZ boxInWcss = new MaxXYZ();
        double[] body_xyz = new double[3];
        double[,] d = new double[3, 3];
        distances = new double[3];
        // Fills body_xyz with the box's minimum corner, d with one box direction per row, and
        // distances with the box length along each row, the box being oriented to cys.
        UfSession.Modl.AskBoundingBoxExact(body.Tag, cys.Tag, body_xyz, d, distances);//获取实体在自定义mcs体系中的参数

        double[] vectorX = new double[] { d[0, 0], d[0, 1], d[0, 2] };
        double[] vectorY = new double[] { d[1, 0], d[1, 1], d[1, 2] };
        double[] vectorZ = new double[] { d[2, 0], d[2, 1], d[2, 2] };

        boxInMcs.xmin = body_xyz[0];
        boxInMcs.ymin = body_xyz[1];
        boxInMcs.zmin = body_xyz[2];
        // Each max uses only the matching component of its direction row, e.g. row 0 = (1,0,0),
        // distances[0] = 50 and corner x = 10 give xmax = 10 + 1*50 = 60; a row tilted against its
        // axis scales the extent by that component.
        boxInMcs.xmax = vectorX[0] * distances[0] + body_xyz[0];
        boxInMcs.ymax = vectorY[1] * distances[1] + body_xyz[1];
        boxInMcs.zmax = vectorZ[2] * distances[2] + body_xyz[2];

        // Directions go through the origin-free matrix and the corner through the full one, then
        // the same corner-plus-length rule fills boxInWcs.
        vectorX = XFpoint(vectorX, zero);
        vectorY = XFpoint(vectorY, zero);
        vectorZ = XFpoint(vectorZ, zero);
        // body_xyz is overwritten here, so boxInMcs must already be filled from the untransformed
        // corner above.
        body_xyz = XFpoint(body_xyz, tanMAT);

        boxInWcss.xmin = body_xyz[0];
        boxInWcss.xmax = vectorX[0] * distances[0] + body_xyz[0]; //边界框X轴长度*X向量值 + X方向上的起始点=X轴终止点

        boxInWcss.ymin = body_xyz[1]; boxInWcss.ymax = vectorY[1] * distances[1] + body_xyz[1];
        boxInWcss.zmin = body_xyz[2]; boxInWcss.zmax = vectorZ[2] * distances[2] + body_xyz[2];

        boxInWcs = boxInWcss;
    }

    /// <summary>
    /// 实体和坐标系
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="cys"></param>
    public void Transfrom(NXObject obj, CartesianCoordinateSystem cys)
    {
        // Stores the source csys in the shared AlignmentCsys field before the move is built.
        AlignmentCsys = cys;
        MoveObject nullFeatures_MoveObject = null;
        // A null MoveObject makes the builder create a new Move Object feature rather than edit an
        // existing one.
        MoveObjectBuilder mob = WorkPart.BaseFeatures.CreateMoveObjectBuilder(nullFeatures_MoveObject);
        ModlMotion modlMotion = mob.TransformMotion;
        /* 1.Action*/
        mob.TransformMotion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        // The passive orient options and the zero formulas that follow give the builder's other
        // motion modes neutral values; the Option set to CsysToCsys below decides the motion.
        mob.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive; //DistanceAngle
        mob.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        mob.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");//线距离
        mob.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");
        mob.TransformMotion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        mob.TransformMotion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        mob.TransformMotion.DeltaEnum = ModlMotion.Delta.ReferenceAcsWorkPart;//变换类型
        mob.TransformMotion.DistanceValue.SetFormula("0.0");
        mob.TransformMotion.DistanceBetweenPointsDistance.SetFormula("0.0");
        modlMotion.RadialDistance.SetFormula("0.0");
        modlMotion.Angle.SetFormula("0.0");
        modlMotion.DistanceAngle.Distance.SetFormula("0.0");
        modlMotion.DistanceAngle.Angle.SetFormula("0.0");
        mob.TransformMotion.DeltaXc.SetFormula("0.0");
        mob.TransformMotion.DeltaYc.SetFormula("0.0");
        mob.TransformMotion.DeltaZc.SetFormula("0.0");
        mob.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");
        mob.TransformMotion.AlongCurveAngle.AlongCurveAngle.SetFormula("0.0");//线旋转角度

        /* 2.Action*/
        Point3d point3d = new Point3d(0, 0, 0);
        Vector3d vector3d = new Vector3d(1, 0, 0);
        // A +X direction at the origin is created in the work part and supplied as the distance
        // vector.
        Direction directionDistance = WorkPart.Directions.CreateDirection(point3d, vector3d, SmartObject.UpdateOption.WithinModeling);
        modlMotion.DistanceVector = directionDistance;
        // CsysToCsys maps FromCsys onto ToCsys, so the moved object ends up placed relative to
        // cys2 as it was relative to cys.
        modlMotion.Option = ModlMotion.Options.CsysToCsys;
        mob.ObjectToMoveObject.Add(obj);
        mob.TransformMotion.FromCsys = cys;
        Xform xform = (Xform)WorkPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);//读取当前WCS的坐标系
        // Each call creates a fresh Xform and csys object in the work part to serve as the target.
        CartesianCoordinateSystem cys2 = (CartesianCoordinateSystem)WorkPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
        mob.TransformMotion.ToCsys = cys2;
        // Commit creates the move feature and applies the motion to the added object.
        mob.Commit();
    }
    /// <summary>
    /// Same steps as the single-object overload, but the whole objs array is added to one builder,
    /// so the objects move together in a single feature.
    /// </summary>
    public void Transfrom(NXObject[] objs, CartesianCoordinateSystem cys)
    {
        AlignmentCsys = cys;
        MoveObject nullFeatures_MoveObject = null;
        MoveObjectBuilder mob = (MoveObjectBuilder)WorkPart.BaseFeatures.CreateMoveObjectBuilder(nullFeatures_MoveObject);
        ModlMotion modlMotion = mob.TransformMotion;
        /* 1.Action*/
        mob.TransformMotion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        mob.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive; //DistanceAngle
        modlMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        modlMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");
        modlMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");
        modlMotion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        modlMotion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;

        #region 变换类型
        /* 2.Action*/
        modlMotion.DeltaEnum = ModlMotion.Delta.ReferenceAcsWorkPart;//变换类型
        modlMotion.DistanceValue.SetFormula("0.0");
        modlMotion.DistanceBetweenPointsDistance.SetFormula("0.0");
        modlMotion.RadialDistance.SetFormula("0.0");
        modlMotion.Angle.SetFormula("0.0");
        modlMotion.DistanceAngle.Distance.SetFormula("0.0");
        modlMotion.DistanceAngle.Angle.SetFormula("0.0");
        modlMotion.DeltaXc.SetFormula("0.0");
        modlMotion.DeltaYc.SetFormula("0.0");
        modlMotion.DeltaZc.SetFormula("0.0");
        modlMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula("0.0");
        modlMotion.AlongCurveAngle.AlongCurveAngle.SetFormula("0.0");
        Direction directionDistance = WorkPart.Directions.CreateDirection(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), SmartObject.UpdateOption.WithinModeling);
        modlMotion.DistanceVector = directionDistance;
        modlMotion.Option = ModlMotion.Options.CsysToCsys;

        #endregion
        mob.ObjectToMoveObject.Add(objs);
        modlMotion.FromCsys = cys;
        Xform xform = (Xform)WorkPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem cys2 = (CartesianCoordinateSystem)WorkPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
        modlMotion.ToCsys = cys2;
        mob.Commit();
    }

    /// <summary>
    /// Returns a 16-element 4x4 matrix from Mtx4.CsysToCsys; the from-frame is the absolute frame
    /// (origin zero, X = (1,0,0), Y = (0,1,0)) and the to-frame is csys's origin and axes, with Z
    /// following from X and Y.
    /// </summary>
    public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
    {
        Point3d origin = csys.Origin;
        csys.GetDirections(out Vector3d X, out Vector3d Y);
        double[] X1 = new double[] { X.X, X.Y, X.Z };
        double[] Y1 = new double[] { Y.X, Y.Y, Y.Z };
        double[] origin1 = new double[] { origin.X, origin.Y, origin.Z };
        double[] X2 = new double[] { 1, 0, 0 };
        double[] Y2 = new double[] { 0, 1, 0 };
        double[] zero = new double[3];

        double[] matrix = new double[16];

        UfSession.Mtx4.CsysToCsys(zero, X2, Y2, origin1, X1, Y1, matrix);

        return matrix;
    }

    /// <summary>
    /// Applies a 16-element 4x4 matrix, such as those from the Tan_MAT_ helpers, to a 3-element
    /// array through Mtx4.Vec3Multiply and returns the result in a newly allocated array.
    /// </summary>
    public double[] XFpoint(double[] target, double[] transform)
    {
        double[] target2 = new double[3];
        UfSession.Mtx4.Vec3Multiply(target, transform, target2);
        return target2;
    }
    /// <summary>
    /// 点坐标转换，输入坐标和坐标系，输出输入坐标系ABS下的坐标
    /// </summary>
    /// <param name="input"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public Point3d XFpoint(Point3d input, double[] transform)
    {
        // Uses the same multiply as the array overload, copying the Point3d into an array and the
        // result back into a new Point3d.
        Point3d target = new Point3d();
        double[] input1 = new double[3];
        input1[0] = input.X; input1[1] = input.Y; input1[2] = input.Z;
        double[] target1 = new double[3];
        UfSession.Mtx4.Vec3Multiply(input1, transform, target1);
        target.X = target1[0]; target.Y = target1[1]; target.Z = target1[2];
        return target; //NXOpen.Point3d
    }
}
