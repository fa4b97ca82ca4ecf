namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// The values of one row of the special structure tables; each property bears the name of its field,
    /// so the importers name the fields through nameof.
    /// </summary>
    internal sealed class SpecialStructureWarehouse
    {
        public double OverflowArea { get; set; }
    }
}
