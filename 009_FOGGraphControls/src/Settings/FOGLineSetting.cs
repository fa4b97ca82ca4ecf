/*
 * Describes how a line is drawn: colour, width and dash style, each with a default, plus an
 * end-arrow flag. The constructor sets the defaults and copies them into the current values.
 * Provider reads and writes use TaskID, with the colour stored as its ARGB int and the dash style
 * as an int. GetRandomLineSetting builds a width-2 line whose default and current colour are
 * random.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки линии: цвет, толщина и стиль штриха со значениями по умолчанию.
    /// </summary>
    internal class FOGLineSetting : BaseSetting, IFOGLineSetting
    {
        private const string COLOR_PROPERTY_NAME = "Color";
        private const string WIDTH_PROPERTY_NAME = "Width";
        private const string DASH_STYLE_PROPERTY_NAME = "DashStyle";

        public FOGLineSetting(string settingName)
            : base(settingName)
        {
            // Color is qualified with its namespace because, inside this class, the bare name also
            // refers to the Color property.
            DefaultColor = System.Drawing.Color.Black;
            DefaultWidth = 1;
            DefaultDashStyle = DashStyle.Solid;
            // Without this call the current values would keep their type defaults, such as width 0
            // and an empty colour.
            DiscardAllValuesToDefaults();
        }

        public Color Color { get; set; }
        public int Width { get; set; }
        public DashStyle DashStyle { get; set; }
        public Color DefaultColor { get; set; }
        public int DefaultWidth { get; set; }
        public DashStyle DefaultDashStyle { get; set; }
        /// <summary>
        /// AddArrowToEnd is copied by Assign but is never reset, read or written, so it is not kept
        /// through the provider.
        /// </summary>
        public bool AddArrowToEnd { get; set; }

        public override void DiscardAllValuesToDefaults()
        {
            Color = DefaultColor;
            Width = DefaultWidth;
            DashStyle = DefaultDashStyle;
        }

        public override void Assign(BaseSetting source)
        {
            FOGLineSetting setting = source as FOGLineSetting;
            if (setting == null)
                return;
            Color = setting.Color;
            Width = setting.Width;
            DashStyle = setting.DashStyle;
            DefaultColor = setting.DefaultColor;
            DefaultWidth = setting.DefaultWidth;
            DefaultDashStyle = setting.DefaultDashStyle;
            AddArrowToEnd = setting.AddArrowToEnd;
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            // For example, opaque black has a ToArgb of -16777216, and FromArgb turns that back
            // into black with alpha 255. A missing key falls back to the default, not the current
            // colour.
            Color = Color.FromArgb(provider.GetValue(TaskID, COLOR_PROPERTY_NAME, DefaultColor.ToArgb()));
            Width = provider.GetValue(TaskID, WIDTH_PROPERTY_NAME, DefaultWidth);
            DashStyle = (DashStyle)provider.GetValue(TaskID, DASH_STYLE_PROPERTY_NAME, (int)DefaultDashStyle);
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            provider.SetValue(TaskID, COLOR_PROPERTY_NAME, Color.ToArgb());
            provider.SetValue(TaskID, WIDTH_PROPERTY_NAME, Width);
            provider.SetValue(TaskID, DASH_STYLE_PROPERTY_NAME, (int)DashStyle);
        }

        /// <summary>
        /// One static generator serves every call, so successive random lines draw from a single
        /// sequence.
        /// </summary>
        private static readonly Random m_random = new Random();

        /// <summary>
        /// A solid line of width 2 in a random colour.
        /// </summary>
        public static FOGLineSetting GetRandomLineSetting()
        {
            // Next(256) gives 0 to 255 per channel, with alpha 255. The constructor has already
            // reset the values to black, so the random default reaches Color only through the
            // reset that follows.
            FOGLineSetting setting = new FOGLineSetting("RandomLine")
            {
                DefaultColor = Color.FromArgb(m_random.Next(256), m_random.Next(256), m_random.Next(256)),
                DefaultWidth = 2
            };
            setting.DiscardAllValuesToDefaults();
            return setting;
        }

        protected override IBaseSetting GetTemplate()
        {
            return new FOGLineSetting(SettingName);
        }
    }
}
