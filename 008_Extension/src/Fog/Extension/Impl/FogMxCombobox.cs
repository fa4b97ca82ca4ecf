using System;
using FOG.Common;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG combobox: a tool control showing a combobox; choosing an item activates the tool of
    /// <see cref="FogToolControl.OnControlSelectToolToActivate"/>.
    /// </summary>
    public abstract class FogMxCombobox : FogToolControl
    {
        /// <summary>
        /// The combobox shown on the toolbar.
        /// </summary>
        protected FOGBaseCombobox m_combobox;

        protected FogMxCombobox()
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
