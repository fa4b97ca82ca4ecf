/*
 * Declares a runoff parameter record with a comment, an optional area type, a soil type and loss,
 * runoff coefficient and storage values. Every numeric and boolean member is nullable, so each may
 * be left unset independently of the others.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffParameters : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        /// <summary>
        /// Name is redeclared with new as get-only. Code that holds this interface can read Name
        /// but cannot assign it here; renaming, if possible, goes through a base interface member.
        /// </summary>
        new string Name { get; }

        string Comment { get; set; }

        He7AreaType? AreaType { get; set; }

        double? WettingLosses { get; set; }

        double? DepressionLosses { get; set; }

        double? RunoffCoefficientStart { get; set; }

        double? RunoffCoefficientEnd { get; set; }

        double? WettingStorageStart { get; set; }
        
        double? DepressionStorageStart { get; set; }

        string SoilType { get; set; }

        bool? InterceptionUsage { get; set; }

        /// <summary>
        /// StorageCoefficientConstant1 and the CharacteristicRainIntensity1 and
        /// FactorStorageCoefficient members below are separate nullable properties.
        /// </summary>
        bool? StorageCoefficientConstant1 { get; set; }

        double? CharacteristicRainIntensity1 { get; set; }

        double? FactorStorageCoefficientMin1 { get; set; }

        double? FactorStorageCoefficientMax1 { get; set; }

        double? DesignRainYieldFactor { get; set; }
    }
}
