// Stand-in for NX Open: members the FORNX1953 program sheet calls beside CAM.sheet11.cs's operation
// builders (the hole features as an FBM feature geometry, the generic builder) and a few session,
// drafting and dialog members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class OperationCollection
    {
        public OperationBuilder CreateBuilder(CAMObject o) { return new OperationBuilder(o); }
    }

    public partial class HoleMachiningBuilder
    {
        /// <summary>The operation's hole features (its hole elements).</summary>
        public NXOpen.CAM.FBM.FeatureGeometry Geometry { get { return new NXOpen.CAM.FBM.FeatureGeometry(Owner.Element); } }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureGeometry
    {
        readonly XElement owner;
        internal FeatureGeometry(XElement owner) { this.owner = owner; }
        public NXOpen.CAM.GeometrySetList GeometryList { get { return new NXOpen.CAM.GeometrySetList(owner); } }
    }

    public partial class FeatureSet
    {
        public Feature FirstFeature { get { return GetFeature(); } }
    }
}

namespace NXOpen
{
    public partial class JournalManager { public bool PauseJournal { get; set; } }

    public partial class Session
    {
        JournalManager journalManager;
        public JournalManager JournalManager { get { return journalManager ?? (journalManager = new JournalManager()); } }
    }

    public partial class CurveCollection : IEnumerable<Curve>
    {
        public IEnumerator<Curve> GetEnumerator() { return part.Section("curves").Elements().ToList().Select(e => Model.WrapAs(e, x => new Curve(x))).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace NXOpen.Drawings
{
    public partial class DraftingViewCollection
    {
        public void UpdateSheetsAndViews(NXObject[] objects) { }
    }

    public partial class ViewStyleHiddenLinesBuilder
    {
        public NXOpen.Preferences.Font HiddenlineFont { get { return Font; } set { Font = value; } }
        public NXOpen.Preferences.Width HiddenlineWidth { get { return Width; } set { Width = value; } }
        public bool Hiddenline { get { return HiddenLine; } set { HiddenLine = value; } }
    }
}

namespace NXOpen.Annotations
{
    public partial class OrdinateStyleBuilder { public bool DisplayZeroAtBaseline { get; set; } }
}

namespace NXOpen.BlockStyler
{
    public partial class BlockDialog
    {
        /// <summary>Presses OK as the user would.</summary>
        public void PerformOK() { PressOk(); }
    }
}
