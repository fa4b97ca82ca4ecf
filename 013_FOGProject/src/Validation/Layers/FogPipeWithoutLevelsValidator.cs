using System;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Defines validation used to check if a pipe in service doesn't have start or end level.
    /// </summary>
    public class FogPipeWithoutLevelsValidator : FogErrorLayerValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogPipeWithoutLevelsValidator"/> class.
        /// </summary>
        /// <param name="structure">Modeling structure.</param>
        public FogPipeWithoutLevelsValidator(IFogStructure structure)
            : base(structure)
        { }

        /// <summary>
        /// Validates the layer.
        /// </summary>
        /// <param name="featureLayer">The layer is used to checking.</param>
        /// <param name="progressBar">The status bar to display progress.</param>
        /// <returns>Returns the results of validating if able to validate or not and count of errors.</returns>
        public override ILayerValidationResult ValidateLayer(ESRI.ArcGIS.Carto.IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);
            // Field names are looked up as ESRI names so the SQL below runs against the feature
            // class columns.
            var element = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            var fromStatus = element.Fields.FindESRIName(StructureConstants.Pipes.FROM_STATUS);
            var toStatus = element.Fields.FindESRIName(StructureConstants.Pipes.TO_STATUS);
            var toLevel = element.Fields.FindESRIName(StructureConstants.Pipes.TO_LEVEL);
            var fromLevel = element.Fields.FindESRIName(StructureConstants.Pipes.FROM_LEVEL);

            // A pipe is selected when either status is null or equals 3, or either level is null.
            // For example, statuses 1 and 1 with from level 12.5 and to level null are selected.
            string definitionQuery =
                String.Format(
                "({0} IS NULL) OR ({0}={1}) OR ({2} IS NULL) OR ({2}={1}) OR ({3} IS NULL) OR ({4} IS NULL)",
                fromStatus, (short)3, toStatus, fromLevel, toLevel
                );

            // With a structure type field configured, only rows where that field is 1 are kept.
            // The parentheses around the original query stop its ORs from escaping the AND.
            if (!String.IsNullOrEmpty(Structure.Network.ModelPipeStructureTypeFieldName))
            {
                var structureType = element.Fields.FindESRIName(Structure.Network.ModelPipeStructureTypeFieldName);
                definitionQuery = String.Format("({0} IS NOT NULL AND {1}=1) AND ({2})", structureType, structureType, definitionQuery);
            }

            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionQuery;

            featureLayer.Renderer = new SimpleRendererClass();
            (featureLayer.Renderer as ISimpleRenderer).Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 3, GraphicalUtils.CreateColor(184, 175, 55));
            // The feature class is assigned after the expression and renderer, and the count below
            // reuses the same query, so the reported count matches the features drawn.
            featureLayer.FeatureClass = element.ESRIFeatureClass;

            progressBar.Step();
            return new LayerValidationResult()
            {
                InvalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter("", definitionQuery)),
                AbleToValidate = true
            };
        }

        /// <summary>
        /// Gets the element validation layer is based on.
        /// </summary>
        /// <value>The element validation layer is based on.</value>
        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure[StructureConstants.Pipes.ELEMENT_NAME]; }
        }
    }
}
