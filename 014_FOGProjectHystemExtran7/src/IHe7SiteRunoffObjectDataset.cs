/*
 * Extends the runoff object dataset with two checks on an object: whether it is independently
 * assignable and whether it overlaps a compatible catchment.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SiteRunoffObjectDataset : IHe7RunoffObjectDataset
    {
        bool IsIndependentlyAssignable(IFogObject fogObject);
        bool OverlapsWithCompatibleCatchment(IFogObject fogObject);
    }
}
