using System;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Represents the single entry inside of the filling process failures report.
    /// </summary>
    internal class He7CatchmentFillReportFailure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentFillReportFailure" /> class.
        /// </summary>
        /// <param name="catchmentOid">The encapsulated OID value of envolved catchment.</param>
        public He7CatchmentFillReportFailure(int catchmentOid)
        {
            // The OID cannot change after construction, while the interpretation and exception
            // stay settable.
            CatchmentOid = catchmentOid;
        }

        /// <summary>
        /// Gets object identifier of catchment due to which the failure occurs.
        /// </summary>
        public int CatchmentOid { get; private set; }

        /// <summary>
        /// Gets or sets the interpretation of failure.
        /// </summary>
        public string Interpretation { get; set; }

        /// <summary>
        /// Gets or sets the failure exception.
        /// </summary>
        public Exception FailureException { get; set; }
    }
}
