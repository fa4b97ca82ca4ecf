using System;
using FOG.Common;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Common.Properties;

namespace FOG.Project.HystemExtran7.Validation
{
	/// <summary>
	/// An implementation of the <see cref="FogSingleGroupValidator"/>
	/// class which validates normal pipes that does not have 
	/// dimension values (if length is not defined and the pipeStructureType is normal
	/// the value should not be zero...)
	/// </summary>
    public sealed class HEValidatorPipesWithNoDimension : FogSingleGroupValidator
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FOG.Project.HystemExtran7.Validation.HEValidatorPipesWithNoDimension"/> class
		/// </summary>
		/// <param name="project">Project where vlidator is owned</param>
        public HEValidatorPipesWithNoDimension(IFogProject project)
			: base (project)
		{
		}
		#region IFogValidatorForLayer Members

		/// <summary>
		/// Validates given layer
		/// </summary>
		/// <param name="featureLayer">Layer to validate</param>
		/// <param name="progressBar">Progress bar</param>
		/// <returns>Result contains invalid features count and flag indicating validator is able to validate</returns>
		public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
		{
			// The layer check is one query, so the progress bar uses a single step.
			progressBar.Initialize(Resources.PROCESSING, 1);

			IFogElement pipesElement = Structure["Pipe"];

			string lengthFieldName = pipesElement.Fields.FindESRIName("Length");
			string diameterFieldName = pipesElement.Fields.FindESRIName("Diameter");
            string structureTypeFieldName = pipesElement.Fields.FindESRIName("StructureType");

            // Only pipes typed as normal are selected, so a null structure type never matches.
            // Length or diameter must be null or zero; for example, a length of 12 and a null
            // diameter is flagged.
            string defQuery = String.Format("({0} IS NOT NULL) AND ({0}={3}) AND (({1} IS NULL) OR ({1}=0) OR ({2} IS NULL) OR ({2}=0))", structureTypeFieldName, lengthFieldName, diameterFieldName, (short)HePipeStructureType.Pipe);
			((IFeatureLayerDefinition)featureLayer).DefinitionExpression = defQuery;

			// Show results
			featureLayer.Renderer = new SimpleRenderer();
			var lineSymbol = GraphicalUtils.CreateCartographicLineSymbol(
				GraphicalUtils.CreateLineTemplateForSimpleStyle(
					esriSimpleLineStyle.esriSLSSolid), 5, GraphicalUtils.CreateColor(255, 170, 0), false);
			lineSymbol.Join = esriLineJoinStyle.esriLJSRound;
			(featureLayer.Renderer as ISimpleRenderer).Symbol = lineSymbol;

			// The layer shows the real pipe class, filtered by the definition expression, not a
			// copy.
			featureLayer.FeatureClass = pipesElement.ESRIFeatureClass;

			// The count uses the same expression as the layer, so the reported number matches what
			// is drawn.
			int numberOfInvalidFeatures = GdbUtils.GetFeatureCount(featureLayer.FeatureClass,
				GdbUtils.CreateQueryFilter("", defQuery));

			progressBar.Step();

			return new LayerValidationResult()
			{
				AbleToValidate = true,
				InvalidItemsCount = numberOfInvalidFeatures
			};
		}

        /// <summary>
        /// Gets element which is associated with validator
        /// </summary>
        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure["Pipe"]; }
        }

		#endregion
	}
}
