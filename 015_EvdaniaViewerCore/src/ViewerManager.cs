using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// The running result viewer: its main window, the open result databases with the current one,
    /// the settings and the network view that diagrams can zoom to.
    /// </summary>
    public class ViewerManager
    {
        #region Eigenschaften

        private static ViewerManager manager;

        /// <summary>The one viewer of the program, made on first use.</summary>
        public static ViewerManager Manager
        {
            get
            {
                if (manager == null)
                    manager = new ViewerManager();
                return manager;
            }
        }

        public static ViewerSettings Settings { get; } = new ViewerSettings();

        /// <summary>All open result databases; DatenbankListe names the same list.</summary>
        public List<DatenbankManager> datenbankListe = new List<DatenbankManager>();

        public List<DatenbankManager> DatenbankListe
        {
            get { return datenbankListe; }
        }

        /// <summary>The database that menus and diagrams use when none is named.</summary>
        public DatenbankManager AktuelleDatenbank { get; set; }

        public Form MainForm { get; set; }

        /// <summary>Whether curves are shown together with their constant lines.</summary>
        public bool IsGLmitKonstanten { get; set; }

        /// <summary>The tree of open windows; it places new diagram windows.</summary>
        public UcTreeView ucTreeView { get; } = new UcTreeView();

        /// <summary>The network view that "zoom to element" uses; null without one.</summary>
        public IEvdaniaSucheInNetzansicht Netzansicht { get; set; }

        /// <summary>The cursor of the main window (of the screen without one).</summary>
        public Cursor Cursor
        {
            get { return MainForm != null ? MainForm.Cursor : Cursor.Current; }
            set
            {
                if (MainForm != null)
                    MainForm.Cursor = value;
                Cursor.Current = value;
            }
        }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>Opens a result database and makes it the current one.</summary>
        public DatenbankManager OpenDatenbank(string dateiname, ViewModus modus)
        {
            DatenbankManager db = new DatenbankManager(dateiname, modus);
            datenbankListe.Add(db);
            AktuelleDatenbank = db;
            return db;
        }

        public IEvdaniaSucheInNetzansicht GetSucheInNetzansicht()
        {
            return Netzansicht;
        }

        #endregion Methoden
    }

    /// <summary>User settings of the viewer.</summary>
    public class ViewerSettings
    {
        public DiagrammSettings Diagramme { get; } = new DiagrammSettings();
    }

    /// <summary>Settings of the diagram windows: font and the picture size for the clipboard.</summary>
    public class DiagrammSettings
    {
        public string FontName { get; set; } = "Tahoma";

        public float FontSize { get; set; } = 8.25f;

        /// <summary>A System.Drawing.FontStyle as a number.</summary>
        public int FontStyle { get; set; }

        public bool UserDefinedClipboardSize { get; set; }

        public int WidthCopyClipboard { get; set; } = 800;

        public int HeightCopyClipboard { get; set; } = 600;
    }
}
