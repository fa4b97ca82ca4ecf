using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project
{
    /// <summary>
    /// Base class for all fog time series objects.
    /// </summary>
    public abstract class FOGBaseTimeSeries : IFogTimeSeries
    {
        #region publics
        /// <summary>
        /// Plain second counts; the duration and day helpers work in seconds.
        /// </summary>
        public const int SECONDS_PER_MINUTE = 60;
        public const int SECONDS_PER_HOUR = 3600;
        public const int SECONDS_PER_DAY = 86400;
        public const int SECONDS_PER_WEEK = 604800;
        #endregion

        #region privates
        // members of this class
        protected IFOGSpecificObjectType m_typeObject;

        #region privates for data
        IFOGTable4TimeSeries m_table;
        #endregion

        #region privates for status
        private string m_id = "";
        private string m_guid = "";
        private string m_description = "";
        protected bool m_isRowDeleted;
        protected bool m_isUpdated;
        #endregion

        #region privates for additional/dependent properties
        /// <summary>
        /// A new series defaults to a one-hour step.
        /// </summary>
        protected double m_timeStep = SECONDS_PER_HOUR;
        protected double m_timeDuration;
        #endregion
        #endregion

        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeObject"></param>
        public FOGBaseTimeSeries(IFOGSpecificObjectType typeObject)
        {
            // A new object has not been stored yet, so it is marked for insertion.
            this.IsRowAdded = true;

            m_typeObject = typeObject;
            // MakeConverter is virtual and is called from the constructor, so overrides run before
            // derived constructors and must not depend on their fields.
            m_converter = MakeConverter();
            m_table = new FOGTable4TimeSeries(m_converter);
            // Every series starts with one row of value 1, and the delete methods keep that
            // minimum. GetNextTime sees no rows at this point and returns 0.
            this.Add(1);
        }

        #region abstract methods
        protected abstract IFogTimeInfoConverter MakeConverter();
        protected abstract double GetNextTime();
        #endregion
        #endregion

        #region properties

        #region abstract props
        #endregion

        #region IFOGTimeSeries Members
        /// <summary>
        /// Specifies the time step of the table
        /// </summary>
        public double TimeStep
        {
            get { return m_timeStep; }
            set 
            {
                // Negative steps are clamped to 0; callers that use the step treat 0 as one hour.
                if (value < 0)
                    value = 0;

                if (m_timeStep != value)
                {
                    m_timeStep = value;
                    this.IsUpdated = true;
                }
            }
        }

        /// <summary>
        /// Specifies the time duration
        /// </summary>
        public double TimeDuration
        {
            get { return m_timeDuration; }
            set 
            {
                if (m_timeDuration != value)
                {
                    m_timeDuration = value;
                    this.IsUpdated = true;
                }
            }
        }

        /// <summary>
        /// Defines the object id in the table
        /// </summary>
        public int OID { get; set; }

        /// <summary>
        /// Defines the column in the FOG_TimeSeries tables.
        /// </summary>
        public string ID
        {
            get { return m_id; }
            set
            {
                if (m_id != value)
                {
                    m_id = value;
                    m_isUpdated = true;
                }
            }
        }

        /// <summary>
        /// Defines the column in the FOG_TimeSeries tables.
        /// </summary>
        public string GUID
        {
            get { return m_guid; }
            set
            {
                if (m_guid != value)
                {
                    m_guid = value;
                    m_isUpdated = true;
                }
            }
        }

        /// <summary>
        /// Defines the column in the FOG_TimeSeries tables.
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set
            {
                if (m_description != value)
                {
                    m_description = value;
                    m_isUpdated = true;
                }
            }
        }

        /// <summary>
        /// Defines the column in the FOG_TimeSeries tables.
        /// </summary>
        public virtual short Type
        {
            get 
            {
                return this.TypeObject.ID;
            }
            set 
            {
                if (m_typeObject != null)
                {
                    if (m_typeObject.ID != value)
                    {
                        m_typeObject.ID = value;
                        m_isUpdated = true;
                        // Changing the type can switch between day and other editing modes, which
                        // changes how the duration is computed.
                        RecalculateDuration();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the type object ro the time series
        /// This property is normaly E/R from the table item, so is't not possible to assign a value only to get one.
        /// </summary>
        public IFOGSpecificObjectType TypeObject
        {
            get { return m_typeObject; }
        }

        protected IFogTimeInfoConverter m_converter;
        public virtual IFogTimeInfoConverter Converter { get { return m_converter; } }

        /// <summary>
        /// Returns the time series table
        /// </summary>
        public virtual IFOGTable4TimeSeries Table
        {
            get
            {
                return m_table;
            }
            set
            {
                m_table = value;
                this.IsUpdated = true;
            }
        }

        /// <summary>
        /// Returns a set of tabulated data, which are displayed in the time series chart
        /// </summary>
        public virtual IFOGSetOfTabData2D SetOfTabData2D
        {
            get 
            {
                return GetEmptySetOfTabData2D();
            }
        }

        #region implementations
        public IFOGSetOfTabData2D GetEmptySetOfTabData2D()
        {
            return new FOGSetOfTabData2D();
        }

        public IFOGLineSetting LineSetting
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Indicates whether this feature is added and has not been serialized.
        /// </summary>
        /// <remarks>Use this property to decide whether an INSERT or an UPDATE statement should be generated for this object.</remarks>
        public bool IsRowAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether this feature is updated and has not been serialized.
        /// </summary>
        /// <remarks>Use this property to decide whether or not an UPDATE statement should be generated.</remarks>
        public bool IsUpdated
        {
            get
            {
                // Edits to the table mark the series dirty even when m_isUpdated is false.
                return m_isUpdated || m_table.IsUpdated;
            }

            set
            {
                m_isUpdated = value;
            }
        }

        /// <summary>
        /// Indicates whether this feature has been removed, but has not been removed from.
        /// the data store.
        /// </summary>
        /// <remarks>Use this property to decide whether or not a DELETE statement should be generated.</remarks>
        public bool IsDeleted
        {
            get
            {
                return m_isRowDeleted;
            }

            set
            {
                m_isRowDeleted = value;
                // A deleted object must generate only a DELETE, so pending insert and update flags
                // are cleared, including the table's own flag.
                if (m_isRowDeleted == true)
                {
                    this.IsRowAdded = false;
                    m_isUpdated = false;
                    m_table.IsUpdated = false;
                }
            }
        }

        #endregion
        #endregion

        #region interpreting methods
        /// <summary>
        /// Returns true if the table is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return !(this.Count > 0);
            }
        }

        /// <summary>
        /// Returns the amount of table entries
        /// </summary>
        public int Count
        {
            get
            {
                return m_table.RowCount;
            }
        }

        /// <summary>
        /// Checks the number of Time series ordered.
        /// </summary>
        /// <returns></returns>
        public bool IsTimeLineOrdered()
        {
            try
            {
                var lastValue = double.MinValue;
                for (int i = 0; i < Count; i++)
                {
                    var currentValue = GetTimeInSeconds(i);
                    if (lastValue > currentValue)
                    {
                        return false;
                    }
                    lastValue = currentValue;
                }
                return true;
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// Returns the day of the given row index.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public virtual int GetDay(int rowIndex)
        {
            double maxTime = 0;
            double minTime = 0;
            GetMaxAndMinTimes(out maxTime, out minTime);
            // Days count from the first row's time, not from time zero, e.g. first row 3600 and
            // row at 90000 gives day 0.
            return TimeSpan.FromSeconds(m_table.GetTimeInSeconds(rowIndex) - minTime).Days;
        }

        /// <summary>
        /// Returns the first row index of the given day or -1 if day is out of range.
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <returns></returns>
        public int GetFirstIndexOfDay(int dayIndex)
        {
            // Each GetDay call rereads min/max, so this loop is linear in rows with constant work
            // per call.
            for (int i = 0; i < Count; i++)
                if (GetDay(i) == dayIndex)
                    return i;
            return -1;
        }

        /// <summary>
        /// Returns the time value of the table in seconds as double.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public double GetTimeInSeconds(int rowIndex)
        {
            return m_table.GetTimeInSeconds(rowIndex);
        }

        /// <summary>
        /// Returns the data of the table at the given row.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public double GetDataValue(int rowIndex)
        {
            return m_table.GetData(rowIndex, 0);
        }

        /// <summary>
        /// Assigns time to a given row in the table.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="timeAsString"></param>
        /// <returns></returns>
        public bool SetTimeAsString(int rowIndex, string timeAsString)
        {
            // SetTime already recalculates the duration, so the second recalculation repeats the
            // same work.
            SetTime(rowIndex, GetTimeInSecodsFromString(timeAsString));
            RecalculateDuration();
            return true;
        }

        /// <summary>
        /// Assigns time to a given row in the table.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="timeInSeconds"></param>
        /// <returns></returns>
        public bool SetTime(int rowIndex, double timeInSeconds)
        {
            m_table.SetTime(rowIndex, timeInSeconds);
            RecalculateDuration();
            return true;
        }

        /// <summary>
        /// Assigns data to a given row in the table.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        public bool SetDataValue(int rowIndex, double dataValue)
        {
            m_table.SetData(rowIndex, 0, dataValue);
            return true;
        }

        /// <summary>
        /// Adds a new row to the end of the table. The value will be default. Beaware of the fact, that the time can break the schedule ordering!
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {
            return Add(1);
        }

        /// <summary>
        /// Adds a new day with default values to the table.
        /// </summary>
        /// <returns></returns>
        public bool AddDay()
        {
            // The day starts one step after the current last row.
            double startTime = GetNextTime();
            var timeArray = GenerateDay(startTime);
            foreach (double time in timeArray)
            {
                Add(time, 1);
            }
            return true;
        }

        /// <summary>
        /// Adds a new row to the end of the table. The time and value will be given.
        /// </summary>
        /// <param name="timeInSeconds"></param>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        public bool Add(double timeInSeconds, double dataValue)
        {
            try
            {
                m_table.Add(timeInSeconds, dataValue);
                this.IsUpdated = true;
                RecalculateDuration();
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Adds a new row to the end of the table. The value will be given, time will be calculated.
        /// </summary>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        public bool Add(double dataValue)
        {
            double newTime = GetNextTime();
            return Add(newTime, dataValue);
        }

        /// <summary>
        /// Copy the last time and value pair as new ones with the same time and value difference.
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <returns></returns>
        public bool CopyDay(int dayIndex)
        {
            bool result = false;

            try
            {
                // Despite the name, this is the start time of the new copy (last time plus step).
                // Each copied row keeps its offset from the first row of the source day.
                var timeStep = GetNextTime();
                double currentTime = -1;
                // The row count is taken before the loop, so rows appended here are not copied again.
                var rows = Count;
                for (int i = 0; i < rows; i++)
                {
                    double time = GetTimeInSeconds(i);
                    if (currentTime < 0 && GetDay(i) == dayIndex)
                    {
                        currentTime = time;
                    }
                    if (currentTime >= 0 && GetDay(i) == dayIndex)
                    {
                        Add(time + (timeStep - currentTime), GetDataValue(i));
                    }
                }
                IsUpdated = true;
                result = true;
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Copy the day pattern of the given day into the next day(s).
        /// </summary>
        /// <returns></returns>
        public bool CopyDayFrom(int dayIndex, double startTime, double timeStep)
        {
            bool result = false;

            try
            {
                double time = startTime;
                // The row count is taken before the loop, so rows appended here are not copied again.
                var rows = Count;
                for (int i = 0; i < rows; i++)
                {
                    if (GetDay(i) == dayIndex)
                    {
                        Add(time, GetDataValue(i));
                        time += timeStep;
                    }
                }
                IsUpdated = true;
                result = true;
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Deletes the given row of the table.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public bool DeleteRow(int number)
        {
            try
            {
                m_table.Delete(number);
                // An empty table is refilled with a single default row, so the series never stays
                // empty.
                if (Count<1)
                {
                    this.Add(1);
                }
                else
                {
                    this.RecalculateDuration();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Deletes the given day including the data of the table.
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <returns></returns>
        public bool DeleteDay(int dayIndex)
        {
            try
            {
                int moveIndex = 0;
                // Row count taken before deletion. Kept rows after the day are compacted forward
                // by index.
                var rows = Count;
                for (int i = 0; i < rows; i++)
                {
                    var index = i;
                    var time = GetTimeInSeconds(index);
                    if (GetDay(index) == dayIndex)
                    {
                        // hold the shift back counter 
                        moveIndex++;
                    }
                    else if (moveIndex > 0)
                    {
                        // shift data
                        m_table.SetData(index - moveIndex, 0, GetDataValue(index));
                    }
                }

                // delete overlapping data
                for (int i = rows - moveIndex; i < rows; i++)
                {
                    // Always removes at the same index: each delete shifts the next trailing row
                    // into that slot.
                    m_table.Delete(rows - moveIndex);
                }
                if (Count < 1)
                {
                    this.Add(1);
                }
                else
                {
                    this.RecalculateDuration();
                }

                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Clears the table and adds a default value for the standard first row.
        /// </summary>
        /// <returns></returns>
        public bool Clear()
        {
            // Table.Clear resets the table's min/max; adding a row restores the one-row minimum.
            Table.Clear();
            Add(1);
            return true;
        }

        /// <summary>
        /// Assigns the given value to all table entries within the given day.
        /// This will not change the time.
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        public bool AssignValueToDay(int dayIndex, double dataValue)
        {
            try
            {
                for (int i = 0; i < Count; i++)
                {
                    if (GetDay(i) == dayIndex)
                    {
                        SetDataValue(i, dataValue);
                    }
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Loads the table from the given file.
        /// </summary>
        /// <param name="nameFile"></param>
        /// <returns></returns>
        public bool LoadFrom(string nameFile)
        {
            return false;
        }

        /// <summary>
        /// Saves the table to the given file.
        /// </summary>
        /// <param name="nameFile"></param>
        /// <returns></returns>
        public bool SaveTo(string nameFile)
        {
            return false;
        }

        /// <summary>
        /// Copys the table rows from the given index to the given index.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public string Copy(int from, int to)
        {
            return string.Empty;
        }

        /// <summary>
        /// Pasts a content to the given table position
        /// </summary>
        /// <param name="from"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool PasteTo(int from, string content)
        {
            return false;
        }

        /// <summary>
        /// Replaces the complete content of the table starting from the given row.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool ReplaceTo(int from, string content)
        {
            return false;
        }
        #endregion

        #region protected helper methods
        /// <summary>
        /// Converts the given time string in seconds.
        /// </summary>
        /// <param name="timeAsString"></param>
        /// <returns></returns>
        protected double GetTimeInSecodsFromString(string timeAsString)
        {
            return m_converter.GetTimeInSecodsFromString(timeAsString);
        }

        protected string GetTimeAsStringFromSeconds(double timeInSeconds)
        {
            return m_converter.GetTimeAsStringFromSeconds(timeInSeconds);
        }

        /// <summary>
        /// Generates a full day with the given start time from the type object type of editing.
        /// </summary>
        /// <param name="startTime"></param>
        /// <returns></returns>
        protected virtual double[] GenerateDay(double startTime)
        {
            // Row 0 serves as the day origin for interval series; this throws on an empty table.
            double firstTime = GetTimeInSeconds(0); // first time is used for interval time series to determine the day
            double timeStep = TimeStep <= 0 ? SECONDS_PER_HOUR : TimeStep;
            var result = new List<double>();
            var endTime = startTime + SECONDS_PER_DAY;
            if (m_typeObject.TypeOfEditing != tsEditingType.day) // don't respect interval time series
            {
                double currentTime = startTime;
                while (currentTime < endTime)
                {
                    result.Add(currentTime);
                    currentTime += timeStep;
                }
            }
            else // respect interval time series
            {
                // The day is found from the first generated slot plus one step, and only slots
                // inside that day are kept. This stops a generated day from crossing a day
                // boundary of the interval.
                var dayIndex = TimeSpan.FromSeconds(startTime - firstTime + timeStep).Days;
                for (double currentTime = startTime; currentTime < endTime; currentTime += timeStep)
                {
                    if (TimeSpan.FromSeconds(currentTime - firstTime).Days == dayIndex)
                        result.Add(currentTime);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns the min and max time depending on the time series type.
        /// </summary>
        /// <param name="maxTime"></param>
        /// <param name="minTime"></param>
        protected virtual void GetMaxAndMinTimes(out double maxTime, out double minTime)
        {
            if (Count > 0)
            {
                maxTime = GetTimeInSeconds(Count - 1);
                minTime = GetTimeInSeconds(0);
            }
            else
            {
                // Sentinel values for an empty table; callers check for a negative max.
                maxTime = double.MinValue;
                minTime = double.MaxValue;
            }
        }

        /// <summary>
        /// Returns the maximum value of the duration stored in the object
        /// </summary>
        /// <returns></returns>
        protected double GetMaxTime()
        {
            double maxTime = 0; double minTime = 0;
            GetMaxAndMinTimes(out maxTime, out minTime);
            return maxTime;
        }

        /// <summary>
        /// Recalculates the duration after an deletion, insert or changed start time
        /// </summary>
        protected void RecalculateDuration()
        {
            if (m_table.RowCount > 1)
            {                
                // Span between the cached table borders, independent of row order.
                m_timeDuration = m_table.MaxTime - m_table.MinTime;
            }
            else
            { 
                m_timeDuration = 0;
            }

            if (this.TypeObject.TypeOfEditing == tsEditingType.day)
            {
                // In day editing the last row covers one extra step, e.g. rows 0..82800 with step
                // 3600 give 86400.
                m_timeDuration += this.m_timeStep;
            }
        }

        /// <summary>
        /// Returns a textual representation of this object.
        /// </summary>
        /// <returns>the ID of this object</returns>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(m_id))
                return m_id;
            return "<no name>";
        }
        #endregion
    }
}
