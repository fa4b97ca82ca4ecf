using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Extension.Properties;

namespace Fog.Extension.Utilities
{
    /// <summary>
    /// Asks which optimizations of the map to run: build the map cache, update the spatial index of the model,
    /// let the map cache itself automatically.
    /// </summary>
    internal sealed class OptimizeMapDialog : Form
    {
        private readonly CheckBox m_cacheMap;
        private readonly CheckBox m_updateModelSpatialIndex;
        private readonly CheckBox m_autoCacheMap;

        public OptimizeMapDialog()
        {
            Text = Resources.OPTIMIZE_MAP_COMMAND_CAPTION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 150);

            m_updateModelSpatialIndex = new CheckBox { Text = "Update spatial index of the model", Location = new Point(12, 12), AutoSize = true };
            m_cacheMap = new CheckBox { Text = "Cache map", Location = new Point(12, 40), AutoSize = true };
            m_autoCacheMap = new CheckBox { Text = "Cache map automatically", Location = new Point(12, 68), AutoSize = true };
            m_autoCacheMap.CheckedChanged += OnAutoCacheMapChanged;

            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 112), Size = new Size(75, 25) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 112), Size = new Size(75, 25) };
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.AddRange(new Control[] { m_updateModelSpatialIndex, m_cacheMap, m_autoCacheMap, okButton, cancelButton });
        }

        /// <summary>
        /// Gets whether the map cache is to be built.
        /// </summary>
        public bool CacheMap
        {
            get { return m_cacheMap.Checked; }
        }

        /// <summary>
        /// Gets whether the spatial index of the model is to be updated.
        /// </summary>
        public bool UpdateModelSpatialIndex
        {
            get { return m_updateModelSpatialIndex.Checked; }
        }

        /// <summary>
        /// Gets or sets whether the map caches itself automatically.
        /// </summary>
        public bool AutoCacheMap
        {
            get { return m_autoCacheMap.Checked; }
            set { m_autoCacheMap.Checked = value; }
        }

        /// <summary>
        /// With automatic caching a cache built once is not needed.
        /// </summary>
        private void OnAutoCacheMapChanged(object sender, EventArgs e)
        {
            m_cacheMap.Enabled = !m_autoCacheMap.Checked;
            if (m_autoCacheMap.Checked)
            {
                m_cacheMap.Checked = false;
            }
        }
    }
}
