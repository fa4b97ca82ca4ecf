using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// Fills the layer combo box of the group-editing dialog with the editable layers and their
    /// selected-feature counts, and decides which objects of a layer the dialog shows. A derived
    /// strategy supplies the filter; the base count is the layer's map selection.
    /// </summary>
    public abstract class BaseEditableLayersControlStrategy
    {
        private readonly ComboBox m_combobox;

        protected BaseEditableLayersControlStrategy(ComboBox combobox)
        {
            m_combobox = combobox;
        }

        /// <summary>
        /// Raised when the selection-only mode or the filter changes, so the dialog rebuilds its
        /// layer list and rows.
        /// </summary>
        public event EventHandler SelectionOrFilterChanged;

        /// <summary>
        /// Recomputes the objects that pass the filter; runs after the layer list was filled.
        /// </summary>
        public abstract void UpdateIncludedObjects();

        public abstract bool IsIncludedObject(IFogGroupEditedObject editedObject);

        /// <summary>
        /// The query that loads the chosen layer's objects, or null to load them unfiltered.
        /// </summary>
        public abstract IQueryFilter Filter { get; }

        public abstract bool ShowSelectionOnly { get; set; }

        /// <summary>
        /// When true, layers with no counted feature are left out of the list.
        /// </summary>
        protected abstract bool FilterComboboxList { get; }

        /// <summary>
        /// Internal names of the layers listed in the combo box, in list order.
        /// </summary>
        protected IEnumerable<string> GroupNames
        {
            get
            {
                var layers = m_combobox.DataSource as IEnumerable<LayerInfo> ?? Enumerable.Empty<LayerInfo>();
                return layers.Select(l => l.FogElementName);
            }
        }

        /// <summary>
        /// Internal name of the chosen layer, or null when none is chosen.
        /// </summary>
        protected string SelectedGroupName
        {
            get { return m_combobox.SelectedValue as string; }
        }

        internal IEnumerable<string> LayerNames
        {
            get { return GroupNames; }
        }

        internal string SelectedLayerName
        {
            get { return SelectedGroupName; }
        }

        protected void OnSelectionOrFilterChanged(object sender, EventArgs e)
        {
            SelectionOrFilterChanged?.Invoke(sender, e);
        }

        protected virtual int GetSelectedFeatureCountForElement(IFogElement element)
        {
            return element.SelectedFeatureCount;
        }

        /// <summary>
        /// Lists every feature layer of the session as "name  (counted of rows)" and keeps the
        /// previous choice where it is still listed.
        /// </summary>
        internal void FillLayers(IFogGroupEditingContext context)
        {
            var currentName = SelectedGroupName;
            m_combobox.DataSource = null;
            var filterList = FilterComboboxList;
            var list = new List<LayerInfo>();
            foreach (var groupEditing in context)
            {
                var element = groupEditing.Element;
                if (!element.IsFeatureClass || !element.IsFeatureLayer)
                {
                    continue;
                }
                var count = GetSelectedFeatureCountForElement(element);
                if (filterList && count == 0)
                {
                    continue;
                }
                list.Add(new LayerInfo
                {
                    FogElementName = element.InternalName,
                    DisplayText = string.Format("{0}  ({1} {2} {3})", element.DisplayName, count,
                                                Resources.GROUP_EDITING_SELECTED_FROM, element.RowCount)
                });
            }
            m_combobox.DisplayMember = "DisplayText";
            m_combobox.ValueMember = "FogElementName";
            m_combobox.DataSource = list;
            if (currentName != null && list.Any(l => l.FogElementName == currentName))
            {
                m_combobox.SelectedValue = currentName;
            }
        }

        private class LayerInfo
        {
            public string FogElementName { get; set; }

            public string DisplayText { get; set; }

            public override string ToString()
            {
                return DisplayText;
            }
        }
    }
}
