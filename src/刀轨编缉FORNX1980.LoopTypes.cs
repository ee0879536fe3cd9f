/*
 * Plain data holders for loop cuts and their per-area lists, each guarded by a license check that
 * runs once before the type is first used.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NXOpen;

public partial class 刀轨编缉FORNX1980
{
    //------------------------------------------------------------------------------
    // <-- var public -->
    //------------------------------------------------------------------------------
    #region var public
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class Loopcut
    {
        public Point3d stapoi;
        public Point3d endpoi;
        /// <summary>
        /// Unlike AreaLea.leas, this list starts null and must be assigned before use.
        /// </summary>
        public List<LoopArea> areas;
        public double gap;
        public Point3d NebCutPoint;
        public double tooldia;
        public double time;

        /// <summary>
        /// Validate throws when the provider grants no license; from a static constructor that
        /// surfaces as TypeInitializationException, and the type stays unusable afterwards.
        /// </summary>
        static Loopcut()
        {
            System.ComponentModel.LicenseManager.Validate(typeof(Loopcut));
        }
    }

    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public partial class AreaLea
    {
        public LoopArea Area;
        /// <summary>
        /// Starts empty so callers can add items directly, while Area stays null until set.
        /// </summary>
        public List<LoopLea> leas = new List<LoopLea>();

        static AreaLea()
        {
            System.ComponentModel.LicenseManager.Validate(typeof(AreaLea));
        }
    }
    #endregion
}
