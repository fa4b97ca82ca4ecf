/*
 * Wraps the MakeFeatureLayer tool so a feature class can be used by name in later geoprocessing
 * runs. It can also apply a selection taken from a query filter.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities.Quick.Geoprocessing;

namespace FOG.Common.Utilities.Quick
{
    public static class QuickHelper
    {

        public static IFeatureLayer ConvertToInternalFeatureLayer(FogQuickGeoprocessor geoprocessor,
            IFeatureClass featureClass, 
            string newName,
            IQueryFilter queryFilter)
        {


            // build feature layer --> only in-memory(!) layer possible for intersection gp tool
            var makeFeatureLayer = new MakeFeatureLayer
            {
                in_features = featureClass,
                out_layer = newName
            };

            // Runs with no progress bar; the tool creates the layer under newName.
            geoprocessor.Execute(makeFeatureLayer, null);

            // The layer just made is looked up again by name through GPUtilities to get it as an
            // IFeatureLayer.
            var result = (IFeatureLayer)((IGPUtilities2)new GPUtilitiesClass()).OpenFromString(newName);

            // With a filter, a new selection replaces any earlier one on the layer; with null, no
            // selection is made.
            if (queryFilter != null)
            {
                ((IFeatureSelection)result).SelectFeatures(queryFilter, 
                    esriSelectionResultEnum.esriSelectionResultNew, false);
            }

            return result;
        }
    }
}
