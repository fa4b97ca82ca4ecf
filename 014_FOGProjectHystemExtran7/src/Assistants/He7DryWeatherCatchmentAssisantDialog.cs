/*
 * Collects the inputs for a dry-weather catchment assistant: the user picks one of four
 * calculation methods with radio buttons, enters the number that method uses, and chooses a pipe
 * group. Parameters packs these choices into a He7DryWeatherAssistantParameters object, while
 * btnErstellen and btnClose only set DialogResult to OK or Cancel. The group filter strategy,
 * bound to cbGruppe in the constructor, supplies the selected group both to Parameters and to the
 * pipe count shown in txtAnzahl, which is refreshed on load and whenever the group changes.
 */
using System;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal partial class He7DryWeatherCatchmentAssisantDialog : StandardApplicationDialog
    {
        private readonly IFogStructure m_structure;
        private readonly He7DryWeatherCatchmentAssistant m_parent;
        private readonly He7GroupFilterStrategy m_groupFilterStrategy;

        public He7DryWeatherCatchmentAssisantDialog(He7DryWeatherCatchmentAssistant parent, IFogStructure structure)
        {
            DialogHelpCode = (FogHelpCodes)2335;
            m_structure = structure;
            m_parent = parent;
            InitializeComponent();
            m_groupFilterStrategy = new He7GroupFilterStrategy(structure);
            // Must come after InitializeComponent, because cbGruppe does not exist before then.
            m_groupFilterStrategy.Combobox = cbGruppe;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Replaces the designer's minimum of -100000 with 0 for all three inputs, and starts
            // the factor at 1.
            numFactor.Min = 0.0;
            numDrainageDepth.Min = 0.0;
            numProjectArea.Min = 0.0;
            numFactor.Value = 1M;
            rbFlächensumme.Checked = true;
            // The count and enabled state are set before the group-change handler is attached, and
            // the strategy is initialized last.
            RecalculatePipeNumber();
            UpdateStrategyDependentControlsEnabledState();
            cbGruppe.SupportsSelection = false;
            cbGruppe.SelectedGroupChanged += cbGruppe_SelectedIndexChanged;
            m_groupFilterStrategy.Initialize();
        }

        public He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantParameters Parameters
        {
            get
            {
                // SumOfAreas is the fallback whenever none of the other three buttons is checked,
                // which matches rbFlächensumme being the default choice.
                He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod method = He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.SumOfAreas;
                if (rbEntwässerungstiefe.Checked)
                {
                    method = He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.DrainageDepth;
                }
                else if (rbArithmetisch.Checked)
                {
                    method = He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.ProjectAreaArithmetic;
                }
                else if (rbLaengenproportional.Checked)
                {
                    method = He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.ProjectAreaProportionalToLength;
                }
                var groupFilter = m_groupFilterStrategy.SelectedGroup;
                // All three numbers are copied whatever the method, even those whose inputs are
                // disabled for it.
                var result = new He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantParameters
                {
                    Method = method,
                    Factor = this.numFactor.DoubleValue,
                    DrainageDepth = this.numDrainageDepth.DoubleValue,
                    ProjectArea = this.numProjectArea.DoubleValue,
                    GroupId = groupFilter
                };
                return result;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnErstellen_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            RecalculatePipeNumber();
        }

        private void RecalculatePipeNumber()
        {
            this.txtAnzahl.Text = CalculatePipeNumber().ToString();
        }

        private int CalculatePipeNumber()
        {
            IFogDataLayerSet pipes = m_structure["Pipe"];
            // The count uses the parent's pipe filter for the currently selected group.
            var filter = m_parent.GetPipeQueryFilter(m_groupFilterStrategy.SelectedGroup);
            return pipes.ESRITable.RowCount(filter);
        }

        /// <summary>
        /// All four radio buttons share this handler, so it fires for both the button being
        /// unchecked and the one being checked; it reads only the current state, so both calls give
        /// the same result.
        /// </summary>
        private void rbFlächensumme_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStrategyDependentControlsEnabledState();
        }

        private void UpdateStrategyDependentControlsEnabledState()
        {
            // Every method-specific input is disabled first, and only the chosen method's inputs
            // are enabled again. For example, rbArithmetisch and rbLaengenproportional both enable
            // the project area and its hectare label, and if no button is checked everything stays
            // disabled.
            this.lblEntwässerungstiefe.Enabled = false;
            this.numDrainageDepth.Enabled = false;
            this.lblM.Enabled = false;
            this.lblZuschlagsfaktor.Enabled = false;
            this.numFactor.Enabled = false;
            this.lblProjektgebiet.Enabled = false;
            this.numProjectArea.Enabled = false;
            this.lblHa.Enabled = false;
            if (rbFlächensumme.Checked)
            {
                this.lblZuschlagsfaktor.Enabled = true;
                this.numFactor.Enabled = true;
            }
            else if (rbEntwässerungstiefe.Checked)
            {
                this.lblEntwässerungstiefe.Enabled = true;
                this.numDrainageDepth.Enabled = true;
                this.lblM.Enabled = true;
            }
            else if (rbArithmetisch.Checked || rbLaengenproportional.Checked)
            {
                this.lblProjektgebiet.Enabled = true;
                this.numProjectArea.Enabled = true;
                this.lblHa.Enabled = true;
            }                
        }
    }
}
