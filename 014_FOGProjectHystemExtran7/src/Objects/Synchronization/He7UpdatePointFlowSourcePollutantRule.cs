/*
 * Links point sources to pollutants through PointSourcePollutants, matched by PointSourceID and
 * PollutantId. Each row the base rule inserts starts with a Concentration of 0.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdatePointFlowSourcePollutantRule : He7UpdateElementHavingPollutantRule
    {
        protected override string ElementName => "PointSource";
        protected override string ConnectingTableElementName => "PointSourcePollutants";
        protected override string ConnectingTableTargetItemFieldName => "PointSourceID";
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        protected override void FillRowBufferWithDefaults(IFogElement element, IRowBuffer rowBuffer)
        {
            ((IFogDataLayerSet)element).SetRowValue(rowBuffer, "Concentration", 0);
        }
    }
}
