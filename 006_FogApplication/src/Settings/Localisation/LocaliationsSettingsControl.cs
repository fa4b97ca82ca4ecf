/*
 * Lets the user pick a culture from a drop-down list bound to the cultures passed in, and exposes
 * the choice as a culture name that can be read or set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Fog.Application.Settings.Localisation
{
    public partial class LocaliationsSettingsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// The CultureName setter searches this same sequence, so its order must match the combo
        /// box items for a found position to be a valid SelectedIndex.
        /// </summary>
        private readonly IEnumerable<CultureInfo> m_availableCultures;

        #endregion

        #region Constructors

        public LocaliationsSettingsControl(IEnumerable<CultureInfo> availableCultures)
        {
            InitializeComponent();
            //set cultures
            m_availableCultures = availableCultures;
            cmbCulture.DataSource = availableCultures;
            // SelectedValue therefore yields CultureInfo.Name, while the list shows DisplayName.
            cmbCulture.ValueMember = "Name";
            cmbCulture.DisplayMember = "DisplayName";
        }

        #endregion

        #region Properties

        public string CultureName
        {
            get
            {
                // Returns null when nothing is selected, for example when the culture list is
                // empty.
                if (cmbCulture.SelectedItem != null)
                    return (string)cmbCulture.SelectedValue;
                return null;
            }
            set
            {
                int index = -1;
                int current = 0;
                // Finds the position of the culture whose Name equals value; for en-US, de-DE and
                // value "de-DE", index becomes 1.
                foreach (CultureInfo ci in m_availableCultures)
                {
                    if (ci.Name == value)
                    {
                        index = current;
                        break;
                    }
                    ++current;
                }
                // A name that is not in the list leaves the current selection unchanged.
                if (index < 0)
                    return;
                cmbCulture.SelectedIndex = index;
            }
        }

        #endregion
    }
}
