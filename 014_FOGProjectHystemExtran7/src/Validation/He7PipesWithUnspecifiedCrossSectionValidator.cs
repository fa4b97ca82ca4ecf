/*
 * Builds a map layer of pipe features with a missing cross section and counts them. ValidateLayer
 * first builds a definition query from two parts. The first part keeps plain pipes only. The
 * second matches pipes whose cross section is null or Unspecified, or is a custom type with no
 * linked special cross section. The query is set on the layer, the layer is styled and bound to
 * the Pipe feature class, and the features matching the same query are counted. One progress step
 * covers the whole run.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation
{
    internal sealed class He7PipesWithUnspecifiedCrossSectionValidator : FogCrossObjectGroupValidator
    {
        public He7PipesWithUnspecifiedCrossSectionValidator(IFogProject project) : base(project)
        {
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            // The progress bar is set up for exactly one step, and the single Step call after the
            // count completes it.
            progressBar.Initialize(Common.Properties.Resources.MESSAGE_PREPARING, 1);

            IFogElement pipeElement = Structure["Pipe"];
            // A null StructureType counts as a plain pipe, so rows with no structure type are
            // still checked.
            string onlyPipeLinesString = FogQueryConstructor.FieldIsNullOrEquals(pipeElement, "StructureType",
                (int)HePipeStructureType.Pipe);
            // The custom cross-section types are turned into their integer codes because the query
            // compares numeric field values.
            IEnumerable<int> specialCrossSectionTypesAsIntegers =
                He7CrossSectionName.CustomCrossSectionTypes.Cast<He7StandardCrossSections>().Select(sectionType =>
                    (int) sectionType);
            // A custom type counts as specified only when a SpecialCrossSectionId is linked, so a
            // custom type with a null id is also reported.
            string pipesWithUnspecifiedCrossSectionQueryString = FogQueryConstructor.Or(
                FogQueryConstructor.FieldIsNullOrEquals(pipeElement, "CrossSectionType",
                (int)He7StandardCrossSections.Unspecified),
                FogQueryConstructor.And(
                FogQueryConstructor.NumericFieldInList(pipeElement, "CrossSectionType", specialCrossSectionTypesAsIntegers),
                FogQueryConstructor.FieldIsNull(pipeElement, "SpecialCrossSectionId")));

            string definitionQuery = FogQueryConstructor.And(onlyPipeLinesString,
                pipesWithUnspecifiedCrossSectionQueryString);
            ((IFeatureLayerDefinition) featureLayer).DefinitionExpression = definitionQuery;
            // The renderer has to be a SimpleRenderer before the cast below assigns its symbol.
            featureLayer.Renderer = new SimpleRenderer();
            // Solid orange line of width 5 with round joins, so the flagged pipes stand out.
            ICartographicLineSymbol lineSymbol =
                GraphicalUtils.CreateCartographicLineSymbol(
                    GraphicalUtils.CreateLineTemplateForSimpleStyle(esriSimpleLineStyle.esriSLSSolid), 5,
                    GraphicalUtils.CreateColor(255, 170, 0), false);
            lineSymbol.Join = esriLineJoinStyle.esriLJSRound;
            ((ISimpleRenderer) featureLayer.Renderer).Symbol = lineSymbol;
            featureLayer.FeatureClass = pipeElement.ESRIFeatureClass;
            // The count uses the same definitionQuery as the layer, so InvalidItemsCount matches
            // what the layer shows.
            int artifactsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass,
                GdbUtils.CreateQueryFilter(string.Empty, definitionQuery));

            progressBar.Step();

            return new LayerValidationResult
            {
                AbleToValidate = true,
                InvalidItemsCount = artifactsCount
            };
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get
            {
                return Structure["Pipe"];
            }
        }
    }
}
