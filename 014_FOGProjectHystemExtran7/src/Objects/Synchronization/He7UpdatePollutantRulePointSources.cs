/*
 * Applies the pollutant-link rule to point sources. When a pollutant is saved, each PointSource
 * without a PointSourcePollutants row for it gets one, linked through PollutantId and
 * PointSourceID, with Concentration starting at zero.
 */
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdatePollutantRulePointSources : He7UpdatePollutantRule
    {
        [NotNull]
        protected override string TargetElementName => "PointSource";

        [NotNull]
        protected override string ConnectingTableElementName => "PointSourcePollutants";

        [NotNull]
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        [NotNull]
        protected override string ConnectingTableTargetItemFieldName => "PointSourceID";

        protected override void FillRowBufferWithDefaults(
            [NotNull] IFogElement element,
            [NotNull] ESRI.ArcGIS.Geodatabase.IRowBuffer rowBuffer)
        {
            element.SetRowValue(rowBuffer, "Concentration", 0d);
        }
    }
}
