/*
 * Draws a legend of the visible curves in the profile dataset. For each result element whose name
 * is known to the curve-legend settings and is marked visible, it draws one row: a short sample
 * line in that curve's line style, followed by the curve's name. The required size is measured
 * from a fixed 24-character sample string, so the width does not depend on the actual names, and
 * the height reserves one row more than the visible curve count. An error while counting makes the
 * count zero, and an error on one curve while drawing skips only that curve.
 */
using System;
using System.Drawing;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
    /// <summary>
    /// This class create legend text area and draw names of all curves;
    /// </summary>       
    internal class CurveLegendArea : LongitudalProfileArea, IProfileCurveLegendArea
    {
        public IProfileCurveLegendAreaSetting Settings { get; set; }

        private static string GetMaxTitle()
        {
            return "000000000000000000000000";
        }

        public Size GetRequiredSize(ISimpleDrawer simpleDrawer)
        {
            Size size = Size.Empty;
            if (Settings != null)
            {
                int visibleCurvesCount = GetVisibleCurveCount();
                Size textSize = simpleDrawer.GetStringSize(GetMaxTitle(), Settings.Text);

                // Example: 3 visible curves with text 12 units high give a height of (3+1)*12 =
                // 48.
                size.Height = (visibleCurvesCount + 1)*textSize.Height;
                size.Width = textSize.Width;
            }
            return size;
        }

        private int GetVisibleCurveCount()
        {
            int count = 0;
            // Any exception here, such as missing presentation settings, makes the count zero,
            // which makes DrawDirect draw no legend.
            try {
                if (ProfileDataset != null)
                {
                    int size = ProfileDataset.ResultElementSet.Count;
                    int visibleCurveCount = 0;
                    ICurveSetSetting curveSetSettings = ContentPresentationSettings.CurveLegend.CurveSet;

                    foreach (var curve in ProfileDataset.ResultElementSet)
                    {
                        // Null curves and names not present in the curve set settings are not
                        // counted.
                        if (curve == null || !curveSetSettings.IsExistCurve(curve.Name)) continue;
                        if (curveSetSettings.GetCurve(curve.Name).IsVisible.Value)
                            visibleCurveCount++;
                    }

                    count = visibleCurveCount;
                }
            } catch (Exception) {
                count = 0;
            }

            return count;
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            // Settings and ProfileDataset are used without checks here, so CanDrawArea must have
            // passed first.
            if (Settings.IsDraw.Value)
            {
                int size = ProfileDataset.ResultElementSet.Count;
                int visibleCurveCount = GetVisibleCurveCount();
                if (visibleCurveCount > 0)
                {
                    simpleDrawer.DrawRectangle(AreaBoundary, Settings.Area);

                    Size textSize;
                    // The y position advances by each row's text height before that row is drawn,
                    // so the first row sits one text height below the top.
                    int point = AreaBoundary.Top;
                    //translate from points to pixels
                    int xStart = AreaBoundary.Left + simpleDrawer.ConvertFromPointsToUnits(3);
                    int xEnd = xStart + simpleDrawer.ConvertFromPointsToUnits(20);

                    ICurveSetSetting curveSetSettings = ContentPresentationSettings.CurveLegend.CurveSet;
                    foreach (var curve in ProfileDataset.ResultElementSet)
                    {
                        try {
                            string curveName = curve.Name;
                        
                            if (!curveSetSettings.IsExistCurve(curveName))
                                continue;

                            IFOGCurveInfoSetting setting = curveSetSettings.GetCurve(curveName);
                        
                            if (setting == null || !setting.IsVisible.Value)
                                continue;

                            IFOGLineSetting curveSettings = setting.Line;
                            textSize = simpleDrawer.GetStringSize(curve.Name, Settings.Text);

                            point += textSize.Height;
                            simpleDrawer.DrawLine(new Point(xStart, point), new Point(xEnd, point), curveSettings);
                            // The text is placed at the line's y, with x set 1 point past the line
                            // end plus half the string's width.
                            simpleDrawer.DrawString(
                                new Point(xEnd + simpleDrawer.ConvertFromPointsToUnits(1) + textSize.Width/2, point),
                                curve.Name, Settings.Text);
                        } catch (Exception) {
                                
                        }
                    }
                }
            }
            base.DrawDirect(simpleDrawer);
        }

        internal override bool CanDrawArea() {
            // Without a dataset or settings, or with IsDraw off, the legend is not drawn.
            return base.CanDrawArea() && ProfileDataset != null && Settings != null && Settings.IsDraw.Value;
        }
    }
}
