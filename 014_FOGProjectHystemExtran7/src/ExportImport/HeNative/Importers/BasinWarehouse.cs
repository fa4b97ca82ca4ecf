namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// The values of one row of the basin tables; each property bears the name of its field,
    /// so the importers name the fields through nameof.
    /// </summary>
    internal sealed class BasinWarehouse
    {
        public string BasinID { get; set; }
        public short Type { get; set; }
        public double Exponent { get; set; }
        public double Coefficient { get; set; }
        public double Constant { get; set; }
        public double StartWaterLevel { get; set; }
        public double EvaporationFactor { get; set; }
    }
}
