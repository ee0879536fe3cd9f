// Stand-in for NX Open's CAM tool path: an operation's path kept as events in the part file, that
// the tool path edit reads and edits and the postprocessor (CAM.Post.cs) writes out. Schema:
//   <operation name="CAV" tool="D10" geometry="WORKPIECE" rpm="3000" feed="1200" time="2.5" gouges="0">
//     <path>
//       <motion type="Rapid" shape="Linear" x="0" y="0" z="50"/>
//       <motion type="Engage" shape="Linear" x="0" y="0" z="-5" feed="0.1" unit="PerRevolution"/>
//       <motion type="Cut" shape="Circular" x="10" y="0" z="-5" cx="5" cy="0" cz="-5" i="0" j="0" k="1"
//               dir="Clockwise" [radius="5"]/>
//       <motion type="Cut" shape="Helix" ... (as Circular) revolutions="2"/>
//       <event type="Ude" name="coolant_on"/>        a non-motion event (LevelMarker|Ude|Cycle|System)
//     </path>
//   </operation>
// type: a CamPathMotionType name; x y z the end point, cx cy cz the arc centre, i j k its axis
// (default 0 0 1), radius defaults to the centre's distance to the end, revolutions to 1. feed on
// a motion is its own (custom) feed rate, with unit PerMinute (default) or PerRevolution; without
// feed a motion takes the operation's feed, rapids none (unit None). Each child of <path> is one
// event in path order; adding, deleting, moving and appending change the element list (an event
// keeps its element, so it stays the same event when moved), and Part.Save writes the edited path.
// On the operation: rpm is its spindle speed, time its tool path time (SetToolpathTime writes it),
// gouges the number of gouges its gouge check finds (stored data, no geometry kernel; the check's
// Commit marks it gougechecked="1").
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
    /// <summary>Numbered as the callers' casts read them ((CamPathMotionType)6 is an approach, 8 a departure, 10 a traversal).</summary>
    public enum CamPathMotionType
    {
        Undefined = 0, Rapid = 1, Engage = 2, Cut = 3, Retract = 4, FirstCut = 5, Approach = 6, Stepover = 7,
        Departure = 8, Return = 9, Traversal = 10,
        Traverse = Traversal, Firstcut = FirstCut,
        RAPID = Rapid, CUT = Cut, RETRACT = Retract, APPROACH = Approach, DEPARTED = Departure, ONTRAVERSAL = Traversal
    }

    public enum CamPathMotionShapeType { Undefined = 0, Linear = 1, Circular = 2, Helix = 3, Helical = Helix, Line = Linear, Arc = Circular, CircularIJK = Circular }
    public enum CamPathDir { Clockwise, CounterClockwise, FORWARD = CounterClockwise, Counterclockwise = CounterClockwise }
    public enum CamPathToolpathEventType { Motion, LevelMarker, Ude, Cycle, System, Level = LevelMarker }
    public enum CamPathToolpathEventLocation { Before = 0, After = 1, Startpoint = Before, Endpoint = After }
    public enum CamPathFeedUnitType { None = 0, PerMinute = 1, PerRevolution = 2, Inverse_Time = PerMinute, IPM = PerRevolution, PerRev = PerRevolution }

    /// <summary>One event of a path: a &lt;motion&gt; or &lt;event&gt; element of the operation's &lt;path&gt;.</summary>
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

    /// <summary>A motion's data, read from its event (StartPoint: the previous motion's end) or made new; the path changes only when it is added.</summary>
    public partial class PathMotion : TransientObject
    {
        internal Point3d StartPoint;
        public Point3d EndPoint { get; set; }
        public CamPathMotionType MotionType { get; set; } = CamPathMotionType.Cut;
        public bool IsCustomFeedrate { get; set; }
        internal double Feed;
        internal CamPathFeedUnitType FeedUnit = CamPathFeedUnitType.PerMinute;
        public Point3d ArcCenter { get; set; }
        public Vector3d ArcAxis { get; set; } = new Vector3d(0, 0, 1);
        public double ArcRadius { get; set; }
        public CamPathDir Direction { get; set; } = CamPathDir.CounterClockwise;
        public double NumberOfRevolutions { get; set; } = 1;

        internal CamPathMotionShapeType Shape { get { return this is PathHelixMotion ? CamPathMotionShapeType.Helix : this is PathCircularMotion ? CamPathMotionShapeType.Circular : CamPathMotionShapeType.Linear; } }

        public void GetFeedrate(out double value, out CamPathFeedUnitType unit) { value = Feed; unit = FeedUnit; }

        static readonly string[] typeNames = { "Undefined", "Rapid", "Engage", "Cut", "Retract", "FirstCut", "Approach", "Stepover", "Departure", "Return", "Traversal" };
        static double D(XElement e, string n, double fallback = 0) { XAttribute a = e.Attribute(n); return a == null ? fallback : Model.D(a.Value); }

        internal static PathMotion Read(XElement e, Point3d start, double operationFeed)
        {
            string shape = ((string)e.Attribute("shape") ?? "Linear").ToLowerInvariant();
            PathMotion m = shape == "helix" ? new PathHelixMotion() : shape == "circular" ? new PathCircularMotion() : new PathLinearMotion();
            CamPathMotionType type;
            m.MotionType = Enum.TryParse((string)e.Attribute("type") ?? "Cut", true, out type) ? type : CamPathMotionType.Cut;
            m.StartPoint = start;
            m.EndPoint = new Point3d(D(e, "x"), D(e, "y"), D(e, "z"));
            m.ArcCenter = new Point3d(D(e, "cx"), D(e, "cy"), D(e, "cz"));
            m.ArcAxis = new Vector3d(D(e, "i"), D(e, "j"), D(e, "k", 1));
            Vector3d r = new Vector3d(m.EndPoint.X - m.ArcCenter.X, m.EndPoint.Y - m.ArcCenter.Y, m.EndPoint.Z - m.ArcCenter.Z);
            m.ArcRadius = D(e, "radius", Math.Sqrt(r.X * r.X + r.Y * r.Y + r.Z * r.Z));
            m.Direction = string.Equals((string)e.Attribute("dir"), "Clockwise", StringComparison.OrdinalIgnoreCase) ? CamPathDir.Clockwise : CamPathDir.CounterClockwise;
            m.NumberOfRevolutions = D(e, "revolutions", 1);
            m.IsCustomFeedrate = e.Attribute("feed") != null;
            m.Feed = e.Attribute("feed") != null ? D(e, "feed") : m.MotionType == CamPathMotionType.Rapid ? 0 : operationFeed;
            CamPathFeedUnitType unit;
            m.FeedUnit = Enum.TryParse((string)e.Attribute("unit") ?? "", true, out unit) ? unit : m.Feed == 0 ? CamPathFeedUnitType.None : CamPathFeedUnitType.PerMinute;
            return m;
        }

        internal XElement Write()
        {
            XElement e = new XElement("motion", new XAttribute("type", typeNames[(int)MotionType]), new XAttribute("shape", Shape == CamPathMotionShapeType.Helix ? "Helix" : Shape == CamPathMotionShapeType.Circular ? "Circular" : "Linear"),
                new XAttribute("x", Model.S(EndPoint.X)), new XAttribute("y", Model.S(EndPoint.Y)), new XAttribute("z", Model.S(EndPoint.Z)));
            if (IsCustomFeedrate) e.Add(new XAttribute("feed", Model.S(Feed)), new XAttribute("unit", FeedUnit.ToString()));
            if (Shape == CamPathMotionShapeType.Linear) return e;
            e.Add(new XAttribute("cx", Model.S(ArcCenter.X)), new XAttribute("cy", Model.S(ArcCenter.Y)), new XAttribute("cz", Model.S(ArcCenter.Z)),
                new XAttribute("i", Model.S(ArcAxis.X)), new XAttribute("j", Model.S(ArcAxis.Y)), new XAttribute("k", Model.S(ArcAxis.Z)),
                new XAttribute("dir", Direction == CamPathDir.Clockwise ? "Clockwise" : "CounterClockwise"), new XAttribute("radius", Model.S(ArcRadius)));
            if (Shape == CamPathMotionShapeType.Helix) e.Add(new XAttribute("revolutions", Model.S(NumberOfRevolutions)));
            return e;
        }
    }

    public partial class PathLinearMotion : PathMotion { }
    public partial class PathCircularMotion : PathLinearMotion { }
    public partial class PathHelixMotion : PathCircularMotion { }

    public partial class Ude : TransientObject
    {
        public string UdeName { get; internal set; }
    }

    /// <summary>An operation's tool path: the events under its &lt;path&gt; element.</summary>
    public partial class Path : TransientObject
    {
        readonly CAMObject owner;
        readonly XElement element;
        Path(CAMObject owner, XElement pathElement) { this.owner = owner; element = pathElement; }

        /// <summary>The one Path of a &lt;path&gt; element.</summary>
        internal static Path Of(CAMObject owner, XElement pathElement)
        {
            Path p = pathElement.Annotation<Path>();
            if (p == null) { p = new Path(owner, pathElement); pathElement.AddAnnotation(p); }
            return p;
        }

        IEnumerable<XElement> EventElements { get { return element.Elements().Where(e => e.Name == "motion" || e.Name == "event"); } }

        /// <summary>The motions in path order, each starting where the one before ended.</summary>
        internal IEnumerable<PathMotion> Motions
        {
            get
            {
                Point3d at = new Point3d();
                foreach (XElement e in EventElements.Where(x => x.Name == "motion").ToList())
                {
                    PathMotion m = PathMotion.Read(e, at, owner.GetDouble("feed"));
                    at = m.EndPoint;
                    yield return m;
                }
            }
        }

        /// <summary>The index of the last event: callers visit events 0 through this number.</summary>
        public int NumberOfToolpathEvents { get { return EventElements.Count() - 1; } }

        /// <summary>The first event; null for an empty path.</summary>
        public PathEvent GetFirstEvent() { return PathEvent.Of(EventElements.FirstOrDefault()); }
        public PathEvent GetLastEvent() { return PathEvent.Of(EventElements.LastOrDefault()); }
        public bool IsLastEvent(PathEvent e) { return e.Element == EventElements.LastOrDefault(); }

        public CamPathToolpathEventType GetToolpathEventType(PathEvent e)
        {
            if (e.Element.Name == "motion") return CamPathToolpathEventType.Motion;
            CamPathToolpathEventType t;
            return Enum.TryParse((string)e.Element.Attribute("type") ?? "", true, out t) ? t : CamPathToolpathEventType.System;
        }

        public bool IsToolpathEventAMotion(PathEvent e, out CamPathMotionType motionType, out CamPathMotionShapeType shapeType)
        {
            motionType = CamPathMotionType.Undefined;
            shapeType = CamPathMotionShapeType.Undefined;
            if (e.Element.Name != "motion") return false;
            PathMotion m = Motion(e);
            motionType = m.MotionType;
            shapeType = m.Shape;
            return true;
        }

        PathMotion Motion(PathEvent e)
        {
            if (e.Element.Name != "motion") throw new NXException(3515018, "The event is not a motion");
            XElement prev = e.Element.ElementsBeforeSelf("motion").LastOrDefault();
            Point3d start = prev == null ? new Point3d() : PathMotion.Read(prev, new Point3d(), 0).EndPoint;
            return PathMotion.Read(e.Element, start, owner.GetDouble("feed"));
        }

        public PathLinearMotion GetLinearMotion(PathEvent e) { return (PathLinearMotion)Motion(e); }
        public PathCircularMotion GetCircularMotion(PathEvent e) { return (PathCircularMotion)Motion(e); }
        public PathHelixMotion GetHelixMotion(PathEvent e) { return (PathHelixMotion)Motion(e); }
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
        public PathEvent AppendUde(string name) { XElement e = new XElement("event", new XAttribute("type", "Ude"), new XAttribute("name", name)); element.Add(e); return PathEvent.Of(e); }

        public void DeleteOneEvent(PathEvent e) { if (e.Element.Parent == element) e.Remove(); }

        /// <summary>Moves the event before or after the anchor; the event stays the same event.</summary>
        public void MoveEvent(PathEvent e, CamPathToolpathEventLocation location, PathEvent anchor)
        {
            e.Element.Remove();
            Add(e.Element, location, anchor);
        }
    }

    public partial class Operation
    {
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
        protected override NXObject CommitObject()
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
