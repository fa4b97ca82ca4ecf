namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// The values of one row of the end junction (storage) tables; each property bears the name of its field,
    /// so the importers name the fields through nameof.
    /// </summary>
    internal sealed class EndjunctionWarehouse
    {
        public bool Remobilisierung { get; set; }
        public double RemobilisierungSchwelle { get; set; }
    }
}
