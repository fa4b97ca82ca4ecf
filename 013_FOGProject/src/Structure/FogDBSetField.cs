using System;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
	#region .class FogDbSetField

	/// <summary>
	/// Класс поля модели данных. Является частью класса <see cref="FogDbSetFieldsBase{T}"/>
	/// </summary>
	[DebuggerDisplay("Internal = {InternalName} ESRI = {ESRIName} Index = {ESRIIndex}")]
	internal class FogDbSetField : IDbSetField
	{
		#region inner data

		/// <summary>Структура поля модели данных.</summary>
		private readonly IDatabaseStructureFieldDefinition m_fieldDescription;

		#endregion

		#region .any

		/// <summary>
		/// Reads the field description and matches the field to the element's table by database
		/// name. If there is no table or no matching column, ESRIIndex stays -1 and the
		/// ESRI-derived values keep their defaults.
		/// </summary>
		public FogDbSetField(IDatabaseStructureFieldDefinition fieldDescription, IDbSetFields fields)
		{
			// Есть структура поля
			m_fieldDescription = fieldDescription;

			// По умолчанию
			StructureFieldType = m_fieldDescription.StructureFieldType;
			ESRIIndex = -1;

			InternalName = m_fieldDescription.InternalName;
			ESRIName = m_fieldDescription.DatabaseName;

			Fields = fields;
			// Compares the internal name with the table's OID field name, case-sensitively. When
			// the element has no table, the OID name is null, so this flag is false.
			IsOIDField = InternalName == fields.OIDFieldName;

			// Пробуем узнать поля от ESRI (вдруг есть????)
			ITable esriTable = Fields.Element.ESRITable;
			if (esriTable is object)
			{
				// FindField returns -1 when the column is missing, and that keeps the field marked
				// as unmatched.
				int esriNameIndex = esriTable.Fields.FindField(ESRIName);
				if (esriNameIndex >= 0)
				{
					ESRIIndex = esriNameIndex;
					IField esriField = esriTable.Fields.Field[esriNameIndex];
					if (esriField is object)
					{
						// Обновим поля класса
						SetupEsriFieldBasedParameters(esriField);
					}
				}
			}
		}

		#endregion

		#region .Private

		/// <summary>Обновляем поля, зависимые от ESRI.</summary>
		private void SetupEsriFieldBasedParameters(IField esriField)
		{
			ESRIFieldType = esriField.Type;
			// Must run after ESRIFieldType is set, because the mapping reads the type just stored.
			SetFieldStructureType(ESRIFieldType, m_fieldDescription.StructureFieldType);
			IsDomain = esriField.Domain is object;
			// A DBNull default is normalized to null, so callers only ever see null for "no
			// default".
			DefaultValue = (esriField.DefaultValue is System.DBNull) ? null : esriField.DefaultValue;
		}

		/// <summary>Определяем тип аттрибута в соответствии с типом ESRI.</summary>
		private void SetFieldStructureType(esriFieldType esriFieldType, StructureFieldType declaredInternalType)
		{
			// ESRI types not listed here leave the value taken from the field description
			// unchanged.
			switch (esriFieldType)
			{
				case esriFieldType.esriFieldTypeBlob:
					StructureFieldType = StructureFieldType.Blob;
					break;
				case esriFieldType.esriFieldTypeDate:
					StructureFieldType = StructureFieldType.Date;
					break;
				case esriFieldType.esriFieldTypeDouble:
					StructureFieldType = StructureFieldType.Double;
					break;
				case esriFieldType.esriFieldTypeInteger:
				case esriFieldType.esriFieldTypeOID:
					StructureFieldType = StructureFieldType.Integer;
					break;
				case esriFieldType.esriFieldTypeSmallInteger:
					// A declared Boolean is kept for small-integer columns; every other declared
					// type becomes Short.
					StructureFieldType = declaredInternalType == StructureFieldType.Boolean ? StructureFieldType.Boolean : StructureFieldType.Short;
					break;
				case esriFieldType.esriFieldTypeString:
					StructureFieldType = StructureFieldType.String;
					break;
			}
		}
		#endregion

		#region .IDbSetFIeld

		/// <summary>Коллекция полей модели данных.</summary>
		public IDbSetFields Fields { get; private set; }

		/// <summary>Имя ESRI-поля.</summary>
		public string ESRIName { get; private set; }

		/// <summary>Полное имя ESRI - поля.</summary>
		public string QualifiedESRIName
		{
			get
			{
				// Returns null when there is no element, or when the workspace cannot qualify
				// column names.
				if (Fields != null && Fields.Element != null)
				{
					IFogDataLayerSet layerSet = Fields.Element;
					if (layerSet.DbContext.Workspace is ISQLSyntax sqlSyntax)
					{
						// Qualifies the column with the element's table name, using the
						// workspace's SQL syntax.
						return sqlSyntax.QualifyColumnName(layerSet.DBName, ESRIName);
					}
				}

				return null;
			}
		}

		/// <summary>Имя ESRI - поля, которое используется в контексте слоя.
		/// Для не пространственных объектов (табличных данных) возможно изменение имен полей.</summary>
		public string ESRILayerFieldName
		{
			get
			{
				if (Fields is null)
				{
					return null;
				}

				// Resolves the name as the layer sees it. The result is null when the element has
				// no feature layer or the layer's class lacks the column.
				return ((IFogLayerFieldsImpl)Fields).GetLayerFieldName(Fields.Element, ESRIName);
			}
		}

		/// <summary>ESRI - индекс поля в слоевом источнике (возможно не существует - в этом случае -1).</summary>
		public int ESRIIndex { get; private set; }

		/// <summary>ESRI - поле модели данных.</summary>
		public IField ESRIField
		{
			get
			{
				// Re-reads the field from the table on every call, using the index found at
				// construction. The field itself is not cached.
				ITable esriTable = Fields.Element.ESRITable;
				if (esriTable is null || ESRIIndex < 0)
				{
					return null;
				}

				return esriTable.Fields.Field[ESRIIndex];
			}
		}

		/// <summary>Домен.</summary>
		public IDomain ESRIDomain
		{
			get { return ESRIField?.Domain; }
		}

		/// <summary>Значение аттрибута по умолчанию.</summary>
		public object DefaultValue { get; private set; }

		/// <summary>Тип поля в модели данных (current)</summary>
		public esriFieldType ESRIFieldType { get; private set; }

		/// <summary>Имя интерфейсного поля.</summary>
		public string InternalName { get; private set; }

		/// <summary> Тип данных поля структуры проекта.</summary>
		public StructureFieldType StructureFieldType { get; private set; }

		/// <summary>Поле служит доменом.</summary>
		public bool IsDomain { get; private set; }

		/// <summary>Поле первичлного ключа.</summary>
		public bool IsOIDField { get; private set; }

		#endregion
	}

	#endregion
}
