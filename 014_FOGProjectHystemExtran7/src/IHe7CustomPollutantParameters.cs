/*
 * Holds a pollutant name and a Reset method that takes an IHe7Pollutant.
 */
namespace FOG.Project.HystemExtran7
{
    public interface IHe7CustomPollutantParameters
    {
        #region Properties

        string PollutantName { get; set; }

        #endregion Properties

        #region Methods

        void Reset(IHe7Pollutant pollutant);

        #endregion Methods
    }
}
