using System.Collections.Generic;
using System.Collections;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Class storing element (feature layer) content as a dictionary of its item structures
    /// </summary>
    /// <typeparam name="T">Type of item structure</typeparam>
    public abstract class ElementContentCache<T> : IEnumerable<T> where T : class
    {
        #region Properties

        /// <summary>
        /// Data content structure
        /// </summary>
        public IFogStructure Structure { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds item to the stored data
        /// </summary>
        /// <param name="id"></param>
        /// <param name="item"></param>
        public void Add(string id, T item)
        {
            // Dictionary.Add throws on a duplicate id, so callers that may see the same id twice
            // check ContainsId first; a null id also throws.
            m_items.Add(id, item);
        }

        /// <summary>
        /// Determines if cache stores such id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsId(string id)
        {
            // A null id throws here, unlike TryGet, which guards against it.
            return m_items.ContainsKey(id);
        }

        /// <summary>
        /// Gets item from the stored data (if empty id or not found id is given, null is returned)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T TryGet(string id)
        {
            // Returns null for a null or empty id rather than throwing, so lookups of missing
            // foreign keys need no separate check.
            if (string.IsNullOrEmpty(id)) return null;

            T item;
            // On a miss the out value is default(T), which is null because T is constrained to
            // class.
            m_items.TryGetValue(id, out item);
            return item;
        }

        /// <summary>
        /// Cache all data from element features
        /// </summary>
        public abstract void Cache();

        /// <summary>
        /// Enumerates data
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration order follows the dictionary and is not guaranteed to match the order in
            // which items were cached.
            return m_items.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Vars

        /// <summary>
        /// Stored data content
        /// </summary>
        protected Dictionary<string, T> m_items;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new <see cref="ElementContentCache&lt;T>"/>. 
        /// </summary>
        protected ElementContentCache()
        {
            // Keys are compared ordinally and case-sensitively, so ids differing only in case are
            // stored as separate items.
            m_items = new Dictionary<string, T>();
        }

        #endregion
    }
}
