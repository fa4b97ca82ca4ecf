/*
 * Root of a menu tree: it has no parent and reports the extension's current project rather than
 * the one passed to the constructor, which only serves to reach the extension.
 */
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    public abstract class FOGBaseMenu : FOGMenuParentItem, IFOGMenu
    {
        public FOGBaseMenu(IFogProject project) : base(null)
        {
            m_extension = project.ConfigurationManager.Extension;
        }

        public override IFogProject Project => m_extension.ProjectRepository.CurrentProject;

        /// <summary>
        /// Per-item hooks default to no action, enabled, unchecked and visible; subclasses override
        /// the ones they need.
        /// </summary>
        public virtual void Execute(IFOGMenuItem item)
        {

        }

        public virtual bool Enabled(IFOGMenuItem item)
        {
            return true;
        }

        public virtual bool Checked(IFOGMenuItem item)
        {
            return false;
        }

        public virtual bool Visible(IFOGMenuItem item)
        {
            return true;
        }

        private readonly IBelnoTra m_extension;
    }
}
