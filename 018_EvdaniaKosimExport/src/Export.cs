/*
 * Builds a KOSIM inventory file from the structures (BauwerkDO) of an ExtranSystem, taking the
 * target path, result database, KOSIM version and load-category option either from the constructor
 * or from the FrmExportKOSIMkdtx dialog. WriteProjekt wraps WriteProjektInt, which checks the
 * structures, fills a fresh InventoryManager through CreateKosimObjekte, writes it and then sets
 * the version of the written file through XmlHelper. CreateKosimObjekte first reads a throttle
 * outflow per structure from the result database through ExtranErgebnisDatei. It then lets
 * per-structure helpers add their objects and a shared relation list, and links them at the end.
 * The static ErrorCount is reset at the start of each write and raised by per-structure failures
 * and some result-reading errors; a non-zero count leads to a warning after writing. FlaecheHelper
 * and GebietFlaecheHelper create area rows and aggregate area sizes and area-weighted flow times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Evdania.IO.Logger;
using Evdania.Basestructures;
using Evdania.Kosim.Export.Properties;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Kosim.Export
{
    public class Export
    {
        /// <summary>
        /// Static so that ExtranErgebnisDatei.Read can also raise it; failures counted here do not
        /// stop the export, they only trigger the warning in WriteProjekt.
        /// </summary>
        static public int ErrorCount = 0;
        ExtranSystem m_system;
        /// <summary>
        /// A null or empty path makes WriteProjektInt show the export dialog and take every setting
        /// from it.
        /// </summary>
        string m_strFileKdtx = null;
        string m_strFileIdbr;
        bool m_bExporBelKat;
        /// <summary>
        /// Assigned only from the dialog and passed to XmlHelper.ChangeVersion after the file is
        /// written.
        /// </summary>
        EKosimVersion m_eKosimVersion;



        /// <summary>
        /// Passing a kdtx path skips the dialog, so the result database path and the load-category
        /// flag are used exactly as given here.
        /// </summary>
        public Export(ExtranSystem system, string strFileKdtx, string strFileIdbr, bool bExportBelKat = false)
        {
            m_strFileKdtx = strFileKdtx;
            m_strFileIdbr = strFileIdbr;
            m_system = system;
            m_bExporBelKat = bExportBelKat;
        }

        #region write kosim

        /// <summary>
        /// Schreibt die Kosim-Datei
        /// </summary>
        /// <returns>Schreiben erfolreich (ja/nein)</returns>
        public bool WriteProjekt(Form frmParent = null, System.Drawing.Icon ico = null)
        {
            // Returns the result of WriteProjektInt; an exception shows its message and leaves the
            // result false. The cursor is reset in finally as well, since WriteProjektInt sets a
            // wait cursor.
            bool bWriteOk = false;
            try
            {
                bWriteOk = WriteProjektInt(frmParent, ico);

                if (ErrorCount > 0)
                {
                    System.Windows.Forms.MessageBox.Show(Evdania.Kosim.Export.Properties.Resources.FehlerVorhandenProblembericht, Evdania.Kosim.Export.Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
            }
            return bWriteOk;
        }


        bool WriteProjektInt(Form frmParent, System.Drawing.Icon ico)
        {
            // Reset here so counts from an earlier export do not carry over into this run's
            // warning.
            ErrorCount = 0;

            if (string.IsNullOrEmpty(m_strFileKdtx))
            {
                FrmExportKOSIMkdtx dlg = new FrmExportKOSIMkdtx(null);
                if (ico != null)
                    dlg.Icon = ico;
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (dlg.ShowDialog(frmParent) != DialogResult.OK)
                    return false;

                // All structures are checked for their links; problems are collected into
                // strMessage by ref and the user may still continue.
                List<BauwerkDO> lstBauwerke = m_system.GetList<BauwerkDO>();
                string strMessage = string.Empty;
                if (!VerknuepfungsHelper.CheckVerknupfungen(lstBauwerke, ref strMessage))
                {
                    strMessage = string.Format("{0}{1}{2}{3}", Evdania.Kosim.Export.Properties.Resources.ProblemeFuerKosimExport, Environment.NewLine, strMessage, Evdania.Kosim.Export.Properties.Resources.FrageTrotzdemFortsetzen);

                    if(MessageBox.Show(strMessage, Evdania.Kosim.Export.Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }

                List<BauwerkDO> lstNichtDefiniert = new List<BauwerkDO>();
                foreach (BauwerkDO bauwerk in lstBauwerke)
                {
                    // A value of 0 counts as not defined; the names of such structures are listed
                    // so the user can cancel.
                    if (bauwerk.ArtDWAA166 == 0)
                        lstNichtDefiniert.Add(bauwerk);
                }

                if(lstNichtDefiniert.Count > 0)
                {
                    string strNichtDef = string.Empty;
                    foreach (BauwerkDO bauwerk in lstNichtDefiniert)
                    {
                        strNichtDef += bauwerk.Name + Environment.NewLine;
                    }
                    // The resource text receives a line break as {0} and the name list as {1}.
                    strMessage = string.Format(Resources.BwNotDefFrage, Environment.NewLine, strNichtDef);
                    if (MessageBox.Show(strMessage, Evdania.Kosim.Export.Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }

                // Settings are copied from the dialog only after both checks passed, so cancelling
                // leaves the fields untouched.
                m_strFileKdtx = dlg.FileNameKdtx;
                m_strFileIdbr = dlg.FileNameIdbr;
                m_eKosimVersion = dlg.VersionKosim;
                m_bExporBelKat = dlg.ExportBelastungskategorien;
            }

            if (frmParent != null)
                frmParent.Cursor = Cursors.WaitCursor;
            
            // The inventory is started empty with Clear, New and Complete before any objects are
            // added to it.
            InventoryManager inventoryManager = new InventoryManager(m_strFileKdtx);
            inventoryManager.Clear();
            inventoryManager.New();
            inventoryManager.Complete();
            CreateKosimObjekte(inventoryManager);

            // These static switches and the format are set after the objects are created but
            // before Write.
            InventoryManager.KfWert = false;
            InventoryManager.Fracht = true;
            InventoryManager.Versickerung = true;
            InventoryManager.CreateDSNFile = false;

            inventoryManager.Format = Formattyp.DBF4;
            inventoryManager.Filename = m_strFileKdtx;
                        
            // The cursor is reset before Write runs.
            if (frmParent != null)
                frmParent.Cursor = Cursors.Default;
            inventoryManager.Write();

            XmlHelper xmlHelper = new XmlHelper();
            // Changes the version of the already written file, so it has to follow Write.
            xmlHelper.ChangeVersion(m_eKosimVersion, m_strFileKdtx);
                        
            return true;
        }
               

        void InitInventory(InventoryManager inventoryManager)
        {
            // Fetches the area generation row and sets its creation options to 0 or false before
            // any objects are added.
            KosimInventory.GenerierungGebietsdatenRow structInventory = GenerierungGebietsdaten.Get(ref inventoryManager);
            structInventory.FlaecheBefestigtAnlegen = 0;
            structInventory.FlaecheNatuerlichAnlegen = false;
            structInventory.FlaecheTeilbefestigtAnlegen = false;
            structInventory.FlaecheUnbefestigtAnlegen = false;
        }

        /// <summary>
        /// Erzeugt Kosim-Objekte
        /// </summary>
        /// <param name="inventoryManager">InventoryManager</param>
        void CreateKosimObjekte(InventoryManager inventoryManager)
        {
            InitInventory(inventoryManager);

            // Filled by each BauwerkHelper during the loop and read once by VerknuepfungsHelper
            // afterwards.
            List<KosimHeRelation> lstKosimHeRelation = new List<KosimHeRelation>();
            List<BauwerkDO> lstBauwerke = m_system.GetList<BauwerkDO>();

            // Counts structures plus external areas; set before the loop that collects the minimum
            // coordinates.
            KoordinatenHelper.NUMBEROFELEMENTS = lstBauwerke.Count + m_system.GetList<AussengebietDO>().Count;

            foreach (BauwerkDO bw in lstBauwerke)
            {
                KoordinatenHelper.UpdateMinKoord(bw);
            }
            KoordinatenHelper.DebugOut();

            // Throttle values for all structures are read once before the structures are created;
            // each CreateBauwerk call gets this reader.
            ExtranErgebnisDatei ergebnisDatei = new ExtranErgebnisDatei(m_strFileIdbr);
            ergebnisDatei.Read(lstBauwerke);

            // Global substance data is created before any per-structure object.
            StoffHelper stoffHelper = new StoffHelper(inventoryManager, m_system);
            stoffHelper.CreateGlobal();

            foreach (BauwerkDO bw in lstBauwerke)
            {
                // A failing structure is logged and counted, and the loop continues with the next
                // one.
                try
                {
                    BauwerkHelper bwHelper = new BauwerkHelper(inventoryManager, bw, lstKosimHeRelation, m_system, m_bExporBelKat);
                    bwHelper.CreateBauwerk(ergebnisDatei);

                    AgHelper agHelper = new AgHelper(inventoryManager, bwHelper);
                    agHelper.Create();
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                    ErrorCount++;
                }
            }

            // Runs once after the loop, over the relation list filled by the helpers.
            VerknuepfungsHelper verknHelper = new VerknuepfungsHelper(inventoryManager, lstKosimHeRelation);
            verknHelper.Create();
        }

        #endregion
    }

    /// <summary>
    /// Holds the throttle outflow per structure name read from an EXTRAN or LZ-HE-SERIE result
    /// database.
    /// </summary>
    class ExtranErgebnisDatei
    {
        /// <summary>
        /// Keyed by structure name; 0.0 stands for a structure with no usable value.
        /// </summary>
        Dictionary<string, double> dictBwDrosselAbfluss = new Dictionary<string, double>();

        public string ErgebnisDatei { get; private set; }

        public ExtranErgebnisDatei(string strFile)
        {
            ErgebnisDatei = strFile;
        }

        /// <summary>
        /// Returns true if any program info entry is EXTRAN or LZ-HE-SERIE; otherwise it names the
        /// first entry's program, or an unknown type, in a message. An exception is shown and the
        /// result stays false.
        /// </summary>
        public bool CheckFile()
        {
            bool bIsIdbr = false;

            try
            {
                DirectDatabase dbErgebnis = new DirectDatabase();
                dbErgebnis.Open(ErgebnisDatei);
                List<EvdaniaProgInfo> lstProgInfo = dbErgebnis.GetProgInfos();
                if (lstProgInfo.Count > 0)
                {
                    foreach (EvdaniaProgInfo info in lstProgInfo)
                    {
                        if (info.Programm == "EXTRAN" || info.Programm == "LZ-HE-SERIE")
                            bIsIdbr = true;
                    }
                }
                dbErgebnis.Close();

                if (!bIsIdbr)
                {                    
                    MessageBox.Show(string.Format(Evdania.Kosim.Export.Properties.Resources.MeldungErgebnisdatenbankNichtExtranOderLZSerie, lstProgInfo.Count > 0 ? lstProgInfo[0].Programm : Evdania.Kosim.Export.Properties.Resources.UnbekannterTyp));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return bIsIdbr;
        }

        /// <summary>
        /// The last matching entry wins; an empty string makes the switch in Read match no case, so
        /// all values stay 0.0.
        /// </summary>
        string GetTypeDb(DirectDatabase directDatabase)
        {
            string strProgram = string.Empty;

            List<EvdaniaProgInfo> lstInfos = directDatabase.GetProgInfos();
            if (lstInfos.Count > 0)
            {
                foreach (EvdaniaProgInfo info in lstInfos)
                {
                    if (info.Programm == "EXTRAN" || info.Programm == "LZ-HE-SERIE")
                        strProgram = info.Programm;
                }
            }
            return strProgram;
        }

        /// <summary>
        /// Names not seen by Read give 0.0.
        /// </summary>
        public double GetDrosselWert(string NameBW)
        {
            if (dictBwDrosselAbfluss.ContainsKey(NameBW))
            {
                return dictBwDrosselAbfluss[NameBW];
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Seeds every structure name with 0.0 first, so only known structures are updated and
        /// duplicate names keep one entry. The only return value is true; errors are logged or
        /// shown instead.
        /// </summary>
        public bool Read(List<BauwerkDO> listBauwerke)
        {
            foreach (BauwerkDO bw in listBauwerke)
            {
                if (!dictBwDrosselAbfluss.ContainsKey(bw.Name))
                {
                    dictBwDrosselAbfluss.Add(bw.Name, 0.0);
                }
            }

            DirectDatabase db = null;
            try
            {
                db = new DirectDatabase();
                db.Open(ErgebnisDatei);
                string strTyp = GetTypeDb(db);
                switch(strTyp)
                {
                    case "EXTRAN":
                    {
                       // Per structure, the volume and the duration of throttle outflow are read
                       // from the maximum values table.
                       string strQuery = @"SELECT BAUWERKMAX.NAME, BAUWERKMAX.VOLUMENDROSSELABFLUSS, BAUWERKMAX.DAUERDROSSELABFLUSS FROM BAUWERKMAX ";
                        System.Data.Common.DbDataReader dbRead = db.ReadSelect(strQuery);
                        if (dbRead != null)
                        {
                            try
                            {
                                while (dbRead.Read())
                                {
                                    string strNameBW = dbRead.GetString(0);
                                    if (dictBwDrosselAbfluss.ContainsKey(strNameBW))
                                    {
                                        // A failed GetDouble, for example on a database null,
                                        // leaves the value at 0.0 through the catch below.
                                        double dVolSpahe = 0.0;
                                        double dVolDaue = 0.0;

                                        try
                                        {
                                            dVolSpahe = dbRead.GetDouble(1);
                                            dVolDaue = dbRead.GetDouble(2);
                                            // Volume divided by duration, times 1000, divided by
                                            // 60, rounded to two decimals: 360 and 600 give 0.6 *
                                            // 1000 / 60 = 10.0. A non-positive value in either
                                            // column gives 0.0 and avoids a division by zero.
                                            if(dVolSpahe > 0.0 && dVolDaue > 0.0)
                                                dictBwDrosselAbfluss[strNameBW] = Math.Round(dVolSpahe / dVolDaue * 1000 / 60, 2);
                                            else
                                                dictBwDrosselAbfluss[strNameBW] = 0.0;
                                        }
                                        catch
                                        {
                                            dictBwDrosselAbfluss[strNameBW] = 0.0;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Message(ex);
                            }
                            finally
                            {
                                dbRead.Close();
                            }
                        }
                    }
                    break;
                    case "LZ-HE-SERIE":
                    {
                        // Joins the long-term balance per structure with its structure edges of
                        // category 2 and the maximum flow of those edges.
                        string strQuery = @"WITH lzpar AS (SELECT JAHREREGENREIHE FROM LANGZEITPARAMETERSATZ) SELECT lz.BAUWERK, lz.DROSSELABFLUSSENTLASTUNG, lz.DROSSELABFLUSSENTLASTUNGSTART, lau.DURCHFLUSS AS DROSSELABFLUSSMAXIMUM, RechnerischeEntleerdauer AS RECHN_ENTLEERDAUER FROM lzpar, LZBILANZBAUWERK lz INNER JOIN BAUWERKKANTE bwkante ON bwkante.BAUWERK = lz.BAUWERK INNER JOIN LAU_MAX_EL lau ON lau.KANTE = bwkante.KANTE WHERE bwkante.KATEGORIE = 2";
                      
                        System.Data.Common.DbDataReader dbRead = db.ReadSelect(strQuery);
                        if (dbRead != null)
                        {
                            try
                            {
                                while (dbRead.Read())
                                {                                
                                    string strNameBW = dbRead.GetString(0);
                                    if (dictBwDrosselAbfluss.ContainsKey(strNameBW))
                                    {
                                        // If the throttle outflow at overflow is not positive, the
                                        // maximum flow (column 3) is used; the result is times
                                        // 1000, rounded: 0.0125 gives 12.5.
                                        double dDrosselabf = dbRead.GetDouble(1);
                                        if (dDrosselabf <= 0.0)
                                        {
                                            dDrosselabf = dbRead.GetDouble(3);
                                        }

                                        dictBwDrosselAbfluss[strNameBW] = Math.Round(dDrosselabf * 1000, 2);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Message(ex);
                                // This branch counts its reading errors, the EXTRAN branch only
                                // logs them.
                                Export.ErrorCount++;
                            }
                            finally
                            {
                                dbRead.Close();
                            }
                        }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                Thread.Sleep(500);
                db.Close();
            }
            return true;
        }
    }


    /// <summary>
    /// Static helpers that create area rows in the inventory and throw when creation returns id 0.
    /// </summary>
    class FlaecheHelper
    {


        /// <summary>
        /// Creates a natural area under the given region, named "&lt;external
        /// area&gt;_FL_&lt;number&gt;", with the size taken from ikvp.Value.
        /// </summary>
        public static void CreateTeilFlaecheAG(InventoryManager inventoryManager, EvdaniaKeyValuePair<double, double> ikvp, string strAgName, int idGebiet, int iFlaecheNr, int idParam)
        {
            int idNewFlaeche = Flaeche.Create(ref inventoryManager, DatenKind.Neu, idGebiet);
            if (idNewFlaeche == 0)
            {
                throw new Exception(string.Format("Teilfläche {0} für Aussengebiet {1} konnte nicht erstellt werden.", iFlaecheNr, strAgName));
            }
            else
            {
                KosimInventory.FlaecheRow flaeche = Flaeche.Get(ref inventoryManager, idNewFlaeche);
                flaeche.Bezeichnung = String.Format("{0}_FL_{1}", strAgName, iFlaecheNr);
                flaeche.flaechentyp = (int)ETypFlaechenArt.FlaecheNatuerlich;
                flaeche.IDParametersatzAbfluss = idParam;
                flaeche.Flaeche = ikvp.Value;
                flaeche.TypFlaeche = 1; // fst
            }
        }

        /// <summary>
        /// Takes name, size and surface flow time from the GebietFlaecheHelper; the channel flow
        /// time comes from the structure.
        /// </summary>
        public static void CreateTeilFlaecheGebiet(InventoryManager inventoryManager, int idGebiet, int idAP, ETypFlaechenArt Typ, GebietFlaecheHelper gfh, BauwerkDO bw)
        {
            int idFlaecheUnbefestigt = Flaeche.Create(ref inventoryManager, DatenKind.Neu, idGebiet);
            if (idFlaecheUnbefestigt == 0)
            {
                throw new Exception(string.Format("Teilfläche {0} vom Typ {1} für Gebiet {2} konnte nicht erstellt werden.", gfh.NameFlaeche, Typ.ToString(), idGebiet));
            }
            KosimInventory.FlaecheRow flaeche = Flaeche.Get(ref inventoryManager, idFlaecheUnbefestigt);
            flaeche.flaechentyp = (int)Typ;
            flaeche.Bezeichnung = gfh.NameFlaeche;
            flaeche.TypFlaeche = 1; // fst
            flaeche.Flaeche = gfh.FlaechenGroesse;
            flaeche.FliesszeitOberflaeche = gfh.Fliesszeit;
            flaeche.TypFliesszeitOberflaeche = 0; // Feldwert
            // Negative structure flow times are clamped: -3 becomes 0.
            flaeche.LaengsteFliesszeitKanal = Math.Max(bw.FliesszeitEinzugsgebiet, 0.0);
            flaeche.TypLaengsteFliesszeitKanal = 0; // Feldwert
            flaeche.IDParametersatzAbfluss = idAP;
        }
    }

    /// <summary>
    /// Aggregates a list of areas into a total size and an area-weighted mean flow time, rounded to
    /// one decimal.
    /// </summary>
    class GebietFlaecheHelper
    {
        public double FlaechenGroesse { get; private set; }
        public double Fliesszeit { get; private set; }
        public string NameFlaeche { get; private set; }

        public double Flaeche { get; private set; }

        public GebietFlaecheHelper(List<FlaecheDO> lstFlaeche, AbflussParameterDO ap, BauwerkDO Bauwerk)
        {
            NameFlaeche = string.Format("A{0}_{1}", Bauwerk.Id, ap.Name);

            double dFliessZeit = 0.0;
            foreach (FlaecheDO flaeche in lstFlaeche)
            {
                // Areas 2 and 3 with flow times 5 and 10 give (2*5 + 3*10) / 5 = 8.0.
                FlaechenGroesse += flaeche.Groesse;
                dFliessZeit += CalcFliessZeit(flaeche, Bauwerk);
            }
            Fliesszeit = Math.Round(dFliessZeit / FlaechenGroesse, 1);
        }

        public GebietFlaecheHelper(List<FlaecheDO> lstFlaeche, EBelastungskategorie bk, BauwerkDO Bauwerk)
        {
            // An undefined category is written as "0", any other as its enum name after the
            // resource prefix.
            string strBk = bk == EBelastungskategorie.Undefiniert ? "0" : bk.ToString();
            NameFlaeche = string.Format("A{0}_{1}{2}", Bauwerk.Id, Resources.BK, strBk);

            double dFliessZeit = 0.0;
            foreach (FlaecheDO flaeche in lstFlaeche)
            {
                FlaechenGroesse += flaeche.Groesse;
                dFliessZeit += CalcFliessZeit(flaeche, Bauwerk);                
            }
            Fliesszeit = Math.Round(dFliessZeit / FlaechenGroesse, 1);
        }

        /// <summary>
        /// Returns size times flow time for the weighting. With Euler or area-dependent values the
        /// flow time is travel time / (0.25 * storage count), e.g. 20 and 4 give 20, and is written
        /// back to the FlaecheDO. Zero storages or any other method add 0, while the size still
        /// counts in the total.
        /// </summary>
        double CalcFliessZeit(FlaecheDO flaeche, BauwerkDO Bauwerk)
        {
            double dRetVal = 0.0;
            switch (flaeche.BerechnungSpeicherkonstante)
            {
                case EBerechnungSpeicherkonstante.Euler:
                case EBerechnungSpeicherkonstante.FlaechenabhaengigeWerte:
                    if(flaeche.AnzahlSpeicher > 0)
                    {
                        double dFliesszeit = flaeche.Schwerpunktlaufzeit / (0.25 * flaeche.AnzahlSpeicher);
                        flaeche.FliesszeitOberflaeche = dFliesszeit;
                        dRetVal = flaeche.Groesse * dFliesszeit;
                    }
                    break;
                case EBerechnungSpeicherkonstante.EingabeFluesszeiten:
                    // A missing flow time counts as 0.
                    dRetVal = flaeche.Groesse * flaeche.FliesszeitOberflaeche.GetValueOrDefault();
                    break;
            }
            return dRetVal;
        }
    }
}
