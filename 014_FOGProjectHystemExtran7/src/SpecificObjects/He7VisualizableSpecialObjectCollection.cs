/*
 * A plain list-backed collection of visualizable special objects, with add, clear, count and
 * enumeration in insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    internal class He7VisualizableSpecialObjectCollection : IFogVisualizableSpecialObjectCollection
    {
        /// <summary>
        /// Add passes straight to the list, so duplicates and nulls are kept as given.
        /// </summary>
        private readonly IList<IFogVisualizableSpecialObject> m_visualizableObjects = new List<IFogVisualizableSpecialObject>();
        public void Add(IFogVisualizableSpecialObject visualizableObject)
        {
            m_visualizableObjects.Add(visualizableObject);
        }

        public void Clear()
        {
            m_visualizableObjects.Clear();
        }

        public int Count
        {
            get { return m_visualizableObjects.Count; }
        }

        public IEnumerator<IFogVisualizableSpecialObject> GetEnumerator()
        {
            return m_visualizableObjects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
