/*
 * Applies the pollutant-link rule to subcatchments. When a pollutant is saved, each Subcatchments
 * item without a SubcatchmentPollutants row for it gets one, linked through PollutantId and
 * SubcatchmentId, with Concentration starting at zero.
 */
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdatePollutantRuleSubcatchments : He7UpdatePollutantRule
    {
        [NotNull]
        protected override string TargetElementName => "Subcatchments";

        [NotNull]
        protected override string ConnectingTableElementName => "SubcatchmentPollutants";

        [NotNull]
        protected override string ConnectingTablePollutantFieldName => "PollutantId";

        [NotNull]
        protected override string ConnectingTableTargetItemFieldName => "SubcatchmentId";

        protected override void FillRowBufferWithDefaults(
            [NotNull] IFogElement element,
            [NotNull] ESRI.ArcGIS.Geodatabase.IRowBuffer rowBuffer)
        {
            element.SetRowValue(rowBuffer, "Concentration", 0d);
        }
    }
}
