// Stand-in for NX Open's CAM layer. The part file's <cam> element holds one <view> per navigator
// view (program, machine, geometry, method); groups nest as <program>, <machine>, <geometry>
// (class="mcs" for an orient geometry) and <method> elements, tools as <tool>, and operations as
// <operation> under their program group, naming their tool, geometry and method by attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    public partial class Part
    {
        NXOpen.CAM.CAMSetup camSetup;

        /// <summary>The part's CAM setup; null when the part has no <cam> element.</summary>
        public NXOpen.CAM.CAMSetup CAMSetup
        {
            get
            {
                if (camSetup == null && Document.Root.Element("cam") != null) camSetup = new NXOpen.CAM.CAMSetup(Document.Root.Element("cam"));
                return camSetup;
            }
        }
    }

    public static partial class Model
    {
        static Model()
        {
            Kinds["program"] = e => new NXOpen.CAM.NCGroup(e);
            Kinds["machine"] = e => new NXOpen.CAM.NCGroup(e);
            Kinds["method"] = e => new NXOpen.CAM.Method(e);
            Kinds["geometry"] = e => new NXOpen.CAM.FeatureGeometry(e);
            Kinds["geometry:mcs"] = e => new NXOpen.CAM.OrientGeometry(e);
            Kinds["tool"] = e => new NXOpen.CAM.Tool(e);
            Kinds["operation"] = e => new NXOpen.CAM.Operation(e);
            RegisterGeometry();
        }
    }
}

namespace NXOpen.CAM
{
    public partial class CAMSetup : NXObject
    {
        public enum View { ProgramOrder, MachineTool, Geometry, MachineMethod }

        internal CAMSetup(XElement cam) : base(cam)
        {
            CAMGroupCollection = new NCGroupCollection(this);
            CAMOperationCollection = new OperationCollection();
        }

        public NCGroupCollection CAMGroupCollection { get; private set; }
        public OperationCollection CAMOperationCollection { get; private set; }

        internal XElement ViewRoot(View view)
        {
            string name = view == View.ProgramOrder ? "program" : view == View.MachineTool ? "machine" : view == View.Geometry ? "geometry" : "method";
            XElement v = Element.Elements("view").FirstOrDefault(x => (string)x.Attribute("name") == name);
            if (v == null) { v = new XElement("view", new XAttribute("name", name)); Element.Add(v); }
            return v;
        }

        internal IEnumerable<XElement> All { get { return Element.Descendants().Where(e => e.Name != "view" && e.Attribute("name") != null); } }

        public bool IsGroup(CAMObject obj) { return obj is NCGroup; }
        public bool IsOperation(CAMObject obj) { return obj is Operation; }

        /// <summary>The top group of a view (NC_PROGRAM, GENERIC_MACHINE, GEOMETRY, METHOD).</summary>
        public NCGroup GetRoot(View view) { return Model.Wrap(ViewRoot(view).Elements().FirstOrDefault()) as NCGroup; }
    }

    public partial class CAMObject : NXObject
    {
        public CAMObject(XElement e) : base(e) { }

        internal CAMSetup Setup { get { return ((Part)OwningPart).CAMSetup; } }
    }

    public partial class NCGroup : CAMObject
    {
        public NCGroup(XElement e) : base(e) { }

        /// <summary>The group's direct members in its view: child elements, and operations that name it.</summary>
        public CAMObject[] GetMembers()
        {
            var members = Element.Elements().Where(x => x.Attribute("name") != null).Select(x => (CAMObject)Model.Wrap(x)).ToList();
            string role = Element.Name == "tool" ? "tool" : Element.Name == "geometry" ? "geometry" : Element.Name == "method" ? "method" : null;
            if (role != null)
                members.AddRange(Setup.ViewRoot(CAMSetup.View.ProgramOrder).Descendants("operation")
                    .Where(o => (string)o.Attribute(role) == Name).Select(o => (CAMObject)Model.Wrap(o)));
            return members.ToArray();
        }
    }

    public partial class Method : NCGroup { public Method(XElement e) : base(e) { } }
    public partial class FeatureGeometry : NCGroup { public FeatureGeometry(XElement e) : base(e) { } }
    public partial class OrientGeometry : NCGroup { public OrientGeometry(XElement e) : base(e) { } }
    public partial class Tool : NCGroup { public Tool(XElement e) : base(e) { } }

    public partial class Operation : CAMObject
    {
        public Operation(XElement e) : base(e) { }

        /// <summary>The operation's parent in a view: its program group, or the tool, geometry or method it names.</summary>
        public NCGroup GetParent(CAMSetup.View view)
        {
            if (view == CAMSetup.View.ProgramOrder) return (NCGroup)Model.Wrap(Element.Parent);
            string role = view == CAMSetup.View.MachineTool ? "tool" : view == CAMSetup.View.Geometry ? "geometry" : "method";
            string name = Get(role);
            if (name == null) return null;
            return (NCGroup)Model.Wrap(Setup.ViewRoot(view).Descendants().FirstOrDefault(x => (string)x.Attribute("name") == name));
        }
    }

    public partial class NCGroupCollection
    {
        public enum UseDefaultName { False }

        readonly CAMSetup setup;
        internal NCGroupCollection(CAMSetup setup) { this.setup = setup; }

        public NCGroup FindObject(string name)
        {
            XElement e = setup.All.FirstOrDefault(x => x.Name != "operation" && (string)x.Attribute("name") == name);
            if (e == null) throw new NXException(3515000, "No object found with this name: " + name);
            return (NCGroup)Model.Wrap(e);
        }

        /// <summary>Creates a program group under parent, from the template type and subtype.</summary>
        public NCGroup CreateProgram(NCGroup parent, string typeName, string subtypeName, UseDefaultName useDefault, string newName)
        {
            XElement e = new XElement("program", new XAttribute("name", newName), new XAttribute("template", typeName + "/" + subtypeName));
            parent.Element.Add(e);
            return (NCGroup)Model.Wrap(e);
        }
    }

    public partial class OperationCollection { }
}
