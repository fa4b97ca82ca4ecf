/*
 * A named correction strategy that carries a calculation spatial reference and two caches of
 * involved items. It adds fixing suggestions to a set of errors, given a progress bar, and creates
 * an IFogTopologyErrorCorrector that fixes single errors.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogTopologyErrorCorrectionStrategy
    {
        ISpatialReference CalculationSpatialReference { get; set; }
        IFogAreaCacheForTopology InvolvedFogAreasCacheForTopology { get; set; }
        IFogTopologyInvolvedItemsCache FogTopologyInvolvedItems { get; set; }
        void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar);

        string Name { get; }
        
        IFogTopologyErrorCorrector CreateErrorCorrector();
    }
}
