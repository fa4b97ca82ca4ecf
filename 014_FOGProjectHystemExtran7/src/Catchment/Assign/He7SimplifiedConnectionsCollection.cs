/*
 * Indexes connection points by Id for lookup during assignment. Add relies on Dictionary.Add, so a
 * duplicate or null Id throws.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7SimplifiedConnectionsCollection : IHe7SimplifiedConnectionsCollection
    {
        private readonly Dictionary<string, IHe7SimplifiedConnectionForAssignment> m_inletsById =
            new Dictionary<string, IHe7SimplifiedConnectionForAssignment>();

        public void Add(IHe7SimplifiedConnectionForAssignment inlet)
        {
            m_inletsById.Add(inlet.Id, inlet);
        }

        public IHe7SimplifiedConnectionForAssignment GetConnectionPointById(string inletId)
        {
            // Returns null for a null or empty id before TryGetValue is reached, because
            // TryGetValue would throw on a null key. An unknown id also yields null.
            if (string.IsNullOrEmpty(inletId))
            {
                return null;
            }

            m_inletsById.TryGetValue(inletId, out IHe7SimplifiedConnectionForAssignment connectionPoint);
            return connectionPoint;
        }
    }
}
