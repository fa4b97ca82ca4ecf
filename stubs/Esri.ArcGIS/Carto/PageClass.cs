// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (PageClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>The layout's page: a letter-size sheet in inches, printable to its edges.</summary>
    public class PageClass : IPage
    {
        public IEnvelope PrintableBounds
        {
            get
            {
                IEnvelope bounds = new EnvelopeClass();
                bounds.PutCoords(0, 0, 8.5, 11);
                return bounds;
            }
        }
    }
}
