/*
 * Keeps an in-memory dictionary of editable objects keyed by OID, each loaded from one feature of
 * the feature class named by m_fogFClassName, and writes changes back to that class. Callers mark
 * objects added, updated or deleted through Add, their own flags and Delete(int); Save then runs
 * Delete, Update and Insert in that order. While saving it records removed and renamed IDs for
 * foreign-reference cleanup, then raises Changed. Subclasses supply object creation, ID generation
 * and the editor window GUID, and can override how fields and geometry map to the object and its
 * point table.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;
using log4net;
using System;
using System.Collections.Generic;

namespace FOG.Project
{
    public abstract class FogSpecificObjectCollection : IFOGSpecificObjectsCollection, IFOGSpecificObjectTypedCollection<IFOGSpecificObject>
    {
        #region Fields

        /// <summary>
        /// Name used as the key into m_project.Structure to find the feature class; every database
        /// method in this class goes through it.
        /// </summary>
        protected string m_fogFClassName;
        protected string m_fogIDFieldName;
        protected string m_fogGUIDFieldName;
        protected string m_fogTypeFieldName;
        protected string m_fogDescriptionFieldName;

        /// <summary>
        /// Source of the feature class, its spatial reference and the application. Load, Delete,
        /// Insert and CreateEmptyGeometry do nothing when it is null.
        /// </summary>
        protected IFogProject m_project;
        protected IFOGSpecificObjectType m_type;

        /// <summary>
        /// Objects keyed by OID. Loaded objects use their feature OID; added ones hold a random OID
        /// until Insert replaces it with the one the database assigns.
        /// </summary>
        protected Dictionary<int, IFOGSpecificObject> m_objects;

        /// <summary>
        /// Chooses whether FillTable builds 3-column (X, Y, Z) or 2-column rows, and is passed to
        /// CreateGeometry as the Z-aware flag.
        /// </summary>
        protected bool m_hasZ;
        /// <summary>
        /// Cache of names from GetFreeIDs; GetFreeID hands them out one by one and sets each used
        /// slot to null.
        /// </summary>
        protected IList<string> m_generatedNames;

        /// <summary>
        /// Created fresh by each Save; Delete and Update feed it the removed and renamed IDs.
        /// </summary>
        private ForeignReferencesUpdater<string> m_refUpdater;
        /// <summary>
        /// Lazily filled from CreateEditorDocableWindowGuid, so the subclass is asked for the GUID
        /// only once.
        /// </summary>
        private string m_dockableWindowUid;

        #endregion Fields

        protected abstract string CreateEditorDocableWindowGuid();

        /// <summary>
        /// Factory used by both Add(short) and GetObject, so every object in the dictionary comes
        /// from here.
        /// </summary>
        protected abstract IFOGSpecificObject CreateSpecificObject();
        protected abstract string GenerateSpecificObjectID();

        public event SpecificObjectChanged Changed;

        public FogSpecificObjectCollection(IFogProject project)
        {
            m_project = project;
            m_objects = new Dictionary<int, IFOGSpecificObject>();
        }

        /// <summary>
        /// True when any object, including one also marked deleted, still waits to be inserted.
        /// </summary>
        public bool IsAdd
        {
            get
            {
                foreach (var val in m_objects.Values)
                {
                    if (val.IsAdd)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Objects that are also new are left out, so Save sends them only to Insert and never to
        /// Update, which looks them up by feature OID.
        /// </summary>
        public bool IsUpdate
        {
            get
            {
                foreach (var val in m_objects.Values)
                {
                    if (val.IsUpdate && !val.IsAdd)
                        return true;
                }

                return false;
            }
        }

        public bool IsDelete
        {
            get
            {
                foreach (var val in m_objects.Values)
                {
                    if (val.IsDelete)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Save checks these flags one by one to decide which of Delete, Update and Insert to run.
        /// </summary>
        public bool IsExistChanges => IsAdd || IsUpdate || IsDelete;

        /// <summary>
        /// Counts objects marked deleted too, unlike GetItems.
        /// </summary>
        public int Count => m_objects.Count;


        /// <summary>
        /// Lazily yields every object not marked deleted, in dictionary order.
        /// </summary>
        public IEnumerable<IFOGSpecificObject> GetItems()
        {
            foreach (var val in m_objects.Values)
            {
                if (val.IsDelete)
                    continue;

                yield return val;
            }
        }

        /// <summary>
        /// Same filter as GetItems, keeping only objects whose RenderingType equals type.
        /// </summary>
        public IEnumerable<IFOGSpecificObject> GetItems(short type)
        {
            foreach (var val in m_objects.Values)
            {
                if (val.IsDelete || val.RenderingType != type)
                    continue;

                yield return val;
            }
        }

        public IDictionary<int, string> GetListNames()
        {
            var ret = new Dictionary<int, string>();
            foreach (var valOBJ in GetItems())
            {
                // An empty ID is shown as "No name"; the key is the OID, so entries never collide.
                ret[valOBJ.OID] = valOBJ.ID.Length > 0 ? valOBJ.ID : "No name";
            }

            return ret;
        }

        /// <summary>
        /// Reads IDs straight from the feature class, not from memory, so unsaved objects are
        /// missing and deleted-but-unsaved ones are still present. Duplicates that differ only by
        /// case are merged and empty values are skipped.
        /// </summary>
        public IEnumerable<string> GetExistingIds()
        {
            var idSet = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            if (m_project == null)
                throw new Exception("Project is null");

            var dataElement = m_project.Structure[m_fogFClassName];
            if (dataElement == null)
                throw new Exception("Time series element is null");

            int indid = dataElement.Fields.FindESRIIndex(m_fogIDFieldName);
            if (indid < 0)
                throw new Exception("Time serie id field is not found");

            // Scans every feature, because the null filter selects all rows.
            using (var cursor = FOGCursor.MakeSearchCursor(dataElement.ESRIFeatureClass, null, true))
            {
                foreach (var val in cursor.Features)
                {
                    var stringVal = GdbUtils.GetRowValue(val, indid) as string;
                    if (string.IsNullOrEmpty(stringVal))
                        continue;

                    if (idSet.Contains(stringVal))
                        continue;

                    idSet.Add(stringVal);
                }
            }
            return idSet;
        }

        public IDictionary<int, string> GetNamesForType(short type)
        {
            var ret = new Dictionary<int, string>();
            foreach (var valOBJ in GetItems(type))
            {
                ret[valOBJ.OID] = valOBJ.ToString();
            }

            return ret;
        }

        public IFOGSpecificObjectType TypeObject => m_type;

        public bool IsExistOID(int oid)
        {
            return m_objects.ContainsKey(oid);
        }

        /// <summary>
        /// Exact, case-sensitive match that also counts objects marked deleted.
        /// </summary>
        public bool IsExistID(string id)
        {
            foreach (var val in m_objects.Values)
            {
                if (val.ID == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Ignores the object with the given OID, so a renamed object is not reported as clashing
        /// with its own ID.
        /// </summary>
        public bool IsExistAnotherID(int oid, string id)
        {
            foreach (var val in m_objects.Values)
            {
                if (val.OID == oid)
                    continue;

                if (val.ID == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the OID of the first exact ID match, or -1; dictionary order decides which match
        /// wins when IDs repeat.
        /// </summary>
        public int FindOidById(string id)
        {
            foreach (var val in m_objects.Values)
            {
                if (val.ID == id)
                    return val.OID;
            }

            return -1;
        }

         /// <summary>
         /// Case-sensitive compare here, while Get(string) ignores case, so the two can disagree on
         /// the same GUID.
         /// </summary>
         public int FindOIDByGUID(string guid)
        {
            foreach (var val in m_objects.Values)
            {
                if (val.GUID == guid)
                    return val.OID;
            }

            return -1;
        }

        public int Add()
        {
            // Uses the type's default rendering type, or 1 when no type object is set.
            return Add((short)(m_type == null ? 1 : m_type.Default));
        }

        public int Add(IFOGSpecificObject section)
        {
            if (section != null)
            {
                // A clashing OID is replaced with a fresh random key rather than overwriting the
                // stored object.
                if (m_objects.ContainsKey(section.OID))
                    section.OID = GetNewRandomNumber();
                // Forcing IsAdd ensures Save inserts the object even when it came from elsewhere
                // with other flags set.
                section.IsAdd = true;
                m_objects[section.OID] = section;
                return section.OID;
            }
            return -1;
        }

        /// <summary>
        /// Builds a new object with a fresh GUID, a random temporary OID and a subclass-generated
        /// ID.
        /// </summary>
        public int Add(short type)
        {
            IFOGSpecificObject section = CreateSpecificObject();
            section.GUID = CommonUtils.CreateGUID();
            section.OID = GetNewRandomNumber();
            section.ID = GenerateSpecificObjectID();
            section.RenderingType = type;
            // The chained assignment sets IsAdd to true and then both IsUpdate and IsDelete to
            // false.
            section.IsUpdate = section.IsDelete = !(section.IsAdd = true);
            return Add(section);
        }

        public IFOGSpecificObject Get(int oid)
        {
            // Returns null when the OID is not present.
            m_objects.TryGetValue(oid, out IFOGSpecificObject section);
            return section;
        }

        public IFOGSpecificObject Get(string guid)
        {
            foreach (var val in m_objects.Values)
            {
                if (!string.Equals(val.GUID, guid, StringComparison.OrdinalIgnoreCase))
                    continue;
                return val;
            }

            return null;
        }

        /// <summary>
        /// Only flags the object; the row is removed at the next Save. Returns true whether or not
        /// the OID exists.
        /// </summary>
        public bool Delete(int oid)
        {
            if (m_objects.TryGetValue(oid, out IFOGSpecificObject section))
                section.IsDelete = true;
            return true;
        }

        /// <summary>
        /// Rebuilds the dictionary from every feature. On any exception it returns false and keeps
        /// whatever objects were read before the failure. It also returns false when there is no
        /// project.
        /// </summary>
        public bool Load()
        {
            if (m_project != null)
            {
                try
                {
                    // Clearing first drops every unsaved change and every temporary OID.
                    m_objects.Clear();

                    IFogElement dataElement = m_project.Structure[m_fogFClassName];
                    using (var cursor = FOGCursor.MakeSearchCursor(dataElement.ESRIFeatureClass, null, true))
                    {
                        IFOGSpecificObject section = null;
                        foreach (var feature in cursor.Features)
                        {
                            // GetObject resets all change flags, so loaded objects start clean.
                            section = GetObject(dataElement, feature);
                            m_objects[section.OID] = section;
                        }
                    }

                    return true;
                }
                catch { }

            }

            return false;
        }

        /// <summary>
        /// The order is deliberate. Delete runs first so removed objects drop out before the other
        /// passes. Update runs before Insert, which rekeys new objects to database OIDs and clears
        /// their flags. References are fixed and Changed is raised only when at least one pass ran.
        /// The helper methods catch their own exceptions, so a database failure inside them does
        /// not stop Save from returning true.
        /// </summary>
        public virtual bool Save()
        {
            m_refUpdater = new ForeignReferencesUpdater<string>(m_project.Structure[m_fogFClassName]);
            try
            {
                bool updateFlag = false;
                if (IsDelete)
                {
                    Delete();
                    updateFlag = true;
                }

                if (IsUpdate)
                {
                    Update();
                    updateFlag = true;
                }

                if (IsAdd)
                {
                    Insert();
                    updateFlag = true;
                }

                if (updateFlag)
                {
                    m_refUpdater.UpdateReferences();
                    ObjectChanged();
                }

                return true;
            }
            catch { }

            // Reached only when an exception escapes the try block, for example from
            // UpdateReferences.
            m_refUpdater = null;

            return false;
        }

        /// <summary>
        /// Looks the window up in the application's dockable window manager by the subclass GUID.
        /// Any exception, such as the application not implementing that interface, gives null.
        /// </summary>
        public ESRI.ArcGIS.Framework.IDockableWindow EditorDockableWindow
        {
            get
            {
                try
                {
                    var dckUid = new ESRI.ArcGIS.esriSystem.UIDClass { Value = GetEditorDocableWindowGuid() };
                    return ((ESRI.ArcGIS.Framework.IDockableWindowManager)m_project.Structure.Extension.Application).GetDockableWindow(dckUid);
                }
                catch { }

                return null;
            }
        }

        private string GetEditorDocableWindowGuid()
        {
            if (string.IsNullOrEmpty(m_dockableWindowUid))
                m_dockableWindowUid = CreateEditorDocableWindowGuid();
            return m_dockableWindowUid;
        }

        /// <summary>
        /// Any exception while getting the window or its user data gives null.
        /// </summary>
        public IFogSpecificDatasetEditor Editor
        {
            get
            {
                try
                {
                    return EditorDockableWindow.GetUserData<IFogSpecificDatasetEditor>();
                }
                catch { }
                return null;
            }
        }

        public IFogSpecificDatasetEditor ModalEditor
        {
            get
            {
                try
                {
                    return null;
                }
                catch { }

                return null;
            }
        }

        /// <summary>
        /// Draws random non-negative ints until one is not an existing key, with at most 100000
        /// draws. The generator is seeded from the clock on each call.
        /// </summary>
        protected int GetNewRandomNumber()
        {
            int idRes = 0;
            var maxCount = 100000;
            var iLocCount = 0;

            var rand = new Random((int)DateTime.Now.Ticks);
            try
            {
                do
                {
                    idRes = rand.Next();
                    iLocCount++;
                }
                while (IsExistOID(idRes) && iLocCount < maxCount);
            }
            catch { }

            return idRes;
        }

        /// <summary>
        /// Removes marked rows from the layer and records their IDs for reference cleanup. The
        /// stored ID is recorded whether or not the object was renamed.
        /// </summary>
        protected void Delete()
        {
            // The project check comes first because the method reads the feature class through
            // m_project.
            if (m_project != null)
            {
                bool failed = false;
                try
                {
                    IFogElement dataElement = m_project.Structure[m_fogFClassName];
                    // Walks every feature with an update cursor. Only rows whose OID is in the
                    // dictionary and marked deleted are removed, and their dictionary entries go
                    // with them.
                    using (var cursor = FOGCursor.MakeUpdateCursor(dataElement.ESRIFeatureClass, null))
                    {
                        foreach (var feature in cursor.Features)
                        {
                            if (m_objects.TryGetValue(feature.OID, out IFOGSpecificObject section))
                            {
                                if (section.IsDelete)
                                {
                                    // The ID is read from the stored row before it is removed, so
                                    // a pending rename does not change what is recorded.
                                    string oldId = (string)GdbUtils.GetRowValue(feature, dataElement.Fields.FindESRIIndex(m_fogIDFieldName));
                                    if (oldId != null)
                                        m_refUpdater.AddDeletedValue(oldId);

                                    cursor.DeleteCurrent();
                                    m_objects.Remove(feature.OID);
                                }
                            }
                        }
                    }
                }
                catch { failed = true; }

                // Iterates a copy because entries are removed during the loop. After success every
                // object still marked deleted is dropped, such as new objects that never reached
                // the layer. After a failure only the new ones are dropped, and persisted ones
                // stay flagged for the next Save.
                foreach (var section in new List<IFOGSpecificObject>(m_objects.Values))
                {
                    if (section.IsDelete && (!failed || section.IsAdd))
                        m_objects.Remove(section.OID);
                }
            }
        }

        protected void Insert()
        {
            if (m_project != null)
            {
                try
                {
                    IFogElement dataElement = m_project.Structure[m_fogFClassName];

                    IFeatureClass fClass = dataElement.ESRIFeatureClass;

                    using (var cursor = FOGCursor.MakeInsertCursor(fClass))
                    {
                        // Iterates a copy because each inserted object is removed and re-added
                        // under a new key.
                        foreach (var section in new List<IFOGSpecificObject>(m_objects.Values))
                        {
                            if (section.IsAdd)
                            {
                                int tempOid = section.OID;

                                IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(fClass);
                                SetObject(dataElement, featureBuffer, section);

                                // The OID returned by the insert cursor replaces the temporary
                                // random one, and the object is rekeyed under it below.
                                section.OID = cursor.InsertFeature(featureBuffer);
                                m_objects.Remove(tempOid);
                                // Clearing the flags here keeps later Saves from inserting or
                                // updating the same object again.
                                section.IsAdd = section.IsUpdate = section.Table.IsUpdate = false;

                                m_objects[section.OID] = section;

                                PostInsertAction(section);
                            }
                        }
                    }
                }
                catch { }
            }
        }

        protected void Update()
        {
            try
            {
                // Only objects whose OID matches a stored feature and that are flagged for update
                // are written.
                IFogElement dataElement = m_project.Structure[m_fogFClassName];
                using (var cursor = FOGCursor.MakeUpdateCursor(dataElement.ESRIFeatureClass, null))
                {
                    foreach (var feature in cursor.Features)
                    {
                        if (m_objects.TryGetValue(feature.OID, out IFOGSpecificObject section))
                        {
                            if (section.IsUpdate)
                            {
                                // The old ID is read before SetObject overwrites the row, so a
                                // rename is recorded as an old-to-new pair for reference updating.
                                string oldId = (string)GdbUtils.GetRowValue(feature, dataElement.Fields.FindESRIIndex(m_fogIDFieldName));
                                SetObject(dataElement, (IFeatureBuffer)feature, section);
                                if (oldId != null && !string.Equals(oldId, section.ID))
                                    m_refUpdater.AddNewValue(oldId, section.ID);

                                cursor.UpdateCurrent();
                                section.IsUpdate = section.Table.IsUpdate = false;

                                PostUpdateAction(section);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        protected virtual void PostInsertAction(IFOGSpecificObject section) { }

        protected virtual void PostUpdateAction(IFOGSpecificObject section) { }

        /// <summary>
        /// Writes the four attribute fields and rebuilds the shape from the object's point table.
        /// Subclasses override it to store more fields.
        /// </summary>
        protected virtual void SetObject(IFogElement fogElement, IFeatureBuffer featureBuffer, IFOGSpecificObject section)
        {
            fogElement.SetRowValue(featureBuffer, m_fogIDFieldName, section.ID);
            fogElement.SetRowValue(featureBuffer, m_fogTypeFieldName, section.RenderingType);
            fogElement.SetRowValue(featureBuffer, m_fogGUIDFieldName, section.GUID);
            fogElement.SetRowValue(featureBuffer, m_fogDescriptionFieldName, section.Description);
            featureBuffer.Shape = CreateGeometry(section, m_hasZ);
        }

        /// <summary>
        /// Maps one feature to a new object. A null type value falls back to the type object's
        /// default.
        /// </summary>
        protected virtual IFOGSpecificObject GetObject(IFogElement fogElement, IFeature feature)
        {
            IFOGSpecificObject section = CreateSpecificObject();

            section.OID = feature.OID;
            section.ID = Convert.ToString(fogElement.GetRowValue(feature, m_fogIDFieldName));
            section.GUID = Convert.ToString(fogElement.GetRowValue(feature, m_fogGUIDFieldName));
            section.RenderingType = Convert.ToInt16(fogElement.GetRowValue(feature, m_fogTypeFieldName) ?? TypeObject.Default);
            section.Description = Convert.ToString(fogElement.GetRowValue(feature, m_fogDescriptionFieldName));

            //Get shape coordinates
            FillTable((ESRI.ArcGIS.Geometry.IPointCollection)feature.Shape, section);

            // Filling the table marks it updated (FOGSpecificObjectTable's Clear and Add do), so
            // every flag is reset last to leave a freshly loaded object unchanged.
            section.Table.IsUpdate = false;
            section.IsAdd = section.IsUpdate = section.IsDelete = false;

            return section;
        }

        protected virtual void ObjectChanged()
        {
            if (Changed != null) Changed();
        }

        /// <summary>
        /// Makes one row per vertex with 3 columns when m_hasZ is set and 2 otherwise. Z is copied
        /// only when the geometry is Z-aware as well, and stays 0 if it is not. Values are rounded
        /// by CheckDouble.
        /// </summary>
        protected virtual void FillTable(ESRI.ArcGIS.Geometry.IPointCollection pointCollection, IFOGSpecificObject crosssection)
        {
            var isZAwarePolyline = ((ESRI.ArcGIS.Geometry.IZAware)pointCollection).ZAware;
            int columnCount = m_hasZ ? 3 : 2;
            crosssection.Table.Clear();
            crosssection.Table.ColumnCount = columnCount;
            for (int index = 0; index < pointCollection.PointCount; index++)
            {
                double[] pointValues = new double[columnCount];
                ESRI.ArcGIS.Geometry.IPoint point = pointCollection.get_Point(index);

                pointValues[0] = CheckDouble(point.X);
                pointValues[1] = CheckDouble(point.Y);

                if (isZAwarePolyline && m_hasZ)
                {
                    pointValues[2] = CheckDouble(point.Z);
                }

                crosssection.Table.Add(pointValues);
            }
        }

        /// <summary>
        /// Builds a multipoint in the layer's spatial reference from the table rows. Two-column
        /// rows get Z = 0 when zAware is set, three-column rows keep their Z, and rows of any other
        /// length are skipped. Any exception gives an empty multipoint instead, and a null project
        /// gives null.
        /// </summary>
        protected virtual ESRI.ArcGIS.Geometry.IGeometry CreateGeometry(IFOGSpecificObject crosssection, bool zAware)
        {
            ESRI.ArcGIS.Geometry.IGeometry ret = null;
            IFOGSpecificObjectTable table = crosssection.Table;
            try
            {
                if (m_project != null)
                {
                    var sp = m_project.Structure[m_fogFClassName].ESRISpatialReference;

                    var pointsList = new List<ESRI.ArcGIS.Geometry.IPoint>();
                    for (int i = 0; i < table.RowCount; i++)
                    {
                        double[] row = table.Get(i);
                        ESRI.ArcGIS.Geometry.IPoint point = null;

                        if (row.Length == 2)
                        {
                            if (zAware)
                            {
                                point = GeometryUtils.CreatePoint3D(row[0], row[1], 0, sp);
                            }
                            else
                                point = GeometryUtils.CreatePoint(row[0], row[1], sp);
                        }
                        else if (row.Length == 3)
                        {
                            point = GeometryUtils.CreatePoint3D(row[0], row[1], row[2], sp);
                        }

                        if (point != null)
                            pointsList.Add(point);
                    }

                    ret = GeometryUtils.CreateMultipoint(pointsList);
                    ((ESRI.ArcGIS.Geometry.IZAware)ret).ZAware = zAware;

                    GeometryUtils.Project(ret, sp);

                    pointsList.Clear();
                }
            }
            catch
            {
                ret = CreateEmptyGeometry(zAware);
            }

            return ret;
        }

        protected ESRI.ArcGIS.Geometry.IGeometry CreateEmptyGeometry(bool zAware)
        {
            ESRI.ArcGIS.Geometry.IGeometry ret = null;

            if (m_project != null)
            {
                ret = GeometryUtils.CreateEmptyGeometry(ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryMultipoint,
                    m_project.Structure[m_fogFClassName].ESRISpatialReference);

                if (zAware)
                    GeometryUtils.MakeZAware(ret);
            }

            return ret;
        }

        /// <summary>
        /// Rounds to 6 decimal places, for example 1.23456789 becomes 1.234568.
        /// </summary>
        protected double CheckDouble(double value)
        {
            var digitsNumberToRound = 6;
            return Math.Round(value, digitsNumberToRound);
        }

        /// <summary>
        /// Returns the next unused cached name. When none is left it generates a batch of 15 from
        /// StartID and returns the first. Cached names are not checked again against IDs added
        /// since the batch was made.
        /// </summary>
        protected string GetFreeID(string prefix, int StartID = 1)
        {
            string ret = null;
            if (m_generatedNames != null && m_generatedNames.Count > 0)
            {
                for (var i = 0; i < m_generatedNames.Count; i++)
                {
                    ret = m_generatedNames[i];
                    if (string.IsNullOrEmpty(ret))
                        continue;

                    m_generatedNames[i] = null;
                    return ret;
                }
            }

            m_generatedNames = GetFreeIDs(prefix, StartID, 15);
            ret = m_generatedNames[0];
            m_generatedNames[0] = null;
            return ret;
        }

        /// <summary>
        /// Collects the numeric suffixes already used after the prefix, both in memory and in the
        /// feature class, ignoring any text from the first underscore on. It then returns the first
        /// iCount unused numbers from StartID on, zero-padded to three digits. Example: with prefix
        /// "CS", IDs "CS001" and "CS003_a" give used numbers {1, 3}, so StartID 1 and iCount 15
        /// yield CS002, CS004 and so on up to CS017.
        /// </summary>
        protected IList<string> GetFreeIDs(string prefix, int StartID, int iCount)
        {
            List<int> candinates = new List<int>();

            try
            {
                foreach (var val in m_objects.Values)
                {
                    string tempStr = val.ID;
                    if (tempStr.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        tempStr = tempStr.Substring(prefix.Length);
                        var ind = tempStr.IndexOf("_");
                        // An underscore at index 0 is kept, so a suffix like "_5" fails to parse
                        // and is ignored.
                        if (ind > 0)
                        {
                            tempStr = tempStr.Substring(0, ind);
                        }
                        if (int.TryParse(tempStr, out int id)
                            && id > 0 && !candinates.Contains(id))
                            candinates.Add(id);
                    }
                }

                foreach (var val in GetExistingIds())
                {
                    if (val.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        string tempStr = val.Substring(prefix.Length);
                        var ind = tempStr.IndexOf("_");
                        if (ind > 0)
                        {
                            tempStr = tempStr.Substring(0, ind);
                        }
                        if (int.TryParse(tempStr, out int id)
                            && id > 0 && !candinates.Contains(id))
                            candinates.Add(id);
                    }
                }
            }
            catch { throw; }
            candinates.Sort();
            int i = 0;
            int iTestV = StartID;

            List<string> sRet = new List<string>(iCount);
            while (i < iCount)
            {
                if (!candinates.Contains(iTestV))
                {
                    i++;
                    // Padding gives at least three digits, so 7 becomes "007" while 1000 stays
                    // "1000".
                    sRet.Add(prefix + iTestV.ToString("000"));
                }
                iTestV++;
            }

            return sRet;
        }
    }
}
