using System.Windows.Forms;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    public delegate void OnChangeProfileOptions(OnProfileSettingsChangedArgs args);

    /// <summary>
    /// Options of the longitudinal profile window: what is drawn, how it is zoomed and how the page
    /// layout follows it. OK writes the options to the user's settings and tells which groups changed.
    /// </summary>
    public class ProfileOptionsDialog : BaseSettingForm
    {
        private ILongitudalProfileDialogSetting m_settings;

        private readonly CheckBox m_drawTable;
        private readonly CheckBox m_drawLegend;
        private readonly CheckBox m_drawCurveLegend;
        private readonly CheckBox m_zoomFullExtentByX;
        private readonly CheckBox m_zoomFullExtentByY;
        private readonly CheckBox m_zoomNoValueInFullExtent;
        private readonly CheckBox m_zoomOverHeightFactor;
        private readonly NumericUpDown m_heightFactor;
        private readonly CheckBox m_useMapProfileData;
        private readonly CheckBox m_useMapProfileExtent;
        private readonly CheckBox m_useXAxisScale;
        private readonly NumericUpDown m_xAxisScale;

        public ProfileOptionsDialog()
        {
            Text = "Profile options";
            m_drawTable = AddField("Table", new CheckBox());
            m_drawLegend = AddField("Legend", new CheckBox());
            m_drawCurveLegend = AddField("Curve legend", new CheckBox());
            m_zoomFullExtentByX = AddField("Full extent by X", new CheckBox());
            m_zoomFullExtentByY = AddField("Full extent by Y", new CheckBox());
            m_zoomNoValueInFullExtent = AddField("Areas without values in full extent", new CheckBox());
            m_zoomOverHeightFactor = AddField("Height factor", new CheckBox());
            m_heightFactor = AddField(string.Empty, new NumericUpDown { Minimum = 1, Maximum = 1000 });
            m_useMapProfileData = AddField("Layout shows the map profile", new CheckBox());
            m_useMapProfileExtent = AddField("Layout uses the map profile extent", new CheckBox());
            m_useXAxisScale = AddField("Layout X axis scale", new CheckBox());
            m_xAxisScale = AddField("1 :", new NumericUpDown { Minimum = 1, Maximum = 1000000 });
        }

        /// <summary>
        /// Where the options are stored when OK is pressed.
        /// </summary>
        public IFogSettingsManager SettingManager { get; set; }

        public event OnChangeProfileOptions OnChangeOptions;

        public ILongitudalProfileDialogSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                IProfileWorkAreaSetting workArea = WorkArea;
                if (workArea == null)
                    return;
                m_drawTable.Checked = workArea.TableArea.IsDrawTable.Value;
                m_drawLegend.Checked = workArea.LegendArea.IsDrawText.Value;
                m_drawCurveLegend.Checked = workArea.CurveLegendArea.IsDraw.Value;
                m_zoomFullExtentByX.Checked = workArea.IsZoomFullExtentByX.Value;
                m_zoomFullExtentByY.Checked = workArea.IsZoomFullExtentByY.Value;
                m_zoomNoValueInFullExtent.Checked = workArea.IsZoomNoValueInFullExtent.Value;
                m_zoomOverHeightFactor.Checked = workArea.IsZoomOverHeightFactor.Value;
                m_heightFactor.Value = Clamp(m_heightFactor, workArea.ValueZoomOverHeightFactor.Value);
                IProfileLayoutWorkAreaSettings layout = workArea as IProfileLayoutWorkAreaSettings;
                if (layout == null)
                    return;
                m_useMapProfileData.Checked = layout.UseMapProfileData.Value;
                m_useMapProfileExtent.Checked = layout.UseMapProfileExtent.Value;
                m_useXAxisScale.Checked = layout.UseXAxisScaleToLayout.Value;
                m_xAxisScale.Value = Clamp(m_xAxisScale, layout.XAxisScaleToLayout.Value);
            }
        }

        private IProfileWorkAreaSetting WorkArea
        {
            get
            {
                return m_settings == null || m_settings.ControlSettings == null ? null : m_settings.ControlSettings.WorkArea;
            }
        }

        private static decimal Clamp(NumericUpDown field, int value)
        {
            return System.Math.Max(field.Minimum, System.Math.Min(field.Maximum, value));
        }

        protected override void ApplyValues()
        {
            IProfileWorkAreaSetting workArea = WorkArea;
            if (workArea == null)
                return;
            OnProfileSettingsChangedArgs args = new OnProfileSettingsChangedArgs();

            args.AreBasicOptionsChanged |= Apply(workArea.TableArea.IsDrawTable, m_drawTable.Checked);
            args.AreBasicOptionsChanged |= Apply(workArea.LegendArea.IsDrawText, m_drawLegend.Checked);
            args.AreBasicOptionsChanged |= Apply(workArea.CurveLegendArea.IsDraw, m_drawCurveLegend.Checked);

            args.IsZoomOptionsChanged |= Apply(workArea.IsZoomFullExtentByX, m_zoomFullExtentByX.Checked);
            args.IsZoomOptionsChanged |= Apply(workArea.IsZoomFullExtentByY, m_zoomFullExtentByY.Checked);
            args.IsZoomOptionsChanged |= Apply(workArea.IsZoomNoValueInFullExtent, m_zoomNoValueInFullExtent.Checked);
            args.IsZoomOptionsChanged |= Apply(workArea.IsZoomOverHeightFactor, m_zoomOverHeightFactor.Checked);
            args.IsZoomOptionsChanged |= Apply(workArea.ValueZoomOverHeightFactor, (int)m_heightFactor.Value);

            IProfileLayoutWorkAreaSettings layout = workArea as IProfileLayoutWorkAreaSettings;
            if (layout != null)
            {
                args.IsLayoutSynchronizationOptionsChanged |= Apply(layout.UseMapProfileData, m_useMapProfileData.Checked);
                args.IsLayoutSynchronizationOptionsChanged |= Apply(layout.UseMapProfileExtent, m_useMapProfileExtent.Checked);
                args.IsLayoutZoomOptionsChanged |= Apply(layout.UseXAxisScaleToLayout, m_useXAxisScale.Checked);
                args.IsLayoutZoomOptionsChanged |= Apply(layout.XAxisScaleToLayout, (int)m_xAxisScale.Value);
            }

            if (SettingManager != null && SettingManager.LongitudinalProfileSettingsProvider != null)
            {
                ((IBaseSetting)m_settings).WriteSettingsToProvider(SettingManager.LongitudinalProfileSettingsProvider);
                SettingManager.LongitudinalProfileSettingsProvider.SaveSettings();
            }

            OnChangeOptions?.Invoke(args);
        }

        private static bool Apply(IFOGBoolSetting setting, bool value)
        {
            if (setting.Value == value)
                return false;
            setting.Value = value;
            return true;
        }

        private static bool Apply(IFOGIntSetting setting, int value)
        {
            if (setting.Value == value)
                return false;
            setting.Value = value;
            return true;
        }
    }
}
