/*
 * Base parameter editor control. It stores the parameter set passed to Initialize and remembers
 * the id requested through SelectItemById, then calls SelectDefaultItem with it. Derived controls
 * get a helper that refills an id combo box from the parent sets while keeping its selection. Most
 * hooks are empty virtual methods for derived controls to fill in.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
    public class He7ParameterControl : UserControl, IFogParameterControl
    {
        private IContainer components;

        public He7ParameterControl()
        {
            InitializeComponent();

            // Clears the container-control style that a UserControl sets by default.
            SetStyle(ControlStyles.ContainerControl, false);
        }

        public event RenameDatasetItemEventHandler ItemRenamed;

        public string ElementName => ParameterSet.ElementName;

        public virtual void UnbindFromItems()
        { }

        protected IFogParameterSet ParameterSet { get; private set; }

        protected string DefaultItemId { get; private set; }

        public void Initialize(IFogParameterSet parameterSet)
        {
            ParameterSet = parameterSet;
        }

        public bool IsInitialized
        {
            get { return false; }
        }

        public void SelectItemById(string id)
        {
            // The id is kept in DefaultItemId, so a derived SelectDefaultItem can read it now and
            // after this call.
            DefaultItemId = id;
            SelectDefaultItem();
        }

        protected virtual void SelectDefaultItem()
        {
        }

        public Control AsControl()
        {
            return this;
        }

        public virtual void OnActivated()
        {
        }

        protected void InitializeParameterSetIdsDropDown(FogIdEnumerationComboBox combobox, string elementName)
        {
            // Before Initialize there is no parameter set to take ids from, so the combo box is
            // left unchanged.
            if (ParameterSet == null)
            {
                return;
            }

            // The previous selection is read before Ids is replaced and is passed back after
            // sorting, so refilling tries to keep the user's choice.
            string prevValue = combobox.GetSelectedValue() as string;
            IEnumerable<string> ids = ParameterSet.Parent.GetElementIds(elementName);
            combobox.Ids = ids;
            combobox.Sorted = true;
            combobox.SelectItemByValue(prevValue);
        }

        #region UI Handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ParameterControl));
            this.SuspendLayout();
            // 
            // He7ParameterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "He7ParameterControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
