using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.Parameters
{
    /// <summary>
    /// Couple of a parameter and a control that allows to manager display of this parameter in a GUI
    /// </summary>
    internal class VisualizableParameterSet
    {

        public IFogParameterSet ParameterSet { get; set; }

        public IFogParameterControl Control { get; set; }

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Extension and structure are assigned before Initialize so an aware control can use them
        /// while binding; an already initialized control is left untouched.
        /// </summary>
        public void InitializeControlIfRequired()
        {
            if (Control.IsInitialized)
            {
                return;
            }

            if (Control is IBelnoTraAware extensionAware)
            {
                extensionAware.Extension = Structure.Extension;
            }

            if (Control is IFogStructureAware structureAware)
            {
                structureAware.Structure = Structure;
            }

            Control.Initialize(ParameterSet);
        }

        /// <summary>
        /// Requires Control to be set; a null control throws here.
        /// </summary>
        public void DisconnectControls()
        {
            Control.UnbindFromItems();
        }

        /// <summary>
        /// Compatibility of parameters with a rename of an attribute of a dataset / table
        /// </summary>
        /// <param name="elementName">name of the element</param>
        /// <param name="oldName">old name of the attribute</param>
        /// <param name="newName">new name of the attribute</param>
        public void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            // Rebind control
            if (Control != null)
            {
                Control.UnbindFromItems();
                Control = null;
            }

            // The set applies the rename first, then a fresh control is created from it, so the
            // new control never binds to the old attribute name.
            ParameterSet.OnOtherParameterRenamed(elementName, oldName, newName);
            // The new control is not initialized here; InitializeControlIfRequired must run before
            // it is displayed.
            Control = ParameterSet.CreateControl();
        }

    }
}
