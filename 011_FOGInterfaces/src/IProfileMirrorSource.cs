/*
 * Exposes a profile dataset, a background dataset, the current physical domains and control
 * settings. It raises events when a dataset is replaced or modified, or when the physical extent
 * changes.
 */
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    public interface IProfileMirrorSource
    {
        ILongitudinalProfileDataset ProfileDataset { get;}
        ILongitudinalProfileDataset BackgroundProfileDataset { get;}
        IDomain2dCollection CurrentPhysicalDomains { get; }
        ILongitudalProfileControlSetting Settings { get; }

        void RequestRefresh();
        event OnProfileDatasetReplaced DatasetReplaced;
        event OnProfileDatasetModified DatasetModified;
        event OnPhysicalExtentChanged PhysicalExtentChanged;
    }
}
