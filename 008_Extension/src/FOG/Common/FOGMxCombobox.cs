using System;

namespace FOG.Common
{
    /// <summary>
    /// Abstract combobox of the FOG extension: choosing an item activates the tool of
    /// <see cref="FOGBaseToolControl.OnControlSelectToolToActivate"/>.
    /// </summary>
    public abstract class FOGMxCombobox : FOGBaseToolControl
    {
        /// <summary>
        /// The combobox shown on the toolbar.
        /// </summary>
        protected FOGBaseCombobox m_combobox;

        protected FOGMxCombobox()
        {
            m_combobox = new FOGBaseCombobox();
            m_combobox.SelectedIndexChanged += OnSelectedIndexChanged;
            SetControl(m_combobox);
        }

        /// <summary>
        /// Called when the user or the program changes the chosen item; a change by the user activates the tool.
        /// </summary>
        protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_combobox.IsInternalChange)
            {
                OnControlSelected();
            }
        }
    }
}
