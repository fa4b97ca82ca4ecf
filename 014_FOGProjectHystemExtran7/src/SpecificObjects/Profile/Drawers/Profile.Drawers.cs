/*
 * Draws orifices and pumps on a profile as special pipe drawers. Both leave result filling and
 * changed-state drawing empty, so only the original state appears. The orifice drawer reads the
 * pipe's first structure and draws a side or ground shape scaled from the manhole width. The pump
 * drawer draws one line with an end arrow. Both use the selected line style while the pipe is
 * selected.
 */
using System;
using System.Drawing;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    internal class DrawingOrifice : DrawingPipe
    {
        public DrawingOrifice(ISimpleDrawer simpleDrawer, IPipeObject pipe, IViewPortDeviceConverter viewPortConverter)
            : base(simpleDrawer, pipe, viewPortConverter)
        {
        }

        /// <summary>
        /// True only when the first structure is an orifice and it is either a ground orifice or
        /// has a numeric BottomLine; the side shape uses BottomLine as its height.
        /// </summary>
        private Boolean IsValidStructure
        {
            get
            {
                IHe7OrificeStructure orifice = Pipe.Structures[0] as IHe7OrificeStructure;
                if (orifice == null)
                {
                    return false;
                }

                Boolean IsValidStructure = orifice.OrificeType == OrificeType.Ground || !Double.IsNaN(orifice.BottomLine);
                return IsValidStructure;
            }
        }

        /// <summary>
        /// Result curves are not filled for orifices; nothing is drawn here.
        /// </summary>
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

            // The cast holds because IsValidStructure has just accepted this same structure.
            IHe7OrificeStructure orifice = (IHe7OrificeStructure)Pipe.Structures[0];

            Point fromPoint = this.ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelBottom);
            Point toPoint = this.ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelBottom);
            // The shape is four manhole widths wide and three quarters of that tall; a manhole
            // width of 5 gives size 20 and height 15.
            Int32 size = 4 * DrawGp.Complex.GetManholeWidth(simpleDrawer);
            Int32 height = (Int32)(size * 0.75);
            IFOGLineSetting line = Pipe.IsSelected ? settings.SelectedLine : settings.Line;

            // The side orifice keeps the pipe line whole and adds an open-topped box whose base
            // lies on the orifice bottom line, centred on the pipe's horizontal midpoint and
            // rising upward (smaller Y).
            if (orifice.OrificeType == OrificeType.Side)
            {
                simpleDrawer.DrawLine(fromPoint, toPoint, line);

                Point p = this.ConvertToDrawingPipe((Pipe.FixUpX + Pipe.FixUpNextX) / 2.0d, orifice.BottomLine);
                Point a1 = new Point(p.X - size / 2, p.Y - height);
                Point a2 = new Point(p.X - size / 2, p.Y);
                Point a3 = new Point(p.X + size / 2, p.Y);
                Point a4 = new Point(p.X + size / 2, p.Y - height);
                simpleDrawer.DrawLine(a1, a2, line);
                simpleDrawer.DrawLine(a2, a3, line);
                simpleDrawer.DrawLine(a3, a4, line);
            }
            else
            {
                // The ground orifice breaks the pipe at its midpoint and draws two strokes hanging
                // down (larger Y), with no bottom edge between a2 and a3.
                Point p = this.ConvertToDrawingPipe((Pipe.FixUpX + Pipe.FixUpNextX) / 2.0d, (Pipe.FromLevelBottom + Pipe.ToLevelBottom) / 2.0d);
                Point a1 = new Point(p.X - size / 2, p.Y);
                Point a2 = new Point(p.X - size / 2, p.Y + height);
                Point a3 = new Point(p.X + size / 2, p.Y + height);
                Point a4 = new Point(p.X + size / 2, p.Y);
                simpleDrawer.DrawLine(fromPoint, a1, line);
                simpleDrawer.DrawLine(a1, a2, line);
                simpleDrawer.DrawLine(a3, a4, line);
                simpleDrawer.DrawLine(a4, toPoint, line);
            }
        }
    }

    internal class DrawingPump : DrawingPipe
    {
        public DrawingPump(ISimpleDrawer simpleDrawer, IPipeObject pipe, IViewPortDeviceConverter viewPortConverter) 
            : base(simpleDrawer, pipe, viewPortConverter)
        {
        }

        /// <summary>
        /// Pumps get no result fill.
        /// </summary>
        public override void FillPipe(ISimpleDrawer simpleDrawer, IFOGAreaSetting areaSetting, ResultCurveSegment curveSegment)
        {
        }

        protected override void DrawChangedPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
        }

        protected override void DrawOriginalPipe(ISimpleDrawer simpleDrawer, IChangableLinearElementSetting settings)
        {
            if (!settings.IsDraw.Value)
            {
                return;
            }

            Point pipeFrom = this.ConvertToDrawingPipe(Pipe.FixUpX, Pipe.FromLevelBottom);
            Point pipeTo = this.ConvertToDrawingPipe(Pipe.FixUpNextX, Pipe.ToLevelBottom);
            IFOGLineSetting line = Pipe.IsSelected ? settings.SelectedLine : settings.Line;
            // The arrow flag is set on the settings object itself, so it is cleared after drawing
            // to keep later lines drawn with that setting free of arrows.
            line.AddArrowToEnd = true;
            simpleDrawer.DrawLine(pipeFrom, pipeTo, line);
            line.AddArrowToEnd = false;
        }
    }
}
