namespace FOG.Interfaces {
	public interface IDatabaseStructureElementDefinition {
		/// <summary>
		/// Plattformunabhängiger Name
		/// </summary>
		string InternalName { get; }

		/// <summary>
		/// Ziel DatenbankName
		/// </summary>
		string DatabaseName { get; }


		GeometryType GeometryType { get; }

		ISpatialReferenceDescription CustomSpatialReference { get; }

		IDatabaseStructureFieldSetDefinition Fields { get; }
	}
}
