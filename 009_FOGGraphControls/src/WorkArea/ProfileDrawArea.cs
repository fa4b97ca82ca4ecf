/*
 * Main profile drawing area that hands drawing and the drawability check to a drawer created from
 * the drawer factory. A shared null drawer is in place until then, or when the factory is null.
 * Passing true to the constructor switches the area to buffered drawing with a stored buffer,
 * while false leaves the base defaults.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Settings;

namespace FOG.GraphControls.WorkArea
{
    public class ProfileDrawArea : LongitudalProfileArea, IProfileDrawArea
    {
        public ProfileDrawArea(bool useBuffering)
        {
            Drawer = NullProfileDrawAreaDrawer.Instance;
            if(useBuffering)
            {
                m_drawWithoutBuffering = false;   
                m_useStoredBuffer = true;
            }
        }

        public IProfileDrawAreaSetting Settings { get; set; } 

        #region LongitudalProfileArea

        protected override void TransferDrawerFactoryToChildren()
        {
            base.TransferDrawerFactoryToChildren();
            Drawer = DrawerFactory == null ? NullProfileDrawAreaDrawer.Instance : DrawerFactory.CreateProfileDrawAreaDrawer();
            Drawer.Initialize(this, new GraphicSettingsFactory());
        }

        #endregion
        
        private IProfileDrawAreaDrawer Drawer { get; set; }
        
        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            // The drawer's output comes first, and the base drawing runs after it.
            Drawer.DrawDirect(simpleDrawer);
            
            base.DrawDirect(simpleDrawer);
        }

        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && Drawer.CanDrawArea();
        }
    }
}
