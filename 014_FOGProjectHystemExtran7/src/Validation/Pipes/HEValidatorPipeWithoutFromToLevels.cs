using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// An object which implements a validation which checks that pipe has to level values
    /// </summary>
    public sealed class HEValidatorPipeWithoutFromToLevels : FogSingleGroupValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Pipes.HEValidatorPipeWithoutFromToLevels"/> class
        /// </summary>
        /// <param name="project">Project where validator belongs</param>
        public HEValidatorPipeWithoutFromToLevels(IFogProject project)
            : base(project)
        {
            // Changing either level or the structure type re-validates both levels.
            AddDependencyForValidation("FromLevel", "ToLevel", "StructureType");
            AddDependencyForValidation("ToLevel", "FromLevel", "StructureType");
        }

        #region IFogValidatorForObject Members

        /// <summary>
        /// Validates specified object
        /// </summary>
        /// <param name="sender">Modified object</param>
        /// <param name="propertyName">Modified property</param>
        /// <param name="value">Value of the modified property</param>
        /// <returns>Validation result</returns>
        public override IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            // Collect additional values for validation (if needed - it is possible to write own implementation
            // in inheritors)
            IFOGValuesDictionary additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value);
            // A missing structure type is treated as a normal pipe, which matches the null case in
            // the layer query.
            short structureType = additionalValues.GetShort("StructureType", (short)HePipeStructureType.Pipe);
            if ((propertyName == "FromLevel") || (propertyName == "ToLevel"))
            {
                if (structureType == (short)HePipeStructureType.Pipe)
                {
                    // Only normal pipes need levels; other structure types always pass.
                    if (!FogBaseValidator.IsLevelValid(FogValuesConverter.ToDouble(value)))
                    {
                        return new FOGValidationResult(Resources.WARNING_PIPE_WITHOUT_FROM_TO_LEVELS, false,
                            FogValidationResultTypes.Critical, propertyName, value, sender);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Validates given object
        /// </summary>
        /// <param name="featureLayer">Layer to validate</param>
        /// <param name="progressBar">Progress bar</param>
        /// <returns>Result contains invalid features count and flag indicating validator is able to validate</returns>
        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
			progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, 1);

			IFogElement pipesElement = Structure["Pipe"];

			string fromLevelFieldName = pipesElement.Fields.FindESRIName("FromLevel");
			string toLevelFieldName = pipesElement.Fields.FindESRIName("ToLevel");
            string structureTypeFieldName = pipesElement.Fields.FindESRIName("StructureType");

            // A null structure type counts as normal here, unlike the dimension check. A pipe is
            // flagged when either level is null.
            string defQuery = String.Format("(({0} IS NULL) OR ({0}={1})) AND (({2} IS NULL) OR ({3} IS NULL))", structureTypeFieldName, (short)HePipeStructureType.Pipe, fromLevelFieldName, toLevelFieldName);
            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = defQuery;

			// Show results
			featureLayer.Renderer = new SimpleRenderer();
			var lineSymbol = GraphicalUtils.CreateCartographicLineSymbol(
				GraphicalUtils.CreateLineTemplateForSimpleStyle(
					esriSimpleLineStyle.esriSLSSolid), 5, GraphicalUtils.CreateColor(255, 170, 0), false);
			lineSymbol.Join = esriLineJoinStyle.esriLJSRound;
			(featureLayer.Renderer as ISimpleRenderer).Symbol = lineSymbol;

			featureLayer.FeatureClass = pipesElement.ESRIFeatureClass;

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

        #region IFOGValidator Members

        /// <summary>
        /// Initializes validator
        /// </summary>
        protected override void Init()
        {
            // Unlike the level validator, base.Init is not called before declaring the properties.
            DeclareCanValidate("Pipe", "FromLevel", "ToLevel");
        }

        #endregion	
    }
}
