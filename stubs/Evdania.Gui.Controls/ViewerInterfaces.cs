// Stands in for the maker's library Evdania.Gui.Controls (interfaces IEvdaniaSucheInNetzansicht and IKeyEventsHandler, enum TypTabelleObjekttyp, class ZoomToName).
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>Kind of network object a table row stands for.</summary>
    public enum TypTabelleObjekttyp
    {
        Knoten = 0,
        Kante = 1,
        Flaeche = 2
    }

    /// <summary>A network view that can find and show an element by name.</summary>
    public interface IEvdaniaSucheInNetzansicht
    {
        bool SucheElement(TypTabelleObjekttyp? objekttyp, string name);
    }

    /// <summary>A window that hands its key handlers to its host.</summary>
    public interface IKeyEventsHandler
    {
        KeyEventHandler KeyUpEventHandler { get; }

        KeyEventHandler KeyDownEventHandler { get; }
    }

    /// <summary>Zooms a network view to a named element.</summary>
    public static class ZoomToName
    {
        /// <summary>False when there is no network view or it does not know the element.</summary>
        public static bool Zoom(IEvdaniaSucheInNetzansicht netzansicht, TypTabelleObjekttyp? objekttyp, string name)
        {
            return netzansicht != null && !string.IsNullOrEmpty(name) && netzansicht.SucheElement(objekttyp, name);
        }
    }
}
