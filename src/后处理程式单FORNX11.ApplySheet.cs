/*
 * Calls sheel on iof after warning when seeldic has more than two orient groups, returning 0 on
 * success or 1 after any exception.
 */
using System;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX11
{
	public int apply(Ioforstrings iof)
	{
		int result = 0;
		try
		{
			// The warning does not stop the run, so sheel is still called afterwards.
			if (GetOrientGroupCount(seeldic) > 2)
			{
				((NXMessageBox)GetMessageBox(nxUi)).Show(LookupString(8020), NXMessageBox.DialogType.Warning, Resources2.StringTable.GetString(8034));
			}
			sheel(iof);
			return result;
		}
		catch (Exception ex)
		{
			if (GetInstance() != null)
			{
				ShowMessageBox(nxUi.NXMessageBox, LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
			}
			return 1;
		}
	}
}
