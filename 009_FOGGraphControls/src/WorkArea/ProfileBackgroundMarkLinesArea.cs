/*
 * Mark-line background for the longitudinal profile. It picks its viewport by unit name instead of
 * by position: the dataset's main profile unit, or the default main unit when there is no dataset.
 * It draws nothing when no viewport has that name. The drawer factory setter ignores its value.
 */
using FOG.GraphControls.Interfaces;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
    internal sealed class ProfileBackgroundMarkLinesArea : BackgroundMarkLinesArea, ILongitudinalProfileArea
    {
        protected override IViewPort2D MainViewPort { 
            get {
                return ViewPorts.ContainsName(MainProfileUnit) ? ViewPorts[MainProfileUnit] : null;
            }
        }

        private string MainProfileUnit
        {
            get { return ProfileDataset == null ? LongitudalProfileArea.MAIN_PROFILE_UNIT : ProfileDataset.MainProfileUnit; }
        }

        public ILongitudinalProfileDataset ProfileDataset { get; set; }
        public IFogContentPresentationSettings ContentPresentationSettings { get; set; }
        public IProfileDrawersFactory DrawerFactory {
            set { }
        }
    }
}
