namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// The values of one row of the catchment table; each property bears the name of its field,
    /// so the importers name the fields through nameof.
    /// </summary>
    internal sealed class CatchmentWarehouse
    {
        public string CatchmentID { get; set; }
        public string Remark { get; set; }
        public string AdditionalText1 { get; set; }
        public string AdditionalText2 { get; set; }
        public string Kennzeichen { get; set; }
        public string StormInletID { get; set; }
        public string StormwaterTreatmentID { get; set; }
    }
}
