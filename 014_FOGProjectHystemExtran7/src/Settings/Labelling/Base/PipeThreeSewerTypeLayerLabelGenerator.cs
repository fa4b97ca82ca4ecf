/*
 * Builds the VBScript label function for one sewer-type label class of a pipe layer. When the
 * label expression uses fields, the function takes those fields plus the pipe ID and StructureType
 * fields as arguments. Features whose structure type is null or a pipe get the full label, and any
 * other structure gets only its ID. When no fields are used, an empty function from the VBScript
 * engine is applied instead.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    internal class PipeThreeSewerTypeLayerLabelGenerator : SewerTypeDependentLayerLabelingGenerator
    {
        protected override void ApplyLabelingExpressionToLabelingGroup(ILabelEngineLayerProperties labelEngineProperties, ILabelExpression labelExpression, IFogElement targetElement)
        {
            var annotationFunction = new AnnotationVBScriptEngineClass()
            {
                UseCodedValue = false
            };
            labelEngineProperties.ExpressionParser = annotationFunction;
            // A non-simple expression makes the label engine treat Expression as a function body
            // rather than a plain field expression.
            labelEngineProperties.IsExpressionSimple = false;

            // The set drops duplicate names, so adding the ID and type fields below never repeats
            // a function argument.
            HashSet<string> fields = new HashSet<string>(CollectAllFieldUsagesInExpression(labelExpression));

            if (fields.Count > 0)
            {
                var pipeIdLabelField = GetQualifiedFieldName(targetElement, targetElement.Fields.IDField.InternalName);
                var typeLabelField = GetQualifiedFieldName(targetElement, "StructureType");

                fields.Add(pipeIdLabelField);
                fields.Add(typeLabelField);

                // Example: fields NAME, ID and StructureType give "[NAME], [ID], [StructureType]"
                // as the argument list, in set order.
                var combinedFieldName = string.Join(", ", fields.Select(fieldName => string.Format("[{0}]", fieldName)).ToArray());

                string functionText = string.Format("Function {0} ({1})", FIND_LABEL_FUNCTION_NAME, combinedFieldName) + System.Environment.NewLine;

                // The format specifier {1:d} writes the enum's numeric value, so the test compares
                // the field with the integer code of HePipeStructureType.Pipe.
                functionText += string.Format("If IsNull([{0}]) Or [{0}]={1:d} Then" + System.Environment.NewLine, typeLabelField, HePipeStructureType.Pipe);
                // Preparatory VBScript lines for subexpressions go before mylabel is assigned, and
                // only inside the pipe branch.
                foreach (var dependency in labelExpression.GetAllSubexpressionsRequiringPreparatoryVbCode(targetElement))
                {
                    functionText += dependency.GetPersonalPreparatoryVbExpression(targetElement) + System.Environment.NewLine;
                }

                functionText += "Dim mylabel" + System.Environment.NewLine;
                functionText += "mylabel = " + labelExpression.ToVbExpression(targetElement) + System.Environment.NewLine;
                functionText += "FindLabel = mylabel" + System.Environment.NewLine;

                functionText += "Else" + System.Environment.NewLine;
                // Structures other than pipes are labelled with the pipe ID field alone.
                functionText += "FindLabel = [" + pipeIdLabelField + "]" + System.Environment.NewLine;

                functionText += "End If" + System.Environment.NewLine;
                functionText += "End Function" + System.Environment.NewLine;

                labelEngineProperties.Expression = functionText;
            }
            else
            {
               labelEngineProperties.Expression = annotationFunction.CreateFunction(FIND_LABEL_FUNCTION_NAME, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// When the layer's IDisplayRelationshipClass has a relationship class set, the qualified
        /// name is returned. Otherwise the plain ESRI name is looked up.
        /// </summary>
        private string GetQualifiedFieldName(IFogElement element, string fogFieldName)
        {
            var featureLayer = element.ESRIFeatureLayer;
            if (featureLayer is IDisplayRelationshipClass && ((IDisplayRelationshipClass)featureLayer).RelationshipClass != null)
            {
                return element.Fields.GetQualifiedESRIName(fogFieldName);
            }
            return element.Fields.FindESRIName(fogFieldName);
        }
    }
}
