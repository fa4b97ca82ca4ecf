/*
 * Sets up the shared coordinate-update rule for the PointSource element, with XCoord and YCoord as
 * its coordinate fields.
 */
using FOG.Project.Objects.Synchronization.Rules;
using JetBrains.Annotations;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7UpdatePointSourceCoordinatesRule : UpdateCoordinatesRule
    {
        [NotNull]
        public override string ElementName => "PointSource";

        [NotNull]
        public override string XFieldName => "XCoord";

        [NotNull]
        public override string YFieldName => "YCoord";
    }
}
