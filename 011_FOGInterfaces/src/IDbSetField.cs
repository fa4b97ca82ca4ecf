/*
 * One database field seen two ways: as ESRI has it (name, qualified and layer name, index, field
 * object, domain, type) and as the program has it (internal name, structure type), plus its
 * default value and domain and object-id flags.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces {
	public interface IDbSetField {
		IDbSetFields Fields { get; }

		string ESRIName { get; }

		string QualifiedESRIName { get; }

		string ESRILayerFieldName { get; }

		int ESRIIndex { get; }

		IField ESRIField { get; }

		IDomain ESRIDomain { get; }

		object DefaultValue { get; }


		esriFieldType ESRIFieldType { get; }

		string InternalName { get; }

		StructureFieldType StructureFieldType { get; }

		bool IsDomain { get; }

		bool IsOIDField { get; }
	}
}
