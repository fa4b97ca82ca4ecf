using FOG.Interfaces;

namespace FOG.Project.Structure
{
	/// <summary>Абстрактный класс генератора описания структуры.</summary>
	public abstract class FogDatabaseSchemaDefinitionGenerator
	{
		/// <summary>Производит объект - описатель структуры базы данных.</summary>
		public abstract IDatabaseStructureDefinition CreateStructureDefinition();
	}
}
