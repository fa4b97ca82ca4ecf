/*
 * Stores partial row buffers keyed by their unique row id, at most one per id.
 */
using FOG.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Project.Objects.Row
{
    public class FogPartialRowBufferUniqueCollection : IFogPartialRowBufferUniqueCollection
    {
        private readonly Dictionary<IFogUniqueRowId, IFogPartialRowBuffer> m_bufferById =
                new Dictionary<IFogUniqueRowId, IFogPartialRowBuffer>();

        public void Add(IFogPartialRowBuffer rowBuffer)
        {
            // Indexer assignment means a buffer with an id already present replaces the earlier
            // one instead of throwing.
            m_bufferById[rowBuffer.Id] = rowBuffer;
        }

        public IFogPartialRowBuffer this[IFogUniqueRowId id]
        {
            // This returns null for an unknown id instead of throwing.
            get
            {
                IFogPartialRowBuffer rowBuffer;
                m_bufferById.TryGetValue(id, out rowBuffer);
                return rowBuffer;
            }
        }

        public IEnumerator<IFogPartialRowBuffer> GetEnumerator()
        {
            // Enumeration follows the dictionary's value order, which is not defined as insertion
            // order.
            return m_bufferById.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
