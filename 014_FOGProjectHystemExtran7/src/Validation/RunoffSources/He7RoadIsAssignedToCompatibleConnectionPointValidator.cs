/*
 * Applies the storm inlet and stormwater treatment checks of the site area base validator to the
 * Road element.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7RoadIsAssignedToCompatibleConnectionPointValidator : He7SiteAreaIsAssignedToCompatibleConnectionPointValidator
    {
        public He7RoadIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override string ElementName => "Road";
    }
}
