/*
 * Aligns NX geometry with a coordinate system and measures bodies in it, as part of a dialog
 * class. ok_cb runs apply_cb and turns any exception into an error box and a nonzero result. The
 * two Transfrom overloads commit a Move Object feature that carries one object or an array from a
 * given coordinate system to a newly created one. AskBodyBoxInCys asks NX for an exact bounding
 * box aligned to a coordinate system and reports its extents twice: as returned, and after matrix
 * transforms. Tan_MAT_ABS_To and XFpoint build and apply the 4x4 matrices these steps need.
 */
using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using System;

public partial class 工件摆正FORNX11
{
    /// <summary>
    /// Returns apply_cb's result, or 1 if it throws, so the caller always gets a status code
    /// instead of an exception.
    /// </summary>
    public int ok_cb()
    {
        int result = 0;
        try
        {
            result = this.apply_cb();
        }
        catch (Exception ex)
        {
            result = 1;
            // The full exception text, stack trace included, is shown to the user in an error
            // dialog.
            nxUi.NXMessageBox.Show("块UI样式处理", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }

    /// <summary>
    /// Moves a single object with a committed Move Object feature from cys to a new coordinate
    /// system, and stores cys in cachedCsys first.
    /// </summary>
    public void Transfrom(NXObject obj, CartesianCoordinateSystem cys)
    {
        this.cachedCsys = cys;
        // Passing a null MoveObject makes the builder create a new feature rather than edit an
        // existing one.
        NXOpen.Features.MoveObject nullAtom = null;
        NXOpen.Features.MoveObjectBuilder builder = this.workPart.BaseFeatures.CreateMoveObjectBuilder(nullAtom);
        // The orientation helpers are set to Passive, so only the CSYS-to-CSYS option chosen below
        // drives the motion.
        builder.TransformMotion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        builder.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        builder.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        // Every distance, angle and delta expression of the unused motion options gets the same
        // right-hand side; only the CSYS-to-CSYS option actually moves the object.
        builder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        builder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        builder.TransformMotion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        builder.TransformMotion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        // Deltas are taken relative to the work part's absolute coordinate system.
        builder.TransformMotion.DeltaEnum = ModlMotion.Delta.ReferenceAcsWorkPart;
        builder.TransformMotion.DistanceValue.RightHandSide = "定位";
        builder.TransformMotion.DistanceBetweenPointsDistance.RightHandSide = "定位";
        builder.TransformMotion.RadialDistance.RightHandSide = "定位";
        builder.TransformMotion.Angle.RightHandSide = "定位";
        builder.TransformMotion.DistanceAngle.Distance.RightHandSide = "定位";
        builder.TransformMotion.DistanceAngle.Angle.RightHandSide = "定位";
        builder.TransformMotion.DeltaXc.RightHandSide = "定位";
        builder.TransformMotion.DeltaYc.RightHandSide = "定位";
        builder.TransformMotion.DeltaZc.RightHandSide = "定位";
        builder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        builder.TransformMotion.AlongCurveAngle.AlongCurveAngle.RightHandSide = "定位";
        NXOpen.Point3d point = new NXOpen.Point3d(0.0, 0.0, 0.0);
        NXOpen.Vector3d distanceGuideLine = new NXOpen.Vector3d(1.0, 0.0, 0.0);
        // A fixed direction along +X from the origin fills the builder's distance vector;
        // CsysToCsys motion does not use it.
        NXOpen.Direction direction = this.workPart.Directions.CreateDirection(point, distanceGuideLine, NXOpen.SmartObject.UpdateOption.WithinModeling);
        builder.TransformMotion.DistanceVector = direction;
        // In CsysToCsys mode the object is carried so that FromCsys lands on ToCsys.
        builder.TransformMotion.Option = ModlMotion.Options.CsysToCsys;
        builder.ObjectToMoveObject.Add(obj);
        builder.TransformMotion.FromCsys = cys;
        // The target coordinate system comes from a newly created Xform with scale 1.0, so no
        // scaling is applied.
        NXOpen.Xform xform = this.workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
        NXOpen.CartesianCoordinateSystem system = this.workPart.CoordinateSystems.CreateCoordinateSystem(xform, NXOpen.SmartObject.UpdateOption.WithinModeling);
        builder.TransformMotion.ToCsys = system;
        // Commit creates the feature and performs the move in the work part.
        builder.Commit();
    }

    /// <summary>
    /// Same motion as the single-object overload, applied to every object in the array inside one
    /// feature.
    /// </summary>
    public void Transfrom(NXObject[] objs, CartesianCoordinateSystem cys)
    {
        this.cachedCsys = cys;
        NXOpen.Features.MoveObject nullAtom = null;
        NXOpen.Features.MoveObjectBuilder builder = this.workPart.BaseFeatures.CreateMoveObjectBuilder(nullAtom);
        // Keeps a reference to TransformMotion so each setting below goes to the same ModlMotion
        // object.
        ModlMotion motion = builder.TransformMotion;
        motion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        motion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        motion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        motion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        motion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        motion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        motion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        motion.DeltaEnum = ModlMotion.Delta.ReferenceAcsWorkPart;
        motion.DistanceValue.RightHandSide = "定位";
        motion.DistanceBetweenPointsDistance.RightHandSide = "定位";
        motion.RadialDistance.RightHandSide = "定位";
        motion.Angle.RightHandSide = "定位";
        motion.DistanceAngle.Distance.RightHandSide = "定位";
        motion.DistanceAngle.Angle.RightHandSide = "定位";
        motion.DeltaXc.RightHandSide = "定位";
        motion.DeltaYc.RightHandSide = "定位";
        motion.DeltaZc.RightHandSide = "定位";
        motion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "定位";
        motion.AlongCurveAngle.AlongCurveAngle.RightHandSide = "定位";
        NXOpen.Point3d point = new NXOpen.Point3d(0.0, 0.0, 0.0);
        NXOpen.Vector3d distanceGuideLine = new NXOpen.Vector3d(1.0, 0.0, 0.0);
        NXOpen.Direction direction = this.workPart.Directions.CreateDirection(point, distanceGuideLine, NXOpen.SmartObject.UpdateOption.WithinModeling);
        motion.DistanceVector = direction;
        motion.Option = ModlMotion.Options.CsysToCsys;
        builder.ObjectToMoveObject.Add(objs);
        motion.FromCsys = cys;
        NXOpen.Xform xform = this.workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
        NXOpen.CartesianCoordinateSystem system = this.workPart.CoordinateSystems.CreateCoordinateSystem(xform, NXOpen.SmartObject.UpdateOption.WithinModeling);
        motion.ToCsys = system;
        builder.Commit();
    }

    /// <summary>
    /// Out values: boxInMcs holds the box exactly as NX returns it, boxInWcs holds it after the
    /// matrix transforms, and distances holds the three edge lengths.
    /// </summary>
    public void AskBodyBoxInCys(NXOpen.Body body, NXOpen.CartesianCoordinateSystem cys, out MaxXYZ boxInWcs, out MaxXYZ boxInMcs, out double[] distances)
    {
        NXOpen.Vector3d vector;
        NXOpen.Vector3d vector2;
        boxInMcs = new MaxXYZ();
        cys.GetDirections(out vector, out vector2);
        NXOpen.Point3d point = new NXOpen.Point3d(0.0, 0.0, 0.0);
        // This matrix is built from the zero point and the axes of cys, so it holds only the
        // orientation; it is used for the direction vectors.
        double[] directionMatrix = this.Tan_MAT_To_ABS(point, vector, vector2);
        // This matrix uses the whole cys, origin included, and is applied to the corner point.
        double[] csysMatrix = this.Tan_MAT_To_ABS(cys);
        MaxXYZ maxxyz = new MaxXYZ();
        double[] minCorner = new double[3];
        double[,] directions = new double[3, 3];
        distances = new double[3];
        // NX fills minCorner, one direction vector per row of directions, and the edge length
        // along each of those directions in distances.
        ufSession.Modl.AskBoundingBoxExact(body.Tag, cys.Tag, minCorner, directions, distances);

        double[] xDirection = new double[] { directions[0, 0], directions[0, 1], directions[0, 2] };
        double[] yDirection = new double[] { directions[1, 0], directions[1, 1], directions[1, 2] };
        double[] zDirection = new double[] { directions[2, 0], directions[2, 1], directions[2, 2] };

        boxInMcs.xmin = minCorner[0];
        boxInMcs.ymin = minCorner[1];
        boxInMcs.zmin = minCorner[2];
        // Each maximum uses only the matching component of its direction. Example: direction row 0
        // = (1,0,0), distances[0] = 50 and minCorner x = 10 give xmax = 1·50 + 10 = 60.
        boxInMcs.xmax = (xDirection[0] * distances[0]) + minCorner[0];
        boxInMcs.ymax = (yDirection[1] * distances[1]) + minCorner[1];
        boxInMcs.zmax = (zDirection[2] * distances[2]) + minCorner[2];

        // The directions are transformed before the maxima are recomputed, so boxInWcs uses the
        // rotated components.
        xDirection = this.XFpoint(xDirection, directionMatrix);
        yDirection = this.XFpoint(yDirection, directionMatrix);
        zDirection = this.XFpoint(zDirection, directionMatrix);
        minCorner = this.XFpoint(minCorner, csysMatrix);

        maxxyz.xmin = minCorner[0];
        maxxyz.xmax = (xDirection[0] * distances[0]) + minCorner[0];
        maxxyz.ymin = minCorner[1];
        maxxyz.ymax = (yDirection[1] * distances[1]) + minCorner[1];
        maxxyz.zmin = minCorner[2];
        maxxyz.zmax = (zDirection[2] * distances[2]) + minCorner[2];
        boxInWcs = maxxyz;
    }

    /// <summary>
    /// Builds a 4x4 matrix that maps the absolute frame (origin zero, unit X and Y) onto the origin
    /// and axes of csys.
    /// </summary>
    public double[] Tan_MAT_ABS_To(NXOpen.CartesianCoordinateSystem csys)
    {
        NXOpen.Vector3d vector;
        NXOpen.Vector3d vector2;
        csys.GetDirections(out vector, out vector2);
        NXOpen.Point3d point = csys.Origin;
        double[] mtx = new double[16];
        double[] fromOrigin = new double[3];
        // Only the X and Y axes are given; CsysToCsys derives Z from them.
        double[] fromXAxis = new double[] { 1.0, 0.0, 0.0 };
        double[] fromYAxis = new double[] { 0.0, 1.0, 0.0 };
        double[] toOrigin = new double[] { point.X, point.Y, point.Z };
        double[] toXAxis = new double[] { vector.X, vector.Y, vector.Z };
        double[] toYAxis = new double[] { vector2.X, vector2.Y, vector2.Z };
        // The 16-element mtx is filled in place by the UF call and then returned.
        ufSession.Mtx4.CsysToCsys(fromOrigin, fromXAxis, fromYAxis, toOrigin, toXAxis, toYAxis, mtx);
        return mtx;
    }

    /// <summary>
    /// Applies a 4x4 transform from the matrix helpers to a 3-element point or vector and returns a
    /// new array, leaving target unchanged.
    /// </summary>
    public double[] XFpoint(double[] target, double[] transform)
    {
        double[] result = new double[3];
        ufSession.Mtx4.Vec3Multiply(target, transform, result);
        return result;
    }

    /// <summary>The class's name for the string-table lookup.</summary>
    private static string GetStringById(int key) { return Resources2.StringTable.GetString(key); }
}
