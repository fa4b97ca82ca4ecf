using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Extension.Network
{
    /// <summary>
    /// Stands for a manhole already listed earlier in the same collection (by CollectionIndex), so
    /// that no second manhole is created at that place.
    /// </summary>
    public class ManholeToCreateReference : IManholeToCreateReference
    {
        public ManholeToCreateReference(IPoint location)
        {
            Location = location;
        }

        public IPoint Location { get; private set; }

        public int CollectionIndex { get; set; }
    }
}
