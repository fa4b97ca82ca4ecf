/*
 * Builds a dialog of five check boxes. Four of them pick the kinds of site area, with buildings
 * and roads checked at the start, and the fifth limits the selection to unconnected areas.
 * ElementNames turns the four kind boxes into a new list of element name constants in a fixed
 * order. ValidateInput accepts the dialog only when that list is not empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Asks which site areas (buildings, roads, water and green areas) are selected inside the
    /// model boundary, and whether only those not connected to an inlet or treatment are selected.
    /// </summary>
    public class SelecSiteAreasWithinModelBoundaryForm : Fog2DToolDialog
    {
        private readonly CheckBox chkBuildings;
        private readonly CheckBox chkRoads;
        private readonly CheckBox chkWater;
        private readonly CheckBox chkGreen;
        private readonly CheckBox chkSelectOnlyNotConnected;

        public SelecSiteAreasWithinModelBoundaryForm()
        {
            Text = "Select site areas within model boundary";

            chkBuildings = new CheckBox { Text = "Buildings", AutoSize = true, Checked = true };
            chkRoads = new CheckBox { Text = "Roads", AutoSize = true, Checked = true };
            chkWater = new CheckBox { Text = "Water areas", AutoSize = true };
            chkGreen = new CheckBox { Text = "Green areas", AutoSize = true };
            // This box does not depend on the four kind boxes, and ValidateInput does not count
            // it.
            chkSelectOnlyNotConnected = new CheckBox { Text = "Only areas without inlet or stormwater treatment", AutoSize = true };
            AddRow(chkBuildings);
            AddRow(chkRoads);
            AddRow(chkWater);
            AddRow(chkGreen);
            AddRow(chkSelectOnlyNotConnected);
        }

        /// <summary>
        /// Names of the checked site area elements.
        /// </summary>
        public List<string> ElementNames
        {
            get
            {
                // A new list is built on each read, so a caller can change it without affecting
                // the dialog. With all four kinds checked, it holds buildings, roads, waters and
                // greens in that order.
                var elementNames = new List<string>();
                if (chkBuildings.Checked)
                {
                    elementNames.Add(He7StructureConstants.Buildings.ELEMENT_NAME);
                }
                if (chkRoads.Checked)
                {
                    elementNames.Add(He7StructureConstants.Roads.ELEMENT_NAME);
                }
                if (chkWater.Checked)
                {
                    elementNames.Add(He7StructureConstants.Waters.ELEMENT_NAME);
                }
                if (chkGreen.Checked)
                {
                    elementNames.Add(He7StructureConstants.Greens.ELEMENT_NAME);
                }
                return elementNames;
            }
        }

        public bool SelectOnlyNotConnected
        {
            get { return chkSelectOnlyNotConnected.Checked; }
        }

        protected override string ValidateInput()
        {
            // Each call rebuilds the list. For example, with only the water box checked the count
            // is 1 and the input is accepted.
            return ElementNames.Count > 0 ? null : "Choose at least one kind of site area.";
        }
    }
}
