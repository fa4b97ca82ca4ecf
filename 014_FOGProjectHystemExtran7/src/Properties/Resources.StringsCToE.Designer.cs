namespace FOG.Project.HystemExtran7.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern ID (ID des Zeitmusters).
        /// </summary>
        public static string COLUMN_POINT_SOURCE_POLLUTANT_TIME_PATTERN_ID {
            get {
                return ResourceManager.GetString("COLUMN_POINT_SOURCE_POLLUTANT_TIME_PATTERN_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AccumulationRate (Akkumulationsrate).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_ACCUMULATION_RATE {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_ACCUMULATION_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ConcentrationDry (SMK - Trockenwetter).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_DRY {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_DRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ConcentrationRain (SMK - Regenwetter).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_RAIN {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_RAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erosion (Bodenerosionsintensität).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_EROSION {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_EROSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ErosionRate (Erosionsrate).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_EROSION_RATE {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_EROSION_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Substance (Stoffgruppe).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_NAME {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter ID (ID des Stoffgruppen-Parameters).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_PARAMETER_ID {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_PARAMETER_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PollutionPotentialMax (maximales Schmutzpotenzial).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_MAX {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PollutionPotentialStart (Anfangsschmutzpotenzial).
        /// </summary>
        public static string COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_START {
            get {
                return ResourceManager.GetString("COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment (Kommentar).
        /// </summary>
        public static string COLUMN_SUBCATCHMENT_POLLUTANT_COMMENT {
            get {
                return ResourceManager.GetString("COLUMN_SUBCATCHMENT_POLLUTANT_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concentration (Konzentration).
        /// </summary>
        public static string COLUMN_SUBCATCHMENT_POLLUTANT_CONCENTRATION {
            get {
                return ResourceManager.GetString("COLUMN_SUBCATCHMENT_POLLUTANT_CONCENTRATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name (Name des Schmutzwasser-Parameters).
        /// </summary>
        public static string COLUMN_SUBCATCHMENT_POLLUTANT_NAME {
            get {
                return ResourceManager.GetString("COLUMN_SUBCATCHMENT_POLLUTANT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Pattern ID (ID des Stoffganglinie).
        /// </summary>
        public static string COLUMN_SUBCATCHMENT_POLLUTANT_TIME_PATTERN_ID {
            get {
                return ResourceManager.GetString("COLUMN_SUBCATCHMENT_POLLUTANT_TIME_PATTERN_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formate des zweidimensionalen Geländemodells in &apos;{0}&apos; ändern.
        /// </summary>
        public static string COMMAND_CHANGE_RENDERING_TYPE_TEMPLATE_TO {
            get {
                return ResourceManager.GetString("COMMAND_CHANGE_RENDERING_TYPE_TEMPLATE_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konvertieren und Veröffentlichen des Simulationslaufzeiten in einer Datenbank (mdb).
        /// </summary>
        public static string COMMAND_EXPORT_TO_MDB_TEXT {
            get {
                return ResourceManager.GetString("COMMAND_EXPORT_TO_MDB_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veröffentliche &apos;{0}&apos;.
        /// </summary>
        public static string COMMINTING_EXPORTED_TO_MDB {
            get {
                return ResourceManager.GetString("COMMINTING_EXPORTED_TO_MDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nicht alle Layer für Vergleich sind geladen worden.
        ///Trotzdem fortfahren?.
        /// </summary>
        public static string COMPARISON_LAYERS_NOT_LOADED_APPLY_NEVERTHELESS_QUESTION {
            get {
                return ResourceManager.GetString("COMPARISON_LAYERS_NOT_LOADED_APPLY_NEVERTHELESS_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eine Verbindung von&apos;{0}&apos; zu&apos;{1}&apos; existiert bereits.
        ///Eine weitere Verbindung an der gleichen Position ist nicht möglich.
        /// </summary>
        public static string CONNECTION_MANHOLE_EXISTS_AT_THE_LOCATION_TEMPLATE {
            get {
                return ResourceManager.GetString("CONNECTION_MANHOLE_EXISTS_AT_THE_LOCATION_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung Schächte-Haltungen.
        /// </summary>
        public static string CONNECTION_POINT_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_EDITOR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schachtknoten.
        /// </summary>
        public static string CONNECTION_POINT_GROUP_NAME {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_GROUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konstante Zuflussmenge.
        /// </summary>
        public static string CONSTANT_INFLOW {
            get {
                return ResourceManager.GetString("CONSTANT_INFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konstanter Wasserstand.
        /// </summary>
        public static string CONSTANT_WATER_LEVEL {
            get {
                return ResourceManager.GetString("CONSTANT_WATER_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konstruiere Verbindungsgeometrien.
        /// </summary>
        public static string CONSTRUCTING_CONNECTION_GEOMETRIES {
            get {
                return ResourceManager.GetString("CONSTRUCTING_CONNECTION_GEOMETRIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namen enthält Sonderzeichen &apos;{0}&apos; .
        /// </summary>
        public static string CONTAINS_NON_ASCII_CHARACTERS_TEMPLATE {
            get {
                return ResourceManager.GetString("CONTAINS_NON_ASCII_CHARACTERS_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrollschnitt.
        /// </summary>
        public static string CONTROL_SECTION {
            get {
                return ResourceManager.GetString("CONTROL_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrollschnitt {0} - {1}.
        /// </summary>
        public static string CONTROL_SECTION_GRAPH_TITLE {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_GRAPH_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es existiert nicht eine Ebene von &apos;{0}&apos;.
        ///Bitte überprüfen Sie existierende Geometrien im ausgewählten Gruppe  .
        /// </summary>
        public static string CONTROL_SECTION_LAYER_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_LAYER_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geometrie {0} (Name des Elements ist &apos;{1}&apos;) soll richtig orientiert werden.
        /// </summary>
        public static string CONTROL_SECTION_NAME_ERROR_MESSAGE_TEMPLATE {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_NAME_ERROR_MESSAGE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zufluss (l/s).
        /// </summary>
        public static string CONTROL_SECTION_RUNOFF_FIELD_NAME_ALIAS {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_RUNOFF_FIELD_NAME_ALIAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusammenfassung nicht kann für &apos;{0}&apos; erstellt werden..
        /// </summary>
        public static string CONTROL_SECTION_SUMMARY_FAILED {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_SUMMARY_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wasservolumen (m³).
        /// </summary>
        public static string CONTROL_SECTION_VOLUME_FIELD_NAME_ALIAS {
            get {
                return ResourceManager.GetString("CONTROL_SECTION_VOLUME_FIELD_NAME_ALIAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrollschnitte.
        /// </summary>
        public static string CONTROL_SECTIONS_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("CONTROL_SECTIONS_EDITOR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrollschnitte.
        /// </summary>
        public static string CONTROL_SECTIONS_GROUP_NAME {
            get {
                return ResourceManager.GetString("CONTROL_SECTIONS_GROUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Umwandlung von &apos;{0}&apos; erfolgreich beendet !.
        /// </summary>
        public static string CONVERSION_SUCCESSFUL {
            get {
                return ResourceManager.GetString("CONVERSION_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info-Punkte in Notiz-Punkte konvertieren.
        /// </summary>
        public static string CONVERT_INFO_POINTS_TO_NOTES {
            get {
                return ResourceManager.GetString("CONVERT_INFO_POINTS_TO_NOTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Längsschnitt in das neues Format konvertieren.
        /// </summary>
        public static string CONVERT_LONGITIDINAL_SECTION_FORMAT_TASK_NAME {
            get {
                return ResourceManager.GetString("CONVERT_LONGITIDINAL_SECTION_FORMAT_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hausanschlussflächen in Hausanschlussgebiete überführen.
        /// </summary>
        public static string CONVERT_NEW_ESTATE_AREAS_TO_VIRTUAL_AREAS_TASK {
            get {
                return ResourceManager.GetString("CONVERT_NEW_ESTATE_AREAS_TO_VIRTUAL_AREAS_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abwasserbehandlung mit Regenklärbecken konvertieren.
        /// </summary>
        public static string CONVERT_SEDIMENTATION_TO_SEWAGE_TREATMENT {
            get {
                return ResourceManager.GetString("CONVERT_SEDIMENTATION_TO_SEWAGE_TREATMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Koordinatensystem wurde nicht spezifiziert !.
        /// </summary>
        public static string COORDINATE_SYSTEM_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("COORDINATE_SYSTEM_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Koordinatensystem ist nicht gültig !.
        /// </summary>
        public static string COORDINATE_SYSTEM_NOT_VALID {
            get {
                return ResourceManager.GetString("COORDINATE_SYSTEM_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Koordinatensysteme passen nicht !.
        /// </summary>
        public static string COORDINATE_SYTEMS_DO_NOT_FIT {
            get {
                return ResourceManager.GetString("COORDINATE_SYTEMS_DO_NOT_FIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abwasserknoten.
        /// </summary>
        public static string COORDINATE_TYPE_HW {
            get {
                return ResourceManager.GetString("COORDINATE_TYPE_HW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzeige der Modelldaten.
        /// </summary>
        public static string COORDINATE_TYPE_XY {
            get {
                return ResourceManager.GetString("COORDINATE_TYPE_XY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kopiere alte 2D-Bodenklassen in neue 2D- Bodenklassen.
        /// </summary>
        public static string COPY_OLD_2D_GROUNDCLASSES_TO_NEW_2D_GROUNDCLASSES {
            get {
                return ResourceManager.GetString("COPY_OLD_2D_GROUNDCLASSES_TO_NEW_2D_GROUNDCLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alte Haltungsklassen in neue Haltungsklassen kopieren.
        /// </summary>
        public static string COPY_OLD_SEGMENT_CLASSES_TO_NEW_SEGMENT_CLASSES {
            get {
                return ResourceManager.GetString("COPY_OLD_SEGMENT_CLASSES_TO_NEW_SEGMENT_CLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schacht kann nicht hinzugefügt werden.
        ///Der Schachtgehört nicht im Kontrollschnitt .
        /// </summary>
        public static string COULD_NOT_ADD_MANHOLE_WITHOUT_COORDINATES {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_MANHOLE_WITHOUT_COORDINATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einleitung kann nicht hinzugefügt werden.
        ///Die Einleitung gehört nicht im Kontrollschnitt.
        /// </summary>
        public static string COULD_NOT_ADD_POINT_SOURCE_WITHOUT_COORDINATES {
            get {
                return ResourceManager.GetString("COULD_NOT_ADD_POINT_SOURCE_WITHOUT_COORDINATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raster kann nicht geöffnet werden.
        ///Bitte prüfen Sie ob Sie zugang zur Verzeichnis haben und ob die Datei existiert.
        /// </summary>
        public static string COULD_NOT_OPEN_RASTER {
            get {
                return ResourceManager.GetString("COULD_NOT_OPEN_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzahl.
        /// </summary>
        public static string COUNT {
            get {
                return ResourceManager.GetString("COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bereiche, die auf Grund ihrer Größe nicht konvertiert werden konnten.
        ///Bitte quadratische Bereiche mit einer Kantenlänge von maximal 50m eingeben..
        /// </summary>
        public static string COUNT_OF_AREAS_THAT_WERE_IGNORED {
            get {
                return ResourceManager.GetString("COUNT_OF_AREAS_THAT_WERE_IGNORED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Schacht im Einleitung (Punktquelle) existiert nicht.
        ///Punktquelle wird nicht exportiert..
        /// </summary>
        public static string COUPLING_MANHOLE_REFERENCE_IN_INLET_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("COUPLING_MANHOLE_REFERENCE_IN_INLET_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2D Knoten '{0}' ist nicht an einen Knoten gekoppelt..
        /// </summary>
        public static string COUPLING_MANHOLES_REQUIRED {
            get {
                return ResourceManager.GetString("COUPLING_MANHOLES_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Koppelungsknoten.
        /// </summary>
        public static string COUPLING_NODE {
            get {
                return ResourceManager.GetString("COUPLING_NODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhenanpassung.
        /// </summary>
        public static string COUPLING_NODE_ELEVATION {
            get {
                return ResourceManager.GetString("COUPLING_NODE_ELEVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abdeckung.
        /// </summary>
        public static string COVER {
            get {
                return ResourceManager.GetString("COVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen Mittelpunkt Feature-Klassen für Hausanschlussgebiete.
        /// </summary>
        public static string CREATE_CENTER_POINT_FEATURE_CLASS_FOR_VIRTUAL_AREAS {
            get {
                return ResourceManager.GetString("CREATE_CENTER_POINT_FEATURE_CLASS_FOR_VIRTUAL_AREAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erzeugen von exakten Verbindungslinien.
        /// </summary>
        public static string CREATE_CONNECTION_LINES {
            get {
                return ResourceManager.GetString("CREATE_CONNECTION_LINES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von Standard-Haltungsklassen.
        /// </summary>
        public static string CREATE_DEFAULT_SEGMENTCLASSES {
            get {
                return ResourceManager.GetString("CREATE_DEFAULT_SEGMENTCLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von Standard-2D-Bodenklassen.
        /// </summary>
        public static string CREATE_DEFAULT_SOILTYPES_2D {
            get {
                return ResourceManager.GetString("CREATE_DEFAULT_SOILTYPES_2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstelle Überflutungsrisikokarte.
        /// </summary>
        public static string CREATE_FLOOD_RISK_MAP {
            get {
                return ResourceManager.GetString("CREATE_FLOOD_RISK_MAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von GUIDs für Info-Punkte.
        /// </summary>
        public static string CREATE_GUIDS_FOR_INFO_POINTS_TASK_NAME {
            get {
                return ResourceManager.GetString("CREATE_GUIDS_FOR_INFO_POINTS_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von IDs vom Element-ID .
        /// </summary>
        public static string CREATE_IDS_FROM_OID_TASK_NAME {
            get {
                return ResourceManager.GetString("CREATE_IDS_FROM_OID_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Anschlussflächen erstellen.
        /// </summary>
        public static string CREATE_NEW_HOUSING_ESTATE_OPERATION {
            get {
                return ResourceManager.GetString("CREATE_NEW_HOUSING_ESTATE_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erzeugen von Punktquellen.
        /// </summary>
        public static string CREATE_POINT_SOURCE_OPERATION {
            get {
                return ResourceManager.GetString("CREATE_POINT_SOURCE_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erzeugung von Einleitungen.
        /// </summary>
        public static string CREATE_POINT_SOURCES_ASSISTANT_OPERATION {
            get {
                return ResourceManager.GetString("CREATE_POINT_SOURCES_ASSISTANT_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellung von Risiko-Klassen.
        /// </summary>
        public static string CREATE_RISK_CLASSES {
            get {
                return ResourceManager.GetString("CREATE_RISK_CLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von Graben-Kennwerte.
        /// </summary>
        public static string CREATE_TRENCH_MEASURES {
            get {
                return ResourceManager.GetString("CREATE_TRENCH_MEASURES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von Graben.
        /// </summary>
        public static string CREATE_TRENCHES {
            get {
                return ResourceManager.GetString("CREATE_TRENCHES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erzeugung von Hausanschlussgebieten.
        /// </summary>
        public static string CREATE_VIRTUAL_AREA_OPERATION {
            get {
                return ResourceManager.GetString("CREATE_VIRTUAL_AREA_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellen von Einleitungen.
        /// </summary>
        public static string CREATING_INLETS {
            get {
                return ResourceManager.GetString("CREATING_INLETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Karte wird erstellt.
        /// </summary>
        public static string CREATING_MAPPING_PROGRESS {
            get {
                return ResourceManager.GetString("CREATING_MAPPING_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tabelle wird erstellt.
        /// </summary>
        public static string CREATING_TABLE {
            get {
                return ResourceManager.GetString("CREATING_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Klappung.
        /// </summary>
        public static string CROSS_SECTION_CAP_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_CAP_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kreis.
        /// </summary>
        public static string CROSS_SECTION_CIRCLE_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_CIRCLE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doppel-Trapez.
        /// </summary>
        public static string CROSS_SECTION_DOUBLE_TRAPEZIOD_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_DOUBLE_TRAPEZIOD_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ei.
        /// </summary>
        public static string CROSS_SECTION_EGG_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_EGG_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maulprofil.
        /// </summary>
        public static string CROSS_SECTION_HO_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_HO_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhe.
        /// </summary>
        public static string CROSS_SECTION_LIST_ITEM_HEIGHT_COLUMN {
            get {
                return ResourceManager.GetString("CROSS_SECTION_LIST_ITEM_HEIGHT_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        public static string CROSS_SECTION_LIST_ITEM_TYPE_COLUMN {
            get {
                return ResourceManager.GetString("CROSS_SECTION_LIST_ITEM_TYPE_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Breite.
        /// </summary>
        public static string CROSS_SECTION_LIST_ITEM_WIDTH_COLUMN {
            get {
                return ResourceManager.GetString("CROSS_SECTION_LIST_ITEM_WIDTH_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offenes Gerinne.
        /// </summary>
        public static string CROSS_SECTION_OPEN_CHANNEL_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_OPEN_CHANNEL_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parabel.
        /// </summary>
        public static string CROSS_SECTION_PARABEL_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_PARABEL_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rechteck.
        /// </summary>
        public static string CROSS_SECTION_RECTANGLE_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_RECTANGLE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sonderprofil.
        /// </summary>
        public static string CROSS_SECTION_SPECIAL_PROFILE_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_SPECIAL_PROFILE_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erfolgreich importiert.
        /// </summary>
        public static string CROSS_SECTION_SUCCESSFULLY_IMPORTED {
            get {
                return ResourceManager.GetString("CROSS_SECTION_SUCCESSFULLY_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trapez.
        /// </summary>
        public static string CROSS_SECTION_TRAPEZIOD_LABEL {
            get {
                return ResourceManager.GetString("CROSS_SECTION_TRAPEZIOD_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profilart in der Haltung ist nicht spezifiziert.
        ///Bitte spezifizieren Sie zunächst die Profilart in der Haltungstabelle..
        /// </summary>
        public static string CROSS_SECTION_TYPE_OF_PIPE_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("CROSS_SECTION_TYPE_OF_PIPE_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In der ausgewählten Geodatenbank sind keine Querprofildefinitionen vorhanden.
        ///Bitte importieren Sie zunächst Querprofildefinitionsdaten mit dem Assistenten &apos;Profildefinitionen in Geodatenbank importieren&apos;..
        /// </summary>
        public static string CROSS_SECTIONS_ARE_NOT_EXIST {
            get {
                return ResourceManager.GetString("CROSS_SECTIONS_ARE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Querprofile nicht konvertiert.
        /// </summary>
        public static string CROSS_SECTIONS_WERE_NOT_CONVERTED {
            get {
                return ResourceManager.GetString("CROSS_SECTIONS_WERE_NOT_CONVERTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgende Querprofile haben nicht validiert:.
        /// </summary>
        public static string CROSS_SECTIONS_WERE_NOT_VALIDATED_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("CROSS_SECTIONS_WERE_NOT_VALIDATED_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Element ergänzen in der Ergebnisdatei &apos;{0}&apos;.
        /// </summary>
        public static string CSV_RESULT_FILE_ERROR_TEMPLATE {
            get {
                return ResourceManager.GetString("CSV_RESULT_FILE_ERROR_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to de-DE.
        /// </summary>
        public static string CULTURE_INFO {
            get {
                return ResourceManager.GetString("CULTURE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FOGProjectHystemExtran7.
        /// </summary>
        public static string CURRENT_ASSEMBLY {
            get {
                return ResourceManager.GetString("CURRENT_ASSEMBLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Fehler tritt auf, als sich das Datenrahmenkoordinatensystem automatisch ändert .
        ///Bitte überprüfen Sie das Koordinatensystem und versuchen Sie es erneut..
        /// </summary>
        public static string DATA_FRAME_SHIFT_ERROR {
            get {
                return ResourceManager.GetString("DATA_FRAME_SHIFT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vorbereitung der Daten.
        /// </summary>
        public static string DATA_PREPARING {
            get {
                return ResourceManager.GetString("DATA_PREPARING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; existiert nicht.
        /// </summary>
        public static string DATABASE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("DATABASE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausgewählte Geodatenbank &apos;{0}&apos; ist nicht eine gültige Ergebnisgeodatenbank..
        /// </summary>
        public static string DATABASE_ISNOT_RESULTDATABASE {
            get {
                return ResourceManager.GetString("DATABASE_ISNOT_RESULTDATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenebene.
        /// </summary>
        public static string DATASET_LAYER {
            get {
                return ResourceManager.GetString("DATASET_LAYER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein Datensatz mit duplikaten Ebene &apos;{0}&apos;, &apos;&#xd;
        ///{1}&apos; und &apos;{2}&apos; wurde in datenbank gefunden..
        /// </summary>
        public static string DATASET_WITH_DUPLICATE_LAYER {
            get {
                return ResourceManager.GetString("DATASET_WITH_DUPLICATE_LAYER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die folgende Datensätze werden nicht konvertiert, weil diese Datensätze nicht IDs enthalten:.
        /// </summary>
        public static string DATASETS_WITH_NO_ID_WILL_BE_IGNORED {
            get {
                return ResourceManager.GetString("DATASETS_WITH_NO_ID_WILL_BE_IGNORED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbologie in Derivaten - Basis.
        /// </summary>
        public static string DEFAULT_MODEL_DEFINITION_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_MODEL_DEFINITION_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lösch 2D ausgewählte Einträge.
        /// </summary>
        public static string DELETE_2D_SELECTED_ITEMS {
            get {
                return ResourceManager.GetString("DELETE_2D_SELECTED_ITEMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elemente von Gruppe Löschung.
        /// </summary>
        public static string DELETE_ELEMENTS_FROM_GROUP_EDIT_OPERATION {
            get {
                return ResourceManager.GetString("DELETE_ELEMENTS_FROM_GROUP_EDIT_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausgewählter Raster hat andere räumliche Bezugsystem als das ausgewählte Koordinatensystem.
        /// </summary>
        public static string DEM_RASTER_HAS_DEVIANT_SPATIAL_REFERENCE {
            get {
                return ResourceManager.GetString("DEM_RASTER_HAS_DEVIANT_SPATIAL_REFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demo-Version.
        /// </summary>
        public static string DEMO_VERSION {
            get {
                return ResourceManager.GetString("DEMO_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starmi-Datenerzeugung.
        /// </summary>
        public static string DESIGN_RAINFALL_ASSISTANT {
            get {
                return ResourceManager.GetString("DESIGN_RAINFALL_ASSISTANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature-Klasse &apos;{0}&apos; hat geometriefehler gefunden:&apos;{1}&apos;..
        /// </summary>
        public static string DETECTED_GEOMETRY_ERROR_IN_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("DETECTED_GEOMETRY_ERROR_IN_FEATURE_CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Differenz.
        /// </summary>
        public static string DEVIATION {
            get {
                return ResourceManager.GetString("DEVIATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolut.
        /// </summary>
        public static string DEVIATION_ABSOLUTE {
            get {
                return ResourceManager.GetString("DEVIATION_ABSOLUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Dialog zeigt nur die erste {0} Fehler an.
        ///Bitte besuchen Sie LogZentral hinter dem Button &quot;Status &amp; Log&quot;, um die gesamte Abgleichsanalyse zu sehen.
        ///Diese Anzahl der angezeigten Fehler können Sie mit dem globalen Anwendungseinstellungen anpassen..
        /// </summary>
        public static string DIALOG_ONLY_SHOWS_FIRST_N_ERRORS {
            get {
                return ResourceManager.GetString("DIALOG_ONLY_SHOWS_FIRST_N_ERRORS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modell importieren.
        /// </summary>
        public static string DIALOG_TITLE_LOAD_MODEL {
            get {
                return ResourceManager.GetString("DIALOG_TITLE_LOAD_MODEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unterschiede.
        /// </summary>
        public static string DIFFERENCES {
            get {
                return ResourceManager.GetString("DIFFERENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verzeichnis &apos;{0}&apos; bereits vorhanden.
        /// </summary>
        public static string DIRECTORY_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("DIRECTORY_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verzeichnis &apos;{0}&apos; existiert nicht..
        /// </summary>
        public static string DIRECTORY_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("DIRECTORY_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graben zur Haltung.
        /// </summary>
        public static string DITCH_TO_SEWER {
            get {
                return ResourceManager.GetString("DITCH_TO_SEWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teile Anschlussflächen entlang der Grenzen von 2D-Modelle.
        /// </summary>
        public static string DIVIDE_SITE_AREAS_ALONG_2D_MODEL_BOUNDARIES_OPERATION {
            get {
                return ResourceManager.GetString("DIVIDE_SITE_AREAS_ALONG_2D_MODEL_BOUNDARIES_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teile Grundstücksflächen entlang der Grenze des Teileinzugsgebietes.
        /// </summary>
        public static string DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_OPERATION {
            get {
                return ResourceManager.GetString("DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Möchten Sie Informationen über Gruppe Elementen &apos;{0}&apos; löschen?.
        /// </summary>
        public static string DO_YOU_WANT_TO_DELETE_GROUP_ELEMTENTS_TEMPLATE {
            get {
                return ResourceManager.GetString("DO_YOU_WANT_TO_DELETE_GROUP_ELEMTENTS_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulations-Ergebnisse überschreiben ?.
        /// </summary>
        public static string DO_YOU_WANT_TO_REMOVE_RESULT {
            get {
                return ResourceManager.GetString("DO_YOU_WANT_TO_REMOVE_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torusflächen gefunden.
        /// </summary>
        public static string DONUTS_FOUND {
            get {
                return ResourceManager.GetString("DONUTS_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abwasseraufkommen von Trockenwetter.
        /// </summary>
        public static string DRY_WEATHER_CATCHMENT {
            get {
                return ResourceManager.GetString("DRY_WEATHER_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trockenwetterabfluss-Flächen.
        /// </summary>
        public static string DRY_WEATHER_CATCHMENT_ASSISTANT {
            get {
                return ResourceManager.GetString("DRY_WEATHER_CATCHMENT_ASSISTANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to aufgrund der besonderen Aufl√∂sung des 2D-Bereich.
        /// </summary>
        public static string DUE_TO_SPECIAL_RESOLUTION_ZONE {
            get {
                return ResourceManager.GetString("DUE_TO_SPECIAL_RESOLUTION_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es gibt eine Reihe von ID &apos;{0}&apos;in der Schachtknoten Ebene..
        /// </summary>
        public static string DUPLIATE_ID_IN_REFERENCE_POINT_LAYER_TEMPLATE {
            get {
                return ResourceManager.GetString("DUPLIATE_ID_IN_REFERENCE_POINT_LAYER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplikat Feature-Klasse.
        /// </summary>
        public static string DUPLICATE_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("DUPLICATE_FEATURE_CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name dublette gefunden in tabelle.
        /// </summary>
        public static string DUPLICATE_NAME_FOUND_IN_TABLE {
            get {
                return ResourceManager.GetString("DUPLICATE_NAME_FOUND_IN_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doppelte duplikate IDs in der Haltungstabelle gefunden .
        ///Bitte prüfen Sie der Fehler und lösen Sie das Problem.
        ///Bei diesem Vorgang werden alle Ergebnistabellenänderungen verworfen..
        /// </summary>
        public static string DUPLICATED_IDS_IN_PIPE_TABLE {
            get {
                return ResourceManager.GetString("DUPLICATED_IDS_IN_PIPE_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplikate.
        /// </summary>
        public static string DUPLICATES {
            get {
                return ResourceManager.GetString("DUPLICATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DWF Prüfsummen-Fehler !.
        /// </summary>
        public static string DWF_CHECKSUM_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("DWF_CHECKSUM_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekdays (Tag der Woche).
        /// </summary>
        public static string DWF_DAY_OF_WEEK_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("DWF_DAY_OF_WEEK_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Factor (Faktor).
        /// </summary>
        public static string DWF_FACTOR_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("DWF_FACTOR_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seasonal (Monat).
        /// </summary>
        public static string DWF_MONTH_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("DWF_MONTH_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hours (Tagesstunden).
        /// </summary>
        public static string DWF_TIME_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("DWF_TIME_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kanalstrecke.
        /// </summary>
        public static string EDGE_ELEMENT_NAME {
            get {
                return ResourceManager.GetString("EDGE_ELEMENT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bearbeiten Regendatei.
        /// </summary>
        public static string EDITING_RAIN_DATA_OPERATION_NAME {
            get {
                return ResourceManager.GetString("EDITING_RAIN_DATA_OPERATION_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgendenelemente zugewiesenen inaktive Gruppen:.
        /// </summary>
        public static string ELEMENTS_ASSIGNED_TO_INACTIVE_NETWORK_ELEMENTS_GROUP {
            get {
                return ResourceManager.GetString("ELEMENTS_ASSIGNED_TO_INACTIVE_NETWORK_ELEMENTS_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ausschnitt Höhendatenmodell (Oberflächengenerierung).
        /// </summary>
        public static string ELEVATION_DATA_CLIPPER_NAME {
            get {
                return ResourceManager.GetString("ELEVATION_DATA_CLIPPER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei ist leer.
        /// </summary>
        public static string EMPTY_FILE {
            get {
                return ResourceManager.GetString("EMPTY_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Name der Geodatenbank darf nicht leer sein.
        /// </summary>
        public static string EMPTY_GEODATABASE_NAME_IS_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("EMPTY_GEODATABASE_NAME_IS_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entleerung.
        /// </summary>
        public static string EMPTYING_STORAGE {
            get {
                return ResourceManager.GetString("EMPTYING_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Berichtsendezeit ist kleiner als der Berichtsstartzeit..
        /// </summary>
        public static string END_REPORT_BEFORE_BEGIN_REPORT {
            get {
                return ResourceManager.GetString("END_REPORT_BEFORE_BEGIN_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Berichtsendezeit ist kleiner als der Simulationsstarttime..
        /// </summary>
        public static string END_REPORT_BEFORE_SIMULATION_PERIOD {
            get {
                return ResourceManager.GetString("END_REPORT_BEFORE_SIMULATION_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} fehlerhafte Kurven-IDs gefunden.
        ///Eine Korrektur der Kurven-IDs wird empfohlen.
        ///Sollen die Kurven-IDs korrigiert und ein neuer Export durchgeführt werden?.
        /// </summary>
        public static string ERRONEOUS_CURVES_ARE_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("ERRONEOUS_CURVES_ARE_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehler.
        /// </summary>
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gebäude {0} und Gebäude {1} überlappen.
        /// </summary>
        public static string ERROR_BUILDINGS_HAVE_OVERLAPS {
            get {
                return ResourceManager.GetString("ERROR_BUILDINGS_HAVE_OVERLAPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Datensatz wurde nicht in der CAD-Datei gefunden.
        ///Bitte überprüfen Sie, ob die CAD-Datei leer ist und der Datensatz ungültig ist..
        /// </summary>
        public static string ERROR_CAD_DATASET_WAS_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_CAD_DATASET_WAS_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei enthält einige Fehler .
        ///Bitte überprüfen Sie, ob diese Datei gültige Einzugsgebiete enthält..
        /// </summary>
        public static string ERROR_CAD_FILE_DOES_NOT_CONTAIN_CATCHMENTS {
            get {
                return ResourceManager.GetString("ERROR_CAD_FILE_DOES_NOT_CONTAIN_CATCHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Querprofile &apos;{0}&apos; konnten nicht verwendet werden, da sie nicht unterstützt werden..
        /// </summary>
        public static string ERROR_CANNOT_CONVERT_CROSSING_SECTION {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_CONVERT_CROSSING_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei &apos;{0}&apos; existiert nicht.
        /// </summary>
        public static string ERROR_CANNOT_FIND_FILE {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_FIND_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Quell- und Ziel-Feature-Klasse müssen den gleichen Geometrietyp haben. Andernfalls, kann die Daten nicht importiert werden.
        /// </summary>
        public static string ERROR_CANNOT_IMPORT_DIFFERENT_GEOMETRYTYPES {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_IMPORT_DIFFERENT_GEOMETRYTYPES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kann die Datei &apos;{0}&apos; nicht einlesen.
        ///Möglicherweise ist die Datei ungültig..
        /// </summary>
        public static string ERROR_CANNOT_READ_FILE {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_READ_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datei &apos;{0}&apos; kann nicht importiert werden..
        /// </summary>
        public static string ERROR_CANT_IMPORT {
            get {
                return ResourceManager.GetString("ERROR_CANT_IMPORT", resourceCulture);
            }
        }
    }
}
