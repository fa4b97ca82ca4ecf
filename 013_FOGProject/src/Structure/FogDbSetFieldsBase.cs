using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
	#region .class FogDbSetFieldsBase

	/// <summary>Базовый класс коллекции полей модели данных.</summary>
	/// <typeparam name="T">Тип поля модели данных (требует расширения).</typeparam>
	[DebuggerStepThrough]
	[DebuggerDisplay("Count: {m_fields.Count}")]
	internal abstract class FogDbSetFieldsBase<T> : IDbSetFields<T>, IFogLayerFieldsImpl
		where T : class, IDbSetField
	{
		#region inner data

		/// <summary>Коллекция полей.</summary>
		private readonly List<T> m_fields = new List<T>();

		/// <summary>Реестр полей по имени поля модели данных.</summary>
		private readonly Dictionary<string, T> m_fieldsByName = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>Реестр полей по индексу поля ESRI.</summary>
		private readonly Dictionary<int, T> m_fieldsByIndex = new Dictionary<int, T>();

		/// <summary>Реестр полей по индексу поля ESRI.</summary>
		private readonly Dictionary<int, T> m_fieldsByEsriIndex = new Dictionary<int, T>();

		#endregion

		/// <summary>Создание поля.</summary>
		protected abstract T CreateField(IDatabaseStructureFieldDefinition fieldDescription);

		/// <summary>Создает экземпляр класса <see cref="FogDbSetFieldsBase{T}"/>.</summary>
		protected FogDbSetFieldsBase(IFogDataLayerSet element, IDatabaseStructureFieldSetDefinition fieldsDescription)
		{
			if (element is null)
			{
				throw new ArgumentNullException(nameof(element));
			}

			if (fieldsDescription is null)
			{
				throw new ArgumentNullException(nameof(fieldsDescription));
			}

			Element = element;
			// The face-ID name starts equal to the ID field name. Derived classes may reassign it
			// through the protected setter.
			FaceIDFieldName = IDFieldName = fieldsDescription.IdFieldInternalName;
			IdFieldNames = fieldsDescription.IdFieldInternalNames.ToArray();

			foreach (IDatabaseStructureFieldDefinition fieldDescription in fieldsDescription.Fields)
			{
				T dbField = CreateField(fieldDescription);
				// Fields without a matching column (index -1) are left out of the ESRI-index
				// registry. If two fields share an index, the later one wins here.
				if (dbField.ESRIIndex >= 0)
				{
					m_fieldsByEsriIndex[dbField.ESRIIndex] = dbField;
				}

				m_fields.Add(dbField);
			}

			// Registration runs only after every field is created and listed. For duplicate names
			// or indexes, the first field in description order wins.
			foreach (T dbField in m_fields)
			{
				RegisterFieldInRegistries(dbField);
			}
		}

		#region .Private

		/// <summary>Связываем поле в реестрах.</summary>
		private void RegisterFieldInRegistries(T field)
		{
			if (!m_fieldsByName.ContainsKey(field.InternalName))
			{
				m_fieldsByName.Add(field.InternalName, field);
			}

			// Unmatched fields all carry index -1, so the first of them is the one stored under
			// key -1.
			if (!m_fieldsByIndex.ContainsKey(field.ESRIIndex))
			{
				m_fieldsByIndex.Add(field.ESRIIndex, field);
			}
		}

		#endregion

		#region .IDbSetFields

		/// <summary>Источник данных.</summary>
		public IFogDataLayerSet Element { get; }

		/// <summary>Поиск поля по имени поля структуры проекта.</summary>
		/// <param name="fogName">Имя интерфейсного поля.</param>
		public T this[string fogName]
		{
			get
			{
				T field = null;
				// Null or empty names return null without touching the registry, which is
				// case-insensitive.
				if (!string.IsNullOrEmpty(fogName))
				{
					m_fieldsByName.TryGetValue(fogName, out field);
				}

				return field;
			}
		}

		IDbSetField IDbSetFields.this[int esriIndex]
		{
			get { return this[esriIndex]; }
		}

		IDbSetField IDbSetFields.this[string fogName]
		{
			get { return this[fogName]; }
		}

		/// <summary>Поиск поля по индексу от esri.</summary>
		/// <param name="esriIndex">ESRI - индекс поля.</param>
		public T this[int esriIndex]
		{
			get
			{
				// Uses the first-wins registry, so this lookup can differ from
				// FindFieldByEsriIndex when indexes repeat. It also holds key -1.
				m_fieldsByIndex.TryGetValue(esriIndex, out T field);
				return field;
			}
		}

		/// <summary>Проверяем наличие поля в описании коллекции.</summary>
		/// <param name="fogName">Имя поля структуры проекта.</param>
		public bool IsExist(string fogName)
		{
			return !string.IsNullOrEmpty(fogName)
				   && m_fieldsByName.ContainsKey(fogName);
		}

		/// <summary>Получение описания поля по его ESRI - индексу.</summary>
		/// <param name="esriFieldIndex">ESRI - индекс поля.</param>
		public T FindFieldByEsriIndex(int esriFieldIndex)
		{
			// Uses the last-wins registry, which never holds -1.
			m_fieldsByEsriIndex.TryGetValue(esriFieldIndex, out T field);
			return field;
		}

		/// <summary>Поиск ESRI - индекса поля (-1, если не найден).</summary>
		/// <param name="fogName">Имя поля структуры проекта.</param>
		public int FindESRIIndex(string fogName)
		{
			IDbSetField field = this[fogName];
			return field?.ESRIIndex ?? -1;
		}

		/// <summary>Поиск имени поля базы данных.</summary>
		/// <param name="fogName">Имя поля структуры проекта.</param>
		public string FindESRIName(string fogName)
		{
			IDbSetField field = this[fogName];
			return field?.ESRIName;
		}

		/// <summary>Получение квалифицированного имени ESRI - поля.</summary>
		/// <param name="fogName">Имя поля структуры проекта.</param>
		public string GetQualifiedESRIName(string fogName)
		{
			IDbSetField field = this[fogName];
			return field?.QualifiedESRIName;
		}

		/// <summary>Получение квалифицированного имени ESRI - поля.</summary>
		/// <param name="esriIndex">ESRI - индекс поля.</param>
		public string GetQualifiedESRIName(int esriIndex)
		{
			IDbSetField field = this[esriIndex];
			return field?.QualifiedESRIName;
		}

		/// <summary>Поиск имени поля слоя в контексте слоя, связанного с полем структуры проекта.</summary>
		/// <param name="fogName">Имя поля структуры проекта.</param>
		public string FindESRILayerFieldName(string fogName)
		{
			IDbSetField field = this[fogName];
			return field?.ESRILayerFieldName;
		}

		/// <summary>Поиск имени поля слоя в контексте слоя, связанного с полем структуры проекта.</summary>
		/// <param name="esriIndex">Индекс поля в слое.</param>
		public string FindESRILayerFieldName(int esriIndex)
		{
			IDbSetField field = this[esriIndex];
			return field?.ESRILayerFieldName;
		}

		IDbSetField IDbSetFields.FindFieldByEsriIndex(int esriFieldIndex)
		{
			return FindFieldByEsriIndex(esriFieldIndex);
		}

		/// <summary>Поиск поля ESRI по имени поля структуры модели данных.</summary>
		/// <param name="fogName">Имя поля структуры модели данных.</param>
		public IField FindESRIField(string fogName)
		{
			IDbSetField field = this[fogName];
			return field?.ESRIField;
		}

		/// <summary>Имя FOG - поля, уникально идентифицирующего объект.</summary>
		public string IDFieldName { get; }

		/// <summary>Имена входящих в первичный ключ полей.</summary>
		public string[] IdFieldNames { get; }

		/// <summary>Имя входящего в уникальный идентификатор поля, уникального в пределах входящего в сопоставление объекта.</summary>
		public string FaceIDFieldName { get; protected set; }

		/// <summary>Поле, уникальное в пределах входящего в сопоставление объекта.</summary>
		public T FaceIDField
		{
			get { return this[FaceIDFieldName]; }
		}

		/// <summary>Имя ObjectID поля.</summary>
		public string OIDFieldName
		{
			// Null when the element has no table. The qualified and layer names derived from it
			// are then null too.
			get { return Element.ESRITable?.OIDFieldName; }
		}

		/// <summary>Квалифицированное имя OID - поля.</summary>
		public string QualifiedOIDFieldName
		{
			get { return GetQualifiedDatabaseFieldName(Element, OIDFieldName); }
		}

		/// <summary>Имя OID - поля в слое.</summary>
		public string LayerOIDFieldName
		{
			get { return ((IFogLayerFieldsImpl)this).GetLayerFieldName(Element, OIDFieldName); }
		}

		/// <summary>Имя Shape поля.</summary>
		public string ShapeFieldName
		{
			get
			{
				// Non-spatial tables have no shape, length or area fields, so these properties
				// return null for them.
				if (!Element.IsFeatureClass)
				{
					return null;
				}

				IFeatureClass fClass = Element.ESRIFeatureClass;
				return fClass.ShapeFieldName;
			}
		}

		/// <summary>Квалифицированное имя Shape - поля.</summary>
		public string QualifiedShapeFieldName
		{
			get { return GetQualifiedDatabaseFieldName(Element, ShapeFieldName); }
		}

		/// <summary>Имя Shape - поля в слое.</summary>
		public string LayerShapeFieldName
		{
			get { return ((IFogLayerFieldsImpl)this).GetLayerFieldName(Element, ShapeFieldName); }
		}

		/// <summary>Имя поля Length -</summary>
		public string LengthFieldName
		{
			get
			{
				if (!Element.IsFeatureClass)
				{
					return null;
				}

				IFeatureClass fClass = Element.ESRIFeatureClass;
				// Some feature classes have no length or area field, and then this is null.
				return fClass.LengthField?.Name;
			}
		}

		/// <summary>Имя поля Area -</summary>
		public string AreaFieldName
		{
			get
			{
				if (!Element.IsFeatureClass)
				{
					return null;
				}

				IFeatureClass fClass = Element.ESRIFeatureClass;
				return fClass.AreaField?.Name;
			}
		}

		/// <summary>Поле IDField класса модели данных.</summary>
		public T IDField
		{
			get { return this[IDFieldName]; }
		}

		/// <summary>Поля по IdFieldNames</summary>
		public T[] GetIdFields()
		{
			// Names with no registered field give null entries, so the array length always equals
			// IdFieldNames.Length.
			return IdFieldNames.Select(name => this[name]).ToArray();
		}
		#endregion

		#region .Implementation

		public IEnumerator<IDbSetField> GetEnumerator()
		{
			return ((IEnumerable<IDbSetField>)m_fields).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_fields.GetEnumerator();
		}
		#endregion
		#region .IFogLayerFieldsImpl

		string IFogLayerFieldsImpl.GetLayerFieldName(IFogDataLayerSet element, string fieldName)
		{
			return GetLayerFieldName(element, fieldName);
		}

		/// <summary>Получение квалифицированного имени поля в контексте слоя.
		/// Для не пространственных данных (табличных) имена полей слоев могут отличаться от имен полей базы данных.</summary>
		/// <param name="element">Источник данных.</param>
		/// <param name="fieldName">Имя поля ESRI.</param>
		private static string GetLayerFieldName(IFogDataLayerSet element, string fieldName)
		{
			if (element is null || fieldName is null)
			{
				return null;
			}

			if (!element.IsFeatureLayer)
			{
				return null;
			}

			IFeatureLayer layer = element.ESRIFeatureLayer;
			if (layer is null)
			{
				return null;
			}

			IGeoFeatureLayer geoLayer = layer as IGeoFeatureLayer;
			IFeatureClass testFClass = null;
			string tgtFieldName = fieldName;

			// A display class that differs from the layer's own class means a join is in effect.
			// Joined columns are looked up by their table-qualified name.
			if (geoLayer is object && layer.FeatureClass != geoLayer.DisplayFeatureClass)
			{
				// Invalid layers leave testFClass null, which gives the null result below.
				if (geoLayer.Valid)
				{
					// Это для связанных таблиц.
					if (element.DbContext.Workspace is ISQLSyntax sqlSyntax)
					{
						tgtFieldName = sqlSyntax.QualifyColumnName(element.DBName, fieldName);
						testFClass = geoLayer.DisplayFeatureClass;
					}
				}
			}
			else
			{
				if (layer.Valid)
				{
					testFClass = layer.FeatureClass;
				}
			}
			
			// The name is returned only when the class actually shown by the layer contains that
			// column.
			int fieldIndex = testFClass?.Fields.FindField(tgtFieldName) ?? -1;
			if (fieldIndex <= -1)
			{
				return null;
			}

			return tgtFieldName;
		}

		/// <summary>Получение квалифицированного имени поля базы данных.</summary>
		/// <param name="element">Источник данных.</param>
		/// <param name="fieldName">Имя поля ESRI.</param>
		private static string GetQualifiedDatabaseFieldName(IFogDataLayerSet element, string fieldName)
		{
			// Null when the workspace has no SQL syntax or the field name is null.
			if (element?.DbContext.Workspace is ISQLSyntax sqlSyntax)
			{
				if (fieldName is null)
				{
					return null;
				}

				return sqlSyntax.QualifyColumnName(element.DBName, fieldName);
			}

			return null;
		}
		#endregion
	}

	#endregion
}
