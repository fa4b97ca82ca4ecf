/*
 * Draws a weir in a pipe profile view as a chamber outline that bends at the middle of the pipe's
 * span, plus bars that mark the crest level and the chamber level. Every drawing and outline
 * method first checks that the pipe's first structure is a weir whose crest and chamber levels are
 * numbers. Each method then builds a CornerPoints helper from the pipe geometry, with the weir
 * width set to four manhole widths. CornerPoints converts the pipe's start and end x and its
 * bottom and top levels into device points, and derives the break points and level points at the
 * midpoint x. Changed-pipe drawing and filling do nothing for a weir.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification =
        "Inheritance depth ok.")]
    internal class DrawingWeir : DrawingPipe
    {
        public DrawingWeir(ISimpleDrawer simpleDrawer, IPipeObject pipe, IViewPortDeviceConverter viewPortConverter)
            : base(simpleDrawer, pipe, viewPortConverter)
        {
        }

        /// <summary>
        /// True only when Structures[0] is an IHe7WeirStructure and neither ChamberLevel nor
        /// CrestLevel is NaN. CornerPoints casts Structures[0] without checking, so every caller
        /// tests this before building one.
        /// </summary>
        private bool IsValidStructure
        {
            get
            {
                IHe7WeirStructure structure = Pipe.Structures[0] as IHe7WeirStructure;

                return structure != null && !double.IsNaN(structure.ChamberLevel) && !double.IsNaN(structure.CrestLevel);
            }
        }

        /// <summary>
        /// The top outline is the single top break point, or an empty array when the structure
        /// fails the check.
        /// </summary>
        public override Point[] GetTopOutlinePoints(ISimpleDrawer simpleDrawer, IFOGLineSetting settings)
        {
            if (!IsValidStructure)
            {
                return new Point[0];
            }

            var points = new Point[1];
            CornerPoints cp = new CornerPoints(this, DrawGp.Complex.GetManholeWidth(simpleDrawer) * 4);

            points[0] = cp.TopBreakPoint;

            return points;
        }

        /// <summary>
        /// Mirrors GetTopOutlinePoints, returning the bottom break point instead.
        /// </summary>
        public override Point[] GetBottomOutlinePoints(ISimpleDrawer simpleDrawer, IFOGLineSetting settings)
        {
            if (!IsValidStructure)
            {
                return new Point[0];
            }

            var points = new Point[1];
            CornerPoints cp = new CornerPoints(this, DrawGp.Complex.GetManholeWidth(simpleDrawer) * 4);

            points[0] = cp.BottomBreakPoint;

            return points;
        }

        public override void FillPipe(ISimpleDrawer simpleDrawer, IFOGAreaSetting areaSetting, ResultCurveSegment curveSegment)
        {
        }

        protected override void DrawChangedPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
        }

        /// <summary>
        /// Draws nothing when drawing is switched off or the structure is invalid. The
        /// selected-line style is used while the pipe is selected.
        /// </summary>
        protected override void DrawOriginalPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
            if (!settings.IsDraw.Value || !IsValidStructure)
            {
                return;
            }

            FOG.Interfaces.Settings.IFOGLineSetting lineSettings = Pipe.IsSelected ? settings.SelectedLine : settings.Line;
            CornerPoints cornerPoints = new CornerPoints(this, DrawGp.Complex.GetManholeWidth(simpleDrawer) * 4);

            DrawWeirChamber(simpleDrawer, cornerPoints, lineSettings);
            DrawWeirBars(simpleDrawer, cornerPoints, lineSettings);
        }

        /// <summary>
        /// Each outline is drawn as two segments that meet at a break point, so the bottom and top
        /// lines bend at the weir instead of running straight from start to end.
        /// </summary>
        private static void DrawWeirChamber(ISimpleDrawer simpleDrawer, CornerPoints cornerPoints, IFOGLineSetting lineSettings)
        {
            simpleDrawer.DrawLine(cornerPoints.StartBottomPoint, cornerPoints.BottomBreakPoint, lineSettings);
            simpleDrawer.DrawLine(cornerPoints.BottomBreakPoint, cornerPoints.EndBottomPoint, lineSettings);

            simpleDrawer.DrawLine(cornerPoints.StartTopPoint, cornerPoints.TopBreakPoint, lineSettings);
            simpleDrawer.DrawLine(cornerPoints.TopBreakPoint, cornerPoints.EndTopPoint, lineSettings);
        }

        private void DrawWeirBars(ISimpleDrawer simpleDrawer, CornerPoints cornerPoints, IFOGLineSetting lineSettings)
        {
            //Only draw bottom bar, if crest level is in network (under bottom break point)
            if (cornerPoints.CanDrawBottomBar)
            {
                Rectangle bottomRectangle = cornerPoints.CreateBottomBarRectangle();
                simpleDrawer.DrawRectangle(bottomRectangle, lineSettings);
            }

            //Only draw top bar, if chamber level is in network(above top break point)
            if (cornerPoints.CanDrawTopBar)
            {
                Rectangle topRectangle = cornerPoints.CreateTopBarRectangle();
                simpleDrawer.DrawRectangle(topRectangle, lineSettings);
            }
        }

        /// <summary>
        /// Device-space geometry for one weir, computed once in the constructor from the parent's
        /// pipe and its weir structure. The point properties are only set there.
        /// </summary>
        private class CornerPoints
        {
            public CornerPoints(DrawingWeir parent, int weirWidth)
            {
                WeirWidth = weirWidth;

                Initialize(parent);
            }

            /// <summary>
            /// The order of steps matters. TooSmallSpaceForWeir reads the start and end bottom
            /// points and the initial width, and the break points read the width after it may have
            /// been zeroed. The end points must therefore be set first.
            /// </summary>
            private void Initialize(DrawingWeir drawingWeir)
            {
                var pipe = drawingWeir.Pipe;
                var structure = (IHe7WeirStructure)pipe.Structures[0];

                StartBottomPoint = drawingWeir.ConvertToDrawingPipe(pipe.FixUpX, pipe.FromLevelBottom);
                EndBottomPoint = drawingWeir.ConvertToDrawingPipe(pipe.FixUpNextX, pipe.ToLevelBottom);

                StartTopPoint = drawingWeir.ConvertToDrawingPipe(pipe.FixUpX, structure.FromTopLevel);
                EndTopPoint = drawingWeir.ConvertToDrawingPipe(pipe.FixUpNextX, structure.ToTopLevel);

                // If the pipe's on-screen span is narrower than the weir, the width drops to 0.
                // The bars then become zero-width rectangles and the break points sit on the
                // midpoint. For example, start x 100, end x 130 and width 40 give 30 < 40, so the
                // width becomes 0.
                if (TooSmallSpaceForWeir())
                {
                    WeirWidth = 0;
                }

                // Midpoint in model x, before conversion. For example, FixUpX 10 and FixUpNextX 30
                // give 20.
                double xBreakPoint = (pipe.FixUpX + pipe.FixUpNextX) / 2d;

                BottomBreakPoint = GetBottomBreakPoint(drawingWeir, xBreakPoint);
                TopBreakPoint = GetTopBreakPoint(drawingWeir, xBreakPoint);

                // Crest and chamber levels are placed at the unshifted midpoint x. The weir's left
                // and right edges are measured from this x.
                MiddleMinLevelPoint = drawingWeir.ConvertToDrawingPipe(xBreakPoint, structure.CrestLevel);
                MiddleMaxLevelPoint = drawingWeir.ConvertToDrawingPipe(xBreakPoint, structure.ChamberLevel);
            }

            public Point StartBottomPoint { get; private set; }

            public Point EndBottomPoint { get; private set; }

            public Point StartTopPoint { get; private set; }

            public Point EndTopPoint { get; private set; }

            public int WeirWidth { get; private set; }

            public Point BottomBreakPoint { get; private set; }

            public Point TopBreakPoint { get; private set; }

            public Point MiddleMinLevelPoint { get; private set; }

            public Point MiddleMaxLevelPoint { get; private set; }

            /// <summary>
            /// Compares device Y values only. The bars depend on where the level points fall
            /// relative to the break points.
            /// </summary>
            public bool CanDrawTopBar
            {
                get { return MiddleMaxLevelPoint.Y > TopBreakPoint.Y; }
            }

            public bool CanDrawBottomBar
            {
                get { return MiddleMinLevelPoint.Y < BottomBreakPoint.Y; }
            }

            public int WeirLeftX
            {
                // WeirWidth is either four times an int or 0, so halving it is exact. For example,
                // width 40 gives edges 20 either side of the midpoint.
                get { return MiddleMinLevelPoint.X - WeirWidth / 2; }
            }

            public int WeirRightX
            {
                get { return MiddleMinLevelPoint.X + WeirWidth / 2; }
            }

            public Rectangle CreateTopBarRectangle()
            {
                // Whenever CanDrawTopBar holds, TopBreakPoint.Y is the smaller Y. The rectangle
                // therefore starts there and spans down to the chamber-level point.
                return new Rectangle(WeirLeftX, TopBreakPoint.Y, WeirWidth, Math.Abs(TopBreakPoint.Y - MiddleMaxLevelPoint.Y));
            }

            public Rectangle CreateBottomBarRectangle()
            {
                // Whenever CanDrawBottomBar holds, the crest point has the smaller Y. The
                // rectangle therefore starts there and spans down to the bottom break point.
                return new Rectangle(WeirLeftX, MiddleMinLevelPoint.Y, WeirWidth, Math.Abs(BottomBreakPoint.Y - MiddleMinLevelPoint.Y));
            }

            public bool TooSmallSpaceForWeir()
            {
                return Math.Abs(EndBottomPoint.X - StartBottomPoint.X) < WeirWidth;
            }

            /// <summary>
            /// Uses the start-side bottom level, not a value interpolated at the midpoint, and
            /// shifts right by half the width. For example, width 40 moves the point 20 pixels
            /// right, so the bottom line bends at the weir's right edge.
            /// </summary>
            private Point GetBottomBreakPoint(DrawingWeir drawingWeir, double xBreakPoint)
            {
                var pipe = drawingWeir.Pipe;
                Point point = drawingWeir.ConvertToDrawingPipe(xBreakPoint, pipe.FromLevelBottom);
                point.X = point.X + WeirWidth / 2;

                return point;
            }

            /// <summary>
            /// Same as the bottom break point, but at the structure's FromTopLevel.
            /// </summary>
            private Point GetTopBreakPoint(DrawingWeir drawingWeir, double xBreakPoint)
            {
                var structure = (IHe7WeirStructure)drawingWeir.Pipe.Structures[0];
                Point point = drawingWeir.ConvertToDrawingPipe(xBreakPoint, structure.FromTopLevel);
                point.X = point.X + WeirWidth / 2;

                return point;
            }
        }
    }
}
