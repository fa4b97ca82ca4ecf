/*
 * Keeps the ordered points of one cross-section table. Each point is stored as the copy that
 * CloneAndFormat returns through the supplied formatter, not as the caller's instance. Add, insert
 * and remove raise Modified once each. Between BeginInit and EndInit the event is held back, and
 * EndInit raises it once. A batch inserter adds points silently and raises Modified once when it
 * is disposed. The explicit ITableValues members cast their arguments and forward to the typed
 * members, so a point of any other type makes them throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.CrossingSection;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class FogCrossSectionTableValues : IHe7CrossSectionValues
    {
        /// <summary>
        /// Passed to every point's CloneAndFormat, so each stored point goes through the same
        /// formatting; the constructor rejects null.
        /// </summary>
        private readonly IFogDoubleFormater m_formater;

        /// <summary>
        /// Holds only formatted copies, in table order; indexes match the order of insertion.
        /// </summary>
        private readonly List<IFogCrossSectionTablePoint> m_points = new List<IFogCrossSectionTablePoint>();
        /// <summary>
        /// While true, OnModified returns without raising Modified; BeginInit sets it and EndInit
        /// clears it.
        /// </summary>
        private bool m_isInitializing;
        

        public FogCrossSectionTableValues(IFogDoubleFormater formater)
        {
            if (formater == null)
                throw new ArgumentNullException("formater");

            m_formater = formater;
        }

        public event EventHandler Modified;

        /// <summary>
        /// Called after each change; listeners such as a cross-section use it to mark their row as
        /// changed.
        /// </summary>
        public void OnModified()
        {
            if (m_isInitializing)
                return;

            if (Modified != null)
                Modified(this, EventArgs.Empty);
        }

        public int PointCount
        {
            get { return m_points.Count; }
        }

        IFogSpecialTablePoint ITableValues.GetValue(int index)
        {
            return GetValue(index);
        }

        IFogSpecialTablePoint ITableValues.this[int index]
        {
            get { return this[index]; }
        }

        public IFogCrossSectionTablePoint this[int index]
        {
            get { return GetValue(index); }
        }

        public IFogCrossSectionTablePoint CreateNewValue()
        {
            return new FogCrossSectionTablePoint();
        }

        void ITableValues.AddValue(IFogSpecialTablePoint value)
        {
            AddValue((IFogCrossSectionTablePoint) value);
        }

        public void AddValue(IFogCrossSectionTablePoint point)
        {
            AddValueOnly(point);
            OnModified();
        }

        /// <summary>
        /// Appends without raising Modified, so the batch inserter can add many points and notify
        /// only once.
        /// </summary>
        private void AddValueOnly(IFogCrossSectionTablePoint point)
        {
            m_points.Add(CloneAndConvertToValid(point));
        }

        /// <summary>
        /// An index equal to Count appends, for example Count 3 with index 3; index 4 throws
        /// IndexOutOfRangeException, and a negative index makes List.Insert throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void InsertValue(int index, IFogCrossSectionTablePoint point)
        {
            if (index < m_points.Count)
            {
                m_points.Insert(index, CloneAndConvertToValid(point));
                OnModified();
            }
            else if (index == m_points.Count)
            {
                AddValue(point);
            }
            else
            {
                throw new IndexOutOfRangeException("Argument index is out of range");
            }
        }

        /// <summary>
        /// The list receives the object CloneAndFormat returns, cast back to the typed point
        /// interface.
        /// </summary>
        private IFogCrossSectionTablePoint CloneAndConvertToValid(IFogCrossSectionTablePoint point)
        {
            return (IFogCrossSectionTablePoint) point.CloneAndFormat(m_formater);
        }

        IFogSpecialTablePoint ITableValues.CreateNewValue()
        {
            return CreateNewValue();
        }

        /// <summary>
        /// An out-of-range index makes RemoveAt throw before Modified is raised.
        /// </summary>
        public void RemoveValue(int index)
        {
            m_points.RemoveAt(index);
            OnModified();
        }

        void ITableValues.InsertValue(int index, IFogSpecialTablePoint point)
        {
            InsertValue(index, (IFogCrossSectionTablePoint) point);
        }

        public IFogCrossSectionTablePoint GetValue(int index)
        {
            return m_points[index];
        }

        /// <summary>
        /// Empties the list without raising Modified.
        /// </summary>
        public void Clear()
        {
            m_points.Clear();
        }

        /// <summary>
        /// Returns null for an empty table, where Max would throw; for Y values 1.5, -2 and 3 it
        /// returns 3, and FindMinY returns -2.
        /// </summary>
        public double? FindMaxY()
        {
            return m_points.Any() ? (double?) m_points.Max(p => p.Y) : null;
        }

        public double? FindMinY()
        {
            return m_points.Any() ? (double?) m_points.Min(p => p.Y) : null;
        }

        public double? FindMaxX()
        {
            return m_points.Any() ? (double?) m_points.Max(p => p.X) : null;
        }

        public double? FindMinX()
        {
            return m_points.Any() ? (double?) m_points.Min(p => p.X) : null;
        }

        public void BeginInit()
        {
            m_isInitializing = true;
        }

        /// <summary>
        /// Raises Modified once on leaving init mode, even if nothing changed inside it.
        /// </summary>
        public void EndInit()
        {
            m_isInitializing = false;
            OnModified();
        }

        public IEnumerator<IFogCrossSectionTablePoint> GetEnumerator()
        {
            return m_points.GetEnumerator();
        }

        IEnumerator<IFogSpecialTablePoint> IEnumerable<IFogSpecialTablePoint>.GetEnumerator()
        {
            // Wraps the typed list so it can be enumerated as the base point interface.
            return m_points.Cast<IFogSpecialTablePoint>().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ITableValuesBatchInserter CreateBatchInserter()
        {
            return new BatchInserter(this);
        }

        /// <summary>
        /// Meant for a using block: Add appends silently, and Dispose raises the single Modified
        /// for the whole batch.
        /// </summary>
        private class BatchInserter : ITableValuesBatchInserter
        {
            private readonly FogCrossSectionTableValues m_parent;

            public BatchInserter(FogCrossSectionTableValues parent)
            {
                m_parent = parent;
            }

            /// <summary>
            /// The cast throws InvalidCastException for points that are not cross-section table
            /// points.
            /// </summary>
            public void Add(IFogSpecialTablePoint value)
            {
                m_parent.AddValueOnly((IFogCrossSectionTablePoint) value);
            }

            public void Dispose()
            {
                m_parent.OnModified();
            }
        }
    }
}
