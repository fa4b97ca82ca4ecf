using System.Drawing;
using FOG.GraphControls.Drawers;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers {
  /// <summary>
  /// Draws cell text rotated by 90 degrees, truncating it to the cell height and placing it on
  /// either side of the cell's left edge.
  /// </summary>
  internal class ProfileVerticalCellDrawer : BaseProfileCellDrawer, IProfileVerticalCellDrawer {

    /// <summary>
    /// The constructor.
    /// </summary>
    public ProfileVerticalCellDrawer() : base(string.Empty) { }

    /// <summary>
    /// Indicates whether or not the text should be drawn 
    /// at the beginning (left edge) of the cell or at the end
    /// </summary>
    public bool DrawTextBeforeCellStart { get; set; }

    /// <see cref="IProfileCellDrawer" />
    public override void DrawCellText(ISimpleDrawer simpleDrawer, Rectangle rectangle, string text, IFOGTextSetting textSetting) {
      // The shared setting's angle is restored in finally, even when returning early.
      float backedAngle = textSetting.RotateAngle.Value;
      textSetting.RotateAngle.Value = 90;
      try {
        Size textSize = simpleDrawer.GetStringSize(text, textSetting);
        // do not draw empty strings
        if (textSize.Width == 0 || textSize.Height == 0) {
          return;
        }

        // calculate how many text will not fit the rectangle
        Size breakTerminatorSize = simpleDrawer.GetStringSize(StringBreakTerminator, textSetting);

        // Fraction of the text that fits; e.g. a 50 high cell and 200 high text give 0.25.
        double partRequiredToDraw = (float) rectangle.Height / textSize.Height;

        if (breakTerminatorSize.Height <= rectangle.Height) {
          // now truncate the text.
          // and check for no small text
          if (textSize.Height > rectangle.Height) {
            // Truncation is proportional to characters: 40 characters at 0.25 keep 9, minus the
            // terminator length, never below 0.
            var maxTextLength = (int) (text.Length * partRequiredToDraw) - 1;
            maxTextLength = maxTextLength - StringBreakTerminator.Length < 0 ? 0 : maxTextLength - StringBreakTerminator.Length;
            text = text.Substring(0, maxTextLength) + StringBreakTerminator;
            textSize = simpleDrawer.GetStringSize(text, textSetting);
          }

          // A 4 point gap is kept at the bottom only when text and gap both fit.
          int interGap = simpleDrawer.ConvertFromPointsToUnits(4);
          // observing the general gap: for the end of the area - the gap at the top, otherwise - at the bottom
          int textCenterY = textSize.Height + interGap < rectangle.Height ? (rectangle.Bottom - textSize.Height / 2 - interGap) : (rectangle.Bottom - textSize.Height / 2);

          // correct x relative to the specified parameter
          int textCenterX = textSize.Width / 2;
          var centerPoint = DrawTextBeforeCellStart ? new Point(rectangle.Left -textCenterX, textCenterY) : new Point(rectangle.Left + textCenterX, textCenterY);
          simpleDrawer.DrawString(centerPoint, text, textSetting);
        }
      }
      finally {
        textSetting.RotateAngle.Value = backedAngle;
      }
    }
  }
}
