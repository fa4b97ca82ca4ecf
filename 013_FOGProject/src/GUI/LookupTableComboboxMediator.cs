/*
 * Connects a table-backed combo box to a lookup table in the project structure, and optionally to
 * one editor button. SetLookupTable must come first, because ApplyFilter and
 * AddParameterSetManagerBinding read the element it stores. The button can open a parameter dialog
 * or a specific dataset editor, or it can be handed to a parameter set strategy. After the dialog
 * closes or the editor reports a database change, the combo box values are refilled. Dispose
 * detaches the dialog and editor events and disposes the strategy.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.GUI
{
    public class LookupTableComboboxMediator : IDisposable
    {
        private readonly IFogProject m_project;
        private IFogElement m_lookupElement;

        public LookupTableComboboxMediator(FOGTableFieldControl combobox,
                                           IFogProject project)
        {
            m_project = project;
            ComboboxControl = combobox;
        }

        private FOGTableFieldControl ComboboxControl { get; set; }

        private Button TableDialogButton { get; set; }

        private Func<object, object> DeriveCurrentValue { get; set; }

        private IParameterDialog TableDialog { get; set; }

        private IFogSpecificDatasetEditor SpecificEditor { get; set; }

        private FogParameterSetComboboxStrategy ParameterSetDialogStrategy { get; set; }

        public void SetLookupTable(string lookupElementName, string idPropertyName)
        {
            // The element name must exist in the structure; its ESRI table becomes the combo box
            // source, and the ID property supplies both the ID and value field indices.
            m_lookupElement = m_project.Structure[lookupElementName];
            ComboboxControl.IDFieldIndex = m_lookupElement.Fields.FindESRIIndex(idPropertyName);
            ComboboxControl.ValueFieldIndex = m_lookupElement.Fields.FindESRIIndex(idPropertyName);

            ComboboxControl.Table = m_lookupElement.ESRITable;
        }

        public void ApplyFilter(string filterPropertyName, short filteringValue)
        {
            // Adds a filter matching the given field against filteringValue; it needs
            // SetLookupTable to have run.
            ComboboxControl.AddSimpleFilter(
                m_lookupElement.Fields.FindESRIIndex(filterPropertyName),
                filteringValue);
        }

        public void HandleNullValue(string nullValueText)
        {
            // Allows the combo box to hold a null value, with nullValueText as its null entry.
            ComboboxControl.CanNullValue = true;
            ComboboxControl.NullValue = nullValueText;
        }

        public void AddParameterSetManagerBinding(Button tableDialogButton, IWin32Window ownerWindow)
        {
            // Button handling is delegated to the strategy, which is keyed by the lookup element's
            // internal name.
            ParameterSetDialogStrategy = new FogParameterSetComboboxStrategy
                                            {
                                                ContentCombobox = ComboboxControl,
                                                EditorButton = tableDialogButton,
                                                Structure = m_project.Structure,
                                                OwnerWindow = ownerWindow,
                                                ParameterElementName = m_lookupElement.InternalName
                                            };
            ParameterSetDialogStrategy.Initialize();
        }

        public void AddTableDialogBinding(Button tableDialogButton, IParameterDialog tableDialog)
        {
            // Identity conversion: the selected value is passed to the dialog unchanged.
            AddTableDialogBinding(tableDialogButton, tableDialog, value => value);
        }

        public void AddTableDialogBinding(Button tableDialogButton,
                                          IParameterDialog tableDialog,
                                          Func<object, object> deriveCurrentValue)
        {
            AddTableDialogBinding(tableDialogButton, deriveCurrentValue);

            TableDialog = tableDialog;
            TableDialog.DialogClosed += TableDialog_DialogClosed;
        }

        public void AddTableDialogBinding(Button tableDialogButton,
                                          IFogSpecificDatasetEditor specificEditor)
        {
            AddTableDialogBinding(tableDialogButton, specificEditor, value => value);
        }

        private void AddTableDialogBinding(Button tableDialogButton,
                                           IFogSpecificDatasetEditor specificEditor,
                                           Func<object, object> deriveCurrentValue)
        {
            AddTableDialogBinding(tableDialogButton, deriveCurrentValue);

            SpecificEditor = specificEditor;
            SpecificEditor.OnChangeDatabase += SpecificEditor_OnChangeDatabase;
        }

        /// <summary>
        /// Shared step of every table-dialog binding; each call adds another Click handler to the
        /// button.
        /// </summary>
        private void AddTableDialogBinding(Button tableDialogButton, Func<object, object> deriveCurrentValue)
        {
            TableDialogButton = tableDialogButton;
            TableDialogButton.Click += TableDialogButton_Click;

            DeriveCurrentValue = deriveCurrentValue;
        }

        private void TableDialog_DialogClosed(object sender, EventArgs e)
        {
            UpdateContent();
        }

        private void SpecificEditor_OnChangeDatabase(short type, string guid)
        {
            UpdateContent();
        }

        public void UpdateContent()
        {
            ComboboxControl.FillValues();
        }

        private void TableDialogButton_Click(object sender, EventArgs e)
        {
            object value = null;
            // A value is derived only when an item is selected; otherwise the dialog or editor
            // opens without a preset.
            if ((DeriveCurrentValue != null) && (ComboboxControl.SelectedItem != null))
            {
                value = DeriveCurrentValue(ComboboxControl.SelectedValue);
            }

            // The parameter dialog takes precedence when both kinds were bound.
            if (TableDialog != null)
            {
                if (value != null)
                {
                    TableDialog.CurrentValue = value;
                }

                TableDialog.Start(m_project);
            }
            else if (SpecificEditor != null)
            {
                if (value != null)
                {
                    // The editor takes the value as a string, so a derived value of another type
                    // reaches it as null.
                    SpecificEditor.ShowWindow(value as string);
                }
                else
                {
                    // With no selection, the editor opens with an empty string.
                    SpecificEditor.ShowWindow(string.Empty);
                }
            }
        }

        public void Dispose()
        {
            // Each binding is optional, so only the ones that were made are undone; any exception
            // during this cleanup is swallowed.
            try
            {
                if (SpecificEditor != null)
                {
                    SpecificEditor.OnChangeDatabase -= SpecificEditor_OnChangeDatabase;
                }

                if (TableDialog != null)
                {
                    TableDialog.DialogClosed -= TableDialog_DialogClosed;
                }

                if (ParameterSetDialogStrategy != null)
                {
                    ParameterSetDialogStrategy.Dispose();
                }
            }
            catch
            {
                // no errors needed
            }
        }
    }
}
