// Stands in for the ArcObjects library ESRI.ArcGIS.CatalogUI (GxDialogClass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;

namespace ESRI.ArcGIS.CatalogUI
{
    /// <summary>
    /// The catalog browse dialog, shown as a file dialog: the chosen path becomes the catalog item,
    /// checked against the filters added.
    /// </summary>
    public class GxDialogClass : IGxDialog, IGxObjectFilterCollection
    {
        private readonly List<IGxObjectFilter> m_filters = new List<IGxObjectFilter>();

        public bool AllowMultiSelect { get; set; }
        public string ButtonCaption { get; set; }
        public IGxObject FinalLocation { get; private set; }
        public IGxCatalog InternalCatalog { get; } = new GxCatalogClass();
        public string Name { get; set; }
        public IGxObjectFilter ObjectFilter { get; set; }
        public bool RememberLocation { get; set; }
        public object StartingLocation { get; set; }
        public string Title { get; set; }
        public IGxObjectFilter DefaultFilter => ObjectFilter ?? m_filters.FirstOrDefault();

        public void AddFilter(IGxObjectFilter filter, bool defaultFilter)
        {
            m_filters.Add(filter);
            if (defaultFilter) ObjectFilter = filter;
        }

        public void RemoveAllFilters()
        {
            m_filters.Clear();
            ObjectFilter = null;
        }

        /// <summary>
        /// parentWindow, ButtonCaption and RememberLocation are ignored. The real dialog browses
        /// catalog items, while this one shows a plain open-file dialog and then drops the chosen
        /// paths that no filter's CanChooseObject accepts.
        /// </summary>
        public bool DoModalOpen(int parentWindow, out IEnumGxObject Selection)
        {
            Selection = null;
            using (var dialog = new OpenFileDialog { Title = Title, Multiselect = AllowMultiSelect, CheckFileExists = false, ValidateNames = false })
            {
                if (StartingLocation is string start && Directory.Exists(start)) dialog.InitialDirectory = start;
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                var chosen = dialog.FileNames.Select(p => (IGxObject)new GxObjectClass(p)).ToList();
                var filters = ObjectFilter != null ? new List<IGxObjectFilter> { ObjectFilter } : m_filters;
                chosen = chosen.Where(o => filters.Count == 0 || filters.Any(f => { var r = esriDoubleClickResult.esriDCRDefault; return f.CanChooseObject(o, ref r); })).ToList();
                if (chosen.Count == 0) return false;
                FinalLocation = chosen[0].Parent;
                Selection = new EnumGxObjectClass(chosen);
                return true;
            }
        }

        /// <summary>
        /// No filter is asked here, unlike the real dialog, which checks the location and name
        /// through the filter's CanSaveObject.
        /// </summary>
        public bool DoModalSave(int parentWindow)
        {
            using (var dialog = new SaveFileDialog { Title = Title, FileName = Name })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                Name = Path.GetFileName(dialog.FileName);
                FinalLocation = new GxObjectClass(Path.GetDirectoryName(dialog.FileName));
                return true;
            }
        }
    }
}
