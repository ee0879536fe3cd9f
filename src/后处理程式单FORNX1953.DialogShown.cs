/*
 * When the dialog opens, dialogShown_cb reads the nodes selected in the operation navigator and
 * keeps only the program groups. For each group it finds the nearest selected ancestor group, or
 * uses the group itself, and maps that key in selgroupdic to its output groups that hold
 * operations, while adding the key's operation members to selopers. It then fills the post path,
 * enables or disables the toggles from the count of selgroups and from SkipToggle and AutoToggle,
 * and fills the post name list. The other methods build 4x4 transforms between a given csys and
 * the absolute csys through Mtx4.CsysToCsys, apply them to points, and give a cross product.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using NXOpen.CAM;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Motion;
using System.Windows.Forms;

public partial class 后处理程式单FORNX1953
{
	public void dialogShown_cb()
	{
		try  //this try block helps to catch the unexpected error
		{
			int nodeCount;
			Tag[] selNodes;

			// The tags can be any navigator node; the NCGroup test below drops operations and
			// other objects.
			ufSession.UiOnt.AskSelectedNodes(out nodeCount, out selNodes);

			//收集选择的程序组
			for (int i = 0; i < selNodes.Length; i++)
			{
				TaggedObject selNode = NxSession.GetObjectManager().GetTaggedObject(selNodes[i]);
				if (selNode is NXOpen.CAM.NCGroup)
				{
					selobjs.Add((NXOpen.CAM.NCGroup)selNode);
				}
			}
			NodeSelector.SetSelectedObjects(selobjs.ToArray());

			foreach (NXOpen.CAM.NCGroup selobj in selobjs)
			{
				// Groups with the name from GetString(1928) are never keys, and the parent walk
				// below stops at that name too.
				if (selobj.Name == GetString(1928))
				{
					continue;
				}
				// A selected parent is added to selgroups when one of its children is handled
				// first, so the parent itself is skipped when its turn comes.
				if (selgroups.Contains(selobj))
				{
					continue;
				}
				selgroups.Add(selobj);

				//查找已选择的上级程序组
				NXOpen.CAM.NCGroup groups = null;
				bool des = false;
				NXOpen.CAM.NCGroup parent = (NXOpen.CAM.NCGroup)selobj.GetParent();
				// At most 9 passes, ending above the top group. If the parent is also selected, the
				// parent becomes the dictionary key, so the child and the parent share one entry.
				for (int level = 0; parent != null && parent.Name != GetString(1928) && level < 9; level++)
				{
					if (selobjs.Contains(parent))
					{
						groups = parent;
						selgroups.Add(parent);
						des = true;
						break;
					}
					parent = (NXOpen.CAM.NCGroup)parent.GetParent();
				}
				if (!des)
				{
					groups = selobj;
				}

				// Two selected children of one selected parent both resolve to that parent, so
				// this check keeps CycNcMembers from running twice for one key.
				if (!selgroupdic.ContainsKey(groups))
				{
					CAMObject[] members;
					NXOpen.CAM.NCGroup[] outputGroups;
					CycNcMembers(groups, out members, out outputGroups);
					//添加操作组
					if (members.Length != 0)
					{
						selopers.Add(members); //将操作组集合添加到操作组集合中
						List<NXOpen.CAM.NCGroup> operGroups = new List<NXOpen.CAM.NCGroup>();
						//添加刀轨组
						foreach (NXOpen.CAM.NCGroup group in outputGroups)
						{
							// Every output group is counted in selgroups, but only those where
							// HaveOper is true are stored against the key.
							selgroups.Add(group);//添加输出组
							if (HaveOper(group)) //判断是否包含操作
							{
								operGroups.Add(group);
							}
						}
						selgroupdic.Add(groups, operGroups.ToArray()); //添加程序组和对应的输出组
					}
				}
			}

			string vstr = null;
			// If no key was added, vstr stays null and the text block below is set to null.
			if (selgroupdic.Count > 0)
			{
				// 获取选择的后处理
				vstr = GetPostNcPath();

				// 判定是否多刀轨组输出
				if (selgroups.Count < 2 || SkipToggle.Value)
				{
					AutoToggle.Enable = false;
				}
				else
				{
					AutoToggle.Enable = true;
				}

				// The secondary and confirm toggles are usable only while AutoToggle is both
				// enabled and on.
				if (AutoToggle.Enable && AutoToggle.Value)
				{
					SecondaryToggle.Enable = true;
					ConfirmToggle.Enable = true;
				}
				else
				{
					SecondaryToggle.Enable = false;
					ConfirmToggle.Enable = false;
				}
			}

			// 配置UI
			PrimaryTextBlock.Value = vstr; // 设置输出路径

			// 参数配置
			if (selgroups.Count < 2)
			{
				AutoToggle.Enable = false;
			}
			else if (!SkipToggle.Value)
			{
				AutoToggle.Enable = true;
			}

			// 选项设置
			PauseEnumeration.ValueAsString = style;

			if (DetailToggle.Value)
			{
				folderGroup.Expanded = true;
			}
			else
			{
				folderGroup.Expanded = false;
			}

			int postcount = 0;
			string[] postnames = new string[] { };

			// The list is refilled from the post names known to the CAM session, and item 0 is
			// picked by default.
			ufSession.Cam.OptAskPostNames(out postcount, out postnames);

			PostNameList.SetListItems(postnames);
			PostNameList.SetSelectedItems(new int[] { 0 });

			// ResetToggle is only ever hidden here, never shown.
			if (!SkipToggle.Value)
			{
				ResetToggle.Show = false;
			}
		}
		catch (Exception ex)//the fuction to handle the exception
		{
			// Any failure in the steps above shows the full exception text in an error box.
			nxUi.NXMessageBox.Show(GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
		}
	}

	public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
	{
		double[] x_vector = { 1, 0, 0 };
		double[] y_vector = { 0, 1, 0 };
		double[] origin = new double[3];

		Vector3d vx, vy;
		csys.GetDirections(out vx, out vy);
		origin[0] = csys.Origin.X;
		origin[1] = csys.Origin.Y;
		origin[2] = csys.Origin.Z;

		// 先分配空数组
		double[] targetVector = new double[3];
		double[] transform = new double[16];
		double[] Tvector = new double[] { vx.X, vx.Y, vx.Z };
		double[] Yvector = new double[] { vy.X, vy.Y, vy.Z };
		// The source frame is the absolute frame (zero origin, unit X and Y) and the target is the
		// given csys, so the matrix maps absolute into csys; Tan_MAT_To_ABS swaps the two frames.
		ufSession.Mtx4.CsysToCsys(targetVector, x_vector, y_vector, origin, Tvector, Yvector, transform);

		return transform;

	}
	public double[] XFpoint(double[] target, double[] transform)
	{
		double[] result = new double[3];
	
		// The 16-value matrix is applied to the 3-value point, and the result goes into a new
		// array.
		ufSession.Mtx4.Vec3Multiply(target, transform, result);

		return result;
	}
	public Point3d XFpoint(Point3d input, double[] transform)
	{
		Point3d result = new Point3d();
		double[] tmp = new double[3];
		double[] tmp2 = new double[3];
		tmp[0] = input.X;
		tmp[1] = input.Y;
		tmp[2] = input.Z;
		ufSession.Mtx4.Vec3Multiply(tmp, transform, tmp2);
		result.X = tmp2[0];
		result.Y = tmp2[1];
		result.Z = tmp2[2];
		return result;
	}
	//获取坐标信息
	public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
	{
		double[] x_vector = { 1, 0, 0 };
		double[] y_vector = { 0, 1, 0 };
		double[] origin = new double[3];
		Vector3d vx, vy;
		csys.GetDirections(out vx, out vy);
		origin[0] = csys.Origin.X;
		origin[1] = csys.Origin.Y;
		origin[2] = csys.Origin.Z;

		// 先分配空数组
		double[] targetVector = new double[3];
		double[] transform = new double[16];
		double[] Tvector = new double[] { vx.X, vx.Y, vx.Z };
		double[] Yvector = new double[] { vy.X, vy.Y, vy.Z };
		ufSession.Mtx4.CsysToCsys(
			origin,// 源原点
			Tvector,//x轴向量
			Yvector,  // Y轴向量
			targetVector,// 目标原点
			x_vector,// 目标X轴
			y_vector,// 目标Y轴
			transform//转换矩阵
		);



		return transform;
	}
	//获取坐标信息
	public double[] Tan_MAT_To_ABS(Point3d cent, Vector3d xdir, Vector3d ydir)
	{
		double[] x_vector = { 1, 0, 0 };
		double[] y_vector = { 0, 1, 0 };
		// Despite its name, this 16-value array receives the transform matrix.
		double[] origin = new double[16];
		double[] array = new double[] { cent.X, cent.Y, cent.Z };
		double[] array2 = new double[] { xdir.X, xdir.Y, xdir.Z };
		double[] array3 = new double[] { ydir.X, ydir.Y, ydir.Z };
		double[] array4 = new double[3];

		// 执行转换
		ufSession.Mtx4.CsysToCsys(
			array,// 源原点
			array2,//x轴向量
			array3,  // Y轴向量
			array4,// 目标原点
			x_vector,// 目标X轴
			y_vector,// 目标Y轴
			origin//转换矩阵
		);


		return origin;
	}

	//计算矩阵
	public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir)
	{
		double[] x_vector = { 1, 0, 0 };
		double[] y_vector = { 0, 1, 0 };
		double[] origin = new double[3];
		double[] transform = new double[16];
		double[] array = new double[] { cent.X, cent.Y, cent.Z };
		double[] array2 = new double[] { xdir.X, xdir.Y, xdir.Z };
		double[] array3 = new double[] { ydir.X, ydir.Y, ydir.Z };

		// 执行转换
		ufSession.Mtx4.CsysToCsys(
			origin,// 源原点
			x_vector,//x轴向量
			y_vector,  // Y轴向量
			array,// 目标原点
			array2,// 目标X轴
			array3,// 目标Y轴
			transform);

		return transform;

	}
	//计算向量矢量积
	public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
	{
		// Example: (1,0,0) crossed with (0,1,0) gives X = 0, Y = 0 and Z = 1*1 - 0*0 = 1.
		Vector3d result = new Vector3d();
		result.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
		result.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
		result.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
		return result;
	}
}
