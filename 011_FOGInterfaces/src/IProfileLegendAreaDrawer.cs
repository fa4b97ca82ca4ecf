/*
 * A legend area drawer whose Initialize takes its parent area and settings factory, and which
 * reports the height it needs for a drawer.
 */
using System.Drawing.Drawing2D;
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    public interface IProfileLegendAreaDrawer : IProfileAreaDrawer
    {
        void Initialize(IProfileLegendArea parentArea, IGraphicSettingsFactory graphicsSettingFactory);
        int GetRequiredHeight(ISimpleDrawer simpleDrawer);
    }
}
