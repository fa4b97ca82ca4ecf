/*
 * Applies the pollutant-link rule to runoff parameters. When a pollutant is saved, each
 * RunoffParameters item without a RunoffPollutants row for it gets one, linked through PollutantId
 * and RunoffParamId.
 */
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdatePollutantRuleRunoffParameters : He7UpdatePollutantRule
    {
        [NotNull]
        protected override string TargetElementName => "RunoffParameters";

        [NotNull]
        protected override string ConnectingTableElementName => "RunoffPollutants";

        [NotNull]
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        [NotNull]
        protected override string ConnectingTableTargetItemFieldName => "RunoffParamId";

        protected override void FillRowBufferWithDefaults(
            [NotNull] IFogElement element,
            [NotNull] ESRI.ArcGIS.Geodatabase.IRowBuffer rowBuffer)
        {
            // All ten concentration, rate and pollution-potential fields of a new link row start
            // at zero, so the row is complete before anyone enters real values.
            element.SetRowValue(rowBuffer, "ConcentrationDry", 0);
            element.SetRowValue(rowBuffer, "ConcentrationRain", 0);
            element.SetRowValue(rowBuffer, "ConcentrationRainCat1", 0);
            element.SetRowValue(rowBuffer, "ConcentrationRainCat2", 0);
            element.SetRowValue(rowBuffer, "ConcentrationRainCat3", 0);
            element.SetRowValue(rowBuffer, "AccumulationRate", 0);
            element.SetRowValue(rowBuffer, "ErosionRate", 0);
            element.SetRowValue(rowBuffer, "PollutantErosion", 0);
            element.SetRowValue(rowBuffer, "PollutionPotentialStart", 0);
            element.SetRowValue(rowBuffer, "PollutionPotentialMax", 0);
        }
    }
}
