/*
 * Group-editing contract for one object group: it holds the structure and group name, gets saving
 * and saved calls, validates each edited item, and repairs warnings on an int-keyed value map with
 * a list of changed field indices.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogObjectGroupEditing
    {
        IFogStructure Structure { get; set; }
        
        string GroupName { get; set; }

        void OnSaved(IFogElementGroupEditing groupDescription);
        
        void OnSaving(IFogElementGroupEditing groupDescription);

        IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject);

        void RepairWarnings(IDictionary<int, object> iDictionary, IList<int> changedFieldIndices);

        void PrepareValidation();
    }
}
