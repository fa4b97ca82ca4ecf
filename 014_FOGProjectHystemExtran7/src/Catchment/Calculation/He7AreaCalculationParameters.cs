/*
 * Plain settings holder: a catchment set plus three flags for validating geometries, updating
 * statistics and updating the sealing degree.
 */
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal class He7AreaCalculationParameters : IHe7AreaCalculationParameters
    {
        public ECatchmentSet CatchmentSet
        {
            get; set;
        }

        public bool ValidateGeometries { get; set; }

        public bool UpdateStatistics { get; set; }

        public bool UpdateSealingDegree { get; set; }
    }
}
