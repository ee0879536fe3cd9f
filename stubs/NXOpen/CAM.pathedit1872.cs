// Stand-in for NX Open: a path's motion changed in place (the event keeps its place and stays the same event).
using System.Linq;

namespace NXOpen.CAM
{
    public partial class Path
    {
        public void ModifyLinearMotion(PathLinearMotion m, PathEvent e) { e.Element.ReplaceAttributes(m.Write().Attributes().ToArray()); }
        public void ModifyCircularMotion(PathCircularMotion m, PathEvent e) { ModifyLinearMotion(m, e); }
        public void ModifyHelixMotion(PathHelixMotion m, PathEvent e) { ModifyLinearMotion(m, e); }
    }
}
