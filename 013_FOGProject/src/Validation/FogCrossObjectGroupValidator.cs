/*
 * Supplies the dependency lookup for dependency-based validators from a two-level table filled by
 * subclasses: object group name, then property name, then the names of other properties whose
 * values must be loaded with it. Subclasses register entries with AddDependencyForValidation, and
 * GetDependencies answers from that table when additional values are collected for validation.
 */
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.Validation
{
    public abstract class FogCrossObjectGroupValidator : FogDependencyBasedObjectValidator
    {
        protected FogCrossObjectGroupValidator(IFogProject project) : base(project)
        {
            ParametersDepencies = new Dictionary<string, ElementDependencies>();
        }

        private IDictionary<string, ElementDependencies> ParametersDepencies { get;  }

        /// <summary>
        /// Returns null when the object's group has no entry, but an empty list when the group is
        /// known and the property is not; both lead to no extra values being loaded. The list
        /// returned is the stored one, not a copy.
        /// </summary>
        protected override IList<string> GetDependencies(IFogObject fogObject, string propertyName)
        {
            ElementDependencies parameterDependencies;
            return ParametersDepencies.TryGetValue(fogObject.Group.GroupName, out parameterDependencies) 
                ? parameterDependencies.GetDependencyProperties(propertyName) 
                : null;
        }

        /// <summary>
        /// Registering the same element and property twice replaces the earlier dependency list
        /// rather than merging. Example: registering element X, property P with Q and R.S makes
        /// GetDependencies for an X object and P return Q and R.S, where the dotted name is read
        /// through associated objects.
        /// </summary>
        protected void AddDependencyForValidation(string elementName, string name, params string[] currentDependencies)
        {
            ElementDependencies dependencies;
            if (!ParametersDepencies.TryGetValue(elementName, out dependencies))
            {
                ParametersDepencies[elementName] = dependencies = new ElementDependencies(elementName);
            }
            ObjectPropertyDependencies parameterDependencies = new ObjectPropertyDependencies(name);
            // The params array is null only when a caller passes null explicitly; the property
            // then gets an empty list.
            if (currentDependencies != null)
            {
                parameterDependencies.DependentProperties.AddRange(currentDependencies);
            }
            dependencies.AddPropertyDependencies(parameterDependencies);
        }

        private class ObjectPropertyDependencies
        {
            public ObjectPropertyDependencies(string propertyName)
            {
                PropertyName = propertyName;
                DependentProperties = new List<string>();
            }
            public string PropertyName { get; private set; }
            public List<string> DependentProperties { get; private set; }
        }

        private class ElementDependencies
        {
            private readonly Dictionary<string, ObjectPropertyDependencies> m_propertyDependencies = new Dictionary<string, ObjectPropertyDependencies>();

            public ElementDependencies(string elementName)
            {
                ElementName = elementName;
            }
            public string ElementName { get; private set; }

            public void AddPropertyDependencies(ObjectPropertyDependencies propertyDependencies)
            {
                m_propertyDependencies[propertyDependencies.PropertyName] = propertyDependencies;
            }

            public IList<string> GetDependencyProperties(string propertyName)
            {
                m_propertyDependencies.TryGetValue(propertyName, out ObjectPropertyDependencies dependencies);
                if (dependencies == null)
                {
                    return new List<string>();
                }
                return dependencies.DependentProperties;
            }
        }
    }
}
