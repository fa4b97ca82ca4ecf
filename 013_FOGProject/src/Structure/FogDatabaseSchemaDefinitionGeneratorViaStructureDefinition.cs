using System;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
	/// <summary>Генератор описания структуры базы данных, основанный на заранее известной структуре.</summary>
	public class FogDatabaseSchemaDefinitionGeneratorViaStructureDefinition : FogDatabaseSchemaDefinitionGenerator
	{
		/// <summary>Создает экземпляр класса <see cref="FogDatabaseSchemaDefinitionGeneratorViaStructureDefinition"/>.</summary>
		public FogDatabaseSchemaDefinitionGeneratorViaStructureDefinition(IDatabaseStructureDefinition databaseStructureDefinition)
		{
			// The description is fixed at construction and cannot be null.
			StructureDefinition = databaseStructureDefinition ?? throw new ArgumentNullException(nameof(databaseStructureDefinition));
		}

		/// <summary>Описание структуры базы данных.</summary>
		public IDatabaseStructureDefinition StructureDefinition { get; }

		/// <summary>Производит объект - описатель структуры базы данных.</summary>
		public override IDatabaseStructureDefinition CreateStructureDefinition()
		{
			// Ссылка неизменяемая на экземпляр структуры.
			return StructureDefinition;
		}
	}
}
