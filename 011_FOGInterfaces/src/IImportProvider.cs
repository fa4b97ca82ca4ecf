using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Proved plugin access to import and display controls.
    /// </summary>
    /// <remarks>
    /// Plugin must also implement <see cref="IFOGImportPluginForListObjects"/>. This interface
    /// added modified for controls of the tree used in import and is improved for object of any type.
    /// </remarks>
    public interface IImportProvider : IPluginMethodProvider
    {
        /// <summary>
        /// The name of the import. Different plugins can implement import of the same object
        /// (for object definition, VIPUtilities.DataTransferObjects now) to different formats.
        /// </summary>
        string ImportName { get;}

        /// <summary>
        /// Returns list of object name (VIPUtilities.DataTransferObjects.ObjectName) 
        /// supported by this plugin.
        /// </summary>
        List<string> GetListImportElements();
    }
}
