using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    // Objekte der Datenbank werden als Chef-Objekt in .NET-Umgebung durch diese Schnittstelle repräsentiert
    public interface IFogObject : IFogDynamicObject, IFogObjectEvents, IFogObjectBroadcastableEvents, IFogStructureEvents
    {
        #region Grundeigenschaften
        /// <summary>
        /// Extension and project that own this object.
        /// </summary>
        IBelnoTra Extension { get; }
        
        IFogProject Project { get; }
        
        IFogStructure Structure { get; }
        
        // ObjektID für ESRI GDB-Tabellen
        int OID { get; }

        /// <summary>
        /// zusaetzlich zum ESRI OID ein semantisch eindeutiges Schlüssel (der aber auch eine ESRI-Constraint-UK-Referenz sein kann)
        /// </summary>
        string ID { get; }
        
        // Gruppe des Objektes
        IFogObjectGroup Group { get; }

        /// <summary>
        /// Associated objects in the named group, where the group name matches
        /// IFogObjectGroup.GroupName.
        /// </summary>
        IList<IFogObject> GetAssociatedObjects(string groupName);

        /// <summary>
        /// Check if this object has an associtation to any object 
        /// gefiltert auf die im Parameter übergebenen Namen der zugehoerigen Gruppen (wie API-Schicht es gewohnt ist)
        /// </summary>
        bool HasAnyAssociationFromList(params string[] associatedGroupNames);

        /// <summary>
        /// Objects linked through geometry rather than through key fields, as set by the group's
        /// GeometricallyLinkTypes.
        /// </summary>
        IList<IFogObject> GetGeometricallyLinkedObjects(string groupName);

        /// <summary>
        /// Parent object, which goes with the group's ParentGroupName and KeyParentField.
        /// </summary>
        IFogObject Parent { get; }

        FogObjectStatus Status { get; }

        /// <summary>
        /// Tells whether this object already holds an editing control, which
        /// CreateAndStoreNewControl creates and keeps.
        /// </summary>
        bool HasOwnControl { get; }

        Control CreateAndStoreNewControl();

        /// <summary>
        /// Disposes controls that are no longer bound to a live object.
        /// </summary>
        void DeleteOrphanControls();

        #endregion

        #region Werteübermittlung

        // Copies Values of Object to a Buffer, Copies Geometry to Shape Field
        void CopyValuesToBuffer(IFeatureBuffer buffer);

        // Geometriebehandlung
        IGeometry Geometry { get; set; }
        
        /// <summary>
        /// Moves this object's geometry after a linked object has moved, using the link's new
        /// geometry and this object's old geometry.
        /// </summary>
        void MoveGeometryByLinkObject(IFogObject linkObject, IGeometry newLinkObjectGeometry, IGeometry oldOwnGeometry);
        
        #endregion

        #region General
        // Resetting the Object, copies its stored Values again to the object
        void Reset();

        /// <summary>
        /// Copies values set in feature attributes to corresponding object values 
        /// (intended for use in point movements and "editing" feature attributes in code)
        /// </summary>
        void ReloadValuesFromFeature();

        /// <summary>
        /// Storing the object by ESRI-Insert-Command
        /// </summary>
        /// <returns>true, when storing was successful</returns>
        bool Store();

        // Zu diesem existierenden Objekt können auch abhängige Tabellen gespeichert werden.
        // dadurch ist es möglich, für existierende Objekte auch in Controls die zum Objekt gehörende abhängige Tabelle zu
        // importieren. Die zum Objekt gehörende Tabelle wird als Default-Wert aufgefasst. Ist das InputObject = null, so wird
        // kein Import durchgeführt.
        void StoreDependentExternalData(IFogObject callingObject);

        /// <summary>
        /// Validate Object Values, Checks if Value Types are valid for storing, check required values or value constraints or links to other objects.
        /// </summary>
        IFogObjectValidationResult ValidateObject();

        /// <summary>
        /// Applies automatic corrections for warnings found by ValidateObject.
        /// </summary>
        void RepairWarnings();

        /// <summary>
        /// Determining if object values are different to already stored ones
        /// </summary>
        bool IsModified { get;}
        #endregion

        #region Misc
        /// <summary>
        /// Name object with both ID and OID, the same kind as IFogObjectGroup.CreateObjectName
        /// returns.
        /// </summary>
        IFOGObjectName FullName { get;}

        /// <summary>
        /// When true, ID holds the OID rather than a separate semantic key.
        /// </summary>
        bool UsesOidAsId { get; }

        IEnumerable<IObjectProperty> AllProperties { get; }

        void DeleteObject();

        /// <summary>
        /// Marks the object as unusable without deleting it the normal way through DeleteObject.
        /// </summary>
        void KillAsInvalid();
        #endregion
    }
}
