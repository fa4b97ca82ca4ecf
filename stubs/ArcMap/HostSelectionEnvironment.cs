// Stands in for the host's selection settings (ArcMap's SelectionEnvironment: ISelectionEnvironment).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ArcMap
{
    public class HostSelectionEnvironment : ISelectionEnvironment
    {
        /// <summary>As the host starts: a new selection replaces the old one.</summary>
        public esriSelectionResultEnum CombinationMethod { get; set; } = esriSelectionResultEnum.esriSelectionResultNew;

        /// <summary>The host's default search tolerance in pixels.</summary>
        public int SearchTolerance { get; set; } = 3;

        public IColor DefaultColor { get; set; } = new RgbColorClass();
    }
}
