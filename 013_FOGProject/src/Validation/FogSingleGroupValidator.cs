using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Validation
{
    /// <summary>
    /// Class for validating, that object or element has value listed in specified in selected column in the single group of another element.
    /// </summary>
    public abstract class FogSingleGroupValidator : FogDependencyBasedObjectValidator
    {
        /// <summary>
        /// Base for validators whose parameters depend on other parameters; it starts with no
        /// dependencies registered.
        /// </summary>
        protected FogSingleGroupValidator(IFogProject project) : base(project)
        {
            ParametersDepencies = new Dictionary<string, IList<string>>();
        }

        /// <summary>
        /// Gets the validator's parameters and their value dependencies. The "current element field" is also a property, but is handled separately.
        /// </summary>
        /// <value>
        /// The validator's parameter dependencies.
        /// </value>
        protected virtual Dictionary<string, IList<string>> ParametersDepencies { get; private set; }

        /// <summary>
        /// Returns null when the property has no registered dependencies.
        /// </summary>
        protected override IList<string> GetDependencies(IFogObject fogObject, string propertyName)
        {
            IList<string> dependencyParams;
            ParametersDepencies.TryGetValue(propertyName, out dependencyParams);
            return dependencyParams;
        }
        /// <summary>
        /// A later call for the same name replaces its dependencies; a null array registers an
        /// empty list.
        /// </summary>
        protected void AddDependencyForValidation(string name, params string[] currentDependencies)
        {
            ParametersDepencies[name] = currentDependencies != null ? new List<string>(currentDependencies) : new List<string>();
        }
    }
}
