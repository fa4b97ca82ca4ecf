/*
 * A topology error definition that can be flagged as an exception. It takes error fixing
 * suggestions and returns one for a given correction strategy.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogTopologyError : IFogTopologyErrorDefinition
    {
        bool IsException { get; set; }

        IFogTopologyErrorFixingInfo GetErrorFixingSuggestion(IFogTopologyErrorCorrectionStrategy strategy);

        void AddErrorFixingSuggestion(IFogTopologyErrorFixingInfo errorFixingInfo);
    }
}
