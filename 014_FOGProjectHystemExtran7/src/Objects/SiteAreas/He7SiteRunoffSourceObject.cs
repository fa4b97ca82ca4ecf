/*
 * Site runoff source objects settle their catchment assignment when their custom values are
 * initialized. The group's runoff dataset reports whether the object overlaps a compatible
 * catchment. An object that neither overlaps one nor can be assigned independently is given an
 * independent assignment without validation.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.DynamicCompositeInterfaces;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
    internal abstract class He7SiteRunoffSourceObjectGroup : He7RunoffObjectGroup, IHe7SiteRunoffSourceObjectGroup
    {
        public new IHe7SiteRunoffObjectDataset RunoffObjectDataset
        {
            get { return base.RunoffObjectDataset as He7SiteRunoffObjectDataset; }
            set { base.RunoffObjectDataset = value; }
        }
    }

    internal abstract class He7SiteRunoffSourceObject : He7RunoffSourceObject
    {
        protected He7SiteRunoffSourceObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        { }

        protected override void InitializeCustomValues()
        {
            // The overlap result is stored in the public property so it stays readable after
            // initialization, and the check below depends on it.
            IsOverlappedWithCatchment = ((IHe7SiteRunoffSourceObjectGroup)Group).RunoffObjectDataset.OverlapsWithCompatibleCatchment(this);
            if (!IsOverlappedWithCatchment && !((IHe7SiteRunoffSourceObjectGroup)Group).RunoffObjectDataset.IsIndependentlyAssignable(this))
            {
                ((IHe7SiteRunoffSourceObjectGroup)Group).RunoffObjectDataset.SetIndependentAssignmentNoValidation(this);
            }
        }

        public bool IsOverlappedWithCatchment { get; private set; }
    }
}
