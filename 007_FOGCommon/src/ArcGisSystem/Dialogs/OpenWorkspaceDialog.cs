/*
 * Sets up a catalog browse dialog that allows a single selection and lists personal geodatabases,
 * with a title chosen by the caller. A public Workspace property holds an IWorkspace that callers
 * can read or set.
 */
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.ArcGisSystem.Dialogs
{
    public class OpenWorkspaceDialog
    {
        public IWorkspace Workspace { get; set; }

        private IGxDialog PrepareWorkspaceDialog(string title)
        {
            IGxDialog gxOpenDocumentDialog = new GxDialogClass();
            gxOpenDocumentDialog.AllowMultiSelect = false;
            IGxObjectFilterCollection gxObjectFilterCollection = gxOpenDocumentDialog as IGxObjectFilterCollection;
            IGxObjectFilter gxObjectFilter = new GxFilterPersonalGeodatabasesClass();
            // The true argument makes this the default filter.
            gxObjectFilterCollection.AddFilter(gxObjectFilter, true);
            gxOpenDocumentDialog.Title = title;

            return gxOpenDocumentDialog;
        }
    }
}
