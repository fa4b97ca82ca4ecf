using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Project.Network;
using FOG.Extension.Properties;
using System.Linq;
using System.Windows.Forms;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Инструмент сдвига выбранных объектов сети.
    /// </summary>
    public abstract class MoveFeaturesTool : FogMxTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MoveFeaturesTool"/> class.
        /// </summary>
        public MoveFeaturesTool()
        {
            CurrentCursor = Cursors.SizeAll;
            BitmapName = "Fog.Extension.Network.Design.res.MoveFeaturesTool.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_MoveFeaturesTool";
        }

        /// <summary>
        /// Created on the first mouse down and disposed when the tool is deactivated or a move is
        /// aborted, so one strategy lasts across several drags.
        /// </summary>
        private FogMoveFeatureStrategy MoveStrategy { get; set; }
        
        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.MOVE_NETWORK_FEATURES_TOOL, 
                Resources.MOVE_NETWORK_FEATURES_TOOL_TOOLTIP, 
                Resources.MOVE_NETWORK_FEATURES_TOOL
                );
        }

        /// <summary>
        /// Gets value which indicates if the tool is enabled.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // The tool is enabled only when some valid layer holds a non-empty selection to
                // move.
                return Context.DefaultMapContext.GetLayers(ArcMapLayerType.FeatureSelection).OfType<IFeatureLayer>().Any(
                                                                                                                          layer =>
                                                                                                                          layer.Valid &&
                                                                                                                          layer.HasNotEmptySelection());
            }
            return false;
        }

        /// <summary>
        /// Alters behaviour when this tool deactivated.
        /// </summary>
        /// <returns></returns>
        public override bool OnDeactivate()
        {
            if (MoveStrategy != null)
            {
                MoveStrategy.Dispose();
            }
            MoveStrategy = null;
            // Always returns true, so the tool can be switched off at any time.
            return true;
        }

        /// <summary>
        /// Threats mouse down event.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift -- a virtual key.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y - world unit.</param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // The strategy is built lazily because the project structure is available only once
            // the user clicks.
            if (MoveStrategy == null)
            {
                MoveStrategy = new FogMoveFeatureStrategy()
                                                   {
                                                       Structure = CurrentProject.Structure, 
                                                       Context = Context,
                                                       OperationName = Resources.MOVE_NETWORK_FEATURES_TOOL
                                                   };
                
                MoveStrategy.Initialize();
            }

            var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            // Mouse points are projected to the focus map, so all moving happens in one coordinate
            // system.
            point.Project(Context.FocusMap);
            MoveStrategy.StartMoving(point, null, null, null);
        }

        /// <summary>
        /// Threats mouse move operations.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift -- a virtual key.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y - world unit.</param>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            if (MoveStrategy == null) return;
            // Drag updates are ignored unless a move has been started and a button is held down.
            if (MoveStrategy.IsMovingInProcess == false) return;
            
            if (button > 0)
            {
                var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                point.Project(Context.FocusMap);
                MoveStrategy.UpdateMovingNetworkAtPoint(point);
            }
        }

        /// <summary>
        /// Threats mouse up event.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift -- a virtual key.</param>
        /// <param name="x">The x coordinate - world unit.</param>
        /// <param name="y">The y - world unit.</param>
        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            try
            {
                var point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                point.Project(Context.FocusMap);
                
                // MoveStrategy is not checked for null here, so a mouse up needs a mouse down
                // first.
                MoveStrategy.CompleteMoving(point);
            }
            catch (OperationAbortedException)
            {
                // On abort the strategy is thrown away, and the next mouse down builds a fresh
                // one.
                MoveStrategy.Dispose();
                MoveStrategy = null;
            }
            catch (FOG.Common.FogCursorSpatialIndexInvalidGridSizeException exp)
            {
                Context.ShowErrorMessage(exp.Message);
            }
            catch (System.Exception exp)
            {
                Context.ShowUnknownErrorMessage(exp);
            }
        }
    }
}
