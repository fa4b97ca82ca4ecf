using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Evdania.Basestructures.Enums;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Evdania.Business.Framework
{
	/// <summary>
	/// The in-memory model of one system: every entity of the model, in creation order, and the
	/// model database it was loaded from or is saved to. The model database is a data set file with
	/// one table per entity class (named after the class's full name) and one column per value of
	/// the class (a geometry as its well-known text), and the program table PROGINFO.
	/// </summary>
	public class EvdaniaSystem : IDisposable
	{
		/// <summary>Layout version of the model databases this system writes.</summary>
		public static int InfoModellDBVersion = 7;

		private readonly List<BusinessEntity> entities = new List<BusinessEntity>();

		private readonly EvdaniaValidator validator = new EvdaniaValidator();

		private string modelDatabase;

		public EvdaniaSystem()
		{
			DoValidation = true;
			SetReferences = true;
			DoRenameCheck = true;
		}

		public bool DoValidation { get; set; }

		public bool SetReferences { get; set; }

		public bool DoRenameCheck { get; set; }

		public string Projektbezeichnung { get; set; }

		public bool ModelDatabaseLoaded
		{
			get { return modelDatabase != null; }
		}

		/// <summary>True between NotifyImportStartet and NotifyImportBeendet.</summary>
		public bool ImportRunning { get; private set; }

		public EvdaniaValidator Validator
		{
			get { return validator; }
		}

		/// <summary>Creates an entity of the given kind and adds it to the model.</summary>
		public T CreateEntity<T>() where T : BusinessEntity
		{
			T entity = Activator.CreateInstance<T>();
			Add(entity);
			return entity;
		}

		/// <summary>Adds an entity (e.g. one cloned from another model) to this model.</summary>
		public void Add(BusinessEntity entity)
		{
			if (entity == null || entities.Contains(entity))
			{
				return;
			}
			entities.Add(entity);
			OnEntityAdded(entity);
		}

		/// <summary>Called for each entity that joins the model.</summary>
		protected virtual void OnEntityAdded(BusinessEntity entity)
		{
		}

		public void Delete(IBusinessEntity entity)
		{
			BusinessEntity businessEntity = entity as BusinessEntity;
			if (businessEntity != null)
			{
				entities.Remove(businessEntity);
			}
		}

		/// <summary>Removes every entity of the kind the condition holds for.</summary>
		public int DeleteAll<T>(Func<T, bool> condition) where T : BusinessEntity
		{
			List<T> doomed = GetList(condition);
			foreach (T entity in doomed)
			{
				entities.Remove(entity);
			}
			return doomed.Count;
		}

		/// <summary>All entities of the given kind (and its subkinds), in creation order.</summary>
		public List<T> GetList<T>() where T : BusinessEntity
		{
			return entities.OfType<T>().ToList();
		}

		public List<T> GetList<T>(Func<T, bool> condition) where T : BusinessEntity
		{
			return entities.OfType<T>().Where(condition).ToList();
		}

		/// <summary>All entities whose class has the given simple name.</summary>
		public List<IBusinessEntity> GetList(string className)
		{
			return entities.Where(e => e.GetType().Name == className).OfType<IBusinessEntity>().ToList();
		}

		public List<T> GetEnum<T>() where T : BusinessEntity
		{
			return GetList<T>();
		}

		public List<T> GetEnum<T>(Func<T, bool> condition) where T : BusinessEntity
		{
			return GetList(condition);
		}

		public EvdaniaBindingList<T> GetBindingList<T>() where T : BusinessEntity
		{
			return new EvdaniaBindingList<T>(GetList<T>());
		}

		/// <summary>The first entity of the kind with the name; null when there is none.</summary>
		public T GetByName<T>(string name, bool ignoreCase = false) where T : BusinessEntity
		{
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			return entities.OfType<T>().FirstOrDefault(e => string.Equals(e.Name, name, comparison));
		}

		/// <summary>Resolves the references between the entities; the model classes add what they refer to.</summary>
		public virtual void CheckAllReferences()
		{
		}

		/// <summary>Runs the validation of every entity into the Validator.</summary>
		public virtual void ValidateAll()
		{
			validator.Clear();
			var names = new HashSet<string>();
			foreach (BusinessEntity entity in entities)
			{
				if (string.IsNullOrEmpty(entity.Name))
				{
					validator.Add(new ValidationResult(entity.GetType().Name, entity.Name, "Name", "Der Name fehlt.", ValidationType.Error));
				}
				else if (!names.Add(entity.GetType().Name + "\u0001" + entity.Name))
				{
					validator.Add(new ValidationResult(entity.GetType().Name, entity.Name, "Name", "Der Name ist nicht eindeutig.", ValidationType.Error));
				}
			}
		}

		public void SetAllAccepted()
		{
			validator.Clear();
		}

		public void NotifyImportStartet()
		{
			ImportRunning = true;
		}

		public void NotifyImportBeendet(bool aborted)
		{
			ImportRunning = false;
		}

		/// <summary>Starts a new model database at the path and writes the entities the model holds into it.</summary>
		public void NewModelDatabase(string path, string template)
		{
			modelDatabase = path;
			SaveModelDatabase();
		}

		/// <summary>Writes every entity into the model database.</summary>
		public void SaveModelDatabase()
		{
			if (modelDatabase == null)
			{
				throw new InvalidOperationException("Es ist keine Modelldatenbank geöffnet.");
			}
			DataSet data = new DataSet("Modelldatenbank");
			data.Locale = CultureInfo.InvariantCulture;
			DataTable info = data.Tables.Add("PROGINFO");
			info.Columns.Add("PROGRAMM", typeof(string));
			info.Columns.Add("VERSION", typeof(string));
			info.Columns.Add("DBVERSION", typeof(int));
			info.Rows.Add(Projektbezeichnung ?? string.Empty, "7", InfoModellDBVersion);
			foreach (BusinessEntity entity in entities)
			{
				Type type = entity.GetType();
				DataTable table = data.Tables[type.FullName];
				if (table == null)
				{
					table = data.Tables.Add(type.FullName);
					foreach (PropertyInfo property in StoredProperties(type))
					{
						table.Columns.Add(property.Name, StoredType(property.PropertyType));
					}
				}
				DataRow row = table.NewRow();
				foreach (PropertyInfo property in StoredProperties(type))
				{
					object value = property.GetValue(entity, null);
					row[property.Name] = value == null ? DBNull.Value : ToStored(value);
				}
				table.Rows.Add(row);
			}
			data.WriteXml(modelDatabase, XmlWriteMode.WriteSchema);
		}

		/// <summary>Reads the entities of a model database written by SaveModelDatabase into this model.</summary>
		public void LoadModelDatabase(string path)
		{
			DataSet data = new DataSet();
			data.Locale = CultureInfo.InvariantCulture;
			data.ReadXml(path, XmlReadMode.ReadSchema);
			foreach (DataTable table in data.Tables)
			{
				Type type = FindType(table.TableName);
				if (type == null || !typeof(BusinessEntity).IsAssignableFrom(type) || type.IsAbstract)
				{
					continue;
				}
				foreach (DataRow row in table.Rows)
				{
					BusinessEntity entity = (BusinessEntity)Activator.CreateInstance(type);
					foreach (PropertyInfo property in StoredProperties(type))
					{
						if (table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
						{
							property.SetValue(entity, FromStored(row[property.Name], property.PropertyType), null);
						}
					}
					Add(entity);
				}
			}
			modelDatabase = path;
			if (SetReferences)
			{
				CheckAllReferences();
			}
		}

		public void Close()
		{
			modelDatabase = null;
		}

		public void Dispose()
		{
			entities.Clear();
			modelDatabase = null;
		}

		private static IEnumerable<PropertyInfo> StoredProperties(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsStored(p.PropertyType));
		}

		private static bool IsStored(Type type)
		{
			Type inner = Nullable.GetUnderlyingType(type) ?? type;
			return inner.IsPrimitive || inner.IsEnum || inner == typeof(string) || inner == typeof(decimal)
				|| inner == typeof(DateTime) || inner == typeof(TimeSpan) || typeof(Geometry).IsAssignableFrom(inner);
		}

		private static Type StoredType(Type type)
		{
			Type inner = Nullable.GetUnderlyingType(type) ?? type;
			if (inner.IsEnum)
			{
				return typeof(int);
			}
			if (inner == typeof(TimeSpan))
			{
				return typeof(long);
			}
			if (typeof(Geometry).IsAssignableFrom(inner))
			{
				return typeof(string);
			}
			return inner;
		}

		private static object ToStored(object value)
		{
			if (value is Enum)
			{
				return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
			if (value is TimeSpan)
			{
				return ((TimeSpan)value).Ticks;
			}
			if (value is Geometry)
			{
				return ((Geometry)value).AsText();
			}
			return value;
		}

		private static object FromStored(object value, Type type)
		{
			Type inner = Nullable.GetUnderlyingType(type) ?? type;
			if (inner.IsEnum)
			{
				return Enum.ToObject(inner, Convert.ToInt32(value, CultureInfo.InvariantCulture));
			}
			if (inner == typeof(TimeSpan))
			{
				return TimeSpan.FromTicks(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			if (typeof(Geometry).IsAssignableFrom(inner))
			{
				return new WKTReader().Read((string)value);
			}
			return Convert.ChangeType(value, inner, CultureInfo.InvariantCulture);
		}

		private static Type FindType(string fullName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(fullName, false);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}
	}
}
