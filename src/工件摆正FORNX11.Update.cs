/*
 * Handles every value change from the dialog in update_cb by comparing the changed block with each
 * known block and running one matching branch. Picking a face sets targetBody, swapping in a
 * wave-linked extracted body found through component attributes when needed. It then builds a
 * frame from the face, the body's bounding box and the body's longest straight side edge, and
 * passes that frame to Transfrom. The point buttons build a frame at a chosen point of
 * targetBody's bounding box, and the quarter-turn button uses a fixed rotated frame; each also
 * sends selectedObjects, filled by the object selector, through Transfrom and then resets the work
 * view. A face must be picked first, because every button branch does nothing while targetBody is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.BlockStyler;
using NXOpen.Features;
using NXOpen.Utilities;

public partial class 工件摆正FORNX11
{
	/// <summary>
	/// Returns 1 only when no Xform can be created on the picked face. Every other path returns 0,
	/// including one where an exception was caught and shown.
	/// </summary>
	public int update_cb(UIBlock block)
	{
		// One try covers every branch, so an exception in any of them is shown in a message box
		// and the method still returns 0. NX steps already done before the throw are not undone
		// here.
		try
		{
			// The face branch sets targetBody, which all the later button branches depend on.
			if (block == faceCollector)
			{
				// An empty face selection changes nothing, and targetBody keeps whatever it held
				// before.
				if (faceCollector.GetSelectedObjects().Length != 0)
				{
					// Only the first selected face is used, even if the collector holds several.
					Face face = (Face)faceCollector.GetSelectedObjects()[0];
					Body body = face.GetBody();
					// The work part's feature list is used to tell whether the body comes from a
					// feature of this part.
					Feature[] array = workPart.Features.ToArray();
					Feature feature = body.GetFeatures()[0];
					// The body is used as it is only if its first feature is in the work part and
					// is of type EXTRACT_FACE. Otherwise a linked copy is looked for among the
					// assembly's components.
					if (!array.Contains(feature) || !"EXTRACT_FACE".Equals(feature.FeatureType))
					{
						// With no root component, as in a part that is not an assembly, the search
						// is skipped and the picked body is kept.
						Component rootComponent = workPart.ComponentAssembly.RootComponent;
						if (rootComponent != null)
						{
							foreach (Component component in rootComponent.GetChildren())
							{
								// Components without the string attribute named by
								// GetStringById(5574) give null here. Components with it give the
								// stored value, which is compared with the picked body's name.
								string sourceName = component.HasUserAttribute(GetStringById(5574), NXObject.AttributeType.String, -1) ? component.GetUserAttributeAsString(GetStringById(5574), NXObject.AttributeType.String, 0) : null;
								// The loop does not stop at a match. If several components carry
								// the same name, each one creates a link and the last match
								// decides the final body.
								if (sourceName == body.Name)
								{
									// The occurrence's prototype part is found, and its first body
									// is wave-linked into the work part through WaveLinkBody. The
									// result is cast to ExtractFace.
									Tag prototypeTag = ufSession.Assem.AskPrototypeOfOcc(component.Tag);
									Part part = (Part)NXObjectManager.Get(prototypeTag);
									Body[] partBodies = part.Bodies.ToArray();
									ExtractFace extractFace = (ExtractFace)WaveLinkBody(partBodies[0]);
									// From here on, the box, faces and edges are taken from the
									// linked body. The Xform is still built on the face that was
									// originally picked.
									body = extractFace.GetBodies()[0];
								}
							}
						}
					}
					// targetBody is stored before the Xform step, so it stays set even when that
					// step fails and the method returns 1.
					targetBody = body;
					Xform xform = null;
					try
					{
						// CreateXform on a face can throw. The catch below stops the face branch
						// with an error box instead of letting the outer handler return 0.
						xform = workPart.Xforms.CreateXform(face, SmartObject.UpdateOption.WithinModeling);
					}
					catch (Exception ex)
					{
						nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, "Operation Failed !" + Environment.NewLine + ex.ToString());
						return 1;
					}
					// The face's Xform becomes a coordinate system, and the body's bounding box is
					// then measured in that frame.
					CartesianCoordinateSystem faceCsys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					// box holds the extents in faceCsys. lengths feeds the axis-swap test further
					// down.
					AskBodyBoxInCys(body, faceCsys, out box, out otherBox, out lengths);
					// This matrix is the one later given to XFpoint for the new origin.
					double[] toCsysMatrix = Tan_MAT_ABS_To(faceCsys);
					Tan_MAT_To_ABS(faceCsys);
					Point3d origin = default(Point3d);
					// The origin is the box centre in X and Y and its top in Z. For example, x
					// from -10 to 30, y from 0 to 20 and zmax 5 give (10, 10, 5) in faceCsys
					// terms.
					origin.X = box.xmin + (box.xmax - box.xmin) / 2.0;
					origin.Y = box.ymin + (box.ymax - box.ymin) / 2.0;
					origin.Z = box.zmax;
					// The frame-local point is passed through XFpoint with the matrix from
					// Tan_MAT_ABS_To, and the result becomes the origin of the new Xform.
					origin = XFpoint(origin, toCsysMatrix);
					// The face frame's orientation is the starting matrix. If no suitable edge is
					// found below, it is used unchanged.
					Matrix3x3 orientation = faceCsys.Orientation.Element;
					Vector3d xDirection;
					Vector3d yDirection;
					faceCsys.GetDirections(out xDirection, out yDirection);
					// The Z axis is rebuilt as the cross product of the frame's X and Y
					// directions. Both the face filter and the edge filter test against it.
					Vector3d zDirection = GetVec_CrossProduct(xDirection, yDirection);
					Face[] faces = body.GetFaces();
					List<Face> sideFaces = new List<Face>();
					// Only planar faces are kept, and only those whose Xform X direction gives a
					// Get_multiply value of 0 against zDirection, compared with the tolerance of
					// DoubleExtensions.Eq.
					foreach (Face bodyFace in faces)
					{
						if (bodyFace.SolidFaceType == Face.FaceType.Planar)
						{
							Xform faceXform = workPart.Xforms.CreateXform(bodyFace, SmartObject.UpdateOption.WithinModeling);
							Vector3d faceXDirection = new Vector3d(faceXform.Orientation.Xx, faceXform.Orientation.Xy, faceXform.Orientation.Xz);
							double product = Get_multiply(faceXDirection, zDirection);
							if (DoubleExtensions.Eq(product, 0.0))
							{
								sideFaces.Add(bodyFace);
							}
						}
					}
					Edge longestEdge = null;
					// Starting at double.MinValue lets the first edge that passes the filters
					// always be taken.
					double longestLength = double.MinValue;
					foreach (Face sideFace in sideFaces)
					{
						foreach (Edge edge in sideFace.GetEdges())
						{
							// The comparison is strictly greater, so on equal lengths the first
							// edge found wins. Only linear edges are considered.
							if (edge.GetLength() > longestLength && edge.SolidEdgeType == Edge.EdgeType.Linear)
							{
								Point3d edgeStart;
								Point3d edgeEnd;
								edge.GetVertices(out edgeStart, out edgeEnd);
								Vector3d edgeVector = GetVec_PoiToPoi(edgeStart, edgeEnd);
								// An edge counts only if its start-to-end vector also gives 0
								// against zDirection. An edge shared by two side faces is simply
								// seen twice.
								double edgeProduct = Get_multiply(edgeVector, zDirection);
								if (DoubleExtensions.Eq(edgeProduct, 0.0))
								{
									longestLength = edge.GetLength();
									longestEdge = edge;
								}
							}
						}
					}
					// With no qualifying edge, origin is still used but orientation stays the face
					// frame's.
					if (longestEdge != null)
					{
						Point3d startPoint;
						Point3d endPoint;
						longestEdge.GetVertices(out startPoint, out endPoint);
						Vector3d edgeDirection = GetVec_PoiToPoi(startPoint, endPoint);
						// The edge vector is normalized. Only an exact -X direction is flipped: an
						// edge running from (50,0,0) to (0,0,0) gives (-1,0,0) and becomes
						// (1,0,0), while (0,-1,0) is kept as it is.
						edgeDirection = GetVec_standard(edgeDirection);
						if (DoubleExtensions.Eq(edgeDirection.X, -1.0) && DoubleExtensions.Eq(edgeDirection.Y, 0.0) && DoubleExtensions.Eq(edgeDirection.Z, 0.0))
						{
							edgeDirection = GetVec_reverse(edgeDirection);
						}
						// When the second box length exceeds the first, X and Y are each replaced
						// by their cross product with Z. For X=(1,0,0), Y=(0,1,0) and Z=(0,0,1),
						// this gives X=(0,1,0) and Y=(-1,0,0).
						if (lengths[1] > lengths[0])
						{
							xDirection = GetVec_CrossProduct(zDirection, xDirection);
							yDirection = GetVec_CrossProduct(zDirection, yDirection);
						}
						// If the edge is not at a 0 Get_multiply value to the current X, the edge
						// becomes X and Y is rebuilt as Z×X, keeping the frame right-handed.
						// Otherwise the possibly swapped axes are kept.
						if (!DoubleExtensions.Eq(Get_multiply(edgeDirection, xDirection), 0.0))
						{
							xDirection = edgeDirection;
							yDirection = GetVec_CrossProduct(zDirection, xDirection);
						}
						// The three axes are written row by row into the matrix that the new Xform
						// uses.
						orientation.Xx = xDirection.X;
						orientation.Xy = xDirection.Y;
						orientation.Xz = xDirection.Z;
						orientation.Yx = yDirection.X;
						orientation.Yy = yDirection.Y;
						orientation.Yz = yDirection.Z;
						orientation.Zx = zDirection.X;
						orientation.Zy = zDirection.Y;
						orientation.Zz = zDirection.Z;
					}
					// A new Xform and csys are built from the computed origin and orientation,
					// with scale 1.0. faceCsys is reassigned to this aligned frame.
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					faceCsys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					// The frame counts as a no-op only if its origin is (0,0,0) and its matrix is
					// the identity, each within DoubleExtensions.Eq. Only then is Transfrom
					// skipped.
					bool needsTransform = !(DoubleExtensions.Eq(faceCsys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(faceCsys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// The body goes through Transfrom first and the extra selected objects
						// after it. selectedObjects is null until the object selector has fired.
						Transfrom((NXObject)targetBody, faceCsys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, faceCsys);
						}
					}
					// The view is set to isometric fit and then zoomed by 0.8 about the same fixed
					// pair of points used in every branch.
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
					// A body counts as visible when its layer is not hidden and the body is not
					// blanked.
					Body[] bodies = workPart.Bodies.ToArray();
					List<Body> visibleBodies = new List<Body>();
					foreach (Body partBody in bodies)
					{
						int layer = partBody.Layer;
						if (workPart.Layers.GetState(layer) != NXOpen.Layer.State.Hidden && !partBody.IsBlanked)
						{
							visibleBodies.Add(partBody);
						}
					}
					// The target is highlighted only when at least one other visible body exists
					// alongside it.
					if (visibleBodies.Count > 1)
					{
						targetBody.Highlight();
						targetBody.RedisplayObject();
					}
				}
			}
			else if (block == topCentreButton)
			{
				// This branch and the other point buttons act only after a face pick has set
				// targetBody. Before that, pressing them does nothing.
				if (targetBody != null)
				{
					// This overload takes no geometry. The frame's orientation is reused unchanged
					// below, so only the origin differs from it.
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					// The bounding box of targetBody is measured in that frame to place the new
					// origin.
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Top centre: box x from 0 to 40, y from -10 to 10 and z from 0 to 25 give the
					// origin (20, 0, 25).
					origin.X = box.xmin + (box.xmax - box.xmin) / 2.0;
					origin.Y = box.ymin + (box.ymax - box.ymin) / 2.0;
					origin.Z = box.zmax;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					// The transform is skipped when the frame is already at (0,0,0) with an
					// identity matrix, as for a body already placed this way.
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// The body and any extra selected objects receive the same frame, so their
						// relative placement is kept.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					// The view reset and refresh follow whether or not a transform happened.
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == cornerXminYmaxButton)
			{
				// Corner at minimum X and maximum Y. Unlike the centre buttons, Z is fixed at 0
				// rather than taken from the box.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 2 to 12 give the origin (5, 12, 0).
					origin.X = box.xmin;
					origin.Y = box.ymax;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					// The identity test matters here mainly when the chosen corner already sits at
					// the origin.
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Both the body and the extra objects are handed the corner frame.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == cornerXmaxYmaxButton)
			{
				// Corner at maximum X and maximum Y, with Z again fixed at 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 2 to 12 give (45, 12, 0).
					origin.X = box.xmax;
					origin.Y = box.ymax;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// The same frame is applied to the target and to selectedObjects when
						// present.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == bottomCentreButton)
			{
				// Bottom centre: same as the top-centre branch except that Z is taken from
				// box.zmin.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 0 to 40, y from -10 to 10 and z from 3 to 25 give (20, 0, 3).
					origin.X = box.xmin + (box.xmax - box.xmin) / 2.0;
					origin.Y = box.ymin + (box.ymax - box.ymin) / 2.0;
					origin.Z = box.zmin;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// The target and the extra objects are moved by the bottom-centre frame.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == cornerXminYminButton)
			{
				// Corner at minimum X and minimum Y, with Z fixed at 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 2 to 12 give (5, 2, 0).
					origin.X = box.xmin;
					origin.Y = box.ymin;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == cornerXmaxYminButton)
			{
				// Corner at maximum X and minimum Y, with Z fixed at 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 2 to 12 give (45, 2, 0).
					origin.X = box.xmax;
					origin.Y = box.ymin;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == quarterTurnButton)
			{
				// The quarter turn uses a fixed frame at the origin and no bounding box.
				if (targetBody != null)
				{
					Point3d origin = new Point3d(0.0, 0.0, 0.0);
					Matrix3x3 orientation = default(Matrix3x3);
					// X maps to (0,1,0), Y to (-1,0,0) and Z stays (0,0,1), which is a 90-degree
					// rotation about Z.
					orientation.Xx = 0.0;
					orientation.Xy = 1.0;
					orientation.Xz = 0.0;
					orientation.Yx = -1.0;
					orientation.Yy = 0.0;
					orientation.Yz = 0.0;
					orientation.Zx = 0.0;
					orientation.Zy = 0.0;
					orientation.Zz = 1.0;
					Xform xform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					// There is no identity test here, since this matrix is never the identity.
					// Views.Refresh is also not called in this branch.
					Transfrom((NXObject)targetBody, csys);
					if (selectedObjects != null)
					{
						Transfrom(selectedObjects, csys);
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
				}
			}
			else if (block == edgeMidYmaxButton)
			{
				// Midpoint of the maximum-Y side: X is the box centre, Y is box.ymax, and Z is 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 0 to 40 and y from 2 to 12 give (20, 12, 0).
					origin.X = box.xmin + (box.xmax - box.xmin) / 2.0;
					origin.Y = box.ymax;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == edgeMidXminButton)
			{
				// Midpoint of the minimum-X side: X is box.xmin, Y is the box centre, and Z is 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 0 to 20 give (5, 10, 0).
					origin.X = box.xmin;
					origin.Y = box.ymin + (box.ymax - box.ymin) / 2.0;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == edgeMidXmaxButton)
			{
				// Midpoint of the maximum-X side: X is box.xmax, Y is the box centre, and Z is 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 5 to 45 and y from 0 to 20 give (45, 10, 0).
					origin.X = box.xmax;
					origin.Y = box.ymin + (box.ymax - box.ymin) / 2.0;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == edgeMidYminButton)
			{
				// Midpoint of the minimum-Y side: X is the box centre, Y is box.ymin, and Z is 0.
				if (targetBody != null)
				{
					Xform xform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
					CartesianCoordinateSystem csys = workPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
					MaxXYZ box;
					MaxXYZ otherBox;
					double[] lengths;
					AskBodyBoxInCys(targetBody, csys, out box, out otherBox, out lengths);
					Point3d origin = default(Point3d);
					// Box x from 0 to 40 and y from 2 to 12 give (20, 2, 0).
					origin.X = box.xmin + (box.xmax - box.xmin) / 2.0;
					origin.Y = box.ymin;
					origin.Z = 0.0;
					Matrix3x3 orientation = csys.Orientation.Element;
					Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
					csys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
					bool needsTransform = !(DoubleExtensions.Eq(csys.Origin.X, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Y, 0.0)
						&& DoubleExtensions.Eq(csys.Origin.Z, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xx, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Xz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yy, 1.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Yz, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zx, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zy, 0.0)
						&& DoubleExtensions.Eq(csys.Orientation.Element.Zz, 1.0));
					if (needsTransform)
					{
						// Applied to the target and then to selectedObjects.
						Transfrom((NXObject)targetBody, csys);
						if (selectedObjects != null)
						{
							Transfrom(selectedObjects, csys);
						}
					}
					workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
					Point3d zoomCenter = new Point3d(-74.68902896148985, 56.87164614898999, 0.0);
					Point3d zoomCorner = new Point3d(74.68902896148985, -56.871646148989896, 0.0);
					workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8, zoomCenter, zoomCorner);
					workPart.Views.Refresh();
				}
			}
			else if (block == selectObject)
			{
				// The object selector fills selectedObjects, which every later transform carries
				// along with the target.
				TaggedObject[] selection = selectObject.GetSelectedObjects();
				// An empty selection leaves the previous selectedObjects in place.
				if (selection.Length != 0)
				{
					List<NXObject> objects = new List<NXObject>();
					foreach (TaggedObject taggedObject in selection)
					{
						NXObject nxObject = taggedObject as NXObject;
						// Non-NXObject items are dropped, and so is targetBody. Otherwise it would
						// be passed to Transfrom twice in each branch.
						if (nxObject != null && !nxObject.Equals(targetBody))
						{
							objects.Add(nxObject);
						}
					}
					// The new list replaces the earlier set as a whole; it is not merged with it.
					selectedObjects = objects.ToArray();
					// When cachedCsys is set, the newly picked objects are transformed by it right
					// away, so they match a target that was already moved.
					if (cachedCsys != null)
					{
						Transfrom(objects.ToArray(), cachedCsys);
					}
				}
			}
		}
		catch (Exception ex)
		{
			// The full exception text is shown. Execution then falls through to the normal return
			// of 0.
			nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
		}
		// 0 is returned both on success and after a caught exception.
		return 0;
	}
}
