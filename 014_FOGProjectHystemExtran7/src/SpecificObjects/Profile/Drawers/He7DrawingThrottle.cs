/*
 * Draws a throttle in a pipe profile as the pipe line broken around a box-with-cross symbol at its
 * midpoint, with an arrow on one of the two pipe pieces. Drawing happens only when the first
 * structure is an IThrottleStructure whose BottomLine is a number. Whether the pipe is reversed
 * XOR digitized against its logical direction decides which end uses the structure's BottomLine.
 * The same test decides which piece carries the arrow. Filling and changed-pipe drawing are empty.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    internal sealed class He7DrawingThrottle : DrawingPipe
    {
        public He7DrawingThrottle(ISimpleDrawer simpleDrawer, IPipeObject pipe, IViewPortDeviceConverter viewPortConverter)
            : base(simpleDrawer, pipe, viewPortConverter)
        {
        }

        private bool IsValidStructure
        {
            get
            {
                IThrottleStructure structure = Pipe.Structures[0] as IThrottleStructure;

                return structure != null && !double.IsNaN(structure.BottomLine);
            }
        }

        public override void FillPipe(ISimpleDrawer simpleDrawer, IFOGAreaSetting areaSetting, ResultCurveSegment curveSegment)
        {
        }

        protected override void DrawChangedPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
        }

        protected override void DrawOriginalPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
            if (!settings.IsDraw.Value || !IsValidStructure)
            {
                return;
            }

            var structure = (IThrottleStructure)Pipe.Structures[0];
            // When the XOR is true, the start uses the pipe's FromLevelBottom and the end uses
            // BottomLine. Otherwise the start uses BottomLine and the end uses ToLevelBottom, so
            // BottomLine always replaces exactly one end level.
            Point startPoint = this.Pipe.IsReverseOrientation ^ Pipe.IsPipeDigitizedAgainstLogicalDirection
                ? base.ConvertToDrawingPipe(this.Pipe.FixUpX, this.Pipe.FromLevelBottom)
                : base.ConvertToDrawingPipe(this.Pipe.FixUpX, structure.BottomLine);
            Point endPoint = this.Pipe.IsReverseOrientation ^ Pipe.IsPipeDigitizedAgainstLogicalDirection
                ? base.ConvertToDrawingPipe(this.Pipe.FixUpNextX, structure.BottomLine)
                : base.ConvertToDrawingPipe(this.Pipe.FixUpNextX, this.Pipe.ToLevelBottom);
            // Midpoint of the device end points, using integer division. For example, X values 100
            // and 251 give 175.
            int middleX = (startPoint.X + endPoint.X) / 2;
            int middleY = (startPoint.Y + endPoint.Y) / 2;
            int observingWidth = DrawGp.Complex.GetManholeWidth(simpleDrawer) * 8;  //Width to check for intersectoin with pipe
            // For example, a manhole width of 5 gives observingWidth 40 and designLength 60. The
            // symbol box is then 40 wide and 60 tall around the midpoint.
            int designLength = (int)(observingWidth * 1.5);  //phyisical length of throttle

            IFOGLineSetting lineSettings = Pipe.IsSelected ? settings.SelectedLine : settings.Line;

            //Adapt pipe so it does not intersect with symbol
            DrawingLine leftLine = new DrawingLine(new Point(endPoint.X, endPoint.Y), new Point(startPoint.X, startPoint.Y));
            // leftLine is built from end to start and clipped to x from the start point up to half
            // the box width left of the middle, so it stops at the box. rightLine runs start to
            // end and is clipped from half the box width right of the middle.
            leftLine.ClipByX(startPoint.X, (int)(middleX - observingWidth * 0.5));

            DrawingLine rightLine = new DrawingLine(new Point(startPoint.X, startPoint.Y), new Point(endPoint.X, endPoint.Y));
            rightLine.ClipByX((int)(middleX + observingWidth * 0.5), endPoint.X);

            //Draw lines
            bool invertFlowDirection = this.Pipe.IsReverseOrientation ^ Pipe.IsPipeDigitizedAgainstLogicalDirection;
            // When inverted, the arrow goes on leftLine, which was built pointing back toward the
            // start. Otherwise it goes on rightLine toward the end.
            if (invertFlowDirection)
            {
                simpleDrawer.DrawLine(rightLine.Start, rightLine.End, lineSettings);
                DrawLineWithEndArrow(simpleDrawer, leftLine, lineSettings);
            }
            else
            {
                simpleDrawer.DrawLine(leftLine.Start, leftLine.End, lineSettings);
                DrawLineWithEndArrow(simpleDrawer, rightLine, lineSettings);
            }

            //Draw rectangle
            Point leftUpper = new Point(middleX - observingWidth / 2, middleY - designLength / 2);
            Point leftLower = new Point(middleX - observingWidth / 2, middleY + designLength / 2);
            Point rightLower = new Point(middleX + observingWidth / 2, middleY + designLength / 2);
            Point rightUpper = new Point(middleX + observingWidth / 2, middleY - designLength / 2);

            // The four edges of the symbol box, centred on the middle point.
            simpleDrawer.DrawLine(leftUpper, leftLower, lineSettings);
            simpleDrawer.DrawLine(leftLower, rightLower, lineSettings);
            simpleDrawer.DrawLine(rightLower, rightUpper, lineSettings);
            simpleDrawer.DrawLine(rightUpper, leftUpper, lineSettings);

            //Draw cross
            simpleDrawer.DrawLine(rightUpper, leftLower, lineSettings);
            // The two diagonals form the cross inside the box.
            simpleDrawer.DrawLine(leftUpper, rightLower, lineSettings);
        }

        /// <summary>
        /// Turns the arrow on for this one call on the shared settings object. Afterwards it is
        /// left false, whatever it was before.
        /// </summary>
        private void DrawLineWithEndArrow(ISimpleDrawer simpleDrawer, DrawingLine line, IFOGLineSetting lineSettings)
        {
            lineSettings.AddArrowToEnd = true;
            simpleDrawer.DrawLine(line.Start, line.End, lineSettings);
            lineSettings.AddArrowToEnd = false;
        }
    }
}
