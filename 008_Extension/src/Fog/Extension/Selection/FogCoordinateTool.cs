/*
 * Map tool that turns a left click into a map point and passes it, together with OwnerName, to
 * whatever receiver an outside caller has attached. The receiver is also told when the tool is
 * deactivated. Errors from a click are shown in an error dialog owned by the project window, or
 * with no owner when no project is open. Errors during deactivation are only traced.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace Fog.Extension.Selection
{
    public abstract class FogCoordinateTool : FogMxTool, IFogCoordinateTool
    {
        #region Ctor

        protected FogCoordinateTool()
        {
            CurrentCursor = Cursors.Cross;

            ResetCaptionMessageTooltip();
            CommandName = "FOG_CoordinateTool";
        }

        #endregion

        #region FogMxCommand Member

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     FOG.Common.Properties.Resources.COORDINATE_TOOL_CAPTION);
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // In ArcObjects tool events, button 1 is the left mouse button, so right and middle
            // clicks are ignored.
            if (button != 1)
                return;

            try
            {
                IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                // With no receiver attached, the click is still converted to a map point but the
                // point is dropped.
                if (CoordinateReceiver != null)
                {
                    CoordinateReceiver.OnPointSelected(mapPoint, OwnerName);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(CurrentProject != null ? CurrentProject.OwnerHWnd : null, ex);
            }
        }

        public override bool OnDeactivate()
        {
            try
            {
                if (CoordinateReceiver != null)
                {
                    CoordinateReceiver.OnDeactiveTool();
                }

                return base.OnDeactivate();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }

            // Reached only when the receiver or the base call threw; the tool then still reports
            // true.
            return true;
        }


        #endregion

        #region IFogCoordinateToolHiddenMembers Member

        public string OwnerName { get; set; }

        public IFogCoordinateToolReceiver CoordinateReceiver { get; set; }

        #endregion
    }
}
