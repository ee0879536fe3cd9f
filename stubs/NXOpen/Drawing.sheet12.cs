// Stand-in for NX Open: what the FORNX12 program sheet calls of drawings beyond Drawings.cs and
// Drawing.sheet11.cs: the model view chosen by SetSelectedView and view style settings kept as set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.Drawings
{
    public partial class SelectModelViewBuilder { public void SetSelectedView(ModelingView view) { SelectedView = view; } }

    public partial class ViewStyleGeneralBuilder { public bool Silhouettes { get; set; } public double Tolerance { get; set; } }
    public partial class ViewStyleVisibleLinesBuilder { public NXOpen.Preferences.Width Width { get; set; } }
    public partial class ViewStylePerspectiveBuilder { public Point3d EyePoint { get; set; } }
    public partial class ViewStyleProjectedBuilder { public bool Associative { get; set; } }
    public partial class ViewStyleSectionConstraintsBuilder { public bool Angle { get; set; } }
    public partial class ViewStyleTracelinesBuilder : TaggedObject { public bool VisibleTracelines { get; set; } public bool HiddenTracelines { get; set; } }

    public partial class ViewStyleBuilder
    {
        public ViewStyleTracelinesBuilder ViewStyleTracelines { get; } = new ViewStyleTracelinesBuilder();
    }
}
