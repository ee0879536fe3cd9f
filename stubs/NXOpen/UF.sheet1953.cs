// Stand-in for NX Open's UF layer: the motion callback's polyline (nothing to draw here) and the
// selection filter's answers, as the FORNX1953 program sheet calls them.
namespace NXOpen.UF
{
    public partial class UFDisp
    {
        public void DisplayPolyline(Tag view, double[,] points, int count) { }
    }

    public static class UFConstants
    {
        public const int UF_UI_SEL_ACCEPT = 1;
        public const int UF_UI_BACK = 1;
        public const int UF_UI_CANCEL = 2;
    }
}
