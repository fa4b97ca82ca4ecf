/*
 * Holds the inputs for one map selection: the drawn geometry, the group to search and the field
 * that receives the result.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Objects.FromMap
{
    public class FogObjectMapSelectionDefinition : IFogObjectMapSelectionDefinition
    {
        public IGeometry Selection { get; set; }
        public string GroupName { get; set; }
        public string TargetFieldName { get; set; }

        /// <summary>
        /// Throws on the first missing input, so callers learn of only one problem per call.
        /// </summary>
        public void Validate()
        {
            if (Selection == null)
                throw new InvalidOperationException("Selection is not initialized");
            if (string.IsNullOrEmpty(GroupName))
                throw new InvalidOperationException("GroupName is not initialized");
            if(string.IsNullOrEmpty(TargetFieldName))
                throw new InvalidOperationException("TargetFieldName is not initialized");
        }
    }
}
