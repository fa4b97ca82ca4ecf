// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (ComponentCategoryEntry).
using System;

namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// One class registered in one component category: what a host reads to find its commands,
    /// extensions and windows.
    /// </summary>
    public sealed class ComponentCategoryEntry
    {
        public ComponentCategoryEntry(string category, Guid clsid)
        {
            Category = category;
            Clsid = clsid;
        }

        public string Category { get; }
        public Guid Clsid { get; }

        public override string ToString()
        {
            return Category + " {" + Clsid.ToString().ToUpperInvariant() + "}";
        }
    }
}
