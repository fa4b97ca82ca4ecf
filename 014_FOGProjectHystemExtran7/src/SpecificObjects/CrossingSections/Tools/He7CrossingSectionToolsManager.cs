/*
 * Tool manager for the cross-section chart. When a tool is bound to a toolbar button, any tool
 * implementing IHe7CrossSectionEditorTool also receives the editor reference.
 */
using FOG.GraphControls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.Interfaces;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections.Tools
{
    internal class He7CrossingSectionToolsManager : SingleViewPortToolsManager
    {
        public He7CrossingSectionToolsManager(FogChart mainDrawingControl) : base(mainDrawingControl)
        {
        }

        public He7CrossingSectionEditor MainControl { get; set; }

        public override void AssociateToolAndButton(GraphicControlTool tool, ToolStripButton button)
        {
            base.AssociateToolAndButton(tool, button);
            // MainControl must be set before tools are associated, or those tools keep a null
            // editor.
            if (tool is IHe7CrossSectionEditorTool)
                ((IHe7CrossSectionEditorTool)tool).MainControl = MainControl;
        }
    }
}
