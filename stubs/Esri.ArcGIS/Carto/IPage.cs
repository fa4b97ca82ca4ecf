// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IPage).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IPage
    {
        IEnvelope PrintableBounds { get; }
    }
}
