/*
 * Stores result layer descriptions keyed by name, compared case-insensitively under the invariant
 * culture. Add ignores nulls, empty names and names already present, so the first description
 * registered under a name stays. The indexer returns null for an unknown name instead of throwing.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;

namespace FOG.Project
{
    using FOG.Common;
    using FOG.Interfaces;

    internal class BaseResultLayerCollection : IFogResultLayerCollection
    {
        private Dictionary<string, IFogResultLayerInfo> m_layers = new Dictionary<string, IFogResultLayerInfo>(StringComparer.InvariantCultureIgnoreCase);

        public BaseResultLayerCollection()
            : base()
        {
        }

        #region IFogResultLayerCollection Members

        public ICollection<IFogResultLayerInfo> Values
        {
            get { return m_layers.Values; }
        }

        public bool ContainsKey(string layerName)
        {
            return m_layers.ContainsKey(layerName);
        }

        public IFogResultLayerInfo this[string layerName]
        {
            get 
            {
                IFogResultLayerInfo retValue;
                return m_layers.TryGetValue(layerName, out retValue) ? retValue : null;
            }
        }

        public void Add(IFogResultLayerInfo layerDescription)
        {
            if (layerDescription != null)
            {
                string layerName = layerDescription.Name;
                // A second layer whose name differs only in letter case counts as a duplicate and
                // is dropped.
                if (!string.IsNullOrEmpty(layerName) && !this.ContainsKey(layerName))
                {
                    m_layers.Add(layerName, layerDescription);
                }
            }
        }

        #endregion
    }
}
