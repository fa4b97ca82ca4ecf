/*
 * Profile legend area that hands measuring, drawing and the drawability check to a drawer built by
 * the drawer factory. A shared null drawer stands in until a factory is transferred, or when the
 * factory is null. Each transfer creates a new drawer and initializes it with this area and a new
 * graphic settings factory.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Interfaces;
using FOG.GraphControls.Settings;

namespace FOG.GraphControls.WorkArea
{    
    internal class LegendArea : LongitudalProfileArea, IProfileLegendArea
    {
        public LegendArea()
        {
            Drawer = NullProfileLegendAreaDrawer.Instance;
        }
        
        public IProfileLegendAreaSetting Settings { get; set; }

        protected override void TransferDrawerFactoryToChildren()
        {
            base.TransferDrawerFactoryToChildren();
            // The base transfer runs first, and then this area's drawer is replaced.
            Drawer = DrawerFactory == null ? NullProfileLegendAreaDrawer.Instance : DrawerFactory.CreateProfileLegendAreaDrawer();
            Drawer.Initialize(this, new GraphicSettingsFactory());
        }

        private IProfileLegendAreaDrawer Drawer { get; set; }

        public int GetRequiredHeight(ISimpleDrawer simpleDrawer)
        {
            return Drawer.GetRequiredHeight(simpleDrawer);
        }

        #region LongitudalProfileArea Members

        protected override void DrawDirect(ISimpleDrawer simpleDrawer) {
            Drawer.DrawDirect(simpleDrawer);
            // The base drawing runs after the drawer's output.
            base.DrawDirect(simpleDrawer);
        }

        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && Drawer.CanDrawArea();
        }

        #endregion
    }
}
