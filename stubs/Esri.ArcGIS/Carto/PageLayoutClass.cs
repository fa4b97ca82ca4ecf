// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (PageLayoutClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>The layout view: a page with graphics.</summary>
    public class PageLayoutClass : MapClass, IPageLayout
    {
        public IPage Page { get; } = new PageClass();
    }
}
