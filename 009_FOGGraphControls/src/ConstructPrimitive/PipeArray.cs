#region Usings

using System.Collections;
using System.Collections.Generic;

using FOG.Common;
using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.ConstructPrimitive
{
    ///<summary>Represents an array of pipes.</summary>
    internal sealed class PipeArray : ConstructPrimitiveArray<IPipeObject>, IPipeArray
    {
        #region Overrided ConstructPrimitiveArray methods

        /// <summary>
        /// Recalculates array parameters.
        /// </summary>
        protected override void RecalculateCollectionParameters()
        {
            // Lays pipes end to end along the profile: lengths 5, 3, 4 give FixUpX 0, 5, 8.
            double nextFixUpX = 0;

            if (Count > 0)
            {
                for (int i = 0; i < Count; i++)
                {
                    m_objects[i].FixUpX = nextFixUpX;
                    nextFixUpX += m_objects[i].Length;
                }
                // An empty array stays flagged for recalculation so positions are computed once
                // pipes are added.
                NeedRecalculateParameters = false;
            }
            else
                NeedRecalculateParameters = true;
        }

        /// <summary>
        /// Finds the index of intersected item (if no one intersects - <c>-1</c>).
        /// </summary>
        protected override int FindIntersectingItemIndex(IDomain2D domain2D)
        {
            // Only the domain's left X is tested, with inclusive ends, so a point on a shared
            // joint matches the earlier pipe.
            for (int i = 0; i < m_objects.Count; i++)
                if (domain2D.MinX >= m_objects[i].FixUpX && domain2D.MinX <= m_objects[i].FixUpNextX)
                    return i;

            return -1;
        }

        #endregion Overrided ConstructPrimitiveArray methods

        #region Implementation of IChangableArray

        /// <summary>
        /// Gets value which indicates whether there are changed elements in the array.
        /// </summary>
        public bool ContainsChangedElements
        {
            get
            {
                for (int i = 0; i < Count; i++)
                    if (m_objects[i].IsChanged)
                        return true;

                return false;
            }
        }

        /// <summary>
        /// Accepts all changes in the array elements.
        /// </summary>
        /// <returns>Returns true, if no one changed element was not accepted; otherwise - false.</returns>
        public bool AcceptChanges()
        {
            // Despite its name this holds success: true only if every changed pipe was accepted;
            // one failure makes it false without stopping the loop.
            bool error = true;

            for (int i = 0; i < m_objects.Count; i++)
                if (m_objects[i].IsChanged)
                    error &= m_objects[i].AcceptChanges();

            return error;
        }

        /// <summary>
        /// Declines all changes in the array elements.
        /// </summary>
        /// <returns>Returns true, if no one changed element was not declined; otherwise - false.</returns>
        public bool DeclineChanges()
        {
            bool error = true;
            for (int i = 0; i < m_objects.Count; i++)
                if (m_objects[i].IsChanged)
                    error &= m_objects[i].DeclineChanges();

            return error;
        }

        public IList<string> GetChangedObjectIds()
        {
            List<string> changedIds = new List<string>();
            // Collected before accepting or declining, since both clear IsChanged.
            for (int i = 0; i < Count; i++)
                if (m_objects[i].IsChanged)
                    changedIds.Add(base.m_objects[i].ID);

            return changedIds;

        }
        #endregion
    }
}
