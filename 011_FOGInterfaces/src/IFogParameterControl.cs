using System.Windows.Forms;

namespace FOG.Interfaces
{
    // interface as base-class
    public interface IFogParameterControl
    {
        // Control-Initialisierungen sind abgeschlossen, lediglich das Control wird noch nicht sichtbar gemacht
        void Initialize(IFogParameterSet parameterSet);

        /// <summary>
        /// Set after Initialize has run.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Selects the row with the given id in the control.
        /// </summary>
        void SelectItemById(string id);

        /// <summary>
        /// Returns the Windows Forms control to host in the UI.
        /// </summary>
        Control AsControl();

        /// <summary>
        /// Called when the control becomes active.
        /// </summary>
        void OnActivated();

        /// <summary>
        /// Releases the bindings to items, which should be called before the control is disposed.
        /// </summary>
        void UnbindFromItems();

        /// <summary>
        /// Raised when an item is renamed.
        /// </summary>
        event RenameDatasetItemEventHandler ItemRenamed;

        /// <summary>
        /// Name of the parameter set that this control edits.
        /// </summary>
        string ElementName { get; }
    }
}
