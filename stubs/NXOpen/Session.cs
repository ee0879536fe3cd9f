// Stand-in for NX Open: the session, its parts and the listing window (written to Host.Out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class Session
    {
        static Session current;

        public enum LibraryUnloadOption { Explicitly = 0, Immediately = 1 }
        public enum MarkVisibility { Visible, Invisible }

        Session()
        {
            Parts = new PartCollection();
            ListingWindow = new ListingWindow();
        }

        public static Session GetSession() { return current ?? (current = new Session()); }
        internal static void Reset() { current = null; }

        public PartCollection Parts { get; private set; }
        public ListingWindow ListingWindow { get; private set; }

        /// <summary>The environment as NX sees it: the process environment (the host sets UGII_*).</summary>
        public string GetEnvironmentVariableValue(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? "";
        }

        public UndoMarkId SetUndoMark(MarkVisibility visibility, string name) { return new UndoMarkId(); }
        public void DeleteUndoMark(UndoMarkId mark, string name) { }
        public void ApplicationSwitchImmediate(string application) { }
    }

    public partial class ListingWindow
    {
        public bool IsOpen { get; private set; }
        public void Open() { IsOpen = true; }
        public void WriteLine(string line) { Host.Out.WriteLine(line); }
    }

    public partial class PartCollection
    {
        readonly List<BasePart> parts = new List<BasePart>();

        public Part Work { get; private set; }

        /// <summary>Opens a part file (the XML the stand-in keeps) and makes it the work part.</summary>
        public Part OpenWork(string fileName)
        {
            Part p = Open(fileName);
            Work = p;
            return p;
        }

        public Part Open(string fileName)
        {
            string full = Path.GetFullPath(fileName);
            Part p = parts.OfType<Part>().FirstOrDefault(x => string.Equals(x.FullPath, full, StringComparison.OrdinalIgnoreCase));
            if (p != null) return p;
            if (!File.Exists(full)) throw new NXException(1020001, "File not found: " + fileName);
            p = new Part(XDocument.Load(full, LoadOptions.None), full);
            parts.Add(p);
            return p;
        }
    }

    public partial class BasePart : NXObject
    {
        internal readonly XDocument Document;

        internal BasePart(XDocument doc, string fullPath) : base(doc.Root)
        {
            Document = doc;
            FullPath = fullPath;
        }

        public string FullPath { get; private set; }
        public string Leaf { get { return Path.GetFileNameWithoutExtension(FullPath); } }

        /// <summary>The first element of this name under the part root, made when missing.</summary>
        internal XElement Section(string name)
        {
            XElement e = Document.Root.Element(name);
            if (e == null) { e = new XElement(name); Document.Root.Add(e); }
            return e;
        }

        public PartSaveStatus Save(BasePart.SaveComponents saveComponents, BasePart.CloseAfterSave close)
        {
            Document.Save(FullPath);
            return new PartSaveStatus();
        }

        public PartSaveStatus Save() { return Save(SaveComponents.True, CloseAfterSave.False); }

        public enum SaveComponents { False, True }
        public enum CloseAfterSave { False }
    }

    public partial class Part : BasePart
    {
        internal Part(XDocument doc, string fullPath) : base(doc, fullPath) { }
    }

    public partial class PartSaveStatus { }
}
