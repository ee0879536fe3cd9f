// Stand-in for NX Open, the NX host's .NET API: written from the plug-in's calls, not from NX.
// The model is the part file itself: every NXObject wraps one element of the part's XML, and its
// properties read and write that element's attributes, so Part.Save writes back what callers set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public enum Tag : uint { Null = 0 }

    public class NXException : ApplicationException
    {
        public NXException(int errorCode, string message) : base(message) { ErrorCode = errorCode; }
        public int ErrorCode { get; private set; }
    }

    /// <summary>What the host runner tells the stand-in: where the plug-in lies, the user's actions.</summary>
    public static partial class Host
    {
        public static string PluginDirectory = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>The dialog user's actions, consumed in order by BlockDialog.Show and message boxes.</summary>
        public static readonly Queue<string> Actions = new Queue<string>();
        public static TextWriter Out = Console.Out;

        public static void Reset()
        {
            Actions.Clear();
            NavigatorSelection.Clear();
            Model.Reset();
            Session.Reset();
        }
    }

    /// <summary>Tags and the objects they stand for.</summary>
    public static partial class Model
    {
        static readonly Dictionary<Tag, TaggedObject> byTag = new Dictionary<Tag, TaggedObject>();
        static uint nextTag = 1000;

        /// <summary>Element name -> wrapper type; a kind not listed is a plain NXObject.</summary>
        public static readonly Dictionary<string, Func<XElement, NXObject>> Kinds = new Dictionary<string, Func<XElement, NXObject>>();

        public static void Reset() { byTag.Clear(); }

        public static Tag Register(TaggedObject o)
        {
            Tag t = (Tag)(++nextTag);
            byTag[t] = o;
            return t;
        }

        public static TaggedObject Get(Tag t)
        {
            TaggedObject o;
            return byTag.TryGetValue(t, out o) ? o : null;
        }

        /// <summary>The one wrapper of an element, made on first use.</summary>
        public static NXObject Wrap(XElement e)
        {
            if (e == null) return null;
            NXObject o = e.Annotation<NXObject>();
            if (o != null) return o;
            Func<XElement, NXObject> make;
            o = Kinds.TryGetValue(KindOf(e), out make) ? make(e) : new NXObject(e);
            return o;
        }

        public static T Wrap<T>(XElement e) where T : NXObject { return (T)Wrap(e); }

        static string KindOf(XElement e)
        {
            string cls = (string)e.Attribute("class");
            return cls != null && Kinds.ContainsKey(e.Name.LocalName + ":" + cls) ? e.Name.LocalName + ":" + cls : e.Name.LocalName;
        }

        public static double D(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }
        public static string S(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

        public static double[] Doubles(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return new double[0];
            return s.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(D).ToArray();
        }

        public static string Text(IEnumerable<double> v) { return string.Join(" ", v.Select(S)); }
    }

    public partial class TaggedObject
    {
        internal readonly XElement Element;

        protected TaggedObject() { Tag = Model.Register(this); }

        protected TaggedObject(XElement element) : this()
        {
            Element = element;
            if (element != null) element.AddAnnotation(this);
        }

        public Tag Tag { get; private set; }

        /// <summary>An attribute of the object's element; null when absent.</summary>
        public string Get(string name) { return Element == null ? null : (string)Element.Attribute(name); }
        public void Set(string name, object value)
        {
            if (value is double) value = Model.S((double)value);
            Element.SetAttributeValue(name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        public double GetDouble(string name, double fallback = 0) { string s = Get(name); return s == null ? fallback : Model.D(s); }
        public int GetInt(string name, int fallback = 0) { string s = Get(name); return s == null ? fallback : int.Parse(s, CultureInfo.InvariantCulture); }
        public bool GetBool(string name) { string s = Get(name); return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase); }
        public double[] GetDoubles(string name) { return Model.Doubles(Get(name)); }
        public void SetDoubles(string name, IEnumerable<double> v) { Set(name, Model.Text(v)); }
    }

    public partial class NXObject : TaggedObject
    {
        public NXObject(XElement element) : base(element) { }

        public string Name { get { return Get("name") ?? ""; } }
        public void SetName(string name) { Set("name", name); }
        public string JournalIdentifier { get { return Name; } }

        public BasePart OwningPart
        {
            get
            {
                XElement root = Element == null ? null : Element.Document == null ? Element.AncestorsAndSelf().Last() : Element.Document.Root;
                return root == null ? null : root.Annotation<BasePart>();
            }
        }

        public override string ToString() { return GetType().Name + " " + Name; }
    }

    public partial class DisplayableObject : NXObject
    {
        public DisplayableObject(XElement element) : base(element) { }

        public bool IsBlanked { get { return GetBool("blanked"); } }
        public void Blank() { Set("blanked", "1"); }
        public void Unblank() { Set("blanked", null); }
        public int Layer { get { return GetInt("layer", 1); } }
        public int Color { get { return GetInt("color", 1); } set { Set("color", value); } }
        public void Highlight() { }
        public void Unhighlight() { }
        public void RedisplayObject() { }
    }

    /// <summary>A builder keeps what callers set; Commit creates or changes the object.</summary>
    public partial class Builder : IDisposable
    {
        public NXObject Commit() { return CommitObject(); }
        protected virtual NXObject CommitObject() { return null; }
        public void Destroy() { }
        public void Dispose() { }
    }

    public struct Point3d
    {
        public double X, Y, Z;
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public struct Vector3d
    {
        public double X, Y, Z;
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public struct Matrix3x3
    {
        public double Xx, Xy, Xz, Yx, Yy, Yz, Zx, Zy, Zz;
    }
}

namespace NXOpen.Utilities
{
    public partial class NXObjectManager
    {
        public static TaggedObject Get(Tag tag) { return Model.Get(tag); }
    }
}
