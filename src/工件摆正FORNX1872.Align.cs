/*
 * Partial-class members that move NX bodies or objects from a given coordinate system onto another
 * one, and measure a body's exact bounding box relative to a coordinate system. ok_cb wraps
 * apply_cb so that an exception becomes error code 1 plus an error dialog, not a crash. Both
 * Transfrom overloads build one MoveObject feature in CSYS-to-CSYS mode, and each records its
 * source system in the shared coordinateSystem field. AskBodyBoxInCys returns the box twice, once
 * as raw values and once passed through matrices built from the coordinate system. Tan_MAT_ABS_To
 * and XFpoint wrap the UF 4x4-matrix routines that such matrices use.
 */
using System;
using System.Management;
using System.Windows.Forms;

using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;

using NXOpenUI;

public partial class 工件摆正FORNX1872
{
    /// <summary>
    /// Returns whatever apply_cb returns when it completes, or 1 when it throws, so the caller sees
    /// failure as a nonzero code and never as an exception.
    /// </summary>
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            // The full exception text, including the stack trace, goes into the error dialog as
            // its message detail.
            nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    /// <summary>
    /// Moves one object with a single MoveObject feature, taking cys as the source frame and a
    /// newly created coordinate system as the target frame.
    /// </summary>
    public void Transfrom(NXObject obj, CartesianCoordinateSystem cys)
    {
        // Stored before any NX call, so the field holds cys even if the builder later throws.
        coordinateSystem = cys;
        MoveObject nullFeatures_MoveObject = null;
        MoveObjectBuilder moveObjectBuilder1;
        // A null feature asks for a builder that creates a new MoveObject rather than one that
        // edits an existing feature.
        moveObjectBuilder1 = workPart.BaseFeatures.CreateMoveObjectBuilder(nullFeatures_MoveObject);
        moveObjectBuilder1.TransformMotion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        moveObjectBuilder1.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        // Every distance, angle and delta expression of the other motion types gets the same
        // string-table formula, so the builder starts with defined values before the motion option
        // is chosen.
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        moveObjectBuilder1.TransformMotion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        moveObjectBuilder1.TransformMotion.DeltaEnum = NXOpen.GeometricUtilities.ModlMotion.Delta.ReferenceAcsWorkPart;

        moveObjectBuilder1.TransformMotion.DistanceValue.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DistanceBetweenPointsDistance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.RadialDistance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.Angle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DistanceAngle.Distance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DistanceAngle.Angle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DeltaXc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DeltaYc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DeltaZc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurveAngle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        Point3d origin = new Point3d(0, 0, 0);
        Vector3d vec = new Vector3d(1, 0, 0);
        // Creates a +X direction at the origin and gives it to the builder as its distance vector,
        // although the CSYS-to-CSYS option chosen next moves by frames.
        Direction dir = workPart.Directions.CreateDirection(origin, vec, NXOpen.SmartObject.UpdateOption.WithinModeling);
        moveObjectBuilder1.TransformMotion.DistanceVector = dir;
        // In this mode the move is set by FromCsys and ToCsys alone, so the object is carried with
        // the transform that maps cys onto coordinateSystem1.
        moveObjectBuilder1.TransformMotion.Option = ModlMotion.Options.CsysToCsys;

        moveObjectBuilder1.ObjectToMoveObject.Add(obj);
        moveObjectBuilder1.TransformMotion.FromCsys = cys;

        // Builds a fresh Xform with scale 1.0 and a coordinate system from it, and uses that as
        // the destination frame.
        Xform xform1 = workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem coordinateSystem1 = workPart.CoordinateSystems.CreateCoordinateSystem(xform1, NXOpen.SmartObject.UpdateOption.WithinModeling);
        moveObjectBuilder1.TransformMotion.ToCsys = coordinateSystem1;
        // Commit creates the feature, and the object moves only at this point.
        moveObjectBuilder1.Commit();
    }
    /// <summary>
    /// Same steps as the single-object overload, but the whole array is added at once, so all
    /// objects move together in one feature.
    /// </summary>
    public void Transfrom(NXObject[] objs, CartesianCoordinateSystem cys)
    {
        coordinateSystem = cys;
        MoveObject nullFeatures_MoveObject = null;
        MoveObjectBuilder moveObjectBuilder1;
        moveObjectBuilder1 = workPart.BaseFeatures.CreateMoveObjectBuilder(nullFeatures_MoveObject);
        moveObjectBuilder1.TransformMotion.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        moveObjectBuilder1.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;

        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        moveObjectBuilder1.TransformMotion.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        moveObjectBuilder1.TransformMotion.DeltaEnum = NXOpen.GeometricUtilities.ModlMotion.Delta.ReferenceAcsWorkPart;

        moveObjectBuilder1.TransformMotion.DistanceValue.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.DistanceBetweenPointsDistance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.RadialDistance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.Angle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.DistanceAngle.Distance.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.DistanceAngle.Angle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.DeltaXc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DeltaYc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.DeltaZc.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));

        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurve.Expression.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        moveObjectBuilder1.TransformMotion.AlongCurveAngle.AlongCurveAngle.SetFormula(Resources2.StringTable.cCl7oumwfb(5654));
        Point3d origin = new Point3d(0, 0, 0);
        Vector3d vec = new Vector3d(1, 0, 0);
        Direction dir = workPart.Directions.CreateDirection(origin, vec, NXOpen.SmartObject.UpdateOption.WithinModeling);
        moveObjectBuilder1.TransformMotion.DistanceVector = dir;

        moveObjectBuilder1.TransformMotion.Option = ModlMotion.Options.CsysToCsys;

        // All objects in the array share the one cys-to-target transform.
        moveObjectBuilder1.ObjectToMoveObject.Add(objs);
        moveObjectBuilder1.TransformMotion.FromCsys = cys;

        Xform xform1 = workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem coordinateSystem1 = workPart.CoordinateSystems.CreateCoordinateSystem(xform1, NXOpen.SmartObject.UpdateOption.WithinModeling);
        moveObjectBuilder1.TransformMotion.ToCsys = coordinateSystem1;
        moveObjectBuilder1.Commit();
    }

    /// <summary>
    /// boxInMcs holds the values that AskBoundingBoxExact returns, with no change. boxInWcs holds
    /// the same box after its edges and corner are passed through matrices built from cys.
    /// distances holds the three edge lengths.
    /// </summary>
    public void AskBodyBoxInCys(Body body, CartesianCoordinateSystem cys, out MaxXYZ boxInWcs, out MaxXYZ boxInMcs, out double[] distances)
    {
        //检测体在给定的cys下的最大最小值
        boxInMcs = new MaxXYZ();
        Vector3d xv = new Vector3d();
        Vector3d yv = new Vector3d();
        // Only the X and Y axis directions are read, and the origin comes from the separate steps
        // below.
        cys.GetDirections(out xv, out yv);
        Point3d origin = new Point3d(0, 0, 0);
        // rotateMat is built from the cys axes with a zero origin, so unlike transformMat it
        // carries no offset of the cys origin, and it is applied only to the edge directions.
        double[] rotateMat = Tan_MAT_To_ABS(origin, xv, yv);
        double[] transformMat = Tan_MAT_To_ABS(cys);
        MaxXYZ maxXYZ = new MaxXYZ();
        double[] minCorner = new double[3];
        double[,] boxDirections = new double[3, 3];
        distances = new double[3];
        // minCorner receives the minimum corner, and each row of boxDirections holds one box edge
        // direction. The array sizes 3 and 3x3 must match what AskBoundingBoxExact fills.
        ufSession.Modl.AskBoundingBoxExact(body.Tag, cys.Tag, minCorner, boxDirections, distances);
        // Each row of boxDirections becomes its own edge-direction array, so it can be passed
        // through the matrix as a three-element vector.
        double[] c1 = { boxDirections[0, 0], boxDirections[0, 1], boxDirections[0, 2] };
        double[] c2 = { boxDirections[1, 0], boxDirections[1, 1], boxDirections[1, 2] };
        double[] c3 = { boxDirections[2, 0], boxDirections[2, 1], boxDirections[2, 2] };
        boxInMcs.xmin = minCorner[0];
        boxInMcs.ymin = minCorner[1];
        boxInMcs.zmin = minCorner[2];
        // Each max uses only the matching component of its own edge, so for minCorner x = 10, c1 =
        // (1,0,0) and distances[0] = 50 the result is 60; a tilted edge such as c1 = (0.8,0.6,0)
        // would add only 40.
        boxInMcs.xmax = c1[0] * distances[0] + minCorner[0];
        boxInMcs.YMax = c2[1] * distances[1] + minCorner[1];
        boxInMcs.ZMax = c3[2] * distances[2] + minCorner[2];
        // The directions are transformed before the max values below are recomputed, so boxInWcs
        // uses the rotated components while boxInMcs kept the raw ones.
        c1 = XFpoint(c1, rotateMat);
        c2 = XFpoint(c2, rotateMat);
        c3 = XFpoint(c3, rotateMat);
        // The corner is a point, so it goes through the full cys matrix rather than the
        // rotation-only one.
        minCorner = XFpoint(minCorner, transformMat);
        maxXYZ.xmin = minCorner[0];
        maxXYZ.xmax = c1[0] * distances[0] + minCorner[0];
        maxXYZ.ymin = minCorner[1];
        maxXYZ.YMax = c2[1] * distances[1] + minCorner[1];
        maxXYZ.zmin = minCorner[2];
        maxXYZ.ZMax = c3[2] * distances[2] + minCorner[2];
        boxInWcs = maxXYZ;
    }
    /// <summary>
    /// Returns a 16-element 4x4 matrix from UF Mtx4.CsysToCsys, using the absolute frame (zero
    /// origin, X = (1,0,0), Y = (0,1,0)) as the first frame and csys's origin and axes as the
    /// second frame.
    /// </summary>
    public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
    {
        Vector3d xv = new Vector3d();
        Vector3d yv = new Vector3d();
        csys.GetDirections(out xv, out yv);
        Point3d origin = csys.Origin;
        double[] outputMat = new double[16];
        double[] absOrigin = new double[3];
        double[] absX = new double[] { 1, 0, 0 };
        double[] absY = new double[] { 0, 1, 0 };
        double[] originArray = new double[] { origin.X, origin.Y, origin.Z };
        double[] xvS = new double[] { xv.X, xv.Y, xv.Z };
        double[] yvS = new double[] { yv.X, yv.Y, yv.Z };
        // The arguments go in the order from-origin, from-X, from-Y, then to-origin, to-X, to-Y,
        // so swapping the two triples gives the other direction of the mapping.
        ufSession.Mtx4.CsysToCsys(absOrigin, absX, absY, originArray, xvS, yvS, outputMat);
        return outputMat;
    }

    /// <summary>
    /// Multiplies a three-element vector by a 16-element matrix through UF Mtx4.Vec3Multiply and
    /// writes the result into a new array, so target is left unchanged.
    /// </summary>
    public double[] XFpoint(double[] target, double[] transform)
    {
        double[] b = new double[3];
        ufSession.Mtx4.Vec3Multiply(target, transform, b);
        return b;
    }
}
