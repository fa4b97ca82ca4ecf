using FogHeInterfaces;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Workflow that edits the cross sections in the native dialog, either all of them or one
    /// given section.
    /// </summary>
    internal interface IHe7CrossSectionWorkflow : IHe7NativeAssistant
    {
        /// <summary>
        /// Runs the workflow with the given section preselected.
        /// </summary>
        void RunForSection(string sectionName);
    }
}
