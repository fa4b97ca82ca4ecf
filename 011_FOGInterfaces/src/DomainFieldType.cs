/*
 * Data contract enum for domain field kinds with short backing values 0 to 2, serialized under the
 * application namespace by the names Short, Integer and Coded.
 */
using System.Runtime.Serialization;

namespace FOG.Interfaces {
	[DataContract(Name = "DomainFieldType", Namespace = StructureConstants.APPLICATION_XML_NAMESPACE)]
	public enum DomainFieldType : short {
		[EnumMember(Value = "Short")]
		Short = 0,

		[EnumMember(Value = "Integer")]
		Integer = 1,

		// A value of its own.
		[EnumMember(Value = "Coded")]
		Coded = 2
	}
}
