/*
 * Splits a manhole to be created into a readable location, an indexed reference and a write-only
 * location.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IManholeToCreate
    {
        IPoint Location { get; }
    }

    public interface IManholeToCreateReference : IManholeToCreate
    {
        int CollectionIndex { get; set; }
    }

    public interface IManholeToCreateEdit
    {
        IPoint Location { set; }
    }
}
