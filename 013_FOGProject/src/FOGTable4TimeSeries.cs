using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Implementation of the table facet for time series.
    /// This is the container for all data of a time series.
    /// </summary>
    internal class FOGTable4TimeSeries : IFOGTable4TimeSeries
    {
        #region publics
        #endregion

        #region privates
        /// <summary>
        /// Rows are parallel lists: index i in m_values belongs to index i in m_timeInSeconds.
        /// </summary>
        private List<double[]> m_values = new List<double[]>();
        private List<double> m_timeInSeconds = new List<double>();
        // get max and min values once, becuase it will be every time asked
        private double m_maxTime = double.MinValue;
        private double m_minTime = double.MaxValue;
        private int m_dataColumnCount;
        #endregion

        #region methods
        public FOGTable4TimeSeries( IFogTimeInfoConverter converter)
            :this(converter,1)
        {}

        public FOGTable4TimeSeries(IFogTimeInfoConverter converter, int amountOfDataColumns)
        {
            this.DataColumnCount = amountOfDataColumns;
            Converter = converter;
        }

        /// <summary>
        /// Adds a time-value entity to the table.
        /// Returns the row number of the added time-value.
        /// </summary>
        /// <param name="timeInSeconds"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public int Add(double timeInSeconds, double[] values)
        {
            m_timeInSeconds.Add(timeInSeconds);
            m_values.Add(AdjustArrayLengthToRequired(values, m_dataColumnCount));
            // Borders are only widened here; removals and time changes narrow them through
            // OptionalBorderRefresh.
            m_maxTime = Math.Max(m_maxTime, timeInSeconds);
            m_minTime = Math.Min(m_minTime, timeInSeconds);
            return m_timeInSeconds.Count - 1;
        }

        /// <summary>
        /// Adds a time-value entity to the table.
        /// Returns the row number of the added time-value.
        /// </summary>
        /// <param name="timeInSeconds"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(double timeInSeconds, double value)
        {
            // The new row is padded or truncated to DataColumnCount like any added row.
            return Add(timeInSeconds, new double[] { value });
        }
        #endregion

        #region properties
        public int DataColumnCount
        {
            get
            {
                return m_dataColumnCount;
            }
            set
            {
                m_dataColumnCount = value;
                // Resizes every existing row, padding with zeros or truncating, so that all rows
                // match the column count.
                for (int i = 0; i < m_values.Count; i++)
                {
                    SetData(i, AdjustArrayLengthToRequired(m_values[i], m_dataColumnCount));
                }
            }
        }
        #endregion

        #region IFOGTable4TimeSeries Members
        /// <summary>
        /// Returns the amount of row within this facet
        /// </summary>
        public int RowCount
        {
            get
            {
                return m_timeInSeconds.Count;
            }
        }

        #region access for data
        /// <summary>
        /// Returns all data values of the given row.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public double[] GetData(int rowIndex)
        {
            return m_values[rowIndex];
        }

        public object[] GetTimeAsStringAndData(int rowIndex)
        {
            // The result is sized to DataColumnCount, but the copy loops over the row length, so a
            // longer row overflows the array.
            object[] result = new object[DataColumnCount + 1];
            double[] data = GetData(rowIndex);
            result[0] = GetTime(rowIndex);
            for (int i = 0; i < data.Length; i++)
            {
                result[i + 1] = data[i];
            }
            return result;
        }

        public double[] GetTimeInSecondsAndData(int rowIndex)
        {
            double[] result = new double[DataColumnCount + 1];
            double[] data = GetData(rowIndex);
            result[0] = GetTimeInSeconds(rowIndex);
            for (int i = 0; i < data.Length; i++)
            {
                result[i + 1] = data[i];
            }
            return result;
        }

        /// <summary>
        /// Returns the value of the given table cell.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public double GetData(int rowIndex, int columnIndex)
        {
            return m_values[rowIndex][columnIndex];
        }

        /// <summary>
        /// Returns the time of the given row.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public string GetTime(int rowIndex)
        {
            return Converter.GetTimeAsStringFromSeconds(this.GetTimeInSeconds(rowIndex));
        }

        /// <summary>
        /// Returns the time of the given table row.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public double GetTimeInSeconds(int rowIndex)
        {
            return m_timeInSeconds[rowIndex];
        }

        /// <summary>
        /// Sets the data value for the given row.
        /// </summary>
        /// <param name="data"></param>
        public void SetData(int rowIndex, double[] data)
        {
            // Indexes out of range are ignored silently instead of throwing.
            if (rowIndex < this.RowCount && rowIndex >= 0)
            {
                m_values[rowIndex] = data;
            }
        }

        /// <summary>
        /// Sets the data value for the given row.
        /// </summary>
        public void SetData(int rowIndex, int dataColumnIndex, double value)
        {
            if (rowIndex < this.RowCount && rowIndex >= 0)
            {
                m_values[rowIndex][dataColumnIndex] = value;
            }
        }

        /// <summary>
        /// Assigns time within the given time stump.
        /// </summary>
        /// <param name="timeInSeconds"></param>
        public void SetTime(int rowIndex, double timeInSeconds)
        {
            // A time outside the current borders widens them; if the old time was a border, the
            // borders are rescanned first.
            if (rowIndex < this.RowCount && rowIndex >= 0 && m_timeInSeconds[rowIndex]!= timeInSeconds)
            {
                var oldValue = m_timeInSeconds[rowIndex];
                m_timeInSeconds[rowIndex] = timeInSeconds;
                OptionalBorderRefresh(oldValue);
                m_maxTime = Math.Max(m_maxTime, timeInSeconds);
                m_minTime = Math.Min(m_minTime, timeInSeconds);
            }
        }
        #endregion

        #region methods to manipulate rows
        /// <summary>
        /// Moves the given row from its original position upwards.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool MoveUp(int rowIndex)
        {
            var result = false;
            if (rowIndex > 0 && rowIndex <= this.RowCount - 1)
            {
                // Only data arrays are swapped. Times stay in place, so a row takes its
                // neighbour's time slot.
                var dataBackup = this.GetData(rowIndex - 1);

                this.SetData(rowIndex - 1, this.GetData(rowIndex));
                this.SetData(rowIndex, dataBackup);

                IsUpdated = true;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Moves the given row from its original position downwards.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool MoveDown(int rowIndex)
        {
            var result = false;
            if (rowIndex < this.RowCount - 1 && rowIndex >= 0)
            {
                var dataBackup = this.GetData(rowIndex + 1);

                this.SetData(rowIndex + 1, this.GetData(rowIndex));
                this.SetData(rowIndex, dataBackup);

                IsUpdated = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Deletes the given row from the table.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool Delete(int rowIndex)
        {
            var result = false;
            try
            {
                // Reading the old time first makes an invalid index throw; the exception is caught
                // and the method returns false.
                var oldValue = m_timeInSeconds[rowIndex];
                m_values.RemoveAt(rowIndex);
                m_timeInSeconds.RemoveAt(rowIndex);
                // Rescans a border only if the removed time was that border, which keeps common
                // deletes cheap.
                OptionalBorderRefresh(oldValue);
                IsUpdated = true;

                result = true;
            }
            catch (Exception) { }
            return result;
        }
        #endregion
        public IFogTimeInfoConverter Converter
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns true, if the table has no rows inside.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this.RowCount <= 0;
            }
        }

        /// <summary>
        /// Clears the complete table.
        /// </summary>
        public void Clear()
        {
            m_values.Clear();
            m_timeInSeconds.Clear();
            // get max and min values once, becuase it will be every time asked
            m_maxTime = double.MinValue;
            m_minTime = double.MaxValue;
            IsUpdated = true;
        }

        public bool IsUpdated { get; set; }
        #region internal data borders
        public double MaxTime
        {
            get { return m_maxTime; }
        }

        public double MinTime
        {
            get { return m_minTime; }
        }
        #endregion

        #region management of data borders
        private void RefreshMaxTime()
        {
            m_maxTime = double.MinValue;
            for (int i = 0; i < m_timeInSeconds.Count; i++)
            {
                m_maxTime = Math.Max(m_maxTime, m_timeInSeconds[i]);
            }
        }
        private void RefreshMinTime()
        {
            m_minTime = double.MaxValue;
            for (int i = 0; i < m_timeInSeconds.Count; i++)
            {
                m_minTime = Math.Min(m_minTime, m_timeInSeconds[i]);
            }
        }
        private void OptionalBorderRefresh(double oldValue)
        {
            // Exact comparison is enough because the borders are copies of stored values.
            if (oldValue == m_maxTime)
            { // refresh max border
                RefreshMaxTime();
            }
            if (oldValue == m_minTime)
            { // refresh min border
                RefreshMinTime();
            }
        }
        private double[] AdjustArrayLengthToRequired(double[] inputValues, int requiredLength)
        {
            try
            {
                if (inputValues != null)
                {
                    if (inputValues.Length != requiredLength)
                    {
                        // adjust the input values
                        int baseDataLength;
                        // Existing values are kept up to the new length, and any remaining slots
                        // are zero.
                        baseDataLength = Math.Min(inputValues.GetLength(0), requiredLength);
                        double[] result = new double[requiredLength];
                        for (int i = 0; i < baseDataLength; i++)
                        {
                            result[i] = inputValues[i];
                        }
                        for (int i = baseDataLength; i < requiredLength; i++)
                        {
                            result[i] = 0;
                        }

                        return result;
                    }
                    else
                    {
                        return inputValues;
                    }
                }
                return inputValues;
            }
            catch { }
            return null;
        }
        #endregion
        #endregion
    }
}
