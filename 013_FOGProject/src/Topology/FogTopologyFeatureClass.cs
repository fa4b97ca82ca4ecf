using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Topology
{
    public class FogTopologyFeatureClass : IFogTopologyFeatureClass
    {
        /// <summary>
        /// Shared placeholder with no feature class, so every name lookup on it yields an empty
        /// string.
        /// </summary>
        public static readonly IFogTopologyFeatureClass Empty = new FogTopologyFeatureClass();

        /// <summary>
        /// Returns an empty string for a null argument.
        /// </summary>
        public static string GetFeatureClassName(IFogTopologyFeatureClass topologyFeatureClass)
        {
            if (topologyFeatureClass != null)
            {
                return GetFeatureClassName(topologyFeatureClass.FeatureClass);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the layer name shown in the map when a matching feature layer exists, and
        /// otherwise the dataset name. It returns an empty string when neither can be found or
        /// featureClass is null.
        /// </summary>
        public static string GetFeatureClassName(IFeatureClass featureClass)
        {
            if (featureClass != null)
            {
                // if there are layers (without layergroups, as added from a mxd)
                // find the according layer, and return the name of the layer (in TOC)
                IFeatureLayer layer = ApplicationContext.Current.DefaultMapContext.GetLayers(ArcMapLayerType.FeatureLayer)
                    .OfType<IFeatureLayer>()
                    .Where(l => l.Valid && l.FeatureClass != null)
                    .FirstOrDefault(l => GdbUtils.Equals(l.FeatureClass, featureClass));

                if (layer != null)
                {
                    // The first matching valid layer wins, so when several layers share a feature
                    // class only the first one's name is shown.
                    return layer.Name;
                }

                // if we have arrived up to here, there is no feature 
                // layer in the current context
                // check if featureClass implements the IDataset interface:
                // if yes, retrieved the name of the dataset from it!
                IDataset dataset = featureClass as IDataset;
                if (dataset != null)
                {
                    return dataset.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Null entries are skipped, but a class with no resolvable name still contributes an empty
        /// string to the list.
        /// </summary>
        public static string GetFeatureClassNamesAsList(IEnumerable<IFogTopologyFeatureClass> topologyFeatureClasses)
        {
            if (topologyFeatureClasses != null)
            {
                var validFeatureClassNames = topologyFeatureClasses
                    .Where(topologyFeatureClass => topologyFeatureClass != null)
                    .Select(topologyFeatureClass => GetFeatureClassName(topologyFeatureClass))
                    .ToArray();

                if (validFeatureClassNames.Length > 0)
                {
                    // Uses the UI culture's list separator so the joined names match the user's
                    // locale.
                    return String.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator, validFeatureClassNames);
                }
            }

            // Returned when the input is null or every entry in it is null.
            return String.Empty;
        }

        #region Implementation of IFogTopologyFeatureClass

        public IFeatureClass FeatureClass { get; set; }

        public bool IsEditable { get; set; }

        #endregion
    }
}
