/*
 * Keeps the result elements to be drawn in two collections. One list holds them in the order they
 * were added. The other groups them by z-order, sorted by key. AddResultElement is the only place
 * that fills them, and Clear empties both, so the two stay in step. Lookups by name scan the list
 * and return the first match. The typed Add methods reuse an element with the same name only for
 * manhole, outline, pipe and multivalue pipe curves. Value and profile curves are always added
 * new.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    /// <summary>
    /// Manages the graph structures to be visualized
    /// </summary>
    internal sealed class SimulationResultElementSet : ISimulationResultElementSet
    {
        public SimulationResultElementSet()
        {
        }

        #region Fields

        /// <summary>
        /// Insertion-ordered list of every element; this is what the enumerator and the name
        /// lookups use.
        /// </summary>
        private readonly List<IFOGBaseResultElement> m_items = new List<IFOGBaseResultElement>();

        /// <summary>
        /// Z-order buckets. Keys stay sorted ascending, and each bucket keeps its elements in
        /// insertion order.
        /// </summary>
        private readonly SortedDictionary<int, List<IFOGBaseResultElement>> m_zOrderedItems =
            new SortedDictionary<int, List<IFOGBaseResultElement>>();

        #endregion

        #region Public methods

        /// <summary>
        /// Linear scan with an exact, case-sensitive string comparison, so "Flow" and "flow" count
        /// as different names.
        /// </summary>
        public Boolean IsExist(string name)
        {
            foreach (var item in m_items)
            {
                if (item.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the earliest added element with this name, or null if there is none. When names
        /// repeat, later elements with the same name are never returned here.
        /// </summary>
        public IFOGBaseResultElement this[string name]
        {
            get
            {
                foreach (var item in m_items)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }

                return null;
            }
        }


        public Int32 Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Both collections must be cleared together; clearing only one would let the z-order
        /// listing and the name lookups disagree.
        /// </summary>
        public void Clear()
        {
            m_items.Clear();
            m_zOrderedItems.Clear();
        }

        /// <summary>
        /// Each element goes through AddResultElement with no name check, so duplicates are kept.
        /// </summary>
        public void AddResultElements(IEnumerable<IFOGBaseResultElement> elements)
        {
            foreach (var elem in elements)
            {
                AddResultElement(elem);
            }
        }

        public IFOGValueResultElement AddNewValueResultElement(string name, string caption, string unit)
        {
            return this.AddNewValueResultElement(name, caption, unit, 0);
        }

        public IFOGValueResultElement AddNewValueResultElement(string name, string caption, string unit, int zOrder)
        {
            // A new element is created even when the name is already used; after that, the indexer
            // still returns the older one.
            IFOGValueResultElement curveResultElement = new FOGValueResultElement(name, caption, unit, zOrder);
            AddResultElement(curveResultElement);
            return curveResultElement;
        }


        public IFogProfileCurveResultElement AddNewCurveResultElement(string name, string caption, string unit)
        {
            return AddNewCurveResultElement(name, caption, unit, 0);
        }

        public IFogProfileCurveResultElement AddNewCurveResultElement(string name, string caption, string unit, int zOrder)
        {
            // As with value elements, this never reuses an existing name.
            IFogProfileCurveResultElement curveResultElement = new FogProfileResultCurveElement(name, caption, unit, zOrder);
            AddResultElement(curveResultElement);
            return curveResultElement;
        }

        public IFOGManholeCurveResultElement AddNewManholeCurveResultElement(string name, string caption, string unit)
        {
            return AddNewManholeCurveResultElement(name, caption, unit, 0);
        }

        public IFOGManholeCurveResultElement AddNewManholeCurveResultElement(string name, string caption, string unit, int zOrder)
        {
            // The cast gives null both when the name is unused and when it belongs to another
            // element type; in both cases a new manhole element is added.
            IFOGManholeCurveResultElement manholeCurveResultElement = this[name] as IFOGManholeCurveResultElement;
            if (manholeCurveResultElement != null)
            {
                // The existing element is emptied and returned. The caption, unit and z-order
                // passed in are ignored, and its bucket stays the same.
                manholeCurveResultElement.Clear();
            }
            else
            {
                manholeCurveResultElement = new FogProfileManholeResultCurveElement(name, caption, unit, zOrder);
                AddResultElement(manholeCurveResultElement);
            }


            return manholeCurveResultElement;
        }

        public IProfileOutlineCurve AddNewOutlineCurve(string name, string caption, string unit)
        {
            // Unlike the manhole and pipe variants, an existing outline curve is returned as it
            // is, without clearing it.
            IProfileOutlineCurve outlineCurveResult = this[name] as IProfileOutlineCurve;
            if (outlineCurveResult == null)
            {
                outlineCurveResult = new FogProfileOutlineResultCurve(name, caption, unit);
                AddResultElement(outlineCurveResult);
            }

            return outlineCurveResult;
        }


        public IFOGPipeCurveResultElement AddNewPipeCurveResultElement(string name, string caption, string unit)
        {
            return AddNewPipeCurveResultElement(name, caption, unit, 0);
        }

        public IFOGPipeCurveResultElement AddNewPipeCurveResultElement(string name, string caption, string unit, int zOrder)
        {
            // Same reuse rule as the manhole curve: a match of the pipe type is cleared, and
            // anything else leads to a new element.
            IFOGPipeCurveResultElement curveResultElement = this[name] as IFOGPipeCurveResultElement;
            if (curveResultElement != null)
            {
                curveResultElement.Clear();
            }
            else
            {
                curveResultElement = new FogProfilePipeResultCurveElement(name, caption, unit, zOrder);
                AddResultElement(curveResultElement);
            }

            return curveResultElement;
        }

        public IFOGPipeMultivalueCurveResultElement AddNewPipeMultivalueCurveResultElement(string name, string caption, string unit)
        {
            return AddNewPipeMultivalueCurveResultElement(name, caption, unit, 0);
        }

        public IFOGPipeMultivalueCurveResultElement AddNewPipeMultivalueCurveResultElement(string name, string caption, string unit, int zOrder)
        {
            // Same reuse rule again, applied to the multivalue pipe type.
            IFOGPipeMultivalueCurveResultElement curveResultElement = this[name] as IFOGPipeMultivalueCurveResultElement;
            if (curveResultElement != null)
            {
                curveResultElement.Clear();
            }
            else
            {
                curveResultElement = new FogProfilePipeResultMultivalueCurveElement(name, caption, unit, zOrder);
                AddResultElement(curveResultElement);
            }

            return curveResultElement;
        }

        #endregion

        #region Private methods

        private void AddResultElement(IFOGBaseResultElement result)
        {
            m_items.Add(result);
            // A bucket is created the first time a z-order value is seen; buckets are never
            // removed except by Clear.
            if (!m_zOrderedItems.ContainsKey(result.ZOrder))
            {
                m_zOrderedItems.Add(result.ZOrder, new List<IFOGBaseResultElement>());
            }

            m_zOrderedItems[result.ZOrder].Add(result);

        }

        #endregion

        /// <summary>
        /// Lazy iterator that walks the keys in ascending order and then each bucket in insertion
        /// order. For example, A with z-order 2, then B with 0, then C with 2 come out as B, A, C.
        /// Adding elements while it is being enumerated makes the dictionary enumeration throw.
        /// </summary>
        public IEnumerable<IFOGBaseResultElement> GetResultElementsInZOrder()
        {
            foreach (int key in m_zOrderedItems.Keys)
            {
                foreach (IFOGBaseResultElement resultElementWithZorder in m_zOrderedItems[key])
                {
                    yield return resultElementWithZorder;
                }
            }
        }
   
        /// <summary>
        /// Yields elements in the order they were added, not in z-order; use
        /// GetResultElementsInZOrder for drawing order.
        /// </summary>
        public IEnumerator<IFOGBaseResultElement> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
