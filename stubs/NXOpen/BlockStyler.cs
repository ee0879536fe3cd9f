// Stand-in for NX Open's Block UI Styler: a dialog is read from its .dlx (plain XML: one <block>
// element per block with id, type and initial properties as attributes); Show runs initialize,
// dialogShown, then the dialog user's actions from Host.Actions, then OK.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.UIStyler
{
    public enum DialogResponse { Ok = 1, Cancel = 3, Back = 4 }
}

namespace NXOpen.BlockStyler
{
    public partial class BlockDialog : TransientObject
    {
        public delegate int Apply();
        public delegate int Ok();
        public delegate int Cancel();
        public delegate int Update(UIBlock block);
        public delegate void Initialize();
        public delegate void DialogShown();
        public delegate int Filter(UIBlock block, TaggedObject selectedObject);
        public enum DialogResponse { Ok = 1, Cancel = 3, Back = 4 }

        Apply apply; Ok ok; Cancel cancel; Update update; Initialize initialize; DialogShown shown; Filter filter;

        /// <summary>Reads the dialog file: as given, else in the plug-in's folder, else its name there.</summary>
        internal BlockDialog(string dlxFileName)
        {
            string[] tries = { dlxFileName, Path.Combine(Host.PluginDirectory, dlxFileName.Replace('\\', Path.DirectorySeparatorChar)),
                Path.Combine(Host.PluginDirectory, "application", Path.GetFileName(dlxFileName.Replace('\\', '/'))),
                Path.Combine(Host.PluginDirectory, Path.GetFileName(dlxFileName.Replace('\\', '/'))) };
            string found = tries.FirstOrDefault(File.Exists);
            if (found == null) throw new NXException(3520016, "Dialog file not found: " + dlxFileName);
            FileName = found;
            TopBlock = new CompositeBlock(this, XDocument.Load(found).Root);
        }

        public string FileName { get; private set; }
        public CompositeBlock TopBlock { get; private set; }

        public void AddApplyHandler(Apply cb) { apply = cb; }
        public void AddOkHandler(Ok cb) { ok = cb; }
        public void AddCancelHandler(Cancel cb) { cancel = cb; }
        public void AddUpdateHandler(Update cb) { update = cb; }
        public void AddInitializeHandler(Initialize cb) { initialize = cb; }
        public void AddDialogShownHandler(DialogShown cb) { shown = cb; }
        public void AddFilterHandler(Filter cb) { filter = cb; }

        public PropertyList GetBlockProperties(string blockId) { return TopBlock.FindBlock(blockId).GetProperties(); }

        /// <summary>
        /// Runs the dialog: initialize, dialogShown, then each action of Host.Actions
        /// (block=value, block.Property=value, press:block, select:block=name,name, apply, ok, cancel);
        /// with no ok or cancel among them, OK is pressed at the end (ok_cb, else apply_cb).
        /// </summary>
        public DialogResponse Show()
        {
            if (initialize != null) initialize();
            if (shown != null) shown();
            while (Host.Actions.Count > 0)
            {
                string action = Host.Actions.Peek();
                if (action.StartsWith("answer:", StringComparison.Ordinal)) { Host.Actions.Dequeue(); continue; }
                Host.Actions.Dequeue();
                if (action == "apply") { if (apply != null) apply(); continue; }
                if (action == "cancel") { if (cancel != null) cancel(); return DialogResponse.Cancel; }
                if (action == "ok") return PressOk();
                UIBlock block = Act(action);
                if (update != null && block != null) update(block);
            }
            return PressOk();
        }

        DialogResponse PressOk()
        {
            int rc = ok != null ? ok() : apply != null ? apply() : 0;
            return DialogResponse.Ok;
        }

        UIBlock Act(string action)
        {
            if (action.StartsWith("press:", StringComparison.Ordinal)) return Usable(action.Substring(6), action);
            bool select = action.StartsWith("select:", StringComparison.Ordinal);
            string given = select ? action.Substring(7) : action;
            int eq = given.IndexOf('=');
            if (eq < 0) throw new ArgumentException("dialog action not understood: " + given);
            string target = given.Substring(0, eq), value = given.Substring(eq + 1);
            string prop = "Value";
            int dot = target.IndexOf('.');
            if (dot > 0) { prop = target.Substring(dot + 1); target = target.Substring(0, dot); }
            UIBlock block = Usable(target, action);
            if (block == null) return null;
            if (select && block is Tree) { ((Tree)block).SelectByText(value.Split(',')); return block; }
            if (select)
            {
                TaggedObject[] objs = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(HostSelection.ByName).ToArray();
                if (filter != null) objs = objs.Where(o => filter(block, o) == 1).ToArray();
                block.GetProperties().SetTaggedObjectVector("SelectedObjects", objs);
            }
            else block.GetProperties().SetText(prop, value);
            return block;
        }

        /// <summary>The block the action names; null where the code disabled it, as the user cannot change it in NX.</summary>
        UIBlock Usable(string id, string action)
        {
            UIBlock b = Find(id);
            if (b.Enable) return b;
            Host.Out.WriteLine("[Host] " + action + ": block " + id + " is disabled, the user cannot change it");
            return null;
        }

        UIBlock Find(string id)
        {
            UIBlock b = TopBlock.FindBlock(id);
            if (b == null) throw new ArgumentException("no block " + id + " in " + FileName);
            return b;
        }
    }

    /// <summary>Objects picked by the host's select: action, found by name in the work part.</summary>
    public static class HostSelection
    {
        public static TaggedObject ByName(string name) { return ByName(name, Session.GetSession().Parts.Work.Document.Root); }

        /// <summary>An object of the operation navigator (a CAM group or operation), found by name.</summary>
        public static TaggedObject NodeByName(string name) { return ByName(name, Session.GetSession().Parts.Work.Document.Root.Element("cam")); }

        static TaggedObject ByName(string name, XElement within)
        {
            XElement e = within == null ? null : within.Descendants().FirstOrDefault(x => (string)x.Attribute("name") == name);
            if (e == null) throw new ArgumentException("no object named " + name + " in the work part");
            return Model.Wrap(e);
        }
    }

    public partial class PropertyList : IDisposable
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public string GetString(string name) { object v; return Values.TryGetValue(name, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : ""; }
        public void SetString(string name, string value) { Values[name] = value; }
        public int GetInteger(string name) { object v; return Values.TryGetValue(name, out v) ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : 0; }
        public void SetInteger(string name, int value) { Values[name] = value; }
        public double GetDouble(string name) { object v; return Values.TryGetValue(name, out v) ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : 0; }
        public bool GetLogical(string name) { object v; return Values.TryGetValue(name, out v) && (v is bool ? (bool)v : v as string == "1" || string.Equals(v as string, "true", StringComparison.OrdinalIgnoreCase)); }
        public void SetLogical(string name, bool value) { Values[name] = value; }
        public string[] GetStrings(string name) { object v; return Values.TryGetValue(name, out v) ? (v as string[] ?? Convert.ToString(v).Split('|')) : new string[0]; }
        public void SetStrings(string name, string[] value) { Values[name] = value; }
        public TaggedObject[] GetTaggedObjectVector(string name) { object v; return Values.TryGetValue(name, out v) ? (TaggedObject[])v : new TaggedObject[0]; }
        public void SetTaggedObjectVector(string name, TaggedObject[] value) { Values[name] = value; }

        /// <summary>Sets a property from text (a .dlx attribute or a host action): the value's kind follows the text.</summary>
        public void SetText(string name, string text) { Values[name] = text; }

        public void Dispose() { }
    }

    public partial class UIBlock
    {
        readonly PropertyList properties = new PropertyList();

        internal UIBlock(BlockDialog dialog, XElement e)
        {
            Name = (string)e.Attribute("id") ?? "";
            foreach (XAttribute a in e.Attributes())
                if (a.Name != "id" && a.Name != "type") properties.SetText(a.Name.LocalName, a.Value);
            if (!properties.Values.ContainsKey("Show")) properties.SetLogical("Show", true);
            if (!properties.Values.ContainsKey("Enable")) properties.SetLogical("Enable", true);
        }

        public string Name { get; private set; }
        public PropertyList GetProperties() { return properties; }

        public string Label { get { return properties.GetString("Label"); } set { properties.SetString("Label", value); } }
        public bool Show { get { return properties.GetLogical("Show"); } set { properties.SetLogical("Show", value); } }
        public bool Enable { get { return properties.GetLogical("Enable"); } set { properties.SetLogical("Enable", value); } }
        public bool Expanded { get { return properties.GetLogical("Expanded"); } set { properties.SetLogical("Expanded", value); } }
        public void Focus() { }

        internal static UIBlock Make(BlockDialog d, XElement e)
        {
            switch ((string)e.Attribute("type"))
            {
                case "Toggle": return new Toggle(d, e);
                case "Enumeration": return new Enumeration(d, e);
                case "String": return new StringBlock(d, e);
                case "Integer": return new IntegerBlock(d, e);
                case "Double": return new DoubleBlock(d, e);
                case "Button": return new Button(d, e);
                case "Label": return new Label(d, e);
                case "Group": return new Group(d, e);
                case "Separator": return new Separator(d, e);
                case "SelectObject": return new SelectObject(d, e);
                case "FolderSelection": return new FolderSelection(d, e);
                case "ListBox": return new ListBox(d, e);
                case "Tree": return new Tree(d, e);
                case "CurveCollector": return new CurveCollector(d, e);
                case "FileSelection": return new FileSelection(d, e);
                case "MultilineString": return new MultilineString(d, e);
                case "FaceCollector": return new FaceCollector(d, e);
                default: return new UIBlock(d, e);
            }
        }
    }

    public partial class CompositeBlock : UIBlock
    {
        readonly List<UIBlock> blocks;

        internal CompositeBlock(BlockDialog d, XElement root) : base(d, root)
        {
            blocks = root.Descendants("block").Select(e => Make(d, e)).ToList();
        }

        /// <summary>The block of that id, or null as NX gives none for an unknown id.</summary>
        public UIBlock FindBlock(string blockId) { return blocks.FirstOrDefault(b => b.Name == blockId); }
    }

    public partial class Toggle : UIBlock
    {
        internal Toggle(BlockDialog d, XElement e) : base(d, e) { }
        public bool Value { get { return GetProperties().GetLogical("Value"); } set { GetProperties().SetLogical("Value", value); } }
    }

    public partial class Enumeration : UIBlock
    {
        internal Enumeration(BlockDialog d, XElement e) : base(d, e) { }
        public string ValueAsString { get { return GetProperties().GetString("Value"); } set { GetProperties().SetString("Value", value); } }
        public void SetEnumMembers(string[] members) { GetProperties().SetStrings("Members", members); }
        public bool RetainValue { get; set; }
    }

    public partial class StringBlock : UIBlock
    {
        internal StringBlock(BlockDialog d, XElement e) : base(d, e) { }
        public string Value { get { return GetProperties().GetString("Value"); } set { GetProperties().SetString("Value", value); } }
    }

    public partial class IntegerBlock : UIBlock
    {
        internal IntegerBlock(BlockDialog d, XElement e) : base(d, e) { }
        public int Value { get { return GetProperties().GetInteger("Value"); } set { GetProperties().SetInteger("Value", value); } }
    }

    public partial class DoubleBlock : UIBlock
    {
        internal DoubleBlock(BlockDialog d, XElement e) : base(d, e) { }
        public double Value { get { return GetProperties().GetDouble("Value"); } }
    }

    public partial class Button : UIBlock { internal Button(BlockDialog d, XElement e) : base(d, e) { } }
    public partial class Label : UIBlock { internal Label(BlockDialog d, XElement e) : base(d, e) { } }
    public partial class Group : UIBlock { internal Group(BlockDialog d, XElement e) : base(d, e) { } }
    public partial class Separator : UIBlock { internal Separator(BlockDialog d, XElement e) : base(d, e) { } }

    public partial class SelectObject : UIBlock
    {
        internal SelectObject(BlockDialog d, XElement e) : base(d, e) { }
        public TaggedObject[] GetSelectedObjects() { return GetProperties().GetTaggedObjectVector("SelectedObjects"); }
        public void SetSelectedObjects(TaggedObject[] objects) { GetProperties().SetTaggedObjectVector("SelectedObjects", objects); }
        /// <summary>NX limits what the user can pick; the host's picks are taken as given.</summary>
        public void AddFilter(int type, int subtype, int solidBodySubtype) { }
    }

    public partial class FolderSelection : UIBlock
    {
        internal FolderSelection(BlockDialog d, XElement e) : base(d, e) { }
        public string Path { get { return GetProperties().GetString("Path"); } }
    }

    public partial class ListBox : UIBlock
    {
        internal ListBox(BlockDialog d, XElement e) : base(d, e) { }
        public string[] GetListItems() { return GetProperties().GetStrings("ListItems"); }
        public void SetListItems(string[] items) { GetProperties().SetStrings("ListItems", items); }
        public string[] GetSelectedItemStrings() { return GetProperties().GetStrings("SelectedItems"); }
        public void SetSelectedItemStrings(string[] items) { GetProperties().SetStrings("SelectedItems", items); }
    }

    public partial class FileSelection : UIBlock
    {
        internal FileSelection(BlockDialog d, XElement e) : base(d, e) { }
        public string Path { get { return GetProperties().GetString("Path"); } set { GetProperties().SetString("Path", value); } }
    }

    /// <summary>Lines of text; a host action gives them separated by '|'.</summary>
    public partial class MultilineString : UIBlock
    {
        internal MultilineString(BlockDialog d, XElement e) : base(d, e) { }
        public string[] GetValue() { return GetProperties().GetStrings("Value"); }
        public void SetValue(string[] lines) { GetProperties().SetStrings("Value", lines); }
    }
}
