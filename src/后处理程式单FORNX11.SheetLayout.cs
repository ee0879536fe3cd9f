/*
 * Builds the setup sheet from the groups in seeldic, using the job information in Ioforstrings.
 * sheel counts the groups and their items, then picks how many groups to pass to sheelFist and
 * which two flags to use. A counter is passed by reference through each sheelFist call in turn.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpenUI;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using Selection = NXOpen.Selection;
using View = NXOpen.View;

public partial class 后处理程式单FORNX11
{
    /// <summary>The job information the setup sheet prints (filled from the job-info dialog).</summary>
    public struct Ioforstrings
    {
        public string style, kuhumingcheng, cailiao, moju, lingjian, zhimoshifu, ximo, zhengchang, jinjiagong, cuojiagong;
        public int shulian, jiagong;
        public double diangao;
        public bool huqian, citai, suoban, mazai, dian;
    }

    public void sheel(Ioforstrings iof)
    {
        // With an empty seeldic nothing is passed to sheelFist.
        if (seeldic.Count > 0)
        {
            var n = seeldic.ElementAt(0);
            var nc = n.Value.Count;
            int nd = 0;
            int count = 0;
            int l = 0;
            // l counts the groups and count totals their items. For example, groups of 3 and 4
            // items give l=2 and count=7.
            foreach (var cs in seeldic)
            {
                count = count + cs.Value.Count;
                l++;
            }
            if (l == 1)
            {
                // Any style other than "A4" passes true as the fourth argument.
                bool change = iof.style != "A4";
                if (change)
                {
                    sheelFist(seeldic.ElementAt(0), iof, true, true, ref nd);
                }
                else
                {
                    sheelFist(seeldic.ElementAt(0), iof, true, false, ref nd);
                }
            }
            else if (l > 1)
            {
                // With two or more groups, only the first two are passed. For example, nc=3 and
                // count=7 take this first branch.
                if (nc <= 5 && count <= 8)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, true, ref nd);
                    // nd is shared by reference, so this call starts from the value the first call
                    // left.
                    sheelFist(seeldic.ElementAt(1), iof, false, true, ref nd);
                }
                else if (nc <= 8 && count <= 23)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, true, ref nd);
                    sheelFist(seeldic.ElementAt(1), iof, false, false, ref nd);
                }
                else if (count < 35)
                {
                    sheelFist(seeldic.ElementAt(0), iof, false, false, ref nd);
                    sheelFist(seeldic.ElementAt(1), iof, false, false, ref nd);
                }
                else
                {
                    // At 35 or more items, an error is shown and only the first group is passed,
                    // with both flags true.
                    nxUi.NXMessageBox.Show(LookupString(6042), NXMessageBox.DialogType.Error, "请修改对刀分组数量，只留下三组，否则超出部分不会打印");
                    sheelFist(seeldic.ElementAt(0), iof, true, true, ref nd);
                }
            }
        }
    }
}
