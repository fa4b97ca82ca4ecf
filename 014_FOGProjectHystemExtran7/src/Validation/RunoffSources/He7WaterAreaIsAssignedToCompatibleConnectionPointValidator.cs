/*
 * Applies the storm inlet and stormwater treatment checks of the site area base validator to the
 * Water element.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7WaterAreaIsAssignedToCompatibleConnectionPointValidator : He7SiteAreaIsAssignedToCompatibleConnectionPointValidator
    {
        public He7WaterAreaIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override string ElementName => "Water";
    }
}
