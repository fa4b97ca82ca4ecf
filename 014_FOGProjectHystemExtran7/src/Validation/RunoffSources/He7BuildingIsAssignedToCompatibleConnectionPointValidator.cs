/*
 * Checks that Building site areas are assigned to a compatible connection point by running the
 * inherited site-area check with Building as its element.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7BuildingIsAssignedToCompatibleConnectionPointValidator : He7SiteAreaIsAssignedToCompatibleConnectionPointValidator
    {
        public He7BuildingIsAssignedToCompatibleConnectionPointValidator(IFogProject project) : base(project)
        {
        }

        /// <summary>
        /// This element name selects which site-area element the inherited check applies to.
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return "Building";
            }
        }
    }
}
