/*
 * Paints a graph region's background: an optional filled rectangle over the area bounds, then
 * lines at the X and Y axis marks of the main viewport. Each group of lines is switched on by its
 * own setting flag. For each axis the signed mark lines are drawn before the plain ones. Nothing
 * here is drawn without settings and a viewport, and the base drawing always runs afterwards.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
    internal class BackgroundMarkLinesArea : MultiViewPortGraphArea, IProfileBackgroundMarkLinesArea, IResizableArea
    {
        public BackgroundMarkLinesArea()
        {
            // Turns on the base class's stored-buffer mode for this area, and subclasses inherit
            // it.
            m_useStoredBuffer = true;
        }

        public IBackgroundAreaSetting Settings { get; set; }
        /// <summary>
        /// Returns null when the collection is null or empty, which makes DrawDirect skip all
        /// background drawing; subclasses override this to choose a viewport by name instead of by
        /// position.
        /// </summary>
        protected virtual IViewPort2D MainViewPort { get { return ViewPorts != null && ViewPorts.Count > 0 ? ViewPorts[0] : null; } }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            IViewPort2D vp = MainViewPort;

            if (Settings != null && vp != null)
            {
                if (Settings.IsDrawArea.Value)
                    simpleDrawer.DrawRectangle(AreaBoundary, Settings.Area);

                if (Settings.IsVisibleLineX.Value)
                {
                    // X mark lines span the area from Top to Bottom and are placed from the
                    // viewport's X mark positions.
                    if (Settings.IsDrawSignedMarkLineX.Value)
                        DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, AreaBoundary.Top,
                            AreaBoundary.Bottom, vp.SignedAxisMarkX, TypeAxis.Horizontal, Settings.SignedMarkLineX);

                    if (Settings.IsDrawMarkLineX.Value)
                        DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, AreaBoundary.Top,
                            AreaBoundary.Bottom, vp.AxisMarkX, TypeAxis.Horizontal, Settings.MarkLineX);
                }

                if (Settings.IsVisibleLineY.Value)
                {
                    if (Settings.IsDrawSignedMarkLineY.Value)
                        DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, AreaBoundary.Left,
                            AreaBoundary.Right, vp.SignedAxisMarkY, TypeAxis.Vertical, Settings.SignedMarkLineY);

                    if (Settings.IsDrawMarkLineY.Value)
                        DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, AreaBoundary.Left,
                            AreaBoundary.Right, vp.AxisMarkY, TypeAxis.Vertical, Settings.MarkLineY);
                }
            }

            // Runs even when settings or the viewport are missing, so child drawing is not
            // skipped.
            base.DrawDirect(simpleDrawer);
        }

        /// <summary>
        /// An area without settings is reported as not drawable, on top of the base conditions.
        /// </summary>
        internal override bool CanDrawArea() {
            return base.CanDrawArea() && Settings != null;
        }
    }
}
