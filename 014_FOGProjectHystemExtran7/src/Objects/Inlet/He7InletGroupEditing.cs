/*
 * Group-editing hook for inlets. Before saving, it records whether any edited object changed the
 * ManholeConnection field. After saving, it rebuilds connection lines only in that case, so
 * OnSaving must run before OnSaved.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.Inlet
{
    class He7InletGroupEditing : FogObjectGroupEditing
    {
        private bool m_needsUpdating;

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            IFogElement inletElement = Structure["Inlets"];

            m_needsUpdating = false;

            // Each changed field index is compared with the ESRI index of ManholeConnection; an
            // empty object list yields false.
            m_needsUpdating = groupDescription.Objects.Any(item=>
                item.ChangedFields.Any(field => field == inletElement.Fields.FindESRIIndex("ManholeConnection"))
                );
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            base.OnSaved(groupDescription);

            if (m_needsUpdating)
            {
                var lineBuilder = new He7ConnectionLineBuilder(Structure);
                lineBuilder.BuildForGroupEditedSourceObjects(groupDescription);
            }
        }
    }
}
