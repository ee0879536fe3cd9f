// Stand-in for NX Open's CAM tool path: an operation's path kept as motions in the part file.
// Part file: the operation holds its path and what NX would compute for it, e.g.
//   <operation name="CAV" tool="D10" geometry="MCS" rpm="3000" time="2.5" gouges="0">
//     <path>
//       <motion shape="linear" type="Rapid" end="0 0 50" feed="0" unit="PerMinute" custom="0"/>
//       <motion shape="circular" type="Cut" end="10 0 -5" center="5 0 -5" radius="5" axis="0 0 1"
//               dir="Clockwise" feed="1200" unit="PerMinute" custom="0"/>
//       <motion shape="helical" ... (as circular) revolutions="2"/>
//       <ude name="coolant_on"/>
//     </path>
//   </operation>
// shape: linear|circular|helical; type: a CamPathMotionType name; end, center, axis in absolute
// coordinates; feed with unit PerMinute|PerRevolution|None; custom="1" marks a custom feed rate.
// Each child of <path> is one event, in path order; edits (add, delete, move, append) change the
// element list, so Part.Save writes the edited path. rpm is the spindle speed of the operation's
// feeds, time its tool path time (SetToolpathTime writes it), gouges the number of gouges the gouge
// check finds (stored data: no geometry kernel); the check's Commit sets gougechecked="1".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class TransientObject : IDisposable
    {
        static long nextHandle = 5000;
        public TransientObject() { Handle = new IntPtr(System.Threading.Interlocked.Increment(ref nextHandle)); }
        public IntPtr Handle { get; private set; }
        public void Dispose() { }
    }
}

namespace NXOpen.CAM
{
    public enum CamPathMotionType
    {
        Undefined = 0, Rapid = 1, Engage = 2, Cut = 3, Retract = 4, FirstCut = 5, Approach = 6, Stepover = 7,
        Departure = 8, Return = 9, Traversal = 10,
        RAPID = Rapid, CUT = Cut, RETRACT = Retract, APPROACH = Approach, DEPARTED = Departure, ONTRAVERSAL = Traversal
    }

    public enum CamPathMotionShapeType { Linear = 0, Circular = 1, Helical = 2, Line = Linear, Arc = Circular, Spiral = Helical }
    public enum CamPathDir { Clockwise = 0, CounterClockwise = 1, FORWARD = CounterClockwise }
    public enum CamPathToolpathEventType { Motion = 0, Ude = 1, Other = 2 }
    public enum CamPathToolpathEventLocation { Before = 0, After = 1, AtPrevious = Before, AtNext = After }
    public enum CamPathFeedUnitType { None = 0, PerMinute = 1, PerRevolution = 2 }

    /// <summary>One event of a path: a child element of the operation's &lt;path&gt;.</summary>
    public partial class PathEvent : TransientObject
    {
        internal XElement Element;
        XElement before, after;

        internal static PathEvent Of(XElement e)
        {
            if (e == null) return null;
            PathEvent pe = e.Annotation<PathEvent>();
            if (pe == null) { pe = new PathEvent { Element = e }; e.AddAnnotation(pe); }
            return pe;
        }

        /// <summary>Deleting keeps the neighbours, so a deleted event's next and previous still answer.</summary>
        internal void Remove()
        {
            before = Element.ElementsBeforeSelf().LastOrDefault();
            after = Element.ElementsAfterSelf().FirstOrDefault();
            Element.Remove();
        }

        public PathEvent GetNext() { return Of(Element.Parent == null ? after : Element.ElementsAfterSelf().FirstOrDefault()); }
        public PathEvent GetPrevious() { return Of(Element.Parent == null ? before : Element.ElementsBeforeSelf().LastOrDefault()); }
    }

    /// <summary>A linear motion's data, read from an event or made new; the path changes only when it is added.</summary>
    public partial class PathLinearMotion : TransientObject
    {
        public Point3d EndPoint;
        public CamPathMotionType MotionType = CamPathMotionType.Cut;
        public bool IsCustomFeedrate;
        internal double FeedValue;
        internal CamPathFeedUnitType FeedUnit;

        public void GetFeedrate(out double value, out CamPathFeedUnitType unit) { value = FeedValue; unit = FeedUnit; }

        internal virtual string Shape { get { return "linear"; } }

        internal virtual void Read(XElement e)
        {
            double[] p = Model.Doubles((string)e.Attribute("end"));
            EndPoint = new Point3d(p[0], p[1], p[2]);
            MotionType = (CamPathMotionType)Enum.Parse(typeof(CamPathMotionType), (string)e.Attribute("type") ?? "Cut");
            IsCustomFeedrate = (string)e.Attribute("custom") == "1";
            FeedValue = e.Attribute("feed") == null ? 0 : Model.D((string)e.Attribute("feed"));
            FeedUnit = (CamPathFeedUnitType)Enum.Parse(typeof(CamPathFeedUnitType), (string)e.Attribute("unit") ?? "None");
        }

        internal virtual XElement Write()
        {
            return new XElement("motion", new XAttribute("shape", Shape), new XAttribute("type", MotionType.ToString()),
                new XAttribute("end", Model.Text(new[] { EndPoint.X, EndPoint.Y, EndPoint.Z })), new XAttribute("feed", Model.S(FeedValue)),
                new XAttribute("unit", FeedUnit.ToString()), new XAttribute("custom", IsCustomFeedrate ? "1" : "0"));
        }
    }

    public partial class PathCircularMotion : PathLinearMotion
    {
        public Point3d ArcCenter;
        public double ArcRadius;
        public Vector3d ArcAxis;
        public CamPathDir Direction;

        internal override string Shape { get { return "circular"; } }

        internal override void Read(XElement e)
        {
            base.Read(e);
            double[] c = Model.Doubles((string)e.Attribute("center")), a = Model.Doubles((string)e.Attribute("axis") ?? "0 0 1");
            ArcCenter = new Point3d(c[0], c[1], c[2]);
            ArcAxis = new Vector3d(a[0], a[1], a[2]);
            ArcRadius = Model.D((string)e.Attribute("radius"));
            Direction = (CamPathDir)Enum.Parse(typeof(CamPathDir), (string)e.Attribute("dir") ?? "CounterClockwise");
        }

        internal override XElement Write()
        {
            XElement e = base.Write();
            e.Add(new XAttribute("center", Model.Text(new[] { ArcCenter.X, ArcCenter.Y, ArcCenter.Z })), new XAttribute("radius", Model.S(ArcRadius)),
                new XAttribute("axis", Model.Text(new[] { ArcAxis.X, ArcAxis.Y, ArcAxis.Z })), new XAttribute("dir", Direction == CamPathDir.Clockwise ? "Clockwise" : "CounterClockwise"));
            return e;
        }
    }

    public partial class PathHelixMotion : PathCircularMotion
    {
        public double NumberOfRevolutions;

        internal override string Shape { get { return "helical"; } }

        internal override void Read(XElement e) { base.Read(e); NumberOfRevolutions = Model.D((string)e.Attribute("revolutions") ?? "1"); }

        internal override XElement Write() { XElement e = base.Write(); e.Add(new XAttribute("revolutions", Model.S(NumberOfRevolutions))); return e; }
    }

    public partial class Ude : TransientObject
    {
        public string UdeName { get; internal set; }
    }

    /// <summary>An operation's tool path: the events under its &lt;path&gt; element.</summary>
    public partial class Path : TransientObject
    {
        readonly XElement element;
        internal Path(XElement pathElement) { element = pathElement; }

        List<XElement> Events { get { return element.Elements().ToList(); } }

        /// <summary>The index of the last event: callers visit events 0 through this number.</summary>
        public int NumberOfToolpathEvents { get { return element.Elements().Count() - 1; } }

        public PathEvent GetFirstEvent() { return PathEvent.Of(element.Elements().FirstOrDefault()); }
        public PathEvent GetLastEvent() { return PathEvent.Of(element.Elements().LastOrDefault()); }

        public CamPathToolpathEventType GetToolpathEventType(PathEvent e)
        {
            string kind = e.Element.Name.LocalName;
            return kind == "motion" ? CamPathToolpathEventType.Motion : kind == "ude" ? CamPathToolpathEventType.Ude : CamPathToolpathEventType.Other;
        }

        public bool IsToolpathEventAMotion(PathEvent e, out CamPathMotionType type, out CamPathMotionShapeType shape)
        {
            type = CamPathMotionType.Undefined;
            shape = CamPathMotionShapeType.Linear;
            if (GetToolpathEventType(e) != CamPathToolpathEventType.Motion) return false;
            type = (CamPathMotionType)Enum.Parse(typeof(CamPathMotionType), (string)e.Element.Attribute("type") ?? "Cut");
            string s = (string)e.Element.Attribute("shape");
            shape = s == "circular" ? CamPathMotionShapeType.Circular : s == "helical" ? CamPathMotionShapeType.Helical : CamPathMotionShapeType.Linear;
            return true;
        }

        static T Read<T>(PathEvent e) where T : PathLinearMotion, new()
        {
            if (e.Element.Name != "motion") throw new NXException(3510002, "The event is not a motion");
            T m = new T();
            m.Read(e.Element);
            return m;
        }

        public PathLinearMotion GetLinearMotion(PathEvent e) { return Read<PathLinearMotion>(e); }
        public PathCircularMotion GetCircularMotion(PathEvent e) { return Read<PathCircularMotion>(e); }
        public PathHelixMotion GetHelixMotion(PathEvent e) { return Read<PathHelixMotion>(e); }
        public Ude GetUde(PathEvent e) { return new Ude { UdeName = (string)e.Element.Attribute("name") }; }

        public PathLinearMotion NewPathLinearMotion() { return new PathLinearMotion(); }

        PathEvent Add(XElement e, CamPathToolpathEventLocation location, PathEvent anchor)
        {
            if (location == CamPathToolpathEventLocation.Before) anchor.Element.AddBeforeSelf(e); else anchor.Element.AddAfterSelf(e);
            return PathEvent.Of(e);
        }

        public PathEvent AddLinearMotion(PathLinearMotion m, CamPathToolpathEventLocation location, PathEvent anchor) { return Add(m.Write(), location, anchor); }
        public PathEvent AddCircularMotion(PathCircularMotion m, CamPathToolpathEventLocation location, PathEvent anchor) { return Add(m.Write(), location, anchor); }
        public PathEvent AddHelixMotion(PathHelixMotion m, CamPathToolpathEventLocation location, PathEvent anchor) { return Add(m.Write(), location, anchor); }

        public PathEvent AppendLinearMotion(PathLinearMotion m) { XElement e = m.Write(); element.Add(e); return PathEvent.Of(e); }
        public PathEvent AppendCircularMotion(PathCircularMotion m) { return AppendLinearMotion(m); }
        public PathEvent AppendHelixMotion(PathHelixMotion m) { return AppendLinearMotion(m); }
        public PathEvent AppendUde(string name) { XElement e = new XElement("ude", new XAttribute("name", name)); element.Add(e); return PathEvent.Of(e); }

        public void DeleteOneEvent(PathEvent e) { if (e.Element.Parent == element) e.Remove(); }

        /// <summary>Moves the event before or after the anchor; the event keeps its handle.</summary>
        public void MoveEvent(PathEvent e, CamPathToolpathEventLocation location, PathEvent anchor)
        {
            e.Element.Remove();
            Add(e.Element, location, anchor);
        }
    }

    public partial class CAMObject
    {
        /// <summary>True when the object holds a path with at least one event.</summary>
        public bool AskPathExists() { XElement p = Element.Element("path"); return p != null && p.HasElements; }
    }

    public partial class Operation
    {
        public Path GetPath()
        {
            XElement p = Element.Element("path");
            if (p == null) { p = new XElement("path"); Element.Add(p); }
            return p.Annotation<Path>() ?? AddPath(p);
        }

        static Path AddPath(XElement p) { Path path = new Path(p); p.AddAnnotation(path); return path; }

        public double GetToolpathTime() { return GetDouble("time"); }
        public void SetToolpathTime(double time) { Set("time", time); }

        public bool GougeCheckStatus { get { return GetBool("gougechecked"); } }
        public GougeCheckResults GougeCheckResults { get { return new GougeCheckResults { NumberGouges = GetInt("gouges") }; } }
    }

    public partial class GougeCheckResults : TransientObject
    {
        public int NumberGouges { get; internal set; }
    }

    /// <summary>The gouge check: NX finds the gouges from geometry; here Commit marks the stored count as checked.</summary>
    public partial class GougeCheckBuilder : Builder
    {
        readonly CAMObject[] objects;
        internal GougeCheckBuilder(CAMObject[] objects) { this.objects = objects; }
        public bool StopWhenLimitReached { get; set; }
        public bool PauseOnFirstGouge { get; set; }
        public override NXObject Commit()
        {
            foreach (CAMObject o in objects) if (o is Operation) o.Set("gougechecked", "1");
            return null;
        }
    }

    public partial class CAMSetup
    {
        public GougeCheckBuilder CreateGougeCheckBuilder(CAMObject[] objects) { return new GougeCheckBuilder(objects); }
    }
}

namespace NXOpen.CAM
{
    /// <summary>The session's CAM side: how paths are shown.</summary>
    public partial class CAMSession
    {
        public PathDisplay PathDisplay { get; } = new PathDisplay();
    }

    public partial class PathDisplay
    {
        public bool ShowNoncutting { get; set; } = true;
        /// <summary>NX redraws the object's path; here nothing is drawn.</summary>
        public void ShowToolPath(CAMObject camObject) { }
    }
}

namespace NXOpen
{
    public partial class Session
    {
        NXOpen.CAM.CAMSession camSession;
        public NXOpen.CAM.CAMSession CAMSession { get { return camSession ?? (camSession = new NXOpen.CAM.CAMSession()); } }
    }
}
