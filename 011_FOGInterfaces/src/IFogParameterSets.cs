using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    // Der Definitionsbereich der Id (bzw. des Keys) wird aus einem Master(NovaView-Editor-)Datensatz geholt
    // der Datensatz Flow in der "Parameterübersicht"
    public interface IFogParameterSets : IEnumerable<IFogParameterSet>
    {
        /// <summary>
        /// Looks up a set by element name or by its implementing type.
        /// </summary>
        IFogParameterSet this[string elementName] { get;}
 
        IFogParameterSet this[Type parameterSetType] { get;}

        /// <summary>
        /// Initializes every set in the collection with the structure.
        /// </summary>
        void Initialize(IFogStructure structure);

        // Alle Parametersätze in Liste laden
        void Load();

        // Alle Datensätze in den Parametersätzen abspeichern
        void Save();

        // Änderungen der Parametersätze abbrechen
        void Abort();

        // in current state the declaration of this event is needed to support dirty-state of the parameter-sets
        event EventHandler ParametersModified;

        /// <summary>
        /// Ids from rule table which refer to parameter table elementName
        /// </summary>
        IEnumerable<string> GetElementIds(string elementName);

        /// <summary>
        /// Just like Load but this method doesn't pass the exceptions (logs silently) and lets continue loading other parameter-sets.
        /// Returns errors of every parameter-set as an array.
        /// </summary>
        IFogParameterSetLoadingError[] LoadSuppressingExceptions();
    }
}
