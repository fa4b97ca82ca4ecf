using System;
using System.Collections.Generic;

namespace FOG.Common
{
    /// <summary>
    /// Gathers exceptions raised during a longer operation so they can be reported together. Order
    /// of addition is kept and duplicates or null entries are stored as given.
    /// </summary>
    public class FogExceptionRepository : IEnumerable<Exception>
    {
        #region Fields

        /// <summary>Collects exceptions.</summary>
        private List<Exception> m_exceptions = new List<Exception>();
        #endregion

        #region Public methods

        /// <summary>
        /// Adds an exception.
        /// </summary>
        /// <param name="ex">Exception to add.</param>
        public void Add(Exception ex)
        {
            m_exceptions.Add(ex);
        }

        /// <summary>
        /// Adds a list of exceptions.
        /// </summary>
        /// <param name="exceptions">Exceptions to add.</param>
        public void Add(IEnumerable<Exception> exceptions)
        {
            // Each item goes through the single Add, so a null sequence throws before anything is
            // added.
            foreach (Exception e in exceptions)
                Add(e);
        }

        /// <summary>
        /// Returns whether no exceptions have been collected.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return m_exceptions.Count == 0;
            }
        }
        #endregion

        #region IEnumerable<Exception> Members

        /// <summary>
        /// Adding while enumerating makes the list enumerator throw on its next step.
        /// </summary>
        public IEnumerator<Exception> GetEnumerator()
        {
            return m_exceptions.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Non-generic callers get the same list enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
