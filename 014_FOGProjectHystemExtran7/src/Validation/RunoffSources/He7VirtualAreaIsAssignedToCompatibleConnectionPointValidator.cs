/*
 * Applies the storm inlet and stormwater treatment checks of the site area base validator to the
 * VirtualArea element.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7VirtualAreaIsAssignedToCompatibleConnectionPointValidator : He7SiteAreaIsAssignedToCompatibleConnectionPointValidator
    {
        public He7VirtualAreaIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override string ElementName => "VirtualArea";
    }
}
