// Stand-in for NX Open: the members 后处理程式单FORNX1926 calls beside CAM.sheet11.cs's operation
// builders, under the names this version's code gives them. No new part-file data: a generic
// operation builder, a hole feature set's features, and a 2.5D milling builder's cut
// volume read what CAM.sheet11.cs reads (the operation's attributes, <hole> and <member> elements).
namespace NXOpen.CAM
{
    public partial class OperationCollection
    {
        public OperationBuilder CreateOperationBuilder(CAMObject o) { return new OperationBuilder(o); }
    }

    public partial class VolumeBased25DMillingOperationBuilder
    {
        /// <summary>The geometry sets of the operation's element, as FaceMillingBuilder's wall geometry.</summary>
        public Geometry CutVolumeGeometry { get { return new Geometry(Owner.Element); } }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureSet
    {
        public Feature[] GetFeatures() { return new[] { GetFeature() }; }
    }
}
