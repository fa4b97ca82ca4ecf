/*
 * A resizable area of the profile view that exposes the profile dataset, its presentation settings
 * and the main view port.
 */
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    public interface IProfileArea : IResizableArea
    {
        ILongitudinalProfileDataset ProfileDataset { get; }
        IFogContentPresentationSettings ContentPresentationSettings { get; }
        IViewPort2D MainViewPort { get; }
    }
}
