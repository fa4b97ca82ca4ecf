/*
 * Table body area that always draws without buffering. Its drawer comes from the factory and is
 * also registered with the base class, so height queries and the drawability check use that same
 * drawer.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Interfaces;

namespace FOG.GraphControls.WorkArea
{
    internal class TableArea : BaseProfileTableArea, IProfileTableBodyArea
    {
        public TableArea()
        {
            m_drawWithoutBuffering = true;
            m_useStoredBuffer = false;

            Drawer = NullProfileTableBodyAreaDrawer.Instance;
        }

        private IProfileTableBodyAreaDrawer Drawer { get; set; }

        protected override void TransferDrawerFactoryToChildren()
        {
            // DrawerFactory must not be null here, because this method has no fallback to the null
            // drawer.
            Drawer = DrawerFactory.CreateProfileTableBodyAreaDrawer();
            Drawer.Initialize(this);
            // The drawer is registered with the base before the base transfer runs.
            InitializeDrawer(Drawer);
            base.TransferDrawerFactoryToChildren();
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            Drawer.DrawDirect(simpleDrawer);
            base.DrawDirect(simpleDrawer);
        }
    }
}
