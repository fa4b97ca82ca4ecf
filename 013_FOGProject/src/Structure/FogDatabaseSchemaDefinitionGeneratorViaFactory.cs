using System;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
	/// <summary>Фактори-кладовая генератора описания структуры.</summary>
	public class FogDatabaseSchemaDefinitionGeneratorViaFactory : FogDatabaseSchemaDefinitionGenerator
	{
		/// <summary>Создает экземпляр класса <see cref="FogDatabaseSchemaDefinitionGeneratorViaFactory"/>.</summary>
		public FogDatabaseSchemaDefinitionGeneratorViaFactory(FogStructureFactory factory)
		{
			// A factory is required. Every call asks it afresh, so the description can change
			// between calls.
			Factory = factory ?? throw new ArgumentNullException(nameof(factory));
		}

		/// <summary>Фабрика, из которой берется описание структуры базы данных.</summary>
		public FogStructureFactory Factory { get; }

		/// <summary>Производит объект - описатель структуры базы данных.</summary>
		public override IDatabaseStructureDefinition CreateStructureDefinition()
		{
			// Ссылка обновляется согласно актуальности.
			return Factory.CreateStuctureDescription();
		}
	}
}
