/*
 * Wraps one row or feature of a geodatabase element as an editable object that moves through a
 * status lifecycle. The constructors bind it to its group, element and project, and a subclass
 * then calls InitReplacingNulls or InitKeepingNulls to load property values from the cached row
 * and pull values owned by its parent. Edits go through SetValue, which validates, writes the
 * property, pushes parent-linked values back to the parent, notifies every object group and
 * refreshes the registered WinForms controls. Store then inserts, updates or deletes the dataset
 * row according to Status, and Reset rolls pending edits back from the cache. Geometry edits are
 * tracked separately and are written only when they actually changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;

namespace FOG.Project
{
    #region Generic Object

    /// <summary>
    /// Property values stay unloaded until a subclass calls InitReplacingNulls or InitKeepingNulls,
    /// because none of the constructors call Init. Subclasses supply their control through
    /// InstantiateControl and register properties with AddProperty.
    /// </summary>
    public abstract class FogObject : IFogObject, IFogDynamicObject, IFogObjectEvents, IFogObjectBroadcastableEvents, IFogStructureEvents, IFogAdvancedValidation, IFogObjectInitialize, IFogRowProvider
    {
        /// <summary>
        /// Registry of the controls created for this object. It is used to broadcast value changes
        /// and to hide, show or dispose the controls as Status changes.
        /// </summary>
        protected FogObjectControls m_objectControls;
        private IGeometry m_geometry;
        /// <summary>
        /// Set only by the Geometry setter, and only when the new geometry differs. SaveData writes
        /// the shape only while this flag is set and then clears it. UpdateEsriObjectRef skips
        /// reloading the shape while it is set, so an unsaved edit survives a cache refresh.
        /// </summary>
        private bool m_isGeometryChanged;
        protected FOG.Common.ApplicationContext m_appContext;
        /// <summary>
        /// When a subclass sets this to true, SetValueNoValidation skips loading the associated
        /// objects of every group before it changes a value.
        /// </summary>
        protected bool m_setValueIsAssociationSafe = false;
        protected bool m_usesOidAsId;
        protected Dictionary<string, IList<string>> m_parameterDependencies;
        protected abstract IFogObjectControl InstantiateControl();
        protected IFogElement Element { get; private set; }
        /// <summary>
        /// Name of the group treated as this object's parent. When it is empty, Init does no parent
        /// lookup. GetParentObjectId and UpdateValueAtParent index AssociatedGroupDescriptions with
        /// it directly, so a non-empty name must be a key there.
        /// </summary>
        private string m_parentGroup = string.Empty;

        /// <summary>
        /// Holds every registered property. The filtered views below select properties by the
        /// interface type of their ValueSource, so which view a property appears in depends only on
        /// its value source.
        /// </summary>
        private readonly UnifiedPropertiesRepository m_properties = new UnifiedPropertiesRepository();

        /// <summary>
        /// Sets the neutral state shared by every constructor: status None, an empty ID, and the
        /// OID not used as the ID.
        /// </summary>
        private FogObject()
        {
            m_objectControls = new FogObjectControls(this);            
            Status = FogObjectStatus.None;
            ID = string.Empty;
            m_usesOidAsId = false;
        }

        // constructor for the existing object                
        protected FogObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : this()
        {
            // The binding must come first, because InitializeAsExistingObject reads Element and
            // Group.
            InitializeGlobalObjectsBinding(parentGroup, objectGroup, project);
            InitializeAsExistingObject(feature);
        }

        // constructor for the existing object
        protected FogObject(string parentGroup, IRow row, IFogObjectGroup objectGroup, IFogProject project)
            : this()
        {
            InitializeGlobalObjectsBinding(parentGroup, objectGroup, project);
            InitializeAsExistingObject(row);
        }

        // constructor for the new object
        protected FogObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : this()
        {
            // A new object cannot exist without a parent, because its parent-group name, ID and
            // geometry are all derived from that parent.
            if (parentObject == null)
                throw new System.ArgumentNullException("parentObject");

            InitializeGlobalObjectsBinding(parentObject.Group.GroupName, objectGroup, project);
            InitializeAsNewDependentObject(parentObject);
        }

        private void InitializeGlobalObjectsBinding(string parentGroup, IFogObjectGroup objectGroup, IFogProject project)
        {
            m_parentGroup = parentGroup;
            Group = objectGroup;
            // The extension is taken from the project passed in, while the Project property later
            // resolves the current project through this extension.
            Extension = project.ConfigurationManager.Extension;
            m_appContext = new FOG.Common.ApplicationContext(Extension.Application);
            // The element is found by the group's name in the project structure. It may be null,
            // which is why CanHaveGeometry checks for null.
            Element = project.Structure[Group.GroupName];
        }

        private bool CanHaveGeometry
        {
            get { return Element != null && Element.IsFeatureClass; }
        }

        private void InitializeAsExistingObject(IRow row)
        {
            // The cache row is created with the source row's OID, so OID and
            // IsAlreadyExistingObject describe the persisted row from this point on.
            Row = Element.CreateRow(row.OID);
            Row.FromRowBuffer(row);

            // A shape is read only for feature classes, and the cast to IFeature depends on that
            // check.
            if (CanHaveGeometry)
                m_geometry = GeometryUtils.CreateCopy(((IFeature)row).Shape);            

            Status = FogObjectStatus.Existent;
            // The ID is the text of the group's key field, or null when that field holds no value.
            ID = Row[Group.KeyField] != null ? Row[Group.KeyField].ToString() : null;
        }

        private void InitializeAsNewDependentObject(IFogObject parentObject)
        {
            Row = Element.CreateNewRow();
            Parent = parentObject;

            if (Element != null)
            {
                Status = FogObjectStatus.New;                
                // Groups that allow a single object per parent reuse the parent's ID. Other groups
                // get a generated ID, so two children never share a key.
                if (Group.MaxCountObjects == 1)
                    ID = parentObject.ID;
                else
                    ID = CreateNewUniqueId();
                // A new feature's shape is built by the group from the parent's geometry and this
                // object's parent-group name.
                if (Element.IsFeatureClass)                
                    m_geometry = Group.CreateGeometryFromParentObject(Parent.Geometry, m_parentGroup);                
            }
        }

        private string CreateNewUniqueId()
        {
            // The prefix is the parent's key value, then the first letter of this group's name in
            // lower case. For example, parent key "P12" and group "Valve" give "P12_v_". GroupName
            // must be non-empty, because Substring(0, 1) needs one character. GetNewUniqueId then
            // completes the ID from this prefix.
            string prefix = string.Format("{0}_{1}_",
               Parent.GetValue(Parent.Group.KeyField),
               Group.GroupName.Substring(0, 1).ToLower());

            return FOG.Project.Structure.FogElementExtension.GetNewUniqueId(Element, prefix);
        }

        protected void InitReplacingNulls()
        {
            Init(true);
        }

        protected void InitKeepingNulls()
        {
            Init(false);
        }

        /// <summary>
        /// Values are loaded first. A new object then writes its generated ID into the key
        /// property, so that write overrides any loaded default. Only after that is the parent
        /// resolved and the values it owns copied in.
        /// </summary>
        private void Init(bool setDeafultInsteadOfNull)
        {
            System.Func<string, object, object> valueGetter;

            // With true, a stored null, or a failed read, falls back to the property's default
            // value. With false, a stored null stays null and a read failure propagates.
            if (setDeafultInsteadOfNull)            
                valueGetter = TryGetStoredValue;                            
            else            
                valueGetter = (string propertyName, object defaultValue) => { return GetStoredValue(propertyName); };
            
            LoadOrdinaryValuesAndDefaults(valueGetter);

            if (Status == FogObjectStatus.New)
                InitializeNewlyCreatedObject();

            // Objects built from an existing row have no Parent yet, so it is looked up through
            // m_parentGroup and the association field.
            if (Parent == null)
                Parent = GetParentByParentGroupName();
            if (Parent != null)
                UpdateParentOwnedData();
        }

        protected void AddProperty(IObjectProperty property)
        {            
            m_properties.AddProperty(property);
        }

        private IObjectProperty GetProperty(string name)
        {
            return m_properties.GetProperty(name);
        }

        public IEnumerable<IObjectProperty> AllProperties
        {
            get { return m_properties; }
        }

        protected IEnumerable<IObjectProperty> LocallyInitializedProperties
        {
            get { return m_properties.OfValueSource<ILocalFieldValueSource>(); }
        }

        protected IEnumerable<IObjectProperty> ExternallyInitializedProperties
        {
            get { return m_properties.OfValueSource<IExternalPropertyValueSource>(); }
        }

        protected IEnumerable<IObjectProperty> SharedProperties
        {
            get { return m_properties.OfValueSource<ISharedPropertyValueSource>(); }
        }

        protected bool HasProperty(string propertyName)
        {
            return m_properties.ContainsProperty(propertyName);
        }

        /// <summary>
        /// Marks the object as pending and pushes its ID into the key field property and the
        /// controls. Without this, a newly inserted row would lack its generated key.
        /// </summary>
        private void InitializeNewlyCreatedObject()
        {
            IsModified = true;
            OnObjectValueChanged(Group.KeyField, ID);
        }

        /// <summary>
        /// Uses the field's raw default unless the field has a domain and a non-null default. In
        /// that case the default is converted to the field's type. For example, a default of "5" on
        /// a SmallInteger field with a matching domain type becomes (short)5.
        /// </summary>
        private static object GetFieldDefaultValue(IFogField field)
        {
            object result = field.DefaultValue;
            if (MustTakeDefaultValueFromDomain(field))
                result = GetDefaultValueForDomian(field);

            return result;
        }

        private static object GetDefaultValueForDomian(IFogField field)
        {
            object result = field.DefaultValue;            
            // The conversion runs only when the field type equals the domain's field type;
            // otherwise the raw default is kept. Field types not listed below turn the default
            // into null.
            if (field.ESRIFieldType == field.ESRIDomain.FieldType)
            {
                switch (field.ESRIFieldType)
                {
                    case esriFieldType.esriFieldTypeOID:
                        result = System.Convert.ToInt32(result);
                        break;
                    case esriFieldType.esriFieldTypeSmallInteger:
                        result = System.Convert.ToInt16(result);
                        break;
                    case esriFieldType.esriFieldTypeInteger:
                        result = System.Convert.ToInt32(result);
                        break;
                    case esriFieldType.esriFieldTypeSingle:
                        result = System.Convert.ToSingle(result);
                        break;
                    case esriFieldType.esriFieldTypeDouble:
                        result = System.Convert.ToDouble(result);
                        break;
                    case esriFieldType.esriFieldTypeString:
                        result = System.Convert.ToString(result);
                        break;
                    case esriFieldType.esriFieldTypeDate:
                        result = System.Convert.ToDateTime(result);
                        break;
                    default:
                        result = null;
                        break;
                }
            }

            return result;
        }

        private static bool MustTakeDefaultValueFromDomain(IFogField field)
        {
            // Both conditions must hold. Without a domain there is nothing to match against, and a
            // null default would make the conversions pointless.
            return field.ESRIDomain != null
                && !CommonUtils.IsNull(field.DefaultValue);
        }       

        /// <summary>
        /// Only locally sourced properties whose field exists in the element are loaded. The
        /// default comes from the field named by the value source's FieldName, while the stored
        /// value is read by the property's Name, so the two names must resolve to the same cached
        /// column.
        /// </summary>
        private void LoadOrdinaryValuesAndDefaults(System.Func<string, object, object> valueGetter)
        {
            foreach (IObjectProperty property in LocallyInitializedProperties)
            {                
                ILocalFieldValueSource localFieldValueSource = (ILocalFieldValueSource)property.ValueSource;                                
                var field = Element.Fields[localFieldValueSource.FieldName];
                if (field != null)
                {
                    property.DefaultValue = GetFieldDefaultValue(field);                                        

                    valueGetter(property.Name, property.DefaultValue);
                    property.Value = valueGetter(property.Name, property.DefaultValue);
                }
            }            
        }

        /// <summary>
        /// Requires a non-null Parent. Both steps copy values from the parent into properties that
        /// are sourced from the parent's group.
        /// </summary>
        private void UpdateParentOwnedData()
        {
            UpdateExternalDataOwnedByParent();
            UpdateSharedDataOwnedByParent();
        }

        /// <summary>
        /// Every external property whose source group is the parent's group takes the parent's
        /// current value of the linked property. This goes through OnObjectValueChanged, so the
        /// controls are updated as well.
        /// </summary>
        private void UpdateExternalDataOwnedByParent()
        {
            foreach (IExternalProperty property in ExternallyInitializedProperties)
            {                
                var valueSource = property.ValueSource as IExternalPropertyValueSource;
                if (valueSource != null)
                    if (Parent.Group.GroupName == valueSource.GroupName)
                        OnObjectValueChanged(property.Name, Parent.GetValue(valueSource.PropertyName));                    
            }            
        }        

        /// <summary>
        /// This is the counterpart of UpdateExternalDataOwnedByParent for groups other than the
        /// parent's. The value comes from the first associated object found in the source group,
        /// and the property is left untouched when there is none. Secondary-key properties are
        /// excluded here.
        /// </summary>
        public void UpdateExternalDataOwnedByNotParent()
        {
            foreach (IExternalProperty property in ExternallyInitializedProperties)
            {
                var valueSource = property.ValueSource as IExternalPropertyValueSource;
                if (valueSource != null)
                    if (!(valueSource is ISecondaryKeyPropertyValueSource))
                        if (Parent == null || Parent.Group.GroupName != valueSource.GroupName)
                        {
                            IFogObject associatedObject = GetAssociatedObjects(valueSource.GroupName).FirstOrDefault();
                            if (associatedObject != null)
                                OnObjectValueChanged(property.Name, associatedObject.GetValue(valueSource.PropertyName));
                        }                
            }
        }

        /// <summary>
        /// A shared property can mirror several groups. Each link pointing at the parent's group
        /// copies the parent's value, so if several links match, the last one wins.
        /// </summary>
        private void UpdateSharedDataOwnedByParent()
        {
            foreach (IExternalProperty sharedProperty in SharedProperties)
            {
                if (sharedProperty.ValueSource as ISharedPropertyValueSource != null)
                    foreach (IExternalPropertyLink externalPropertyLink in ((ISharedPropertyValueSource)sharedProperty.ValueSource).MirrorLinks)
                    {                    
                            if (Parent.Group.GroupName == externalPropertyLink.GroupName)
                                OnObjectValueChanged(sharedProperty.Name, Parent.GetValue(externalPropertyLink.PropertyName));
                    }
            }
        }

        /// <summary>
        /// Returns null when there is no parent group name, when the group factory does not know
        /// the group, or when no parent ID can be worked out.
        /// </summary>
        private IFogObject GetParentByParentGroupName()
        {
            if (string.IsNullOrEmpty(m_parentGroup))
                return null;

            string parentObjectId = GetParentObjectId();
            var group = Group.GroupFactory.GetGroup(m_parentGroup);
            if (group != null && !string.IsNullOrEmpty(parentObjectId))
                return group.GetObject(parentObjectId);

            return null;
        }

        /// <summary>
        /// The first field of the association with the parent group decides where the parent ID
        /// comes from. If that field is this group's key, parent and child share one ID. Otherwise
        /// the field holds a foreign key, which must be string-typed because of the cast, and
        /// Parent.ID is the fallback when it is null.
        /// </summary>
        private string GetParentObjectId()
        {
            string field = Group.AssociatedGroupDescriptions[m_parentGroup].GetField(0);
            string result;
            if (field == Group.KeyField)
                result = ID;
            else
            {
                result = (string)GetValue(field);
                if (result == null && Parent != null)
                    result = Parent.ID;
            }

            return result;
        }

        public IBelnoTra Extension { get; private set; }

        /// <summary>
        /// Resolved on each access from the repository's current project, not from the project
        /// passed to the constructor.
        /// </summary>
        public IFogProject Project { get { return Extension.ProjectRepository.CurrentProject; } }

        public IFogStructure Structure { get { return Project.Structure; } }

        public IFogObject Parent { get; protected set; }

        /// <summary>
        /// Objects that are not yet persisted report -1, so callers can tell them apart from stored
        /// rows.
        /// </summary>
        public int OID
        {
            get
            {
                if (IsAlreadyExistingObject)
                    return Row.OID;

                return -1;
            }
        }

        public string ID { get; private set; }

        public bool IsModified { get; protected set; }

        public IFogObjectGroup Group { get; protected set; }

        public FogObjectStatus Status { get; private set; }

        /// <summary>
        /// The name is built from both ID and OID, so for an unsaved object it carries OID -1.
        /// </summary>
        public IFOGObjectName FullName { get { return Group.CreateObjectName(ID, OID); } }

        public bool UsesOidAsId 
        {
            get { return m_usesOidAsId; }
        }

        /// <summary>
        /// A row counts as persisted when its status is neither Created nor Unknown.
        /// </summary>
        protected bool IsAlreadyExistingObject 
        {
            get 
            { 
                return Row != null && 
                    (Row.RowStatus != FogRowStatuses.Created &&
                     Row.RowStatus != FogRowStatuses.Unknown); 
            }
        }

        /// <summary>
        /// Walks a dotted group path one group at a time. If the first segment is this object's own
        /// group, the rest of the path is resolved from this object, and an empty rest returns the
        /// object itself. If the first segment is an associated group, the rows linked through each
        /// field association are found and the rest of the path is resolved from each of them. A
        /// path naming neither returns an empty list. For example, "Valve.Pump" on a pipe finds the
        /// linked valves, then the pumps linked to those valves.
        /// </summary>
        public IList<IFogObject> GetAssociatedObjects(string groupName)
        {
            List<IFogObject> resultObjects = new List<IFogObject>();
            NamesPathIterator namesPathIterator = new NamesPathIterator(".");
            namesPathIterator.PathString = groupName;

            string nextPart = namesPathIterator.GetNextPart();
            string tail = namesPathIterator.GetTail();

            if (Group.GroupName == nextPart)
            {
                if (string.IsNullOrEmpty(tail))
                    resultObjects.Add(this);
                else
                    resultObjects.AddRange(GetAssociatedObjects(tail));
            }
            else if (Group.AssociatedGroupDescriptions.ContainsKey(nextPart))
            {
                IAssociatedGroupDescription groupDescription = Group.AssociatedGroupDescriptions[nextPart];
                List<string> associatedKeys = new List<string>();

                // Keys from every field association are gathered into one list, so an object
                // linked through two pairs of fields can appear twice.
                for (int i = 0; i < groupDescription.FieldAssociationsCount; i++)
                {
                    string ownField = groupDescription.GetField(i);
                    string otherField = groupDescription.GetAssociatedField(i);                    

                    IFogElement associatedClass = Structure[nextPart];
                    if (associatedClass != null)
                    {
                        // IF ROW OID IS -1, THAN IT IS TOTALLY NEW, WITHOUT ANY ASSOCIATIONS
                        // AND WITHOUT ANY DATA          
                        if (Row.OID >= 0 || Status == FogObjectStatus.New)
                        {
                            // The stored value is preferred, so lookups follow what is persisted.
                            // A new object has nothing stored, so it falls back to its current
                            // value.
                            object value = GetStoredValue(ownField);
                            if (value == null && Status == FogObjectStatus.New)
                                value = GetValue(ownField);

                            if (value != null)
                            {
                                IFogObjectGroup associatedGroup = Structure.ObjectGroupFactory.GetGroup(nextPart);
                                List<string> ids = CollectAssociatedIds(associatedClass, associatedGroup, otherField, value);
                                associatedKeys.AddRange(ids);
                            }
                        }
                    }
                }

                // The whole key list is preloaded in one call before the objects are fetched one
                // by one. IDs for which GetObject returns null are skipped.
                if (associatedKeys.Count > 0)
                {
                    var resultGroup = Structure.ObjectGroupFactory.GetGroup(nextPart);
                    resultGroup.PreloadObjects(associatedKeys);
                    foreach (var id in associatedKeys)
                    {
                        var resobj = resultGroup.GetObject(id);
                        if (resobj != null)                            
                            if (string.IsNullOrEmpty(tail))
                                resultObjects.Add(resobj);
                            else
                                resultObjects.AddRange(resobj.GetAssociatedObjects(tail));
                    }
                }
            }

            return resultObjects;
        }

        /// <summary>
        /// Selects the element's rows whose associated field equals the text of the value and
        /// returns their key-field values, skipping empty ones. For example, value 17 on field
        /// PIPE_ID returns the keys of every row where PIPE_ID is "17".
        /// </summary>
        private static List<string> CollectAssociatedIds(IFogElement element, IFogObjectGroup objectGroup, string associatedField, object value)
        {
            List<string> ids = new List<string>();
            var query = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(element, true, false, associatedField, objectGroup.KeyField),
                FogQueryConstructor.FieldEquals(element, associatedField, value.ToString()));
            // The cursor is disposed by the using block, and the query filter is released
            // separately as a COM object afterwards.
            using (var cursor = FOGCursor.MakeSearchCursor(element, query, true))
            {
                ids.AddRange(
                    from row in cursor.Rows
                    let id = element.GetRowValue(row, objectGroup.KeyField).ToString()
                    where !string.IsNullOrEmpty(id)
                    select id
                );
            }

            CommonUtils.ReleaseComObject(query);

            return ids;
        }

        /// <summary>
        /// When the path names this object's own group, GetAssociatedObjects includes the object
        /// itself, and that entry is removed here.
        /// </summary>
        public virtual IList<IFogObject> GetGeometricallyLinkedObjects(string sGroupName)
        {
            IList<IFogObject> resultObjects = GetAssociatedObjects(sGroupName);
            resultObjects.Remove(this);

            return resultObjects;
        }

        /// <summary>
        /// Checks only objects already loaded into groups whose parent group is this group. The
        /// dataset is not queried, so links that are stored but not loaded are not seen. Deleted
        /// objects do not count.
        /// </summary>
        protected bool HasAssociatedObjects
        {
            get
            {
                foreach (IFogObjectGroup associatedGroup in Group.AssociatedGroups)
                {
                    // if it is a parent                    
                    if (associatedGroup != null && associatedGroup.ParentGroupName == Group.GroupName)
                    {
                        IFogObject linkObject = associatedGroup.FindObjectAmongAlreadyRequested(ID);
                        if (linkObject != null && linkObject.Status != FogObjectStatus.Deleted)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Starts from a list holding only this object's full name and asks the group for
        /// associated names in each named group. Returns true as soon as any group yields at least
        /// one name.
        /// </summary>
        public bool HasAnyAssociationFromList(params string[] associatedGroupNames)
        {
            var list = new FogGroupObjectNamesList { FullName };
            foreach (string associatedGroupName in associatedGroupNames)
            {
                if (Group.GetAssociatedNames(list, associatedGroupName).Count > 0)
                    return true;
            }

            return false;
        }        

        public virtual bool HasOwnControl
        {
            get { return true; }
        }

        /// <summary>
        /// AddControl returns null when the instantiated control is not a WinForms Control, and
        /// such a control is not registered.
        /// </summary>
        public Control CreateAndStoreNewControl()
        {
            IFogObjectControl control = InstantiateControl();
            return m_objectControls.AddControl(control);            
        }

        public void DeleteOrphanControls()
        {
            m_objectControls.DeleteOrphanControls();
        }

        /// <summary>
        /// Associated objects are reset first. An existing object then reloads from the cache. A
        /// deleted one is restored with its controls made visible again. A new one is discarded:
        /// its controls are disposed and its status becomes None. The calculated-values hook runs
        /// last, after the plain values are back. Failures are not passed to the caller.
        /// </summary>
        public virtual void Reset()
        {
            try
            {
                ResetAssociatedObjects();

                if (Status == FogObjectStatus.Existent)
                    LoadDataFromCacheAndUpdateCacheByFeature();
                else if (Status == FogObjectStatus.Deleted)
                {
                    m_objectControls.ShowAllControls();

                    LoadDataFromCacheAndUpdateCacheByFeature();

                    Status = FogObjectStatus.Existent;
                }
                else if (Status == FogObjectStatus.New)
                {
                    m_objectControls.DeleteAllControls();
                    
                    Status = FogObjectStatus.None;
                }

                ResetCalculatedValues();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike Reset, this refreshes the cache from the dataset first and then copies the
        /// refreshed values into the properties and controls.
        /// </summary>
        public void ReloadValuesFromFeature()
        {
            UpdateCacheByFeatureAndLoadDataFromCache();
        }

        /// <summary>
        /// Returns true in every path and clears IsModified. A None object writes nothing.
        /// </summary>
        public virtual bool Store()
        {
            if (Status == FogObjectStatus.Existent)
                SaveData();
            else if (Status == FogObjectStatus.Deleted)
            {                                
                // Status becomes None before the dataset row is removed, so the object ends up
                // neither existing nor pending deletion.
                Status = FogObjectStatus.None;
                m_objectControls.DeleteAllControls();

                // Only a persisted row is deleted. The OnObjectDeleted hook still runs when there
                // was nothing to delete.
                if (IsAlreadyExistingObject)
                    DeleteObjectFromDataset();

                OnObjectDeleted();
            }
            else if (Status == FogObjectStatus.New)
            {                
                // The status stays None unless the inserted row can be read back. In that case the
                // object becomes Existent and the cache is refreshed from the stored row,
                // including values filled in by the dataset.
                Status = FogObjectStatus.None;

                int key = InsertNewObjectIntoDataset();
                IFogRow row = ReadFromFeatureClassByOid(key);
                if (row != null)
                {
                    // The ID is taken from the key property value written by
                    // InitializeNewlyCreatedObject, not from the re-read row.
                    ID = (string)GetValue(Group.KeyField);
                    Status = FogObjectStatus.Existent;
                    Row.FromFogRow(row);
                }

                OnObjectCreated();
                m_appContext.DefaultMapContext.Refresh();
            }

            IsModified = false;
            return true;
        }

        /// <summary>
        /// Returns null when no row with that OID exists. Otherwise it returns a fresh cache row
        /// filled from the dataset row.
        /// </summary>
        private IFogRow ReadFromFeatureClassByOid(int objectId)
        {               
            IRow esriRow = GdbUtils.GetRow(Element.ESRITable, objectId);            
            IFogRow fogRow = null;
            if (esriRow != null)
            {
                fogRow = Element.CreateRow(esriRow.OID);
                fogRow.FromRowBuffer(esriRow);
            }

            return fogRow;
        }

        private int InsertNewObjectIntoDataset()
        {
            if (Element.IsFeatureClass)
                return InsertNewFeatureIntoFeatureClass();
            
            return InsertNewRowIntoTable();
        }

        /// <summary>
        /// The property values are copied into the cache row first and then into the insert buffer.
        /// The shape is copied and projected to the feature class. The rows-updater hook can adjust
        /// the buffer just before insertion. The returned key is the new feature's OID.
        /// </summary>
        private int InsertNewFeatureIntoFeatureClass()
        {
            var workspace = Element.ESRIFeatureClass;
            int key;
            using (var cursor = FOGCursor.MakeInsertCursor(workspace))
            {                
                IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(workspace);                
                foreach (IObjectProperty property in LocallyInitializedProperties)
                {
                    ILocalFieldValueSource localFieldValueSource = (ILocalFieldValueSource)property.ValueSource;
                    Row[localFieldValueSource.FieldName] = property.Value;
                }

                Row.ToRowBuffer(featureBuffer);
                var parent = Parent;
                // When a parent exists, the geometry is rebuilt here from the parent's current
                // geometry, replacing whatever Geometry held before the insert.
                if (parent != null)
                    m_geometry = Group.CreateGeometryFromParentObject(parent.Geometry, parent.Group.GroupName);
                    
                featureBuffer.Shape = GeometryUtils.Project(GeometryUtils.CreateCopy(Geometry), workspace);

                Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(featureBuffer, workspace);

                key = cursor.InsertFeature(featureBuffer);

                CommonUtils.ReleaseComObject(featureBuffer);
            }
            
            return key;
        }

        /// <summary>
        /// Same sequence as the feature insert, but for a plain table row, which carries no shape.
        /// </summary>
        private int InsertNewRowIntoTable()
        {
            ITable workspace = Element.ESRITable;
            int key;
            using (var cursor = FOGCursor.MakeInsertCursor(workspace))
            {
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(workspace);
                foreach (IObjectProperty property in LocallyInitializedProperties)
                {
                    ILocalFieldValueSource localFieldValueSource = (ILocalFieldValueSource)property.ValueSource;
                    Row[localFieldValueSource.FieldName] = property.Value;
                }

                Row.ToRowBuffer(rowBuffer);

                // Table rows have no geometry, so the field is cleared to stay consistent with
                // CanHaveGeometry.
                m_geometry = null;                                

                Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(rowBuffer, workspace);

                key = cursor.InsertRow(rowBuffer);

                CommonUtils.ReleaseComObject(rowBuffer);
            }

            return key;
        }

        private void DeleteObjectFromDataset()
        {
            var workspace = Element.ESRITable;
            // The filter is built as "OIDField=value". For example, "OBJECTID=42" selects only
            // this object's row.
            var filter = GdbUtils.CreateQueryFilter(string.Empty, workspace.OIDFieldName + "=" + OID);
            using (var cursor = FOGCursor.MakeUpdateCursor(workspace, filter))
            {
                if (cursor.GetNext())
                {
                    // The rows-updater hook sees the row before it is deleted, as a feature or as
                    // a plain row depending on the element type.
                    if (Element.IsFeatureClass)
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnDeletingFeature(cursor.CurrentFeature);
                    else
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnDeletingRow(cursor.CurrentRow);
                    cursor.DeleteCurrent();
                }
            }

            CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// Called by an associated object's SaveData to write back only the values this object
        /// takes from the caller's group. Everything else in the row is left as stored.
        /// </summary>
        public virtual void StoreDependentExternalData(IFogObject callingObject)
        {
            // this method can be applyed only to already stored instances (with a valid OID)
            // all new instances must save data independently
            if (!IsAlreadyExistingObject)
                return;

            var workspace = Element.ESRITable;
            var filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidEquals(workspace, OID));
            using (var cursor = FOGCursor.MakeUpdateCursor(workspace, filter))
            {
                if (cursor.GetNext())
                {
                    foreach (IObjectProperty property in ExternallyInitializedProperties)
                    {
                        var valueSource = (IExternalPropertyValueSource)property.ValueSource;
                        // A secondary-key property is written only when its stored value equals
                        // the caller's ID. Only the row that actually references the caller is
                        // updated. For example, with caller ID "V3", a stored value of "V3" is
                        // written and "V4" is skipped.
                        if (valueSource.GroupName == callingObject.Group.GroupName)
                            if (!(valueSource is ISecondaryKeyPropertyValueSource) || string.Equals(callingObject.ID, (string)GetStoredValue(property.Name)))
                                Element.SetRowValue(cursor.CurrentRow, property.Name, property.Value);
                    }

                    foreach (IObjectProperty property in SharedProperties)
                    {
                        var sharedPropertySource = (ISharedPropertyValueSource)property.ValueSource;
                        foreach (var link in sharedPropertySource.MirrorLinks)
                            if (link.GroupName == callingObject.Group.GroupName && string.Equals(callingObject.ID, (string)GetStoredValue(property.Name)))
                                Element.SetRowValue(cursor.CurrentRow, property.Name, property.Value);
                    }

                    if (Element.IsFeatureClass)
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature(cursor.CurrentFeature);
                    else
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(cursor.CurrentRow);

                    cursor.UpdateCurrent();
                }
            }

            // After the row is written, the cache and the ID are refreshed from the stored row.
            UpdateEsriObjectRef();
            ID = (string)GetStoredValue(Group.KeyField);

            CommonUtils.ReleaseComObject(filter);
        }

        public void CopyValuesToBuffer(IFeatureBuffer buffer)
        {
            Row.ToRowBuffer(buffer);
        }

        /// <summary>
        /// Assigning a geometry equal to the current one leaves the changed flag as it was, so
        /// SaveData does not rewrite an unchanged shape.
        /// </summary>
        public IGeometry Geometry
        {
            get { return m_geometry; }

            set
            {
                if (!IsAbsoluteEqualGeometries(m_geometry, value))
                {
                    m_geometry = value;
                    m_isGeometryChanged = true;
                }
            }
        }

        /// <summary>
        /// For a non-empty left polyline, the from-points must also match: equal X and Y, and Z
        /// equal or both NaN. The NaN test is needed because NaN never compares equal to itself, so
        /// two lines whose from-point Z is NaN would otherwise count as different. Other geometry
        /// types rely on GeometryUtils.Equals alone.
        /// </summary>
        private static bool IsAbsoluteEqualGeometries(IGeometry left, IGeometry right)
        {
            if (GeometryUtils.Equals(left, right) == false)
                return false;

            // fix for strange esri geometry defect
            // which allows to make difference between 
            // geometries like Line NaN and Line 130000
            // also the defect returns True on comparing
            // objects which realy are not equal

            if (left.GeometryType == esriGeometryType.esriGeometryPolyline && !left.IsEmpty)
            {
                IPoint leftFromPoint = ((IPolyline)left).FromPoint;
                IPoint rightFromPoint = ((IPolyline)right).FromPoint;

                return leftFromPoint.X == rightFromPoint.X
                    && leftFromPoint.Y == rightFromPoint.Y
                    && (leftFromPoint.Z == rightFromPoint.Z || 
                       (double.IsNaN(leftFromPoint.Z) && double.IsNaN(rightFromPoint.Z)));
            }

            return true;
        }

        /// <summary>
        /// Edits oldOwnGeometry in place so that it follows a moved linked object, according to the
        /// link type configured for the linked object's group. Groups without a configured link
        /// type, and unsupported pairs of shape types, leave the geometry unchanged. The Geometry
        /// property is not assigned here.
        /// </summary>
        public void MoveGeometryByLinkObject(
            IFogObject linkObject, IGeometry newLinkObjectGeometry, IGeometry oldOwnGeometry)
        {
            if (Group.GeometricallyLinkTypes.ContainsKey(linkObject.Group.GroupName))
            {
                esriGeometryType ownGeometryType = Element.ESRIFeatureClass.ShapeType;
                esriGeometryType relatedObjectGeometryType = this.Structure[linkObject.Group.GroupName].ESRIFeatureClass.ShapeType;
                fogGeometricallyLinkType linkType = Group.GeometricallyLinkTypes[linkObject.Group.GroupName];

                // Point linked to point: the own point takes the new X and Y, and its Z is left as
                // it was.
                if (linkType == fogGeometricallyLinkType.geometricallyLinkPoint)
                {
                    if (ownGeometryType == esriGeometryType.esriGeometryPoint &&
                        relatedObjectGeometryType == esriGeometryType.esriGeometryPoint)
                    {
                        ((IPoint)oldOwnGeometry).X = ((IPoint)newLinkObjectGeometry).X;
                        ((IPoint)oldOwnGeometry).Y = ((IPoint)newLinkObjectGeometry).Y;
                    }
                }
                else if (linkType == fogGeometricallyLinkType.geometricallyLinkLineMiddle)
                {
                    // Point linked to the middle of a line: the point is placed at half the new
                    // line's length, because the distance is given as a ratio.
                    if (ownGeometryType == esriGeometryType.esriGeometryPoint &&
                        relatedObjectGeometryType == esriGeometryType.esriGeometryPolyline)
                    {
                        var polyline = (IPolyline)newLinkObjectGeometry;
                        var point = (IPoint)oldOwnGeometry;
                        polyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, point);
                    }
                }
                else if (linkType == fogGeometricallyLinkType.geometricallyLinkNearest)
                {
                    // Point linked to the nearest end of a line: the own point is compared with
                    // both ends of the linked object's current line, and it then moves onto the
                    // same end of the new line. For example, if the own point was closer to the
                    // old FromPoint, it takes the new FromPoint's X and Y.
                    if (ownGeometryType == esriGeometryType.esriGeometryPoint &&
                        relatedObjectGeometryType == esriGeometryType.esriGeometryPolyline)
                    {
                        var ownPoint = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(Geometry), 
                            newLinkObjectGeometry.SpatialReference);                        
                        var relatedLine = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(linkObject.Geometry), 
                            newLinkObjectGeometry.SpatialReference);
                        var line = (IPolyline)newLinkObjectGeometry;
                        IPoint nearestPoint =
                            (GeometryUtils.GetDistanceBetweenTwoPoints(ownPoint, relatedLine.FromPoint) <
                             GeometryUtils.GetDistanceBetweenTwoPoints(ownPoint, relatedLine.ToPoint))
                                ? line.FromPoint
                                : line.ToPoint;
                        
                        ((IPoint)oldOwnGeometry).X = nearestPoint.X;
                        ((IPoint)oldOwnGeometry).Y = nearestPoint.Y;
                    }
                    else if (ownGeometryType == esriGeometryType.esriGeometryPolyline &&
                        relatedObjectGeometryType == esriGeometryType.esriGeometryPoint)
                    {
                        // Line whose end is linked to a point: here ownPoint is the linked point
                        // and relatedLine is this object's line. The end of this line closer to
                        // the point is replaced by the new point geometry.
                        var ownPoint = (IPoint)GeometryUtils.Project(GeometryUtils.CreateCopy(linkObject.Geometry), 
                            newLinkObjectGeometry.SpatialReference);
                        var relatedLine = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(Geometry), 
                            newLinkObjectGeometry.SpatialReference);
                        if (GeometryUtils.GetDistanceBetweenTwoPoints(ownPoint, relatedLine.FromPoint) <
                             GeometryUtils.GetDistanceBetweenTwoPoints(ownPoint, relatedLine.ToPoint))                            
                        {
                            ((IPolyline)oldOwnGeometry).FromPoint = (IPoint)newLinkObjectGeometry;
                        }
                        else 
                        {
                            ((IPolyline)oldOwnGeometry).ToPoint = (IPoint)newLinkObjectGeometry;
                        }
                    }
                    else if (ownGeometryType == esriGeometryType.esriGeometryPolyline &&
                        relatedObjectGeometryType == esriGeometryType.esriGeometryPolyline)
                    {
                        // Line linked to line: here ownLine holds the linked object's geometry and
                        // relatedLine holds this object's geometry. The four end-to-end distances
                        // find the pair of ends that were joined.
                        var ownLine = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(linkObject.Geometry), 
                            newLinkObjectGeometry.SpatialReference);
                        var relatedLine = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(Geometry), 
                            newLinkObjectGeometry.SpatialReference);
                        double distanceFromOwnFromPointToOppositeFromPoint = 
                            GeometryUtils.GetDistanceBetweenTwoPoints(ownLine.FromPoint, relatedLine.FromPoint);
                        double distanceFromOwnFromPointToOppositeToPoint = 
                            GeometryUtils.GetDistanceBetweenTwoPoints(ownLine.FromPoint, relatedLine.ToPoint);
                        double distanceFromOwnToPointToOppositeFromPoint = 
                            GeometryUtils.GetDistanceBetweenTwoPoints(ownLine.ToPoint, relatedLine.FromPoint);
                        double distanceFromOwnToPointToOppositeToPoint = 
                            GeometryUtils.GetDistanceBetweenTwoPoints(ownLine.ToPoint, relatedLine.ToPoint);
                        // The index order maps to the pairs link-from/own-from, link-from/own-to,
                        // link-to/own-from and link-to/own-to. For example, distances {5, 0.2, 8,
                        // 9} give index 1, so this line's ToPoint is set to a copy of the new link
                        // line's FromPoint.
                        int minPositionBetweenDistanceValues = GetMinPosition(new double[] { 
                            distanceFromOwnFromPointToOppositeFromPoint, 
                            distanceFromOwnFromPointToOppositeToPoint, 
                            distanceFromOwnToPointToOppositeFromPoint,
                            distanceFromOwnToPointToOppositeToPoint});
                        if (minPositionBetweenDistanceValues == 0)
                        {
                            ((IPolyline)oldOwnGeometry).FromPoint = GeometryUtils.CreateCopy(((IPolyline)newLinkObjectGeometry).FromPoint);
                        }
                        else if (minPositionBetweenDistanceValues == 1)
                        {
                            ((IPolyline)oldOwnGeometry).ToPoint = GeometryUtils.CreateCopy(((IPolyline)newLinkObjectGeometry).FromPoint);
                        }
                        else if (minPositionBetweenDistanceValues == 2)
                        {
                            ((IPolyline)oldOwnGeometry).FromPoint = GeometryUtils.CreateCopy(((IPolyline)newLinkObjectGeometry).ToPoint);
                        }
                        else if (minPositionBetweenDistanceValues == 3)
                        {
                            ((IPolyline)oldOwnGeometry).ToPoint = GeometryUtils.CreateCopy(((IPolyline)newLinkObjectGeometry).ToPoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first smallest value, so ties go to the earlier index. For
        /// example, {3, 1, 1, 5} gives 1. Returns -1 for an empty array or when no value is below
        /// double.MaxValue, and none of the endpoint branches handles -1.
        /// </summary>
        private static int GetMinPosition(double[] values)
        {
            int result = -1;
            double minValue = double.MaxValue;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < minValue)
                {
                    minValue = values[i];
                    result = i;
                }
            }

            return result;
        }

        #region Actions with ESRI Objects

        private void SaveData()
        {
            // this method can be applyed only to already stored instances (with a valid OID)
            // all new instances must save data independently
            if (!IsAlreadyExistingObject)
                return;

            // stored not only because they are dependant, but because they are owning dependendants
            SaveAssociatedObjects();
            
            // Associated objects are stored first, inside SaveAssociatedObjects, using the key
            // values still held in the cache. They are stored before this row is overwritten.
            var workspace = Element.ESRITable;

            var filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidEquals(workspace, OID));
            using (var cursor = FOG.Project.Structure.ElementExtensions.Update(Element, filter))
            {
                if (cursor.GetNext())
                {
                    foreach (IObjectProperty property in LocallyInitializedProperties)
                    {
                        ILocalFieldValueSource localFieldValueSource = (ILocalFieldValueSource)property.ValueSource;
                        // When the element's ID field is a string, a change of its value is
                        // reported through OnObjectRenamed. The old value is read from the cache
                        // before it is overwritten.
                        if (property.Name == Element.Fields.IDFieldName &&
                            ((IDbSetField)Element.Fields.IDField).StructureFieldType == StructureFieldType.String)
                        {
                            string oldName = (string) GetStoredValue(property.Name), newName = (string) property.Value;
                            if (newName != oldName)
                                OnObjectRenamed(oldName, newName);
                            
                        }

                        Row[localFieldValueSource.FieldName] = property.Value;
                    }

                    // All local values are copied into the cache row and then into the current
                    // dataset row, so fields not covered by properties keep their cached values.
                    Row.ToRowBuffer(cursor.CurrentRow);

                    // The shape is written only when it was edited and the element has geometry.
                    // It is projected to the feature class's spatial reference.
                    if (m_isGeometryChanged && CanHaveGeometry)
                        cursor.CurrentFeature.Shape = GeometryUtils.CopyAndProject(m_geometry, (IFeatureClass)workspace);

                    if (Element.IsFeatureClass)
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature(cursor.CurrentFeature);
                    else
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(cursor.CurrentRow);

                    cursor.CurrentRow.Store();
                    // The flag is cleared before UpdateEsriObjectRef, so that call reloads the
                    // geometry from the stored shape.
                    m_isGeometryChanged = false;

                    Row.RowStatus = FogRowStatuses.Unchanged;                    
                    // The ID is refreshed from the key property. An empty ID at this point throws,
                    // with the OID and table name in the message.
                    ID = GetValue(Group.KeyField)?.ToString();
                    if (string.IsNullOrEmpty(ID))
                        throw new Objects.Object.FogObjectHasNoIdException(string.Format(Common.Properties.Resources.OBJECT_HAS_NO_VALID_ID, OID, Row.Element.DBName));
                }
            }

            CommonUtils.ReleaseComObject(filter);

            UpdateEsriObjectRef();
        }

        protected virtual void OnObjectRenamed(string oldName, string newName)
        {            
        }

        protected virtual void OnObjectDeleted()
        {            
        }

        protected virtual void OnObjectCreated()
        {            
        }

        /// <summary>
        /// For every associated group with a description, each field pair is used to find the
        /// associated rows that still point at this object's stored key value. Those rows' already
        /// loaded, modified objects then write the values they take from this object. Errors on
        /// single rows are traced, and the loop moves on to the next row.
        /// </summary>
        private void SaveAssociatedObjects()
        {
            foreach (IFogObjectGroup associatedGroup in Group.AssociatedGroups)
            {
                IAssociatedGroupDescription groupDescription;
                if (associatedGroup != null 
                    && Group.AssociatedGroupDescriptions.TryGetValue(associatedGroup.GroupName, out groupDescription))
                {                    
                    var associatedClass = Structure[associatedGroup.GroupName];
                    if (associatedClass != null)
                    {
                        for (int i = 0; i < groupDescription.FieldAssociationsCount; i++)
                        {
                            string ownField = groupDescription.GetField(i);
                            string otherField = groupDescription.GetAssociatedField(i);
                            
                            // IF ROW OID IS -1, THAN IT IS TOTALLY NEW, WITHOUT ANY ASSOCIATIONS
                            // AND WITHOUT ANY DATA
                            if (Row.OID >= 0 || Status == FogObjectStatus.New)
                            {
                                // The old stored value is used for the search, because the
                                // associated rows still hold it. A new object has nothing stored
                                // yet, so it uses its current value.
                                object oldVal = GetStoredValue(ownField), curVal = GetValue(ownField);
                                if (oldVal == null && Status == FogObjectStatus.New)
                                    oldVal = curVal;

                                if (oldVal != null)
                                {
                                    var query = GdbUtils.CreateQueryFilter(string.Empty,
                                        FogQueryConstructor.FieldEquals(associatedClass, otherField, (string) oldVal));
                                    using (var cursor = FOG.Project.Structure.ElementExtensions.Search(associatedClass, query))
                                    {
                                        foreach (IRow associatedRow in cursor.Rows)
                                        {
                                            try
                                            {
                                                string relatedClassObjectId = associatedClass.GetRowValue<string>(associatedRow, associatedGroup.KeyField);
                                                IFogObject associated = associatedGroup.FindObjectAmongAlreadyRequested(relatedClassObjectId);
                                                if (associated != null && associated.IsModified)
                                                    associated.StoreDependentExternalData(this);
                                            }
                                            catch (System.Exception ex)
                                            {
                                                System.Diagnostics.Trace.WriteLine(ex.ToString());
                                            }
                                        }
                                    }

                                    CommonUtils.ReleaseComObject(query);
                                }
                            }                                
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only strongly associated groups are reset. For each of their already loaded, modified
        /// objects linked through the stored key value, the associated field is set back to that
        /// value. Errors on single rows are ignored.
        /// </summary>
        private void ResetAssociatedObjects()
        {
            foreach (IFogObjectGroup associatedGroup in Group.AssociatedGroups)
            {
                IAssociatedGroupDescription groupDescription;
                if (associatedGroup != null 
                    && Group.AssociatedGroupDescriptions.TryGetValue(
                        associatedGroup.GroupName, out groupDescription) 
                    && groupDescription.AssociatedType == fogGroupAssociationType.stronglyAssociated)
                {
                    for (int i = 0; i < groupDescription.FieldAssociationsCount; i++)
                    {
                        string ownField = groupDescription.GetField(i);
                        string otherField = groupDescription.GetAssociatedField(i);

                        IFogElement relatedClass = Structure[associatedGroup.GroupName];
                        if (relatedClass != null)
                        {
                            // IF ROW OID IS -1, THAN IT IS TOTALLY NEW, WITHOUT ANY ASSOCIATIONS
                            // AND WITHOUT ANY DATA
                            if (Row.OID >= 0 || Status == FogObjectStatus.New)
                            {
                                object value = GetStoredValue(ownField);
                                if (value == null && Status == FogObjectStatus.New)
                                    value = GetValue(ownField);

                                if (value != null)
                                {
                                    var query = GdbUtils.CreateQueryFilter(string.Empty,
                                        FogQueryConstructor.FieldEquals(relatedClass, otherField, (string) value));
                                    using (FOGCursor cursor = FOG.Project.Structure.ElementExtensions.Search(relatedClass, query))
                                    {
                                        foreach (IRow relatedRow in cursor.Rows)
                                        {
                                            try
                                            {
                                                string associatedObjectId = 
                                                    (string)GdbUtils.GetRowValue(relatedRow, relatedClass.Fields.FindESRIIndex(associatedGroup.KeyField));
                                                IFogObject relatedObject =
                                                    associatedGroup.FindObjectAmongAlreadyRequested(associatedObjectId);
                                                if (relatedObject != null && relatedObject.IsModified)
                                                    relatedObject.OnObjectValueChanged(otherField, value);
                                            }
                                            catch (System.Exception)
                                            {                                                
                                            }
                                        }
                                    }

                                    CommonUtils.ReleaseComObject(query);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected virtual void ResetCalculatedValues()
        {            
        }

        /// <summary>
        /// Copies cached values into the properties first, then refreshes the cache from the
        /// dataset. Its mirror below does the two steps in the opposite order. An OID of 0 does
        /// nothing.
        /// </summary>
        private void LoadDataFromCacheAndUpdateCacheByFeature()
        {
            if (Row.OID == 0)
                return;

            UpdatePropertiesAndControlsByCacheRow();
            UpdateEsriObjectRef();
        }

        private void UpdateCacheByFeatureAndLoadDataFromCache()
        {
            if (Row.OID == 0)
                return;

            UpdateEsriObjectRef();
            UpdatePropertiesAndControlsByCacheRow();
        }

        /// <summary>
        /// Clears IsModified, then copies each cached value that differs from the property into the
        /// property and its controls. A secondary-key property keeps its current value when that
        /// value already equals the referenced object's value, and the object stays marked
        /// modified. Otherwise the referenced object's value is taken, and the object is marked
        /// modified if it differs from the cached value. A referenced object that is not loaded
        /// leaves the cached value as the one applied.
        /// </summary>
        private void UpdatePropertiesAndControlsByCacheRow()
        {
            IsModified = false;
            foreach (IObjectProperty property in LocallyInitializedProperties)
            {
                ILocalFieldValueSource localFieldValueSource = (ILocalFieldValueSource)property.ValueSource;
                object value = TryGetStoredValue(localFieldValueSource.FieldName, property.DefaultValue);
                if (!Equals(value, property.Value))
                {
                    if (property.ValueSource is ISecondaryKeyPropertyValueSource)
                    {
                        var retrievedExternalPropertyValueSource = ((IExternalPropertyValueSource) property.ValueSource);
                        IFogObject externalObject =
                            Group.GroupFactory.GetGroup(retrievedExternalPropertyValueSource.GroupName).FindObjectAmongAlreadyRequested((string)value);
                        if (externalObject != null)
                        {
                            string actualValue = (string)externalObject.GetValue(retrievedExternalPropertyValueSource.PropertyName);
                            if (string.Equals(actualValue, (string)property.Value))
                            {
                                IsModified = true;
                                continue;
                            }

                            IsModified = !string.Equals((string)value, actualValue);
                            value = actualValue;
                        }
                    }

                    property.Value = value;
                    m_objectControls.BroadcastSetValueControls(property.Name, value);
                }
            }

            // The geometry is always reset from the cached shape, and any unsaved geometry edit is
            // dropped.
            if (Element.IsFeatureClass)
                m_geometry = GeometryUtils.CreateCopy(Row.Shape);
            m_isGeometryChanged = false;
        }

        /// <summary>
        /// Re-reads the row by OID into the cache. The geometry is refreshed only when there is no
        /// pending geometry edit.
        /// </summary>
        private void UpdateEsriObjectRef()
        {
            IRow row = GdbUtils.GetRow(Element.ESRITable, OID);
            Row.FromRowBuffer(row);

            if (Element.IsFeatureClass && !m_isGeometryChanged)
                m_geometry = GeometryUtils.CreateCopy(Row.Shape);
        }

        #endregion

        /// <summary>
        /// Turns both a null stored value and a read exception into the given default.
        /// </summary>
        private object TryGetStoredValue(string fieldName, object defaultValue)
        {
            try
            {
                return GetStoredValue(fieldName) ?? defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets the value stored in cache table.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>
        /// <returns></returns>        
        public object GetStoredValue(string propertyName)
        {
            // Reads the cache row, which reflects the last load or save. GetValue reads the
            // property instead, so the two differ while an edit is pending.
            return Row[propertyName];
        }

        /// <summary>
        /// Gets the nullable value stored in cache table.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>
        /// <returns></returns>        
        public T? GetNullableStoredValue<T>(string propertyName)
            where T : struct
        {
            return FogValuesConverter.ToNullableType<T>(GetStoredValue(propertyName));            
        }

        /// <summary>
        /// Gets the value stored in cache table.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>
        /// <returns></returns>        
        public T GetStoredValue<T>(string propertyName)
            where T : class
        {
            return FogValuesConverter.ToType<T>(GetStoredValue(propertyName), default(T));
        }

        /// <summary>
        /// Gets correct value depending on the state of the object.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>        
        /// <returns></returns>
        public virtual object GetValue(string propertyName)
        {
            // An unknown property name yields null instead of an exception.
            if (HasProperty(propertyName))
            {
                return GetProperty(propertyName).Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets correct nullable value depending on the state of the object.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>        
        /// <returns></returns>
        public T? GetNullableValue<T>(string propertyName)
            where T : struct
        {
            return FogValuesConverter.ToNullableType<T>(GetValue(propertyName));            
        }

        /// <summary>
        /// Gets correct value depending on the state of the object.
        /// </summary>
        /// <param name="propertyName">name of the propert.</param>        
        /// <returns></returns>
        public T GetValue<T>(string propertyName)
            where T : class
        {
            return FogValuesConverter.ToType<T>(GetValue(propertyName), default(T));
        }

        /// <summary>
        /// The base returns no dependencies, so CollectAdditionalObjectsForValidation returns null
        /// unless a subclass overrides this.
        /// </summary>
        protected virtual Dictionary<string, IList<string>> GetParameterDependenciesForValidation()
        {
            return new Dictionary<string, IList<string>>();
        }

        /// <summary>
        /// Replaces any earlier entry for the name. For example, AddDependencyForValidation(d,
        /// "Length", "Start", "End") stores Length → [Start, End], and a null params array stores
        /// an empty list.
        /// </summary>
        protected void AddDependencyForValidation(Dictionary<string, IList<string>> parameterDependencies, string name, params string[] currentDependencies)
        {            
            List<string> currentDependenciesList = new List<string>();
            if (currentDependencies != null)
            {
                foreach (string currentDependency in currentDependencies)
                    currentDependenciesList.Add(currentDependency);
            }
            
            parameterDependencies[name] = currentDependenciesList;
        }

        /// <summary>
        /// Makes every listed name depend on the others. With excludeSelf, the list [a, b, c] gives
        /// a → [b, c], b → [a, c] and c → [a, b]. Without it, every name maps to the same list
        /// instance, itself included.
        /// </summary>
        protected void AddMutualDependenciesForValidation(Dictionary<string, IList<string>> parameterDependencies, bool excludeSelf, List<string> currentDependenciesList)
        {            
            if (currentDependenciesList != null)
            {
                for (int i = 0; i < currentDependenciesList.Count; i++)
                {
                    List<string> containerList;
                    if (excludeSelf)
                    {
                        containerList = new List<string>(currentDependenciesList);
                        containerList.RemoveAt(i);
                    }
                    else
                    {
                        containerList = currentDependenciesList;
                    }
                    parameterDependencies[currentDependenciesList[i]] = containerList;
                }
            }
        }

        /// <summary>
        /// Follows the dotted parts recursively: each part before the last names a group to
        /// traverse, and the last part names the property read from every object reached. For
        /// example, ["Valve", "Pressure"] returns the Pressure of each associated valve. An empty
        /// part, or a start index past the end, returns an empty list.
        /// </summary>
        private List<object> GetAssociatedValues(IFogObject fogObject, string[] complexNameParts, int indexToStart)
        {
            List<object> result = new List<object>();
            if (complexNameParts.Length > indexToStart)
            {
                if (complexNameParts[indexToStart] != string.Empty)
                {
                    if (indexToStart == complexNameParts.Length - 1)
                    {
                        result.Add(fogObject.GetValue(complexNameParts[indexToStart]));
                    }
                    else
                    {
                        IList<IFogObject> associatedObjects = fogObject.GetAssociatedObjects(complexNameParts[indexToStart]);
                        foreach (IFogObject associatedObject in associatedObjects)
                        {
                            result.AddRange(GetAssociatedValues(associatedObject, complexNameParts, indexToStart + 1));
                        }
                    }
                }
            }

            return result;
        }
        
        protected IFOGValuesDictionary CollectAdditionalObjectsForDefaultValidation(string sName, object value)
        {
            return CollectAdditionalObjectsForValidation(sName, value, null);
        }

        /// <summary>
        /// Starts from the given dictionary or a new one and records the named value plus every
        /// dependency not already present. Dotted dependency names map to the list of values
        /// gathered through associations. Returns null when the name has no dependency entry, even
        /// if entries were already added.
        /// </summary>
        protected virtual IFOGValuesDictionary CollectAdditionalObjectsForValidation(string sName, object value, IFOGValuesDictionary baseAdditionalValues)
        {
            IFOGValuesDictionary commonAdditionalValues = null;

            if (baseAdditionalValues != null)
                commonAdditionalValues = baseAdditionalValues;

            Dictionary<string, IList<string>> parameterDependencies = GetParameterDependenciesForValidation();

            if (commonAdditionalValues == null)
                commonAdditionalValues = new FOGValuesDictionary();

            // The object's current value is recorded here. ValidateValue then replaces it with the
            // proposed value.
            commonAdditionalValues[sName] = GetValue(sName);

            IList<string> currentParameterDependencyList;
            if (parameterDependencies.TryGetValue(sName, out currentParameterDependencyList) &&
                currentParameterDependencyList != null)
            {
                foreach (string parameterName in currentParameterDependencyList)
                {

                    if (!commonAdditionalValues.ContainsKey(parameterName))
                    {
                        if (parameterName.Contains("."))
                        {
                            var names = parameterName.Split(".".ToCharArray());

                            var containingMultipleAssociatedValues = GetAssociatedValues(this, names, 0);
                            commonAdditionalValues[parameterName] = containingMultipleAssociatedValues;
                        }
                        else
                        {
                            commonAdditionalValues[parameterName] = GetValue(parameterName);
                        }
                    }

                }
                return commonAdditionalValues;
            }

            return null;
        }

        /// <summary>
        /// The base only gathers the context values and reports no problem. Overrides can use the
        /// collected dictionary to check the proposed value against related values.
        /// </summary>
        public virtual IFogValidationResult ValidateValue(string name, object value, IFOGValuesDictionary additionalValues)
        {
            additionalValues = CollectAdditionalObjectsForValidation(name, value, additionalValues);
            if (additionalValues != null)
                additionalValues[name] = value;

            return null;
        }

        /// <summary>
        /// The parent is re-fetched before the OnDeleting hook runs. An existing object only hides
        /// its controls and waits for Store to delete the row. A new object is dropped at once: its
        /// controls are disposed and its status becomes None.
        /// </summary>
        public void DeleteObject()
        {
            Parent = GetReRequestedParent();
            OnDeleting();                

            if (Status == FogObjectStatus.Existent)
            {
                IsModified = true;
                m_objectControls.HideAllControls();
                Status = FogObjectStatus.Deleted;
            }
            else if (Status == FogObjectStatus.New)
            {
                IsModified = true;
                Status = FogObjectStatus.None;
                m_objectControls.DeleteAllControls();
            }
        }

        protected virtual void OnDeleting()
        {            
        }

        /// <summary>
        /// Fetches the parent again from its group by OID, so later calls use the group's current
        /// instance. An unsaved parent is looked up with OID -1.
        /// </summary>
        private IFogObject GetReRequestedParent()
        {
            return Parent != null ? 
                Parent.Group.GetObject(Parent.OID) : 
                null;
        }

        protected void CloseAllDialogsOwningObject()
        {
            m_objectControls.CloseAllDialogsOwningObject();
        }

        protected void BroadcastOnStructureCreatedToControls(IFogObject structureObject)
        {
            m_objectControls.BroadcastOnStructureCreatedToControls(structureObject);
        }

        protected void BroadcastOnStructureDeletedToControls(IFogObject structureObject)
        {
            m_objectControls.BroadcastOnStructureDeletedToControls(structureObject);
        }       

        /// <summary>
        /// Does nothing for an unknown property name. The value is set on the property, pushed to
        /// the parent when it is linked to the parent group, announced to every object group, and
        /// finally broadcast to the controls. Exceptions raised along the way do not reach the
        /// caller.
        /// </summary>
        public virtual void SetValueNoValidation(string valueName, object value)
        {
            try
            {
                if (!HasProperty(valueName))
                    return;

                // Associated objects are loaded before the change, so the objects that later
                // notifications look up are already present in their groups.
                PreloadAssociatedObjectsIfRequired();

                IObjectProperty property = GetProperty(valueName);

                SetNewValueToProperty(property, value);

                // Secondary-key properties are excluded, because their value references another
                // object instead of mirroring a parent value.
                if (IsParentAssociatedPropertyButNotSecondaryKey(property))                
                    UpdateValueAtParent(property, value);                

                // Every group is told which property of which group changed.
                foreach (IFogObjectGroup objectGroup in Structure.ObjectGroupFactory.Groups)
                    objectGroup.OnExternalObjectValueChanged(Group.GroupName, valueName);

                m_objectControls.BroadcastSetValueControls(valueName, GetValue(valueName));                
            }
            catch (System.Exception ex)
            { 
            }
        }

        /// <summary>
        /// True only for an external, non-secondary-key property whose source group is this
        /// object's parent group.
        /// </summary>
        private bool IsParentAssociatedPropertyButNotSecondaryKey(IObjectProperty property)
        {
            if (property.ValueSource as IExternalPropertyValueSource != null &&
                !(property.ValueSource is ISecondaryKeyPropertyValueSource))
            {
                var valueSource = (IExternalPropertyValueSource)property.ValueSource;                

                string outerGroupName = valueSource.GroupName;                
                return m_parentGroup == outerGroupName;
            }

            return false;
        }

        /// <summary>
        /// Finds the parent through the stored association field when the object is existing or
        /// deleted, and through Parent.ID when it is new. It then sets the value on that parent
        /// through its validating SetValue when it differs. Parent is replaced by the fetched
        /// object when the ID or the modified state differs, so later reads see the updated
        /// instance.
        /// </summary>
        private void UpdateValueAtParent(IObjectProperty property, object value)
        {            
            var parameterLink = (IExternalPropertyValueSource)property.ValueSource;
            
            IFogObjectGroup resultGroup = Structure.ObjectGroupFactory.GetGroup(m_parentGroup);
            
            string idFieldOfParent = Group.AssociatedGroupDescriptions[m_parentGroup].GetField(0);

            string associatedWithParentId = null;
            if (Status == FogObjectStatus.Existent || Status == FogObjectStatus.Deleted)
                associatedWithParentId = (string)GetStoredValue(idFieldOfParent);
            else if (Status == FogObjectStatus.New && Parent != null && Parent.Group.GroupName == m_parentGroup)
                associatedWithParentId = Parent.ID;

            IFogObject resultObject = resultGroup.GetObject(associatedWithParentId);
            if (resultObject != null)
            {
                if (!CommonUtils.AreObjectsEqual(value, resultObject.GetValue(parameterLink.PropertyName)))
                    resultObject.SetValue(parameterLink.PropertyName, value);

                if (Parent == null || 
                    Parent.ID != resultObject.ID || 
                    Parent.IsModified != resultObject.IsModified)
                    Parent = resultObject;
            }
        }

        /// <summary>
        /// Calls GetAssociatedObjects for every group and discards the results. Only the loading
        /// done along the way matters here.
        /// </summary>
        private void PreloadAssociatedObjectsIfRequired()
        {
            if (m_setValueIsAssociationSafe)
                return;

            foreach (IFogObjectGroup objectGroup in Structure.ObjectGroupFactory.Groups)
                GetAssociatedObjects(objectGroup.GroupName);
        }

        /// <summary>
        /// The result is always passed to the visualizer. When it is valid, the value is applied
        /// and null is returned; otherwise the value is left unchanged and the result is returned.
        /// </summary>
        public IFogValidationResult SetValue(string name, object value)
        {
            IFogValidationResult result;

            result = ValidateValue(name, value);
            Project.ConfigurationManager.Extension.Visualizer.VisualizeValidationResult(result);

            if (FOGValidationResult.IsValidResult(result))
            {
                SetValueNoValidation(name, value);
                return null;
            }

            return result;
        }

        /// <summary>
        /// An exception during validation becomes a critical, failed result that names the property
        /// and value, so SetValue treats it as invalid.
        /// </summary>
        private IFogValidationResult ValidateValue(string name, object value)
        {            
            try
            {
                return ValidateValue(name, value, CollectAdditionalObjectsForDefaultValidation(name, value));
            }
            catch (System.Exception ex)
            {
                return new FOGValidationResult(ex.Message, false, FogValidationResultTypes.Critical, name, value, this);              
            }
        }

        /// <summary>
        /// Like OnObjectValueChanged, this updates only the property and the controls. No
        /// validation, parent update or group notification is done.
        /// </summary>
        protected void UpdateInternalObjectValueWithoutDependencies(string propertyName, object newValue)
        {
            UpdateObjectValues(propertyName, newValue);            
        }

        public void OnObjectValueChanged(string propertyName, object newValue)
        {            
            UpdateObjectValues(propertyName, newValue);
        }

        /// <summary>
        /// Both external and shared properties are refreshed for a change of the given property in
        /// the given group.
        /// </summary>
        public void OnExternalObjectValueChanged(string propertyGroupName, string propertyFieldName)
        {
            OnTrueExternalPropertyValueChanged(propertyGroupName, propertyFieldName);
            OnSharedProportyValueChanged(propertyGroupName, propertyFieldName);
        }

        /// <summary>
        /// Every external property linked to the changed group and property is refreshed from the
        /// source object. That object is found by the secondary-key ID stored in the cache, or
        /// otherwise by the parent's ID when the parent belongs to the changed group.
        /// </summary>
        private void OnTrueExternalPropertyValueChanged(string propertyGroupName, string propertyFieldName)
        {
            foreach (IObjectProperty property in ExternallyInitializedProperties)
            {                
                IExternalPropertyValueSource externalPropertyValueSource = (IExternalPropertyValueSource)property.ValueSource;
                IExternalPropertyLink externalPropertyLink = (IExternalPropertyLink)property.ValueSource;

                if (propertyGroupName == externalPropertyLink.GroupName &&
                    propertyFieldName == externalPropertyLink.PropertyName)
                {                    
                    string id = null;
                    if (externalPropertyValueSource is ISecondaryKeyPropertyValueSource)
                    {
                        var secondaryKeyProperty = (ISecondaryKeyPropertyValueSource)property.ValueSource;
                        id = (string) GetStoredValue(secondaryKeyProperty.FieldName);
                    }
                    if (id == null && Parent != null && Parent.Group.GroupName == propertyGroupName)
                        id = Parent.ID;

                    UpdateExternallyInitializedPropertyByObject(property, externalPropertyLink, id);

                }
            }
        }

        /// <summary>
        /// For a shared property, the ID of the source object always comes from the cached value of
        /// the property's own field.
        /// </summary>
        private void OnSharedProportyValueChanged(string propertyGroupName, string propertyFieldName)
        {
            foreach (var sharedProperty in SharedProperties)
            {
                var sharedPropertySource = (ISharedPropertyValueSource)sharedProperty.ValueSource;

                foreach (IExternalPropertyLink link in sharedPropertySource.MirrorLinks)
                {
                    if (propertyGroupName == link.GroupName &&
                        propertyFieldName == link.PropertyName)
                    {
                        string id = (string)GetStoredValue(sharedPropertySource.FieldName);
                        UpdateExternallyInitializedPropertyByObject(sharedProperty, link, id);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the source object by ID and copies its value only when it differs. A missing
        /// object leaves the property unchanged.
        /// </summary>
        private void UpdateExternallyInitializedPropertyByObject(IObjectProperty externallyInitializedProperty, IExternalPropertyLink propertyLink, string id)
        {
            IFogObject externalObject = Structure.ObjectGroupFactory.GetGroup(propertyLink.GroupName).GetObject(id);            
            if (externalObject != null)
            {
                object externalObjectPropertyValue = externalObject.GetValue(propertyLink.PropertyName);
                if (!Equals(externallyInitializedProperty.Value, externalObjectPropertyValue))
                    OnObjectValueChanged(externallyInitializedProperty.Name, externalObjectPropertyValue);
            }
        }

        /// <summary>
        /// Assigns the values directly, without marking the object modified and without updating
        /// the controls. A null object is ignored.
        /// </summary>
        protected void UpdateExternalPropertiesByObject(IFogObject extenalObject)
        {
            if (extenalObject == null)
                return;

            foreach (IObjectProperty property in ExternallyInitializedProperties)
            {
                IExternalPropertyValueSource valueSource = (IExternalPropertyValueSource)property.ValueSource;
                if (valueSource.GroupName == extenalObject.Group.GroupName)
                    property.Value = extenalObject.GetValue(valueSource.PropertyName);
            }
        }

        public virtual void OnStructureObjectCreate(IFogObject structureObject)
        {
        }

        public virtual void OnStructureObjectDelete(IFogObject structureObject)
        {
        }        

        private void UpdateObjectValues(string propertyName, object newValue)
        {
            UpdatePropertyValue(propertyName, newValue);            
            m_objectControls.UpdateObjectControlValue(propertyName, newValue);
        }

        private void UpdatePropertyValue(string propertyName, object newValue)
        {
            if (HasProperty(propertyName))
            {
                SetNewValueToProperty(GetProperty(propertyName), newValue);
            }
        }

        /// <summary>
        /// The equality shortcut applies only when the current value is non-null, so assigning to a
        /// property that holds null always takes the change path. Only internally stored properties
        /// mark the object as modified. The hook sees the old value, because it runs before the
        /// assignment.
        /// </summary>
        private void SetNewValueToProperty(IObjectProperty property, object newValue)
        {
            if (property == null)
                return;

            if (property.Value != null && CommonUtils.AreObjectsEqual(property.Value, newValue))
                return;

            if (property is IInternallyStoredProperty)
                IsModified = true;
            
            OnPropertyValueChanging(property, newValue);

            property.Value = newValue;
        }

        protected virtual void OnPropertyValueChanging(IObjectProperty property, object newValue)
        {            
        }

        /// <summary>
        /// Bypasses SetNewValueToProperty, so a calculated value neither marks the object modified
        /// nor fires the OnPropertyValueChanging hook. The controls still receive the value.
        /// </summary>
        protected void SetCalculatedValue(string propertyName, object newValue)
        {
            if (HasProperty(propertyName))
            {
                GetProperty(propertyName).Value = newValue;                
                m_objectControls.BroadcastSetValueControls(propertyName, GetValue(propertyName));
            }
        }

        public virtual IFogObjectValidationResult ValidateObject()
        {
            return null;
        }

        public virtual void RepairWarnings()
        {            
        }

        /// <summary>
        /// Only the forms hosting this object's controls are closed. The status and the data are
        /// left as they are.
        /// </summary>
        public void KillAsInvalid()
        {
            CloseAllDialogsOwningObject();            
        }

        /// <summary>
        /// The cache row. It is set once by the constructors and replaced only through its own
        /// FromRowBuffer and FromFogRow calls.
        /// </summary>
        public IFogRow Row { get; private set; }

        #region FogObjectControls

        /// <summary>
        /// Owns the WinForms controls created for one object. It keeps them in step with the
        /// object's values and status, and disposes them when the object is discarded.
        /// </summary>
        protected class FogObjectControls
        {
            private readonly IFogObject m_owner;
            private readonly List<Control> m_controls = new List<Control>();

            public FogObjectControls(IFogObject owner)
            {
                if (owner == null)
                    throw new System.ArgumentNullException("owner");

                m_owner = owner;
            }

            public Control AddControl(IFogObjectControl objectControl)
            {
                var control = objectControl as Control;

                if (control == null)
                    return null;

                // A control created for a deleted object starts hidden, which matches
                // HideAllControls in DeleteObject.
                if (m_owner.Status == FogObjectStatus.Deleted)
                    control.Visible = false;

                foreach (IObjectProperty property in m_owner.AllProperties)
                {
                    InitializePropertyControl(objectControl, property);
                }
                // AfterInit runs once every property is initialized, and only then is the control
                // registered for broadcasts.
                objectControl.AfterInit();
                
                m_controls.Add(control);                

                return control;
            }

            /// <summary>
            /// Binds the control to the property, then applies the current value directly. A
            /// failure to apply is ignored, so one property cannot stop the control from being
            /// created.
            /// </summary>
            private void InitializePropertyControl(IFogObjectControl objectControl, IObjectProperty property)
            {
                objectControl.InitializePropertyControl(property, m_owner.Structure);                                
               
                // needed to notify new controls with perspective values
                object _pv = property.Value;
                property.Value = _pv;                
                try
                {                    
                    ((IFogObjectControlImpl)objectControl).ApplyValueToControl(property.Name, property.Value);
                }
                catch(System.Exception ex)
                {                
                }
            }

            // alive controls are not cleared by .NET Framework so we
            // need to do it manually otherwise we could come to a 
            // resource shortage
            public void DeleteOrphanControls()
            {
                // there is a High-Grade exception which may occur:
                // "Collection was modified" so to not to corrupt
                // the applications impact I'll put some "try" around
                try
                {
                    // Orphans are collected first and removed in a second loop, so the list is
                    // never changed while it is being enumerated.
                    var obsoletedControls = new List<Control>();
              
                    foreach (var control in m_controls)
                    {
                        // FindForm is a method, when visible they found something
                        // but when not visible control become uncoupeled
                        if (control.FindForm() == null)
                            obsoletedControls.Add(control);                     
                    }

                    foreach (var control in obsoletedControls)
                    {
                        control.Dispose();
                        m_controls.Remove(control);
                    }
                }
                catch (System.Exception ex)
                {                
                }
            }

            public void ShowAllControls()
            {
                foreach (Control control in m_controls)
                    control.Visible = true;
            }

            public void HideAllControls()
            {
                foreach (Control control in m_controls)
                    control.Visible = false;
            }

            public void DeleteAllControls()
            {
                foreach (Control control in m_controls) 
                {
                    // The control is detached from its container before disposal, so the container
                    // no longer lists it. The list is cleared after the loop instead of removing
                    // items inside it.
                    control.Parent = null;
                    control.Dispose();
                }

                m_controls.Clear();
            }

            public void CloseAllDialogsOwningObject()
            {
                foreach (Control control in m_controls)
                {
                    // Controls not hosted on any form are skipped.
                    Form ownerForm = control?.FindForm();
                    if (ownerForm == null)
                        continue;

                    ownerForm.Close();
                }
            }

            /// <summary>
            /// Each stored control is cast to IFogObjectControlImpl, so every control registered
            /// through AddControl must implement it.
            /// </summary>
            public void BroadcastSetValueControls(string propertyName, object value)
            {
                foreach (Control control in m_controls)
                {
                    ((IFogObjectControlImpl)(IFogObjectControl)control).ApplyValueToControl(propertyName, value);
                }
            }

            /// <summary>
            /// Only controls that implement IFogStructureEvents are notified; the others are
            /// skipped.
            /// </summary>
            public void BroadcastOnStructureCreatedToControls(IFogObject structureObject)
            {
                foreach (IFogObjectControl control in m_controls)
                {
                    if (control is IFogStructureEvents)
                        ((IFogStructureEvents)control).OnStructureObjectCreate(structureObject);
                }
            }

            public void BroadcastOnStructureDeletedToControls(IFogObject structureObject)
            {
                foreach (IFogObjectControl control in m_controls)
                {
                    if (control is IFogStructureEvents)
                        ((IFogStructureEvents)control).OnStructureObjectDelete(structureObject);
                }
            }

            /// <summary>
            /// Same broadcast as BroadcastSetValueControls. It is used by UpdateObjectValues for
            /// changes that bypass SetValue.
            /// </summary>
            public void UpdateObjectControlValue(string propertyName, object newValue)
            {
                foreach (Control control in m_controls)
                {
                    ((IFogObjectControlImpl)(IFogObjectControl)control).ApplyValueToControl(propertyName, newValue);
                }
            }

            public int CreatedControlCount
            {
                get
                {
                    return m_controls.Count;
                }
            }

            /// <summary>
            /// Runs the action on each registered control in registration order.
            /// </summary>
            public void ForEachControl(System.Action<Control> action)
            {
                foreach (var control in m_controls)
                    action(control);
            }
        }

        #endregion
    }    

    #endregion
}
