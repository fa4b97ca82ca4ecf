using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    // Eine Instanz dieser Klasse repräsentiert allgemein einen Daten-Set mit den
    // Standormodellparameter (bzw. deren Wertestring) und allgemeiner Information zu diesen in einer Tabelle.
    public interface IFogParameterSet
    {
        /// <summary>
        /// Name under which the parameter-set can be retrived from IFogParameterSets
        /// </summary>
        string ElementName { get; }

        /// <summary>
        /// Category under which the set is grouped in the GUI.
        /// </summary>
        string Category { get;}

        /// <summary>
        /// Name under which the parameter-set can be presented in GUI
        /// </summary>
        string DisplayName { get;}

        /// <summary>
        /// Binds the set to the structure, which should happen before Load.
        /// </summary>
        void Initialize(IFogStructure structure);

        // läd alle Datensätze aus der Tabelle in lokale Listen
        void Load();
        
        /// <summary>
        /// Just like Load but this method doesn't pass the exceptions (logs silently) and lets continue loading other parameter-sets.
        /// </summary>
        /// <returns></returns>
        IFogParameterSetLoadingError LoadIgnoringErrors();

        // speichert alle lokalen Datensätze in der Tabelle
        bool Save();

        // Verwirft die Parameteränderungen
        void Abort();
        
        /// <summary>
        /// Creates a new editing control for this set.
        /// </summary>
        IFogParameterControl CreateControl();

        /// <summary>
        /// Priority that decides the order in which sets are applied.
        /// </summary>
        int ApplyingPriority { get; set; }

        /// <summary>
        /// Ids of rows accessed with Item[string] or as IEnumerable
        /// </summary>
        IEnumerable<string> Ids { get;}

        /// <summary>
        /// Collection that holds this set.
        /// </summary>
        IFogParameterSets Parent { get;}

        // Spezialauslösung wenn der Parametersatz in die Datenbank synchronisiert wurde
        // (der Event kann zum Entfernen der Dirty-Flag benutzt werden)
        event EventHandler SynchronizedWithDatabase;

        /// <summary>
        /// Max id length of the ids in the dataset
        /// </summary>
        int MaxIdLength { get; }

        /// <summary>
        /// True after Unload has run, in which case Load has to run again.
        /// </summary>
        bool IsUnloaded { get; }

        /// <summary>
        /// Drops the loaded rows from memory.
        /// </summary>
        void Unload();

        /// <summary>
        /// Lets the set update its references when a row in another set has been renamed.
        /// </summary>
        void OnOtherParameterRenamed(string elementName, string oldName, string newName);

        /// <summary>
        /// When false, the set is not shown in the GUI.
        /// </summary>
        bool IsVisible { get;}

    }
}
