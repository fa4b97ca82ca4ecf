using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Supplies measurement kinds and the short and full status lists for manholes and pipes, each
    /// entry wrapped as an object wrapper.
    /// </summary>
    public interface IFOGBaseValuesManager
    {
        /// <summary>
        /// Get measurement type by type value.
        /// </summary>
        /// <param name="typeValue">type value.</param>
        /// <returns>measurement type.</returns>
        fogMeasurementTypes GetMeasurementType(int typeValue);

        /// <summary>
        /// Short and full variants return separate lists; callers choose which one to show.
        /// </summary>
        IList<IObjectWrapper> GetShortListTypeStatusManhole();
        IList<IObjectWrapper> GetFullListTypeStatusManhole();
        IList<IObjectWrapper> GetShortListTypeStatusPipe();
        IList<IObjectWrapper> GetFullListTypeStatusPipe();
    }
}
