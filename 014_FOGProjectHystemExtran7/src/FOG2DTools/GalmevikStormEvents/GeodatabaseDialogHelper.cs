using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// Provides methods to prompt for an existing file ESRI Geodatabase
    /// </summary>
    internal static class GeodatabaseDialogHelper
    {
        /// <summary>
        /// Prompts the user for an existing file ESRI geodatabase name.
        /// </summary>
        /// <param name="parentControl">The parent window of this action.</param>
        public static IWorkspace OpenGeodatabaseFromDialog(Control parentControl)
        {
            var dialog = GetOpenDialog();
            IWorkspace workspace = null;

            // The window handle is narrowed to 32 bits with ToInt32, as DoModalOpen expects.
            if (dialog.DoModalOpen(parentControl.Handle.ToInt32(), out var enumGxObject))
            {
                // Only the first selected item is read, since multi-select is off. A selection
                // that is not a database leaves the result null.
                if (enumGxObject.Next() is IGxDatabase gxDatabase)
                {
                    workspace = gxDatabase.Workspace;
                }

                // The enumerator is released only when the dialog returned one, that is, when the
                // user confirmed.
                Marshal.FinalReleaseComObject(enumGxObject);
            }

            // The catalog is closed and the dialog released even when the user cancels. Skipping
            // this would keep the COM objects alive.
            dialog.InternalCatalog.Close();
            Marshal.FinalReleaseComObject(dialog);

            return workspace;
        }

        /// <summary>
        /// Sets properties of the geodatabase open dialog and returns the instance of the dialog
        /// </summary>
        private static IGxDialog GetOpenDialog()
        {
            var dialog = new GxDialogClass
            {
                Title = "Choose GALMEVIK raster geodatabase",
                AllowMultiSelect = false
            };

            // filter file geodatabases
            dialog.AddFilter(new GxFilterFileGeodatabasesClass(), false);

            return dialog;
        }
    }
}
