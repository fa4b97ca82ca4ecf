/*
 * Carries the sealing degree choice, either individual or one global value, and the sealed and
 * unsealed runoff parameters for a housing estate.
 */
namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    class He7HousingEstateConstructionParameters
    {
        public bool UseIndividualSealingDegree { get; set; }

        public double GlobalSealingDegree { get; set; }

        public string RunoffParameterSealed { get; set; }

        public string RunoffParameterUnsealed { get; set; }
    }
}
