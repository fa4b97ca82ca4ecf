using System;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Defines validation used to check if a pipe has rising flow.
    /// </summary>
    public class FogPipesWithRisingFlowValidation : FogErrorLayerValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogPipesWithRisingFlowValidation"/> class.
        /// </summary>
        /// <param name="structure">Modeling structure.</param>
        public FogPipesWithRisingFlowValidation(IFogStructure structure)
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
            // The progress bar has a single step, taken once the layer is configured.
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);
            var element = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            var fromLevel = element.Fields.FindESRIName(StructureConstants.Pipes.FROM_LEVEL);
            var toLevel = element.Fields.FindESRIName(StructureConstants.Pipes.TO_LEVEL);

            // The comparison is strict. From 10.0 and to 10.5 is selected, but equal levels are
            // not. Rows with a null level never match, because a comparison with NULL is not true
            // in SQL.
            string definitionQuery = String.Format("({0}<{1})", fromLevel, toLevel);

            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionQuery;

            featureLayer.Renderer = new SimpleRendererClass();
            (featureLayer.Renderer as ISimpleRenderer).Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 3, GraphicalUtils.CreateColor(66, 166, 189));
            featureLayer.FeatureClass = element.ESRIFeatureClass;

            progressBar.Step();
            return new LayerValidationResult()
            {
                InvalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter(string.Empty, definitionQuery)),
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
