/*
 * Supplies He7UpdateElementHavingPollutantRule with the names for Subcatchments:
 * SubcatchmentPollutants is the connecting table, and SubcatchmentId and PollutantId are its link
 * fields. Rows filled through FillRowBufferWithDefaults start with Concentration set to zero.
 */
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdateSubcatchmentPollutantRule : He7UpdateElementHavingPollutantRule
    {
        [NotNull]
        protected override string ElementName => "Subcatchments";

        [NotNull]
        protected override string ConnectingTableElementName => "SubcatchmentPollutants";

        [NotNull]
        protected override string ConnectingTableTargetItemFieldName => "SubcatchmentId";

        [NotNull]
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        protected override void FillRowBufferWithDefaults(
            [NotNull] IFogElement element,
            [NotNull] ESRI.ArcGIS.Geodatabase.IRowBuffer rowBuffer)
        {
            element.SetRowValue(rowBuffer, "Concentration", 0);
        }
    }
}
