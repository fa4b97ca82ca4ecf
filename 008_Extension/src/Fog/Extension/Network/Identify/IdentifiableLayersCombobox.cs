using System;
using FOG.Common.Controls;
using FOG.Extension;
using FOG.Interfaces;
using FOG.Project.Objects;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System.Windows.Forms;

namespace Fog.Extension.Network.Identify
{
    /// <summary>
    /// Выпадающий список, настраивающий правила идентификации объектов сети.
    /// </summary>
    public abstract class IdentifiableLayersCombobox : FogMxCombobox
    {
        /// <summary>
        /// Holds the last container shown, so the items are rebuilt only when the project hands out
        /// a different container.
        /// </summary>
        private IFogNamedListsContainer<string> m_identifiableLayerCases;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifiableLayersCombobox"/> class.
        /// </summary>
        protected IdentifiableLayersCombobox()
        {
            BitmapName = "Fog.Extension.Base.res.Control_ComboBox.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOG_Extension_Network_IdentifiableLayersCombobox";
        }
        
        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.IDENTIFIABLE_LAYERS_COMBOBOX_CAPTION);
        }
        
        /// <summary>
        /// Gets value which indicates if the combobox is enabled and refills its items when needed.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            // IsEnabled is polled by the host, so it also refreshes the list here.
            if (base.IsEnabled() && CurrentProjectStructure != null
                                 && CurrentProjectStructure.IdentifiableLayerCases != null)
            {
                // The comparison is by reference, so changes inside the same container are not
                // picked up.
                if ((m_identifiableLayerCases == null) ||
                    (m_identifiableLayerCases != CurrentProject.Structure.IdentifiableLayerCases))
                {
                    m_identifiableLayerCases = CurrentProject.Structure.IdentifiableLayerCases;

                    // The list is cleared before BeginUpdate, so the clear is drawn at once and
                    // only the additions are batched.
                    m_combobox.Items.Clear();
                    m_combobox.BeginUpdate();
                    foreach (var object_name in m_identifiableLayerCases)
                    {
                        m_combobox.Items.Add(object_name.Key);
                    }
                    m_combobox.EndUpdate();

                    m_combobox.AutoAdjustControl(true, true, true);
                }
                return true;
            }
            // With no project or no cases the list is emptied, so stale names from an earlier
            // project are not shown.
            m_identifiableLayerCases = null;
            m_combobox.Items.Clear();
            return false;
        }
        
        /// <summary>
        /// Alters behaviour when selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The combobox index is copied straight into CurrentIndex, so the item order must
            // match the container's enumeration order. An index of -1 with no selection is passed
            // through as is.
            if (m_combobox != null && CurrentProjectStructure != null
                                   && CurrentProjectStructure.IdentifiableLayerCases != null)
            {
                CurrentProject.Structure.IdentifiableLayerCases.CurrentIndex = m_combobox.SelectedIndex;
            }
            
            base.OnSelectedIndexChanged(sender, e);
        }
    }
}
