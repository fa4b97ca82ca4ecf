/*
 * Refuses to set a network element's planning state to out of service or filled while rows of
 * other elements still point at it. Subclasses supply the element name, its planning-state field,
 * a map from each source element to the source field that holds the target's id, and a highlight
 * symbol. Validate checks one object by counting matching source rows, and stops at the first
 * source that has any. ValidateLayer does the same for the whole layer: it gathers the ids of all
 * inactive elements, collects those that some source row points at, and then filters and
 * symbolizes the given layer to show only them.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Carto;
 using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.InactiveNetworkElements
{
    /// <summary>
    /// Validates, if the object's status can be set to out of service or filled
    /// </summary>
    internal abstract class InactiveNetworkElementValidator : FogObjectValidator
    {
        protected abstract string ElementName { get; }
        protected abstract string PlanningStateFieldName { get; }
        /// <summary>
        /// The key is a source element name, and the value is the field in that source which stores
        /// the id of the element being validated.
        /// </summary>
        protected abstract Dictionary<string, string> ConnectionFieldNameByElementName { get; }
        protected abstract ISymbol Symbol { get; }

        public InactiveNetworkElementValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Registers this validator for the planning-state field of the element named by
            // ElementName.
            DeclareCanValidate(ElementName, PlanningStateFieldName);
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get
            {
                return Structure[ElementName];
            }
        }

        public override IFogValidationResult Validate(FOG.Interfaces.IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            // With InOperation as the fallback, a value that cannot be converted is treated as in
            // operation and passes. Only OutOfService and Filled go on to the source queries.
            PlanningState state = FogValuesConverter.ToEnum<PlanningState>(value, PlanningState.InOperation);
            if (state != PlanningState.OutOfService && state != PlanningState.Filled)
                return null;

            // The first source with an attached row returns a critical result, and the remaining
            // sources are not queried.
            foreach (string elementName in ConnectionFieldNameByElementName.Keys)
            {
                string fieldName = ConnectionFieldNameByElementName[elementName];
                if (AreSourcesAttached(elementName, fieldName, sender.ID))
                {
                    return new FOGValidationResult(
                        Properties.Resources.THERE_ARE_STILL_ELEMENTS_ASSIGNED, false,
                        FogValidationResultTypes.Critical, PlanningStateFieldName, value, sender);
                }
            }

            return null;
        }

        private bool AreSourcesAttached(string sourceElementName, string sourceConnectionFieldName, string targetId)
        {
            // True when at least one row of the source element has targetId in its connection
            // field; RowCount over the filtered table decides it.
            var sourceElement = Structure[sourceElementName];
            string whereClause = FogQueryConstructor.FieldEquals(sourceElement, sourceConnectionFieldName, targetId);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            return sourceElement.ESRITable.RowCount(queryFilter) > 0;
        }

        /// <summary>
        /// Returns the connection-field values of every source row whose field holds one of
        /// targetIds, which is the subset of targets that still have something attached. The set
        /// removes duplicates when several rows point at the same target.
        /// </summary>
        private HashSet<string> GetTargetIdsWithSourcesAttached(string sourceElementName,
                                                                string sourceConnectionFieldName,
                                                                IEnumerable<string> targetIds)
        {
            var sourceElement = Structure[sourceElementName];
            string whereClause = FogQueryConstructor.IdFieldInList(sourceElement, sourceConnectionFieldName, targetIds);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            var attachedElementIds = new HashSet<string>();

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(sourceElement, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var connectionFieldValue = sourceElement.GetRowValue<string>(row, sourceConnectionFieldName);
                    attachedElementIds.Add(connectionFieldValue);
                }
            }

            return attachedElementIds; // there are sources attached
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            // The bar is set up for a single step, and it is stepped only when invalid elements
            // are found.
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);

            IFogElement element = Structure[ElementName];

            var targetElementIds = new HashSet<string>();
            // Selects only the rows whose planning state is OutOfService or Filled, and fetches
            // just the id field and the state field.
            string whereClause = FogQueryConstructor.FieldInList(element, PlanningStateFieldName,
                                                                 new[] {(int) PlanningState.OutOfService, (int) PlanningState.Filled});
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(element, true, false, element.Fields.IDFieldName,
                                                   PlanningStateFieldName),
                whereClause
            );

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var targetId = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                    targetElementIds.Add(targetId);
                }
            }

            // When no element is inactive, the source queries are skipped and the result reports
            // zero.
            if (targetElementIds.Any())
            {
                var invalidElementIds = new HashSet<string>();
                foreach (string sourceElementName in ConnectionFieldNameByElementName.Keys)
                {
                    string sourceConnectionFieldName = ConnectionFieldNameByElementName[sourceElementName];
                    // The results of all sources are merged into one set, so a target referenced
                    // from two sources is counted once.
                    foreach (string attachedElementId in GetTargetIdsWithSourcesAttached(
                        sourceElementName, sourceConnectionFieldName, targetElementIds))
                    {
                        invalidElementIds.Add(attachedElementId);
                    }
                }

                if (invalidElementIds.Any())
                {
                    // The layer is limited to the invalid ids by a definition expression, given a
                    // simple renderer with the subclass symbol, and pointed at the element's
                    // feature class.
                    string definitionExpression = FogQueryConstructor.IdFieldInList(
                        element, element.Fields.IDFieldName, invalidElementIds);

                    ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionExpression;
                    featureLayer.Renderer = new SimpleRendererClass {Symbol = this.Symbol};
                    featureLayer.FeatureClass = element.ESRIFeatureClass;
                    
                    // Counts distinct targets, not attached rows. Example: P1 and P2 are out of
                    // service, two rows of one source and one row of another reference P1, so the
                    // set is {P1} and the count is 1.
                    int invalidElementsCount = invalidElementIds.Count;
                    progressBar.Step();

                    return new LayerValidationResult {AbleToValidate = true, InvalidItemsCount = invalidElementsCount};
                }
            }

            // Nothing on the layer is changed in this case, and AbleToValidate is true either way.
            return new LayerValidationResult {AbleToValidate = true, InvalidItemsCount = 0};
        }
    }
}
