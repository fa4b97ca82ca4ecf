/*
 * Defines the base for inflow algorithms and the result they return.
 */
namespace FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow
{
    internal abstract class InflowAlgorithm
    {
        public double Factor { get; set; }

        public abstract InflowResults Calculate();
    }

    internal class InflowResults
    {
        public InflowResults(double inflow)
        {
            Inflow = inflow;
        }

        public double Inflow { get; private set; }
        public double Factor { get; set; }

        /// <summary>
        /// Computed on each read. For example, Inflow 2.5 and Factor 1.2 give 3.0.
        /// </summary>
        public double ModelInflow
        {
            get
            {
                return Inflow * Factor;
            }
        }
    }
}
