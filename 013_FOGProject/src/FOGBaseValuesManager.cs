/*
 * Supplies fixed value sets for measurement types and for manhole and pipe statuses. An integer is
 * reinterpreted as a measurement type, and each status list pairs the status value, narrowed to
 * short, with its display text from Resources. The short lists hold measured and assigned. The
 * full lists add no-value as a third entry. Each call builds a new list, so a caller can edit the
 * list it gets back without changing what later calls return.
 */
using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// FOG base values manager.
    /// </summary>
    internal class FOGBaseValuesManager : IFOGBaseValuesManager
    {
        #region IFOGBaseValuesManager Members

        /// <summary>
        /// Gets the type of the measurement.
        /// </summary>
        public fogMeasurementTypes GetMeasurementType(int typeValue)
        {
            // The cast does no range check, so an integer with no matching member comes back as an
            // unnamed enum value instead of failing.
            return (fogMeasurementTypes)typeValue;
        }

        /// <summary>
        /// Gets the short list type status manhole.
        /// </summary>
        public IList<IObjectWrapper> GetShortListTypeStatusManhole()
        {
            // Entry order is measured then assigned, so these sit at indexes 0 and 1.
            return new List<IObjectWrapper>
                       {
                           new ObjectWrapper((short)fogTypeManholeStatuses.MEASURED, Resources.MEASURED),
                           new ObjectWrapper((short)fogTypeManholeStatuses.ASSIGNED, Resources.ASSIGNED),
                       };
        }

        /// <summary>
        /// Gets the full list type status manhole.
        /// </summary>
        public IList<IObjectWrapper> GetFullListTypeStatusManhole()
        {
            // The first two entries match the short list in the same order, so indexes 0 and 1
            // mean the same status in both lists, and no-value is at index 2.
            return new List<IObjectWrapper>
                       {
                           new ObjectWrapper((short)fogTypeManholeStatuses.MEASURED, Resources.MEASURED),
                           new ObjectWrapper((short)fogTypeManholeStatuses.ASSIGNED, Resources.ASSIGNED),
                           new ObjectWrapper((short)fogTypeManholeStatuses.NO_VALUE, Resources.NO_VALUE),
                       };
        }

        /// <summary>
        /// Gets the short list type status pipe.
        /// </summary>
        public IList<IObjectWrapper> GetShortListTypeStatusPipe()
        {
            // The labels are shared with the manhole lists, but the keys come from the pipe status
            // enum.
            return new List<IObjectWrapper>
                       {
                           new ObjectWrapper((short)fogTypePipeStatuses.MEASURED,
                                             Resources.MEASURED),
                           new ObjectWrapper((short)fogTypePipeStatuses.ASSIGNED,
                                             Resources.ASSIGNED),
                       };
        }

        /// <summary>
        /// Gets the full list type status pipe.
        /// </summary>
        public IList<IObjectWrapper> GetFullListTypeStatusPipe()
        {
            // Extends the short pipe list with no-value at index 2, in the same way the full
            // manhole list extends its short list.
            return new List<IObjectWrapper>
                       {
                           new ObjectWrapper((short)fogTypePipeStatuses.MEASURED,
                                             Resources.MEASURED),
                           new ObjectWrapper((short)fogTypePipeStatuses.ASSIGNED,
                                             Resources.ASSIGNED),
                           new ObjectWrapper((short)fogTypePipeStatuses.NO_VALUE,
                                             Resources.NO_VALUE),
                       };
        }

        #endregion
    }
}
