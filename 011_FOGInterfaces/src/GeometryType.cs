/*
 * Geometry kinds in which every member has the same explicit name for data contract and XML
 * serialization. A C# member can be renamed without changing the serialized text, but its two
 * attribute values must stay equal.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FOG.Interfaces {
	[DataContract(Name = "GeometryType", Namespace = StructureConstants.APPLICATION_XML_NAMESPACE)]
	public enum GeometryType {
		/// <summary>
		/// None is zero, the default for a geometry type field that was never set.
		/// </summary>
		[XmlEnum(Name = "None")]
		[EnumMember(Value = "None")]
		None = 0,

		[XmlEnum(Name = "Point")]
		[EnumMember(Value = "Point")]
		Point = 1,

		[XmlEnum(Name = "Multipoint")]
		[EnumMember(Value = "Multipoint")]
		Multipoint = 2,

		[XmlEnum(Name = "Polyline")]
		[EnumMember(Value = "Polyline")]
		Polyline = 3,

		[XmlEnum(Name = "Polygon")]
		[EnumMember(Value = "Polygon")]
		Polygon = 4
	}
}
