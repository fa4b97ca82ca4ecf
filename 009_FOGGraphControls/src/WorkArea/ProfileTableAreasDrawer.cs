/*
 * Pairs a legend drawer with a table-body drawer, each created once per instance. Initialize binds
 * the first to the given legend area and the second to the given table area.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;

namespace FOG.GraphControls.WorkArea
{
    internal class ProfileTableAreasDrawer
    {
        private readonly BaseProfileTableLegendAreaDrawer m_legendDrawer = new BaseProfileTableLegendAreaDrawer();
        private readonly BaseProfileTableBodyAreaDrawer m_tableDrawer = new BaseProfileTableBodyAreaDrawer();

        public void Initialize(TableLegendArea tableLegendArea, TableArea tableArea)
        {
            m_legendDrawer.Initialize(tableLegendArea);
            m_tableDrawer.Initialize(tableArea);
        }
    }

}
