using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Base class for line types collection
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class FogConnectionLineTypeCollection<T> : IEnumerable<T> where T : FogConnectionLineType
    {
        /// <summary>
        /// Initialize logic
        /// </summary>
        /// <param name="connectionLineTypes"></param>
        protected FogConnectionLineTypeCollection(IEnumerable<T> connectionLineTypes)
        {
            if (connectionLineTypes == null)
            {
                throw new ArgumentNullException("connectionLineTypes");
            }

            m_connectionLineTypes = connectionLineTypes.ToArray();

            // Keyed by internal name, not element identity, so distinct element objects with the
            // same name share one group. A null source or target throws here.
            m_connectionLineTypesBySource = m_connectionLineTypes.ToLookup(type => type.SourceElement.InternalName);
            m_connectionLineTypesByTarget = m_connectionLineTypes.ToLookup(type => type.TargetElement.InternalName);
        }

        /// <summary>
        /// Find by source
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public IEnumerable<T> GetConnectionTypesBySource(IFogElement source)
        {
            // A lookup returns an empty group for a missing key anyway; the check makes the empty
            // result explicit.
            if (!m_connectionLineTypesBySource.Contains(source.InternalName))
            {
                return Enumerable.Empty<T>();
            }
            return m_connectionLineTypesBySource[source.InternalName];
        }

        /// <summary>
        /// Find all line types for specified target element
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public IEnumerable<T> GetConnectionTypesByTarget(IFogElement target)
        {
            if (!m_connectionLineTypesByTarget.Contains(target.InternalName))
            {
                return Enumerable.Empty<T>();
            }
            return m_connectionLineTypesByTarget[target.InternalName];
        }

        /// <summary>
        /// Find all line types for specified targets
        /// </summary>
        /// <param name="targets"></param>
        /// <returns></returns>
        public IEnumerable<T> GetConnectionTypesByTargets(IEnumerable<IFogElement> targets)
        {
            // Distinct targets avoid returning the same line types twice; ToArray materialises the
            // result now.
            return targets.Distinct()
                .Where(target => m_connectionLineTypesByTarget.Contains(target.InternalName))
                .SelectMany(target => m_connectionLineTypesByTarget[target.InternalName])
                .ToArray();
        }

        /// <summary>
        /// Find all line types for specified source
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public IEnumerable<T> GetConnectionTypesBySources(IEnumerable<IFogElement> sources)
        {
            return sources.Distinct()
                .Where(source => m_connectionLineTypesBySource.Contains(source.InternalName))
                .SelectMany(source => m_connectionLineTypesBySource[source.InternalName])
                .ToArray();
        }

        /// <summary>
        /// Find by parameters
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public T GetConnectionTypeBySourceAndTarget(IFogElement source, IFogElement target)
        {
            // Returns the first line type matching both names, or null when none match.
            return GetConnectionTypesBySource(source).FirstOrDefault(type => type.TargetElement.InternalName == target.InternalName);
        }

        /// <summary>
        /// All elements used throught source fields
        /// </summary>
        /// <returns></returns>
        public HashSet<IFogElement> GetAllSourceElements()
        {
            var elements = new HashSet<IFogElement>();

            foreach (var lineType in this)
            {
                // HashSet.Add already ignores duplicates; the check only skips the call.
                if (elements.Contains(lineType.SourceElement))
                {
                    continue;
                }
                elements.Add(lineType.SourceElement);
            }
            return elements;
        }

        /// <summary>
        /// All elements used throught target fields
        /// </summary>
        /// <returns></returns>
        public HashSet<IFogElement> GetAllTargetElements()
        {
            var elements = new HashSet<IFogElement>();

            foreach (var lineType in this)
            {
                if (elements.Contains(lineType.TargetElement))
                {
                    continue;
                }
                elements.Add(lineType.TargetElement);
            }
            return elements;
        }

        /// <summary>
        /// Enumeration execution
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)m_connectionLineTypes).GetEnumerator();
        }

        /// <summary>
        /// Enumeration execution
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Single line
        /// </summary>
        private readonly T[] m_connectionLineTypes;

        /// <summary>
        /// lookup by source
        /// </summary>
        private readonly ILookup<string, T> m_connectionLineTypesBySource;
        /// <summary>
        /// Lookup by target internal name, built alongside the source lookup.
        /// </summary>
        private readonly ILookup<string, T> m_connectionLineTypesByTarget;
    }
}
