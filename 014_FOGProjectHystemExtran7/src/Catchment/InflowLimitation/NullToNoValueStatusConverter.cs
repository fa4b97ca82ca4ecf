using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using System;

namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    /// <summary>
    /// Converter that sets storage volume statuses of null values to their value counterpart.
    /// </summary>
    class NullToNoValueStatusConverter : IFogValueConverter
    {
        /// <summary>
        /// A null status is replaced by this status code; any other value is passed through
        /// unchanged.
        /// </summary>
        private const short NO_VALUE_STATUS = 3;

        /// <summary>
        /// <see cref="IFogValueConverter.Convert"/>
        /// </summary>
        public object Convert(object sourceValue)
        {
            if (sourceValue == null)
            {
                return NO_VALUE_STATUS;
            }

            return sourceValue;
        }
    }
}
