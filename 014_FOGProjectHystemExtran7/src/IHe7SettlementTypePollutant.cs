/*
 * Declares the pollutant values of a settlement type, linked through SettlementTypeName, with an
 * optional concentration and a time pattern id. Name is redeclared with new and is settable here.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    public interface IHe7SettlementTypePollutant : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable, IHe7CustomPollutantParameters
    {
        new string Name { get; set; }

        string Comment { get; set; }

        string SettlementTypeName { get; set; }

        double? Concentration { get; set; }

        string TimePatternId { get; set; }
    }
}
