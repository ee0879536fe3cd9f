/*
 * Supplies a tolerance comparison for doubles and a struct of six bounding values nested in a
 * partial class.
 */
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Preferences;
using NXOpen.Positioning;
using NXOpen.Facet;
using System.Management;
public static class DoubleExtensions
{
    /// <summary>
    /// Compares magnitudes only, so sign is ignored: (-2.0).Eq(2.0) is true, while 1.0 and 1.0001
    /// differ because the gap must be strictly below 0.0001.
    /// </summary>
    public static bool Eq(this double a, double b) { return Math.Abs(Math.Abs(a) - Math.Abs(b)) < 0.0001 ? true : false; }
}
public partial class 工件摆正FORNX11
{
    public struct MaxXYZ 
    {
        public double xmax, xmin, ymax, ymin, zmax, zmin ;
    };
 }
