/*
 * Lets the user choose one validation result layer from the project's temporary group layer, then
 * selects the matching features on the layer of the element that validation is based on.
 * CreateSelectionForValidationLayers keeps only those feature layers in the group whose names
 * GetElementsFromValidationLayers maps to an element. It shows those layers in a dialog and reads
 * the ID values drawn on the chosen layer. It turns those values into a clause on the element's ID
 * field and makes a new selection on the element's own layer. It throws FogValidationInfoException
 * when the group is missing or empty, or when no layer in it matches a validator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Validation
{
    public class FogSelectionForValidationLayerCreator
    {
        private readonly IFogProject m_project;
        private readonly ApplicationContext m_appContext;

        public FogSelectionForValidationLayerCreator(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            m_project = project;
            // The context is built from the project's application and is used later both to find
            // the group layer and to refresh the active view.
            m_appContext = new ApplicationContext(project.Structure.Application);
        }

        public void CreateSelectionForValidationLayers()
        {
            string tempGroupLayerName = m_project.Structure.Network.TemporaryGroupLayer;

            var foundLayer = m_appContext.DefaultMapContext.FindGroupLayer(tempGroupLayerName);
            // The as-cast means a layer that is found but is not composite is treated the same as
            // a missing group.
            var foundTempGroupLayer = foundLayer as ICompositeLayer;

            if (foundTempGroupLayer == null ||
                foundTempGroupLayer.Count == 0)
            {
                throw new FogValidationInfoException(Resources.NO_VALIDATION_LAYER_EXISTS);
            }

            var allowedLayerNamesWithElements = new Dictionary<IFeatureLayer, IFogElement>();
            var assocLayerNamesToElements = GetElementsFromValidationLayers();
            // get from group of validation layers only those that are from the lists of validator layer names
            for (int i = 0; i < foundTempGroupLayer.Count; i++)
            {
                var fooLayer = foundTempGroupLayer.Layer[i] as IFeatureLayer;
                if (fooLayer == null)
                {
                    continue;
                }

                IFogElement asscElement;
                // TryGetValue leaves asscElement null for names that no validator uses, so those
                // layers are skipped along with any layer that has no feature class to read IDs
                // from.
                assocLayerNamesToElements.TryGetValue(fooLayer.Name, out asscElement);
                if (asscElement == null ||
                    fooLayer.FeatureClass == null)
                {
                    continue;
                }

                // Keys are layer objects, not names, so two layers with the same name can both be
                // offered and map to the same element.
                allowedLayerNamesWithElements.Add(fooLayer, asscElement);
            }

            if (!allowedLayerNamesWithElements.Any())
            {
                throw new FogValidationInfoException(Resources.NO_VALIDATION_LAYER_EXISTS);
            }

            IFeatureLayer pickedFeatureLayer;
            using (var dialog = new FogSelectionForValidationLayerDialog(allowedLayerNamesWithElements.Keys))
            {
                // Cancelling or closing the dialog returns without touching any selection.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                pickedFeatureLayer = dialog.SelectedLayer;
            }

            if (pickedFeatureLayer == null)
            {
                return;
            }

            IFogElement selectedElement;
            allowedLayerNamesWithElements.TryGetValue(pickedFeatureLayer, out selectedElement);
            // The dialog was filled from this dictionary's keys, so a null here means the dialog
            // returned a layer it was not given.
            if (selectedElement == null)
            {
                throw new Exception("Can't find element for layer even though it MUST be found");
            }
            // FindField returns -1 when the element's ID field name is not present in the picked
            // layer's feature class.
            var selectedElemIdFieldIdx = pickedFeatureLayer.FeatureClass.Fields.FindField(selectedElement.Fields.IDField.ESRIName);
            // clear any layer selection
            CartoUtils.ClearSelection(selectedElement.ESRIFeatureLayer);
            // get the Ids or oids of elements in the map
            string fieldFilterClause = selectedElement.DBName + "." + selectedElement.Fields.IDField.ESRIName;

            string fieldValuesInClause;
            // Integer ID fields are listed as numbers, and every other field type goes through
            // IdFieldInList.
            if (selectedElement.Fields.IDField.ESRIFieldType == esriFieldType.esriFieldTypeInteger)
            {
                var oidsOnLayer = GdbUtils.GetValuesFromDisplayClass<int>((IGeoFeatureLayer)pickedFeatureLayer, null, selectedElemIdFieldIdx, true);
                fieldValuesInClause = FogQueryConstructor.NumericFieldInList(fieldFilterClause, oidsOnLayer);
            }
            else
            {
                var ididsOnLayer = GdbUtils.GetValuesFromDisplayClass<string>((IGeoFeatureLayer)pickedFeatureLayer, null, selectedElemIdFieldIdx, true);
                fieldValuesInClause = FogQueryConstructor.IdFieldInList(fieldFilterClause, ididsOnLayer);
            }

            // create a filter that will get just the oid field and the id field from the matching layer
            var selectionWhereClause = FogQueryConstructor.MakeFieldsList(selectedElement, excludeReadOnly: true, excludeHidden: true, columnNames: selectedElement.Fields.IDField.InternalName);
            // The field list from MakeFieldsList and the value clause are combined into the single
            // filter used for the selection.
            var filter = GdbUtils.CreateQueryFilter(selectionWhereClause, fieldValuesInClause);

            // esriSelectionResultNew replaces, rather than adds to, the element layer's selection.
            CartoUtils.SelectFeatures(selectedElement.ESRIFeatureLayer, filter, esriSelectionResultEnum.esriSelectionResultNew, false);
            // Refreshing the active view makes the new selection show on screen.
            m_appContext.MxDocument.ActivatedView.Refresh();
        }

        /// <summary>
        /// Maps each validator layer name to its element across all validation groups. Validators
        /// that are null, have an empty layer name or have no element are skipped. When several
        /// validators share a layer name, the first one found wins.
        /// </summary>
        private Dictionary<string, IFogElement> GetElementsFromValidationLayers()
        {
            var allValidationDefinitions = m_project.Structure.Validators.GetAllGroups()
                    .SelectMany(g => m_project.Structure.Validators.GetGroupValidations(g));

            // all validators which are based on Selectable layers
            var layerBasedValidators = allValidationDefinitions
                .SelectMany(validationDef => validationDef.Validators
                    .Where(v => v != null && 
                                !String.IsNullOrEmpty(v.LayerName) && 
                                v.ElementValidationLayerIsBasedOn != null));

            var validationLayerNamesToElementNames = new Dictionary<string, IFogElement>();
            foreach (var validator in layerBasedValidators)
            {
                if (!validationLayerNamesToElementNames.ContainsKey(validator.LayerName))
                {
                    validationLayerNamesToElementNames.Add(validator.LayerName, validator.ElementValidationLayerIsBasedOn);
                }
            }
            return validationLayerNamesToElementNames;
        }
    }
}
