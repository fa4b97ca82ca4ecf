using System.Drawing;
using System.Linq;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Writes the names of the profile's elements above it: the pipe ids between their manholes, the
    /// crossing pipe ids and, upright, the manhole ids at the manholes.
    /// </summary>
    public class BaseProfileLegendAreaDrawer : BaseProfileAreaDrawer, IProfileLegendAreaDrawer
    {
        private IProfileLegendArea m_legendArea;

        protected IGraphicSettingsFactory m_graphicsSettingFactory;

        protected IProfileLegendAreaSetting Settings
        {
            get { return m_legendArea == null ? null : m_legendArea.Settings; }
        }

        public void Initialize(IProfileLegendArea parentArea, IGraphicSettingsFactory graphicsSettingFactory)
        {
            Initialize((IProfileArea)parentArea);
            m_legendArea = parentArea;
            m_graphicsSettingFactory = graphicsSettingFactory;
        }

        public override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null && Settings.IsDrawText.Value;
        }

        /// <summary>
        /// The longest id of the manholes and pipes, or an empty text.
        /// </summary>
        protected string GetMaxTitle()
        {
            if (ProfileDataset == null)
                return string.Empty;
            return ProfileDataset.GetManholeIds().Concat(ProfileDataset.GetPipeIds())
                .Where(id => id != null)
                .OrderByDescending(id => id.Length)
                .FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// The longest manhole id upright and a row for the pipe ids.
        /// </summary>
        public virtual int GetRequiredHeight(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea())
                return 0;
            string maxTitle = GetMaxTitle();
            if (maxTitle.Length == 0)
                return 0;
            Size size = simpleDrawer.GetStringSize(maxTitle, Settings.Text);
            return size.Width + size.Height + simpleDrawer.ConvertFromPointsToUnits(4);
        }

        public override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea() || MainViewPort == null)
                return;
            DrawPipeLegend(simpleDrawer);
            DrawCrossingPipesLegend(simpleDrawer);
            DrawManholesLegend(simpleDrawer);
        }

        /// <summary>
        /// Each pipe id in the middle of its pipe, in the bottom row of the area.
        /// </summary>
        protected virtual void DrawPipeLegend(ISimpleDrawer simpleDrawer)
        {
            foreach (IPipeObject pipe in ProfileDataset.Pipes)
            {
                if (string.IsNullOrEmpty(pipe.ID))
                    continue;
                Size size = simpleDrawer.GetStringSize(pipe.ID, Settings.Text);
                int middle = MainViewPort.ConvertToDeviceX((pipe.FixUpX + pipe.FixUpNextX) / 2);
                simpleDrawer.DrawHorizontalString(new Point(middle - size.Width / 2, AreaBoundary.Bottom - size.Height),
                    pipe.ID, Settings.Text);
            }
        }

        /// <summary>
        /// Each crossing pipe id at its station, in the bottom row of the area.
        /// </summary>
        protected virtual void DrawCrossingPipesLegend(ISimpleDrawer simpleDrawer)
        {
            if (ProfileDataset.CrossingPipes == null)
                return;
            foreach (ICrossingPipeObject crossingPipe in ProfileDataset.CrossingPipes)
            {
                if (string.IsNullOrEmpty(crossingPipe.ID))
                    continue;
                Size size = simpleDrawer.GetStringSize(crossingPipe.ID, Settings.Text);
                int x = MainViewPort.ConvertToDeviceX(crossingPipe.FixUpX);
                simpleDrawer.DrawHorizontalString(new Point(x - size.Width / 2, AreaBoundary.Bottom - size.Height),
                    crossingPipe.ID, Settings.Text);
            }
        }

        /// <summary>
        /// Each manhole id upright at the manhole, above the row of the pipe ids.
        /// </summary>
        protected virtual void DrawManholesLegend(ISimpleDrawer simpleDrawer)
        {
            int rowHeight = simpleDrawer.GetStringSize(GetMaxTitle(), Settings.Text).Height;
            foreach (IManholeObject manhole in ProfileDataset.Manholes)
            {
                if (string.IsNullOrEmpty(manhole.ID))
                    continue;
                Size size = simpleDrawer.GetStringSize(manhole.ID, Settings.Text);
                int x = MainViewPort.ConvertToDeviceX(manhole.FixUpX) - size.Height / 2;
                simpleDrawer.DrawVerticalString(new Point(x, AreaBoundary.Bottom - rowHeight), manhole.ID, Settings.Text);
            }
        }
    }
}
