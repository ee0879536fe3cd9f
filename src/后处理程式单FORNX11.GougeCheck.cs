/*
 * Runs NX gouge checks on CAM operations and moves, smashes or orders drafting data in the shared
 * workPart, with PutSymbol and CleanUpFacetedFacesAndEdges also using the shared nxSession.
 * GoveCheck calls Gove on each operation before reading its GougeCheckStatus and
 * GougeCheckResults, so the counts come from a check just run. PutSymbol moves a custom symbol
 * with a cut-and-paste builder, and Smart smashes one at its own origin. Sort reorders a
 * dictionary by its values.
 */
using SmartObject = NXOpen.SmartObject;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Drafting;
using NXOpen.Drawings;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.Layer;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.UIStyler;
using System.Management;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Moves the symbol in the XY plane with an identity rotation and a translation of (poi.X,
    /// poi.Y, 0), so Z is dropped: poi (10, 5, 3) gives a move of (10, 5, 0).
    /// </summary>
    public static void PutSymbol(Point3d poi, CustomSymbol name)
    {
        CutCopyPasteBuilder cutCopyPasteBuilder2;
        Point3d point3d;
        TaggedObject[] objects;
        Vector3d vector3d;
        Vector3d zc;
        Plane plane;
        Point3d point3d3;
        cutCopyPasteBuilder2 = (CutCopyPasteBuilder)workPart.DraftingManager.CreateCutCopyPasteBuilder();
        cutCopyPasteBuilder2.DestinationView = workPart.Views.WorkView;
        cutCopyPasteBuilder2.CutCopyPasteLeader.DestinationView = workPart.Views.WorkView;
        point3d = new Point3d(0.0, 0.0, 0.0);
        cutCopyPasteBuilder2.DefaultToPoint = point3d;
        // Cut with a Move paste relocates the symbol instead of leaving a copy behind.
        cutCopyPasteBuilder2.Originals = CutCopyPasteBuilder.TypeOperation.Cut;
        objects = new TaggedObject[1];
        objects[0] = name;
        cutCopyPasteBuilder2.ObjectsToCopy.Add(objects);
        point3d3 = new Point3d(0.0, 0.0, 0.0);
        vector3d = new Vector3d(0.0, 0.0, 1.0);
        // Plane through the origin with normal +Z, used below to keep the motion two-dimensional.
        plane = workPart.Planes.CreatePlane(point3d3, vector3d, SmartObject.UpdateOption.AfterModeling);
        cutCopyPasteBuilder2.PlaneToRestrictMotion = plane;
        cutCopyPasteBuilder2.Transform.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        cutCopyPasteBuilder2.Transform.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        cutCopyPasteBuilder2.Transform.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        cutCopyPasteBuilder2.Transform.AlongCurveAngle.AlongCurve.Expression.Value = 0.0;
        cutCopyPasteBuilder2.Transform.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        cutCopyPasteBuilder2.Transform.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        cutCopyPasteBuilder2.Transform.Option = ModlMotion.Options.PointToPoint;
        cutCopyPasteBuilder2.PasteType = CutCopyPasteBuilder.TypePaste.Move;
        cutCopyPasteBuilder2.Transform.UpdateOption = SmartObject.UpdateOption.AfterModeling;
        cutCopyPasteBuilder2.Transform.SetMotionToTwoDimensions(plane);
        // InitPaste comes after the transform is set up and before the leader move is given for
        // the commit.
        cutCopyPasteBuilder2.InitPaste();
        cutCopyPasteBuilder2.CutCopyPasteLeader.IsLeaderSelection = false;
        Matrix3x3 r1x = new Matrix3x3 { Xx = 1.0, Xy = 0.0, Xz = 0.0, Yx = 0.0, Yy = 1.0, Yz = 0.0, Zx = 0.0, Zy = 0.0, Zz = 1.0 };
        zc = new Vector3d(poi.X, poi.Y, 0.0);
        cutCopyPasteBuilder2.CutCopyPasteLeader.SetMoveOnCommit(r1x, zc);
        cutCopyPasteBuilder2.Commit();
        // The builder is destroyed after commit so it does not stay in the session.
        cutCopyPasteBuilder2.Destroy();
        nxSession.CleanUpFacetedFacesAndEdges();
        return;
    }

    /// <summary>
    /// Smashes the symbol in the work view, using its current annotation origin as the location.
    /// </summary>
    public void Smart(CustomSymbol name)
    {
        SmashCustomSymbolBuilder smashCustomSymbolBuilder;
        smashCustomSymbolBuilder = workPart.Annotations.CustomSymbols.CreateSmashCustomSymbolBuilder();
        smashCustomSymbolBuilder.SmashSymbol.Add(name, workPart.Views.WorkView, name.AnnotationOrigin);
        smashCustomSymbolBuilder.Commit();
        smashCustomSymbolBuilder.Destroy();
        return;
    }

    /// <summary>
    /// Builds a new dictionary from the pairs in ascending value order and rebinds the caller's
    /// variable to it; the old dictionary is left as it was. OrderBy is stable, so equal values
    /// keep their earlier order: {a:3, b:1, c:1} becomes b, c, a.
    /// </summary>
    public static void Sort(ref Dictionary<string, int> dic)
    {
        Dictionary<string, int> dictionary;
        IOrderedEnumerable<KeyValuePair<string, int>> orderedEnumerable = from pair in dic orderby pair.Value select pair;
        dictionary = orderedEnumerable.ToDictionary(pair => pair.Key, pair => pair.Value);
        dic = dictionary;
    }

    /// <summary>
    /// Checks every operation in every array in order and returns true if none reports gouges. The
    /// first operation with a nonzero count throws an Exception carrying its name and count, and
    /// the operations after it are not checked. Each element is cast to Operation, so other
    /// CAMObject types cause an InvalidCastException.
    /// </summary>
    public bool GoveCheck(List<CAMObject[]> operlist)
    {
        Operation operation;
        GougeCheckResults gougeCheckResults;
        bool result;
        result = true;
        foreach (CAMObject[] cAMObject in operlist)
        {
            foreach (CAMObject cAMObject2 in cAMObject)
            {
                operation = (Operation)cAMObject2;
                Gove(operation);
                // The results are read only when the operation reports a gouge-check status.
                if (operation.GougeCheckStatus)
                {
                    gougeCheckResults = operation.GougeCheckResults;
                    if (gougeCheckResults.NumberGouges > 0)
                    {
                        result = false;
                        throw new Exception(operation.Name + "\r\n待刀路检验\r\n数目为" + gougeCheckResults.NumberGouges.ToString() + "\r\n请修改程序!高哥提示!");
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Same check as the overload above, but over a flat list of operations.
    /// </summary>
    public bool GoveCheck(List<CAMObject> opers)
    {
        Operation operation;
        GougeCheckResults gougeCheckResults;
        bool result;
        result = true;
        foreach (CAMObject operIn in opers)
        {
            operation = (Operation)operIn;
            Gove(operation);
            if (operation.GougeCheckStatus)
            {
                gougeCheckResults = operation.GougeCheckResults;
                if (gougeCheckResults.NumberGouges > 0)
                {
                    result = false;
                    throw new Exception(operation.Name + "\r\n待刀路检验\r\n数目为" + gougeCheckResults.NumberGouges.ToString() + "\r\n请修改程序!高哥提示!");
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Runs a gouge check on a single operation, leaving the results on the operation for GoveCheck
    /// to read.
    /// </summary>
    public void Gove(CAMObject oper)
    {
        CAMObject[] cAMObjects;
        GougeCheckBuilder gougeCheckBuilder;
        cAMObjects = new CAMObject[1];
        cAMObjects[0] = oper;
        gougeCheckBuilder = workPart.CAMSetup.CreateGougeCheckBuilder(cAMObjects);
        // With no stop at the limit and no pause on the first gouge, the check runs to the end and
        // counts every gouge.
        gougeCheckBuilder.StopWhenLimitReached = false;
        gougeCheckBuilder.PauseOnFirstGougeOrCollision = false;
        gougeCheckBuilder.Commit();
        gougeCheckBuilder.Destroy();
        return;
    }
}
