using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// Helper class for work to types representing. 
	/// Class has no its own table in geodatabase, its data may be stored in specified database tables
	/// </summary>
	public class FOGBaseSpecificObjectType : IFOGSpecificObjectType
	{
		#region Constructors

		/// <summary>
		/// default constructor
		/// </summary>
		public FOGBaseSpecificObjectType()
		{
			// Default is virtual, so a derived override is already used here, before the derived
			// constructor body runs.
			m_id = Default;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="id">code of type</param>
		public FOGBaseSpecificObjectType(short id)
		{
			m_id = id;
		}

		public FOGBaseSpecificObjectType(string name)
		{
			// This runs inside the base constructor, so m_types must already be set by a field
			// initializer in the derived class; if it is still null, the lookup throws
			// NullReferenceException.
			Name = name;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Default code of object state. 
		/// </summary>
		/// <remarks>
		/// By default function returns -1 as code of specified object.
		/// Override this function in all needed classes.
		/// </remarks>
		public virtual short Default { get { return -1; } }

		/// <summary>Code of object state</summary>
		public short ID
		{
			get
			{
				return m_id;
			}
			set
			{
				// Any code is accepted without checking it against m_types; an unknown code only
				// fails later, in the getters.
				if (m_id != value)
				{
					m_id = value;
				}
			}
		}

		/// <summary>
		/// The name of type of specified object.<br></br>
		/// Gets the name of the known type whose code is equal to the current code.<br></br>
		/// Setting the name sets the code of the type with that name, or the default code if no such type is known.
		/// </summary>
		public string Name
		{
		  get
		  {
			// The indexer throws KeyNotFoundException when m_id is not a registered code,
			// including the -1 Default unless a type with code -1 was added.
			return m_types[m_id].Name;
		  }
		  set
		  {
				m_id = GetIDByName(value);
		  }
		}

		/// <summary>
		/// The number of properties which defines column "Additional characteristics" of specified object type.
		/// </summary>
		public int Count4Type
		{
			get
			{
				return m_types[m_id].Count4Type;
			}
		}

		/// <summary>
		/// The names of properties which define column "Additional characteristics" of specified object type.
		/// </summary>
		public string[] Names4Type
		{
			get
			{
				return m_types[m_id].Names4Type;
			}
		}

		/// <summary>
		/// The measure units of properties which define column "Additional characteristics" of specified object type.
		/// </summary>
		public string[] Units4Type
		{
			get
			{
				return m_types[m_id].Units4Type;
			}
		}

		/// <summary>
		/// The values which denote read-only or editable state of properties which define column "Additional characteristics" of specified object type.
		/// </summary>
		public bool[] ReadOnly4Type
		{
			get
			{
				return m_types[m_id].ReadOnly4Type;
			}
		}

		/// <summary>
		/// Gets a value which denote is object must be showed for view only
		/// </summary>
		public bool IsViewerOnly
		{
		  get
		  {
				return m_types[m_id].IsViewOnlyObject;
		  }
		}


		#endregion
		#region Methods

		/// <summary>
		/// Gets list of object names
		/// </summary>
		/// <returns></returns>
		public string[] GetNameList()
		{
			// Count and enumeration both come from the same registered entries, so the array is
			// filled exactly.
			string[] retval = new string[m_types.Count];
			int i = 0;

			foreach(SpecificObjectInfo k in m_types)
			{
				retval[i ++] = k.Name;
			}

			return retval;
		}

		/// <summary>
		/// Gets list of object info structures
		/// </summary>
		/// <param name="editableOnly">Represents selector info only for editable types</param>
		/// <returns></returns>
		public IEnumerable<ISpecificObjectTypeInfo> GetTypesInfo(bool editableOnly)
		{
			// The query runs only when enumerated, so it reflects m_types at that time and yields
			// fresh info objects each pass.
			return 
				from type in m_types.Cast<SpecificObjectInfo>()
				where !editableOnly || !type.IsViewOnlyObject
				select new SpecificObjectTypeInfo() 
				{ ID = type.ID, Name = type.Name };
		}

		/// <summary>
		/// Gets a value, which denote is object must be editable
		/// </summary>
		public tsEditingType TypeOfEditing
		{
			get
			{
				return m_types[m_id].TypeOfEditing;
			}
		}

		/// <summary>
		/// Updates type class strings
		/// </summary>
		public virtual void Update() 
		{ 
		}

		#endregion
		#region Internal members


		/// <summary>
		/// Stores information about specific object type
		/// </summary>
		[System.Diagnostics.DebuggerDisplay("ID={ID}, Name={Name}")]
		protected class SpecificObjectInfo
		{
			#region constructors

			public SpecificObjectInfo(
				short id, string name, tsEditingType typeOfEditing,
				string[] names, string[] units, bool[] readOnly) 
				: this(id, name, typeOfEditing,
					   names == null ? 0 : names.Length,
					   names, units, readOnly)
			{ }

			protected SpecificObjectInfo(
				short id, string name, tsEditingType typeOfEditing,
				int columnCount,
				string[] names, string[] units, bool[] readOnly)
			{
				ID = id;
				Name = name;
				TypeOfEditing = typeOfEditing;
				Count4Type = columnCount;
				Names4Type = names;
				Units4Type = units;
				ReadOnly4Type = readOnly;
			}

			protected SpecificObjectInfo(
				short id, string name,
				int columnCount,
				string[] names, string[] units, bool[] readOnly)
				: this(id, name, tsEditingType.asValue,
						 columnCount, names, units, readOnly)
			{ }

			public SpecificObjectInfo(
				short id, string name,
				string[] names, string[] units, bool[] readOnly)
				: this(id, name, tsEditingType.asValue, 
						 names, units, readOnly)
			{ }

			#endregion
			#region object properties

			public short ID { get; set; }
			public string Name { get; set; }

			public tsEditingType TypeOfEditing { get; set; }

			public int Count4Type { get; set; }
			public string[] Names4Type { get; set; }
			public string[] Units4Type { get; set; }
			public bool[] ReadOnly4Type { get; set; }

			/// <summary>
			/// Only asNone counts as view-only; every other editing mode is treated as
			/// editable.
			/// </summary>
			public bool IsViewOnlyObject { get { return TypeOfEditing == tsEditingType.asNone; } }

			#endregion
		}

		/// <summary>
		/// Helper class for type info storing
		/// </summary>
		protected class SpecificObjectTypesCollection : IEnumerable<SpecificObjectInfo>
		{
			#region fields

			Dictionary<int, SpecificObjectInfo> m_internalDictionary;

			List<int> m_idOrder;

			#endregion
			#region constructors

			public SpecificObjectTypesCollection() : this(4)
			{
			}

			public SpecificObjectTypesCollection(int capacity)
			{
				m_internalDictionary = new Dictionary<int, SpecificObjectInfo>(capacity);
				m_idOrder = new List<int>(capacity);
			}

			#endregion
			#region properties

			public void Add(SpecificObjectInfo typeInfo)
			{
				// A duplicate ID makes Dictionary.Add throw before m_idOrder is touched, so the
				// order list never holds an ID missing from the dictionary.
				m_internalDictionary.Add(typeInfo.ID, typeInfo);
				m_idOrder.Add(typeInfo.ID);
			}

			public SpecificObjectInfo this[int id] { get { return m_internalDictionary[id]; } }

			public int Count { get { return m_internalDictionary.Count; } }

			#endregion
			#region IEnumerable<SpecificObjectInfo> Members

			public IEnumerator<SpecificObjectInfo> GetEnumerator()
			{
				// The order comes from m_idOrder because Dictionary gives no guaranteed order, so
				// types come out in the order they were added.
				foreach (int id in m_idOrder)
					yield return m_internalDictionary[id];
			}

			#endregion
			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}

			#endregion
		}

		/// <summary>
		/// type info
		/// </summary>
		private class SpecificObjectTypeInfo : ISpecificObjectTypeInfo
		{
			#region ISpecificObjectTypeInfo Members

			public string Name { get; set; }
			public short ID { get; set; }

			#endregion
		}

		/// <summary>
		/// Collection of known specific object types and their parameters
		/// </summary>
		protected SpecificObjectTypesCollection m_types;

		#endregion

		#region fields

		private short m_id;

		#endregion

		short GetIDByName(string name)
		{
			foreach (SpecificObjectInfo k in m_types)
			{
				// The first matching type wins; the comparison is ordinal and case-sensitive, and
				// a null name matches a type whose Name is null.
				if (k.Name == name)
					return k.ID;
			}

			// An unknown name silently gives the default code instead of failing.
			return Default;
		}
	}
}
