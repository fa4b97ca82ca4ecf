namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    /// <summary>
    /// Class that represents dry weather flow factor for certain step.
    /// </summary>
    internal class He7DryWeatherFlowStepFactor
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="step"></param>
        public He7DryWeatherFlowStepFactor(double step)
        {
            Step = step;
            // A new step starts with a neutral factor of 1.0, leaving the flow unchanged until
            // set.
            Factor = 1.0;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets time step.
        /// </summary>
        public double Step { get; private set; }

        /// <summary>
        /// Gets or sets factor value.
        /// </summary>
        public double Factor { get; set; }

        #endregion
    }
}
