using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.Info
{
    /// <summary>
    /// Info items of the structure's "Info" element: new items are placed at a point, existing
    /// ones are found by an envelope and opened in the item editor.
    /// </summary>
    public class InfoObjectDataset
    {
        #region Constructor

        public InfoObjectDataset(IFogElement infoElement)
        {
            Element = infoElement;
        }

        #endregion

        #region Properties

        public IFogElement Element { get; private set; }

        #endregion

        #region Methods

        public void CreateNewItem(IPoint location)
        {
            CreateNewItem(location, Element.Project.OwnerHWnd);
        }

        /// <summary>
        /// Inserts the item in one edit operation and then opens its editor.
        /// </summary>
        public void CreateNewItem(IPoint location, IWin32Window owner)
        {
            int oid;
            var workspaceEditOperation = FogWorkspaceEditingOperation.Create(Element.Workspace);
            try
            {
                workspaceEditOperation.StartEditing();
                location.Project(Element.ESRISpatialReference);
                using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(Element.ESRIFeatureClass))
                {
                    IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(Element.ESRIFeatureClass);
                    buffer.Shape = location;
                    oid = insertCursor.InsertFeature(buffer);
                }
                workspaceEditOperation.StopEditing(Element.DisplayName);
            }
            catch
            {
                workspaceEditOperation.AbortEditing();
                throw;
            }

            Element.Refresh();
            Element.Structure.Editors.Show(owner, Element.InternalName, oid);
        }

        public void EditExistingItem(IEnvelope envelope)
        {
            EditExistingItem(envelope, Element.Project.OwnerHWnd);
        }

        /// <summary>
        /// Opens the editor of each item in the envelope in turn; cancelling one stops the rest.
        /// </summary>
        public void EditExistingItem(IEnvelope envelope, IWin32Window owner)
        {
            foreach (InfoItemObject item in GetItems(envelope))
            {
                if (Element.Structure.Editors.ShowDialog(owner, Element.InternalName, item.OID) == DialogResult.Cancel)
                {
                    break;
                }
            }
            Element.Refresh();
        }

        /// <summary>
        /// Items whose points lie in the envelope, in the order the feature class returns them.
        /// </summary>
        public IList<InfoItemObject> GetItems(IEnvelope envelope)
        {
            var items = new List<InfoItemObject>();
            IGeometry searchGeometry = GeometryUtils.CreateCopy(envelope);
            searchGeometry.Project(Element.ESRISpatialReference);
            ISpatialFilter filter = searchGeometry.CreateSpatialFilter(Element.ESRIFeatureClass);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(Element.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    items.Add(new InfoItemObject(feature.OID));
                }
            }
            return items;
        }

        #endregion
    }
}
