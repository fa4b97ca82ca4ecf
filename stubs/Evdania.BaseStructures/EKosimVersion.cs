// Stands in for the maker's library Evdania.BaseStructures (enum Evdania.Basestructures.EKosimVersion).
namespace Evdania.Basestructures
{
    /// <summary>Versions of the pollution-load program that its files can be written for.</summary>
    public enum EKosimVersion
    {
        KOSIM75 = 0,
        KOSIM76 = 1,
        KOSIM77 = 2
    }
}
