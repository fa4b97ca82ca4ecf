using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DisplayUI;
using ESRI.ArcGIS.Geometry;

namespace Fog.Extension.Customization.DirectionLine
{
    /// <summary>
    /// Shows an arrow marker symbol on a button; a click on the button opens the symbol selector to change the symbol.
    /// </summary>
    internal sealed class ArrowButtonManager : IDisposable
    {
        private readonly Button m_button;
        private readonly IWin32Window m_owner;
        private IMarkerSymbol m_arrowSymbol;

        public ArrowButtonManager(Button button, IWin32Window owner)
        {
            m_button = button;
            m_owner = owner;
            m_button.Click += OnButtonClick;
        }

        /// <summary>
        /// Raised when the user chose another arrow symbol.
        /// </summary>
        public event EventHandler SymbolChanged;

        /// <summary>
        /// Gets or sets the arrow symbol shown on the button.
        /// </summary>
        public IMarkerSymbol ArrowSymbol
        {
            get { return m_arrowSymbol; }
            set
            {
                m_arrowSymbol = value;
                UpdateButtonImage();
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            if (m_arrowSymbol == null)
            {
                return;
            }

            ISymbolSelector selector = new SymbolSelectorClass();
            selector.AddSymbol((ISymbol)m_arrowSymbol);

            if (selector.SelectSymbol(m_owner == null ? 0 : m_owner.Handle.ToInt32()))
            {
                var symbol = selector.GetSymbolAt(0) as IMarkerSymbol;
                if (symbol != null)
                {
                    ArrowSymbol = symbol;
                    SymbolChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Draws the symbol in the middle of an image of the button's size.
        /// </summary>
        private void UpdateButtonImage()
        {
            var oldImage = m_button.BackgroundImage;
            m_button.BackgroundImage = null;
            oldImage?.Dispose();

            if (m_arrowSymbol == null || m_button.Width <= 8 || m_button.Height <= 8)
            {
                return;
            }

            var image = new Bitmap(m_button.Width - 8, m_button.Height - 8);
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                IntPtr hdc = graphics.GetHdc();
                try
                {
                    var symbol = (ISymbol)m_arrowSymbol;
                    IPoint center = new PointClass();
                    center.PutCoords(image.Width / 2.0, image.Height / 2.0);
                    symbol.SetupDC(hdc.ToInt32(), null);
                    symbol.Draw(center);
                    symbol.ResetDC();
                }
                catch (Exception)
                {
                    // the button stays without preview
                }
                finally
                {
                    graphics.ReleaseHdc(hdc);
                }
            }

            m_button.BackgroundImage = image;
        }

        public void Dispose()
        {
            m_button.Click -= OnButtonClick;
            var image = m_button.BackgroundImage;
            m_button.BackgroundImage = null;
            image?.Dispose();
        }
    }
}
