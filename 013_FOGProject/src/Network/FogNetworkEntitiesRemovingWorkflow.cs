/*
 * Drives deletion of selected network features from the user interface. MakesSense reports whether
 * deletion is available; DeleteSelected builds a FogNetworkEntitiesRemover from the current
 * project, collects the names, asks the user to confirm, then deletes. Both rely on the same layer
 * filter: feature layers with a selection, editable through the editor, whose element the decider
 * accepts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.Linq;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network
{
    public class FogNetworkEntitiesRemovingWorkflow
    {
        public IBelnoTra Extension { get; set; }

        public ApplicationContext Context { get; set; }

        public IFogElementApplicableToDeletionDecider ApplicableToDeletionDecider { get; set; }

        /// <summary>
        /// Returns false when the current project is not being edited or no layer qualifies; any
        /// exception is written to the trace and also yields false, so callers never receive it.
        /// </summary>
        public bool MakesSense()
        {
            try
            {
                if (!Extension.Editor.IsEditingCurrentProject)
                {
                    return false;
                }

                return LayersToDeleteFrom().Any();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// The editable layers with a selection that map to a deletable element.
        /// </summary>
        private IEnumerable<IFeatureLayer> LayersToDeleteFrom()
        {
            return from IFeatureLayer layer in Context.DefaultMapContext.GetLayers(ArcMapLayerType.FeatureLayer).OfType<IFeatureLayer>()
                   where CartoUtils.HasNotEmptySelection(layer)
                   where Context.DefaultMapContext.CanEditLayerViaEditor(layer)
                   where IsApplicable(layer)
                   select layer;
        }

        /// <summary>
        /// Finds the structure element by the feature class's dataset name and passes whatever that
        /// lookup returns to the decider.
        /// </summary>
        private bool IsApplicable(IFeatureLayer layer)
        {
            IFogElement structureElements = Extension.ProjectRepository.CurrentProject.Structure.GetElementByDatabaseName(((IDataset)layer.FeatureClass).Name);

            return ApplicableToDeletionDecider.CanDeleteElement(structureElements);
        }

        public void DeleteSelected()
        {
            FogNetworkEntitiesRemover networkEntitiesRemover = new FogNetworkEntitiesRemover();
            networkEntitiesRemover.Structure = Extension.ProjectRepository.CurrentProject.Structure;
            networkEntitiesRemover.Context = Context;
            networkEntitiesRemover.ApplicableToDeletionDecider = ApplicableToDeletionDecider;

            // The hourglass covers only the collection step; the finally block restores the
            // default cursor even if collection throws.
            Context.GetMouseCursor(MouseCursorType.Hourglass);
            try
            {
                networkEntitiesRemover.CollectItemsToDelete();
            }
            finally
            {
                Context.GetMouseCursor(MouseCursorType.Default);
            }
            // When nothing was collected the method returns without prompting.
            if (networkEntitiesRemover.HasItemsToDelete)
            {
                // The prompt lists the names of the qualifying layers, evaluated afresh here; any
                // answer other than Yes leaves all features in place.
                if (DialogResult.Yes != Context.ShowMessage(
                        string.Format(Resources.ARE_YOU_SURE_DELETING_FEATURES, string.Join(", ", LayersToDeleteFrom().Select(layer => layer.Name))),
                        Resources.CONFIRM_FEATURE_DELETE,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1))
                {
                    return;
                }

                try
                {
                    networkEntitiesRemover.DeleteSelectedItems();
                }
                finally
                {
                    // Restores the default cursor whether deletion succeeds or throws.
                    Context.GetMouseCursor(MouseCursorType.Default);
                }
            }
        }
    }
}
