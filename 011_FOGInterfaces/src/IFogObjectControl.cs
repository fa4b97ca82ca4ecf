/*
 * Contract for a control that shows one object's properties: InitializePropertyControl binds it to
 * a property and a structure, lookups and context menus are attached by control name, values are
 * read by property name and set by control name, and select controls can be checked per group,
 * optionally deactivating the others.
 */
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IFogObjectControl
    {
        #region Initialisierung

        void InitializePropertyControl(IObjectProperty property, IFogStructure structure);

        bool FocusIntoView(bool originOnly);

        void SetLookupBindingToControl(string controlName, IFogElement tableElement, string lookupFieldName, string idFieldName);

        void UncheckAllSelectControlsExternally();

        void CheckSelectControlExternallyWithDeactivationOfOthers(string groupName, string controlName);

        void AssignContextMenuToControl(string controlName, ContextMenu contextMenu);

        void CheckSelectControlExternally(string groupName, string controlName);

        void AfterInit();

        #endregion

        #region Ein-/Auslesung

        object GetValue(string propertyName);

        void SetValueExternally(string controlName, object controlValue);
       
        #endregion

        FogHelpCodes ControlHelpCode { get; }
    }
}
