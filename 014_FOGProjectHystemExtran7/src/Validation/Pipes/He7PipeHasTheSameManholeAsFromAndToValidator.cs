/*
 * Warns when a pipe's start manhole and end manhole are the same one, both for single edits and
 * for a whole-layer check. Validate compares FromManholeID and ToManholeID taken from the
 * collected values. The constructor links the two fields, so an edit to either end brings in the
 * other end's value. ValidateLayer styles the given layer, points it at the pipe feature class and
 * filters it with the field-equality query built by GetDefinitionQuery, then counts the matching
 * features.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;
using System;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// Проверка на трубы, у которых в качестве начального и конечного колодца выбран один и тот же колодец.
    /// </summary>
    internal class He7PipeHasTheSameManholeAsFromAndToValidator : FogSingleGroupValidator
    {
        public He7PipeHasTheSameManholeAsFromAndToValidator(IFogProject project)
            : base(project)
        {
            // Зависимости для Pipe.To и Pipe.From - они должны быть сделаны, собственно, здесь.
            AddDependencyForValidation("FromManholeID", "ToManholeID");
            // The dependency is registered in both directions, so a change to either end brings in
            // the other end's value.
            AddDependencyForValidation("ToManholeID", "FromManholeID");
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Pipe", "FromManholeID", "ToManholeID");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);

            if (additionalValues == null)
            {
                return null;
            }

            var manholeFrom = (string)additionalValues["FromManholeID"];
            var manholeTo = (string)additionalValues["ToManholeID"];

            // This is plain string equality, so two equal IDs, or two null IDs, yield the
            // non-blocking warning.
            if (manholeFrom == manholeTo)
            {
                return new FOGValidationResult(Resources.WARNING_THE_SAME_MANHOLE_IS_BOTH_FROM_AND_TO_KEEP_VALUE_QUESTION,
                    false, FogValidationResultTypes.Warning, propertyName, value, sender);
            }

            return null;
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            // Offending pipes are drawn as solid orange lines (255, 170, 0), five units wide, with
            // mitred joins.
            featureLayer.Renderer = new SimpleRendererClass();
            ICartographicLineSymbol cls = GraphicalUtils.CreateCartographicLineSymbol(
                GraphicalUtils.CreateLineTemplateForSimpleStyle(esriSimpleLineStyle.esriSLSSolid), 5,
                GraphicalUtils.CreateColor(255, 170, 0),
                false);
            cls.Join = esriLineJoinStyle.esriLJSMitre;
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = (ISymbol)cls;

            IFogElement pipesForValidation = Structure["Pipe"];
            featureLayer.FeatureClass = pipesForValidation.ESRIFeatureClass;
            string definitionQuery = GetDefinitionQuery();
            ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionQuery;

            // The count uses the same query as the layer definition, so the reported number
            // matches the features shown.
            var invalidItemsCount =
                GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter(String.Empty, definitionQuery));

            return new LayerValidationResult() { AbleToValidate = true, InvalidItemsCount = invalidItemsCount };
        }

        /// <summary>
        /// Names the pipe element as the source of the validation layer, which matches the feature
        /// class set in ValidateLayer.
        /// </summary>
        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure["Pipe"]; }
        }

        private string GetDefinitionQuery()
        {
            return FogQueryConstructor.FieldsAreEqual(Structure["Pipe"], "FromManholeID", "ToManholeID");
        }
    }
}
