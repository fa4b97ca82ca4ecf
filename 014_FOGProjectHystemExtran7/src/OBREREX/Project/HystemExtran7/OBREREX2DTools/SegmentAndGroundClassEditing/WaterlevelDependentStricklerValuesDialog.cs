/*
 * Lists a ground class's Strickler values against the water level in two grid columns, bound
 * through the base dialog's DataSource.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <summary>
    /// Edits the water-level dependent Strickler values of one ground class.
    /// </summary>
    public class WaterlevelDependentStricklerValuesDialog : ValueTableDialog
    {
        public WaterlevelDependentStricklerValuesDialog()
        {
            Text = Resources.Manning_STRICKLER_VALUE;
            DialogHelpCode = FogHelpCodes.WaterlevelDependentStricklerValueDialog;
            // Columns bind by property name, so the bound items need WaterLevelRounded and
            // StricklerValue properties.
            AddColumn("WaterLevelRounded", Resources.WATERLEVEL + " [" + FOG.Common.Properties.Resources.UNIT_M + "]");
            AddColumn("StricklerValue", Resources.Manning_STRICKLER_VALUE);
        }
    }
}
