// Stand-in for NX Open: what 刀轨编缉FORNX1953 calls on a tool path beyond CAM.Toolpath.cs.
// Modifying a motion writes the motion's data onto its event's <motion> element in place (the
// event stays the same event, at the same place in the path) and hands that event back.
namespace NXOpen.CAM
{
    public partial class Path
    {
        PathEvent Modify(PathMotion m, PathEvent e) { e.Element.ReplaceAttributes(m.Write().Attributes()); return e; }

        public PathEvent ModifyLinearMotion(PathLinearMotion m, PathEvent e) { return Modify(m, e); }
        public PathEvent ModifyCircularMotion(PathCircularMotion m, PathEvent e) { return Modify(m, e); }
        public PathEvent ModifyHelixMotion(PathHelixMotion m, PathEvent e) { return Modify(m, e); }
    }
}
