using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Collection with one buffer for each row id.
    /// </summary>
    public interface IFogPartialRowBufferUniqueCollection : IEnumerable<IFogPartialRowBuffer>
    {
        /// <summary>
        /// Adds a buffer whose row id has to be unique in the collection.
        /// </summary>
        void Add(IFogPartialRowBuffer rowBuffer);

        // returns null if no row with required id
        IFogPartialRowBuffer this[IFogUniqueRowId id] { get;}
    }
}
