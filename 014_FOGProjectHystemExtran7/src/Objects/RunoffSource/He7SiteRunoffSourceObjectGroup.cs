/*
 * Site source group whose dataset property narrows the base one to the site dataset type. It reads
 * null if another type is stored.
 */
namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7SiteRunoffSourceObjectGroup : He7RunoffObjectGroup, IHe7SiteRunoffSourceObjectGroup
    {
        public new IHe7SiteRunoffObjectDataset RunoffObjectDataset {
            get { return base.RunoffObjectDataset as He7SiteRunoffObjectDataset; }
            set { base.RunoffObjectDataset = value; }
        }
    }
}
