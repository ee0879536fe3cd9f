/*
 * Checks the tools used by a set of CAM operations and reads hole data from drilling operations.
 * CheckNcOpertools finds each operation's tool through the machine-tool view and reads its data
 * via GetToolBuilder. When checkToggle is on, it enforces tool-number rules and stops at the first
 * failure. GetOperBuilder picks an operation builder by the operation's NX subtype.
 * GetDrillFeatureZz and GetDrillFeaturelen take the first hole feature of each geometry set and
 * return its coordinates or a summed drilling length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.CAM;
using System.Management;


public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns true only if every distinct tool passes; an empty array returns true. Each item is
    /// cast to Operation, so a non-operation object throws.
    /// </summary>
    public bool CheckNcOpertools(NXOpen.CAM.CAMObject[] objs)
	{
		bool Check_Result = true;
		List<Tool> Checked_Tools = new List<Tool>();
		foreach (var item in objs)
		{
			NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)item;
			// The parent in the machine-tool view is the tool group, which is why it is cast to
			// Tool below.
			NCGroup MethodGroup = operation.GetParent(CAMSetup.View.MachineTool);
			bool methodexist = MethodGroup != null;
			if (!methodexist)
			{
				Print(operation.Name + DecodeString(8312));
				Check_Result = false;
				return Check_Result;
			}

			NXOpen.CAM.Tool toolobj = (NXOpen.CAM.Tool)MethodGroup;
			// Operations sharing a tool check it once, so a failure is reported once per tool.
			if (Checked_Tools.Contains(toolobj))
			{
				continue;
			}
			Checked_Tools.Add(toolobj);

			NXOpen.CAM.ToolBuilder tbuilder;
			Tool.Types T_type;
			double Diameter;
			int Toolnumber;
			int Toolnumber2;
			int Toolnumber3;
			GetToolBuilder(toolobj, out tbuilder, out T_type, out Diameter, out Toolnumber, out Toolnumber2, out Toolnumber3);

			// A null builder means the tool's data could not be read, so the check fails rather
			// than comparing unread numbers.
			if (tbuilder == null)
			{
				Print(DecodeString(8284) + toolobj.Name + DecodeString(8300));
				Check_Result = false;
				return Check_Result;
			}

			//铣刀
			bool bool_ismill = T_type == Tool.Types.Mill || T_type == Tool.Types.Barrel || T_type == Tool.Types.MillForm;
			if (bool_ismill)
			{
				// With the toggle off, mill-family tools pass without any number check.
				if (checkToggle.Value)
				{
					// The number must be from 1 to 99. For example, 5 passes but 0 and 100 fail.
					if (Toolnumber == 0)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8212));
						Check_Result = false;
						return Check_Result;
					}

					if (Toolnumber > 99)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8222));
						Check_Result = false;
						return Check_Result;
					}

					//刀号一致
					if (Toolnumber != Toolnumber2)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8248));
						Check_Result = false;
						return Check_Result;
					}

					if (Toolnumber2 != Toolnumber3)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8266));
						Check_Result = false;
						return Check_Result;
					}
				}
			}
			//钻头
			else if (T_type == Tool.Types.Drill)
			{
				// Drills need a nonzero number equal to Toolnumber2. There is no 99 limit and no
				// Toolnumber3 check. Other tool types pass unchecked.
				if (checkToggle.Value)
				{
					if (Toolnumber == 0)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8212));
						Check_Result = false;
						return Check_Result;
					}

					//刀号一致
					if (Toolnumber != Toolnumber2)
					{
						userInterface.NXMessageBox.Show("错误", NXMessageBox.DialogType.Error, (string)DecodeString(8248));
						Check_Result = false;
						return Check_Result;
					}
				}
			}

			// Reached only when the tool passed, so the builder is released before the next
			// operation.
			tbuilder.Destroy();
		}
		return Check_Result;
	}
    /// <summary>
    /// Type and subtype are always returned. operbuild is null when the subtype has no case. The
    /// builder is not destroyed here.
    /// </summary>
    public void GetOperBuilder(NXOpen.CAM.Operation oper, out NXOpen.CAM.OperationBuilder operbuild, out int type,out int subtype)
	{
		NXOpen.CAM.OperationCollection oc = CamSetup.CAMOperationCollection;

		NXOpen.CAM.OperationBuilder builder = null;

		int currentObjType;
		int currentObjSubtype;
		ufSession.Obj.AskTypeAndSubtype(oper.Tag, out currentObjType, out currentObjSubtype);
		type = currentObjType;
		subtype = currentObjSubtype;

		// Subtypes 210 and 211 both map to the surface-contour builder. 220 uses the generic
		// CreateBuilder.
		switch (currentObjSubtype)
		{
			case 110:
				builder = oc.CreatePlanarMillingBuilder(oper);
				break;
			case 210:
				builder = oc.CreateSurfaceContourBuilder(oper);
				break;
			case 211:
				builder = oc.CreateSurfaceContourBuilder(oper);
				break;
			case 220:
				builder = oc.CreateBuilder(oper);
				break;
			case 260:
				builder = oc.CreateCavityMillingBuilder(oper);
				break;
			case 261:
				builder = oc.CreateFaceMillingBuilder(oper);
				break;
			case 263:
				builder = oc.CreateZlevelMillingBuilder(oper);
				break;
			case 265:
				builder = oc.CreatePlungeMillingBuilder(oper);
				break;
			case 266:
				builder = oc.CreateVazlMillingBuilder(oper);
				break;
			case 450:
				builder = oc.CreatePointToPointBuilder(oper);
				break;
			case 800:
				builder = oc.CreateMillUserDefinedBuilder(oper);
				break;
			case 1700:
				builder = oc.CreateThreadMillingBuilder(oper);
				break;
			case 2700:
				builder = oc.CreateCylinderMillingBuilder(oper);
				break;
			case 3000:
				builder = oc.CreateHoleDrillingBuilder(oper);
				break;
			default:
				// After the message, builder stays null and is returned as is.
				userInterface.NXMessageBox.Show("无法获取操作类型", NXMessageBox.DialogType.Error, DecodeString(8322) + oper.Name + currentObjSubtype.ToString());
				break;
		}

		operbuild = builder;
	}
	/// <summary>
	/// feanum always equals FeatureZz.Length, one entry per geometry set.
	/// </summary>
	public void GetDrillFeatureZz(NXOpen.CAM.HoleMachiningBuilder drilloper, out NXOpen.Vector3d[] FeatureZz,out int feanum)
	{

		List<NXOpen.Vector3d> featurezzs =new List<NXOpen.Vector3d>();

		NXOpen.CAM.FBM.FeatureGeometry feaGeometry = drilloper.Feature.FeatureGeometry;
		NXOpen.CAM.GeometrySetList groupList = feaGeometry.GeometryList;

		NXOpen.CAM.GeometrySet[] geogrp_1s = groupList.GetContents();
		for (int i = 0; i < geogrp_1s.Length; i++)
		{
			NXOpen.CAM.GeometrySet denogrp = geogrp_1s[i];
			NXOpen.CAM.FBM.FeatureSet fdenogrp = (NXOpen.CAM.FBM.FeatureSet)denogrp;
			// Only the first feature of each set is read, so a set holding several holes yields
			// one point.
			NXOpen.CAM.FBM.Feature fea_hole =(NXOpen.CAM.FBM.Feature) fdenogrp.ContainedFeatures.FirstElement;

		
			NXOpen.Vector3d point=new NXOpen.Vector3d();
			//点坐标
			point.X = fea_hole.GetAttributeDoubleValue("xc");
			point.Y = fea_hole.GetAttributeDoubleValue("yc");
			point.Z = fea_hole.GetAttributeDoubleValue("zc");
			featurezzs.Add(point);
		}
		FeatureZz =featurezzs.ToArray();
		feanum = geogrp_1s.Length;
	}

    /// <summary>
    /// Each hole adds top offset + depth + bottom offset. For example, depths 10 and 15 with top 3
    /// and bottom 1 give (3+10+1)+(3+15+1)=33. No holes gives 0.
    /// </summary>
    public double GetDrillFeaturelen(NXOpen.CAM.HoleMachiningBuilder drilloper)
	{
		double toldistance = 0;
		NXOpen.CAM.FBM.FeatureGeometry feaGeometry = drilloper.Feature.FeatureGeometry;
		NXOpen.CAM.GeometrySetList groupList = feaGeometry.GeometryList;

		NXOpen.CAM.GeometrySet[] geogrp_1s = groupList.GetContents();

		//顶部偏置
		double defTopOffset = drilloper.CuttingParameters.TopOffset.Distance;

		//底部偏置
		NXOpen.CAM.HoleMachiningCutParameters usert = drilloper.CuttingParameters;
		// This throws if the cut parameters are not drilling parameters.
		NXOpen.CAM.HoleDrillingCutParameters drilluser = (NXOpen.CAM.HoleDrillingCutParameters)usert;
		double defBottomOffset = GetVerticalDistance(GetHoleBottomOffset(drilluser));

		for (int i = 0; i < geogrp_1s.Length; i++)
		{
			NXOpen.CAM.GeometrySet denogrp = geogrp_1s[i];
			NXOpen.CAM.FBM.FeatureSet fdenogrp = (NXOpen.CAM.FBM.FeatureSet)denogrp;
			NXOpen.CAM.FBM.Feature fea_hole = (NXOpen.CAM.FBM.Feature)fdenogrp.ContainedFeatures.FirstElement;

			// Both offsets are added once per hole, not once per operation.
			toldistance += defTopOffset+ fea_hole.GetAttributeDoubleValue("depth") + defBottomOffset;

		}
		return toldistance;
	}


}
