using System;

namespace FOG.Project.Structure
{
	/// <summary>Описание к<see cref="FogDbContextDefinition"/> </summary>
	public class FogDbContextDefinition
	{
		/// <summary>Создает экземпляр класса <see cref="FogDbContextDefinition"/>.</summary>
		public FogDbContextDefinition()
		{
			// По умолчанию не выбран.
			SpatialReferenceId = -1;
		}

		/// <summary>Путь к базе данных.</summary>
		public string Path { get; set; }

		/// <summary>Описатель структуры базы данных.</summary>
		public FogDatabaseSchemaDefinitionGenerator SchemaDefinitionGenerator { get; set; }

		/// <summary>Актуальная система координат базы данных.</summary>
		public int SpatialReferenceId { get; set; }

		/// <summary>Валидация состояния структуры.</summary>
		public void Validate()
		{
			if (string.IsNullOrEmpty(Path))
			{
				throw new InvalidOperationException("Path is not specified");
			}

			if (SchemaDefinitionGenerator is null)
			{
				throw new InvalidOperationException("SchemaDefinition is not specified");
			}

			if (SpatialReferenceId < 0)
			{
				throw new InvalidOperationException("SpatialReferenceId is not specified");
			}
		}
	}
}
