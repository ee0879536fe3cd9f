/*
 * Handles each value change in the 工件摆正FORNX1872 dialog. Picking a face builds a new coordinate
 * system from that face and from the longest suitable straight edge of its body. The body is then
 * passed to Transfrom with that system. The numbered action buttons re-anchor the body at a chosen
 * point of its bounding box, or turn it about Z. The targetBody and selectedObjects fields carry
 * state between calls, so a face must be picked before any button does anything. Objects picked in
 * objectSelector are passed to Transfrom together with the body on every later move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Features;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.BlockStyler;

//------------------------------------------------------------------------------
//Represents the Block UI Styler application class
//------------------------------------------------------------------------------
/// <summary>
/// 工件摆正
 ///FORNX1872
///</summary>
public partial class 工件摆正FORNX1872
{
    /// <summary>
    /// Dispatches on which block changed. Only the first branch whose block matches runs. Any
    /// exception from any branch is caught at the end and shown in a message box, after which 0 is
    /// returned. The only other return value is 1, used when the face xform cannot be built.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            // This branch sets targetBody, which every action button below requires, so it must
            // run before those buttons have any effect.
            if (block == faceSelector)
            {
                // If the face selection is empty, nothing happens and targetBody keeps whatever
                // value it had before.
                if (faceSelector.GetSelectedObjects().Length != 0)
                {
                    // Only the first selected object is used. If it is not a Face, the cast throws
                    // and the outer catch reports the error.
                    Face selectedFace = (Face)faceSelector.GetSelectedObjects()[0];
                    Body body = selectedFace.GetBody();
                    // The work part's feature list is taken here so that the next lines can test
                    // whether the body belongs to the work part itself.
                    Feature[] partFeatures = workPart.Features.ToArray();
                    // Only the body's first feature is examined. A body with no features makes
                    // this index throw, and the outer catch handles it.
                    Feature bodyFeature = body.GetFeatures()[0];
                    // The body is looked up among the components when its first feature is not one
                    // of the work part's features, or when that feature's type differs from the
                    // string returned by GetObjectByTag(5548). Either condition alone is enough.
                    bool searchComponents = !partFeatures.Contains(bodyFeature)
                        || bodyFeature.FeatureType != (string)GetObjectByTag(5548);
                    if (searchComponents)
                    {
                        Component rootComponent = workPart.ComponentAssembly.RootComponent;
                        // A work part with no assembly has no root component, so the body from the
                        // face is kept unchanged.
                        if (rootComponent != null)
                        {
                            // Only the direct children of the root are scanned, not deeper levels.
                            // The loop does not stop at a match, so when several children match,
                            // the body from the last one wins.
                            foreach (Component child in rootComponent.GetChildren())
                            {
                                // Reads a string attribute whose name comes from the string table.
                                // A child without that attribute gets null here. Such a child
                                // matches in the next line only if body.Name is also null.
                                string bodyName = child.HasUserAttribute(Resources2.StringTable.cCl7oumwfb(5574), NXObject.AttributeType.String, -1) ? child.GetUserAttributeAsString(Resources2.StringTable.cCl7oumwfb(5574), NXObject.AttributeType.String, 0) : null;
                                if (bodyName == body.Name)
                                {
                                    // A match is resolved from the occurrence to its prototype
                                    // part through the UF assembly call, so the child part's own
                                    // bodies can be read.
                                    Tag prototypeTag = ufSession.Assem.AskPrototypeOfOcc(child.Tag);
                                    Part childPart = (Part)NXObjectManager.Get(prototypeTag);
                                    Body[] childBodies = childPart.Bodies.ToArray();
                                    // Only the first body of the child part is linked, through
                                    // WaveLinkBody. The result is cast to ExtractFace, and the
                                    // first body of that feature replaces the body for every step
                                    // below.
                                    ExtractFace linkedBody = (ExtractFace)WaveLinkBody(childBodies[0]);
                                    body = linkedBody.GetBodies()[0];
                                }
                            }
                        }
                    }
                    // The field is assigned before the xform is attempted. If the next step fails
                    // and returns 1, the action buttons still see this body.
                    targetBody = body;

                    Xform faceXform = null;
                    // This inner try exists so that a failure to build an xform from the face
                    // gives its own message and return code, instead of reaching the general
                    // handler.
                    try
                    {
                        faceXform = workPart.Xforms.CreateXform(selectedFace, SmartObject.UpdateOption.WithinModeling);
                    }
                    catch (Exception ex)
                    {
                        // The title comes from the string table. The text is the string from
                        // GetObjectByTag(5636) followed by the full exception.
                        nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(5628), NXMessageBox.DialogType.Error,
                            (string)GetObjectByTag(5636) + ex.ToString());
                        // Returns 1 without creating a coordinate system or moving anything.
                        return 1;
                    }
                    // faceCsys first holds the system built straight from the face. It is replaced
                    // further down by an aligned system at a new origin.
                    CartesianCoordinateSystem faceCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        faceXform, SmartObject.UpdateOption.WithinModeling);

                    MaxXYZ faceBox;
                    MaxXYZ faceBoxAbs;
                    double[] faceBoxExtents;
                    // The body is measured relative to faceCsys. The box fields and the extents
                    // array are read further down: faceBox gives the origin, and faceBoxExtents[0]
                    // and [1] decide whether the axes are turned.
                    AskBodyBoxInCys(body, faceCsys, out faceBox, out faceBoxAbs, out faceBoxExtents);
                    // Keeps the matrix returned by Tan_MAT_ABS_To for faceCsys. It is used once
                    // below to map the box-centre point.
                    double[] absToCsys = Tan_MAT_ABS_To(faceCsys);
                    // The value this call returns is not kept.
                    Tan_MAT_To_ABS(faceCsys);

                    Point3d origin = new Point3d();
                    // Takes the mid-point of the box in X. For xmin 10 and xmax 50 this gives 10 +
                    // 40/2 = 30.
                    origin.X = faceBox.xmin + (faceBox.xmax - faceBox.xmin) / 2.0;
                    // Takes the mid-point in Y the same way. For ymin -20 and YMax 40 this gives
                    // -20 + 60/2 = 10.
                    origin.Y = faceBox.ymin + (faceBox.YMax - faceBox.ymin) / 2.0;
                    // Z is the top of the box, not its middle, so the origin sits on the upper
                    // face of the box.
                    origin.Z = faceBox.ZMax;
                    // The box values were measured against faceCsys. They are passed through
                    // XFpoint with absToCsys before being used as the origin of the new xform.
                    origin = XFpoint(origin, absToCsys);

                    // Starts from the face system's orientation. If no suitable edge is found
                    // below, this matrix is used unchanged.
                    Matrix3x3 viewMatrix = faceCsys.Orientation.Element;
                    Vector3d xDirection;
                    Vector3d yDirection;
                    faceCsys.GetDirections(out xDirection, out yDirection);
                    // zDirection is taken from CrossProductVector of the face system's X and Y
                    // directions. It is the reference that both filters below compare against.
                    Vector3d zDirection = CrossProductVector(xDirection, yDirection);

                    // Collects the candidate faces whose edges will be searched for the alignment
                    // edge.
                    List<Face> faceOrigins = new List<Face>();
                    foreach (Face faceT in body.GetFaces())
                    {
                        // Only planar faces are considered. Faces of other types are never
                        // candidates.
                        if (faceT.SolidFaceType == Face.FaceType.Planar)
                        {
                            // A new xform is created for every planar face of the body, only to
                            // read its orientation.
                            Xform planeXform = workPart.Xforms.CreateXform(faceT, SmartObject.UpdateOption.WithinModeling);
                            // The X row of that face's orientation is read through
                            // GetXformOrientation. The call is repeated once for each component.
                            Vector3d planeX = new Vector3d(GetXformOrientation(planeXform).Xx, GetXformOrientation(planeXform).Xy,
                                GetXformOrientation(planeXform).Xz);
                            // The face is kept only when MultiplyVectors of its X row and
                            // zDirection is nearly zero. Faces where that value is clearly
                            // non-zero are dropped.
                            if (DoubleExtensions2.NearlyEquals(MultiplyVectors(planeX, zDirection), 0.0))
                            {
                                faceOrigins.Add(faceT);
                            }
                        }
                    }

                    // edge0 stays null when no candidate face has a qualifying edge. In that case
                    // the orientation matrix is not rewritten.
                    Edge edge0 = null;
                    // Starting at double.MinValue lets the first qualifying edge win whatever its
                    // length.
                    double result = double.MinValue;
                    foreach (Face faceWork in faceOrigins)
                    {
                        foreach (Edge edge in faceWork.GetEdges())
                        {
                            // The length test runs first, but result only changes when all three
                            // tests pass. A long curved or slanted edge therefore does not raise
                            // the bar for later edges.
                            bool ifLength = edge.GetLength() > result;
                            // Only straight edges qualify. With a strict greater-than, the first
                            // edge found among equal lengths is kept.
                            if (ifLength && edge.SolidEdgeType == Edge.EdgeType.Linear)
                            {
                                Point3d point3s;
                                Point3d point3e;
                                // The vertex order sets the sign of the edge vector, which the
                                // reversal step below depends on.
                                edge.GetVertices(out point3s, out point3e);
                                Vector3d edgeVector = GetVectorPointToPoint(point3s, point3e);
                                // Same test as the face filter, now applied to the edge vector.
                                // The edge counts only when Get_multiply with zDirection is nearly
                                // zero.
                                if (DoubleExtensions2.NearlyEquals(Get_multiply(edgeVector, zDirection), 0.0))
                                {
                                    // Records the new longest length so that later edges must be
                                    // strictly longer to replace this one.
                                    result = edge.GetLength();
                                    edge0 = edge;
                                }
                            }
                        }
                    }

                    // When an edge was found, its direction and the box proportions set the final
                    // X and Y axes. zDirection always stays as computed above.
                    if (edge0 != null)
                    {
                        Point3d point3start;
                        Point3d point3end;
                        edge0.GetVertices(out point3start, out point3end);
                        // The direction runs from the start vertex to the end vertex, so the same
                        // edge can give either sign.
                        Vector3d edgeDirection = GetVectorPointToPoint(point3start, point3end);
                        // The vector is passed through GetStandardVector before the component
                        // checks below, so that those checks compare against unit values.
                        edgeDirection = GetStandardVector(edgeDirection);
                        // Only a result nearly equal to (-1, 0, 0) is flipped. For example, an
                        // edge from (50,0,0) to (10,0,0) gives (-40,0,0), which becomes (-1,0,0)
                        // here and is then reversed. Any other negative direction is left as it
                        // is.
                        if (DoubleExtensions2.NearlyEquals(edgeDirection.X, -1.0)
                            && DoubleExtensions2.NearlyEquals(edgeDirection.Y, 0.0)
                            && DoubleExtensions2.NearlyEquals(edgeDirection.Z, 0.0))
                        {
                            edgeDirection = GetReverseVector(edgeDirection);
                        }
                        // When the second extent is larger than the first, for example extents 40
                        // and 100, both axes are replaced by their cross products with zDirection.
                        if (faceBoxExtents[1] > faceBoxExtents[0])
                        {
                            // Both lines use the old xDirection and yDirection. This works because
                            // xDirection is only used in the first line and yDirection only in the
                            // second.
                            xDirection = CrossProductVector(zDirection, xDirection);
                            yDirection = CrossProductVector(zDirection, yDirection);
                        }
                        // If Get_multiply of the edge direction and the current X axis is nearly
                        // zero, the axes from the step above are kept. Otherwise the edge becomes
                        // the new X axis.
                        if (!DoubleExtensions2.NearlyEquals(Get_multiply(edgeDirection, xDirection), 0.0))
                        {
                            xDirection = edgeDirection;
                            // Y is rebuilt from zDirection and the new X, so the three axes come
                            // from the same edge and normal.
                            yDirection = CrossProductVector(zDirection, xDirection);
                        }
                        // Writes the X axis into the first row of the matrix. The next two groups
                        // fill the Y and Z rows in the same way.
                        viewMatrix.Xx = xDirection.X;
                        viewMatrix.Xy = xDirection.Y;
                        viewMatrix.Xz = xDirection.Z;
                        viewMatrix.Yx = yDirection.X;
                        viewMatrix.Yy = yDirection.Y;
                        viewMatrix.Yz = yDirection.Z;
                        viewMatrix.Zx = zDirection.X;
                        viewMatrix.Zy = zDirection.Y;
                        viewMatrix.Zz = zDirection.Z;
                    }

                    // Combines the mapped box-top origin with the chosen orientation at scale 1.0.
                    // This is the system the body will be moved by.
                    Xform alignedXform = workPart.Xforms.CreateXform(
                        origin, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    // faceCsys now refers to the aligned system. The identity test and Transfrom
                    // below both use this new system.
                    faceCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        alignedXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d faceOrigin = faceCsys.Origin;
                    Matrix3x3 faceMatrix = faceCsys.Orientation.Element;
                    // True unless the origin is nearly (0,0,0) and every matrix entry is nearly
                    // the identity. For an origin of (0, 0, 0.0001), the result depends only on
                    // the tolerance inside NearlyEquals.
                    bool faceMoved = !(DoubleExtensions2.NearlyEquals(faceOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(faceMatrix.Zz, 1.0));
                    // When the aligned system already equals the identity at the origin, nothing
                    // is passed to Transfrom.
                    if (faceMoved)
                    {
                        // The body is moved before the extra selected objects, using the same
                        // system.
                        Transfrom((NXObject)targetBody, faceCsys);
                        // selectedObjects is set only by the objectSelector branch, so it stays
                        // null until something has been picked there.
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, faceCsys);
                        }
                    }
                    // Resets the work view to a fitted isometric. The same view reset follows
                    // every move in this method.
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    // Zooms by 0.8 about a fixed window whose two corners mirror each other
                    // through the view centre. This window does not depend on the size of the
                    // body.
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();

                    // The visibility scan runs after the move and counts every body in the work
                    // part, including targetBody itself.
                    Body[] bodys = workPart.Bodies.ToArray();
                    List<Body> visibleBodies = new List<Body>();
                    foreach (Body body_temp in bodys)
                    {
                        // A body counts as visible only when its layer state is not Hidden and the
                        // body is not blanked.
                        if (workPart.Layers.GetState(body_temp.Layer) != NXOpen.Layer.State.Hidden && !body_temp.IsBlanked)
                        {
                            visibleBodies.Add(body_temp);
                        }
                    }
                    // Highlighting is skipped when the target is the only visible body, since it
                    // is already easy to see.
                    if (visibleBodies.Count > 1)
                    {
                        targetBody.Highlight();
                        targetBody.RedisplayObject();
                    }
                }
            }
            else if (block == ActionButton1)
            {
                // Each action button does nothing until a face pick has set targetBody.
                if (targetBody != null)
                {
                    // Every button except ActionButton7 measures the body in a system built from
                    // this xform. That xform has only an update option and a scale, with no
                    // explicit origin or matrix.
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    // The bounding box is taken relative to moveCsys, and the box values set the
                    // anchor point below.
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // ActionButton1 anchors at the top centre of the box. For X from 10 to 50 and
                    // Y from -20 to 40, X becomes 30 and Y becomes 10.
                    anchor.X = box.xmin + (box.xmax - box.xmin) / 2.0;
                    anchor.Y = box.ymin + (box.YMax - box.ymin) / 2.0;
                    // Z is the box top, so the anchor lies on the upper face of the box.
                    anchor.Z = box.ZMax;
                    // The orientation is kept from moveCsys, so this button only relocates the
                    // body and does not turn it.
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    // moveCsys is replaced by the system at the anchor, and this new system is
                    // what the identity test and Transfrom use.
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    // Same identity test as in the face branch. A body already anchored at this
                    // point gives an origin near (0,0,0) and is not moved again.
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    if (moved)
                    {
                        // The body is moved first, then the selected objects, both with the same
                        // system, so they keep their relative positions.
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    // Every button that moves the body ends with the same fitted isometric view
                    // and fixed 0.8 zoom as the face branch.
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton2)
            {
                // ActionButton2 follows the same steps as ActionButton1 and differs only in the
                // anchor point.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the corner with minimum X and maximum Y. For X from 10 to 50 and
                    // Y from -20 to 40, this gives (10, 40, 0).
                    anchor.X = box.xmin;
                    anchor.Y = box.YMax;
                    // Z is fixed at 0 instead of taken from the box. This holds for all buttons
                    // below except ActionButton4.
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    // If the corner already lies at the origin and the orientation is the
                    // identity, no move is made.
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    if (moved)
                    {
                        // Moves the body and then any extra selected objects.
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton3)
            {
                // ActionButton3 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the corner with maximum X and maximum Y. For the example box
                    // above, this gives (50, 40, 0).
                    anchor.X = box.xmax;
                    anchor.Y = box.YMax;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when the anchor system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton4)
            {
                // ActionButton4 follows the same steps, but anchors at the bottom of the box
                // instead of the top.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Uses the same X and Y mid-points as ActionButton1. For the example box, this
                    // gives 30 and 10.
                    anchor.X = box.xmin + (box.xmax - box.xmin) / 2.0;
                    anchor.Y = box.ymin + (box.YMax - box.ymin) / 2.0;
                    // Unlike the other anchors, Z is the box minimum, so the anchor lies on the
                    // bottom face of the box.
                    anchor.Z = box.zmin;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when the bottom-centre system differs from the identity
                    // at the origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton5)
            {
                // ActionButton5 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the corner with minimum X and minimum Y. For the example box,
                    // this gives (10, -20, 0).
                    anchor.X = box.xmin;
                    anchor.Y = box.ymin;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this corner system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton6)
            {
                // ActionButton6 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the corner with maximum X and minimum Y. For the example box,
                    // this gives (50, -20, 0).
                    anchor.X = box.xmax;
                    anchor.Y = box.ymin;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this corner system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton7)
            {
                // ActionButton7 measures nothing. It always applies the same fixed system.
                if (targetBody != null)
                {
                    // The system stays at the origin, so this button changes only the orientation.
                    Point3d baseOrigin = new Point3d(0.0, 0.0, 0.0);
                    // The X row is (0,1,0), the Y row is (-1,0,0) and the Z row is (0,0,1). This
                    // matrix turns the X and Y axes a quarter turn about Z.
                    Matrix3x3 rotationMatrix = new Matrix3x3();
                    rotationMatrix.Xx = 0.0;
                    rotationMatrix.Xy = 1.0;
                    rotationMatrix.Xz = 0.0;
                    rotationMatrix.Yx = -1.0;
                    rotationMatrix.Yy = 0.0;
                    rotationMatrix.Yz = 0.0;
                    rotationMatrix.Zx = 0.0;
                    rotationMatrix.Zy = 0.0;
                    rotationMatrix.Zz = 1.0;
                    Xform rotationXform = workPart.Xforms.CreateXform(
                        baseOrigin, rotationMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    // The fixed system is built at scale 1.0 with the same update option as the
                    // other branches.
                    CartesianCoordinateSystem rotationCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        rotationXform, SmartObject.UpdateOption.WithinModeling);
                    // No identity test is needed, because this matrix is never the identity. Each
                    // press applies the quarter turn again, so four presses bring the body back to
                    // its start.
                    Transfrom((NXObject)targetBody, rotationCsys);
                    if (selectedObjects != null)
                    {
                        Transfrom(selectedObjects, rotationCsys);
                    }
                    // This branch resets the view and zoom like the others, but does not call
                    // Views.Refresh afterwards.
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                }
            }
            else if (block == ActionButton8)
            {
                // ActionButton8 follows the same steps as the anchor buttons, with a different
                // anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the mid-point of X on the maximum-Y side. For the example box,
                    // this gives (30, 40, 0).
                    anchor.X = box.xmin + (box.xmax - box.xmin) / 2.0;
                    anchor.Y = box.YMax;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton9)
            {
                // ActionButton9 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the minimum-X side, at the mid-point of Y. For the example box,
                    // this gives (10, 10, 0).
                    anchor.X = box.xmin;
                    anchor.Y = box.ymin + (box.YMax - box.ymin) / 2.0;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton10)
            {
                // ActionButton10 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the maximum-X side, at the mid-point of Y. For the example box,
                    // this gives (50, 10, 0).
                    anchor.X = box.xmax;
                    anchor.Y = box.ymin + (box.YMax - box.ymin) / 2.0;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == ActionButton11)
            {
                // ActionButton11 follows the same steps, with a different anchor.
                if (targetBody != null)
                {
                    Xform wcsXform = workPart.Xforms.CreateXform(SmartObject.UpdateOption.WithinModeling, 1.0);
                    CartesianCoordinateSystem moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        wcsXform, SmartObject.UpdateOption.WithinModeling);
                    MaxXYZ box;
                    MaxXYZ boxAbs;
                    double[] boxExtents;
                    AskBodyBoxInCys(targetBody, moveCsys, out box, out boxAbs, out boxExtents);
                    Point3d anchor = new Point3d();
                    // Anchors at the mid-point of X on the minimum-Y side. For the example box,
                    // this gives (30, -20, 0).
                    anchor.X = box.xmin + (box.xmax - box.xmin) / 2.0;
                    anchor.Y = box.ymin;
                    anchor.Z = 0.0;
                    Matrix3x3 viewMatrix = moveCsys.Orientation.Element;
                    Xform anchorXform = workPart.Xforms.CreateXform(
                        anchor, viewMatrix, SmartObject.UpdateOption.WithinModeling, 1.0);
                    moveCsys = workPart.CoordinateSystems.CreateCoordinateSystem(
                        anchorXform, SmartObject.UpdateOption.WithinModeling);

                    Point3d csysOrigin = moveCsys.Origin;
                    Matrix3x3 csysMatrix = moveCsys.Orientation.Element;
                    bool moved = !(DoubleExtensions2.NearlyEquals(csysOrigin.X, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Y, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysOrigin.Z, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xx, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Xz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yy, 1.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Yz, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zx, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zy, 0.0)
                        && DoubleExtensions2.NearlyEquals(csysMatrix.Zz, 1.0));
                    // A move happens only when this system differs from the identity at the
                    // origin.
                    if (moved)
                    {
                        Transfrom((NXObject)targetBody, moveCsys);
                        if (selectedObjects != null)
                        {
                            Transfrom(selectedObjects, moveCsys);
                        }
                    }
                    workPart.ModelingViews.WorkView.Orient(View.Canned.Isometric, View.ScaleAdjustment.Fit);
                    workPart.ModelingViews.WorkView.ZoomAboutPoint(0.8,
                        new Point3d(-74.68902896148985, 56.87164614898999, 0.0),
                        new Point3d(74.68902896148985, -56.871646148989896, 0.0));
                    workPart.Views.Refresh();
                }
            }
            else if (block == objectSelector)
            {
                TaggedObject[] listSelectionObject = objectSelector.GetSelectedObjects();
                // An empty selection leaves selectedObjects as it was, so objects picked earlier
                // still move with the body.
                if (listSelectionObject.Length != 0)
                {
                    List<NXObject> nXObject2lists = new List<NXObject>();
                    foreach (TaggedObject taggedSelectionObject in listSelectionObject)
                    {
                        // Objects that are not NXObjects are skipped instead of causing an error.
                        NXObject nXObject = taggedSelectionObject as NXObject;
                        if (nXObject != null && !nXObject.Equals(targetBody)) // 工件本身不转换
                        {
                            nXObject2lists.Add(nXObject);
                        }
                    }
                    // Replaces the earlier list with the new one. If the only pick was the target
                    // body, the result is an empty array, not null.
                    selectedObjects = nXObject2lists.ToArray();
                    // When the coordinateSystem field holds a system, the new objects are moved by
                    // it at once. Otherwise they only take part in later moves.
                    if (coordinateSystem != null)
                    {
                        Transfrom(nXObject2lists.ToArray(), coordinateSystem);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Shows the full exception under a fixed title. Execution then falls through to return
            // 0, the same value as a normal call.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
