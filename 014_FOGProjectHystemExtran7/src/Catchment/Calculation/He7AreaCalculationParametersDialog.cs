using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Project.HystemExtran7.FOG2DTools;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Asks which catchments the area calculation covers (all, the selected ones or those in the
    /// map extent) and which follow-up steps it performs. The selected-only choice is offered only
    /// when some catchment is selected.
    /// </summary>
    internal class He7AreaCalculationParametersDialog : Fog2DToolDialog
    {
        private readonly RadioButton m_allButton;
        private readonly RadioButton m_selectedButton;
        private readonly RadioButton m_mapExtentButton;
        private readonly CheckBox m_validateGeometriesBox;
        private readonly CheckBox m_updateStatisticsBox;
        private readonly CheckBox m_updateSealingDegreeBox;

        public He7AreaCalculationParametersDialog(IFogStructure structure)
        {
            Text = "Calculate areas";

            bool catchmentsSelected = structure.Catchment.FOGCatchmentElementNames
                .Select(name => structure[name])
                .Any(element => element != null && element.IsExistSelection);

            m_allButton = new RadioButton { Text = "All catchments", AutoSize = true, Checked = !catchmentsSelected };
            m_selectedButton = new RadioButton { Text = "Selected catchments", AutoSize = true, Enabled = catchmentsSelected, Checked = catchmentsSelected };
            m_mapExtentButton = new RadioButton { Text = "Catchments in the current map extent", AutoSize = true };
            var setGroup = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            setGroup.Controls.Add(m_allButton);
            setGroup.Controls.Add(m_selectedButton);
            setGroup.Controls.Add(m_mapExtentButton);

            m_validateGeometriesBox = new CheckBox { Text = "Check geometries first", AutoSize = true, Checked = true };
            m_updateStatisticsBox = new CheckBox { Text = "Update statistics", AutoSize = true };
            m_updateSealingDegreeBox = new CheckBox { Text = "Update sealing degree", AutoSize = true };

            AddRow(setGroup);
            AddRow(m_validateGeometriesBox);
            AddRow(m_updateStatisticsBox);
            AddRow(m_updateSealingDegreeBox);
        }

        public IHe7AreaCalculationParameters Parameters
        {
            get
            {
                ECatchmentSet catchmentSet = ECatchmentSet.All;
                if (m_selectedButton.Enabled && m_selectedButton.Checked)
                {
                    catchmentSet = ECatchmentSet.Selected;
                }
                else if (m_mapExtentButton.Checked)
                {
                    catchmentSet = ECatchmentSet.MapExtent;
                }

                return new He7AreaCalculationParameters
                {
                    CatchmentSet = catchmentSet,
                    ValidateGeometries = m_validateGeometriesBox.Checked,
                    UpdateStatistics = m_updateStatisticsBox.Checked,
                    UpdateSealingDegree = m_updateSealingDegreeBox.Checked
                };
            }
        }
    }
}
