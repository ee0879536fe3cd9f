public partial class 后处理程式单FORNX1872
{
	public void initialize_cb()
	{
		try
		{
			// Each control is bound by the id string it has in the dialog layout, not by the field
			// name, and several names differ from their ids (overwriteToggle reads
			// "enumIsOptionalizeLeads"), so trace a control by its id. A cast that does not match
			// the block's real type throws, and every field after that line stays unassigned.
			this.listGroup = (NXOpen.BlockStyler.Group)this.blockDialog.TopBlock.FindBlock("frame0");
			this.listBox = (NXOpen.BlockStyler.ListBox)this.blockDialog.TopBlock.FindBlock("list_box0");
			this.optionsGroup = (NXOpen.BlockStyler.Group)this.blockDialog.TopBlock.FindBlock("Group");
			this.objectSelector = (NXOpen.BlockStyler.SelectObject)this.blockDialog.TopBlock.FindBlock("SelectObject");
			this.firstText = (NXOpen.BlockStyler.StringBlock)this.blockDialog.TopBlock.FindBlock("processer");
			this.commentBlock = (NXOpen.BlockStyler.StringBlock)this.blockDialog.TopBlock.FindBlock("postname");
			this.firstSeparator = (NXOpen.BlockStyler.Separator)this.blockDialog.TopBlock.FindBlock("separator0");
			this.bottomSeparator = (NXOpen.BlockStyler.Separator)this.blockDialog.TopBlock.FindBlock("separator1");
			this.folderGroup = (NXOpen.BlockStyler.Group)this.blockDialog.TopBlock.FindBlock("Group2");
			this.folderSelector = (NXOpen.BlockStyler.FolderSelection)this.blockDialog.TopBlock.FindBlock("folderSelection0");
			this.toggleGroup = (NXOpen.BlockStyler.Group)this.blockDialog.TopBlock.FindBlock("main-parents");
			this.includeSubfolders = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle0");
			this.addHeaderToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle1");
			this.addFooterToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle2");
			this.sameAsToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle3");
			this.overwriteToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumIsOptionalizeLeads");
			this.includeToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumIsFinishRigidTap");
			this.reverseToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle4");
			this.openAfterWrite = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumTemporaryHeight");
			this.replaceExisting = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumCornerReduction");
			this.machineEnum = (NXOpen.BlockStyler.Enumeration)this.blockDialog.TopBlock.FindBlock("enumPostStyle");
			this.actionButton = (NXOpen.BlockStyler.Button)this.blockDialog.TopBlock.FindBlock("button0");
			this.includeCommentsToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("toggle5");
			this.includeToolsToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumIsOutputToMRD");
			this.includeTimeToggle = (NXOpen.BlockStyler.Toggle)this.blockDialog.TopBlock.FindBlock("enumIsOperationVariationUsedForPP");
			this.countBlock = (NXOpen.BlockStyler.IntegerBlock)this.blockDialog.TopBlock.FindBlock("integer0");
			this.modeEnum = (NXOpen.BlockStyler.Enumeration)this.blockDialog.TopBlock.FindBlock("enumSort");
			this.filterNameBlock = (NXOpen.BlockStyler.StringBlock)this.blockDialog.TopBlock.FindBlock("workTxtPath");
			this.pathBlock = (NXOpen.BlockStyler.StringBlock)this.blockDialog.TopBlock.FindBlock("workTaskID");
			// This has to come after the lookups because it calls through the found selector; if
			// "SelectObject" is not in the layout the field is null and the call throws into the
			// catch.
			this.objectSelector.AddFilter(121, 160, -1);
		}
		catch (System.Exception exception)
		{
			// Any failure in the lookups ends up here as an error box with the full exception text
			// instead of being thrown to the caller.
			nxUi.NXMessageBox.Show(GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, exception.ToString());
		}
	}

	public void dialogShown_cb()
	{
		try
		{
			// Preloads the selector from the nodes currently picked in the operation navigator,
			// keeping only NCGroup objects, so selected operations and other node types are
			// dropped.
			var selectedGroups = new System.Collections.Generic.List<NXOpen.TaggedObject>();
			int count;
			NXOpen.Tag[] tags;
			ufSession.UiOnt.AskSelectedNodes(out count, out tags);
			for (int i = 0; i < tags.Length; i++)
			{
				var taggedObject = nxSession.GetObjectManager().GetTaggedObject(tags[i]);
				if (taggedObject is NXOpen.CAM.NCGroup)
				{
					selectedGroups.Add(taggedObject);
				}
			}
			this.objectSelector.SetSelectedObjects(selectedGroups.ToArray());
			// The style string must match one of the enumeration's option names for this
			// assignment to take effect.
			this.machineEnum.ValueAsString = this.style;

			NXOpen.BlockStyler.PropertyList processer = this.firstText.GetProperties();
			// Reads the selection back from the selector, and only the first group is used below;
			// with an empty selection path stays null and the toggles keep their state.
			NXOpen.TaggedObject[] taggedObjects = this.objectSelector.GetSelectedObjects();
			string path = null;
			if (taggedObjects.Length > 0)
			{
				var group = (NXOpen.CAM.NCGroup)taggedObjects[0];
				// The output path is the post NC path, then a resource string, then the group's
				// name, so each group gets its own output name.
				path = this.GetPostNcPath() + GetResourceString(996) + group.Name;
				NXOpen.CAM.CAMObject[] groups;
				NXOpen.CAM.CAMObject[] members;
				this.CycNcMembers((NXOpen.CAM.CAMObject)taggedObjects[0], out groups, out members);
				// Reverse is only offered when the group holds at least two members and
				// sameAsToggle is off; one member or sameAs on disables it.
				bool disableReverse = members.Length < 2 || this.sameAsToggle.Value;
				if (disableReverse)
				{
					this.reverseToggle.Enable = false;
				}
				else if (!this.sameAsToggle.Value)
				{
					this.reverseToggle.Enable = true;
				}
				// The tools and time toggles only become usable when reverse is both enabled and
				// checked, so disabling reverse above also disables them.
				bool canOutput = this.reverseToggle.Enable && this.reverseToggle.Value;
				this.includeToolsToggle.Enable = canOutput;
				this.includeTimeToggle.Enable = canOutput;
			}
			// The composed path, or null when nothing was selected, is written into the processer
			// string block through its property list.
			processer.SetString(GetResourceString(11118), path);
			processer.Dispose();

			// The folder group's expanded state follows addFooterToggle at the moment the dialog
			// is shown.
			if (this.addFooterToggle.Value)
			{
				this.folderGroup.Expanded = true;
			}
			else
			{
				this.folderGroup.Expanded = false;
			}

			int pnid;
			string[] postnames;
			// Fills the list box with the post names reported by the CAM session, then selects
			// index 0 so the first post is chosen by default.
			ufSession.Cam.OptAskPostNames(out pnid, out postnames);
			NXOpen.BlockStyler.PropertyList propertyList = this.listBox.GetProperties();
			propertyList.SetStrings(GetResourceString(11132), postnames);
			// 初始化
			var a = new int[1];
			a[0] = 0;
			this.listBox.SetSelectedItems(a);
		}
		catch (System.Exception exception)
		{
			nxUi.NXMessageBox.Show(GetResourceString(716), NXOpen.NXMessageBox.DialogType.Error, exception.ToString());
		}
	}

	/// <summary>
	/// Builds a 4x4 matrix (16 doubles) with CsysToCsys mapping coordinates from the absolute
	/// system into the given csys; only the X and Y directions are passed, and the Z axis follows
	/// from them.
	/// </summary>
	public double[] Tan_MAT_ABS_To(NXOpen.CartesianCoordinateSystem csys)
	{
		NXOpen.Vector3d xDirection;
		NXOpen.Vector3d yDirection;
		csys.GetDirections(out xDirection, out yDirection);
		NXOpen.Point3d origin = csys.Origin;
		var matrix = new double[16];
		var absOrigin = new double[3];
		var absXAxis = new double[] { 1d, 0d, 0d };
		var absYAxis = new double[] { 0d, 1d, 0d };
		var csysOrigin = new double[] { origin.X, origin.Y, origin.Z };
		var csysXAxis = new double[] { xDirection.X, xDirection.Y, xDirection.Z };
		var csysYAxis = new double[] { yDirection.X, yDirection.Y, yDirection.Z };
		ufSession.Mtx4.CsysToCsys(absOrigin, absXAxis, absYAxis, csysOrigin, csysXAxis, csysYAxis, matrix);
		return matrix;
	}

	/// <summary>
	/// Applies a 16-element transform, such as one from the csys methods here, to a 3-element point
	/// and returns the result in a new array, leaving target unchanged.
	/// </summary>
	public double[] XFpoint(double[] target, double[] transform)
	{
		var result = new double[3];
		ufSession.Mtx4.Vec3Multiply(target, transform, result);
		return result;
	}

	/// <summary>
	/// Same transform as the array overload, but it copies the Point3d into an array and unpacks
	/// the result into a new Point3d.
	/// </summary>
	public NXOpen.Point3d XFpoint(NXOpen.Point3d input, double[] transform)
	{
		var point = default(NXOpen.Point3d);
		var source = new double[3];
		source[0] = input.X;
		source[1] = input.Y;
		source[2] = input.Z;
		var result = new double[3];
		ufSession.Mtx4.Vec3Multiply(source, transform, result);
		point.X = result[0];
		point.Y = result[1];
		point.Z = result[2];
		return point;
	}

	/// <summary>
	/// Mirrors Tan_MAT_ABS_To with the from and to systems swapped, so the matrix maps csys
	/// coordinates to absolute ones: for a csys whose origin is at (10,0,0) with axes parallel to
	/// absolute, the local point (1,2,3) maps to (11,2,3).
	/// </summary>
	public double[] Tan_MAT_To_ABS(NXOpen.CartesianCoordinateSystem csys)
	{
		NXOpen.Vector3d xDirection;
		NXOpen.Vector3d yDirection;
		csys.GetDirections(out xDirection, out yDirection);
		NXOpen.Point3d origin = csys.Origin;
		var matrix = new double[16];
		var csysOrigin = new double[] { origin.X, origin.Y, origin.Z };
		var csysXAxis = new double[] { xDirection.X, xDirection.Y, xDirection.Z };
		var csysYAxis = new double[] { yDirection.X, yDirection.Y, yDirection.Z };
		var absOrigin = new double[3];
		var absXAxis = new double[] { 1d, 0d, 0d };
		var absYAxis = new double[] { 0d, 1d, 0d };
		ufSession.Mtx4.CsysToCsys(csysOrigin, csysXAxis, csysYAxis, absOrigin, absXAxis, absYAxis, matrix);
		return matrix;
	}
}
