// Stand-in for NX Open: drawing sheets, sheet templates, views, annotations (notes, custom symbols)
// and the drafting builders the program sheets call. Part file schema (under the part root):
//   <drawing>                                          the drafting section, made on first use
//     <sheet name="SHT1" current="1" template="file">  a drawing sheet (SheetTemplates.Create adds one);
//                                                      current="1" marks the current one (else the first)
//       <note name="" text="line|line" origin="x y z" size="" font="" color="" layer=""/>
//       <draftingview kind="base|projected" origin="x y z" scale=""/>
//       <symbol name="" origin="x y z"/>               a custom symbol placed or pasted on the sheet
//   <view name="TOP"/> ...                             modeling views (ModelingViews.FindObject)
// Builders keep what callers set; Commit adds the element to the current sheet and hands back its object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class View : DisplayableObject
    {
        public View(XElement e) : base(e) { }
        public void UpdateCustomSymbols() { }
    }

    public partial class ModelingView : View { public ModelingView(XElement e) : base(e) { } }

    public partial class ViewCollection
    {
        readonly BasePart part;
        View work;
        readonly Dictionary<string, View> sheetViews = new Dictionary<string, View>();
        internal ViewCollection(BasePart part) { this.part = part; }

        /// <summary>The work view: the current drawing sheet's view once drafting has begun, else the first modeling view.</summary>
        public View WorkView
        {
            get
            {
                XElement sheet = part.CurrentSheetElement(false);
                if (sheet != null)
                {
                    string name = (string)sheet.Attribute("name");
                    View v;
                    if (!sheetViews.TryGetValue(name, out v)) sheetViews[name] = v = new View(new XElement("view", new XAttribute("name", name)));
                    return v;
                }
                if (work == null) work = new View(part.ModelingViewElements().FirstOrDefault() ?? new XElement("view", new XAttribute("name", "TOP")));
                return work;
            }
        }
    }

    public partial class ModelingViewCollection
    {
        readonly BasePart part;
        internal ModelingViewCollection(BasePart part) { this.part = part; }

        public ModelingView FindObject(string name)
        {
            XElement e = part.ModelingViewElements().FirstOrDefault(x => (string)x.Attribute("name") == name);
            if (e == null) throw new NXException(3515000, "No object found with this name: " + name);
            return Model.WrapAs(e, x => new ModelingView(x));
        }
    }

    public static partial class Model
    {
        /// <summary>The element's wrapper, made by make when it has none yet.</summary>
        public static T WrapAs<T>(XElement e, Func<XElement, T> make) where T : NXObject { return e.Annotation<NXObject>() as T ?? make(e); }
    }

    public partial class BasePart
    {
        ViewCollection views;
        ModelingViewCollection modelingViews;
        NXOpen.Annotations.AnnotationManager annotations;
        FontCollection fonts;
        ColorManager colors;

        public ViewCollection Views { get { return views ?? (views = new ViewCollection(this)); } }
        public ModelingViewCollection ModelingViews { get { return modelingViews ?? (modelingViews = new ModelingViewCollection(this)); } }
        public NXOpen.Annotations.AnnotationManager Annotations { get { return annotations ?? (annotations = new NXOpen.Annotations.AnnotationManager(this)); } }
        public FontCollection Fonts { get { return fonts ?? (fonts = new FontCollection()); } }
        public ColorManager Colors { get { return colors ?? (colors = new ColorManager()); } }

        internal IEnumerable<XElement> ModelingViewElements() { return Document.Root.Elements("view"); }

        /// <summary>The current sheet's element (marked current="1", else the first); made (SHT1) when make is set and there is none.</summary>
        internal XElement CurrentSheetElement(bool make)
        {
            List<XElement> sheets = Document.Root.Descendants("sheet").ToList();
            XElement sheet = sheets.FirstOrDefault(s => (string)s.Attribute("current") == "1") ?? sheets.FirstOrDefault();
            if (sheet == null && make)
            {
                sheet = new XElement("sheet", new XAttribute("name", "SHT1"), new XAttribute("current", "1"));
                Section("drawing").Add(sheet);
            }
            return sheet;
        }

        /// <summary>Makes this sheet the current one.</summary>
        internal void MakeCurrentSheet(XElement sheet)
        {
            foreach (XElement s in Document.Root.Descendants("sheet")) s.SetAttributeValue("current", null);
            sheet.SetAttributeValue("current", "1");
        }

        /// <summary>Adds an element to the current sheet (drafting objects live there).</summary>
        internal XElement AddToSheet(XElement e)
        {
            CurrentSheetElement(true).Add(e);
            return e;
        }
    }

    public partial class Part
    {
        NXOpen.Drawings.DrawingSheetCollection drawingSheets;
        NXOpen.Drawings.DraftingDrawingSheetCollection draftingDrawingSheets;
        NXOpen.Drawings.DraftingManager drafting;
        NXOpen.Drawings.DraftingViewCollection draftingViews;
        NXOpen.Drafting.DraftingApplicationManager draftingManager;

        public NXOpen.Drawings.DrawingSheetCollection DrawingSheets { get { return drawingSheets ?? (drawingSheets = new NXOpen.Drawings.DrawingSheetCollection(this)); } }
        public NXOpen.Drawings.DraftingDrawingSheetCollection DraftingDrawingSheets { get { return draftingDrawingSheets ?? (draftingDrawingSheets = new NXOpen.Drawings.DraftingDrawingSheetCollection(this)); } }
        public NXOpen.Drawings.DraftingManager Drafting { get { return drafting ?? (drafting = new NXOpen.Drawings.DraftingManager()); } }
        public NXOpen.Drawings.DraftingViewCollection DraftingViews { get { return draftingViews ?? (draftingViews = new NXOpen.Drawings.DraftingViewCollection(this)); } }
        public NXOpen.Drafting.DraftingApplicationManager DraftingManager { get { return draftingManager ?? (draftingManager = new NXOpen.Drafting.DraftingApplicationManager(this)); } }
    }

    public partial class FontCollection
    {
        public enum Type { Nx, Standard }
        readonly List<string> names = new List<string>();

        /// <summary>The font's index in the part's font table (added when new).</summary>
        public int AddFont(string name, Type type)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i + 1;
        }
    }

    public partial class NXColor : TaggedObject
    {
        internal NXColor(int index) { Index = index; }
        public int Index { get; private set; }
    }

    /// <summary>The part's colour palette: colours by number or by name (any name is a new entry).</summary>
    public partial class ColorManager
    {
        readonly Dictionary<string, NXColor> byName = new Dictionary<string, NXColor>();
        public NXColor Find(int index) { return new NXColor(index); }
        public NXColor Find(string name)
        {
            NXColor c;
            if (!byName.TryGetValue(name, out c)) byName[name] = c = new NXColor(200 + byName.Count);
            return c;
        }
    }

    public partial class Expression : TaggedObject
    {
        public string RightHandSide { get; set; }
        public void SetFormula(string formula) { RightHandSide = formula; }
    }

    /// <summary>A picked object with its view and point, as a selection block holds it.</summary>
    public partial class SelectObjectBase : TaggedObject
    {
        public TaggedObject Picked { get; protected set; }
        public Point3d PickPoint { get; protected set; }
    }

    public partial class SelectTaggedObject : SelectObjectBase
    {
        public TaggedObject Value { get { return Picked; } set { Picked = value; } }
        public void SetValue(TaggedObject o, View view, Point3d point) { Picked = o; PickPoint = point; }
    }

    public partial class SelectNXObject : SelectObjectBase
    {
        public void SetValue(NXObject o, View view, Point3d point) { Picked = o; PickPoint = point; }
    }

    public partial class SelectDisplayableObject : SelectObjectBase
    {
        public void SetValue(DisplayableObject o, View view, Point3d point) { Picked = o; PickPoint = point; }
    }

    public partial class SelectTaggedObjectList : TaggedObject
    {
        public readonly List<TaggedObject> Objects = new List<TaggedObject>();
        public bool Add(TaggedObject[] objects) { Objects.AddRange(objects); return true; }
    }

    public partial class SelectDisplayableObjectList : TaggedObject
    {
        public bool Add(DisplayableObject o, View view, Point3d point) { return true; }
    }
}

namespace NXOpen.Preferences
{
    public enum Width { One = 4, Two, Three, Five = 8, Six }
    public enum Font { Invisible = 1, Dashed = 3 }
    public enum GeneralExtractedEdgesOption { None, Associative }
}

namespace NXOpen.Drawings
{
    public partial class DrawingSheet : DisplayableObject
    {
        public DrawingSheet(XElement e) : base(e) { }
    }

    public partial class DraftingDrawingSheet : DrawingSheet { public DraftingDrawingSheet(XElement e) : base(e) { } }

    /// <summary>Sheet templates: Create reads the template file and adds a sheet made from it; a missing file fails as NX does.</summary>
    public partial class SheetTemplateCollection
    {
        readonly Part part;
        internal SheetTemplateCollection(Part part) { this.part = part; }

        public override DrawingSheet Create(string templateFile)
        {
            if (!System.IO.File.Exists(templateFile)) throw new NXException(1020001, "File not found: " + templateFile);
            XElement drawing = part.Section("drawing");
            XElement sheet = new XElement("sheet", new XAttribute("name", "SHT" + (part.Document.Root.Descendants("sheet").Count() + 1)), new XAttribute("template", templateFile));
            XElement tpl = XDocument.Load(templateFile).Root;
            sheet.Add(tpl.Elements());
            drawing.Add(sheet);
            part.MakeCurrentSheet(sheet);
            return Model.WrapAs(sheet, x => new DraftingDrawingSheet(x));
        }
    }

    public partial class DrawingSheetCollection
    {
        readonly Part part;
        internal DrawingSheetCollection(Part part) { this.part = part; SheetTemplates = new SheetTemplateCollection(part); }
        public SheetTemplateCollection SheetTemplates { get; private set; }
        public DrawingSheet CurrentDrawingSheet { get { XElement s = part.CurrentSheetElement(false); return s == null ? null : Model.WrapAs(s, x => new DraftingDrawingSheet(x)); } }
    }

    public partial class DraftingDrawingSheetCollection : IEnumerable<DraftingDrawingSheet>
    {
        readonly Part part;
        internal DraftingDrawingSheetCollection(Part part) { this.part = part; }
        public DraftingDrawingSheet CurrentDrawingSheet { get { XElement s = part.CurrentSheetElement(false); return s == null ? null : Model.WrapAs(s, x => new DraftingDrawingSheet(x)); } }

        public IEnumerator<DraftingDrawingSheet> GetEnumerator()
        {
            return part.Document.Root.Descendants("sheet").ToList().Select(e => Model.WrapAs(e, x => new DraftingDrawingSheet(x))).GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class DraftingManager
    {
        public void EnterDraftingApplication() { }
        public void SetTemplateInstantiationIsComplete(bool complete) { }
    }

    public partial class DraftingView : View { public DraftingView(XElement e) : base(e) { } }
    public partial class BaseView : DraftingView { public BaseView(XElement e) : base(e) { } }
    public partial class ProjectedView : DraftingView { public ProjectedView(XElement e) : base(e) { } }

    public partial class DraftingViewCollection
    {
        readonly Part part;
        internal DraftingViewCollection(Part part) { this.part = part; }
        public BaseViewBuilder CreateBaseViewBuilder(BaseView view) { return new BaseViewBuilder(part); }
        public ProjectedViewBuilder CreateProjectedViewBuilder(ProjectedView view) { return new ProjectedViewBuilder(part); }
    }

    public partial class ViewScaleBuilder : TaggedObject
    {
        public double Numerator { get; set; } = 1;
        public double Denominator { get; set; } = 1;
    }

    public partial class ViewPlacementBuilder : TaggedObject
    {
        public enum Method { None, Infer = 5, PerpendicularToHingeLine }
        public enum Option { ModelPoint, ViewCenter, ToView }
        public Method AlignmentMethod { get; set; }
        public Option AlignmentOption { get; set; }
        public bool Associative { get; set; }
        public Direction AlignmentVector { get; set; }
        public SelectTaggedObject Placement { get; } = new SelectTaggedObject();
        public SelectNXObject AlignmentPoint { get; } = new SelectNXObject();
        public SelectTaggedObject AlignmentView { get; } = new SelectTaggedObject();
    }

    public partial class DraftingComponentSelectionBuilder : TaggedObject
    {
        public enum Geometry { PrimaryGeometry }
        public Geometry ObjectType { get; set; }
    }

    public partial class SelectDraftingView : TaggedObject { public DraftingView Value { get; set; } }
    public partial class ParentViewBuilder : TaggedObject { public SelectDraftingView View { get; } = new SelectDraftingView(); }
    public partial class SelectModelViewBuilder : TaggedObject { public ModelingView SelectedView { get; set; } }
    public partial class HingeLineBuilder : TaggedObject { public bool ReverseDirection { get; set; } }
    public partial class OvtBuilder : TaggedObject { public Direction NormalDirection { get; set; } public Direction XDirection { get; set; } }

    public partial class ViewStyleGeneralBuilder : TaggedObject
    {
        public bool Centerlines { get; set; }
        public double ToleranceValue { get; set; }
        public NXOpen.Preferences.GeneralExtractedEdgesOption ExtractedEdges { get; set; }
        public ViewScaleBuilder Scale { get; } = new ViewScaleBuilder();
    }

    public partial class ViewStyleBaseBuilder : TaggedObject
    {
        public string PartName { get; set; }
        public Part Part { get; set; }
        public NXOpen.Assemblies.ArrangementsBuilder Arrangement { get; } = new NXOpen.Assemblies.ArrangementsBuilder();
    }

    public partial class ViewStyleVisibleLinesBuilder : TaggedObject { public NXOpen.Preferences.Width VisibleWidth { get; set; } }
    public partial class ViewStyleHiddenLinesBuilder : TaggedObject
    {
        public bool HiddenLine { get; set; }
        public bool SelfHidden { get; set; }
        public NXOpen.Preferences.Width Width { get; set; }
        public NXOpen.Preferences.Font Font { get; set; }
    }
    public partial class ViewStyleSmoothEdgesBuilder : TaggedObject { public NXOpen.Preferences.Width Width { get; set; } }
    public partial class ViewStyleDetailBuilder : TaggedObject { public bool Orient { get; set; } }
    public partial class ViewStylePerspectiveBuilder : TaggedObject { public Point3d ViewOrigin { get; set; } }
    public partial class ViewStyleProjectedBuilder : TaggedObject { public bool Scale { get; set; } public bool Align { get; set; } }
    public partial class ViewStyleSectionConstraintsBuilder : TaggedObject { public bool Scale { get; set; } public bool Align { get; set; } }
    public partial class ViewStyleOrientationBuilder : TaggedObject
    {
        public HingeLineBuilder HingeLine { get; } = new HingeLineBuilder();
        public OvtBuilder Ovt { get; } = new OvtBuilder();
    }

    public partial class ViewStyleBuilder : TaggedObject
    {
        public ViewStyleGeneralBuilder ViewStyleGeneral { get; } = new ViewStyleGeneralBuilder();
        public ViewStyleBaseBuilder ViewStyleBase { get; } = new ViewStyleBaseBuilder();
        public ViewStyleVisibleLinesBuilder ViewStyleVisibleLines { get; } = new ViewStyleVisibleLinesBuilder();
        public ViewStyleHiddenLinesBuilder ViewStyleHiddenLines { get; } = new ViewStyleHiddenLinesBuilder();
        public ViewStyleSmoothEdgesBuilder ViewStyleSmoothEdges { get; } = new ViewStyleSmoothEdgesBuilder();
        public ViewStyleDetailBuilder ViewStyleDetail { get; } = new ViewStyleDetailBuilder();
        public ViewStylePerspectiveBuilder ViewStylePerspective { get; } = new ViewStylePerspectiveBuilder();
        public ViewStyleProjectedBuilder ViewStyleProjected { get; } = new ViewStyleProjectedBuilder();
        public ViewStyleSectionConstraintsBuilder ViewStyleSectionConstraints { get; } = new ViewStyleSectionConstraintsBuilder();
        public ViewStyleOrientationBuilder ViewStyleOrientation { get; } = new ViewStyleOrientationBuilder();
    }

    /// <summary>A drawing view builder: Commit adds a view element (kind, origin, scale) to the current sheet.</summary>
    public abstract partial class DraftingViewBuilder : Builder
    {
        protected readonly Part part;
        protected DraftingViewBuilder(Part part) { this.part = part; }
        public ViewPlacementBuilder Placement { get; } = new ViewPlacementBuilder();
        public ViewStyleBuilder Style { get; } = new ViewStyleBuilder();
        public DraftingComponentSelectionBuilder SecondaryComponents { get; } = new DraftingComponentSelectionBuilder();
        protected abstract string Kind { get; }

        protected override NXObject CommitObject()
        {
            Point3d p = Placement.Placement.PickPoint;
             XElement e = part.AddToSheet(new XElement("draftingview", new XAttribute("kind", Kind), new XAttribute("origin", Model.P(p)),
                new XAttribute("scale", Model.S(Style.ViewStyleGeneral.Scale.Numerator / Style.ViewStyleGeneral.Scale.Denominator))));
            return Kind == "base" ? (NXObject)new BaseView(e) : new ProjectedView(e);
        }
    }

    public partial class BaseViewBuilder : DraftingViewBuilder
    {
        internal BaseViewBuilder(Part part) : base(part) { }
        protected override string Kind { get { return "base"; } }
        public ViewScaleBuilder Scale { get { return Style.ViewStyleGeneral.Scale; } }
        public SelectModelViewBuilder SelectModelView { get; } = new SelectModelViewBuilder();
    }

    public partial class ProjectedViewBuilder : DraftingViewBuilder
    {
        internal ProjectedViewBuilder(Part part) : base(part) { }
        protected override string Kind { get { return "projected"; } }
        public ParentViewBuilder Parent { get; } = new ParentViewBuilder();
    }
}

namespace NXOpen.Assemblies
{
    public partial class Arrangement : NXObject { public Arrangement(XElement e) : base(e) { } }
    public partial class ArrangementsBuilder : TaggedObject
    {
        public Arrangement SelectedArrangement { get; set; }
        public bool InheritArrangementFromParent { get; set; }
    }
}

namespace NXOpen.Annotations
{
    public enum LeaderVerticalAttachment { Top, Center, Bottom }
    public enum LeaderSide { Default, Left, Right, Inferred }
    public enum LineWidth { Normal, Two = 4 }
    public enum OrdinateOriginDisplayOption { None, NameOrSymbol, BowtiePrimaryName, NameLabelValue, DistanceOnly, WithAxisLabel, NoText, Off = None }
    public enum OrdinateLineArrowDisplayOption { None, NoLineOrArrow = 2, NoDimensionLine = None }
    public enum NarrowDisplayOption { None }

    public partial class Annotation : DisplayableObject
    {
        public Annotation(XElement e) : base(e) { }
        public Point3d AnnotationOrigin
        {
            get { double[] d = GetDoubles("origin"); return d.Length == 3 ? new Point3d(d[0], d[1], d[2]) : new Point3d(); }
            set { Set("origin", Model.P(value)); }
        }
    }

    /// <summary>A note on the sheet: its lines are kept in the text attribute, joined by '|'.</summary>
    public partial class Note : SimpleDraftingAid
    {
        public Note(XElement e) : base(e) { }
        public string[] GetText() { string t = Get("text"); return t == null ? new string[0] : t.Split('|'); }
        public void SetText(string[] lines) { Set("text", string.Join("|", lines)); }
    }

    public partial class CustomSymbol : Annotation { public CustomSymbol(XElement e) : base(e) { } }
    public partial class SimpleDraftingAid : Annotation { public SimpleDraftingAid(XElement e) : base(e) { } }

    public partial class AnnotationManager
    {
        readonly BasePart part;
        internal AnnotationManager(BasePart part) { this.part = part; CustomSymbols = new CustomSymbolCollection(part); }
        public CustomSymbolCollection CustomSymbols { get; private set; }
        public DraftingNoteBuilder CreateDraftingNoteBuilder(SimpleDraftingAid note) { return new DraftingNoteBuilder(part, note as Note); }
        public LeaderData CreateLeaderData() { return new LeaderData(); }
    }

    public partial class PlaneBuilder : TaggedObject
    {
        public enum PlaneMethodType { InferFromContext, XyPlane, Drawing = 5 }
        public PlaneMethodType PlaneMethod { get; set; }
    }

    public partial class OriginBuilder : TaggedObject
    {
        public enum AlignmentPosition { MidCenter = 4 }
        public AlignmentPosition Anchor { get; set; }
        public PlaneBuilder Plane { get; } = new PlaneBuilder();
        public SelectDisplayableObject Origin { get; } = new SelectDisplayableObject();
        public void SetInferRelativeToGeometry(bool infer) { }
        public void SetInferRelativeToGeometryFromLeader(bool infer) { }
    }

    public partial class LetteringStyleBuilder : TaggedObject
    {
        public int GeneralTextFont { get; set; }
        public NXColor GeneralTextColor { get; set; }
        public double Angle { get; set; }
        public double GeneralTextSize { get; set; } = 3.5;
        public double GeneralTextAspectRatio { get; set; } = 1;
        public double GeneralTextCharSpaceFactor { get; set; } = 1;
    }

    public partial class StyleBuilder : TaggedObject { public LetteringStyleBuilder LetteringStyle { get; } = new LetteringStyleBuilder(); }

    public partial class TextWithSymbolsBuilder : TaggedObject
    {
        public string[] Text { get; private set; } = new string[0];
        public void SetText(string[] lines) { Text = lines; }
    }

    public partial class TextWithEditControlsBuilder : TaggedObject { public TextWithSymbolsBuilder TextBlock { get; } = new TextWithSymbolsBuilder(); }

    /// <summary>Makes or edits a note: Commit writes text, origin, font, size and colour to the note element on the current sheet.</summary>
    public partial class DraftingNoteBuilder : Builder
    {
        readonly BasePart part;
        readonly Note note;
        internal DraftingNoteBuilder(BasePart part, Note note)
        {
            this.part = part;
            this.note = note;
            if (note != null) Text.TextBlock.SetText(note.GetText());
        }

        public OriginBuilder Origin { get; } = new OriginBuilder();
        public StyleBuilder Style { get; } = new StyleBuilder();
        public TextWithEditControlsBuilder Text { get; } = new TextWithEditControlsBuilder();

        protected override NXObject CommitObject()
        {
            Note n = note ?? new Note(part.AddToSheet(new XElement("note")));
            n.SetText(Text.TextBlock.Text);
            if (note == null || Origin.Origin.Picked != null || !Origin.Origin.PickPoint.Equals(default(Point3d))) n.AnnotationOrigin = Origin.Origin.PickPoint;
            LetteringStyleBuilder s = Style.LetteringStyle;
            n.Set("size", s.GeneralTextSize);
            n.Set("font", s.GeneralTextFont);
            if (s.GeneralTextColor != null) n.Set("color", s.GeneralTextColor.Index);
            return n;
        }
    }

    public partial class LeaderData : TaggedObject
    {
        public enum ArrowheadType { FilledArrow, None = 3, CrossArrow, Dot }
        public double StubSize { get; set; }
        public ArrowheadType Arrowhead { get; set; }
        public LeaderVerticalAttachment VerticalAttachment { get; set; }
        public LeaderSide StubSide { get; set; }
    }

    public partial class LeaderDataList : TaggedObject
    {
        public void Append(LeaderData d) { }
    }

    public partial class LeaderBuilder : TaggedObject { public LeaderDataList Leaders { get; } = new LeaderDataList(); }

    /// <summary>Places a custom symbol: Commit adds a symbol element at the origin picked.</summary>
    public partial class BaseCustomSymbolBuilder : Builder
    {
        protected readonly BasePart part;
        internal BaseCustomSymbolBuilder(BasePart part) { this.part = part; }
        public OriginBuilder Origin { get; } = new OriginBuilder();
        public Expression Scale { get; } = new Expression();
        public LeaderBuilder Leader { get; } = new LeaderBuilder();
        public string SymbolName { get; private set; }
        public void SelectPartSymbol(string partName, string symbolName) { SymbolName = symbolName; }

        protected override NXObject CommitObject()
        {
            CustomSymbol s = new CustomSymbol(part.AddToSheet(new XElement("symbol", new XAttribute("name", SymbolName ?? ""))));
            s.AnnotationOrigin = Origin.Origin.PickPoint;
            return s;
        }
    }

    public partial class DraftingCustomSymbolBuilder : BaseCustomSymbolBuilder { internal DraftingCustomSymbolBuilder(BasePart part) : base(part) { } }

    public partial class SmashCustomSymbolBuilder : Builder { public SelectDisplayableObjectList Symbol { get { return SmashSymbol; } } }

    public partial class CustomSymbolCollection
    {
        readonly BasePart part;
        internal CustomSymbolCollection(BasePart part) { this.part = part; }
        public DraftingCustomSymbolBuilder CreateDraftingCustomSymbolBuilder(CustomSymbol symbol) { return new DraftingCustomSymbolBuilder(part); }
    }
}
