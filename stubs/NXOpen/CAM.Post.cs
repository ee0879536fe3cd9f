// Stand-in for NX Open's CAM output: the postprocessor (NC text made from the operations' paths),
// the CLSF writer, tool paths as motions, operation parameters by UF index, feeds and notes.
// Part-file schema added here (see CAM.cs for <cam>, <program>, <tool>, <operation>):
//   <operation name= tool= geometry= method= rpm="3000" feed="1200" time="2.5" type= subtype=>
//     <param index="1041" value="3"/>      a UF parameter by index (int or double, from the text);
//                                          one not on the operation is looked for on its tool,
//                                          then its method; missing everywhere, the ask throws;
//                                          the tool number (1038) is the tool's number attribute
//     <note>first line</note>...           the operation's notes (ObjectNotes)
//     <path>                               the generated tool path (no <path>: none generated),
//       <motion type= shape= x= y= z= .../>  its motions and events: see CAM.Toolpath.cs
//     </path>
//   </operation>
//   <tool name= number="1" diameter="10" .../>
// rpm, feed and time default to 0; a motion's feed defaults to the operation's feed (rapids: none).
// NC text (PostprocessWithSetting): "%", "O0001 (<first object's name>)", "(POST <post name>)",
// then per operation "(<operation> <tool>)", "T<n> M06", "S<rpm> M03", a block per motion
// ("G0/G1/G2/G3 X.. Y.. Z.. [I.. J..] [F..]"), "M05", and at the end "M30", "%".
// CLSF text (OutputClsf): "TOOL PATH/<operation>,TOOL,<tool>", "LOADTL/<n>", "FEDRAT/MMPM,<feed>",
// "RAPID" before a rapid motion, a "GOTO/x,y,z,i,j,k" line per motion followed by the comment
// lines "$$ X: x Y: y Z: z" and "$$ Zz Z=z" (the Z in every form the releases' readers look for),
// and "END-OF-PATH".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class CAMSetup
    {
        public enum OutputUnits { Metric, PostDefined = 2 }
        public enum PostprocessSettingsOutputWarning { PostDefined = 2 }
        public enum PostprocessSettingsReviewTool { PostDefined = 2 }

        /// <summary>Whether NC points are the ball's centre; kept, the stand-in's tool tip and centre coincide.</summary>
        public bool OutputBallCenter { get; set; }

        /// <summary>
        /// Posts the objects (groups: their operations in program order) with the named postprocessor
        /// into outputFile: a block per motion of each operation's path.
        /// </summary>
        public void PostprocessWithSetting(CAMObject[] objects, string postName, string outputFile, OutputUnits units,
            PostprocessSettingsOutputWarning outputWarning, PostprocessSettingsReviewTool reviewTool)
        {
            List<Operation> opers = OperationsOf(objects);
            if (opers.Count == 0) throw new NXException(3515016, "No operations to postprocess");
            var nc = new StringBuilder();
            nc.AppendLine("%");
            nc.AppendLine("O0001 (" + objects[0].Name + ")");
            nc.AppendLine("(POST " + postName + ")");
            foreach (Operation op in opers)
            {
                if (!op.AskPathExists()) throw new NXException(3515017, "Operation " + op.Name + " has no tool path");
                NCGroup tool = op.GetParent(View.MachineTool);
                nc.AppendLine("(" + op.Name + " " + (tool == null ? "" : tool.Name) + ")");
                nc.AppendLine("T" + op.ToolNumber + " M06");
                nc.AppendLine("S" + F(op.GetDouble("rpm")) + " M03");
                string lastFeed = null;
                foreach (PathMotion m in op.GetPath().Motions)
                {
                    string g = m.MotionType == CamPathMotionType.Rapid ? "G0" : m.Shape == CamPathMotionShapeType.Linear ? "G1" : m.Direction == CamPathDir.Clockwise ? "G2" : "G3";
                    string line = g + " X" + F(m.EndPoint.X) + " Y" + F(m.EndPoint.Y) + " Z" + F(m.EndPoint.Z);
                    if (m.Shape != CamPathMotionShapeType.Linear) line += " I" + F(m.ArcCenter.X - m.StartPoint.X) + " J" + F(m.ArcCenter.Y - m.StartPoint.Y);
                    if (m.MotionType != CamPathMotionType.Rapid && F(m.Feed) != lastFeed) { lastFeed = F(m.Feed); line += " F" + lastFeed; }
                    nc.AppendLine(line);
                }
                nc.AppendLine("M05");
            }
            nc.AppendLine("M30");
            nc.AppendLine("%");
            File.WriteAllText(outputFile, nc.ToString(), Encoding.Default);
        }

        /// <summary>Writes the objects' paths as CLSF text into fileName.</summary>
        public void OutputClsf(CAMObject[] objects, string format, string fileName, OutputUnits units)
        {
            var cl = new StringBuilder();
            foreach (Operation op in OperationsOf(objects))
            {
                if (!op.AskPathExists()) continue;
                NCGroup tool = op.GetParent(View.MachineTool);
                cl.AppendLine("TOOL PATH/" + op.Name + ",TOOL," + (tool == null ? "" : tool.Name));
                cl.AppendLine("LOADTL/" + op.ToolNumber);
                cl.AppendLine("FEDRAT/MMPM," + F(op.GetDouble("feed")));
                foreach (PathMotion m in op.GetPath().Motions)
                {
                    if (m.MotionType == CamPathMotionType.Rapid) cl.AppendLine("RAPID");
                    Point3d p = m.EndPoint;
                    cl.AppendLine("GOTO/" + F(p.X) + "," + F(p.Y) + "," + F(p.Z) + ",0.0000000,0.0000000,1.0000000");
                    cl.AppendLine("$$ X: " + F(p.X) + " Y: " + F(p.Y) + " Z: " + F(p.Z));
                    cl.AppendLine("$$ Z" + F(p.Z) + " Z=" + F(p.Z));
                }
                cl.AppendLine("END-OF-PATH");
            }
            File.WriteAllText(fileName, cl.ToString());
        }

        /// <summary>Operations of the objects: a group gives all operations under it, in program order.</summary>
        internal static List<Operation> OperationsOf(IEnumerable<CAMObject> objects)
        {
            var list = new List<Operation>();
            foreach (CAMObject o in objects)
            {
                if (o is Operation) list.Add((Operation)o);
                else if (o != null) list.AddRange(o.Element.Descendants("operation").Select(e => (Operation)Model.Wrap(e)));
            }
            return list;
        }

        static string F(double d) { return d.ToString("0.0###", CultureInfo.InvariantCulture); }

        public ObjectsFeedsBuilder CreateFeedsBuilder(CAMObject[] objects) { return new ObjectsFeedsBuilder(objects); }
        public ObjectNotes CreateObjectNotes(CAMObject camObject) { return new ObjectNotes(camObject); }
    }

    public partial class CAMObject
    {
        public bool AskPathExists() { return Element.Element("path") != null; }

        /// <summary>The generated path; throws when none was generated, as NX does.</summary>
        public Path GetPath()
        {
            if (!AskPathExists()) throw new NXException(3515017, "No tool path for " + Name);
            return Path.Of(this, Element.Element("path"));
        }

        /// <summary>A UF parameter: on the object, else on its tool, then its method; a tool's number (1038) is its number attribute.</summary>
        internal string ParamText(int index)
        {
            string key = index.ToString(CultureInfo.InvariantCulture);
            foreach (XElement holder in ParamHolders())
            {
                if (index == 1038 && holder.Name == "tool" && holder.Attribute("number") != null) return (string)holder.Attribute("number");
                XElement p = holder.Elements("param").FirstOrDefault(x => (string)x.Attribute("index") == key);
                if (p != null) return (string)p.Attribute("value");
            }
            return null;
        }

        IEnumerable<XElement> ParamHolders()
        {
            yield return Element;
            Operation op = this as Operation;
            if (op == null) yield break;
            NCGroup tool = op.GetParent(CAMSetup.View.MachineTool);
            if (tool != null) yield return tool.Element;
            NCGroup method = op.GetParent(CAMSetup.View.MachineMethod);
            if (method != null) yield return method.Element;
        }
    }

    public partial class Operation
    {
        /// <summary>Machining time in minutes, as the part file records it.</summary>
        public double GetToolpathTime() { return GetDouble("time"); }

        internal int ToolNumber
        {
            get
            {
                string t = ParamText(1038);
                return t == null ? 0 : (int)Model.D(t);
            }
        }
    }

    /// <summary>Feeds and speeds of objects: the first object's rpm and feed attributes.</summary>
    public partial class ObjectsFeedsBuilder : Builder
    {
        internal ObjectsFeedsBuilder(CAMObject[] objects)
        {
            CAMObject first = objects.FirstOrDefault();
            FeedsBuilder = new FeedsBuilder(first);
        }

        public FeedsBuilder FeedsBuilder { get; private set; }
    }

    public partial class FeedsBuilder
    {
        internal FeedsBuilder(CAMObject owner)
        {
            SpindleRpmBuilder = new InheritableDoubleBuilder { Value = owner == null ? 0 : owner.GetDouble("rpm") };
            FeedCutBuilder = new InheritableFeedBuilder { Value = owner == null ? 0 : owner.GetDouble("feed") };
            FeedRapidBuilder = new InheritableFeedBuilder { Value = owner == null ? 0 : owner.GetDouble("rapid") };
        }

        public InheritableDoubleBuilder SpindleRpmBuilder { get; private set; }
        public InheritableFeedBuilder FeedCutBuilder { get; private set; }
        public InheritableFeedBuilder FeedRapidBuilder { get; private set; }
    }

    public partial class InheritableDoubleBuilder { public double Value { get; set; } }
    public partial class InheritableFeedBuilder { public double Value { get; set; } }

    /// <summary>An object's notes: its <note> elements.</summary>
    public partial class ObjectNotes : Builder
    {
        internal ObjectNotes(CAMObject owner) { Notes = new Notes(owner); }
        public Notes Notes { get; private set; }
    }

    public partial class Notes
    {
        readonly CAMObject owner;
        internal Notes(CAMObject owner) { this.owner = owner; }
        public string[] GetText() { return owner.Element.Elements("note").Select(e => e.Value).ToArray(); }
    }
}

namespace NXOpen.UF
{
    public partial class UFParam
    {
        static string Text(Tag tag, int index)
        {
            NXOpen.CAM.CAMObject o = Model.Get(tag) as NXOpen.CAM.CAMObject;
            string t = o == null ? null : o.ParamText(index);
            if (t == null) throw new NXException(515001, "Parameter " + index + " is not defined for this object");
            return t;
        }

        public void AskIntValue(Tag tag, int index, out int value) { value = (int)Model.D(Text(tag, index)); }
        public void AskDoubleValue(Tag tag, int index, out double value) { value = Model.D(Text(tag, index)); }
    }
}
