/*
 * Options page for the UI language that edits the application's SelectedCulture through its
 * control and applies the choice on Apply.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace Fog.Application.Settings.Localisation
{
    public class LocalisationSettings : FogSettings, IGeneralCultureSettings
    {
        private LocaliationsSettingsControl m_control;
        private readonly IBelnoTra m_extension;

        public LocalisationSettings(IBelnoTra extension) : base(extension)
        {
            m_extension = extension;
        }

        public string CultureName
        {
            get => m_extension.FogApplication.SelectedCulture.Name;
            // Building a CultureInfo from an unknown name throws CultureNotFoundException before
            // SelectedCulture changes.
            set => m_extension.FogApplication.SelectedCulture = new System.Globalization.CultureInfo(value);
        }

        public override string DisplayName => Resources.LOCALISATION_SETTINGS;

        protected override Control CreateControl()
        {
            IList<System.Globalization.CultureInfo> cultures = m_extension.FogApplication.AvailableCultures;
            // The control offers the application's available cultures with the current one
            // preselected.
            m_control = new LocaliationsSettingsControl(cultures)
            {
                CultureName = CultureName
            };
            return m_control;
        }
        
        public override void Apply()
        {
            // The control's choice is only copied if the page was ever created; sub-settings then
            // apply as in the base type.
            if (m_control != null)
                CultureName = m_control.CultureName;

            base.Apply();
        }
    }
}
