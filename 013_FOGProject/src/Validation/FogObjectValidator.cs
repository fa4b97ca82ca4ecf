/*
 * Base for object and layer validators with default behaviour that subclasses override. Object
 * validation funnels through Validate, whose default null result counts as valid; layer validation
 * defaults to reporting that it cannot validate. A per-element set of field names, filled with
 * DeclareCanValidate and usually from Init, answers CanValidateElementField. Helpers give settings
 * and structure from the project, a lazily computed level tolerance, dotted qualified names and an
 * ArcObjects join-and-filter of a feature layer.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Settings;
using System;
using System.Collections.Generic;

namespace FOG.Project.Validation
{
    public abstract class FogObjectValidator : IFogValidator, IFogLayerValidator, IFogObjectValidator
    {
        protected FogObjectValidator(IFogProject project)
        {
            m_project = project;
            // Created before Init runs so overrides of Init can call DeclareCanValidate.
            m_validatableElementFields = new Dictionary<string, HashSet<string>>();
            LayerName = null;
            // Init is virtual and runs from this constructor, so an override executes before the
            // derived constructor body has set its own state.
            Init();
        }

        protected IFogStructure Structure => m_project.Structure;

        protected IFogSettingsManager Settings => m_project.ConfigurationManager.Extension.Options;

        protected virtual void Init()
        {
        }

        public virtual bool CanValidateElementField(string fogElementName, string fogFieldName)
        {
            // False both for an unknown element and for an element declared without this field.
            return m_validatableElementFields.ContainsKey(fogElementName) && m_validatableElementFields[fogElementName].Contains(fogFieldName);
        }

        #region IFogValidator Members

        public virtual IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            // Passes null additional values, so Validate overrides must cope with a null
            // dictionary.
            return Validate(sender, propertyName, value, null);
        }

        public virtual IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return null;
        }

        public IFogValidationResult ValidateWithPredefinedValues(IFogObject sender, string propertyName, object value, IFOGValuesDictionary predefinedValues)
        {
            return Validate(sender, propertyName, value, predefinedValues);
        }

        #endregion IFogValidator Members

        #region IFogLayerValidator members

        public string LayerName { get; set; }

        /// <summary>
        /// The default result reports no ability to validate and zero invalid items.
        /// </summary>
        public virtual ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            return new LayerValidationResult { AbleToValidate = false, InvalidItemsCount = 0 };
        }

        public virtual IFeatureLayer PrepareFeatureLayer()
        {
            return new FeatureLayer();
        }

        public virtual IFogElement ElementValidationLayerIsBasedOn => null;

        /// <summary>
        /// True when no backing element is given, which is the default.
        /// </summary>
        public bool IsLayerRequiringRecreate => ElementValidationLayerIsBasedOn == null;

        #endregion IFogLayerValidator members

        protected void DeclareCanValidate(string elementName, params string[] internalFieldNames)
        {
            // An element is registered even with no field names; CanValidateElementField still
            // returns false for all its fields.
            if (!m_validatableElementFields.TryGetValue(elementName, out HashSet<string> internalFields))
            {
                m_validatableElementFields[elementName] = internalFields = new HashSet<string>();
            }
            if (internalFieldNames != null)
            {
                foreach (string name in internalFieldNames)
                {
                    internalFields.Add(name);
                }
            }
        }

        protected double LevelEpsilon
        {
            get
            {
                // Computed on first use and cached: a precision of 3 digits gives 10^-3 = 0.001.
                // Later precision changes are not seen by this instance.
                if (!m_levelEpsilon.HasValue)
                {
                    int digits = FogPrecisionProvider.GetPrecision(Structure);
                    m_levelEpsilon = Math.Pow(10, -digits);
                }
                return m_levelEpsilon.Value;
            }
        }

        /// <summary>
        /// Joins with dots: A with B and C gives A.B.C, the dotted path form resolved through
        /// associated objects when dependencies are collected.
        /// </summary>
        protected string GetQualifiedName(string entityName, params string[] entityNames)
        {
            string name = entityName;
            if (entityNames.Length > 0)
            {
                foreach (var nameSection in entityNames)
                {
                    name += "." + nameSection;
                }
            }
            return name;
        }

        /// <summary>
        /// Exceptions from these element and field lookups are not caught by the try below.
        /// </summary>
        protected bool JoinAndFilterTables(IGeoFeatureLayer featureLayer, string mainElementName, string foreignFieldFogName, string secondTable, string keyFieldName, string filter)
        {
            IFogElement tableFrom = Structure[mainElementName];
            IFogElement tableTo = Structure[secondTable];
            IFogField tableFromField = tableFrom.Fields[foreignFieldFogName];
            IFogField tableToKeyField = tableTo.Fields[keyFieldName];
            try
            {
                IDisplayRelationshipClass joinLayer = (IDisplayRelationshipClass)featureLayer;
                IMemoryRelationshipClassFactory relationFactory = (IMemoryRelationshipClassFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriGeoDatabase.MemoryRelationshipClassFactory"));
                // The layer's feature class must be set first because the relationship below uses
                // it as the side holding the foreign field.
                featureLayer.FeatureClass = tableFrom.ESRIFeatureClass;
                // In-memory one-to-one relationship from the second table's key field to the main
                // table's foreign field, matched by their ESRI field names.
                IRelationshipClass relationshipClass = relationFactory.Open(
                    "relation",
                    tableTo.ESRIFeatureClass,
                    tableToKeyField.ESRIName,
                    featureLayer.FeatureClass,
                    tableFromField.ESRIName,
                    "Forwards",
                    "Backwards",
                    esriRelCardinality.esriRelCardinalityOneToOne);
                // A left outer join keeps main-table features that have no match; the definition
                // expression then limits the layer to the filter.
                joinLayer.DisplayRelationshipClass(relationshipClass, esriJoinType.esriLeftOuterJoin);
                ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = filter;
                return true;
            }
            catch (Exception)
            {
                // Any failure in building the join or setting the filter yields false instead of
                // an exception.
                return false;
            }
        }


        private readonly Dictionary<string, HashSet<string>> m_validatableElementFields;
        protected IFogProject m_project;
        private double? m_levelEpsilon;
    }
}
