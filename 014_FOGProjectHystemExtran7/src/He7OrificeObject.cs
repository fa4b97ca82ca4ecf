/*
 * Defines an orifice record that belongs to a pipe: both constructors register the
 * orifice-specific properties through Initialize, and validation dependencies are built lazily and
 * cached. Each orifice is keyed by OrificeID, which mirrors the owning pipe's PipeID. Its bottom
 * line is tied for validation to the top status and top level of that pipe's manhole.
 */
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Objects;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7OrificeObject : He7PipeStructureObject
    {
        /// <summary>
        /// Wraps an existing geodatabase feature, while the other constructor builds a new object
        /// dependent on a parent object; both run the same Initialize, so the property set is
        /// identical either way.
        /// </summary>
        public He7OrificeObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public He7OrificeObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
          : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        protected override void Initialize()
        {
            // Secondary key whose value matches the Pipe group's PipeID, which links each orifice
            // to its pipe.
            AddProperty(new SecondaryKeyProperty("OrificeID",
                                                 FogObjectPropertyType.String,
                                                 "Pipe",
                                                 "PipeID"));

            AddProperty(new InternalProperty("Type",
                                        FogObjectPropertyType.Domain));

            AddProperty(new InternalProperty("Coefficient",
                                             FogObjectPropertyType.Double));

            AddProperty(new InternalProperty("BottomLine",
                                             FogObjectPropertyType.Double));

            AddProperty(new InternalProperty("NoReturnFlow",
                                             FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("TimeToOpenClose", FogObjectPropertyType.Double));

            AddProperty(new InternalProperty("CrossSectionType",
                                             FogObjectPropertyType.Domain));

            AddProperty(new InternalProperty("CrossSectionHeight",
                                             FogObjectPropertyType.Double));

            AddProperty(new InternalProperty("CrossSectionWidth",
                                             FogObjectPropertyType.Double));

            // The orifice properties are registered before the base class adds its own, and
            // InitReplacingNulls runs last, once the full property set exists.
            base.Initialize();
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl() { return new He7OrificeControl(this, Group.GroupName, Group.GroupFactory); }

        protected override global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IList<string>> GetParameterDependenciesForValidation()
        {
            // Built on the first call and cached in the field, so later calls return the same
            // dictionary, BottomLine entry included.
            if (m_parameterDependencies == null)
            {
                m_parameterDependencies = base.GetParameterDependenciesForValidation();

                // A change to the owning pipe's manhole TopStatus or TopLevel means BottomLine
                // must be validated again.
                AddDependencyForValidation(m_parameterDependencies, "BottomLine", new string[] { "Pipe.Manhole.TopStatus", "Pipe.Manhole.TopLevel" });
            }

            return m_parameterDependencies;
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return null;
        }
    }
}
