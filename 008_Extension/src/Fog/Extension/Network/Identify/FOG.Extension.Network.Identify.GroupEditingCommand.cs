/*
 * Opens group editing for the currently selected map features. OnClicked asks the structure's
 * object group factory to show objects by selection and reports any exception as an error message.
 * IsEnabled builds a lazy LINQ query over the default map's feature layers. It keeps valid layers
 * that have a non-empty selection and a feature class, then maps each feature class name to a
 * structure element. The button is enabled only if at least one such element allows group editing.
 * Any exception thrown while the query runs disables the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Identify
{
    /// <summary>
    /// Toolbar command for group editing by selection.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid(GroupEditingCommand.GUID)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId(GroupEditingCommand.PROG_ID)]
    public sealed class GroupEditingCommand : FogMxCommand
    {
        /// <summary>
        /// GroupEditingCommand ProgID.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Network.GroupEditingCommand";
        /// <summary>
        /// GroupEditingCommand GUID.
        /// </summary>
        public const string GUID = "A69C0BAC-863F-4b47-9414-FAC8B33B9C53";

        /// <summary>
        /// Default parameterless constructor.
        /// </summary>
        public GroupEditingCommand()
        {
            // The constructor follows the same setup order as the other commands: bitmap,
            // category, caption, then command name.
            base.BitmapName = "FOG.Extension.Network.Design.res.GroupEditingCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_GroupEditingCommand";
        }
        /// <summary>
        /// Resets the caption message and tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.GROUP_EDITING_BY_SELECTION_CAPTION);
        }
        /// <summary>
        /// Activates the group editing.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // Failures are not rethrown; the full exception text is shown in an error dialog.
                CurrentProject.Structure.ObjectGroupFactory.ShowObjectsBySelection();
            }
            catch (Exception ex)
            {
                base.Context.ShowErrorMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Determines whether this toolbar command is enabled.
        /// </summary>
        /// <returns>True if enabled; otherwise false.</returns>
        protected override bool IsEnabled()
        {
            // The base class check runs first, so the layer query is skipped whenever the base
            // class disables the command.
            if (!base.IsEnabled())
            {
                return false;
            }
            try
            {
                // Feature layers from the default map are filtered to valid layers with a
                // selection. Each is paired with its feature class, layers without one are
                // dropped, and the dataset name is attached.
                var allVisibleFeatureLayers = Context.DefaultMapContext.GetLayers(ArcMapLayerType.FeatureLayer)
                                               .OfType<IFeatureLayer>()
                                                .Where(layer => layer.Valid && layer.HasNotEmptySelection())
                                                .Select(layer => new
                                                {
                                                    layer,
                                                    featureClass = layer.FeatureClass
                                                })
                                                .Where(e => e.featureClass != null)
                                                .Select(e => new
                                                {
                                                    e,
                                                    datasetName = e.featureClass.GetFeatureClassName()
                                                });
                // Each dataset name is looked up as a database name in the project structure.
                // Entries with no matching element are discarded by the null check below.
                var allFogElements = from e in allVisibleFeatureLayers
                                     select new
                                     {
                                         e,
                                         fogElement = CurrentProject.Structure.GetElementByDatabaseName(e.datasetName)
                                     };

                // The nested anonymous objects are unwrapped back to the original layer through
                // e.e.e.layer.
                IEnumerable<IFeatureLayer> allFogElementLayers = from e in allFogElements
                                                                 where e.fogElement != null && e.fogElement.IsAllowGroupEditing
                                                                 select e.e.e.layer;
                // Nothing is evaluated until Any runs, and Any stops at the first match. For
                // example, if the first selected layer maps to an element without group editing
                // and the second to one with it, the result is true.
                return allFogElementLayers.Any();
            }
            catch (Exception)
            {
            }
            // Reached only when the query threw, because every other path returns inside the try
            // block.
            return false;
        }
    }
}
