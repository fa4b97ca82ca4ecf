/*
 * Maps one pipe from world coordinates into device pixels and draws it as two edge lines, plus a
 * filled area between a result curve segment and the pipe's bottom edge. The constructor calls
 * InitDrawingParameters, which caches the pipe's inset horizontal pixel range and the device Y of
 * its four end levels. Every later conversion interpolates within those cached values, so
 * InitDrawingParameters must run again after the viewport or the pipe changes. DrawPipe draws the
 * original edges and, when asked and the pipe is changed, its changed edges, using
 * PipeDrawingSettings, which must be assigned beforehand.
 */
#region

using System.Drawing;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

#endregion

namespace FOG.GraphControls
{
    public class DrawingPipe
    {
        /// <summary>
        /// Used for every world-to-device mapping here except the Y of the ConvertToDrawingPipe
        /// overload that takes its own converter.
        /// </summary>
        private readonly IViewPortDeviceConverter m_viewPortConverter;
        /// <summary>
        /// Device width of the whole pipe, not of the manhole-inset range; both level
        /// interpolations divide by it.
        /// </summary>
        private int m_drawLength;
        /// <summary>
        /// Device Y of the pipe's top and bottom levels at each end, cached by
        /// InitDrawingParameters.
        /// </summary>
        private int m_drawFromPointTopY;
        private int m_drawToPointTopY;
        private int m_drawFromPointBottomY;
        private int m_drawToPointBottomY;

        public DrawingPipe(ISimpleDrawer simpleDrawer, IPipeObject pipe, IViewPortDeviceConverter viewPortConverter)
        {
            Pipe = pipe;
            m_viewPortConverter = viewPortConverter;
            InitDrawingParameters(simpleDrawer);
        }

        /// <summary>
        /// Shrinks the X range by one manhole width at each end. Example: a start at device X 100,
        /// manhole width 10 and device length 50 give From 110 and To 110 + 50 - 20 = 140.
        /// </summary>
        public void InitDrawingParameters(ISimpleDrawer simpleDrawer)
        {
            int manholeWidth = DrawGp.Complex.GetManholeWidth(simpleDrawer);
            m_drawLength     = m_viewPortConverter.ConvertToDeviceIntervalX(Pipe.Length);

            FromPointDrawX = m_viewPortConverter.ConvertToDeviceX(Pipe.FixUpX) + manholeWidth;
            ToPointDrawX   = FromPointDrawX + m_drawLength - (2 * manholeWidth);

            // A pipe shorter than two manhole widths would put To left of From, so both collapse
            // to their midpoint. Example: length 15 gives To 105, so both become (110 + 105) / 2 =
            // 107 by integer division.
            if (FromPointDrawX > ToPointDrawX)
            {
                int pipeCenter = (FromPointDrawX + ToPointDrawX) / 2;
                ToPointDrawX = FromPointDrawX = pipeCenter;
            }

            m_drawFromPointTopY    = m_viewPortConverter.ConvertToDeviceY(Pipe.FromLevelTop);
            m_drawFromPointBottomY = m_viewPortConverter.ConvertToDeviceY(Pipe.FromLevelBottom);
            m_drawToPointTopY      = m_viewPortConverter.ConvertToDeviceY(Pipe.ToLevelTop);
            m_drawToPointBottomY   = m_viewPortConverter.ConvertToDeviceY(Pipe.ToLevelBottom);
        }

        #region Accessors

        public IPipeObject Pipe { get; private set; }

        /// <summary>
        /// Must be set before DrawPipe, which reads it once per draw and passes it to the drawing
        /// helpers.
        /// </summary>
        public IChangableLinearElementSetting PipeDrawingSettings { get; set; }

        public int FromPointDrawX { get; private set; }

        public int ToPointDrawX { get; private set; }

        #endregion

        /// <summary>
        /// Maps a world distance from the pipe start into the inset pixel range by linear
        /// interpolation. Example: From 110, To 140 and half the pipe length give 110 * 0.5 + 140 *
        /// 0.5 = 125.
        /// </summary>
        public int GetDisplayXAlongPipe(double distanceAlongPipe)
        {
            double relativeX = distanceAlongPipe / Pipe.Length;

            return
                DrawGp.Simple.RoundForDrawing((FromPointDrawX * (1 - relativeX)) +
                                         (ToPointDrawX * relativeX));
        }

        /// <summary>
        /// Interpolates the top edge's device Y at a pixel offset; FillPipe passes an offset
        /// measured from FromPointDrawX. Example: top Y 200 to 300, length 50 and offset 15 give
        /// 200 * 0.7 + 300 * 0.3 = 230.
        /// </summary>
        public int GetDisplayTopLevelAlongPipe(int distancePixelAlongPipe)
        {
            double relativeX = distancePixelAlongPipe / (double) m_drawLength;

            return
                DrawGp.Simple.RoundForDrawing((m_drawFromPointTopY * (1 - relativeX)) +
                                         (m_drawToPointTopY * relativeX));
        }

        /// <summary>
        /// Same interpolation as the top level, applied to the bottom edge.
        /// </summary>
        public int GetDisplayBottomLevelAlongPipe(int distancePixelAlongPipe)
        {
            double relativeX = distancePixelAlongPipe / (double) m_drawLength;

            return
                DrawGp.Simple.RoundForDrawing((m_drawFromPointBottomY * (1 - relativeX)) +
                                         (m_drawToPointBottomY * relativeX));
        }

        /// <summary>
        /// X is made pipe-relative by subtracting FixUpX and mapped through GetDisplayXAlongPipe,
        /// so the pipe start lands on FromPointDrawX rather than on its raw device X. Y is
        /// converted directly.
        /// </summary>
        public Point ConvertToDrawingPipe(double x, double y)
        {
            return new Point(
                GetDisplayXAlongPipe(x - Pipe.FixUpX),
                m_viewPortConverter.ConvertToDeviceY(y)
                );
        }

        /// <summary>
        /// Only the Y conversion uses the supplied converter; X still follows this pipe's cached
        /// range.
        /// </summary>
        public Point ConvertToDrawingPipe(double x, double y, IViewPortDeviceConverter customViewPortConverter)
        {
            return new Point(
                GetDisplayXAlongPipe(x - Pipe.FixUpX),
                customViewPortConverter.ConvertToDeviceY(y)
                );
        }

        /// <summary>
        /// Original edges are drawn first so that changed edges, when requested and present, draw
        /// over them.
        /// </summary>
        public void DrawPipe(ISimpleDrawer simpleDrawer, bool drawChangesIfAny)
        {
            IChangableLinearElementSetting pipeDrawingSettings = PipeDrawingSettings;
            DrawOriginalPipe(simpleDrawer, pipeDrawingSettings);
            if (drawChangesIfAny && Pipe.IsChanged)
            {
                DrawChangedPipe(simpleDrawer, pipeDrawingSettings);
            }
        }

        /// <summary>
        /// The base implementation has no outline and returns an empty array; derived drawers may
        /// override both outline methods.
        /// </summary>
        public virtual Point[] GetTopOutlinePoints(ISimpleDrawer simpleDrawer,
                                                   IFOGLineSetting settings)
        {
            return new Point[0];
        }

        public virtual Point[] GetBottomOutlinePoints(ISimpleDrawer simpleDrawer,
                                                      IFOGLineSetting settings)
        {
            return new Point[0];
        }

        #region Drawing helpers

        /// <summary>
        /// Draws the top edge, then the bottom edge, each from the pipe start to its next X, using
        /// the selected line style when the pipe is selected. Any exception is caught and ignored,
        /// which leaves the pipe undrawn.
        /// </summary>
        protected virtual void DrawOriginalPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
            try
            {
                IFOGLineSetting drawingLine = Pipe.IsSelected ? settings.SelectedLine : settings.Line;

                simpleDrawer.DrawLine(ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelTop),
                                      ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelTop), drawingLine);
                simpleDrawer.DrawLine(ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelBottom),
                                      ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelBottom), drawingLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the same two edges from the changed levels, both in the ChangedLine style.
        /// </summary>
        protected virtual void DrawChangedPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
            try
            {
                simpleDrawer.DrawLine(ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelTopChanged),
                                      ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelTopChanged), settings.ChangedLine);
                simpleDrawer.DrawLine(ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelBottomChanged),
                                      ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelBottomChanged),
                                      settings.ChangedLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the area between a result curve segment and the pipe's bottom edge, limited to the
        /// visible X range and kept one pixel inside the top edge. The segment argument is modified
        /// in place when its X order is reversed.
        /// </summary>
        public virtual void FillPipe(ISimpleDrawer simpleDrawer, IFOGAreaSetting areaSetting, ResultCurveSegment curveSegment)
        {
            IPipeObject currentPipe = Pipe;
            // A segment with no X extent has no area to fill.
            if (curveSegment.IsZeroXLength)
            {
                return;
            }

            if (curveSegment.IsXInverted)
            {
                curveSegment.Invert();
            }

            // World levels at both segment ends, used only for the vertical visibility tests
            // below.
            double topBottomY = currentPipe.GetTopPointAtDistance(curveSegment.FromX - currentPipe.FixUpX);
            double bottomTopY = currentPipe.GetTopPointAtDistance(curveSegment.ToX - currentPipe.FixUpX);
            double topBottomX = currentPipe.GetBottomPointAtDistance(curveSegment.FromX - currentPipe.FixUpX);
            double bottomBottomX = currentPipe.GetBottomPointAtDistance(curveSegment.ToX - currentPipe.FixUpX);

            DrawingLine resultLine = new DrawingLine(ConvertToDrawingPipe(curveSegment.FromX, curveSegment.FromY),
                                       ConvertToDrawingPipe(curveSegment.ToX, curveSegment.ToY));

            RectangleF visibleBounds = simpleDrawer.GetVisibleBoundsRectangle();

            //skip pipes outside of visible bounds
            if (visibleBounds.Left > resultLine.End.X)
            {
                return;
            }
            if (visibleBounds.Right < resultLine.Start.X)
            {
                return;
            }
            // Skip when both bottom-edge values lie before the visible top, or, in the next test,
            // when both top-edge values lie past the visible bottom.
            if (visibleBounds.Top > m_viewPortConverter.ConvertToDeviceY(topBottomX) &&
                visibleBounds.Top > m_viewPortConverter.ConvertToDeviceY(bottomBottomX))
            {
                return;
            }
            if (visibleBounds.Bottom < m_viewPortConverter.ConvertToDeviceY(bottomTopY) &&
                visibleBounds.Bottom < m_viewPortConverter.ConvertToDeviceY(topBottomY))
            {
                return;
            }            
          

            // Full-length pipe edges in the same pipe-relative device mapping as the result line.
            DrawingLine topLine = new DrawingLine
                (
                ConvertToDrawingPipe(currentPipe.FixUpX, currentPipe.FromLevelTop),
                ConvertToDrawingPipe(currentPipe.FixUpNextX, currentPipe.ToLevelTop)
                );

            DrawingLine bottomLine = new DrawingLine
                (
                ConvertToDrawingPipe(currentPipe.FixUpX, currentPipe.FromLevelBottom),
                ConvertToDrawingPipe(currentPipe.FixUpNextX, currentPipe.ToLevelBottom)
                );

            // The result is clipped to the visible X range first, then both edges are clipped to
            // the result's X range before the end-to-end Y comparisons below.
            resultLine.ClipByX(visibleBounds.Left, visibleBounds.Right);
            bottomLine.ClipByX(resultLine.Start.X, resultLine.End.X);
            topLine.ClipByX(resultLine.Start.X, resultLine.End.X);
                      
            // A crossing of the result with the top edge becomes an extra polygon vertex, and
            // Point.Empty marks that there is none. A crossing at either end X is dropped because
            // those ends are already vertices. Inside the range its Y becomes the top edge's Y
            // plus one. Example: X 125 with From 110 gives offset 15, and with the numbers above,
            // Y 231.
            Point intersection = resultLine.GetIntersection(topLine);
            if (intersection.X == resultLine.End.X || intersection.X == resultLine.Start.X)
            {
                intersection = Point.Empty;
            }
            else if (!intersection.IsEmpty)
            {
                if (intersection.X > resultLine.Start.X && intersection.X < resultLine.End.X)
                {
                    int intersectionTopLevel = GetDisplayTopLevelAlongPipe(intersection.X - FromPointDrawX);
                    intersection.Y = intersectionTopLevel + 1;
                }
                else
                {
                    intersection = Point.Empty;
                }
            }

            // Ends at or before the top edge are moved one pixel past it so the fill stays inside
            // the pipe.
            if (resultLine.Start.Y <= topLine.Start.Y)
            {
                resultLine.SetStartY(topLine.Start.Y + 1);
            }
            if (resultLine.End.Y <= topLine.End.Y)
            {
                resultLine.SetEndY(topLine.End.Y + 1);
            }
            // With both ends past the bottom edge the area is empty. Otherwise at most one end is
            // pulled back onto the bottom edge, and the start is checked first.
            if (resultLine.Start.Y > bottomLine.Start.Y && resultLine.End.Y > bottomLine.End.Y)
            {
                return;
            }
            if (resultLine.Start.Y > bottomLine.Start.Y)
            {
                resultLine.SetStartY(bottomLine.Start.Y);
            }
            else if (resultLine.End.Y > bottomLine.End.Y)
            {
                resultLine.SetEndY(bottomLine.End.Y);
            }
                       
            // Polygon order is bottom-left, result start, optional crossing, result end,
            // bottom-right, giving four or five points. The bottom corners are moved one pixel by
            // decrementing Y.
            int count = 0;
            Point[] polygonPoints;
            if (intersection.IsEmpty)
            {
                polygonPoints = new Point[4];
            }
            else
            {
                polygonPoints = new Point[5];
            }
            Point currentPoint = bottomLine.Start;
            currentPoint.Y--;
            polygonPoints[count++] = currentPoint; //bottom left corner            
            polygonPoints[count++] = resultLine.Start; //left point
            if (!intersection.IsEmpty)
            {
                polygonPoints[count++] = intersection; // intersection point
            }

            polygonPoints[count++] = resultLine.End; //right point

            currentPoint = bottomLine.End;
            currentPoint.Y--;
            polygonPoints[count++] = currentPoint; //bottom right corner

            simpleDrawer.DrawPolygon(polygonPoints, areaSetting);
        }

        #endregion
    }
}
