namespace FOG.Interfaces
{
    /// <summary>
    /// The Interface for a custom Diaog (Form) to edit a single parameter
    /// object. The dialog only alters the Value of the parameter.
    /// </summary>
    public interface IParameterDialog
    {
        string Caption { get; }
        System.Drawing.Bitmap Image { get; }
        /// <summary>
        /// Opens the dialog for the project; DialogClosed reports when it ends.
        /// </summary>
        void Start(IFogProject project);
        /// <summary>
        /// Write-only; the dialog starts from this value.
        /// </summary>
        object CurrentValue { set; }

        /// <summary>
        /// Fired when the dialog is closed.
        /// </summary>
        event System.EventHandler DialogClosed;
    }
}
