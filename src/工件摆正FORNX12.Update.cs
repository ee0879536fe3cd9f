/*
 * Handles every change in a dialog that squares up a workpiece: picking a face chooses the target
 * body and lines it up with that face, and a row of buttons then re-anchors it on a point of its
 * bounding box or turns it a quarter turn. Each action builds an Xform and a coordinate system and
 * hands the body, plus any extra objects from the object selector, to Transfrom with that system,
 * then refits the work view. The face must be picked first, since the buttons do nothing while
 * targetBody is null and the objects are only carried along once selectedObjects is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NXOpen;
using NXOpen.UF;
using NXOpenUI;
using NXOpen.Utilities;

using NXOpen.Assemblies;
using System.Linq.Expressions;


using NXOpen.BlockStyler;
using NXOpen.Features;

public partial class 工件摆正FORNX12
{
    /// <summary>
    /// Returns 1 only when no Xform can be built from the picked face; every other path, including
    /// a caught exception, returns 0.
    /// </summary>
    public int update_cb(UIBlock block)
    {
        // One update option is shared by every Xform and coordinate system created below.
        SmartObject.UpdateOption update = SmartObject.UpdateOption.WithinModeling;

        // Midpoint of a range, e.g. min -10 and max 30 give -10 + 40 / 2 = 10.
        double Mid(double min, double max) => min + (max - min) / 2d;

        // True only when the origin is 0,0,0 and the matrix is the identity within
        // DoubleExtensions.Eq, so the move can be skipped when it would change nothing.
        bool IsAtAbsolute(CartesianCoordinateSystem csys)
        {
            Point3d origin = csys.Origin;
            Matrix3x3 m = csys.Orientation.Element;
            return DoubleExtensions.Eq(origin.X, 0d) && DoubleExtensions.Eq(origin.Y, 0d) && DoubleExtensions.Eq(origin.Z, 0d)
                && DoubleExtensions.Eq(m.Xx, 1d) && DoubleExtensions.Eq(m.Xy, 0d) && DoubleExtensions.Eq(m.Xz, 0d)
                && DoubleExtensions.Eq(m.Yx, 0d) && DoubleExtensions.Eq(m.Yy, 1d) && DoubleExtensions.Eq(m.Yz, 0d)
                && DoubleExtensions.Eq(m.Zx, 0d) && DoubleExtensions.Eq(m.Zy, 0d) && DoubleExtensions.Eq(m.Zz, 1d);
        }

        // The extra objects go along only after the object selector has filled selectedObjects.
        void MoveToCsys(CartesianCoordinateSystem csys)
        {
            Transfrom((NXObject)targetBody, csys);
            if (selectedObjects != null)
            {
                Transfrom(selectedObjects, csys);
            }
        }

        // Sets an isometric fitted view, zooms by 0.8 about a fixed pair of points, then
        // refreshes.
        void FitWorkView()
        {
            NXOpen.View workView = workPart.ModelingViews.WorkView;
            workView.Orient(NXOpen.View.Canned.Isometric, NXOpen.View.ScaleAdjustment.Fit);
            workView.ZoomAboutPoint(0.8,
                new Point3d(-74.68902896148985, 56.87164614898999, 0d),
                new Point3d(74.68902896148985, -56.871646148989896, 0d));
            workPart.Views.Refresh();
        }

        // Does nothing until a face pick has set targetBody.
        void AlignToBoxPoint(Func<MaxXYZ, Point3d> boxPoint)
        {
            if (targetBody == null)
            {
                return;
            }
            // The scale-only CreateXform overload gives a coordinate system matching the current
            // WCS, so the box below is measured in WCS axes.
            Xform wcsXform = workPart.Xforms.CreateXform(update, 1d);
            CartesianCoordinateSystem wcs = workPart.CoordinateSystems.CreateCoordinateSystem(wcsXform, update);
            // Only the extent box is needed here; the other two outputs are discarded.
            AskBodyBoxInCys(targetBody, wcs, out MaxXYZ box, out _, out _);
            Point3d origin = boxPoint(box);
            // The WCS orientation is kept, so the chosen box point changes only the origin of the
            // new system.
            Matrix3x3 orientation = wcs.Orientation.Element;
            Xform movedXform = workPart.Xforms.CreateXform(origin, orientation, update, 1d);
            CartesianCoordinateSystem movedCsys = workPart.CoordinateSystems.CreateCoordinateSystem(movedXform, update);
            if (!IsAtAbsolute(movedCsys))
            {
                MoveToCsys(movedCsys);
            }
            FitWorkView();
        }

        try
        {
            if (block == faceSelector)
            {
                TaggedObject[] pickedFaces = faceSelector.GetSelectedObjects();
                // An empty selection, such as after clearing the face, returns at once and leaves
                // targetBody as it was.
                if (pickedFaces.Length == 0)
                {
                    return 0;
                }
                // Only the first picked face is used.
                Face face = (Face)pickedFaces[0];
                Body body = face.GetBody();
                Feature[] partFeatures = workPart.Features.ToArray();
                Feature bodyFeature = body.GetFeatures()[0];

                // When the body's first feature is not in the work part or its type differs from
                // the string-table value, the root component's children are searched for one whose
                // string attribute equals the body's name.
                if (!partFeatures.Contains(bodyFeature) || bodyFeature.FeatureType != Resources2.StringTable.cCl7oumwfb(5548))
                {
                    Component root = workPart.ComponentAssembly.RootComponent;
                    if (root != null)
                    {
                        foreach (Component child in root.GetChildren())
                        {
                            // Children without the attribute give null.
                            string attribute = child.HasUserAttribute((string)LookupObject(5574), NXObject.AttributeType.String, -1) ? child.GetUserAttributeAsString((string)LookupObject(5574), NXObject.AttributeType.String, 0) : null;
                            if (attribute == body.Name)
                            {
                                // The match's prototype part is opened, its first body is linked
                                // through WaveLinkBody, and the linked body replaces the picked
                                // one; with several matches the last one wins.
                                Tag prototype = ufSession.Assem.AskPrototypeOfOcc(child.Tag);
                                Part childPart = (Part)NXObjectManager.Get(prototype);
                                Body[] childBodies = childPart.Bodies.ToArray();
                                ExtractFace link = (ExtractFace)WaveLinkBody(childBodies[0]);
                                body = link.GetBodies()[0];
                            }
                        }
                    }
                }
                // targetBody is set before the Xform below is built, so it stays set even when
                // that step fails and returns 1.
                targetBody = body;

                Xform faceXform;
                try
                {
                    faceXform = (Xform)CreateXformFromObject(workPart.Xforms, face, update);
                }
                catch (Exception ex)
                {
                    ui.NXMessageBox.Show((string)LookupObject(5628), NXMessageBox.DialogType.Error, LookupObject(5636) + ex.ToString());
                    return 1;
                }

                CartesianCoordinateSystem faceCsys = workPart.CoordinateSystems.CreateCoordinateSystem(faceXform, update);
                // lengths is kept for the later test of which of the box's first two extents is
                // longer.
                AskBodyBoxInCys(body, faceCsys, out MaxXYZ box, out _, out double[] lengths);
                double[] toFace = Tan_MAT_ABS_To(faceCsys);
                // Centre of the box top in face axes, e.g. x -10..30, y 0..20 and zmax 5 give (10,
                // 10, 5); it is then mapped through the matrix from Tan_MAT_ABS_To.
                Point3d origin = new Point3d(Mid(box.xmin, box.xmax), Mid(box.ymin, box.ymax), box.zmax);
                origin = XFpoint(origin, toFace);

                Matrix3x3 orientation = faceCsys.Orientation.Element;
                Vector3d xDir, yDir;
                faceCsys.GetDirections(out xDir, out yDir);
                // zDir is X crossed with Y of the face system and is the fixed axis for every test
                // that follows.
                Vector3d zDir = GetVec_CrossProduct(xDir, yDir);

                // Collects planar faces whose own X row gives zero with zDir under Get_multiply.
                List<Face> planarFaces = new List<Face>();
                foreach (Face candidate in body.GetFaces())
                {
                    if (candidate.SolidFaceType != Face.FaceType.Planar)
                    {
                        continue;
                    }
                    // This call has no local guard, so a failure here reaches the outer catch.
                    Xform candidateXform = (Xform)CreateXformFromObject(workPart.Xforms, candidate, update);
                    Matrix3x3 candidateOrientation = GetXformOrientation(candidateXform);
                    Vector3d faceAxis = new Vector3d(candidateOrientation.Xx, candidateOrientation.Xy, candidateOrientation.Xz);
                    if (DoubleExtensions.Eq(Get_multiply(faceAxis, zDir), 0d))
                    {
                        planarFaces.Add(candidate);
                    }
                }

                Edge longestEdge = null;
                // Starting at double.MinValue lets the first qualifying edge win; the strict
                // comparison keeps the earlier edge when lengths tie.
                double maxLength = double.MinValue;
                foreach (Face planarFace in planarFaces)
                {
                    foreach (Edge edge in planarFace.GetEdges())
                    {
                        // Only linear edges whose direction gives zero with zDir under
                        // Get_multiply can become the longest edge.
                        if (edge.GetLength() > maxLength && edge.SolidEdgeType == Edge.EdgeType.Linear)
                        {
                            Point3d start, end;
                            edge.GetVertices(out start, out end);
                            Vector3d edgeDir = GetVec_PoiToPoi(start, end);
                            if (DoubleExtensions.Eq(Get_multiply(edgeDir, zDir), 0d))
                            {
                                maxLength = edge.GetLength();
                                longestEdge = edge;
                            }
                        }
                    }
                }

                // Without such an edge the face system's own orientation is kept.
                if (longestEdge != null)
                {
                    Point3d start, end;
                    longestEdge.GetVertices(out start, out end);
                    Vector3d edgeDir = GetVec_standard(GetVec_PoiToPoi(start, end));
                    // A unit direction of exactly (-1, 0, 0) is flipped to (1, 0, 0); any other
                    // direction is left as it is.
                    if (DoubleExtensions.Eq(edgeDir.X, -1d) && DoubleExtensions.Eq(edgeDir.Y, 0d) && DoubleExtensions.Eq(edgeDir.Z, 0d))
                    {
                        edgeDir = GetVec_reverse(edgeDir);
                    }
                    // When the second extent is the longer, X and Y are replaced by zDir crossed
                    // with each of them.
                    if (lengths[1] > lengths[0])
                    {
                        xDir = GetVec_CrossProduct(zDir, xDir);
                        yDir = GetVec_CrossProduct(zDir, yDir);
                    }
                    // When the edge gives a nonzero Get_multiply with X, the edge becomes X and Y
                    // is rebuilt as zDir crossed with X.
                    if (!DoubleExtensions.Eq(Get_multiply(edgeDir, xDir), 0d))
                    {
                        xDir = edgeDir;
                        yDir = GetVec_CrossProduct(zDir, xDir);
                    }
                    // The rows of the matrix are the X, Y and Z directions in that order.
                    orientation = new Matrix3x3
                    {
                        Xx = xDir.X, Xy = xDir.Y, Xz = xDir.Z,
                        Yx = yDir.X, Yy = yDir.Y, Yz = yDir.Z,
                        Zx = zDir.X, Zy = zDir.Y, Zz = zDir.Z
                    };
                }

                Xform alignedXform = workPart.Xforms.CreateXform(origin, orientation, update, 1d);
                CartesianCoordinateSystem alignedCsys = workPart.CoordinateSystems.CreateCoordinateSystem(alignedXform, update);
                if (!IsAtAbsolute(alignedCsys))
                {
                    MoveToCsys(alignedCsys);
                }
                FitWorkView();

                // Counts bodies that are on a layer that is not hidden and are not blanked; the
                // target is highlighted only when more than one is showing.
                List<Body> visibleBodies = new List<Body>();
                foreach (Body partBody in workPart.Bodies.ToArray())
                {
                    if (workPart.Layers.GetState(partBody.Layer) != NXOpen.Layer.State.Hidden && !partBody.IsBlanked)
                    {
                        visibleBodies.Add(partBody);
                    }
                }
                if (visibleBodies.Count > 1)
                {
                    targetBody.Highlight();
                    targetBody.RedisplayObject();
                }
            }
            else if (block == topCentreButton)
            {
                // Top and bottom centre use a Z of the box, while the corner and edge-midpoint
                // buttons below put Z at 0.
                AlignToBoxPoint(box => new Point3d(Mid(box.xmin, box.xmax), Mid(box.ymin, box.ymax), box.zmax));
            }
            else if (block == cornerXminYmaxButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmin, box.ymax, 0d));
            }
            else if (block == cornerXmaxYmaxButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmax, box.ymax, 0d));
            }
            else if (block == bottomCentreButton)
            {
                AlignToBoxPoint(box => new Point3d(Mid(box.xmin, box.xmax), Mid(box.ymin, box.ymax), box.zmin));
            }
            else if (block == cornerXminYminButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmin, box.ymin, 0d));
            }
            else if (block == cornerXmaxYminButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmax, box.ymin, 0d));
            }
            else if (block == quarterTurnButton)
            {
                if (targetBody != null)
                {
                    // Rows X = (0, 1, 0) and Y = (-1, 0, 0) turn the axes 90 degrees about Z; this
                    // is never the identity, so the move is always made.
                    Matrix3x3 quarterTurn = new Matrix3x3
                    {
                        Xx = 0d, Xy = 1d, Xz = 0d,
                        Yx = -1d, Yy = 0d, Yz = 0d,
                        Zx = 0d, Zy = 0d, Zz = 1d
                    };
                    Xform turnXform = workPart.Xforms.CreateXform(new Point3d(0d, 0d, 0d), quarterTurn, update, 1d);
                    CartesianCoordinateSystem turnCsys = workPart.CoordinateSystems.CreateCoordinateSystem(turnXform, update);
                    MoveToCsys(turnCsys);
                    FitWorkView();
                }
            }
            else if (block == edgeMidYmaxButton)
            {
                AlignToBoxPoint(box => new Point3d(Mid(box.xmin, box.xmax), box.ymax, 0d));
            }
            else if (block == edgeMidXminButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmin, Mid(box.ymin, box.ymax), 0d));
            }
            else if (block == edgeMidXmaxButton)
            {
                AlignToBoxPoint(box => new Point3d(box.xmax, Mid(box.ymin, box.ymax), 0d));
            }
            else if (block == edgeMidYminButton)
            {
                AlignToBoxPoint(box => new Point3d(Mid(box.xmin, box.xmax), box.ymin, 0d));
            }
            else if (block == objectSelector)
            {
                // An empty pick leaves selectedObjects unchanged.
                TaggedObject[] picked = objectSelector.GetSelectedObjects();
                if (picked.Length != 0)
                {
                    List<NXObject> objects = new List<NXObject>();
                    foreach (TaggedObject item in picked)
                    {
                        NXObject nxObject = item as NXObject;
                        // The target body is left out because it is already moved on its own by
                        // MoveToCsys.
                        if (nxObject != null && !nxObject.Equals(targetBody))
                        {
                            objects.Add(nxObject);
                        }
                    }
                    // Stored even when only the target body was picked, which leaves an empty
                    // array.
                    selectedObjects = objects.ToArray();
                    // The objects are moved at once only when the coordinateSystem field has been
                    // set.
                    if (coordinateSystem != null)
                    {
                        Transfrom(objects.ToArray(), coordinateSystem);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the branches above is shown as an error box, and the method still
            // returns 0.
            ui.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
