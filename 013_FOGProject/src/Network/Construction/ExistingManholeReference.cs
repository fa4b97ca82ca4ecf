using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Extension.Network
{
    /// <summary>
    /// A manhole that exists already: the new network connects to its feature instead of
    /// creating one, and it may serve as the prototype whose attributes new manholes copy.
    /// </summary>
    public class ExistingManholeReference : IExistingManholeReference, IManholeToCreateEdit
    {
        public ExistingManholeReference(IPoint location)
        {
            Location = location;
        }

        public IPoint Location { get; set; }

        public int FeatureOid { get; set; }

        public string FeatureId { get; set; }
    }
}
