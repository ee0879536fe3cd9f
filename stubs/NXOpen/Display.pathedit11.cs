// Stand-in for NX Open: selection preferences (the session keeps the selection rule), display
// modifications (colour, font and width written on each object) and the display manager.
using System;
using System.Linq;

namespace NXOpen.Display
{
    public partial class SelPref : Builder
    {
        public enum SelectionRule { FeatureCurves = 3, InsideCrossing = 4 }
        readonly SelPrefCollection owner;
        internal SelPref(SelPrefCollection owner) { this.owner = owner; SelectionRuleType = owner.Rule; }
        public SelectionRule SelectionRuleType { get; set; }
        protected override NXObject CommitObject() { owner.Rule = SelectionRuleType; return null; }
    }

    public partial class SelPrefCollection
    {
        internal SelPref.SelectionRule Rule;
        public SelPref CreateSelPref() { return new SelPref(this); }
    }
}

namespace NXOpen
{
    public partial class BasePart
    {
        NXOpen.Display.SelPrefCollection selPref;
        public NXOpen.Display.SelPrefCollection SelPref { get { return selPref ?? (selPref = new NXOpen.Display.SelPrefCollection()); } }
    }

    public partial class DisplayModification : IDisposable
    {
        public bool ApplyToAllFaces { get; set; }
        public bool ApplyToOwningParts { get; set; }
        public int NewColor { get; set; }
        public DisplayableObject.ObjectFont NewFont { get; set; }
        public DisplayableObject.ObjectWidth NewWidth { get; set; }

        public void Apply(DisplayableObject[] objects)
        {
            foreach (DisplayableObject o in objects)
            {
                o.Color = NewColor;
                o.Set("font", NewFont.ToString());
                o.Set("width", NewWidth.ToString());
            }
        }

        public void Dispose() { }
    }

    public partial class DisplayManager
    {
        public DisplayModification NewDisplayModification() { return new DisplayModification(); }
        public void BlankObjects(DisplayableObject[] objects) { foreach (DisplayableObject o in objects) o.Blank(); }
    }

    public partial class Session
    {
        DisplayManager displayManager;
        public DisplayManager DisplayManager { get { return displayManager ?? (displayManager = new DisplayManager()); } }
    }
}
