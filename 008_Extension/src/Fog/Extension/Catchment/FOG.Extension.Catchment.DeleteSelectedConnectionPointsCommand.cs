/*
 * Deletes connection points inside one workspace edit. A point is chosen either directly on the
 * map or through a selection on its parent layer. OnClicked first reads the ID values of the
 * selected parent features. It then scans every connection point and keeps those whose ID equals
 * one of those values or whose OID is selected. The resulting name list goes to the catchment
 * model for deletion. IsEnabled offers the command only while the current project is being edited,
 * both layers exist and something relevant is selected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;


namespace FOG.Extension.Catchment
{
    [Guid("D32D0750-9F34-420e-B473-9024B1629604")]
    [ProgId("FOG.Extension.Catchment.DeleteSelectedConnectionPointsCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class DeleteSelectedConnectionPointsCommand : FogMxCommand
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the DeleteSelectedConnectionPointsCommand class.
        /// </summary>
        public DeleteSelectedConnectionPointsCommand()
        {
            BitmapName = "FOG.Extension.Catchment.res.DeleteSelectedConnectionPointsCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_DeleteSelectedConnectionPointsCommand";
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (2) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { FOG.Extension.Properties.Resources.DELETE_SELECTED_CONNECTION_POINTS });
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, new[] { Resources.DELETE_SELECTED_DEMAND_NODES_COMMAND_CAPTION });
        }

        /// <summary>
        /// Override for derived commands
        /// </summary>
        /// <devdoc>
        /// Defines what should happen after command is clicked
        /// </devdoc>
        protected override void OnClicked()
        {
           // Declared outside the try and left null until the edit starts, so the catch aborts
           // only when an edit was actually opened.
           FogWorkspaceEditingOperation transaction = null;
            try
            {
                // Collects the ID values of the selected parent features; a set keeps each value
                // once, however many features share it.
                var catchmentNames = new HashSet<string>();
                // getting id-column
                string catchmentName = CurrentProject.Structure.Catchment.ConnectionPointParent;
                IFogElement elem = CurrentProject.Structure[catchmentName];
                IFogField idField = elem.Fields.IDField;
                // The where clause drops rows whose ID is null in the database; empty strings
                // still pass and are filtered out in the loop below.
                IQueryFilter catchmentQuery = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(elem, true, false, new[] { idField.InternalName }),
                    string.Format("{0} IS NOT NULL", idField.ESRIName));

                // Reads through the feature layer with CursorOptions.Selected, so the parent
                // layer's selection decides which IDs are collected.
                using (var cursors = FOGCursor.MakeSearchCursor(elem.ESRIFeatureLayer, catchmentQuery, true, CursorOptions.Selected))
                {
                    foreach (IRow oRow in cursors.Rows)
                    {
                        var val = (string) GdbUtils.GetRowValue(oRow, idField.ESRIIndex);

                        if (!string.IsNullOrEmpty(val))
                        {
                            catchmentNames.Add(val);
                        }
                    }
                }
                // The filter is a COM object and is released once the cursor is disposed; nulling
                // the local keeps it from being used again.
                CommonUtils.ReleaseComObject(catchmentQuery);
                catchmentQuery = null;
                // getting ID-column, seeking for marked items
                string connName = FOG.Interfaces.StructureConstants.ConnectionPoints.ELEMENT_NAME;
                IFogGroupObjectNamesList list = new FOG.Project.FogGroupObjectNamesList();
                IFogElement elem1 = CurrentProject.Structure[connName];

                var layer = elem1.ESRIFeatureLayer;
                // OIDs selected directly on the connection point layer, kept in a set so the test
                // for each row below is a constant-time lookup.
                var selectedOids = new HashSet<int>(CartoUtils.GetSelectedOids(layer));

                IFogField idField1 = elem1.Fields.IDField;
                IQueryFilter query = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(elem1, true, false, new[] { idField1.InternalName }),
                    string.Format("{0} IS NOT NULL", idField1.ESRIName));

                // This scan reads the whole feature class with no selection option, because points
                // chosen through their parent need not be selected themselves.
                using (var cursors = FOGCursor.MakeSearchCursor(elem1.ESRIFeatureClass, query, true))
                {
                    IFogObjectGroup group = elem1.FogObjectGroup;
                    foreach (IRow oRow in cursors.Rows)
                    {
                        var val = (string) GdbUtils.GetRowValue(oRow, idField1.ESRIIndex);

                        if (!string.IsNullOrEmpty(val))
                        {
                            // Example: parent IDs {C1} and connection points (C1, OID 5), (C2, OID
                            // 7, selected) and (C3, OID 9) give a list of C1/5 and C2/7, and C3
                            // stays.
                            if (catchmentNames.Contains(val) || selectedOids.Contains(oRow.OID))
                            {
                                list.Add(group.CreateObjectName(val, oRow.OID));
                            }
                        }
                    }
                }
                CommonUtils.ReleaseComObject(query);
                query = null;

                // The edit starts only after both scans, so a failure while reading leaves
                // transaction null and gives the catch nothing to abort.
                transaction = FogWorkspaceEditingOperation.Create(elem1.Workspace);
                transaction.StartEditing();
                CurrentProject.Structure.Catchment.DeleteConnectionPoints(list);
                // A failure throws and the catch below aborts the operation, so nothing partial is
                // committed. The extent, selection and redraw are updated only on success.
                bool st = true;
                if (st)
                {
                    // The extent update, the cleared selection on the connection point layer and
                    // the refresh all happen before StopEditing, so the extent change is written
                    // within the same edit.
                    GdbUtils.UpdateFeatureClassExtent(elem1.ESRIFeatureClass);
                    Context.DefaultMapContext.ClearSelection(layer);
                    Context.DefaultMapContext.Refresh();
                    transaction.StopEditing(Resources.DELETE_SELECTED_CONNECTION_POINTS);
                }
                else
                {
                    transaction.AbortEditing();
                }
            }
            catch (Exception)
            {
                // The exception is swallowed here after the abort; it is neither rethrown nor
                // shown to the user.
                if (transaction != null)
                {
                    transaction.AbortEditing();
                }
            }
        }
        // Protected Methods (1) 

        protected override bool IsEnabled()
        {
            // An edit session on the current project is required before any layer is looked at.
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                const string connName = StructureConstants.ConnectionPoints.ELEMENT_NAME;

                IFogElement elem = CurrentProject.Structure[connName];
                if (elem != null)
                {
                    // The parent layer must exist and be a feature class, since OnClicked reads it
                    // through its feature layer.
                    IFogElement elem2 = CurrentProject.Structure[CurrentProject.Structure.Catchment.ConnectionPointParent];
                    if (elem2 != null && elem2.IsFeatureClass)
                    {
                        // Demand projects also enable the command when pipes are selected. Other
                        // project types look only at the parent layer and the connection points.
                        if (CurrentProject.ProjectType == ProjectTypes.EpanetDemand)
                        {
                            IFogElement elem1 =
                                CurrentProject.Structure[
                                    FOG.Interfaces.StructureConstants.Pipes.ELEMENT_NAME];
                            return (elem2.IsExistSelection || elem.IsExistSelection || (elem1 != null && elem1.IsExistSelection));
                        }
                        // For other project types, a selection on either the parent layer or the
                        // connection point layer is enough.
                        return (elem2.IsExistSelection || elem.IsExistSelection);
                    }
                }
            }
            return false;
        }
        #endregion Methods
    }
}
