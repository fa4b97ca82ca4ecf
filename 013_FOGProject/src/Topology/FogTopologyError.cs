using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;

namespace FOG.Project.Topology
{
    /// <summary>
    /// Implements Topology error
    /// </summary>
    public class FogTopologyError : IFogTopologyError
    {
        /// <summary>
        /// Involved OIDs are grouped per topology feature class; a class added twice keeps one
        /// group and duplicate OIDs within a group collapse, because each group is backed by a
        /// HashSet.
        /// </summary>
        readonly TopologyFeatureClassOidLookup m_topologyClassOidLookup = new TopologyFeatureClassOidLookup();

        /// <summary>
        /// Holds at most one suggestion per correction strategy, so adding a second suggestion with
        /// the same strategy replaces the first.
        /// </summary>
        readonly Dictionary<IFogTopologyErrorCorrectionStrategy, IFogTopologyErrorFixingInfo>
            m_errorFixingSuggestionsByStrategy = new Dictionary<IFogTopologyErrorCorrectionStrategy, IFogTopologyErrorFixingInfo>();


        #region Implementation of IFogTopologyError

        /// <summary>
        /// Rule which detected the error
        /// </summary>
        public IFogTopologyRule Rule { get; set; }

        /// <summary>
        /// Marks this error as an exception
        /// </summary>
        public bool IsException { get; set; }

        /// <summary>
        /// Geometry of the error shape
        /// </summary>
        public IGeometry Shape { get; set; }

        /// <summary>
        /// Add list of OIDs of involved features of topoFeatureClass to error
        /// </summary>
        /// <param name="topologyFeatureClass"></param>
        /// <param name="oids"></param>
        public void AddInvolvedOidsOfClass(IFogTopologyFeatureClass topologyFeatureClass, IEnumerable<int> oids)
        {
            // The argument checks run before anything is stored, so a failing call leaves the
            // lookup unchanged.
            if (topologyFeatureClass == null) { throw new ArgumentNullException("topologyFeatureClass"); }
            if (oids == null) { throw new ArgumentNullException("oids"); }
            // A topology class without a feature class is rejected, so every group in the lookup
            // refers to an actual feature class.
            if (topologyFeatureClass.FeatureClass == null) { throw new ArgumentException(); }

            // If the class already has a group, these OIDs are merged into it; otherwise a new
            // group is created from them. An empty sequence still creates an empty group for a new
            // class.
            m_topologyClassOidLookup.AddIfNotPresent(topologyFeatureClass, oids);
        }

        /// <summary>
        /// Add single involved od of topoFeatureClass to error
        /// </summary>
        /// <param name="topologyFeatureClass"></param>
        /// <param name="oid"></param>
        public void AddInvolvedOidOfClass(IFogTopologyFeatureClass topologyFeatureClass, int oid)
        {
            // Wraps the single OID so it goes through the same checks and de-duplication as the
            // bulk overload.
            AddInvolvedOidsOfClass(topologyFeatureClass, new[] { oid });
        }

        /// <summary>
        /// Returns a list (grouped by TopologyFeatureClass) of involved OIDs involved
        /// </summary>
        public ILookup<IFogTopologyFeatureClass, int> OidsGroupedByTopologyClass
        {
            // Returns the live lookup rather than a snapshot, so OIDs added later show up through
            // this property as well.
            get { return m_topologyClassOidLookup; }
        }

        /// <summary>
        /// Returns error fixing suggestions
        ///  <para>This is only relevant for valid errors (IsException = false)</para>
        /// </summary>
        public IFogTopologyErrorFixingInfo GetErrorFixingSuggestion(IFogTopologyErrorCorrectionStrategy strategy)
        {
            // Returns null both for a null strategy and for a strategy with no stored suggestion.
            return this[strategy];
        }

        /// <summary>
        /// Adds an error fixing suggestion
        ///  <para>This is only relevant for valid errors (IsException = false)</para>
        /// </summary>
        public void AddErrorFixingSuggestion(IFogTopologyErrorFixingInfo errorFixingInfo)
        {
            // The suggestion's own FixingStrategy is the key. A null suggestion throws here, and a
            // null FixingStrategy makes the dictionary throw ArgumentNullException.
            this[errorFixingInfo.FixingStrategy] = errorFixingInfo;
        }

        #endregion

        /// <summary>
        /// Private indexer shared by the get and add methods. The getter tolerates null and missing
        /// keys, but the setter follows the dictionary rules.
        /// </summary>
        IFogTopologyErrorFixingInfo this[IFogTopologyErrorCorrectionStrategy strategy]
        {
            get
            {
                // Dictionary lookups throw on a null key, so a null strategy is answered with null
                // instead.
                if (strategy == null) { return null; }
                IFogTopologyErrorFixingInfo fixingInfo;
                m_errorFixingSuggestionsByStrategy.TryGetValue(strategy, out fixingInfo);
                return fixingInfo;
            }
            set { m_errorFixingSuggestionsByStrategy[strategy] = value; }
        }

        /// <summary>
        /// A single grouping of OIDs for one topology class. It is mutable so that later additions
        /// to the same class extend it in place.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay(
            "{Key != null && Key.FeatureClass != null ? Key.FeatureClass.AliasName : string.Empty,nq} Count = {Count,nq}")]
        sealed class TopologyFeatureClassOidGrouping : ICollection<int>, IGrouping<IFogTopologyFeatureClass, int>
        {
            readonly HashSet<int> m_oids = new HashSet<int>();

            public TopologyFeatureClassOidGrouping(IFogTopologyFeatureClass topoFeatureClass, IEnumerable<int> oids)
            {
                Key = topoFeatureClass;
                // Duplicates in the incoming OIDs collapse here. For example, {5, 5, 7} gives
                // Count = 2.
                m_oids.UnionWith(oids);
            }

            /// <summary>
            /// Key for this grouping of OIDs
            /// </summary>
            public IFogTopologyFeatureClass Key { get; private set; }

            /// <summary>
            /// Returns an enumerator that iterates through the collection.  
            /// </summary>
            /// <returns>
            /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
            /// </returns>
            public IEnumerator<int> GetEnumerator()
            {
                // Iteration order follows the HashSet, not the order in which OIDs were added.
                return m_oids.GetEnumerator();
            }

            /// <summary>
            /// Returns an enumerator that iterates through a collection.
            /// </summary>
            /// <returns>
            /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
            /// </returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
            /// </summary>
            /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param><exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
            public void Add(int item)
            {
                // Adding an OID that is already present does nothing, so Count only grows for new
                // OIDs.
                m_oids.Add(item);
            }

            /// <summary>
            /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
            /// </summary>
            /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only. </exception>
            public void Clear()
            {
                m_oids.Clear();
            }

            /// <summary>
            /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/> contains a specific value.
            /// </summary>
            /// <returns>
            /// true if <paramref name="item"/> is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false.
            /// </returns>
            /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
            public bool Contains(int item)
            {
                return m_oids.Contains(item);
            }

            /// <summary>
            /// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param><param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param><exception cref="T:System.ArgumentNullException"><paramref name="array"/> is null.</exception><exception cref="T:System.ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than 0.</exception><exception cref="T:System.ArgumentException">The number of elements in the source <see cref="T:System.Collections.Generic.ICollection`1"/> is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.</exception>
            public void CopyTo(int[] array, int arrayIndex)
            {
                m_oids.CopyTo(array, arrayIndex);
            }

            /// <summary>
            /// Gets the number of elements contained in the group.
            /// </summary>
            /// <returns>
            /// The number of elements in the group.
            /// </returns>
            public int Count
            {
                get { return m_oids.Count; }
            }

            /// <summary>
            /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
            /// </summary>
            /// <returns>
            /// true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.
            /// </returns>
            public bool IsReadOnly
            {
                // Always writable, so AddIfNotPresent can keep appending to an existing group.
                get { return false; }
            }

            /// <summary>
            /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
            /// </summary>
            /// <returns>
            /// true if <paramref name="item"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"/>.
            /// </returns>
            /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param><exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.</exception>
            public bool Remove(int item)
            {
                return m_oids.Remove(item);
            }
        }

        /// <summary>
        /// Simplified equivalent of Lookup&lt;TKey, TElement&gt; (which is not public)
        /// </summary>
        protected class TopologyFeatureClassOidLookup : ILookup<IFogTopologyFeatureClass, int>
        {
            /// <summary>
            /// Groups are keyed by the topology class instance using the key type's equality, so
            /// two distinct class objects wrapping the same feature class produce two groups.
            /// </summary>
            readonly Dictionary<IFogTopologyFeatureClass, TopologyFeatureClassOidGrouping> m_groups =
                new Dictionary<IFogTopologyFeatureClass, TopologyFeatureClassOidGrouping>();

            /// <summary>
            /// Despite the name, this merges OIDs into an existing group instead of skipping it. A
            /// null key makes the dictionary throw ArgumentNullException.
            /// </summary>
            public void AddIfNotPresent(IFogTopologyFeatureClass key, IEnumerable<int> oids)
            {
                TopologyFeatureClassOidGrouping grouping;
                if (!m_groups.TryGetValue(key, out grouping))
                {
                    // The constructor consumes oids when it takes the union. A null sequence
                    // therefore throws here, and an empty one gives an empty group.
                    grouping = new TopologyFeatureClassOidGrouping(key, oids);
                    m_groups.Add(key, grouping);
                    // Returns early because the new group already holds every OID; running the
                    // loop below would only re-add them.
                    return;
                }

                foreach (var oid in oids)
                {
                    grouping.Add(oid);
                }
            }

            #region Implementation of IEnumerable

            /// <summary>
            /// Returns an enumerator that iterates through the collection.
            /// </summary>
            /// <returns>
            /// An enumerator that can be used to iterate through the collection.
            /// </returns>
            public IEnumerator<IGrouping<IFogTopologyFeatureClass, int>> GetEnumerator()
            {
                // Group order follows the dictionary's enumeration order, not the order in which
                // classes were added.
                foreach (TopologyFeatureClassOidGrouping grouping in m_groups.Values)
                {
                    yield return grouping;
                }
            }

            /// <summary>
            /// Returns an enumerator that iterates through a collection.
            /// </summary>
            /// <returns>
            /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
            /// </returns>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region Implementation of ILookup<Key, Element>

            /// <summary>
            /// Checks whether a grouping with a specified key exists.
            /// </summary>
            /// <returns>
            /// true if a grouping with a key equal to key exists; otherwise, false.
            /// </returns>
            /// <param name="key">The key of the <see cref="T:System.Linq.IGrouping`2"/> to find. </param><exception cref="T:System.ArgumentNullException"><paramref name="key"/> is null.</exception>
            public bool Contains(IFogTopologyFeatureClass key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }

                // Also true for a class whose group is empty.
                return m_groups.ContainsKey(key);
            }

            /// <summary>
            /// Gets the number of key/value collection pairs in the <see cref="T:System.Linq.ILookup`2"/>.
            /// </summary>
            /// <returns>
            /// The number of key/value collection pairs in the <see cref="T:System.Linq.ILookup`2"/>.
            /// </returns>
            public int Count
            {
                get { return m_groups.Count; }
            }

            /// <summary>
            /// Gets the <see cref="T:System.Collections.Generic.IEnumerable`1"/> sequence of <typeparamref name="TElement"/> values for a specified key.
            /// </summary>
            /// <returns>
            /// The <see cref="T:System.Collections.Generic.IEnumerable`1"/> sequence of values for the specified key.
            /// </returns>
            /// <param name="key">The key of the desired sequence of values.</param>
            public IEnumerable<int> this[IFogTopologyFeatureClass key]
            {
                get
                {
                    TopologyFeatureClassOidGrouping grouping;
                    // A null key makes TryGetValue throw ArgumentNullException, unlike Contains,
                    // which throws its own exception.
                    if (m_groups.TryGetValue(key, out grouping))
                    {
                        return grouping;
                    }

                    // Unknown classes yield an empty sequence instead of throwing, which matches
                    // the behaviour of the LINQ Lookup indexer.
                    return Enumerable.Empty<int>();
                }
            }

            #endregion
        }
    }



}
