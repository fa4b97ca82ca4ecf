/*
 * Ordered collection of table points of one concrete type that raises Modified whenever its
 * contents change. Each point it adds is passed through the formatter's CloneAndFormat first, and
 * the stored result is subscribed to, so edits to stored points also raise Modified. BeginInit and
 * EndInit hold back these events during setup, and the batch inserter adds many points while
 * raising the event only once, on Dispose. Non-generic ITableValues callers reach the same list
 * through the explicit members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    public abstract class FogSpecialTableValues<T> : IFogSpecialTableValues<T> where T: IFogSpecialTablePoint {
        /// <summary>
        /// Every added point is formatted with this formatter, so it must be supplied.
        /// </summary>
        protected FogSpecialTableValues(IFogDoubleFormater formater) {
            if (formater == null) {
                throw new ArgumentNullException("formater");
            }
            m_formater = formater;
        }

        public event EventHandler Modified;

        /// <summary>
        /// Does nothing between BeginInit and EndInit.
        /// </summary>
        public void OnModified() {
            if (m_isInitializing) {
                return;
            }
            if (Modified != null) {
                Modified(this, EventArgs.Empty);
            }
        }

        protected T TablePointPrototype { get; set; }

        public int PointCount { get { return m_values.Count; } }

        /// <summary>
        /// TablePointPrototype must be set first, or this throws NullReferenceException.
        /// </summary>
        public T CreateNewValue() {
            return (T)TablePointPrototype.Clone();
        }

        public T this[int index] {
            get {return GetValue(index); }
        }

        /// <summary>
        /// Stores the object returned by CloneAndFormat, not the argument, so the caller must read
        /// it back by index to get the stored point.
        /// </summary>
        public void AddValue(T value) {
            AddValueOnly(value);
            OnModified();
        }
        
        private void AddValueOnly(T value) {
            m_values.Add(PrepareAndRegisterNewPoint(value));
        }
        
        /// <summary>
        /// An index equal to the count appends, so with 3 points index 3 adds a fourth point and
        /// index 4 throws. A negative index is rejected by List.Insert.
        /// </summary>
        public void InsertValue(int index, T value) {
            if (index < m_values.Count) {
                m_values.Insert(index, PrepareAndRegisterNewPoint(value));
                OnModified();
            } else if (index == m_values.Count) {
                AddValue(value);
            } else {
                throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// The handler is removed before the point leaves the list, so a removed point can no
        /// longer raise Modified.
        /// </summary>
        public void RemoveValue(int index) {
            UnregisterPointToDelete(index);
            m_values.RemoveAt(index);
            OnModified();
        }

        private T PrepareAndRegisterNewPoint(IFogSpecialTablePoint value) {
            value = CloneAndConvertToValid((T)value);
            value.Changed += OnTablePointChanged;
            return (T)value;
        }

        private void UnregisterPointToDelete(int index) {
            m_values[index].Changed -= OnTablePointChanged;
        }

        private void OnTablePointChanged(object sender, EventArgs e) {
            OnModified();
        }

        public T GetValue(int index) {
            return m_values[index];
        }

        /// <summary>
        /// Removes every point's handler, but unlike RemoveValue it raises no Modified event.
        /// </summary>
        public void Clear() {
            for (int i = 0; i < m_values.Count; i++) {
                UnregisterPointToDelete(i);
            }
            m_values.Clear();
        }

        private T CloneAndConvertToValid(T value) {
            return (T)value.CloneAndFormat(m_formater);
        }

        IEnumerator IEnumerable.GetEnumerator() {return GetEnumerator(); }

        #region ITableValues implementation

        IFogSpecialTablePoint ITableValues.CreateNewValue() {
            return CreateNewValue();
        }

        /// <summary>
        /// Rejects points of another type with ArgumentException before inserting.
        /// </summary>
        void ITableValues.InsertValue(int index, IFogSpecialTablePoint point) {
            if (!(point is T)) {
                throw new ArgumentException("This collection supports only specific subtype of IFogSpecialTablePoint", "point");
            }
            InsertValue(index, (T)point);
        }

        /// <summary>
        /// Here a point of another type throws InvalidCastException from the cast.
        /// </summary>
        void ITableValues.AddValue(IFogSpecialTablePoint value) {
            AddValue((T)value);
        }

        IFogSpecialTablePoint ITableValues.GetValue(int index) {
            return GetValue(index);
        }

        IFogSpecialTablePoint ITableValues.this[int index] {
            get { return this[index]; }
        }

        public IEnumerator<IFogSpecialTablePoint> GetEnumerator() {
            return m_values.Cast<IFogSpecialTablePoint>().GetEnumerator();
        }

        #region ISupportInitialize implementation

        private bool m_isInitializing;

        public void BeginInit() {
            m_isInitializing = true;
        }

        /// <summary>
        /// Raises Modified once, even when nothing changed during initialization.
        /// </summary>
        public void EndInit() {
            m_isInitializing = false;
            OnModified();
        }
        #endregion
        #endregion

        #region ITableValues<T> implementation

        /// <summary>
        /// Intended for a using block. Each Add skips the event, but the points are still formatted
        /// and subscribed, and disposing raises Modified once.
        /// </summary>
        public ITableValuesBatchInserter CreateBatchInserter()  {
            return new BatchInserter(this);
        }

        #region Nested type: BatchInserter

        private class BatchInserter : ITableValuesBatchInserter {
            private readonly FogSpecialTableValues<T> m_parent;

            public BatchInserter(FogSpecialTableValues<T> parent) {
                m_parent = parent;
            }

            public void Add(IFogSpecialTablePoint value) {
                m_parent.AddValueOnly((T)value);
            }

            public void Dispose() {
                m_parent.OnModified();
            }
        }

        #endregion
        #endregion

        private readonly IFogDoubleFormater m_formater;
        private readonly List<T> m_values = new List<T>();
    }
}
