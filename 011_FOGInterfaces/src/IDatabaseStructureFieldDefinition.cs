namespace FOG.Interfaces {
	public interface IDatabaseStructureFieldDefinition {
		/// <summary>
		/// Plattformunabhängiger Name
		/// </summary>
		string InternalName { get; }

		/// <summary>
		/// Ziel DatenbankName
		/// </summary>
		string DatabaseName { get; }


		StructureFieldType StructureFieldType { get; }

		string Domain { get; }


		string Alias { get; }

		string DefaultValue { get; }

		short Length { get; }
	}
}
