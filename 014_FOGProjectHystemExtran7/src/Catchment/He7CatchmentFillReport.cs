using System.Collections.Generic;
using System.Text;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Encapsulates the report which is generated during catchment filling into HE7 implementation.
    /// </summary>
    /// <seealso cref="He7CatchmentFillReportFailure" />
    internal  class He7CatchmentFillReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentFillReport" /> class.
        /// </summary>
        public He7CatchmentFillReport()
        {
            // The list starts empty, so a new report counts as successful until a failure is
            // added.
            Failures = new List<He7CatchmentFillReportFailure>();
        }

        /// <summary>
        /// Gets or sets the list containing details of found failures.
        /// </summary>
        private IList<He7CatchmentFillReportFailure> Failures { get; set; }

        /// <summary>
        /// Appends new failure entry to this report.
        /// </summary>
        /// <param name="failure">Details of found failure.</param>
        public void AddFailure(He7CatchmentFillReportFailure failure)
        {
            // Duplicates are kept, so the same catchment OID can appear on several report lines.
            Failures.Add(failure);
        }

        /// <summary>
        /// Gets a value indicating whether this catchment filling is successful.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
        public bool IsSuccess
        {
            get
            {
                // Success means only that no failure was recorded, not that any catchment was
                // filled.
                return Failures.Count == 0;
            }
        }

        /// <summary>
        /// Concatenates collected data into readable report.
        /// </summary>
        /// <returns>Generated text.</returns>
        public string ToReportText()
        {
            if (IsSuccess)
            {
                // An empty string signals success; callers can test it instead of IsSuccess.
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Properties.Resources.FAILURES_IN_FILL_CATCHMENT_HEADER);

            foreach (var item in Failures)
            {
                // The template receives the OID as argument 0 and the interpretation as argument
                // 1; a null interpretation is formatted as empty text.
                sb.AppendLine(string.Format(Properties.Resources.FAILURES_IN_FILL_CATCHMENT_LINE_TEMPLATE,
                    item.CatchmentOid, item.Interpretation));
            }

            return sb.ToString();
        }
    }
}
