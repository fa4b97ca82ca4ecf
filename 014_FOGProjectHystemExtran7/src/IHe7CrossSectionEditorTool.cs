/*
 * Lets a tool keep a settable reference to the crossing-section editor.
 */
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7CrossSectionEditorTool
    {
        He7CrossingSectionEditor MainControl { get; set; }
    }
}
