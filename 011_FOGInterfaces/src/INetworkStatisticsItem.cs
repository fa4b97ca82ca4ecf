/*
 * Collects statistics from a structure, or from its selection, as name-to-value dictionaries. It
 * also holds a result, result name, message and recalculation flag.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface INetworkStatisticsItem
    {
        string Title { get; }

        IDictionary<string, object> CollectStatisticsData(IFogStructure structure);
        IDictionary<string, object> CollectStatisticsDataForSelection(IFogStructure structure);

        int Result { get; set; }
        string ResultName { get; }

        bool NeedRecalculate { get; set; }
        string Message { get; set; }
    }
}
