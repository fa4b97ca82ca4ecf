/*
 * Deletes the selected features of runoff source area layers. OnClicked builds a
 * SelectedCatchmentsEraser from the current structure and context and calls it. Any error, which
 * the eraser rethrows after aborting its edit, is shown to the user. The eraser picks the target
 * area types, collects the selected features' names for each distinct layer and passes them to the
 * catchment model for deletion, all inside one workspace edit. IsEnabled looks across all area
 * type groups for a feature-class layer with a selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;
using Resources = FOG.Extension.Properties.Resources;

namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [Guid("65D45C1C-8F08-4feb-9AFA-E0CB37EF3289")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.DeleteSelectedCatchmentsCommand")]
    [ComVisible(true)]
    public sealed class DeleteSelectedCatchmentsCommand : FogMxCommand
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the DeleteSelectedCatchmentsCommand class.
        /// </summary>
        public DeleteSelectedCatchmentsCommand()
        {
            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.DeleteSelectedCatchmentsCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_DeleteSelectedCatchmentsCommand";
        }

        #endregion Constructors

        #region Methods (3)

        // Protected Methods (3) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.DELETE_SELECTED_CATCHMENTS });
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, new[] { Resources.DELETE_SELECTED_DEMAND_ZONE_CAPTION });
            SetHystemExtranCaptionMessageTooltip(new[] { Resources.DELETE_SELECTED_AREAS });
        }

        /// <summary>
        ///     Override for derived commands
        /// </summary>
        /// <devdoc>
        ///     Defines what should happen after command is clicked
        /// </devdoc>
        protected override void OnClicked()
        {
            try
            {
                // Both properties are set here because DeleteSelected reads them and has no other
                // source for the structure or the map context.
                var pipesEraser = new SelectedCatchmentsEraser
                    {
                        Structure = CurrentProject.Structure,
                        Context = Context
                    };
                pipesEraser.DeleteSelected();
            }
            catch (Exception ex)
            {
                // Errors reach this handler after the eraser has already aborted its edit, so only
                // the message remains to be shown.
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        /// <summary>
        /// Enabled if a) a project is running b) an object layer is present and editable c) some feature is selected
        /// </summary>
        /// <returns></returns>
        /// <devdoc>
        ///     Defines QueryState of the menu/tool/command enabled
        /// </devdoc>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
            {
                return false;
            }

            if (!Extension.Editor.IsEditingCurrentProject)
            { 
                return false;
            }

            // True when any area type in any group has a feature-class layer with a selection;
            // null area types or elements are skipped instead of being dereferenced.
            return CurrentProject.Structure.RunoffAreaTypes.Any(
                group =>
               group.Any(
                   areaType => areaType != null && areaType.Element != null && areaType.Element.IsFeatureClass &&
                               areaType.Element.IsExistSelection));
        }

        #endregion Methods

        #region Nested Classes (1)

        /// <summary>
        /// Holds the structure and context for one deletion run; a new instance is made for each
        /// click, and it keeps no other state.
        /// </summary>
        private class SelectedCatchmentsEraser
        {
            #region Properties (2)

            public IFogStructure Structure { get; set; }

            public ApplicationContext Context { get; set; }

            #endregion Properties
            
            #region Methods (3)

            // Public Methods (1) 

            public void DeleteSelected()
            {
                // Created before the try so the catch can abort it; the whole loop runs in this
                // single edit, so deletions from several layers are committed or aborted together.
                var transaction = FogWorkspaceEditingOperation.Create(Structure.Workspace);

                try
                {
                    transaction.StartEditing();
                    // Distinct drops repeated elements, so a layer shared by several area types is
                    // read and deleted from only once.
                    var areaElements = GetTargetRunoffTypes()
                        .Where(areaType => areaType != null && areaType.Element != null)
                        .Select(areaType => areaType.Element)
                        .Distinct();
                    foreach (var areaElement in areaElements)
                    {
                        if (areaElement.IsFeatureClass)
                        {
                            // Layers without a selection, and layers whose selected rows yield no
                            // names, are skipped without calling DeleteCatchments.
                            if (!areaElement.IsExistSelection)
                            {
                                continue;
                            }

                            var names = CollectSelectedItemNames(areaElement);
                            if (names.Count == 0)
                            {
                                continue;
                            }

                            var featureLayer = areaElement.ESRIFeatureLayer;
                            Structure.Catchment.DeleteCatchments(names);
                            // Only this layer's selection is cleared and only this layer is
                            // redrawn after its features are deleted.
                            Context.DefaultMapContext.ClearSelection(featureLayer);
                            Context.DefaultMapContext.Refresh(featureLayer);
                        }
                    }
                    // Also reached when every layer was skipped, in which case an edit with no
                    // deletions is stopped under this caption.
                    transaction.StopEditing(Resources.DELETE_SELECTED_AREAS);
                }
                catch (Exception)
                {
                    transaction.AbortEditing();
                    // Rethrows after aborting, so OnClicked receives the error and shows it.
                    throw;
                }
            }

            /// <summary>
            /// A selected single area type takes precedence; otherwise every type in the selected
            /// group is targeted. IsEnabled checks all groups, so a selection lying only outside
            /// these types deletes nothing.
            /// </summary>
            private IEnumerable<IFogRunoffSourceAreaType> GetTargetRunoffTypes()
            {
                var runoffSourceAreaType = Structure.RunoffAreaTypes.SelectedItem;
                if (runoffSourceAreaType != null)
                {
                    return new[] { runoffSourceAreaType };
                }
                return Structure.RunoffAreaTypes.SelectedGroup;
            }

            // Private Static Methods (1) 

            private static IFogGroupObjectNamesList CollectSelectedItemNames(IFogElement areaElement)
            {
                IFeatureLayer afl = areaElement.ESRIFeatureLayer;
                IFogObjectGroup group = areaElement.FogObjectGroup;
                IFogGroupObjectNamesList list = new FogGroupObjectNamesList();

                IFogField nameField = areaElement.Fields.IDField;
                // The empty where clause applies no attribute filter, so, unlike the connection
                // point command, rows with a null ID are not excluded here.
                IQueryFilter query = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(areaElement, true, false, new[] { nameField.InternalName }),
                    string.Empty);
                using (var cursor = FOGCursor.MakeSearchCursor(afl, query, true, CursorOptions.Selected))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // No null or empty check follows: every selected row is added to the list
                        // with whatever name value it holds.
                        var nameValue = (string) GdbUtils.GetRowValue(row, nameField.ESRIIndex);
                        IFOGObjectName name = group.CreateObjectName(nameValue, row.OID);
                        list.Add(name);
                    }
                }
                // Released only after the cursor's using block has disposed of the cursor.
                CommonUtils.ReleaseComObject(query);
                return list;
            }

            #endregion Methods
        }

        #endregion Nested Classes
    }
}
