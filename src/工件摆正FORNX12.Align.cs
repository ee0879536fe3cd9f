/*
 * Moves a body or set of objects so a given coordinate system lands on a newly created one, and
 * measures a body's exact bounding box in a coordinate system, returning it in that system's frame
 * and re-expressed through transformation matrices. Both Transfrom overloads record the source
 * system in the shared coordinateSystem field and commit a Move Object feature in workPart.
 * AskBodyBoxInCys uses the 4x4 matrix helpers and XFpoint to carry the box corner and edge
 * directions out of the measured frame. OnOkPressed wraps apply_cb so any exception becomes an
 * error dialog instead of escaping.
 */
using System;
using System.Management;
using Microsoft.Win32;
using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using System.Windows.Forms;

	
public partial class 工件摆正FORNX12
{
	/// <summary>
	/// Returns apply_cb's code unchanged on success, or 1 after any exception has been reported to
	/// the user.
	/// </summary>
	public int OnOkPressed()
	{
		int errorCode = 0;
		try
		{
			errorCode = apply_cb();
		}
		catch (Exception ex)
		{
			// The full exception text, including the stack trace, goes into the dialog, and the
			// dialog is shown before the error code is set.
			ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
			errorCode = 1;
		}
		return errorCode;
	}
		/// <summary>
		/// Builds a Move Object feature for one object with CsysToCsys motion, from cys to a new
		/// coordinate system. Commit runs the move on obj.
		/// </summary>
		public void Transfrom(NXObject obj, CartesianCoordinateSystem cys) {
				NXOpen.Features.MoveObject moveObject;
				NXOpen.Features.MoveObjectBuilder moveObjectBuilder;
				NXOpen.Point3d nullPoint_point3d;
				NXOpen.Vector3d x1_vector3d;
				NXOpen.Direction direction;
				NXOpen.CartesianCoordinateSystem snapPoint;
				NXOpen.Xform sourcebuilderXform = null;
				moveObject = null;
				// Writes cys to the shared coordinateSystem field, so any other code that reads
				// that field sees the last source system passed to either overload.
				coordinateSystem = cys;
				moveObjectBuilder = workPart.BaseFeatures.CreateMoveObjectBuilder(moveObject);
				// The OrientXpress options are set to Passive, and every distance, angle and delta
				// expression is set to "0", so none of the other motion modes on the builder
				// carries a value into the commit.
				moveObjectBuilder.TransformMotion.DistanceAngle.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive;
				moveObjectBuilder.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive;
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive;
				moveObjectBuilder.TransformMotion.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive;
				moveObjectBuilder.TransformMotion.DeltaEnum = NXOpen.GeometricUtilities.ModlMotion.Delta.ReferenceAcsWorkPart;
				moveObjectBuilder.TransformMotion.DistanceValue.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceBetweenPointsDistance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.RadialDistance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.Angle.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceAngle.Distance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceAngle.Angle.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaXc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaYc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaZc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurveAngle.RightHandSide = "0";

				nullPoint_point3d = new NXOpen.Point3d(0d, 0d, 0d);
				x1_vector3d = new NXOpen.Vector3d(1d, 0d, 0d);
				// Gives the builder a distance direction along +X through the origin, even though
				// the motion option chosen below is CsysToCsys.
				direction = workPart.Directions.CreateDirection(nullPoint_point3d, x1_vector3d, NXOpen.SmartObject.UpdateOption.WithinModeling);
				moveObjectBuilder.TransformMotion.DistanceVector = direction;
				moveObjectBuilder.TransformMotion.Option = NXOpen.GeometricUtilities.ModlMotion.Options.CsysToCsys;
				moveObjectBuilder.ObjectToMoveObject.Add(obj);

				// The move maps cys onto ToCsys, so geometry that sat relative to cys sits the
				// same way relative to the target system afterwards.
				moveObjectBuilder.TransformMotion.FromCsys = cys;

				// The target system is built from a new Xform with scale 1.0, so the move rotates
				// and translates the geometry without resizing it.
				sourcebuilderXform = workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
				snapPoint = workPart.CoordinateSystems.CreateCoordinateSystem(sourcebuilderXform, NXOpen.SmartObject.UpdateOption.WithinModeling);
				moveObjectBuilder.TransformMotion.ToCsys = snapPoint;
				// Commit is the only step that changes the model, and the builder is not destroyed
				// afterwards.
				moveObjectBuilder.Commit();
		}
		/// <summary>
		/// Same steps as the single-object overload, but the whole array is added to one builder,
		/// so all objects move in a single feature.
		/// </summary>
		public void Transfrom(NXObject[] objs, CartesianCoordinateSystem cys) {
				NXOpen.Features.MoveObject moveObject;
				NXOpen.Features.MoveObjectBuilder moveObjectBuilder;
				NXOpen.Point3d nullPoint_point3d;
				NXOpen.Vector3d x1_vector3d;
				NXOpen.Direction direction;
				NXOpen.Xform sourcebuilderXform = null;
				NXOpen.CartesianCoordinateSystem snapPoint;
				moveObject = null;
				coordinateSystem = cys;
				moveObjectBuilder = workPart.BaseFeatures.CreateMoveObjectBuilder(moveObject);
				moveObjectBuilder.TransformMotion.DistanceAngle.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive;
				moveObjectBuilder.TransformMotion.DistanceAngle.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive;
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Passive;
				moveObjectBuilder.TransformMotion.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Passive;
				moveObjectBuilder.TransformMotion.DeltaEnum = NXOpen.GeometricUtilities.ModlMotion.Delta.ReferenceAcsWorkPart;
				moveObjectBuilder.TransformMotion.DistanceValue.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceBetweenPointsDistance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.RadialDistance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.Angle.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceAngle.Distance.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DistanceAngle.Angle.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaXc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaYc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.DeltaZc.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
				moveObjectBuilder.TransformMotion.AlongCurveAngle.AlongCurveAngle.RightHandSide = "0";

				nullPoint_point3d = new NXOpen.Point3d(0d, 0d, 0d);
				x1_vector3d = new NXOpen.Vector3d(1d, 0d, 0d);
				direction = workPart.Directions.CreateDirection(nullPoint_point3d, x1_vector3d, NXOpen.SmartObject.UpdateOption.WithinModeling);
				moveObjectBuilder.TransformMotion.DistanceVector = direction;
				moveObjectBuilder.TransformMotion.Option = NXOpen.GeometricUtilities.ModlMotion.Options.CsysToCsys;
				moveObjectBuilder.ObjectToMoveObject.Add(objs);

				moveObjectBuilder.TransformMotion.FromCsys = cys;

				sourcebuilderXform = workPart.Xforms.CreateXform(NXOpen.SmartObject.UpdateOption.WithinModeling, 1.0);
				snapPoint = workPart.CoordinateSystems.CreateCoordinateSystem(sourcebuilderXform, NXOpen.SmartObject.UpdateOption.WithinModeling);
				moveObjectBuilder.TransformMotion.ToCsys = snapPoint;
				moveObjectBuilder.Commit();
		}	
		/// <summary>
		/// boxInMcs holds min and max in the frame of cys. boxInWcs holds the same corner and
		/// extents after the matrix transforms. distances returns the raw box edge lengths.
		/// </summary>
		public void AskBodyBoxInCys(NXOpen.Body body, CartesianCoordinateSystem cys, out MaxXYZ boxInWcs, out MaxXYZ boxInMcs, out double[] distances) {
				
				NXOpen.Vector3d a, b;
				NXOpen.Point3d orgin;
				MaxXYZ tmp;
				double[] Org_t, Rot_MAT;
				double[,] MEB;
				double[] org, temX, temY, temZ;

				boxInMcs = new MaxXYZ();
				cys.GetDirections(out a, out b);
				orgin = new Point3d(0, 0, 0);
				// Because the origin passed here is zero, this matrix only turns the
				// edge-direction vectors, while Org_t below is applied to the corner point.
				Rot_MAT = Tan_MAT_To_ABS(orgin, a, b);
				Org_t = Tan_MAT_To_ABS(cys);

				tmp = new MaxXYZ();
				org = new double[3];
				MEB = new double[3, 3];
				distances = new double[3];
				// Fills org with the box's minimum corner, the rows of MEB with the three box edge
				// directions, and distances with the edge lengths, all measured with cys as the
				// reference.
				ufSession.Modl.AskBoundingBoxExact(body.Tag, cys.Tag, org, MEB, distances);
				
				temX = new double[] {MEB[0, 0], MEB[0, 1], MEB[0, 2]};
				temY = new double[] {MEB[1, 0], MEB[1, 1], MEB[1, 2]};
				temZ = new double[] {MEB[2, 0], MEB[2, 1], MEB[2, 2]};

				boxInMcs.xmin = org[0];
				boxInMcs.ymin = org[1];
				boxInMcs.zmin = org[2];
				// Each maximum is the minimum plus only the matching component of that edge
				// direction times its length. For example, org x = 1, first row (1,0,0) and
				// distances[0] = 10 give xmax = 1·10 + 1 = 11.
				boxInMcs.xmax = temX[0] * distances[0] + org[0];
				boxInMcs.ymax = temY[1] * distances[1] + org[1];
				boxInMcs.zmax = temZ[2] * distances[2] + org[2];

				// The three direction rows and the corner are transformed before the same min and
				// max formulas are applied again, so boxInWcs follows whatever frames the two
				// matrices map to.
				temX = XFpoint(temX, Rot_MAT);
				temY = XFpoint(temY, Rot_MAT);
				temZ = XFpoint(temZ, Rot_MAT);
				org = XFpoint(org, Org_t);

				tmp.xmin = org[0]; tmp.xmax = temX[0] * distances[0] + org[0];
				tmp.ymin = org[1]; tmp.ymax = temY[1] * distances[1] + org[1];
				tmp.zmin = org[2]; tmp.zmax = temZ[2] * distances[2] + org[2];
				boxInWcs = tmp;
				return;
		}
		/// <summary>
		/// Returns a 16-element 4x4 matrix from Mtx4.CsysToCsys. The source frame is absolute X and
		/// Y with the origin at zero, and the target frame is csys's origin and its X and Y
		/// directions.
		/// </summary>
		public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys) {
				NXOpen.Vector3d ax, ay;
				NXOpen.Point3d origin;
				double[] axis_x, axis_y, abs_x, abs_y;
				double[] From, To;
				double[] transformation_mtx;

				csys.GetDirections(out ax, out ay);
				origin = csys.Origin;
				transformation_mtx = new double[16];   // Output 4x4 matrix
				From = new double[3];
				abs_x = new double[3] { 1, 0, 0 };
				abs_y = new double[3] { 0, 1, 0 };
				To = new double[3] { origin.X, origin.Y, origin.Z };
				axis_x = new double[3] { ax.X, ax.Y, ax.Z };
				axis_y = new double[3] { ay.X, ay.Y, ay.Z };
								
				ufSession.Mtx4.CsysToCsys(From, abs_x, abs_y, To, axis_x, axis_y, transformation_mtx);
				return transformation_mtx;
		}
		
		/// <summary>
		/// Applies the 4x4 transform to a 3-element array and returns the result in a new array,
		/// leaving target unchanged.
		/// </summary>
		public double[] XFpoint(double[] target, double[] transform) {
				//第一個參數target放的是目標位置,regulated放的是轉後位置,transform是轉換陣列
				double[] regulated;
				regulated = new double[3];
				ufSession.Mtx4.Vec3Multiply(target, transform, regulated);
				return regulated;
		}
		/// <summary>
		/// Does the same as the array overload for a Point3d, copying the coordinates in and out
		/// through 3-element arrays.
		/// </summary>
		public NXOpen.Point3d XFpoint(NXOpen.Point3d input, double[] transform) {
				NXOpen.Point3d output = new Point3d();//這是要輸出的PT,跟非面陣改變無關
				double[] target, regulated;
				target = new double[3];
				target[0] = input.X;
				target[1] = input.Y;
				target[2] = input.Z;
				regulated = new double[3]; //這個不用放值,拿來接return出來的值
				ufSession.Mtx4.Vec3Multiply(target, transform, regulated);
				//把值轉出包用vector
				output.X = regulated[0];
				output.Y = regulated[1];
				output.Z = regulated[2];
				return output;//輸出值
		}
}
