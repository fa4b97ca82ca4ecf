/*
 * Abstract object validator that adds no behaviour beyond its base.
 */
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    public abstract class FogCustomDependencyValidator : FogObjectValidator
    {
        protected FogCustomDependencyValidator(IFogProject project) : base(project)
        {
        }
    }
}
