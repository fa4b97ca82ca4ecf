/*
 * Report output settings held as a parameter buffer: a time step, an optional start and end,
 * result and hot start file names, and a screen output flag.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7ExtranReport : IFogParameterBuffer
    {
        #region Properties

        /// <summary>
        /// A TimeSpan, unlike the double time steps in IHe7Extran.
        /// </summary>
        System.TimeSpan ReportTimeStep { get; set; }

        string FinalHotStart { get; set; }

        System.DateTime? ReportEnd { get; set; }

        System.DateTime? ReportStart { get; set; }

        string ResultsFile { get; set; }

        bool ScreenOutput { get; set; }

        #endregion Properties
    }
}
