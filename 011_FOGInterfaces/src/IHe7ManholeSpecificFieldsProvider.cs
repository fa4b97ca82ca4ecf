using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Interfaces
{
    /// <summary>
    /// Provides container and field descriptions of HE-S-7 specific fields in the
    /// ManholeParameterControl.
    /// </summary>
    public interface IHe7ManholeSpecificFieldsProvider : IPluginMethodProvider
    {
        /// <summary>
        /// The name of the control's group box.
        /// </summary>
        string FieldsGroupName { get; }

        /// <summary>
        /// Returns a <see cref="Panel"/> with all HE-S-7 controls.
        /// </summary>
        Panel GetPluginSpecificHe7ManholeFieldsContainer();

        /// <summary>
        /// Gets the list of field descriptions of the upper container's fields.
        /// </summary>
        List<IFogObjectFieldDescription> FieldDescriptions { get; }
    }
}
