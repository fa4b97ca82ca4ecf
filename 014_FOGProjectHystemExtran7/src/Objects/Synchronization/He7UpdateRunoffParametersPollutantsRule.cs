/*
 * Supplies He7UpdateElementHavingPollutantRule with the names for RunoffParameters:
 * RunoffPollutants is the connecting table, and RunoffParamId and PollutantId are its link fields.
 */
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdateRunoffParametersPollutantsRule : He7UpdateElementHavingPollutantRule
    {
        [NotNull]
        protected override string ElementName => "RunoffParameters";

        [NotNull]
        protected override string ConnectingTableElementName => "RunoffPollutants";

        [NotNull]
        protected override string ConnectingTableTargetItemFieldName => "RunoffParamId";

        [NotNull]
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        protected override void FillRowBufferWithDefaults(
            [NotNull] IFogElement element,
            [NotNull] ESRI.ArcGIS.Geodatabase.IRowBuffer rowBuffer)
        {
            // Any connecting-table row filled through this hook gets zero in all ten
            // concentration, rate, erosion and pollution-potential fields.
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
