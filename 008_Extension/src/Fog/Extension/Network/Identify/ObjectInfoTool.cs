/*
 * Tool that identifies a network object by a mouse selection and opens its editor. Activating it
 * creates a selection helper and puts the longitudinal profile window, if one is open, into its
 * default command. Deactivating it cancels any selection in progress and switches that window back
 * to its longitudinal section command. When a selection ends, OnStopSelect resolves it to a
 * database name and identifier and shows the matching editor.
 */
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Project.Objects;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System;
using System.Windows.Forms;
using System.Media;

namespace Fog.Extension.Network.Identify
{
    /// <summary>
    /// Инструмент, идентифицирующий объекты сети по щелчку мыши и открывающий редактор выбранного объекта.
    /// </summary>
    public abstract class ObjectInfoTool : FogMxTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectInfoTool"/> class.
        /// </summary>
        protected ObjectInfoTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Network.Identify.res.ObjectInfoTool.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_ObjectInfoTool";
        }
        
        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.OBJECT_INFO_TOOL);
        }
        
        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            // A fresh selection helper is created on every activation and kept in m_mapSelection
            // until OnDeactivate releases it.
            m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this) {};
            
            // Failures while switching the profile window mode are swallowed, so activation still
            // completes.
            try
            {
                var window = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
                if (window != null)
                {
                    window.GetUserData<ILongitudalProfileDialogCommands>().Mode = FogChartToolCode.DefaultCommand;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Alters behaviour when this tool deactivated.
        /// </summary>
        /// <returns></returns>
        public override bool OnDeactivate()
        {
            // Cancelling the selection and clearing the field ensures the next activation starts
            // with a new helper.
            if (m_mapSelection != null)
            {
                m_mapSelection.BreakSelect();
                m_mapSelection = null;
            }
            
            try
            {
                // Guards against deactivation with no open project; other errors while restoring
                // the profile mode are swallowed so the base deactivation below still runs.
                if (CurrentProject != null)
                {
                    var window = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;
                    if (window != null)
                    {
                        window.GetUserData<ILongitudalProfileDialogCommands>().Mode = FogChartToolCode.LongitudinalSectionCommand;
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return base.OnDeactivate();
        }

        /// <summary>
        /// Method needed to handle mouse-selection by single click.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
        {
            try
            {
                string databaseName;
                string fogObjectID;
                int selectionIdentifier;
                new FogInteractiveSelectionStrategy(Context, CurrentProject, true).GetElementFromSelection(selection, out databaseName, out fogObjectID, out selectionIdentifier);
                // The editor opens only when both values were resolved; a null name or a negative
                // identifier such as -1 opens nothing.
                if (databaseName != null && selectionIdentifier >= 0)
                {
                    CurrentProject.Structure.Editors.Show(null, databaseName, selectionIdentifier);
                }
            }
            catch (Exception exp)
            {
                // Any failure while resolving the selection or opening the editor is reported to
                // the user instead of escaping the mouse handler.
                Context.ShowUnknownErrorMessage(exp);
            }
        }
    }
}
