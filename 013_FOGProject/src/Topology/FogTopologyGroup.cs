/*
 * Plain holder that pairs a group name with a sequence of feature classes, without any checks.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Topology
{
    public class FogTopologyGroup : IFogTopologyGroup
    {
        #region Implementation of ITopologyGroup

        public string Name { get; set; }

        public IEnumerable<IFeatureClass> Classes { get; set; }

        #endregion
    }
}
