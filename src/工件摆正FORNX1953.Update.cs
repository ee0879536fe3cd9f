/*
 * Reorients and repositions a chosen workpiece body in response to dialog block callbacks. Picking
 * a face builds a coordinate system at the centre of the body's box top in that face's frame,
 * aligns its X axis with the body's longest straight side edge, and hands the body and any extra
 * selected objects to Transfrom with that system. The placement buttons measure the body's box in
 * a freshly created system and move a chosen box point (top or bottom centre, a corner or an edge
 * midpoint) to the origin, and one button applies a fixed quarter turn about Z. TargetBody is
 * shared state set only by the face pick, so the placement and turn buttons do nothing until a
 * face has been picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.BlockStyler;
using NXOpen.Features;
using NXOpen.Utilities;

public partial class 工件摆正FORNX1953
{
    /// <summary>
    /// Dispatches on the block that changed. It returns 1 only when no coordinate frame can be
    /// built on the picked face; every other path, including a caught exception, returns 0.
    /// </summary>
    public int update_cb(UIBlock block)
    {
        try
        {
            if (block == TargetFaces)
            {
                // Only the first selected face is used; an empty selection leaves all state
                // untouched.
                object[] selectedFaces = (object[])GetSelectedFaces(TargetFaces);
                if (selectedFaces.Length == 0)
                {
                    return 0;
                }

                Face face = (Face)selectedFaces[0];
                Body body = face.GetBody();
                Feature[] features = WorkPart.Features.ToArray();
                Feature bodyFeature = body.GetFeatures()[0];

                // When the body's first feature is not among the work part's features, or its type
                // differs from the host string, the body is replaced by a wave link to the first
                // body of a matching child component's prototype. A child matches when its string
                // attribute equals the body name. The loop does not stop at a match, so the last
                // matching child wins, and a prototype with no bodies throws into the outer catch.
                if (!features.Contains(bodyFeature) || bodyFeature.FeatureType != (string)GetHostObject(5548))
                {
                    Component root = WorkPart.ComponentAssembly.RootComponent;
                    if (root != null)
                    {
                        foreach (Component child in root.GetChildren())
                        {
                            string title = child.HasUserAttribute(Resources2.StringTable.cCl7oumwfb(5574), NXObject.AttributeType.String, -1) ? (string)GetUserAttributeString(child, Resources2.StringTable.cCl7oumwfb(5574), NXObject.AttributeType.String, 0) : null;
                            if (title == body.Name)
                            {
                                Tag prototypeTag = UfSession.Assem.AskPrototypeOfOcc(child.Tag);
                                Part prototype = (Part)NXObjectManager.Get(prototypeTag);
                                Body[] prototypeBodies = prototype.Bodies.ToArray();
                                ExtractFace link = (ExtractFace)WaveLinkBody(prototypeBodies[0]);
                                body = link.GetBodies()[0];
                            }
                        }
                    }
                }

                TargetBody = body;

                Xform faceXform;
                try
                {
                    faceXform = (Xform)CreateXformFromObject(WorkPart.Xforms, face, SmartObject.UpdateOption.WithinModeling);
                }
                catch (Exception ex)
                {
                    UserInterface.NXMessageBox.Show((string)GetHostObject(5628), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(5636) + ex.ToString());
                    return 1;
                }

                CartesianCoordinateSystem csys = WorkPart.CoordinateSystems.CreateCoordinateSystem(faceXform, SmartObject.UpdateOption.WithinModeling);
                MaxXYZ box;
                MaxXYZ secondBox;
                double[] dimensions;
                // The box is measured in the face's system. dimensions[0] and dimensions[1] decide
                // the axis swap below, and secondBox is not read here.
                AskBodyBoxInCys(body, csys, out box, out secondBox, out dimensions);
                double[] toCsys = Tan_MAT_ABS_To(csys);

                // Centre of the box top in face-system coordinates, e.g. x from -10 to 30 gives
                // 10. XFpoint then maps it with the matrix from Tan_MAT_ABS_To.
                Point3d origin = new Point3d(
                    box.xmin + (box.xmax - box.xmin) / 2.0,
                    box.ymin + (box.ymax - box.ymin) / 2.0,
                    box.zmax);
                origin = XFpoint(origin, toCsys);

                Matrix3x3 orientation = csys.Orientation.Element;
                Vector3d xDirection;
                Vector3d yDirection;
                csys.GetDirections(out xDirection, out yDirection);
                // Z is the face normal, taken as X cross Y of the face system.
                Vector3d zDirection = CrossProduct(xDirection, yDirection);

                // Side faces are planar faces whose frame X direction is perpendicular to Z (dot
                // product nearly zero).
                List<Face> sideFaces = new List<Face>();
                foreach (Face bodyFace in body.GetFaces())
                {
                    if (bodyFace.SolidFaceType != Face.FaceType.Planar)
                    {
                        continue;
                    }
                    Xform bodyFaceXform = (Xform)CreateXformFromObject(WorkPart.Xforms, bodyFace, SmartObject.UpdateOption.WithinModeling);
                    Matrix3x3 faceOrientation = GetXformOrientation(bodyFaceXform);
                    Vector3d faceDirection = new Vector3d(faceOrientation.Xx, faceOrientation.Xy, faceOrientation.Xz);
                    if (DoubleExtensions3.IsNearlyEqual(MultiplyVectors(faceDirection, zDirection), 0.0))
                    {
                        sideFaces.Add(bodyFace);
                    }
                }

                // Finds the longest linear edge on those side faces whose direction is also
                // perpendicular to Z. The strict comparison keeps the first edge found among equal
                // lengths. Starting at double.MinValue lets any edge qualify first.
                Edge longestEdge = null;
                double longestLength = double.MinValue;
                foreach (Face sideFace in sideFaces)
                {
                    foreach (Edge edge in sideFace.GetEdges())
                    {
                        if (edge.GetLength() > longestLength && edge.SolidEdgeType == Edge.EdgeType.Linear)
                        {
                            Point3d start;
                            Point3d end;
                            edge.GetVertices(out start, out end);
                            Vector3d edgeVector = GetVec_PoiToPoi(start, end);
                            if (DoubleExtensions3.IsNearlyEqual(MultiplyVectors(edgeVector, zDirection), 0.0))
                            {
                                longestLength = edge.GetLength();
                                longestEdge = edge;
                            }
                        }
                    }
                }

                if (longestEdge != null)
                {
                    Point3d edgeStart;
                    Point3d edgeEnd;
                    longestEdge.GetVertices(out edgeStart, out edgeEnd);
                    Vector3d edgeDirection = GetVectorBetweenPoints(edgeStart, edgeEnd);
                    edgeDirection = GetStandardVector(edgeDirection);

                    // An edge running exactly along -X is flipped to +X, e.g. from (50,0,0) to
                    // (0,0,0) becomes (1,0,0), so the body is not turned half a revolution.
                    if (DoubleExtensions3.IsNearlyEqual(edgeDirection.X, -1.0)
                        && DoubleExtensions3.IsNearlyEqual(edgeDirection.Y, 0.0)
                        && DoubleExtensions3.IsNearlyEqual(edgeDirection.Z, 0.0))
                    {
                        edgeDirection = GetReverseVector(edgeDirection);
                    }

                    // When the second box dimension exceeds the first, both axes turn a quarter
                    // turn about Z: X becomes Z×X, which equals the old Y, and Y becomes Z×Y,
                    // which equals the old -X.
                    if (dimensions[1] > dimensions[0])
                    {
                        xDirection = CrossProduct(zDirection, xDirection);
                        yDirection = CrossProduct(zDirection, yDirection);
                    }

                    // An edge perpendicular to the current X leaves the axes as they are.
                    // Otherwise X becomes the edge direction and Y is rebuilt as Z×X to keep a
                    // right-handed frame.
                    if (!DoubleExtensions3.IsNearlyEqual(MultiplyVectors(edgeDirection, xDirection), 0.0))
                    {
                        xDirection = edgeDirection;
                        yDirection = CrossProduct(zDirection, xDirection);
                    }

                    // The rows are only overwritten when a qualifying edge exists. Otherwise the
                    // face system's orientation is used unchanged.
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

                Xform alignedXform = WorkPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
                csys = WorkPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, SmartObject.UpdateOption.WithinModeling);
                MoveTargetIntoCsys(csys);
                FitWorkViewIsometric();
                WorkPart.Views.Refresh();

                // A body counts as visible when its layer is not hidden and it is not blanked. The
                // target is only highlighted when more than one visible body exists to tell it
                // apart from.
                List<Body> visibleBodies = new List<Body>();
                foreach (Body partBody in WorkPart.Bodies.ToArray())
                {
                    if (WorkPart.Layers.GetState(partBody.Layer) != NXOpen.Layer.State.Hidden && !partBody.IsBlanked)
                    {
                        visibleBodies.Add(partBody);
                    }
                }
                if (visibleBodies.Count > 1)
                {
                    TargetBody.Highlight();
                    TargetBody.RedisplayObject();
                }
            }
            else if (block == TopCentreButton)
            {
                // Each placement button passes only the point to move to the origin. Corner and
                // edge-midpoint points use Z = 0, so those moves change only X and Y. For example,
                // a box with x in [-20,20] and y in [-5,15] gives (-20,15,0) for the Xmin/Ymax
                // corner.
                AlignTargetToBoxPoint(box => new Point3d(
                    box.xmin + (box.xmax - box.xmin) / 2.0,
                    box.ymin + (box.ymax - box.ymin) / 2.0,
                    box.zmax));
            }
            else if (block == CornerXminYmaxButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmin, box.ymax, 0.0));
            }
            else if (block == CornerXmaxYmaxButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmax, box.ymax, 0.0));
            }
            else if (block == BottomCentreButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(
                    box.xmin + (box.xmax - box.xmin) / 2.0,
                    box.ymin + (box.ymax - box.ymin) / 2.0,
                    box.zmin));
            }
            else if (block == CornerXminYminButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmin, box.ymin, 0.0));
            }
            else if (block == CornerXmaxYminButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmax, box.ymin, 0.0));
            }
            else if (block == QuarterTurnButton)
            {
                if (TargetBody != null)
                {
                    // Rows give X = (0,1,0), Y = (-1,0,0) and Z unchanged: a quarter turn about Z
                    // with the origin fixed.
                    Matrix3x3 rotation = new Matrix3x3();
                    rotation.Xx = 0.0;
                    rotation.Xy = 1.0;
                    rotation.Xz = 0.0;
                    rotation.Yx = -1.0;
                    rotation.Yy = 0.0;
                    rotation.Yz = 0.0;
                    rotation.Zx = 0.0;
                    rotation.Zy = 0.0;
                    rotation.Zz = 1.0;
                    Xform rotationXform = WorkPart.Xforms.CreateXform(new Point3d(0.0, 0.0, 0.0), rotation, SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem rotationCsys = WorkPart.CoordinateSystems.CreateCoordinateSystem(rotationXform, SmartObject.UpdateOption.WithinModeling);
                    Transfrom((NXObject)TargetBody, rotationCsys);
                    // Extra selected objects get the same transform, so they keep their position
                    // relative to the body.
                    if (SelectedObjects != null)
                    {
                        Transfrom(SelectedObjects, rotationCsys);
                    }
                    FitWorkViewIsometric();
                }
            }
            else if (block == EdgeMidYmaxButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmin + (box.xmax - box.xmin) / 2.0, box.ymax, 0.0));
            }
            else if (block == EdgeMidXminButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmin, box.ymin + (box.ymax - box.ymin) / 2.0, 0.0));
            }
            else if (block == EdgeMidXmaxButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmax, box.ymin + (box.ymax - box.ymin) / 2.0, 0.0));
            }
            else if (block == EdgeMidYminButton)
            {
                AlignTargetToBoxPoint(box => new Point3d(box.xmin + (box.xmax - box.xmin) / 2.0, box.ymin, 0.0));
            }
            else if (block == ObjectSelector)
            {
                // Non-NXObject items and the target body itself are dropped. An empty selection
                // leaves SelectedObjects as it was.
                TaggedObject[] selected = ObjectSelector.GetSelectedObjects();
                if (selected.Length != 0)
                {
                    List<NXObject> objects = new List<NXObject>();
                    foreach (TaggedObject taggedObject in selected)
                    {
                        NXObject nxObject = taggedObject as NXObject;
                        if (nxObject != null && !nxObject.Equals(TargetBody))
                        {
                            objects.Add(nxObject);
                        }
                    }
                    var previousObjects = SelectedObjects;
                    SelectedObjects = objects.ToArray();
                    if (AlignmentCsys != null)
                    {
                        // When AlignmentCsys is set, only objects absent from the previous list
                        // are transformed, so objects kept in the selection are not moved a second
                        // time.
                        Transfrom(objects.Where(o => previousObjects == null || !previousObjects.Contains(o)).ToArray(), AlignmentCsys);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the callback is reported in a message box and still returns 0.
            UserInterface.NXMessageBox.Show((string)GetHostObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// Measures TargetBody's box in a frame created without an explicit origin or orientation, then
    /// builds a frame with that orientation at the point returned by originOf. The body and
    /// selected objects are then moved with it. It does nothing when no target body is set.
    /// </summary>
    private void AlignTargetToBoxPoint(Func<MaxXYZ, Point3d> originOf)
    {
        if (TargetBody == null)
        {
            return;
        }

        Xform xform = WorkPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
        CartesianCoordinateSystem csys = WorkPart.CoordinateSystems.CreateCoordinateSystem(xform, SmartObject.UpdateOption.WithinModeling);
        MaxXYZ box;
        MaxXYZ secondBox;
        double[] dimensions;
        AskBodyBoxInCys(TargetBody, csys, out box, out secondBox, out dimensions);

        Point3d origin = originOf(box);
        Matrix3x3 orientation = csys.Orientation.Element;
        Xform originXform = WorkPart.Xforms.CreateXform(origin, orientation, SmartObject.UpdateOption.WithinModeling, 1.0);
        csys = WorkPart.CoordinateSystems.CreateCoordinateSystem(originXform, SmartObject.UpdateOption.WithinModeling);

        MoveTargetIntoCsys(csys);
        FitWorkViewIsometric();
        WorkPart.Views.Refresh();
    }

    /// <summary>
    /// A frame equal to the absolute one is skipped, e.g. when the chosen box point already sits at
    /// the origin, which avoids an identity transform. Otherwise the body and any selected objects
    /// are moved with the same frame.
    /// </summary>
    private void MoveTargetIntoCsys(CartesianCoordinateSystem csys)
    {
        if (IsAbsoluteCoordinateSystem(csys))
        {
            return;
        }
        Transfrom((NXObject)TargetBody, csys);
        if (SelectedObjects != null)
        {
            Transfrom(SelectedObjects, csys);
        }
    }

    /// <summary>
    /// Compares the origin with zero and the orientation with the identity matrix, element by
    /// element, using IsNearlyEqual tolerance.
    /// </summary>
    private static bool IsAbsoluteCoordinateSystem(CartesianCoordinateSystem csys)
    {
        Point3d origin = csys.Origin;
        Matrix3x3 matrix = csys.Orientation.Element;
        return DoubleExtensions3.IsNearlyEqual(origin.X, 0.0)
            && DoubleExtensions3.IsNearlyEqual(origin.Y, 0.0)
            && DoubleExtensions3.IsNearlyEqual(origin.Z, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Xx, 1.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Xy, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Xz, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Yx, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Yy, 1.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Yz, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Zx, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Zy, 0.0)
            && DoubleExtensions3.IsNearlyEqual(matrix.Zz, 1.0);
    }

    /// <summary>
    /// Orients the work view to isometric with fit, then zooms by 0.8 about the two fixed points.
    /// Every move therefore ends on the same view.
    /// </summary>
    private void FitWorkViewIsometric()
    {
        View workView = WorkPart.ModelingViews.WorkView;
        workView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
        workView.ZoomAboutPoint(0.8,
            new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
            new Point3d(74.68902896148985, -56.871646148989896, 0.0));
    }
}
