/*
 * Rebuilds connection lines after a group edit of external areas, but only when an edit touched
 * the ManholeId field. OnSaving records this in m_needsUpdating and OnSaved reads it, so the two
 * calls must come in that order for the same edit.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    internal class He7ExternalAreaGroupEditing : FOG.Project.Objects.GroupEditing.FogObjectGroupEditing
    {
        #region fields

        /// <summary>
        /// Set in OnSaving and read in OnSaved; true when any edited object changed ManholeId.
        /// </summary>
        private bool m_needsUpdating;

        #endregion

        #region base class implementation

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            IFogElement externalAreaElement = Structure["ExternalAreas"];

            m_needsUpdating = false;
            // ChangedFields holds field indices, so ManholeId is looked up by its ESRI field index
            // in the ExternalAreas element and compared to each changed index.
            m_needsUpdating = groupDescription.Objects.Any(item => item.ChangedFields
                .Any(field => field == externalAreaElement.Fields.FindESRIIndex("ManholeId")));
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            base.OnSaved(groupDescription);

            // Runs after base.OnSaved, so the builder sees the saved ManholeId values.
            if (m_needsUpdating)
            {
                var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
                connectionLineBuilder.BuildForGroupEditedSourceObjects(groupDescription);
            }
        }

        #endregion
    }
}
