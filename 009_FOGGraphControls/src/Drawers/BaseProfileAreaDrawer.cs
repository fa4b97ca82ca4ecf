/*
 * Base for profile area drawers. A subclass hands its parent area to Initialize, and the protected
 * properties then read the dataset, presentation settings, viewport and boundary live from that
 * area.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using System.Drawing;

namespace FOG.GraphControls.Drawers
{
    public abstract class BaseProfileAreaDrawer : IProfileAreaDrawer
    {
        private IProfileArea m_parentArea;
        public abstract void DrawDirect(ISimpleDrawer simpleDrawer);

        protected void Initialize(IProfileArea parentArea)
        {
            m_parentArea = parentArea;
        }

        protected ILongitudinalProfileDataset ProfileDataset => m_parentArea.ProfileDataset;
        protected IFogContentPresentationSettings ContentPresentationSettings => m_parentArea.ContentPresentationSettings;
        protected IViewPort2D MainViewPort => m_parentArea.MainViewPort;
        protected Rectangle AreaBoundary => m_parentArea.AreaBoundary;

        /// <summary>
        /// This reads through the parent area, so Initialize must run first. Without a dataset
        /// there is nothing to draw.
        /// </summary>
        public virtual bool CanDrawArea()
        {
            return ProfileDataset != null;
        }
    }
}
