// Stand-in for NX Open's CAM layer: the orient geometry's MCS (from the <geometry class="mcs">
// element's origin and matrix attributes), copying an
// operation by the transform builder (the copy is the operation's element cloned, named
// NAME_COPY, NAME_COPY_1, ... and placed after it), moving and approving objects.
using System;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class OrientGeomBuilder : Builder
    {
        internal OrientGeomBuilder(NCGroup geometry) { Mcs = new CartesianCoordinateSystem(geometry.Element); }
        public CartesianCoordinateSystem Mcs { get; private set; }
    }

    public partial class MillOrientGeomBuilder : OrientGeomBuilder
    {
        internal MillOrientGeomBuilder(NCGroup geometry) : base(geometry) { }
    }

    public partial class OperationTransformBuilder : Builder
    {
        public enum Motion { Translate }
        public enum Result { Copy = 1 }

        readonly CAMObject[] objects;
        NXObject[] committed = new NXObject[0];
        internal OperationTransformBuilder(CAMObject[] objects) { this.objects = objects; }

        public Plane Plane { get; set; }
        public double DeltaXc { get; set; }
        public double DeltaYc { get; set; }
        public double DeltaZc { get; set; }
        public Motion MotionType { get; set; }
        public Result MoveCopyInstance { get; set; }
        public int NumOfCopyInstance { get; set; } = 1;

        /// <summary>Copy: each operation is cloned NumOfCopyInstance times after itself (a zero translate keeps its path as it is).</summary>
        protected override NXObject CommitObject()
        {
            if (MoveCopyInstance != Result.Copy) return null;
            var made = new System.Collections.Generic.List<NXObject>();
            foreach (CAMObject o in objects)
                for (int i = 0; i < NumOfCopyInstance; i++)
                {
                    XElement copy = CAMSetup.CopyOf(o);
                    o.Element.AddAfterSelf(copy);
                    made.Add(Model.Wrap(copy));
                }
            committed = made.ToArray();
            return committed.FirstOrDefault();
        }

        public override NXObject[] GetCommittedObjects() { return committed; }
    }

    public partial class CAMSetup
    {
        public enum Paste { Before, After, Inside }

        public ObjectsFeedsBuilder CreateObjectsFeedsBuilder(CAMObject[] objects) { return new ObjectsFeedsBuilder(objects); }
        public OperationTransformBuilder CreateOperationTransformBuilder(CAMObject[] objects) { return new OperationTransformBuilder(objects); }

        /// <summary>Moves the objects before, after or inside the group in the program view.</summary>
        public void MoveObjects(View view, CAMObject[] objects, CAMObject group, Paste paste)
        {
            foreach (CAMObject o in objects.Reverse())
            {
                o.Element.Remove();
                Place(o.Element, group, paste);
            }
        }

        static void Place(XElement e, CAMObject target, Paste paste)
        {
            if (paste == Paste.Before) target.Element.AddBeforeSelf(e);
            else if (paste == Paste.After) target.Element.AddAfterSelf(e);
            else target.Element.AddFirst(e);
        }

        /// <summary>A copy of the object's element named NAME_COPY, else NAME_COPY_1, NAME_COPY_2, ... (the first name free in the part).</summary>
        internal static XElement CopyOf(CAMObject o)
        {
            XElement copy = new XElement(o.Element);
            XElement root = o.Element.Document != null ? o.Element.Document.Root : o.Element.AncestorsAndSelf().Last();
            string name = o.Name + "_COPY";
            for (int n = 1; root.Descendants().Any(x => (string)x.Attribute("name") == name); n++) name = o.Name + "_COPY_" + n;
            copy.SetAttributeValue("name", name);
            return copy;
        }

        public void ApproveObjects(CAMObject[] objects) { foreach (CAMObject o in objects) o.Set("approved", "1"); }
    }
}
