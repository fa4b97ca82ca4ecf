/*
 * Editor control for virtual areas, fixed to an editable model area instead of a geometric one. It
 * shows the virtual-location checkbox and adds find and Boolean data strategies before Init binds
 * the object. Checking virtual location forces independent assignment on, and outside group
 * editing it locks that checkbox.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7VirtualAreaControl : He7SiteAreaControl
    {
        public He7VirtualAreaControl(
            IFogObject fogObject,
            string groupName,
            IFogObjectGroupFactory objectGroupFactory)
            : base(fogObject, groupName, objectGroupFactory)
        {
            chkRunoffGeneration2D.Enabled = false;
            chkVirtualLocation.Visible = true;
            rbGeometricArea.Enabled = false;
            rbModelArea.Enabled = false;
            // Both area radio buttons are disabled, so model area stays selected and its value is
            // entered by hand in nmModelArea.
            rbModelArea.Checked = true;
            nmModelArea.Editable = true;

            AddControlStrategy(new FogFindControlStrategy(
                                   "Name", "VirtualArea", btnFindArea));
            AddControlStrategy(new FogDataControlStrategy(
                                   "VirtualLocation",
                                   FogObjectPropertyType.Boolean,
                                   chkVirtualLocation));

            // Init runs after the strategies are added so they take part in binding the object.
            Init(fogObject);

            UpdateConcentrationControls();

            if (fogObject != null)
            {
                // A null VirtualLocation reads as false, which leaves the independent-assignment
                // checkbox enabled.
                chkIndependentAssignment.Enabled = !fogObject.GetNullableValue<bool>("VirtualLocation").GetValueOrDefault();
            }
        }

        /// <inheritdoc />
        protected override void OnVirtualLocationCheckedChanged()
        {
            if (chkVirtualLocation.Checked)
            {
                // Virtual location implies independent assignment, so it is checked even during
                // group editing.
                chkIndependentAssignment.Checked = true;
            }

            if (!IsGroupEditing)
            {
                chkIndependentAssignment.Enabled = !chkVirtualLocation.Checked;
            }
        }
    }
}
