// Stand-in for NX Open: what the FORNX12 program sheet calls of drawings beyond Drawings.cs and
// Drawing.sheet11.cs (view style settings kept as set, the ordinate zero at the baseline, a custom
// symbol chosen by name), and the gouge check's options.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.Drawings
{
    public partial class SelectModelViewBuilder { public void SetSelectedView(ModelingView view) { SelectedView = view; } }

    public partial class ViewStyleGeneralBuilder { public bool Silhouettes { get; set; } public double Tolerance { get; set; } }
    public partial class ViewStyleVisibleLinesBuilder { public NXOpen.Preferences.Width Width { get; set; } }
    public partial class ViewStyleHiddenLinesBuilder { public bool EdgesHiddenByEdges { get; set; } }
    public partial class ViewStylePerspectiveBuilder { public Point3d EyePoint { get; set; } }
    public partial class ViewStyleProjectedBuilder { public bool Associative { get; set; } public bool Angle { get; set; } }
    public partial class ViewStyleSectionConstraintsBuilder { public bool Angle { get; set; } }
    public partial class ViewStyleVirtualIntersectionsBuilder : TaggedObject { public bool VirtualIntersections { get; set; } }
    public partial class ViewStyleTracelinesBuilder : TaggedObject { public bool VisibleTracelines { get; set; } public bool HiddenTracelines { get; set; } }

    public partial class ViewStyleBuilder
    {
        public ViewStyleVirtualIntersectionsBuilder ViewStyleVirtualIntersections { get; } = new ViewStyleVirtualIntersectionsBuilder();
        public ViewStyleTracelinesBuilder ViewStyleTracelines { get; } = new ViewStyleTracelinesBuilder();
    }
}

namespace NXOpen.Annotations
{
    public partial class OrdinateStyleBuilder { public bool DisplayZeroAtBaseline { get; set; } }

    public partial class DraftingCustomSymbolBuilder
    {
        public void SelectSymbol(string symbolName, string partName) { SelectPartSymbol(partName, symbolName); }
    }
}

namespace NXOpen.CAM
{
    public partial class GougeCheckBuilder
    {
        public bool CheckXayBridge { get; set; }
        public bool CheckGougeAssembly { get; set; }
    }
}
