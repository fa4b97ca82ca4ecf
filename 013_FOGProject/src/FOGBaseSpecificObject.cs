using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// Base of the specific objects kept by a specific object collection: it holds the change flags,
	/// the identifiers, the type object and the point table of one object.
	/// Derived classes create m_table and m_typeObject and may build SetOfTabData2D from the table.
	/// </summary>
	public abstract class FOGBaseSpecificObject : IFOGSpecificObject
	{
		#region Fields

		protected IFOGSpecificObjectTable m_table;

		protected IFOGSpecificObjectType m_typeObject;

		#endregion

		#region IFOGSpecificObject Members

		public bool IsAdd { get; set; }

		public bool IsUpdate { get; set; }

		public bool IsDelete { get; set; }

		public int OID { get; set; }

		public string GUID { get; set; }

		public string ID { get; set; }

		public string Description { get; set; }

		public bool ReadOnly { get; set; }

		public short RenderingType { get; set; }

		public IFOGSpecificObjectType TypeObject
		{
			get { return m_typeObject; }
		}

		public IFOGSpecificObjectTable Table
		{
			get { return m_table; }
		}

		public virtual IFOGSetOfTabData2D SetOfTabData2D
		{
			get { return null; }
		}

		#endregion
	}
}
