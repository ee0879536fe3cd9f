/*
 * Lays out sheets from the grouped entries in seeldic by passing its first one or two groups to
 * sheelFist, with two flags and a shared sheet counter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Management;


using NXOpen.CAM;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpenUI;
using NXOpen.Assemblies;

public partial class 后处理程式单FORNX1953
{
    public void sheel(IOperationHandler iof)
    {
        // When seeldic is empty, nothing is laid out.
        var hasOrientGeometry = 0 < seeldic.Count();
        if (hasOrientGeometry)
        {
            var z = 0;
            var numrt = seeldic.ElementAt(0);
            // mint is the size of the first group only.
            var mint = numrt.Value.Count();
            var orientCount = 0;
            // sheelnumber is passed by ref, so each sheelFist call starts from the count the
            // previous call left.
            var sheelnumber = 0;
            foreach (var row in seeldic)
            {
                z += row.Value.Count();
                orientCount++;
            }
            if (orientCount == 1)
            {
                if (iof.style != GetString(6032))
                {
                    sheelFist(seeldic.ElementAt(0), iof, true, true, ref sheelnumber);
                }
                else
                {
                    sheelFist(seeldic.ElementAt(0), iof, true, false, ref sheelnumber);
                }
            }
            else if (1 < orientCount)
            {
                // Example: groups of 4 and 3 give mint 4 and z 7, so both calls get true; sizes 7
                // and 10 (z 17) fall to the next branch.
                if (mint <= 5 && z <= 8)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, true, ref sheelnumber);
                    // Only the first two groups are laid out, though z counts every group.
                    sheelFist(seeldic.ElementAt(1), iof, false, true, ref sheelnumber);
                }
                else if (mint <= 8 && z <= 23)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, true, ref sheelnumber);
                    sheelFist(seeldic.ElementAt(1), iof, false, false, ref sheelnumber);
                }
                else if (z < 35)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, false, ref sheelnumber);
                    sheelFist(seeldic.ElementAt(1), iof, false, false, ref sheelnumber);
                }
                else
                {
                    // At 35 or more entries in total, an error box is shown, then only the first
                    // group is laid out.
                    nxUi.NXMessageBox.Show(GetString(6042), NXMessageBox.DialogType.Error, GetString(6056));
                    sheelFist(seeldic.ElementAt(0), iof, true, true, ref sheelnumber);
                }
            }
        }
    }
}
