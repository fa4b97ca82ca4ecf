// Stands in for the ArcObjects library ESRI.ArcGIS.DisplayUI (SymbolSelectorClass).
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.DisplayUI
{
    /// <summary>
    /// The symbol selector, shown as a colour dialog: the chosen colour goes to copies of the symbols
    /// added, which GetSymbolAt then hands out.
    /// </summary>
    public class SymbolSelectorClass : ISymbolSelector
    {
        private readonly List<ISymbol> m_symbols = new List<ISymbol>();

        public bool AddSymbol(ISymbol pSym)
        {
            if (pSym == null) return false;
            m_symbols.Add(pSym is IClone clone ? (ISymbol)clone.Clone() : pSym);
            return true;
        }

        public ISymbol GetSymbolAt(int Index) => m_symbols[Index];

        /// <summary>
        /// The hWnd argument is ignored, and the user picks only a colour, which is applied to
        /// every added symbol. ArcObjects' symbol selector instead opens its own dialog, where the
        /// whole symbol can be chosen and edited.
        /// </summary>
        public bool SelectSymbol(int hWnd)
        {
            if (m_symbols.Count == 0) return false;
            using (var dialog = new ColorDialog())
            {
                if (ColorOf(m_symbols[0]) is IColor current)
                {
                    int rgb = current.RGB;
                    dialog.Color = System.Drawing.Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
                }
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                var chosen = new RgbColorClass { Red = dialog.Color.R, Green = dialog.Color.G, Blue = dialog.Color.B };
                foreach (var symbol in m_symbols) SetColor(symbol, chosen);
                return true;
            }
        }

        private static IColor ColorOf(ISymbol symbol)
        {
            switch (symbol)
            {
                case IMarkerSymbol marker: return marker.Color;
                case ILineSymbol line: return line.Color;
                case IFillSymbol fill: return fill.Color;
                case ITextSymbol text: return text.Color;
                default: return null;
            }
        }

        private static void SetColor(ISymbol symbol, IColor color)
        {
            switch (symbol)
            {
                case IMarkerSymbol marker: marker.Color = color; break;
                case ILineSymbol line: line.Color = color; break;
                case IFillSymbol fill: fill.Color = color; break;
                case ITextSymbol text: text.Color = color; break;
            }
        }
    }
}
