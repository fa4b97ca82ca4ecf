using FOG.Interfaces;
using FOG.Interfaces.Settings;
using System.Globalization;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Setting of table rows.
    /// </summary>
    public class ProfileTableRowsDrawingSettings : IProfileTableRowsDrawingSettings
    {
        #region Constructors

        public ProfileTableRowsDrawingSettings()
        {
            // Conversions default to the invariant culture so decimal separators do not depend on
            // the user's locale.
            ConversionCulture = CultureInfo.InvariantCulture;
        }

        public ProfileTableRowsDrawingSettings(IFOGCellSetting cellSetting, IFOGCellInfoSetting cellContentSetting, IProfileTableRowSettings rowSettings)
            : this()
        {
            CellSetting = cellSetting;
            CellContentSetting = cellContentSetting;
            DataRepresentation = rowSettings.DataRepresentation;
        }

        #endregion

        #region IProfileTableRowDrawingSettings Members

        /// <summary>
        /// Общие настройки для одной строки таблицы.
        /// </summary>
        public IFOGCellSetting CellSetting
        {
            get;
            set;
        }

        /// <summary>
        /// Настройки одной ячейки.
        /// </summary>
        public IFOGCellInfoSetting CellContentSetting
        {
            get;
            set;
        }

        /// <summary>
        /// Режим отображения в строке для ячеек с числами.
        /// </summary>
        public RowDataRepresentationMode DataRepresentation
        {
            get;
            set;
        }

        /// <summary>
        /// Language culture info for value to string conversions.
        /// </summary>
        /// <value>
        /// The conversion culture.
        /// </value>
        public CultureInfo ConversionCulture
        {
            get;
            private set;
        }

        /// <summary>
        /// Number of the significant figures of the float to be shown.
        /// </summary>
        /// <value>
        /// The precision for float.
        /// </value>
        public int PrecisionForFloat
        {
            get
            {
                // Missing or non-positive precision gives -1, which callers read as "do not
                // round".
                if ((CellContentSetting.Precision == null) ||
                    (CellContentSetting.Precision.Value <= 0))
                {
                    return -1;
                }
                else
                {
                    return CellContentSetting.Precision.Value;
                }
            }
        }

        /// <summary>
        /// Gets the text settings for cell content.
        /// </summary>
        /// <value>
        /// The text settings for content.
        /// </value>
        public IFOGTextSetting TextSettingsForContent
        {
            get
            {
                // A null result here means cell text has no text settings to measure or draw with.
                if (CellSetting == null)
                {
                    return null;
                }

                return CellSetting.Text;
            }
        }

        /// <summary>
        /// Описывает, должна ли рисоваться ячейка.
        /// </summary>
        public bool CanShowCell
        {
            get
            {
                // A missing visibility setting counts as hidden.
                if ((CellContentSetting == null) || (CellContentSetting.IsVisible == null))
                {
                    return false;
                }

                return CellContentSetting.IsVisible.Value;
            }
        }

        public int MaxCellTextLength
        {
            get
            {
                // -1 means no length limit; callers only cut text when the limit is positive.
                if ((CellContentSetting == null) ||
                    (CellContentSetting.RestrictLength == null))
                {
                    return -1;
                }

                return CellContentSetting.RestrictLength.Value;
            }
        }


        #endregion
    }
}
