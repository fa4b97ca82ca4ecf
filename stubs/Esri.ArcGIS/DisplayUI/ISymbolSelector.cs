// Stands in for the ArcObjects library ESRI.ArcGIS.DisplayUI (ISymbolSelector).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.DisplayUI
{
    public interface ISymbolSelector
    {
        bool AddSymbol(ISymbol pSym);
        ISymbol GetSymbolAt(int Index);
        bool SelectSymbol(int hWnd);
    }
}
