/*
 * Keeps an ordered list of row names, with duplicates allowed, and supports add, remove by index,
 * clear, count and enumeration. WereEmptyNamesFoundAndIgnored is only a flag stored for callers;
 * nothing here sets or reads it.
 */
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    public class FogManualAssignmentNames : IFogManualAssignmentNames
    {
        public FogManualAssignmentNames()
        {
            ContentList = new List<ISimplifiedRowName>();
        }

        public void Clear()
        {
            ContentList.Clear();
        }

        public void Add(ISimplifiedRowName name)
        {
            ContentList.Add(name);
        }

        public int Count
        {
            get { return ContentList.Count; }
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public ISimplifiedRowName this[int index]
        {
            get { return ContentList[index]; }
        }

        public void RemoveAt(int index)
        {
            ContentList.RemoveAt(index);
        }

        private IList<ISimplifiedRowName> ContentList { get; set; }

        /// <summary>
        /// Returns the live list rather than a copy, so it reflects later changes.
        /// </summary>
        public IEnumerable<ISimplifiedRowName> Content
        {
            get{ return ContentList; }
        }

        public bool WereEmptyNamesFoundAndIgnored { get; set; }

        public IEnumerator<ISimplifiedRowName> GetEnumerator()
        {
            return Content.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
