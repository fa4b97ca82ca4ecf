/*
 * Turns the live result layers of a layer manager into XML description objects. Each layer becomes
 * a dynamic or a standard layer description and takes its common fields from its full name. It
 * also gets a legend description carrying the break count and the three automatic-building flags.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.ResultLayers.ResultLayerDescription
{
    public class ResultLayersToResultLayerDescriptionConverter
    {
        public ResultLayersDescription ToDescription(IFOGResultLayerManager resultLayerManager)
        {
            var result = new ResultLayersDescription();

            // Layers are added in the order the manager's ResultLayers collection enumerates its
            // values.
            foreach (IFogResultLayerInfo layer in resultLayerManager.ResultLayers.Values)
            {
                result.ResultLayers.Add(ToDescription(layer));
            }

            return result;
        }

        private ResultLayerDescription ToDescription(IFogResultLayerInfo resultLayer)
        {
            ResultLayerDescription result;
            // Dynamic layers are checked first. Every other layer is cast to
            // IFogStandardResultLayerInfo, which throws InvalidCastException for a layer that
            // implements neither interface.
            if (resultLayer is IFOGDynamicResultLayerInfo)
            {
                var dynamicResultLayerInfo = (IFOGDynamicResultLayerInfo)resultLayer;
                // FeatureClassName is taken from the layer info here, because ReadFromFullName
                // does not set it.
                result = new DynamicResultLayerDescription()
                {
                    DynamicValueName = dynamicResultLayerInfo.DynamicValueName,
                    DynamicValueTypeCode = dynamicResultLayerInfo.DynamicValueCode,
                    FeatureClassName = dynamicResultLayerInfo.FeatureClassName,
                    IsLiveLinkValues = dynamicResultLayerInfo.IsLiveLinkValues,
                    UseAbsoluteValues = dynamicResultLayerInfo.UseAbsoluteValues
                };
            }
            else
            {
                var settingsResultLayerInfo = (IFogStandardResultLayerInfo)resultLayer;
                result = new StandardResultLayerDescription()
                {
                    DisplayFieldName = settingsResultLayerInfo.DisplayFieldName,
                    FeatureClassName = settingsResultLayerInfo.FeatureClassName,
                    TableName = settingsResultLayerInfo.TableName
                };
            }
            // Runs after the subtype is created and fills the shared name, description, category,
            // unit and visibility fields.
            result.ReadFromFullName(resultLayer.FullName);
            result.Legend = ToDescription(resultLayer.Legend);
            return result;
        }

        private LayerLegendDescription ToDescription(IFOGResultLayerLegend layerLegend)
        {
            LayerLegendDescription result;
            // Any legend that is not class-breaks is described as unique-values.
            if (layerLegend is IFOGClassBreaksResultLayerLegend)
            {
                var classBreaksLayerLegend = (IFOGClassBreaksResultLayerLegend)layerLegend;
                result = new ClassBreaksLayerLegendDescription()
                {
                    ClassBreaksAmount = classBreaksLayerLegend.ClassBreaksAmount
                };
            }
            else
            {
                result = new UniqueValuesLayerLegendDescription();
            }
            // Only these flags are carried over; the display field, labels, values and colors are
            // left unset.
            result.BuildColorRampAutomatically = layerLegend.BuildColorRampAutomatically;
            result.BuildRendererAutomatically = layerLegend.BuildRendererAutomatically;
            result.InheritSymbolsFromBaseClass = layerLegend.InheritSymbolsFromBaseClass;
            return result;
        }
    }
}
