/*
 * Sets up the shared coordinate-update rule for the Raingauge element, with the plain X and Y
 * fields as its coordinate fields.
 */
using FOG.Project.Objects.Synchronization.Rules;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdateRaingaugeCoordinatesRule : UpdateCoordinatesRule
    {
        [NotNull]
        public override string ElementName => "Raingauge";

        [NotNull]
        public override string XFieldName => "X";

        [NotNull]
        public override string YFieldName => "Y";
    }
}
