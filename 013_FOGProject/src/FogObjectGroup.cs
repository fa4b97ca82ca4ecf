/*
 * Keeps the in-memory objects of one group of rows from an ESRI table or feature class, and
 * answers queries that cross from this group to associated groups. GetObject and PreloadObjects
 * fill the m_objects cache from the table and reuse cached instances. StoreObject, ResetObject and
 * DeleteObject pass changes to the object, then keep the layer's OID-hiding definition expression
 * and the temporary map graphics in step. Association queries follow dotted group paths hop by
 * hop: each hop turns the inputs' field values into an IN query on the next group's table and
 * hands any remaining path to that group's object group. Subclasses must call Init before anything
 * else, register their associations and geometry links, and supply object creation through
 * CreateObjectAsExisting and the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

using FOG.Project.Objects;

namespace FOG.Project
{
    #region FogObjectGroup
    public abstract partial class FogObjectGroup : IFogObjectGroup, IFogObjectBroadcastableEvents, IComparable, IComparable<IFogObjectGroup>
    {
        #region protected fields

        /// <summary>
        /// Set only by Init. Every database and layer lookup goes through its Structure, so every
        /// member other than the constructor needs Init to have run first.
        /// </summary>
        protected IFogProject m_project;
        #endregion
        #region private fields

        /// <summary>
        /// Handed out through AssociatedGroups as this same list instance, so a caller that changes
        /// the returned list changes this group's state.
        /// </summary>
        readonly List<IFogObjectGroup> m_associatedGroups = new List<IFogObjectGroup>();
        /// <summary>
        /// Cache of the objects already materialized for this group. GetObject and the
        /// FindObjectAmongAlreadyRequested lookups scan it linearly, skip null entries and return
        /// the first match. StoreObject, ResetObject, DeleteObject and CheckObjects add or remove
        /// entries as object statuses change.
        /// </summary>
        readonly List<IFogObject> m_objects = new List<IFogObject>();
        /// <summary>
        /// Associated group names in registration order, without duplicates, filled by
        /// AddAssociatedGroup alongside m_associatedData.
        /// </summary>
        protected List<string> m_associatedGroupNames = new List<string>();
        /// <summary>
        /// Association descriptions keyed by the associated group name. Because this is a
        /// SortedDictionary, GetAllAssociatedNamesOfType enumerates in key order, and registering
        /// the same group twice throws from Add.
        /// </summary>
        readonly IDictionary<string,IAssociatedGroupDescription> m_associatedData
            = new SortedDictionary<string, IAssociatedGroupDescription>();
        /// <summary>
        /// Maps a parent group name to how this group's geometry is derived from that parent.
        /// CreateGeometryFromParentObject reads it and returns null for any group not listed here.
        /// </summary>
        protected Dictionary<string, fogGeometricallyLinkType> m_geometricallyLinkTypes
            = new Dictionary<string, fogGeometricallyLinkType>();
        /// <summary>
        /// The structure element for this group, looked up by name in Init. Its ESRITable,
        /// ESRIFeatureClass, ESRIFeatureLayer and Fields back every query and update in this class.
        /// </summary>
        private IFogElement m_element;
        #endregion

        #region constructor

        /// <summary>
        /// Gives every string property an empty, non-null value, so the group can be compared or
        /// inspected before Init supplies the real names. NeedTabs defaults to true.
        /// </summary>
        protected FogObjectGroup()
        {
            GroupName = string.Empty;
            ParentGroupName = string.Empty;
            KeyField = string.Empty;
            KeyParentField = string.Empty;
            FormTitle = string.Empty;
            TabTitle = string.Empty;
            NeedTabs = true;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Must run before the group is used. The project is stored first because both the element
        /// lookup and the editing manager read m_project.Structure. The editing manager is created
        /// through the virtual factory and only afterwards given the structure and this group's
        /// name, so an override of InstantiateGroupEditingManager must not depend on those values
        /// in its constructor. Note that the display parameters cross over: editorDisplayName
        /// becomes FormTitle and groupDisplayName becomes TabTitle.
        /// </summary>
        protected void Init(IFogProject project, IFogObjectGroupFactory groupFactory, IFogObjectGroup objectGroup,
            string groupName, string groupDisplayName, string editorDisplayName, string keyField, string keyParentField)
        {
            m_project = project;            

            GroupFactory = groupFactory;
            GroupName = groupName;
            KeyField = keyField;
            KeyParentField = keyParentField;

            m_element = m_project.Structure[groupName];
            FormTitle = editorDisplayName;
            TabTitle = groupDisplayName;

            GroupEditing = InstantiateGroupEditingManager();
            GroupEditing.Structure = m_project.Structure;
            GroupEditing.GroupName = GroupName;
        }

        #endregion

        #region public methods
        /// <summary>
        /// Walks the cache and picks the objects whose OID still counts at least one row in the
        /// table, plus any object whose count query throws; null entries are never picked. Each
        /// picked object is then dropped from the cache. Before that, a Deleted object has its OID
        /// taken out of the layer's hiding expression without a refresh, and a New object has its
        /// map graphics removed. Objects whose row count is zero stay cached.
        /// </summary>
        public void CheckObjects()
        {
            List<IFogObject> objList = new List<IFogObject>();

            IFogObject obj;

            // One filter is created here, its where clause is rewritten for each object, and it is
            // released once after the loop.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(m_element.ESRITable.OIDFieldName, string.Empty);
            for (int i = 0; i < m_objects.Count; i++)
            {
                obj = m_objects[i];
                try
                {
                    if (obj != null)
                    {
                        queryFilter.WhereClause = string.Format("{0}={1}", m_element.ESRITable.OIDFieldName, obj.OID);
                        int cnt = GdbUtils.GetRowCount(m_element.ESRITable, queryFilter);

                        if (cnt > 0)
                        {
                            objList.Add(obj);
                        }
                    }
                }
                catch (Exception)
                {
                    objList.Add(obj);
                }
            }

            CommonUtils.ReleaseComObject(queryFilter);

            // Removal happens in this separate pass, so the indexed walk above does not skip
            // entries as the list shrinks.
            foreach (IFogObject o in objList)
            {
                if (o.Status == FogObjectStatus.Deleted)
                {
                    DeleteInDefQuery(o.OID, false);
                }
                else if (o.Status == FogObjectStatus.New)
                {
                    DeleteGraphic(o);
                }

                m_objects.Remove(o);
            }
        }

        // link this group to another group
        // group name - name of the group to link this group to
        protected void LinkGeometry(string groupName, fogGeometricallyLinkType linkType)
        {
            // Dictionary.Add throws ArgumentException if the same parent group is linked twice.
            m_geometricallyLinkTypes.Add(groupName, linkType);
        }
        #endregion

        #region IFogObjectGroup Members

        /// <summary>
        /// Used to fetch other groups by name during the recursive parent, dependent and delete
        /// walks.
        /// </summary>
        public IFogObjectGroupFactory GroupFactory { get; private set; }
        public string GroupName { get; private set; }

        public string ParentGroupName { get; protected set; }
        public string KeyField { get; private set; }
        public string KeyParentField { get; private set; }

        /// <summary>
        /// Registers a one-field association: a row of this group whose field holds a value is
        /// matched to the rows of groupName whose associatedField holds the same value. Registering
        /// a group that already has a description throws before the name list is touched.
        /// </summary>
        protected void AddAssociatedGroup(string groupName, string field,
            string associatedField, fogGroupAssociationType associationType)
        {
            m_associatedData.Add(groupName,
                                 new AssociatedData(groupName, field, associatedField, associationType));
            if (!m_associatedGroupNames.Contains(groupName))
            {
                m_associatedGroupNames.Add(groupName);
            }
        }

        /// <summary>
        /// Two-field variant. Both pairs are stored in order, and the association queries run one
        /// lookup per pair and merge the results, so a row that matches through either pair is
        /// returned.
        /// </summary>
        protected void AddAssociatedGroup(string groupName, string field1, string associatedField1,
            string field2, string associatedField2, fogGroupAssociationType associationType)
        {
            m_associatedData.Add(groupName,
                new AssociatedData(groupName, field1, associatedField1, field2, associatedField2, associationType));
            if (!m_associatedGroupNames.Contains(groupName))
            {
                m_associatedGroupNames.Add(groupName);
            }
        }

        /// <summary>
        /// Returns the live sorted dictionary rather than a snapshot, so callers see later
        /// registrations.
        /// </summary>
        public IDictionary<string, IAssociatedGroupDescription> AssociatedGroupDescriptions
        {
            get
            {
                return m_associatedData;
            }
        }

        public IList<IFogObjectGroup> AssociatedGroups
        {
            get { return m_associatedGroups; }
        }
        public IList<string> AssociatedGroupNames
        {
            get { return m_associatedGroupNames; }
        }

        /// <summary>
        /// Follows a dotted path of group names, starting at this group, and returns the distinct
        /// names reached at its end. If the first part is this group, the input comes back as is,
        /// or the tail is resolved from this group. If the first part names an associated group,
        /// each usable field pair turns the inputs' from-values into an IN query on that group's
        /// table. Results are deduplicated by OID and, when a tail remains and something was found,
        /// handed to the associated group's object group. An unknown first part gives an empty
        /// list; inputs from another group throw.
        /// </summary>
        public IFogGroupObjectNamesList GetAssociatedNames(IFogGroupObjectNamesList inputObjectNames, string associatedGroupName)
        {
            IFogGroupObjectNamesList resultantObjects = new FogGroupObjectNamesList();
            // Shared across all field pairs, so a row reached through both pairs is added only
            // once.
            var resultantRegistryById = new Dictionary<int, int>();

            if(!ValidateInputNameList(inputObjectNames))
                return resultantObjects;

            IEnumerable<string> currentLinkIds;

            var namesPathIterator = new NamesPathIterator(".") { PathString = associatedGroupName};
            string nextGroupName = namesPathIterator.GetNextPart();
            string tail = namesPathIterator.GetTail();

            // Example: from group "Pipe", the path "Pipe.Valve" resolves "Valve" from the same
            // inputs, while the path "Valve.Fitting" first hops to Valve and then lets Valve
            // resolve "Fitting".
            if(GroupName == nextGroupName)
            {
                resultantObjects.Add(tail.Length == 0 ? inputObjectNames : GetAssociatedNames(inputObjectNames, tail));
            }
            else if (AssociatedGroupDescriptions.ContainsKey(nextGroupName))
            {
                IAssociatedGroupDescription associatedDesc = AssociatedGroupDescriptions[nextGroupName];

                IFogElement associatedElement = m_project.Structure[nextGroupName];
                IFogElement currentElement = m_project.Structure[GroupName];

                // A group registered as associated but missing from the project structure yields
                // no names.
                if (associatedElement == null)
                    return resultantObjects;

                for (int i = 0; i < associatedDesc.FieldAssociationsCount; i++)
                {
                    string associatedFromFieldFOGName = associatedDesc.GetField(i);
                    string associatedToFieldFOGName = associatedDesc.GetAssociatedField(i);
                    // Pairs with either side empty are skipped, so a description in which every
                    // pair is blank yields no names.
                    if (string.IsNullOrEmpty(associatedFromFieldFOGName) || string.IsNullOrEmpty(associatedToFieldFOGName))
                        continue;

                    currentLinkIds = CollectFromIdsForAssociation(inputObjectNames, currentElement,
                        associatedFromFieldFOGName, null);
                    CollectAssociatedNames(resultantObjects, currentLinkIds, associatedElement,
                        associatedToFieldFOGName, resultantRegistryById, null);

                }

                // The associated group resolves the tail itself, so it must recognise the tail's
                // first part as itself or as one of its own associations. An empty intermediate
                // result stops the walk early.
                if (!string.IsNullOrEmpty(tail) && resultantObjects.Count > 0)
                    return associatedElement.FOGObjectGroup.GetAssociatedNames(resultantObjects, tail);
            }
            return resultantObjects;
        }

        /// <summary>
        /// Same path walk as GetAssociatedNames, but it also reports which end names each input
        /// name leads to. The out list receives the flat, deduplicated result, and the returned
        /// dictionary maps each input name to its own list. Example: input P1 has from-value "7"
        /// and associated rows R1 and R2 have "7" in their to-field, so the result is P1 → {R1, R2}
        /// and the out list holds R1 and R2 once each.
        /// </summary>
        public IDictionary<IFOGObjectName, IFogGroupObjectNamesList> GetAssociatedNamesByInput(
            IFogGroupObjectNamesList inputObjectNames, string associatedGroupName, out IFogGroupObjectNamesList unsortedResultantObject)
        {
            var correspondingNamesByInputName = new Dictionary<IFOGObjectName, IFogGroupObjectNamesList>();
            unsortedResultantObject = new FogGroupObjectNamesList();
            var inTempResultRegistryById = new Dictionary<int, int>();

            if (!ValidateInputNameList(inputObjectNames))
                return correspondingNamesByInputName;

            // Splits at the first dot: "A.B.C" gives next part "A" and tail "B.C". With no dot,
            // the whole string is the next part and the tail is empty.
            int pointPos = associatedGroupName.IndexOf(".", StringComparison.Ordinal);
            string nextGroupName = associatedGroupName;
            string tail = string.Empty;

            if (pointPos >= 0)
            {
                nextGroupName = associatedGroupName.Substring(0, pointPos);
                tail = associatedGroupName.Substring(pointPos + 1);
            }

            if (GroupName == nextGroupName)
            {
                // The path ends at this group: each input maps to a one-item list of itself, and
                // the out list is the input list instance itself.
                if (tail.Length == 0)
                {
                    foreach (IFOGObjectName inputName in inputObjectNames)
                    {
                        correspondingNamesByInputName[inputName] = new FogGroupObjectNamesList { inputName };
                    }
                    unsortedResultantObject = inputObjectNames;
                }
                else
                {
                    IFogGroupObjectNamesList associatedNames;
                    // The rest of the path is resolved from this same group, and the recursion's
                    // map is merged into this call's result entry by entry.
                    var namesByInputNamesFromTail = GetAssociatedNamesByInput(inputObjectNames, tail, out associatedNames);
                    foreach (var currentPair in namesByInputNamesFromTail)
                    {
                        IFogGroupObjectNamesList withCollections;
                        if (!correspondingNamesByInputName.TryGetValue(currentPair.Key, out withCollections))
                            correspondingNamesByInputName[currentPair.Key] = withCollections = new FogGroupObjectNamesList();
                        withCollections.Add(currentPair.Value);
                    }
                    unsortedResultantObject.Add(associatedNames);
                }
            }
            else if (AssociatedGroupDescriptions.ContainsKey(nextGroupName))
            {
                IAssociatedGroupDescription associatedDesc = AssociatedGroupDescriptions[nextGroupName];

                IFogElement associatedElement = m_project.Structure[nextGroupName];
                IFogElement currentElement = m_project.Structure[GroupName];

                if (associatedElement == null)
                    return correspondingNamesByInputName;

                // each input name can have few link ids (several different field links to associated group names)
                var linkIdsByInputNames = new Dictionary<IFOGObjectName, List<string>>();
                // Maps a link value to the associated names whose to-field holds that value.
                // Together with linkIdsByInputNames, it lets each input be joined to its results
                // after all pairs have been queried.
                var tempAssociationByLinkIds = new Dictionary<string, IFogGroupObjectNamesList>();
                for (int i = 0; i < associatedDesc.FieldAssociationsCount; i++)
                {
                    string associatedFromFieldFOGName = associatedDesc.GetField(i);
                    string associatedToFieldFOGName = associatedDesc.GetAssociatedField(i);
                    if (string.IsNullOrEmpty(associatedFromFieldFOGName) || string.IsNullOrEmpty(associatedToFieldFOGName))
                        continue;

                    IEnumerable<string> currentLinkIds = CollectFromIdsForAssociation(inputObjectNames, currentElement,
                        associatedFromFieldFOGName, linkIdsByInputNames);
                    
                    CollectAssociatedNames(unsortedResultantObject, currentLinkIds, associatedElement,
                        associatedToFieldFOGName, inTempResultRegistryById, tempAssociationByLinkIds);
                }

                // Joins the two maps: for each input, its link values are looked up and every
                // associated list found is appended. An input whose values match nothing gets no
                // entry here.
                var currentResultByInputNames = new Dictionary<IFOGObjectName, IFogGroupObjectNamesList>();
                foreach (IFOGObjectName currentInputName in linkIdsByInputNames.Keys)
                {
                    var currentResultByLinkIds = new FogGroupObjectNamesList();
                    List<string> currentLinkIds = linkIdsByInputNames[currentInputName];
                    foreach (string currentLinkId in currentLinkIds)
                    {
                        IFogGroupObjectNamesList associatedWithLink;
                        if (tempAssociationByLinkIds.TryGetValue(currentLinkId, out associatedWithLink))
                            currentResultByLinkIds.Add(associatedWithLink);
                    }
                    if(currentResultByLinkIds.Count > 0)
                        currentResultByInputNames[currentInputName] = currentResultByLinkIds;
                }

                // Multi-hop case. The tail is resolved once for the whole flat result, then each
                // input's direct associates are replaced by what those associates reach further
                // down. An input whose associates reach nothing still gets an entry, holding an
                // empty list.
                if (!string.IsNullOrEmpty(tail) && unsortedResultantObject.Count > 0)
                {
                    IFogGroupObjectNamesList associatedNames;
                    var namesByInputNamesFromTail = associatedElement.FOGObjectGroup.GetAssociatedNamesByInput(
                        unsortedResultantObject, tail, out associatedNames);

                    // The out list becomes the result of the final hop, not the intermediate names
                    // of this hop.
                    unsortedResultantObject = associatedNames;
                    foreach (var currentPair in currentResultByInputNames)
                    {
                        var currentCombinedTreeForInputName = new FogGroupObjectNamesList();
                        IFogGroupObjectNamesList directAssociates = currentPair.Value;
                        foreach (IFOGObjectName directAssociate in directAssociates)
                        {
                            IFogGroupObjectNamesList associatesFromTail;
                            if (namesByInputNamesFromTail.TryGetValue(directAssociate, out associatesFromTail))
                                currentCombinedTreeForInputName.Add(associatesFromTail);
                        }
                        correspondingNamesByInputName[currentPair.Key] = currentCombinedTreeForInputName;
                    }
                }
                else
                {
                    correspondingNamesByInputName = currentResultByInputNames;
                }
            }
            return correspondingNamesByInputName;
        }

        /// <summary>
        /// An empty list returns false, so callers return an empty result without querying. Any
        /// name whose ParentGroup has a different GroupName throws ArgumentException, because the
        /// field lookups that follow assume this group's table.
        /// </summary>
        private bool ValidateInputNameList(IFogGroupObjectNamesList inputObjectNames)
        {
            if (inputObjectNames.Count == 0)
                return false;

            if (inputObjectNames.Any(objectName => objectName.ParentGroup.GroupName != GroupName))
                throw new ArgumentException("Input object names must belong to the group request is sent to");
            return true;
        }

        /// <summary>
        /// Queries the associated table for rows whose to-field is IN the given link values,
        /// reading only the ID field and the to-field. Each row becomes a FOGObjectName of the
        /// associated group and is added to resultantObjects unless its OID is already in the
        /// registry. When associatedNamesByLinkId is given, the name is also filed under the row's
        /// to-field value, once per value. An empty value list issues no query.
        /// </summary>
        private static void CollectAssociatedNames(IFogGroupObjectNamesList resultantObjects, IEnumerable<string> currentLinkIds, IFogElement associatedElement,
            string associatedToFieldFOGName, IDictionary<int, int> resultantRegistryById,
            IDictionary<string, IFogGroupObjectNamesList> associatedNamesByLinkId)
        {
            string associatedElementIDFieldName = associatedElement.Fields.IDFieldName;
            bool isStringAssociatedField = associatedElement.Fields.FindESRIField(associatedToFieldFOGName).Type ==
                                           esriFieldType.esriFieldTypeString;

            string strWhereAssociatedField = string.Empty;
            // When the to-field is the ID field itself, it is listed only once in the subfields.
            string associatedFieldsCommaSeparatedList = associatedElementIDFieldName != associatedToFieldFOGName
                ? FOGCursor.MakeFieldsList(associatedElement, true, false, associatedElementIDFieldName,
                    associatedToFieldFOGName)
                : FOGCursor.MakeFieldsList(associatedElement, true, false, associatedElementIDFieldName);

            // On string fields, each value is quoted and its single quotes are doubled; on other
            // field types, values are inserted as they are. Example: values "A'1" and "B" on a
            // string field give "'A''1','B'", so the filter becomes "<field> IN ('A''1','B')".
            // Values "3" and "4" on a numeric field give "3,4". A null value is treated as an
            // empty string.
            string queryEntryTemplate = isStringAssociatedField ? "'{0}'" : "{0}";
            strWhereAssociatedField = currentLinkIds.Aggregate(strWhereAssociatedField,
                (current, currentLinkId) =>
                current + string.Format((string.IsNullOrEmpty(current) ? string.Empty : ",") + queryEntryTemplate,
                    (currentLinkId ?? string.Empty).Replace("'", "''")));

            // The FOG field name is translated to its ESRI column name for the SQL.
            if (!string.IsNullOrEmpty(strWhereAssociatedField))
                strWhereAssociatedField = string.Format("{0} IN ({1})",
                    associatedElement.Fields.FindESRIName(associatedToFieldFOGName), strWhereAssociatedField);

            if (!string.IsNullOrEmpty(strWhereAssociatedField))
            {
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(associatedFieldsCommaSeparatedList,
                                                                      strWhereAssociatedField);
                using (FOGCursor associatedCursor = FOGCursor.MakeSearchCursor(
                    associatedElement.ESRITable, queryFilter, true))
                {
                    foreach (IRow associatedRow in associatedCursor.Rows)
                    {
                        var associatedFieldValue = (string)GdbUtils.GetRowValue(associatedRow, associatedElement,
                                                                                   associatedElementIDFieldName);
                        var linkFieldValue = (string)GdbUtils.GetRowValue(associatedRow, associatedElement,
                                                                                   associatedToFieldFOGName);
                        var currentName = new FOGObjectName(associatedFieldValue, associatedRow.OID,
                                                            associatedElement.FOGObjectGroup);

                        // The registry maps each OID to itself and is used only as a set.
                        if (!resultantRegistryById.ContainsKey(associatedRow.OID))
                        {
                            resultantObjects.Add(currentName);
                            resultantRegistryById.Add(associatedRow.OID, associatedRow.OID);
                        }

                        if (associatedNamesByLinkId != null)
                        {
                            IFogGroupObjectNamesList group;
                            if (!associatedNamesByLinkId.TryGetValue(linkFieldValue, out group))
                                associatedNamesByLinkId[linkFieldValue] = group = new FogGroupObjectNamesList();
                            if (!@group.Contains(currentName))
                                @group.Add(currentName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the from-field values of the input names, to be matched against the associated
        /// group's to-field. When the from-field is not the ID field, the input rows are queried
        /// and each row's from-field value is returned. When it is the ID field, names that already
        /// carry an ID contribute it without a query, and only ID-less names are queried by OID.
        /// When fromIdsByNames is supplied, each value is also recorded under its input name, once
        /// per name. The returned list is not deduplicated.
        /// </summary>
        private static IEnumerable<string> CollectFromIdsForAssociation(IFogGroupObjectNamesList inputObjectNames,
            IFogElement currentElement, string associatedFromFieldFOGName,
                                    IDictionary<IFOGObjectName, List<string>> fromIdsByNames)
        {
            IList<string> fromIDsForNextIteration = new List<string>();

            // An index into the table's fields, used below with the index-based GetRowValue
            // overload rather than the name-based one.
            int associatedFieldIndex = currentElement.Fields.FindESRIIndex(associatedFromFieldFOGName);
            string currentOIDFieldName = currentElement.ESRITable.OIDFieldName;
            string currentIDFieldName = currentElement.Fields.IDFieldName;
            string sourceFieldsCommaSeparatedList =
                currentIDFieldName != associatedFromFieldFOGName
                    ? FOGCursor.MakeFieldsList(currentElement, true, false, currentIDFieldName,
                                                     associatedFromFieldFOGName)
                    : FOGCursor.MakeFieldsList(currentElement, true, false, currentIDFieldName);
            string strWhere = string.Empty;

            if (currentIDFieldName != associatedFromFieldFOGName)
                strWhere = MakeWhereClauseForObjectNames(inputObjectNames, currentElement, false);
            else
            {
                // Here the ID is the from-value, so a query is needed only to fetch IDs for names
                // that carry just an OID.
                foreach (IFOGObjectName inputName in inputObjectNames)
                {
                    if (!string.IsNullOrEmpty(inputName.ID))
                    {
                        fromIDsForNextIteration.Add(inputName.ID);
                        if (fromIdsByNames != null)
                        {
                            List<string> withCollections;
                            if (!fromIdsByNames.TryGetValue(inputName, out withCollections))
                                fromIdsByNames[inputName] = withCollections = new List<string>();
                            if (!withCollections.Contains(inputName.ID))
                                withCollections.Add(inputName.ID);
                        }
                    }
                    else
                    {
                        // Example: names with OIDs 3 and 8 and no ID give "3,8", which becomes
                        // "<OID field> IN (3,8)".
                        strWhere += string.IsNullOrEmpty(strWhere)
                                        ? inputName.OID.ToString(CultureInfo.InvariantCulture)
                                        : ("," + inputName.OID);
                    }
                }
                if (!string.IsNullOrEmpty(strWhere))
                    strWhere = currentOIDFieldName + " IN (" + strWhere + ")";
            }

            if (!string.IsNullOrEmpty(strWhere))
            {
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(sourceFieldsCommaSeparatedList, strWhere);

                using (FOGCursor senderCursor = FOGCursor.MakeSearchCursor(currentElement.ESRITable,
                                                                                 queryFilter, true))
                {
                    foreach (IRow sourceRow in senderCursor.Rows)
                    {
                        var currentID = GdbUtils.GetRowValue(sourceRow, currentElement, currentIDFieldName) as string;
                        string associatedID = GdbUtils.GetRowValue(sourceRow, associatedFieldIndex) as string;
                        fromIDsForNextIteration.Add(associatedID);
                        if (fromIdsByNames != null)
                        {
                            // Rows are matched back to input names by ID first, and by OID when
                            // the list holds no name with that ID.
                            IFOGObjectName inputName = inputObjectNames.Get(currentID) ?? inputObjectNames.Get(sourceRow.OID);
                            if (inputName != null)
                            {
                                List<string> withCollections;
                                if (!fromIdsByNames.TryGetValue(inputName, out withCollections))
                                    fromIdsByNames[inputName] = withCollections = new List<string>();
                                if (!withCollections.Contains(associatedID))
                                    withCollections.Add(associatedID);
                            }
                        }
                    }
                }

                CommonUtils.ReleaseComObject(queryFilter);
            }

            return fromIDsForNextIteration;
        }


        /// <summary>
        /// Returns the names that the inputs belong to through BelongsTo associations. Without
        /// recursion, only the direct parents are returned. With recursion, each parent group,
        /// fetched from GroupFactory, repeats the step on its own names, and all results are merged
        /// into one selection.
        /// </summary>
        public IFOGObjectNameSelection GetAllParentNames(IFogGroupObjectNamesList inputObjectNames, bool recursive)
        {
            IFOGObjectNameSelection parentNames = new FOGObjectNameSelection();

            IFOGObjectNameSelection directParentNames = GetAllAssociatedNamesOfType(inputObjectNames,
                fogGroupAssociationType.BelongsTo);
            parentNames.Include(directParentNames);

            // Returns directParentNames itself rather than the merged selection, which at this
            // point holds the same names.
            if (!recursive)
                return directParentNames;

            foreach (string groupName in directParentNames.GroupNames)
            {
                IFogGroupObjectNamesList subNames = directParentNames.GetAllFromGroup(groupName);
                IFOGObjectNameSelection subParentNames = GroupFactory.GetGroup(groupName).GetAllParentNames(subNames, true);
                parentNames.Include(subParentNames);
            }
            return parentNames;
        }

        /// <summary>
        /// Runs GetAssociatedNames once for each registered association of the requested type, in
        /// the sorted order of the associated group names, and adds every result to a single
        /// selection.
        /// </summary>
        public IFOGObjectNameSelection GetAllAssociatedNamesOfType(IFogGroupObjectNamesList inputObjectNames,
            fogGroupAssociationType associationType)
        {
            IFOGObjectNameSelection allAssociatedNames = new FOGObjectNameSelection();
            foreach (IAssociatedGroupDescription associatedDescr in AssociatedGroupDescriptions.Values)
            {
                if (associatedDescr.AssociatedType == associationType)
                {
                    IFogGroupObjectNamesList associatedNames = GetAssociatedNames(inputObjectNames,
                        associatedDescr.GroupName);
                    foreach (IFOGObjectName associatedName in associatedNames)
                    {
                        allAssociatedNames.Add(associatedName);
                    }
                }
            }
            return allAssociatedNames;
        }

        /// <summary>
        /// Mirror of GetAllParentNames that follows HasMany associations downward. DeleteObject
        /// uses the recursive form to collect every dependent row before deleting.
        /// </summary>
        public IFOGObjectNameSelection GetAllDependentNames(IFogGroupObjectNamesList inputObjectNames, bool recursive)
        {
            IFOGObjectNameSelection childrenNames = new FOGObjectNameSelection();

            IFOGObjectNameSelection directChildrenNames = GetAllAssociatedNamesOfType(inputObjectNames,
                fogGroupAssociationType.HasMany);
            childrenNames.Include(directChildrenNames);

            if (!recursive)
                return directChildrenNames;

            foreach (string groupName in directChildrenNames.GroupNames)
            {
                IFogGroupObjectNamesList subNames = directChildrenNames.GetAllFromGroup(groupName);
                IFOGObjectNameSelection subChildrenNames = GroupFactory.GetGroup(groupName).GetAllDependentNames(subNames, true);
                childrenNames.Include(subChildrenNames);
            }
            return childrenNames;
        }

        public IDictionary<string, fogGeometricallyLinkType> GeometricallyLinkTypes
        {
            get { return m_geometricallyLinkTypes; }
        }

        /// <summary>
        /// Loads every row whose OID is in the list into the cache with one query. Objects already
        /// cached are reused by GetObject rather than created again.
        /// </summary>
        public void PreloadObjects(IEnumerable<int> oids)
        {
            ITable elementTable = m_element.ESRITable;
            string fieldValueCommaSeparatedList = FOGCursor.CreateCommaSeparatedList(oids, false);
            PreloadObjects(elementTable, elementTable.OIDFieldName, fieldValueCommaSeparatedList);
        }

        /// <summary>
        /// Same as the OID overload, but matches on the ESRI column behind KeyField, with the list
        /// built in its string form.
        /// </summary>
        public void PreloadObjects(IEnumerable<string> ids)
        {
            ITable elementTable = m_element.ESRITable;
            string fieldValueCommaSeparatedList = FOGCursor.CreateCommaSeparatedList(ids, true);
            string fieldName = m_element.Fields.FindESRIName(KeyField);
            PreloadObjects(elementTable, fieldName, fieldValueCommaSeparatedList);
        }

        /// <summary>
        /// A null, empty or blank list returns without querying. Otherwise all fields are fetched
        /// for the rows where fieldName is IN the list, and each row passes through
        /// GetObject(IRow), which creates and registers an object only when no cached object has
        /// that OID.
        /// </summary>
        private void PreloadObjects(ITable elementTable, string fieldName, string fieldValueCommaSeparatedList)
        {
            if (string.IsNullOrEmpty(fieldValueCommaSeparatedList) || string.IsNullOrEmpty(fieldValueCommaSeparatedList.Trim()))
                return;

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                string.Format("{0} IN ({1})", fieldName, fieldValueCommaSeparatedList));

            using (var requestedObjectRows = FOGCursor.MakeSearchCursor(elementTable, queryFilter, true))
            {
                foreach (IRow currentRow in requestedObjectRows.Rows)
                {
                    GetObject(currentRow);
                }
            }
        }

        public IFogObject GetObject(int oid)
        {
            // Cache first. Otherwise the row is read by OID, and if a row comes back, an object is
            // created from it and cached.
            return FindObjectAmongAlreadyRequested(oid) ?? RequestObjectFromDatabase(GdbUtils.GetRow(m_element.ESRITable, oid));
        }

        public IFogObject GetObject(IFeature feature)
        {
            if (feature == null)
                return null;
            // A cache hit by the feature's OID wins, so the cached object is returned even if the
            // feature passed in carries newer values.
            return FindObjectAmongAlreadyRequested(feature.OID) ?? RequestObjectFromDatabase(feature);
        }

        public IFogObject GetObject(IRow row)
        {
            if (row == null)
                return null;
            return FindObjectAmongAlreadyRequested(row.OID) ?? RequestObjectFromDatabase(row);
        }

        public IFogObject GetObject(string id)
        {
            // Looks up by the KeyField value; a null id returns null before any search.
            if (id == null)
                return null;
            return FindObjectAmongAlreadyRequested(id) ?? RequestObjectFromDatabase(id);
        }

        /// <summary>
        /// Every object created from the database is registered, so the next GetObject call for the
        /// same OID returns this same instance.
        /// </summary>
        private IFogObject RequestObjectFromDatabase(IRow row)
        {
            if (row == null)
                return null;

            IFogObject requestedObject = CreateObject(row);
            RegisterRequestedObject(requestedObject);
            return requestedObject;
        }
        private IFogObject RequestObjectFromDatabase(string id)
        {
            // CreateObject returns null when no row has that key value, and nothing is registered
            // in that case.
            IFogObject requestedObject = CreateObject(id);
            if (requestedObject != null)
                RegisterRequestedObject(requestedObject);
            return requestedObject;
        }

        /// <summary>
        /// The order matters: the object is in the cache before the hook runs, so anything the hook
        /// triggers that looks up this OID or ID finds this instance.
        /// </summary>
        private void RegisterRequestedObject(IFogObject requestedObject)
        {
            m_objects.Add(requestedObject);
            OnRequestedObjectRegistered(requestedObject);
        }

        /// <summary>
        /// The default hook casts to IFogObjectInitialize, so every registered object must
        /// implement it or an InvalidCastException is thrown. Subclasses may override the hook to
        /// replace or extend this step.
        /// </summary>
        protected virtual void OnRequestedObjectRegistered(IFogObject newlyIncludedObject)
        {
            ((IFogObjectInitialize)newlyIncludedObject).UpdateExternalDataOwnedByNotParent();
        }


        public IFogObject FindObjectAmongAlreadyRequested(int oid)
        {
            return m_objects.FirstOrDefault(t => t != null && t.OID == oid);
        }

        public IFogObject FindObjectAmongAlreadyRequested(IFeature feature)
        {
            // The feature must not be null, because its OID is read directly.
            return FindObjectAmongAlreadyRequested(feature.OID);
        }

        public IFogObject FindObjectAmongAlreadyRequested(string id)
        {
            // IDs are compared with ordinal string equality; a null id returns null.
            if (id == null)
                return null;
            return m_objects.FirstOrDefault(t => t != null && t.ID == id);
        }

        public IFOGObjectName CreateObjectName(string id, int oid)
        {
            return new FOGObjectName(id, oid, this);
        }

        private IFogObject CreateObject(IRow row)
        {
            // Rows from a feature class are cast to IFeature so the feature overload of
            // CreateObjectAsExisting is used; rows from plain tables use the row overload.
            // ParentGroupName is passed as the subclass set it.
            if (row == null)
                return null;
            return m_element.IsFeatureClass
                  ? CreateObjectAsExisting(ParentGroupName, (IFeature)row, this, m_project)
                  : CreateObjectAsExisting(ParentGroupName, row, this, m_project);
        }
        private IFogObject CreateObject(string id)
        {
            if (id == null)
                return null;

            // Finds the row whose KeyField column equals id.
            IRow requestedRow = GdbUtils.GetRowByFieldValue(m_element.ESRITable, m_element.Fields.FindESRIIndex(KeyField), id);
            if (requestedRow == null)
                return null;
            return m_element.IsFeatureClass
                     ? CreateObjectAsExisting(ParentGroupName, (IFeature)requestedRow, this, m_project)
                     : CreateObjectAsExisting(ParentGroupName, requestedRow, this, m_project);
        }

        protected abstract IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
                                                        IFogObjectGroup objectGroup, IFogProject project);

        /// <summary>
        /// Base groups create no dependent objects, so the public CreateNewDependentObject returns
        /// null unless a subclass overrides this method.
        /// </summary>
        protected virtual IFogObject CreateNewDependentObject(IFogObject parentObject,
                                                        IFogObjectGroup objectGroup, IFogProject project)
        {
           return null;
        }


        /// <summary>
        /// A lazy query over the live cache: enumerating it after the cache changes reflects those
        /// changes, and changing the cache while enumerating throws.
        /// </summary>
        public IEnumerable<IFogObject> GetObjects(FogObjectStatus objStatus)
        {
            return m_objects.Where(fogObject => fogObject != null && fogObject.Status == objStatus);
        }

        public bool CanSimpleCreate { get; protected set; }
        public bool IsPartOfParent { get; protected set; }
        public int MaxCountObjects { get; protected set; }
        public int ExtraObjectCount { get; protected set; }

        public string FormTitle { get; private set; }
        public string TabTitle { get; private set; }
        public bool  NeedTabs { get; protected set; }

        /// <summary>
        /// Empties the cache without calling KillAsInvalid on the objects, unlike DisposeObject.
        /// </summary>
        public void DisposeAllFogObjects()
        {
            m_objects.Clear();
        }

        /// <summary>
        /// Removes only the first cached object with this OID, then marks it invalid. Removal comes
        /// first, so the object is already out of the cache when KillAsInvalid runs.
        /// </summary>
        public void DisposeObject(int oid)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                var currentObject = m_objects[i];
                if (currentObject != null && currentObject.OID == oid)
                {
                    m_objects.RemoveAt(i);
                    currentObject.KillAsInvalid();
                    break;
                }
            }
        }

        /// <summary>
        /// Status and OID are read before Store, so the branches below act on the state the object
        /// had when the call was made. A Deleted object leaves the cache and, if its OID is not
        /// negative, that OID is taken out of the layer's hiding expression and the layer is
        /// refreshed. A New object has its temporary map graphics removed. For other statuses the
        /// method only stores.
        /// </summary>
        public void StoreObject(IFogObject objectToStore)
        {
            if (!m_objects.Contains(objectToStore))
                m_objects.Add(objectToStore);

            FogObjectStatus objStatus = objectToStore.Status;
            int tempOID = objectToStore.OID;

            // parent fog object should not call the Store() method for child fog objects
            objectToStore.Store();

            if (objStatus == FogObjectStatus.Deleted)
            {
                m_objects.Remove(objectToStore);
                if (tempOID >= 0)
                {
                    DeleteInDefQuery(tempOID, true);
                }
            }
            else if (objStatus == FogObjectStatus.New)
            {
                DeleteGraphic(objectToStore);
            }
        }


        /// <summary>
        /// Rolls the object back through Reset, then undoes the display side. A Deleted object's
        /// OID is removed from the hiding expression, so the feature shows again. A New object
        /// leaves the cache and loses its graphics. DeleteInDefQuery itself ignores negative OIDs.
        /// </summary>
        public void ResetObject(IFogObject objectToReset)
        {
            if (!m_objects.Contains(objectToReset))
                m_objects.Add(objectToReset);

            FogObjectStatus objStatus = objectToReset.Status;
            int tempOID = objectToReset.OID;

            // try to roll back changes in the attributes of the object
            objectToReset.Reset();

            if (objStatus == FogObjectStatus.Deleted)
            {
                DeleteInDefQuery(tempOID, true);
            }
            else if (objStatus == FogObjectStatus.New)
            {
                m_objects.Remove(objectToReset);
                DeleteGraphic(objectToReset);
            }
        }

        /// <summary>
        /// Marks the object deleted and tells its parent, then handles the display. A Clear object
        /// is hidden by adding its OID to the layer's NOT IN expression. A New object leaves the
        /// cache, loses its graphics and triggers OnAfterJustCreatedObjectDelete with a one-name
        /// list holding its full name.
        /// </summary>
        public void DeleteObject(IFogObject objectToDelete)
        {
            if (!m_objects.Contains(objectToDelete))
                m_objects.Add(objectToDelete);
            
            FogObjectStatus objStatus = objectToDelete.Status;
            int tempOID = objectToDelete.OID;

            // only set the object status to Deleted, 
            //   the row itself will be deleted later in method StoreUpdates called from the ResourceDataManager.SaveEdits(bool)
            objectToDelete.DeleteObject();

            // the object (e.g.: measure object) should inform it's parent (e.g. measure relation object) that it wants to get killed
            //  the parent can remove deleted object from it's array and set up some flags or whatever
            var parentObject = objectToDelete.Parent;
            if (parentObject != null)
            {
                ((IFogStructureEvents)parentObject).OnStructureObjectDelete(objectToDelete);
            }

            if (objStatus == FogObjectStatus.Clear)
            {
                AddInDefQuery(tempOID, true);
            }
            else if (objStatus == FogObjectStatus.New)
            {
                m_objects.Remove(objectToDelete);
                DeleteGraphic(objectToDelete);
                IFogGroupObjectNamesList tempList = new FogGroupObjectNamesList();
                tempList.Add(objectToDelete.FullName);
                OnAfterJustCreatedObjectDelete(tempList);
            }
        }

        public IFogObject CreateNewDependentObject(IFogObject parentObject)
        {
            // Asks the subclass factory for a new object, registers it, lets its parent record the
            // child, and adds its graphics. The parent is read from the new object, not taken from
            // the argument. When the factory returns nothing, the method returns null and does
            // nothing else.
            IFogObject obj = CreateNewDependentObject(parentObject, this, m_project);
            if (obj != null)
            {
                RegisterRequestedObject(obj);

                // Add parent-child relation
                parentObject = obj.Parent;
                if (parentObject != null)
                {
                    ((IFogStructureEvents)parentObject).OnStructureObjectCreate(obj);
                }

                // Add dependent measure to the layer
                AddGraphic(obj);

                return obj;
            }
            else
                return null;
        }
       
        /// <summary>
        /// Only objects already in the cache are reloaded; IDs with no cached object are ignored
        /// rather than loaded.
        /// </summary>
        public void UpdateObjectsByFeatures(IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {

                var obj = FindObjectAmongAlreadyRequested(id);

                if (obj != null)
                {

                    obj.ReloadValuesFromFeature();
                }

            }
        }

        /// <summary>
        /// When propertyName maps to a table column, all rows of the given names are updated
        /// through one update cursor that reads only the ID field and that column; an empty list
        /// does nothing. Otherwise each name's object is loaded, set through IFogDynamicObject and
        /// stored one at a time, so each object must implement that interface. The column path
        /// writes rows directly and does not go through cached objects.
        /// </summary>
        public void AssignValuesTo(IFogGroupObjectNamesList inputObjectNames, string propertyName, object propertyValue)
        {
            int fieldIndex = m_element.Fields.FindESRIIndex(propertyName);
            if (fieldIndex >= 0)
            {
                if (inputObjectNames.Count > 0)
                {
                    string strWhere = MakeWhereClauseForObjectNames(inputObjectNames, m_element, false);

                    IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                        FOGCursor.MakeFieldsList(m_element, true, false, m_element.Fields.IDFieldName, propertyName),
                        strWhere);

                    using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(m_element.ESRITable, queryFilter))
                    {
                        foreach (IRow currentRow in updateCursor.Rows)
                        {
                            currentRow.Value[fieldIndex] = propertyValue;
                            updateCursor.UpdateCurrent();
                        }
                    }

                    CommonUtils.ReleaseComObject(queryFilter);
                }
            }
            else
            {
                foreach (IFOGObjectName objectName in inputObjectNames)
                {
                    IFogObject currentObject = objectName.GetObject();
                    ((IFogDynamicObject)currentObject).SetValue(propertyName, propertyValue);
                    currentObject.Store();
                }
            }
        }

        public void AssignGeometryTo(IFogGroupObjectNamesList inputObjectNames, ESRI.ArcGIS.Geometry.IGeometry geometry)
        {
            // Throws InvalidOperationException for a plain table. Each selected feature receives
            // its own result of GeometryUtils.CreateCopy rather than the geometry instance that
            // was passed in.
            if (m_element.ESRIFeatureClass == null)
            {
                throw new InvalidOperationException("Object group refers to a table having no geometry field");
            }

            string strWhere = MakeWhereClauseForObjectNames(inputObjectNames, m_element, false);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_element, true, true, m_element.Fields.IDFieldName), strWhere);

            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(m_element.ESRITable, queryFilter))
            {
                foreach (IFeature currentFeature in updateCursor.Features)
                {
                    currentFeature.Shape = GeometryUtils.CreateCopy(geometry);
                    updateCursor.UpdateCurrent();
                }
            }

            CommonUtils.ReleaseComObject(queryFilter);
        }


        public IGeometry CreateGeometryFromParentObject( IGeometry parentObjectGeometry, string parentGroupName)
        {
            // Returns null when no link to parentGroupName is registered, or when the link type
            // and shape types match none of the listed combinations. Example for LinkMidPoints: a
            // 200-unit polyline gives the point 100 units along it, because QueryPoint is called
            // with 0.5 as a ratio.
            if (!this.GeometricallyLinkTypes.ContainsKey(parentGroupName))
            {
                return null;
            }

            // The LinkShapes and LinkZeroPoints branches work from this copy; the midpoint branch
            // reads the original parent geometry.
            IGeometry newGeom = GeometryUtils.CreateCopy(parentObjectGeometry);

            // Project the parent geometry to this point group.
            IFeatureClass thisFeatClass = m_element.ESRIFeatureClass;
            esriGeometryType thisShapeType = thisFeatClass.ShapeType;

            // Project the parent geometry to this line group.
            IFeatureClass parentFeatClass = m_project.Structure[parentGroupName].ESRIFeatureClass;
            esriGeometryType parentShapeType =parentFeatClass.ShapeType;

            fogGeometricallyLinkType geometricallyLinkType = this.GeometricallyLinkTypes[parentGroupName];

            // Create a geometry (This group group) from the geometry of the parent.
            // This group geometry can be: point, line.
            // The type of geometry (new geom) that can be inherited from the parent is defined in Project.xml
            // for each fromGroup only: polygon, polyline, or point; This group (this) is defined by
            // geometryType = "point" | "line"

            // Parent group --> This group: only the following combinations are allowed:
            //    Parent group    -->    This group
            //    ------------         ----------
            //     Polygon        -->      Line (line layer)
            //     Polyline       -->      Point (point layer); the point is generated from the beginning point of the first line part of polyline.
            //     Polyline       -->      Point (if This group has geometryType = "midpoint"; polyline geometry converts to a point on midpoint of the geometry)

            if (geometricallyLinkType == fogGeometricallyLinkType.LinkShapes)
            {
                // Same shape type: the copy is only projected into this feature class's spatial
                // reference.
                if (thisShapeType == parentShapeType)
                {
                    return GeometryUtils.Project(newGeom, thisFeatClass);
                }
                else if (thisShapeType == esriGeometryType.esriGeometryPolyline
                    && parentShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    IGeometry polygonBoundaryGeometry = GeometryUtils.GetBoundary(newGeom);
                    return GeometryUtils.Project(polygonBoundaryGeometry, thisFeatClass);
                }
            }
            else if (geometricallyLinkType == fogGeometricallyLinkType.LinkZeroPoints)
            {
                if (thisShapeType == esriGeometryType.esriGeometryPoint
                    && parentShapeType == esriGeometryType.esriGeometryPolyline)
                {
                    IPolyline polyline = (IPolyline)newGeom;
                    IPoint firstPoint = GeometryUtils.CreateCopy(polyline.FromPoint);
                    return GeometryUtils.Project(firstPoint, thisFeatClass);
                }
            }
            else if (geometricallyLinkType == fogGeometricallyLinkType.LinkMidPoints)
            {
                if (thisShapeType == esriGeometryType.esriGeometryPoint
                    && parentShapeType == esriGeometryType.esriGeometryPolyline)
                {
                    IPolyline polyline = (IPolyline)parentObjectGeometry;
                    // The output point for QueryPoint, created in the polyline's spatial reference
                    // so the projection below starts from that reference.
                    IPoint pnt = GeometryUtils.CreatePoint(0, 0, polyline.SpatialReference);

                    polyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pnt);

                    return GeometryUtils.Project(pnt, thisFeatClass);
                }
            }
            return null;
        }

        /// <summary>
        /// A cached object whose FullName is this same name instance (== on interface types
        /// compares references) is marked deleted, stored and removed; the return ends the loop.
        /// Otherwise the name and all its recursive HasMany dependents are deleted straight from
        /// the database, one group at a time. Any exception, including one thrown while storing,
        /// makes the method return false.
        /// </summary>
        public bool DeleteObject(IFOGObjectName objectName)
        {
            try
            {
                // delete from fog objects local storage
                foreach (IFogObject currentObject in m_objects)
                {
                    if (currentObject.FullName == objectName)
                    {
                        currentObject.DeleteObject();
                        currentObject.Store();
                        m_objects.Remove(currentObject);
                        return true;
                    }
                }

                // not found in local storage - so, it's better to erase dependent values as well
                IFogGroupObjectNamesList childNames = new FogGroupObjectNamesList {objectName};
                IFOGObjectNameSelection allNamesToDelete
                    = GetAllDependentNames(childNames, true);
                allNamesToDelete.Add(objectName);
                foreach (string groupName in allNamesToDelete.GroupNames)
                {
                    IFogGroupObjectNamesList namesToDelete = allNamesToDelete.GetAllFromGroup(groupName);
                    GroupFactory.GetGroup(groupName).DeleteObjectsWithoutAssociation(namesToDelete);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        // delete from database
        public bool DeleteObjectsWithoutAssociation(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Deletes the rows of the given names through an update cursor.
            // GroupFactory.OnDeletingRow is called for each row just before it is deleted, and the
            // OnBeforeDelete and OnAfterDelete hooks wrap the whole batch. Cached objects for
            // these rows are not removed from m_objects. The method returns true whenever it
            // completes; failures surface as exceptions.
            OnBeforeDelete(objectNamesToDelete);

            string strWhere = MakeWhereClauseForObjectNames(objectNamesToDelete, m_element, false);

            ITable table = m_element.ESRITable;
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, strWhere);

            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(table, queryFilter))
            {
                if (updateCursor != null)
                {
                    foreach (IRow currentRow in updateCursor.Rows)
                    {
                        GroupFactory.OnDeletingRow(currentRow);
                        updateCursor.DeleteCurrent();
                    }
                }
            }

            CommonUtils.ReleaseComObject(queryFilter);

            OnAfterDelete(objectNamesToDelete);

            return true;
        }

        /// <summary>
        /// Empty by default; called with the same list before any row is deleted.
        /// </summary>
        protected virtual void OnBeforeDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {

        }
        /// <summary>
        /// Called after the cursor is disposed, once all rows have been deleted.
        /// </summary>
        protected virtual void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {

        }

        /// <summary>
        /// Called by DeleteObject only for objects that were New, with a one-name list.
        /// </summary>
        protected virtual void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {

        }

        protected virtual void OnObjectRowDelete(IRow row, IFOGObjectName objectName, bool deleteAssociated)
        {
        }

        // Delete the feature from the query definition for a layer.  This removes the feature from the layers display and makes it
        //   no longer visible to the user.
        public void DeleteInDefQuery(int oid, bool refresh)
        {
            // Treats the layer's definition expression as "<OID field> NOT IN (a,b,...)", the form
            // AddInDefQuery builds. Removing an OID from it shows that feature again. Examples:
            // removing 3 from "(3,7)" leaves "(7)", removing 7 leaves "(3)", and removing 5 from
            // "(5)" clears the expression. An empty expression, a negative OID, or a layer without
            // IFeatureLayerDefinition leaves everything unchanged.
            if (oid < 0) return;

            IFogElement el = m_project.Structure[GroupName];
            if (el == null) return;

            IFeatureLayerDefinition featureLayerDefinition = el.ESRIFeatureLayer as IFeatureLayerDefinition;
            if (featureLayerDefinition == null) return;

            string defExp = featureLayerDefinition.DefinitionExpression;
            if (defExp.Length > 0)
            {
                if (defExp.IndexOf("," + oid + ",", StringComparison.Ordinal) >= 0)
                {
                    defExp = defExp.Replace("," + oid + ",", "");
                }
                else if (defExp.IndexOf("(" + oid + ",", StringComparison.Ordinal) >= 0)
                {
                    defExp = defExp.Replace("(" + oid + ",", "(");
                }
                else if (defExp.IndexOf("," + oid + ")", StringComparison.Ordinal) >= 0)
                {
                    defExp = defExp.Replace("," + oid + ")", ")");
                }
                else if (defExp.IndexOf("(" + oid + ")", StringComparison.Ordinal) >= 0)
                {
                    // The OID was the only one listed, so the whole expression is cleared and
                    // every feature is shown.
                    defExp = "";
                }
                featureLayerDefinition.DefinitionExpression = defExp;
                if (refresh) el.Refresh();
            }
        }

       // Add the feature to the query definition for a layer.  This will put the feature back into the display, making visible.
        public void AddInDefQuery(int oid, bool refresh)
        {
            // Hides a feature by appending its OID to the NOT IN list. The expression's last
            // character is dropped, so a non-empty expression must end with the closing
            // parenthesis. Example: "<OID field> NOT IN (3)" with 8 becomes "<OID field> NOT IN
            // (3,8)"; an empty expression becomes "<OID field> NOT IN (8)".
            if (oid < 0) return;

            IFogElement el = m_project.Structure[GroupName];
            if (el == null) return;

            IFeatureLayerDefinition featureLayerDefinition = el.ESRIFeatureLayer as IFeatureLayerDefinition;
            if (featureLayerDefinition == null) return;

            string defExp = featureLayerDefinition.DefinitionExpression;
            if (defExp.Length > 0)
            {
                defExp = defExp.Substring(0, defExp.Length - 1) + "," + oid + ")";
            }
            else
            {
                defExp = el.ESRITable.OIDFieldName + " NOT IN (" + oid + ")";
            }

            featureLayerDefinition.DefinitionExpression = defExp;
            if (refresh) el.Refresh();
        }

        private void AddGraphic(IFogObject obj)
        {
            // Graphics are handled by the structure's object group factory, not by this group.
            m_project.Structure.ObjectGroupFactory.AddGraphicsToMap(obj);
        }

        private void DeleteGraphic(IFogObject obj)
        {
            m_project.Structure.ObjectGroupFactory.RemoveGraphicsFromMap(obj);
        }

        // Fog object value changed
        public void OnObjectValueChanged(string propertyName, object newValue)
        {
            // Broadcasts to every non-null cached object, each of which must implement
            // IFogObjectBroadcastableEvents. Objects that are not cached receive no notice.
            foreach (IFogObject fogObject in m_objects)
            {
                if (fogObject != null)
                {
                    ((IFogObjectBroadcastableEvents)fogObject).OnObjectValueChanged(propertyName, newValue);
                }
            }
        }

        // External Fog object's value changed
        public void OnExternalObjectValueChanged(string objectGroupName, string externalPropertyName)
        {
            foreach (IFogObject fogObject in m_objects)
            {
                if (fogObject != null)
                {
                    ((IFogObjectBroadcastableEvents)fogObject).OnExternalObjectValueChanged(objectGroupName, externalPropertyName);
                }
            }
        }

        public int CompareTo(object obj)
        {
            // A non-group argument becomes null and compares as greater through the typed
            // overload.
            return CompareTo(obj as IFogObjectGroup);
        }

        public int CompareTo(IFogObjectGroup other)
        {
            // Orders groups by GroupName using ordinal comparison, so "Pipe" against "Valve" gives
            // a negative value. A null other returns 1, which sorts this group after it.
            if (other != null)
                return String.CompareOrdinal(GroupName, other.GroupName);
            else
                return 1; 
        }

        // Flash an object in the map for identification purposes
        // name - FOGObjectName which can be used for selecting or identifying objects in some group.
        //   FOGObjectName is a pair of object's OID and ID, where ID is not obligatory always if OID is filled in.
        public void FlashObject(IFOGObjectName name)
        {
            // A name from another group, compared by reference, is forwarded to that group.
            // Otherwise the where clause prefers the OID and falls back to the KeyField column,
            // and only the first matching feature is flashed; the element must be a feature class.
            if (name.ParentGroup != this)
            {
                name.ParentGroup.FlashObject(name);
            }
            else
            {
                string strWhere = MakeWhereClauseForObjectName(name, m_element.ESRITable.OIDFieldName,
                                                               m_element.Fields.FindESRIName(KeyField), false);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(m_element, true, true, KeyField), strWhere);

                using (FOGCursor selectCursor = FOGCursor.MakeSearchCursor(
                    m_element.ESRIFeatureClass, queryFilter, true))
                {
                    if (selectCursor.GetNext())
                    {
                        ApplicationContext.Current.DefaultMapContext.FlashFeature(
                            m_element.ESRIFeatureLayer, selectCursor.CurrentFeature);
                    }
                }

                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        // Provide the names objects in the given array of names that have OID and don't have ID or have
        //   ID and don't have OID with the missing data.
        // Note that objectNames contains objects from this group exclusively. 
        public void ComplementObjectNames(IFogGroupObjectNamesList objectNames, bool completeOID, bool completeID)
        {
            // Makes two passes over the names, each deduplicated by the value the names already
            // have. With completeOID, names that have an ID but no OID (OID below zero) get the
            // OID of the matching row. With completeID, names that have an OID but no ID get the
            // row's ID. Names are updated in place, so every entry must be a FOGObjectName. Both
            // passes read only the OID and ID columns.
            string strOIDField = m_element.Fields.OIDFieldName;
            string strIDField = m_element.Fields.FindESRIName(m_element.Fields.IDFieldName);
            int IDIndex = m_element.Fields.FindESRIIndex(m_element.Fields.IDFieldName);
            string strSubfields = strOIDField + "," + strIDField;

            // Complete the names that have OID by ID
            if (completeOID && !string.IsNullOrEmpty(strOIDField))
            {
                var requestedNames = new FogGroupObjectNamesList();
                var requestedNamesRegister = new Dictionary<string, FOGObjectName>();
                foreach (FOGObjectName objectName in objectNames)
                {
                    if (objectName.OID < 0 && !string.IsNullOrEmpty(objectName.ID)
                        && !requestedNamesRegister.ContainsKey(objectName.ID))
                    {
                        requestedNames.Add(objectName);
                        requestedNamesRegister.Add(objectName.ID, objectName);
                    }
                }
                if (requestedNames.ListGroup != null && requestedNames.Count > 0)
                {
                    // Get the line names with both filled OID and ID
                    string strWhere = MakeWhereClauseForObjectNames(requestedNames, m_element, false);

                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(strSubfields, strWhere);

                        using (var oidQueryCursor = FOGCursor.MakeSearchCursor(m_element.ESRITable,
                                                                                   queryFilter, true))
                        {
                            foreach (var currentRow in oidQueryCursor.Rows)
                            {
                                // Rows are mapped back through the ID text, so the row value's
                                // ToString must match the ID held in the name exactly.
                                string id = currentRow.Value[IDIndex].ToString();

                                FOGObjectName objectName = requestedNamesRegister[id];
                                objectName.OID = currentRow.OID;
                            }
                        }

                        // Resource management
                        CommonUtils.ReleaseComObject(queryFilter);
                    }
                }
            }
            // Complete the names that have ID by OID
            if (completeID && !string.IsNullOrEmpty(strIDField))
            {
                var requestedNames = new FogGroupObjectNamesList();
                var requestedNamesRegister = new Dictionary<int, FOGObjectName>();
                foreach (FOGObjectName objectName in objectNames)
                {
                    if (objectName.OID >= 0 && string.IsNullOrEmpty(objectName.ID)
                        && !requestedNamesRegister.ContainsKey(objectName.OID))
                    {
                        requestedNames.Add(objectName);
                        requestedNamesRegister.Add(objectName.OID, objectName);
                    }
                }
                if (requestedNames.ListGroup != null && requestedNames.Count > 0)
                {
                    // Get the point names with both filled OID and ID
                    string strWhere = MakeWhereClauseForObjectNames(requestedNames, m_element, false);

                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(strSubfields, strWhere);

                        using (var idQueryCursor = FOGCursor.MakeSearchCursor(m_element.ESRITable, queryFilter, true))
                        {
                            foreach (var row in idQueryCursor.Rows)
                            {
                                string id = row.Value[IDIndex].ToString();

                                // Rows are mapped back by OID here, which the query always
                                // returns.
                                FOGObjectName objectName = requestedNamesRegister[row.OID];
                                objectName.ID = id;
                            }
                        }

                        // Resource management
                        CommonUtils.ReleaseComObject(queryFilter);
                    }
                }
            }
        }

        protected static string MakeWhereClauseForObjectNames(IFogGroupObjectNamesList objectNames, IFogElement correspondingElement, bool idSearchOnly)
        {
            // Delegates to the list's own where-clause builder.
            return objectNames.MakeWhereClauseForObjectNames(idSearchOnly);
        }

        // Make the where clause from a FOGObjectName object, paying attention to priorities (OID over ID) and field types.
        protected string MakeWhereClauseForObjectName(IFOGObjectName objectName,
            string oidFieldName, string idFieldName, bool idSearchOnly)
        {
            // Builds a where clause for a single name. The OID is used unless idSearchOnly is set
            // or the OID is negative: OID 12 gives "<oid field> IN (12)". Otherwise the ID is
            // used: "O'K" gives "<id field> IN ('O''K')". A name with neither value usable throws
            // ArgumentException, and so does an idSearchOnly request for a name without an ID.
            string strOIDWhereClause = string.Empty;
            string strIDWhereClause = string.Empty;

            if (objectName.OID >= 0 && !idSearchOnly)
            {
                strOIDWhereClause += string.IsNullOrEmpty(strOIDWhereClause)
                         ? objectName.OID.ToString(CultureInfo.InvariantCulture)
                         : ("," + objectName.OID);
            }
            else if (!string.IsNullOrEmpty(objectName.ID))
            {
                strIDWhereClause += (string.IsNullOrEmpty(strIDWhereClause) ? string.Empty : ",") + "'" + objectName.ID.Replace("'", "''") + "'";
            }
            else
                throw new ArgumentException("One of the object names contains no OID and ID values: name can't be used");

            string strWhere = string.Empty;
            if (!string.IsNullOrEmpty(strOIDWhereClause))
                strWhere = oidFieldName + " IN (" + strOIDWhereClause + ")";
            if (!string.IsNullOrEmpty(strIDWhereClause))
                strWhere = idFieldName + " IN (" + strIDWhereClause + ")";

            return strWhere;
        }

        protected static void SetParentsPropertyToValue(IFogGroupObjectNamesList objectNamesToDelete, string propertyName, object propertyValue)
        {
            // Takes the group from the first name, so the list must be non-empty and all names
            // should come from one group. The parent names are resolved through the association
            // path named by ParentGroupName, and the property is set on them via AssignValuesTo.
            IFogObjectGroup thisGroup = objectNamesToDelete[0].ParentGroup;
            IFogObjectGroup parentGroup = thisGroup.GroupFactory.GetGroup(thisGroup.ParentGroupName);
            IFogGroupObjectNamesList propertyHolders = thisGroup.GetAssociatedNames(objectNamesToDelete,
                                                                                    thisGroup.ParentGroupName);
            parentGroup.AssignValuesTo(propertyHolders, propertyName, propertyValue);
        }

        protected bool AreParentsOfGroup(IFogGroupObjectNamesList childrenObjectNames, string groupName)
        {
            // Only the first name's group is checked; a null or empty list returns false.
            if(childrenObjectNames == null || childrenObjectNames.Count == 0)
                return false;

            IFogObjectGroup childGroup = childrenObjectNames[0].ParentGroup;
            return childGroup != null && childGroup.ParentGroupName == groupName;
        }

        public IFogObjectGroupEditing GroupEditing { get; private set; }

        /// <summary>
        /// Virtual so subclasses can supply their own editing manager; Init calls it exactly once.
        /// </summary>
        protected virtual IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new Objects.GroupEditing.FogObjectGroupEditing();
        }

        #endregion

        #region implementation helper classes

        /// <summary>
        /// Holds the field pairs of one association. Index i pairs m_fields[i] with
        /// m_associatedFields[i], so the two lists always have the same length, with one or two
        /// entries.
        /// </summary>
        protected sealed class AssociatedData : IAssociatedGroupDescription
        {
            private readonly List<string> m_fields = new List<string>();
            private readonly List<string> m_associatedFields = new List<string>();

            public AssociatedData(string groupName, string field, string associatedField,fogGroupAssociationType associationType)
            {
                GroupName = groupName;
                m_fields.Add(field);
                m_associatedFields.Add(associatedField);
                AssociatedType = associationType;
            }

            /// <summary>
            /// Chains to the one-pair constructor, so the first pair sits at index 0 and the second
            /// at index 1.
            /// </summary>
            public AssociatedData(string groupName, string field, string associatedField, 
                string field2, string associatedField2, fogGroupAssociationType associationType)
                : this(groupName, field, associatedField, associationType)
            {
                m_fields.Add(field2);
                m_associatedFields.Add(associatedField2);
            }

            #region IAssociatedGroupDescription members

            public string GroupName { get; private set; }
            public int FieldAssociationsCount { get { return m_fields.Count; }} 
            public string GetField(int index)
            {
                // Throws ArgumentOutOfRangeException for an index outside 0 to
                // FieldAssociationsCount - 1.
                return m_fields[index];
            }
            public string GetAssociatedField(int index)
            {
                return m_associatedFields[index];
            }
            public fogGroupAssociationType AssociatedType { get; private set; }
            #endregion
        }
        #endregion
    }
    #endregion
}
