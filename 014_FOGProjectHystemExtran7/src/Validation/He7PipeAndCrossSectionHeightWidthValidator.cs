/*
 * Cross-object validator whose layer pass ignores the layer and progress bar, and always reports
 * the layer as validatable with zero invalid items.
 */
using ESRI.ArcGIS.Carto;
using FOG.Project.Validation;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation
{
    /// <summary>
    /// Validator is responsible for pipe and trapezoid cross section height.
    /// </summary>
    internal sealed class He7PipeAndCrossSectionHeightWidthValidator : FogCrossObjectGroupValidator
    {
        public He7PipeAndCrossSectionHeightWidthValidator(IFogProject project)
            : base(project)
        {
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar trackCancel)
        {
            // No rows are read, so InvalidItemsCount stays 0 for any layer.
            return new LayerValidationResult {AbleToValidate = true, InvalidItemsCount = 0};
        }
    }
}
