/*
 * Records for each pipe id whether the pipe runs along or against its geometry, stored as +1 or -1
 * in a dictionary. Both lookups throw ArgumentOutOfRangeException for an unknown id, so callers
 * check HasPipeDirection first.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public class FogPipeDirections : IFogPipeDirections
    {
        private readonly Dictionary<string, short> m_pipeDirections = new Dictionary<string, short>();

        public void AddPipeAsOrientedAlongGeometry(string id)
        {
            // Adding an id again overwrites its earlier direction instead of throwing.
            m_pipeDirections[id] = 1;
        }

        public void AddPipeAsOrientedAgainstGeometry(string id)
        {
            m_pipeDirections[id] = -1;
        }

        public bool HasPipeDirection(string id)
        {
            return m_pipeDirections.ContainsKey(id);
        }

        public bool IsOrientedAlongGeometry(string id)
        {
            short direction;

            if (!m_pipeDirections.TryGetValue(id, out direction))
            {
                throw new ArgumentOutOfRangeException("id");
            }

            // Only the sign matters: a stored 1 gives true and -1 gives false.
            return direction > 0;
        }

        public short GetOrientationAsDatabaseValue(string id)
        {
            short direction;

            if (!m_pipeDirections.TryGetValue(id, out direction))
            {
                throw new ArgumentOutOfRangeException("id");
            }

            return direction;
        }
    }
}
