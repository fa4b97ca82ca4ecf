// Stands in for the maker's library Evdania.Laengsschnitt.Export (interface IEvdaniaExportAdapter).
namespace Evdania.Laengsschnitt.Export
{
    /// <summary>A target a drawn longitudinal section is exported to (screen picture, drawing file, ...).</summary>
    public interface IEvdaniaExportAdapter
    {
        void Export(DrawnLaengsschnitt laengsschnitt);
    }
}
