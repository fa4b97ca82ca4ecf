using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// What a longitudinal profile chart shows: its work area with the profile and background datasets,
    /// the settings and the drawers factory.
    /// </summary>
    internal sealed class LongitudinalProfileContext
    {
        private ILongitudalProfileControlSetting m_settings;

        public LongitudinalProfileContext()
        {
            WorkArea = new WorkArea.WorkArea();
        }

        public WorkArea.WorkArea WorkArea { get; private set; }

        public ILongitudinalProfileDataset ProfileDataset
        {
            get { return WorkArea.ProfileDataset; }
        }

        public ILongitudinalProfileDataset ProfileBackgroundDataset
        {
            get { return WorkArea.BackgroundProfileDataset; }
        }

        /// <summary>
        /// The work area takes the work area part of the settings; null settings leave it as it is.
        /// </summary>
        public ILongitudalProfileControlSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                if (m_settings != null)
                    WorkArea.Settings = m_settings.WorkArea;
            }
        }

        public IProfileDrawersFactory DrawersFactory
        {
            get { return WorkArea.DrawerFactory; }
            set { WorkArea.DrawerFactory = value; }
        }

        public void LoadData(ILongitudinalProfileDataset dataset)
        {
            WorkArea.ProfileDataset = dataset;
        }

        public void LoadBackgroundData(ILongitudinalProfileDataset dataset)
        {
            WorkArea.BackgroundProfileDataset = dataset;
        }

        public void ZoomAll()
        {
            WorkArea.ZoomToFullExtentWithNormalization();
        }
    }
}
