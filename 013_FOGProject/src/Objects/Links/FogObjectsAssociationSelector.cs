/*
 * Resolves which objects of other groups are associated with given objects of this group, by
 * following a dot-separated path of group names. At each step the association description supplies
 * from-field/to-field pairs. The input rows are read for their from-field values, and the
 * associated table is queried for rows whose to-field holds those values. When path remains, the
 * result goes to the associated group's own selector methods, so the path is walked one group per
 * call. The by-input variant also records which input name led to which resulting names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.Objects.Links
{
    internal class FogObjectsAssociationSelector
    {
        public FogObjectsAssociationSelector( IFogStructure structure, IFogObjectGroup objectGroup )
        {
            if (structure == null)
                throw new ArgumentNullException( "structure" );
            if (objectGroup == null)
                throw new ArgumentNullException( "objectGroup" );
            ObjectGroup = objectGroup;
            GroupName = objectGroup.GroupName;
            Structure = structure;
        }

        private IFogObjectGroup ObjectGroup { get; set; }
        private string GroupName { get; set; }
        private IFogStructure Structure { get; set; }

        /// <summary>
        /// Returns the names reached from the input by the path, or an empty list for empty input
        /// or an unknown next group. A first path part equal to this group's own name is skipped:
        /// the tail is resolved here, or the input is returned when the path ends.
        /// </summary>
        public IFogGroupObjectNamesList GetAssociatedNames( IFogGroupObjectNamesList inputObjectNames, string associatedGroupName )
        {
            IFogGroupObjectNamesList result = new FogGroupObjectNamesList();
            // Shared by all field pairs, so a row matched through several pairs is added only
            // once.
            Dictionary<int, int> resultantOidsRegistry = new Dictionary<int, int>();
            if (!ValidateInputNameList( inputObjectNames ))
                return result;
            // The path is split into its first group name and the remaining tail; an empty tail
            // means this is the final step.
            var subGroupIterator = new NamesPathIterator( "." ) { PathString = associatedGroupName };
            string nextAssociatedGroupName = subGroupIterator.GetNextPart();
            string subAssociatedGroupsPath = subGroupIterator.GetTail();
            if (GroupName == nextAssociatedGroupName)
            {
                result.Add( subAssociatedGroupsPath.Length == 0 ? inputObjectNames : GetAssociatedNames( inputObjectNames, subAssociatedGroupsPath ) );
            }
            else if (ObjectGroup.AssociatedGroupDescriptions.ContainsKey( nextAssociatedGroupName ))
            {
                IAssociatedGroupDescription assocDescription = ObjectGroup.AssociatedGroupDescriptions[nextAssociatedGroupName];
                var associatedElem = Structure[nextAssociatedGroupName];
                var currentElem = Structure[GroupName];
                // If the structure has no element for the next group, the result stays empty.
                if (associatedElem == null)
                    return result;
                // Each field pair is queried separately, and the results of all pairs are merged
                // into one list.
                for (int fieldIndex = 0; fieldIndex < assocDescription.FieldAssociationsCount; fieldIndex++)
                {
                    string fromFieldName = assocDescription.GetField( fieldIndex );
                    string toFieldName = assocDescription.GetAssociatedField( fieldIndex );
                    if (!string.IsNullOrEmpty( fromFieldName ) && !string.IsNullOrEmpty( toFieldName ))
                    {
                        IEnumerable<string> fromIds = CollectFromIdsForAssociation( inputObjectNames, currentElem, fromFieldName, null );
                        CollectAssociatedNames( result, fromIds, associatedElem, toFieldName, resultantOidsRegistry, null );
                    }
                }
                // The next group continues the path only if this step found something; otherwise
                // the empty result is returned.
                if (!string.IsNullOrEmpty( subAssociatedGroupsPath ) && result.Count > 0)
                    return associatedElem.FogObjectGroup.GetAssociatedNames( result, subAssociatedGroupsPath );
            }
            return result;
        }

        /// <summary>
        /// Works like GetAssociatedNames, but maps each input name to the names it reaches at the
        /// end of the path. The out parameter receives the combined set of reached names without
        /// grouping.
        /// </summary>
        public IDictionary<IFOGObjectName, IFogGroupObjectNamesList> GetAssociatedNamesByInput( IFogGroupObjectNamesList inputObjectNames, string associatedGroupName, out IFogGroupObjectNamesList unsortedResultantObject)
        {
            var allAssociatedGroups = new Dictionary<IFOGObjectName, IFogGroupObjectNamesList>();
            unsortedResultantObject = new FogGroupObjectNamesList();
            Dictionary<int, int> resultantOidsRegistry = new Dictionary<int, int>();
            if (!ValidateInputNameList( inputObjectNames ))
                return allAssociatedGroups;
            var subGroupIterator = new NamesPathIterator( "." ) { PathString = associatedGroupName };
            string nextAssociatedGroupName = subGroupIterator.GetNextPart();
            string subAssociatedGroupsPath = subGroupIterator.GetTail();
            if (GroupName == nextAssociatedGroupName)
            {
                if (subAssociatedGroupsPath.Length == 0)
                {
                    foreach (IFOGObjectName name in inputObjectNames)
                    {
                        // When the path ends at this group, each input maps to itself.
                        allAssociatedGroups[name] = new FogGroupObjectNamesList { name };
                    }
                    unsortedResultantObject = inputObjectNames;
                }
                else
                {
                    IFogGroupObjectNamesList unsortedObj;
                    var assoc = GetAssociatedNamesByInput( inputObjectNames, subAssociatedGroupsPath, out unsortedObj  );
                    foreach (var assocItem in assoc)
                    {
                        IFogGroupObjectNamesList ln;
                        if (!allAssociatedGroups.TryGetValue( assocItem.Key, out ln))
                            allAssociatedGroups[assocItem.Key] = ln = new FogGroupObjectNamesList();
                        ln.Add( assocItem.Value );
                    }
                    unsortedResultantObject.Add(unsortedObj);
                }
            }
            else if (ObjectGroup.AssociatedGroupDescriptions.ContainsKey( nextAssociatedGroupName ))
            {                
                IAssociatedGroupDescription assocDescription = ObjectGroup.AssociatedGroupDescriptions[nextAssociatedGroupName];
                var associatedElem = Structure[nextAssociatedGroupName];
                var currentElem = Structure[GroupName];
                if (associatedElem == null)
                    return allAssociatedGroups;
                // namesByLinkId maps each input name to its from-field values. objectsByLinkId
                // maps each to-field value to the associated names holding it. The loop below
                // joins the two.
                var namesByLinkId = new Dictionary<IFOGObjectName, List<string>>();
                var objectsByLinkId = new Dictionary<string, IFogGroupObjectNamesList>();                
                for (int fieldIndex = 0; fieldIndex < assocDescription.FieldAssociationsCount; fieldIndex++)
                {
                    string fromFieldName = assocDescription.GetField( fieldIndex );
                    string toFieldName = assocDescription.GetAssociatedField( fieldIndex );
                    if (!string.IsNullOrEmpty( fromFieldName ) && !string.IsNullOrEmpty( toFieldName ))
                    {
                        IEnumerable<string> currentLinkIds = CollectFromIdsForAssociation(inputObjectNames, currentElem, fromFieldName, namesByLinkId);
                        CollectAssociatedNames( unsortedResultantObject, currentLinkIds, associatedElem, toFieldName, resultantOidsRegistry, objectsByLinkId );
                    }
                }

                Dictionary<IFOGObjectName, IFogGroupObjectNamesList> groupedAssociatedDictionary = new Dictionary<IFOGObjectName, IFogGroupObjectNamesList>();
                // Join example: input P1 has link values "10" and "11", and objectsByLinkId holds
                // "10" mapped to V1 and "11" mapped to V2 and V3, so P1 maps to V1, V2, V3. Inputs
                // that match nothing are left out.
                foreach (var inputName in namesByLinkId.Keys)
                {
                    FogGroupObjectNamesList associatedNamesList = new FogGroupObjectNamesList();
                    foreach(var linkId in namesByLinkId[inputName])
                    {
                        IFogGroupObjectNamesList linkedTargetList;
                        if (objectsByLinkId.TryGetValue(linkId, out linkedTargetList))
                        {
                            associatedNamesList.Add(linkedTargetList);
                        }
                    }
                    if(associatedNamesList.Count > 0)
                        groupedAssociatedDictionary[inputName] = associatedNamesList;
                }

                if (!string.IsNullOrEmpty( subAssociatedGroupsPath ) && unsortedResultantObject.Count > 0)
                {
                    // The next group receives the whole intermediate set, and its map is keyed by
                    // those intermediate names. Each input's intermediate list is therefore
                    // translated to final names by lookup. The out set is replaced by the final
                    // set.
                    var resultantObject = associatedElem.FogObjectGroup.GetAssociatedNamesByInput( unsortedResultantObject, subAssociatedGroupsPath, out unsortedResultantObject);
                    foreach(var inputName in groupedAssociatedDictionary.Keys)
                    {
                        FogGroupObjectNamesList namesList = new FogGroupObjectNamesList();
                        foreach (var linkId in groupedAssociatedDictionary[inputName])
                        {
                            IFogGroupObjectNamesList linkedTarget;
                            if (resultantObject.TryGetValue(linkId, out linkedTarget))
                                namesList.Add(linkedTarget);
                        }
                        // Here an input whose intermediates reach nothing still gets an entry with
                        // an empty list.
                        allAssociatedGroups[inputName] = namesList;
                    }                    
                }
                else
                {
                    allAssociatedGroups = groupedAssociatedDictionary;
                }
            }
            return allAssociatedGroups;
        }

        private bool ValidateInputNameList( IFogGroupObjectNamesList inputObjectNames )
        {
            // Empty input returns false so callers return an empty result; names from another
            // group throw instead.
            if (inputObjectNames.Count == 0)
                return false;
            if (inputObjectNames.Any( objectName => objectName.ParentGroup.GroupName != GroupName ))
                throw new ArgumentException( "Input object names must belong to the group request is sent to" );
            return true;
        }

        /// <summary>
        /// Queries the associated table for rows whose to-field value is among the link values.
        /// Each found row is added to the results once, using the OID registry shared across field
        /// pairs. When a map is given, rows are also grouped by their to-field value.
        /// </summary>
        private static void CollectAssociatedNames( IFogGroupObjectNamesList resultantObjects, IEnumerable<string> currentLinkIds, IFogElement associatedElement, string associationToFieldName, IDictionary<int, int> resultantRegistryById, IDictionary<string, IFogGroupObjectNamesList> associatedNamesByLinkId )
        {
            // Materialized once because it is enumerated several times below.
            IEnumerable<string> linkIds = currentLinkIds as string[] ?? currentLinkIds.ToArray();
            if (!linkIds.Any())
                return;
            string associatedIdFieldName = associatedElement.Fields.IDFieldName;
            IField associationToField = associatedElement.Fields.FindESRIField( associationToFieldName );
            // A string to-field gets IdFieldInList. Integer and small-integer fields get a numeric
            // IN list built with int.Parse, which throws on a non-numeric link value. Any other
            // field type is rejected.
            bool isAssociationFieldHasIdValue = associationToField.Type == esriFieldType.esriFieldTypeString;
            if (associationToField.Type != esriFieldType.esriFieldTypeString && associationToField.Type != esriFieldType.esriFieldTypeInteger && associationToField.Type != esriFieldType.esriFieldTypeSmallInteger)
                throw new ArgumentOutOfRangeException( "associationToFieldName" );
            // Only the ID field and the to-field are fetched; they collapse to one name when they
            // are the same field.
            string fieldsList = associatedIdFieldName != associationToFieldName ? FogQueryConstructor.MakeFieldsList( associatedElement, true, false, associatedIdFieldName, associationToFieldName ) : FogQueryConstructor.MakeFieldsList( associatedElement, true, false, associatedIdFieldName );
            string whereClause = isAssociationFieldHasIdValue ? FogQueryConstructor.IdFieldInList( associationToField.Name, linkIds) : FogQueryConstructor.FieldInList( associationToField.Name, linkIds.Select( int.Parse ) );
            var filter = GdbUtils.CreateQueryFilter( fieldsList, whereClause );
            using (var cursor = FOGCursor.MakeSearchCursor( associatedElement.ESRITable, filter, true ))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string name = associatedElement.GetRowValue<string>( row, associatedIdFieldName );
                    // Read as a string so it matches the from-field values used as keys on the
                    // input side.
                    string linkIdValue = associatedElement.GetRowValue<string>( row, associationToFieldName );
                    IFOGObjectName associatedObjectName = new FOGObjectName( name, row.OID, associatedElement.FogObjectGroup );
                    if (!resultantRegistryById.ContainsKey( row.OID ))
                    {
                        resultantObjects.Add( associatedObjectName );
                        resultantRegistryById.Add( row.OID, row.OID );
                    }
                    IFogGroupObjectNamesList objectsByAssociationLink;
                    if (associatedNamesByLinkId != null)
                    {
                        if (!associatedNamesByLinkId.TryGetValue( linkIdValue, out objectsByAssociationLink ))
                            associatedNamesByLinkId[linkIdValue] = objectsByAssociationLink = new FogGroupObjectNamesList();
                        if (!objectsByAssociationLink.Contains( associatedObjectName ))
                            objectsByAssociationLink.Add( associatedObjectName );
                    }
                }                
            }            
        }

        /// <summary>
        /// Returns the from-field values of the input names and, when a map is given, records them
        /// per input name. If the from-field is the ID field, IDs are taken directly from the
        /// names, and only names without an ID fall back to a query by OID. Otherwise the rows are
        /// read through the names' own where-clause.
        /// </summary>
        private static IEnumerable<string> CollectFromIdsForAssociation( IFogGroupObjectNamesList inputObjectNames, IFogElement currentElement, string associationFromFieldName, IDictionary<IFOGObjectName, List<string>> fromIdsByNames )
        {
            IList<string> fromIds = new List<string>();
            string oidFieldName = currentElement.ESRITable.OIDFieldName;
            string idFieldName = currentElement.Fields.IDFieldName;
            string fieldsList = idFieldName != associationFromFieldName ? FOGCursor.MakeFieldsList( currentElement, true, false, idFieldName, associationFromFieldName ) : FOGCursor.MakeFieldsList( currentElement, true, false, idFieldName );
            // If the clause stays empty, no query runs and only IDs taken directly from the names
            // are returned.
            string sqlByClause = string.Empty;
            if (idFieldName != associationFromFieldName)
            {
                sqlByClause = inputObjectNames.MakeWhereClauseForObjectNames();
            }
            else
            {
                foreach (IFOGObjectName name in inputObjectNames)
                {
                    if (!string.IsNullOrEmpty( name.ID ))
                    {
                        fromIds.Add( name.ID );
                        if (fromIdsByNames != null)
                        {
                            List<string> fromIdsList;
                            if (!fromIdsByNames.TryGetValue( name, out fromIdsList ))
                                fromIdsByNames[name] = fromIdsList = new List<string>();
                            if (!fromIdsList.Contains( name.ID ))
                                fromIdsList.Add( name.ID);
                        }                        
                    }
                    else
                        sqlByClause += string.IsNullOrEmpty( sqlByClause ) ? name.OID.ToString( CultureInfo.InvariantCulture ) : ( "," + name.OID );
                }
                if (!string.IsNullOrEmpty( sqlByClause ))
                    sqlByClause = oidFieldName + " IN (" + sqlByClause + ")";
            }
            if (!string.IsNullOrEmpty( sqlByClause ))
            {
                var filter = GdbUtils.CreateQueryFilter( fieldsList, sqlByClause );
                using (var cursor = FOGCursor.MakeSearchCursor( currentElement.ESRITable, filter, true ))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        string associatedName = currentElement.GetRowValue<string>( row, idFieldName );
                        string idStr = currentElement.GetRowValue<string>( row, associationFromFieldName );
                        // Rows with a null from-field value contribute no link.
                        if (idStr == null)
                            continue;
                        fromIds.Add( idStr );
                        if (fromIdsByNames != null)
                        {
                            // The row is matched back to its input by ID value, and failing that
                            // by OID, so names lacking an ID still get mapped.
                            IFOGObjectName objectName = inputObjectNames.Get( associatedName ) ?? inputObjectNames.Get( row.OID );
                             if (objectName != null)
                            {
                                List<string> fromIdsList;
                                if (!fromIdsByNames.TryGetValue( objectName, out fromIdsList ))
                                    fromIdsByNames[objectName] = fromIdsList = new List<string>();
                                if (!fromIdsList.Contains( idStr ))
                                    fromIdsList.Add( idStr );
                            }                                
                        }
                    }
                }
                // The filter's COM object is released after the cursor's using block has ended.
                CommonUtils.ReleaseComObject( filter );
            }
            return fromIds;
        }
    }
}
