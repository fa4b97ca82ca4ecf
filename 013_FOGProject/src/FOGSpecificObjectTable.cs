/*
 * Holds an object's vertex table as a list of double arrays. Every stored row is brought to
 * ColumnCount by padding with zeros or truncating, and changing ColumnCount resizes the existing
 * rows. Each change sets IsUpdate, which only callers clear.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project
{
    public class FOGSpecificObjectTable : IFOGSpecificObjectTable
    {
        #region Fields

        /// <summary>
        /// Each row is one point: X, Y and, with 3 columns, Z.
        /// </summary>
        protected readonly IList<double[]> m_table = new List<double[]>();
        private int m_columnCount = 2;

        #endregion Fields

        #region Constructors

        public FOGSpecificObjectTable()
        {
        }

        public FOGSpecificObjectTable(int columnCount)
        {
            ColumnCount = columnCount;
        }

        #endregion Constructors

        #region Members

        /// <summary>
        /// Set by every change and never cleared here; owners reset it after loading or saving.
        /// </summary>
        public bool IsUpdate { get; set; }

        public bool IsEmpty => m_table.Count == 0;

        /// <summary>
        /// Copies into a new array of newLength, filling missing entries with 0. Examples: [1, 2]
        /// to length 3 gives [1, 2, 0], and [1, 2, 3] to length 2 gives [1, 2]. When the length
        /// already matches, or the row is null, the same reference comes back, so Add and Set can
        /// store the caller's own array.
        /// </summary>
        protected double[] ResizeArrayWithDefaultFillingIfNecessary(double[] row, int newLength)
        {
            try
            {
                if (row != null && row.Length != newLength)
                {
                    int minLength = Math.Min(row.Length, newLength);
                    int maxLength = newLength;

                    double[] ret = new double[maxLength];
                    for (int i = 0; i < minLength; i++)
                    {
                        ret[i] = row[i];
                    }

                    for (int i = minLength; i < maxLength; i++)
                    {
                        ret[i] = 0;
                    }

                    return ret;
                }

                return row;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Deep copy: each row is copied into a new array. A failure part-way returns the rows
        /// copied so far.
        /// </summary>
        public IFOGSpecificObjectTable Clone()
        {
            FOGSpecificObjectTable ret = new FOGSpecificObjectTable();
            try
            {
                ret.ColumnCount = ColumnCount;
                for (int i = 0; i < RowCount; i++)
                {
                    double[] orig = Get(i);
                    double[] add = new double[ColumnCount];

                    for (int j = 0; j < ColumnCount; j++)
                    {
                        add[j] = orig[j];
                    }

                    ret.Add(add);
                }
            }
            catch { }

            return ret;
        }

        #endregion Members

        #region IFOGSpecificObjectTable members

        public int RowCount => m_table.Count;

        public int ColumnCount
        {
            get
            {
                return m_columnCount;
            }
            // Existing rows are resized right away. This goes through Set, so a non-empty table is
            // marked updated.
            set
            {
                m_columnCount = value;

                for (int i = 0; i < RowCount; i++)
                {
                    Set(i, ResizeArrayWithDefaultFillingIfNecessary(Get(i), value));
                }
            }
        }

        public void Clear()
        {
            // Clearing an empty table leaves IsUpdate unchanged.
            if (!(IsEmpty))
            {
                m_table.Clear();
                IsUpdate = true;
            }
        }

        public double[] this[int index]
        {
            get
            {
                return Get(index);
            }
            set
            {
                // An index out of range appends instead of throwing.
                if (index < 0 || index >= RowCount)
                    Add(value);
                else
                    Set(index, value);
                IsUpdate = true;
            }
        }

        /// <summary>
        /// Returns the stored array itself, or null when the index is out of range.
        /// </summary>
        public double[] Get(int index)
        {
            double[] ret = null;
            try
            {
                if (index >= 0 && index < RowCount)
                    ret = m_table[index];
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Pairs the two chosen columns from each row. If a column index is too large for a row,
        /// the pairs built so far are returned.
        /// </summary>
        public IList<double[]> GetRowValuesForColumns(int index1, int index2)
        {
            IList<double[]> array = new List<double[]>();

            try
            {
                for (int i = 0; i < RowCount; ++i)
                {
                    double[] val = new double[2];
                    double[] row = Get(i);
                    val[0] = row[index1];
                    val[1] = row[index2];

                    array.Add(val);
                }
            }
            catch { }

            return array;
        }

        public IList<double[]> GetRowValuesForFirstColumns()
        {
            return GetRowValuesForColumns(0, 1);
        }

        public void Set(int index, double[] value)
        {
            if (index >= 0 && index < RowCount)
            {
                m_table[index] = ResizeArrayWithDefaultFillingIfNecessary(value, ColumnCount);
                IsUpdate = true;
            }
        }

        /// <summary>
        /// Null or empty arrays are ignored, and nothing is flagged.
        /// </summary>
        public virtual void Add(double[] values)
        {
            if (values != null && values.Length > 0)
            {
                m_table.Add(ResizeArrayWithDefaultFillingIfNecessary(values, ColumnCount));
                IsUpdate = true;
            }
        }

        /// <summary>
        /// Takes the source's column count first, then appends copies of its rows, so later changes
        /// to the source do not reach this table.
        /// </summary>
        public void Add(IFOGSpecificObjectTable table)
        {
            ColumnCount = table.ColumnCount;
            for (int i = 0; i < table.RowCount; i++)
            {
                Add((double[])table.Get(i).Clone());
            }
            IsUpdate = true;
        }

        /// <summary>
        /// An index outside 0..RowCount is swallowed and nothing is inserted.
        /// </summary>
        public virtual void Insert(int index, double[] values)
        {
            try
            {
                if (values != null && values.Length > 0)
                {
                    m_table.Insert(index, ResizeArrayWithDefaultFillingIfNecessary(values, ColumnCount));
                    IsUpdate = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Swaps the row with the one above it; index 0 and out-of-range indexes do nothing.
        /// </summary>
        public virtual void MoveUp(int index)
        {
            if (index > 0 && index < RowCount)
            {
                double[] _tempA = Get(index - 1);
                Set(index - 1, Get(index));
                Set(index, _tempA);

                IsUpdate = true;
            }
        }

        public virtual void MoveDown(int index)
        {
            if (index < RowCount - 1 && index >= 0)
            {
                double[] _tempA = Get(index + 1);
                Set(index + 1, Get(index));
                Set(index, _tempA);

                IsUpdate = true;
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the index is out of range.
        /// </summary>
        public virtual bool Delete(int index)
        {
            try
            {
                m_table.RemoveAt(index);
                IsUpdate = true;
                return true;
            }
            catch { }

            return false;
        }

        public virtual bool Validate() { return true; }

        #endregion IFOGSpecificObjectTable members
    }
}
