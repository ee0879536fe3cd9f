// Stand-in for NX Open: drawing sheets, PDF printing and the object manager (PRINTPDF's calls).
// Drawing sheets are the <sheet> elements of Drawings.cs; AskCurrentDrawing gives the current one.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NXOpen.Drawings;

namespace NXOpen
{
    public partial class Session : NXOpen.Utilities.BaseSession { }

    public partial class ObjectManager
    {
        public TaggedObject GetTaggedObject(Tag tag) { return Model.Get(tag); }
    }

    public partial class Part
    {
        public PlotManager PlotManager { get { return new PlotManager(); } }
    }

    public partial class PlotManager
    {
        public PrintPDFBuilder CreatePrintPdfbuilder() { return new PrintPDFBuilder(); }
    }

    /// <summary>Keeps its settings; Commit writes the file named by Filename, one line per sheet.</summary>
    public partial class PrintPDFBuilder : Builder
    {
        public enum Color { AsDisplayed }
        public enum Width { CustomThreeWidths }
        public enum SizeOption { SheetSize }
        public enum OutputTextOption { Text }

        public double Scale { get; set; }
        public Color Colors { get; set; }
        public Width Widths { get; set; }
        public SizeOption Size { get; set; }
        public double XDimension { get; set; }
        public double YDimension { get; set; }
        public OutputTextOption OutputText { get; set; }
        public bool RasterImages { get; set; }
        public string Watermark { get; set; }
        public string Filename { get; set; }
        public SheetsSource SourceBuilder { get; } = new SheetsSource();

        protected override NXObject CommitObject()
        {
            File.WriteAllLines(Filename, SourceBuilder.Sheets.Select(s => "sheet " + s.Name));
            return null;
        }

        public partial class SheetsSource
        {
            internal NXObject[] Sheets = new NXObject[0];
            public void SetSheets(NXObject[] sheets) { Sheets = sheets; }
        }
    }
}

namespace NXOpen.UF
{
    public partial class UFDraw
    {
        /// <summary>The work part's sheet marked current="1", else its first sheet, else Tag.Null.</summary>
        public void AskCurrentDrawing(out Tag drawing)
        {
            XElement e = Session.GetSession().Parts.Work.CurrentSheetElement(false);
            drawing = e == null ? Tag.Null : Model.WrapAs(e, x => new NXOpen.Drawings.DraftingDrawingSheet(x)).Tag;
        }
    }
}

namespace NXOpen.BlockStyler
{
    public partial class ListBox
    {
        public string SelectedItemString { get { return GetSelectedItemStrings().FirstOrDefault() ?? ""; } }
    }
}
