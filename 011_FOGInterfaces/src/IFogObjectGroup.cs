using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    // An objects group contains information about all objects in a feature class
    public interface IFogObjectGroup : IFogObjectBroadcastableEvents
    {
        // Factory (= Producer) of objects (= products) of this group
        IFogObjectGroupFactory GroupFactory { get; }

        //Just the clustering (with Param.Group as a kind of tag to the desired lib group and thus as a record(!) identification)
        string GroupName { get; }

        /// <summary>
        /// Parent group name, empty or unused when the group has no parent; KeyParentField holds
        /// the link to it.
        /// </summary>
        string ParentGroupName { get; }

        string KeyField { get; }

        string KeyParentField { get; }

        // Liste der Composite Parameter
        // gibt es nur bei Schächten
        //(Liste der objektebtiefen Parameter unklar. Ist ein innerer Parameter bei allen Editoren in gleicher Rolle ein PlusMinusDouble? Lässt sich das im Metamodell verallgemeinern?
        //Erwartungshaltung: Objektebtiefer Input-Parmater sind immer gleich (Liste weiterreichen). Objektebtiefe Output-Parameter sind immer anders (Formeln im Editor ändern)?)
        IList<IFogObjectGroup> AssociatedGroups { get; }
        IList<string> AssociatedGroupNames { get; }

        /// <summary>
        /// Keyed by associated group name, giving how each group is linked through geometry.
        /// </summary>
        IDictionary<string, fogGeometricallyLinkType> GeometricallyLinkTypes { get; }

        /// <summary>
        /// Loads objects ahead of time so that later GetObject calls can be served without a query
        /// each.
        /// </summary>
        void PreloadObjects(IEnumerable<int> oids);

        void PreloadObjects(IEnumerable<string> ids);

        #region access methods
        IFogObject GetObject(int OID);

        IFogObject GetObject(IFeature Feature);
        IFogObject GetObject(IRow row);
        
        IFogObject GetObject(string ID);

        /// <summary>
        /// Looks only among objects already created and does not query the database.
        /// </summary>
        IFogObject FindObjectAmongAlreadyRequested(int OID);

        IFogObject FindObjectAmongAlreadyRequested(IFeature Feature);

        IFogObject FindObjectAmongAlreadyRequested(string ID);

        IFOGObjectName CreateObjectName(string id, int oid);

        /// <summary>
        /// Fills in the missing OIDs or IDs in the given names, as the two flags request.
        /// </summary>
        void ComplementObjectNames(IFogGroupObjectNamesList objectNames, bool completeOID, bool completeId);

        #endregion
        #region Flags

        // wenn Defaultwerte für alle Objekte der Gruppe implementiert sind und keinerlei Daten benötigt werden,
        // ist eine einfache Objekterstellung möglich - ist eine solche gewünscht, liefert diese Methode true
        bool CanSimpleCreate { get; }
        
        /// <summary>
        /// True when objects of this group are part of their parent object.
        /// </summary>
        bool IsPartOfParent { get; }
        
        /// <summary>
        /// Upper limit of regular objects in the group, without ExtraObjectCount.
        /// </summary>
        int MaxCountObjects { get; }

        /// <summary>
        /// Quantity of objects in the group above the regular max count objects criteria
        /// (normally these aren't connected to input data of model)
        /// </summary>
        int ExtraObjectCount { get; }

        string FormTitle { get;}
        
        string TabTitle { get;}
        
        bool NeedTabs { get;}
        #endregion

        /// <summary>
        /// Objects of the group that have the given status.
        /// </summary>
        IEnumerable<IFogObject> GetObjects(FogObjectStatus objStatus);

        /// <summary>
        /// Adds or removes the OID in the layer definition query; refresh redraws the map.
        /// </summary>
        void AddInDefQuery(int oid, bool refresh);

        void DeleteInDefQuery(int oid, bool refresh);

        // für Objekte in Datenbank ohne Beachtung der Statusinfo prüfen und anpassen
        void CheckObjects();

        // löscht Datensatz in der Tabelle  
        bool DeleteObject(IFOGObjectName objectName);

        /// <summary>
        /// This method deletes only those objects from the list that don't have associations in data to the remaining objects.
        /// OIDs are not analyzed by this method.
        /// </summary>
        /// <param name="objectNamesToDelete">Names of objects to delete</param>
        /// <returns></returns>
        bool DeleteObjectsWithoutAssociation(IFogGroupObjectNamesList objectNamesToDelete);

        /// <summary>
        /// IF THERE IS no group description object, this member should return an empty dictionary
        /// </summary>
        IDictionary<string, IAssociatedGroupDescription> AssociatedGroupDescriptions { get; }

        /// <summary>
        /// Names in the associated group that are linked to the input names.
        /// </summary>
        IFogGroupObjectNamesList GetAssociatedNames(IFogGroupObjectNamesList inputObjectNames, string associatedGroupName);

        /// <summary>
        /// Groups the results by input name; results not tied to any single input go to the out
        /// list.
        /// </summary>
        IDictionary<IFOGObjectName, IFogGroupObjectNamesList> GetAssociatedNamesByInput(IFogGroupObjectNamesList inputObjectNames, string associatedGroupName, out IFogGroupObjectNamesList unsortedResultObjects);

        IFOGObjectNameSelection GetAllAssociatedNamesOfType(IFogGroupObjectNamesList inputObjectNames, fogGroupAssociationType associationType);

        /// <summary>
        /// The names are returned ordered so that dependent ones are at the beginning and the parents of them at the end of the list.
        /// </summary>
        /// <returns></returns>
        IFOGObjectNameSelection GetAllDependentNames(IFogGroupObjectNamesList inputObjectNames, bool recursive);

        /// <summary>
        /// The names are returned ordered so that dependent ones are at the beginning and the parents of them at the end of the list.
        /// </summary>
        /// <returns></returns>
        IFOGObjectNameSelection GetAllParentNames(IFogGroupObjectNamesList inputObjectNames, bool recursive, bool ignoreParentManholesOfPipes);

        /// <summary>
        /// Sets one property on every named object.
        /// </summary>
        void AssignValuesTo(IFogGroupObjectNamesList inputObjectNames, string propertyName, object propertyValue);
        
        void AssignGeometryTo(IFogGroupObjectNamesList inputObjectNames, IGeometry geometry);

        // important: the geometry will only be created without storing it in feature!
        IGeometry CreateGeometryFromParentObject(IGeometry parentObjectGeometry, string parentGroupName);

        /// <summary>
        /// Flashes the named object in the map.
        /// </summary>
        void FlashObject(IFOGObjectName name);

        #region dispose

        // Alle eventuell noch registrierten Objekte disposable machen.
        void DisposeAllFogObjects();


        // macht das Objekt FOG unusable unter Ausahme der Logik, um aus der Manholes-Liste verschwinden zu können
        void DisposeObject(int oid);

        #endregion

        #region IFogObject interface support

        /// <summary>
        /// Support methods that IFogObject calls back into for storing, resetting and deleting.
        /// </summary>
        void StoreObject(IFogObject objectToStore);

        void ResetObject(IFogObject objectToReset);

        void DeleteObject(IFogObject structureObject);

        /// <summary>
        /// Creates a new object of this group under the given parent.
        /// </summary>
        IFogObject CreateNewDependentObject(IFogObject parentObject);

        /// <summary>
        /// Checks if external values (related to these objects) was changed and updates objects includong search for and synchronization of geometries
        /// </summary>
        /// <param name="ids">Ids of objects to update</param>
        void UpdateObjectsByFeatures(IEnumerable<string> ids);
        #endregion

        #region IFogObjectGroupEditing interface support

        /// <summary>
        /// Access for bulk editing in the group editor.
        /// </summary>
        IFogObjectGroupEditing GroupEditing { get;}

        #endregion
    }
}
