using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    /// <summary>
    /// The rows the table of a longitudinal profile shows, in their order.
    /// </summary>
    public class ProfileTableRowDescriptions : List<IProfileTableRowInfo>, ILongitudinalProfileTableAttributes
    {
        /// <summary>
        /// Unit of lengths and levels.
        /// </summary>
        public static string UNIT_M
        {
            get { return Resources.UNIT_M; }
        }
    }
}
