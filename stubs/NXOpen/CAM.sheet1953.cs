// Stand-in for NX Open: members the FORNX1953 program sheet calls beside CAM.sheet11.cs's operation
// builders (a hole machining builder's holes as its FBM feature geometry) and the hidden-line names of the drafting view style.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class HoleMachiningBuilder
    {
        /// <summary>The operation's hole features (its hole elements).</summary>
        public NXOpen.CAM.FBM.FeatureGeometry Geometry { get { return new NXOpen.CAM.FBM.FeatureGeometry(Owner.Element); } }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureSet
    {
        public Feature FirstFeature { get { return GetFeature(); } }
    }
}

namespace NXOpen.Drawings
{
    public partial class ViewStyleHiddenLinesBuilder
    {
        public NXOpen.Preferences.Font HiddenlineFont { get { return Font; } set { Font = value; } }
        public NXOpen.Preferences.Width HiddenlineWidth { get { return Width; } set { Width = value; } }
        public bool Hiddenline { get { return HiddenLine; } set { HiddenLine = value; } }
    }
}
