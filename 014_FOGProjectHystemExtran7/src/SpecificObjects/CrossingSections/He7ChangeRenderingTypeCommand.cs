/*
 * An undoable command that switches a cross section's Format. Do applies the target format and
 * returns a new command holding the previous format, so running the returned command restores the
 * old format. The table item must implement IHe7CrossSection, or the casts in Do throw.
 */
extern alias FOGControls;

using FOG.Common;
using FOG.GraphControls.Controls;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularCommon.Commands;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    public class He7ChangeRenderingTypeCommand : FogSpecialItemTableManupulationCommand, IDoCommand
    {
        private readonly CrossSectionFormat m_targetType;

        public He7ChangeRenderingTypeCommand(CrossSectionFormat targerType, IFogTableBasedSpecialItem tableBasedItem)
            : base(tableBasedItem)
        {
            this.m_targetType = targerType;
        }
        #region IDoCommand Members

        public IDoCommand Do()
        {
            // Captured before the assignment so the returned inverse command can restore it.
            CrossSectionFormat prevType = ((IHe7CrossSection)m_tableBasedItem).Format;
            ((IHe7CrossSection) m_tableBasedItem).Format = m_targetType;
            return new He7ChangeRenderingTypeCommand(prevType, m_tableBasedItem);
        }

        #endregion
        public string CommandName
        {
            get
            {
                // Built on first access and cached in the inherited m_commandName, with the target
                // format filled into the resource template.
                if(m_commandName == null)
                    m_commandName = string.Format(FOG.Project.HystemExtran7.Properties.Resources.COMMAND_CHANGE_RENDERING_TYPE_TEMPLATE_TO, m_targetType);
                return m_commandName;
            }
        }
    }
}
