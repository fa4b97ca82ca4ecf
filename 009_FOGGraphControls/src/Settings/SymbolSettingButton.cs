using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrawGp;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
	/// <summary>
	/// Кнопка настроек символа.
	/// </summary>
	internal class SymbolSettingButton : BaseSettingButton
	{
        /// <summary>
        /// Инициализация объекта.
        /// </summary>
        public SymbolSettingButton()
        {
            // DrawSample is still called with null settings, and the try block swallows any
            // failure.
            Settings = null;
        }

		/// <summary>
		/// Возвращает или задает настройки, связанные с формой.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFOGSymbolSetting Settings { get; set; }

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSettingButton));
			this.SuspendLayout();
			// 
			// SymbolSettingButton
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
                SimpleGraphicsDrawer drawer = new SimpleGraphicsDrawer(e.Graphics);
                // Centre of the sample rectangle with integer division, e.g. Left 10, Width 31
                // gives X 25.
                Point p = new Point(m_rectSample.Left + m_rectSample.Width / 2,
                    m_rectSample.Top + m_rectSample.Height / 2);
                // Any exception while drawing is swallowed, so painting never fails and the sample
                // just stays blank.
                GraphicsObjects.DrawSymbol(drawer, p, Settings);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Порождает форму для отображения параметров настроек.
        /// </summary>
        protected override BaseSettingForm InstantiateSettingDialog()
        {
            // The dialog gets the same settings reference, not a copy.
            return new SymbolSettingForm
            {
                Settings = this.Settings
            };
        }
    }
}
