/*
 * Checks the tools used by a set of CAM operations and reads data from hole-machining operations.
 * CheckNcOpertools looks up each operation's tool in the machine-tool view, opens a tool builder
 * for it and tests its number and registers, stopping at the first failure. GetOperBuilder chooses
 * an operation builder from the operation's UF subtype. The two drill helpers walk the feature
 * sets of a hole-machining builder's feature geometry: one collects three attribute values per
 * feature as vectors, the other sums one attribute per feature plus the top and bottom offsets.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.CAM.FBM;
using FeatureGeometry = NXOpen.CAM.FeatureGeometry;
using NXOpen.UF;
using System.Collections.Generic;

public partial class 后处理程式单FORNX11
{
  /// <summary>
  /// Returns true only when every operation has a tool parent, a tool builder can be made, and the
  /// tool passes the number checks that apply to its type. Otherwise it reports the problem and
  /// returns false at the first failing operation.
  /// </summary>
  public bool CheckNcOpertools(CAMObject[] objs)
  {
    List<Tool> toolList = new List<Tool>();
    CAMObject[] objArray = objs;
    for (int index = 0; index < objArray.Length; ++index)
    {
      CAMObject camObject = objArray[index];
      // Each element is cast to Operation, so the array must hold operations only.
      Operation operation = (Operation) camObject;
      NCGroup toolGroup = (NCGroup) GetOperationParent(operation, CAMSetup.View.MachineTool);
      // An operation with no parent in the machine-tool view stops the whole check with a printed
      // message.
      if (toolGroup == null)
      {
        Print((string) ConcatStrings(GetObjectName(operation), LookupString(8312)));
        return false;
      }
      Tool tool = (Tool) toolGroup;
      // A tool shared by several operations is checked only the first time it is met.
      if (toolList.Contains(tool))
        continue;
      toolList.Add(tool);
      ToolBuilder toolBuilder;
      Tool.Types toolType;
      double toolDiam;
      int toolNumber;
      int adjustRegister;
      int cutcomRegister;
      // One call fills the builder, tool type, diameter, tool number and both registers used
      // below.
      GetToolBuilder(tool, out toolBuilder, out toolType, out toolDiam, out toolNumber, out adjustRegister, out cutcomRegister);
      if (toolBuilder == null)
      {
        Print((string) ConcatThreeStrings(LookupString(8284), GetObjectName(tool), LookupString(8300)));
        return false;
      }
      // Mill, barrel and form-mill tools need a number from 1 to 99, and that number must equal
      // both the adjust register and the cutcom register. For example, tool 5 needs adjust
      // register 5 and cutcom register 5. The rule applies only while ToolNumberCheckToggle is on.
      if (toolType == Tool.Types.Mill || toolType == Tool.Types.Barrel || toolType == Tool.Types.MillForm)
      {
        if (GetToggleValue(ToolNumberCheckToggle))
        {
          if (toolNumber == 0)
          {
            ShowMessageBox(GetMessageBox(nxUi), LookupString(8200), NXMessageBox.DialogType.Error, LookupString(8212));
            return false;
          }
          if (toolNumber > 99)
          {
            ((NXMessageBox) GetMessageBox(nxUi)).Show((string) LookupString(8200), NXMessageBox.DialogType.Error, (string) LookupString(8222));
            return false;
          }
          if (toolNumber != adjustRegister)
          {
            ShowMessageBox(GetMessageBox(nxUi), LookupString(8200), NXMessageBox.DialogType.Error, LookupString(8248));
            return false;
          }
          if (adjustRegister != cutcomRegister)
          {
            ShowMessageBox(nxUi.NXMessageBox, LookupString(8200), NXMessageBox.DialogType.Error, LookupString(8266));
            return false;
          }
        }
      }
      else if (toolType == Tool.Types.Drill && GetToggleValue(ToolNumberCheckToggle))
      {
        if (toolNumber == 0)
        {
          ShowMessageBox(GetMessageBox(nxUi), LookupString(8200), NXMessageBox.DialogType.Error, LookupString(8212));
          return false;
        }
        if (toolNumber != adjustRegister)
        {
          ShowMessageBox(GetMessageBox(nxUi), LookupString(8200), NXMessageBox.DialogType.Error, LookupString(8248));
          return false;
        }
      }
      // The builder is destroyed only after the tool has passed its checks.
      DestroyBuilder(toolBuilder);
    }
    return true;
  }

  public void GetOperBuilder(
    Operation oper,
    out OperationBuilder operbuild,
    out int type,
    out int subtype)
  {
    OperationCollection operationCollection = (OperationCollection) GetCamOperationCollection(camSetup);
    OperationBuilder builder = (OperationBuilder) null;
    int operType;
    int operSubtype;
    ((UFObj) GetUfObj(ufSession)).AskTypeAndSubtype(GetTag(oper), out operType, out operSubtype);
    type = operType;
    subtype = operSubtype;
    switch (operSubtype)
    {
      case 110:
        builder = (OperationBuilder) CreatePlanarMillingBuilderFor(operationCollection, oper);
        break;
      case 210:
      // Subtypes 210 and 211 both get a surface-contour builder.
      case 211:
        builder = (OperationBuilder) CreateSurfaceContourBuilderFor(operationCollection, oper);
        break;
      case 260:
        builder = (OperationBuilder) CreateCavityMillingBuilderFor(operationCollection, oper);
        break;
      case 261:
        builder = (OperationBuilder) CreateFaceMillingBuilderFor(operationCollection, oper);
        break;
      case 263:
        builder = (OperationBuilder) CreateZlevelMillingBuilderFor(operationCollection, oper);
        break;
      case 265:
        builder = (OperationBuilder) CreatePlungeMillingBuilderFor(operationCollection, oper);
        break;
      case 266:
        builder = (OperationBuilder) CreateVazlMillingBuilderFor(operationCollection, oper);
        break;
      case 450:
        builder = (OperationBuilder) operationCollection.CreatePointToPointBuilder((CAMObject) oper);
        break;
      case 800:
        builder = (OperationBuilder) CreateMillUserDefinedBuilderFor(operationCollection, oper);
        break;
      case 1700:
        builder = (OperationBuilder) operationCollection.CreateThreadMillingBuilder((CAMObject) oper);
        break;
      case 2700:
        builder = (OperationBuilder) CreateCylinderMillingBuilderFor(operationCollection, oper);
        break;
      case 3000:
        builder = (OperationBuilder) operationCollection.CreateHoleDrillingBuilder((CAMObject) oper);
        break;
      default:
        // For any other subtype, an error naming the operation and its subtype is shown and
        // builder stays null, so callers must check operbuild before using it.
        ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, ConcatThreeStrings(LookupString(8322), ((NXObject) oper).Name, operSubtype.ToString()));
        break;
    }
    operbuild = builder;
  }

  public void GetDrillFeatureZz(
    HoleMachiningBuilder drilloper,
    out Vector3d[] FeatureZz,
    out int feanum)
  {
    List<Vector3d> vector3dList = new List<Vector3d>();
    NXOpen.CAM.FeatureGeometry geometry = (NXOpen.CAM.FeatureGeometry) GetHoleFeatureGeometry(drilloper);
    GeometrySetList geometryList1 = geometry.GeometryList;
    GeometrySet[] geometrySets = geometryList1.GetContents();
    // feanum is the number of geometry sets, and FeatureZz holds one vector per set in the same
    // order.
    feanum = geometrySets.Length;
    for (int index = 0; index < geometrySets.Length; ++index)
    {
      GeometrySet geometrySet = geometrySets[index];
      // Each geometry set is cast to FeatureSet, so the list must contain only feature sets.
      FeatureSet featureSet = (FeatureSet) geometrySet;
      Feature feature = featureSet.GetFeature();
      Vector3d vector3d;
      vector3d.X = GetFeatureAttributeDouble(feature, LookupString(8340));
      vector3d.Y = GetFeatureAttributeDouble(feature, LookupString(8374));
      // The Z value comes from the same kind of double attribute lookup, called directly on the
      // feature instead of through the helper.
      vector3d.Z = feature.GetAttributeDoubleValue((string) LookupString(8408));
      vector3dList.Add(vector3d);
    }
    FeatureZz = vector3dList.ToArray();
  }

  public double GetDrillFeaturelen(HoleMachiningBuilder drilloper)
  {
    double totalDepth = 0.0;
    NXOpen.CAM.FeatureGeometry geometry = (NXOpen.CAM.FeatureGeometry) GetHoleFeatureGeometry(drilloper);
    GeometrySetList geometryList = geometry.GeometryList;
    GeometrySet[] geometrySets = (GeometrySet[]) GetGeometrySetContents(geometryList);
    // The top and bottom offsets are read once and reused for every feature.
    double topOffset = GetVerticalDistance(((HoleMachiningCutParameters) GetHoleCuttingParameters(drilloper)).TopOffset);
    double bottomOffset = GetVerticalDistance(((HoleDrillingCutParameters) (HoleMachiningCutParameters) GetHoleCuttingParameters(drilloper)).BottomOffset);
    for (int index = 0; index < geometrySets.Length; ++index)
    {
      GeometrySet geometrySet = geometrySets[index];
      FeatureSet featureSet = (FeatureSet) geometrySet;
      Feature feature = (Feature) GetFeatureFromSet(featureSet);
      totalDepth += GetFeatureAttributeDouble(feature, LookupString(8442));
      // Both offsets are added once per feature. For example, depths 10 and 20 with top offset 1
      // and bottom offset 2 give (10 + 3) + (20 + 3) = 36. An empty list returns 0.
      totalDepth += topOffset + bottomOffset;
    }
    return totalDepth;
  }
}
