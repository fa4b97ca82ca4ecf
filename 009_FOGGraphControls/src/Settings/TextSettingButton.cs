using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common.Properties;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
	/// <summary>
	/// Кнопка настроек названия.
	/// </summary>
	internal class TextSettingButton : BaseSettingButton
	{
        private IFOGTextSetting m_settings;

        /// <summary>
        /// Инициализация объекта.
        /// </summary>
        public TextSettingButton()
        {
        }

		/// <summary>
		/// Возвращает или задает настройки, связанные с формой.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFOGTextSetting Settings
        {
            get { return m_settings; }
            set
            {
                // Only a non-null value triggers a repaint. Assigning null leaves the old sample
                // until the next paint.
                m_settings = value;
                if (m_settings != null)
                    this.Refresh();
            }
        }

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TextSettingButton));
			this.SuspendLayout();
			// 
			// TextSettingButton
			// 
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Рисует примерный внешний вид настроек.
        /// </summary>
        protected override void DrawSample(PaintEventArgs e)
        {
            try
            {
                ISimpleDrawer drawer = new SimpleGraphicsDrawer(e.Graphics);
                // Inset on each side, e.g. a sample 100 wide and 30 high at Left 0, Top 0 leaves a
                // 92 by 22 area starting at 4,4.
                int borderSpace = 4;
                Rectangle drawSpace = new Rectangle(m_rectSample.Left + borderSpace,
                    m_rectSample.Top + borderSpace, m_rectSample.Width - borderSpace * 2,
                    m_rectSample.Height - borderSpace * 2);
                // Centre of the inset area. With the example above it is 4 + 92/2 = 50 and 4 +
                // 22/2 = 15.
                Point centerSpace = new Point(drawSpace.X + drawSpace.Width / 2,
                    drawSpace.Y + drawSpace.Height / 2);

                // Without settings nothing is drawn, so the button shows an empty sample.
                if (m_settings != null)
                    drawer.DrawString(centerSpace, @"text", Settings);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Порождает форму для отображения параметров настроек.
        /// </summary>
        protected override BaseSettingForm InstantiateSettingDialog()
        {
            // The dialog edits the same settings object the button draws from.
            return new TextSettingForm
            {
                Settings = this.Settings
            };
        }
    }
}
