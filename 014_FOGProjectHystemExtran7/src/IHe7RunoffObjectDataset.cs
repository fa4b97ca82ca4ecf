/*
 * Extends the runoff object dataset with two lookups of compatible sewer types for a search target
 * field. One lookup takes the field alone; the other also takes a specific object.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffObjectDataset : IFogRunoffObjectDataset
    {
        IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField);
        IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField);
    }
}
