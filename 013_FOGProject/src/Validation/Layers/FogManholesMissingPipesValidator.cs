using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Defines validation used to find manholes that no pipe starts or ends at.
    /// </summary>
    public class FogManholesMissingPipesValidator : FogErrorLayerValidator
    {
        public FogManholesMissingPipesValidator(IFogStructure structure)
            : base(structure)
        { }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);

            var manholes = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            var pipes = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            var connectedIds = new HashSet<string>();
            foreach (var fieldName in new[] { StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID })
            {
                connectedIds.UnionWith(GdbUtils.GetValuesFromTable<string>(pipes.ESRITable, null, pipes.Fields.FindESRIIndex(fieldName), true)
                    .Where(id => !String.IsNullOrEmpty(id)));
            }

            // Without any pipe end every manhole is reported.
            string definitionQuery = connectedIds.Count == 0
                ? String.Empty
                : FogQueryConstructor.Or(
                    FogQueryConstructor.FieldIsNull(manholes, StructureConstants.Manholes.MANHOLE_ID),
                    FogQueryConstructor.IdFieldInList(manholes, StructureConstants.Manholes.MANHOLE_ID, connectedIds).Not());

            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionQuery;
            featureLayer.Renderer = new SimpleRendererClass();
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(
                esriSimpleMarkerStyle.esriSMSCircle, 10, GraphicalUtils.CreateColor(255, 0, 0), GraphicalUtils.CreateColor(0, 0, 0), 1);
            featureLayer.FeatureClass = manholes.ESRIFeatureClass;

            progressBar.Step();
            return new LayerValidationResult()
            {
                InvalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter("", definitionQuery)),
                AbleToValidate = true
            };
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure[StructureConstants.Manholes.ELEMENT_NAME]; }
        }
    }
}
