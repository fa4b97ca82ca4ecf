/*
 * Holds the inputs of a map selection: the selected geometry, the group to search and the field to
 * fill. Validate throws InvalidOperationException for the first missing value, checking Selection,
 * GroupName and TargetFieldName in that order.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public class FogObjectMapSelectionDefinition : IFogObjectMapSelectionDefinition
    {
        public IGeometry Selection { get; set; }

        public string GroupName { get; set; }

        public string TargetFieldName { get; set; }

        public void Validate()
        {
            if (Selection == null)
            {
                throw new InvalidOperationException("Selection is not initialized");
            }

            if (String.IsNullOrEmpty(GroupName))
            {
                throw new InvalidOperationException("GroupName is not initialized");
            }

            if (String.IsNullOrEmpty(TargetFieldName))
            {
                throw new InvalidOperationException("TargetFieldName is not initialized");
            }
        }
    }
}
