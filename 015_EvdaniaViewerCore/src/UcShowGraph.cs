/*
 * Shows the time series curves (Ganglinien) of one network element in a FlexChart and lets the
 * user lay further curves over them. The constructor works out from the view configuration whether
 * the element is a node or an edge, fills the curve-type dropdown, and then calls
 * DisplayGanglinie. DisplayGanglinie loads the tables or takes them from the auswahlisten cache,
 * sets up the axes, turns values into running totals where needed, binds one Series per table and
 * records a UcShowGraph_Tag for each series in _tags. The insert paths (remembered curves,
 * clipboard CSV, the same curve from other open databases, measurement records) add tables to the
 * shared dataset and _tags and then rescale and relabel the chart. The static merken list keeps
 * remembered curves across instances, and cursors, scrollbars and an animation time marker sit on
 * top of the same series.
 */
using C1.Chart;
using C1.Win.Chart;
using C1.Win.Chart.Designer;
using C1.Win.Chart.Interaction;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>Diagnose für Ganglinien</summary>
    public class UcShowGraph : UcBasis, IUCShowGraph_CursorsStatusLabels, IKeyEventsHandler
    {
        #region Tags

        /// <summary>Tag für Konstanten</summary>
        private const string Tag_Konstante = "KonstanteLinie";
        /// <summary>Tag für den aktuellen Zeitpunkt der Simulation</summary>
        private const string Tag_CurrentTime = "AktuellerZeitpunkt";
        /// <summary>Tag für Messdaten</summary>
        public const string Tag_Messdaten = "Messdaten";

        #endregion Tags

        #region Fields

        /// <summary>Individuelle Infos (Tag) je MultiLinie</summary>
        private readonly Dictionary<Series, UcShowGraph_Tag> _tags = new Dictionary<Series, UcShowGraph_Tag>();
        /// <summary>Qualitative Color Palette</summary>
        private QualtitaveColorPalette _QualitativeColors;      
        /// <summary>Hilfe für Zoomfunktionen</summary>
        private FlexChartZoomHelper _zoomHelper;
        /// <summary>Helfer für Verwaltung der Diagrammskalierung</summary>
        private ChartWrapperWithScalingEvents _chartWrapperWithScalingEvents;
        /// <summary>Cursor fuer Menus</summary>
        private UCShowGraph_Cursors _showGraphCursors;
        /// <summary>Cursor menuitems für Contextmenue und Statusleiste</summary>
        private UCShowGraph_Cursors_MenuItems _showGraphCursorMenuItems;
        /// <summary>Ausgabe der Cursorpositionen</summary>
        private UCShowGraph_CursorText _showGraphCursorText;
        /// <summary>
        ///  Dictionary zum beliebigen Referenzieren von ersten Unit (TableName)
        ///  erst erstes Element speichern - wichtig auch beim zweiten Diagramm
        /// </summary>
        private Dictionary<string, string> dictUnits = new Dictionary<string, string>();
        /// <summary>Gemerkte Ganglinien (statisch, auch für Datenbankwechsel)</summary>
        private static List<Remember> merken = null;
        /// <summary>Liste von Ganglinienwerten</summary>
        private List<DataTable> currentTables;

        /// <summary>Name des Elements</summary>
        private readonly string elementName;
        /// <summary>Label des Graph-Tables und Versionensuffix (Name)</summary>
        private string elementLabel;
        /// <summary>Elementtyp für Unterscheidung von Knoten und Kanten</summary>
        private int elementtypNr;
        /// <summary>Dataset für gesamtem Chart der die einzelnen Serien als Tabellen enthält</summary>
        private DataSet dataset;
        /// <summary>aktulle darzustellende Ganglinie ( <glname, XmlKnoten> )</summary> 
        private KeyValuePair<string, XmlNode> currentGanglinie;
        /// <summary>Liste der Konstanten</summary>
        private XmlNodeList listXmlKonstanten;

        /// <summary>Summenlinie?</summary>
        private bool istSumme = false;
        /// <summary>Volumenlinie?</summary>
        private bool istVolumen = false;
        /// <summary>Sekundenwert?</summary>
        private bool istSekunde = false;
        /// <summary>linarer Diagrammtyp?</summary>
        private bool xIstZahl = false;
        /// <summary>Konstanten anzeigen?</summary>
        private bool mitKonstanten = false;
        /// <summary>Startzeitpunkt Simulation</summary>
        private DateTime simulationsbeginn;
        /// <summary>Pfadname Datenbank</summary>
        private string dbPfadDateiname;
        /// <summary>Liste der Ganglinien Definitionsknoten ( <glname, XmlKnoten> )</summary> 
        private Dictionary<string, XmlNode> listGLDefinitionen;
        /// <summary>Datenbankmanager</summary>
        private DatenbankManager datenbank;
        /// <summary>Hashmap zum Speichern von geladenen Abfrage-Tabellen</summary>
        private Dictionary<string, DataTable> auswahlisten;

        /// <summary>X-Achse</summary> 
        private XmlNode xAchse;
        /// <summary>Y-Achse</summary>
        private XmlNode yAchse;
        /// <summary>die Ganglinientabelle wurde neu aus Datenbank geladen</summary>
        private bool isTabelleNeuGeladen;
        /// <summary>Dialogtitel</summary>
        private string headerText;
        /// <summary>reduziere die Anzahl der anzuzeigenden Ganglinien wegen x-Achsendopplungen !!!temporär</summary>
        private int reduziereAnzGanglinien;
        /// <summary>Skalierung für das Diagramm</summary>
        private DiagramScale skalierung;
        /// <summary>Ist Ganglinie einem Knoten zugeordnet (true), Kante(false) oder weder noch (null)</summary>
        private bool? isKnoten = null;
        /// <summary>Bearbeitungsmöglichkeiten der Diagrammknoteninfo</summary>
        List<MenuInfoNode> m_InfoNodes = null;
        /// <summary>Beschreibung der variablen Ganglinie</summary>
        private string beschreibung = null;
        /// <summary>Liste von unterscheidbaren Farben</summary>
        private EvdaniaColor[] unterscheidbareFarben;
        /// <summary>Index der nächsten nutzbaren Farbe</summary>
        private int indexNaechsteNutzbareFarbe;

        /// <summary>horizontale Scrollbar</summary>
        private readonly AxisScrollbar _horizontalScrollbar;
        /// <summary>vertikale Scrollbar</summary>
        private readonly AxisScrollbar _verticalScrollbar;
        /// <summary>Netzansicht für die Zoom-Funktion</summary>
        private IEvdaniaSucheInNetzansicht netzansichtOwner;
        /// <summary>Designer für das Diagramm</summary>
        private ChartDesigner _chartDesigner;

        /// <summary>
        /// Designer container holding components such as toolTip1; Dispose releases it together
        /// with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// The FlexChart that draws every curve; the rest of the class reaches it through the Chart
        /// property or directly through this field.
        /// </summary>
        private C1.Win.Chart.FlexChart c1Chart1;
        private System.Windows.Forms.ToolStripMenuItem mnuAktion;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuRemember;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertClipboard;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSpeichern;
        private System.Windows.Forms.ToolStripButton btnMerken;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnEinfügen;
        private System.Windows.Forms.ToolStripButton btnEinfügenZwischenabl;
        private System.Windows.Forms.ToolStripMenuItem mnuTable;
        private System.Windows.Forms.ToolStripButton btnTable;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSame;
        private System.Windows.Forms.ToolStripButton btnInsertSame;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuScrollbar;
        /// <summary>
        /// Overlay-start-time checkbox, kept in step with mnuZeitUeberlagern by
        /// ToggleStateZeitUeberlagern; the insert paths read its Checked state to decide whether
        /// StartzeitpunktUeberlagern shifts incoming times.
        /// </summary>
        private System.Windows.Forms.CheckBox cbZeitUeberlagern;
        private System.Windows.Forms.ToolStripMenuItem mnuZeitUeberlagern;
        /// <summary>
        /// Scrollbar checkbox, mirrored with mnuScrollbar through ToggleStateScrollbar; the
        /// Rendering handler unchecks and disables it while any axis limit is NaN.
        /// </summary>
        private System.Windows.Forms.CheckBox cboxScrollbar;
        /// <summary>
        /// Curve-type dropdown; the constructor adds one menu item per entry of listGLDefinitionen,
        /// with the definition's XmlNode in the item's Tag, for GanglinienTypItem_Click to read.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton btnGLTyp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuZoom;
        private System.Windows.Forms.ToolStripButton btnZoom;
        private System.Windows.Forms.ToolStripMenuItem mnuInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuSkalierung;
        private System.Windows.Forms.ToolStripButton btnEinstellungen;
        /// <summary>
        /// Tooltip provider; the constructor uses it to show the curve description on btnInfo.
        /// </summary>
        private C1.Win.C1SuperTooltip.C1SuperTooltip toolTip1;
        private System.Windows.Forms.ToolStripButton btnInfo;
        /// <summary>
        /// Design-mode checkbox, shown or hidden in UcShowGraph_Load; toggling it attaches or
        /// detaches a ChartDesigner on the chart.
        /// </summary>
        private System.Windows.Forms.CheckBox cbDesignMode;
        /// <summary>
        /// Menu item for inserting measurement data; setFunctionsEnabled enables it when the
        /// current curve's SQLMessdaten query returns rows.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem messdatenEinfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnZoomExtent;
        /// <summary>
        /// Status labels and dropdown that AddCursor hands to UCShowGraph_Cursors_MenuItems, so the
        /// cursor helpers write into the status strip of this control.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabelCursor1Aktiv;
        private System.Windows.Forms.ToolStripDropDownButton statusDropDownCursorSerie;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelCursor2Aktiv;

        #endregion Fields
        
        #region Properties

        /// <summary>Get Wrapper f. FlexChart</summary>
        protected FlexChart Chart
        {
            // The designer field is exposed under this name, so derived code and the methods below
            // can address the chart without knowing the field name.
            get { return this.c1Chart1; }
        }

        /// <summary>Ganglinientypname</summary>
        public string GanglinieTypDisplayName
        {
            // Set only in the constructor's node/edge branch, to the DisplayName of the passed
            // curve definition; it stays null when the table is neither node nor edge or when the
            // constructor returns early.
            get { return ganglinieTypDisplayName; }
        }

        /// <summary>Zusatzkategorie, wenn vorhanden</summary>
        public string ZusatzName
        {
            // Holds the variable2Name constructor argument; it stays null when the constructor
            // returns early because no tables were passed.
            get { return zusatzName; }
        }

        /// <summary>
        /// Name des Elements
        /// </summary>
        public string ElementName
        {
            // Readonly and set only in the constructor after the empty-table check, so a control
            // built with no tables reports null here.
            get { return elementName; }
        }

        #endregion Properties

        /// <summary>Löscht die gemerkten Daten/UiElemente</summary>
        public static void setGemerkteGanglinieNull()
        {
            // Clears the static list of remembered curves for all instances at once; the insert
            // button and menu item then go disabled the next time setFunctionsEnabled runs.
            merken = null;
        }

        #region Methods

        /// <summary>
        /// Initialisierung der Diagnose für Ganglinien
        /// </summary>
        /// <param name="tables">Tabelle mit Werten für die Ganglinien</param>
        /// <param name="elementName">Elementname</param>
        /// <param name="variable2Name">Name der Zweitvariable (keine -> null)</param>
        /// <param name="dateiname">Dateiname der Datenbank</param>
        /// <param name="mitKonstanten">Anzeige der Konstanten?</param>
        /// <param name="elementTypNummer">Typ des Elements</param>
        /// <param name="dbManager">Der zugehörige Datenbankmanager (kann null sein)</param>
        /// <param name="xmlGanglinie">Ganglinie als xmlNode</param>
        public UcShowGraph(List<DataTable> tables, string elementName, string variable2Name, string dateiname, bool mitKonstanten, XmlNode xmlGanglinie, int elementTypNummer, DatenbankManager dbManager) 
            : this(tables, null, elementName, variable2Name, null, null, dateiname, mitKonstanten, xmlGanglinie, elementTypNummer, dbManager) { }

        /// <summary>
        /// Initialisierung der Diagnose für Ganglinien mit Angabe eines Titel-Headers
        /// </summary>
        /// <param name="tables">Tabelle mit Werten für die Ganglinien</param>
        /// <param name="header">Titel (Header), der dargestellt werden soll</param>
        /// <param name="elementName">Elementname</param>
        /// <param name="variable2Name">Name der Zweitvariable (keine -> null)</param>
        /// <param name="xAchse">X-Achse des Diagramms</param>
        /// <param name="yAchse">Y-Achse des Diagramms</param>
        /// <param name="dateiname">Dateiname der Datenbank</param>
        /// <param name="mitKonstanten">Anzeige der Konstanten?</param>
        /// <param name="elementTypNummer">Typ des Elements</param>
        /// <param name="dbManager">Der zugehörige Datenbankmanager (kann null sein)</param>
        /// <param name="xmlGanglinie">Ganglinie als xmlNode</param>
        public UcShowGraph(List<DataTable> tables, string header, string elementName, string variable2Name, XmlNode xAchse, XmlNode yAchse, string dateiname, bool mitKonstanten, XmlNode xmlGanglinie, int elementTypNummer, DatenbankManager dbManager) :
            base(ViewerManager.Manager.MainForm)
        {
            // Stores the database file name on the base class before the designer runs; with a
            // null manager the value is null even though a fallback database is chosen further
            // down.
            this.Database = dbManager?.Dateiname;
            InitializeComponent();
            // A selected series is drawn with stroke width 2, so it stands out against the width-1
            // curves created in DisplayGanglinie.
            Chart.SelectionStyle.StrokeWidth = 2;
            _QualitativeColors = new QualtitaveColorPalette();

            // Each scrollbar is tied to one chart axis; ToggleStateScrollbar only switches their
            // visibility later.
            _horizontalScrollbar = new AxisScrollbar(c1Chart1.AxisX);
            _verticalScrollbar = new AxisScrollbar(c1Chart1.AxisY);
            c1Chart1.SetEvdaniaStandardChartOptions(true, true);
            // 14 pixels across the slider, and SetRangeSliderWidth gives its buttons a 7-pixel
            // font (half of 14).
            SetRangeSliderWidth(_verticalScrollbar, 14); // Defaultwerte sind zu groß
            SetRangeSliderHeight(_horizontalScrollbar, 14); // Defaultwerte sind zu groß

            // Runs after every redraw. While any axis limit is NaN (no data range yet) the
            // scrollbar option is unchecked and disabled. Otherwise, if scrollbars are shown,
            // their lower and upper values follow the current axis range, so the thumbs match zoom
            // and rescaling.
            Chart.Rendering += (s, e) =>
            { // sobald Daten neu gegenzeichnet wurden
                if (double.IsNaN(c1Chart1.AxisX.Min) || double.IsNaN(c1Chart1.AxisX.Max) ||
                    double.IsNaN(c1Chart1.AxisY.Min) || double.IsNaN(c1Chart1.AxisY.Max))
                {
                    cboxScrollbar.Checked = false;
                    cboxScrollbar.Enabled = false;
                }
                else
                {
                    cboxScrollbar.Enabled = true;
                }

                if (cboxScrollbar.Checked)
                {
                    // Werte übernehmen
                    _horizontalScrollbar.LowerValue = c1Chart1.AxisX.Min;
                    _horizontalScrollbar.UpperValue = c1Chart1.AxisX.Max;
                    _verticalScrollbar.LowerValue = c1Chart1.AxisY.Min;
                    _verticalScrollbar.UpperValue = c1Chart1.AxisY.Max;
                }
            };

            // Font name, size and style come from the viewer settings; a bad setting is only
            // logged and the chart keeps its designer font.
            try
            {
                Chart.Font = new System.Drawing.Font(ViewerManager.Settings.Diagramme.FontName, ViewerManager.Settings.Diagramme.FontSize, (System.Drawing.FontStyle)ViewerManager.Settings.Diagramme.FontStyle);
            }
            catch (Exception fontEx)
            {
                Logger.Log.Message(fontEx.Message);
            }

            // With no tables the control stays empty: datenbank stays unset, the window is not
            // registered with a database, and the readonly name fields stay null.
            if (tables == null || tables.Count == 0)
                return;

            currentTables = tables;
            isTabelleNeuGeladen = true;

            // A null manager falls back to the currently active database of the viewer.
            if (dbManager == null)
                datenbank = ViewerManager.Manager.AktuelleDatenbank;
            else
                datenbank = dbManager;

            // Adds this window to the database's window list, so the database side can track open
            // diagrams.
            datenbank.fensterListe.Add(this);

            lblDateiname.Text = dateiname;
            // The path is kept for mnuInsertSame, which uses it to skip this control's own
            // database when it overlays the curve from other databases.
            dbPfadDateiname = datenbank.Dateiname; // zum aufrollen
            this.elementName = elementName;
            zusatzName = variable2Name;
            elementtypNr = elementTypNummer;
            this.mitKonstanten = mitKonstanten;
            this.xAchse = xAchse;
            this.yAchse = yAchse;
            headerText = header;
            auswahlisten = new Dictionary<string, DataTable>();
            dataset = new DataSet();
            unterscheidbareFarben = EvdaniaColor.GetDistinguishableColors().ToArray();
            // Finds the view definition entry whose Name equals the first table's name. Its
            // Objekttyp attribute sets isKnoten: "Knoten" gives true, "Kante" gives false, and any
            // other value or a missing entry leaves null.
            XmlNode tableConfigNode = datenbank.CurrentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tables[0].TableName));
            if (tableConfigNode != null && tableConfigNode.Attributes["Objekttyp"] != null && tableConfigNode.Attributes["Objekttyp"].Value != null)
            {
                if (tableConfigNode.Attributes["Objekttyp"].Value.Equals("Knoten"))
                    isKnoten = true;
                else if (tableConfigNode.Attributes["Objekttyp"].Value.Equals("Kante"))
                    isKnoten = false;
                else
                    isKnoten = null;
            }

            // Only node or edge tables get the curve-type dropdown and the zoom-to-element
            // buttons; the else branch disables them and shows the curve without a type key.
            if (isKnoten.HasValue)
            {
                // alle zugeordneten Ganglinien bzw. so zugeordnete mit Template SQL
                List<XmlNode> diagrammNodes = null;
                if (isKnoten.Value)
                {
                    diagrammNodes = datenbank.GetListeAllerKnotenDiagramme();
                    // Info entries are kept when their element type is -1 (any type) or equals
                    // this element's type; the first one kept later becomes the mnuInfo entry.
                    List<MenuInfoNode> alleInfoNodes = datenbank.GetListeAllerKnotenInfos();
                    if (alleInfoNodes != null)
                        m_InfoNodes = alleInfoNodes.FindAll(ent => ent.ElementtypNummer == -1 || ent.ElementtypNummer == elementTypNummer);
                }
                else if (isKnoten == false)
                {
                    diagrammNodes = datenbank.GetListeAllerKantenDiagramme();
                    List<MenuInfoNode> alleInfoNodes = datenbank.GetListeAllerKantenInfos();
                    if (alleInfoNodes != null)
                        m_InfoNodes = alleInfoNodes.FindAll(ent => ent.ElementtypNummer == -1 || ent.ElementtypNummer == elementTypNummer);
                }

                // Namen in dem Btn-Menü --> Ganglinienname::Variable[2]
                listGLDefinitionen = new Dictionary<string, XmlNode>();
                // Only diagrams accepted by HelperClass.CheckDiagramPassend for this element type
                // and mode are offered. A diagram whose SQL has no @2 placeholder gives one entry
                // under its DisplayName. Otherwise the second variable's Select query is run and
                // each returned row gives an entry "DisplayName::value".
                foreach (XmlNode diagramm in diagrammNodes)
                {
                    if (HelperClass.CheckDiagramPassend(diagramm, elementtypNr, datenbank.CurrentMode))
                    {
                        string displayName = diagramm.Attributes["DisplayName"].Value;
                        if (!diagramm.SelectSingleNode("SQL").InnerText.Contains("@2"))
                            listGLDefinitionen.Add(displayName, diagramm);
                        else
                        {
                            // The second-variable definition is the Variable child with Nummer 2;
                            // without it, a diagram whose SQL contains @2 gets no entry at all.
                            XmlNode xmlVari = diagramm.SelectSingleNode(String.Format("Variable[@Nummer=\"{0}\"]", 2));
                            if (xmlVari != null)
                            {
                                string pSQL = xmlVari.SelectSingleNode("Select").InnerText;
                                try
                                {
                                    DataTable temp;
                                    // auswahlisten caches query results by their SQL text, so
                                    // diagrams that share one variable-list query run it only once
                                    // per control.
                                    if (!auswahlisten.ContainsKey(pSQL))
                                    {
                                        temp = new DataTable();
                                        temp.Load(datenbank.DB.ReadSelect(pSQL));
                                        temp.TableName += GetTabellenKennung(new KeyValuePair<string, XmlNode>(null, diagramm));
                                        auswahlisten.Add(pSQL, temp);
                                    }
                                    else
                                        temp = auswahlisten[pSQL];

                                    if (temp.Rows.Count > 0)
                                    {
                                        // für jede Variable einen Eintrag generieren
                                        foreach (DataRow tempRow in temp.Rows)
                                        {
                                            // Example: DisplayName "Wasserstand" with list rows
                                            // "A" and "B" gives the keys "Wasserstand::A" and
                                            // "Wasserstand::B", both pointing at the same diagram
                                            // node.
                                            string key = displayName + "::" + tempRow[0].ToString();
                                            listGLDefinitionen.Add(key, diagramm);
                                        }
                                    }
                                }
                                catch (Exception exTemp)
                                {
                                    // A failing list query or a duplicate key only logs the error;
                                    // entries added before the failure remain and the loop goes on
                                    // with the next diagram.
                                    Logger.Log.Message(exTemp);
                                }
                            }
                        }
                    }
                }

                // "GLName::Variable[2]"
                string gLNameMitErweiterung = string.Empty;
                // Builds the key of the curve to show, in the same form as the dropdown keys.
                // Example: DisplayName "Abfluss" with variable2Name "A" gives "Abfluss::A". The
                // suffix is skipped when the variable is empty or equals the display name.
                string ganglinienTypName = string.Empty;
                if (xmlGanglinie != null)
                    ganglinienTypName = xmlGanglinie.Attributes["DisplayName"].Value;

                ganglinieTypDisplayName = ganglinienTypName;
                if (variable2Name != null && variable2Name.Length > 0 && ganglinienTypName.CompareTo(variable2Name) != 0)
                {
                    ganglinienTypName += "::" + variable2Name;
                }

                // fehlende Ganglinien-Definition aufnehmen
                if (xmlGanglinie != null && !listGLDefinitionen.ContainsKey(ganglinienTypName))
                {
                    // Adds the requested curve under its key even when no configured diagram
                    // produced that key, so it always appears in the dropdown and can be checked.
                    listGLDefinitionen.Add(ganglinienTypName, xmlGanglinie);
                }

                // Buttons hinzufügen
                foreach (var item in listGLDefinitionen)
                {
                    // Name and Text are both the key; GanglinienTypItem_Click later reads the Text
                    // back as the key and the Tag as the definition node.
                    ToolStripMenuItem btn = new ToolStripMenuItem();
                    btn.Name = item.Key;
                    btn.Text = item.Key;
                    btn.Tag = item.Value;
                    btn.Click += GanglinienTypItem_Click;
                    if (item.Key.Equals(ganglinienTypName))
                    {
                        btn.Checked = true;
                        gLNameMitErweiterung = item.Key;
                    }
                    else
                        btn.Checked = false;

                    btnGLTyp.DropDownItems.Add(btn);
                }
                // gLNameMitErweiterung is the key of the item that was checked, or empty when none
                // matched; DisplayGanglinie uses the key to pick the @2 value and the title
                // suffix.
                DisplayGanglinie(new KeyValuePair<string, XmlNode>(gLNameMitErweiterung, xmlGanglinie), dbManager);

                btnZoom.Enabled = true;
                mnuZoom.Enabled = true;
            }
            else
            {
                // Neither node nor edge: without a type, the dropdown and zoom have no targets,
                // and the curve is shown with a null key.
                btnGLTyp.Enabled = false;
                btnZoom.Enabled = false;
                mnuZoom.Enabled = false;

                DisplayGanglinie(new KeyValuePair<string, XmlNode>(null, xmlGanglinie), dbManager);
            }

            // The info menu is shown only when some info entry fits this element; its caption is
            // that entry's DisplayName attribute.
            if (m_InfoNodes != null && m_InfoNodes.Count > 0)
            {
                this.mnuInfo.Visible = true;
                this.mnuInfo.Text = m_InfoNodes[0].Node.SelectSingleNode("@DisplayName").Value;
            }

            if (xmlGanglinie != null)
            {
                // The optional Beschreibung child supplies the description; when it is missing or
                // empty the info button stays disabled and the tooltip has no text.
                XmlNode beschr = xmlGanglinie.SelectSingleNode("Beschreibung");
                if (beschr != null)
                    beschreibung = beschr.InnerText;
            }
            btnInfo.Enabled = !String.IsNullOrEmpty(beschreibung);
            toolTip1.SetToolTip(btnInfo, beschreibung);

            // Falls back to the tree view's manager delegate when the base class has not been
            // given a manager.
            if (this.UcManager == null)
            {
                this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
            }
        }

        /// <summary>
        /// Sets the slider thickness and scales each child button's font to half of it, in pixels.
        /// Example: width 14 gives a 7-pixel glyph, so the arrows fit the narrower bar.
        /// </summary>
        private void SetRangeSliderWidth(Control scrollbar, int width)
        {
            scrollbar.Width = width;
            foreach (var controlSlider in scrollbar.Controls)
            {
                if (controlSlider is Button button)
                {
                    button.Font = new System.Drawing.Font(
                        button.Font.FontFamily, 
                        width * 0.5f, // 50 % der Widthe als Fontsize
                        button.Font.Style, 
                        System.Drawing.GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Horizontal counterpart of SetRangeSliderWidth: the height is set and the button fonts
        /// become half the height in pixels.
        /// </summary>
        private void SetRangeSliderHeight(Control scrollbar, int height)
        {
            scrollbar.Height = height;
            foreach (var controlSlider in scrollbar.Controls)
            {
                if (controlSlider is Button button)
                {
                    button.Font = new System.Drawing.Font(
                        button.Font.FontFamily,
                        height * 0.5f, // 50 % der Height als Fontsize
                        button.Font.Style,
                        System.Drawing.GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Builds the whole chart for one curve definition. It loads or reuses the tables, sets the
        /// title and axes, applies the running-total transforms, binds one series per table, adds
        /// constant lines, creates the cursors and the DiagramScale, and finally refreshes the
        /// cursors. Callers: the constructor (with tables) and GanglinienTypItem_Click (after
        /// clearing currentTables).
        /// </summary>
        private void DisplayGanglinie(KeyValuePair<string, XmlNode> ganglinie, DatenbankManager db)
        {
            // The per-curve flags are reset on each call because they are worked out again from
            // the new axis definitions; without the reset, a Sum or Volumen flag from the previous
            // type would carry over.
            currentGanglinie = ganglinie;
            Chart.Visible = true;

            istSumme = false;
            istVolumen = false;
            istSekunde = false;
            xIstZahl = false;
            reduziereAnzGanglinien = 0;

            // Tables are fetched here only when none were passed in. The constructor passes its
            // tables, and a type switch sets currentTables to null first.
            if (currentTables == null || currentTables.Count < 1)
            {
                currentTables = new List<DataTable>();
                // The cache key is the InternerName plus the second-variable value, so each
                // "Name::value" selection keeps its own cached table.
                string tKennung = GetTabellenKennung(ganglinie);
                DataTable temp;

                if (!auswahlisten.ContainsKey(tKennung))
                {
                    ViewerManager.Manager.Cursor = Cursors.WaitCursor;
                    temp = datenbank.DB.GetDataTableWithDateTime(GetSQLString(ganglinie));
                    temp.TableName += GetTabellenKennung(ganglinie);
                    ViewerManager.Manager.Cursor = Cursors.Default;

                    auswahlisten.Add(tKennung, temp);
                    // The flag marks a fresh load. Running totals are written into the table in
                    // place, so a cached table already holds totals and must not be summed again:
                    // values 1,2,3 become 1,3,6, and a second pass would give 1,4,10.
                    isTabelleNeuGeladen = true;
                }
                else
                {
                    temp = auswahlisten[tKennung];
                    isTabelleNeuGeladen = false;
                }
                currentTables.Add(temp);

                // Tabelle mit Sondermarken laden, falls sie denn angegeben ist
                // weitere Ganglinie überlagern
                if (currentGanglinie.Value.SelectSingleNode("SQL2") != null)
                {
                    string tKennung2 = GetTabellenKennungSQL2(ganglinie);
                    try
                    {
                        DataTable temp2 = new DataTable();

                        if (!auswahlisten.ContainsKey(tKennung2))
                        {
                            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
                            temp2.Load(datenbank.DB.ReadSelect(GetSQL2String(ganglinie)));
                            temp2.TableName += GetTabellenKennungSQL2(ganglinie);
                            ViewerManager.Manager.Cursor = Cursors.Default;
                            auswahlisten.Add(tKennung2, temp2);
                        }
                        else
                            temp2 = auswahlisten[tKennung2];
                        
                        currentTables.Add(temp2);
                    }
                    catch
                    {
                        // ohne zusätzliche Zeiten weiter
                    }
                }
            }
            String stringLinie2 = "";

            // An explicit header wins. A trailing "..." is replaced by " - " plus the element
            // name, so "Abfluss..." for element "K1" becomes "Abfluss - K1".
            if (headerText != null)
            {
                this.Text = headerText;
                if (this.Text.EndsWith("..."))
                {
                    this.Text = this.Text.Substring(0, this.Text.Length - 3) + " - " + elementName;
                }
            }
            else
            {
                if (ganglinie.Value != null)
                    this.Text = ganglinie.Value.Attributes["DisplayName"].Value + " - " + elementName;
                else
                    this.Text = currentTables[0].TableName;

                // The second-variable value is taken from the key only in the no-header case, so a
                // given header never gets the "::value" suffix.
                stringLinie2 = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
            }

            // elementLabel is the legend text of the first series and the label stored by
            // mnuRemember. Example: element "K1" with value "A" gives "K1::A".
            elementLabel = elementName;
            if (stringLinie2.Length > 0)
            {
                this.Text = this.Text + " - " + stringLinie2;
                elementLabel += "::" + stringLinie2;
            }

            // With no rows in the first table the chart is hidden and nothing further is set up;
            // the cursors and scaling of the previous curve are left as they were.
            if (currentTables.Count > 0 && currentTables[0] == null || currentTables[0].Rows.Count == 0)
            {
                Chart.Visible = false;
                return;
            }

            // Testen ob Tabellennamen doppelt vorhanden sind, z.B. gleiche GL mit anderen Marken -> doppelte Namen
            HashSet<string> tableNames = new HashSet<string>();
            foreach (DataTable dataTable in currentTables)
            {
                if (dataTable.TableName.Contains("."))
                {
                    dataTable.TableName = dataTable.TableName.Replace(".", "-");
                    while (tableNames.Contains(dataTable.TableName))
                        dataTable.TableName += "_";
                }
                tableNames.Add(dataTable.TableName);
            }

            // Every table beyond the first is an overlay of the same curve (such as the SQL2
            // table), and AnzahlGanglinien subtracts this count so overlays are not counted as
            // separate curves. Example: 2 tables give 1.
            if (currentTables.Count > 1)
                this.reduziereAnzGanglinien = currentTables.Count - 1;

            // Liste aller Simulationsbeginne der gemerkten Ganglinien
            simulationsbeginn = datenbank.Simulationsbeginn;

            // Achsenbeschriftungen sezten

            if (currentGanglinie.Value != null)
            {
                // The XAchse/YAchse children of the definition replace the axes passed to the
                // constructor; those are used only when there is no definition node.
                xAchse = currentGanglinie.Value.SelectSingleNode("XAchse");
                yAchse = currentGanglinie.Value.SelectSingleNode("YAchse");
            }

            // The X title comes from Achsenbeschriftung. IsLogarithmic="true" switches the axis to
            // base 10 with minor grid lines one unit apart.
            if (xAchse != null)
            {
                Chart.AxisX.Title = Achsenbeschriftung(xAchse);
                var isLogarithmicNode = xAchse.Attributes["IsLogarithmic"];
                if (isLogarithmicNode != null && isLogarithmicNode.InnerText == "true")
                {
                    Chart.AxisX.LogBase = 10;
                    Chart.AxisX.MinorUnit = 1;
                    Chart.AxisX.SetMinorGrid(true);
                }
            }
            if (yAchse != null)
            {
                Chart.AxisY.Title = Achsenbeschriftung(yAchse);
                // dictUnits is restarted so that its first entry is the first table's name with
                // the full Y title, unit in brackets included.
                dictUnits.Clear();
                dictUnits.Add(currentTables[0].TableName, Chart.AxisY.Title);
                var isLogarithmicNode = yAchse.Attributes["IsLogarithmic"];
                if (isLogarithmicNode != null && isLogarithmicNode.InnerText == "true")
                {
                    Chart.AxisY.LogBase = 10;
                    Chart.AxisY.MinorUnit = 1;
                    Chart.AxisY.SetMinorGrid(true);
                }
            }

            // Spaltenbezeichnungen auf die Achsenbeschriftung adaptieren
            currentTables[0].Columns[0].Caption = Chart.AxisY.Title;
            currentTables[0].Columns[1].Caption = Chart.AxisX.Title;

            
            // Test auf Chart-Spezialitäten abhängig von Tabelleninhalt
            bool istStepChartService = false; // bei StepSymbolChart eine Ausnahme
            XmlNode sqlNode = null;
            if (ganglinie.Value != null)
            {
                sqlNode = ganglinie.Value.SelectSingleNode("SqlChartType");
            }
            // The SqlChartType query, with @1 replaced by the element name, returns a number that
            // is matched against the Value attributes of the Wertezuordnung nodes. Example: result
            // 2 and an entry Value="2" ChartType="Step" give a step chart. An unmatched number
            // leads to a plain line chart; a non-integer result leaves the chart type unchanged.
            if (sqlNode != null)
            {
                try
                {
                    string pSQL = sqlNode.SelectSingleNode("SQL").InnerText;
                    pSQL = pSQL.Replace("@1", elementName.Replace("'", "''"));
                    object rowResult = datenbank.DB.ReadSingleValue(pSQL);

                    int ergebnis = -1;
                    if (rowResult != null && int.TryParse(rowResult.ToString(), out ergebnis))
                    {
                        // Bestimme den ChartType
                        string chartType = "";
                        foreach (XmlNode nodeWertezuordnung in sqlNode.SelectNodes("DictionaryValueChartType/Wertezuordnung"))
                        {
                            if (ergebnis.ToString().Equals(nodeWertezuordnung.Attributes["Value"].Value))
                            {
                                chartType = nodeWertezuordnung.Attributes["ChartType"].Value;
                                break;
                            }
                        }
                        switch (chartType)
                        {
                            case "Step": 
                                Chart.ChartType = C1.Chart.ChartType.Step;  
                                break;
                            case "StepSymbol":
                                Chart.ChartType = C1.Chart.ChartType.StepSymbols;
                                istStepChartService = true;
                                break;
                            case "Double":
                                Chart.ChartType = C1.Chart.ChartType.Line;
                                break;
                            case "DoubleLog":
                                Chart.ChartType = C1.Chart.ChartType.LineSymbols;
                                break;
                            // "KeinChart" hides the chart and stops; series, cursors and scaling
                            // are not rebuilt.
                            case "KeinChart":
                                Chart.Visible = false;
                                return;
                            default:
                                Chart.ChartType = C1.Chart.ChartType.Line;
                                break;
                        }

                        // Any type other than StepSymbol hides the chart when there is only one
                        // row, because a line needs at least two points.
                        if (chartType != "StepSymbol" && currentTables[0].Rows.Count == 1)  // einzelne Werte nur bei StepSymbol darstellen
                        {
                            Chart.Visible = false;
                            return;
                        }
                    }
                }
                catch (Exception exKla)
                {
                    // Query or configuration errors are logged, and the chart type chosen so far
                    // is kept.
                    Logger.Log.Message(exKla);
                }
            }

            // Reached also when no SqlChartType is configured: a single-row table is then reported
            // to the caller as having no data.
            if (!istStepChartService && currentTables[0].Rows.Count == 1)
                throw new InvalidOperationException(Resources.KeineDaten);

            // X type "Double" switches to a numeric X axis. "DoubleLog" also makes it logarithmic
            // (base 10, minor grid) and draws lines with symbols.
            if (xAchse != null)
            {
                XmlNode typNode = xAchse.SelectSingleNode("@Typ");
                if (typNode != null && typNode.Value == "Double")
                    this.xIstZahl = true;
                if (typNode != null && typNode.Value == "DoubleLog")
                {
                    this.xIstZahl = true;
                    Chart.AxisX.MinorUnit = 1;
                    Chart.AxisX.LogBase = 10;
                    Chart.ChartType = C1.Chart.ChartType.LineSymbols;
                    Chart.AxisX.SetMinorGrid(true);
                }
            }
            if (yAchse != null)
            {
                XmlNode typNode = yAchse.SelectSingleNode("@Typ");
                if (typNode != null)
                {
                    // Rain is drawn as steps on a reversed Y axis, so the bars hang down from the
                    // top of the plot.
                    if (typNode.Value == "Rain")
                    {
                        Chart.ChartType = C1.Chart.ChartType.Step;
                        Chart.AxisY.Reversed = true;
                    }

                    if (typNode.Value == "Sum")
                        this.istSumme = true;

                    // Both volume types give running volumes; istSekunde tells
                    // HelperClass.KumuliereZeitschrittwerte whether values are per second (true)
                    // or per minute (false).
                    if (typNode.Value == "VolumenSekunde")
                    {
                        this.istVolumen = true;
                        this.istSekunde = true;
                    }

                    if (typNode.Value == "VolumenMinute")
                    {
                        this.istVolumen = true;
                        this.istSekunde = false;
                    }
                }
            }

            // Summierung, falls gewünscht
            double sum = 0;

            // x-Achse bestimmen
            object min;
            object max;
            // Time axis: one pass over the first table finds the earliest and latest time and, on
            // a fresh load, rewrites the values as running totals.
            if (!xIstZahl)
            {
                DateTime min1 = EvdaniaDateTimeConverter.ToDateTime(currentTables[0].Rows[0][1]);
                DateTime max1 = min1;

                DataRow preRow = null;
                double preValue = 0;
                foreach (DataRow row in currentTables[0].Rows)
                {
                    DateTime rowDate = EvdaniaDateTimeConverter.ToDateTime(row[1]);
                    if (rowDate > max1)
                        max1 = rowDate;
                    if (rowDate < min1)
                        min1 = rowDate;

                    // Empty cells are skipped and keep DBNull; every other cell is replaced by the
                    // total so far. Example: 2, empty, 3 becomes 2, empty, 5.
                    if (istSumme && isTabelleNeuGeladen && row[0] != DBNull.Value)
                    {
                        sum = sum + (double)row[0];
                        row[0] = sum;
                    }
                    // For volumes the first non-empty row is written as 0 because there is no
                    // earlier row yet. Each later row gets the total that
                    // HelperClass.KumuliereZeitschrittwerte builds from the previous row, its
                    // original value (preValue, saved before being overwritten) and the current
                    // row.
                    if (istVolumen && isTabelleNeuGeladen && row[0] != DBNull.Value)
                    {
                        if (preRow != null)
                        {
                            sum = HelperClass.KumuliereZeitschrittwerte(this.istSekunde, sum, preRow, preValue, row, true);
                        }
                        preValue = (double)row[0];
                        row[0] = sum;
                        preRow = row;
                    }
                }

                // Spans over one day get day and month in the labels. Example: 0:00 to 18:00 gives
                // "HH:mm", and 36 hours gives "dd.MM. HH:mm ".
                if ((max1 - min1).TotalDays > 1)
                    Chart.AxisX.Format = "dd.MM. HH:mm ";
                else
                    Chart.AxisX.Format = "HH:mm";
                min = min1;
                max = max1;
            }
            else
            {
                // Numeric axis: the X range covers all tables, not only the first, and column 1
                // must hold boxed doubles for the casts to work.
                double min1 = (double)currentTables[0].Rows[0][1];
                double max1 = min1;

                foreach (DataTable table in currentTables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        double xWert = (double)row[1];
                        if (xWert > max1)
                            max1 = xWert;
                        if (xWert < min1)
                            min1 = xWert;

                        if (istSumme && isTabelleNeuGeladen)
                        {
                            sum = sum + (double)row[0];
                            row[0] = sum;
                        }
                    }
                }

                min = min1;
                max = max1;

                Chart.AxisX.Format = "0.###";
            }

            // y-Achse bestimmen
            double? maxY = null;
            double? minY = null;
            DataRow[] rowsMax = null;

            // DataTable.Select sorts in memory by column 0, descending, so the first row holds the
            // largest Y value whatever the database's SQL can do.
            try
            {
                // Tabellen verwenden, weil bei einigen Datenbanken die Funktionen GREATEST/LATEST nicht verfügbar sind
                rowsMax = currentTables[0].Select("", currentTables[0].Columns[0].ColumnName + " desc");
            }
            catch (Exception)
            {
                // Fehler werden gekapselt
            }

            if (rowsMax != null && rowsMax.Any())
            {
                // An empty top cell leaves maxY null; later the scale then uses minY + 1 as the
                // maximum.
                if (System.DBNull.Value != rowsMax[0][0])
                    maxY = Convert.ToDouble(rowsMax[0][0]);

                // Testen, ob es bereits einen MinValue gibt: maxY ist die Variable zum mergen; maxY == minY in diesem Fall
                double v;
                if (maxY != null)
                    v = (double)maxY;
                else
                    v = Double.NaN;

                bool isMinDetected = false;
                int viter = 1;

                // Walks from the last sorted row towards the front until a cell parses as a
                // number; empty cells give empty text and fail. Example: 4 rows 5,3,empty,empty
                // are checked at positions 3, 2 and 1, and minY becomes 3. Position 0, the
                // maximum, is not looked at.
                do
                {
                    if (Double.TryParse(rowsMax[rowsMax.Count() - viter++][0].ToString().Trim(), out v))
                    {
                        isMinDetected = true;
                    }
                }
                while (!isMinDetected && (viter < rowsMax.Count()));

                if (v != Double.NaN)
                    minY = v;
            }

            // A flat curve would give the axis a zero range, so it is widened by 0.001 on each
            // side. Example: all values 5 give 4.999 to 5.001.
            if (maxY != null && minY != null && minY == maxY)
            {
                Chart.AxisY.Max = maxY.Value + 0.001;
                Chart.AxisY.Min = minY.Value - 0.001;
            }

            // das gesamte Diagramm in einem Dataset
            if (!dataset.Tables.Contains(currentTables[0].TableName))
            {
                foreach (DataTable table in currentTables)
                {
                    dataset.Tables.Add(table);
                }
            }

            // Clearing _tags and the series together keeps one tag per series; the insert paths
            // use the tags to find table names and the kind of each series.
            _tags.Clear();            
            Chart.Series.Clear();
            int counter = 0;
            foreach (DataTable table in currentTables)
            {
                // Each series takes the next colour of the qualitative palette, so overlays of one
                // curve get different colours.
                Series serie = new Series();
                serie.Style.StrokeWidth = 1;
                serie.Style.StrokeColor = _QualitativeColors.GetNextColor();

                serie.Name = elementLabel;
                // The post-increment leaves the first series without a suffix and numbers the rest
                // from 2. Example: three tables give "K1", "K1 (2)" and "K1 (3)".
                if (counter++ > 0)
                {
                    serie.Name += " (" + counter.ToString() + ")";
                }

                // Serien-Tag
                UcShowGraph_Tag tag = new UcShowGraph_Tag(table.TableName, ganglinie.Key, elementName, elementtypNr, db);                
                _tags[serie] = tag;

                //bind chart to table
                BindSeriesToTable(serie, table);
                Chart.Series.Add(serie);
            }

            // Cursor-Darstellung initialisieren
            if (!xIstZahl)
                AddCursor(min, max);

            // anzuzeigende Konstanten ermitteln
            if (currentGanglinie.Value != null)
            {
                // Konstante children are used only when the control was created with
                // mitKonstanten; otherwise listXmlKonstanten is null and no constant line is
                // drawn.
                XmlNodeList konstanten = currentGanglinie.Value.SelectNodes("Konstante");
                if (this.mitKonstanten && konstanten != null)
                    listXmlKonstanten = konstanten;
                else
                    listXmlKonstanten = null;

                if (listXmlKonstanten != null)
                {
                    foreach (XmlNode konstante in listXmlKonstanten)
                    {
                        // The Abfrage attribute is a query that returns one value; @1 is replaced
                        // by the element name with single quotes doubled.
                        string pSQL = konstante.SelectSingleNode("@Abfrage").Value;
                        if (elementName.Length > 0)
                        {
                            pSQL = pSQL.Replace("@1", elementName.Replace("'", "''"));
                        }
                        object value = datenbank.DB.ReadSingleValue(pSQL);

                        //Konstante erzeugen und darstellen
                        if (value != null)
                        {
                            // A constant is drawn as a horizontal line with two points, from the
                            // smallest to the largest X value, at the queried value, which must
                            // come back as a boxed double for the casts.
                            Series linie = new Series();
                            linie.ChartType = C1.Chart.ChartType.Line;
                            List<KeyValuePair<object, double>> data = new List<KeyValuePair<object, double>>();
                            data.Add(new KeyValuePair<object, double>(min, (double)value));
                            data.Add(new KeyValuePair<object, double>(max, (double)value));
                            linie.BindingX = "Key";
                            linie.Binding = "Value";
                            linie.DataSource = data;

                            UcShowGraph_Tag tagKonstante = new UcShowGraph_Tag(null, null, Tag_Konstante);
                            _tags[linie] = tagKonstante;

                            linie.Name = konstante.SelectSingleNode("@Bezeichnung").Value;

                            // When the constant lies below the axis the minimum is moved to 0.001
                            // under it, but not above the data minimum minY. Example: value 2 with
                            // minY 3 sets the minimum to 1.999.
                            if (Chart.AxisY.Min > (double)value)
                            {
                                double mini = (double)value - 0.001;
                                if (minY != null && mini > minY)
                                    mini = (double)minY;

                                Chart.AxisY.Min = mini;
                            }

                            if (Chart.AxisY.Max < (double)value)
                            {
                                double maxi = (double)value + 0.001;
                                if (maxY != null && maxi < maxY)
                                    maxi = (double)maxY;

                                Chart.AxisY.Max = maxi;
                            }

                            Chart.Series.Add(linie);
                        }
                    }
                }
            }

            // Enables or disables deleting and adds the unit line to the legend names once more
            // than one series exists.
            CheckSeriesCount();
            
            // The wrapper is created once per control and shared with the cursors and the scaling
            // dialog, so their scaling events keep working after a type switch.
            if (_chartWrapperWithScalingEvents == null)
                _chartWrapperWithScalingEvents = new ChartWrapperWithScalingEvents(Chart);
            // Without a data maximum the scale takes minY + 1 as its upper bound; Reset then
            // applies the range to the chart.
            skalierung = new DiagramScale(xIstZahl, min, max, minY, maxY ?? (minY + 1), _chartWrapperWithScalingEvents);
            skalierung.Reset();

            // Applies the current scrollbar setting again to the rebuilt chart and refreshes the
            // cursors.
            ToggleStateScrollbar(cboxScrollbar.Checked);
            SetCaption();

            // Time axes show full date and time in the tooltip, whatever short label format the
            // axis uses.
            Chart.ToolTip.Content = xIstZahl ? 
                "{seriesName}\nx = {x}\ny = {y}" : 
                "{seriesName}\nx = {x:dd.MM.yyyy HH:mm}\ny = {y}";

            UpdateCursor();
        }

        /// <summary>
        /// Creates the cursor helpers new for each curve. They share the scaling wrapper, the _tags
        /// dictionary and the dataset with this control. min and max must be boxed DateTime values,
        /// which is why only the time-axis path calls this.
        /// </summary>
        private void AddCursor(object min, object max)
        {
            if (_chartWrapperWithScalingEvents == null)
                _chartWrapperWithScalingEvents = new ChartWrapperWithScalingEvents(Chart);
            _showGraphCursors = new UCShowGraph_Cursors(_chartWrapperWithScalingEvents, _tags, (DateTime)min, (DateTime)max, this);
            _showGraphCursorMenuItems = new UCShowGraph_Cursors_MenuItems(this._showGraphCursors, this.statusDropDownCursorSerie, this.statusLabelCursor1Aktiv, this.statusLabelCursor2Aktiv);
            _showGraphCursorMenuItems.CreateMenuItems();
            _showGraphCursorText = new UCShowGraph_CursorText(Chart, _tags, (DateTime)min, (DateTime)max, dataset);
        }

        /// <summary>
        /// Column 1 is bound to X and column 0 to Y, following the column order used by every table
        /// in this control.
        /// </summary>
        private void BindSeriesToTable(Series series, DataTable table)
        {
            series.BindingX = table.Columns[1].ColumnName;
            series.Binding = table.Columns[0].ColumnName;
            series.DataSource = table;
        }

        /// <summary>Formatierung der Diagrammachsenbeschriftung aus Database</summary>
        private string Achsenbeschriftung(XmlNode achseXml)
        {
            // Builds the axis title from an SQLDisplayName query or the DisplayName attribute,
            // then appends the unit in brackets from a unit reference, a Unit attribute or an
            // SQLUnit query, in that order. Example: DisplayName "Wasserstand" and Unit "m" give
            // "Wasserstand [m]", which GetUnit later splits up again.
            string bezeichnung = "";
            if (achseXml != null)
            {

                XmlNode xmlSQL = achseXml.SelectSingleNode("SQLDisplayName");
                if (xmlSQL != null)
                {
                    try
                    {
                        // The query runs on the viewer's currently active database, not on the
                        // datenbank field; a failure is logged and leaves the title empty.
                        object ergebnis = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue(xmlSQL.InnerText.Replace("@1", elementName.Replace("'", "''")));
                        bezeichnung = String.Format("{0}", ergebnis);
                    }
                    catch (Exception exSql)
                    {
                        Logger.Log.Message(exSql.Message);
                    }
                }
                else
                {
                    XmlNode xmlDisplayName = achseXml.SelectSingleNode("@DisplayName");
                    bezeichnung = xmlDisplayName.Value;
                }

                XmlNode xmlSpecial = achseXml.SelectSingleNode("@UnitReference");
                XmlNode xmlUnit = achseXml.SelectSingleNode("@Unit");
                if (xmlSpecial != null)
                {
                    // A reference the mode does not know adds no unit, and the Unit and SQLUnit
                    // sources are then not tried.
                    var unitReference = datenbank.CurrentMode.GetUnitReference(xmlSpecial.Value);
                    if (unitReference != null)
                    {
                        bezeichnung += string.Format(" [{0}]", unitReference.Text);
                    }
                }
                else if (xmlUnit != null)
                    bezeichnung += String.Format(" [{0}]", xmlUnit.Value);
                else
                {
                    xmlSQL = achseXml.SelectSingleNode("SQLUnit");
                    if (xmlSQL != null)
                    {
                        try
                        {
                            object ergebnis = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue(xmlSQL.InnerText.Replace("@1", elementName.Replace("'", "''")));
                            bezeichnung += String.Format(" [{0}]", ergebnis);
                        }
                        catch (Exception exSql)
                        {
                            Logger.Log.Message(exSql.Message);
                        }
                    }
                }
            }
            return bezeichnung;
        }

        /// <summary>Diagramm als Datei abspeichern bzw. Dateidialog wird geöffnet</summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // Cursor lines are added as real series only for the export and removed afterwards, so
            // the saved image shows them. A name ending in ".jpg" is saved as JPEG, anything else
            // as PNG.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _showGraphCursors?.AddCursorSeriesForSaving();
                using (FileStream file = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                {
                    if (saveFileDialog1.FileName.EndsWith(".jpg"))
                        Chart.SaveImage(file, ImageFormat.Jpg, Chart.Width, Chart.Height);
                    else
                        Chart.SaveImage(file, ImageFormat.Png, Chart.Width, Chart.Height);
                }
                _showGraphCursors?.RemoveCursorSeries();
            }
        }

        /// <summary>Diagramm an Diagrammeinstellungen anpassen</summary>
        public void ChangeDiagrammSetting(System.Drawing.Font font, int LineThickness)
        {
            // Applies the chosen font and line width to every series, constant lines and markers
            // included; errors are only logged.
            try
            {
                Chart.Font = font;
                foreach (Series serie in Chart.Series)
                {
                    serie.Style.StrokeWidth = LineThickness;
                }
            }
            catch (Exception exSetzen)
            {
                Logger.Log.Message(exSetzen.Message);
            }
        }

        /// <summary>Diagramm in die Zwischenablage kopieren</summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copies the chart image to the clipboard, in the size from the settings when a user
            // size is set, otherwise in the on-screen size, with the cursor lines included just
            // like mnuSave_Click.
            _showGraphCursors?.AddCursorSeriesForSaving();
            if (ViewerManager.Settings.Diagramme.UserDefinedClipboardSize)
            {
                Chart.SaveImage(ViewerManager.Settings.Diagramme.WidthCopyClipboard, ViewerManager.Settings.Diagramme.HeightCopyClipboard);
            }
            else
            {
                Chart.SaveImage(Chart.Width, Chart.Height);
            }
            _showGraphCursors?.RemoveCursorSeries();
        }

        /// <summary>Dataset, Name und Einheit der Ganglinien merken, Speichern auch für Datenbankwechsel</summary>
        private void mnuRemember_Click(object sender, EventArgs e)
        {
            // Replaces the static list with one entry per current table, so any instance can
            // insert these curves later, even after the database is changed. The table itself is
            // stored, and mnuInsert_Click copies it before changing anything.
            merken = new List<Remember>();

            foreach (DataTable table in currentTables)
            {
                Remember r = new Remember();
                r.datenbank = this.datenbank;
                r.tabelle = table;
                r.label = elementLabel;
                r.unit = Chart.AxisY.Title;
                // A step chart is stored as rain, so a separate axis created for this curve on
                // insert is reversed like the original.
                r.regen = Chart.ChartType == C1.Chart.ChartType.Step;
                r.simulationsbeginn = simulationsbeginn;
                r.elementName = elementName;
                r.elementTypNr = this.elementtypNr;
                r.ganglinienTypName = currentGanglinie.Key;

                merken.Add(r);
            }
        }

        private string GetUnit(string text)
        {
            // Returns the text between the first "[" and the last "]", or an empty string.
            // Example: "Abfluss [m3/s]" gives "m3/s". The greedy match makes "a [x] b [y]" give
            // "x] b [y".
            Match match = Regex.Match(text, @"\[(.*)\]");
            if (match.Success)
                return match.Groups[1].Value;
            return String.Empty;
        }

        private string GetTableName(string text)
        {
            // Removes the last five characters, the spaces, and turns dots into underscores.
            // Example: "Mein Netz.abcd" gives "MeinNetz". A string shorter than five characters
            // throws.
            return text.Substring(0, text.Length - 5).Replace(" ", "").Replace(".", "_");
        }

        /// <summary>Gemerkte Ganglinie einfügen</summary>
        private void mnuInsert_Click(object sender, EventArgs e)
        {
            // These bounds are taken from column 0 (the values) and start at 0, so xMin never
            // rises above 0. Example: remembered values from 5 to 10 give xMin 0 and xMax 10.001.
            double xMax = 0;
            double xMin = 0;

            List<Axis> additionalAxi = new List<Axis>();
            // merken must be set; the menu item and button that call this are enabled only when
            // setFunctionsEnabled has seen a remembered list.
            foreach (Remember remember in merken)
            {
                // Tabelle
                string tableName = remember.tabelle.TableName;
                string separator = "_";
                // The static CounterIntern makes the names unique across all instances. Example:
                // "WSP" with counter 3 gives "WSP_3"; if that name already exists, the counter is
                // raised until the dataset has no such table.
                int iter = CounterIntern++;
                string newName = tableName + separator + iter.ToString();
                while (dataset.Tables.Contains(newName))
                {
                    newName = remember.tabelle.TableName + "_" + CounterIntern.ToString();
                    CounterIntern++;
                }

                // hole die Alten Ganglinien auf dieselbe xachse
                DataTable copyTable = remember.tabelle.Copy();
                try
                {
                    // in der neuen die alten Werte auf dieser Achse 
                    var rowsMax = copyTable.Select("", copyTable.Columns[0].ColumnName + " desc");
                    if (rowsMax != null && rowsMax.Any())
                    {
                        xMax = Math.Max(xMax, Convert.ToDouble(rowsMax[0][0]) + 0.001);
                        xMin = Math.Min(xMin, Convert.ToDouble(rowsMax[rowsMax.Count() - 1][0]));
                    }
                }
                catch (Exception)
                {
                    // Fehler werden gekapselt
                }

                // Dataset
                bool lineHasBeenMoved = false;
                // With the overlay option checked, the copy's times are moved to this diagram's
                // simulation start, and the legend then tells the original start.
                if (cbZeitUeberlagern.Checked)
                    lineHasBeenMoved = StartzeitpunktUeberlagern(copyTable, remember.simulationsbeginn, this.simulationsbeginn);

                copyTable.TableName = newName;
                dataset.Tables.Add(copyTable);

                // Serie  
                Series serie = new Series();
                serie.Style.StrokeWidth = 1; 
                // The unit goes on a second line of the legend; because the name then contains a
                // line break, CheckSeriesCount does not add the main axis unit.
                serie.Name = remember.label + "\n" + remember.unit;
                if (lineHasBeenMoved)
                {
                    serie.Name += String.Format(Resources.GanglinienStartzeitpunktVerschoben, remember.simulationsbeginn.ToString());
                }
                BindSeriesToTable(serie, copyTable);

                // Neue Einheit?
                string newUnit = GetUnit(remember.unit);
                // Wenn die Einheit der der Chartserie entspricht oder keine Chartserie der neuen Einheit vorhanden ist ...
                Series foundSeries = this.c1Chart1.Series.FirstOrDefault(s => s != null && s.AxisY != null && !string.IsNullOrEmpty(s.AxisY.Title) && GetUnit(s.AxisY.Title) == newUnit);
                if (foundSeries == null && newUnit != GetUnit(Chart.AxisY.Title))
                {
                    serie.AxisY = new Axis()
                    {
                        AxisLine = true,
                        Title = remember.unit,
                        Reversed = remember.regen,
                        Position = Position.Left,
                    };
                    serie.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
                    serie.AxisY.Style.StrokeWidth = 2;
                    serie.AxisY.MinorTickMarks = TickMark.Outside;
                    serie.AxisY.MajorTickMarks = TickMark.Outside;

                    // New axes are collected, so that after the loop a reversed rain axis can be
                    // separated from the main axis.
                    additionalAxi.Add(serie.AxisY);
                }
                else
                {
                    if (foundSeries != null)
                    {
                        serie.AxisY = foundSeries.AxisY;
                    }

                    dictUnits.Add(newName, remember.unit);

                    // Only curves on a shared axis change the main scale; curves on their own axis
                    // keep the main axis range unchanged.
                    SetSkalierung(copyTable);
                }

                // The tag keeps the remembered curve's origin, so mnuInsertSame treats an inserted
                // database curve like one loaded here.
                UcShowGraph_Tag tag = new UcShowGraph_Tag(newName, remember.ganglinienTypName, remember.elementName, remember.elementTypNr, remember.datenbank);
                _tags[serie] = tag;

                Chart.Series.Add(serie);
                SetAxisXAnnoFormat();
                CheckSeriesCount();
            }
            setFunctionsEnabled();

            // Zusätzliche Skalen? (backupMin - Min * 2 )
            foreach (Axis axi in additionalAxi)
            {
                // When an extra axis runs in the opposite direction from the main axis, both
                // ranges are doubled once so the two curves take separate halves of the plot.
                // Example: main 0 to 10 becomes 0 to 20, and the extra axis gets 2·(xMax−xMin) as
                // its maximum.
                if (Chart.AxisY.Reversed != axi.Reversed && !string.IsNullOrEmpty(axi.Title) && !verdoppelt)
                {
                    if (axi.Reversed)
                    {
                        axi.Max = 2 * (xMax - xMin);
                        Chart.AxisY.Max += Chart.AxisY.Max - Chart.AxisY.Min;
                    }
                    else
                    {
                        axi.Max = 2 * (xMax - xMin);
                        Chart.AxisY.Max += Chart.AxisY.Max - Chart.AxisY.Min;
                    }
                    verdoppelt = true;
                }
            }

            // _zoomHelper is created in UcShowGraph_Load, so inserting is possible only after the
            // control has loaded.
            _zoomHelper.SetFullExtend();

            UpdateCursor();
        }
        /// <summary>
        /// Set after the first doubling and never reset here, so later inserts do not double the
        /// axes again.
        /// </summary>
        bool verdoppelt = false;

        /// <summary>Status der Funktionsknöpfe</summary>
        private void mnuAktion_DropDownOpening(object sender, EventArgs e)
        {
            // Recomputes the button states each time the Aktion menu opens, since clipboard
            // contents and the remembered list can change meanwhile.
            setFunctionsEnabled();
        }

        /// <summary>De-/Aktivieren der Knöpfe f. Funktionen</summary>
        private void setFunctionsEnabled()
        {
            // Funktionsknöpfe visuell darstellen
            if (merken != null)
            {
                mnuInsert.Enabled = true;
                btnEinfügen.Enabled = true;
            }
            else
            {
                mnuInsert.Enabled = false;
                btnEinfügen.Enabled = false;
            }

            // Pasting is offered only when the clipboard holds CSV data, the format
            // mnuInsertClipboard_Click reads.
            if (Clipboard.ContainsData(DataFormats.CommaSeparatedValue))
            {
                mnuInsertClipboard.Enabled = true;
                btnEinfügenZwischenabl.Enabled = true;
            }
            else
            {
                mnuInsertClipboard.Enabled = false;
                btnEinfügenZwischenabl.Enabled = false;
            }

            // hole SQL für Messdatensatz, aber nur falls es solchen gibt
            if (currentGanglinie.Value != null)
            {
                // Runs the SQLMessdaten query of the current definition against the active
                // database and enables the measurement item when it returns rows; the reader is
                // disposed after the check.
                XmlNode nodeSQLMD = currentGanglinie.Value.SelectSingleNode("SQLMessdaten");
                if (nodeSQLMD != null)
                {
                    string pSQL = nodeSQLMD.InnerText;
                    pSQL = pSQL.Replace("@1", elementName.Replace("'", "''"));
                    using (DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(pSQL))
                    {
                        if (reader.HasRows)
                        {
                            messdatenEinfügenToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }

            // Insert-same is offered when more than one database is open and fewer curves are
            // shown than databases exist. Example: 3 databases and 2 counted curves enable it;
            // with 3 counted curves it stays off.
            if (currentGanglinie.Value != null && ViewerManager.Manager.DatenbankListe.Count > 1 && this.AnzahlGanglinien < ViewerManager.Manager.DatenbankListe.Count)
            {
                mnuInsertSame.Enabled = true;
                btnInsertSame.Enabled = true;
            }
            else
            {
                mnuInsertSame.Enabled = false;
                btnInsertSame.Enabled = false;
            }

            // Freischalten der "Zeitpunkt" überlagern Checkbox
            bool enabledFunction = mnuInsert.Enabled || mnuInsertClipboard.Enabled || mnuInsertSame.Enabled;
            bool enable = false;
            if (enabledFunction && merken != null)
            {
                List<DateTime> datenbankSimZeitpunkte = new List<DateTime>();
                datenbankSimZeitpunkte.Add(simulationsbeginn);
                foreach (Remember gemerkt in merken)
                {
                    if (!datenbankSimZeitpunkte.Contains(gemerkt.simulationsbeginn))
                        datenbankSimZeitpunkte.Add(gemerkt.simulationsbeginn);
                }

                if (datenbankSimZeitpunkte.Count > 1)
                {
                    enable = true;
                }
            }
            // wenn gleiche Ganglinien überlagert werden
            if (!enable)
            {
                if (mnuInsertSame.Enabled)
                    enable = true;
            }
            bool enableZU = enabledFunction && enable;
            cbZeitUeberlagern.Enabled = enableZU;
            this.mnuZeitUeberlagern.Enabled = enableZU;
        }

        /// <summary>Ermittle angezeigte Ganglinienanzahl</summary>
        private int AnzahlGanglinien
        {
            // Counts the curves that stand for real data. From all series it subtracts untagged
            // ones, clipboard curves (table names starting with "Data"), constant lines and
            // measurement curves, then the overlay count from DisplayGanglinie. Example: main,
            // SQL2 overlay, one constant and one clipboard curve give 4 − 1 − 1 − 1 = 1.
            get
            {
                int anz = Chart.Series.Count;
                foreach (Series serie in Chart.Series)
                {
                    if (!_tags.ContainsKey(serie) ||
                        (GetTableName(serie)?.StartsWith("Data") ?? false) ||
                        (GetStringTag(serie)?.Equals(Tag_Konstante) ?? false) ||
                        (GetStringTag(serie)?.Equals(Tag_Messdaten) ?? false))
                        anz -= 1;
                }
                anz -= this.reduziereAnzGanglinien;
                return anz;
            }
        }

        /// <summary>
        /// Shared by all instances and by every insert path, so table names made from it stay
        /// unique within each dataset.
        /// </summary>
        private static int CounterIntern = 0;

        /// <summary>Einfügen aus der Zwischenablage</summary>
        private void mnuInsertClipboard_Click(object sender, EventArgs e)
        {
            // Werte aus der Zwischenablage holen
            DataTable t;
            // Expects semicolon-separated CSV: a header with the Y name and then the X name,
            // followed by lines of time and value. Example: header "Q;Zeit" gives columns Q
            // (double) and Zeit (DateTime). Any read error shows a message and nothing is
            // inserted.
            try
            {
                CSVReaderMitException reader = new CSVReaderMitException(Clipboard.GetData(DataFormats.CommaSeparatedValue) as MemoryStream);
                reader.Separator = BaseCSVReader.SeparatorType.Semikolon;

                t = new DataTable();
                string yAchse = reader.ReadString();
                string xAchse = reader.ReadString();

                // Goto 1. Zeile:
                reader.NextLine();

                // Datentabelle erzeugen
                t.Columns.Add(yAchse, typeof(Double));
                t.Columns.Add(xAchse, typeof(DateTime));
                // füllen
                while (!reader.EndOfStream)
                {
                    DateTime xWert = reader.ReadDateTime();
                    double yWert = reader.ReadDouble();
                    DataRow row = t.NewRow();
                    row[0] = yWert;
                    row[1] = xWert;
                    t.Rows.Add(row);

                    reader.NextLine();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.Zwischenablage);
                return;
            }

            // Tabelle  
            string namePrefix = "Data_";
            // The "Data_" prefix is what AnzahlGanglinien uses to leave pasted curves out of the
            // count; the counter is raised until the name is not yet in the dataset.
            int iter = CounterIntern++;
            string newName = namePrefix + iter.ToString();
            while (dataset.Tables.Contains(newName))
            {
                newName = "Data_" + CounterIntern.ToString();
                CounterIntern++;
            }

            t.TableName = newName;
            dataset.Tables.Add(t);

            // Serie
            Series serie = new Series();
            serie.Style.StrokeWidth = 1;

            // A separate static counter numbers the legend names of pasted curves across all
            // instances, independent of the table names.
            CounterDataClipbrd++;
            serie.Name = "Data_" + CounterDataClipbrd.ToString();

            UcShowGraph_Tag tag = new UcShowGraph_Tag(newName, null, null);
            _tags[serie] = tag;

            BindSeriesToTable(serie, t);

            Chart.Series.Add(serie);

            // The pasted values widen the Y scale, the X labels are recomputed from the first
            // series, and the view zooms back to the full extent.
            SetSkalierung(t);
            SetAxisXAnnoFormat();
            CheckSeriesCount();
            setFunctionsEnabled();
            _zoomHelper.SetFullExtend();
            UpdateCursor();
        }
        private static int CounterDataClipbrd = 0;

        /// <summary>Die Hilfeaufrufmethode</summary>
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic about reusing curves.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienWeiterverwenden);
        }

        /// <summary> Löschen einer selektierten Ganglinie </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            // Button states are refreshed because the delete may have dropped the series count to
            // one, or changed the curve count that insert-same depends on.
            executeDelete();
            // Funktionsknöpfe visuell darstellen
            setFunctionsEnabled();
        }

        /// <summary>
        /// Löschen einer gewählten Ganglinien 
        /// </summary>
        private void executeDelete()
        {
            // Löschen durchführen, wenn Ganglinie selektiert
            if (Chart.SelectedSeries != null)
            {
                // Only the chart series is removed; its _tags entry and its dataset table stay,
                // and the cursors are refreshed for the new series set.
                Chart.Series.Remove(Chart.SelectedSeries);
                CheckSeriesCount();
                UpdateCursor();
            }

            // Skalierung anpassen
            try
            {
                this.SetAxisXAnnoFormat();
            }
            catch
            {
                // posibility to remove the last series from the graph...
                // Fehler werden gekapselt
            }
        }

        /// <summary>
        /// Überprüft die Anzahl der Ganglinien im Diagramm und Anpassen der Legenden
        /// </summary>
        private void CheckSeriesCount()
        {
            // zu wenig Ganglinien, dann Löschen-Knopf disablen
            if (Chart.Series.Count <= 1)
            {
                this.mnuDelete.Enabled = false;
                this.btnDelete.Enabled = false;
            }
            else
            {
                this.mnuDelete.Enabled = true;
                this.btnDelete.Enabled = true;

                // With more than one series every legend name gets the main axis title on a new
                // line unless it already has one. Example: "K1" becomes "K1" plus a line
                // "Wasserstand [m]".
                string newYAchse = Chart.AxisY.Title;
                foreach (Series serie in Chart.Series)
                {
                    // Legende anpassen -> Achseneinheit
                    if (serie.Name == null)
                        serie.Name = newYAchse;
                    else
                    {
                        if (!serie.Name.Contains('\n'))
                            serie.Name = serie.Name + "\n" + newYAchse;
                    }
                }
            }
        }

        /// <summary>Anzeige der Werten in einer Tabelle</summary>
        private void mnuTable_Click(object sender, EventArgs e)
        {
            // Shows the selected series, or the only series when a single table was loaded;
            // otherwise the user is asked to select one.
            Series series = Chart.SelectedSeries;
            if (series == null && currentTables.Count == 1)
                series = Chart.Series[0];

            if (series != null)
            {
                // Series without a table name (such as constant lines) fall back to their string
                // tag, which is how the constant case below is recognised.
                string tableName = string.IsNullOrEmpty(GetTableName(series)) ?
                    GetStringTag(series) :
                    GetTableName(series);

                if (dataset.Tables.Contains(tableName))
                {
                    // For time axes a copy with a real DateTime column is shown; a numeric table
                    // is copied as it is, so the grid never edits the chart's data.
                    DataTable dt = xIstZahl ? 
                    	dataset.Tables[tableName].Copy() : 
            			GetDateTimeFormattedDataTable(dataset.Tables[tableName]);

                    string legende = series.Name.Replace('\n', ' ');
                    FrmShowTable frmTable = new FrmShowTable(dt, this.Text + " (" + legende + ")", "");
                    frmTable.Show();
                }
                else if (tableName.Equals(Tag_Konstante))
                {
                    MessageBox.Show(Resources.GanglinieKeineKonstantenTabelle);
                }
            }
            else
            {
                MessageBox.Show(Resources.GanglinieSelektieren);
            }
        }

        /// <summary>
        /// Kopiert die Tabelle in eine Tabelle mit DateTime-Spalte für die x-Werte
        /// </summary>
        /// <returns>Table with datetime formatted</returns>
        private DataTable GetDateTimeFormattedDataTable(DataTable source)
        {
            // Copies the values unchanged and turns each X cell into a DateTime with the
            // converter; the column names stay the same, so the shown table looks like the source.
            DataTable target = new DataTable();
            target.Columns.Add(source.Columns[0].ColumnName, source.Columns[0].DataType);
            target.Columns.Add(source.Columns[1].ColumnName, typeof(DateTime));

            foreach (DataRow row in source.Rows)
            {
                DateTime bzInBerichtszeitraum = EvdaniaDateTimeConverter.ToDateTime(row[1]);
                DataRow newRow = target.NewRow();
                newRow[0] = row[0];
                newRow[1] = bzInBerichtszeitraum;
                target.Rows.Add(newRow);
            }

            return target;
        }

        /// <summary>Überlagerung gleicher Ganglinie aller geöffneten Tabellen</summary>
        private void mnuInsertSame_Click(object sender, EventArgs e)
        {
            // Adds this element's curve from every other open database. Databases that already
            // supply this curve are collected first and skipped. Database curves are renamed after
            // their database. For ordinary databases the curve is loaded at once. The two
            // measurement-type programs are loaded afterwards, limited to the time range of the
            // others.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            List<DatenbankManager> listeDBManager = new List<DatenbankManager>();
            // zu ändernder Name
            Dictionary<DatenbankManager, int> liste = new Dictionary<DatenbankManager, int>();

            // hole die DBs, die schon verwendet wurden
            foreach (Series series in Chart.Series)
            {
                // Only series with a table name are looked at; constant, measurement and
                // time-marker lines are left out this way.
                if (!string.IsNullOrEmpty(GetTableName(series)))
                {
                    UcShowGraph_Tag tag;
                    _tags.TryGetValue(series, out tag);
                    if (tag != null)
                    {
                        // A curve counts as already shown when element, element type and curve key
                        // match this diagram; its database is then not loaded again.
                        if (tag.ElementName == this.elementName && tag.ElementTypNr == this.elementtypNr && tag.GanglinienTypName == currentGanglinie.Key 
                            && tag.DatenbankManager != null && !listeDBManager.Contains(tag.DatenbankManager))
                        {
                            listeDBManager.Add(tag.DatenbankManager);
                        }
                        // Database curves get their database name as legend, numbered per database
                        // from the second one on. Example: two series from "NetzA" become "NetzA"
                        // and "NetzA (1)".
                        if (string.IsNullOrEmpty(tag.StringTag) && tag.DatenbankManager != null) // es handelt sich um eine DB-Ganglinie
                        {
                            series.Name = GetTableName(tag.DatenbankManager.Basename);
                            if (!liste.ContainsKey(tag.DatenbankManager))
                                liste.Add(tag.DatenbankManager, 0);
                            if (liste[tag.DatenbankManager] > 0)
                                series.Name += " (" + liste[tag.DatenbankManager] + ")";
                            liste[tag.DatenbankManager] += 1;
                        }
                    }
                }
            }

            // min collects the earliest simulation start of the ordinary databases and max the
            // latest time they return; both later bound the measurement query.
            DateTime min = DateTime.MaxValue;
            DateTime max = DateTime.MinValue;
            
            // die Messdatenganglinien werden ohne Neuladen der DB eingebunden
            List<DatenbankManager> noCapturableDBManagers = new List<DatenbankManager>();

            // sammle den SQL-String
            string program = "";
            string sql = "";  
            string glname = "";
            foreach (DatenbankManager d in ViewerManager.Manager.datenbankListe)
            {
                // The database of this diagram is skipped by file name, as are databases already
                // collected above.
                if (d.Dateiname.Equals(dbPfadDateiname) || listeDBManager.Contains(d))
                    continue;

                // prüfe, ob neue Capturingganglinie
                bool isSirwaGqGWP = d.CurrentMode.Programmname.Equals("MESSDATEN") || d.CurrentMode.Programmname.Equals("EXTRAN");
                if (!isSirwaGqGWP)
                {
                    if (d.Simulationsbeginn < min)
                        min = d.Simulationsbeginn;
                }

                // Achtung die Prüfung basiert auf den Gleichheit des Systemnamens (kein CurrentMode.SQL, da in Extran -simpel ohne gln- gleich funktioniert)
                if (program != d.CurrentMode.Programmname)
                {
                    sql = "";
                    XmlNodeList gls = d.CurrentMode.XmlGanglinien;
                    if (gls != null)
                    {
                        foreach (XmlNode gl in gls)
                        {
                            string gl0 = currentGanglinie.Value.Attributes["InternerName"].Value;
                            string gl1 = gl.Attributes["InternerName"].Value;
                            if (gl0.Equals(gl1))
                            {
                                sql = GetSQLString(new KeyValuePair<string, XmlNode>(currentGanglinie.Key, gl));
                                if (!isSirwaGqGWP)
                                    break;
                                else
                                {
                                    // For the measurement-type programs the query is also kept in
                                    // glname and used later for every queued database of that
                                    // kind.
                                    glname = sql;
                                    break;
                                }
                            }
                        }
                    }
                   
                    program = d.CurrentMode.Programmname;
                }  

                if (!String.IsNullOrEmpty(sql))
                {
                    // neues Einlesen
                    if (!isSirwaGqGWP)
                    {
                        // Each ordinary database adds its table as a new series, and the latest
                        // time it returns raises max.
                        DateTime tempMax = DoInsertSameEineDb(sql, d);
                        if (tempMax > max)
                            max = tempMax;
                    }
                    else
                    {
                        noCapturableDBManagers.Add(d);
                    }
                }
            }

            // ohne capturing
            if (max == DateTime.MinValue)
                max = DateTime.FromOADate(c1Chart1.Series[0].GetValues(1).Max());
            foreach (DatenbankManager d in noCapturableDBManagers)
            {
                // Without a stored query, the curve's definition is looked up by InternerName
                // among the node diagrams and then the edge diagrams of that database's network
                // view, and its SQL2 query is filled with the range.
                if (String.IsNullOrEmpty(glname))
                {
                    // Wie kriegen wir die SQL-Statement? Über internerName bekommen wir die SQLGanglinie
                    string ganglieName = currentGanglinie.Value.Attributes["InternerName"].Value;
                    XmlNode diagramm = null;

                    XmlNode node = d.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
                    bool isFound = false;
                    // look in knoten
                    foreach (XmlNode aDiagramm in node.SelectNodes("Knoten/Diagramm"))
                    {
                        string glNameKnoten = aDiagramm.SelectSingleNode("@InternerName").Value;
                        if (glNameKnoten.Equals(ganglieName))
                        {
                            diagramm = d.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glNameKnoten));
                            isFound = true;
                            break;
                        }
                    }
                    // none found, loo in kanten
                    if (!isFound)
                    {
                        foreach (XmlNode aDiagramm in node.SelectNodes("Kanten/Diagramm"))
                        {
                            string glNameKnoten = aDiagramm.SelectSingleNode("@InternerName").Value;
                            if (glNameKnoten.Equals(ganglieName))
                            {
                                diagramm = d.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glNameKnoten));
                                break;
                            }
                        }
                    }

                    if (diagramm != null)
                    {
                        glname = GetSQLStringMessdaten(new KeyValuePair<string, XmlNode>("", diagramm), min, max);
                    }
                }
                // insert the messdaten
                if (!String.IsNullOrEmpty(glname))
                {
                    DoInsertSameEineDb(glname, d);
                }
            }

            // Header anpassen
            c1Chart1.Header.Content = this.Text;

            setFunctionsEnabled();
            _zoomHelper.SetFullExtend();
            ViewerManager.Manager.Cursor = Cursors.Default;
        }

        /// <summary>Fügt Messdaten aus der Datenbank als Ganglinie ein</summary>
        private void DoInsertMessdaten(string sql, DatenbankManager db)
        {
            // The value column comes first (named X) and the time column second (named Y), which
            // keeps the value-then-time column order that BindSeriesToTable expects.
            DataTable t = new DataTable();            
            DataColumn dcXaxis = t.Columns.Add("X", typeof(double));
            DataColumn dcYaxis = t.Columns.Add("Y", typeof(DateTime));

            using (DbDataReader result = db.DB.ReadSelect(sql))
            {
                if (result == null || !result.Read())
                {
                    return;
                }
                // Only the first record is used: column 0 gives the legend name, columns 1 to 3
                // are read and discarded, and column 4 holds the series as a byte array.
                string tableMeaning = result.GetString(0);
                /*Id */ result.GetInt32(1);
                /*TreeBegin*/ EvdaniaDateTimeConverter.GetDateTimeEvdania(result, 2);
                /*TreeEnd*/ EvdaniaDateTimeConverter.GetDateTimeEvdania(result, 3);
                List<EvdaniaKeyValuePair<DateTime, double?>> zeitreihe = ZeitreiheDO.ConvertByteArrayToDataSeries(result.GetValue(4) as Byte[]);

                // Only points inside the time range of the first chart series are kept. Example: a
                // measurement series covering a week, shown over one day, is cut down to that day;
                // nothing left means nothing is inserted.
                DateTime berichtStart = DateTime.FromOADate(c1Chart1.Series[0].GetValues(1).Min());
                DateTime berichtEnde = DateTime.FromOADate(c1Chart1.Series[0].GetValues(1).Max());
                zeitreihe = zeitreihe.Where(kvp => kvp.Key >= berichtStart && kvp.Key <= berichtEnde).ToList();

                if (!zeitreihe.Any())
                {
                    return; // nix eingelesen
                }

                foreach (EvdaniaKeyValuePair<DateTime, double?> evdaniaKeyValuePair in zeitreihe)
                {
                    DataRow row = t.NewRow();
                    row[dcYaxis] = evdaniaKeyValuePair.Key;
                    // A null value leaves the cell empty, which shows as a gap in the curve.
                    if (evdaniaKeyValuePair.Value != null)
                    {
                        row[dcXaxis] = evdaniaKeyValuePair.Value.Value;
                    }
                    t.Rows.Add(row);
                }

                // Serie  
                Series serie = new Series();
                serie.Style.StrokeWidth = 1; 

                // Tabelle
                serie.Name = tableMeaning;
                BindSeriesToTable(serie, t);

                Chart.Series.Add(serie);
                SetSkalierung(t);

                // The Messdaten tag keeps this series out of AnzahlGanglinien and marks it apart
                // from database curves.
                UcShowGraph_Tag tag = new UcShowGraph_Tag(null, null, Tag_Messdaten);
                _tags[serie] = tag;

                SetAxisXAnnoFormat();
                CheckSeriesCount();
                UpdateCursor();
            }
        }

        /// <summary>Kuckt die neu hinzugekommene Ganglinientabelle auf max- und minValues</summary>
        private void SetSkalierung(DataTable dt)
        {
            // Cells that are not doubles, DBNull included, are ignored. Example: 3, empty, 7 give
            // minimum 3 and maximum 7. A table without any double passes nulls on, and the scale
            // stays unchanged.
            double? maxValue = null;
            double? minValue = null;
            foreach (DataRow row in dt.Rows)
            {
                double? value = row[0] as double?;
                if (maxValue == null)
                    maxValue = value;
                else if (value != null)
                    maxValue = Math.Max(maxValue.Value, value.Value);
                if (minValue == null)
                    minValue = value;
                else if (value != null)
                    minValue = Math.Min(minValue.Value, value.Value);
            }
            SetSkalierung(maxValue, minValue);
        }

        /// <summary> Werteskalierung Diagramm (Anzeigebereich+Teilung Y-Achse etc)</summary>
        /// <param name="maxValue">Höchster Wert</param>
        /// <param name="minValue">Niedrigster Wert</param>
        private void SetSkalierung(double? maxValue, double? minValue)
        {
            // New values only widen the range the scale already has from its data. Example: scale
            // 0 to 10 plus values 5 to 12 gives 0 to 12. Reset then applies the range to the
            // chart.
            if (minValue != null)
                skalierung.YMin = Math.Min(minValue.Value, skalierung.ScaleDateTime.RangeY.MinData);

            if (maxValue != null)
                skalierung.YMax = Math.Max(maxValue.Value, skalierung.ScaleDateTime.RangeY.MaxData);

            if (minValue != null || maxValue != null)
                skalierung.Reset();
        }

        /// <summary>wandelt das Byte-Arry zu einer Datenreihe um</summary>
        private List<EvdaniaKeyValuePair<DateTime, double?>> ConvertByteArrayToSeries(byte[] byteArray)
        {
            MemoryStream memStream = new MemoryStream(byteArray);
            BinaryReader reader = new BinaryReader(memStream);

            long length = memStream.Length;
            List<EvdaniaKeyValuePair<DateTime, double?>> list = new List<EvdaniaKeyValuePair<DateTime, double?>>();

            int anz = reader.ReadInt32();
            int art = 0;
            if (length == (long)17 * anz + 4)
            {
                art = 1;
            }
            else if (length == 16 * anz + 8)
            {
                art = 2;
            }
            else
            {
                art = 0;
            }

            //----------------------------------------------------------------------------
            // bei vier Werten ist die Länge mehrdeutig: enthalten die letzten 4 Bytes
            // die Anzahl der Werte, so liegt das zweite Format vor
            if (anz == 4 && art == 1)
            {
                long pos = memStream.Position;
                memStream.Position = length - 4;
                if (reader.ReadInt32() == anz)
                    art = 2;
                memStream.Position = pos;
            }
            //----------------------------------------------------------------------------

            for (int i = 0; i < anz; i++)
            {
                switch (art)
                {
                    case 0:
                        EvdaniaKeyValuePair<DateTime, double?> one = new EvdaniaKeyValuePair<DateTime,double?>(DateTime.FromBinary(reader.ReadInt64()), reader.ReadDouble());
                        if (one.Value < 0)
                            one.Value = null;
                        list.Add(one);
                        break;
                    case 1:
                        DateTime time1 = DateTime.FromBinary(reader.ReadInt64());
                        bool hasValue = reader.ReadBoolean();
                        double value = reader.ReadDouble();
                        double? valueNullible;

                        if (hasValue)
                            valueNullible = value;
                        else
                            valueNullible = null;

                        EvdaniaKeyValuePair<DateTime, double?> one1 = new EvdaniaKeyValuePair<DateTime,double?>(time1, valueNullible);
                        list.Add(one1);
                        break;
                    case 2:
                        DateTime time2 = DateTime.FromBinary(reader.ReadInt64());
                        double wert = reader.ReadDouble();
                        double? wert2;

                        if (wert != double.MinValue)
                            wert2 = wert;
                        else
                            wert2 = null;

                        EvdaniaKeyValuePair<DateTime, double?> one2 = new EvdaniaKeyValuePair<DateTime,double?>(time2, wert2);
                        list.Add(one2);
                        break;
                }
            }

            reader.Close();

            return list;
        }

        /// <summary>
        /// Inseriert gleiche GL aus mehreren Datenbanken
        /// </summary>
        /// <param name="sql">eine SQL-Abfrage der Ganglinie</param>
        /// <param name="db">die registrierte Datenbank</param>
        /// <returns>last Time Stamp</returns>
        private DateTime DoInsertSameEineDb(string sql, DatenbankManager db)
        {
            // Returns the latest time of the inserted table, or DateTime.MinValue when the table
            // is empty or already in the dataset, so the caller's max ignores that database.
            DateTime xMax = DateTime.MinValue;

            DataTable copyTable = db.DB.GetDataTableWithDateTime(sql);

            // leere Tabellen werden nicht angezeigt
            if (copyTable.Rows.Count == 0)
                return xMax;

            // Zeitpunkt überlagern falls erwünscht
            bool lineHasBeenMoved = false;
            if (cbZeitUeberlagern.Checked)
                lineHasBeenMoved = StartzeitpunktUeberlagern(copyTable, db.Simulationsbeginn, this.simulationsbeginn);

            // bilde eindeutigen Namen der Copy-Tabelle
            copyTable.TableName = GetTableName(db.Basename) + "_" + CounterIntern.ToString();
            CounterIntern++;

            double sum = 0;
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;
            if (!dataset.Tables.Contains(copyTable.TableName))
            {
                // On a time axis the same running-total rules as in DisplayGanglinie apply,
                // without the fresh-load check since this table was just read. Each non-empty
                // value is written back and widens the min/max, the maximum by a 0.001 margin.
                if (!xIstZahl)
                {
                    DataRow preRow = null;
                    double preValue = 0;
                    foreach (DataRow row in copyTable.Rows)
                    {
                        DateTime value = EvdaniaDateTimeConverter.ToDateTime(row[1]);
                        if (value > xMax)
                            xMax = value;

                        // leere Werte werden übersprungen
                        if (row[0] != DBNull.Value)
                        {
                            double originalValue = Convert.ToDouble(row[0]);
                            double rowValue = originalValue;
                            if (istSumme)
                            {
                                sum = sum + originalValue;
                                rowValue = sum;
                            }
                            if (istVolumen)
                            {
                                if (preRow != null)
                                {
                                    sum = HelperClass.KumuliereZeitschrittwerte(this.istSekunde, sum, preRow, preValue, row, true);
                                }
                                preValue = originalValue;
                                rowValue = sum;
                                preRow = row;
                            }
                            row[0] = rowValue;
                            maxValue = Math.Max(maxValue, rowValue + 0.001);
                            minValue = Math.Min(minValue, rowValue);
                        }
                    }
                }
                else if (istSumme)
                {
                    foreach (DataRow row in copyTable.Rows)
                    {
                        if (row[0] != DBNull.Value)
                        {
                            sum = sum + (double)row[0];
                            row[0] = sum;
                            maxValue = Math.Max(maxValue, sum);
                            minValue = Math.Min(minValue, sum);
                        }
                    }
                }
                else
                { // nur die Skalierungswerte ermitteln
                    // Numeric axis without a sum: values stay as they are, and only their range is
                    // collected for the axis.
                    foreach (DataRow row in copyTable.Rows)
                    {
                        if (row[0] != DBNull.Value)
                        {
                            double ywert = (double)row[0];
                            maxValue = Math.Max(maxValue, ywert);
                            minValue = Math.Min(minValue, ywert);
                        }
                    }
                }

                // Dataset mit der Table
                dataset.Tables.Add(copyTable);

                // für Achsenbeschriftung
                copyTable.Columns[0].Caption = dataset.Tables[0].Columns[0].Caption;
                copyTable.Columns[1].Caption = dataset.Tables[0].Columns[1].Caption;

                // Serie  
                Series serie = new Series();
                serie.Style.StrokeWidth = 1;                
                serie.Style.StrokeColor = _QualitativeColors.GetNextColor();

                serie.Name = GetTableName(db.Basename);
                if (lineHasBeenMoved)
                    serie.Name += String.Format(Resources.GanglinienStartzeitpunktVerschoben, db.Simulationsbeginn.ToString());
                BindSeriesToTable(serie, copyTable);

                // Tag
                UcShowGraph_Tag tag = new UcShowGraph_Tag(copyTable.TableName, currentGanglinie.Key, elementName, elementtypNr, db);
                _tags[serie] = tag;

                // The main Y axis is widened to take in the new values before the series is added;
                // SetSkalierung then merges the range into the stored scale.
                if (Chart.AxisY.Max != double.NaN && Chart.AxisY.Max < maxValue)
                    Chart.AxisY.Max = maxValue;
                if (Chart.AxisY.Min != double.NaN && Chart.AxisY.Min > minValue)
                    Chart.AxisY.Min = minValue;

                // The new table is recorded with the current main axis title as its unit.
                dictUnits.Add(copyTable.TableName, Chart.AxisY.Title);

                Chart.Series.Add(serie);
                SetSkalierung(copyTable);
                SetAxisXAnnoFormat();
                CheckSeriesCount();
                UpdateCursor();
            }
            return xMax;
        }
        
        /// <summary>Status der Funktionsknöpfe beim Betreten der Toolbar aktualisieren</summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Funktionsknöpfe visuell darstellen
            setFunctionsEnabled();
        }

        /// <summary>
        /// Scrollbars für die Ganglinienansichten
        /// </summary>
        private void mnuScrollbar_Click(object sender, EventArgs e)
        {
            // The menu item checks itself on click, and its new state is passed on so that the
            // checkbox and the scrollbars follow.
            ToggleStateScrollbar(mnuScrollbar.Checked);
        }

        /// <summary>
        /// Status der Scrollbars vereinheitlichen
        /// </summary>
        private void cboxScrollbar_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked to the value it already has raises no CheckedChanged, so the round
            // trip through ToggleStateScrollbar stops after one pass.
            ToggleStateScrollbar(cboxScrollbar.Checked);
        }

        /// <summary>
        /// Keeps checkbox and menu item equal, shows or hides both scrollbars, and attaches the
        /// value-changed handler only while they are shown, so cursors follow horizontal scrolling.
        /// </summary>
        private void ToggleStateScrollbar(bool isChecked)
        {
            cboxScrollbar.Checked = isChecked;
            mnuScrollbar.Checked = isChecked;
            _horizontalScrollbar.Visible = _verticalScrollbar.Visible = isChecked;
            if (isChecked)
                _horizontalScrollbar.ValueChanged += _horizontalScrollbar_ValueChanged;
            else
                _horizontalScrollbar.ValueChanged -= _horizontalScrollbar_ValueChanged;

            _showGraphCursors?.RefreshCursors(null);
        }

        private void _horizontalScrollbar_ValueChanged(object sender, EventArgs e)
        {
            // Passes the scrollbar on, so the cursors can be placed within the visible horizontal
            // range.
            _showGraphCursors?.RefreshCursors(_horizontalScrollbar);
        }

        /// <summary>
        /// Public, and also handed out through KeyUpEventHandler, so a host can forward key events.
        /// Delete removes the selected curve, and every key is passed on to the cursor helpers.
        /// </summary>
        public void c1Chart1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.executeDelete(); // ausgewählte Ganglinie mit der Entf-Taste entfernen
            }

            _showGraphCursors?._chart_KeyUp(sender, e);
        }

        /// <summary>
        /// Passes key presses on to the cursors; with a numeric X axis there are no cursors and
        /// nothing happens.
        /// </summary>
        public void _KeyDown(object sender, KeyEventArgs e)
        {
            _showGraphCursors?._chart_KeyDown(sender, e);
        }

        void _KeyPress(object sender, KeyPressEventArgs e)
        {
            _showGraphCursors?._chart_KeyPress(sender, e);
        }
        
        /// <summary>
        /// A new delegate is made on each read; delegates compare equal by target and method, so a
        /// host can remove one with -= that it added earlier.
        /// </summary>
        public KeyEventHandler KeyUpEventHandler
        {
            get { return new KeyEventHandler(c1Chart1_KeyUp); }
        }
        public KeyEventHandler KeyDownEventHandler
        {
            get { return new KeyEventHandler(_KeyDown); }
        }
        public KeyPressEventHandler KeyPressEventHandler
        {
            get { return new KeyPressEventHandler(_KeyPress); }
        }
        /// <summary>
        /// Passed on to the cursor helper; on a numeric axis there is no helper and the value is
        /// dropped.
        /// </summary>
        public bool IsGips
        {
            set
            {
                if (_showGraphCursors != null) _showGraphCursors.IsGips = value;
            }
        }

        /// <summary>
        /// Verschiebt die Zeiten einer gemerkten Ganglinie auf den Simulationsbeginn der Ziel-Ganglinie.
        /// </summary>
        /// <param name="copyTable">Tabelle der gemerkten Ganglinie</param>
        /// <param name="simulationsBeginnGemerkteGL">Simulationsbeginn der gemerkten Ganglinie</param>
        /// <param name="simulationsBeginnZielGL">Simulationsbeginn der Ziel-Ganglinie</param>
        /// <returns>true, wenn die Ganglinie verschoben wurde</returns>
        private bool StartzeitpunktUeberlagern(DataTable copyTable, DateTime simulationsBeginnGemerkteGL, DateTime simulationsBeginnZielGL)
        {
            // Returns false when the overlay option is off, even though the callers check it too.
            // Otherwise every X time is moved by the difference between the two starts. Example:
            // remembered start 10:00 and diagram start 08:00 give a 2-hour shift, so 10:30 becomes
            // 08:30.
            if (!cbZeitUeberlagern.Checked) 
                return false;

            bool lineHasBeenMoved = false;
            if (simulationsBeginnGemerkteGL != simulationsBeginnZielGL)
            {
                lineHasBeenMoved = true;
                // TimeSpan zwischen beiden Systemen - wenn positiv dann nach hinten verschieben, ansonsten nach vorn.
                // Start an der Systemzeit vom Ziel orientieren.
                TimeSpan tsd = simulationsBeginnGemerkteGL - simulationsBeginnZielGL;
                for (int i = 0; i < copyTable.Rows.Count; i++)
                {
                    // The shifted DateTime is written back into column 1, which must accept
                    // DateTime values.
                    DateTime zeitInZielsystem = EvdaniaDateTimeConverter.ToDateTime(copyTable.Rows[i][1]) - tsd;
                    copyTable.Rows[i][1] = zeitInZielsystem;
                }
            }
            return lineHasBeenMoved;
        }

        private void cbZeitUeberlagern_CheckedChanged(object sender, EventArgs e)
        {
            // Both controls are routed through one method, so checkbox and menu item always show
            // the same state.
            ToggleStateZeitUeberlagern(cbZeitUeberlagern.Checked);
        }

        private void mnuZeitUeberlagern_Click(object sender, EventArgs e)
        {
            ToggleStateZeitUeberlagern(mnuZeitUeberlagern.Checked);
        }

        /// <summary>
        /// Setting the same value again raises no CheckedChanged, so the mutual updates end after
        /// one step.
        /// </summary>
        private void ToggleStateZeitUeberlagern(bool isChecked)
        {
            mnuZeitUeberlagern.Checked = isChecked;
            cbZeitUeberlagern.Checked = isChecked;
        }

        /// <summary>
        /// Switches the curve type. The colour index is reset, only the chosen item stays checked,
        /// scrollbars go off, and the current tables leave the dataset. currentTables is set to
        /// null so that DisplayGanglinie fetches the new curve or takes it from the cache.
        /// </summary>
        private void GanglinienTypItem_Click(object sender, EventArgs e)
        {
            // IF EVENT INCORRECT => RETURN
            if (!(sender is ToolStripMenuItem))
                return;
            indexNaechsteNutzbareFarbe = 0;
            // A closed database has no DB object, so the switch is refused with a message before
            // any state is changed.
            if (datenbank.DB == null)
            {
                MessageBox.Show(Resources.DatenbankGeschlossen);
                return;
            }

            // alle Ganlinien Buttons ausknipsen
            foreach (ToolStripMenuItem item in btnGLTyp.DropDownItems)
            {
                item.Checked = false;
            }

            // selektiert, Scrollbar aus
            (sender as ToolStripMenuItem).Checked = true;
            ToggleStateScrollbar(false);

            // zurück zum ersten Element im dataset
            foreach (DataTable data in currentTables)
            {
                // The tables are removed only from the dataset; they stay in auswahlisten, so
                // switching back needs no new query.
                if (dataset.Tables.Contains(data.TableName))
                    dataset.Tables.Remove(data);
            }
            currentTables = null;

            // Ganglinie darstellen
            string key = (sender as ToolStripMenuItem).Text;
            XmlNode value = (sender as ToolStripMenuItem).Tag as XmlNode;
            if (value != null)
            {
                DisplayGanglinie(new KeyValuePair<string, XmlNode>(key, value), datenbank);
            }
        }

        private string GetSQLString(KeyValuePair<string, XmlNode> ganglinie)
        {
            string sql = ganglinie.Value.SelectSingleNode("SQL").InnerText;
            sql = sql.Replace("@1", elementName.Replace("'", "''"));
            if (sql.Contains("@2") && ganglinie.Key.Contains("::"))
            {
                string value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                if (value.Length > 0)
                    sql = sql.Replace("@2", value.Replace("'", "''"));
            }
            return sql;
        }

        private string GetSQLStringMessdaten(KeyValuePair<string, XmlNode> ganglinie, DateTime? start, DateTime? ende)
        {
            string sql = ganglinie.Value.SelectSingleNode("SQL2").InnerText;
            sql = sql.Replace("@1", elementName.Replace("'", "''"));
            if (sql.Contains("@2") && ganglinie.Key.Contains("::"))
            {
                string value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                if (value.Length > 0)
                    sql = sql.Replace("@2", value.Replace("'", "''"));
            }
            if (sql.Contains("@3"))
                sql = sql.Replace("@3", start.ToString());
            if (sql.Contains("@4"))
                sql = sql.Replace("@4", ende.ToString());
            return sql;
        }

        /// <summary>
        /// Returns an empty string when the definition has no SQL2 node; DisplayGanglinie calls it
        /// only after checking that node exists.
        /// </summary>
        private string GetSQL2String(KeyValuePair<string, XmlNode> ganglinie)
        {
            if (ganglinie.Value.SelectSingleNode("SQL2") != null)
            {
                string sql = ganglinie.Value.SelectSingleNode("SQL2").InnerText;
                sql = sql.Replace("@1", elementName.Replace("'", "''"));
                if (sql.Contains("@2") && ganglinie.Key.Contains("::"))
                {
                    string value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                    if (value.Length > 0)
                        sql = sql.Replace("@2", value.Replace("'", "''"));
                }
                return sql;
            }
            return string.Empty;
        }

        private string GetTabellenKennung(KeyValuePair<string, XmlNode> ganglinie)
        {
            string tKennung = ganglinie.Value.Attributes["InternerName"].Value;
            if (ganglinie.Key != null && ganglinie.Value.SelectSingleNode("SQL").InnerText.Contains("@2") && ganglinie.Key.Contains("::"))
            {
                tKennung += GetStringNachDoppelDoppelpunkt(ganglinie.Key);
            }
            return tKennung;
        }

        /// <summary>
        /// The "_SQL2" suffix keeps the overlay table's cache entry apart from the main table of
        /// the same definition.
        /// </summary>
        private string GetTabellenKennungSQL2(KeyValuePair<string, XmlNode> ganglinie)
        {
            return ganglinie.Value.Attributes["InternerName"].Value + @"_SQL2";
        }

        /// <summary>
        /// Returns the second part only when the text splits into exactly two non-empty parts.
        /// Example: "A::B" gives "B", while "A::B::C" and "A::" give an empty string.
        /// </summary>
        private static string GetStringNachDoppelDoppelpunkt(string glNameMitErweiterung)
        {
            string stringLinie2 = "";
            if (glNameMitErweiterung != null && glNameMitErweiterung.Length > 0 && glNameMitErweiterung.Contains("::"))
            {
                string[] split = glNameMitErweiterung.Split(new string[]{"::"}, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length == 2)
                    stringLinie2 = split[1];
            }

            return stringLinie2;
        }

        private void SetAxisXAnnoFormat()
        {
            // Uses the first series' X values, which are OLE automation dates counted in days.
            // Example: a span of 0.5 days shows date and time, while 3 days shows only the date.
            if (!xIstZahl && c1Chart1.Series[0].GetValues(1) != null)
            {
                double max = c1Chart1.Series[0].GetValues(1).Max();
                double min = c1Chart1.Series[0].GetValues(1).Min();
                if (TimeSpan.FromDays(max - min).TotalDays > 1)
                {
                    c1Chart1.AxisX.Format = "dd.MM.yyyy";
                }
                else
                {
                    c1Chart1.AxisX.Format = "dd.MM.yyyy HH:mm";
                }
            }
        }

        /// <summary>
        /// The zoom helper is created here rather than in the constructor, so every handler that
        /// calls _zoomHelper.SetFullExtend needs Load to have run first.
        /// </summary>
        private void UcShowGraph_Load(object sender, EventArgs e)
        {
            _zoomHelper = new FlexChartZoomHelper(Chart);
            _zoomHelper.ZoomToFullExtent();

            // The MenuStrip is explicitly made visible in designer, but it gets hidden by WindowsFormsUCDockContainerNormalizer,
            // probably because it has no background set. So we do that now to unhide it.
            menuStrip1.Visible = true;
            // Both checkboxes sit on top of the toolbar; they are moved 2 pixels right and to 4
            // pixels below the toolbar's top edge to line up with its buttons.
            this.cboxScrollbar.Location = new System.Drawing.Point(cboxScrollbar.Location.X + 2, this.toolStrip1.Location.Y + 4);
            this.cbZeitUeberlagern.Location = new System.Drawing.Point(cbZeitUeberlagern.Location.X + 2, this.toolStrip1.Location.Y + 4);
            // für Zoom-Funktion: Netzansicht ermitteln
            this.netzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();
            this.cbDesignMode.Visible = HelperClassBase.HE7intern();
            this.setFunctionsEnabled();
            _zoomHelper.SetFullExtend();
        }

        private void mnuZoom_Click(object sender, EventArgs e)
        {
            // Node gives Knoten and edge gives Kante; an unknown type passes null, and ZoomToName
            // is left to search without a type.
            TypTabelleObjekttyp? objekttyp = null;
            if (this.isKnoten == true)
                objekttyp = TypTabelleObjekttyp.Knoten;
            if (this.isKnoten == false)
                objekttyp = TypTabelleObjekttyp.Kante;

            ZoomToName.Zoom(this.netzansichtOwner, objekttyp, this.elementName);
        }

        /// <summary>Anzeigename des Ganglinientyps</summary>
        private readonly string ganglinieTypDisplayName;
        /// <summary>Name der Zweitvariable</summary>
        private readonly string zusatzName;

        /// <summary>Minimum der X-Achse vor Beginn der Animation</summary>
        private double? xMin = null;
        /// <summary>Maximum der X-Achse vor Beginn der Animation</summary>
        private double? xMax = null;

        /// <summary>Animaiteddatum entfernen</summary>
        public void AnimationBeendet()
        {
            // werte der Xachse auf die original Werte
            if (xMin.HasValue)
                this.c1Chart1.AxisX.Min = xMin.Value;
            // Puts back the X range saved on the first Animation call and clears it, so the next
            // animation saves a fresh range.
            if (xMax.HasValue)
                this.c1Chart1.AxisX.Max = xMax.Value;
            xMin = null;
            xMax = null;

            // Linie des aktuellen Zeitpunkts entfernen
            foreach (var serie in Chart.Series)
            {
                // Removes the first time-marker series and returns at once; returning also avoids
                // going on with the loop over a collection that was just changed.
                if (GetStringTag(serie) == Tag_CurrentTime)
                {
                    Chart.Series.Remove(serie);
                    UpdateCursor();
                    return;
                }
            }
        }

        /// <summary>Dynamische Balken je nach Ereignis</summary>
        public void Animation(DateTime dtMin, DateTime dtMax, DateTime dtAktuell)
        {
            // Only time axes show a time marker. The first call saves the X range, so that
            // AnimationBeendet can restore it after zooming during the animation.
            if (xIstZahl) return;
            // einmalig Min und Max der XAchsen merken
            if (xMin == null)
            {
                xMin = this.c1Chart1.AxisX.Min;
                xMax = this.c1Chart1.AxisX.Max;
            }

            bool gefunden = false;  // markiert zu überschreibende Serie
            foreach (var serie in Chart.Series)
            {
                if (GetStringTag(serie) == Tag_CurrentTime) // dynamischer Serie ?
                {
                    // The marker was created below with a list of key/value pairs as its
                    // DataSource, so the cast works; moving it means rebuilding the list with the
                    // same Y values at the new time.
                    var daten = (List<KeyValuePair<object, double>>)serie.DataSource;
                    var daten2 = new List<KeyValuePair<object, double>>();
                    foreach (var werte in daten)
                    {
                        daten2.Add(new KeyValuePair<object, double>(dtAktuell, werte.Value));
                    }
                    serie.DataSource = daten2;
                    gefunden = true;
                    break;
                }
            }

            // Without a marker yet, a vertical line of width 2 is drawn at the current time,
            // running from the current Y axis minimum to its maximum.
            if (!gefunden)
            {
                Series linie = new Series();
                linie.Style.StrokeWidth = 2;

                List<KeyValuePair<object, double>> data = new List<KeyValuePair<object, double>>();
                data.Add(new KeyValuePair<object, double>(dtAktuell, this.c1Chart1.AxisY.Min));
                data.Add(new KeyValuePair<object, double>(dtAktuell, this.c1Chart1.AxisY.Max));

                linie.BindingX = "Key";
                linie.Binding = "Value";
                linie.DataSource = data;

                UcShowGraph_Tag tag = new UcShowGraph_Tag(null, null, Tag_CurrentTime);
                _tags[linie] = tag;

                Chart.Series.Add(linie);
                UpdateCursor();
            }

        }

        private void mnuInfo_Click(object sender, EventArgs e)
        {
            // Shows the info dialog for the first matching info entry, the same entry whose name
            // is used as the menu caption.
            if (this.m_InfoNodes != null && this.m_InfoNodes.Count > 0)
            {
                this.datenbank.ShowInfoDialog(elementName, this.m_InfoNodes[0].Node);
            }
        }

        private void mnuSkalierung_Click(object sender, EventArgs e)
        {
            // The dialog edits the same scale object and wrapper the chart uses, so changes there
            // show in the chart directly.
            FrmSkalierungDiagramm skalierungsform = new FrmSkalierungDiagramm(_chartWrapperWithScalingEvents);
            skalierungsform.Skalierung = skalierung;
            skalierungsform.ShowDialog();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Shows the curve description, with the window title as caption, in a separate
            // modeless window.
            FrmTabelleBeschreibung beschreibungsForm = new FrmTabelleBeschreibung(Text, beschreibung);
            beschreibungsForm.Show();
        }

        /// <summary>
        /// Returns null for series without a tag, such as the placeholder series from
        /// InitializeComponent, so callers test with ?. or IsNullOrEmpty.
        /// </summary>
        private string GetTableName(Series series)
        {
            if (!_tags.ContainsKey(series))
                return null;
            return _tags[series].TableName;
        }

        /// <summary>
        /// Returns the marker string of a tagged series (constant, time marker or measurement
        /// data), or null for untagged series.
        /// </summary>
        private string GetStringTag(Series series)
        {
            if (!_tags.ContainsKey(series))
                return null;
            return _tags[series].StringTag;
        }

        private void cbDesignMode_CheckedChanged(object sender, EventArgs e)
        {
            // Switches on whether a designer is attached, not on the checkbox value: an attached
            // designer is detached, otherwise a new one is attached to the chart.
            if (_chartDesigner != null)
            {
                _chartDesigner.Detach();
                _chartDesigner = null;
            }
            else
            {
                _chartDesigner = new ChartDesigner(c1Chart1);
            }
        }

        /// <summary>Einfügen aus der Datenbank: Messdaten</summary>
        private void messdatenEinfügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // hole SQL für Messdatensatz
            DatenbankManager db = ViewerManager.Manager.AktuelleDatenbank;

            // Looks up the current curve among the node diagrams and then the edge diagrams of the
            // active database's network view by InternerName, and inserts the result of its
            // SQLMessdaten query.
            string sql = string.Empty;

            string ganglieName = currentGanglinie.Value.Attributes["InternerName"].Value;
            XmlNode diagramm = null;

            XmlNode node = db.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
            bool isFound = false;
            // look in knoten
            foreach (XmlNode aDiagramm in node.SelectNodes("Knoten/Diagramm"))
            {
                string glNameKnoten = aDiagramm.SelectSingleNode("@InternerName").Value;
                if (glNameKnoten.Equals(ganglieName))
                {
                    diagramm = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glNameKnoten));
                    isFound = true;
                    break;
                }
            }
            // none found, loo in kanten
            if(!isFound)
            {
                foreach (XmlNode aDiagramm in node.SelectNodes("Kanten/Diagramm"))
                {
                    string glNameKnoten = aDiagramm.SelectSingleNode("@InternerName").Value;
                    if (glNameKnoten.Equals(ganglieName))
                    {
                        diagramm = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glNameKnoten));
                        break;
                    }
                }
            }
            // A definition without an SQLMessdaten child throws here; with a definition but no
            // match in the network view, sql stays empty and nothing is inserted.
            if (diagramm != null)
                sql = diagramm.SelectSingleNode("SQLMessdaten").InnerText;

            if (!string.IsNullOrEmpty(sql))
            {
                sql = sql.Replace("@1", elementName.Replace("'", "''"));
                DoInsertMessdaten(sql, db);
            }
            
            // Header anpassen
            c1Chart1.Header.Content = Text;

            // The mouse cursor is set back to normal even though this handler never sets a wait
            // cursor.
            ViewerManager.Manager.Cursor = Cursors.Default;
        }

        private void btnZoomExtent_Click(object sender, EventArgs e)
        {
            // Does nothing before Load has created the zoom helper.
            _zoomHelper?.ZoomToFullExtent();
        }

        private void UpdateCursor()
        {
            // Redraws the cursors after the series set has changed; on a numeric axis there are no
            // cursors and nothing happens.
            _showGraphCursors?.RefreshCursors(null);
        }

        /// <summary>
        /// Writes the cursor times through the cursor text helper, at the position chosen in the
        /// status menu. The returned string is empty in both branches.
        /// </summary>
        public string SetCursorStatusLabels(DateTime? dateTime1, DateTime? dateTime2)
        {
            if ((_showGraphCursorText == null)||(_showGraphCursorMenuItems == null))
                return "";
            _showGraphCursorText.Set(dateTime1, dateTime2, _showGraphCursorMenuItems.TextPosition);
            return "";
        }

        /// <summary>
        /// Returns null when there is no cursor text helper or when the helper gives no maximum for
        /// the series.
        /// </summary>
        public DateTime? GetSeriesMaximumForCursor(Series series)
        {
            DateTime? maxDate = null;
            _showGraphCursorText?.GetSeriesMax(series, out maxDate);
            return maxDate;
        }

        /// <summary>
        /// Same as GetSeriesMaximumForCursor, for the earliest time of the series.
        /// </summary>
        public DateTime? GetSeriesMinimumForCursor(Series series)
        {
            DateTime? minDate = null;
            _showGraphCursorText?.GetSeriesMin(series, out minDate);
            return minDate;
        }

        /// <summary>
        /// After a series is picked in the status dropdown, focus goes back to the chart when
        /// IsGips is set, otherwise to the parent control, so keyboard cursor moves reach the right
        /// receiver.
        /// </summary>
        private void statusDropDownCursorSerie_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_showGraphCursors == null)
                return;
            if (_showGraphCursors.IsGips)
                Chart.Focus();
            else 
                this.Parent.Focus();
        }
        #endregion Methods

        #region Designer

        /// <summary>Verwendete Ressourcen bereinigen</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base
            // class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, toolbar, status bar, chart and checkboxes and wires their events. Each
        /// toolbar button shares its handler with the matching menu item, so both do the same
        /// thing. The chart starts with a single placeholder series, which DisplayGanglinie removes
        /// when it clears the series.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowGraph));
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemember = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSame = new System.Windows.Forms.ToolStripMenuItem();
            this.messdatenEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSkalierung = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScrollbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZeitUeberlagern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.c1Chart1 = new C1.Win.Chart.FlexChart();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDropDownCursorSerie = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusLabelCursor1Aktiv = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelCursor2Aktiv = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnMerken = new System.Windows.Forms.ToolStripButton();
            this.btnEinfügen = new System.Windows.Forms.ToolStripButton();
            this.btnEinfügenZwischenabl = new System.Windows.Forms.ToolStripButton();
            this.btnInsertSame = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnTable = new System.Windows.Forms.ToolStripButton();
            this.btnZoom = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnEinstellungen = new System.Windows.Forms.ToolStripButton();
            this.btnInfo = new System.Windows.Forms.ToolStripButton();
            this.btnZoomExtent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGLTyp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cbZeitUeberlagern = new System.Windows.Forms.CheckBox();
            this.cboxScrollbar = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.cbDesignMode = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAktion});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuAktion
            // 
            this.mnuAktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuCopy,
            this.mnuRemember,
            this.mnuInsert,
            this.mnuInsertClipboard,
            this.mnuInsertSame,
            this.messdatenEinfügenToolStripMenuItem,
            this.mnuDelete,
            this.mnuTable,
            this.mnuZoom,
            this.mnuSkalierung,
            this.mnuScrollbar,
            this.mnuZeitUeberlagern,
            this.mnuInfo});
            this.mnuAktion.Name = "mnuAktion";
            resources.ApplyResources(this.mnuAktion, "mnuAktion");
            this.mnuAktion.DropDownOpening += new System.EventHandler(this.mnuAktion_DropDownOpening);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuRemember
            // 
            this.mnuRemember.Name = "mnuRemember";
            resources.ApplyResources(this.mnuRemember, "mnuRemember");
            this.mnuRemember.Click += new System.EventHandler(this.mnuRemember_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            resources.ApplyResources(this.mnuInsert, "mnuInsert");
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuInsertClipboard
            // 
            this.mnuInsertClipboard.Name = "mnuInsertClipboard";
            resources.ApplyResources(this.mnuInsertClipboard, "mnuInsertClipboard");
            this.mnuInsertClipboard.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
            // 
            // mnuInsertSame
            // 
            this.mnuInsertSame.Name = "mnuInsertSame";
            resources.ApplyResources(this.mnuInsertSame, "mnuInsertSame");
            this.mnuInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
            // 
            // messdatenEinfügenToolStripMenuItem
            // 
            resources.ApplyResources(this.messdatenEinfügenToolStripMenuItem, "messdatenEinfügenToolStripMenuItem");
            this.messdatenEinfügenToolStripMenuItem.Name = "messdatenEinfügenToolStripMenuItem";
            this.messdatenEinfügenToolStripMenuItem.Click += new System.EventHandler(this.messdatenEinfügenToolStripMenuItem_Click);
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Name = "mnuTable";
            resources.ApplyResources(this.mnuTable, "mnuTable");
            this.mnuTable.Click += new System.EventHandler(this.mnuTable_Click);
            // 
            // mnuZoom
            // 
            this.mnuZoom.Name = "mnuZoom";
            resources.ApplyResources(this.mnuZoom, "mnuZoom");
            this.mnuZoom.Click += new System.EventHandler(this.mnuZoom_Click);
            // 
            // mnuSkalierung
            // 
            this.mnuSkalierung.Name = "mnuSkalierung";
            resources.ApplyResources(this.mnuSkalierung, "mnuSkalierung");
            this.mnuSkalierung.Click += new System.EventHandler(this.mnuSkalierung_Click);
            // 
            // mnuScrollbar
            // 
            this.mnuScrollbar.CheckOnClick = true;
            this.mnuScrollbar.Name = "mnuScrollbar";
            resources.ApplyResources(this.mnuScrollbar, "mnuScrollbar");
            this.mnuScrollbar.Click += new System.EventHandler(this.mnuScrollbar_Click);
            // 
            // mnuZeitUeberlagern
            // 
            this.mnuZeitUeberlagern.CheckOnClick = true;
            this.mnuZeitUeberlagern.Name = "mnuZeitUeberlagern";
            resources.ApplyResources(this.mnuZeitUeberlagern, "mnuZeitUeberlagern");
            this.mnuZeitUeberlagern.Click += new System.EventHandler(this.mnuZeitUeberlagern_Click);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Name = "mnuInfo";
            resources.ApplyResources(this.mnuInfo, "mnuInfo");
            this.mnuInfo.Click += new System.EventHandler(this.mnuInfo_Click);
            // 
            // c1Chart1
            // 
            this.c1Chart1.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.c1Chart1.AxisX.AxisLine = true;
            this.c1Chart1.AxisX.Format = "HH:mm";
            this.c1Chart1.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisX.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisX.Title = "Zeit";
            this.c1Chart1.AxisY.AxisLine = true;
            this.c1Chart1.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisY.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisY.Title = "Wert [Einheit]";
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.ChartType = C1.Chart.ChartType.Line;
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
            this.c1Chart1.Legend.Position = C1.Chart.Position.Right;
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PlotMargin = new System.Windows.Forms.Padding(0);
            this.c1Chart1.SelectedSeries = null;
            this.c1Chart1.SelectionMode = C1.Chart.ChartSelectionMode.Series;
            this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            series1.Name = "test";
            series1.StackingGroup = -1;
            series1.Style.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(119)))), ((int)(((byte)(180)))));
            this.c1Chart1.Series.Add(series1);
            this.c1Chart1.ToolTip.Content = "";
            this.c1Chart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            this.c1Chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.c1Chart1_KeyUp);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "wmf";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname,
            this.statusDropDownCursorSerie,
            this.statusLabelCursor1Aktiv,
            this.statusLabelCursor2Aktiv});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // statusDropDownCursorSerie
            // 
            this.statusDropDownCursorSerie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.statusDropDownCursorSerie, "statusDropDownCursorSerie");
            this.statusDropDownCursorSerie.Name = "statusDropDownCursorSerie";
            this.statusDropDownCursorSerie.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusDropDownCursorSerie_DropDownItemClicked);
            // 
            // statusLabelCursor1Aktiv
            // 
            this.statusLabelCursor1Aktiv.Name = "statusLabelCursor1Aktiv";
            resources.ApplyResources(this.statusLabelCursor1Aktiv, "statusLabelCursor1Aktiv");
            // 
            // statusLabelCursor2Aktiv
            // 
            this.statusLabelCursor2Aktiv.Name = "statusLabelCursor2Aktiv";
            resources.ApplyResources(this.statusLabelCursor2Aktiv, "statusLabelCursor2Aktiv");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSpeichern,
            this.btnCopy,
            this.btnMerken,
            this.btnEinfügen,
            this.btnEinfügenZwischenabl,
            this.btnInsertSame,
            this.btnDelete,
            this.btnTable,
            this.btnZoom,
            this.btnHelp,
            this.btnEinstellungen,
            this.btnInfo,
            this.btnZoomExtent,
            this.toolStripSeparator2,
            this.btnGLTyp,
            this.toolStripSeparator1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // btnMerken
            // 
            this.btnMerken.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnMerken, "btnMerken");
            this.btnMerken.Name = "btnMerken";
            this.btnMerken.Click += new System.EventHandler(this.mnuRemember_Click);
            // 
            // btnEinfügen
            // 
            this.btnEinfügen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinfügen, "btnEinfügen");
            this.btnEinfügen.Name = "btnEinfügen";
            this.btnEinfügen.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // btnEinfügenZwischenabl
            // 
            this.btnEinfügenZwischenabl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinfügenZwischenabl, "btnEinfügenZwischenabl");
            this.btnEinfügenZwischenabl.Name = "btnEinfügenZwischenabl";
            this.btnEinfügenZwischenabl.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
            // 
            // btnInsertSame
            // 
            this.btnInsertSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInsertSame, "btnInsertSame");
            this.btnInsertSame.Name = "btnInsertSame";
            this.btnInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // btnTable
            // 
            this.btnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnTable, "btnTable");
            this.btnTable.Name = "btnTable";
            this.btnTable.Click += new System.EventHandler(this.mnuTable_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoom, "btnZoom");
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Click += new System.EventHandler(this.mnuZoom_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // btnEinstellungen
            // 
            this.btnEinstellungen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
            this.btnEinstellungen.Name = "btnEinstellungen";
            this.btnEinstellungen.Click += new System.EventHandler(this.mnuSkalierung_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnZoomExtent
            // 
            this.btnZoomExtent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomExtent, "btnZoomExtent");
            this.btnZoomExtent.Name = "btnZoomExtent";
            this.btnZoomExtent.Click += new System.EventHandler(this.btnZoomExtent_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnGLTyp
            // 
            this.btnGLTyp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGLTyp, "btnGLTyp");
            this.btnGLTyp.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.btnGLTyp.Name = "btnGLTyp";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cbZeitUeberlagern
            // 
            resources.ApplyResources(this.cbZeitUeberlagern, "cbZeitUeberlagern");
            this.cbZeitUeberlagern.BackColor = System.Drawing.Color.Transparent;
            this.cbZeitUeberlagern.Name = "cbZeitUeberlagern";
            this.toolTip1.SetToolTip(this.cbZeitUeberlagern, resources.GetString("cbZeitUeberlagern.ToolTip"));
            this.cbZeitUeberlagern.UseVisualStyleBackColor = false;
            this.cbZeitUeberlagern.CheckedChanged += new System.EventHandler(this.cbZeitUeberlagern_CheckedChanged);
            // 
            // cboxScrollbar
            // 
            this.cboxScrollbar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cboxScrollbar, "cboxScrollbar");
            this.cboxScrollbar.Name = "cboxScrollbar";
            this.cboxScrollbar.UseVisualStyleBackColor = false;
            this.cboxScrollbar.CheckedChanged += new System.EventHandler(this.cboxScrollbar_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolTip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            // 
            // cbDesignMode
            // 
            resources.ApplyResources(this.cbDesignMode, "cbDesignMode");
            this.cbDesignMode.BackColor = System.Drawing.Color.Transparent;
            this.cbDesignMode.Name = "cbDesignMode";
            this.toolTip1.SetToolTip(this.cbDesignMode, resources.GetString("cbDesignMode.ToolTip"));
            this.cbDesignMode.UseVisualStyleBackColor = false;
            this.cbDesignMode.CheckedChanged += new System.EventHandler(this.cbDesignMode_CheckedChanged);
            // 
            // UcShowGraph
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbDesignMode);
            this.Controls.Add(this.cboxScrollbar);
            this.Controls.Add(this.cbZeitUeberlagern);
            this.Controls.Add(this.c1Chart1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "UcShowGraph";
            this.Load += new System.EventHandler(this.UcShowGraph_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        /// <summary>Gemerkte Ganglinie mit Datenbank, Tabelle, Beschriftung und Einheit</summary>
        private class Remember
        {
            /// <summary>
            /// The database the curve came from; it goes into the inserted series' tag, so
            /// mnuInsertSame can tell which databases are already shown.
            /// </summary>
            public DatenbankManager datenbank;
            /// <summary>
            /// The stored table itself, not a copy; mnuInsert_Click copies it before renaming or
            /// shifting anything.
            /// </summary>
            public DataTable tabelle;
            public string label;
            /// <summary>
            /// The whole Y axis title, unit in brackets included; GetUnit takes the bracket part to
            /// choose the axis, and the full text becomes the legend's second line.
            /// </summary>
            public string unit;
            /// <summary>
            /// True when the source chart was a step chart; a separate axis made for this curve is
            /// then reversed.
            /// </summary>
            public bool regen;
            /// <summary>
            /// The start of the source simulation; StartzeitpunktUeberlagern shifts by its
            /// difference to the target diagram's start.
            /// </summary>
            public DateTime simulationsbeginn;
            public string elementName;
            /// <summary>
            /// Nullable here, although the value stored always comes from an int, so it always has
            /// a value when filled by mnuRemember_Click.
            /// </summary>
            public int? elementTypNr;
            /// <summary>
            /// The curve key, in "Name::value" form where a second variable exists; the inserted
            /// series' tag keeps it for the insert-same matching.
            /// </summary>
            public string ganglinienTypName;
        }
    }
}
