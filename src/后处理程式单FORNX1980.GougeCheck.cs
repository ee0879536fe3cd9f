/*
 * Places and smashes NX custom symbols in the work part, and runs gouge checks on CAM operations,
 * all through the class's shared workPart and session. PutSymbol moves a symbol by cut-and-paste
 * to a point on the XY plane, and Smart smashes a symbol at its own annotation origin. GoveCheck
 * walks operations in list order and calls Gove to run the gouge checker on each one before
 * reading that operation's status and results, so Gove must run first. Sort reorders a
 * name-to-number map by ascending value.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX1980
{
    // --------------------------------------------
    //    NXOpen 创建工具符号
    // --------------------------------------------
    public static void PutSymbol(Point3d poi, NXOpen.Annotations.CustomSymbol name)
    {
        NXOpen.Drafting.CutCopyPasteBuilder cutCopyPasteBuilder1;
        cutCopyPasteBuilder1 = workPart.DraftingManager.CreateCutCopyPasteBuilder();
        cutCopyPasteBuilder1.DestinationView = workPart.Views.WorkView;
        cutCopyPasteBuilder1.CutCopyPasteLeader.View = workPart.Views.WorkView;
        NXOpen.Point3d point1 = new NXOpen.Point3d(0.0, 0.0, 0.0);
        cutCopyPasteBuilder1.SetPastePoint(point1);
        // Delete as the originals mode makes the paste a move: the source symbol is removed once
        // the copy is placed.
        cutCopyPasteBuilder1.Originals = NXOpen.Drafting.CutCopyPasteBuilder.TypeOperation.Delete;
        NXOpen.TaggedObject[] objects1 = new NXOpen.TaggedObject[1];
        objects1[0] = name;
        cutCopyPasteBuilder1.ObjectsToCopy.Add(objects1);
        NXOpen.Point3d origin1 = new NXOpen.Point3d(0.0, 0.0, 0.0);
        NXOpen.Vector3d normal1 = new NXOpen.Vector3d(0.0, 0.0, 1.0);
        NXOpen.Plane plane1;
        plane1 = workPart.Planes.CreatePlane(origin1, normal1, NXOpen.SmartObject.UpdateOption.AfterModeling);
        cutCopyPasteBuilder1.Plane = plane1;
        cutCopyPasteBuilder1.Transform.DistanceAngle.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Z;
        cutCopyPasteBuilder1.Transform.DistanceAngle.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Zx;
        cutCopyPasteBuilder1.Transform.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        cutCopyPasteBuilder1.Transform.AlongCurveAngle.AlongCurve.Expression.SetFormula("0");
        cutCopyPasteBuilder1.Transform.AlongCurveAngle.AlongCurve.Expression.RightHandSide = "0";
        cutCopyPasteBuilder1.Transform.OrientXpress.AxisOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Axis.Z;
        cutCopyPasteBuilder1.Transform.OrientXpress.PlaneOption = NXOpen.GeometricUtilities.OrientXpressBuilder.Plane.Zx;
        cutCopyPasteBuilder1.Transform.Option = NXOpen.GeometricUtilities.ModlMotion.Options.PointToPoint;
        cutCopyPasteBuilder1.TypeOfPaste = NXOpen.Drafting.CutCopyPasteBuilder.TypePaste.PositionOnly;
        cutCopyPasteBuilder1.Transform.SetUpdateOption(NXOpen.SmartObject.UpdateOption.AfterModeling);
        cutCopyPasteBuilder1.Transform.SetMotionToTwoDimensions(plane1);
        cutCopyPasteBuilder1.UpdateTransform();
        // Absolute motion with an identity matrix means no rotation, so the symbol lands at
        // (poi.X, poi.Y, 0) and poi.Z is ignored; for example, poi (10, 5, 30) places it at (10,
        // 5, 0).
        cutCopyPasteBuilder1.Motion.IsRelative = false;
        NXOpen.Matrix3x3 matrix1 = new NXOpen.Matrix3x3();
        matrix1.Xx = 1.0;
        matrix1.Xy = 0.0;
        matrix1.Xz = 0.0;
        matrix1.Yx = 0.0;
        matrix1.Yy = 1.0;
        matrix1.Yz = 0.0;
        matrix1.Zx = 0.0;
        matrix1.Zy = 0.0;
        matrix1.Zz = 1.0;
        NXOpen.Vector3d vector4 = new NXOpen.Vector3d(poi.X, poi.Y, 0.0);
        cutCopyPasteBuilder1.Motion.SetMatrixAndTranslation(matrix1, vector4);

        cutCopyPasteBuilder1.Commit();
        cutCopyPasteBuilder1.Destroy();

        session.CleanUpFacetedFacesAndEdges();
        return;
    }

    public void Smart(NXOpen.Annotations.CustomSymbol name)
    {
        NXOpen.Annotations.SmashCustomSymbolBuilder smashCustomSymbolBuilder1 = null;
        smashCustomSymbolBuilder1 = workPart.Annotations.SmashCustomSymbol.CreateSmasher();

        // The smash is anchored at the symbol's current annotation origin in the work view, so the
        // result stays where the symbol already sits.
        smashCustomSymbolBuilder1.Symbols.CreateSmashAss(
            name,
            workPart.Views.WorkView,
            ((NXOpen.Annotations.Annotation)name).AnnotationOrigin);
        smashCustomSymbolBuilder1.Commit();
        smashCustomSymbolBuilder1.Destroy();
        return;
    }

    //事先排序
    public static void Sort(ref Dictionary<string, int> dic)
    {
        // OrderBy is stable, so equal values keep their original relative order; for example,
        // {a:3, b:1, c:3} becomes b, a, c.
        IOrderedEnumerable<KeyValuePair<string, int>> o = dic.OrderBy(op => op.Value);
        // The ref parameter is reassigned to a new Dictionary, so the caller's variable now points
        // at the sorted copy, while any other reference to the old map keeps the old order.
        dic = o.ToDictionary(op => op.Key, op => op.Value);
        return;
    }


    //碰撞检查
    public bool GoveCheck(List<CAMObject[]> operlist)
    {
        bool ok = true;
        foreach (CAMObject[] sonoper in operlist)
        {
            foreach (CAMObject son in sonoper)
            {
                // The cast throws InvalidCastException if an entry is not an Operation.
                NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)son;
                Gove(operation);
                // The status and results are read only after Gove has just rerun the check for
                // this operation, so they describe the current toolpath.
                if (operation.GougeCheckStatus)
                {
                    NXOpen.CAM.GougeCheckResults results = operation.GougeCheckResults;
                    if (results.NumberGouges > 0)
                    {
                        ok = false;
                        // The first operation with a gouge ends the whole walk, and any later
                        // operations or groups are left unchecked; a normal return therefore
                        // always yields true.
                        throw new Exception(operation.Name + "发现碰撞，碰撞数量" + results.NumberGouges + "请检查");
                    }
                }
            }
        }
        return ok;
    }

    /// <summary>
    /// This overload runs the same check-then-throw sequence over a flat list instead of a list of
    /// groups.
    /// </summary>
    public bool GoveCheck(List<CAMObject> opers)
    {

        bool ok = true;


        foreach (CAMObject cAMObject in opers)
        {
            NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)cAMObject;
            Gove(operation);
            if (operation.GougeCheckStatus)
            {
                NXOpen.CAM.GougeCheckResults results = operation.GougeCheckResults;
                if (results.NumberGouges > 0)
                {
                    ok = false;

                    throw new Exception(operation.Name + "发现碰撞，碰撞数量" + results.NumberGouges + "请检查");
                }
            }
        }
        return ok;
    }



    //  NXOpen 碰撞检查
    // --------------------------------------------
    public void Gove(CAMObject oper)
    {
        // The gouge check builder takes an array, so the single object is wrapped in a one-element
        // array.
        CAMObject[] camObj = new CAMObject[1];
        camObj[0] = oper;

        NXOpen.CAM.GougeCheckBuilder builder1;
        builder1 = workPart.CAMSetup.CreateGougeCheckBuilder(camObj);
        // CheckXayBridge and CheckGougeAssembly are both turned off before commit; the results are
        // stored on the operation, where GoveCheck reads them.
        builder1.CheckXayBridge = false;

        builder1.CheckGougeAssembly = false;
        builder1.Commit();
        builder1.Destroy();
    }
}
