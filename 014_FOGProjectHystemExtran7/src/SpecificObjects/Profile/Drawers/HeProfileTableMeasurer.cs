/*
 * Measures text heights in profile tables for rows shown vertically by measuring the text rotated
 * by 90 degrees, so the returned height follows the text's length rather than its font height.
 * Standard rows keep the base measurement, and so do legend captions that are not split into two
 * texts.
 */
using System;
using System.Drawing;

using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    internal class HeProfileTableMeasurer : ProfileTableMeasurer
    {
        #region Overrides of ProfileTableMeasurer

        protected override Int32 GetCellTextHeight(ISimpleDrawer simpleDrawer, String text, IProfileTableRowSettings tableRowSettings, IFOGTextSetting textSetting)
        {
            if (tableRowSettings.DataRepresentation == RowDataRepresentationMode.VerticalOneText ||
                tableRowSettings.DataRepresentation == RowDataRepresentationMode.VerticalTwoTexts)
            {
                return GetVerticalTextHeight(simpleDrawer, text, textSetting);
            }
            return base.GetCellTextHeight(simpleDrawer, text, tableRowSettings, textSetting);
        }

        private static Int32 GetVerticalTextHeight(ISimpleDrawer simpleDrawer, String text,
                                                         IFOGTextSetting textSetting)
        {
            // The setting object belongs to the caller, so its angle is saved, set to 90 only for
            // the size query and then restored. Leaving it at 90 would rotate later text that is
            // drawn or measured with the same setting.
            Single previousAngle = textSetting.RotateAngle.Value;
            textSetting.RotateAngle.Value = 90;
            Size textSizeValue = simpleDrawer.GetStringSize(text, textSetting);
            textSetting.RotateAngle.Value = previousAngle;
            return textSizeValue.Height;
        }

        protected override Int32 GetLegendCellTextHeight(ISimpleDrawer simpleDrawer, String text,
                                                         IProfileTableRowSettings tableRowSettings,
                                                         IFOGTextSetting textSetting)
        {
            if (tableRowSettings.DataRepresentation != RowDataRepresentationMode.VerticalTwoTexts)
            {
                return base.GetLegendCellTextHeight(simpleDrawer, text, tableRowSettings, textSetting);
            }
            // A legend text of exactly one non-empty line is measured normally. An empty text
            // gives zero parts and, like multi-line text, is measured rotated.
            if (text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length == 1)
            {
                return base.GetLegendCellTextHeight(simpleDrawer, text, tableRowSettings, textSetting);
            }
            return GetVerticalTextHeight(simpleDrawer, text, textSetting);
        }

        #endregion
    }
}
