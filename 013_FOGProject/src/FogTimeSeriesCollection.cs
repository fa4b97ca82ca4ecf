/*
 * Keeps an in-memory set of time series keyed by OID and synchronises it with the "TimeSeriesSet"
 * geodatabase feature class. Load fills the dictionary from the feature class; edits only set
 * flags on each object (IsRowAdded, IsUpdated, IsDeleted); Save then writes pending deletions,
 * updates and inserts through cursors and raises Changed. Each series is stored as a multipoint
 * shape with time in seconds in X and the value in Y, plus ID, Type, GUID, Description, TimeStep
 * and TimeDuration fields. New objects get a random temporary OID, which Insert replaces with the
 * OID the geodatabase assigns. Subclasses supply the concrete series through CreateTimeSeries and
 * can refresh simulation timing in GetSimulationTimeParameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project {

	/// <summary>
	/// Abstract: a subclass must implement CreateTimeSeries, which both Add and Load use to build
	/// each object.
	/// </summary>
	public abstract class FogTimeSeriesCollection : IFOGTimeSeriesSet, IFOGSpecificObjectTypedCollection<IFogTimeSeries> {

        /// <summary>
        /// Owning project; Load, Save, Insert and the geometry helpers look up the "TimeSeriesSet"
        /// element through its Structure.
        /// </summary>
        protected IFogProject m_project;
        /// <summary>
        /// Type descriptor; its Default supplies the type for Add() and for rows whose Type field
        /// is null during Load.
        /// </summary>
        protected IFOGSpecificObjectType m_typeObject;
        /// <summary>
        /// Коллекция тайм серий: ключ oid.
        /// </summary>
        protected Dictionary<int, IFogTimeSeries> m_objects;
        /// <summary>
        /// Cached simulation duration, returned after GetSimulationTimeParameter has had a chance
        /// to refresh it.
        /// </summary>
        protected double m_simulationDuration;
        /// <summary>
        /// Cached simulation time step, also copied into the TimeStep of each series created by
        /// Add(short).
        /// </summary>
        protected double m_simulationTimeStep;
        /// <summary>
        /// Cache of names from GetFreeNames; a name is set to null in the list once it has been
        /// handed out, so it is not returned twice.
        /// </summary>
        private IList<String> m_generatedNames;
        /// <summary>
        /// Created at the start of each Save; Delete and Update feed it removed and renamed IDs so
        /// that foreign references can be updated once at the end.
        /// </summary>
        private ForeignReferencesUpdater<string> m_refUpdater;

        /// <summary>
        /// Factory for a blank series of the concrete subclass type; callers then fill in its
        /// identity and data.
        /// </summary>
        protected abstract IFogTimeSeries CreateTimeSeries();

        /// <summary>
        /// The collection starts empty; call Load to fill it from the geodatabase.
        /// </summary>
        protected FogTimeSeriesCollection(IFogProject project) {
            m_project = project;
            m_typeObject = new FOGBaseSpecificObjectType();
            m_objects = new Dictionary<int, IFogTimeSeries>();
        }

		#region implementation of interface IFOGTimeSeriesSet

		/// <summary>
		/// Returns the OID of the first non-deleted series of the given type in dictionary
		/// enumeration order, or -1 if there is none.
		/// </summary>
		public int FindFirstOIDByType(short type) {
            foreach (IFogTimeSeries ts in GetItems(type))
                return ts.OID;
            return -1;
        }

		#endregion

		/// <summary>
		/// Simulation time step; values below zero are clamped to 0.
		/// </summary>
		public double TimeStepSimulation {
			get {
				// Virtual hook that lets a subclass refresh the cached field before it is read; it
				// does nothing in this class.
				GetSimulationTimeParameter();
				return m_simulationTimeStep;
			}
			set {
				if(value < 0)
					value = 0;
				// The pattern series are adjusted only when the value actually changes. The
				// comparison uses the cached field without refreshing it first.
				if(m_simulationTimeStep != value) {
					m_simulationTimeStep = value;
					// Only interval series that are edited as coefficients are told about the new
					// step; all other series keep their own TimeStep.
					foreach(IFogTimeSeries ts in GetItems())
						if(ts.TypeObject.TypeOfEditing == tsEditingType.asCoefficient //условие, что ряд времени типа шаблон
							&& ts is IFOGIntervalTimeSeries)
							((IFOGIntervalTimeSeries) ts).ReduceStepPattern(value);
				}
			}
		}

		/// <summary>
		/// Simulation duration; it follows the same clamp-and-propagate rules as
		/// TimeStepSimulation, but calls ReduceDurationPattern.
		/// </summary>
		public double TimeDurationSimulation {
			get {
				GetSimulationTimeParameter();
				return m_simulationDuration;
			}
			set {
				if(value < 0)
					value = 0;
				if(m_simulationDuration != value) {
					m_simulationDuration = value;
					foreach(IFogTimeSeries ts in GetItems())
						if(ts.TypeObject.TypeOfEditing == tsEditingType.asCoefficient //условие, что ряд времени типа шаблон
						   && ts is IFOGIntervalTimeSeries)
							((IFOGIntervalTimeSeries) ts).ReduceDurationPattern(value);
				}
			}
		}

		/// <summary>
		/// Copies the given list into a new array and returns null for a null list; subclasses may
		/// override this to filter the list.
		/// </summary>
		public virtual IFogTimeSeries[] GetSpecialTimeSeries(IList<IFogTimeSeries> seriesList) {
			if(seriesList != null) {
				IFogTimeSeries[] tsa = new IFogTimeSeries[seriesList.Count];
				seriesList.CopyTo(tsa, 0);
				return tsa;
			}
			return null;
		}

		/// <summary>
		/// Base hook that always returns null; a subclass may override it to produce a series from
		/// an origin series and a calibrating series.
		/// </summary>
		public virtual IFogTimeSeries Generate(IFogTimeSeries originSeries, IFogTimeSeries calibratingSeries, fogTimeSeriesGeneratingMode mode) {
			return null;
		}

		/// <summary>
		/// Base hook that does nothing; a subclass may override it.
		/// </summary>
		public virtual void StoreTimeSerie(IFogTimeSeries timeSerie) {
		}

		public IFOGSetOfTabData2D GetEmptySetOfTabData2D() {
			return new FOGSetOfTabData2D();
		}

		/// <summary>
		/// Builds a new pending series: a fresh GUID, a random temporary OID, a generated free ID,
		/// the current simulation step and the given type. It is not written to the geodatabase
		/// until Save runs.
		/// </summary>
		public int Add(short type) {
            IFogTimeSeries ts = CreateTimeSeries();

            ts.GUID = CommonUtils.CreateGUID();
            ts.OID = GetNewRandomNumber();
            ts.ID = GenerateTimeSeriesID(type);

            //заполнение параметров объекта по умолчанию
            ts.TimeStep = TimeStepSimulation;

            ts.Type = type;

            // Add(obj) picks a different OID if this one is already taken, marks the object
            // IsRowAdded and returns the OID under which it is stored.
            return Add(ts);
        }

        #region Implementation of IFOGSpecificObjectCollection

        public event SpecificObjectChanged Changed;

        /// <summary>
        /// Имеются ли в коллекции изменения
        /// </summary>
        public bool IsAdd {
            // True if any series is waiting to be inserted, meaning it was added and not deleted
            // since then.
            get {
                foreach (IFogTimeSeries ts in m_objects.Values) {
                    if (ts.IsRowAdded && !ts.IsDeleted) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Имеются ли в коллекции изменения
        /// </summary>
        public bool IsUpdate {
            // Rows that are still pending insertion are left out, because Insert writes all their
            // fields anyway; this keeps the update and insert sets apart.
            get {
                foreach (IFogTimeSeries ts in m_objects.Values) {
                    if (ts.IsUpdated && !ts.IsDeleted && !ts.IsRowAdded) {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Имеются ли в коллекции изменения
        /// </summary>
        public bool IsDelete {
            // Counts added-then-deleted objects too, so Save still runs Delete to remove them from
            // memory.
            get {
                foreach (IFogTimeSeries ts in m_objects.Values) {
                    if (ts.IsDeleted) {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Имеются ли в коллекции изменения
        /// </summary>
        public bool IsExistChanges {
            // Save uses this, or the three flags on their own, to decide which write passes are
            // needed.
            get { return IsAdd || IsUpdate || IsDelete; }
        }

        /// <summary>
        /// Количество объектов в коллекции
        /// </summary>
        public int Count {
            // Count includes objects that are only marked deleted and have not been saved yet,
            // unlike GetItems.
            get { return m_objects.Count; }
        }

        /// <summary>
        /// Получить все объекты
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IFogTimeSeries> GetItems() {
            // Lazily yields the objects that are not marked deleted. A caller that changes
            // m_objects while enumerating will break the enumeration.
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (!ts.IsDeleted) {
                    yield return ts;
                }
            }
        }
        /// <summary>
        /// Получить все объекты конкретного типа
        /// </summary>
        /// <param name="type">тип объектов</param>
        /// <returns></returns>
        public IEnumerable<IFogTimeSeries> GetItems(short type) {
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (!ts.IsDeleted && ts.Type == type) {
                    yield return ts;
                }
            }
        }

        /// <summary>
        /// Получить словарь идентификаторов тайм серий и их имен.
        /// Ключам является oid тайм серии.
        /// </summary>
        /// <returns></returns>
        public IDictionary<int, string> GetListNames() {
            // Maps OID to each series' ToString text; deleted series are left out.
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (IFogTimeSeries fld in GetItems()) {
                names[fld.OID] = fld.ToString();
            }
            return names;
        }

        public IEnumerable<string> GetExistingIds() {
            // The set compares case-insensitively, so "A1" and "a1" count as one ID; null and
            // empty IDs are skipped.
            HashSet<string> existingIds = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            // We need to look in FC too, because table may be not loaded.
            if (m_project == null) {
                throw new Exception("Project is null");
            }
            IFogElement timeSeriesElement = m_project.Structure["TimeSeriesSet"];
            if (timeSeriesElement == null) {
                throw new Exception("Time series element is null");
            }
            int idFieldIndex = timeSeriesElement.Fields.FindESRIIndex("ID");
            if (idFieldIndex < 0) {
                throw new Exception("Time serie id field is not found");
            }
            // Reads every feature of the feature class, so IDs that are saved but not loaded into
            // memory are also reserved.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(timeSeriesElement.ESRIFeatureClass, null, true)) {
                foreach (IFeature feature in cursor.Features) {
                    string id = GdbUtils.GetRowValue(feature, idFieldIndex) as string;
                    if (!String.IsNullOrEmpty(id) && !existingIds.Contains(id)) {
                        existingIds.Add(id);
                    }
                }
            }

            return existingIds;
        }

        /// <summary>
        /// Получить словарь идентификаторов тайм серий и их имен.
        /// Cловарь содержит только те тайм серии, которые имеют указанный тип.
        /// Ключам является oid тайм серии.
        /// </summary>
        /// <param name="type">необходимый тип тайм серии</param>
        /// <returns></returns>
        public IDictionary<int, string> GetNamesForType(short type) {
            // Same as GetListNames, but only for series of the requested type.
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (IFogTimeSeries fld in GetItems(type)) {
                names[fld.OID] = fld.ToString();
            }
            return names;
        }

        public IFOGSpecificObjectType TypeObject {
            get { return m_typeObject; }
        }

        /// <summary>
        /// Проверка существования объекта с идентификатором OID
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        public bool IsExistOID(int oid) {
            // Checks the dictionary directly, so OIDs of deleted but unsaved objects still count
            // as taken.
            return m_objects.ContainsKey(oid);
        }
        /// <summary>
        /// Проверка существования объекта с идентификатором ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExistID(string id) {
            // A linear scan that compares IDs exactly (case-sensitive) and includes deleted but
            // unsaved objects.
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (ts.ID == id) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Проверка существования объекта с идентификатором ID, но различным OID
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExistAnotherID(int oid, string id) {
            // True when some other object, with a different OID, already uses this ID; this is
            // useful for checking a rename of the object with that OID.
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (ts.ID == id && ts.OID != oid) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the OID of the first object with an exactly matching ID, deleted ones included,
        /// or -1.
        /// </summary>
        public int FindOidById(string id) {
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (ts.ID == id) {
                    return ts.OID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the OID of the first object with the matching GUID, or -1.
        /// </summary>
        public int FindOIDByGUID(string guid) {
            foreach (IFogTimeSeries ts in m_objects.Values) {
                if (ts.GUID == guid) {
                    return ts.OID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Добавить новый объект
        /// </summary>
        /// <returns>OID нового объекта</returns>
        public int Add() {
            // Falls back to type 1 only if m_typeObject is null; the constructor always sets it.
            return Add(m_typeObject == null ? (short) 1 : m_typeObject.Default);
        }
        /// <summary>
        /// Добавить новый объкт
        /// </summary>
        /// <param name="obj">добавляемый объкт</param>
        /// <returns>OID нового объекта</returns>
        public int Add(IFogTimeSeries obj) {
            if (obj != null) {
                // A clashing OID is replaced with a new random one, so the returned OID can differ
                // from the one passed in.
                if (m_objects.ContainsKey(obj.OID)) {
                    obj.OID = GetNewRandomNumber();
                }
                // Even an object loaded from elsewhere is queued for insertion here, so Save
                // writes it as a new row.
                obj.IsRowAdded = true;

                m_objects[obj.OID] = obj;

                return obj.OID;
            } else {
                return -1;
            }
        }
        /// <summary>
        /// Получить объект из колекции с OID
        /// </summary>
        /// <param name="oid">OID объекта</param>
        /// <returns>Объект, который имеет указанный OID. Null - объект не найден</returns>
        public IFogTimeSeries Get(int oid) {
            IFogTimeSeries obj;
            // TryGetValue leaves obj null when the OID is absent, so a missing OID yields null
            // rather than an exception.
            m_objects.TryGetValue(oid, out obj);
            return obj;
        }
        /// <summary>
        /// Удалить объкт из коллекции
        /// </summary>
        /// <param name="oid">OID удаляемого объекта</param>
        /// <returns>признак, успешно ли удален объект</returns>
        public bool Delete(int oid) {
            // Only marks the object; Save's Delete pass removes the geodatabase row and the
            // dictionary entry.
            IFogTimeSeries obj;
            if (m_objects.TryGetValue(oid, out obj)) {
                obj.IsDeleted = true;
            }

            // Returns true whether or not the OID was found.
            return true;
        }

        public bool Load() {
            bool loaded = false;
            try {
                if (m_project != null) {
                    // Clearing first means that on failure the collection can be left empty or
                    // partly filled while Load returns false.
                    m_objects.Clear();

                    IFogElement element = m_project.Structure["TimeSeriesSet"];

                    // Field indexes are looked up once per load; every feature produces a new
                    // object keyed by its geodatabase OID.
                    using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, null, true)) {
                        IFogTimeSeries obj = null;
                        var timeSeriesTypeIndex = element.Fields.FindESRIIndex("Type");
                        int Idind = element.Fields.FindESRIIndex("ID");
                        int sguidind = element.Fields.FindESRIIndex("GUID");
                        int descriptionInd = element.Fields.FindESRIIndex("Description");
                        int timeStepInd = element.Fields.FindESRIIndex("TimeStep");
                        int timeDurationInd = element.Fields.FindESRIIndex("TimeDuration");

                        foreach (IFeature feature in cursor.Features) {
                            obj = CreateTimeSeries();
                            obj.OID = feature.OID;
                            obj.ID = Convert.ToString(GdbUtils.GetRowValue(feature, Idind));
                            obj.GUID = Convert.ToString(GdbUtils.GetRowValue(feature, sguidind));
                            // A null Type field falls back to TypeObject.Default.
                            obj.Type = Convert.ToInt16(GdbUtils.GetRowValue(feature, timeSeriesTypeIndex) ?? TypeObject.Default);
                            obj.Description = Convert.ToString(GdbUtils.GetRowValue(feature, descriptionInd));
                            // A null TimeStep defaults to 3600 seconds (one hour), and a null
                            // TimeDuration below defaults to 86400 seconds (one day).
                            obj.TimeStep = Convert.ToDouble(GdbUtils.GetRowValue(feature, timeStepInd) ?? TimeSpan.FromHours(1).TotalSeconds);
                            obj.TimeDuration = Convert.ToDouble(GdbUtils.GetRowValue(feature, timeDurationInd) ?? TimeSpan.FromDays(1).TotalSeconds);
                            // The table is emptied before the shape points are added, and its
                            // IsUpdated flag is reset afterwards, so filling it is not seen as an
                            // edit.
                            obj.Table.Clear();
                            IPointCollection pointCollection = (IPointCollection) feature.ShapeCopy;
                            FillTimeSeriesWithData(obj, pointCollection);
                            // ShapeCopy returns a separate COM geometry, which is released here
                            // once its points have been copied.
                            CommonUtils.ReleaseComObject(pointCollection);
                            obj.Table.IsUpdated = false;


                            // Resetting all three flags makes freshly loaded rows count as
                            // unchanged, so Save skips them.
                            obj.IsRowAdded = false;
                            obj.IsUpdated = false;
                            obj.IsDeleted = false;

                            m_objects[obj.OID] = obj;
                        }
                    }

                    // Set only after every feature has been read; any exception leaves it false,
                    // and a null project also returns false.
                    loaded = true;
                }
            } catch (Exception) {
            }
            return loaded;
        }

        /// <summary>
        /// Накопление изменений в слое
        /// </summary>
        public bool Save() {
            // A new updater for each save collects the deleted IDs and the old-to-new ID pairs
            // from the passes below.
            m_refUpdater = new ForeignReferencesUpdater<string>(m_project.Structure["TimeSeriesSet"]);
            try {
                bool changed = false;
                // Deletions run first so removed rows are not updated. Insert runs last because it
                // replaces temporary OIDs with geodatabase OIDs.
                if (IsDelete) {
                    Delete();
                    changed = true;
                }
                if (IsUpdate) {
                    Update();
                    changed = true;
                }
                if (IsAdd) {
                    Insert();
                    changed = true;
                }

                // References are updated and Changed is raised only when at least one pass ran.
                if (changed) {
                    m_refUpdater.UpdateReferences();
                    OnTimeSeriesCollectionChanged();
                }
                // Exceptions from the passes are caught and turn into a false result; passes that
                // already finished keep their effect.
                return true;
            } catch (Exception) {
            }
            m_refUpdater = null;
            return false;
        }

        #endregion

        #region Реализация интерфейса IFOGSpecificObjectSet

        /// <summary>
        /// Доступ к окну редактирования. Если окно редактирования
        /// не является таковым, то вернет null
        /// </summary>
        public ESRI.ArcGIS.Framework.IDockableWindow EditorDockableWindow {
            get {
                try {
                    // Creates the application through the factory and asks its extension
                    // environment for the time-series window; any failure yields null.
                    return ((IDockableWindows) new Fog.Application.FogApplicationFactory().CreateApplication().ExtensionEnvironment).GetDockableWindow<IFogTimeSeries>(m_project.Structure.Application);
                } catch (Exception) {
                }
                return null;
            }
        }

        /// <summary>
        /// Доступ к управлению объектами.
        /// Если может вернуть null
        /// </summary>
        public IFogSpecificDatasetEditor Editor {
            get {
                try {
                    // A null window raises NullReferenceException here, which is caught, so the
                    // result is null.
                    return EditorDockableWindow.GetUserData<IFogSpecificDatasetEditor>();
                } catch (Exception) {
                }
                return null;
            }
        }

        public IFogSpecificDatasetEditor ModalEditor {
            // This collection has no modal editor; the property is always null.
            get { return null; }
        }

        protected virtual void OnTimeSeriesCollectionChanged() {
            // Changed is a parameterless delegate; it is raised only when handlers are attached.
            if (Changed != null) {
                Changed();
            }
        }

        #endregion

        #region Протектчные методы

        /// <summary>
        /// Получить случайный необходимый OID
        /// У случайной OID не должно повторяться при создании нового объекта
        /// Фиксируем ограничение на попытки сгенерировать новый oid, иначе зацикливается
        /// </summary>
        /// <returns></returns>
        protected int GetNewRandomNumber() {
            // Keeps drawing random non-negative ints until one is not a key in m_objects, for at
            // most 100000 tries.
            int oid = 0;
            int oidmaxcount = 100000; // Math.Pow(10,5)
            int step = 0;

            // The seed comes from the clock, so two calls in the same clock tick can produce the
            // same sequence.
            Random rand = new Random((int) DateTime.Now.Ticks);
            try {
                do {
                    oid = rand.Next();
                    step++; //выходим не зависимо от количества выполнений, если слишком долго работаем, или число очень большое
                } while (IsExistOID(oid) && step < oidmaxcount);
            } catch (Exception) {
            }
            // If every try hit an existing OID, the last value drawn is returned even though it is
            // taken; Add(obj) checks it again.
            return oid;
        }

        protected String GetFreeName(String prefix) {
            String s = null;
            // Hands out the first cached name that has not been used yet, then marks it as used by
            // setting it to null.
            if (m_generatedNames != null && m_generatedNames.Count > 0) {
                for (int i = 0; i < m_generatedNames.Count; i++) {
                    s = m_generatedNames[i];
                    if (!string.IsNullOrEmpty(s)) {
                        m_generatedNames[i] = null;
                        return s;
                    }
                }
            }
            // When the cache is empty, one fresh name is computed and taken at once, so the cache
            // ends with a single null entry.
            m_generatedNames = GetFreeNames(prefix, 1);
            s = m_generatedNames[0];
            m_generatedNames[0] = null;
            return s;
        }

        /// <summary>
        /// Collects the positive numbers already used after the prefix, from memory and from the
        /// geodatabase, then returns the lowest iCount unused ones as prefix plus a zero-padded
        /// number. Example with prefix "P" and IDs "P001", "p002_x", "P004": the used numbers are
        /// {1, 2, 4}, so one request returns "P003".
        /// </summary>
        IList<String> GetFreeNames(String sPrefix, int iCount) {
            // расширенное формирование идентификатора: baseName = _#_xxx, где base_Name
            // набор числовых символов #, xxx - сгенерированный номер

            List<int> numList = new List<int>();

            try {
                foreach (IFogTimeSeries ts in m_objects.Values) {
                    string id = ts.ID;
                    // The prefix test ignores case, and in-memory IDs include deleted but unsaved
                    // series, so their numbers stay reserved.
                    if (id.StartsWith(sPrefix, StringComparison.CurrentCultureIgnoreCase)) {
                        id = id.Substring(sPrefix.Length);
                        int ind = id.IndexOf("_");
                        // A suffix after the first underscore is cut off ("12_a" becomes "12"); an
                        // underscore at position 0 is kept, so "_5" does not parse as a number.
                        if (ind > 0)
                            id = id.Substring(0, ind);
                        int num;
                        if (int.TryParse(id, out num) && num > 0 && !numList.Contains(num)) {
                            numList.Add(num);
                        }
                    }
                }

                // Saved IDs are scanned too, because the in-memory set may not hold every row of
                // the table.
                foreach (var id in GetExistingIds()) {
                    if (id.StartsWith(sPrefix, StringComparison.CurrentCultureIgnoreCase)) {
                        string sIdWithoutPrefix = id.Substring(sPrefix.Length);
                        int ind = sIdWithoutPrefix.IndexOf("_");
                        if (ind > 0)
                            sIdWithoutPrefix = sIdWithoutPrefix.Substring(0, ind);
                        int num;
                        if (int.TryParse(sIdWithoutPrefix, out num) && num > 0 && !numList.Contains(num)) {
                            numList.Add(num);
                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
            // Sorting is not needed for correctness, since Contains is used below, but it keeps
            // the list in order.
            numList.Sort();
            int foundCount = 0;//счетчик той переменной, что определяет, сколько нужно найти свободных идетификаторов 
                               //(сколько iCount раз должно выполняться цикл), 
                               //т.е. если foundCount не равено iCount, то нужно еще значения сгенерировать 
            int tryCount = 0; //проверяемый номер идентификатора

            List<String> resultIds = new List<string>();
            // Counts up from 1 and skips used numbers; "000" pads to at least three digits, so 7
            // becomes "007" and 1000 stays "1000".
            while (foundCount < iCount) {
                tryCount++; //перебираем номера, начиная с 1
                if (!numList.Contains(tryCount)) {
                    foundCount++;
                    resultIds.Add(sPrefix + tryCount.ToString("000"));//тут формируется идентификатор для тайм серии и добавляется в листовой массив
                }
            }
            return resultIds;
        }

        protected void Delete() {
            if (m_project != null) {
                try {
                    IFogElement element = m_project.Structure["TimeSeriesSet"];
                    // An update cursor with no filter walks every feature; only features whose OID
                    // maps to an object marked deleted are removed.
                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, null)) {
                        foreach (IFeature feature in cursor.Features) {
                            IFogTimeSeries ts;
                            if (m_objects.TryGetValue(feature.OID, out ts) && ts.IsDeleted) {
                                // The stored ID is read before the row is deleted, so the
                                // reference updater can clear references to it.
                                string id = (string)GdbUtils.GetRowValue(feature, element.Fields.FindESRIIndex("ID"));
                                if (id != null) {
                                    m_refUpdater.AddDeletedValue(id);
                                }
                                cursor.DeleteCurrent();
                            }
                        }
                    }
                } catch (Exception) {
                    throw;
                }

                // Deleted items are dropped from memory only after the cursor step succeeds. A failed
                // geodatabase delete therefore keeps the in-memory pending deletion.
                foreach (IFogTimeSeries s in new List<IFogTimeSeries>(m_objects.Values)) {
                    // Objects that were added and deleted before any save never had a row, so they
                    // are simply dropped from memory here.
                    if (s.IsDeleted) {
                        m_objects.Remove(s.OID);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every pending new series, then re-keys it from its temporary random OID to the
        /// OID returned by the insert cursor.
        /// </summary>
        protected void Insert() {
            if (m_project != null) {
                try {
                    IFogElement element = m_project.Structure["TimeSeriesSet"];
                    IFeatureClass tsfclass = element.ESRIFeatureClass;
                    using (FOGCursor cursor = FOGCursor.MakeInsertCursor(tsfclass, true)) {
                        // The loop runs over a copy because entries are removed and re-added under
                        // new keys, and a Dictionary cannot be changed while it is being
                        // enumerated.
                        foreach (IFogTimeSeries s in new List<IFogTimeSeries>(m_objects.Values)) {
                            if (s.IsRowAdded && !s.IsDeleted) {
                                int tempOid = s.OID;

                                IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(tsfclass);
                                SetObject(element, buffer, s);
                                // The geodatabase assigns the real OID; the temporary key is
                                // removed next, so the object is stored only once.
                                s.OID = cursor.InsertFeature(buffer);
                                m_objects.Remove(tempOid);
                                s.IsRowAdded = s.IsUpdated = s.Table.IsUpdated = false;

                                m_objects[s.OID] = s;
                            }
                        }
                    }
                } catch (Exception) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes one series straight away, without checking its flags. Any exception is swallowed,
        /// so the caller gets no error.
        /// </summary>
        protected void Insert(IFogTimeSeries timeSeries) {
            if (timeSeries == null) {
                return;
            }

            if (m_project != null) {
                try {
                    IFogElement element = m_project.Structure["TimeSeriesSet"];
                    IFeatureClass tsfclass = element.ESRIFeatureClass;
                    using (FOGCursor cursor = FOGCursor.MakeInsertCursor(tsfclass)) {
                        
                        IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(tsfclass);
                        SetObject(element, buffer, timeSeries);
                        timeSeries.OID = cursor.InsertFeature(buffer);
                        timeSeries.IsRowAdded = timeSeries.IsUpdated = timeSeries.Table.IsUpdated = false;

                        // The object is stored under its new geodatabase OID; the entry under its
                        // previous OID, if any, is not removed here.
                        m_objects[timeSeries.OID] = timeSeries;
                    }
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Rewrites every feature whose in-memory object is marked updated, recording ID renames
        /// for the reference updater.
        /// </summary>
        protected void Update() {
            try {
                IFogElement element = m_project.Structure["TimeSeriesSet"];
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, null)) {

                    int idFieldIndex = element.Fields.FindESRIIndex("ID");

                    foreach (IFeature f in cursor.Features) {
                        IFogTimeSeries ts;
                        if (m_objects.TryGetValue(f.OID, out ts) && ts.IsUpdated) {
                            string oldId = (string)GdbUtils.GetRowValue(f, idFieldIndex);
                            // A rename is recorded only when the stored ID is non-null and differs
                            // from the new one, for example "P001" becoming "Inflow".
                            if (oldId != null && !Equals(oldId, ts.ID)) {
                                m_refUpdater.AddNewValue(oldId, ts.ID);
                            }

                            // The feature is passed as a buffer, so SetObject rewrites all six
                            // fields and the shape in place before UpdateCurrent stores them.
                            SetObject(element, (IFeatureBuffer) f, ts);
                            cursor.UpdateCurrent();
                            ts.IsUpdated = ts.Table.IsUpdated = false;

                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Method generates time series id used for assigning to newly created time serie.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected virtual string GenerateTimeSeriesID(short type) {
            return GetFreeName(FOG.Common.Properties.Resources.TIME_SERIES_PATTERN);
        }

        /// <summary>
        /// Copies the six attribute fields by name and replaces the shape with a multipoint built
        /// from the series table.
        /// </summary>
        private void SetObject(IFogElement fogElement, IFeatureBuffer featureBuffer,  IFogTimeSeries timeSeries) {
            try {
                fogElement.SetRowValue(featureBuffer, "ID", timeSeries.ID);
                fogElement.SetRowValue(featureBuffer, "Type", timeSeries.Type);
                fogElement.SetRowValue(featureBuffer, "GUID", timeSeries.GUID);
                fogElement.SetRowValue(featureBuffer, "Description", timeSeries.Description);
                fogElement.SetRowValue(featureBuffer, "TimeStep", timeSeries.TimeStep);
                fogElement.SetRowValue(featureBuffer, "TimeDuration", timeSeries.TimeDuration);

                featureBuffer.Shape = CreateGeometry(timeSeries.Table);
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        ///  This method is supposed to fill in values corresponding to 
        ///  concrete time series type.
        /// </summary>
        /// <param name="timeSeries">Non-null time series</param>
        /// <param name="pointCollection">Non-null unordered collection of points 
        /// where XY(X, Y) coordinates is used for representation concrete time series data.</param>
        private void FillTimeSeriesWithData(IFogTimeSeries timeSeries, IPointCollection pointCollection) {
            // Each point becomes one table row with its time in X (seconds) and its value in Y
            // rounded to 3 decimals, for example Y = 1.23456 becomes 1.235. Points are added in
            // stored order.
            try {
                int precision = 3;
                for (int i = 0; i < pointCollection.PointCount; ++i) {
                    IPoint point = pointCollection.get_Point(i);
                    // time stored in seconds is in the X
                    double coordX = point.X;
                    // value is in the Y
                    double coordY = Math.Round(point.Y, precision);

                    // An exception stops the loop, leaving the points read so far in the series.
                    timeSeries.Add(coordX, coordY);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Builds a multipoint geometry from the table rows: time in X, value in Y
        /// </summary>
        /// <param name="table"></param>
        protected IGeometry CreateGeometry(IFOGTable4TimeSeries table) {
            IGeometry geometry = null;
            try {
                if (m_project != null) {
                    ISpatialReference srs = m_project.Structure["TimeSeriesSet"].ESRISpatialReference;
                    List<IPoint> points = new List<IPoint>();
                    // One point per table row: the time in seconds becomes X, and the first data
                    // column becomes Y.
                    for (int i = 0, cnt = table.RowCount; i < cnt; i++) {
                        IPoint point = null;
                        double time = table.GetTimeInSeconds(i);
                        double value = table.GetData(i, 0);

                        try {
                            // If creating a point fails, a null point is still added below, so the
                            // point list keeps one entry for each table row.
                            point = GeometryUtils.CreatePoint(time, value, srs);
                            // Dirty hack in order to points into geodatabase without Z coordinates
                            ((IZAware) point).ZAware = false;
                        } catch (Exception) {
                        }

                        points.Add(point);
                    }
                    // The multipoint has Z turned off, and it is projected into the feature class
                    // reference only if it has no spatial reference.
                    geometry = GeometryUtils.CreateMultipoint(points);
                    // Dirty hack in order to points into geodatabase without Z coordinates
                    ((IZAware) geometry).ZAware = false;

                    if (geometry.SpatialReference == null) {
                        GeometryUtils.Project(geometry, srs);
                    }

                    points.Clear();
                }
            } catch (Exception) {
                // Any failure falls back to a one-point placeholder instead of leaving the shape
                // null.
                geometry = CreateEmptyGeometry();
            }

            return geometry;
        }

        /// <summary>
        /// Builds the fallback shape: a single point at time 0 and value 1 in the feature class
        /// spatial reference, or null if even that fails.
        /// </summary>
        private IGeometry CreateEmptyGeometry() {
            IGeometry geometry = null;
            try {
                if (m_project != null) {
                    ISpatialReference srs = m_project.Structure["TimeSeriesSet"].ESRISpatialReference;
                    IPoint[] points = new IPoint[1];
                    try {
                        IPoint point = GeometryUtils.CreatePoint(0, 1, srs);
                        // Dirty hack in order to points into gdb without Z coordinates
                        ((IZAware) point).ZAware = false;
                        points[0] = point;
                    } catch (Exception) {
                    }
                    geometry = GeometryUtils.CreateMultipoint(points);
                    // Dirty hack in order to points into gdb without Z coordinates
                    ((IZAware) geometry).ZAware = false;

                    if (geometry.SpatialReference == null) {
                        GeometryUtils.Project(geometry, srs);
                    }
                }
            } catch (Exception) {
            }

            return geometry;
        }

        /// <summary>
        /// Empty in this class; a subclass may override it to reload m_simulationTimeStep and
        /// m_simulationDuration before the getters read them.
        /// </summary>
        protected virtual void GetSimulationTimeParameter() {}
	}
}
