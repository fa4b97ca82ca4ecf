/*
 * Keeps a list of manholes and answers hit tests and change tracking for them.
 * FindIntersectingItemIndex picks, among manholes whose FixUpX lies in the domain's X range, the
 * one nearest the range's middle. The change methods walk every item and act only on those whose
 * IsChanged is true.
 */
#region Usings

using System;
using System.Collections.Generic;

using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.ConstructPrimitive
{
    ///<summary>Represents an array of manholes.</summary>
    internal sealed class ManholeArray : ConstructPrimitiveArray<IManholeObject>, IManholeArray
    {
        #region Overrided ConstructPrimitiveArray methods

        /// <summary>
        /// A manhole is hit when its station lies in the X range of the domain; of several, the one
        /// nearest the middle of the range.
        /// </summary>
        protected override int FindIntersectingItemIndex(IDomain2D domain2D)
        {
            // Stays -1 when no station lies in range, for example when the array is empty.
            int result = -1;
            double minDistance = double.MaxValue;
            for (int i = 0; i < m_objects.Count; i++)
            {
                double x = m_objects[i].FixUpX;
                if (x < domain2D.MinX || x > domain2D.MaxX)
                    continue;
                double distance = Math.Abs(x - domain2D.MiddleX);
                // The strict comparison keeps the earlier index on a tie: with range 10 to 20
                // (middle 15) and stations at 12 and 18, both are 3 away, so the manhole at 12
                // wins.
                if (distance < minDistance)
                {
                    minDistance = distance;
                    result = i;
                }
            }
            return result;
        }

        #endregion Overrided ConstructPrimitiveArray methods

        #region Implementation of IChangableArray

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
        /// True only if every changed manhole was accepted.
        /// </summary>
        public bool AcceptChanges()
        {
            bool success = true;
            // The &= operator does not short-circuit, so every changed manhole is still accepted
            // after one fails, and the result is false if any one failed.
            for (int i = 0; i < m_objects.Count; i++)
                if (m_objects[i].IsChanged)
                    success &= m_objects[i].AcceptChanges();

            return success;
        }

        public bool DeclineChanges()
        {
            bool success = true;
            for (int i = 0; i < m_objects.Count; i++)
                if (m_objects[i].IsChanged)
                    success &= m_objects[i].DeclineChanges();

            return success;
        }

        /// <summary>
        /// Ids come back in array order, and an ID seen twice is listed twice.
        /// </summary>
        public IList<string> GetChangedObjectIds()
        {
            List<string> changedIds = new List<string>();
            for (int i = 0; i < Count; i++)
                if (m_objects[i].IsChanged)
                    changedIds.Add(m_objects[i].ID);

            return changedIds;
        }

        #endregion
    }
}
