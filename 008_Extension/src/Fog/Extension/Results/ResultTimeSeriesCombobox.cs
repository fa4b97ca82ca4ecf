/*
 * Toolbar combo box listing the simulation result time series types by long alias name and passing
 * the chosen index to the project structure. IsEnabled, which the host polls, also fills the list:
 * it empties the box when no simulation or no time series can be shown. It rebuilds the list only
 * when the descriptions object changes or the list is empty.
 */
using System;

using System.Windows.Forms;

using FOG.Interfaces;

using FOG.Extension.Properties;

namespace Fog.Extension.Results
{
    public abstract class ResultTimeSeriesCombobox : Impl.FogMxCombobox
    {
        /// <summary>
        /// Descriptions object the list was last built from; compared by reference to decide when
        /// to rebuild.
        /// </summary>
        private IFogTimeSeriesDescriptions m_simulationTimeSeriesTypes;

        protected ResultTimeSeriesCombobox()
        {
            BitmapName = "Fog.Extension.Base.res.Control_ComboBox.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "FOG_Extension_Simulation_ResultTimeSeriesCombobox";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                        Resources.RESULT_TS_TYPE_COMBOBOX_CAPTION);
        }

        protected override bool IsEnabled()
        {
            IFogStructure structure = CurrentProjectStructure;

            if (!base.IsEnabled() ||
                    structure == null ||
                    structure.Simulation == null)
            {
                // Clearing here keeps stale entries from a previous project or simulation from
                // staying in the box while it is disabled.
                EmptyCombobox();

                return false;
            }

            IFogTimeSeriesDescriptions simulationTimeSeriesTypes = structure.SimulationTimeSeriesTypes;

            // The box is also emptied and disabled when the result manager cannot show time series
            // or there are zero descriptions.
            if (!structure.Simulation.ResultManager.CanShowTimeSeries ||
                simulationTimeSeriesTypes == null ||
                simulationTimeSeriesTypes.Count <= 0)
            {
                EmptyCombobox();

                return false;
            }

            // Rebuilding runs only on a new descriptions object or an empty list, so repeated
            // polling does not reset the user's selection.
            if (m_simulationTimeSeriesTypes == null ||
                    m_simulationTimeSeriesTypes != simulationTimeSeriesTypes ||
                    ((ComboBox)m_combobox).Items.Count == 0)
            {
                m_simulationTimeSeriesTypes = simulationTimeSeriesTypes;

                ((ComboBox)m_combobox).Items.Clear();

                // Item positions match description indexes, which lets the selected index be
                // passed straight to CurrentIndex.
                for (int i = 0; i < m_simulationTimeSeriesTypes.Count; i++)
                {
                    ((ComboBox)m_combobox).Items.Add(m_simulationTimeSeriesTypes[i].LongAliasName);
                }

                // Resizes the control after the items change.
                m_combobox.AutoAdjustControl(true, true, true);
            }

            return true;
        }

        private void EmptyCombobox()
        {
            ((ComboBox)m_combobox).SelectedIndex = -1;
            ((ComboBox)m_combobox).Items.Clear();
        }

        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_combobox != null && CurrentProject != null &&
                    CurrentProject.Structure.SimulationTimeSeriesTypes != null)
            {
                // Relies on the matching item order to pick the same description as the combo box
                // entry.
                CurrentProject.Structure.SimulationTimeSeriesTypes.CurrentIndex = ((ComboBox)m_combobox).SelectedIndex;
            }

            base.OnSelectedIndexChanged(sender, e);
        }
    }
}
