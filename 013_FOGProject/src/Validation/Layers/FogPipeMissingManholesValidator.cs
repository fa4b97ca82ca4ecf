using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Defines validation used to find pipes whose start or end manhole is not set or does not
    /// exist. While editing, a manhole id that names no manhole gives a warning.
    /// </summary>
    public class FogPipeMissingManholesValidator : FogObjectValidator
    {
        public FogPipeMissingManholesValidator(IFogProject project)
            : base(project)
        { }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate(StructureConstants.Pipes.ELEMENT_NAME, StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID);
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            var manholeId = value as string;
            // An empty id is left to the layer check; only a named manhole that is missing is
            // reported while editing.
            if (String.IsNullOrEmpty(manholeId))
            {
                return null;
            }

            var manholes = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IQueryFilter filter = GdbUtils.CreateQueryFilter(String.Empty,
                FogQueryConstructor.FieldEquals(manholes, StructureConstants.Manholes.MANHOLE_ID, manholeId));
            int count = GdbUtils.GetRowCount(manholes.ESRITable, filter);
            CommonUtils.ReleaseComObject(filter);
            if (count > 0)
            {
                return null;
            }

            return new FOGValidationResult(string.Format(Resources.MANHOLE_DOES_NOT_EXIST_WARNING_TEMPLATE, Resources.MANHOLE, manholeId),
                false, FogValidationResultTypes.Warning, propertyName, value, sender);
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Resources.PROCESSING, 1);

            var manholes = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            var pipes = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            var manholeIds = GdbUtils.GetValuesFromTable<string>(manholes.ESRITable, null,
                manholes.Fields.FindESRIIndex(StructureConstants.Manholes.MANHOLE_ID), true)
                .Where(id => !String.IsNullOrEmpty(id)).Distinct().ToList();

            // A pipe is reported when either end is empty or names no existing manhole.
            var conditions = new List<string>();
            foreach (var fieldName in new[] { StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID })
            {
                conditions.Add(FogQueryConstructor.FieldIsNullOrEmpty(pipes, fieldName));
                if (manholeIds.Count > 0)
                {
                    conditions.Add(FogQueryConstructor.IdFieldInList(pipes, fieldName, manholeIds).Not());
                }
            }
            string definitionQuery = FogQueryConstructor.Or(conditions.ToArray());

            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionQuery;
            featureLayer.Renderer = new SimpleRendererClass();
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = GraphicalUtils.CreateSimpleLineSymbol(
                esriSimpleLineStyle.esriSLSSolid, 3, GraphicalUtils.CreateColor(255, 0, 0));
            featureLayer.FeatureClass = pipes.ESRIFeatureClass;

            progressBar.Step();
            return new LayerValidationResult()
            {
                InvalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter("", definitionQuery)),
                AbleToValidate = true
            };
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure[StructureConstants.Pipes.ELEMENT_NAME]; }
        }
    }
}
