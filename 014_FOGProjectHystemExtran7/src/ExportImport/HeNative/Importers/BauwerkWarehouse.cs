/*
 * A plain data holder made only of auto-properties, with no logic, checks or conversions. Until
 * set, strings are null, numbers 0 and flags false, so a value that was never set cannot be told
 * apart from a stored 0 or false.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// The values of one row of the structure ("Bauwerk") table and its node, edge and predecessor tables; each property bears the name of its field,
    /// so the importers name the fields through nameof.
    /// </summary>
    internal sealed class BauwerkWarehouse
    {
        /// <summary>
        /// Renaming any property also renames the field name that nameof produces from it, so the
        /// names here must stay as they are.
        /// </summary>
        public string Name { get; set; }
        public string Kommentar { get; set; }
        /// <summary>
        /// Coordinates are plain doubles, not nullable, so an unset position reads as 0, 0.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public string Strasse { get; set; }
        public bool Entlastungsbauwerk { get; set; }
        public short ArtDWAA166 { get; set; }
        public double VolumenBauwerk { get; set; }
        public double VolumenKanalnetz { get; set; }
        public double FliesszeitEinzugsgebiet { get; set; }
        public double Einzugsgebiet { get; set; }
        public double ErforderlichesGesamtvolumen { get; set; }
        public double MischwasserabflussZuKlaeranl { get; set; }
        public double Konzentration_Trockenwetterabfluss { get; set; }
        public bool HatRealeGeometrie { get; set; }
        public double FlaecheRWBefestigt { get; set; }
        public double FlaecheRWUnbefestigt { get; set; }
        public double FlaecheRW { get; set; }
        public double TWEinzugsgebiet { get; set; }
        public double QtSiedlungstyp { get; set; }
        public double QtEinzeleinleiter { get; set; }
        public double QtGesamt { get; set; }
        public int Einwohnerzahl { get; set; }
        public bool EventBalance { get; set; }
        public bool EventIndividual { get; set; }
        public double EventLimitValueBegin { get; set; }
        public double EventLimitValueEnd { get; set; }
        public double EventSeparationDuration { get; set; }
        /// <summary>
        /// The structure id and the ids of its node, edge and predecessor/successor are free
        /// strings; nothing in this type ties them to each other or to Name.
        /// </summary>
        public string BauwerkId { get; set; }
        public string KnotenId { get; set; }
        public string KanteId { get; set; }
        public string VorgaengerNachfolgerId { get; set; }
        public bool Bilanz { get; set; }
        public int Kategorie { get; set; }
        public double Fliesszeit { get; set; }
    }
}
