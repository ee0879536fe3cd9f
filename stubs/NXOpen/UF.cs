// Stand-in for NX Open's UF (user function) layer: one partial class a UF module, so that
// callers' members can be added beside these.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXOpen.UF
{
    public partial class UFSession
    {
        static UFSession current;
        public static UFSession GetUFSession() { return current ?? (current = new UFSession()); }

        public UFUf UF { get; } = new UFUf();
        public UFObj Obj { get; } = new UFObj();
        public UFPs Ps { get; } = new UFPs();
        public UFUiOnt UiOnt { get; } = new UFUiOnt();
        public UFParam Param { get; } = new UFParam();
        public UFVec3 Vec3 { get; } = new UFVec3();
        public UFMtx4 Mtx4 { get; } = new UFMtx4();
        public UFModl Modl { get; } = new UFModl();
        public UFDisp Disp { get; } = new UFDisp();
        public UFCam Cam { get; } = new UFCam();
        public UFAssem Assem { get; } = new UFAssem();
        public UFDraw Draw { get; } = new UFDraw();
        public UFView View { get; } = new UFView();
        public UFUi Ui { get; } = new UFUi();
    }

    public partial class UFUf
    {
        /// <summary>The running release, as the host names it (UGII_VERSION, else NX1980).</summary>
        public void GetRelease(out string release)
        {
            release = Environment.GetEnvironmentVariable("UGII_VERSION");
            if (string.IsNullOrEmpty(release)) release = "NX V1980";
        }
    }

    public partial class UFObj
    {
        /// <summary>Type and subtype as the part file records them (attributes type and subtype; 0 when absent).</summary>
        public void AskTypeAndSubtype(Tag objectTag, out int type, out int subtype)
        {
            TaggedObject o = Model.Get(objectTag);
            if (o == null) throw new NXException(3900009, "Invalid object tag");
            type = o.GetInt("type");
            subtype = o.GetInt("subtype", 0);
        }
    }

    public partial class UFPs
    {
        public void SetJournalState(int state) { }
    }

    public partial class UFUiOnt
    {
        /// <summary>The operation navigator's selection: the host's --nodes names.</summary>
        public void AskSelectedNodes(out int count, out Tag[] objects)
        {
            objects = Host.NavigatorSelection.Select(n => NXOpen.BlockStyler.HostSelection.NodeByName(n).Tag).ToArray();
            count = objects.Length;
        }

        public void Refresh() { }
    }

    public partial class UFParam { }
    public partial class UFVec3 { }
    public partial class UFMtx4 { }
    public partial class UFModl { }
    public partial class UFDisp { }
    public partial class UFCam { }
    public partial class UFAssem { }
    public partial class UFDraw { }
    public partial class UFView { }
    public partial class UFUi { }
}

namespace NXOpen
{
    public static partial class Host
    {
        /// <summary>Names of the objects selected in the operation navigator.</summary>
        public static readonly List<string> NavigatorSelection = new List<string>();
    }
}
