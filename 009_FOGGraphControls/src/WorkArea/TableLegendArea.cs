/*
 * Legend column next to the profile table. Like the table body, it takes its drawer from the
 * factory, shares that drawer with the base class for height and drawability, and forwards width
 * and drawing to it. It also exposes an ellipsis terminator and a 25-character text limit.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Interfaces;

namespace FOG.GraphControls.WorkArea
{
    internal class TableLegendArea : BaseProfileTableArea, IProfileTableLegendArea
    {
        private const string NOT_ENOUGH_SPACE_TERMINATOR = "...";
        private const int MAX_TEXT_LENGTH = 25;

        public TableLegendArea()
        {
            // The null drawer keeps width and drawing calls working before a factory is
            // transferred, although the base class drawer is still unset at that point.
            Drawer = NullProfileTableLegendAreaDrawer.Instance;
        }

        private IProfileTableLegendAreaDrawer Drawer { get; set; }

        protected override void TransferDrawerFactoryToChildren()
        {
            // DrawerFactory must be set before this runs, because there is no null-drawer fallback
            // here.
            Drawer = DrawerFactory.CreateProfileTableLegendAreaDrawer();
            Drawer.Initialize(this);
            InitializeDrawer(Drawer);
            base.TransferDrawerFactoryToChildren();
        }

        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            return Drawer.GetRequiredWidth(simpleDrawer);
        }

        #region IProfileTableLegendArea Members

        public string NotEnoughSpaceTerminator
        {
            get { return NOT_ENOUGH_SPACE_TERMINATOR; }
        }

        public int MaxTextLength
        {
            get { return MAX_TEXT_LENGTH; }
        }

        #endregion

        #region GraphArea Members

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            Drawer.DrawDirect(simpleDrawer);
            base.DrawDirect(simpleDrawer);
        }

        #endregion
    }
}
