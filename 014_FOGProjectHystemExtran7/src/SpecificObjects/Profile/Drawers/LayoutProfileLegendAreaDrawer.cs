/*
 * Draws the legend strip above the profile: one circle per manhole at its profile position, with
 * radial lines for every pipe meeting it. The ids of the crossing pipes are placed next to the
 * circle's edge. Height is measured from the legend text, and the pipe legends are left empty. A
 * small private context object carries each manhole's centre, radius and current line and text
 * settings through the static drawing helpers.
 */
using System;
using System.Drawing;
using FOG.GraphControls;
using FOG.GraphControls.Drawers;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers {
  internal class LayoutProfileLegendAreaDrawer : BaseProfileLegendAreaDrawer {
    public override int GetRequiredHeight(ISimpleDrawer simpleDrawer) {
      if (Settings != null) {
        int textHeight = GetTextHeight(simpleDrawer);
        // Four text heights. When text drawing is off, GetTextHeight is 0, so the strip collapses
        // to zero height even though Settings exists.
        return 2 * textHeight + 2 * textHeight;
      }
      return 0;
    }

    private int GetTextHeight(ISimpleDrawer simpleDrawer) {
      int result = 0;
      if (Settings != null && Settings.IsDrawText.Value) {
        IFOGTextSetting textSetting = GetLegendTextSetting();
        result = simpleDrawer.GetStringSize(GetMaxTitle(), textSetting).Height;
      }
      return result;
    }

    private IFOGTextSetting GetLegendTextSetting() {
      // A fresh setting copies only the colour and font from Settings.Text and forces rotation to
      // 0. This means measuring and drawing never change the shared text setting's angle.
      IFOGTextSetting textSetting = m_graphicsSettingFactory.CreateTextSetting(string.Empty);
      textSetting.Color.Color = Settings.Text.Color.Color;
      textSetting.Color.DefaultColor = Settings.Text.Color.DefaultColor;

      textSetting.Font.DefaultFont = Settings.Text.Font.DefaultFont;
      textSetting.Font.Font = Settings.Text.Font.Font;

      textSetting.RotateAngle.Value = 0;
      return textSetting;
    }

    protected override void DrawPipeLegend(ISimpleDrawer simpleDrawer) {
      // does not draw anything now
    }

    protected override void DrawCrossingPipesLegend(ISimpleDrawer simpleDrawer) {
      // does not draw anything now
    }

    protected override void DrawManholesLegend(ISimpleDrawer simpleDrawer) {
      // The circle sits on the strip's vertical middle with a radius of a quarter of its height,
      // e.g. top 100 and height 40 give a centre at y 120 and a radius of 10. Its diameter is
      // therefore half the strip.
      int manholeCirclesY = AreaBoundary.Top + AreaBoundary.Height / 2;
      int manholeCirclesRadius = AreaBoundary.Height / 4;

      if (ContentPresentationSettings.Manhole.IsDrawLegend.Value) {
        IFOGLineSetting lineSetting = ContentPresentationSettings.Pipe.LegendLine;
        IFOGLineSetting lineSettingAdditional = ContentPresentationSettings.Pipe.SelectedLegendLine;
        IFOGTextSetting textSetting = GetLegendTextSetting();

        for (int i = 0; i < ProfileDataset.Manholes.Count; i++) {
          var manhole = ProfileDataset.Manholes[i];
          var prevPipe = i > 0 ? ProfileDataset.Pipes[i - 1] : null;
          // Manhole i sits between pipe i − 1 and pipe i, so the first manhole has no previous
          // pipe and the last has no next pipe. This relies on there being one pipe fewer than
          // manholes.
          var nextPipe = (i < ProfileDataset.Manholes.Count - 1) ? ProfileDataset.Pipes[i] : null;

          var manholeContext = new ManholeLegendDrawingContext {
            ManholeCirclePoint = new Point(MainViewPort.ConvertToDeviceX(manhole.FixUpX), manholeCirclesY),
            ManholeCircleRadius = manholeCirclesRadius,
            LineSetting = lineSetting,
            TextSetting = textSetting
          };

          simpleDrawer.DrawCircle(manholeContext.ManholeCirclePoint, manholeContext.ManholeCircleRadius, lineSetting);

          // Every pipe in the manhole is drawn with the normal legend line and labelled. A lone
          // pipe gets its label placed straight above the circle rather than along its own
          // direction.
          foreach (IPipeInManholeObject pipeInManhole in manhole.PipesInManhole) {
            DrawCrossingPipeInManhole(simpleDrawer, manholeContext, pipeInManhole, manhole.PipesInManhole.Count == 1);
          }

          // The line setting is swapped only after the crossing pipes are drawn. The two profile
          // pipes are then drawn afterwards with the selected style, over any crossing line at the
          // same angle.
          manholeContext.LineSetting = lineSettingAdditional;
          if (prevPipe != null) {
            DrawProfilePipeInManhole(simpleDrawer, manholeContext, prevPipe.ToGeometryAngle);
          }
          if (nextPipe != null) {
            DrawProfilePipeInManhole(simpleDrawer, manholeContext, nextPipe.FromGeometryAngle);
          }
        }
      }
    }

    private static void DrawProfilePipeInManhole(ISimpleDrawer simpleDrawer, ManholeLegendDrawingContext manholeContext, double angle) {
      DrawPipeLineInManhole(simpleDrawer, manholeContext, angle);
    }

    private static void DrawCrossingPipeInManhole(ISimpleDrawer simpleDrawer, ManholeLegendDrawingContext manholeContext, IPipeInManholeObject pipeInManhole, bool useConvinientPlace) {
      DrawPipeLineInManhole(simpleDrawer, manholeContext, pipeInManhole.PipeAngle);
      DrawPipeIdByManhole(simpleDrawer, manholeContext,pipeInManhole, useConvinientPlace);
    }

    private static void DrawPipeLineInManhole(ISimpleDrawer simpleDrawer, ManholeLegendDrawingContext manholeContext, double angle) {
      IFOGLineSetting lineSetting = manholeContext.LineSetting;
      Point pointOnCircle = GetPointOnCircleForAngle(manholeContext, angle);
      simpleDrawer.DrawLine(manholeContext.ManholeCirclePoint, pointOnCircle, lineSetting);
    }

    private static void DrawPipeIdByManhole(ISimpleDrawer simpleDrawer, ManholeLegendDrawingContext manholeContext, IPipeInManholeObject pipeInManhole, bool useConvinientPlace) {
      IFOGTextSetting textSettings = manholeContext.TextSetting;

      // Math.PI / 2 points straight up in GetPointOnCircleForAngle's convention.
      double angle = useConvinientPlace ? Math.PI / 2 : pipeInManhole.PipeAngle;
      var intersectionPoint = GetPointOnCircleForAngle(manholeContext, angle);
      var textBinding = CalculateStringAlignmentToPointOnCircle(manholeContext, intersectionPoint);
      simpleDrawer.DrawString(textBinding, pipeInManhole.PipeId, textSettings);
    }

    private static ITextBinding CalculateStringAlignmentToPointOnCircle(ManholeLegendDrawingContext manholeContext, Point pointOnCircle) {
      var lineAlignment = StringAlignment.Center;
      var alignment = StringAlignment.Center;

      var circleCenterPoint = manholeContext.ManholeCirclePoint;
      int circleRadius = manholeContext.ManholeCircleRadius;
      // Points nearly above or below the centre, within a tenth of the radius horizontally, vary
      // the line alignment: Far above and Near below. All other points vary the horizontal
      // alignment: Far on the left and Near on the right. The threshold uses integer division,
      // e.g. radius 25 gives 2; below radius 10 it is 0, so the vertical case never applies.
      if (Math.Abs(pointOnCircle.X - circleCenterPoint.X) < circleRadius / 10) {
        lineAlignment = pointOnCircle.Y < circleCenterPoint.Y ? StringAlignment.Far : StringAlignment.Near;
      }
      else {
        alignment = pointOnCircle.X < circleCenterPoint.X ? StringAlignment.Far : StringAlignment.Near;
      }

      return new TextBinding(pointOnCircle, lineAlignment, alignment);
    }

    private static Point GetPointOnCircleForAngle(ManholeLegendDrawingContext manholeContext, double angle) {
      Point center = manholeContext.ManholeCirclePoint;
      int radius = manholeContext.ManholeCircleRadius;
      // Angles run counter-clockwise from the positive x axis, with y subtracted because device y
      // grows downward. Centre (50, 20), radius 10 and angle π/2 give (50, 10), above the centre.
      // The casts truncate toward zero.
      return new Point((int)(center.X + radius * Math.Cos(angle)), (int)(center.Y - radius * Math.Sin(angle)));
    }

    /// <summary>
    /// Created once per manhole. LineSetting is reassigned mid-drawing, so helpers must read it
    /// from the context rather than capture it earlier.
    /// </summary>
    private class ManholeLegendDrawingContext {
      /// <summary>
      /// The radius of the manhole.
      /// </summary>
      public int ManholeCircleRadius { get; set; }

      /// <summary>
      /// The center point of the manhole.
      /// </summary>
      public Point ManholeCirclePoint { get; set; }

      /// <summary>
      /// The line drawing settings.
      /// </summary>
      public IFOGLineSetting LineSetting { get; set; }

      /// <summary>
      /// The text drawing settings.
      /// </summary>
      public IFOGTextSetting TextSetting { get; set; }
    }
  }
}
