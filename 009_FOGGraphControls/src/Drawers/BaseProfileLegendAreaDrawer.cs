using System.Drawing;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Writes the id of each manhole above the profile, upright at the manhole's position.
    /// </summary>
    public class BaseProfileLegendAreaDrawer : BaseProfileAreaDrawer, IProfileLegendAreaDrawer
    {
        private IProfileLegendArea m_legendArea;

        protected IProfileLegendAreaSetting Settings
        {
            get { return m_legendArea == null ? null : m_legendArea.Settings; }
        }

        protected IGraphicSettingsFactory GraphicSettingsFactory { get; private set; }

        public void Initialize(IProfileLegendArea parentArea, IGraphicSettingsFactory graphicsSettingFactory)
        {
            Initialize((IProfileArea)parentArea);
            m_legendArea = parentArea;
            GraphicSettingsFactory = graphicsSettingFactory;
        }

        public override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null && Settings.IsDrawText.Value;
        }

        /// <summary>
        /// The length of the longest manhole id, written upright.
        /// </summary>
        public virtual int GetRequiredHeight(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea() || ProfileDataset.Manholes == null)
                return 0;
            int height = 0;
            for (int i = 0; i < ProfileDataset.Manholes.Count; i++)
            {
                string id = ProfileDataset.Manholes[i].ID;
                if (!string.IsNullOrEmpty(id))
                    height = System.Math.Max(height, simpleDrawer.GetStringSize(id, Settings.Text).Width);
            }
            return height == 0 ? 0 : height + simpleDrawer.ConvertFromPointsToUnits(4);
        }

        public override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea() || ProfileDataset.Manholes == null || MainViewPort == null)
                return;
            for (int i = 0; i < ProfileDataset.Manholes.Count; i++)
            {
                IManholeObject manhole = ProfileDataset.Manholes[i];
                if (string.IsNullOrEmpty(manhole.ID))
                    continue;
                Size size = simpleDrawer.GetStringSize(manhole.ID, Settings.Text);
                int x = MainViewPort.ConvertToDeviceX(manhole.FixUpX) - size.Height / 2;
                simpleDrawer.DrawVerticalString(new Point(x, AreaBoundary.Bottom - simpleDrawer.ConvertFromPointsToUnits(2)),
                    manhole.ID, Settings.Text);
            }
        }
    }
}
