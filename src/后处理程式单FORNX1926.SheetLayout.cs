/*
 * Computes a 3D cross product and lays the shared seeldic dictionary out on a sheet through
 * sheelFist. sheel counts the dictionary's entries and their groups, then picks the boolean flags
 * for at most two sheelFist calls. A single spindle counter starts at zero and is passed by ref,
 * so the second call sees whatever the first left in it.
 */
using System.Collections.Generic;
using System.Linq;
using NXOpen.CAM;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;

using System.Management;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NXOpenUI;
public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Right-handed cross product, e.g. (1,0,0)×(0,1,0) gives (0,0,1).
    /// </summary>
    public static NXOpen.Vector3d GetVec_CrossProduct(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        NXOpen.Vector3d vector3D = new NXOpen.Vector3d();
        vector3D.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
        vector3D.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
        vector3D.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
        return vector3D;
    }
    /// <summary>
    /// sheel里载入参数
    /// </summary>
    public void sheel(DialogArgs iof)
    {
        int spindle = 0;
        if (GetOrientGeometryCount(this.seeldic) <= 0)
        {
            return;
        }
        int num2 = 0;
        // c counts only the first entry's groups, while num2 sums groups over every entry.
        int c = GetOrientGroupCount(this.seeldic.ElementAt(0).Value);
        int count = 0;
        foreach (KeyValuePair<OrientGeometry, System.Collections.Generic.List<后处理程式单FORNX1926.OrientGroup>> keyValuePair in this.seeldic)
        {
            num2 += GetOrientGroupCount(keyValuePair.Value);
            count++;
        }
        if (count == 1)
        {
            // With one entry, the fourth flag is true unless the style equals the looked-up
            // string.
            if (iof.style != (string)LookupString(6032))
            {
                sheelFist(this.seeldic.ElementAt(0), iof, true, true, ref spindle);
                return;
            }
            sheelFist(this.seeldic.ElementAt(0), iof, true, false, ref spindle);
            return;
        }
        if (count <= 1)
        {
            return;
        }
        // With two or more entries, only the first two are laid out: c=4, num2=7 takes this
        // branch; c=6, num2=20 the next; num2=34 the third.
        if (c <= 5 && num2 <= 8)
        {
            sheelFist(this.seeldic.ElementAt(0), iof, false, true, ref spindle);
            sheelFist(this.seeldic.ElementAt(1), iof, false, true, ref spindle);
            return;
        }
        if (c <= 8 && num2 <= 23)
        {
            sheelFist(this.seeldic.ElementAt(0), iof, false, true, ref spindle);
            sheelFist(this.seeldic.ElementAt(1), iof, false, false, ref spindle);
            return;
        }
        if (num2 < 35)
        {
            sheelFist(this.seeldic.ElementAt(0), iof, false, false, ref spindle);
            sheelFist(this.seeldic.ElementAt(1), iof, false, false, ref spindle);
            return;
        }
        // At 35 or more groups, an error box is shown and only the first entry is laid out, with
        // the single-entry flags.
        ShowMessageBox(GetNXMessageBox(UserInterface), Resources2.StringTable.cCl7oumwfb(6042), NXOpen.NXMessageBox.DialogType.Error, LookupString(6056));
        sheelFist(this.seeldic.ElementAt(0), iof, true, true, ref spindle);
    }
}
