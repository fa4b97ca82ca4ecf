/*
 * Button that starts group editing of project objects. On click it asks the project's
 * ObjectGroupFactory to edit all objects, passing a flag that tells whether the map holds a usable
 * selection. Any exception from that call is shown to the user as an unknown error.
 */
using FO = FOG.Common.Controls;
using FOG.Common.Controls;
using FOG.Interfaces;
using Fog.Extension.Impl;
using System;
using FOG.Common;
using ESRI.ArcGIS.Carto;
using System.Linq;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Identify
{
    /// <summary>
    /// Запускает процедуру редактирования всех подходящих под выделение объектов.
    /// </summary>
    public abstract class GroupEditingCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupEditingCommand"/> class.
        /// </summary>
        public GroupEditingCommand()
        {
            BitmapName = "Fog.Extension.Network.Identify.res.GroupEditingCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_GroupEditingCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.GROUP_EDITING_BY_SELECTION_CAPTION);
        }
        
        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // HasSelections is evaluated before EditAllObjects runs, so the flag reflects the
                // selection at the moment of the click.
                CurrentProject.Structure.ObjectGroupFactory.EditAllObjects(HasSelections());
            }
            catch (Exception exp)
            {
                Context.ShowUnknownErrorMessage(exp);
            }
        }

        private bool HasSelections()
        {
            try
            {
                // A layer counts only if it is valid, has a non-empty selection, has a feature
                // class, and that class's dataset name maps to a project element that allows group
                // editing.
                var list = from layer in Context.DefaultMapContext.GetLayers(ArcMapLayerType.Feature).OfType<IFeatureLayer>()
                           where layer.Valid && layer.HasNotEmptySelection()
                           let featureClass = layer.FeatureClass
                           where featureClass != null
                           let datasetName = featureClass.GetFeatureClassName()
                           let fogElement = CurrentProject.Structure.GetElementByDatabaseName(datasetName)
                           where fogElement != null && fogElement.IsAllowGroupEditing
                           select layer;

                // The query is deferred and runs here, so errors raised while resolving layers are
                // caught below; Any stops at the first matching layer.
                if (list.Any())
                    return true;
            }
            catch (Exception)
            {
            }
            // Reached when no layer matched or when resolving the layers threw.
            return false;
        }
    }
}
