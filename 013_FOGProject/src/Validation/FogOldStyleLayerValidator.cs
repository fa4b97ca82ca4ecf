/*
 * Lets the user pick which old-style validation definitions keep error layers inside a temporary
 * group layer on the map, then adds, rebuilds or removes those layers to match.
 * PerformErrorChecking first derives a CheckState per definition from the layers already in that
 * group and hands the dictionary to a settings dialog. After OK it reads the states back from the
 * same dictionary: Unchecked removes the definition's layers, Checked runs its validators, and
 * Indeterminate leaves the map untouched. Found-item counts are gathered into one message shown at
 * the end. Context and Structure must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FOG.Common;
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;
using FOG.Common.ProgressBars;
using System.Windows.Forms;

namespace FOG.Project.Validation
{
    /// <summary>
    /// A validator used to open old-style validations.
    /// </summary>
    public class FogOldStyleLayerValidator
    {
        /// <summary>
        /// Gets or sets application context.
        /// </summary>
        /// <value>The application context.</value>
        public FOG.Common.ApplicationContext Context { get; set; }

        /// <summary>
        /// Gets or sets the structure.
        /// </summary>
        /// <value>The structure.</value>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Gets the temporary group layer.
        /// </summary>
        /// <value>The temporary group layer.</value>
        private string TemporaryGroupLayer
        {
            // Read from Structure.Network on every access, so it throws if Structure is unset; the
            // value doubles as the group layer's name for lookup, creation and deletion.
            get { return Structure.Network.TemporaryGroupLayer; }
        }
        /// <summary>
        /// Opens validation.
        /// </summary>
        /// <param name="validations">The validations should be analized.</param>
        public virtual void PerformErrorChecking(IFogOldStyleValidations validations)
        {
            // Null or empty input returns before any map lookup or dialog is shown.
            if (validations == null || validations.DefinitionsCount == 0)
                return;
            
            var definitionStates = new Dictionary<IFogLayerValidationDefinition, CheckState>(validations.DefinitionsCount);
            var groupLayerName = TemporaryGroupLayer;
            var groupLayer = Context.DefaultMapContext.FindGroupLayer(groupLayerName);
            foreach (var def in validations.Definitions)
            {
                // A definition stays Unchecked when there is no group layer or none of its
                // validators' layers is found in it.
                var layerState = CheckState.Unchecked;
                if (groupLayer != null)
                    foreach (var validator in def.Validators)
                    {
                        if (validator.LayerName != null)
                        {
                            // Once a definition reaches Checked, later validators cannot lower it.
                            // The state depends only on the definition's flag: for example, a
                            // found layer whose definition needs recreating gives Checked,
                            // otherwise Indeterminate. Each definition must implement
                            // IFogLayerValidationDefinition2, or this cast throws.
                            if (Context.DefaultMapContext.FindFeatureLayer(validator.LayerName, groupLayer, groupLayerName, false) != null && layerState != CheckState.Checked)
                                layerState = ((IFogLayerValidationDefinition2)def).IsLayerRequiringRecreate ? CheckState.Checked : CheckState.Indeterminate;
                        }
                    }
                definitionStates[def] = layerState;
            }

            // Becomes true on any layer removal or successful validation, and gates the refresh
            // after the loop.
            bool shouldUpdateDisplay = false;
            using (var dialog = new FogOldStyleValidationSettingsDialog(definitionStates))
            {
                dialog.Text = Common.Properties.Resources.NETWORK_ERROR_CHECKING;
                // Nothing on the map changes unless the dialog returns OK.
                if (dialog.ShowDialog(Context.ApplicationWnd) == System.Windows.Forms.DialogResult.OK)
                {
                    var errorBuilder = new StringBuilder();
                    //do validations
                    foreach (var d in definitionStates)
                    {
                        var def = (IFogLayerValidationDefinition2)d.Key;
                        // An existing layer is deleted from the group only when
                        // DeleteInfoTemporaryLayer returns true, but the display is refreshed
                        // either way.
                        if (d.Value == CheckState.Unchecked)
                        {
                            if (groupLayer != null)
                                foreach (var validator in def.Validators)
                                {
                                    if (validator.LayerName != null)
                                    {
                                        var layer = Context.DefaultMapContext.FindFeatureLayer(validator.LayerName, groupLayer, groupLayerName, false);
                                        if (layer != null)
                                        {
                                            shouldUpdateDisplay = true;
                                            if (Structure.Network.DeleteInfoTemporaryLayer(def.Name, (IGeoFeatureLayer)layer))
                                            {
                                                groupLayer.Delete(layer);
                                            }
                                        }
                                    }
                                }
                        }
                        else if (d.Value == CheckState.Checked)
                        {
                            // The group is created lazily by the first Checked definition that
                            // needs it, and the later definitions in this loop reuse it.
                            if (groupLayer == null)
                            {
                                groupLayer = CartoUtils.CreateGroupLayer(groupLayerName, true, true);
                                Context.FocusMap.AddLayer(groupLayer);
                            }
                            foreach (var validator in def.Validators)
                            {
                                if (validator.LayerName != null)
                                {
                                    var layer = Context.DefaultMapContext.FindFeatureLayer(validator.LayerName, groupLayer, groupLayerName, false);
                                    // A layer found in the group is validated again only when its
                                    // definition requires recreation. A missing layer gets a
                                    // fresh, empty FeatureLayerClass named after the validator and
                                    // is always validated.
                                    var alreadyAdded = layer != null;
                                    if (!alreadyAdded)
                                    {
                                        layer = new FeatureLayerClass() { Name = validator.LayerName };
                                    }
                                    if (!alreadyAdded || def.IsLayerRequiringRecreate)
                                    {
                                        using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(Context.Application.hWnd) { DialogTitle = validator.LayerName })
                                        {
                                            try
                                            {
                                                var result = validator.ValidateLayer((IGeoFeatureLayer)layer, progressBar);
                                                if (result.AbleToValidate)
                                                {
                                                    // A new layer is inserted at the top of the group
                                                    // only when validation set its feature class.
                                                    // Otherwise it is never added to the map.
                                                    if(!alreadyAdded && layer.FeatureClass != null)
                                                        (Context.FocusMap as IMapLayers).InsertLayerInGroup(groupLayer, layer, true, 0);
                                                    shouldUpdateDisplay = true;
                                                    // Each report block is the definition title, an
                                                    // indented line with the found count, and a blank
                                                    // line.
                                                    errorBuilder.AppendLine(def.Title)
                                                                .AppendFormat("   " + Common.Properties.Resources.FOUND_ITEMS_TEMPLATE + "\t", result.InvalidItemsCount)
                                                                .AppendLine().AppendLine();
                                                }
                                            }
                                            catch (OperationAbortedException)
                                            {
                                                // A cancel or error in one validator is reported and
                                                // the loop goes on with the next one, so one failure
                                                // does not stop the others.
                                                Context.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
                                            }
                                            catch (Exception e)
                                            {
                                                Context.ShowErrorMessage(e.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (shouldUpdateDisplay)
                    {
                        // Removals can leave the group empty, in which case it is deleted by name
                        // instead of remaining on the map.
                        if (((ICompositeLayer)groupLayer).Count == 0)
                            Context.DefaultMapContext.DeleteGroupLayer(groupLayer.Name);
                        Context.MxDocument.UpdateContents();
                        Context.DefaultMapContext.Refresh();
                    }

                    if (errorBuilder.Length > 0)
                    {
                    // Shown only when at least one validation reported it was able to validate.
                    Context.ShowMessage(errorBuilder.ToString(), Common.Properties.Resources.CAPTION_CHECKING_RESULTS,
                                  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
        }

    }
}
