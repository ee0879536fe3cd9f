/*
 * Runs when the dialog opens and fills its controls from the groups selected in the operation
 * navigator, followed by helpers for coordinate system matrices. The callback first collects the
 * selected NCGroup objects, then folds each one into its highest selected ancestor. It records in
 * shared fields (selobjs, selgroups, selgroupdic, selopers) each group that has operations,
 * together with its member groups and operations. It then sets the toggles, the folder text and
 * the output list from that state. The matrix helpers build 4x4 arrays with Mtx4.CsysToCsys that
 * the XFpoint overloads apply to points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX11
{
	public void dialogShown_cb()
	{
		try
		{
			// Only tags that resolve to NCGroup are kept, so selected operations and other node
			// types are dropped here.
			ufSession.UiOnt.AskSelectedNodes(out var objectCount, out var objects);
			foreach (Tag tag in objects)
			{
				TaggedObject taggedObject = nxSession.GetObjectManager().GetTaggedObject(tag);
				if (taggedObject is NCGroup)
				{
					selobjs.Add((NCGroup)taggedObject);
				}
			}
			objectSelector.SetSelectedObjects(selobjs.ToArray());
			foreach (NCGroup item in selobjs)
			{
				// Groups already placed in selgroups are skipped, because an earlier pass added
				// them as an ancestor or a sub-group.
				if (item.Name == (string)LookupString(1928) || selgroups.Contains(item))
				{
					continue;
				}
				selgroups.Add(item);
				NCGroup key = null;
				bool found = false;
				NCGroup parent = (NCGroup)item.GetParent();
				// The walk stops at a null parent, at the group whose name matches the looked-up
				// string, or after 9 levels. Each selected ancestor it meets overwrites key, so
				// the highest selected one wins. For example, if A and B are selected and B is
				// under A, both B and A map to key A.
				for (int j = 0; parent != null && parent.Name != (string)LookupString(1928) && j < 9; j++, parent = (NCGroup)parent.GetParent())
				{
					if (selobjs.Contains(parent))
					{
						key = parent;
						selgroups.Add(parent);
						found = true;
					}
				}
				if (!found)
				{
					key = item;
				}
				// The same key can come from several selected children, so the dictionary entry is
				// built only once.
				if (selgroupdic.ContainsKey(key))
				{
					continue;
				}
				// Keys with no operations get no dictionary entry, yet they remain in selgroups.
				CycNcMembers((CAMObject)key, out var opers, out NCGroup[] subGroups);
				if (opers.Length == 0)
				{
					continue;
				}
				selopers.Add(opers);
				List<NCGroup> operGroups = new List<NCGroup>();
				foreach (NCGroup subGroup in subGroups)
				{
					selgroups.Add(subGroup);
					if (HaveOper(subGroup))
					{
						operGroups.Add(subGroup);
					}
				}
				// The key maps only to those sub-groups for which HaveOper is true.
				selgroupdic.Add(key, operGroups.ToArray());
			}
			string postPath = null;
			if (selgroupdic.Count > 0)
			{
				postPath = GetPostNcPath();
				// The area option needs at least two groups and the split toggle turned off.
				if (selgroups.Count < 2 || SplitGroupsToggle.Value)
				{
					GroupOutputToggle.Enable = false;
				}
				else
				{
					GroupOutputToggle.Enable = true;
				}
				// SkipLinesToggle and StripTextToggle can be used only while the area option is both enabled and
				// checked.
				bool editTogglesOn = GroupOutputToggle.Enable && GroupOutputToggle.Value;
				SkipLinesToggle.Enable = editTogglesOn;
				StripTextToggle.Enable = editTogglesOn;
			}
			// Stays null when no group with operations was found.
			NcFolderText.Value = postPath;
			// This runs even when no key was recorded. When the split toggle is on and there are
			// two or more groups, the earlier Enable value is kept.
			if (selgroups.Count < 2)
			{
				GroupOutputToggle.Enable = false;
			}
			else if (!SplitGroupsToggle.Value)
			{
				GroupOutputToggle.Enable = true;
			}
			StyleChoice.Enable = false;
			if (RepeatToggle.Value)
			{
				FolderGroup.Expanded = true;
			}
			else
			{
				FolderGroup.Expanded = false;
			}
			ufSession.Cam.OptAskPostNames(out var _, out var postNames);
			OutputList.SetListItems(postNames);
			int[] selected = new int[1];
			// A fresh int array holds 0, so the first post name is preselected.
			OutputList.SetSelectedItems(selected);
			if (!SplitGroupsToggle.Value)
			{
				CombinedFileToggle.Show = false;
			}
		}
		catch (Exception ex)
		{
			// Any failure is reported in an error box with the full exception text, and the dialog
			// stays open.
			nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
		}
	}

	/// <summary>
	/// Passes the absolute origin and X and Y axes as the first frame and the given csys as the
	/// second, and returns the 16-value matrix.
	/// </summary>
	public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
	{
		double[] array = new double[16];
		double[] origin = new double[3] { 0.0, 0.0, 0.0 };
		double[] sourceU = new double[3] { 1.0, 0.0, 0.0 };
		double[] sourceV = new double[3] { 0.0, 1.0, 0.0 };
		Vector3d vector3d = default(Vector3d);
		Vector3d vector3d2 = default(Vector3d);
		csys.GetDirections(out vector3d, out vector3d2);
		Point3d originNL = csys.Origin;
		double[] targetOrigin = new double[3] { originNL.X, originNL.Y, originNL.Z };
		double[] targetU = new double[3] { vector3d.X, vector3d.Y, vector3d.Z };
		double[] targetV = new double[3] { vector3d2.X, vector3d2.Y, vector3d2.Z };
		ufSession.Mtx4.CsysToCsys(origin, sourceU, sourceV, targetOrigin, targetU, targetV, array);
		return array;
	}

	public double[] XFpoint(double[] target, double[] transform)
	{
		double[] array = new double[3];
		// Applies the 4x4 transform to the 3-element point and returns a new array, so target is
		// left unchanged.
		ufSession.Mtx4.Vec3Multiply(target, transform, array);
		return array;
	}

	public Point3d XFpoint(Point3d input, double[] transform)
	{
		double[] array = new double[3];
		array[0] = input.X;
		array[1] = input.Y;
		array[2] = input.Z;
		double[] array2 = new double[3];
		ufSession.Mtx4.Vec3Multiply(array, transform, array2);
		return new Point3d
		{
			X = array2[0],
			Y = array2[1],
			Z = array2[2]
		};
	}

	/// <summary>
	/// Same as Tan_MAT_ABS_To but with the frames swapped: the csys comes first and absolute comes
	/// second.
	/// </summary>
	public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
	{
		Vector3d vector3d = default(Vector3d);
		Vector3d vector3d2 = default(Vector3d);
		csys.GetDirections(out vector3d, out vector3d2);
		Point3d originNL = csys.Origin;
		double[] array = new double[16];
		double[] targetOrigin = new double[3] { originNL.X, originNL.Y, originNL.Z };
		double[] targetU = new double[3] { vector3d.X, vector3d.Y, vector3d.Z };
		double[] targetV = new double[3] { vector3d2.X, vector3d2.Y, vector3d2.Z };
		double[] sourceOrigin = new double[3] { 0.0, 0.0, 0.0 };
		double[] array2 = new double[3] { 1.0, 0.0, 0.0 };
		double[] array3 = new double[3] { 0.0, 1.0, 0.0 };
		ufSession.Mtx4.CsysToCsys(targetOrigin, targetU, targetV, sourceOrigin, array2, array3, array);
		return array;
	}

	/// <summary>
	/// The frame comes from the given center and axes. ydir is passed as given, with no step that
	/// makes it orthogonal to xdir.
	/// </summary>
	public double[] Tan_MAT_To_ABS(Point3d cent, Vector3d xdir, Vector3d ydir)
	{
		double[] result = new double[16];
		double[] array2 = new double[3] { cent.X, cent.Y, cent.Z };
		double[] array3 = new double[3] { xdir.X, xdir.Y, xdir.Z };
		double[] array4 = new double[3] { ydir.X, ydir.Y, ydir.Z };
		double[] array = new double[3];
		double[] array5 = new double[3] { 1.0, 0.0, 0.0 };
		double[] array6 = new double[3] { 0.0, 1.0, 0.0 };
		ufSession.Mtx4.CsysToCsys(array2, array3, array4, array, array5, array6, result);
		return result;
	}

	public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir)
	{
		double[] result = new double[16];
		double[] array3 = new double[3] { cent.X, cent.Y, cent.Z };
		double[] array4 = new double[3] { xdir.X, xdir.Y, xdir.Z };
		double[] array5 = new double[3] { ydir.X, ydir.Y, ydir.Z };
		double[] origin = new double[3] { 0.0, 0.0, 0.0 };
		double[] array = new double[3] { 1.0, 0.0, 0.0 };
		double[] array2 = new double[3] { 0.0, 1.0, 0.0 };
		ufSession.Mtx4.CsysToCsys(origin, array, array2, array3, array4, array5, result);
		return result;
	}

	/// <summary>
	/// Worked example: (1,0,0)×(0,1,0) gives X=0·0−0·1=0, Y=0·0−1·0=0, Z=1·1−0·0=1, which is
	/// (0,0,1). Swapping the arguments flips the sign.
	/// </summary>
	public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
	{
		Vector3d result = default(Vector3d);
		result.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
		result.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
		result.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
		return result;
	}
}
