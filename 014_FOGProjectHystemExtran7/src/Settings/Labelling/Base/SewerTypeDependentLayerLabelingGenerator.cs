/*
 * Base for label generators that split one layer's labels into one annotation class per sewer
 * system type: combined, storm, sanitary and unspecified, with codes 1, 2, 3 and 0. Callers first
 * pass a three-sewer labeling format to InitializeLabelingSettings. They then call
 * InitializeLayerBinding, which sets the target layer and type field and renames the types from
 * the field's coded-value domain. ConstructAnnotations then finds each type's existing class by
 * name, creates or updates it with a type-specific symbol, where clause and placement, and hands
 * the label expression to the subclass through ApplyLabelingExpressionToLabelingGroup.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;
using ThreeSewerSystemType = Evdania.Extran.Data.DataObjectsEnums.ThreeSewerSystemType;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    public abstract class SewerTypeDependentLayerLabelingGenerator : BaseLayerLabelingGenerator, ISewerTypeDependentLayerLabelingGenerator
    {
        /// <summary>
        /// Each generator owns its descriptions. Their names change when the domain is read, and
        /// ConstructAnnotations matches existing classes by these names.
        /// </summary>
        protected List<SewerSystemTypeDescription> SewerTypes = new List<SewerSystemTypeDescription>();

        protected SewerTypeDependentLayerLabelingGenerator()
        {
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Combined, 1));
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Storm, 2));
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Sanitary, 3));
            SewerTypes.Add(new SewerSystemTypeDescription(ThreeSewerSystemType.Unspecified, 0)
            {
                SewerTypeName = Resources.UNSPECIFIED_SEWER_TYPE
            });
        }
        public IThreeSewerSystemLabelingFormat ThreeSewerLabelingFormat
        {
            get { return (IThreeSewerSystemLabelingFormat)LabelingFormat; }
        }
        public override void InitializeLabelingSettings(ILabelExpression labelingExpression, ILabelingFormat labelingFormat)
        {
            // The format is rejected before the base stores it, which is what lets the cast in
            // ThreeSewerLabelingFormat succeed afterwards.
            if (!(labelingFormat is IThreeSewerSystemLabelingFormat))
            {
                throw new System.ArgumentException("Labeling format is not compatible with generator", "labelingFormat");
            }

            base.InitializeLabelingSettings(labelingExpression, labelingFormat);
        }

        public string TypeField { get; protected set; }

        public void InitializeLayerBinding(IFogElement targetElement, string typeField)
        {
            // The domain lookup reads TargetElement and TypeField, so it has to run after both
            // bindings are set.
            InitializeBaseLayerBinding(targetElement);
            TypeField = typeField;
            UpdatePipeTypeDescriptionsFromFieldDomain();
        }

        protected virtual void UpdatePipeTypeDescriptionsFromFieldDomain()
        {
            // Without a coded-value domain, the default names stay: the code as text, or the
            // resource name for the unspecified type.
            var pipeTypeDomain = TargetElement.Fields.FindESRIField(TypeField).Domain as ESRI.ArcGIS.Geodatabase.ICodedValueDomain;
            if (pipeTypeDomain == null)
            {
                return;
            }

            var sewerTypeValues = new Dictionary<int, string>();

            for (int i = 0; i < pipeTypeDomain.CodeCount; i++)
            {
                int val = System.Convert.ToInt32(pipeTypeDomain.get_Value(i));
                string name = pipeTypeDomain.get_Name(i);
                // Assigning through the indexer keeps the last name if the domain repeats a value,
                // instead of throwing.
                sewerTypeValues[val] = name;
            }

            // Example: a domain entry 2 → "Storm water" renames the code-2 description. Codes
            // missing from the domain keep their previous name.
            foreach (var sewerSystemTypeDescription in SewerTypes)
            {
                string valueName;
                if (sewerTypeValues.TryGetValue(sewerSystemTypeDescription.SewerTypeCode, out valueName))
                {
                    sewerSystemTypeDescription.SewerTypeName = valueName;
                }
            }
        }

        public override void ConstructAnnotations()
        {
            var annotationPropertiesCollection = (IAnnotateLayerPropertiesCollection2)TargetFeatureLayer.AnnotationProperties;

            // Every type's existing class is looked up before the collection is changed, so the
            // removals and additions below cannot affect the search.
            var annotationPropertiesPerType = new Dictionary<SewerSystemTypeDescription, IAnnotateLayerProperties>();
            foreach (var sewerType in SewerTypes)
            {
                var annotationProperties = GetExistingAnnotationPropertiesForSewerType(sewerType, annotationPropertiesCollection);
                annotationPropertiesPerType.Add(sewerType, annotationProperties);
            }

            // The where clauses use the layer-side field name, not the element's field name.
            var typeFieldName = TargetElement.Fields.FindESRILayerFieldName(TypeField);
            foreach (var sewerType in SewerTypes)
            {
                var annotationProperties = annotationPropertiesPerType[sewerType];
                var existingAnnotationProp = annotationProperties;

                // May replace the instance when the label engine kind has changed; a replaced
                // existing class is removed and its replacement is added to the collection.
                ConstructAnnotationForType(sewerType, typeFieldName, ref annotationProperties);

                // Only a new or replaced instance changes the collection, because an updated
                // existing class is already in it.
                if (!ReferenceEquals(existingAnnotationProp, annotationProperties))
                {
                    if (existingAnnotationProp != null)
                    {
                        annotationPropertiesCollection.Remove(existingAnnotationProp);
                    }
                    annotationPropertiesCollection.Add(annotationProperties);
                }
            }
        }

        private IAnnotateLayerProperties GetExistingAnnotationPropertiesForSewerType(SewerSystemTypeDescription sewerType, IAnnotateLayerPropertiesCollection2 annotationPropertiesCollection)
        {
            for (int i = 0; i < annotationPropertiesCollection.Count; i++)
            {
                IAnnotateLayerProperties existingAnnoProperties = annotationPropertiesCollection.get_Properties(i);
                // Matching is by class name, and the first match wins. If a type is later renamed
                // through the domain, the old-named class is left unmatched and a new class is
                // created beside it.
                if (existingAnnoProperties.Class == sewerType.SewerTypeName)
                {
                    return existingAnnoProperties;
                }
            }
            return null;
        }

        protected virtual void ConstructAnnotationForType(SewerSystemTypeDescription sewerType, string typeFieldName, ref IAnnotateLayerProperties annotationProperties)
        {
            // The focus map's annotation engine decides whether Maplex or standard label engine
            // properties are needed.
            bool isMaplex = ((ESRI.ArcGIS.ArcMapUI.IMxDocument)TargetElement.Structure.Application.Document).FocusMap.AnnotationEngine is ESRI.ArcGIS.Maplex.IMaplexAnnotateMap;
            ISewerSystemLabelingFormat labelingFormat = (ISewerSystemLabelingFormat)LabelingFormat;

            // A missing class, or one built for the other label engine, is recreated with a fresh
            // symbol. Otherwise only the symbol's color is updated, and the rest of the existing
            // symbol is left as it is.
            if (annotationProperties == null || (!isMaplex && annotationProperties is MaplexLabelEngineLayerPropertiesClass) || (isMaplex && annotationProperties is LabelEngineLayerPropertiesClass))
            {
                annotationProperties = isMaplex ? (IAnnotateLayerProperties)new MaplexLabelEngineLayerPropertiesClass() : new LabelEngineLayerPropertiesClass();
                var labelEngineProperties = (ILabelEngineLayerProperties)annotationProperties;
                labelEngineProperties.Symbol = labelingFormat.CreateTextSymbolForSubtype(sewerType, TargetElement);
            }
            else
            {
                ((ILabelEngineLayerProperties)annotationProperties).Symbol.Color = labelingFormat.CreateTextColorForSubtype(sewerType, TargetElement).Convert();
            }

            var newLabelEngineProperties = (ILabelEngineLayerProperties)annotationProperties;
            annotationProperties.Class = sewerType.SewerTypeName;

            // Example: field "SewerType" with code 2 gives "SewerType" = 2. Code 0 gives
            // "SewerType" IS NULL OR "SewerType" = 0, so features with no type fall into the
            // unspecified class.
            if (sewerType.SewerTypeCode != 0)
            {
                annotationProperties.WhereClause = string.Format("\"{0}\" = {1}", typeFieldName, sewerType.SewerTypeCode);
            }
            else
            {
                annotationProperties.WhereClause = string.Format("\"{0}\" IS NULL OR \"{1}\" = {2}", typeFieldName, typeFieldName, sewerType.SewerTypeCode);
            }

            annotationProperties.DisplayAnnotation = true;

            // Maplex classes get no placement settings here; only the standard engine's overposter
            // properties are set.
            if (!isMaplex)
            {
                var lineLabelPosition = newLabelEngineProperties.BasicOverposterLayerProperties.LineLabelPosition;
                // Every line placement option is cleared first, leaving only parallel, on-top and
                // in-line placement enabled.
                lineLabelPosition.ProduceCurvedLabels = lineLabelPosition.Right = lineLabelPosition.Perpendicular = lineLabelPosition.Left = lineLabelPosition.Horizontal = lineLabelPosition.AtStart = lineLabelPosition.AtEnd = lineLabelPosition.Above = lineLabelPosition.Below = false;
                lineLabelPosition.Parallel = lineLabelPosition.OnTop = lineLabelPosition.InLine = true;
                newLabelEngineProperties.BasicOverposterLayerProperties.LineLabelPosition = lineLabelPosition;

                if (TargetFeatureLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                {
                    var pointPlacementPriorities = newLabelEngineProperties.BasicOverposterLayerProperties.PointPlacementPriorities;
                    // Point layers get fixed priorities for all eight positions around the point.
                    pointPlacementPriorities.AboveLeft = pointPlacementPriorities.CenterLeft = pointPlacementPriorities.AboveCenter = 3;
                    pointPlacementPriorities.BelowCenter = pointPlacementPriorities.CenterRight = pointPlacementPriorities.BelowLeft = pointPlacementPriorities.AboveRight = 2;
                    pointPlacementPriorities.BelowRight = 1;
                    newLabelEngineProperties.BasicOverposterLayerProperties.PointPlacementPriorities = pointPlacementPriorities;
                }
            }

            var labelingExpression = LabelingExpression;
            // The subclass writes the expression text into this class's label engine properties.
            ApplyLabelingExpressionToLabelingGroup(newLabelEngineProperties, labelingExpression, TargetElement);
        }

        /// <summary>
        /// Pairs a sewer type with its stored code. The name starts as the code as text, e.g. "2",
        /// until the resource or the field domain replaces it.
        /// </summary>
        protected class SewerSystemTypeDescription : ISewerSystemTypeDescription
        {
            public SewerSystemTypeDescription(ThreeSewerSystemType sewerType, int sewerTypeCode)
            {
                this.SewerType = sewerType;
                this.SewerTypeCode = sewerTypeCode;
                this.SewerTypeName = sewerTypeCode.ToString();
            }

            public ThreeSewerSystemType SewerType { get; private set; }
            public int SewerTypeCode { get; private set; }
            public string SewerTypeName { get; set; }
        }
    }
}
