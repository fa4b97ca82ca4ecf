/*
 * Shared base for the profile table areas. It holds the table settings and a drawer handed in by
 * subclasses through InitializeDrawer, and it forwards required-height and drawability queries to
 * that drawer. It also exposes fixed texts and a minimum height of 5.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
    internal class BaseProfileTableArea : LongitudalProfileArea, IProfileTableArea
    {
        private const int MIN_REQUIRED_HEIGHT = 5;
        private const string NO_UNIT = "-";

        public ITableAreaSetting Settings { get; set; }

        #region IResizebleArea + IProfileTableArea
        
        public string GetMaxTitle()
        {
            // Returns a fixed nine-digit sample string, not any real title.
            return "000000000";
        }

        public string NoValueText
        {
            get { return FOG.Common.Properties.Resources.NO_VALUE_BRACED; }
        }
        
        public int MinRequiredHeight
        {
            get { return MIN_REQUIRED_HEIGHT; }
        }
        
        /// <summary>
        /// Subclasses call this from their factory transfer; until then the private Drawer below
        /// stays null.
        /// </summary>
        protected void InitializeDrawer(IProfileTableAreaDrawer drawer) {
            Drawer = drawer;
        }

        private IProfileTableAreaDrawer Drawer { get; set; }

        /// <summary>
        /// Needs InitializeDrawer to have run first, because Drawer is null before that.
        /// </summary>
        public int GetRequiredHeight(ISimpleDrawer simpleDrawer) {
            return Drawer.GetRequiredHeight(simpleDrawer);
        }

        internal override bool CanDrawArea()
        {
            // Has the same precondition as GetRequiredHeight: the drawer must already be set.
            return base.CanDrawArea() && Drawer.CanDrawArea();
        }

        #endregion

        #region IProfileTableArea Members

        /// <summary>
        /// Empty value.
        /// </summary>
        public string NoUnit
        {
            get { return NO_UNIT; }
        }
        #endregion
    }
}
