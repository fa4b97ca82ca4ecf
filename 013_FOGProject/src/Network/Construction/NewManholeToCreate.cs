using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Extension.Network
{
    /// <summary>
    /// A new manhole placed at a point; the manhole constructor creates a feature for it.
    /// </summary>
    public class NewManholeToCreate : INewManholeToCreate, IManholeToCreateEdit
    {
        public NewManholeToCreate(IPoint location)
        {
            Location = location;
        }

        public IPoint Location { get; set; }
    }
}
