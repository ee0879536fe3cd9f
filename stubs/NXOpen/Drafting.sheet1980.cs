// Stand-in for NX Open: the members of the operation builders, orient geometry builder, gouge
// check and hole features that the 1980 program sheet calls beyond CAM.sheet11.cs (whose part-file
// data it reads: hole features as <hole><attribute title= value=/></hole> under an operation).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class OperationCollection
    {
        public OperationBuilder CreateBuilder(CAMObject o) { return new OperationBuilder(o); }
    }

    public partial class HoleMachiningBuilder
    {
        /// <summary>The operation's hole features.</summary>
        public FBM.FeatureGeometryBuilder Feature { get { return new FBM.FeatureGeometryBuilder(Owner.Element); } }
    }

    /// <summary>An MCS's builder writes its fixture offset back on Commit.</summary>
    public partial class OrientGeomBuilder
    {
        protected override NXObject CommitObject() { Mcs.Set("fixture", FixtureOffsetBuilder.Value); return null; }
    }

    public partial class CAMObject
    {
        /// <summary>The MCS groups above the object in the geometry view, nearest first; null when none.</summary>
        public OrientGeometry[] GetOrientGeometries()
        {
            Operation op = this as Operation;
            NCGroup g = op != null ? op.GetParent(CAMSetup.View.Geometry) : this as NCGroup;
            if (g == null) return null;
            OrientGeometry[] list = g.Element.AncestorsAndSelf().Select(Model.Wrap).OfType<OrientGeometry>().ToArray();
            return list.Length == 0 ? null : list;
        }
    }

    public partial class GougeCheckBuilder
    {
        public bool CheckXayBridge { get; set; }
        public bool CheckGougeAssembly { get; set; }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureGeometryBuilder
    {
        internal FeatureGeometryBuilder(XElement owner) { FeatureGeometry = new FeatureGeometry(owner); }
        public FeatureGeometry FeatureGeometry { get; private set; }
    }

    /// <summary>The hole features of an operation, as geometry sets (the feature geometry kind of CAM.FeatureGeometry).</summary>
    public partial class FeatureGeometry : NXOpen.CAM.FeatureGeometry
    {
        internal FeatureGeometry(XElement owner) : base(owner) { }
    }

    public partial class FeatureSet
    {
        public FeatureList ContainedFeatures { get { return new FeatureList(GetFeature()); } }
    }

    public partial class FeatureList
    {
        internal FeatureList(Feature f) { FirstElement = f; }
        public Feature FirstElement { get; private set; }
    }
}
