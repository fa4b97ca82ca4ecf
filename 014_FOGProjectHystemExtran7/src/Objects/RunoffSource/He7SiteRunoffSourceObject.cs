/*
 * Site runoff source that records, during initialization, whether it overlaps a compatible
 * catchment. Its group's site dataset performs that test.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7SiteRunoffSourceObject : He7RunoffSourceObject
    {
        protected override void InitializeCustomValues()
        {
            // Worked out once while the object initializes. Later geometry edits do not update it.
            IsOverlappedWithCatchment = ((IHe7SiteRunoffSourceObjectGroup)Group).RunoffObjectDataset.OverlapsWithCompatibleCatchment(this);
        }

        public bool IsOverlappedWithCatchment { get; protected set; }

        protected He7SiteRunoffSourceObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
        }
    }
}
