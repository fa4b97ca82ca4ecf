using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Extension.Network
{
    /// <summary>
    /// A manhole that does not exist yet and is to be created at its location; it is moved through
    /// IManholeToCreateEdit until the manhole is constructed.
    /// </summary>
    public interface INewManholeToCreate : IManholeToCreate
    {
        /// <summary>
        /// Settable here, so the floating manhole follows the pointer.
        /// </summary>
        new IPoint Location { get; set; }
    }
}
