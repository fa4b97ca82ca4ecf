/*
 * Keeps a set of topology errors that callers add to, remove from, clear and enumerate, and
 * reports whether any are held. Adding the same error twice stores it once.
 */
using System.Collections;
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.Topology
{
    public class FogTopologyErrors : IFogTopologyErrors
    {
        /// <summary>
        /// A HashSet drops duplicates by the error type's equality, so the enumeration order of
        /// errors is not defined.
        /// </summary>
        readonly HashSet<IFogTopologyError> m_errors = new HashSet<IFogTopologyError>();

        #region Implementation of IFogTopologyErrors

        /// <summary>
        /// True as soon as one error has been added and stays true until all are removed or
        /// cleared.
        /// </summary>
        public bool HasErrors
        {
            get { return m_errors.Count > 0; }
        }

        public void Add(IFogTopologyError topologyError)
        {
            m_errors.Add(topologyError);
        }

        public void Add(IEnumerable<IFogTopologyError> topologyErrors)
        {
            foreach (var topologyError in topologyErrors)
            {
                Add(topologyError);
            }
        }

        public void Remove(IFogTopologyError topologyError)
        {
            m_errors.Remove(topologyError);
        }

        public void Clear()
        {
            m_errors.Clear();
        }

        #endregion

        #region Implementation of IEnumerable

        public IEnumerator<IFogTopologyError> GetEnumerator()
        {
            return m_errors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
