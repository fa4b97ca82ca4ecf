/*
 * Carries the parameter set id, group filter and simulation type that the executor reads when it
 * builds the simulator command line. Only the id is checked.
 */
using System;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.GroupFiltering;

namespace FOG.Project.HystemExtran7.Simulation
{
    /// <summary>
    /// Parameters to start simulation
    /// </summary>
    internal class He7SimulationParameters : IHe7SimulationParameters
    {
        #region IHe7SimulationParameters

        /// <inheritdoc />
        public string MainParameterSetId { get; set; }

        /// <inheritdoc />
        public IHe7GenericGroupFilter GroupFilter { get; set; }

        /// <summary>
        /// Selects which switch (-ext, -hys or -zeb) the executor pairs with MainParameterSetId.
        /// </summary>
        public He7SimulationType SimulationType { get; set; }

        /// <inheritdoc />
        public void ValidateParameterSetNames()
        {
            // Null and empty ids both fail, and a null id shows as blank in the formatted message.
            if (string.IsNullOrEmpty(MainParameterSetId))
                throw new InvalidOperationException(string.Format(Resources.INVALID_SIMULATION_NAME_TEMPLATE, MainParameterSetId));
        }
        #endregion
    }
}
