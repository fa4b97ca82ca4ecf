/*
 * Names object classes in an enum whose members carry XmlEnum and EnumMember texts equal to their
 * names, so XmlSerializer and DataContractSerializer write a class by name rather than by number.
 * The primary classes are numbered 0 to 27 without gaps. The remaining members are aliases that
 * reuse a primary member's number and carry XmlIgnore and no EnumMember, so they declare no
 * serialized text of their own.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Типы объектов сохраняемых в контентной БД вычисллений. Используется при сохранении Site/Catchment-объектов
    /// Имя записи в поле "ObjectType" таблицы "ModelData" для контентной БД вычислений
    /// которые описывают принадлежность данной записи к тому или иному типу объекта.
    /// Если это все-таки контент, а не syntrans, моделируемый объект.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example", Name = "ObjectClassType")]
    public enum ObjectClassType
    {
        /// <summary>
        /// Unknown is zero, so an ObjectClassType field that was never assigned reads as Unknown.
        /// </summary>
        [XmlEnum(Name = "Unknown")]
        [EnumMember(Value = "Unknown")]
        Unknown = 0,

        [XmlEnum(Name = "CrossSection")]
        [EnumMember(Value = "CrossSection")]
        CrossSection = 1,

        [XmlEnum(Name="TabularData")]
        [EnumMember(Value = "TabularData")]
        TabularData = 2,

        [XmlEnum(Name = "TimeSeries")]
        [EnumMember(Value = "TimeSeries")]
        TimeSeries = 3,

        /// <summary>
        /// Link and HierarchicalObjectClass hold this same number 4, so at runtime they compare
        /// equal to Structure and cannot be told apart from it; a serialized value comes out under
        /// the Structure text.
        /// </summary>
        [XmlEnum(Name = "Structure")]
        [EnumMember(Value = "Structure")]
        Structure = 4,

        [XmlEnum(Name = "Catchment")]
        [EnumMember(Value = "Catchment")]
        Catchment = 5,

        /// <summary>
        /// Zone and File both hold 6, so they compare equal to Site and are serialized under the
        /// Site text.
        /// </summary>
        [XmlEnum(Name = "Site")]
        [EnumMember(Value = "Site")]
        Site = 6,

        [XmlEnum(Name = "Simulation")]
        [EnumMember(Value = "Simulation")]
        Simulation = 7,

        [XmlEnum(Name = "Parameter")]
        [EnumMember(Value = "Parameter")]
        Parameter = 8,

        [XmlEnum(Name = "Auxiliary")]
        [EnumMember(Value = "Auxiliary")]
        Auxiliary = 9,

        // Link and HierarchicalObjectClass are other names of Structure, Zone and File of Site.
        [XmlIgnore]
        Link = Structure,
        [XmlIgnore]
        HierarchicalObjectClass = Structure,
        [XmlIgnore]
        Zone = Site,
        [XmlIgnore]
        File = Site,

        // Other classes the callers name; fogLine is another name of Line.
        [XmlEnum(Name = "Configuration")]
        [EnumMember(Value = "Configuration")]
        Configuration = 10,
        /// <summary>
        /// Numbers continue from Auxiliary at 9 without gaps up to Aggregation at 27.
        /// </summary>
        [XmlEnum(Name = "ControlParameter")]
        [EnumMember(Value = "ControlParameter")]
        ControlParameter = 11,
        [XmlEnum(Name = "Scenario")]
        [EnumMember(Value = "Scenario")]
        Scenario = 12,
        /// <summary>
        /// fogLine below also equals 13, so a value set through either name is written under the
        /// Line text.
        /// </summary>
        [XmlEnum(Name = "Line")]
        [EnumMember(Value = "Line")]
        Line = 13,
        [XmlEnum(Name = "Point")]
        [EnumMember(Value = "Point")]
        Point = 14,
        [XmlEnum(Name = "PointView3D")]
        [EnumMember(Value = "PointView3D")]
        PointView3D = 15,
        [XmlEnum(Name = "PolygonView3D")]
        [EnumMember(Value = "PolygonView3D")]
        PolygonView3D = 16,
        [XmlEnum(Name = "Profile")]
        [EnumMember(Value = "Profile")]
        Profile = 17,
        [XmlEnum(Name = "TableClass")]
        [EnumMember(Value = "TableClass")]
        TableClass = 18,
        [XmlEnum(Name = "FallingFlow")]
        [EnumMember(Value = "FallingFlow")]
        FallingFlow = 19,
        [XmlEnum(Name = "FallingElement")]
        [EnumMember(Value = "FallingElement")]
        FallingElement = 20,
        [XmlEnum(Name = "SimpleFallingElement")]
        [EnumMember(Value = "SimpleFallingElement")]
        SimpleFallingElement = 21,
        [XmlEnum(Name = "EndPointFeatureLayer")]
        [EnumMember(Value = "EndPointFeatureLayer")]
        EndPointFeatureLayer = 22,
        [XmlEnum(Name = "Manholes")]
        [EnumMember(Value = "Manholes")]
        Manholes = 23,
        [XmlEnum(Name = "Support")]
        [EnumMember(Value = "Support")]
        Support = 24,
        [XmlEnum(Name = "Basin")]
        [EnumMember(Value = "Basin")]
        Basin = 25,
        [XmlEnum(Name = "Measured")]
        [EnumMember(Value = "Measured")]
        Measured = 26,
        /// <summary>
        /// 27 is the highest number in use; a new member that reused any existing number would
        /// become another name for that member rather than a class of its own.
        /// </summary>
        [XmlEnum(Name = "Aggregation")]
        [EnumMember(Value = "Aggregation")]
        Aggregation = 27,
        [XmlIgnore]
        fogLine = Line
    }
}
